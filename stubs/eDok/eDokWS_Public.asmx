<%@ WebService Language="C#" Class="EDok.eDokWS_Public" %>
