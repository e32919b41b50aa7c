<%@ WebService Language="C#" Class="IKPeZadaniaWebService" %>
