<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWypowiedzenieRozwiazanieCPSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rozwiązanie umowy cywilnoprawnej</title>
    <script type="text/javascript">
        function Pokaz(id, widoczny) { var e = document.getElementById(id); if (e) e.style.display = widoczny ? 'block' : 'none'; }
    </script>
</head>
<body id="body" runat="server">
    <form id="Form1" runat="server">
        Rozwiązanie umowy cywilnoprawnej<br />
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <asp:Label ID="lblKomunikat" runat="server" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnDoAkceptacjiKJ" runat="server" Text="Do akceptacji kierownika" OnClick="btnDoAkceptacjiKJ_Click" />
        <asp:LinkButton ID="btnAkceptujKJ" runat="server" Text="Akceptuj (kierownik)" OnClick="btnAkceptujKJ_Click" />
        <asp:LinkButton ID="btnAkceptujPrawnik" runat="server" Text="Akceptuj (prawnik)" OnClick="btnAkceptujPrawnik_Click" />
        <asp:LinkButton ID="btnZarzadAkceptuj" runat="server" Text="Akceptuj (zarząd)" OnClick="btnZarzadAkceptuj_Click" />
        <input type="button" id="btnZarzOdrzucPopUp" runat="server" value="Odrzuć" onclick="Pokaz('textAreaPopUp', true);" />
        <asp:LinkButton ID="btnWarunkiRozwiazania" runat="server" Text="Warunki rozwiązania" OnClick="btnWarunkiRozwiazania_Click" />
        <asp:LinkButton ID="btnWydruk" runat="server" Text="Wydruk" OnClick="btnWydruk_Click" />
        <asp:LinkButton ID="btnDrukujObiegowke" runat="server" Text="Drukuj obiegówkę" OnClick="btnDrukujObiegowke_Click" />
        <asp:LinkButton ID="btnZatwierdzonoObiegowke" runat="server" Text="Obiegówka rozliczona" OnClick="btnZatwierdzonoObiegowke_Click" />
        <asp:LinkButton ID="btnPodpisano" runat="server" Text="Podpisano" OnClick="btnPodpisano_Click" />
        <asp:LinkButton ID="btnAnulowano" runat="server" Text="Anulowano" OnClick="btnAnulowano_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <div id="textAreaPopUp" runat="server" style="display: none">
            Opinia zarządu wpisana poniżej: <asp:LinkButton ID="btnZarzadOdrzuc" runat="server" Text="Odrzuć" OnClick="btnZarzadOdrzuc_Click" />
            <a href="javascript:Pokaz('textAreaPopUp', false);">Anuluj</a>
        </div>
        <br />
        Nazwisko: <asp:Label ID="lblNazwisko" runat="server" /> Imię: <asp:Label ID="lblImie" runat="server" />
        Status: <asp:Label ID="lblStatus" runat="server" /><br />
        Stanowisko: <asp:Label ID="lblStanowisko" runat="server" /> Jednostka: <asp:Label ID="lblJednostka" runat="server" /><br />
        Sposób rozwiązania: <asp:TextBox ID="tbStronaWypowiadajaca" runat="server" ReadOnly="true" />
        <asp:LinkButton ID="btnStronaWypowiadajaca" runat="server" Text="..." OnClick="btnStronaWypowiadajaca_Click" /><br />
        <asp:Label ID="lblDataZmiany" runat="server" Text="Data złożenia wypowiedzenia:" /> <asp:TextBox ID="tbDataZmiany" runat="server" AutoPostBack="true" OnTextChanged="tbDataZmiany_TextChanged" /><br />
        Data rozwiązania: <asp:TextBox ID="tbDataRozwiazania" runat="server" OnTextChanged="tbDataRozwiazania_TextChanged" />
        <asp:LinkButton ID="btnAktualizujDate" runat="server" Text="Aktualizuj datę" OnClick="btnAktualizujDate_Click" /><br />
        Uzasadnienie: <asp:TextBox ID="tbUzasadnienie" runat="server" TextMode="MultiLine" /><br />
        <div id="divOpiniaPrawnika" runat="server">Opinia prawnika: <asp:TextBox ID="tbOpiniaPrawnika" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaZarzadu" runat="server">Opinia zarządu: <asp:TextBox ID="tbOpiniaZarzadu" runat="server" TextMode="MultiLine" /></div>
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci zarządu:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" />
        <asp:Label ID="lblDataBlokProgram" runat="server" Text="Blokada dostępu do aplikacji (rrrr-mm-dd):" /> <asp:TextBox ID="tbDataBlokProgram" runat="server" /><br />
        <div id="divBlokadaEmail" runat="server">
            <asp:DropDownList ID="ddlBlokadaemail" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBlokadaemail_SelectedIndexChanged" />
            <asp:Label ID="lblFormat" runat="server" Text="(rrrr-mm-dd)" /> <asp:TextBox ID="tbDataBlokEMail" runat="server" />
        </div>
        <div id="divBlokadaPrzekierowanie" runat="server">
            <asp:Label ID="lblPrzekierowanieDataDo" runat="server" Text="Przekierowanie do:" /> <asp:TextBox ID="tbPrzekierowanieDataDo" runat="server" />
            <asp:Label ID="lblAdres" runat="server" Text="na adres:" /> <asp:TextBox ID="tbAdresPrzekierowanie" runat="server" />
        </div>
        <div id="divAutoodpowiedz" runat="server">
            Autoodpowiedź od: <asp:TextBox ID="tbAutoodpowiedzData" runat="server" /> treść: <asp:TextBox ID="tbAutoodpowiedz" runat="server" TextMode="MultiLine" />
        </div>
        <div id="divObiegowka" runat="server">
            Data generowania obiegówki: <asp:TextBox ID="tbDataGenerowaniaObiegowki" runat="server" AutoPostBack="true" OnTextChanged="tbDataGenerowaniaObiegowki_TextChanged" />
            Data alertu o obiegówce: <asp:TextBox ID="tbDataAlertuOObiegowce" runat="server" />
        </div>
        <div id="divPozycjeObiegowki" runat="server">
            Pozycje obiegówki:
            <asp:DataList ID="dlPozycjeObiegowki" runat="server" DataSource="<%# dsWspolpracaCP.AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST %>" DataKeyField="ID_POZYCJI">
                <ItemTemplate> <asp:CheckBox ID="cbPozycja" runat="server" Text='<%# Eval("NAZWA") %>' Checked='<%# Eval("WYBRANA").ToString() == "T" %>' /></ItemTemplate>
            </asp:DataList>
        </div>
    </form>
</body>
</html>
