<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieUrzedySkarbowe" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór urzędu skarbowego</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór urzędu skarbowego<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Nazwa <asp:TextBox ID="tbNazwa" runat="server" />
        Miasto <asp:TextBox ID="tbMiasto" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgUrzedySkarbowe" runat="server" DataSource="<%# dvUrzedySkarbowe %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_URZEDU_SKARBOWEGO" HeaderText="Id" SortExpression="ID_URZEDU_SKARBOWEGO" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="MIASTO" HeaderText="Miasto" SortExpression="MIASTO" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
