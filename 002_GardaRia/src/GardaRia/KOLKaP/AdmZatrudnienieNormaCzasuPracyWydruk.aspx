<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieNormaCzasuPracyWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Informacja o normach czasu pracy</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:CheckBox ID="cbBezRegulaminu" runat="server" Text="Pracodawca bez regulaminu pracy" AutoPostBack="true" OnCheckedChanged="cbBezRegulaminu_CheckedChanged" />
        <asp:CheckBox ID="cbSzczegolowa" runat="server" Text="Szczegółowa informacja o urlopie" AutoPostBack="true" OnCheckedChanged="cbSzczegolowa_CheckedChanged" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
