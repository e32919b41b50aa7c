<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmHarmonogram" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Harmonogram</title>
    <style type="text/css">
        .ukryta { display: none; }
        .komorkaKalendarzaWybrana { background-color: #9cf; }
    </style>
    <script type="text/javascript">
        // the days chosen on the calendar go back as __WYBRANE (cell ids joined by '|')
        var wybrane = [], lewyOd = null;
        function zapiszWybrane() { document.getElementById('__WYBRANE').value = wybrane.join('|'); }
        function zaznacz(id) {
            var i = wybrane.indexOf(id), el = document.getElementById(id);
            if (i < 0) { wybrane.push(id); if (el) el.className += ' komorkaKalendarzaWybrana'; }
            else { wybrane.splice(i, 1); if (el) el.className = el.className.replace(' komorkaKalendarzaWybrana', ''); }
            zapiszWybrane();
        }
        function LewyDown(id) { lewyOd = id; }
        function LewyUp(id) { zaznacz(id); lewyOd = null; }
        function poprzedniNastepny(n) { document.getElementById('__NASTEPNY').value = n; }
        function Tip(t) { window.status = t; }
        function UnTip() { window.status = ''; }
        // a deletion's hidden confirm button (its OnClick asks the question) pressed by the page's startup script
        function usunConfirmClick(id) { var b = document.getElementById(id); if (b) b.click(); }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <input type="hidden" id="__WYBRANE" name="__WYBRANE" value="" />
        <input type="hidden" id="__NASTEPNY" name="__NASTEPNY" value="" />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div id="msgboxpanel" runat="server"></div>
        <div>
            <asp:Label ID="lblNazwisko" runat="server" /> <asp:Label ID="lblImie" runat="server" />,
            <asp:Label ID="lblStanowisko" runat="server" />, <asp:Label ID="lblJednostka" runat="server" />
            <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        </div>
        <div>
            Okres: <asp:Label ID="lblOkresRozliczeniowy" runat="server" />
            Nominał: <asp:Label ID="lblGodzinyNomOkres" runat="server" />
            <div id="divGodzinyPlanOkres" runat="server"><asp:Label ID="lblGodzinyPlanOkresLabel" runat="server" Text="Zaplanowano:" /> <asp:Label ID="lblGodzinyPlanOkres" runat="server" /></div>
            Przepracowano: <asp:Label ID="lblGodzinyPracOkres" runat="server" />
            Pozostało: <asp:Label ID="lblGodzinyPozOkres" runat="server" />
            Rozliczone: <asp:Label ID="lblGodzinyRozliczoneOkres" runat="server" />
            Do rozliczenia: <asp:Label ID="lblGodzinyDoRozliczeniaOkres" runat="server" />
            <asp:Label ID="lblKomunikat" runat="server" />
        </div>
        <div>
            <asp:Button ID="btnPoprzedni" runat="server" Text="&lt;" OnClick="btnPoprzedni_Click" />
            <asp:DropDownList ID="ddlMiesiace" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMiesiace_SelectedIndexChanged">
                <asp:ListItem Value="1" Text="1 miesiąc" Selected="True" />
                <asp:ListItem Value="2" Text="2 miesiące" />
                <asp:ListItem Value="3" Text="3 miesiące" />
            </asp:DropDownList>
            <asp:Button ID="btnNastepny" runat="server" Text="&gt;" OnClick="btnNastepny_Click" />
            <asp:CheckBox ID="cbPokazPlanowane" runat="server" Text="Pokaż zaplanowane" AutoPostBack="true" OnCheckedChanged="cbPokazPlanowane_CheckedChanged" />
        </div>
        <asp:PlaceHolder ID="ph" runat="server" />
        <div>
            <asp:Button ID="btnDodajHarmonogram" runat="server" Text="Dodaj harmonogram" OnClick="btnDodaj_Click" />
            <asp:Button ID="btnUsunHarmonigram" runat="server" Text="Usuń harmonogram" OnClick="btnUsunHarmonigram_Click" />
            <asp:Button ID="btnUsunHarmonogramConfirm" runat="server" Text="Usuń" />
            <asp:Button ID="btnDodajAbsencje" runat="server" Text="Dodaj absencję" OnClick="btnDodajAbsencje_Click" />
            <asp:Button ID="btnUsunAbsencje" runat="server" Text="Usuń absencje" OnClick="btnUsunAbsencje_Click" />
            <asp:Button ID="btnUsunAbsencjeConfirm" runat="server" Text="Usuń" />
            <asp:Button ID="btnDodajGodziny" runat="server" Text="Dodaj godziny" OnClick="btnDodajGodziny_Click" />
            <asp:Button ID="btnUsunGodziny" runat="server" Text="Usuń godziny" OnClick="btnUsunGodziny_Click" />
            <asp:Button ID="btnUsunGodzinyConfirm" runat="server" Text="Usuń" />
            <asp:Button ID="btnPokazSzczegoly" runat="server" Text="Pokaż szczegóły" OnClick="btnPokazSzczegoly_Click" />
            <asp:Button ID="btnSprawdz" runat="server" Text="Sprawdź" OnClick="btnSprawdz_Click" />
            <asp:Button ID="btnExportuj" runat="server" Text="Eksportuj" OnClick="btnExportuj_Click" />
            <asp:Button ID="btnExportujZbiorczo" runat="server" Text="Eksportuj zbiorczo" OnClick="btnExportujZbiorczo_Click" />
            <asp:Button ID="btnKartaEwidencji" runat="server" Text="Karta ewidencji" OnClick="btnKartaEwidencji_Click" />
            <asp:Button ID="btnKartaEwidencjiZbiorczo" runat="server" Text="Karta ewidencji zbiorczo" OnClick="btnKartaEwidencjiZbiorczo_Click" />
        </div>
        <div id="divSzczegolyInfo" runat="server"></div>
        <asp:Label ID="lblNaglowekHarmonogram" runat="server" />
        <asp:DataGrid ID="dgHarmonogram" runat="server" DataSource="<%# dvHarmonogram %>" AutoGenerateColumns="false" AllowSorting="true"
            OnItemCommand="dgHarmonogram_ItemCommand" OnSortCommand="dgHarmonogram_SortCommand">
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
        <asp:Label ID="lblNaglowekAbsencje" runat="server" />
        <asp:DataGrid ID="dgAbsencje" runat="server" DataSource="<%# dvAbsencje %>" AutoGenerateColumns="false" AllowSorting="true"
            OnItemCommand="dgAbsencje_ItemCommand" OnSortCommand="dgAbsencje_SortCommand">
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
        <asp:Label ID="lblNaglowekGodziny" runat="server" />
        <asp:DataGrid ID="dgGodziny" runat="server" DataSource="<%# dvGodziny %>" AutoGenerateColumns="false" AllowSorting="true"
            OnItemCommand="dgGodziny_ItemCommand" OnSortCommand="dgGodziny_SortCommand">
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
    </form>
</body>
</html>
