<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ZmianaHasla" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia - zmiana hasła</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblInfoTop" runat="server" />
        <table>
            <tr><td><asp:Label ID="lblLogin" runat="server" Text="Login" /></td><td><asp:TextBox ID="tbLogin" runat="server" ReadOnly="true" /></td></tr>
            <tr><td><asp:Label ID="lblHaslo" runat="server" Text="Stare hasło" /></td><td><asp:TextBox ID="tbHaslo" runat="server" TextMode="Password" /></td></tr>
            <tr><td><asp:Label ID="lblNoweHaslo" runat="server" Text="Nowe hasło" /></td><td><asp:TextBox ID="tbNoweHaslo" runat="server" TextMode="Password" /></td></tr>
            <tr><td><asp:Label ID="lblPowtorzHaslo" runat="server" Text="Powtórz hasło" /></td><td><asp:TextBox ID="tbPowtorzHaslo" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:Label ID="Label1" runat="server" Text="Wymagania hasła:" /><br />
        <asp:Label ID="lblInfo" runat="server" /><br />
        <asp:LinkButton ID="btnZmienHaslo" runat="server" Text="Zmień hasło" OnClick="btnZmienHaslo_Click" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
