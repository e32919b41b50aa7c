<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Harmonogram - szczegóły dni</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblNaglowekHarmonogram" runat="server" Visible="false" />
        <asp:DataGrid ID="dgHarmonogram" runat="server" DataSource="<%# dvHarmonogram %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="UPDATE" Text="Edytuj" />
                <asp:ButtonColumn CommandName="DELETE" Text="Usuń" />
                <asp:ButtonColumn CommandName="VIEW" Text="Pokaż" />
                <asp:BoundColumn DataField="ID_POZYCJI" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="GODZINA_ROZPOCZECIA" HeaderText="Od" SortExpression="GODZINA_ROZPOCZECIA" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundColumn DataField="GODZINA_ZAKONCZENIA" HeaderText="Do" SortExpression="GODZINA_ZAKONCZENIA" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundColumn DataField="GODZINY_PRACY" HeaderText="Godziny" SortExpression="GODZINY_PRACY" />
                <asp:BoundColumn DataField="DZIEN_WOLNY" HeaderText="Wolny" SortExpression="DZIEN_WOLNY" />
                <asp:BoundColumn DataField="SWIETO" HeaderText="Święto" SortExpression="SWIETO" />
                <asp:BoundColumn DataField="POMIMO" HeaderText="Pomimo" SortExpression="POMIMO" />
                <asp:BoundColumn DataField="ID_RODZAJU_DNIA_WOLNEGO" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="KOD_DNIA_WOLNEGO" HeaderText="Kod dnia wolnego" SortExpression="KOD_DNIA_WOLNEGO" />
                <asp:BoundColumn DataField="NAZWA_DNIA_WOLNEGO" HeaderText="Dzień wolny" SortExpression="NAZWA_DNIA_WOLNEGO" />
            </Columns>
        </asp:DataGrid>
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblNaglowekAbsencje" runat="server" Visible="false" />
        <asp:DataGrid ID="dgAbsencje" runat="server" DataSource="<%# dvAbsencje %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="UPDATE" Text="Edytuj" />
                <asp:ButtonColumn CommandName="DELETE" Text="Usuń" />
                <asp:ButtonColumn CommandName="VIEW" Text="Pokaż" />
                <asp:BoundColumn DataField="ID_ABSENCJI" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundColumn DataField="DATA_DO" HeaderText="Do" SortExpression="DATA_DO" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="RODZAJ_ABSENCJI" HeaderText="Rodzaj absencji" SortExpression="RODZAJ_ABSENCJI" />
                <asp:BoundColumn DataField="SERIA_NR_ZWOLNIENIA" HeaderText="Zwolnienie" SortExpression="SERIA_NR_ZWOLNIENIA" />
                <asp:BoundColumn DataField="ZWOLNIENIE_LEK" HeaderText="Zwol. lek." SortExpression="ZWOLNIENIE_LEK" />
                <asp:BoundColumn DataField="URLOP" HeaderText="Urlop" SortExpression="URLOP" />
                <asp:BoundColumn DataField="KOD_NAZWA_PRZERWY" HeaderText="Przerwa" SortExpression="KOD_NAZWA_PRZERWY" />
                <asp:BoundColumn DataField="ANULOWANA" HeaderText="Anulowana" SortExpression="ANULOWANA" />
                <asp:BoundColumn DataField="ID_ABSENCJI_SLOWNIK" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_SWIADCZENIA_PRZERWY" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_ZWOLNIENIA" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NR_ZWOLNIENIA" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ZAKLAD" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="RODZAJ_NUMERU_ID" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NUMER_ID" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_OD_ZWL" DataFormatString="{0:yyyy-MM-dd}" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_DO_ZWL" DataFormatString="{0:yyyy-MM-dd}" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="LICZBA_DNI" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="LICZBA_DNI_SZPITAL" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="WSKAZANIA_1" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="WSKAZANIA_2" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="WSKAZANIA_3" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="WSKAZANIA_4" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="WSKAZANIA_5" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NR_STATYSTYCZNY" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="POKREWIENSTWO" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_UR_PODOP" DataFormatString="{0:yyyy-MM-dd}" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="IMIE_LEK" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWISKO_LEK" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_LEK" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NIP_ZOZ" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="SERIA_ZWOLNIENIA" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_WYSTAWIENIA" DataFormatString="{0:yyyy-MM-dd}" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
            </Columns>
        </asp:DataGrid>
        <asp:Button ID="btnPowrot2" runat="server" Text="Powrót" Visible="false" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblNaglowekGodziny" runat="server" Visible="false" />
        <asp:DataGrid ID="dgGodziny" runat="server" DataSource="<%# dvGodziny %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="UPDATE" Text="Edytuj" />
                <asp:ButtonColumn CommandName="DELETE" Text="Usuń" />
                <asp:ButtonColumn CommandName="VIEW" Text="Pokaż" />
                <asp:BoundColumn DataField="ID_GODZINY" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundColumn DataField="DATA_DO" HeaderText="Do" SortExpression="DATA_DO" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundColumn DataField="PRZEPRACOWANE" HeaderText="Przepracowane" SortExpression="PRZEPRACOWANE" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="ID_GODZINY_SLOWNIK" Visible="true" ItemStyle-CssClass="ukryta" HeaderStyle-CssClass="ukryta" />
            </Columns>
        </asp:DataGrid>
        <asp:Button ID="btnPowrot3" runat="server" Text="Powrót" Visible="false" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
