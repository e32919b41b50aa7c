<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmStanowiskaObowiazkiLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Obowiązki stanowiska</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnPowrot" runat="server" Text="Wniosek" OnClick="btnPowrot_Click" />
        <asp:Button ID="Button1" runat="server" Text="Obowiązki" />
        <br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Button ID="btnDodaj" runat="server" Text="Dodaj" Enabled="false" OnClick="btnDodaj_Click" />
        <asp:Button ID="btnEdytuj" runat="server" Text="Edytuj" Enabled="false" OnClick="btnEdytuj_Click" />
        <asp:Button ID="btnUsun" runat="server" Text="Usuń" Enabled="false" OnClick="btnUsun_Click" />
        <asp:DataGrid ID="dgAkStanowiskaObowiazki" runat="server" DataSource="<%# dvObowiazki %>" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            AlternatingItemStyle-BackColor="WhiteSmoke" ItemStyle-BackColor="Gainsboro" SelectedItemStyle-BackColor="Gray" PagerStyle-Mode="NumericPages">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="&gt;" />
                <asp:BoundColumn DataField="ID_OBOWIAZKU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_WNIOSKU" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="TRESC" HeaderText="Treść" SortExpression="TRESC" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
