<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWypowiedzenieRozwiazanieCPRozwiazanieWydruk2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wydruk rozwiązania umowy</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Literal ID="literal" runat="server" />
    </form>
</body>
</html>
