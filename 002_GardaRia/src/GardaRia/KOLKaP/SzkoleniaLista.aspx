<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SzkoleniaLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Szkolenia</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblNaglowek" runat="server" Text="Szkolenia" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" />
        Status: <asp:DropDownList ID="ddlStatus" runat="server">
            <asp:ListItem Value="" Text="- wszystkie -" />
            <asp:ListItem Value="NZAK" Text="Nieodbyte" />
            <asp:ListItem Value="RO" Text="Rozpoczęte" />
            <asp:ListItem Value="SZK" Text="Odbyte" />
            <asp:ListItem Value="WYD" Text="Oświadczenie wydrukowane" />
        </asp:DropDownList>
        <asp:CheckBox ID="cbTylkoWlasne" runat="server" Text="Tylko własne" Checked="true" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Liczba szkoleń<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true"
            DataKeyNames="ID_SZKOLENIA,ID_SZKOLENIA_SLOWNIK,ID_PRACOWNIKA,ID_UMOWY_SZKOLENIA,DATA_OSWIADCZENIA,BHP"
            OnRowCommand="gvListy_RowCommand" OnRowDataBound="gvListy_RowDataBound" EmptyDataText="Brak szkoleń">
            <Columns>
                <asp:TemplateField HeaderText="Szkolenie">
                    <ItemTemplate>
                        <asp:LinkButton ID="lbOtworzGrid" runat="server" CommandName="OTWORZ" CommandArgument='<%# Container.DataItemIndex %>' />
                        <asp:Label ID="lblSzkolenie" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" />
                <asp:BoundField DataField="DATA_DO" HeaderText="Termin" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="STATUS_NAZWA" HeaderText="Status" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbPotwierdzGrid" runat="server" Text="Potwierdź" CommandName="POTWIERDZ" CommandArgument='<%# Container.DataItemIndex %>' />
                        <asp:LinkButton ID="lbWydrukGrid" runat="server" Text="Oświadczenie" CommandName="WYDRUK" CommandArgument='<%# Container.DataItemIndex %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.SZKOLENIA_LIST"
            CancelSelectOnNullParameter="false" OnSelecting="sdsListy_Selecting" OnSelected="sdsListy_Selected">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:Parameter Name="P_ID_PRACOWNIKA" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="P_STATUS" ControlID="ddlStatus" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:SqlDataSource>
        <iframe id="Panel" runat="server" src="SzkoleniaOswiadczeniaWydrukPdf.aspx" style="display: none"></iframe>
    </form>
</body>
</html>
