<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.OcenaOcenySzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Ocena pracownika</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <script type="text/javascript">
        function round10(liczba, miejsca) { var m = Math.pow(10, miejsca); return Math.round(liczba * m) / m; }
        function kliKli(id) { var d = document.getElementById(id); if (d) d.style.fontWeight = d.style.fontWeight == 'bold' ? '' : 'bold'; }
        function ZwinRozwinOpis(id) { var d = document.getElementById(id); if (d) d.style.display = d.style.display == 'none' ? 'block' : 'none'; }
        function showZadanieDialog() {
            document.getElementById('hiddenInputIdZadania').value = '';
            document.getElementById('btnZadanieDodaj').style.display = 'inline';
            document.getElementById('btnZadanieZapisz').style.display = 'none';
            document.getElementById('divZadanieDialog').style.display = 'block';
        }
        function showZadanieEdycjaDialog(id, nazwa, opis, priorytet, data, status) {
            document.getElementById('hiddenInputIdZadania').value = id;
            document.getElementById('tbZadanieNazwa').value = nazwa;
            document.getElementById('tbZadanieOpis').value = opis;
            document.getElementById('ddlZadaniePriorytet').value = priorytet;
            document.getElementById('tbZadaniePrzewidywanaDataRealizacji').value = data;
            document.getElementById('ddlZadanieStatus').value = status;
            document.getElementById('btnZadanieDodaj').style.display = 'none';
            document.getElementById('btnZadanieZapisz').style.display = 'inline';
            document.getElementById('divZadanieDialog').style.display = 'block';
        }
        window.onload = function () { if (window.WyliczOceneNaStarcie) WyliczOceneNaStarcie(); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" Visible="false" OnClick="btnDrukuj_Click" /><br />
        Okres: <asp:Label ID="lblOcenaOkres" runat="server" /><br />
        Pracownik: <asp:Label ID="lblPracownik" runat="server" /><br />
        Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /><br />
        Arkusz: <asp:Label ID="lblArkusz" runat="server" /><br />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        <div id="divOcena" runat="server" style="display: none">
            <div id="divOcenaWynikSamoocena" runat="server">Samoocena: <asp:Label ID="lblWynikSamooceny" runat="server" /></div>
            <div id="divOcenaOcena" runat="server"><div id="divOcenaWynikOcena" runat="server">Ocena: <asp:Label ID="lblWynikOceny" runat="server" /></div></div>
        </div>
        <div id="divOcenaNiepomniejszana" runat="server" style="display: none">
            Samoocena niepomniejszana: <asp:Label ID="lblWynikSamoocenyNiepomniejszanej" runat="server" />
            <div id="divOcenaOcenaNiepomniejszana" runat="server">Ocena niepomniejszana: <asp:Label ID="lblWynikOcenyNiepomniejszanej" runat="server" /></div>
        </div>
        <asp:PlaceHolder ID="placeHolderNaglowek" runat="server" />
        <asp:PlaceHolder ID="placeHolder" runat="server" />
        <div id="divZadanieDialog" style="display: none">
            <input type="hidden" id="hiddenInputIdZadania" runat="server" />
            Nazwa zadania: <asp:TextBox ID="tbZadanieNazwa" runat="server" /><br />
            Opis: <asp:TextBox ID="tbZadanieOpis" runat="server" TextMode="MultiLine" Rows="4" /><br />
            Priorytet: <asp:DropDownList ID="ddlZadaniePriorytet" runat="server">
                <asp:ListItem Value="10" Text="Niski" />
                <asp:ListItem Value="20" Text="Średni" />
                <asp:ListItem Value="30" Text="Wysoki" />
            </asp:DropDownList><br />
            Przewidywana data realizacji (rrrr-mm): <asp:TextBox ID="tbZadaniePrzewidywanaDataRealizacji" runat="server" /><br />
            Status: <asp:DropDownList ID="ddlZadanieStatus" runat="server">
                <asp:ListItem Value="WPR" Text="Wprowadzone" />
                <asp:ListItem Value="REA" Text="Realizowane" />
                <asp:ListItem Value="ZAK" Text="Zakończone" />
            </asp:DropDownList><br />
            <asp:LinkButton ID="btnZadanieDodaj" runat="server" Text="Dodaj" OnClick="btnZadanieDodaj_Click" />
            <asp:LinkButton ID="btnZadanieZapisz" runat="server" Text="Zapisz" OnClick="btnZadanieZapisz_Click" />
        </div>
    </form>
</body>
</html>
