<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZmianaLoginuSzczegoly" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Wniosek o zmianę loginu</title>
</head>
<body>
    <form id="Form1" runat="server">
        Wniosek o zmianę loginu<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" EnableViewState="false" /><br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Login: <asp:Label ID="lblLoginOld" runat="server" /> Nowy login: <asp:TextBox ID="tbLoginNew" runat="server" /><br />
        E-mail: <asp:Label ID="lblEmailOld" runat="server" /> Nowy e-mail: <asp:TextBox ID="tbEmailNew" runat="server" /><br />
        <asp:Button ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:Button ID="btnDoAkcKJ" runat="server" Text="Do akceptacji KJ" OnClick="btnDoAkcKJ_Click" />
        <asp:Button ID="btnDoAkcAK" runat="server" Text="Do akceptacji AK" OnClick="btnDoAkcAK_Click" />
        <asp:Button ID="btnZrealizuj" runat="server" Text="Zrealizuj" OnClick="btnZrealizuj_Click" />
        <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
    </form>
</body>
</html>
