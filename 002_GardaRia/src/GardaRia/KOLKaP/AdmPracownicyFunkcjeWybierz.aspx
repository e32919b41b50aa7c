<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmPracownicyFunkcjeWybierz" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór pracownika</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Wybór pracownika pełniącego funkcję" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Jednostka <asp:DropDownList ID="ddlJednostka" runat="server" />
        Nazwisko <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię <asp:TextBox ID="tbImie" runat="server" />
        <asp:CheckBox ID="cbAktywni" runat="server" Text="Aktywni" Checked="true" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Pracownicy<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_PRACOWNIKA,NAZWISKO,IMIE" OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak pracowników">
            <Columns>
                <asp:ButtonField CommandName="OTWORZ" Text="Wybierz" />
                <asp:BoundField DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundField DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundField DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundField DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundField DataField="FUNKCJA" HeaderText="Funkcja" SortExpression="FUNKCJA" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.AK_PRACOWNICY_FUNKCJE_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:SessionParameter Name="P_ID_FIRMY" SessionField="ID_FIRMY" DbType="Guid" />
                <asp:SessionParameter Name="P_KOD_FUNKCJI" SessionField="PRACOWNICY_FUNKCJE_KOD_FUNKCJI" Type="String" />
                <asp:ControlParameter Name="P_ID_MPZ" ControlID="ddlJednostka" PropertyName="SelectedValue" DbType="Guid" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_NAZWISKO" ControlID="tbNazwisko" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:ControlParameter Name="P_IMIE" ControlID="tbImie" PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
                <asp:Parameter Name="P_AKTUALNE" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
