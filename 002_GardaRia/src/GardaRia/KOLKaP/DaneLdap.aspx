<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.DaneLdap" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Adres e-mail</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Image ID="imgPNG" runat="server" Visible="false" />
        Imię: <asp:Label ID="lblImie" runat="server" />
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" />
        Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        <asp:Label ID="lblIsntnejaceUmowyNag" runat="server" Text="Aktywne umowy:" Visible="false" />
        <asp:Label ID="lblIstniejaceUmowy" runat="server" Visible="false" /><br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" /><br />
        <asp:Button ID="btnStatusKonta" runat="server" Text="Status konta" OnClick="btnStatusKonta_Click" />
        <asp:Button ID="btnPrzekierowania" runat="server" Text="Przekierowania" OnClick="btnPrzekierowania_Click" />
        <asp:Button ID="btnAliasy" runat="server" Text="Aliasy" OnClick="btnAliasy_Click" />
        <asp:Button ID="btnAutoodpowiedz" runat="server" Text="Autoodpowiedź" OnClick="btnAutoodpowiedz_Click" />
        <asp:Button ID="btnBlokada" runat="server" Text="Blokada" OnClick="btnBlokada_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" /><br />
        <iframe id="LDAPDaneFrame" runat="server" width="100%" height="600"></iframe>
    </form>
</body>
</html>
