<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ListaObecnosciCP" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Lista obecności CP / świadczenie usług</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <script type="text/javascript">
        function OtworzOkienkoAbsencja(tytul, idPracownika, dzien) {
            document.getElementById('lblAbsencjaTytul').innerHTML = tytul;
            document.getElementById('tbIdPForm').value = idPracownika;
            document.getElementById('tbDataForm').value = dzien;
            document.getElementById('divAbsencja').style.display = 'block';
        }
        function OtworzOkienkoPowodAnulowania(idObecnosci, idPracownika, dzien) {
            document.getElementById('tbIdObecnosci').value = idObecnosci;
            document.getElementById('tbIdPForm').value = idPracownika;
            document.getElementById('tbDataForm').value = dzien;
            document.getElementById('divAnulowanie').style.display = 'block';
        }
        function UstawAbsencje(ddl) { document.getElementById('tbIdAForm').value = ddl.value; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <h3>Lista obecności CP / świadczenie usług</h3>
        <div>
            Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" />
            Imię: <asp:TextBox ID="tbImie" runat="server" />
            Jednostka: <asp:DropDownList ID="ddlJednostka" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="-Wszystkie-" /></asp:DropDownList>
            Rok: <asp:DropDownList ID="ddlRok" runat="server" />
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
            <asp:CheckBox ID="cbNaDzien" runat="server" Text="Od - do:" AutoPostBack="true" OnCheckedChanged="cbNaDzien_CheckedChanged" />
            <asp:TextBox ID="tbDataOd" runat="server" /> <asp:TextBox ID="tbDataDo" runat="server" />
            <asp:CheckBox ID="cbTylkoWlasne" runat="server" Text="Tylko własne" />
            <asp:CheckBox ID="cbDniWolne" runat="server" Text="Dni wolne" />
            <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        </div>
        <div id="divLiczbaWierszy" runat="server" style="display: none">Dni<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_PRACOWNIKA,DZIEN,NAZWISKO,IMIE" OnRowDataBound="gvListy_RowDataBound" OnRowCommand="gvListy_RowCommand">
            <Columns>
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundField DataField="DZIEN" HeaderText="Dzień" SortExpression="DZIEN" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="OBECNOSC" HeaderText="Świadczenie usług" SortExpression="OBECNOSC" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lbPracaStacjonarnaGrid" runat="server" Text="W siedzibie" CommandName="S" CommandArgument="<%# Container.DataItemIndex %>" />
                        <asp:LinkButton ID="lbPracaZdalnaGrid" runat="server" Text="Poza siedzibą" CommandName="Z" CommandArgument="<%# Container.DataItemIndex %>" />
                        <a id="lbAbsencjaGrid" runat="server" href="#">Absencja</a>
                        <a id="lbAnulowanieGrid" runat="server" href="#">Anuluj</a>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.LISTA_OBECNOSCI_CP_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" DbType="Guid" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_ROK" ControlID="ddlRok" PropertyName="SelectedValue" Type="Int32" />
                <asp:ControlParameter Name="P_MIESIAC" ControlID="ddlMiesiac" PropertyName="SelectedValue" Type="Int32" />
                <asp:ControlParameter Name="P_DATA_OD" ControlID="tbDataOd" PropertyName="Text" Type="DateTime" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_DATA_DO" ControlID="tbDataDo" PropertyName="Text" Type="DateTime" ConvertEmptyStringToNull="true" />
                <asp:Parameter Name="P_TYLKO_WLASNE" Type="String" />
                <asp:Parameter Name="P_DNI_WOLNE" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:TextBox ID="tbIdPForm" runat="server" style="display: none" />
        <asp:TextBox ID="tbDataForm" runat="server" style="display: none" />
        <div id="divAbsencja" style="display: none">
            <span id="lblAbsencjaTytul"></span>
            <asp:DropDownList ID="ddlAbsencjeForm" runat="server" onchange="UstawAbsencje(this);" />
            <asp:TextBox ID="tbIdAForm" runat="server" style="display: none" />
            <asp:LinkButton ID="btnAbsencjaFormZatwierdz" runat="server" Text="Zatwierdź" OnClick="btnAbsencjaFormZatwierdz_Click" />
            <asp:LinkButton ID="btnAbsencjaFormAnuluj" runat="server" Text="Anuluj" OnClick="btnAbsencjaFormAnuluj_Click" />
        </div>
        <div id="divAnulowanie" style="display: none">
            <asp:TextBox ID="tbIdObecnosci" runat="server" style="display: none" />
            Powód anulowania: <asp:TextBox ID="tbPowodAnulowania" runat="server" MaxLength="256" />
            <asp:LinkButton ID="btnAnulujTak" runat="server" Text="Anuluj świadczenie" OnClick="btnAnulujTak_Click" />
            <asp:LinkButton ID="btnAnulujNie" runat="server" Text="Zamknij" OnClick="btnAnulujNie_Click" />
        </div>
    </form>
</body>
</html>
