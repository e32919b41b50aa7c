<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.BadaniaSkierowaniaLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Skierowania na badania</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Skierowania na badania" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        Od: <asp:TextBox ID="tbDataOd" runat="server" /> Do: <asp:TextBox ID="tbDataDo" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="DO_WYDR" Text="Do wydruku" />
            <asp:ListItem Value="WYD" Text="Wydrukowane" />
            <asp:ListItem Value="ANU" Text="Anulowane" />
        </asp:DropDownList>
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba skierowań<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_SKIEROWANIA,ID_PRACOWNIKA,ID_STANOWISKA,ID_MPZ,ID_ZRODLA,ID_TYPU,DATA_SKIEROWANIA,ZRODLO,NAZWISKO,IMIE,STATUS"
            OnRowCommand="gvListy_RowCommand" OnRowDataBound="gvListy_RowDataBound" EmptyDataText="Brak skierowań">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbWydrukGrid" runat="server" Text="Drukuj" CommandName="WYDRUK" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundField DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundField DataField="TYP" HeaderText="Rodzaj badania" SortExpression="TYP" />
                <asp:BoundField DataField="DATA_SKIEROWANIA" HeaderText="Data" SortExpression="DATA_SKIEROWANIA" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" SortExpression="STATUS_NAZWA" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.BADANIA_SKIEROWANIA_LIST"
            CancelSelectOnNullParameter="false" OnSelecting="sdsListy_Selecting" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:SqlDataSource>
        <iframe id="Panel" runat="server" src="BadaniaSkierowaniaWydrukPdf.aspx" style="display: none"></iframe>
    </form>
</body>
</html>
