<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieEtaty" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór etatu</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór etatu<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgEtaty" runat="server" DataSource="<%# dvEtaty %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_ETATU" HeaderText="Id" SortExpression="ID_ETATU" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Etat" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="LICZNIK" HeaderText="Licznik" SortExpression="LICZNIK" />
                <asp:BoundColumn DataField="MIANOWNIK" HeaderText="Mianownik" SortExpression="MIANOWNIK" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
