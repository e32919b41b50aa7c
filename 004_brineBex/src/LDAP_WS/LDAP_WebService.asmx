<%@ WebService Language="C#" Class="LDAP_WS.LDAP_WebService" %>
