<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieOkresy" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór okresu umowy</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór okresu umowy<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <div id="divLiczbaWierszy" runat="server" style="display: none">Okresy umowy<asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            DataKeyNames="ID_OKRESU_UMOWY,NAZWA" OnRowCommand="gvListy_RowCommand" EmptyDataText="Brak okresów umowy">
            <Columns>
                <asp:ButtonField CommandName="WYBIERZ" Text="Wybierz" />
                <asp:BoundField DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundField DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="sdsListy" runat="server" SelectCommandType="StoredProcedure" SelectCommand="dbo.AK_CZASY_UMOW_LIST"
            CancelSelectOnNullParameter="false" OnSelected="sdsListy_Selected" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:Parameter Name="P_ID_UMOWY_SLOWNIK" DbType="Guid" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
