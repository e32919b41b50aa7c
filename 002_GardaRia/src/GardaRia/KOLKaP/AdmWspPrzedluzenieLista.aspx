<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspPrzedluzenieLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Przedłużenie umowy</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:LinkButton ID="btnEdytuj" runat="server" Text="Przeglądaj" Enabled="false" OnClick="btnEdytuj_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" Enabled="false" OnClick="btnUsuń_Click" />
        <asp:DataGrid ID="dgWnioski" runat="server" DataSource="<%# dvWspolpraca %>" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            AlternatingItemStyle-BackColor="WhiteSmoke" ItemStyle-BackColor="Gainsboro" SelectedItemStyle-BackColor="Gray" PagerStyle-Mode="NumericPages">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="&gt;" />
                <asp:BoundColumn DataField="ID_PRZEDLUZENIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_STANOWISKA_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_MPZ_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_STANOWISKA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OLD_JEDNOSTKA" HeaderText="Jednostka" SortExpression="OLD_JEDNOSTKA" />
                <asp:BoundColumn DataField="NEW_JEDNOSTKA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OLD_STANOWISKO" HeaderText="Stanowisko" SortExpression="OLD_STANOWISKO" />
                <asp:BoundColumn DataField="NEW_STANOWISKO" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_PRZEDLUZENIA" HeaderText="Data przedłużenia" SortExpression="DATA_PRZEDLUZENIA" />
                <asp:BoundColumn DataField="OLD_KWOTA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NEW_KWOTA" HeaderText="Kwota" SortExpression="NEW_KWOTA" />
                <asp:BoundColumn DataField="PODWYZKA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_OSTAT" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_OKRESU_UMOWY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_OKRESU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA_OKRESU" HeaderText="Okres" SortExpression="NAZWA_OKRESU" />
                <asp:BoundColumn DataField="ID_UMOWY_SLOWNIK" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_UMOWY_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="KJ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="PAK" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_WYPELNIENIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="PRACA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ZLECENIE" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DZIELO" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="FAKTURA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="MENADZERSKA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DRUKUJ_ZAKRES_OBOW_WWW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_WYDRUKOWANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_PODPISANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_ANULOWANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="BLOKADA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STATUS" HeaderText="Status" SortExpression="STATUS" />
                <asp:BoundColumn DataField="ULAMEK_ETAT" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ZARZAD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="AK" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DO_OPINII_ZARZ_PO_KJ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_ZA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_ZA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OPINIA_ZA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_ETATU_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ULAMEK_ETAT_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ULAMEK_ETAT_STRING_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ULAMEK_ETAT_STRING" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="TELEFON" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="TELEFON_OLD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="TELEFON_MODEM" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="TELEFON_MODEM_OLD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="KILOMETRY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="KILOMETRY_OLD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="UZASADNIENIE" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STATUS_KOD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_SCHEMATU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_STANOWISKA_APLIKACJI" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_MPZ_PRAW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_USTAWIENIA_PRAW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA_SCHEMATU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_UMOWY_SLOWNIK_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA_NEW" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_ETAPU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OPINIA_PZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OPINIA_AP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="AP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="PZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
