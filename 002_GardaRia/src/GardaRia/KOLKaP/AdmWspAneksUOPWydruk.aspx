<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspAneksUOPWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Aneks do umowy o pracę</title>
</head>
<body>
    <form id="Form1" runat="server">
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
