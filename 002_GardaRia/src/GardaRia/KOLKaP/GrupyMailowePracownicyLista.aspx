<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.GrupyMailowePracownicyLista" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Pracownicy w grupie mailowej</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" /><br />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię: <asp:TextBox ID="tbImie" runat="server" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" />
        <asp:LinkButton ID="btnExportExcel" runat="server" Text="Eksport do Excela" OnClick="btnExportExcel_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblGrupyListyMailowe" runat="server" />
        <asp:DataGrid ID="dgPracownicy" runat="server" DataSource="<%# dvPracownicy %>" AutoGenerateColumns="false" AllowSorting="true" OnItemDataBound="dgPracownicy_ItemDataBound">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybierz" runat="server" />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_KONTRAHENTA" HeaderText="Id kontrahenta" SortExpression="ID_KONTRAHENTA" />
                <asp:BoundColumn DataField="WWW_LOGIN" HeaderText="Login" SortExpression="WWW_LOGIN" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="Z_FIRMY" HeaderText="Z firmy" SortExpression="Z_FIRMY" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
