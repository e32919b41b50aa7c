<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.KartyEwidencjiObecnosci" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Karty ewidencji obecności</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <h3><asp:Label ID="lblNaglowek" runat="server" Text="Karty ewidencji obecności" /></h3>
        <div>
            <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
            <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
            <asp:CheckBox ID="cbWybranyMiesiac" runat="server" Text="Miesiąc:" AutoPostBack="true" OnCheckedChanged="cbWybranyMiesiac_CheckedChanged" />
            <asp:DropDownList ID="ddlMiesiac" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMiesiac_SelectedIndexChanged">
                <asp:ListItem Value="1" Text="1" />
                <asp:ListItem Value="2" Text="2" />
                <asp:ListItem Value="3" Text="3" />
                <asp:ListItem Value="4" Text="4" />
                <asp:ListItem Value="5" Text="5" />
                <asp:ListItem Value="6" Text="6" />
                <asp:ListItem Value="7" Text="7" />
                <asp:ListItem Value="8" Text="8" />
                <asp:ListItem Value="9" Text="9" />
                <asp:ListItem Value="10" Text="10" />
                <asp:ListItem Value="11" Text="11" />
                <asp:ListItem Value="12" Text="12" />
            </asp:DropDownList>
            <asp:TextBox ID="tbRok" runat="server" Visible="false" />
            <asp:DropDownList ID="ddlRok" runat="server" />
            Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="-Wszystkie-" /></asp:DropDownList>
            Status: <asp:DropDownList ID="ddlStatus" runat="server">
                <asp:ListItem Value="" Text="-Wszystkie-" />
                <asp:ListItem Value="WPR" Text="Wprowadzona" />
                <asp:ListItem Value="ZAM" Text="Zamknięta" />
                <asp:ListItem Value="DO_ZAT" Text="Do zatwierdzenia" />
                <asp:ListItem Value="ZAT" Text="Zatwierdzona" />
            </asp:DropDownList>
            <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        </div>
        <div id="divLiczbaWierszy" runat="server"><asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_KARTY" OnRowDataBound="gvListy_RowDataBound" OnRowCommand="gvListy_RowCommand">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbOtworzGrid" runat="server" Text="Otwórz" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundField DataField="ROK" HeaderText="Rok" SortExpression="ROK" />
                <asp:BoundField DataField="MIESIAC" HeaderText="Miesiąc" SortExpression="MIESIAC" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" SortExpression="STATUS_NAZWA" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.KARTY_EWIDENCJI_OBECNOSCI_PRACOWNIKOW_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" DbType="Guid" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" Type="String" ConvertEmptyStringToNull="true" />
                <asp:Parameter Name="P_MIESIAC" Type="Int32" />
                <asp:Parameter Name="P_ROK" Type="Int32" />
                <asp:Parameter Name="P_MIESIAC_DO" Type="Int32" />
                <asp:Parameter Name="P_ROK_DO" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
