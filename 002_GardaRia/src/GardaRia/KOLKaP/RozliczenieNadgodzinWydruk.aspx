<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.RozliczenieNadgodzinWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rozliczenie nadgodzin - wydruk</title>
    <script type="text/javascript">function DoClick() { document.getElementById('btnPostBack').click(); }</script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Button ID="btnPostBack" runat="server" Text="Odśwież" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
