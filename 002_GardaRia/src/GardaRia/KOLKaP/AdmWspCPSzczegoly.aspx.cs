/*
 * Drives the details page for a request to change the terms of a CP cooperation agreement, keeping
 * the working WspolpracaCPRow in Session["WSP_CP_ROW"] across requests. On first load the AKCJA
 * request value decides whether a new row is created, an existing request is opened for editing,
 * deletion or viewing, or a chosen position or unit is written into the row. Page_Load always
 * checks the session and sets the connection string first. On first load it then binds the section
 * list through OdswiezWybrane before loading old values or copying from session, while postbacks
 * only recolour the limits. Section checkboxes drive the amount, position and unit panels through
 * session keys such as WSP_CP_KW, which OdswiezWybrane writes and UstawKwotaInneVisible reads on
 * every request. LimityVisible then shows each limit panel only when the current position's limit
 * row sets a bound for it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using WspolpracaCPRow = GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Szczegóły wniosków o zmianę warunków współpracy CP
	/// </summary>
	public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Typed data set whose AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST table OdswiezWybrane
        /// fills from the stored procedure and then filters by section id for each dlSekcje item.
        /// </summary>
        protected DsWspolpracaCP dsWspolpracaCP;
        protected DsWspolpraca dsWspolpraca;
        /// <summary>
        /// Gets its connection string from Session in Page_Load on every request, before
        /// OdswiezWybrane or LimityVisible run their commands on it.
        /// </summary>
        protected SqlConnection conn;
        protected HtmlGenericControl body;
        protected HtmlForm Form1;
        protected HtmlGenericControl textAreaPopUp;
        protected Button btnDaneOgolne;
        protected Button btnPrawa;
        protected LinkButton btnAkceptuj;
        protected LinkButton btnZmianaStruktury;
        protected LinkButton btnDrukuj;
        protected LinkButton btnMailDoPracownika;
        protected LinkButton btnWydrukowana;
        protected LinkButton btnPodpisana;
        protected LinkButton btnAnulowana;
        protected LinkButton btnWarunkiUmowy;
        protected HtmlAnchor btnZarzOdrzucPopUp;
        protected HtmlAnchor btnPZOdrzucPopUp;
        protected LinkButton btnOdrzucPZZA;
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
        /// <summary>
        /// Section list; in each item the control at index 1 is expected to be the section
        /// checkbox, and the data keys are section ids compared in upper case with session values.
        /// </summary>
        protected DataList dlSekcje;
        protected HtmlGenericControl divJednostka;
        protected Label lblJednostka;
        protected TextBox tbJednostka;
        protected Label lblJednostkaNew;
        protected TextBox tbJednostkaNew;
        protected Button btnJednostka;
        protected HtmlGenericControl divStanowisko;
        protected Label lblStanowisko;
        protected TextBox tbStanowisko;
        protected Label lblstanowiskoNew;
        protected TextBox tbStanowiskoNew;
        protected Button btnStanowisko;
        /// <summary>
        /// Amount panel; the client script built in OdswiezWybrane switches it on click, and
        /// UstawKwotaInneVisible sets it on the server from the checkbox of the section stored in
        /// WSP_CP_KW.
        /// </summary>
        protected HtmlGenericControl divKwota;
        protected Label lblKwotaOld;
        protected TextBox tbKwotaOld;
        protected Label lblKwotaNew;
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
        protected Label lblDataZmiany;
        protected TextBox tbDataZmiany;
        protected HtmlGenericControl divUzasadnienie;
        protected Label lblUzasadnienie;
        protected TextBox tbUzasadnienie;
        protected HtmlGenericControl divOpiniaPrawnika;
        protected Label lblOpiniaPrawnika;
        protected TextBox tbOpiniaPrawnika;
        protected HtmlGenericControl divOpiniaPZ;
        protected Label lblOpiniaPZ;
        protected TextBox tbOpiniaPZ;
        protected HtmlGenericControl divOpniaZarzadu;
        protected Label lblOpniaZarzadu;
        protected TextBox tbOpiniaZarzadu;
        protected HtmlGenericControl divOpiniaAP;
        protected Label lblOpiniaAP;
        protected TextBox tbOpiniaAP;
        protected HtmlTable tableMenu1;
        protected HtmlTableCell menu1;
        protected Button btnCzyPrawaTak;
        protected Button btnCzyPrawaNie;

        #region Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // When the session check fails the page stops here, before the connection string is
            // set, so none of the steps below run.
            if (!Wspolne.SprawdzSesje(this, ViewState)) { return; }
            // The connection string key must be in session, because calling ToString on a missing
            // value throws.
            conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            // Request returns null when AKCJA is absent; null passes the empty-string test below
            // but matches no case, so the switch does nothing and the page goes on to
            // OdswiezWybrane.
            String akcja = Request["AKCJA"];

            if (!IsPostBack)
            {
                // On first load the general-data tab is drawn as selected and the rights tab as
                // unselected.
                btnPrawa.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
                btnDaneOgolne.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");

                lblKomunikat.Text = "";

                if (akcja != "")
                {
                    switch (akcja)
                    {
                        case "DODAJ":
                            // Starts as Guid.Empty; a missing or malformed ID_UMOWY makes the Guid
                            // constructor throw, and the catch shows the error and leaves
                            // Page_Load at once, skipping everything below, including the document
                            // menu and the limit panels.
                            Guid idUmowy = new Guid();
                            try
                            {
                                idUmowy = new Guid(Request["ID_UMOWY"]);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błędne id_umowy: " + ex.Message);
                                return;
                            }
                            // A new change id is generated here. Keeping it and the agreement id
                            // in ViewState carries them across postbacks of this page, while the
                            // full row goes to session for the other methods.
                            ViewState["ID_ZMIANY"] = Guid.NewGuid();
                            ViewState["ID_UMOWY"] = idUmowy;
                            WspolpracaCPRow wCPNowy = new WspolpracaCPRow();
                            wCPNowy.ID_ZMIANY = (Guid)ViewState["ID_ZMIANY"];
                            wCPNowy.ID_UMOWY = (Guid)ViewState["ID_UMOWY"];
                            // New requests start unblocked with status code WPR, the same code
                            // later passed to Etap.
                            wCPNowy.BLOKADA = "N";
                            wCPNowy.STATUS_KOD = "WPR";
                            wCPNowy.STATUS = "Wprowadzanie";
                            if (Request["NAZWISKO"] != null)
                            {
                                wCPNowy.NAZWISKO = Request["NAZWISKO"];
                            }
                            if (Request["IMIE"] != null)
                            {
                                wCPNowy.IMIE = Request["IMIE"];
                            }
                            // Surname and first name come from the request, so they are
                            // HTML-encoded before going into the label.
                            lblPracownik.Text = HttpUtility.HtmlEncode(wCPNowy.NAZWISKO.Trim() + " " + wCPNowy.IMIE.Trim());
                            lblStatus.Text = wCPNowy.STATUS;
                            // Every later step, on this and the following requests, reads the
                            // working row from this key.
                            Session["WSP_CP_ROW"] = wCPNowy;
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["WSP_CP_AKCJA"] = akcja;
                            // Clears WSP_CP_MPZ_PRAWA_PYTANO so that a value left by an earlier
                            // request in the same session is not carried into the new one.
                            Session["WSP_CP_MPZ_PRAWA_PYTANO"] = null;
                            break;
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["WSP_CP_AKCJA"] = akcja;
                            break;
                        // Reached with a chosen position id in ID or a unit id in ID_MPZ, plus its
                        // name in NAZWA. Each branch edits the row already in session and is
                        // skipped if that row is missing. Unlike the other cases, this one leaves
                        // WSP_CP_AKCJA as it was.
                        case "ODSWIEZ":
                            if (Request["ID"] != null && Session["WSP_CP_ROW"] != null && Request["ID"] != "")
                            {
                                WspolpracaCPRow wCPStanowisko = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                                ViewState["ID_STANOWISKA_NEW"] = Request["ID"];
                                tbStanowiskoNew.Text = Request["NAZWA"];
                                // The id is kept in ViewState as a string and parsed back to a
                                // Guid for the row.
                                wCPStanowisko.ID_STANOWISKA_NEW = new Guid(ViewState["ID_STANOWISKA_NEW"].ToString());
                                wCPStanowisko.STANOWISKO_NEW = Request["NAZWA"];
                                // UstawSchemat runs after the new position is on the row, so it
                                // works with the new value.
                                UstawSchemat();

                                string bladAplikacji = "";
                                ArrayList aplikacje = new ArrayList();
                                // The application list kept in session is passed in by ref and
                                // stored back afterwards, so its contents carry over between
                                // refreshes. An error comes back through bladAplikacji rather than
                                // as an exception.
                                if (Session["WSP_CP_APLIKACJE_PRAWA"] != null)
                                {
                                    aplikacje = (ArrayList)Session["WSP_CP_APLIKACJE_PRAWA"];
                                }
                                ZmianaPraw.UstawAplikacje(wCPStanowisko.ID_STANOWISKA_NEW, ref wCPStanowisko.ID_STANOWISKA_APLIKACJI, ref aplikacje, ref bladAplikacji);
                                if (bladAplikacji != "")
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych aplikacji dla stanowiska: " + bladAplikacji);
                                }
                                // The list is written back even when an error was reported above.
                                Session["WSP_CP_APLIKACJE_PRAWA"] = aplikacje;
                            }
                            if (Request["ID_MPZ"] != null && Session["WSP_CP_ROW"] != null && Request["ID_MPZ"] != "")
                            {
                                WspolpracaCPRow wCPJednostka = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                                ViewState["ID_MPZ_NEW"] = Request["ID_MPZ"];
                                // Both branches take the name from the same NAZWA value, so when
                                // ID and ID_MPZ arrive together, both new-value boxes show that
                                // one name.
                                tbJednostkaNew.Text = Request["NAZWA"];
                                wCPJednostka.ID_MPZ_NEW = new Guid(ViewState["ID_MPZ_NEW"].ToString());
                                wCPJednostka.MPZ_NEW = Request["NAZWA"];

                                ArrayList jednostki = new ArrayList();
                                if (Session["WSP_CP_MPZ_PRAWA"] != null)
                                {
                                    jednostki = (ArrayList)Session["WSP_CP_MPZ_PRAWA"];
                                }
                                string bladJednostek = "";
                                // Follows the same pattern as the applications: the session unit
                                // list goes in by ref, is returned and stored back. The row's
                                // active function, from ZwrocAktywnaFunkcje, is passed along.
                                ZmianaPraw.UstawJednostki(wCPJednostka.ID_MPZ_NEW, ref wCPJednostka.ID_MPZ_PRAW, ref jednostki, WspolpracaCPRow.ZwrocAktywnaFunkcje(wCPJednostka), ref bladJednostek);
                                if (bladJednostek != "")
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu domyślnych jednostek: " + bladJednostek);
                                }
                                Session["WSP_CP_MPZ_PRAWA"] = jednostki;
                            }
                            btnZapisz.Text = "Zapisz";
                            // This confirm text leaves out the note about the request not being
                            // sent, which DODAJ and EDYTUJ add.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            break;
                        case "USUN":
                            // Deletion reuses btnZapisz, relabelled and with its own confirm, on
                            // the read-only view set up by UstawDoPrzegladaj.
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            Session["WSP_CP_AKCJA"] = akcja;
                            UstawDoPrzegladaj();
                            break;
                        case "PRZEGLADAJ":
                            // Browsing hides the save button entirely and sets up the view through
                            // UstawDoPrzegladaj.
                            btnZapisz.Visible = false;
                            Session["WSP_CP_AKCJA"] = akcja;
                            UstawDoPrzegladaj();
                            break;
                    }
                }

                // Runs on every first load, whatever the action, so the section list is bound
                // before the old values or the session copy are shown.
                OdswiezWybrane();
                // Only a new request loads the current agreement values, applications and units
                // and builds the schema. Every other action, including none, copies the stored row
                // back into the controls through PrzepiszZSesji.
                if (Request["AKCJA"] == "DODAJ")
                {
                    OdswiezStare();
                    OdswiezStareAplikacje();
                    OdswiezStareJednostki();
                    UstawSchemat();

                    if (Session["WSP_CP_ROW"] != null)
                    {
                        WspolpracaCPRow wCP = (WspolpracaCPRow)Session["WSP_CP_ROW"];

                        try
                        {
                            // A failure here only shows the error: unlike the bad agreement id
                            // above, the page keeps loading and WSP_CP_ETAP is left unchanged.
                            Etap etap = new Etap(wCP.ID_UMOWY_SLOWNIK, "WPR", "WOZWCP");
                            Session["WSP_CP_ETAP"] = etap;
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu WPR dla umowy: " + ex.Message);
                        }
                    }
                }
                else
                {
                    PrzepiszZSesji();
                }

                if (Session["WSP_CP_ROW"] != null)
                {
                    // BLOKADA "T" shows the blocked notice. Otherwise the notice is removed only
                    // if the label holds exactly that text, so any other message, such as the
                    // missing-template one from OdswiezWybrane, stays.
                    if (((WspolpracaCPRow)Session["WSP_CP_ROW"]).BLOKADA == "T")
                    {
                        lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Wniosek zablokowany, oczekuje na zmianę struktury zatrudnienia.");
                    }
                    else if (lblKomunikat.Text == Wspolne.FormatJQueryKomunikat("Wniosek zablokowany, oczekuje na zmianę struktury zatrudnienia."))
                    {
                        lblKomunikat.Text = "";
                    }
                }

                //Tudziez buttony
                btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek?');");
                btnOdrzucPZZA.Attributes.Add("OnClick", "javascript: return confirm('Odrzucić wniosek?');");
                btnUsun.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");

                btnWydrukowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako wydrukowaną?');");
                btnPodpisana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako podpisaną?');");
                btnAnulowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć umowę (wniosek) jako anulowaną? Aneks zostanie usunięty!');");
                btnZmianaStruktury.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek o zmianę stuktury?');");
                // Each confirm returns the user's answer, so cancelling stops the postback of that
                // link button.
                btnMailDoPracownika.Attributes.Add("OnClick", "javascript: return confirm('Wciągu 15 minut do współpracownika zostanie wysłany mail informujący o zmianie miejsca świadczenia usług. Kontynuować?');");

                // Runs after the confirms are attached, and only on first load.
                UstawPrzyciski();
            }
            else
            {
                // Postbacks skip the load logic above; only limit colouring runs before the shared
                // steps below.
                KolorujLimity();
            }

            //Wydruki dokonuje sie tak samo niezaleznie od statusu wniosku/umowy
            WzoryDokumentowMenu();

            // These run on every request after the action handling, so panel visibility always
            // follows the current checkboxes and position.
            UstawKwotaInneVisible();
            LimityVisible();

            //Sprawa wyrownania do prawej wartosci pol numerycznych (przedtem w klasie Te Wspolprace numeryki byly pod strona lewej)
            tbKwotaNew.Style["text-align"] = "right";
            tbKwotaOld.Style["text-align"] = "right";

            tbLimitTelefonNew.Style["text-align"] = "right";
            tbLimitTelefonOld.Style["text-align"] = "right";

            tbLimitTelefonModemNew.Style["text-align"] = "right";
            tbLimitTelefonModemOld.Style["text-align"] = "right";

            tbLimitKilometrowNew.Style["text-align"] = "right";
            tbLimitKilometrowOld.Style["text-align"] = "right";


            //blokowanie strony podczas nacisniecia buttonow z zakladki i wszedzie tam gdzie moze to dlugo trwa
            btnPrawa.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            // $.blockUI covers the page with a wait message when a tab button is pressed. The
            // script returns nothing, so the postback still goes ahead underneath.
            btnDaneOgolne.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }


        #endregion Load

        /// <summary>
        /// Loads the sections chosen for this change and agreement, binds dlSekcje and restores
        /// checkbox states from session. It also records in session which sections carry the
        /// amount, position, unit and limit fields. Without a row in session the query is skipped,
        /// but the reset, binding and loop still run.
        /// </summary>
        private void OdswiezWybrane()
        {
            if (Session["WSP_CP_ROW"] != null)
            {
                WspolpracaCPRow wCP = (WspolpracaCPRow)Session["WSP_CP_ROW"];

                SqlCommand cmdO = new SqlCommand();
                cmdO.Connection = conn;
                cmdO.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST]";
                cmdO.CommandType = CommandType.StoredProcedure;
                cmdO.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                cmdO.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
                cmdO.Parameters["@P_ID_ZMIANY"].Value = wCP.ID_ZMIANY;
                cmdO.Parameters["@P_ID_UMOWY"].Value = wCP.ID_UMOWY;

                string error = "";

                // On a query error the method returns before the session keys are cleared and
                // before the list is bound.
                if (!Data.GetTable(cmdO, dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST, ref error))
                {
                    lblError.Text = Wspolne.FormatJQueryError(error);
                    return;
                }
                // An empty result is not an error: the list still binds and the user gets a notice
                // to check the position and the annex template.
                if (dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST.Rows.Count <= 0)
                {
                    lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Nie odnaleziono wzoru aneksu, sprawdź czy umowa ma przypisane stanowisko oraz czy jest przypisany wzór aneksu.");
                }
            }

            // Clears these keys so that, for example, WSP_CP_KW and WSP_CP_JEDNOSTKA hold a value
            // afterwards only if a section in the current result flags them.
            Session["WSP_CP_KW"] = null;
            Session["WSP_CP_LTEL"] = null;
            Session["WSP_CP_LTEMMOD"] = null;
            Session["WSP_CP_LKM"] = null;
            Session["WSP_CP_STNOWISKO"] = null;
            Session["WSP_CP_JEDNOSTKA"] = null;

            // Binding recreates the items, so checkbox states and click scripts can only be
            // applied after this line.
            dlSekcje.DataBind();

            for (int i = 0; i < dlSekcje.Items.Count; i++)
            {
                // Sekcje  
                if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null)
                {
                    ArrayList sekcje = new ArrayList();
                    // Checkbox states are changed only when WSP_CP_SEKCJE exists. Each key is
                    // upper-cased before Contains, so the stored list must hold upper-case ids;
                    // for example, a key a1b2 matches a stored A1B2.
                    if (Session["WSP_CP_SEKCJE"] != null)
                    {
                        sekcje = (ArrayList)Session["WSP_CP_SEKCJE"];

                        if (sekcje.Contains(dlSekcje.DataKeys[i].ToString().ToUpper()))
                        {
                            if (dlSekcje.Items[i].Controls != null &&
                                dlSekcje.Items[i].Controls[1] != null &&
                                dlSekcje.Items[i].Controls[1] is CheckBox)
                            {
                                //dlSekcje.Items[i].Controls[1] -  to jest w webform checkboxem o nazwie np ctl0$Contents$dlSekcje$ctl01$cbSekcja"
                                ((CheckBox)dlSekcje.Items[i].Controls[1]).Checked = true;
                            }
                        }
                        else
                        {
                            if (dlSekcje.Items[i].Controls != null &&
                                dlSekcje.Items[i].Controls[1] != null &&
                                dlSekcje.Items[i].Controls[1] is CheckBox)
                            {
                                ((CheckBox)dlSekcje.Items[i].Controls[1]).Checked = false;
                            }
                        }
                    }

                    // The upper-cased key is matched against ID_SEKCJI; of the rows returned for
                    // that section, only the first is read.
                    DataRow[] sekcjaRow = dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST.Select("ID_SEKCJI='" + dlSekcje.DataKeys[i].ToString().ToUpper() + "'");
                    if (sekcjaRow != null && sekcjaRow.Length > 0)
                    {
                        bool pokazKwote = false;
                        bool pokazStanowisko = false;
                        bool pokazJednostka = false;

                        // Flag columns hold "T" for yes. If several sections carry the same flag,
                        // the last one in the list wins: sections 2 and 5 both with KWOTA "T"
                        // leave section 5's key in WSP_CP_KW.
                        if (sekcjaRow[0]["KWOTA"].ToString() == "T")
                        {
                            Session["WSP_CP_KW"] = dlSekcje.DataKeys[i];
                            if (dlSekcje.Items[i].Controls != null &&
                                    dlSekcje.Items[i].Controls[1] != null &&
                                    dlSekcje.Items[i].Controls[1] is CheckBox)
                            {
                                pokazKwote = true;
                            }
                        }

                        if (sekcjaRow[0]["STANOWISKO"].ToString() == "T")
                        {
                            Session["WSP_CP_STANOWISKO"] = dlSekcje.DataKeys[i];
                            if (dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] is CheckBox)
                            {
                                pokazStanowisko = true;
                            }
                        }
                        if (sekcjaRow[0]["JEDNOSTKA"].ToString() == "T")
                        {
                            Session["WSP_CP_JEDNOSTKA"] = dlSekcje.DataKeys[i];
                            if (dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] is CheckBox)
                            {
                                pokazJednostka = true;
                            }
                        }
                        // The script toggles the matching panel on each click without a postback;
                        // one checkbox can drive up to three panels, with one if-block per flag.
                        if (pokazKwote || pokazStanowisko || pokazJednostka)
                        {
                            string javascript = "javascript: ";
                            if (pokazKwote)
                            {
                                // Replacing "$" with "_" in UniqueID gives the client id; for
                                // example, ctl0$Contents$dlSekcje$ctl01$cbSekcja becomes
                                // ctl0_Contents_dlSekcje_ctl01_cbSekcja.
                                javascript = javascript + " if (document.getElementById('" + dlSekcje.Items[i].Controls[1].UniqueID.Replace("$", "_") + "').checked) {document.getElementById('divKwota').style.display = 'block';} else {document.getElementById('divKwota').style.display = 'none'; }";
                            }
                            if (pokazStanowisko)
                            {
                                javascript = javascript + " if (document.getElementById('" + dlSekcje.Items[i].Controls[1].UniqueID.Replace("$", "_") + "').checked) {document.getElementById('divStanowisko').style.display = 'block';} else {document.getElementById('divStanowisko').style.display = 'none'; }";
                            }
                            if (pokazJednostka)
                            {
                                javascript = javascript + " if (document.getElementById('" + dlSekcje.Items[i].Controls[1].UniqueID.Replace("$", "_") + "').checked) {document.getElementById('divJednostka').style.display = 'block';} else {document.getElementById('divJednostka').style.display = 'none'; }";
                            }
                            ((CheckBox)dlSekcje.Items[i].Controls[1]).Attributes.Add("onClick", javascript);
                        }

                        // zabezpiecznie jeżeli checkbox checked bo
                        //  jeśli nie zaznaczony i odświezam stronę to nie powinien pokazać odrazu limitów
                        // dopiero po odświeżeniu gdy zostanie zaznaczony powinny pojawić się odpowiednie limity
                        if (dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] is CheckBox && ((dlSekcje.Items[i].Controls[1] as CheckBox).Checked) == true)
                        {
                            #region Pokazanie zmian w polach limitów
                            // Unlike the amount, position and unit keys, which are set whether or
                            // not the box is ticked, the limit keys are set only for checked
                            // sections.
                            if (sekcjaRow[0]["TELEFON"].ToString() == "T")
                            {
                                Session["WSP_CP_LTEL"] = dlSekcje.DataKeys[i];
                            }
                            if (sekcjaRow[0]["TELEFON_MODEM"].ToString() == "T")
                            {
                                Session["WSP_CP_LTEMMOD"] = dlSekcje.DataKeys[i];
                            }
                            if (sekcjaRow[0]["KILOMETRY"].ToString() == "T")
                            {
                                Session["WSP_CP_LKM"] = dlSekcje.DataKeys[i];
                            }
                            #endregion Pokazanie zmian w polach limitów
                        }
                    }
                }
            }


        }

        //Ukrywanie pola kwota jezeli nie zaznaczona checkbox'a
        private void UstawKwotaInneVisible()
        {
            // Sets each panel's server-side display from the checked state of the section whose
            // key OdswiezWybrane stored, comparing keys in upper case. A panel whose key is
            // missing from session keeps whatever style it already had.
            for (int i = 0; i < dlSekcje.Items.Count; i++)
            {
                if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null)
                {
                    if (Session["WSP_CP_KW"] != null && dlSekcje.DataKeys[i].ToString().ToUpper() == Session["WSP_CP_KW"].ToString().ToUpper()
                        && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null
                        && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox)
                    {
                        if (((System.Web.UI.WebControls.CheckBox)dlSekcje.Items[i].Controls[1]).Checked)
                        {
                            divKwota.Style["display"] = "block";
                        }
                        else
                        {
                            divKwota.Style["display"] = "none";
                        }
                    }
                    if (Session["WSP_CP_JEDNOSTKA"] != null && dlSekcje.DataKeys[i].ToString().ToUpper() == Session["WSP_CP_JEDNOSTKA"].ToString().ToUpper()
                                            && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null
                                            && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox)
                    {
                        if (((System.Web.UI.WebControls.CheckBox)dlSekcje.Items[i].Controls[1]).Checked)
                        {
                            divJednostka.Style["display"] = "block";
                        }
                        else
                        {
                            divJednostka.Style["display"] = "none";
                        }
                    }
                    if (Session["WSP_CP_STANOWISKO"] != null && dlSekcje.DataKeys[i].ToString().ToUpper() == Session["WSP_CP_STANOWISKO"].ToString().ToUpper()
                                            && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null
                                            && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox)
                    {
                        if (((System.Web.UI.WebControls.CheckBox)dlSekcje.Items[i].Controls[1]).Checked)
                        {
                            divStanowisko.Style["display"] = "block";
                        }
                        else
                        {
                            divStanowisko.Style["display"] = "none";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ustawia czy dany blok z limitami jezeli przypisany do stanowiska ma byc pokazany czy nie
        /// </summary>
        private void LimityVisible()
        {
            // Reads the limit definition of the agreement's current position (ID_STANOWISKA, not
            // the new one chosen in the request).
            SqlCommand limityFunRs = new SqlCommand();
            limityFunRs.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            limityFunRs.CommandType = CommandType.StoredProcedure;
            limityFunRs.Connection = conn;
            limityFunRs.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            limityFunRs.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            if (Session["WSP_CP_ROW"] != null)
            {
                WspolpracaCPRow wCP = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                // An unset position (Guid.Empty) is sent to the procedure as SQL NULL.
                if (wCP.ID_STANOWISKA != Guid.Empty)
                {
                    limityFunRs.Parameters["@P_ID_STANOWISKA"].Value = wCP.ID_STANOWISKA;
                }
                else
                {
                    limityFunRs.Parameters["@P_ID_STANOWISKA"].Value = System.DBNull.Value;
                }
            }

            DataTable limityFunRsData = new DataTable();
            string error = "";
            // On a query error the panels keep their current display.
            if (!Data.GetTable(limityFunRs, limityFunRsData, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return;
            }
            // Only the first row is read. A panel is shown if either bound is non-null; for
            // example, TELEFON_MIN null and TELEFON_MAX 100 still shows the phone panel. The info
            // panel is hidden only when all three panels are hidden.
            if (limityFunRsData.Rows.Count > 0)
            {
                bool telefon = true;
                bool modem = true;
                bool kilometry = true;

                if (limityFunRsData.Rows[0]["TELEFON_MIN"] != DBNull.Value || limityFunRsData.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                {
                    divLimityTelefon.Style["display"] = "block";
                }
                else
                {
                    divLimityTelefon.Style["display"] = "none";
                    telefon = false;
                }

                if (limityFunRsData.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value || limityFunRsData.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                {
                    divLimityTelefonModem.Style["display"] = "block";
                }
                else
                {
                    divLimityTelefonModem.Style["display"] = "none";
                    modem = false;
                }

                if (limityFunRsData.Rows[0]["KILOMETRY_MIN"] != DBNull.Value || limityFunRsData.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                {
                    divLimityKilometry.Style["display"] = "block";
                }
                else
                {
                    divLimityKilometry.Style["display"] = "none";
                    kilometry = false;
                }

                if (!telefon && !modem && !kilometry)
                {
                    divLimityInfo.Style["display"] = "none";
                }
                else
                {
                    divLimityInfo.Style["display"] = "block";
                }
            }
            else
            {
                // When the position has no limit row, all four panels are hidden.
                divLimityTelefon.Style["display"] = "none";
                divLimityTelefonModem.Style["display"] = "none";
                divLimityKilometry.Style["display"] = "none";
                divLimityInfo.Style["display"] = "none";
            }
        }

    }
}
