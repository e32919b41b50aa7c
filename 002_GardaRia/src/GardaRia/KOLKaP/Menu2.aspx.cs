/*
 * Builds the left-hand menu of the KOLKaP area for the current session and serves PDF downloads of
 * document templates. Page_Load first checks that a connection string is in session, then runs
 * three steps in a fixed order. The first step reads company options and user rights and sets the
 * display, Enabled and Disabled state of the static menu entries. The second step hides the
 * entries that a stored procedure lists as not visible for the company, and the third adds one
 * submenu entry per document template. When the ZENDERIO_URL app setting exists, those template
 * entries post back to Lb_Click, which fetches the template as base64 PDF through brineBex and
 * writes it to the response as an attachment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class Menu2 : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included. The template LinkButtons are rebuilt here on
        /// each request so that ASP.NET can still find them by ID when it raises their Click
        /// events, which happens after Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string nothing can be read. The page writes the no-session
            // message and stops, so none of the three menu steps run and the markup's default
            // states render.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            Boolean firmaWybrana = true;

            // A null or empty company id counts as "not signed in to a company". In that case the
            // page still builds the menu, but every rule below that ANDs with this flag comes out
            // disabled or hidden.
            if ((Session["ID_FIRMY"] == null) || (Session["ID_FIRMY"].ToString() == ""))
            {
                firmaWybrana = false;
            }

            // The order matters. UkryjMenuZKonfiuracji runs after the rights step, so its Visible
            // = false overrides any display or Enabled value set here. An entry hidden by
            // configuration stays unrendered even when the user has the right.
            UstawPrawaDoMenu(firmaWybrana);
            UkryjMenuZKonfiuracji();
            WzoryDokumentowMenu();
        }

        /// <summary>
        /// Collects option values and rights into local flags and then applies them to the controls
        /// in one long block. An early return on any read error leaves every control after that
        /// point in its markup state. It writes only lblError, so the two later Page_Load steps
        /// still run and may overwrite that message.
        /// </summary>
        private void UstawPrawaDoMenu(Boolean zalogowanyDoFirmy)
        {
            // A single error buffer is shared by every OdczytajOpcje and Prawa.Odczytaj call
            // through ref. Each call is followed by a non-empty check, so a message left by one
            // call would also stop the method at the next check.
            String blad = "";

            // Every rights flag starts false. Any flag the code never reaches, for example because
            // the user is not signed in to a company or because of the substitution branch below,
            // leaves its menu entry disabled.
            Boolean administracjaKadrowa = false;
            Boolean administracjaKadrowaZatrudnienie = false;
            Boolean administracjaKadrowaWspolpraca = false;
            Boolean administracjaKadrowaZakonczenie = false;
            Boolean administracjaKadrowaZmianaStruktury = false;
            Boolean administracjaKadrowaZmianaLoginu = false;
            Boolean administracjaKadrowaZatrudnienieWniosek = false;
            Boolean administracjaKadrowaZatrudnienieStanowisko = false;
            Boolean administracjaKadrowaWWWRekrutacje = false;
            Boolean administracjaKadrowaWspolpracaZmianaWarunkow = false;
            Boolean administracjaKadrowaWspolpracaZmianaWarunkowCP = false;
            Boolean administracjaKadrowaWspolpracaPrzedluzenie = false;
            Boolean administracjaKadrowaWspolpracaKaraNagroda = false;
            Boolean administracjaKadrowaWspolpracaZmianaPrawUrlop = false;
            Boolean administracjaKadrowaWspolpracaZmianaPrawInne = false;
            Boolean administracjaKadrowaWspolpracaZmianaLimitow = false;
            Boolean administracjaKadrowaWspolpracaZmianaPrzelozonych = false;
            Boolean administracjaKadrowaZakonczenieZakonczenieUmowy = false;
            Boolean administracjaKadrowaZakonczenieZakonczenieUmowyCP = false;
            Boolean administracjaKadrowaZakonczenieZakonczenieUmowyZlecenie = false;
            Boolean administracjaKadrowaWWWHarmonogram = false;
            Boolean administracjaKadrowaWWWHarmonogramImport = false;
            Boolean administracjaKadrowaZastepstwoObiegowki = false;
            Boolean administracjaKadrowaKalkulatorBruttoNetto = false;
            Boolean administracjaKadrowaUmowyPrzegladanie = false;
            Boolean administracjaKadrowaBadaniaLek = false;
            Boolean administracjaKadrowaUmowyKoncz = false;
            Boolean administracjaKadrowaRachunki = false;
            Boolean administracjaKadrowaPracType = false;
            Boolean administracjaKadrowaPracownikaType = false;
            Boolean administracjaKadrowaAdresEmail = false;
            Boolean administracjaKadrowaWWWKartyEwidencjiObecnosciElektroniczne = false;
            Boolean administracjaKadrowaWWWAdmPlace = false;
            Boolean administracjaKadrowaUrlopWprowadzanie = false;
            Boolean administracjaKadrowaNadgodzinyWprowadzanie = false;
            Boolean administracjaKadrowaListyPlac = false;
            Boolean administracjaKadrowaStanowiskaZastepstwo = false;
            Boolean administracjaKadrowaZastepstwo = false;
            // Becomes true only when the substitute application id equals the current application
            // id. It then blocks the later grant of the obiegówki right, so that entry stays
            // disabled.
            Boolean obiegowkiUkryte = false;
            Boolean administracjaKadrowaOcenyLista = false;
            Boolean administracjaKadrowaWWWPlikiDoPobrania = false;
            Boolean administracjaKadrowaPracownicyAgencyjni = false;
            Boolean adminkaWWWPPK = false;
            Boolean administracjaKadrowaWWWSzkolenia = false;
            Boolean administracjaKadrowaWWWSocjalne = false;

            // A session that signed in with a temporary password gets the whole menu container
            // hidden through CSS. The rest of the method still runs, so the states are computed
            // but not shown.
            if (Session["HASLO_TYMCZASOWE"] != null && (bool)Session["HASLO_TYMCZASOWE"])
            {
                divMenu.Style["display"] = "none";
            }

            // True for any substitution session, whichever application it names. Further down it
            // is used only to hide and disable the PPK entry.
            bool obiegowkiZastepstwo = false;
            if (Session["ID_APLIKACJI_ZAST"] != null) 
            {
                obiegowkiZastepstwo = true;

                // Both ids are compared upper-cased, so GUID strings that differ only in letter
                // case still match.
                if (Session["ID_APLIKACJI_ZAST"].ToString().ToUpper() == Session["ID_APLIKACJI"].ToString().ToUpper())
                {
                    obiegowkiUkryte = true;
                    divObiegowki.Style["display"] = "none";
                }
                //w przypadku samo-logowania nie pokazuj podmenu z aplikacji
                else if (Session["ID_APLIKACJI_ZAST"].ToString().ToUpper() == "105CD9E0-CDFF-4EAF-BA3C-5EE091945FB1".ToUpper())
                {
                    // Setting this flag skips the entire rights-reading block further down. All
                    // administracjaKadrowa* flags therefore stay false, and every entry gated by
                    // them ends up disabled.
                    administracjaKadrowaZastepstwo = true;

                    // Some of these divs have their display set again after the option reads (the
                    // leave, overtime and e-mail headers, the templates entry). For those, the
                    // later assignment is the value that renders.
                    divNaglowekRozliczanieUmow.Style["display"] = "none";
                    divNaglowekRozliczanieUmowPodmenu.Style["display"] = "none";
                    divNaglowekZarzadzEmail.Style["display"] = "none";
                    divNaglowekZarzadzEmailPodmenu.Style["display"] = "none";
                    divAdministracjaKadrowa.Style["display"] = "none";
                    divAdmKadrPodmenu.Style["display"] = "none";
                    divEwidencja.Style["display"] = "none";
                    divEwidencjaPodmenu.Style["display"] = "none";
                    divBadania.Style["display"] = "none";
                    divBadaniaPodmenu.Style["display"] = "none";
                    divZastepstwa.Style["display"] = "none";
                    divBadaniaLek.Style["display"] = "none";
                    divUmowy.Style["display"] = "none";
                    divUrlopy.Style["display"] = "none";
                    divUrlopyGrupa.Style["display"] = "none";
                    divUrlopyGrupaPodmenu.Style["display"] = "none";
                    divNadgodzinyGrupa.Style["display"] = "none";
                    divNadgodzinyGrupaPodmenu.Style["display"] = "none";
                    divWzoryDokumentowDoPobrania.Style["display"] = "none";

                    divKonczaceSieUmowy.Style["display"] = "none";
                    divKalkulatorBruttoNetto.Style["display"] = "none";
                    divListyPlac.Style["display"] = "none";
                }
            }

            // Holds the WERSJA_OBIEGOWKI option. Only the exact value "2" shows the obiegówki
            // entry. The default "1", an empty value or anything else hides it, and it stays "1"
            // when no company is selected because the read is skipped.
            String url = "1";

            // The request-type switches default to "N" and are also reset to "N" after each read
            // when the option comes back empty. Only the exact, case-sensitive "T" turns a feature
            // on, so "t" counts as off.
            String wnioskiUrlop = "N";
            String wnioskiNadg = "N";
            String wnioskiZZSU = "N";
            String wnioskiRekrutacje = "N";
            String wnioskiWP = "N";
            String wnioskiPraca = "N";
            String obslugaSkierowan = "N";

            // Despite the names, true here means the entry is shown: each flag becomes true only
            // for one specific option value.
            bool ocenyZablokowane = false;
            bool listaObecnosciZablokowane = false;
            bool listaObecnosciCPZablokowane = false;
            // Left unassigned here and set from the AUTORYZACJA app setting after the rights
            // block. It gates the e-mail management entries.
            bool rudyFunkcja;

            // The option and rights reads need a selected company. Without one, all flags keep
            // their defaults and the controls below end up disabled or hidden.
            if (zalogowanyDoFirmy)
            {
                string ocenaListaData = "";
                // OdczytajOpcje reports failure through its bool result and puts the message in
                // blad. On failure the method shows the message and returns before any control
                // state is applied.
                if (!Data.OdczytajOpcje("OBSLUGA_OCENY", ref blad, ref ocenaListaData))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu wersji oceny: " + blad);
                    return;
                }
                // The oceny entry is shown only when OBSLUGA_OCENY is exactly "ZENDERIO". Any other
                // value, including empty, hides it.
                ocenyZablokowane = (!String.IsNullOrEmpty(ocenaListaData) && ocenaListaData == "ZENDERIO");

                string listaObecnosciWWW = "";
                if (!Data.OdczytajOpcje("LISTA_OBECNOSCI_WWW", ref blad, ref listaObecnosciWWW))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu widoczności listy obecności: " + blad);
                    return;
                }
                // Only "T" enables the attendance list. An empty or missing value, or any other
                // value, keeps it hidden.
                listaObecnosciZablokowane = (!String.IsNullOrEmpty(listaObecnosciWWW) && listaObecnosciWWW == "T");

                string listaObecnosciCPWWW = "";
                if (!Data.OdczytajOpcje("LISTA_OBECNOSCI_CP_WWW", ref blad, ref listaObecnosciCPWWW))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu widoczności listy obecności CP/świadczenie usług: " + blad);
                    return;
                }
                listaObecnosciCPZablokowane = (!String.IsNullOrEmpty(listaObecnosciCPWWW) && listaObecnosciCPWWW == "T");

                string karty_ewidencji_obecnosci_elektroniczne = "";
                if (!Data.OdczytajOpcje("KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", ref blad, ref karty_ewidencji_obecnosci_elektroniczne))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu widoczności elektronicznych kart ewidencji obecności: " + blad);
                    return;
                }
                // The electronic attendance cards entry follows the same "T"-only rule and gets no
                // separate rights check further down.
                administracjaKadrowaWWWKartyEwidencjiObecnosciElektroniczne = (!String.IsNullOrEmpty(karty_ewidencji_obecnosci_elektroniczne) && karty_ewidencji_obecnosci_elektroniczne == "T");

                //WERSJA obiegówki
                if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref blad, ref url))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu wersji obiegówki: " + blad);
                    return;
                }

                //wnioski o urlop
                if (!Data.OdczytajOpcje("WNIOSKI_O_URLOP", ref blad, ref wnioskiUrlop))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski o urlop: " + blad);
                    return;
                }
                // Normalising an empty value to "N" keeps the later == "T" checks from having to
                // deal with an empty string.
                wnioskiUrlop = String.IsNullOrEmpty(wnioskiUrlop) ? "N" : wnioskiUrlop;

                //wnioski o nadgodziny
                if (!Data.OdczytajOpcje("WNIOSKI_O_NADGODZINY", ref blad, ref wnioskiNadg))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski o nadgodziny: " + blad);
                    return;
                }
                wnioskiNadg = String.IsNullOrEmpty(wnioskiNadg) ? "N" : wnioskiNadg;

                //wnioski o nadgodziny
                if (!Data.OdczytajOpcje("WNIOSKI_O_NADGODZINY", ref blad, ref wnioskiNadg))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski o nadgodziny: " + blad);
                    return;
                }
                wnioskiNadg = String.IsNullOrEmpty(wnioskiNadg) ? "N" : wnioskiNadg;

                //wnioski o zzsu
                if (!Data.OdczytajOpcje("WNIOSKI_O_ZZSU", ref blad, ref wnioskiZZSU))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski o ZZSU: " + blad);
                    return;
                }
                // ZZSU requests need both this option and the leave-entry right. See the ZZSU
                // block further down.
                wnioskiZZSU = String.IsNullOrEmpty(wnioskiZZSU) ? "N" : wnioskiZZSU;

                if (!Data.OdczytajOpcje("WNIOSKI_O_REKRUTACJE", ref blad, ref wnioskiRekrutacje))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski o rekrutację: " + blad);
                    return;
                }
                // Recruitment requests likewise need both this option and the recruitment right.
                wnioskiRekrutacje = String.IsNullOrEmpty(wnioskiRekrutacje) ? "N" : wnioskiRekrutacje;

                if (!Data.OdczytajOpcje("WNIOSKI_O_PRACE_ZDALNA", ref blad, ref wnioskiPraca))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski o pracę zdalną: " + blad);
                    return;
                }
                // Remote work depends on this option alone. Its entry further down does not
                // consult any rights flag.
                wnioskiPraca = String.IsNullOrEmpty(wnioskiPraca) ? "N" : wnioskiPraca;

                //wnioski wyjścia prywatne
                if (!Data.OdczytajOpcje("WNIOSKI_WYJSCIA_PRYWATNE", ref blad, ref wnioskiWP))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane wnioski wyjścia prywatne: " + blad);
                    return;
                }
                wnioskiWP = String.IsNullOrEmpty(wnioskiWP) ? "N" : wnioskiWP;

                //OBSLUGA SKIEROWAN
                if (!Data.OdczytajOpcje("SKIEROWANIA_NA_BADANIA", ref blad, ref obslugaSkierowan))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługiwane skierowania na badania: " + blad);
                    return;
                }
                // The skierowania entry needs this option to be "T" in addition to the medical
                // examinations right.
                obslugaSkierowan = String.IsNullOrEmpty(obslugaSkierowan) ? "N" : obslugaSkierowan;

                // Normal sessions read the rights from the store. The special substitution session
                // skips the whole block, so all these flags stay false for it.
                if (!administracjaKadrowaZastepstwo)
                {
                    // These five entries are granted to every normal signed-in session without a
                    // rights lookup. The oceny entry still also needs the OBSLUGA_OCENY option.
                    administracjaKadrowaUrlopWprowadzanie = true;
                    administracjaKadrowaNadgodzinyWprowadzanie = true;
                    administracjaKadrowaListyPlac = true;
                    administracjaKadrowaStanowiskaZastepstwo = true;
                    administracjaKadrowaOcenyLista = true;

                    // Each Prawa.Odczytaj call returns whether the user holds the named right of
                    // the given kind, and reports problems through blad. A non-empty blad aborts
                    // the whole method, so one bad right name stops the entire menu setup.
                    administracjaKadrowa = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZatrudnienie = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZATRUDNIENIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpraca = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZakonczenie = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZAK_WSPOL", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZmianaStruktury = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZMIANA_STRUKTURY", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZmianaLoginu = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZMIANA_LOGINU", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZatrudnienieWniosek = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_ZATRUDNIENIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZatrudnienieStanowisko = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_DOD_STAN", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWWWRekrutacje = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_REKRUTACJE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaZmianaWarunkow = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_WARUNKOW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaZmianaWarunkowCP = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_WARUNKOW_CP", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaPrzedluzenie = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#PRZEDLUZENIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaKaraNagroda = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#KARY_NAGRODY", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaZmianaPrawUrlop = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_PRAW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaZmianaPrawInne = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_PRAW_INNE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaZmianaLimitow = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_LIMITOW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWspolpracaZmianaPrzelozonych = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_PRZELOZONYCH", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZakonczenieZakonczenieUmowy = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZAK_WSPOL#ZAK_UMOWY", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZakonczenieZakonczenieUmowyCP = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZAK_WSPOL#ZAK_UMOWY_CP", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaZakonczenieZakonczenieUmowyZlecenie = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#ZAK_WSPOL#ZAK_UMOWY_ZLECENIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaKalkulatorBruttoNetto = Prawa.Odczytaj("KA#KALK_BRUTTO_NETTO_WWW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaUmowyPrzegladanie = Prawa.Odczytaj("KA#UMOWY_PRZEGLADANIE_WWW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaBadaniaLek = Prawa.Odczytaj("KA#BADANIA_LEK_WWW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaUmowyKoncz = Prawa.Odczytaj("KA#UMOWY_KONCZ_WWW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaRachunki = Prawa.Odczytaj("KA#RACHUNKI_ZLECENIA", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    // The schedule uses the read kind PRAWO_ODCZYT, while its import and most
                    // other entries need PRAWO_WYKONANIE. A user with read-only schedule rights
                    // sees the schedule but not the bulk export.
                    administracjaKadrowaWWWHarmonogram = Prawa.Odczytaj("KA#HARMONOGRAM_WWW", Prawa.Rodzaj.PRAWO_ODCZYT, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWWWHarmonogramImport = Prawa.Odczytaj("KA#HARMONOGRAM_WWW#IMPORT", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    // Both mailing-group rights are read with the PRAWO_ODCZYT kind. They are also
                    // ANDed with the LDAP check further down.
                    administracjaKadrowaPracType = Prawa.Odczytaj("KA#GRUPY_MAILOWE#PRACOWNICY_WWW", Prawa.Rodzaj.PRAWO_ODCZYT, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaPracownikaType = Prawa.Odczytaj("KA#GRUPY_MAILOWE#PRACOWNIKA_WWW", Prawa.Rodzaj.PRAWO_ODCZYT, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaAdresEmail = Prawa.Odczytaj("KA#ADRES_EMAIL", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    administracjaKadrowaWWWAdmPlace = Prawa.Odczytaj("KA#ADMINISTRACJA_KADROWA#LISTY_PLAC", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return;
                    }

                    // Read inside the rights block, so the substitution session never gets the
                    // templates entry enabled.
                    String wzoryDokGlowneMenuWww = "";
                    if (!Data.OdczytajOpcje("WWW_WZORY_DOK_GLOWNE", ref blad, ref wzoryDokGlowneMenuWww))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy wzory dokumentów w głównym menu: " + blad);
                        return;
                    }
                    // This and the following options compare after ToUpper, so "t" also counts as
                    // on. That differs from the request options above.
                    administracjaKadrowaWWWPlikiDoPobrania = wzoryDokGlowneMenuWww.ToUpper() == "T";

                    String pracownicyAgencyjni = "";
                    if (!Data.OdczytajOpcje("PRACOWNICY_AGENCYJNI", ref blad, ref pracownicyAgencyjni))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy pracownicy agencyjni w głównym menu: " + blad);
                        return;
                    }

                    // The agency workers right is read only when the company option enables the
                    // feature. Otherwise the flag stays false without touching the rights store.
                    if (pracownicyAgencyjni.ToUpper() == "T")
                    {
                        administracjaKadrowaPracownicyAgencyjni = Prawa.Odczytaj("KA#PRACOWNICY_AGENCYJNI", Prawa.Rodzaj.PRAWO_ODCZYT, ref blad);
                        if (blad != "")
                        {
                            lblError.Text = Wspolne.FormatError(blad);
                            return;
                        }
                    }

                    String deklaracjePpk = "";
                    if (!Data.OdczytajOpcje("WWW_PPK", ref blad, ref deklaracjePpk))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy deklaracje PPK na www: " + blad);
                        return;
                    }
                    // PPK is purely option-driven here. Later it is additionally suppressed in any
                    // substitution session.
                    adminkaWWWPPK = deklaracjePpk.ToUpper() == "T";

                    String szkolenia = "";
                    if (!Data.OdczytajOpcje("SZKOLENIA", ref blad, ref szkolenia))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy szkolenia na www: " + blad);
                        return;
                    }
                    // Training and social benefits each depend only on their option, with no
                    // separate right.
                    administracjaKadrowaWWWSzkolenia = szkolenia.ToUpper() == "T";

                    String socjalne = "";
                    if (!Data.OdczytajOpcje("WNIOSKI_O_SWIADCZENIA_SOCJALNE", ref blad, ref socjalne))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy świadczenia socjalne na www: " + blad);
                        return;
                    }
                    administracjaKadrowaWWWSocjalne = socjalne.ToUpper() == "T";
                }

                // Grants the obiegówki right to every company session except the one where the
                // substitute application equals the current one. For example, a substitution with
                // a different application id still gets it.
                if (!obiegowkiUkryte)
                {
                    administracjaKadrowaZastepstwoObiegowki = true;
                }

                // A last check on the shared error buffer before control states are applied. It
                // catches a message left by a call whose own check was skipped.
                if (blad != "") { lblError.Text = Wspolne.FormatError(blad); return; }
            } 

            // Display follows only the OBSLUGA_OCENY value. Whether the link is clickable also
            // depends on company sign-in and the oceny right.
            divOcenaOceny.Style["display"] = ocenyZablokowane ? "block" : "none";

            // The attendance header and its submenu show when either the regular or the CP
            // attendance list is on. The single | here is a plain boolean OR of the two flags.
            divNaglowekListaObecnosci.Style["display"] = (listaObecnosciZablokowane | listaObecnosciCPZablokowane) ? "block" : "none";
            divNaglowekListaObecnosciPodmenu.Style["display"] = (listaObecnosciZablokowane | listaObecnosciCPZablokowane) ? "block" : "none";

            divListaObecnosci.Style["display"] = listaObecnosciZablokowane ? "block" : "none";
            divListaObecnosciCP.Style["display"] = listaObecnosciCPZablokowane ? "block" : "none";

            // Exactly one leave variant is displayed. With WNIOSKI_O_URLOP = "T" the grouped
            // submenu shows, and with anything else the single leave entry shows.
            divUrlopyGrupa.Style["display"] = (wnioskiUrlop == "T") ? "block" : "none";
            divUrlopy.Style["display"] = (wnioskiUrlop != "T") ? "block" : "none";

            divNadgodzinyGrupa.Style["display"] = (wnioskiNadg == "T") ? "block" : "none";
            divZZSUGrupa.Style["display"] = (wnioskiZZSU == "T") ? "block" : "none";
            divWniosekORekrutacje.Style["display"] = (wnioskiRekrutacje == "T") ? "block" : "none"; ;
            divUrlopyGrupaWWP.Style["display"] = (wnioskiWP == "T") ? "block" : "none";
            divWyjsciaPrywatne.Style["display"] = (wnioskiWP == "T") ? "block" : "none";

            // From here on most entries get a matched pair. The link's Enabled is the AND of
            // sign-in and its flag, and the div's Disabled is the negation of the same expression,
            // so the two never disagree.
            hlSpecyfikacje.Enabled = zalogowanyDoFirmy & administracjaKadrowaListyPlac;
            divSpecyfikacje.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaListyPlac);
            hlRozliczanieUmowZlecen.Enabled = zalogowanyDoFirmy & administracjaKadrowaRachunki;
            divRozlicznieUmowZlecen.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaRachunki);
            // The oceny link needs all three: company sign-in, the granted right and the option
            // value. Any one missing disables both the link and its div.
            hlOcenaOceny.Enabled = zalogowanyDoFirmy & administracjaKadrowaOcenyLista & ocenyZablokowane;
            divOcenaOceny.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaOcenyLista & ocenyZablokowane);
            hlListaObecnosci.Enabled = (zalogowanyDoFirmy & listaObecnosciZablokowane);
            divListaObecnosci.Disabled = !(zalogowanyDoFirmy & listaObecnosciZablokowane);
            hlListaObecnosciCP.Enabled = (zalogowanyDoFirmy & listaObecnosciCPZablokowane);
            divListaObecnosciCP.Disabled = !(zalogowanyDoFirmy & listaObecnosciCPZablokowane);

            // The hidden value receives the lowercase text "true" or "false". bool.ToString()
            // gives "True" or "False", and ToLower normalises it. Submenu groups get this
            // companion value next to the Disabled attribute.
            __divAdministracjaKadrowaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowa)).ToString().ToLower();
            divAdministracjaKadrowa.Disabled = !(zalogowanyDoFirmy & administracjaKadrowa);

            __divZatrudnienieDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaZatrudnienie)).ToString().ToLower();
            divZatrudnienie.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZatrudnienie);

            __divWspolpracaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaWspolpraca)).ToString().ToLower();
            divWspolpraca.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpraca);

            hlAdmZmianaStruktury.Enabled = zalogowanyDoFirmy & administracjaKadrowaZmianaStruktury;
            divZmianaStruktury.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZmianaStruktury);

            __divZakonczenieDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaZakonczenie)).ToString().ToLower();
            divZakonczenie.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZakonczenie);

            hlAdmZatrudnienie.Enabled = zalogowanyDoFirmy & administracjaKadrowaZatrudnienieWniosek;
            divZatrudnienieZatrudnienie.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZatrudnienieWniosek);

            hlAdmStanowiska.Enabled = zalogowanyDoFirmy & administracjaKadrowaZatrudnienieStanowisko;
            divZatrudnienieStanowiska.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZatrudnienieStanowisko);

            hlWnioskiORekrutacje.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWRekrutacje & (wnioskiRekrutacje == "T");
            // Written as !(a & b) || !c, which equals !(a & b & c). The div's Disabled therefore
            // matches the link's Enabled on the line above.
            divWniosekORekrutacje.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWRekrutacje) || !(wnioskiRekrutacje == "T");

            hlAdmZmianaWarunkow.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaWarunkow;
            divWspolpracaZmianaWarunkow.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaWarunkow);

            hlAdmZmianaWarunkowCP.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaWarunkowCP;
            divWspolpracaZmianaWarunkowCP.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaWarunkowCP);

            hlAdmPrzedluzenie.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaPrzedluzenie;
            divWspolpracaPrzedluzenie.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaPrzedluzenie);

            hlAdmKaraNagroda.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaKaraNagroda;
            divWspolpracaNagrody.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaKaraNagroda);

            hlAdmZmianaPraw.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaPrawUrlop;
            divWspolpracaZmianaPraw.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaPrawUrlop);

            hlAdmZmianaPrawInne.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaPrawInne;
            divWspolpracaZmianaPrawInne.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaPrawInne);

            hlAdmZmianaLimitow.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaLimitow;
            divWspolpracaZmianaLimitow.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaLimitow);

            hlAdmZmianaLoginu.Enabled = zalogowanyDoFirmy & administracjaKadrowaZmianaLoginu;
            divZmianaLoginu.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZmianaLoginu);

            hlAdmZmianaStanowiskPrzelozonych.Enabled = zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaPrzelozonych;
            divWspolpracaZmianaStanowiskPrzelozonych.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWspolpracaZmianaPrzelozonych);

            hlAdmZakonczenieUmowy.Enabled = zalogowanyDoFirmy & administracjaKadrowaZakonczenieZakonczenieUmowy;
            divZakonczenieUmowy.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZakonczenieZakonczenieUmowy);

            hlAdmZakonczenieUmowyCP.Enabled = zalogowanyDoFirmy & administracjaKadrowaZakonczenieZakonczenieUmowyCP;
            divZakonczenieUmowyCP.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZakonczenieZakonczenieUmowyCP);

            hlAdmZakonczenieUmowyZlecenie.Enabled = zalogowanyDoFirmy & administracjaKadrowaZakonczenieZakonczenieUmowyZlecenie;
            divZakonczenieUmowyZlecenie.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZakonczenieZakonczenieUmowyZlecenie);

            hlKalkulatorBruttoNetto.Enabled = zalogowanyDoFirmy & administracjaKadrowaKalkulatorBruttoNetto;
            divKalkulatorBruttoNetto.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaKalkulatorBruttoNetto);

            hlUmowy.Enabled = zalogowanyDoFirmy & administracjaKadrowaUmowyPrzegladanie;
            divUmowy.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUmowyPrzegladanie);

            hlUrlopy.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie;
            divUrlopy.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie);
            // The leave group's hidden value and Disabled use only the leave-entry right. The
            // request-type options decide display and the individual sub-links, not the group
            // itself.
            __divUrlopyGrupaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie)).ToString().ToLower();
            divUrlopyGrupa.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie);
            hlUrlopyGrupaUrlopy.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie;
            divUrlopyGrupaUrlopy.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie);
            hlUrlopyGrupaWOU.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie;
            divUrlopyGrupaWOU.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie);
            // Holds "true" or "false" for whether private-exit requests are on. This is separate
            // from the Disabled value, which also needs the leave right.
            __divUrlopyGrupaWWPDisplay.Value = (wnioskiWP == "T").ToString().ToLower();
            hlUrlopyGrupaWWP.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie & (wnioskiWP == "T");
            divUrlopyGrupaWWP.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie) || !(wnioskiWP == "T");
            hlWyjsciaPrywatne.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie & (wnioskiWP == "T");
            divWyjsciaPrywatne.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie) || !(wnioskiWP == "T");

            // The ZZSU group is enabled by the leave-entry right alone, but both of its links also
            // need WNIOSKI_O_ZZSU = "T". With the option off, the group is enabled with both links
            // disabled, and it is also hidden by the display rule above.
            __divZZSUGrupaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie)).ToString().ToLower();
            divZZSUGrupa.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie);
            hlZZSUGrupaZZSUWnioski.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie & (wnioskiZZSU == "T");
            divZZSUGrupaZZSUWnioski.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie) || !(wnioskiZZSU == "T");
            hlZZSUGrupaZZSU.Enabled = zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie & (wnioskiZZSU == "T");
            divZZSUGrupaZZSU.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUrlopWprowadzanie) || !(wnioskiZZSU == "T");

            __divNadgodzinyGrupaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie)).ToString().ToLower();
            divNadgodzinyGrupa.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie);
            hlNadgodzinyPoleceniePracy.Enabled = zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie;
            divNadgodzinyPoleceniePracy.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie);
            hlNadgodzinyDoOdbioru.Enabled = zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie;
            divNadgodzinyDoOdbioru.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie);
            hlNadgodzinyOdbiorNadgodzin.Enabled = zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie;
            divNadgodzinyOdbiorNadgodzin.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaNadgodzinyWprowadzanie);

            hlWzoryDokumentowDoPobrania.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWPlikiDoPobrania;
            divWzoryDokumentowDoPobrania.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWPlikiDoPobrania);
            // Unlike most entries, this one is also removed from layout when disabled. A user
            // without company sign-in or without the option does not see a greyed entry at all.
            divWzoryDokumentowDoPobrania.Style["display"] = zalogowanyDoFirmy & administracjaKadrowaWWWPlikiDoPobrania ? "block" : "none";

            hlPracownicyAgencyjni.Enabled = zalogowanyDoFirmy & administracjaKadrowaPracownicyAgencyjni;
            divPracownicyAgencyjni.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaPracownicyAgencyjni);
            divPracownicyAgencyjni.Style["display"] = zalogowanyDoFirmy & administracjaKadrowaPracownicyAgencyjni ? "block" : "none";

            // PPK is both disabled and hidden in any substitution session, even when the option is
            // on and the user is signed in to the company.
            hlPPK.Enabled = zalogowanyDoFirmy & adminkaWWWPPK & !obiegowkiZastepstwo;
            divPPK.Disabled = !(zalogowanyDoFirmy & adminkaWWWPPK) || obiegowkiZastepstwo;
            divPPK.Style["display"] = zalogowanyDoFirmy & adminkaWWWPPK & !obiegowkiZastepstwo ? "block" : "none";

            hlSzkolenia.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWSzkolenia;
            divSzkolenia.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWSzkolenia);
            divSzkolenia.Style["display"] = zalogowanyDoFirmy & administracjaKadrowaWWWSzkolenia ? "block" : "none";

            hlSwiadczeniaSocjalne.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWSocjalne;
            divSwiadczeniaSocjalne.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWSocjalne);
            divSwiadczeniaSocjalne.Style["display"] = zalogowanyDoFirmy & administracjaKadrowaWWWSocjalne ? "block" : "none";

            hlKonczaceSieUmowy.Enabled = zalogowanyDoFirmy & administracjaKadrowaUmowyKoncz;
            divKonczaceSieUmowy.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaUmowyKoncz);

            // The obiegówki entry is controlled by Visible rather than display. A value other than
            // "2" keeps it from being rendered at all. With "2", a same-application substitution
            // still ends up hidden through the earlier display none and disabled through the
            // missing right.
            if (url == "2")
            {
                hlObiegowki.Visible = true;
                divObiegowki.Visible = true;
                hlObiegowki.Enabled = zalogowanyDoFirmy & administracjaKadrowaZastepstwoObiegowki;
                divObiegowki.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaZastepstwoObiegowki);
            }
            else
            {
                hlObiegowki.Visible = false;
                divObiegowki.Visible = false;
            }

            // The substitutions entry uses the right granted to every normal session. It is
            // disabled for the special substitution session and without company sign-in.
            hlZastepstwa.Enabled = zalogowanyDoFirmy & administracjaKadrowaStanowiskaZastepstwo;
            divZastepstwa.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaStanowiskaZastepstwo);

            // Both bulk links preselect the server's current year and month. The month is not
            // zero-padded, so March gives MIESIAC=3. The second link adds ZRODLO so that the
            // target page can tell which button it came from.
            hlHarmonogramEksportZbiorczo.NavigateUrl = "HarmRealizujZbiorczoPracownicyWybierz.aspx?ROK=" + DateTime.Now.Year.ToString() + "&MIESIAC=" + DateTime.Now.Month.ToString();
            hlHarmonogramKartaZbiorczo.NavigateUrl = "HarmRealizujZbiorczoPracownicyWybierz.aspx?ROK=" + DateTime.Now.Year.ToString() + "&MIESIAC=" + DateTime.Now.Month.ToString() + "&ZRODLO=btnKartaEwidencjiZbiorczo";

            // The attendance register group and most of its links use the schedule read right.
            // Only the bulk export needs the separate import right.
            __divEwidencjaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram)).ToString().ToLower();
            divEwidencja.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram);

            hlHarmonogram.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram;
            divEwidencjaEwidencja.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram);

            hlHarmonogramEksportZbiorczo.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogramImport;
            divEwidencjaEksportZbiorczo.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogramImport);

            hlHarmonogramKartaZbiorczo.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram;
            divEwidencjaKartaZbiorczo.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram);

            hlEwidencjaRozliczenieNadgodzin.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram;
            divEwidencjaRozliczenieNadgodzin.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWHarmonogram);

            __divBadaniaDisabled.Value = (!(zalogowanyDoFirmy & administracjaKadrowaBadaniaLek)).ToString().ToLower();
            divBadania.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaBadaniaLek);

            hlBadaniaLek.Enabled = zalogowanyDoFirmy & administracjaKadrowaBadaniaLek;
            divBadaniaLek.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaBadaniaLek);

            // The skierowania link needs the examinations right and also SKIEROWANIA_NA_BADANIA =
            // "T". The Disabled line is the same condition negated.
            hlBadaniaSkierowania.Enabled = zalogowanyDoFirmy & administracjaKadrowaBadaniaLek & obslugaSkierowan == "T";
            divBadaniaSkierowania.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaBadaniaLek) || !(obslugaSkierowan == "T");

            // Remote work uses short-circuit && and checks no rights flag. Any company session
            // with WNIOSKI_O_PRACE_ZDALNA = "T" gets it enabled and displayed.
            hlPracaZdalna.Enabled = zalogowanyDoFirmy && wnioskiPraca == "T";
            divPracaZdalna.Disabled = !zalogowanyDoFirmy || !(wnioskiPraca == "T");
            divPracaZdalna.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy && wnioskiPraca == "T") ? "block" : "none";

            // Electronic attendance cards are enabled and displayed only from the option read
            // earlier, with no separate right.
            hlKartyEwidencjiObecnosci.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWKartyEwidencjiObecnosciElektroniczne;
            divKartyEwidencjiObecnosci.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWKartyEwidencjiObecnosciElektroniczne);
            divKartyEwidencjiObecnosci.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & administracjaKadrowaWWWKartyEwidencjiObecnosciElektroniczne) ? "block" : "none";

            hlListyPlac.Enabled = zalogowanyDoFirmy & administracjaKadrowaWWWAdmPlace;
            divListyPlac.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaWWWAdmPlace);

            string authMode = "";
            // The authorisation mode comes from web.config. It is upper-cased and trimmed, so "
            // ldap " becomes "LDAP". A missing key leaves it empty, which enables neither the LDAP
            // nor the password-change entries.
            if (System.Configuration.ConfigurationManager.AppSettings != null && System.Configuration.ConfigurationManager.AppSettings["AUTORYZACJA"] != null)
            {
                authMode = System.Configuration.ConfigurationManager.AppSettings["AUTORYZACJA"].ToUpper().Trim();
            }

            rudyFunkcja = false;
            // Only LDAP mode enables the e-mail management section. Every e-mail entry below ANDs
            // this flag with its own right.
            if (authMode == "LDAP")
            {
                rudyFunkcja = true;
            }

            // The e-mail header and submenu show for LDAP company sessions whatever the individual
            // rights are. The entries inside may still be disabled.
            divNaglowekZarzadzEmail.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & rudyFunkcja) ? "block" : "none";
            divNaglowekZarzadzEmailPodmenu.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & rudyFunkcja) ? "block" : "none";

            // The group link and the user-group link use different rights, the PRACOWNICY_WWW one
            // and the PRACOWNIKA_WWW one. The employees e-mail entry further down reuses the
            // second right.
            hlGrupyMailowe.Enabled = zalogowanyDoFirmy & administracjaKadrowaPracType & rudyFunkcja;
            divGrupyMailowe.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaPracType & rudyFunkcja);

            hlGrupyMailoweUzytkownika.Enabled = zalogowanyDoFirmy & administracjaKadrowaPracownikaType & rudyFunkcja;
            divGrupyMailoweUzytkownika.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaPracownikaType & rudyFunkcja);

            hlAdresEmail.Enabled = zalogowanyDoFirmy & administracjaKadrowaAdresEmail & rudyFunkcja;
            divAdresEmail.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaAdresEmail & rudyFunkcja);
            divAdresEmail.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & administracjaKadrowaAdresEmail & rudyFunkcja) ? "block" : "none";

            hlPracownicyEmaile.Enabled = zalogowanyDoFirmy & administracjaKadrowaPracownikaType & rudyFunkcja;
            divPracownicyEmaile.Disabled = !(zalogowanyDoFirmy & administracjaKadrowaPracownikaType & rudyFunkcja);
            divPracownicyEmaile.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & administracjaKadrowaPracownikaType & rudyFunkcja) ? "block" : "none";

            // The calculator opens in a 900 by 650 popup from both the link and its div. The
            // handler is attached only when the calculator is enabled, so a disabled entry gets no
            // popup script.
            if (zalogowanyDoFirmy & administracjaKadrowaKalkulatorBruttoNetto)
            {
                hlKalkulatorBruttoNetto.Attributes.Add("onClick", "window.open('KalkulatorBruttoNetto.aspx',null,'toolbar=0,scrollbars=1," +
                                   "location=0,statusbar=0,menubar=0,resizable=1,width=900,height=650,left=0,top=0');");

                divKalkulatorBruttoNetto.Attributes.Add("onClick", "window.open('KalkulatorBruttoNetto.aspx',null,'toolbar=0,scrollbars=1," +
                                   "location=0,statusbar=0,menubar=0,resizable=1,width=900,height=650,left=0,top=0');");
            }

            Boolean zmianaHasla = false;
            // Password change is offered only for the "ZENDERIO" and "ZENDERIO_2" sign-in modes.
            if (authMode == "ZENDERIO" || authMode == "ZENDERIO_2") 
            {
                // Password change turns on for either accepted mode and is shown only when the
                // user is also signed in to a company.
                zmianaHasla = true;
            }

            divNaglowekZmianaHasla.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & zmianaHasla) ? "block" : "none";
            divNaglowekZmianaHaslaPodmenu.Style[HtmlTextWriterStyle.Display] = (zalogowanyDoFirmy & zmianaHasla) ? "block" : "none";

            hlZmianaHasla.Enabled = zalogowanyDoFirmy & zmianaHasla;
            divZmianaHasla.Disabled = !(zalogowanyDoFirmy & zmianaHasla);
        }

        /// <summary>
        /// Hides the menu entries that the company configuration marks as not visible. Each
        /// returned row names a control ID, and the matching HtmlGenericControl is set to Visible =
        /// false, which also removes its children from the output.
        /// </summary>
        private void UkryjMenuZKonfiuracji()
        {
            // The command gets a fresh connection built from the session connection string.
            // Data.GetTable runs it and fills the table.
            SqlCommand cmdLoad = new SqlCommand()
            {
                CommandText = "dbo.MENU_WEB_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters =
                        {
                            { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                            { "@P_WIDOCZNE", SqlDbType.VarChar, 1 }
                        }
            };

            // The company id goes in as stored in session. Passing "N" for the visibility flag
            // asks for the entries to hide.
            cmdLoad.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmdLoad.Parameters["@P_WIDOCZNE"].Value = "N";

            DataTable dtLoad = new DataTable();
            string blad = "";
            // Data.GetTable reports failure only through blad. On error the method shows the
            // message and leaves all entries as the rights step set them.
            Data.GetTable(cmdLoad, dtLoad, ref blad);
            
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania ukrytych elementow menu: " + blad);
                return;
            }

            // Each row is processed independently, so an empty result hides nothing.
            if (dtLoad.Rows != null)
            {
                foreach (DataRow row in dtLoad.Rows)
                {
                    // FindControl on the page looks the ID up in the page's own naming container.
                    // An ID that matches no control, or a control that is not an
                    // HtmlGenericControl, is skipped silently. Links and other server controls
                    // cannot be hidden this way.
                    Control divNaUncheck = this.FindControl(row["MENU_ITEM"].ToString());
                    if (divNaUncheck != null && divNaUncheck is HtmlGenericControl)
                    {
                        ((HtmlGenericControl)divNaUncheck).Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the templates submenu. It adds one fixed "Pliki do pobrania" entry first, then one
        /// entry per template returned for the company. Runs last in Page_Load, on every request.
        /// </summary>
        private void WzoryDokumentowMenu()
        {
            // Repeats the session check from Page_Load. Here it only sets an error message and
            // adds no entries.
            if (Session["CONNECTION_STRING"] == null)
            {
                lblError.Text = Wspolne.FormatError("Błąd odczytu połączenia");
                return;
            }

            // Template list for the current company. The P_KOD value "W" is passed as the stored
            // procedure's filter, up to 10 characters.
            SqlCommand cmd = new SqlCommand()
            {
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                CommandText = "DBO.[S_WZOROW_DOKUMENTOW_LIST]",
                CommandType = CommandType.StoredProcedure,
                Parameters =
                        {
                            { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                            { "@P_KOD", SqlDbType.VarChar, 10 }
                        }
            };

            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_KOD"].Value = "W";

            DataTable dt = new DataTable();
            string blad = "";
            // On a read error the method returns before adding the fixed entry as well, so the
            // submenu stays empty.
            Data.GetTable(cmd, dt, ref blad);

            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania danych: " + blad);
                return;
            }

            // The outer div carries the menuElementBlock class and a click handler that calls
            // MenuDivClick with the link's ID. Clicking anywhere in the block is routed to the
            // link inside.
            HtmlGenericControl divElementPlikiDoPobrania = new HtmlGenericControl();
            divElementPlikiDoPobrania.ID = "divPlikiDoPobrania";
            divElementPlikiDoPobrania.TagName = "DIV";
            divElementPlikiDoPobrania.Attributes["class"] = "menuElementBlock";
            divElementPlikiDoPobrania.Attributes["onclick"] = "MenuDivClick('hlPlikiDoPobrania')";

            HtmlGenericControl divPlikiDoPobraniaElement = new HtmlGenericControl();
            divPlikiDoPobraniaElement.ID = "divPlikiDoPobraniaElement";
            divPlikiDoPobraniaElement.TagName = "DIV";
            divPlikiDoPobraniaElement.Attributes["class"] = "menuElement";

            // Fixed entry pointing at the downloadable files page. It opens in the frame named by
            // Target, the same frame the plain template links use.
            HyperLink hl = new HyperLink();
            hl.NavigateUrl = "WzoryDokumentowDoPobrania.aspx";
            hl.ID = "hlPlikiDoPobrania";
            hl.Text = "Pliki do pobrania";
            hl.Target = "KOLKaP";

            divPlikiDoPobraniaElement.Controls.Add(hl);
            divElementPlikiDoPobrania.Controls.Add(divPlikiDoPobraniaElement);
            divWzoryDokPodmenu.Controls.Add(divElementPlikiDoPobrania);

            // Each template gets its IDs from ID_WZORU: "divWydruk" + id, "divWydrukElement" + id
            // and "hl" + id. Lb_Click relies on that "hl" prefix to recover the id, so the prefix
            // and the ID order must stay in step.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                HtmlGenericControl divElementWydruk = new HtmlGenericControl();
                divElementWydruk.ID = "divWydruk" + dt.Rows[i]["ID_WZORU"].ToString();
                divElementWydruk.TagName = "DIV";
                divElementWydruk.Attributes["class"] = "menuElementBlock";
                // The click script names the same "hl" + id string that the link below uses as its
                // server ID.
                divElementWydruk.Attributes["onclick"] = "MenuDivClick('hl" + dt.Rows[i]["ID_WZORU"].ToString() + "')";

                HtmlGenericControl divWydrukElement = new HtmlGenericControl();
                divWydrukElement.ID = "divWydrukElement" + dt.Rows[i]["ID_WZORU"].ToString();
                divWydrukElement.TagName = "DIV";
                divWydrukElement.Attributes["class"] = "menuElement";

                // With ZENDERIO_URL configured, each template becomes a postback LinkButton handled by
                // Lb_Click, which returns a PDF. Without it, each template is a plain link to the
                // print page, opened in the "KOLKaP" frame.
                if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                {
                    LinkButton hlwydruk = new LinkButton();
                    hlwydruk.ID = "hl" + dt.Rows[i]["ID_WZORU"].ToString();
                    hlwydruk.Text = dt.Rows[i]["NAZWA"].ToString();
                    // Attaching the handler on every request, together with the stable ID, lets
                    // ASP.NET route a postback from this button to Lb_Click.
                    hlwydruk.Click += Lb_Click;
                    divWydrukElement.Controls.Add(hlwydruk);
                }
                else
                {
                    // Without ZENDERIO_URL, the link targets the print page with the template id
                    // in the query string, so no postback or PDF handling happens on this page.
                    HyperLink hlwydruk = new HyperLink();
                    hlwydruk.NavigateUrl = "AdmWzoryDokumentowWydruk.aspx?ID_WZORU=" + dt.Rows[i]["ID_WZORU"].ToString();
                    hlwydruk.ID = "hl" + dt.Rows[i]["ID_WZORU"].ToString();
                    hlwydruk.Text = dt.Rows[i]["NAZWA"].ToString();
                    hlwydruk.Target = "KOLKaP";
                    divWydrukElement.Controls.Add(hlwydruk);
                }

                divElementWydruk.Controls.Add(divWydrukElement);
                divWzoryDokPodmenu.Controls.Add(divElementWydruk);
            }
        }

        /// <summary>
        /// Handles a click on a template LinkButton. It rebuilds the template id from the button
        /// ID, asks brineBex for the PDF as base64, decodes it and streams it as a download. Each
        /// failure stage writes its own message to lblError and stops. The missing-id case instead
        /// writes straight to the response.
        /// </summary>
        private void Lb_Click(object sender, EventArgs e)
        {
            if (sender != null && sender is LinkButton)
            {
                LinkButton linkbutton = (LinkButton)sender;
                byte[] pdf = null;

                try
                {
                    // IDs shorter than 10 characters are rejected before Substring. A button built
                    // with an id always has "hl" plus the id text, which passes this length check
                    // when the id is a GUID string.
                    if (linkbutton.ID == null || linkbutton.ID.ToString() == "" || linkbutton.ID.Length < 10)
                    {
                        Response.Write(Wspolne.FormatJQueryError("Nie przekazano ID_WZORU"));
                        return;
                    }

                    // Drops the two-character "hl" prefix. An ID of "hl" followed by a
                    // 36-character GUID string leaves exactly those 36 characters for the Guid
                    // constructor.
                    string _nawiasyKW = linkbutton.ID.ToString().Substring(2);

                    // The handler checks ZENDERIO_URL itself as well. If it is absent, pdf stays null
                    // and nothing is written to the response.
                    if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                    {
                        string xmlParam;
                        string base64pdf;

                        try
                        {
                            // Only the template id is supplied: the contract id is Guid.Empty, and
                            // spaces and Polish characters are to be replaced. new Guid throws on
                            // a malformed id, and that is caught just below.
                            brineBex.WzorDokumentuParametry item = new brineBex.WzorDokumentuParametry();
                            item.IdUmowy = Guid.Empty;
                            item.IdWzoru = new Guid(_nawiasyKW);
                            item.ZamianaSpacjiIPolskichZnakow = true;
                            // The parameters object is serialised to XML with
                            // SYNORIX.Klient.WebService.Uzytki.ObiektDoXml, and that XML is what
                            // the web service call receives.
                            xmlParam = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.WzorDokumentuParametry), item);
                        }
                        catch (System.Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                            return;
                        }

                        try
                        {
                            // The service is asked for the "WzorDokumentuPdf" document with the
                            // "www" argument and returns the PDF as a base64 string. Any exception
                            // is shown with its message and ends the handler.
                            base64pdf = brineBex.Pobierz.PobierzPdfWs(xmlParam, "WzorDokumentuPdf", "www");
                        }
                        catch (System.Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                            return;
                        }

                        // A null or whitespace-only result is not treated as an error. pdf stays
                        // null, nothing is streamed, and the page renders normally without a
                        // message.
                        if (base64pdf != null && base64pdf.Trim() != "")
                        {
                            try
                            {
                                // Convert.FromBase64String throws FormatException on invalid
                                // base64, which is reported as a read error.
                                pdf = Convert.FromBase64String(base64pdf);
                            }
                            catch(System.Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pdf: " + ex.Message.ToString());
                                return;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Outer catch for anything the inner blocks do not handle around building the
                    // request.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf wzoru dokumentu: " + ex.Message.ToString());
                    return;
                }

                // Reached only with decoded bytes. All earlier failure paths returned before this
                // point.
                if (pdf != null)
                {
                    try
                    {
                        // Clearing the content and headers discards the buffered page output, so
                        // the response carries only the PDF bytes and the headers set below.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The attachment name is the button's visible text with ".pdf" appended.
                        // Content-Length is the decoded byte count, not the length of the base64
                        // string.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + linkbutton.Text + ".pdf");
                        Response.AppendHeader("Content-Length", pdf.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(pdf);
                        // Response.End stops page processing after the bytes are sent, so the menu
                        // markup is not appended to the PDF.
                        Response.End();
                    }
                    catch(System.Exception ex)
                    {
                        // A failure while streaming is written to lblError and is not rethrown.
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf wzoru dokumentu: " + ex.Message.ToString());
                    }
                }
            }
        }
    }
}
