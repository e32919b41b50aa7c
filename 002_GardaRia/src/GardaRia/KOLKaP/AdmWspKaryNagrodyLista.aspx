<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspKaryNagrodyLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Kary i nagrody</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:LinkButton ID="btnEdytuj" runat="server" Text="Przeglądaj" Enabled="false" OnClick="btnEdytuj_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" Enabled="false" OnClick="btnUsun_Click" />
        <asp:DataGrid ID="dgKaryNagrody" runat="server" DataSource="<%# dvKaryNagrody %>" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            AlternatingItemStyle-BackColor="WhiteSmoke" ItemStyle-BackColor="Gainsboro" SelectedItemStyle-BackColor="Gray" PagerStyle-Mode="NumericPages">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="&gt;" />
                <asp:BoundColumn DataField="ID_KARY_NAGRODY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="RODZAJ_NAZWA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="UZASADNIENIE" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OPINIA_AP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="RODZAJ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="KWOTA" HeaderText="Kwota" SortExpression="KWOTA" />
                <asp:BoundColumn DataField="ID_FIRMY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="PESEL" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="DATA_OPINII_AP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_OPINII_PZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI_OSTAT" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_AP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OPINIA_PZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="OPINIA_ZARZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_WPROWADZENIA" HeaderText="Data wprowadzenia" SortExpression="DATA_WPROWADZENIA" />
                <asp:BoundColumn DataField="DATA_WYDRUKOWANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_PODPISANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_ANULOWANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_WYPELNIENIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="KJ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="PZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="AP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ZARZAD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STATUS" HeaderText="Status" SortExpression="STATUS" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_OSTAT" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="PAK" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STATUS_KOD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_ETAPU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_UMOWY_SLOWNIK" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DO_PZ_ZA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
