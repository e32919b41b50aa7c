<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieUOPKWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Umowa o podnoszeniu kwalifikacji</title>
</head>
<body>
    <form id="Form1" runat="server">
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
