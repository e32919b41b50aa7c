<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="AdmUtilFiltry_old.master" Inherits="GardaRia.KOLKaP.AdmZmianaLimitowLista" %>
<asp:Content ID="cNaglowek" ContentPlaceHolderID="cphNaglowek" runat="server">
    <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
    <asp:LinkButton ID="btnEdytuj" runat="server" Text="Edytuj" OnClick="btnEdytuj_Click" />
    <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
</asp:Content>
<asp:Content ID="cPodstrona" ContentPlaceHolderID="cphPodstrona" runat="server">
    <asp:Label ID="lblError" runat="server" EnableViewState="false" />
    Liczba wniosków<asp:Label ID="lblLiczbaWierszy" runat="server" />
    <asp:DataGrid ID="dgZmianaLimitow" runat="server" DataSource="<%# dvZmianaLimitow %>" AutoGenerateColumns="false" AllowSorting="true"
        OnItemCommand="dgZmianaLimitow_ItemCommand" OnItemDataBound="dgZmianaLimitow_ItemDataBound" OnSortCommand="dgZmianaLimitow_SortCommand">
        <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_WNIOSKU" HeaderText="Id" SortExpression="ID_WNIOSKU" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderText="ID_UMOWY" SortExpression="ID_UMOWY" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="DATA_ZMIANY" HeaderText="Data zmiany" SortExpression="DATA_ZMIANY" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="ID_STANOWISKA" HeaderText="ID_STANOWISKA" SortExpression="ID_STANOWISKA" />
                <asp:BoundColumn DataField="TELEFON" HeaderText="Telefon" SortExpression="TELEFON" />
                <asp:BoundColumn DataField="TELEFON_MODEM" HeaderText="Modem" SortExpression="TELEFON_MODEM" />
                <asp:BoundColumn DataField="KILOMETRY" HeaderText="Kilometry" SortExpression="KILOMETRY" />
                <asp:BoundColumn DataField="TELEFON_OLD" HeaderText="TELEFON_OLD" SortExpression="TELEFON_OLD" />
                <asp:BoundColumn DataField="TELEFON_MODEM_OLD" HeaderText="TELEFON_MODEM_OLD" SortExpression="TELEFON_MODEM_OLD" />
                <asp:BoundColumn DataField="KILOMETRY_OLD" HeaderText="KILOMETRY_OLD" SortExpression="KILOMETRY_OLD" />
                <asp:BoundColumn DataField="DATA_WPROWADZENIA" HeaderText="DATA_WPROWADZENIA" SortExpression="DATA_WPROWADZENIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="WPROWADZAJACY" HeaderText="WPROWADZAJACY" SortExpression="WPROWADZAJACY" />
                <asp:BoundColumn DataField="DATA_WYPELNIENIA" HeaderText="DATA_WYPELNIENIA" SortExpression="DATA_WYPELNIENIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="WYPELNIAJACY" HeaderText="WYPELNIAJACY" SortExpression="WYPELNIAJACY" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_KJ" HeaderText="DATA_AKCEPTACJI_KJ" SortExpression="DATA_AKCEPTACJI_KJ" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="AKCEPTUJACY_KJ" HeaderText="AKCEPTUJACY_KJ" SortExpression="AKCEPTUJACY_KJ" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_ZA" HeaderText="DATA_AKCEPTACJI_ZA" SortExpression="DATA_AKCEPTACJI_ZA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="AKCEPTUJACY_ZA" HeaderText="AKCEPTUJACY_ZA" SortExpression="AKCEPTUJACY_ZA" />
                <asp:BoundColumn DataField="DATA_WYDRUKOWANIA" HeaderText="DATA_WYDRUKOWANIA" SortExpression="DATA_WYDRUKOWANIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="WYDRUKOWAL" HeaderText="WYDRUKOWAL" SortExpression="WYDRUKOWAL" />
                <asp:BoundColumn DataField="DATA_PODPISANIA" HeaderText="DATA_PODPISANIA" SortExpression="DATA_PODPISANIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="PODPISUJACY" HeaderText="PODPISUJACY" SortExpression="PODPISUJACY" />
                <asp:BoundColumn DataField="DATA_ANULOWANIA" HeaderText="DATA_ANULOWANIA" SortExpression="DATA_ANULOWANIA" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="ANULUJACY" HeaderText="ANULUJACY" SortExpression="ANULUJACY" />
                <asp:BoundColumn DataField="STATUS" HeaderText="STATUS" SortExpression="STATUS" />
                <asp:BoundColumn DataField="STATUS_NAZWA" HeaderText="Status" SortExpression="STATUS_NAZWA" />
                <asp:BoundColumn DataField="KJ" HeaderText="KJ" SortExpression="KJ" />
                <asp:BoundColumn DataField="PAK" HeaderText="PAK" SortExpression="PAK" />
                <asp:BoundColumn DataField="ZA" HeaderText="ZA" SortExpression="ZA" />
                <asp:BoundColumn DataField="PRZEKROCZONE" HeaderText="PRZEKROCZONE" SortExpression="PRZEKROCZONE" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderText="ID_MPZ" SortExpression="ID_MPZ" />
                <asp:BoundColumn DataField="ID_WYDRUKU" HeaderText="ID_WYDRUKU" SortExpression="ID_WYDRUKU" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="NR_KARTOTEKI" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="UZASADNIENIE" HeaderText="Uzasadnienie" SortExpression="UZASADNIENIE" />
        </Columns>
    </asp:DataGrid>
</asp:Content>
