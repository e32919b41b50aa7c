<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmPracownicyWybierz" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór pracownika</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wybór pracownika" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię <asp:TextBox ID="tbImie" runat="server" />
        PESEL <asp:TextBox ID="tbPesel" runat="server" />
        Nr kartoteki <asp:TextBox ID="tbNrKartoteki" runat="server" /><br />
        <asp:CheckBox ID="ceZObowiazujacaUmowaDla" runat="server" Text="Z obowiązującą umową" Checked="true" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka" /> <asp:DropDownList ID="ddlJednostka" runat="server" /><br />
        <asp:CheckBox ID="ceZakonczone" runat="server" Text="Z zakończoną umową" />
        <asp:Label ID="lblJednostaZakonczone" runat="server" Text="Jednostka" /> <asp:DropDownList ID="ddlJednostkaZakonczone" runat="server" /><br />
        <asp:CheckBox ID="ceBezUmowy" runat="server" Text="Bez umowy" /><br />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblPracownicy" runat="server" Visible="false" />
        <asp:DataGrid ID="dgPracownicy" runat="server" DataSource="<%# dvPracownicy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_PRACOWNIKA" HeaderText="Id" SortExpression="ID_PRACOWNIKA" />
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderText="Id SYNORIX" SortExpression="ID_KTH_ALT" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="PESEL" HeaderText="PESEL" SortExpression="PESEL" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Umowa od" SortExpression="DATA_OD" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_DO" HeaderText="Umowa do" SortExpression="DATA_DO" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="RODZAJ_UMOWY" HeaderText="Rodzaj umowy" SortExpression="RODZAJ_UMOWY" />
                <asp:BoundColumn DataField="NIP" HeaderText="NIP" SortExpression="NIP" />
                <asp:BoundColumn DataField="ID_KONTRAHENTA" HeaderText="Kontrahent" SortExpression="ID_KONTRAHENTA" />
                <asp:BoundColumn DataField="DATA_URODZENIA" HeaderText="Data urodzenia" SortExpression="DATA_URODZENIA" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="MIEJSCOWOSC" HeaderText="Miejscowość" SortExpression="MIEJSCOWOSC" />
                <asp:BoundColumn DataField="ULICA" HeaderText="Ulica" SortExpression="ULICA" />
                <asp:BoundColumn DataField="KOD_POCZTOWY" HeaderText="Kod" SortExpression="KOD_POCZTOWY" />
                <asp:BoundColumn DataField="PLEC" HeaderText="Płeć" SortExpression="PLEC" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="Id jednostki" SortExpression="ID_MPZ" />
                <asp:BoundColumn DataField="ID_STANOWISKA" HeaderText="Id stanowiska" SortExpression="ID_STANOWISKA" />
                <asp:BoundColumn DataField="LOGIN" HeaderText="Login" SortExpression="LOGIN" />
                <asp:BoundColumn DataField="EMAIL" HeaderText="E-mail" SortExpression="EMAIL" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
