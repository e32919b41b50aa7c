<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SzkoleniaOswiadczeniaWydrukPdf" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wydruk</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
