<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieUmowaZlecenieRejestrWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rejestr godzin realizacji zlecenia</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
