<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieUmowaZlecenieRachunekWydruk" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rachunek do umowy zlecenia</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblData" runat="server" Text="Data wypłaty" />
        <asp:TextBox ID="tbDataWyplaty" runat="server" AutoPostBack="true" OnTextChanged="tbDataWypłaty_TextChanged" />
        <dx:ASPxDocumentViewer ID="dv" runat="server" />
    </form>
</body>
</html>
