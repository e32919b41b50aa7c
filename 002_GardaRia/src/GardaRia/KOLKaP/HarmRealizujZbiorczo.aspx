<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.HarmRealizujZbiorczo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Harmonogram - eksport zbiorczy</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
</head>
<body>
    <form id="Form2" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div>
            <asp:Button ID="btnPoprzedni" runat="server" Text="&lt;" OnClick="btnPoprzedni_Click" />
            <asp:Label ID="lblPrzedzialy" runat="server" />
            <asp:Button ID="btnNastepny" runat="server" Text="&gt;" OnClick="btnNastepny_Click" />
            <asp:Label ID="lblPracownik" runat="server" />
        </div>
        <div>
            <asp:Label ID="lblNazwiska" runat="server" />
        </div>
        <div id="divCheckboxy" runat="server">
            <asp:CheckBox ID="cbKartoteka" runat="server" Text="Przelicz kartotekę świadczeń i przerw" />
            <asp:CheckBox ID="cbCzasPracy" runat="server" Text="Przelicz czas pracy" />
        </div>
        <div>
            <asp:Button ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
            <asp:Button ID="btnDrukuj" runat="server" Text="Drukuj błędy" OnClick="btnDrukuj_Click" />
            <asp:Button ID="btnRealizuj" runat="server" Text="Eksportuj" OnClick="btnRealizuj_Click" />
        </div>
        <asp:Label ID="lblWynik" runat="server" />
    </form>
</body>
</html>
