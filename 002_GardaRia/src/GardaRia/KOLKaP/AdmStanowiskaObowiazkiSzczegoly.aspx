<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmStanowiskaObowiazkiSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Obowiązek stanowiska</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <table>
            <tr><td>Nazwa:</td><td><asp:TextBox ID="tbNazwa" runat="server" MaxLength="50" /></td></tr>
            <tr><td>Treść:</td><td><asp:TextBox ID="tbTresc" runat="server" TextMode="MultiLine" /></td></tr>
        </table>
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
