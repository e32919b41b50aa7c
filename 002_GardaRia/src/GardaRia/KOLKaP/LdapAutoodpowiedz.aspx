<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.LdapAutoodpowiedz" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Autoodpowiedź</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        Treść autoodpowiedzi:<br />
        <asp:TextBox ID="tbTrescAutoodpowiedzi" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /><br />
        Od: <asp:TextBox ID="tbDataOdAutoodpowiedzi" runat="server" />
        Do: <asp:TextBox ID="tbDataDoAutoodpowiedzi" runat="server" /><br />
        <asp:Button ID="btnWyczyscAutoodpowiedz" runat="server" Text="Wyczyść" OnClick="sbWyczyscAutoodpowiedz_Click" />
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="sbZapisz_Click" />
    </form>
</body>
</html>
