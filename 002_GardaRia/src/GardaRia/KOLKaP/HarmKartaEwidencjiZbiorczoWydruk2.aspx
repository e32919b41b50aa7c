<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmKartaEwidencjiZbiorczoWydruk2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Karty ewidencji czasu pracy - wydruk zbiorczy</title>
    <link rel="stylesheet" href="HarmKartaEwidencjiZbiorczoWydruk2.css" />
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Button ID="btnPoprzedni" runat="server" Text="&lt;" OnClick="btnPoprzedni_Click" />
            <asp:Label ID="lblRokMiesiac" runat="server" />
            <asp:Button ID="btnNastepny" runat="server" Text="&gt;" OnClick="btnNastepny_Click" />
        </div>
        <asp:Literal ID="literal" runat="server" />
    </form>
</body>
</html>
