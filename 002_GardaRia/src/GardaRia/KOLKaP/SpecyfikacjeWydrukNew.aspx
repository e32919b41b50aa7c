<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SpecyfikacjeWydrukNew" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Specyfikacja - wydruk</title>
</head>
<body>
    <form id="Form1" runat="server">
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
