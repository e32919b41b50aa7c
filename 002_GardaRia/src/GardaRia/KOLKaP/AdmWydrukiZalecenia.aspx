<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWydrukiZalecenia" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wydruki</title>
</head>
<body>
    <form id="Form1" runat="server">
    </form>
</body>
</html>
