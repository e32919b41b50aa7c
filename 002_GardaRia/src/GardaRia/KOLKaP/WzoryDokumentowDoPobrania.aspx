<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.WzoryDokumentowDoPobrania" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wzory dokumentów do pobrania</title>
    <script type="text/javascript">
        function pokaz(id, widoczny) { document.getElementById(id).style.display = widoczny ? 'block' : 'none'; }
        function showDodajGrupeDialog() { pokaz('divDodajGrupe', true); }
        function showDodajPlikDialog(idGrupy) {
            document.getElementById('<%= tbPlikDodajIdGrupy.ClientID %>').value = idGrupy;
            pokaz('divDodajPlik', true);
        }
        function showZmienPlikDialog(idPliku, nazwaPliku, nazwa) {
            document.getElementById('<%= tbPlikZmienIdPliku.ClientID %>').value = idPliku;
            document.getElementById('<%= lblPlikZmienNazwaPliku.ClientID %>').innerHTML = nazwaPliku;
            document.getElementById('<%= tbPlikZmienNazwaDoWyswietlenia.ClientID %>').value = nazwa;
            pokaz('divZmienPlik', true);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:Label ID="lblError" runat="server" />
        <button id="btnDodajGrupe" runat="server" type="button" onclick="showDodajGrupeDialog();">Dodaj grupę</button>
        <div id="divWzoryDokPodmenu" runat="server"></div>
        <div id="divDodajGrupe" style="display: none">
            Nazwa grupy: <asp:TextBox ID="tbNazwaGrupy" runat="server" />
            Grupa nadrzędna: <asp:DropDownList ID="ddlGrupaNadrzedna" runat="server" />
            <asp:Button ID="btnGrupaZapisz" runat="server" Text="Zapisz" OnClick="btnGrupaZapisz_Click" />
            <asp:Button ID="btnGrupaAnuluj" runat="server" Text="Anuluj" OnClick="btnGrupaAnuluj_Click" />
        </div>
        <div id="divDodajPlik" style="display: none">
            Nazwa do wyświetlenia: <asp:TextBox ID="tbPlikNazwaDoWyswietlenia" runat="server" />
            <asp:FileUpload ID="fuPlik" runat="server" />
            <asp:TextBox ID="tbPlikDodajIdGrupy" runat="server" style="display: none" />
            <asp:Button ID="btnPlikZapisz" runat="server" Text="Zapisz" OnClick="btnPlikZapisz_Click" />
            <asp:Button ID="btnPlikAnuluj" runat="server" Text="Anuluj" OnClick="btnPlikAnuluj_Click" />
        </div>
        <div id="divZmienPlik" style="display: none">
            Plik: <asp:Label ID="lblPlikZmienNazwaPliku" runat="server" />
            Nazwa do wyświetlenia: <asp:TextBox ID="tbPlikZmienNazwaDoWyswietlenia" runat="server" />
            <asp:FileUpload ID="fuPlikZmien" runat="server" />
            <asp:TextBox ID="tbPlikZmienIdPliku" runat="server" style="display: none" />
            <asp:Button ID="btnPlikZmienZapisz" runat="server" Text="Zapisz" OnClick="btnPlikZmienZapisz_Click" />
            <asp:Button ID="btnPlikZmienAnuluj" runat="server" Text="Anuluj" OnClick="btnPlikZmienAnuluj_Click" />
        </div>
    </form>
</body>
</html>
