<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaLoginuLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana loginu</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wnioski o zmianę loginu<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nr kartoteki <asp:TextBox ID="tbNrKartoteki" runat="server" />
        Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię <asp:TextBox ID="tbImie" runat="server" />
        PESEL <asp:TextBox ID="tbPesel" runat="server" /><br />
        <asp:CheckBox ID="cbAktualneUmowy" runat="server" Text="Aktualne umowy" Checked="true" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        Status <asp:DropDownList ID="ddlStatus" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:Button ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" />
        <asp:Button ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" /><br />
        <asp:DataGrid ID="dgWnioski" runat="server" DataSource="<%# dvZmianaLoginu %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_WNIOSKU" HeaderText="Id" SortExpression="ID_WNIOSKU" />
                <asp:BoundColumn DataField="ID_PRACOWNIKA" HeaderText="Id pracownika" SortExpression="ID_PRACOWNIKA" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="PAK" HeaderText="PAK" SortExpression="PAK" />
                <asp:BoundColumn DataField="KJ" HeaderText="KJ" SortExpression="KJ" />
                <asp:BoundColumn DataField="AK" HeaderText="AK" SortExpression="AK" />
                <asp:BoundColumn DataField="DATA_WPROWADZENIA" HeaderText="Wprowadzony" SortExpression="DATA_WPROWADZENIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="WPROWADZAJACY" HeaderText="Wprowadził" SortExpression="WPROWADZAJACY" />
                <asp:BoundColumn DataField="DATA_WYPELNIENIA" HeaderText="Wypełniony" SortExpression="DATA_WYPELNIENIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="WYPELNIAJACY" HeaderText="Wypełnił" SortExpression="WYPELNIAJACY" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_KJ" HeaderText="Akceptacja KJ" SortExpression="DATA_AKCEPTACJI_KJ" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="AKCEPTUJACY_KJ" HeaderText="KJ akceptujący" SortExpression="AKCEPTUJACY_KJ" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_AK" HeaderText="Akceptacja AK" SortExpression="DATA_AKCEPTACJI_AK" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="AKCEPTUJACY_AK" HeaderText="AK akceptujący" SortExpression="AKCEPTUJACY_AK" />
                <asp:BoundColumn DataField="STATUS" HeaderText="Kod statusu" SortExpression="STATUS" />
                <asp:BoundColumn DataField="LOGIN_NEW" HeaderText="Nowy login" SortExpression="LOGIN_NEW" />
                <asp:BoundColumn DataField="EMAIL_NEW" HeaderText="Nowy e-mail" SortExpression="EMAIL_NEW" />
                <asp:BoundColumn DataField="LOGIN_OLD" HeaderText="Login" SortExpression="LOGIN_OLD" />
                <asp:BoundColumn DataField="EMAIL_OLD" HeaderText="E-mail" SortExpression="EMAIL_OLD" />
                <asp:BoundColumn DataField="STATUS_NAZWA" HeaderText="Status" SortExpression="STATUS_NAZWA" />
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderText="Id SYNORIX" SortExpression="ID_KTH_ALT" />
                <asp:BoundColumn DataField="ID_KONTRAHENTA" HeaderText="Kontrahent" SortExpression="ID_KONTRAHENTA" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
