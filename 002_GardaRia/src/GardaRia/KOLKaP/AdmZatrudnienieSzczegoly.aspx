<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.AdmZatrudnienieSzczegoly" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Wniosek o zatrudnienie</title>
    <script type="text/javascript" src="../Scripts/jquery-1.8.3.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.blockUI.js"></script>
    <link rel="stylesheet" type="text/css" href="../Scripts/jquery-ui.css" />
    <script type="text/javascript" src="../Scripts/jquery-ui.js"></script>
    <script type="text/javascript">/* the rights question that PytajOPrawa opens: modal, inside the form so that Tak/Nie post back */ $(function () { $("#dialog-form-prawa").dialog({ autoOpen: false, modal: true, appendTo: "form:first" }); });</script>
    <script type="text/javascript">
        // the towns' picker for an address (ADRES: 1, 2 or DoDoreczen), searching by what its fields hold
        function WybierzMiasto(adres, sufiks) {
            var w = function (id) { var e = document.getElementById(id + sufiks); return encodeURIComponent(e ? e.value : ""); };
            location.href = "AdmZatrudnienieMiasta.aspx?ZRODLO=AdmZatrudnienieSzczegoly.aspx&ADRES=" + adres + "&KOD=" + w("tbKodPocztowy")
                + "&MIASTO=" + w("tbMiejscowosc") + "&WOJEWODZTWO=" + w("tbWojewodztwo");
            return false;
        }
    </script>
