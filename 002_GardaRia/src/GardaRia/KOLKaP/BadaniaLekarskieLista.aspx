<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.BadaniaLekarskieLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Badania lekarskie</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Badania lekarskie" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" />
        Imię: <asp:TextBox ID="tbImie" runat="server" />
        PESEL: <asp:TextBox ID="tbPesel" runat="server" />
        Nr kartoteki: <asp:TextBox ID="tbNrKartoteki" runat="server" /><br />
        <asp:CheckBox ID="ceZObowiazujacaUmowaDla" runat="server" Text="Z obowiązującą umową dla" />
        <asp:Label ID="lblJednostka" runat="server" Text="jednostki:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:CheckBox ID="cbOstatniebadanie" runat="server" Text="Tylko ostatnie badanie" /><br />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:Button ID="btnDrukuj" runat="server" Text="Drukuj" OnClick="btnDrukuj_Click" />
        <asp:DataGrid ID="dgBadania" runat="server" DataSource="<%# dvBadaniaLekarskie %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="PESEL" HeaderText="PESEL" SortExpression="PESEL" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="STANOWISKO" HeaderText="Stanowisko" SortExpression="STANOWISKO" />
                <asp:BoundColumn DataField="BADANIA_OD" HeaderText="Data badania" SortExpression="BADANIA_OD" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundColumn DataField="BADANIA_DO" HeaderText="Ważne do" SortExpression="BADANIA_DO" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
