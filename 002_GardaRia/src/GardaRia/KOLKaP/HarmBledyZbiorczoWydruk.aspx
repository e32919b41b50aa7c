<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmBledyZbiorczoWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Błędy harmonogramu zbiorczo - wydruk</title>
</head>
<body>
    <form id="Form2" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