</head>
<body id="body" runat="server">
    <form id="Form1" runat="server">
        <input type="hidden" id="PRACA" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Dane ogólne" />
        <asp:Button ID="btnPrawa" runat="server" Text="Prawa" OnClientClick="location.href='AdmZatrudnieniePrawa.aspx'; return false;" />
        <asp:Button ID="btnZalaczniki" runat="server" Text="Załączniki" OnClientClick="location.href='AdmZatrudnienieZalaczniki.aspx'; return false;" />
        <asp:CheckBox ID="cbNieZmieniajPraw" runat="server" Text="Nie zmieniaj praw" OnCheckedChanged="cbNieZmieniajPraw_CheckedChanged" AutoPostBack="true" />
        <div id="textAreaPopUp" runat="server"></div>
        <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
        <a id="btnZarzOdrzucPopUp" runat="server" href="#">Odrzuć</a>
        <a id="btnPZOdrzucPopUp" runat="server" href="#">Odrzuć (PZ)</a>
        <asp:LinkButton ID="btnZmianaStruktury" runat="server" Text="Wniosek o zmianę struktury" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" />
        <asp:LinkButton ID="btnWydrukowana" runat="server" Text="Wydrukowana" OnClick="btnWydrukowana_Click" />
        <asp:LinkButton ID="btnPodpisana" runat="server" Text="Podpisana" OnClick="btnPodpisana_Click" />
        <asp:LinkButton ID="btnAnulowana" runat="server" Text="Anulowana" OnClick="btnAnulowana_Click" />
        <asp:LinkButton ID="btnWarunkiUmowy" runat="server" Text="Sprawdź warunki umowy" OnClick="btnWarunkiUmowy_Click" />
        <asp:LinkButton ID="btnSprawdzSYNORIX" runat="server" Text="Sprawdź w SYNORIX" OnClientClick="location.href='AdmZatrudnienieSprawdzSYNORIX.aspx'; return false;" />
        <asp:Button ID="btnOdrzucOstatecznie" runat="server" Text="Odrzuć ostatecznie" OnClick="btnOdrzucOstatecznie_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrót" OnClick="btnPowrot_Click" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usuń" OnClick="btnUsun_Click" />
        <asp:Label ID="lblError" runat="server" />
        <asp:Label ID="lblInfo" runat="server" />
        <asp:Label ID="lblInfo2" runat="server" />
        <asp:Label ID="lblAdresaciZA" runat="server" Text="Adresaci zarządu:" />
        <asp:Label ID="lblAdresaciPZ" runat="server" Text="Adresaci PZ:" />
        <asp:CheckBoxList ID="cblZarz" runat="server" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" AutoPostBack="true" />
        <asp:CheckBoxList ID="cblPZ" runat="server" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" AutoPostBack="true" />
        Imię: <asp:TextBox ID="tbImie" runat="server" OnTextChanged="tbImieNazwisko_TextChanged" AutoPostBack="true" />
        Nazwisko: <asp:TextBox ID="tbNazwisko" runat="server" OnTextChanged="tbImieNazwisko_TextChanged" AutoPostBack="true" />
        Status: <asp:Label ID="lblStatus" runat="server" />
        NIP: <asp:TextBox ID="tbNip" runat="server" OnTextChanged="tbNip_TextChanged" AutoPostBack="true" />
        <asp:Button ID="btnNip" runat="server" Text="Sprawdź" />
        PESEL: <asp:TextBox ID="tbPesel" runat="server" OnTextChanged="tbPesel_TextChanged" AutoPostBack="true" />
        <asp:Button ID="btnPesel" runat="server" Text="Sprawdź" />
        Obywatelstwo: <asp:DropDownList ID="ddlObywatelstwo" runat="server" />
        Płeć: <asp:DropDownList ID="ddlPlec" runat="server" />
        <asp:Label ID="lblUrzadSkarbowy" runat="server" Text="Urząd skarbowy:" />
        <asp:TextBox ID="tbUrzadSkarbowy" runat="server" />
        <asp:Button ID="btnUrzadSkarbowy" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieUrzedySkarbowe.aspx'; return false;" />
        <asp:Label ID="lblRachunek" runat="server" Text="Rachunek bankowy:" />
        <asp:Label ID="lblRachunekIstnieje" runat="server" Visible="false" Text="Pracownik ma już rachunek bankowy." />
        <asp:TextBox ID="tbRachunek" runat="server" />
        <asp:Label ID="lblLogin" runat="server" Text="Login:" />
        <asp:TextBox ID="tbLogin" runat="server" OnTextChanged="tbLogin_TextChanged" AutoPostBack="true" />
        <asp:Label ID="lblEmail" runat="server" Text="E-mail:" />
        <asp:TextBox ID="tbEmail" runat="server" OnTextChanged="tbEmail_TextChanged" AutoPostBack="true" />
        <asp:Label ID="lblTymczasoweHaslo" runat="server" Text="Hasło tymczasowe:" />
        <asp:TextBox ID="tbTymczasoweHaslo" runat="server" />
        Rodzaj umowy: <asp:TextBox ID="tbUmowa" runat="server" />
        <asp:Button ID="btnUmowa" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieUmowy.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblOkresUmowy" runat="server" Text="Czas trwania umowy" />
        <asp:DropDownList ID="ddlOkresyUmow" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="AK_CZASY_UMOW_LIST" DataTextField="NAZWA" DataValueField="ID_OKRESU_UMOWY" OnSelectedIndexChanged="ddlOkresyUmow_SelectedIndexChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbDataOd" runat="server" />
        <asp:Label ID="lblOkres" runat="server" Text="Okres" />
        <asp:DropDownList ID="ddlOkresy" runat="server" DataTextField="NAZWA" DataValueField="ID_OKRESU" OnSelectedIndexChanged="ddlOkresy_SelectedIndexChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbDataDo" runat="server" />
        Jednostka: <asp:TextBox ID="tbJednoskta" runat="server" />
        <asp:Button ID="btnJednostka" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieJednostki.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx&AKCJA=ODSWIEZ'; return false;" />
        Stanowisko: <asp:TextBox ID="tbStanowisko" runat="server" />
        <asp:Button ID="btnStanowisko" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblDataZatrudnienia" runat="server" Text="Data zatrudnienia (rrrr-mm-dd):" />
        <asp:TextBox ID="tbDataZatrudnienia" runat="server" OnTextChanged="tbDataZatrudnienia_TextChanged" AutoPostBack="true" />
        Miejsce przechowywania umowy: <asp:TextBox ID="tbMiejscePrzechow" runat="server" />
        <asp:Button ID="btnMiejscePrzechow" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieMiejscaPrzechow.aspx'; return false;" />
        <asp:Label ID="lblWynagrodzenie" runat="server" Text="Wynagrodzenie (brutto)" />
        <asp:TextBox ID="tbWynagrodzenie" runat="server" />
        <asp:Label ID="lblDataPodpisania" runat="server" Text="Data podpisania umowy (rrrr-mm-dd):" />
        <asp:TextBox ID="tbDataPodpisania" runat="server" />
        <div id="divNormaGodzin" runat="server"></div>
        <asp:Label ID="lblNormaGodzin" runat="server" />
        <asp:Label ID="lblNazwaSkr" runat="server" Text="Nazwa skrócona:" />
        <asp:TextBox ID="tbNazwaSkr" runat="server" />
        <asp:Label ID="lblNazwaPelna1" runat="server" Text="Nazwa pełna:" />
        <asp:TextBox ID="tbNazwaPelna1" runat="server" />
        <asp:TextBox ID="tbNazwaPelna2" runat="server" />
        <asp:Label ID="lblNazwaDokOdprVat" runat="server" Text="Dokument potwierdzający odprowadzanie VAT:" />
        <asp:DropDownList ID="ddlNazwaDokOdprVat" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="S_DOK_POSWIAD_ODPROW_VAT_LIST" DataTextField="NAZWA" DataValueField="ID_DOKUMENTU" />
        <asp:Label ID="lblDataZaswiadczeniaNip" runat="server" Text="Data zaświadczenia NIP:" />
        <asp:TextBox ID="tbDataZaswiadczeniaNip" runat="server" />
        <asp:Label ID="lblRegon" runat="server" Text="REGON:" />
        <asp:TextBox ID="tbRegon" runat="server" />
        <asp:Label ID="lblOkresWypowiedzenia" runat="server" Text="Okres wypowiedzenia:" />
        <asp:TextBox ID="tbOkresWypowiedzenia" runat="server" />
        <asp:Button ID="btnOkresWypowiedzenia" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieRozwiazaniaCP.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblDataRozpoczeciaDzialalnosci" runat="server" Text="Data rozpoczęcia działalności:" />
        <asp:TextBox ID="tbDataRozpoczeciaDzialanosci" runat="server" />
        <asp:Label ID="lblEtat" runat="server" Text="Etat:" />
        <asp:TextBox ID="tbEtat" runat="server" />
        <asp:Button ID="btnEtat" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieEtaty.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblZakresPrac" runat="server" Text="Zakres prac:" />
        <asp:TextBox ID="tbZakresPrac" runat="server" />
        <asp:Button ID="btnZakresPrac" runat="server" Text="Wybierz" />
        <asp:Label ID="lblInnePostanowienia" runat="server" Text="Inne postanowienia:" />
        <asp:TextBox ID="tbInnePostanowienia" runat="server" />
        <asp:Button ID="btnInnePostanowienia" runat="server" Text="Wybierz" OnClientClick="location.href='AdmZatrudnienieInnePostanowienia.aspx'; return false;" />
        <asp:Label ID="lblInnePostanowieniaObowiazkowe" runat="server" Text="Postanowienia obowiązkowe:" />
        <asp:TextBox ID="tbInnePostanowieniaObowiazkowe" runat="server" />
        <asp:Label ID="lblKwotaWydruk" runat="server" Text="Kwota na wydruku:" />
        <asp:TextBox ID="tbKwotaWydruk" runat="server" />
        <asp:Button ID="btnKwotaWydruk" runat="server" Text="Wybierz" />
        <asp:Label ID="lblOpiekun" runat="server" Text="Opiekun stażu:" />
        <asp:TextBox ID="tbOpiekun" runat="server" />
        <asp:Button ID="btnOpiekun" runat="server" Text="Wybierz" />
        <asp:Label ID="lblNrSkierowania" runat="server" Text="Nr skierowania:" />
        <asp:TextBox ID="tbNrSkierowania" runat="server" />
        <div id="divOcenaOd" runat="server"></div>
        <asp:CheckBox ID="cbOcenaOd" runat="server" Text="Ocena od (miesiąc, rok):" />
        <asp:DropDownList ID="ddlOcenaMiesiacOd" runat="server" />
        <asp:TextBox ID="tbOcenaRokOd" runat="server" />
        <asp:Label ID="lblAdres" runat="server" Text="Adres zamieszkania" />
        Ulica: <asp:TextBox ID="tbUlica" runat="server" />
        <asp:Button ID="btnUlica" runat="server" Text="Wybierz" />
        Nr domu: <asp:TextBox ID="tbNrDomu" runat="server" />
        Nr lokalu: <asp:TextBox ID="tbNrLokalu" runat="server" />
        Kod pocztowy: <asp:TextBox ID="tbKodPocztowy" runat="server" />
        <asp:Button ID="btnKodPocztowy" runat="server" Text="Wybierz" OnClientClick="return WybierzMiasto('1', '');" />
        Miejscowość: <asp:TextBox ID="tbMiejscowosc" runat="server" />
        <asp:Button ID="btnMiejscowosc" runat="server" Text="Wybierz" OnClientClick="return WybierzMiasto('1', '');" />
        Poczta: <asp:TextBox ID="tbPoczta" runat="server" />
        <asp:Button ID="btnPoczta" runat="server" Text="Wybierz" />
        Skrytka pocztowa: <asp:TextBox ID="tbSkrytkaPocztowa" runat="server" />
        Powiat: <asp:TextBox ID="tbPowiat" runat="server" />
        Gmina: <asp:TextBox ID="tbGmina" runat="server" />
        Województwo: <asp:TextBox ID="tbWojewodztwo" runat="server" />
        <asp:Button ID="btnWojewodztwo" runat="server" Text="Wybierz" />
        <asp:Label ID="lblKraj" runat="server" Text="Kraj:" />
        <asp:TextBox ID="tbKraj" runat="server" />
        <asp:Label ID="lblTelefon" runat="server" Text="Telefon:" />
        <asp:TextBox ID="tbTelefon" runat="server" />
        <asp:Label ID="lblFax" runat="server" Text="Faks:" />
        <asp:TextBox ID="tbFax" runat="server" />
        <asp:CheckBox ID="cbAdresInny" runat="server" Text="Adres zamieszkania inny" />
        <div id="divAdres2" runat="server"></div>
        <asp:Label ID="Label1" runat="server" Text="Adres zamieszkania" />
        Ulica: <asp:TextBox ID="tbUlica2" runat="server" />
        <asp:Button ID="btnUlica2" runat="server" Text="Wybierz" />
        Nr domu: <asp:TextBox ID="tbNrDomu2" runat="server" />
        Nr lokalu: <asp:TextBox ID="tbNrLokalu2" runat="server" />
        Kod pocztowy: <asp:TextBox ID="tbKodPocztowy2" runat="server" />
        <asp:Button ID="btnKodPocztowy2" runat="server" Text="Wybierz" OnClientClick="return WybierzMiasto('2', '2');" />
        Miejscowość: <asp:TextBox ID="tbMiejscowosc2" runat="server" />
        <asp:Button ID="btnMiejscowosc2" runat="server" Text="Wybierz" OnClientClick="return WybierzMiasto('2', '2');" />
        Poczta: <asp:TextBox ID="tbPoczta2" runat="server" />
        <asp:Button ID="btnPoczta2" runat="server" Text="Wybierz" />
        Skrytka pocztowa: <asp:TextBox ID="tbSkrytkaPocztowa2" runat="server" />
        Powiat: <asp:TextBox ID="tbPowiat2" runat="server" />
        Gmina: <asp:TextBox ID="tbGmina2" runat="server" />
        Województwo: <asp:TextBox ID="tbWojewodztwo2" runat="server" />
        <asp:Button ID="btnWojewodztwo2" runat="server" Text="Wybierz" />
        Kraj: <asp:TextBox ID="tbKraj2" runat="server" />
        <asp:Label ID="lblTelefon2" runat="server" Text="Telefon:" />
        <asp:TextBox ID="tbTelefon2" runat="server" />
        <asp:Label ID="lblFax2" runat="server" Text="Faks:" />
        <asp:TextBox ID="tbFax2" runat="server" />
        <asp:CheckBox ID="cbAdresDoDoreczenInny" runat="server" Text="Adres do doręczeń inny" />
        <div id="divAdresDoDoreczen" runat="server"></div>
        <asp:Label ID="Label2" runat="server" Text="Adres do doręczeń" />
        Ulica: <asp:TextBox ID="tbUlicaDoDoreczen" runat="server" />
        <asp:Button ID="btnUlicaDoDoreczen" runat="server" Text="Wybierz" />
        Nr domu: <asp:TextBox ID="tbNrDomuDoDoreczen" runat="server" />
        Nr lokalu: <asp:TextBox ID="tbNrLokaluDoDoreczen" runat="server" />
        Kod pocztowy: <asp:TextBox ID="tbKodPocztowyDoDoreczen" runat="server" />
        <asp:Button ID="btnKodPocztowyDoDoreczen" runat="server" Text="Wybierz" OnClientClick="return WybierzMiasto('DoDoreczen', 'DoDoreczen');" />
        Miejscowość: <asp:TextBox ID="tbMiejscowoscDoDoreczen" runat="server" />
        <asp:Button ID="btnMiejscowoscDoDoreczen" runat="server" Text="Wybierz" OnClientClick="return WybierzMiasto('DoDoreczen', 'DoDoreczen');" />
        Poczta: <asp:TextBox ID="tbPocztaDoDoreczen" runat="server" />
        <asp:Button ID="btnPocztaDoDoreczen" runat="server" Text="Wybierz" />
        Skrytka pocztowa: <asp:TextBox ID="tbSkrytkaPocztowaDoDoreczen" runat="server" />
        Powiat: <asp:TextBox ID="tbPowiatDoDoreczen" runat="server" />
        Gmina: <asp:TextBox ID="tbGminaDoDoreczen" runat="server" />
        Województwo: <asp:TextBox ID="tbWojewodztwoDoDoreczen" runat="server" />
        <asp:Button ID="btnWojewodztwoDoDoreczen" runat="server" Text="Wybierz" />
        Kraj: <asp:TextBox ID="tbKrajDoDoreczen" runat="server" />
        <asp:Label ID="lblTelefonDoDoreczen" runat="server" Text="Telefon:" />
        <asp:TextBox ID="tbTelefonDoDoreczen" runat="server" />
        <asp:Label ID="lblFaxDoDoreczen" runat="server" Text="Faks:" />
        <asp:TextBox ID="tbFaxDoDoreczen" runat="server" />
        <div id="divLimitTelefon" runat="server"></div>
        <asp:Label ID="lblLimitTelefonNew" runat="server" Text="Limit telefonu:" />
        <asp:TextBox ID="tbLimitTelefonNew" runat="server" />
        <div id="divLimitTelefonModem" runat="server"></div>
        <asp:Label ID="lblLimitTelefonModemNew" runat="server" Text="Limit modemu:" />
        <asp:TextBox ID="tbLimitTelefonModemNew" runat="server" />
        <div id="divLimitKilometrow" runat="server"></div>
        <asp:Label ID="lblLimitKilometrowNew" runat="server" Text="Limit kilometrów:" />
        <asp:TextBox ID="tbLimitKilometrowNew" runat="server" />
        <div id="divLimityInfo" runat="server"></div>
        <asp:Label ID="lblLimityInfo" runat="server" />
        <div id="divUzasadnienie" runat="server"></div>
        <asp:Label ID="lblUzasadnienie" runat="server" Text="Uzasadnienie:" />
        <asp:TextBox ID="tbUzasadnienie" runat="server" />
        <div id="divOpiniaAP" runat="server"></div>
        <asp:Label ID="lblOpiniaAP" runat="server" Text="Opinia AP:" />
        <asp:TextBox ID="tbOpiniaAP" runat="server" />
        <div id="divOpiniaPRW" runat="server"></div>
        <asp:Label ID="lblOpinia" runat="server" Text="Opinia prawnika:" />
        <asp:TextBox ID="tbOpinia" runat="server" />
        <div id="divOpiniaPZ" runat="server"></div>
        <asp:Label ID="lblOpiniaPZ" runat="server" Text="Opinia PZ:" />
        <asp:TextBox ID="tbOpiniaPZ" runat="server" />
        <div id="divOpiniaZA" runat="server"></div>
        <asp:Label ID="lblOpiniaZA" runat="server" Text="Opinia zarządu:" />
        <asp:TextBox ID="tbOpiniaZA" runat="server" />
        <div id="divPochodnePlacy" runat="server"></div>
        <div id="divPochodneLista" runat="server"></div>
        <asp:Label ID="Label3" runat="server" Text="Dodatkowe wynagrodzenie / pochodne:" />
        <asp:Label ID="lblPochdnaError" runat="server" />
        <a id="btnDodajPochodne" runat="server" href="#">Dodaj</a>
        <asp:GridView ID="gvPochodnePlacy" runat="server" AutoGenerateColumns="false" DataKeyNames="ID_POCHODNEJ,KOD_NAZWA" OnRowCommand="gvPochodnePlacy_RowCommand" OnRowDataBound="gvPochodnePlacy_RowDataBound">
            <Columns>
                <asp:BoundField DataField="KOD_NAZWA" HeaderText="Pochodna" />
                <asp:BoundField DataField="WARTOSC" HeaderText="Wartość" />
                <asp:ButtonField CommandName="USUN" Text="Usuń" />
            </Columns>
        </asp:GridView>
        <div id="divPochodnePlacySzczegoly" runat="server"></div>
        <div id="divPochodnePlacySlownik" runat="server"></div>
        Pochodna: <asp:DropDownList ID="ddlPochodnePlacy" runat="server" />
        Wartość: <asp:TextBox ID="tbPochodneWartosc" runat="server" />
        <asp:LinkButton ID="btnDodajPochodneSzczegoly" runat="server" Text="Dodaj pochodną" OnClick="btnDodajPochodneSzczegoly_Click" />
        <asp:LinkButton ID="btnAnulujPochodneSzczegoly" runat="server" Text="Anuluj" OnClick="btnAnulujPochodneSzczegoly_Click" />
        <table id="tableMenuPraca1" runat="server"></table>
        <table id="tableMenuKonsulting1" runat="server"></table>
        <table id="tableMenuzlecenie1" runat="server"></table>
        <table id="tableMenudzielo1" runat="server"></table>
        <table id="tableMenudzielo1Webservice" runat="server"></table>
        <table id="tableMenuStaz1" runat="server"></table>
        <div id="dialog-form-prawa" style="display: none">
            Zmienić prawa pracownika?
            <asp:Button ID="btnCzyPrawaTak" runat="server" Text="Tak" OnClick="btnCzyPrawaTak_Click" />
            <asp:Button ID="btnCzyPrawaNie" runat="server" Text="Nie" OnClick="btnCzyPrawaNie_Click" />
        </div>
        Data wypłaty (rrrr-mm-dd): <asp:TextBox ID="tbDzieloDataWyplaty" runat="server" />
        <asp:CheckBox ID="cbDzieloUmowa" runat="server" Text="Umowa" />
        <asp:CheckBox ID="cbDzieloRachunek" runat="server" Text="Rachunek" />
        <asp:Button ID="btnDzieloDrukuj" runat="server" Text="Drukuj" OnClick="btnDzieloDrukuj_Click" />
        <asp:Button ID="btnDzieloZamknij" runat="server" Text="Zamknij" OnClick="btnDzieloZamknij_Click" />
        <table><tr><td id="menukonsulting_v2" runat="server"></td><td id="menukonsulting_v3" runat="server"></td><td id="menudzielo1" runat="server"></td><td id="menudzielo1webservice" runat="server"></td><td id="menustaz1" runat="server"></td></tr></table>
    </form>
</body>
</html>
