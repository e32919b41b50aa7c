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
        <asp:Button ID="Button1" runat="server" Text="Button1" />
        <asp:Button ID="btnPrawa" runat="server" Text="Prawa" OnClientClick="location.href='AdmZatrudnieniePrawa.aspx'; return false;" />
        <asp:Button ID="btnZalaczniki" runat="server" Text="Zalaczniki" OnClientClick="location.href='AdmZatrudnienieZalaczniki.aspx'; return false;" />
        <asp:CheckBox ID="cbNieZmieniajPraw" runat="server" OnCheckedChanged="cbNieZmieniajPraw_CheckedChanged" AutoPostBack="true" />
        <div id="textAreaPopUp" runat="server"></div>
        <asp:LinkButton ID="btnAkceptuj" runat="server" Text="Akceptuj" OnClick="btnAkceptuj_Click" />
        <a id="btnZarzOdrzucPopUp" runat="server" href="#">btnZarzOdrzucPopUp</a>
        <a id="btnPZOdrzucPopUp" runat="server" href="#">btnPZOdrzucPopUp</a>
        <asp:LinkButton ID="btnZmianaStruktury" runat="server" Text="ZmianaStruktury" />
        <asp:LinkButton ID="btnDrukuj" runat="server" Text="Drukuj" />
        <asp:LinkButton ID="btnWydrukowana" runat="server" Text="Wydrukowana" OnClick="btnWydrukowana_Click" />
        <asp:LinkButton ID="btnPodpisana" runat="server" Text="Podpisana" OnClick="btnPodpisana_Click" />
        <asp:LinkButton ID="btnAnulowana" runat="server" Text="Anulowana" OnClick="btnAnulowana_Click" />
        <asp:LinkButton ID="btnWarunkiUmowy" runat="server" Text="WarunkiUmowy" OnClick="btnWarunkiUmowy_Click" />
        <asp:LinkButton ID="btnSprawdzSYNORIX" runat="server" Text="SprawdzSYNORIX" OnClientClick="location.href='AdmZatrudnienieSprawdzSYNORIX.aspx'; return false;" />
        <asp:Button ID="btnOdrzucOstatecznie" runat="server" Text="OdrzucOstatecznie" OnClick="btnOdrzucOstatecznie_Click" />
        <asp:LinkButton ID="btnPowrot" runat="server" Text="Powrot" OnClick="btnPowrot_Click" />
        <asp:LinkButton ID="btnZapisz" runat="server" Text="Zapisz" OnClick="btnZapisz_Click" />
        <asp:LinkButton ID="btnUsun" runat="server" Text="Usun" OnClick="btnUsun_Click" />
        <asp:Label ID="lblError" runat="server" />
        <asp:Label ID="lblInfo" runat="server" />
        <asp:Label ID="lblInfo2" runat="server" />
        <asp:Label ID="lblAdresaciZA" runat="server" />
        <asp:Label ID="lblAdresaciPZ" runat="server" />
        <asp:CheckBoxList ID="cblZarz" runat="server" OnSelectedIndexChanged="cblZarz_SelectedIndexChanged" AutoPostBack="true" />
        <asp:CheckBoxList ID="cblPZ" runat="server" OnSelectedIndexChanged="cblPZ_SelectedIndexChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbImie" runat="server" OnTextChanged="tbImieNazwisko_TextChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbNazwisko" runat="server" OnTextChanged="tbImieNazwisko_TextChanged" AutoPostBack="true" />
        <asp:Label ID="lblStatus" runat="server" />
        <asp:TextBox ID="tbNip" runat="server" OnTextChanged="tbNip_TextChanged" AutoPostBack="true" />
        <asp:Button ID="btnNip" runat="server" Text="Nip" />
        <asp:TextBox ID="tbPesel" runat="server" OnTextChanged="tbPesel_TextChanged" AutoPostBack="true" />
        <asp:Button ID="btnPesel" runat="server" Text="Pesel" />
        <asp:DropDownList ID="ddlObywatelstwo" runat="server" />
        <asp:DropDownList ID="ddlPlec" runat="server" />
        <asp:Label ID="lblUrzadSkarbowy" runat="server" />
        <asp:TextBox ID="tbUrzadSkarbowy" runat="server" />
        <asp:Button ID="btnUrzadSkarbowy" runat="server" Text="UrzadSkarbowy" OnClientClick="location.href='AdmZatrudnienieUrzedySkarbowe.aspx'; return false;" />
        <asp:Label ID="lblRachunek" runat="server" />
        <asp:Label ID="lblRachunekIstnieje" runat="server" />
        <asp:TextBox ID="tbRachunek" runat="server" />
        <asp:Label ID="lblLogin" runat="server" />
        <asp:TextBox ID="tbLogin" runat="server" OnTextChanged="tbLogin_TextChanged" AutoPostBack="true" />
        <asp:Label ID="lblEmail" runat="server" />
        <asp:TextBox ID="tbEmail" runat="server" OnTextChanged="tbEmail_TextChanged" AutoPostBack="true" />
        <asp:Label ID="lblTymczasoweHaslo" runat="server" />
        <asp:TextBox ID="tbTymczasoweHaslo" runat="server" />
        <asp:TextBox ID="tbUmowa" runat="server" />
        <asp:Button ID="btnUmowa" runat="server" Text="Umowa" OnClientClick="location.href='AdmZatrudnienieUmowy.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblOkresUmowy" runat="server" />
        <asp:DropDownList ID="ddlOkresyUmow" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="AK_CZASY_UMOW_LIST" DataTextField="NAZWA" DataValueField="ID_OKRESU_UMOWY" OnSelectedIndexChanged="ddlOkresyUmow_SelectedIndexChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbDataOd" runat="server" />
        <asp:Label ID="lblOkres" runat="server" />
        <asp:DropDownList ID="ddlOkresy" runat="server" DataTextField="NAZWA" DataValueField="ID_OKRESU" OnSelectedIndexChanged="ddlOkresy_SelectedIndexChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbDataDo" runat="server" />
        <asp:TextBox ID="tbJednoskta" runat="server" />
        <asp:Button ID="btnJednostka" runat="server" Text="Jednostka" OnClientClick="location.href='AdmZatrudnienieJednostki.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx&AKCJA=ODSWIEZ'; return false;" />
        <asp:TextBox ID="tbStanowisko" runat="server" />
        <asp:Button ID="btnStanowisko" runat="server" Text="Stanowisko" OnClientClick="location.href='AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblDataZatrudnienia" runat="server" />
        <asp:TextBox ID="tbDataZatrudnienia" runat="server" OnTextChanged="tbDataZatrudnienia_TextChanged" AutoPostBack="true" />
        <asp:TextBox ID="tbMiejscePrzechow" runat="server" />
        <asp:Button ID="btnMiejscePrzechow" runat="server" Text="MiejscePrzechow" OnClientClick="location.href='AdmZatrudnienieMiejscaPrzechow.aspx'; return false;" />
        <asp:Label ID="lblWynagrodzenie" runat="server" />
        <asp:TextBox ID="tbWynagrodzenie" runat="server" />
        <asp:Label ID="lblDataPodpisania" runat="server" />
        <asp:TextBox ID="tbDataPodpisania" runat="server" />
        <div id="divNormaGodzin" runat="server"></div>
        <asp:Label ID="lblNormaGodzin" runat="server" />
        <asp:Label ID="lblNazwaSkr" runat="server" />
        <asp:TextBox ID="tbNazwaSkr" runat="server" />
        <asp:Label ID="lblNazwaPelna1" runat="server" />
        <asp:TextBox ID="tbNazwaPelna1" runat="server" />
        <asp:TextBox ID="tbNazwaPelna2" runat="server" />
        <asp:Label ID="lblNazwaDokOdprVat" runat="server" />
        <asp:DropDownList ID="ddlNazwaDokOdprVat" runat="server" DataSource="<%# dsZatrudnienie %>" DataMember="S_DOK_POSWIAD_ODPROW_VAT_LIST" DataTextField="NAZWA" DataValueField="ID_DOKUMENTU" />
        <asp:Label ID="lblDataZaswiadczeniaNip" runat="server" />
        <asp:TextBox ID="tbDataZaswiadczeniaNip" runat="server" />
        <asp:Label ID="lblRegon" runat="server" />
        <asp:TextBox ID="tbRegon" runat="server" />
        <asp:Label ID="lblOkresWypowiedzenia" runat="server" />
        <asp:TextBox ID="tbOkresWypowiedzenia" runat="server" />
        <asp:Button ID="btnOkresWypowiedzenia" runat="server" Text="OkresWypowiedzenia" OnClientClick="location.href='AdmZatrudnienieRozwiazaniaCP.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblDataRozpoczeciaDzialalnosci" runat="server" />
        <asp:TextBox ID="tbDataRozpoczeciaDzialanosci" runat="server" />
        <asp:Label ID="lblEtat" runat="server" />
        <asp:TextBox ID="tbEtat" runat="server" />
        <asp:Button ID="btnEtat" runat="server" Text="Etat" OnClientClick="location.href='AdmZatrudnienieEtaty.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx'; return false;" />
        <asp:Label ID="lblZakresPrac" runat="server" />
        <asp:TextBox ID="tbZakresPrac" runat="server" />
        <asp:Button ID="btnZakresPrac" runat="server" Text="ZakresPrac" />
        <asp:Label ID="lblInnePostanowienia" runat="server" />
        <asp:TextBox ID="tbInnePostanowienia" runat="server" />
        <asp:Button ID="btnInnePostanowienia" runat="server" Text="InnePostanowienia" OnClientClick="location.href='AdmZatrudnienieInnePostanowienia.aspx'; return false;" />
        <asp:Label ID="lblInnePostanowieniaObowiazkowe" runat="server" />
        <asp:TextBox ID="tbInnePostanowieniaObowiazkowe" runat="server" />
        <asp:Label ID="lblKwotaWydruk" runat="server" />
        <asp:TextBox ID="tbKwotaWydruk" runat="server" />
        <asp:Button ID="btnKwotaWydruk" runat="server" Text="KwotaWydruk" />
        <asp:Label ID="lblOpiekun" runat="server" />
        <asp:TextBox ID="tbOpiekun" runat="server" />
        <asp:Button ID="btnOpiekun" runat="server" Text="Opiekun" />
        <asp:Label ID="lblNrSkierowania" runat="server" />
        <asp:TextBox ID="tbNrSkierowania" runat="server" />
        <div id="divOcenaOd" runat="server"></div>
        <asp:CheckBox ID="cbOcenaOd" runat="server" />
        <asp:DropDownList ID="ddlOcenaMiesiacOd" runat="server" />
        <asp:TextBox ID="tbOcenaRokOd" runat="server" />
        <asp:Label ID="lblAdres" runat="server" />
        <asp:TextBox ID="tbUlica" runat="server" />
        <asp:Button ID="btnUlica" runat="server" Text="Ulica" />
        <asp:TextBox ID="tbNrDomu" runat="server" />
        <asp:TextBox ID="tbNrLokalu" runat="server" />
        <asp:TextBox ID="tbKodPocztowy" runat="server" />
        <asp:Button ID="btnKodPocztowy" runat="server" Text="KodPocztowy" OnClientClick="return WybierzMiasto('1', '');" />
        <asp:TextBox ID="tbMiejscowosc" runat="server" />
        <asp:Button ID="btnMiejscowosc" runat="server" Text="Miejscowosc" OnClientClick="return WybierzMiasto('1', '');" />
        <asp:TextBox ID="tbPoczta" runat="server" />
        <asp:Button ID="btnPoczta" runat="server" Text="Poczta" />
        <asp:TextBox ID="tbSkrytkaPocztowa" runat="server" />
        <asp:TextBox ID="tbPowiat" runat="server" />
        <asp:TextBox ID="tbGmina" runat="server" />
        <asp:TextBox ID="tbWojewodztwo" runat="server" />
        <asp:Button ID="btnWojewodztwo" runat="server" Text="Wojewodztwo" />
        <asp:Label ID="lblKraj" runat="server" />
        <asp:TextBox ID="tbKraj" runat="server" />
        <asp:Label ID="lblTelefon" runat="server" />
        <asp:TextBox ID="tbTelefon" runat="server" />
        <asp:Label ID="lblFax" runat="server" />
        <asp:TextBox ID="tbFax" runat="server" />
        <asp:CheckBox ID="cbAdresInny" runat="server" />
        <div id="divAdres2" runat="server"></div>
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="tbUlica2" runat="server" />
        <asp:Button ID="btnUlica2" runat="server" Text="Ulica2" />
        <asp:TextBox ID="tbNrDomu2" runat="server" />
        <asp:TextBox ID="tbNrLokalu2" runat="server" />
        <asp:TextBox ID="tbKodPocztowy2" runat="server" />
        <asp:Button ID="btnKodPocztowy2" runat="server" Text="KodPocztowy2" OnClientClick="return WybierzMiasto('2', '2');" />
        <asp:TextBox ID="tbMiejscowosc2" runat="server" />
        <asp:Button ID="btnMiejscowosc2" runat="server" Text="Miejscowosc2" OnClientClick="return WybierzMiasto('2', '2');" />
        <asp:TextBox ID="tbPoczta2" runat="server" />
        <asp:Button ID="btnPoczta2" runat="server" Text="Poczta2" />
        <asp:TextBox ID="tbSkrytkaPocztowa2" runat="server" />
        <asp:TextBox ID="tbPowiat2" runat="server" />
        <asp:TextBox ID="tbGmina2" runat="server" />
        <asp:TextBox ID="tbWojewodztwo2" runat="server" />
        <asp:Button ID="btnWojewodztwo2" runat="server" Text="Wojewodztwo2" />
        <asp:TextBox ID="tbKraj2" runat="server" />
        <asp:Label ID="lblTelefon2" runat="server" />
        <asp:TextBox ID="tbTelefon2" runat="server" />
        <asp:Label ID="lblFax2" runat="server" />
        <asp:TextBox ID="tbFax2" runat="server" />
        <asp:CheckBox ID="cbAdresDoDoreczenInny" runat="server" />
        <div id="divAdresDoDoreczen" runat="server"></div>
        <asp:Label ID="Label2" runat="server" />
        <asp:TextBox ID="tbUlicaDoDoreczen" runat="server" />
        <asp:Button ID="btnUlicaDoDoreczen" runat="server" Text="UlicaDoDoreczen" />
        <asp:TextBox ID="tbNrDomuDoDoreczen" runat="server" />
        <asp:TextBox ID="tbNrLokaluDoDoreczen" runat="server" />
        <asp:TextBox ID="tbKodPocztowyDoDoreczen" runat="server" />
        <asp:Button ID="btnKodPocztowyDoDoreczen" runat="server" Text="KodPocztowyDoDoreczen" OnClientClick="return WybierzMiasto('DoDoreczen', 'DoDoreczen');" />
        <asp:TextBox ID="tbMiejscowoscDoDoreczen" runat="server" />
        <asp:Button ID="btnMiejscowoscDoDoreczen" runat="server" Text="MiejscowoscDoDoreczen" OnClientClick="return WybierzMiasto('DoDoreczen', 'DoDoreczen');" />
        <asp:TextBox ID="tbPocztaDoDoreczen" runat="server" />
        <asp:Button ID="btnPocztaDoDoreczen" runat="server" Text="PocztaDoDoreczen" />
        <asp:TextBox ID="tbSkrytkaPocztowaDoDoreczen" runat="server" />
        <asp:TextBox ID="tbPowiatDoDoreczen" runat="server" />
        <asp:TextBox ID="tbGminaDoDoreczen" runat="server" />
        <asp:TextBox ID="tbWojewodztwoDoDoreczen" runat="server" />
        <asp:Button ID="btnWojewodztwoDoDoreczen" runat="server" Text="WojewodztwoDoDoreczen" />
        <asp:TextBox ID="tbKrajDoDoreczen" runat="server" />
        <asp:Label ID="lblTelefonDoDoreczen" runat="server" />
        <asp:TextBox ID="tbTelefonDoDoreczen" runat="server" />
        <asp:Label ID="lblFaxDoDoreczen" runat="server" />
        <asp:TextBox ID="tbFaxDoDoreczen" runat="server" />
        <div id="divLimitTelefon" runat="server"></div>
        <asp:Label ID="lblLimitTelefonNew" runat="server" />
        <asp:TextBox ID="tbLimitTelefonNew" runat="server" />
        <div id="divLimitTelefonModem" runat="server"></div>
        <asp:Label ID="lblLimitTelefonModemNew" runat="server" />
        <asp:TextBox ID="tbLimitTelefonModemNew" runat="server" />
        <div id="divLimitKilometrow" runat="server"></div>
        <asp:Label ID="lblLimitKilometrowNew" runat="server" />
        <asp:TextBox ID="tbLimitKilometrowNew" runat="server" />
        <div id="divLimityInfo" runat="server"></div>
        <asp:Label ID="lblLimityInfo" runat="server" />
        <div id="divUzasadnienie" runat="server"></div>
        <asp:Label ID="lblUzasadnienie" runat="server" />
        <asp:TextBox ID="tbUzasadnienie" runat="server" />
        <div id="divOpiniaAP" runat="server"></div>
        <asp:Label ID="lblOpiniaAP" runat="server" />
        <asp:TextBox ID="tbOpiniaAP" runat="server" />
        <div id="divOpiniaPRW" runat="server"></div>
        <asp:Label ID="lblOpinia" runat="server" />
        <asp:TextBox ID="tbOpinia" runat="server" />
        <div id="divOpiniaPZ" runat="server"></div>
        <asp:Label ID="lblOpiniaPZ" runat="server" />
        <asp:TextBox ID="tbOpiniaPZ" runat="server" />
        <div id="divOpiniaZA" runat="server"></div>
        <asp:Label ID="lblOpiniaZA" runat="server" />
        <asp:TextBox ID="tbOpiniaZA" runat="server" />
        <div id="divPochodnePlacy" runat="server"></div>
        <div id="divPochodneLista" runat="server"></div>
        <asp:Label ID="Label3" runat="server" />
        <asp:Label ID="lblPochdnaError" runat="server" />
        <a id="btnDodajPochodne" runat="server" href="#">btnDodajPochodne</a>
        <asp:GridView ID="gvPochodnePlacy" runat="server" AutoGenerateColumns="false" DataKeyNames="ID_POCHODNEJ,KOD_NAZWA" OnRowCommand="gvPochodnePlacy_RowCommand" OnRowDataBound="gvPochodnePlacy_RowDataBound">
            <Columns>
                <asp:BoundField DataField="KOD_NAZWA" HeaderText="Pochodna" />
                <asp:BoundField DataField="WARTOSC" HeaderText="Wartość" />
                <asp:ButtonField CommandName="USUN" Text="Usuń" />
            </Columns>
        </asp:GridView>
        <div id="divPochodnePlacySzczegoly" runat="server"></div>
        <div id="divPochodnePlacySlownik" runat="server"></div>
        <asp:DropDownList ID="ddlPochodnePlacy" runat="server" />
        <asp:TextBox ID="tbPochodneWartosc" runat="server" />
        <asp:LinkButton ID="btnDodajPochodneSzczegoly" runat="server" Text="DodajPochodneSzczegoly" OnClick="btnDodajPochodneSzczegoly_Click" />
        <asp:LinkButton ID="btnAnulujPochodneSzczegoly" runat="server" Text="AnulujPochodneSzczegoly" OnClick="btnAnulujPochodneSzczegoly_Click" />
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
        <asp:TextBox ID="tbDzieloDataWyplaty" runat="server" />
        <asp:CheckBox ID="cbDzieloUmowa" runat="server" />
        <asp:CheckBox ID="cbDzieloRachunek" runat="server" />
        <asp:Button ID="btnDzieloDrukuj" runat="server" Text="DzieloDrukuj" OnClick="btnDzieloDrukuj_Click" />
        <asp:Button ID="btnDzieloZamknij" runat="server" Text="DzieloZamknij" OnClick="btnDzieloZamknij_Click" />
        <table><tr><td id="menukonsulting_v2" runat="server"></td><td id="menukonsulting_v3" runat="server"></td><td id="menudzielo1" runat="server"></td><td id="menudzielo1webservice" runat="server"></td><td id="menustaz1" runat="server"></td></tr></table>
    </form>
</body>
</html>
