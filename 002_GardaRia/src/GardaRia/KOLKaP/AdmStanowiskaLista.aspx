<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmStanowiskaLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wnioski o utworzenie nowego stanowiska</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:Button ID="btnEdytuj" runat="server" Text="Przeglądaj" Enabled="false" OnClick="btnEdytuj_Click" />
        <asp:Button ID="btnUsun" runat="server" Text="Usuń" Enabled="false" OnClick="btnUsun_Click" />
        <asp:DataGrid ID="dgStanowiska" runat="server" DataSource="<%# dvAkStanowiska %>" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            AlternatingItemStyle-BackColor="WhiteSmoke" ItemStyle-BackColor="Gainsboro" SelectedItemStyle-BackColor="Gray" PagerStyle-Mode="NumericPages">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="&gt;" />
                <asp:BoundColumn DataField="ID_WNIOSKU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa stanowiska" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="OPIS" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="UZASADNIENIE" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_GRUPY_ZASZEREGOWANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="GRUPA_ZASZEREGOWANIA" HeaderText="Grupa zaszeregowania" SortExpression="GRUPA_ZASZEREGOWANIA" />
                <asp:BoundColumn DataField="DATA_POWSTANIA" HeaderText="Data powstania" SortExpression="DATA_POWSTANIA" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="WYSYLAJACY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_WYSLANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="OPINIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_OPINII" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_OPN" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="OPINIUJACY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="AKCEPTACJA_OPINIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="DATA_AKCEPTACJI" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="DATA_ODRZUCENIA_AKC" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundColumn DataField="AKCEPTUJACY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="MPZ_NAZWA" HeaderText="Jednostka" SortExpression="MPZ_NAZWA" />
                <asp:BoundColumn DataField="KZP" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ZARZAD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STATUS_KOD" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="STATUS" HeaderText="Status" SortExpression="STATUS" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
