<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspUmowyCP" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wybór umowy</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        Wybierz umowę cywilnoprawną pracownika<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgUmowy" runat="server" DataSource="<%# dvUmowy %>" AutoGenerateColumns="false" AllowSorting="true"
            OnItemCommand="dgUmowy_ItemCommand1" OnSortCommand="dgUmowy_SortCommand1" OnItemCreated="dgUmowy_ItemCreated">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" ButtonType="PushButton" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="RODZAJ_UMOWY" HeaderText="Rodzaj umowy" SortExpression="RODZAJ_UMOWY" />
                <asp:BoundColumn DataField="DATA_OD" HeaderText="Od" SortExpression="DATA_OD" />
                <asp:BoundColumn DataField="ID_UMOWY_SLOWNIK" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_MPZ" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
