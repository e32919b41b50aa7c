/*
 * Runs the first-load and postback logic of the employment request detail page. On first load the
 * AKCJA query value picks a mode: add, edit, refresh after a picker, delete or browse. Each mode
 * prepares the request row kept in Session["ZATRUDNIENIE_ROW"] and the controls, then options,
 * dictionaries and buttons are set up. On every request with a saved contract id, the print menu
 * is built for the row's contract kind. The view-state request id ties the page to the session
 * row, and Session["ZATRUDNIENIE_AKCJA"] keeps the chosen mode for later requests.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using static GardaRia.KOLKaP.Class.Zatrudnienie;
using GardaRia.KOLKaP.Class;
using System.Collections.Generic;
using System.Security.Cryptography;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {

        /// <summary>
        /// The steps run in a set order: session check, then the two-window check, then storing the
        /// request id, then the mode setup. On the first load the view state is still empty, so the
        /// window check can only act on postbacks, after the id has been stored.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            //sprawdzam czy sesja jest jeszcze aktywna
            if (Class.Wspolne.SprawdzSesje(this, this.ViewState))
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
                return;

            #region do dzieła
            // This key is cleared on every request, postbacks included, so a value stored there
            // never outlives one request of this page.
            Session["ZLEC_RACH_DATA"] = null;
            #endregion

            #region sprawdzenie czy nie otwarto w 2 okienkach

            // The request id remembered in this page's view state is compared, upper-cased as
            // text, with the id of the row now in session. If another tab loaded a different
            // request into the same session the two differ and this page is sent away.
            if (this.ViewState["ID_WNIOSKU"] != null && Session["ZATRUDNIENIE_ROW"] != null && this.ViewState["ID_WNIOSKU"].ToString().ToUpper() != ((Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).ID_WNIOSKU.ToString().ToUpper())
            {
                // The message travels as the BLAD query value and is shown by the access-denied
                // page.
                Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)!</br>Wyloguj się i zaloguj ponownie.'");
                // The return keeps the rest of the handler from running if the redirect does not
                // end the request.
                return;
            }
            #endregion

            #region zapamietanie zmiennych

            // This is skipped for DODAJ because that case creates a new request id itself. For the
            // other modes it captures the id of the row the calling page put in session.
            if (!IsPostBack && Request["AKCJA"] != "DODAJ" && Session["ZATRUDNIENIE_ROW"] != null)
                this.ViewState["ID_WNIOSKU"] = ((Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).ID_WNIOSKU;
            #endregion

            #region ViewState["ID...."] = Request["ID...."]

            // This flag is set in the ODSWIEZ mode when the position or the contract dictionary
            // changes, and is passed to LimityVisible at the end of first-load setup.
            bool bUstawDomyslnePrawa = false;

            // When AKCJA is missing this is null. A null passes the != "" test below but matches
            // no case, so only the shared setup after the switch runs.
            string strAkcja = Request["AKCJA"];
            //sprawdzam co użytkownik ma zrobić
            if (!IsPostBack)
            {
                // The tab buttons start with Button1 drawn as the selected tab and the other two
                // as unselected.
                btnPrawa.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg?2)");
                Button1.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg?2)");
                btnZalaczniki.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg?2)");

                if (strAkcja != "")
                    switch (strAkcja)
                    {
                        // Builds a new row with fresh request and rights GUIDs, the firm from the
                        // session, every yes/no flag set to "N" and the status set to entry
                        // ("WPR").
                        case "DODAJ":
                            {
                                #region przygotowanie do Dodawania

                                Adresy oAdresy = new Adresy();
                                Session["ZATRUDNIENIE_ADRESY_ROW"] = oAdresy;

                                // The unboxing casts below need Session["ID_FIRMY"] to hold a
                                // Guid; a null or other type there throws.
                                this.ViewState["ID_WNIOSKU"] = Guid.NewGuid();
                                this.ViewState["ID_PRAWA"] = Guid.NewGuid();
                                this.ViewState["ID_FIRMY"] = Session["ID_FIRMY"];

                                ZatrudnienieRow oZatrudnienieRow = new ZatrudnienieRow();
                                oZatrudnienieRow.ID_WNIOSKU = (Guid)this.ViewState["ID_WNIOSKU"];
                                oZatrudnienieRow.ID_FIRMY = (Guid)this.ViewState["ID_FIRMY"];
                                oZatrudnienieRow.ID_PRAWA = (Guid)this.ViewState["ID_PRAWA"];
                                oZatrudnienieRow.BLOKADA = "N";
                                oZatrudnienieRow.ZARZAD = "N";
                                oZatrudnienieRow.KJ = "N";
                                oZatrudnienieRow.PRAWNIK = "N";
                                oZatrudnienieRow.PAK = "N";
                                oZatrudnienieRow.PZ = "N";
                                oZatrudnienieRow.MENADZERSKA = "N";
                                oZatrudnienieRow.MENADZERSKA_DZIALALNOSC = "N";
                                oZatrudnienieRow.FAKTURA = "N";
                                oZatrudnienieRow.STATUS_KOD = "WPR";
                                oZatrudnienieRow.STATUS = "Wprowadzanie";
                                oZatrudnienieRow.NA_GODZINE = "N";

                                // Each function code of the current user turns on one flag: PAK
                                // sets PAK, KJ sets KJ, PRW sets PRAWNIK, PZ sets PZ and ZA sets
                                // ZARZAD. For example, a user with rows KJ and ZA gets KJ = "T"
                                // and ZARZAD = "T" while the rest stay "N".
                                DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcjeUzytkownika = OdswiezFunkcjeUzytkownika();
                                if (funkcjeUzytkownika != null && funkcjeUzytkownika.Rows.Count > 0)
                                {
                                    DataRow[] wiersze = funkcjeUzytkownika.Select("KOD = 'PAK'");
                                    if (wiersze != null && wiersze.Length != 0) oZatrudnienieRow.PAK = "T";

                                    wiersze = funkcjeUzytkownika.Select("KOD = 'KJ'");
                                    if (wiersze != null && wiersze.Length != 0) oZatrudnienieRow.KJ = "T";

                                    wiersze = funkcjeUzytkownika.Select("KOD = 'PRW'");
                                    if (wiersze != null && wiersze.Length != 0) oZatrudnienieRow.PRAWNIK = "T";

                                    wiersze = funkcjeUzytkownika.Select("KOD = 'PZ'");
                                    if (wiersze != null && wiersze.Length != 0) oZatrudnienieRow.PZ = "T";

                                    wiersze = funkcjeUzytkownika.Select("KOD = 'ZA'");
                                    if (wiersze != null && wiersze.Length != 0) oZatrudnienieRow.ZARZAD = "T";
                                }

                                // The stage kept in session starts with code WPR, the same code as
                                // the row's status.
                                Etap oEtap = new Etap();
                                oEtap.KOD = "WPR";
                                Session["ZATRUDNIENIE_ETAP"] = oEtap;

                                tbKraj.Text = "Polska";
                                tbKraj2.Text = "Polska";
                                tbKrajDoDoreczen.Text = "Polska";

                                // The row is stored only after all defaults are set, so code that
                                // reads the session later sees a complete row.
                                Session["ZATRUDNIENIE_ROW"] = oZatrudnienieRow;
                                btnZapisz.Text = "Zapisz";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                                Session["ZATRUDNIENIE_AKCJA"] = strAkcja;
                                // Cleared so a value left from an earlier request in the same
                                // session does not carry over to the new one.
                                Session["ZATRUDNIENIE_MPZ_PRAWA_PYTANO"] = null;
                                #endregion
                                break;
                            }
                        case "EDYTUJ":
                            {
                                #region przygotowanie do Edycji

                                // The address is loaded before PrzepiszZSesji copies the session
                                // row into the controls.
                                OdswiezAdres();
                                PrzepiszZSesji();

                                btnZapisz.Text = "Zapisz";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                                Session["ZATRUDNIENIE_AKCJA"] = strAkcja;
                                #endregion
                                break;
                            }
                        // The page comes back here from a picker carrying ID (position), ID_MPZ
                        // (unit) or ID_UMOWY_SLOWNIK (contract dictionary). Each of the three
                        // blocks is tested on its own, so more than one can run in a single load.
                        case "ODSWIEZ":
                            {
                                #region przygotowanie do odświeżania

                                // Removing the cached employee list makes the next reader of that
                                // key fetch it again.
                                Session.Remove("ZATRUDNIENIE_PRACOWNICY");

                                PrzepiszZSesji();
                                if (Request["ID"] != null)
                                {
                                    this.ViewState["ID_STANOWISKA"] = Request["ID"];
                                    // With KOD the position shows as "(KOD) NAZWA", for example
                                    // KOD "K01" and NAZWA "Driver" give "(K01) Driver"; without
                                    // KOD only the name is shown.
                                    if (Request["KOD"] != null) tbStanowisko.Text = "(" + Request["KOD"] + ") " + Request["NAZWA"];
                                    else tbStanowisko.Text = Request["NAZWA"];

                                    #region pobranie zakresu prac

                                    if (Session["ZATRUDNIENIE_ROW"] != null)
                                    {
                                        ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                                        // new Guid throws FormatException if the ID query value is
                                        // not a GUID.
                                        row.ID_STANOWISKA = new Guid(this.ViewState["ID_STANOWISKA"].ToString());
                                        row.NAZWA_STANOWISKA = tbStanowisko.Text;

                                        // MinValue marks a limit as having no value. The limits
                                        // and their text boxes are cleared because they belonged
                                        // to the previous position, and the flag tells
                                        // LimityVisible to apply defaults.
                                        row.TELEFON = decimal.MinValue;
                                        row.TELEFON_MODEM = decimal.MinValue;
                                        row.KILOMETRY = int.MinValue;
                                        tbLimitTelefonNew.Text = "";
                                        tbLimitTelefonModemNew.Text = "";
                                        tbLimitKilometrowNew.Text = "";
                                        bUstawDomyslnePrawa = true;

                                        string blad = "";

                                        // The schema is reset to Guid.Empty before being passed by
                                        // ref, so the call starts from an empty schema and not
                                        // from the previous position's.
                                        row.ID_SCHEMATU = Guid.Empty;
                                        Class.ZmianaPraw.UstawGrupeUprawnien(row.ID_STANOWISKA, ref row.ID_SCHEMATU, row.ID_KTH_ALT, row.DATA_ZATRUDNIENIA, ref blad);
                                        // lblError is overwritten, not appended, so when both
                                        // reads fail only the later message is shown.
                                        if (blad != "") lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu schematów uprawnień: " + blad);

                                        blad = "";
                                        ArrayList alAplikacje = new ArrayList();
                                        // The default applications for the position go into the
                                        // session list used for the rights settings.
                                        Class.ZmianaPraw.UstawAplikacje(row.ID_STANOWISKA, ref row.ID_STANOWISKA_APLIKACJI, ref alAplikacje, ref blad);
                                        if (blad != "") lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych aplikacji dla stanowiska: " + blad);
                                        Session["ZATRUDNIENIE_APLIKACJE_PRAWA"] = alAplikacje;
                                    }
                                    #endregion
                                    // The scope of work is cleared because it described the
                                    // previous position.
                                    tbZakresPrac.Text = "";

                                }
                                if (Request["ID_MPZ"] != null)
                                {
                                    this.ViewState["ID_MPZ"] = Request["ID_MPZ"];
                                    tbJednoskta.Text = Request["NAZWA"];

                                    #region pobranie prac jednostki, uprawnień

                                    if (Session["ZATRUDNIENIE_ROW"] != null)
                                    {
                                        ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                                        // As with the position, a non-GUID ID_MPZ query value
                                        // makes this constructor throw.
                                        row.ID_MPZ = new Guid(this.ViewState["ID_MPZ"].ToString());
                                        row.NAZWA_MPZ = tbJednoskta.Text;

                                        ArrayList alJednostki = new ArrayList();
                                        string blad = "";
                                        // The unit rights are computed from the chosen unit
                                        // together with the row's current function as returned by
                                        // ZwrocAktywnaFunkcje.
                                        Class.ZmianaPraw.UstawJednostki(row.ID_MPZ, ref row.ID_MPZ_PRAW, ref alJednostki, Zatrudnienie.ZwrocAktywnaFunkcje(row), ref blad);
                                        if (blad != "") lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych jednostek: " + blad);
                                        Session["ZATRUDNIENIE_MPZ_PRAWA"] = alJednostki;
                                    }
                                    #endregion

                                    // Called after the session lists are replaced, so the rights
                                    // controls reflect the new unit.
                                    UzupelnijPrawa();
                                }
                                // After a contract dictionary choice, the unit rights and the
                                // position schema and applications are recomputed, but only for a
                                // unit or position already picked.
                                if (Request["ID_UMOWY_SLOWNIK"] != null)
                                {
                                    if (Session["ZATRUDNIENIE_ROW"] != null)
                                    {
                                        string blad = "";
                                        ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                                        // Guid.Empty means no unit has been chosen yet, so there
                                        // is nothing to recompute.
                                        if (row.ID_MPZ != Guid.Empty)
                                        {
                                            ArrayList alJednostki = new ArrayList();
                                            Class.ZmianaPraw.UstawJednostki(row.ID_MPZ, ref row.ID_MPZ_PRAW, ref alJednostki, Zatrudnienie.ZwrocAktywnaFunkcje(row), ref blad);
                                            if (blad != "") lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych jednostek: " + blad);
                                            Session["ZATRUDNIENIE_MPZ_PRAWA"] = alJednostki;
                                        }

                                        if (row.ID_STANOWISKA != Guid.Empty)
                                        {
                                            // Unlike the position branch, ID_SCHEMATU is passed in
                                            // as it stands, without being reset first.
                                            Class.ZmianaPraw.UstawGrupeUprawnien(row.ID_STANOWISKA, ref row.ID_SCHEMATU, row.ID_KTH_ALT, row.DATA_ZATRUDNIENIA, ref blad);
                                            if (blad != "") lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu schematów uprawnień: " + blad);

                                            // A separate error string keeps the applications
                                            // result apart from text already left in blad by the
                                            // earlier calls.
                                            string blad2 = "";
                                            ArrayList alAplikacje = new ArrayList();
                                            Class.ZmianaPraw.UstawAplikacje(row.ID_STANOWISKA, ref  row.ID_STANOWISKA_APLIKACJI, ref alAplikacje, ref blad2);
                                            if (blad2 != "") lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych aplikacji dla stanowiska: " + blad2);
                                            Session["ZATRUDNIENIE_APLIKACJE_PRAWA"] = alAplikacje;
                                        }

                                        // The checkbox mirrors the row's FAKTURA flag.
                                        if (row.FAKTURA == "T")
                                        {
                                            cbOcenaOd.Checked = true;
                                        }
                                        else
                                        {
                                            cbOcenaOd.Checked = false;
                                        }
                                    }

                                    UzupelnijPrawa();
                                    bUstawDomyslnePrawa = true;
                                }


                                // ODSWIEZ is never stored as the mode, so the save button takes
                                // its text and confirmation from the mode remembered in session.
                                if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_AKCJA"].ToString() == "USUN")
                                {
                                    btnZapisz.Text = "Usuń";
                                    btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                                }
                                else
                                {
                                    btnZapisz.Text = "Zapisz";
                                    btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                                }
                                #endregion
                                break;
                            }
                        case "USUN":
                            {
                                #region przygotowanie do Usunięcia

                                // The delete mode loads the same data as edit; only the buttons
                                // differ.
                                OdswiezAdres();
                                PrzepiszZSesji();

                                btnZapisz.Text = "Usuń";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                                // Both buttons ask for confirmation, so either one can start the
                                // delete postback.
                                btnUsun.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                                Session["ZATRUDNIENIE_AKCJA"] = strAkcja;
                                #endregion

                                break;
                            }
                        case "PRZEGLADAJ":
                            {
                                #region przygotowanie do przeglądania

                                OdswiezAdres();
                                PrzepiszZSesji();

                                // The browse mode hides both action buttons; UstawDoPrzegladaj
                                // sets the remaining controls.
                                btnZapisz.Visible = false;
                                btnUsun.Visible = false;
                                Session["ZATRUDNIENIE_AKCJA"] = strAkcja;

                                #region ustawienie przycisków

                                UstawDoPrzegladaj();

                                #endregion
                                #endregion
                                break;
                            }
                    }

                // The option-driven setup needs the session row and is skipped entirely when there
                // is none.
                if (Session["ZATRUDNIENIE_ROW"] != null)
                {
                    ZatrudnienieRow rowPoForm = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                    // The minimum hourly rate is cached in Session["MIN_GODZ"] only when the row
                    // has a start date. Without one, today's value is read and not cached, so a
                    // later load that has a date still reads the rate for that date.
                    if (rowPoForm.ZLECENIE != null && rowPoForm.ZLECENIE == "T")
                    {
                        string wynikMinGodz = "";
                        if (Session["MIN_GODZ"] == null)
                        {

                            if (rowPoForm.DATA_OD > DateTime.MinValue)
                            {
                                wynikMinGodz = OdczytajParametrPlacowy("MIN_GODZ", "UZYTKOWNIKA", rowPoForm.DATA_OD);
                                Session["MIN_GODZ"] = wynikMinGodz;
                            }
                            else
                            {
                                wynikMinGodz = OdczytajParametrPlacowy("MIN_GODZ", "UZYTKOWNIKA", DateTime.Now.Date);
                            }
                        }
                        else
                        {
                            wynikMinGodz = Session["MIN_GODZ"].ToString();
                        }


                        lblNormaGodzin.Text = "Maksymalna liczba godzin na wykonanie zlecenia powinna uwzględniać minimalną kwotę " + wynikMinGodz + " zł za godzinę.";
                    }

                    // The WNIOSKI_POCHODNE_PLACY option is read only for employment (PRACA) rows.
                    // Its "T" value sets the view-state flag that shows the pay-derivative section
                    // further down.
                    if (rowPoForm.PRACA != null && rowPoForm.PRACA == "T")
                    {
                        string wynik = "";
                        string wartoscOpcji = "";
                        if (!Data.OdczytajOpcje("WNIOSKI_POCHODNE_PLACY", ref wynik, ref wartoscOpcji)) lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_POCHODNE_PLACY: " + wynik);

                        // The null-conditional call treats a null option value as not "T".
                        if (wartoscOpcji?.ToUpper() == "T")
                        {
                            ViewState["POCHODNE_PLACY_SA"] = true;

                        }
                    }

                    // The TELEFON_DOMOWY option shows or hides the phone and fax fields of all
                    // three addresses. Any value other than "T" in any case, or a failed read,
                    // hides them.
                    string wynik2 = "";
                    string wartoscOpcji2 = "";
                    if (!Data.OdczytajOpcje("TELEFON_DOMOWY", ref wynik2, ref wartoscOpcji2)) lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru TELEFON_DOMOWY: " + wynik2);
                    bool widocznosc = false;
                    if (wartoscOpcji2?.ToUpper() == "T")
                        widocznosc = true;

                    tbTelefon.Visible = widocznosc;
                    lblTelefon.Visible = widocznosc;
                    tbFax.Visible = widocznosc;
                    lblFax.Visible = widocznosc;
                    tbTelefon2.Visible = widocznosc;
                    lblTelefon2.Visible = widocznosc;
                    tbFax2.Visible = widocznosc;
                    lblFax2.Visible = widocznosc;

                    tbTelefonDoDoreczen.Visible = widocznosc;
                    lblTelefonDoDoreczen.Visible = widocznosc;
                    tbFaxDoDoreczen.Visible = widocznosc;
                    lblFaxDoDoreczen.Visible = widocznosc;

                }
                // These confirmations return the user's choice, so pressing Cancel stops the
                // postback.
                btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek? Po wybraniu OK proszę czekać na odświeżenie strony, nie wciskać ponownie.');");
                // Hiding by style still renders the button, whereas Visible = false would leave it
                // out of the page.
                btnOdrzucOstatecznie.Attributes.Add("style", "visibility: hidden");
                btnZmianaStruktury.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek o zmianę stuktury?');");
                btnPodpisana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę jako podpisana? Nadanie statusu uniemożliwi ponowne wydrukowanie umowy.');");
                btnAnulowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako anulowany? Umowa zostanie usunięta!');");
                btnWydrukowana.Attributes.Add("OnClick", "javascript: return confirm('Czy napewno chcesz nadać status wydrukowana?');");
                // The blockUI overlay does not return false, so the postback goes ahead while the
                // wait message is shown.
                btnCzyPrawaNie.Attributes.Add("OnClick", "javascript: $.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><span style=\"font-size:12pt;\"> Trwa zapisywanie danych.</span><div style=\"heigth:20px;\">&nbsp;<div>' });");

                // For a new, unsaved request the attachments tab shows an alert and returns false,
                // which cancels its postback.
                if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                    btnZalaczniki.Attributes.Add("OnClick", "javascript: alert('Aby dodać załącznik trzeba najpierw zapisać wniosek.'); return false;");

                // The dictionaries are filled after the row and mode are set up.
                OdswiezSOkresyUmow();
                OdswiezOkresy(true);
                OdswiezSDokPoswOdprowVat();
                OdswiezPlec();
                OdswiezObywatelstwa();

                // The flag is set only by the PRACA option read above and lives in view state.
                if (ViewState["POCHODNE_PLACY_SA"] != null && (Boolean)ViewState["POCHODNE_PLACY_SA"])
                {
                    divPochodnePlacy.Style["display"] = "block";
                    OdswiezPochodnePlacySlownik();
                    OdswiezPochodnePlacy();
                }

                // These run last in the first-load block, after the dictionaries are filled;
                // LimityVisible gets the flag set by the ODSWIEZ branches.
                UstawPoZmianieUmowy();
                UstawPrzyciski();
                SprawdzCzyJestRachunek();
                LimityVisible(bUstawDomyslnePrawa);


                UstawDateOdOceny();
            }

            // This block sits outside the first-load block, so the print menu is built on
            // postbacks too. It runs only when a contract id other than Guid.Empty is held in view
            // state.
            if (ViewState["ID_UMOWY"] != null && ViewState["ID_UMOWY"].ToString() != Guid.Empty.ToString() && Session["ZATRUDNIENIE_ROW"] != null)
            {
                ZatrudnienieRow rowPoForm = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                string wynik2 = "";
                string wartoscOpcji2 = "";
                bool POKAZ = false;
                // The ZLECENIA_REJESTR_GODZIN option decides whether the hours register entry is
                // added to the order and task menus.
                if (!Data.OdczytajOpcje("ZLECENIA_REJESTR_GODZIN", ref wynik2, ref wartoscOpcji2)) lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru ZLECENIA_REJESTR_GODZIN: " + wynik2);
                if (wartoscOpcji2?.ToUpper() == "T")
                    POKAZ = true;
                //Wygenerowanie umowę
                if (rowPoForm.FAKTURA == "T")
                {
                    // The FAKTURA test comes first, so a row with both FAKTURA and ZLECENIE set to
                    // "T" gets the consulting menu and nothing else.
                    if (rowPoForm.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                        DodajElementMenu(tableMenuKonsulting1, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=700,height=600,left=0,top=0');void(0);", "Zakres Obowiązków", "ID_zakres_obowiazkow_kons");

                    // Returning false makes the print button open the menu in the browser without
                    // a postback.
                    btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menukonsulting');return false;");
                }
                else if (rowPoForm.ZLECENIE == "T")
                {
                    // The order-contract menu is built only while DATA_PODPISANIA is at or below
                    // MinValue. Once a signing date is set, btnDrukuj gets no handler from this
                    // branch.
                    if (rowPoForm.DATA_PODPISANIA <= DateTime.MinValue)
                    {


                        // When the ZENDERIO_URL setting exists, printing goes through button entries
                        // with no script instead of pop-up windows.
                        if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                        {
                            // The pop-up branch opens each print page in a new window sized 800 by
                            // 600.
                            DodajElementMenu(tableMenuzlecenie1, @"javascript:drukuj = false;window.open('AdmZatrudnienieUmowaZlecenieWydruk2.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);", "Umowę", "ID_umowa_zlecenie");
                            //opcja- czy blokada na rejestr czasu pracy.
                            if (POKAZ)
                            {
                                DodajElementMenu(tableMenuzlecenie1, @"javascript:drukuj = false;window.open('AdmZatrudnienieUmowaZlecenieRejestrWydruk.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);", "Rejestr godzin realizacji zlecenia", "ID_Rejestr_godzin_realizacji_zlecenia");
                            }
                        }
                        else
                        {
                            // Entries in this branch are given an empty script.
                            DodajElementButtonMenu(tableMenuzlecenie1, "", "Umowę", "ID_umowa_zlecenie");
                            //opcja- czy blokada na rejestr czasu pracy.
                            if (POKAZ)
                            {
                                DodajElementButtonMenu(tableMenuzlecenie1, "", "Rejestr godzin realizacji zlecenia", "ID_Rejestr_godzin_realizacji_zlecenia");
                            }
                        }

                        if (rowPoForm.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                            DodajElementMenu(tableMenuzlecenie1, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=700,height=600,left=0,top=0');void(0);", "Zakres Obowiązków", "ID_zakres_obowiazkow_zlecenie");

                        // The menu name picked here must match the one the client ItemSelMenu
                        // function expects for order contracts.
                        btnDrukuj.Attributes.Add("OnClick", "javascript:ItemSelMenu('menuzlecenie');return false;");
                    }
                }
                else if (rowPoForm.DZIELO == "T")
                {
                    // The payout date is set to today on the first load only, so a value the
                    // user typed is kept across postbacks.
                    if (!IsPostBack)
                        tbDzieloDataWyplaty.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    // As with order contracts, the task-contract print menu exists only before a
                    // signing date is set.
                    if (rowPoForm.DATA_PODPISANIA <= DateTime.MinValue)
                    {


                        // The task contract has a separate menu for the ZENDERIO_URL case, so btnDrukuj
                        // opens a different menu in each branch.
                        if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                        {
                            btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menudzielo');return false;");

                            if (rowPoForm.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                                DodajElementMenu(tableMenudzielo1, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=700,height=600,left=0,top=0');void(0);", "Zakres Obowiązków", "ID_zakres_obowiazkow_zlecenie");

                            //opcja- czy blokada na rejestr czasu pracy.
                            if (POKAZ)
                            {
                                // The hours register entry is added to the task menu only when the
                                // ZLECENIA_REJESTR_GODZIN option is "T".
                                DodajElementMenu(tableMenudzielo1, "javascript:drukuj = false;window.open('AdmZatrudnienieUmowaZlecenieRejestrWydruk.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);", "Rejestr godzin realizacji zlecenia", "ID_Rejestr_godzin_realizacji_zlecenia");
                            }
                        }
                        else
                        {
                            btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menudzielowebservice');return false;");

                            // The scope-of-duties entry uses the pop-up form even in this branch.
                            if (rowPoForm.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                                DodajElementMenu(tableMenudzielo1Webservice, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=700,height=600,left=0,top=0');void(0);", "Zakres Obowiązków", "ID_zakres_obowiazkow_zlecenie");

                            //opcja- czy blokada na rejestr czasu pracy.
                            if (POKAZ)
                            {
                                DodajElementButtonMenu(tableMenudzielo1Webservice, "", "Rejestr godzin realizacji zlecenia", "ID_Rejestr_godzin_realizacji_zlecenia");
                            }
                        }
                    }
                }

                else if (rowPoForm.PRACA == "T")
                {
                    // Employment contracts get a print menu whether or not a signing date is set.
                    if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                    {
                        DodajElementMenu(tableMenuPraca1, @"javascript: drukuj = false; window.open('AdmZatrudnienieWydruk.aspx', null, 'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0'); void(0); ", "Umowę", "ID_umowa_o_prace");
                    }
                    else
                    {
                        DodajElementButtonMenu(tableMenuPraca1, "", "Umowę", "ID_umowa_o_prace");
                    }


                    // wynik2 is reused for this read, so on failure it carries this option's error
                    // text.
                    string wartoscOpcji3 = "";
                    if (!Data.OdczytajOpcje("UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW", ref wynik2, ref wartoscOpcji3)) lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW: " + wynik2);
                    if (rowPoForm.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                        DodajElementMenu(tableMenuPraca1, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=700,height=600,left=0,top=0');void(0);", "Zakres Obowiązków", "ID_zakres_obowiazkow_praca");
                    // The qualification-upgrade contract entry is added only when
                    // UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW is "T", in the form chosen by the same
                    // setting as the main contract.
                    if (wartoscOpcji3?.ToUpper() == "T")
                    {
                        if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                            DodajElementMenu(tableMenuPraca1, @"javascript:drukuj = false;window.open('AdmZatrudnienieUOPKWydruk.aspx', null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0'); void(0);", "Umowę o podnoszeniu kwalifikacji", "ID_umowa_o_podnoszeniu_kwalifikacji");
                        else
                            DodajElementButtonMenu(tableMenuPraca1, "", "Umowę o podnoszeniu kwalifikacji", "ID_umowa_o_podnoszeniu_kwalifikacji");
                    }


                    btnDrukuj.Attributes.Add("OnClick", "javascript:ItemSelMenu('menupraca');return false;");
                }
                else
                {
                    // A row with none of the four flags set to "T" gets the internship menu, and
                    // no entries are added to it here.
                    btnDrukuj.Attributes.Add("OnClick", "javascript:ItemSelMenu('menustaz');return false;");
                }
            }


            #endregion

            // The document templates menu is built on every request.
            WzoryDokumentowMenu();

            // The alternate address sections get their visible class from the checkbox state on
            // each request.
            if (cbAdresInny.Checked)
                divAdres2.Attributes["Class"] = "divAdres2Widoczny";

            if (cbAdresDoDoreczenInny.Checked)
                divAdresDoDoreczen.Attributes["Class"] = "divAdres2Widoczny";

            // The rights tab is hidden while the "don't change rights" box is checked.
            if (cbNieZmieniajPraw.Checked)
            {
                btnPrawa.Visible = false;
            }
            else
            {
                btnPrawa.Visible = true;
            }


            // The client scripts are registered on every request, after the dictionaries they
            // refer to have been filled.
            DodajJavaKomunikat();
            DodajPochodnePlacyChangedScript();

            //Script blokada okonia usługi odczytu praw
            btnPrawa.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

        }

        /// <summary>
        /// Registers two client functions that warn about the contract period choice. ShowOkresInfo
        /// alerts when ddlOkresyUmow holds one fixed identifier and the PRACA field is not 'N'.
        /// ShowOkresUmowyInfo is built from the sorted list in
        /// Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"], with one alert per entry keyed by period id.
        /// Each script is registered only if its key is not yet registered on the page.
        /// </summary>
        private void DodajJavaKomunikat()
        {
            string sSkript = "";
            // The dropdown value is upper-cased before the comparison, so a lower-case value still
            // matches the fixed identifier.
            sSkript = "if (document.getElementById('ddlOkresyUmow').value.toUpperCase() == '0E636CC2-410B-4986-A4CC-3C73ED04A3B1' && document.getElementById('PRACA').value != 'N'){ alert('Pierwsza umowa powinna być umową na okres próbny. Umowa na czas określony wymaga akceptacji kierownika ZP ')};";
            sSkript = "<script language=JavaScript> function ShowOkresInfo() {" + sSkript + "}</script>";
            System.Type myType = this.GetType();
            if (!ClientScript.IsStartupScriptRegistered("ShowOkresInfo"))
            {
                ClientScript.RegisterStartupScript(myType, "ShowOkresInfo", sSkript);
            }
            if (Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] != null)
            {
                sSkript = "";
                // Each key is a period id and each value is the alert text shown for that period.
                SortedList ownOkresy = (SortedList)Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"];
                for (int i = 0; i < ownOkresy.Count; i++)
                {
                    // Keys are upper-cased like the dropdown value. For example, a list of two
                    // entries produces two if statements, and each alerts only when its period is
                    // selected and PRACA is not 'N'.
                    sSkript += "if(document.getElementById('ddlOkresy').value.toUpperCase() == '" + ownOkresy.GetKey(i).ToString().ToUpper() + "' && document.getElementById('PRACA').value != 'N'){ alert('" + ownOkresy[ownOkresy.GetKey(i)].ToString() + "')}; ";
                }
                sSkript = "<script language=JavaScript> function ShowOkresUmowyInfo() {" + sSkript + "}</script>";
                // When the list is missing from the session, ShowOkresUmowyInfo is not registered
                // at all.
                if (!ClientScript.IsStartupScriptRegistered("ShowOkresUmowyInfo"))
                {
                    ClientScript.RegisterStartupScript(myType, "ShowOkresUmowyInfo", sSkript);
                }

            }
        }
    }
}
