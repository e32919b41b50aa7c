/*
 * Prepares the details page for a cooperation-change request on every load. After a session check
 * it sets the connection string. On the first request it branches on the AKCJA parameter. That
 * branch either creates a new request row, applies a position or unit picked elsewhere to the row
 * held in Session["WSP_ROW"], or just sets the save button for edit, delete or browse. Old data is
 * then loaded from the database for a new request, or copied from the session otherwise. Salary,
 * headcount and limit checks shape the accept-button confirmation script, and an optional
 * derived-pay section is shown. Postbacks only recolour the limit fields; the show/hide, alignment
 * and script setup at the end runs on every request.
 */
using System;
using System.Web.UI.WebControls;
using System.Drawing;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using System.Collections;
using System.Configuration;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspSzczegoly : System.Web.UI.Page
    {
        #region Declarations

        /// <summary>
        /// Gets its connection string from Session["CONNECTION_STRING"] at the start of every load
        /// that passes the session check.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdStare;
        protected DsWspolpraca dsWspolpraca;
        protected System.Data.SqlClient.SqlCommand cmdZmianaWarunkowBatch;
        protected System.Data.SqlClient.SqlCommand cmdGrupyZaszeregowaniaStanowiskaKwoty;
        protected System.Web.UI.HtmlControls.HtmlGenericControl body;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl textAreaPopUp;
        protected System.Web.UI.WebControls.Button btnDaneOgolne;
        protected System.Web.UI.WebControls.Button btnPrawa;
        protected System.Web.UI.WebControls.LinkButton btnAkceptuj;
        protected System.Web.UI.WebControls.LinkButton btnDrukuj;
        protected System.Web.UI.WebControls.LinkButton btnMailDoPracownika;
        protected System.Web.UI.WebControls.LinkButton btnDrukujUZ;
        protected System.Web.UI.WebControls.LinkButton btnDrukujUOD;
        protected System.Web.UI.WebControls.LinkButton btnWydrukowana;
        protected System.Web.UI.WebControls.LinkButton btnPodpisana;
        protected System.Web.UI.WebControls.LinkButton btnAnulowana;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnZarzOdrzucPopUp;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnOdrzucPZPopUp;
        protected System.Web.UI.WebControls.LinkButton btnOdrzucPZ;
        protected System.Web.UI.WebControls.LinkButton btnOdrzucOstat;
        protected System.Web.UI.WebControls.LinkButton btnPowrot;
        protected System.Web.UI.WebControls.LinkButton btnZapisz;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblKomunikat;
        protected System.Web.UI.WebControls.Label lblAdresaciZA;
        protected System.Web.UI.WebControls.Label lblAdresaciPZ;
        protected System.Web.UI.WebControls.CheckBoxList cblZarz;
        protected System.Web.UI.WebControls.CheckBoxList cblPZ;
        protected System.Web.UI.WebControls.Label lblPracownik;
        protected System.Web.UI.WebControls.Label lblStatus;
        protected System.Web.UI.WebControls.TextBox tbJednostka;
        protected System.Web.UI.WebControls.TextBox tbJednostkaNew;
        protected System.Web.UI.WebControls.Button btnJednostka;
        protected System.Web.UI.WebControls.TextBox tbStanowisko;
        protected System.Web.UI.WebControls.TextBox tbStanowiskoNew;
        protected System.Web.UI.WebControls.Button btnStanowisko;
        protected System.Web.UI.WebControls.TextBox tbEtat;
        protected System.Web.UI.WebControls.TextBox tbEtatNew;
        protected System.Web.UI.WebControls.Button btnEtat;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divOkresy;
        protected System.Web.UI.WebControls.TextBox tbOkres;
        protected System.Web.UI.WebControls.TextBox tbOkresNew;
        protected System.Web.UI.WebControls.Button btnOkres;
        protected System.Web.UI.WebControls.TextBox tbKwota;
        protected System.Web.UI.WebControls.TextBox tbKwotaNew;
        protected System.Web.UI.WebControls.Label lblDataZmiany;
        protected System.Web.UI.WebControls.TextBox tbDataZmiany;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimityTelefon;
        protected System.Web.UI.WebControls.Label lblLimitTelefonOld;
        protected System.Web.UI.WebControls.TextBox tbLimitTelefonOld;
        protected System.Web.UI.WebControls.Label lblLimitTelefonNew;
        protected System.Web.UI.WebControls.TextBox tbLimitTelefonNew;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimityTelefonModem;
        protected System.Web.UI.WebControls.Label lblLimitTelefonModemOld;
        protected System.Web.UI.WebControls.TextBox tbLimitTelefonModemOld;
        protected System.Web.UI.WebControls.Label lblLimitTelefonModemNew;
        protected System.Web.UI.WebControls.TextBox tbLimitTelefonModemNew;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimityKilometry;
        protected System.Web.UI.WebControls.Label lblLimitKilometrowOld;
        protected System.Web.UI.WebControls.TextBox tbLimitKilometrowOld;
        protected System.Web.UI.WebControls.Label lblLimitKilometrowNew;
        protected System.Web.UI.WebControls.TextBox tbLimitKilometrowNew;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLimityInfo;
        protected System.Web.UI.WebControls.Label lblLimityInfo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divUzasadnienie;
        protected System.Web.UI.WebControls.Label lblUzasadnienie;
        protected System.Web.UI.WebControls.TextBox tbUzasadnienie;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpinia;
        protected System.Web.UI.WebControls.Label lblOpiniaAP;
        protected System.Web.UI.WebControls.TextBox tbOpinia;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaPZ;
        protected System.Web.UI.WebControls.Label lblOpiniaPZ;
        protected System.Web.UI.WebControls.TextBox tbOpiniaPZ;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divOpiniaZA;
        protected System.Web.UI.WebControls.Label lblOpiniaZA;
        protected System.Web.UI.WebControls.TextBox tbOpiniaZA;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodnePlacy;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodneLista;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lblPochdnaError;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnDodajPochodne;
        protected System.Web.UI.WebControls.GridView gvPochodnePlacy;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodnePlacySzczegoly;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPochodnePlacySlownik;
        protected System.Web.UI.WebControls.DropDownList ddlPochodnePlacy;
        protected System.Web.UI.WebControls.TextBox tbPochodneWartosc;
        protected System.Web.UI.WebControls.LinkButton btnDodajPochodneSzczegoly;
        protected System.Web.UI.WebControls.LinkButton btnAnulujPochodneSzczegoly;
        protected System.Web.UI.HtmlControls.HtmlTable tableMenuPraca1;
        protected System.Web.UI.HtmlControls.HtmlTableCell menuPracaZakres1;
        protected System.Web.UI.WebControls.LinkButton btnAneksUOP;
        protected System.Web.UI.HtmlControls.HtmlTableCell menuPracaZakres2;
        protected System.Web.UI.WebControls.TextBox tbOpiniaOdrzuc;
        protected System.Web.UI.WebControls.Button btnOpiniaPZOdrzucZapisz;
        protected System.Web.UI.WebControls.Button btnOpiniaOdrzucZapisz;
        protected System.Web.UI.WebControls.Button btnOpiniaOdrzucAnuluj;
        protected System.Web.UI.WebControls.Button btnCzyPrawaTak;
        protected System.Web.UI.WebControls.Button btnCzyPrawaNie;

        #endregion

        #region Page_Load

        /// <summary>
        /// Runs on every request; nearly all setup happens only when IsPostBack is false, and the
        /// rest of the page state is left to ViewState and the session keys WSP_ROW, WSP_AKCJA,
        /// WSP_APLIKACJE_PRAWA, WSP_MPZ_PRAWA and WSP_ETAP.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If the session check fails the method returns at once, so no control, script or
            // session value below is set for that request.
            if (Class.Wspolne.SprawdzSesje(this, this.ViewState))
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                return;
            }

            // HttpRequest's indexer searches query string, form, cookies and server variables, and
            // returns null when AKCJA is absent; null passes the non-empty test below but matches
            // no case, so the switch does nothing.
            string sAkcja = Request["AKCJA"];

            if (!this.IsPostBack)
            {
                // On first display the general-data tab is drawn as selected and the rights tab as
                // unselected.
                this.btnPrawa.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
                this.btnDaneOgolne.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");

                if (sAkcja != "")
                {
                    switch (sAkcja)
                    {
                        case "ODSWIEZ":

                            // Handles a return from a position picker: ID and a WSP_ROW already in
                            // session are required, otherwise the row is left unchanged.
                            if (Request["ID"] != null && Session["WSP_ROW"] != null && Request["ID"] != "")
                            {
                                WspolpracaRow r = (WspolpracaRow)Session["WSP_ROW"];
                                this.ViewState["ID_STANOWISKA_NEW"] = Request["ID"];
                                this.tbStanowiskoNew.Text = Request["NAZWA"];
                                // The Guid constructor throws if ID is not a valid GUID, and
                                // nothing here catches it.
                                r.ID_STANOWISKA_NEW = new System.Guid(this.ViewState["ID_STANOWISKA_NEW"].ToString());
                                r.NEW_STANOWISKO = Request["NAZWA"];
                                // Limits are reloaded for the newly chosen position before the
                                // schema and the default applications are recomputed from it.
                                this.OdswiezLimityDlaStanowiska();
                                UstawSchemat();

                                string sB = "";
                                System.Collections.ArrayList arAplikacje = new System.Collections.ArrayList();

                                if (Session["WSP_APLIKACJE_PRAWA"] != null)
                                {
                                    arAplikacje = (System.Collections.ArrayList)Session["WSP_APLIKACJE_PRAWA"];
                                }
                                // UstawAplikacje may change the row's application field and the
                                // list through ref; a non-empty sB reports an error, yet the list
                                // is still written back to the session below.
                                Class.ZmianaPraw.UstawAplikacje(r.ID_STANOWISKA_NEW, ref r.ID_STANOWISKA_APLIKACJI, ref arAplikacje, ref sB);
                                if (sB != "")
                                {
                                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych aplikacji dla stanowiska: " + sB);
                                }
                                // Stored again so later requests and the rights tab see the
                                // applications derived from the new position.
                                Session["WSP_APLIKACJE_PRAWA"] = arAplikacje;
                            }

                            //jednostki
                            if (Request["ID_MPZ"] != null && Session["WSP_ROW"] != null && Request["ID"] != "")
                            {
                                WspolpracaRow r = (WspolpracaRow)Session["WSP_ROW"];
                                this.ViewState["ID_MPZ_NEW"] = Request["ID_MPZ"];
                                this.tbJednostkaNew.Text = Request["NAZWA"];
                                r.ID_MPZ_NEW = new System.Guid(this.ViewState["ID_MPZ_NEW"].ToString());
                                r.NEW_JEDNOSTKA = Request["NAZWA"];

                                System.Collections.ArrayList arJednostki = new System.Collections.ArrayList();

                                if (Session["WSP_MPZ_PRAWA"] != null)
                                {
                                    arJednostki = (System.Collections.ArrayList)Session["WSP_MPZ_PRAWA"];
                                }

                                string sX = "";

                                // Besides the new unit id, the row's active function is passed, so
                                // the default unit rights depend on both; errors come back through
                                // sX.
                                Class.ZmianaPraw.UstawJednostki(r.ID_MPZ_NEW, ref r.ID_MPZ_PRAW, ref arJednostki, WspolpracaRow.ZwrocAktywnaFunkcje(r), ref sX);
                                if (sX != "")
                                {
                                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych jednostek: " + sX);
                                }
                                // The unit list is kept in the session for later requests, even
                                // when sX reported an error.
                                Session["WSP_MPZ_PRAWA"] = arJednostki;
                            }
                            btnZapisz.Text = "Zapisz";
                            // The confirmation is added as a client OnClick, so cancelling the
                            // dialog stops the postback.
                            this.btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            break;

                        case "DODAJ":

                            // A missing or malformed ID_UMOWY makes the Guid constructor throw,
                            // and both cases are caught. The error is shown and Page_Load returns,
                            // which skips every later step, including the button scripts at the
                            // end.
                            System.Guid nNew;
                            try
                            {
                                nNew = new System.Guid(Request["ID_UMOWY"]);
                            }
                            catch (System.Exception err)
                            {
                                lblError.Text = Class.Wspolne.FormatJQueryError("Błędne id_umowy: " + err.Message);
                                return;
                            }

                            // A fresh change id is made on each first load of DODAJ and kept in
                            // ViewState, so postbacks of the same page keep the same id.
                            this.ViewState["ID_ZMIANY"] = System.Guid.NewGuid();
                            this.ViewState["ID_UMOWY"] = nNew;

                            WspolpracaRow row = new WspolpracaRow();

                            row.ID_ZMIANY = (System.Guid)this.ViewState["ID_ZMIANY"];
                            row.ID_UMOWY = (System.Guid)this.ViewState["ID_UMOWY"];

                            // Surname and first name are copied only when supplied; otherwise the
                            // row keeps whatever WspolpracaRow holds by default.
                            if (Request["NAZWISKO"] != null)
                            {
                                row.NAZWISKO = Request["NAZWISKO"];
                            }
                            if (Request["IMIE"] != null)
                            {
                                row.IMIE = Request["IMIE"];
                            }

                            // A new request always starts with status code WPR.
                            row.STATUS_KOD = "WPR";
                            row.STATUS = "Wprowadzanie";

                            // HtmlEncode makes the name render as literal text rather than markup.
                            this.lblPracownik.Text = Server.HtmlEncode(row.NAZWISKO.Trim() + " " + row.IMIE.Trim());
                            this.lblStatus.Text = row.STATUS;

                            Session["WSP_ROW"] = row;

                            this.btnZapisz.Text = "Zapisz";
                            this.btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            // The action is remembered in the session; the later checks read it
                            // from there rather than from the request.
                            Session["WSP_AKCJA"] = sAkcja;
                            // Clearing this flag makes a new request start with no earlier answer
                            // about unit rights.
                            Session["WSP_MPZ_PRAWA_PYTANO"] = null;

                            break;

                        case "EDYTUJ":

                            btnZapisz.Text = "Zapisz";
                            this.btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["WSP_AKCJA"] = sAkcja;

                            break;

                        case "USUN":

                            btnZapisz.Text = "Usuń";
                            this.btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            Session["WSP_AKCJA"] = sAkcja;

                            // Delete shows the request read-only, with the save button relabelled
                            // and confirming deletion.
                            this.UstawDoPrzegladaj();
                            break;

                        case "PRZEGLADAJ":

                            btnZapisz.Visible = false;
                            this.UstawDoPrzegladaj();
                            // Browse stores PRZEGLADAJ_PRAWA instead of the raw action; the checks
                            // below exclude both values.
                            Session["WSP_AKCJA"] = "PRZEGLADAJ_PRAWA";
                            break;
                    }
                }

                // Only DODAJ loads the old data, applications and units from the database. Every
                // other action, ODSWIEZ included, copies from the session, so WSP_ROW must already
                // be there from an earlier request.
                if (Request["AKCJA"] == "DODAJ")
                {
                    OdswiezStare();
                    OdswiezStareAplikacje();
                    OdswiezStareJednostki();
                    this.UstawSchemat();
                    if (Session["WSP_ROW"] != null)
                    {
                        WspolpracaRow rWsp = (WspolpracaRow)Session["WSP_ROW"];
                        try
                        {
                            // The stage is built from the row's contract dictionary id and two
                            // status codes. If that fails, only an error is shown and the page
                            // carries on without WSP_ETAP being set.
                            Etap etap = new Etap(rWsp.ID_UMOWY_SLOWNIK, "WPR", "WOZW");
                            Session["WSP_ETAP"] = etap;
                        }
                        catch (System.Exception err)
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu etapu WPR dla umowy: " + err.Message);
                        }
                    }
                }
                else
                {
                    PrzepiszZSesji();
                }

                // All flags start as true, meaning within bounds. They change only when the checks
                // below run, so for browse and delete the accept button gets a single plain
                // confirm.
                bool bWarunki = true;
                bool bLiczbaEtatow = true;
                string sWarunki = "";

                bool bTele = true;
                bool bTeleModem = true;
                bool bKm = true;

                string sQuestion = "";

                lblKomunikat.Text = "";
                if (Session["WSP_AKCJA"] != null
                    && Session["WSP_AKCJA"].ToString() != "PRZEGLADAJ"
                    && Session["WSP_AKCJA"].ToString() != "PRZEGLADAJ_PRAWA"
                    && Session["WSP_AKCJA"].ToString() != "USUN")
                {
                    // The message is built only when the check itself reports success. Example:
                    // both flags false gives "Wynagrodzenie oraz liczba zatrudnionych przekracza
                    // strukturę." in lblKomunikat.
                    if (WarunkiZatrudnienia(ref bWarunki, ref bLiczbaEtatow))
                    {
                        if (!bWarunki && !bLiczbaEtatow)
                        {
                            sWarunki += "Wynagrodzenie oraz liczba zatrudnionych";
                        }
                        else if (!bWarunki)
                        {
                            sWarunki = "Wynagrodzenie";
                        }
                        else if (!bLiczbaEtatow)
                        {
                            sWarunki = "Liczba zatrudnionych";
                        }
                        // Shared suffix for all three cases; it also keeps sWarunki complete for
                        // the second confirm in the accept script.
                        if (!bWarunki || !bLiczbaEtatow)
                        {
                            sWarunki += " przekracza strukturę";
                            lblKomunikat.Text = Class.Wspolne.FormatJQueryKomunikat(sWarunki + ".");
                        }
                    }

                    // Each limit field is coloured red when its flag is false and black otherwise,
                    // and any breach adds the text used in the accept confirmation.
                    if (LimityWidelki(ref bTele, ref bTeleModem, ref bKm))
                    {
                        if (!bTele)
                        {
                            tbLimitTelefonNew.ForeColor = Color.Red;
                        }
                        else
                        {
                            tbLimitTelefonNew.ForeColor = Color.Black;
                        }

                        if (!bTeleModem)
                        {
                            tbLimitTelefonModemNew.ForeColor = Color.Red;
                        }
                        else
                        {
                            tbLimitTelefonModemNew.ForeColor = Color.Black;
                        }

                        if (!bKm)
                        {
                            tbLimitKilometrowNew.ForeColor = Color.Red;
                        }
                        else
                        {
                            tbLimitKilometrowNew.ForeColor = Color.Black;
                        }

                        if (!bTele || !bTeleModem || !bKm)
                        {
                            sQuestion += "Przekroczone limity";
                        }
                    }
                }

                // Builds a chain of JavaScript confirms joined by &&, so every dialog must be
                // accepted. Example: salary over structure and a limit exceeded gives
                // confirm('Zaakceptować wniosek?') && confirm('Wynagrodzenie przekracza strukturę,
                // zaakceptować wniosek?') && confirm('Przekroczone limity, zaakceptować
                // wniosek?').
                string sAkceptuj = "confirm('Zaakceptować wniosek?')";
                if (!bWarunki || !bLiczbaEtatow)
                {
                    sAkceptuj = sAkceptuj + " && confirm('" + sWarunki + ", zaakceptować wniosek?')";
                }
                if (!bTele || !bTeleModem || !bKm)
                {
                    sAkceptuj = sAkceptuj + " && confirm('" + sQuestion + ", zaakceptować wniosek?')";
                }

                this.btnAkceptuj.Attributes.Add("OnClick", "javascript: return (" + sAkceptuj + ");");
                // The two reject buttons are hidden with CSS visibility instead of Visible=false,
                // so they are still rendered in the page.
                this.btnOdrzucOstat.Attributes.Add("style", "visibility: hidden");
                this.btnOdrzucPZ.Attributes.Add("style", "visibility: hidden");

                this.btnWydrukowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako wydrukowaną?');");
                this.btnPodpisana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako podpisaną?');");
                this.btnAnulowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako anulowaną? Aneks zostanie usunięty!');");
                btnUsun.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                // Only asks for confirmation; sending the mail is handled elsewhere.
                btnMailDoPracownika.Attributes.Add("OnClick", "javascript: return confirm('Wciągu 15 minut do pracownika zostanie wysłany mail informujący o zmianie miejsca wykonywania pracy. Kontynuować?');");

                if (Session["WSP_ROW"] != null)
                {
                    WspolpracaRow row = new WspolpracaRow();
                    row = (WspolpracaRow)Session["WSP_ROW"];
                    // The print menu and annex printout apply only to rows marked "T". The annex
                    // window opens directly only when ZENDERIO_URL is not configured.
                    if (row.PRACA.ToUpper() == "T")
                    {
                        btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menuPracaZakres', 'btnDrukuj');return false;");
                        if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                        {
                            btnAneksUOP.Attributes.Add("OnClick", "window.open('AdmWspAneksUOPWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');void(0);");
                        }
                    }
                    // A contract-date change stored on the row is flagged by giving the
                    // change-date box a magenta border.
                    if (row.DATA_ZMIANY_DATY_Z_UMOWY > DateTime.MinValue)
                    {
                        this.tbDataZmiany.BorderColor = System.Drawing.Color.Magenta;
                    }
                }
                // Called after the confirmation scripts above have been attached.
                UstawPrzyciski();

                string sError = "";
                string sParWartosc = "";
                // A failed read shows an error but leaves sParWartosc empty, so the derived-pay
                // section stays hidden.
                if (!DataMod.Data.OdczytajOpcje("WNIOSKI_POCHODNE_PLACY", ref sError, ref sParWartosc))
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_POCHODNE_PLACY: " + sError);
                }
                if (sParWartosc != null && sParWartosc.ToUpper() == "T")
                {
                    // Set only on the first load and only to true. Postbacks rely on ViewState,
                    // and a missing value is read as off.
                    this.ViewState["POCHODNE_PLACY_SA"] = true;
                }

                if (this.ViewState["POCHODNE_PLACY_SA"] != null && (bool)this.ViewState["POCHODNE_PLACY_SA"])
                {
                    // When enabled, the section is made visible and both the dictionary and the
                    // request's current entries are loaded.
                    this.divPochodnePlacy.Style["display"] = "block";
                    this.OdswiezPochodnePlacySlownik();
                    this.OdswiezPochodnePlacy();
                }
            }
            else
            {
                // On postback only the limit colours are refreshed; the first-load setup above is
                // not repeated.
                KolorujLimity();
            }

            // The steps from here run on both first loads and postbacks.
            WzoryDokumentowMenu();
            LimityVisible();

            // The period section is shown unless the row's old period id equals this fixed GUID,
            // compared upper-case. It is also hidden when no row is in the session.
            if (Session["WSP_ROW"] != null && ((WspolpracaRow)Session["WSP_ROW"]).ID_OKRESU_UMOWY_OLD.ToString().ToUpper() != "3B365466-5750-45D4-A307-00EBABB85F40")
            {
                this.divOkresy.Style["display"] = "block"; //okres
            }
            else
            {
                this.divOkresy.Style["display"] = "none";
            }

            // Amount and limit boxes are right-aligned on every request.
            tbKwota.Style["text-align"] = "right";
            tbKwotaNew.Style["text-align"] = "right";
            tbLimitTelefonNew.Style["text-align"] = "right";
            tbLimitTelefonOld.Style["text-align"] = "right";
            tbLimitTelefonModemNew.Style["text-align"] = "right";
            tbLimitTelefonModemOld.Style["text-align"] = "right";
            tbLimitKilometrowNew.Style["text-align"] = "right";
            tbLimitKilometrowOld.Style["text-align"] = "right";

            // Attaches the client script for the derived-pay inputs on every request, including
            // postbacks.
            this.DodajPochodnePlacyChangedScript();

            // Both tab buttons show the jQuery blockUI "please wait" overlay when clicked,
            // covering the page until the postback's response replaces it.
            btnPrawa.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnDaneOgolne.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        #endregion
    }
}
