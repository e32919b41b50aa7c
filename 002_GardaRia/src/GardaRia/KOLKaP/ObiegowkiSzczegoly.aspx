<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.ObiegowkiSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Obiegówka</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <style type="text/css">
        .divDodajKomentarz { display: none; }
    </style>
    <script type="text/javascript">
        function Pokaz(id, widoczny) { var e = document.getElementById(id); if (e) e.style.display = widoczny ? 'block' : 'none'; }
        function ZwinRozwinKomentarz(id) { var e = document.getElementById(id); if (e) e.style.display = e.style.display == 'none' ? 'block' : 'none'; }
        function PokazZapisKomentarza(nr) { Pokaz('divDodajKomentarz' + nr, true); Pokaz('divPrzycisDodaj' + nr, false); }
        function UkryjZapisKomentarza(nr) { Pokaz('divDodajKomentarz' + nr, false); Pokaz('divPrzycisDodaj' + nr, true); }
        function OtworzOkienko(nazwa) { Pokaz('dialog-form' + nazwa, true); }
        function ZamknijOkienko(nazwa) { Pokaz('dialog-form' + nazwa, false); }
        function ZamknijOkienkoAkceptujacy(id) { Pokaz('dialog-form-akceptujacy' + id, false); }
        function OtworzOkienkoOk() { Pokaz('dialog-ok', true); }
    </script>
</head>
<body id="body" runat="server">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div id="dialog-ok" style="display: none">
            Zaktualizowano dane z iST. <a href="javascript:Pokaz('dialog-ok', false);">OK</a>
        </div>
        <asp:Label ID="lblObiegowka" runat="server" /><br />
        Data zakończenia/rozwiązania: <asp:Label ID="lblDataZakonczenia" runat="server" /><br />
        Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /><br />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:PlaceHolder ID="placeHolder" runat="server" />
        <asp:PlaceHolder ID="phOkienka" runat="server" />
    </form>
</body>
</html>
