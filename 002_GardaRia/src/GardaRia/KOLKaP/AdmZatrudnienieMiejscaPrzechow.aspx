<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieMiejscaPrzechow" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór miejsca przechowywania umowy</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór miejsca przechowywania umowy<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgMiejscaPrzechow" runat="server" DataSource="<%# dvMiejscaPrzechow %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_MIEJSCA_PRZECHOW" HeaderText="Id" SortExpression="ID_MIEJSCA_PRZECHOW" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
