<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.Menu2" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia - menu</title>
    <script type="text/javascript">
        // a click on an entry's div acts as a click on its link (opened in the link's target frame); one on the link itself is left to it
        function MenuDivClick(id) {
            var hl = document.getElementById(id);
            if (hl && !(window.event && hl.contains(window.event.target))) hl.click();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="__divAdmKadrPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divZatrudnieniePodmenuDisplay" runat="server" />
        <input type="hidden" id="__divWspolpracaPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divZakonczeniePodmenuDisplay" runat="server" />
        <input type="hidden" id="__divEwidencjaPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divBadaniaPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divWzoryDokPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divAdministracjaKadrowaDisabled" runat="server" />
        <input type="hidden" id="__divZatrudnienieDisabled" runat="server" />
        <input type="hidden" id="__divWspolpracaDisabled" runat="server" />
        <input type="hidden" id="__divZakonczenieDisabled" runat="server" />
        <input type="hidden" id="__divEwidencjaDisabled" runat="server" />
        <input type="hidden" id="__divBadaniaDisabled" runat="server" />
        <input type="hidden" id="__divWzoryDokDisabled" runat="server" />
        <input type="hidden" id="__divUrlopyGrupaDisabled" runat="server" />
        <input type="hidden" id="__divUrlopyGrupaPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divNadgodzinyGrupaDisabled" runat="server" />
        <input type="hidden" id="__divNadgodzinyGrupaPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divZZSUGrupaDisabled" runat="server" />
        <input type="hidden" id="__divZZSUGrupaPodmenuDisplay" runat="server" />
        <input type="hidden" id="__divUrlopyGrupaWWPDisplay" runat="server" />
        <asp:Label ID="lblError" runat="server" />
        <div id="divMenu" runat="server">
            <div id="divNaglowekListaObecnosci" runat="server" class="menuNaglowek">Lista obecności</div>
            <div id="divNaglowekListaObecnosciPodmenu" runat="server" class="menuPodmenu">
                <div id="divListaObecnosci" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlListaObecnosci" runat="server" NavigateUrl="ListaObecnosci.aspx" Target="KOLKaP" Text="Lista obecności" /></div>
                <div id="divListaObecnosciCP" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlListaObecnosciCP" runat="server" NavigateUrl="ListaObecnosciCP.aspx" Target="KOLKaP" Text="Lista obecności CP / świadczenie usług" /></div>
            </div>
            <div id="divNaglowekRozliczanieUmow" runat="server" class="menuNaglowek">Rozliczanie umów</div>
            <div id="divNaglowekRozliczanieUmowPodmenu" runat="server" class="menuPodmenu">
                <div id="divSpecyfikacje" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlSpecyfikacje" runat="server" NavigateUrl="Specyfikacje.aspx" Target="KOLKaP" Text="Specyfikacje" /></div>
                <div id="divRozlicznieUmowZlecen" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlRozliczanieUmowZlecen" runat="server" NavigateUrl="ZleceniaRachunki.aspx" Target="KOLKaP" Text="Rozliczanie umów zleceń" /></div>
                <div id="divOcenaOceny" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlOcenaOceny" runat="server" NavigateUrl="OcenaOceny.aspx" Target="KOLKaP" Text="Oceny pracowników" /></div>
            </div>
            <div id="divNaglowekAdministracja" runat="server" class="menuNaglowek">Administracja</div>
            <div id="divNaglowekAdministracjaPodmenu" runat="server" class="menuPodmenu">
                <div id="divAdministracjaKadrowa" runat="server" class="menuNaglowek">Administracja kadrowa</div>
                <div id="divAdmKadrPodmenu" runat="server" class="menuPodmenu">
                    <div id="divZatrudnienie" runat="server" class="menuNaglowek">Zatrudnienie</div>
                    <div id="divZatrudnieniePodmenu" runat="server" class="menuPodmenu">
                        <div id="divZatrudnienieZatrudnienie" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZatrudnienie" runat="server" NavigateUrl="AdmZatrudnienie.aspx?AKCJA=ZATRUDNIENIE" Target="KOLKaP" Text="Wnioski o zatrudnienie" /></div>
                        <div id="divZatrudnienieStanowiska" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmStanowiska" runat="server" NavigateUrl="AdmStanowiskaLista.aspx" Target="KOLKaP" Text="Wnioski o dodatkowe stanowisko" /></div>
                        <div id="divWniosekORekrutacje" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlWnioskiORekrutacje" runat="server" NavigateUrl="WnioskiORekrutacje.aspx" Target="KOLKaP" Text="Wnioski o rekrutację" /></div>
                    </div>
                    <div id="divWspolpraca" runat="server" class="menuNaglowek">Współpraca</div>
                    <div id="divWspolpracaPodmenu" runat="server" class="menuPodmenu">
                        <div id="divWspolpracaZmianaWarunkow" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaWarunkow" runat="server" NavigateUrl="AdmWspFiltry.aspx?WNIOSEK=ZMIANA" Target="KOLKaP" Text="Zmiana warunków" /></div>
                        <div id="divWspolpracaZmianaWarunkowCP" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaWarunkowCP" runat="server" NavigateUrl="AdmWspFiltry.aspx?WNIOSEK=ZMIANA_CP" Target="KOLKaP" Text="Zmiana warunków CP" /></div>
                        <div id="divWspolpracaPrzedluzenie" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmPrzedluzenie" runat="server" NavigateUrl="AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE" Target="KOLKaP" Text="Przedłużenie umowy" /></div>
                        <div id="divWspolpracaNagrody" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmKaraNagroda" runat="server" NavigateUrl="AdmWspFiltry.aspx?WNIOSEK=KARA" Target="KOLKaP" Text="Kary i nagrody" /></div>
                        <div id="divWspolpracaZmianaPraw" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaPraw" runat="server" NavigateUrl="AdmZmianaPrawFiltry.aspx" Target="KOLKaP" Text="Zmiana praw (urlopy)" /></div>
                        <div id="divWspolpracaZmianaPrawInne" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaPrawInne" runat="server" NavigateUrl="AdmZmianaPrawInneLista.aspx" Target="KOLKaP" Text="Zmiana praw (inne)" /></div>
                        <div id="divWspolpracaZmianaLimitow" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaLimitow" runat="server" NavigateUrl="AdmZmianaLimitowLista.aspx" Target="KOLKaP" Text="Zmiana limitów" /></div>
                        <div id="divWspolpracaZmianaStanowiskPrzelozonych" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaStanowiskPrzelozonych" runat="server" NavigateUrl="AdmZmianaStanowiskPrzelozonychLista.aspx" Target="KOLKaP" Text="Zmiana stanowisk przełożonych" /></div>
                    </div>
                    <div id="divZmianaStruktury" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaStruktury" runat="server" NavigateUrl="AdmZmianaStrukturyFiltry.aspx" Target="KOLKaP" Text="Zmiana struktury" /></div>
                    <div id="divZakonczenie" runat="server" class="menuNaglowek">Zakończenie współpracy</div>
                    <div id="divZakonczeniePodmenu" runat="server" class="menuPodmenu">
                        <div id="divZakonczenieUmowy" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZakonczenieUmowy" runat="server" NavigateUrl="AdmWypowiedzenieRozwiazanieLista2.aspx" Target="KOLKaP" Text="Zakończenie umowy" /></div>
                        <div id="divZakonczenieUmowyCP" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZakonczenieUmowyCP" runat="server" NavigateUrl="AdmWypowiedzenieRozwiazanieCPLista2.aspx" Target="KOLKaP" Text="Zakończenie umowy CP" /></div>
                        <div id="divZakonczenieUmowyZlecenie" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZakonczenieUmowyZlecenie" runat="server" NavigateUrl="AdmWypowiedzenieRozwiazanieZlecenieLista.aspx" Target="KOLKaP" Text="Zakończenie umowy zlecenia" /></div>
                    </div>
                    <div id="divWzoryDok" runat="server" class="menuNaglowek">Wzory dokumentów</div>
                    <div id="divWzoryDokPodmenu" runat="server" class="menuPodmenu">
                    </div>
                    <div id="divZmianaLoginu" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdmZmianaLoginu" runat="server" NavigateUrl="AdmZmianaLoginuLista.aspx" Target="KOLKaP" Text="Zmiana loginu" /></div>
                </div>
                <div id="divEwidencja" runat="server" class="menuNaglowek">Ewidencja czasu pracy</div>
                <div id="divEwidencjaPodmenu" runat="server" class="menuPodmenu">
                    <div id="divEwidencjaEwidencja" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlHarmonogram" runat="server" NavigateUrl="HarmPracownicy.aspx" Target="KOLKaP" Text="Harmonogram" /></div>
                    <div id="divEwidencjaEksportZbiorczo" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlHarmonogramEksportZbiorczo" runat="server" Target="KOLKaP" Text="Eksport zbiorczo" /></div>
                    <div id="divEwidencjaKartaZbiorczo" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlHarmonogramKartaZbiorczo" runat="server" Target="KOLKaP" Text="Karta ewidencji zbiorczo" /></div>
                    <div id="divEwidencjaRozliczenieNadgodzin" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlEwidencjaRozliczenieNadgodzin" runat="server" NavigateUrl="RozliczenieNadgodzinFiltry.aspx" Target="KOLKaP" Text="Rozliczenie nadgodzin" /></div>
                </div>
                <div id="divObiegowki" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlObiegowki" runat="server" NavigateUrl="ObiegowkiLista.aspx" Target="KOLKaP" Text="Obiegówki" /></div>
                <div id="divBadania" runat="server" class="menuNaglowek">Badania lekarskie</div>
                <div id="divBadaniaPodmenu" runat="server" class="menuPodmenu">
                    <div id="divBadaniaLek" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlBadaniaLek" runat="server" NavigateUrl="BadaniaLekarskieLista.aspx" Target="KOLKaP" Text="Badania lekarskie" /></div>
                    <div id="divBadaniaSkierowania" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlBadaniaSkierowania" runat="server" NavigateUrl="BadaniaSkierowaniaLista.aspx" Target="KOLKaP" Text="Skierowania na badania" /></div>
                </div>
                <div id="divUmowy" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlUmowy" runat="server" NavigateUrl="UmowyLista.aspx" Target="KOLKaP" Text="Umowy" /></div>
                <div id="divKonczaceSieUmowy" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlKonczaceSieUmowy" runat="server" NavigateUrl="UmowyKonczaceSieWydrukFiltry.aspx" Target="KOLKaP" Text="Kończące się umowy" /></div>
                <div id="divUrlopy" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlUrlopy" runat="server" NavigateUrl="UrlopyLista.aspx" Target="KOLKaP" Text="Urlopy" /></div>
                <div id="divUrlopyGrupa" runat="server" class="menuNaglowek">Urlopy</div>
                <div id="divUrlopyGrupaPodmenu" runat="server" class="menuPodmenu">
                    <div id="divUrlopyGrupaUrlopy" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlUrlopyGrupaUrlopy" runat="server" NavigateUrl="UrlopyLista.aspx" Target="KOLKaP" Text="Urlopy" /></div>
                    <div id="divUrlopyGrupaWOU" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlUrlopyGrupaWOU" runat="server" NavigateUrl="WnioskiOUrlopLista.aspx" Target="KOLKaP" Text="Wnioski o urlop" /></div>
                    <div id="divWyjsciaPrywatne" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlWyjsciaPrywatne" runat="server" NavigateUrl="ePracaBox.aspx" Target="KOLKaP" Text="Wyjścia prywatne" /></div>
                    <div id="divUrlopyGrupaWWP" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlUrlopyGrupaWWP" runat="server" NavigateUrl="WnioskiWyjsciaPrywatne.aspx" Target="KOLKaP" Text="Wnioski o wyjście prywatne" /></div>
                </div>
                <div id="divNadgodzinyGrupa" runat="server" class="menuNaglowek">Nadgodziny</div>
                <div id="divNadgodzinyGrupaPodmenu" runat="server" class="menuPodmenu">
                    <div id="divNadgodzinyPoleceniePracy" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlNadgodzinyPoleceniePracy" runat="server" NavigateUrl="WnioskiPolecenieNadgodzin.aspx" Target="KOLKaP" Text="Polecenie pracy w nadgodzinach" /></div>
                    <div id="divNadgodzinyDoOdbioru" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlNadgodzinyDoOdbioru" runat="server" NavigateUrl="NadgodzinyDoOdbioru.aspx" Target="KOLKaP" Text="Nadgodziny do odbioru" /></div>
                    <div id="divNadgodzinyOdbiorNadgodzin" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlNadgodzinyOdbiorNadgodzin" runat="server" NavigateUrl="WnioskiOOdbiorNadgodzin.aspx" Target="KOLKaP" Text="Odbiór nadgodzin" /></div>
                </div>
                <div id="divPracaZdalna" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlPracaZdalna" runat="server" NavigateUrl="WnioskiOPraceZdalna.aspx" Target="KOLKaP" Text="Praca zdalna" /></div>
                <div id="divKartyEwidencjiObecnosci" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlKartyEwidencjiObecnosci" runat="server" NavigateUrl="KartyEwidencjiObecnosci.aspx" Target="KOLKaP" Text="Karty ewidencji obecności" /></div>
                <div id="divZZSUGrupa" runat="server" class="menuNaglowek">ZZSU</div>
                <div id="divZZSUGrupaPodmenu" runat="server" class="menuPodmenu">
                    <div id="divZZSUGrupaZZSU" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlZZSUGrupaZZSU" runat="server" NavigateUrl="ZZSU_LISTA.aspx" Target="KOLKaP" Text="ZZSU" /></div>
                    <div id="divZZSUGrupaZZSUWnioski" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlZZSUGrupaZZSUWnioski" runat="server" NavigateUrl="WnioskiOZZSU.aspx" Target="KOLKaP" Text="Wnioski o ZZSU" /></div>
                </div>
                <div id="divKalkulatorBruttoNetto" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlKalkulatorBruttoNetto" runat="server" Target="KOLKaP" Text="Kalkulator brutto-netto" /></div>
                <div id="divListyPlac" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlListyPlac" runat="server" NavigateUrl="ListyPlacLista.aspx" Target="KOLKaP" Text="Listy płac" /></div>
                <div id="divZastepstwa" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlZastepstwa" runat="server" NavigateUrl="ZastepstwaLista.aspx" Target="KOLKaP" Text="Zastępstwa" /></div>
                <div id="divWzoryDokumentowDoPobrania" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlWzoryDokumentowDoPobrania" runat="server" NavigateUrl="WzoryDokumentowDoPobrania.aspx" Target="KOLKaP" Text="Wzory dokumentów do pobrania" /></div>
                <div id="divPracownicyAgencyjni" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlPracownicyAgencyjni" runat="server" NavigateUrl="PracownicyAgencyjniLista.aspx" Target="KOLKaP" Text="Pracownicy agencyjni" /></div>
                <div id="divPPK" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlPPK" runat="server" NavigateUrl="PPKWnioski.aspx" Target="KOLKaP" Text="PPK" /></div>
                <div id="divSzkolenia" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlSzkolenia" runat="server" NavigateUrl="SzkoleniaLista.aspx" Target="KOLKaP" Text="Szkolenia" /></div>
                <div id="divSwiadczeniaSocjalne" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlSwiadczeniaSocjalne" runat="server" NavigateUrl="WnioskiOSwiadczeniaSocjalne.aspx" Target="KOLKaP" Text="Świadczenia socjalne" /></div>
            </div>
            <div id="divNaglowekZarzadzEmail" runat="server" class="menuNaglowek">Zarządzanie e-mail</div>
            <div id="divNaglowekZarzadzEmailPodmenu" runat="server" class="menuPodmenu">
                <div id="divGrupyMailowe" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlGrupyMailowe" runat="server" NavigateUrl="GrupyMailoweWFirmie.aspx" Target="KOLKaP" Text="Grupy mailowe" /></div>
                <div id="divGrupyMailoweUzytkownika" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlGrupyMailoweUzytkownika" runat="server" NavigateUrl="GrupyMailoweUzytkownika.aspx" Target="KOLKaP" Text="Grupy mailowe użytkownika" /></div>
                <div id="divAdresEmail" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlAdresEmail" runat="server" NavigateUrl="AdmPracownicyWybierz.aspx?STRONA=DaneLdap.aspx" Target="KOLKaP" Text="Adres e-mail" /></div>
                <div id="divPracownicyEmaile" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlPracownicyEmaile" runat="server" NavigateUrl="PracownicyEmaile.aspx" Target="KOLKaP" Text="Adresy e-mail pracowników" /></div>
            </div>
            <div id="divNaglowekZmianaHasla" runat="server" class="menuNaglowek">Hasło</div>
            <div id="divNaglowekZmianaHaslaPodmenu" runat="server" class="menuPodmenu">
                <div id="divZmianaHasla" runat="server" class="menuElementBlock"><asp:HyperLink ID="hlZmianaHasla" runat="server" NavigateUrl="ZmianaHasla.aspx" Target="KOLKaP" Text="Zmiana hasła" /></div>
            </div>
        </div>
    </form>
</body>
</html>
