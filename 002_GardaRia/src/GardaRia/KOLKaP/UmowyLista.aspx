<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.UmowyLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Umowy</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Umowy" />
        <asp:HyperLink ID="hlWybierz" runat="server" NavigateUrl="AdmPracownicyWybierz.aspx?STRONA=UmowyLista.aspx" Text="Wybierz pracownika" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:RadioButtonList ID="rblAktywne" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblAktywne_SelectedIndexChanged">
            <asp:ListItem Value="T" Text="Aktywne" Selected="True" />
            <asp:ListItem Value="N" Text="Wszystkie" />
        </asp:RadioButtonList>
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblUmowy" runat="server" Text="Umowy" />
        <asp:DataGrid ID="dgUmow" runat="server" DataSource="<%# dvUmowy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Aneksy" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderText="Id" />
                <asp:BoundColumn DataField="RODZAJ_UMOWY" HeaderText="Rodzaj" SortExpression="RODZAJ_UMOWY" />
                <asp:BoundColumn DataField="NAZWA_UMOWY" HeaderText="Umowa" SortExpression="NAZWA_UMOWY" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="DATA_ZAWARCIA" HeaderText="Zawarta" SortExpression="DATA_ZAWARCIA" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="KWOTA" HeaderText="Kwota" SortExpression="KWOTA" />
                <asp:BoundColumn DataField="ETAT" HeaderText="Etat" SortExpression="ETAT" />
                <asp:BoundColumn DataField="DATA_DO" HeaderText="Do" SortExpression="DATA_DO" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_ROZWIAZANIA" HeaderText="Rozwiązana" SortExpression="DATA_ROZWIAZANIA" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblAneksy" runat="server" Text="Aneksy" />
        <asp:DataGrid ID="dgAneksy" runat="server" DataSource="<%# dvAneksy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:BoundColumn DataField="NR_ANEKSU" HeaderText="Nr" />
                <asp:BoundColumn DataField="ID_ANEKSU" HeaderText="Id" />
                <asp:BoundColumn DataField="RODZAJ_UMOWY" HeaderText="Rodzaj" SortExpression="RODZAJ_UMOWY" />
                <asp:BoundColumn DataField="OPIS" HeaderText="Zmiana" SortExpression="OPIS" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="KWOTA" HeaderText="Kwota" SortExpression="KWOTA" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_DO" HeaderText="Do" SortExpression="DATA_DO" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="ETAT" HeaderText="Etat" SortExpression="ETAT" />
                <asp:BoundColumn DataField="UMOWA_DATA_DO" HeaderText="Umowa do" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="DATA_ROZWIAZANIA" HeaderText="Rozwiązana" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
