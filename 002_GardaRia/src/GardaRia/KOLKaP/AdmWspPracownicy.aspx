<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWspPracownicy" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Pracownicy</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:DataGrid ID="dgPracownicy" runat="server" AutoGenerateColumns="false" DataSource="<%# dsWspolpraca %>" DataMember="PRACOWNICY_LIST">
            <Columns>
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="ID_PRACOWNIKA" HeaderText="Id" />
                <asp:BoundColumn DataField="ID_KTH_ALT" HeaderText="Id kontrahenta" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" />
                <asp:BoundColumn DataField="PESEL" HeaderText="PESEL" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
