<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SzkoleniaOswiadczenieWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Oświadczenie o odbyciu szkolenia</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
