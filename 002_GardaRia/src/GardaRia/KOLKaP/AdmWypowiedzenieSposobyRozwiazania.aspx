<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWypowiedzenieSposobyRozwiazania" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Sposoby rozwiązania umowy</title>
    <style type="text/css">.ukryta { display: none; }</style>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:DataGrid ID="dgSposoby" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataSource="<%# dvSposoby %>">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_SPOSOBU_ROZWIAZANIA" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="ID_FIRMY" HeaderStyle-CssClass="ukryta" ItemStyle-CssClass="ukryta" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Sposób rozwiązania" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="DNI_WYPOWIEDZENIA" HeaderText="Dni wypowiedzenia" SortExpression="DNI_WYPOWIEDZENIA" />
                <asp:BoundColumn DataField="STRONA" HeaderText="Strona" SortExpression="STRONA" />
                <asp:BoundColumn DataField="UWAGI" HeaderText="Uwagi" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
