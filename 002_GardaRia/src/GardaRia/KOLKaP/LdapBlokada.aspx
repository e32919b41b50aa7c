<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.LdapBlokada" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Blokada konta</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:CheckBox ID="cbKontoAktywne" runat="server" Text="Konto aktywne" /><br />
        <asp:Label ID="lblUwaga" runat="server" Text="Blokada konta w okresie:" />
        Od: <asp:TextBox ID="tbBlokadaOd" runat="server" />
        Do: <asp:TextBox ID="tbBlokadaDo" runat="server" /><br />
        <asp:CheckBox ID="cbHasloTymczasowe" runat="server" Text="Hasło musi zostać zmienione" /><br />
        Data ważności hasła: <asp:TextBox ID="tbDataWaznosciHasla" runat="server" /><br />
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="sbZapisz_Click" />
    </form>
</body>
</html>
