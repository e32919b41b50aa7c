<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WyjsciaPrywatne" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wyjścia prywatne</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Wyjścia prywatne w bieżącym miesiącu" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:CheckBox ID="cbAktywne" runat="server" Text="Tylko zatrudnieni" Checked="true" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba pracowników<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" EmptyDataText="Brak wyjść prywatnych">
            <Columns>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" />
                <asp:BoundField DataField="LICZBA_WYJSC" HeaderText="Liczba wyjść" />
                <asp:BoundField DataField="MINUTY" HeaderText="Minuty" />
                <asp:BoundField DataField="MINUTY_POZOSTALE" HeaderText="Pozostało minut w roku" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.WYJSCIA_PRYWATNE_MIESIAC_LIST"
            CancelSelectOnNullParameter="false" OnSelecting="sdsListy_Selecting" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:Parameter Name="P_AKTUALNE" />
                <asp:Parameter Name="P_ROK" DbType="Int32" />
                <asp:Parameter Name="P_MIESIAC" DbType="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
