<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieSprawdzSYNORIX" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Sprawdzenie pracownika</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblInfo2" runat="server" EnableViewState="false" />
        <asp:DataGrid ID="dgPracownicy" runat="server" AutoGenerateColumns="false" Visible="false">
            <Columns>
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderText="Id SYNORIX" />
                <asp:ButtonColumn CommandName="WYBIERZ" Text="Wybierz" ButtonType="PushButton" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" />
                <asp:BoundColumn DataField="NAZWA_SKR" HeaderText="Nazwa skrócona" />
                <asp:BoundColumn DataField="NAZWA_PELNA_1" HeaderText="Nazwa pełna" />
                <asp:BoundColumn DataField="NAZWA_PELNA_2" HeaderText="Nazwa pełna (2)" />
                <asp:BoundColumn DataField="PESEL" HeaderText="PESEL" />
                <asp:BoundColumn DataField="NIP" HeaderText="NIP" />
                <asp:BoundColumn DataField="REGON" HeaderText="REGON" />
                <asp:BoundColumn DataField="ID_KONTRAHENTA" HeaderText="Kontrahent" />
                <asp:BoundColumn DataField="WWW_LOGIN" HeaderText="Login" />
                <asp:BoundColumn DataField="EMAIL" HeaderText="E-mail" />
                <asp:BoundColumn DataField="OBYWATELSTWO" HeaderText="Obywatelstwo" />
                <asp:BoundColumn DataField="PLEC" HeaderText="Płeć" />
                <asp:BoundColumn DataField="ID_PRACOWNIKA" HeaderText="Id" />
                <asp:BoundColumn DataField="ID_URZEDU_SKARBOWEGO" HeaderText="Id urzędu" />
                <asp:BoundColumn DataField="NAZWA_URZEDU_SKARBOWEGO" HeaderText="Urząd skarbowy" />
                <asp:BoundColumn DataField="NR_ZASW_DZIAL_GOSP" HeaderText="Nr zaświadczenia" />
                <asp:BoundColumn DataField="WYDAJACY_ZASW_DZIAL_GOSP" HeaderText="Wydający" />
                <asp:BoundColumn DataField="ID_DOKUMENTU_VAT" HeaderText="Dokument VAT" />
                <asp:BoundColumn DataField="NR_ZASWIADCZENIA_NIP" HeaderText="Nr zaświadczenia NIP" />
                <asp:BoundColumn DataField="DATA_ZASWIADCZENIA_NIP" HeaderText="Data zaświadczenia NIP" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblInfo" runat="server" EnableViewState="false" />
        <asp:DataGrid ID="dg" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="IuPracownika" HeaderText="Id SYNORIX" />
                <asp:ButtonColumn CommandName="WYBIERZ" Text="Wybierz" ButtonType="PushButton" />
                <asp:BoundColumn DataField="Nazwisko" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="Imie" HeaderText="Imię" />
                <asp:BoundColumn DataField="NazwaSkrocona" HeaderText="Nazwa skrócona" />
                <asp:BoundColumn DataField="NazwaPelna" HeaderText="Nazwa pełna" />
                <asp:BoundColumn DataField="NazwaPelna2" HeaderText="Nazwa pełna (2)" />
                <asp:BoundColumn DataField="Pesel" HeaderText="PESEL" />
                <asp:BoundColumn DataField="Nip" HeaderText="NIP" />
                <asp:BoundColumn DataField="Regon" HeaderText="REGON" />
                <asp:BoundColumn DataField="DataUrodz" HeaderText="Data urodzenia" />
                <asp:BoundColumn DataField="IdKontrahenta" HeaderText="Kontrahent" />
                <asp:BoundColumn DataField="Login" HeaderText="Login" />
                <asp:BoundColumn DataField="Email" HeaderText="E-mail" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
