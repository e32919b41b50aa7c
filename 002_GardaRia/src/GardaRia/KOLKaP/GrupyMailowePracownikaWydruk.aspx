<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.GrupyMailowePracownikaWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Grupy mailowe pracownika - wydruk</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:LinkButton ID="btnEksportDoExcela" runat="server" Text="Eksport do Excela" OnClick="btnEksportDoExcela_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
