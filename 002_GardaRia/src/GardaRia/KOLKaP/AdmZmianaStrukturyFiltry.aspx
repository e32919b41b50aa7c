<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaStrukturyFiltry" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana struktury</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wnioski o zmianę struktury<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Jednostka <asp:DropDownList ID="ddlJednostka" runat="server" />
        Wysłane od <asp:TextBox ID="tbDataWypelnieniaOd" runat="server" /> do <asp:TextBox ID="tbDataWypelnieniaDo" runat="server" />
        Status <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="0" Text="-Wszystkie-" />
            <asp:ListItem Value="DO_OPN" Text="Do opinii" />
            <asp:ListItem Value="DO_OPN_PZ" Text="Do opinii prezesa" />
            <asp:ListItem Value="DO_AKC" Text="Do akceptacji zarządu" />
            <asp:ListItem Value="AKC" Text="Zaakceptowane" />
            <asp:ListItem Value="ODRZ" Text="Odrzucone" />
        </asp:DropDownList>
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <iframe id="Panel" runat="server" name="Panel" style="width: 100%; height: 600px"></iframe>
    </form>
</body>
</html>
