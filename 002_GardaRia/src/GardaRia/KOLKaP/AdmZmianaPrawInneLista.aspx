<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaPrawInneLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana praw (inne)</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Image ID="imgPNG" runat="server" Visible="false" />
        <asp:Label ID="lblOpis" runat="server" Text="Wnioski o zmianę praw osób spoza firmy" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię <asp:TextBox ID="tbImie" runat="server" />
        Status <asp:DropDownList ID="ddlStatus" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:Button ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" />
        <asp:Button ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsuń_Click" /><br />
        <asp:DataGrid ID="dgZmianaPraw" runat="server" DataSource="<%# dvZmianaPraw %>" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_ZMIANY" HeaderText="Id" SortExpression="ID_ZMIANY" />
                <asp:BoundColumn DataField="ID_FIRMY" HeaderText="Id firmy" SortExpression="ID_FIRMY" />
                <asp:BoundColumn DataField="ID_SCHEMATU" HeaderText="Id schematu" SortExpression="ID_SCHEMATU" />
                <asp:BoundColumn DataField="ID_KONTRAHENTA" HeaderText="Kontrahent" SortExpression="ID_KONTRAHENTA" />
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderText="Id SYNORIX" SortExpression="ID_KTH_ALT" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="NAZWA_SKR" HeaderText="Nazwa" SortExpression="NAZWA_SKR" />
                <asp:BoundColumn DataField="NAZWA_PELNA" HeaderText="Nazwa pełna" SortExpression="NAZWA_PELNA" />
                <asp:BoundColumn DataField="DATA_ZMIANY" HeaderText="Data zmiany" SortExpression="DATA_ZMIANY" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_WPROWADZENIA" HeaderText="Wprowadzony" SortExpression="DATA_WPROWADZENIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="WPROWADZAJACY" HeaderText="Wprowadził" SortExpression="WPROWADZAJACY" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_ZP" HeaderText="Zaakceptowany" SortExpression="DATA_AKCEPTACJI_ZP" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="STATUS_NAZWA" HeaderText="Status" SortExpression="STATUS_NAZWA" />
                <asp:BoundColumn DataField="STATUS" HeaderText="Kod statusu" SortExpression="STATUS" />
                <asp:BoundColumn DataField="ZP" HeaderText="ZP" SortExpression="ZP" />
                <asp:BoundColumn DataField="LOGIN" HeaderText="Login" SortExpression="LOGIN" />
                <asp:BoundColumn DataField="NAZWA_FIRMY" HeaderText="Firma" SortExpression="NAZWA_FIRMY" />
                <asp:BoundColumn DataField="NAZWA_SCHEMATU" HeaderText="Schemat uprawnień" SortExpression="NAZWA_SCHEMATU" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
