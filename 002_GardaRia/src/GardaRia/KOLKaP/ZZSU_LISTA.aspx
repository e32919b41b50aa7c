<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ZZSULista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ZZSU</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Zwolnienia ze świadczenia usług" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Label ID="Label1" runat="server" Text="Nazwisko:" /> <asp:TextBox ID="tbNazwisko" runat="server" />
        <asp:Label ID="lblPracownik" runat="server" Text="Imię:" /> <asp:TextBox ID="tbImie" runat="server" />
        PESEL: <asp:TextBox ID="tbPesel" runat="server" /> Nr kartoteki: <asp:TextBox ID="tbNrKartoteki" runat="server" />
        <asp:Label ID="lblRok" runat="server" Text="Rok:" /> <asp:TextBox ID="tbRokOd" runat="server" /><br />
        <asp:CheckBox ID="ceZObowiazujacaUmowaDla" runat="server" Text="Z obowiązującą umową" />
        <asp:Label ID="lblJednostka" runat="server" Text="Jednostka:" /> <asp:DropDownList ID="ddlJednostka" runat="server" />
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" /><br />
        <asp:Label ID="lblBiezacy" runat="server" /><asp:Label ID="lblZalegly" runat="server" /><asp:Label ID="lblWypEkwiwalent" runat="server" />
        <asp:Label ID="lblWykorzystany" runat="server" /><asp:Label ID="lblPozostaly" runat="server" /><asp:Label ID="lblZdrowotny" runat="server" />
        <asp:Label ID="lblPozZdrowotny" runat="server" /><asp:Label ID="lblOpiekaNadDzieckiem" runat="server" /><asp:Label ID="lblPozOpiekunczy" runat="server" />
        <asp:DataGrid ID="dgUrlopy" runat="server" DataSource="<%# dvUmowy %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:BoundColumn DataField="ROK" HeaderText="Rok" SortExpression="ROK" />
                <asp:BoundColumn DataField="NR_KARTOTEKI" HeaderText="Nr kartoteki" SortExpression="NR_KARTOTEKI" />
                <asp:BoundColumn DataField="NAZWISKO" HeaderText="Nazwisko" SortExpression="NAZWISKO" />
                <asp:BoundColumn DataField="IMIE" HeaderText="Imię" SortExpression="IMIE" />
                <asp:BoundColumn DataField="JEDNOSTKA" HeaderText="Jednostka" SortExpression="JEDNOSTKA" />
                <asp:BoundColumn DataField="DNI_POZ" HeaderText="Dni" SortExpression="DNI_POZ" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="GODZINY_POZ" HeaderText="Godziny" SortExpression="GODZINY_POZ" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="DNI_BIEZACY" HeaderText="Dni" SortExpression="DNI_BIEZACY" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="GODZINY_BIEZACY" HeaderText="Godziny" SortExpression="GODZINY_BIEZACY" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="DNI_ZALEGLY" HeaderText="Dni" SortExpression="DNI_ZALEGLY" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="GODZINY_ZALEGLY" HeaderText="Godziny" SortExpression="GODZINY_ZALEGLY" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="DNI_WYK" HeaderText="Dni" SortExpression="DNI_WYK" DataFormatString="{0:0.##}" />
                <asp:BoundColumn DataField="GODZINY_WYK" HeaderText="Godziny" SortExpression="GODZINY_WYK" DataFormatString="{0:0.##}" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
