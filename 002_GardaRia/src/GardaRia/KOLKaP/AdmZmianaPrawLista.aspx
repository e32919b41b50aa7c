<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaPrawLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Zmiana praw</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:Button ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" />
        <asp:Button ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsuń_Click" /><br />
        <asp:DataGrid ID="dgZmianaPraw" runat="server" DataSource="<%# dvZmianaPraw %>" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_ZMIANY" HeaderText="Id" SortExpression="ID_ZMIANY" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderText="Id umowy" SortExpression="ID_UMOWY" />
                <asp:BoundColumn DataField="ID_SCHEMATU" HeaderText="Id schematu" SortExpression="ID_SCHEMATU" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="STATUS_KOD" HeaderText="Kod statusu" SortExpression="STATUS_KOD" />
                <asp:BoundColumn DataField="DATA_WPROWADZENIA" HeaderText="Wprowadzony" SortExpression="DATA_WPROWADZENIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_WYSLANIA" HeaderText="Wysłany" SortExpression="DATA_WYSLANIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_KJ" HeaderText="Akceptacja KJ" SortExpression="DATA_AKCEPTACJI_KJ" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_ZP" HeaderText="Akceptacja ZP" SortExpression="DATA_AKCEPTACJI_ZP" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_ZP" HeaderText="Odrzucenie ZP" SortExpression="DATA_ODRZUCENIA_ZP" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="STATUS" HeaderText="Status" SortExpression="STATUS" />
                <asp:BoundColumn DataField="PAK" HeaderText="PAK" SortExpression="PAK" />
                <asp:BoundColumn DataField="KJ" HeaderText="KJ" SortExpression="KJ" />
                <asp:BoundColumn DataField="ZP" HeaderText="ZP" SortExpression="ZP" />
                <asp:BoundColumn DataField="DATA_ZMIANY" HeaderText="Data zmiany" SortExpression="DATA_ZMIANY" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="ID_STANOWISKA" HeaderText="Id stanowiska" SortExpression="ID_STANOWISKA" />
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderText="Id SYNORIX" SortExpression="ID_KTH_ALT" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="Id jednostki" SortExpression="ID_MPZ" />
                <asp:BoundColumn DataField="NAZWA_SCHEMATU" HeaderText="Schemat uprawnień" SortExpression="NAZWA_SCHEMATU" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
