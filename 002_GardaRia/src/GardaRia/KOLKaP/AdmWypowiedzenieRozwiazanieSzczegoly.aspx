<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmWypowiedzenieRozwiazanieSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wypowiedzenie / rozwiązanie umowy</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <script type="text/javascript">
        function DrukujClick() {
            window.open('AdmWypowiedzenieRozwiazanieWydruk2.aspx', null, 'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');
        }
        function ZarzadOdrzucPopUp() {
            document.getElementById('textAreaPopUp').style.display = 'block';
            document.getElementById('btnZarzadOdrzuc').style.visibility = 'visible';
        }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Label ID="lblError" runat="server" EnableViewState="false" />
        <div>
            <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
            <asp:LinkButton ID="btnWydruk" runat="server" Text="Drukuj" OnClick="btnWydruk_Click" />
            <asp:LinkButton ID="btnDoPrawnika" runat="server" Text="Do prawnika" OnClick="btnDoPrawnika_Click" />
            <asp:LinkButton ID="btnDoZarzadu" runat="server" Text="Do zarządu" OnClick="btnDoZarzadu_Click" />
            <asp:LinkButton ID="btnZarzadAkceptuj" runat="server" Text="Akceptuj" OnClick="btnZarzadAkceptuj_Click" />
            <input type="button" id="btnZarzOdrzucPopUp" runat="server" value="Odrzuć" onclick="ZarzadOdrzucPopUp();" />
            <asp:LinkButton ID="btnDoWydruku" runat="server" Text="Do wydruku" OnClick="btnDoWydruku_Click" />
            <asp:LinkButton ID="btnPodpisano" runat="server" Text="Podpisano" OnClick="btnPodpisano_Click" />
            <asp:LinkButton ID="btnAnulowano" runat="server" Text="Anulowano" OnClick="btnAnulowano_Click" />
            <asp:LinkButton ID="btnDrukujObiegowke" runat="server" Text="Drukuj obiegówkę" OnClick="btnDrukujObiegowke_Click" />
            <asp:LinkButton ID="btnZatwierdzonoObiegowke" runat="server" Text="Zatwierdzono obiegówkę" OnClick="btnZatwierdzonoObiegowke_Click" />
            <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
            <asp:TextBox ID="tbDrukuj" runat="server" style="display:none" />
        </div>
        <div id="textAreaPopUp" runat="server" style="display:none">
            Odrzucić wniosek z opinią zarządu podaną niżej?
            <asp:LinkButton ID="btnZarzadOdrzuc" runat="server" Text="Odrzuć" OnClick="btnZarzadOdrzuc_Click" />
        </div>
        <table>
            <tr><td>Nazwisko</td><td><asp:Label ID="lblNazwisko" runat="server" /></td></tr>
            <tr><td>Imię</td><td><asp:Label ID="lblImie" runat="server" /></td></tr>
            <tr><td>Status</td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
            <tr><td>Stanowisko</td><td><asp:Label ID="lblStanowisko" runat="server" /></td></tr>
            <tr><td>Jednostka</td><td><asp:Label ID="lblJednostka" runat="server" /></td></tr>
            <tr><td>Strona wypowiadająca</td><td><asp:DropDownList ID="ddlStronaWypowiadajaca" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStronaWypowiadajaca_SelectedIndexChanged">
                <asp:ListItem Value="POROZUMIENIE" Text="Porozumienie stron" />
                <asp:ListItem Value="PRACODAWCA" Text="Pracodawca" />
                <asp:ListItem Value="PRACOWNIK" Text="Pracownik" />
            </asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblDataZmiany" runat="server" Text="Data porozumienia(rrrr-mm-dd)" /></td><td><asp:TextBox ID="tbDataZmiany" runat="server" AutoPostBack="true" OnTextChanged="tbDataZmiany_TextChanged" /></td></tr>
            <tr><td>Data rozwiązania</td><td><asp:TextBox ID="tbDataRozwiazania" runat="server" AutoPostBack="true" OnTextChanged="tbDataRozwiazania_TextChanged" />
                <asp:LinkButton ID="btnAktualizujDate" runat="server" Text="Wylicz datę" OnClick="btnAktualizujDate_Click" /></td></tr>
            <tr><td>Powód</td><td><asp:TextBox ID="tbPowod" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblDataBlokProgram" runat="server" Text="Blokada aplikacji od" /></td><td><asp:TextBox ID="tbDataBlokProgram" runat="server" /></td></tr>
        </table>
        <div id="divPrzyczyna" runat="server"><asp:Label ID="lblPrzyczyna" runat="server" Text="Przyczyna" /> <asp:TextBox ID="tbPrzyczyna" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaPrawnika" runat="server"><asp:Label ID="lblOpiniaPrawnika" runat="server" Text="Opinia prawnika" /> <asp:TextBox ID="tbOpiniaPrawnika" runat="server" TextMode="MultiLine" /></div>
        <div id="divOpiniaZarzadu" runat="server"><asp:Label ID="lblOpniaZarzadu" runat="server" Text="Opinia zarządu" /> <asp:TextBox ID="tbOpiniaZarzadu" runat="server" TextMode="MultiLine" /></div>
        <div>
            <asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci (zarząd)" Visible="false" />
            <asp:CheckBoxList ID="cblZarz" runat="server" />
        </div>
        <div id="divBlokadaEmail" runat="server">
            <asp:DropDownList ID="ddlBlokadaemail" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBlokadaemail_SelectedIndexChanged" />
            <asp:TextBox ID="tbDataBlokEMail" runat="server" /> <asp:Label ID="lblFormat" runat="server" Text="(rrrr-mm-dd)" />
        </div>
        <div id="divBlokadaPrzekierowanie" runat="server" style="display:none">
            <asp:Label ID="lblPrzekierowanieDataDo" runat="server" Text="Przekierowanie do dnia" /> <asp:TextBox ID="tbPrzekierowanieDataDo" runat="server" />
            <asp:Label ID="lblAdres" runat="server" Text="Adres przekierowania" /> <asp:TextBox ID="tbAdresPrzekierowanie" runat="server" />
        </div>
        <div id="divAutoodpowiedz" runat="server" style="display:none">
            Autoodpowiedź od dnia <asp:TextBox ID="tbAutoodpowiedzData" runat="server" />
            <asp:TextBox ID="tbAutoodpowiedz" runat="server" TextMode="MultiLine" />
        </div>
        <div id="divObiegowka" runat="server">
            Data generowania obiegówki <asp:TextBox ID="tbDataGenerowaniaObiegowki" runat="server" AutoPostBack="true" OnTextChanged="tbDataGenerowaniaObiegowki_TextChanged" />
            Data alertu o obiegówce <asp:TextBox ID="tbDataAlertuOObiegowce" runat="server" />
        </div>
    </form>
</body>
</html>
