<%@ WebService Language="C#" Class="IST.Kadry" %>
