<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ListyPlacPaskiWydruk2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Paski listy płac</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Literal ID="literal" runat="server" />
    </form>
</body>
</html>
