<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.GrupyMailowePracownicyListaWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Pracownicy w grupie mailowej - wydruk</title>
</head>
<body>
    <form id="Form2" runat="server">
        <asp:LinkButton ID="btnEksportDoExcela" runat="server" Text="Eksport do Excela" OnClick="btnEksportDoExcela_Click" /><br />
        <asp:Label ID="lblError" runat="server" Visible="false" EnableViewState="false" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
