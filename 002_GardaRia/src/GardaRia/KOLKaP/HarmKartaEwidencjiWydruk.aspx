<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmKartaEwidencjiWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Karta ewidencji czasu pracy - wydruk</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div>
            <asp:Button ID="btnPoprzedni" runat="server" Text="&lt;" />
            Rok: <asp:TextBox ID="tbRok" runat="server" Width="50" /> Miesiąc: <asp:TextBox ID="tbMiesiac" runat="server" Width="30" />
            <asp:Button ID="btnNastepny" runat="server" Text="&gt;" />
        </div>
        <div id="divDv" runat="server"><dx:ASPxDocumentViewer ID="dv" runat="server" /></div>
        <div id="divPdfHandler" runat="server"></div>
    </form>
</body>
</html>
