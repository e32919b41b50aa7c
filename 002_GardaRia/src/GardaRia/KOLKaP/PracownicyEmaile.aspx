<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PracownicyEmaile" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Adresy e-mail pracowników</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblOpis" runat="server" Text="Adresy e-mail pracowników" /><br />
        Na dzień (rrrr-mm-dd): <asp:TextBox ID="tbData" runat="server" />
        <asp:LinkButton ID="btnOdswiez" runat="server" Text="Odśwież" OnClick="btnOdswiez_Click" />
        <asp:LinkButton ID="btnWybierz" runat="server" Text="Kopiuj wybrane" OnClick="btnWybierz_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <div id="divLiczbaWierszy" runat="server"><asp:Label ID="lblLiczbaWierszy" runat="server" /></div>
        <asp:GridView ID="gvListy" runat="server" DataSourceID="sdsListy" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkboxid" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Nazwisko" HeaderText="Nazwisko" SortExpression="Nazwisko" />
                <asp:BoundField DataField="Imie" HeaderText="Imię" SortExpression="Imie" />
                <asp:BoundField DataField="NrKartoteki" HeaderText="Nr kartoteki" SortExpression="NrKartoteki" />
                <asp:BoundField DataField="Synorix" HeaderText="Synorix" SortExpression="Synorix" />
                <asp:BoundField DataField="Login" HeaderText="Login" SortExpression="Login" />
                <asp:BoundField DataField="Email" HeaderText="E-mail" SortExpression="Email" />
                <asp:BoundField DataField="Stanowisko" HeaderText="Stanowisko" SortExpression="Stanowisko" />
                <asp:BoundField DataField="Jednostka" HeaderText="Jednostka" SortExpression="Jednostka" />
                <asp:BoundField DataField="RodzajUmowy" HeaderText="Rodzaj umowy" SortExpression="RodzajUmowy" />
            </Columns>
        </asp:GridView>
        <asp:ObjectDataSource ID="sdsListy" runat="server" TypeName="brineBex.PracownicyEmaile" SelectMethod="Pobierz"
            SortParameterName="sortExpression" OnSelecting="sdsListy_Selecting">
            <SelectParameters>
                <asp:Parameter Name="blpString" Type="String" />
                <asp:Parameter Name="rodzaj" Type="String" DefaultValue="www" />
            </SelectParameters>
        </asp:ObjectDataSource>
    </form>
</body>
</html>
