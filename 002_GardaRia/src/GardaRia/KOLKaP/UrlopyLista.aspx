<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.UrlopyLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Urlopy</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Urlopy" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" /> Imię: <asp:TextBox ID="tbImie" runat="server" />
        PESEL: <asp:TextBox ID="tbPesel" runat="server" /> Nr kartoteki: <asp:TextBox ID="tbNrKartoteki" runat="server" />
        Rok: <asp:TextBox ID="tbRokOd" runat="server" /><br />
        <asp:CheckBox ID="ceZObowiazujacaUmowaDla" runat="server" Text="Z obowiązującą umową" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" /><br />
        <asp:Label ID="lblStan" runat="server" />
        <asp:DataGrid ID="dgUrlopy" runat="server" DataSource="<%# dvUmowy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:BoundColumn DataField="ROK" HeaderText="Rok" SortExpression="ROK" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="DNI_POZ_TEKST" HeaderText="Dni" SortExpression="DNI_POZ" />
                <asp:BoundColumn DataField="GODZINY_POZ" HeaderText="Godziny" SortExpression="GODZINY_POZ" />
                <asp:BoundColumn DataField="DNI_BIEZACY" HeaderText="Dni" SortExpression="DNI_BIEZACY" />
                <asp:BoundColumn DataField="GODZINY_BIEZACY" HeaderText="Godziny" SortExpression="GODZINY_BIEZACY" />
                <asp:BoundColumn DataField="DNI_ZALEGLY" HeaderText="Dni" SortExpression="DNI_ZALEGLY" />
                <asp:BoundColumn DataField="GODZINY_ZALEGLY" HeaderText="Godziny" SortExpression="GODZINY_ZALEGLY" />
                <asp:BoundColumn DataField="DNI_WYK" HeaderText="Dni" SortExpression="DNI_WYK" />
                <asp:BoundColumn DataField="GODZINY_WYK" HeaderText="Godziny" SortExpression="GODZINY_WYK" />
                <asp:BoundColumn DataField="DNI_OP_DZIECKO" HeaderText="Dni" SortExpression="DNI_OP_DZIECKO" />
                <asp:BoundColumn DataField="GODZINY_OP_DZIECKO" HeaderText="Godziny" SortExpression="GODZINY_OP_DZIECKO" />
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="lblSkroconaNormaInfo" runat="server" Visible="false" Text="* pozostały urlop liczony według skróconej normy czasu pracy" />
    </form>
</body>
</html>
