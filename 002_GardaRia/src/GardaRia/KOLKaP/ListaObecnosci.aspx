<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ListaObecnosci" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Lista obecności</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <script type="text/javascript">
        function OtworzOkienkoAbsencja(tytul, idPracownika, dzien) {
            document.getElementById('lblAbsencjaTytul').innerHTML = tytul;
            document.getElementById('tbIdPForm').value = idPracownika;
            document.getElementById('tbDataForm').value = dzien;
            document.getElementById('divAbsencja').style.display = 'block';
        }
        function UstawAbsencje(ddl) { document.getElementById('tbIdAForm').value = ddl.value; }
    </script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <h3><asp:Label ID="lblNaglowek" runat="server" Text="Lista obecności" /></h3>
        <div>
            <asp:Label ID="lblNazwisko" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
            <asp:Label ID="lblImie" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
            Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="-Wszystkie-" /></asp:DropDownList>
            Rok: <asp:DropDownList ID="ddlRok" runat="server">
                <asp:ListItem Value="2020" Text="2020" />
                <asp:ListItem Value="2021" Text="2021" />
                <asp:ListItem Value="2022" Text="2022" />
                <asp:ListItem Value="2023" Text="2023" />
                <asp:ListItem Value="2024" Text="2024" />
                <asp:ListItem Value="2025" Text="2025" />
                <asp:ListItem Value="2026" Text="2026" />
                <asp:ListItem Value="2027" Text="2027" />
                <asp:ListItem Value="2028" Text="2028" />
                <asp:ListItem Value="2029" Text="2029" />
                <asp:ListItem Value="2030" Text="2030" />
                <asp:ListItem Value="2031" Text="2031" />
                <asp:ListItem Value="2032" Text="2032" />
                <asp:ListItem Value="2033" Text="2033" />
                <asp:ListItem Value="2034" Text="2034" />
                <asp:ListItem Value="2035" Text="2035" />
            </asp:DropDownList>
            Miesiąc: <asp:DropDownList ID="ddlMiesiac" runat="server">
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
            <asp:CheckBox ID="cbNaDzien" runat="server" Text="Na dzień:" AutoPostBack="true" OnCheckedChanged="cbNaDzien_CheckedChanged" />
            <asp:TextBox ID="tbData" runat="server" />
            <asp:CheckBox ID="cbTylkoWlasne" runat="server" Text="Tylko własne" />
            <asp:CheckBox ID="cbDniWolne" runat="server" Text="Dni wolne" />
            <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        </div>
        <div><asp:Label ID="lblDniPracyZdalnej" runat="server" /></div>
        <div id="divLiczbaWierszy" runat="server" style="display: none">Dni<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_PRACOWNIKA,DZIEN,NAZWISKO,IMIE" OnRowDataBound="gvListy_RowDataBound" OnRowCommand="gvListy_RowCommand">
            <Columns>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundField DataField="DZIEN" HeaderText="Dzień" SortExpression="DZIEN" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="GODZINY" HeaderText="Harmonogram" />
                <asp:BoundField DataField="OBECNOSC" HeaderText="Obecność" SortExpression="OBECNOSC" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbPracaStacjonarnaGrid" runat="server" Text="Stacjonarnie" CommandName="S" CommandArgument="<%# Container.DataItemIndex %>" />
                        <asp:LinkButton ID="lbPracaZdalnaGrid" runat="server" Text="Zdalnie" CommandName="Z" CommandArgument="<%# Container.DataItemIndex %>" />
                        <asp:LinkButton ID="lbPracaZdalnaOkazjonalnaGrid" runat="server" Text="Zdalnie okazjonalnie" CommandName="ZO" CommandArgument="<%# Container.DataItemIndex %>" />
                        <a id="lbAbsencjaGrid" runat="server" href="#">Absencja</a>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.LISTA_OBECNOSCI_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" DbType="Guid" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_ROK" ControlID="ddlRok" PropertyName="SelectedValue" Type="Int32" />
                <asp:ControlParameter Name="P_MIESIAC" ControlID="ddlMiesiac" PropertyName="SelectedValue" Type="Int32" />
                <asp:ControlParameter Name="P_DATA" ControlID="tbData" PropertyName="Text" Type="DateTime" ConvertEmptyStringToNull="true" />
                <asp:Parameter Name="P_TYLKO_WLASNE" Type="String" />
                <asp:Parameter Name="P_DNI_WOLNE" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
        <div id="divAbsencja" style="display: none">
            <span id="lblAbsencjaTytul"></span>
            <asp:DropDownList ID="ddlAbsencjeForm" runat="server" onchange="UstawAbsencje(this);" />
            <asp:TextBox ID="tbIdPForm" runat="server" style="display: none" />
            <asp:TextBox ID="tbDataForm" runat="server" style="display: none" />
            <asp:TextBox ID="tbIdAForm" runat="server" style="display: none" />
            <asp:LinkButton ID="btnAbsencjaFormZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnAbsencjaFormZatwierdz_Click" />
            <asp:LinkButton ID="btnAbsencjaFormAnuluj" runat="server" Text="Anuluj" OnClick="btnAbsencjaFormAnuluj_Click" />
        </div>
    </form>
</body>
</html>
