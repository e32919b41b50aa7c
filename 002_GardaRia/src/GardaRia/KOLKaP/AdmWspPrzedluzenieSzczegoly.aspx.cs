/*
 * Drives the details page for a request to extend a cooperation contract. On the first load it
 * reads AKCJA and does one of four things: builds a new request row, takes back a position or unit
 * picked in another window, or sets the page up for edit, delete or read-only view. The working
 * request lives in Session["WSP_PU_ROW"]. The action, default applications, unit rights and
 * process stage sit beside it under other Session keys, while the request, contract and picked ids
 * sit in ViewState. On every request, postbacks included, the print menu is rebuilt from the
 * contract kind and two option settings, and limit, alignment and client-script setup is redone.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Adapters;
using System.Collections;
using GardaRia.KOLKaP.Class;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Gets its connection string from Session in Page_Load, and only after the session check
        /// passes.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdStare;
        protected System.Data.SqlClient.SqlCommand cmdAKPrzedluzenieBatch;
        protected System.Data.SqlClient.SqlCommand cmdAkCzasyUmow;
        protected System.Data.SqlClient.SqlCommand cmdAkOkresyUmow;
        protected DsPrzedluzenie dsPrzedluzenie;
        protected DsWspolpraca dsWspolpraca;
        protected System.Data.SqlClient.SqlCommand cmdGrupyZaszeregowaniaStanowiskaKwoty;
        protected HtmlGenericControl body;
        protected HtmlForm Form1;
        protected HtmlGenericControl textAreaPopUp;
        protected Button btnDaneOgolne;
        protected Button btnPrawa;
        protected LinkButton btnAkceptuj;
        protected LinkButton btnZmianaStruktury;
        protected LinkButton btnDrukuj;
        protected LinkButton btnWydrukowana;
        protected LinkButton btnPodpisana;
        protected LinkButton btnAnulowana;
        protected HtmlAnchor btnZarzOdrzucPopUp;
        protected HtmlAnchor btnPZOdrzucPopUp;
        protected LinkButton btnOdrzuc;
        protected LinkButton btnPowrot;
        protected LinkButton btnZapisz;
        protected LinkButton btnUsun;
        protected Label lblError;
        protected Label lblKomunikat;
        protected Label lblAdresaciZA;
        protected Label lblAdresaciPZ;
        protected CheckBoxList cblZarz;
        protected CheckBoxList cblPZ;
        protected Label lblPracownik;
        protected Label lblStatus;
        protected TextBox tbUmowa;
        protected TextBox tbUmowaNew;
        protected Button btnUmowa;
        protected TextBox tbJednostka;
        protected TextBox tbJednostkaNew;
        protected Button btnJednostka;
        protected TextBox tbStanowisko;
        protected TextBox tbStanowiskoNew;
        protected Button btnStanowisko;
        protected TextBox tbEtat;
        protected TextBox tbEtatNew;
        protected Button btnEtat;
        protected TextBox tbKwota;
        protected TextBox tbKwotaNew;
        protected HtmlGenericControl divLimityTelefon;
        protected Label lblLimitTelefonOld;
        protected TextBox tbLimitTelefonOld;
        protected Label lblLimitTelefonNew;
        protected TextBox tbLimitTelefonNew;
        protected HtmlGenericControl divLimityTelefonModem;
        protected Label lblLimitTelefonModemOld;
        protected TextBox tbLimitTelefonModemOld;
        protected Label lblLimitTelefonModemNew;
        protected TextBox tbLimitTelefonModemNew;
        protected HtmlGenericControl divLimityKilometry;
        protected Label lblLimitKilometrowOld;
        protected TextBox tbLimitKilometrowOld;
        protected Label lblLimitKilometrowNew;
        protected TextBox tbLimitKilometrowNew;
        protected HtmlGenericControl divLimityInfo;
        protected Label lblLimityInfo;
        protected TextBox tbDataRozpoczecia;
        protected Label lblOkresUmowy;
        protected DropDownList ddlOkresyUmow;
        protected Label lblOkres;
        protected DropDownList ddlOkresy;
        protected HtmlGenericControl divUzasadnienie;
        protected Label lblUzasadnienie;
        protected TextBox tbUzasadnienie;
        protected HtmlGenericControl divOpiniaPrawnika;
        protected Label lblOpiniaPrawnika;
        protected TextBox tbOpiniaPrawnika;
        protected HtmlGenericControl divOpiniaAP;
        protected Label lblOpiniaAP;
        protected TextBox tbOpiniaAP;
        protected HtmlGenericControl divOpiniaPZ;
        protected Label lblOpiniaPZ;
        protected TextBox tbOpiniaPZ;
        protected HtmlGenericControl divOpniaZarzadu;
        protected Label lblOpiniaZA;
        protected TextBox tbOpiniaZA;
        protected HtmlGenericControl divPochodnePlacy;
        protected HtmlGenericControl divPochodneLista;
        protected Label Label3;
        protected Label lblPochdnaError;
        protected HtmlAnchor btnDodajPochodne;
        protected GridView gvPochodnePlacy;
        protected HtmlGenericControl divPochodnePlacySzczegoly;
        protected HtmlGenericControl divPochodnePlacySlownik;
        protected DropDownList ddlPochodnePlacy;
        protected TextBox tbPochodneWartosc;
        protected LinkButton btnDodajPochodneSzczegoly;
        protected LinkButton btnAnulujPochodneSzczegoly;
        /// <summary>
        /// Print menus filled in Page_Load. btnDrukuj opens the PRACA one through
        /// ItemSelMenu('menupraca') and the ZLECENIE or DZIELO one through
        /// ItemSelMenu('menuzlecenie').
        /// </summary>
        protected HtmlTable tableMenuPraca1;
        protected HtmlTable tableMenuzlecenie1;
        protected HtmlTableCell menuzlecenie1;
        protected Button btnCzyPrawaTak;
        protected Button btnCzyPrawaNie;

        /// <summary>
        /// The first-load block picks the action and fills the row. The block after it runs on
        /// every request and builds the print menu from whatever row Session holds at that point.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the session check fails the method returns at once, so none of the setup below
            // runs and conn keeps no connection string.
            if (Wspolne.SprawdzSesje(this, ViewState)) conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else return;

            // Null when AKCJA is absent. Null passes the empty check below and matches no case, so
            // the page then falls into the PrzepiszZSesji branch.
            string Akcja = Request["AKCJA"];

            if (!IsPostBack)
            {
                // Marks the general-data tab as selected and the rights tab as not; this is set
                // only on the first load.
                btnPrawa.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
                btnDaneOgolne.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
                
                if (Akcja != "")
                {
                    switch (Akcja)
                    {
                        case "DODAJ":
                            {
                                //Utwórz nowy wp_umowy i wp_przedluzenia
                                Guid gIDumowy;

                                // A missing or malformed ID_UMOWY makes the Guid constructor
                                // throw. The error is shown and Page_Load returns, so every later
                                // step is skipped, the print menu included.
                                try
                                {
                                    gIDumowy = new Guid(Request["ID_UMOWY"]);
                                }
                                catch (Exception ex)
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Błędne id_umowy: " + ex.Message);
                                    return;
                                }

                                // A fresh id is generated for the extension request while the
                                // contract id comes from the query. Both go to ViewState so they
                                // survive this page's postbacks.
                                ViewState["ID_PRZEDLUZENIA"] = Guid.NewGuid();
                                ViewState["ID_UMOWY"] = gIDumowy;

                                Class.Wspolpraca.PrzedluzenieRow Prz = new Class.Wspolpraca.PrzedluzenieRow();
                                    Prz.ID_PRZEDLUZENIA = (Guid)ViewState["ID_PRZEDLUZENIA"];
                                    Prz.ID_UMOWY = (Guid)ViewState["ID_UMOWY"];
                                    // A new request starts unlocked, with status code WPR; the
                                    // Etap built further down also starts from WPR.
                                    Prz.BLOKADA = "N";

                                    if (Request["NAZWISKO"] != null) Prz.NAZWISKO = Request["NAZWISKO"];
                                    if (Request["IMIE"] != null) Prz.IMIE = Request["IMIE"];

                                    Prz.STATUS_KOD = "WPR";
                                    Prz.STATUS = "Wprowadzanie";

                                lblPracownik.Text = HttpUtility.HtmlEncode(Prz.NAZWISKO.Trim() + " " + Prz.IMIE.Trim());
                                lblStatus.Text = Prz.STATUS;

                                    // Later steps read the row from here: the ODSWIEZ return from
                                    // a picker window and the print-menu block that runs on every
                                    // request.
                                    Session["WSP_PU_ROW"] = Prz;

                                UstawAktualnyOkres();

                                btnZapisz.Text = "Zapisz";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");

                                Session["WSP_PU_AKCJA"] = Akcja;

                                // Reset for a new request so a value left by an earlier request in
                                // the same session is not carried over.
                                Session["WSP_PU_MPZ_PRAWA_PYTANO"] = null;

                                break;
                            }
                        // Reached when a picker window reloads this page. It changes the row
                        // already in Session and does not touch Session["WSP_PU_AKCJA"], so the
                        // action set by the earlier load stays in force.
                        case "ODSWIEZ":
                            {
                                //Powrót z okien wyboru Stanowiska do dodania umowy

                                if (Request["ID"] != null && Session["WSP_PU_ROW"]!=null && Request["ID"] != "")
                                {
                                    Class.Wspolpraca.PrzedluzenieRow p = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                                    ViewState["ID_STANOWISKA_NEW"] = Request["ID"];

                                    tbStanowiskoNew.Text = Request["NAZWA"];

                                    // new Guid throws if ID is not a valid Guid, and nothing in
                                    // this branch catches it.
                                    p.ID_STANOWISKA_NEW = new Guid(ViewState["ID_STANOWISKA_NEW"].ToString());
                                    p.NEW_STANOWISKO = Request["NAZWA"];

                                    // Limits and the schema are recalculated for the newly chosen
                                    // position before its default applications are merged in.
                                    OdswiezLimityDlaStanowiska();

                                    UstawSchemat();

                                    // domyślne aplikacje
                                    string sErr = "";
                                    ArrayList ArrayPrawaLista3 = new ArrayList();
                                    // The list already in Session is reused, so picks made earlier
                                    // in the session are passed in; on first use an empty list is
                                    // passed.
                                    if (Session["WSP_PU_APLIKACJE_PRAWA"] != null) ArrayPrawaLista3 = (ArrayList)Session["WSP_PU_APLIKACJE_PRAWA"];

                                    // UstawAplikacje gets the new position id plus, by ref, the
                                    // row's application field, the list and an error string. The
                                    // list is written back to Session even when an error was
                                    // reported.
                                    ZmianaPraw.UstawAplikacje(p.ID_STANOWISKA_NEW, ref p.ID_STANOWISKA_APLIKACJI, ref ArrayPrawaLista3, ref sErr);

                                    if (sErr != "")
                                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych aplikacji dla stanowiska: " + sErr);

                                    Session["WSP_PU_APLIKACJE_PRAWA"] = ArrayPrawaLista3;
                                }

                                // ID_MPZ marks a unit pick, and NAZWA then names the unit. If both
                                // ID and ID_MPZ come in, both branches run and both new names take
                                // the same NAZWA.
                                if (Request["ID_MPZ"] != null && Session["WSP_PU_ROW"] != null && Request["ID"] != "")
                                {
                                    Class.Wspolpraca.PrzedluzenieRow p = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                                    ViewState["ID_MPZ_NEW"] = Request["ID_MPZ"];
                                    tbJednostkaNew.Text = Request["NAZWA"];

                                    p.ID_MPZ_NEW = new Guid(ViewState["ID_MPZ_NEW"].ToString());
                                    p.NEW_JEDNOSTKA = Request["NAZWA"];

                                    // domyślne aplikacje
                                    ArrayList ArrayPrawaLista = new ArrayList();
                                    if (Session["WSP_PU_MPZ_PRAWA"] != null) ArrayPrawaLista = (ArrayList)Session["WSP_PU_MPZ_PRAWA"];

                                    string sErr = "";

                                    // The unit's default rights depend on the row's active
                                    // function from ZwrocAktywnaFunkcje. As in the position case,
                                    // the Session list is passed by ref and stored back whether or
                                    // not sErr is set.
                                    ZmianaPraw.UstawJednostki(p.ID_MPZ_NEW, ref p.ID_MPZ_PRAW, ref ArrayPrawaLista,
                                        Class.Wspolpraca.PrzedluzenieRow.ZwrocAktywnaFunkcje(p), ref sErr);

                                    if (sErr != "")
                                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych jednostek: " + sErr);

                                    Session["WSP_PU_MPZ_PRAWA"] = ArrayPrawaLista;
                                }

                                btnZapisz.Text = "Zapisz";
                                // Unlike the DODAJ and EDYTUJ confirm, this text omits the note
                                // that the request will not be sent.
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                                break;
                            }
                        case "EDYTUJ":
                            {
                                btnZapisz.Text = "Zapisz";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                                Session["WSP_PU_AKCJA"] = Akcja;

                                break;
                            }
                        case "USUN":
                            {
                                // Delete reuses the save button with a new label and confirm text;
                                // the action is kept in Session for later postbacks.
                                btnZapisz.Text = "Usuń";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                                Session["WSP_PU_AKCJA"] = Akcja;
                                break;
                            }
                        case "PRZEGLADAJ":
                            {
                                // Read-only view: the save button is not rendered at all, and
                                // UstawDoPrzegladaj adjusts the rest of the form.
                                btnZapisz.Visible = false;
                                UstawDoPrzegladaj();
                                Session["WSP_PU_AKCJA"] = Akcja;
                                break;
                            }

                    }

                }

                // Dodaj umowę - dodanie nowego umowy (Akcja=DODAJ)
                if (Request["AKCJA"] == "DODAJ")
                {
                    // These calls run only for DODAJ. Every other action, ODSWIEZ and a missing
                    // AKCJA included, goes to PrzepiszZSesji instead.
                    OdswiezStare();
                    OdswiezStareAplikacje();
                    OdswiezStareJednostki();
                    UstawSchemat();

                    if (Session["WSP_PU_ROW"] != null)
                    {
                        Class.Wspolpraca.PrzedluzenieRow Prz = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                        try
                        {
                            // The stage is built from the row's contract dictionary id with the
                            // codes WPR and WOPU. A failure here is shown, but unlike a bad
                            // contract id it does not stop the load.
                            Etap WspPrzedluzenieetapOpinia = new Etap(Prz.ID_UMOWY_SLOWNIK, "WPR", "WOPU");
                            Session["WSP_PU_ETAP"] = WspPrzedluzenieetapOpinia;
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu WPR dla umowy: " + ex.Message);
                        }
                    }
                }                

                // Kopiowanie ID z otwartego okna
                else
                {
                    PrzepiszZSesji();
                }

                // These three run on every first load, whatever the action.
                OdswiezSOkresyUmow();
                OdswiezOkresy(true);
                UstawPrzyciski();

                string sErrPp = "", sOpcjaPp = "";
                // OdczytajOpcje returns false on failure and puts the message in sErrPp; the load
                // goes on with sOpcjaPp as it was left.
                if (!DataMod.Data.OdczytajOpcje("WNIOSKI_POCHODNE_PLACY", ref sErrPp, ref sOpcjaPp))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_POCHODNE_PLACY: " + sErrPp);
                }

                // The null-conditional lets a missing value simply not match, and ToUpper makes
                // 't' match as well as 'T'.
                if (sOpcjaPp?.ToUpper() == "T")
                {
                    // Kept in ViewState so the flag survives postbacks. It is only ever set to
                    // true here, never cleared.
                    ViewState["POCHODNE_PLACY_SA"] = true;
                }

                // Wnioski z pochodnymi płacymi
                if (ViewState["POCHODNE_PLACY_SA"] != null && (Boolean)ViewState["POCHODNE_PLACY_SA"])
                {
                    // The pay-derivatives section shows only when the flag is set; its dictionary
                    // is loaded before the list.
                    divPochodnePlacy.Style["display"] = "block";
                    OdswiezPochodnePlacySlownik();
                    OdswiezPochodnePlacy();
                }

                btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek?');");
                // Hidden with CSS visibility rather than Visible = false, so the button is still
                // rendered into the page.
                btnOdrzuc.Attributes.Add("style", "visibility: hidden");
                btnWydrukowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako wydrukowaną?');");
                btnPodpisana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako podpisaną?');");
                btnAnulowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako anulowaną?');");
                btnZmianaStruktury.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek o zmianę stuktury?');");
            
            } // if isnotpostsback

            // Runs on every request, postbacks included, whenever a row is in Session; DODAJ has
            // just put one there.
            if (Session["WSP_PU_ROW"] != null)
            {
                // WYDRUKI
                string sErr = "", sOpcja = "";
                // An error on this option stops Page_Load here, which also skips the document
                // templates, limits and script setup below. An error on the next option is only
                // shown.
                DataMod.Data.OdczytajOpcje("POROZUMIENIE_O_WYKORZYSTANIU_URLOPU", ref sErr, ref sOpcja);
                if (sErr != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu czy wyswietlać porozumienie o wykorzystaniu urlopu: " + sErr);
                    return;
                }

                string sUOPKopt = "";
                // sErr is shared with the call above, which left it empty if control reached this
                // point.
                if (!DataMod.Data.OdczytajOpcje("UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW", ref sErr, ref sUOPKopt))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW: " + sErr);
                }

                Class.Wspolpraca.PrzedluzenieRow Prz = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                // The contract kind is chosen in this order: FAKTURA first, then ZLECENIE or
                // DZIELO, then PRACA. A row with none of them set gets no print entries and no
                // btnDrukuj handler from this block.
                if (Prz.FAKTURA == "T")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Ten typ umowy nie jest obsługiwany przy przedłużeniu umowy.");
                }
                else if (Prz.ZLECENIE == "T" || Prz.DZIELO == "T")
                {
                    // The duties-scope printout is offered only when the row's
                    // DRUKUJ_ZAKRES_OBOW_WWW is 'T'.
                    if (Prz.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                    {
                        DodajElementMenu(tableMenuzlecenie1, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx?AKCJA=PRZEDLUZENIE',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);", "Zakres obowiazków", "ID_zakres_obowiazkow_zlecenie");
                    }

                    btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menuzlecenie');return false;");
                }
                else if (Prz.PRACA == "T")
                {
                    // Without the ZENDERIO_URL setting, each printout opens as a popup link. With it
                    // set, a button element is added instead.
                    if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                        DodajElementMenu(tableMenuPraca1, "javascript:drukuj = false;window.open('AdmZatrudnienieWydruk.aspx?AKCJA=PRZEDLUZENIE',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');void(0); ", "Umowę", "ID_umowa_o_prace");
                    else
                        DodajElementButtonMenu(tableMenuPraca1, "", "Umowę", "ID_umowa_o_prace");

                    // Porozumienie o wykorzystaniu urlopu
                    if (sOpcja == "T")
                    {
                        if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                            DodajElementMenu(tableMenuPraca1, "javascript:drukuj = false;window.open('PorozumienieOWykorzystaniuUrlopuWydruk.aspx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);", "Porozumienie o wykorzystaniu urlopu", "ID_porozumienie_praca");
                        else
                            DodajElementButtonMenu(tableMenuPraca1, "", "Porozumienie o wykorzystaniu urlopu", "ID_porozumienie_praca");
                    }

                    // Unlike the leave option, which must be exactly 'T', this one is compared
                    // case-insensitively. Example: leave option 'T', this option 't' and
                    // DRUKUJ_ZAKRES_OBOW_WWW 'T' give a PRACA row four entries, in this order:
                    // contract, leave agreement, qualifications agreement, duties scope.
                    if (sUOPKopt?.ToUpper() == "T")
                    {
                        if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                            DodajElementMenu(tableMenuPraca1, "javascript:drukuj = false;window.open('AdmZatrudnienieUOPKWydruk.aspx?AKCJA=PRZEDLUZENIE', null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0'); void(0);", "Umowę o podnoszeniu kwalifikacji", "ID_umowa_o_podnoszeniu_kwalifikacji");
                        else
                            DodajElementButtonMenu(tableMenuPraca1, "", "Umowę o podnoszeniu kwalifikacji", "ID_umowa_o_podnoszeniu_kwalifikacji");
                    }

                    // This entry always opens as a popup link, whatever ZENDERIO_URL holds.
                    if (Prz.DRUKUJ_ZAKRES_OBOW_WWW == "T")
                    {
                        DodajElementMenu(tableMenuPraca1, "javascript:drukuj = false;window.open('AdmZakresObowiazkowWydruk3.aspx?AKCJA=PRZEDLUZENIE',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=800,height=600,left=0,top=0');void(0);", "Zakres obowiazków", "ID_zakres_obowiazkow_praca");
                    }

                    btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menupraca');return false;");
                }

                // A locked request shows a notice, but nothing in this method disables editing
                // because of it.
                if (Prz.BLOKADA == "T")
                {
                    lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Wniosek zablokowany, oczekuje na zmianę struktury zatrudnienia.");
                }
            }

            // From here on the code runs on every request that passed the session check, with or
            // without a row in Session.
            WzoryDokumentowMenu();

            // The limits sections are shown or hidden again on each request, then the amount and
            // limit boxes are right-aligned.
            LimityVisible();
            tbKwota.Style["text-align"] = "right";
            tbKwotaNew.Style["text-align"] = "right";

            tbLimitTelefonNew.Style["text-align"] = "right";
            tbLimitTelefonOld.Style["text-align"] = "right";

            tbLimitTelefonModemNew.Style["text-align"] = "right";
            tbLimitTelefonModemOld.Style["text-align"] = "right";

            tbLimitKilometrowNew.Style["text-align"] = "right";
            tbLimitKilometrowOld.Style["text-align"] = "right";

            // Registers the client script for the pay-derivatives change on every request,
            // postbacks included, whether or not the section is shown.
            DodajPochodnePlacyChangedScript();

            // blokada przed wielokrotnym kliknięciem
            btnPrawa.Attributes.Add("OnClick",
                "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }
    }
}
