<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWypowiedzenieRozwiazanieWydruk2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wypowiedzenie / rozwiązanie umowy</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Literal ID="literal" runat="server" />
    </form>
</body>
</html>
