<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Umowa</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:CheckBox ID="cbDrukujUmowe" runat="server" Text="Umowa" Checked="true" Visible="false" OnCheckedChanged="cbDrukujRachunek_CheckedChanged" />
        <asp:CheckBox ID="cbDrukujRachunek" runat="server" Text="Rachunek" Visible="false" OnCheckedChanged="cbDrukujRachunek_CheckedChanged" />
        <asp:CheckBox ID="cbDrukujOswiadczenie" runat="server" Text="Oświadczenie" Visible="false" OnCheckedChanged="cbDrukujOswiadczenie_CheckedChanged" />
        <asp:Label ID="lblData" runat="server" Text="Data wypłaty:" Visible="false" />
        <asp:TextBox ID="tbDataWyplaty" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="tbDataWypłaty_TextChanged" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
