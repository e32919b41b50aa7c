<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieUmowy" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wybór rodzaju umowy</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wybór rodzaju umowy<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgUmowy" runat="server" DataSource="<%# dvUmowy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" ButtonType="PushButton" />
                <asp:BoundColumn DataField="ID_UMOWY" HeaderText="Id" SortExpression="ID_UMOWY" />
                <asp:BoundColumn DataField="KOD" HeaderText="Kod" SortExpression="KOD" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="ZUS" HeaderText="ZUS" />
                <asp:BoundColumn DataField="FAKTURA" HeaderText="Faktura" />
                <asp:BoundColumn DataField="PRACA" HeaderText="Praca" />
                <asp:BoundColumn DataField="ZLECENIE" HeaderText="Zlecenie" />
                <asp:BoundColumn DataField="DZIELO" HeaderText="Dzieło" />
                <asp:BoundColumn DataField="PIT11_8B" HeaderText="PIT-11 8b" />
                <asp:BoundColumn DataField="MENADZERSKA" HeaderText="Menadżerska" />
                <asp:BoundColumn DataField="MENADZERSKA_DZIALALNOSC" HeaderText="Działalność" />
                <asp:BoundColumn DataField="STAZ" HeaderText="Staż" />
                <asp:BoundColumn DataField="NA_GODZINE" HeaderText="Na godzinę" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
