<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.LdapAliasy" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Aliasy</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Button ID="btnOdswiez" runat="server" Text="Odśwież" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Label ID="lblAliasy" runat="server" Visible="false" />
        <asp:DataGrid ID="dgAliasy" runat="server" DataSource="<%# dvAliasy %>" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundColumn DataField="ADRES" HeaderText="Adres" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
