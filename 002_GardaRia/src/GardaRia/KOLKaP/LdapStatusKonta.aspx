<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.LdapStatusKonta" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Status konta</title>
</head>
<body>
    <form id="Form1" runat="server">
        <div id="msgboxpanel" runat="server"></div>
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <div id="divAktywneUmowy" runat="server"></div>
        Login: <asp:Label ID="lblLogin" runat="server" /><br />
        E-mail: <asp:Label ID="lblEmail" runat="server" /><br />
        <asp:CheckBox ID="cbKontoAktywne" runat="server" Text="Konto aktywne" Enabled="false" /><br />
        <asp:Label ID="lblUwaga" runat="server" Text="Blokada konta w okresie:" />
        Od: <asp:TextBox ID="tbBlokadaOd" runat="server" />
        Do: <asp:TextBox ID="tbBlokadaDo" runat="server" /><br />
        <asp:CheckBox ID="cbHasloTymczasowe" runat="server" Text="Hasło musi zostać zmienione" /><br />
        Data ważności hasła: <asp:TextBox ID="tbDataWaznosciHasla" runat="server" /><br />
        Autoodpowiedź:<br />
        <asp:TextBox ID="tbTrescAutoodpowiedzi" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><br />
        Od: <asp:TextBox ID="tbDataOdAutoodpowiedzi" runat="server" />
        Do: <asp:TextBox ID="tbDataDoAutoodpowiedzi" runat="server" /><br />
        <asp:Label ID="lblPrzekierowania" runat="server" Visible="false" />
        <asp:DataGrid ID="dgPrzekierowania" runat="server" DataSource="<%# dvPrzekierowania %>" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="ADRES" HeaderText="Adres" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblAliasy" runat="server" Visible="false" />
        <asp:DataGrid ID="dgAliasy" runat="server" DataSource="<%# dvAliasy %>" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="ADRES" HeaderText="Adres" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
