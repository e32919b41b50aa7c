<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieRozwiazaniaCP" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór okresu wypowiedzenia</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór okresu wypowiedzenia<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgRozwiazania" runat="server" DataSource="<%# dvRozwiazaniaUmowCP %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_ROZWIAZANIA" HeaderText="Id" SortExpression="ID_ROZWIAZANIA" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Okres wypowiedzenia" SortExpression="NAZWA" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
