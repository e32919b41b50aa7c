<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.SpecyfikacjeSkladniki" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Składniki specyfikacji</title>
</head>
<body>
    <form id="frmLanriZoSpecyfikacjeSkladniki" runat="server">
        <asp:Label ID="lbTitle" runat="server" Text="Składniki specyfikacji" /><br />
        <asp:TextBox ID="tbIdSpecyfikacji" runat="server" style="display: none" />
        <asp:Label ID="lbError" runat="server" EnableViewState="false" /><br />
        <asp:LinkButton ID="btnDodaj" runat="server" Text="Dodaj" OnClick="btnDodaj_Click" />
        <asp:LinkButton ID="btnPopraw" runat="server" Text="Popraw" OnClick="btnPopraw_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
        <asp:LinkButton ID="btnOdswiezSkladniki" runat="server" Text="Składniki z umowy" OnClick="btnOdswiezSkladniki_Click" />
        <asp:Button ID="btnZatwierdz" runat="server" Text="Zatwierdź" Visible="false" />
        <asp:Button ID="btnOdrzuc" runat="server" Text="Odrzuć" Visible="false" /><br />
        <asp:Label ID="lblKwotaNettoNazwa" runat="server" Text="Kwota netto:" /> <asp:Label ID="lblKwota" runat="server" />
        <asp:DataGrid ID="dgSkladniki" runat="server" DataSource="<%# dvSpecyfikacje %>" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true">
            <Columns>
                <asp:BoundColumn DataField="ID_SKLADNIKA" Visible="false" />
                <asp:BoundColumn DataField="ID_SKLADNIKA_SLOWNIK" Visible="false" />
                <asp:ButtonColumn CommandName="Select" Text="Wybierz" />
                <asp:BoundColumn DataField="NAZWA_SKLADNIKA" HeaderText="Składnik" SortExpression="NAZWA_SKLADNIKA" />
                <asp:BoundColumn DataField="OPIS" HeaderText="Opis" SortExpression="OPIS" />
                <asp:BoundColumn DataField="KWOTA" HeaderText="Kwota" SortExpression="KWOTA" DataFormatString="{0:N2}" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
