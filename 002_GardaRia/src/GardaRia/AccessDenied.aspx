<%@ Page Language="C#" AutoEventWireup="true" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>GardaRia - brak dostępu</title>
</head>
<body>
    <p>Brak dostępu: <%= HttpUtility.HtmlEncode(Request["BLAD"] == "SESJA_WYGASLA" ? "sesja wygasła" : Request["BLAD"]) %></p>
    <p><a href="Login.aspx" target="_top">Zaloguj się ponownie</a></p>
</body>
</html>
