<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieKwotyWydruk" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Kwoty do wydruku</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgKwoty" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataSource="<%# dvKwoty %>">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_WYNAGRODZENIA" Visible="false" />
                <asp:BoundColumn DataField="NAZWA" SortExpression="NAZWA" HeaderText="Nazwa" />
                <asp:BoundColumn DataField="KWOTA" SortExpression="KWOTA" HeaderText="Kwota" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
