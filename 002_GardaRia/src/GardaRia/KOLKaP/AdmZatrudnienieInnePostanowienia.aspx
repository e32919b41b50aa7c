<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieInnePostanowienia" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Inne postanowienia umowy</title>
</head>
<body>
    <form id="Form1" runat="server">
        Inne postanowienia umowy<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
        <asp:Button ID="btnWybierz" runat="server" Text="Wybierz" OnClick="btnWybierz_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:DataGrid ID="dgInnePostanowienia" runat="server" DataSource="<%# dvPostanowienia %>" AutoGenerateColumns="false" AllowSorting="true">
            <Columns>
                <asp:TemplateColumn>
                    <ItemTemplate>
                        <asp:CheckBox ID="cbWybrany" runat="server" />
                    </ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn DataField="ID_POSTANOWIENIA" HeaderText="Id" SortExpression="ID_POSTANOWIENIA" />
                <asp:BoundColumn DataField="NAZWA" HeaderText="Nazwa" SortExpression="NAZWA" />
                <asp:BoundColumn DataField="TRESC" HeaderText="Treść" SortExpression="TRESC" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
