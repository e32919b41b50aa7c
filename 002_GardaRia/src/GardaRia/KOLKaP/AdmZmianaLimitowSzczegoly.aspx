<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="AdmUtilFiltry_old.master" Inherits="GardaRia.KOLKaP.AdmZmianaLimitowSzczegoly" %>
<asp:Content ID="cNaglowek" ContentPlaceHolderID="cphNaglowek" runat="server">
    <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
    <asp:Button ID="btnDoAkceptacjiKJ" runat="server" Text="Do akceptacji KJ" OnClick="btnDoAkceptacjiKJ_Click" />
    <asp:Button ID="btnAkceptujKJ" runat="server" Text="Akceptuj (KJ)" OnClick="btnAkceptujKJ_Click" />
    <asp:Button ID="btnZarzadAkceptuj" runat="server" Text="Akceptuj (zarząd)" OnClick="btnZarzadAkceptuj_Click" />
    <asp:Button ID="btnWydruk" runat="server" Text="Wydruk" OnClick="btnWydruk_Click" />
    <asp:Button ID="btnGneruj" runat="server" Text="Generuj" OnClick="btnGneruj_Click" />
    <asp:Button ID="btnPodpisano" runat="server" Text="Podpisano" OnClick="btnPodpisano_Click" />
    <asp:Button ID="btnAnulowano" runat="server" Text="Anulowano" OnClick="btnAnulowano_Click" />
    <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
</asp:Content>
<asp:Content ID="cPodstrona" ContentPlaceHolderID="cphPodstrona" runat="server">
    <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
    Status: <asp:Label ID="lblStatus" runat="server" /><br />
    <asp:Label ID="lblAdresaciZA" runat="server" Text="Do zarządu:" /> <asp:CheckBoxList ID="cblZarz" runat="server" />
    <asp:Label ID="lblSekcje" runat="server" Text="Sekcje aneksu" />
    <asp:DataList ID="dlSekcje" runat="server" DataKeyField="ID_SEKCJI" DataSource='<%# dsZmianaLimitow.AK_LIMITY_SEKCJE_WYBRANE_LIST %>'>
        <ItemTemplate>
            <asp:CheckBox ID="cbSekcja" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "WYBRANA").ToString() == "T" %>' />
            <asp:Label ID="lblNazwa" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "NAZWA") %>' />
            <asp:Label ID="lblTelefon" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "TELEFON") %>' />
            <asp:Label ID="lblTelefonModem" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "TELEFON_MODEM") %>' />
            <asp:Label ID="lblKilometry" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem, "KILOMETRY") %>' />
        </ItemTemplate>
    </asp:DataList>
    Imię <asp:TextBox ID="tbImie" runat="server" Enabled="false" /> Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" Enabled="false" />
    Stanowisko <asp:TextBox ID="tbStanowisko" runat="server" Enabled="false" /><br />
    <asp:Label ID="lblDataZmiany" runat="server" Text="Data zmiany" /> <asp:TextBox ID="tbDataZmiany" runat="server" AutoPostBack="true" OnTextChanged="tbDataZmiany_TextChanged" /><br />
    <div id="divLimityTelefon" runat="server">
        <asp:Label ID="lblTelefonOld" runat="server" Text="Telefon (obecny)" /> <asp:TextBox ID="tbTelefonOld" runat="server" Enabled="false" />
        <asp:Label ID="lblTelefon" runat="server" Text="Telefon" /> <asp:TextBox ID="tbTelefon" runat="server" />
    </div>
    <div id="divLimityTelefonModem" runat="server">
        <asp:Label ID="lblTelefonModemOld" runat="server" Text="Modem (obecny)" /> <asp:TextBox ID="tbTelefonModemOld" runat="server" Enabled="false" />
        <asp:Label ID="lblTelefonModem" runat="server" Text="Modem" /> <asp:TextBox ID="tbTelefonModem" runat="server" />
    </div>
    <div id="divLimityKilometry" runat="server">
        <asp:Label ID="lblKilometryOld" runat="server" Text="Kilometry (obecne)" /> <asp:TextBox ID="tbKilometryOld" runat="server" Enabled="false" />
        <asp:Label ID="lblKilometry" runat="server" Text="Kilometry" /> <asp:TextBox ID="tbKilometry" runat="server" />
    </div>
    <div id="divLimityInfo" runat="server"><asp:Label ID="Label1" runat="server" Text="Uzasadnienie" /></div>
    <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" />
</asp:Content>
