<%@ Page Language="C#" AutoEventWireup="true" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>GardaRia - brak sesji</title>
</head>
<body>
    <p>Sesja wygasła albo strona nie istnieje.</p>
    <p><a href="Login.aspx" target="_top">Zaloguj się ponownie</a></p>
</body>
</html>
