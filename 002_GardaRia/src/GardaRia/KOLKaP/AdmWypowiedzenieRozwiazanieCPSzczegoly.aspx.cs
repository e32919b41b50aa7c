/*
 * Shows and edits one request to end a civil-law contract, keeping the request as a
 * RozwiazaniaCPRow in Session["ROZW_CP_ROW"] that nearly every method reads or changes in place.
 * Page_Load picks a mode from the AKCJA value and fills the controls through PrzepiszZSesji or
 * PobierzStanowiskaIJednostkiPracownika. UstawPrzyciski then reveals only the workflow buttons
 * that the row's role flags (KJ, PAK, PRW, ZARZ, AK) and its filled stage dates allow. Write
 * handlers follow one order: PoprawneDane checks the controls, ZapiszDoSesji copies them into the
 * session row, Zapisz runs the batch procedure, and a stage method runs it again with another
 * @P_OPERACJA code before redirecting to the list page. The company option WERSJA_OBIEGOWKI
 * decides whether the clearance checklist is a set of ticked items (version 1) or a pair of dates
 * (version 2).
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;


namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Szczegóły i edycja pojedynczego wniosku o rozwiązanie umowy cywilnoprawnej.
	/// </summary>
	public class AdmWypowiedzenieRozwiazanieCPSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Every command on the page uses this one connection. Page_Load replaces its connection
        /// string with Session["CONNECTION_STRING"] on each request, so commands run against the
        /// session's database and not against the value assigned in InitializeComponent.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdWarunkiUmowy;
        /// <summary>
        /// Typed DataSet that holds the tables filled by Data.GetTable. Its checklist table is
        /// filled just before dlPozycjeObiegowki.DataBind, and the AK_STARE_WARUNKI_LIST table is
        /// filled when a new request is created.
        /// </summary>
        protected DsWspolpracaCP dsWspolpracaCP;
        protected System.Data.SqlClient.SqlCommand cmdRozwiazanieCPBatch;
        /// <summary>
        /// Reads the checklist items stored for one termination id within one company id. Used only
        /// when WERSJA_OBIEGOWKI is "1".
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdAkRozwiazanieUmowyCpObiegowkaWybraneList;
        protected System.Data.SqlClient.SqlCommand cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch;
        /// <summary>
        /// Set to true by AktualizujDateRozwiazania when the date procedure returns no row or a
        /// null date, which means the contract has no notice period. As an instance field it starts
        /// false on every request. DoAkceptacjiKJ and AkceptacjaKJ read it right after forcing that
        /// calculation.
        /// </summary>
        bool brakOkresuWyp=false;
        protected HtmlForm Form1;
        protected HtmlGenericControl textAreaPopUp;
        protected Label lblError;
        protected Label lblKomunikat;
        protected LinkButton btnDoAkceptacjiKJ;
        protected LinkButton btnAkceptujKJ;
        protected LinkButton btnAkceptujPrawnik;
        protected LinkButton btnWydruk;
        protected LinkButton btnWarunkiRozwiazania;
        protected LinkButton btnDrukujObiegowke;
        protected LinkButton btnPodpisano;
        protected LinkButton btnAnulowano;
        protected LinkButton btnZatwierdzonoObiegowke;
        protected LinkButton btnZarzadAkceptuj;
        /// <summary>
        /// Client-side button shown to the board in place of btnZarzadOdrzuc, which Page_Load hides
        /// only with a CSS style so it is still rendered in the page.
        /// </summary>
        protected HtmlInputButton btnZarzOdrzucPopUp;
        protected LinkButton btnZarzadOdrzuc;
        protected LinkButton btnPowrot;
        protected LinkButton btnZapisz;
        protected Label lblNazwisko;
        protected Label lblImie;
        protected Label lblStatus;
        protected Label lblStanowisko;
        protected Label lblJednostka;
        protected Label lblAdresaciZA;
        /// <summary>
        /// Board recipients. Each item's text is an e-mail address wrapped in &lt;small&gt; tags
        /// and its value is a user GUID, and the write methods strip the tags again to rebuild the
        /// address.
        /// </summary>
        protected CheckBoxList cblZarz;
        protected HtmlGenericControl divPozycjeObiegowki;
        /// <summary>
        /// Clearance checklist items. DataKeys hold each item's GUID, and each item's Controls[1]
        /// is cast to the CheckBox that carries the tick, so that index depends on the item
        /// template's layout.
        /// </summary>
        protected DataList dlPozycjeObiegowki;
        protected TextBox tbStronaWypowiadajaca;
        protected LinkButton btnStronaWypowiadajaca;
        protected Label lblDataZmiany;
        protected TextBox tbDataZmiany;
        /// <summary>
        /// Termination date. It starts disabled on first load, and AktualizujDateRozwiazania
        /// enables it only for the POROZ code before KJ acceptance.
        /// </summary>
        protected TextBox tbDataRozwiazania;
        protected LinkButton btnAktualizujDate;
        protected TextBox tbUzasadnienie;
        protected HtmlGenericControl divOpiniaPrawnika;
        protected TextBox tbOpiniaPrawnika;
        protected HtmlGenericControl divOpiniaZarzadu;
        protected TextBox tbOpiniaZarzadu;
        protected Label lblDataBlokProgram;
        protected TextBox tbDataBlokProgram;
        protected HtmlGenericControl divBlokadaEmail;
        /// <summary>
        /// E-mail block kind. Values are BLOKADA, PRZEKIEROWANIE and, when PrzepiszZSesji or Zapisz
        /// adds it, "Brak blokady".
        /// </summary>
        protected DropDownList ddlBlokadaemail;
        protected HtmlGenericControl divBlokadaPrzekierowanie;
        protected Label lblFormat;
        protected TextBox tbDataBlokEMail;
        protected Label lblPrzekierowanieDataDo;
        protected TextBox tbPrzekierowanieDataDo;
        protected Label lblAdres;
        protected TextBox tbAdresPrzekierowanie;
        protected HtmlGenericControl divAutoodpowiedz;
        protected TextBox tbAutoodpowiedzData;
        protected TextBox tbAutoodpowiedz;
        protected HtmlGenericControl divObiegowka;
        /// <summary>
        /// Version-2 checklist generation date. AktualizujDatyObiegowki derives it from the
        /// termination date, and the alert date below follows it.
        /// </summary>
        protected TextBox tbDataGenerowaniaObiegowki;
        protected TextBox tbDataAlertuOObiegowce;

        /// <summary>
        /// Returns at once when Wspolne.SprawdzSesje returns false. Only the first, non-postback
        /// load builds the form, while postbacks rely on view state, the session row and the event
        /// handlers.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The connection string must be set before any command below runs, including the ones
            // that OdswiezPozycjeObiegowki and AktualizujDateRozwiazania make.
            if (Wspolne.SprawdzSesje(this, ViewState))
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
               return;
            // Request[] reads the query string or form and returns null when the key is absent. A
            // null action matches no case of the switch, so only the button setup after it runs.
            string akcja = Request["AKCJA"];
            if (!Page.IsPostBack)
            {
                // Disabled by default. A later AktualizujDateRozwiazania call enables it only for
                // agreement-type rows (code POROZ) that are still editable.
                tbDataRozwiazania.Enabled = false;
                btnAktualizujDate.Visible = false;
                // Must run before PrzepiszZSesji, which selects a value in ddlBlokadaemail and
                // only adds the "Brak blokady" option itself.
                OdswiezBlokady();
                if (akcja != "")
                {
                    switch (akcja)
                    {
                        // New request: the contract id comes from ID_UMOWY. A value that is not a
                        // GUID makes the Guid constructor throw, and the catch shows the error and
                        // leaves before the session row is replaced.
                        case "DODAJ":
                            Guid id_umowy;
                            try
                            {
                                id_umowy = new Guid(Request["ID_UMOWY"]);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błędne id_umowy: " + ex.Message);
                                return;
                            }
                            // Both ids go into ViewState so that ZapiszDoSesji can copy them back
                            // into the row on later postbacks.
                            this.ViewState["ID_ROZWIAZANIA"] = Guid.NewGuid();
                            this.ViewState["ID_UMOWY"] = id_umowy;
                            GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row=new GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow();
                            row.ID_ROZWIAZANIA = (Guid)this.ViewState["ID_ROZWIAZANIA"];
                            row.ID_UMOWY = (Guid)this.ViewState["ID_UMOWY"];
                            // A new request starts with the e-mail block kind BLOKADA, so the
                            // dropdown shows "Blokada od dnia".
                            row.BLOKADA_EMAIL_RODZAJ = "BLOKADA";
                            // Replaces any row left in the session from an earlier request. From
                            // here on, all methods edit this object in place.
                            Session["ROZW_CP_ROW"] = row;
                            btnZapisz.Text = "Zapisz";
                            // The browser confirm returns false when the user cancels, and
                            // returning false from the click script stops the postback.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ROZW_CP_AKCJA"] = akcja;
                            //pobierz potrzebne dane z bazy i wstaw je do labelek
                            OdswiezPozycjeObiegowki();
                            // Fills the name labels from the query string and loads the contract
                            // terms. That step also sets the filing date to today and computes the
                            // first termination and block dates.
                            PobierzStanowiskaIJednostkiPracownika();
                            break;
                        // EDYTUJ, USUN and PRZEGLADAJ expect a row already in
                        // Session["ROZW_CP_ROW"]. When it is absent, PrzepiszZSesji skips the
                        // field copy.
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ROZW_CP_AKCJA"] = akcja;
                            OdswiezPozycjeObiegowki();
                            PrzepiszZSesji();
                            break;
						// Delete mode reuses the save button. btnZapisz_Click sends it straight to
						// Zapisz with the DELETE operation and no validation.
						case "USUN":
							btnZapisz.Text = "Usuń";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
							Session["ROZW_CP_AKCJA"] = akcja;
							OdswiezPozycjeObiegowki();
							PrzepiszZSesji();
							break;
						// UstawDoPrzegladaj disables the inputs here. UstawPrzyciski calls it
						// again at the end because its role branches enable some of the same
						// controls.
						case "PRZEGLADAJ":
							UstawDoPrzegladaj();
							Session["ROZW_CP_AKCJA"] = akcja;
							OdswiezPozycjeObiegowki();
							PrzepiszZSesji();
							break;
                        // Return from the resolution-method picker with ID, NAZWA and KOD in the
                        // request. Without ID the page only reloads the checklist and the row.
                        case "ODSWIEZ":
                            if (Request["ID"] != null)
                            {
                                // Needs a session row and a non-empty ID. An ID that is not a GUID
                                // throws from the Guid constructor.
                                if (Session["ROZW_CP_ROW"] != null && Request["ID"] != "")
                                {
                                    Class.Wspolpraca.RozwiazaniaCPRow rowOdsw = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                                    this.ViewState["ID_SPOSOBU_ROZWIAZANIA"] = Request["ID"];
                                    tbStronaWypowiadajaca.Text = Request["NAZWA"];
                                    rowOdsw.ID_SPOSOBU_ROZWIAZANIA = new Guid(this.ViewState["ID_SPOSOBU_ROZWIAZANIA"].ToString());
                                    rowOdsw.SPOSOB_ROZWIAZANIA = Request["NAZWA"];
                                    // The old code is kept to detect a real change. For example,
                                    // switching to POROZ from another code recalculates the
                                    // termination date and the dates derived from it, while
                                    // picking the same method again keeps dates the user may have
                                    // edited.
                                    string spKodStary = rowOdsw.KOD_ROZWIAZANIA;
                                    rowOdsw.KOD_ROZWIAZANIA = Request["KOD"];
                                    OdswiezPozycjeObiegowki();
                                    PrzepiszZSesji();
                                    if (spKodStary != Request["KOD"])
                                    {
                                        // wymuszona=true overwrites the stored termination date.
                                        // The new date then drives the version-2 checklist dates.
                                        AktualizujDateRozwiazania(true,false);
                                        AktualizujDatyObiegowki(rowOdsw.DATA_ROZWIAZANIA);
                                    }
                                }
                            }
                            else
                            {
                                OdswiezPozycjeObiegowki();
                                PrzepiszZSesji();
                            }
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            break;
                    }
                }
                // Runs after the mode switch because the visible buttons depend on the row that
                // the switch loaded.
                UstawPrzyciski();
                btnDoAkceptacjiKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Kierownika Jednostki?');");
                btnAkceptujKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Prawnika?');");
				// The lawyer's confirm text depends on DO_OPINII_ZARZ_PO_KJ. With "T" the request
				// goes to the board; with any other value it goes to printing.
				if (((Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"]).DO_OPINII_ZARZ_PO_KJ != "T")
					 btnAkceptujPrawnik.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do wydrukowania?');");
				else
					btnAkceptujPrawnik.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Zarządu?');");
				// The print page opens in a new window from the client script, and the postback
				// that follows lets btnWydruk_Click record the print time in the session row.
				btnWydruk.Attributes.Add("onClick", "window.open('AdmWypowiedzenieRozwiazanieCPRozwiazanieWydruk2.aspx?WYDRUK=T',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
                // When this app setting is absent, the checklist is printed through a popup page.
                // When it is present, btnDrukujObiegowke_Click streams a PDF instead.
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                {
                    btnDrukujObiegowke.Attributes.Add("onclick", "window.open('AdmWypowiedzenieRozwiazanieObiegowkaWydruk.aspx?UMOWA=CP',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
                }
                btnPodpisano.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako podpisany?');");
				btnAnulowano.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako anulowany?');");
                btnZatwierdzonoObiegowke.Attributes.Add("OnClick", "javascript: return confirm('Rozliczenie obiegówki spowoduje odblokowanie wypłaty ostatniego wynagrodzenia.\\r\\n                                 Czy chcesz rozliczyć obiegówkę?');");
                // Hidden with a style and not with Visible=false. Visible=false would leave the
                // control out of the output, but this way it stays in the page beside
                // btnZarzOdrzucPopUp.
                btnZarzadOdrzuc.Attributes.Add("style", "visibility: hidden");
                // Delete mode keeps the plain confirm texts set above.
                if (Request["AKCJA"] != "USUN")
                {
                    if (Session["ROZW_CP_ROW"] != null)
                    {
                        KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                        // ID_SPOSOBU_ROZWIAZANIA differs from its _OLD copy when the resolution
                        // method was changed but not saved. Zapisz copies the value into _OLD
                        // after a successful write, so these warnings stop appearing once the
                        // change is stored.
                        if (row.ID_SPOSOBU_ROZWIAZANIA != row.ID_SPOSOBU_ROZWIAZANIA_OLD)
                        {
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Zostaną wygenerowane warunki rozwiązania.');");
                            btnDoAkceptacjiKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Kierownika Jednostki? Zostaną wygenerowane warunki rozwiązania.');");
                            btnAkceptujKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Prawnika? Zostaną wygenerowane warunki rozwiązania.');");
                            if (row.DO_OPINII_ZARZ_PO_KJ != "T")
                                btnAkceptujPrawnik.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do wydrukowania? Zostaną wygenerowane warunki rozwiązania.');");
                            else
                                btnAkceptujPrawnik.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Zarządu?');");
                            // Warns that leaving for the conditions page will generate new
                            // conditions for the changed resolution method.
                            btnWarunkiRozwiazania.Attributes.Add("OnClick", "javascript: return confirm('Zmieniono sposób rozwiązania, zostaną wygenerowane warunki rozwiązania.');");
                        }
                    }
                }
            }//IsPostBack
        }
        /// <summary>
        /// Adds the two fixed options only when the list is empty. Calling it again, or calling it
        /// when view state has already restored the items, adds no duplicates.
        /// </summary>
        private void OdswiezBlokady()
        {
            if (ddlBlokadaemail.Items==null || ddlBlokadaemail.Items.Count==0) 
            {
                ddlBlokadaemail.Items.Add(new ListItem("Blokada od dnia", "BLOKADA"));
                ddlBlokadaemail.Items.Add(new ListItem("Przekierowania od dnia", "PRZEKIEROWANIE"));
            }
        }

        /// <summary>
        /// Loads and binds the version-1 checklist for the current termination id. With
        /// WERSJA_OBIEGOWKI "2" nothing is bound and the version-2 date fields are used instead.
        /// </summary>
        private void OdswiezPozycjeObiegowki()
        {
            string wersjaObiegowki = "1";
            string dbError = "";
            // When the option cannot be read, the error is shown and the list is left unbound.
            if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref dbError, ref wersjaObiegowki))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + dbError);
                return;
            }
            // An empty option value counts as version 1, the same default used by the other option
            // readers.
            if (string.IsNullOrEmpty(wersjaObiegowki))
                wersjaObiegowki = "1";
            if (wersjaObiegowki == "1")
            {
                if (Session["ROZW_CP_ROW"] != null)
                {
                    Class.Wspolpraca.RozwiazaniaCPRow rowUmowa = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                    cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.Parameters["@P_ID_ROZWIAZANIA"].Value = rowUmowa.ID_ROZWIAZANIA;
                    // Session["ID_FIRMY"] must hold a Guid, or the cast throws.
                    cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    if (!Data.GetTable(cmdAkRozwiazanieUmowyCpObiegowkaWybraneList, dsWspolpracaCP.AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST, ref dbError))
                    {   
                        lblError.Text = Wspolne.FormatJQueryError(dbError);
                        return;
                    }
                    // An empty result only shows a notice. DataBind still runs and renders an
                    // empty list.
                    if (dsWspolpracaCP.AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST.Rows.Count <= 0)
                        lblKomunikat.Text = Wspolne.FormatKomunikat("Nie odnaleziono pozycji obiegówi.");
                }
                // Binding rebuilds the checkboxes from the data, so ticks captured earlier are
                // applied afterwards by PrzepiszZSesji from Session["ROZW_CP_OB"].
                dlPozycjeObiegowki.DataBind();
            }
		}

        /// <summary>
        /// Used for a new request. It fills the labels from the request and the contract terms,
        /// copies role flags into the session row, and seeds the filing date and derived dates.
        /// </summary>
        private void PobierzStanowiskaIJednostkiPracownika()
        {
            // HtmlEncode is needed because a Label renders its Text as raw HTML.
            lblImie.Text = HttpUtility.HtmlEncode(Request["IMIE"]);
            lblNazwisko.Text = HttpUtility.HtmlEncode(Request["NAZWISKO"]);
            lblStatus.Text = "Wprowadzanie";

            // Skips the lookup when ID_UMOWY is null, empty or the literal "&nbsp;". The name
            // labels and status set above still show.
            if (Request["ID_UMOWY"] != null && Request["ID_UMOWY"] != "" && Request["ID_UMOWY"] != "&nbsp;")
            {
                try
                {
                    string dbError = "";
                    cmdWarunkiUmowy.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
                    if (!Data.GetTable(cmdWarunkiUmowy, dsWspolpracaCP.AK_STARE_WARUNKI_LIST, ref dbError))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(dbError);
                        return;
                    }
                    // Only the first row counts. With no rows the unit and position stay empty and
                    // no flags are copied.
                    if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {                  
                        lblJednostka.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                        lblStanowisko.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
                        GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row=new GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow();
                        // The new row built just above is only a placeholder. The fields are
                        // written only when a session row exists, and that row is changed in
                        // place.
                        if (Session["ROZW_CP_ROW"] != null)
                        {
                            row = (KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                            row.JEDNOSTKA  = lblJednostka.Text;
                            row.STANOWISKO  = lblStanowisko.Text;
                            // Role flags decide later visibility in UstawPrzyciski and validation
                            // in PoprawneDane. "T" means the user has that role for this contract:
                            // KJ, PRW, PAK, ZARZ or AK.
                            row.KJ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
                            row.PRW = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["PRW"].ToString();
                            row.PAK = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
                            row.ZARZ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
                            row.AK = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["AK"].ToString();
                            row.DO_OPINII_ZARZ_PO_KJ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["DO_OPINII_ZARZ_PO_KJ"].ToString();
                            // A database null leaves ID_MPZ unchanged. OdswiezMaileZarz sends
                            // DBNull when it is Guid.Empty.
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] != DBNull.Value) row.ID_MPZ =  (Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                            // The filing date defaults to today. The text box uses the yyyy-MM-dd
                            // format that every date field on the page shares.
                            row.DATA_ZLOZENIA_WYPOWIEDZENIA = System.DateTime.Now.Date;
                            tbDataZmiany.Text = row.DATA_ZLOZENIA_WYPOWIEDZENIA.ToString(("yyyy-MM-dd"));
                            // Although wymuszona is false, Request["AKCJA"] is DODAJ here, so
                            // AktualizujDateRozwiazania still writes the computed termination and
                            // block dates.
                            AktualizujDateRozwiazania(false,false);
                            // Runs after the termination date is set because the version-2
                            // generation date is counted back from it.
                            AktualizujDatyObiegowki(row.DATA_ROZWIAZANIA);
                        }
                    }
                }
                catch (Exception ex) {
                    // Any exception, such as a bad GUID in ID_UMOWY, is shown as an error message.
                    lblError.Text = Wspolne.FormatJQueryError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Fills cblZarz with the board recipients (function code ZA) for the current termination
        /// and MPZ. Rows flagged WYBRANY = "T" come ticked, and ids kept in Session["ROZW_CP_ZARZ"]
        /// are ticked as well.
        /// </summary>
        private void OdswiezMaileZarz()
        {
            string dbError = "";
            bool jestWybrany = true;
            SqlCommand cmd = new SqlCommand();
            // The stored procedure name is wrapped in brackets and run as
            // CommandType.StoredProcedure on the shared connection.
            cmd.CommandText = "dbo.[" + "AK_ROZWIAZANIE_CP_FUNKCJE_MAIL_LIST" + "]";
            cmd.CommandType = CommandType.StoredProcedure;
           
            cmd.Connection = conn;
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["ROZW_CP_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
                // Guid.Empty stands for "no MPZ" and is sent as DBNull so the procedure sees a
                // real null.
                if (row.ID_MPZ == Guid.Empty)
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = row.ID_MPZ;
                }
            }
            else
                cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = DBNull.Value;
			// Data.GetTable fills a plain DataTable. When it returns false the list is left
			// unchanged and only the error is shown.
			DataTable tabela = new DataTable();
			if (!Data.GetTable(cmd, tabela, ref dbError))
			{
				lblError.Text = Wspolne.FormatJQueryError(dbError);
			}
            else
            {
                // Cleared first so that repeated calls do not stack duplicate recipients.
                cblZarz.Items.Clear();
                if (tabela.Rows.Count > 0)
                {
                    for (int i = 0; i < tabela.Rows.Count; i++)
                    {
                        // The <small> wrapper is removed again by Zapisz and the stage methods
                        // when they build the recipients XML.
                        ListItem li = new ListItem("<small>" + tabela.Rows[i]["EMAIL"].ToString() + "</small>", tabela.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                        li.Selected = ((tabela.Rows[i]["WYBRANY"].ToString() == "T") & jestWybrany);
                        cblZarz.Items.Add(li);
                    }
                }
                // Restoring from the session only adds ticks and never clears the WYBRANY ones. A
                // user ticked in either source stays ticked.
                if (cblZarz.Visible && Session["ROZW_CP_ZARZ"] != null)
                {//ustaw zaznaczone wartości
                    SortedList sl = Session["ROZW_CP_ZARZ"] as SortedList;
                    for (int j = 0; j < cblZarz.Items.Count; j++)
                    {
                        for (int i = 0; i < sl.Count; i++)
                        {
                            if (cblZarz.Items[j].Value != null && cblZarz.Items[j].Value != "")
                            {
                                // Both sides are compared as Guid values, so letter case or
                                // formatting differences in the strings do not matter. The
                                // SortedList keys are Guids stored by ZapiszDoSesji.
                                if (new Guid(cblZarz.Items[j].Value) == new Guid(sl.GetKey(i).ToString()))
                                {
                                    cblZarz.Items[j].Selected = true;
                                }
                            }
                        }
                    }
                }
            }
        }
		/// <summary>
		/// Copies the session row into the controls, showing DateTime.MinValue dates as empty text.
		/// It then re-applies checklist ticks and recipient ticks from the session tables that
		/// ZapiszDoSesji wrote.
		/// </summary>
		private void PrzepiszZSesji()
		{
			if (Session["ROZW_CP_ROW"] != null)
			{
				// The new instance is discarded at once, and the session row is what gets read.
				GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = new GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow();
				row = (GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				// The ids are put back into ViewState so that ZapiszDoSesji can rebuild them on
				// the next postback.
				this.ViewState["ID_ROZWIAZANIA"] = row.ID_ROZWIAZANIA;
				this.ViewState["ID_UMOWY"] = row.ID_UMOWY;
				lblStatus.Text = row.STATUS  ;
				lblJednostka.Text = row.JEDNOSTKA  ;
				lblImie.Text = row.IMIE;
				lblNazwisko.Text = row.NAZWISKO;
				lblStanowisko.Text = row.STANOWISKO;
                tbStronaWypowiadajaca.Text = row.SPOSOB_ROZWIAZANIA;

                // DateTime.MinValue is the "no date" marker in the row. Zapisz turns that same
                // value into DBNull when it writes.
                if (row.DATA_ZLOZENIA_WYPOWIEDZENIA > DateTime.MinValue) 
                    tbDataZmiany.Text = row.DATA_ZLOZENIA_WYPOWIEDZENIA.ToString("yyyy-MM-dd");
                else
                    tbDataZmiany.Text = "";
                // Runs before the termination box is filled. For a row with no stored termination
                // date it computes one and puts it in the row, so the next line shows it. A stored
                // date is kept unless the action is DODAJ.
                AktualizujDateRozwiazania(false,false);
                if (row.DATA_ROZWIAZANIA > DateTime.MinValue)
                    tbDataRozwiazania.Text = row.DATA_ROZWIAZANIA.ToString("yyyy-MM-dd");
                else
                    tbDataRozwiazania.Text = "";
                tbUzasadnienie.Text = row.UZASADNIENIE;
                // A stored kind that matches an option is selected. An empty kind means no block
                // was saved, so the "Brak blokady" option is added and selected. Any other value
                // is reported as an error.
                if (Data.DdlZawieraWartosc(ddlBlokadaemail, row.BLOKADA_EMAIL_RODZAJ))
                {
                    ddlBlokadaemail.SelectedValue = row.BLOKADA_EMAIL_RODZAJ;
                }
                else if (string.IsNullOrWhiteSpace(row.BLOKADA_EMAIL_RODZAJ))
                {
                    ddlBlokadaemail.Items.Add(new ListItem("Brak blokady", "Brak blokady"));
                    ddlBlokadaemail.SelectedValue = "Brak blokady";
                }
                else
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono rodzaju blokady: " + (row.BLOKADA_EMAIL_RODZAJ == null ? "null" : row.BLOKADA_EMAIL_RODZAJ));
                // Called directly to show or hide the block fields for the selected kind. For
                // BLOKADA it clears the redirect address and copies the app-block date into the
                // e-mail date. That is why the stored e-mail date and address are written only
                // after this call.
                ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, null);
                if (row.BLOKADA_EMAIL_DATA > DateTime.MinValue)
                    tbDataBlokEMail.Text = (row.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd"));
                else
                    tbDataBlokEMail.Text = "";  
                if (row.PRZEKIEROWANIE_EMAIL_DATA_DO > DateTime.MinValue)
                    tbPrzekierowanieDataDo.Text = (row.PRZEKIEROWANIE_EMAIL_DATA_DO.ToString("yyyy-MM-dd"));
                else
                    tbPrzekierowanieDataDo.Text = "";  

                if (row.BLOKADA_APLIKACJI_DATA > DateTime.MinValue)
                    tbDataBlokProgram.Text = (row.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd"));
                else
                    tbDataBlokProgram.Text = "";
                // Set after the dropdown handler, which blanks this box for BLOKADA.
                tbAdresPrzekierowanie.Text = row.BLOKADA_EMAIL_ADRES;

                if (row.AUTOODPOWIEDZ_DATA > DateTime.MinValue)
                    tbAutoodpowiedzData.Text = (row.AUTOODPOWIEDZ_DATA.ToString("yyyy-MM-dd"));
                else
                    tbAutoodpowiedzData.Text = "";
                tbAutoodpowiedz.Text = row.AUTOODPOWIEDZ;
                tbOpiniaZarzadu.Text = row.OPINIA_ZA;
                tbOpiniaPrawnika.Text = row.OPINIA_PRW;

                // Version-2 checklist dates. A MinValue date shows as empty, and PoprawneDane then
                // requires the date only while its box is enabled.
                if (row.DATA_GENEROWANIA_OBIEGOWKI>DateTime.MinValue)
                    tbDataGenerowaniaObiegowki.Text = (row.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd"));
                else
                    tbDataGenerowaniaObiegowki.Text = "";
                if (row.DATA_ALERTU_O_OBIEGOWCE > DateTime.MinValue)
                    tbDataAlertuOObiegowce.Text = (row.DATA_ALERTU_O_OBIEGOWCE.ToString("yyyy-MM-dd"));
                else
                    tbDataAlertuOObiegowce.Text = "";
			}
			// Holds the ticks captured by ZapiszDoSesji before the user left the page. They are
			// laid back over the list that OdswiezPozycjeObiegowki has just rebound.
			if (Session["ROZW_CP_OB"] != null)
			{
				System.Data.DataTable tabela = new System.Data.DataTable("POZYCJE");
				System.Data.DataColumn dc1 = new System.Data.DataColumn("ID_POZYCJI", typeof(Guid));
				System.Data.DataColumn dc2 = new System.Data.DataColumn("WYBRANA", typeof(string));
				tabela.Columns.Add(dc1);
				tabela.Columns.Add(dc2);
				// The table built above is replaced by the stored one, whose ID_POZYCJI and
				// WYBRANA columns are read below.
				tabela = (System.Data.DataTable)Session["ROZW_CP_OB"];
				try
				{
					for (int i = 0; i < tabela.Rows.Count; i++)
					{
						for (int j = 0; j < dlPozycjeObiegowki.Items.Count; j++)
						{
							// Ids are matched by their string form. A stored id missing from the
							// current list is ignored.
							if (tabela.Rows[i]["ID_POZYCJI"].ToString() == dlPozycjeObiegowki.DataKeys[j].ToString())
							{
								// "T" ticks the box and any other value clears it, so the saved
								// state wins over what the binding showed.
								if (tabela.Rows[i]["WYBRANA"].ToString() == "T")
								{
									((System.Web.UI.WebControls.CheckBox)dlPozycjeObiegowki.Items[j].Controls[1]).Checked = true;
								}
								else
								{
									((System.Web.UI.WebControls.CheckBox)dlPozycjeObiegowki.Items[j].Controls[1]).Checked = false;
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// A cast failure, for example when Controls[1] is not a CheckBox, is shown
					// here and stops the remaining matches.
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania wybranych:" + ex.Message);
				}

                // Recipient ticks are restored only inside this block, so they are applied only
                // when a checklist table is also in the session.
                if (cblZarz.Visible && Session["ROZW_CP_ZARZ"] != null)
                {//ustaw zaznaczone wartości
                    SortedList sl = Session["ROZW_CP_ZARZ"] as SortedList;
                    for (int j = 0; j < cblZarz.Items.Count; j++)
                    {
                        for (int i = 0; i < sl.Count; i++)
                        {
                            if (cblZarz.Items[j].Value != null && cblZarz.Items[j].Value != "")
                            {
                                if (new Guid(cblZarz.Items[j].Value) == new Guid(sl.GetKey(i).ToString()))
                                {
                                    cblZarz.Items[j].Selected = true;
                                }
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Copies the current control values into the session row in place, then records the
		/// checklist ticks and recipient ticks in their own session keys for PrzepiszZSesji and the
		/// save methods.
		/// </summary>
		private void ZapiszDoSesji()
		{
			Class.Wspolpraca.RozwiazaniaCPRow row = new Class.Wspolpraca.RozwiazaniaCPRow();
			if (Session["ROZW_CP_ROW"] != null)
				row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
			// Both ids must already be in ViewState, put there by the DODAJ branch or by
			// PrzepiszZSesji. Otherwise ToString on null throws.
			row.ID_UMOWY = new Guid(this.ViewState["ID_UMOWY"].ToString());
			row.ID_ROZWIAZANIA = new Guid(this.ViewState["ID_ROZWIAZANIA"].ToString());
			row.STATUS = lblStatus.Text;
			row.JEDNOSTKA = lblJednostka.Text;
			row.IMIE = lblImie.Text;
			row.NAZWISKO = lblNazwisko.Text;
			row.STANOWISKO = lblStanowisko.Text;
			row.UZASADNIENIE = tbUzasadnienie.Text;
            row.SPOSOB_ROZWIAZANIA = tbStronaWypowiadajaca.Text;
            row.OPINIA_ZA = tbOpiniaZarzadu.Text;
            row.OPINIA_PRW = tbOpiniaPrawnika.Text;
			// Convert.ToDateTime uses the current culture. Empty or unreadable text throws
			// FormatException, and the catch stores MinValue, which means no date.
			try
			{
				row.DATA_ZLOZENIA_WYPOWIEDZENIA = Convert.ToDateTime(tbDataZmiany.Text);
			}
			catch
			{
				row.DATA_ZLOZENIA_WYPOWIEDZENIA = DateTime.MinValue;
			}
            try
            {
                row.DATA_ROZWIAZANIA = Convert.ToDateTime(tbDataRozwiazania.Text); 
            }
            catch
            {
                row.DATA_ROZWIAZANIA = DateTime.MinValue;
            }
            // The "Brak blokady" option is stored as null, so Zapisz sends DBNull for the block
            // kind.
            if (ddlBlokadaemail.SelectedValue == "Brak blokady")
                row.BLOKADA_EMAIL_RODZAJ = null;            
            else
                row.BLOKADA_EMAIL_RODZAJ = ddlBlokadaemail.SelectedValue;
            row.BLOKADA_EMAIL_ADRES = tbAdresPrzekierowanie.Text;  
            try
            {
                row.BLOKADA_APLIKACJI_DATA = Convert.ToDateTime(tbDataBlokProgram.Text);
            }
            catch
            {
                row.BLOKADA_APLIKACJI_DATA = DateTime.MinValue;
            }
            try  
            {
                row.BLOKADA_EMAIL_DATA = Convert.ToDateTime(tbDataBlokEMail.Text); 
            }
            catch
            {
                row.BLOKADA_EMAIL_DATA = DateTime.MinValue;
            }  
            try  
            {
                row.PRZEKIEROWANIE_EMAIL_DATA_DO = Convert.ToDateTime(tbPrzekierowanieDataDo.Text); 
            }
            catch
            {
                row.PRZEKIEROWANIE_EMAIL_DATA_DO = DateTime.MinValue;
            }  
            try  
            {
                row.AUTOODPOWIEDZ_DATA = Convert.ToDateTime(tbAutoodpowiedzData.Text); 
            }
            catch
            {
                row.AUTOODPOWIEDZ_DATA = DateTime.MinValue;
            }  
            row.AUTOODPOWIEDZ = tbAutoodpowiedz.Text;

            try  
            {
                row.DATA_GENEROWANIA_OBIEGOWKI = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text); 
            }
            catch
            {
                row.DATA_GENEROWANIA_OBIEGOWKI = DateTime.MinValue;
            }  
            try  
            {
                row.DATA_ALERTU_O_OBIEGOWCE = Convert.ToDateTime(tbDataAlertuOObiegowce.Text); 
            }
            catch
            {
                row.DATA_ALERTU_O_OBIEGOWCE = DateTime.MinValue;
            }  
			// Cleared before capture so that with version 2, where no table is built, no stale
			// ticks from earlier remain.
			Session["ROZW_CP_OB"] = null;

            string wersjaObiegowki = "1";
            string dbError = "";
            if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref dbError, ref wersjaObiegowki))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + dbError);
                return;
            }
            if (string.IsNullOrEmpty(wersjaObiegowki))
                wersjaObiegowki = "1";
            if (wersjaObiegowki == "1")
            {
                // Version 1 keeps one row per list item with WYBRANA "T" or "N", so PrzepiszZSesji
                // can restore both ticked and unticked states.
                System.Data.DataTable tabela = new System.Data.DataTable("POZYCJE");
                System.Data.DataColumn dc1 = new System.Data.DataColumn("ID_POZYCJI", typeof(Guid));
                System.Data.DataColumn dc2 = new System.Data.DataColumn("WYBRANA", typeof(string));
                tabela.Columns.Add(dc1);
                tabela.Columns.Add(dc2);
                try
                {
                    for (int i = 0; i < dlPozycjeObiegowki.Items.Count; i++)
                    {
                        // Items without a CheckBox at Controls[1] are skipped and not recorded.
                        if (dlPozycjeObiegowki.DataKeys[i] != null &&
                            dlPozycjeObiegowki.Items[i].Controls != null &&
                            dlPozycjeObiegowki.Items[i].Controls[1] != null &&
                            (dlPozycjeObiegowki.Items[i].Controls[1] as CheckBox) != null)
                        {
                            if ((dlPozycjeObiegowki.Items[i].Controls[1] as CheckBox).Checked)
                            {
                                System.Data.DataRow dr = tabela.NewRow();
                                dr["ID_POZYCJI"] = new Guid(dlPozycjeObiegowki.DataKeys[i].ToString());
                                dr["WYBRANA"] = "T";
                                tabela.Rows.Add(dr);
                            }
                            else
                            {
                                System.Data.DataRow dr = tabela.NewRow();
                                dr["ID_POZYCJI"] = new Guid(dlPozycjeObiegowki.DataKeys[i].ToString());
                                dr["WYBRANA"] = "N";
                                tabela.Rows.Add(dr);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zbierania wybranych:" + ex.Message);
                }
                // Stored even when the loop threw partway through. In that case it holds only the
                // rows gathered before the exception.
                Session["ROZW_CP_OB"] = tabela;
            }

            // Recipients are captured only when the list is visible. A hidden list leaves the
            // earlier session value untouched.
            if (cblZarz.Visible)
            {//przepisz zaznaczone wartości
                SortedList sl = new SortedList();
                // SelectedItem null means nothing is ticked, and an empty SortedList is then
                // stored, which clears earlier ticks.
                if (cblZarz.SelectedItem != null)
                {
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                    {
                        if (cblZarz.Items[i].Selected)
                        {
                            if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                            {
                                // SortedList.Add throws on a duplicate key. Two items with the
                                // same user id would end the method at this point.
                                sl.Add(new Guid(cblZarz.Items[i].Value), "");
                            }
                        }
                    }
                }
                if (Session["ROZW_CP_ZARZ"] == null)
                    Session.Add("ROZW_CP_ZARZ", sl);
                else
                    Session["ROZW_CP_ZARZ"] = sl;
            }
		}

		/// <summary>
		/// Checks the controls, collects every message into one comma-separated text shown in
		/// lblError, and returns false if any check failed. akceptacja=true adds the
		/// termination-date checks used before stage changes; a plain save passes false.
		/// </summary>
		private bool PoprawneDane(bool akceptacja)
		{
			bool ok = true;
			string blad = "";
			if (Session["ROZW_CP_ROW"] == null)
			{
				blad = "Brak parametru ROZW_CP_ROW zapis nie będzie możliwy";
				ok = false;
			}
			else
			{
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				// The filing date is always required, and an unreadable one is reported as a bad
				// handover date.
				if (tbDataZmiany.Text != "")
				{
					try
					{
						DateTime data = Convert.ToDateTime(tbDataZmiany.Text);
						// The database check of the earliest allowed filing date runs only for KJ
						// or PAK users while the request is still being entered, that is with no
						// fill date and no KJ acceptance.
						if (row.PAK == "T" || row.KJ == "T")
						{
                            if (row.DATA_WYPELNIENIA<=DateTime.MinValue && row.DATA_AKCEPTACJI_KJ<=DateTime.MinValue && data > DateTime.MinValue)
						    {
							    // The procedure returns the earliest allowed date through an
							    // output parameter. For example, if it returns the 10th and the
							    // user typed the 5th, the check fails and the message names the
							    // 10th.
							    SqlCommand Csr = new SqlCommand();
							    Csr.CommandText = "DBO.ROZWIAZANIE_UMOWY_DATA_WRECZENIA_OBLICZ";
							    Csr.CommandType = CommandType.StoredProcedure;
							    Csr.Connection = conn;
							    Csr.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
							    Csr.Parameters.Add("@P_DATA_WRECZENIA", SqlDbType.DateTime);
							    Csr.Parameters["@P_DATA_WRECZENIA"].Direction = ParameterDirection.Output;
							    Csr.Parameters["@P_ID_UMOWY"].Value = row.ID_UMOWY;
							    string error = "";
							    Data.WykonajCommand(Csr, ref error);
							    if (error != "")
							    {
								    if (blad != "") blad += ",";
								    blad += " Błąd przy sprawdzaniu daty złożenia wypowiedzenia: " + error;
								    ok = false;
							    }
							    else
							    {
								    // A DBNull output fails the "is DateTime" test, so no earliest
								    // date means no limit.
								    if (Csr.Parameters["@P_DATA_WRECZENIA"].Value != null &&
									    (Csr.Parameters["@P_DATA_WRECZENIA"].Value) is DateTime &&
									    ((DateTime)Csr.Parameters["@P_DATA_WRECZENIA"].Value) > data)
								    {
									    if (blad != "") blad += ",";
									    blad += " Data złożenia wypowiedzenia nie może być mniejsza od " + ((DateTime)Csr.Parameters["@P_DATA_WRECZENIA"].Value).ToString("yyyy-MM-dd");
									    ok = false;
								    }
							    }
						    }
                        }
					}
					catch
					{
						// This catch also covers exceptions from the procedure call, which are
						// reported with the same bad-date text.
						if (blad != "") 
							blad += ",";
						blad += " Niepoprawna data wręczenia wypowiedzenia";
						ok = false;
					}
				}
				else
				{
					if (blad != "") blad += ",";
					blad += " Brak daty złożenia wypowiedzenia";
					ok = false;
				}


                // Stays MinValue unless akceptacja is true. A plain save therefore skips the
                // one-day app-block rule below.
                DateTime dataRozw = DateTime.MinValue;
                if (tbDataZmiany.Text != "" & akceptacja)
                {
                    try
                    {
                        dataRozw = Convert.ToDateTime(tbDataRozwiazania.Text);
                    }
                    catch
                    {
                        if (blad != "") blad += ",";
                        blad += " Niepoprawna data rozwiązania";
                        ok = false;
                    }
                    try
                    {
                        // Both dates are parsed again. A parse failure is already reported above,
                        // so it is silently ignored here.
                        if (DateTime.Compare(Convert.ToDateTime(tbDataZmiany.Text), Convert.ToDateTime(tbDataRozwiazania.Text)) > 0)
                        {
                            if (blad != "") blad += ",";
                            blad += " Data rozwiązania nie może być mniejsza od daty złożenia wypowiedzenia";
                            ok = false;
                        }
                    }
                    catch { };
                }

                DateTime dataBlokAplik = DateTime.MinValue;
				// An app-block date is always required.
				if (tbDataBlokProgram.Text != "" )
				{
					try
					{
						dataBlokAplik = Convert.ToDateTime(tbDataBlokProgram.Text);
					}
					catch
					{
						if (blad != "") blad += ",";
						blad += " Niepoprawna data blokady aplikacji";
						ok = false;
					}
				}
				else
				{
					if (blad != "") blad += ",";
					blad += " Brak daty blokady aplikacji";
					ok = false;
				}
				// The app block may fall at most one day after the termination. For a termination
				// on the 10th, a block on the 11th passes and one on the 12th fails.
				if (dataRozw != DateTime.MinValue && dataBlokAplik != DateTime.MinValue && dataRozw.AddDays(1) < dataBlokAplik)
				{
					if (blad != "") blad += ",";
					blad += " Data odebrania praw do aplikacji nie może być późniejsza od dnia następującogo po dacie rozwiązania umowy";
					ok = false;
				}
                // Nullable, so a blank block or redirect date skips the three-month check.
                DateTime? dataBlokEmail = null;
                if (tbDataBlokEMail.Text != "")
                {
                    try
                    {
                        dataBlokEmail = Convert.ToDateTime(tbDataBlokEMail.Text);
                    }
                    catch
                    {
                        if (blad != "") blad += ",";
                        blad += " Niepoprawna data blokady email";
                        ok = false;
                    }
                }

                DateTime? dataDoPrzekierowanie = null;
                if (tbPrzekierowanieDataDo.Text != "")
                {
                    try
                    {
                        dataDoPrzekierowanie = Convert.ToDateTime(tbPrzekierowanieDataDo.Text);
                    }
                    catch
                    {
                        if (blad != "") blad += ",";
                        blad += " Niepoprawna data do przekierowania email";
                        ok = false;
                    }
                }
                // The redirect end may be at most three calendar months after the block start.
                // AddMonths clamps to the month's end, so a start on the 31st allows an end on the
                // 30th when the third month has 30 days.
                if (dataBlokEmail != null && dataDoPrzekierowanie != null)
                    if (dataDoPrzekierowanie > dataBlokEmail.Value.AddMonths(3))
                    {
                        if (blad != "") blad += ",";
                        blad += " Przekierowanie może być na maksymalnie 3 miesiące ";
                        ok = false;
                    }
                // The autoreply date is only checked for a readable format.
                if (tbAutoodpowiedzData.Text != "")
                {
                    try
                    {
                        DateTime dataAutoOdpowiedz = Convert.ToDateTime(tbAutoodpowiedzData.Text);
                    }
                    catch
                    {
                        if (blad != "") blad += ",";
                        blad += " Niepoprawna data autoodpowiedzi";
                        ok = false;
                    }
                }

                // Both block kinds need a start date, while "Brak blokady" needs none.
                if (ddlBlokadaemail.SelectedValue == "BLOKADA" || ddlBlokadaemail.SelectedValue == "PRZEKIEROWANIE")
                {
                    if (tbDataBlokEMail.Text == "")
                    {
                        if (blad != "") blad += ",";
                        blad += " data blokady email jest wymagana";
                        ok = false;
                    }
                }
                // A redirect needs an address with an '@' after at least one character. IndexOf
                // returns -1 when '@' is missing and 0 when it comes first, and both fail; "a@b"
                // passes.
                if (ddlBlokadaemail.SelectedValue == "PRZEKIEROWANIE")
                {
                    if (tbAdresPrzekierowanie.Text =="")
                    {
                        if (blad != "") blad += ",";
                        blad += " adres email jest wymagany";
                        ok = false;
                    }
                    else if ( tbAdresPrzekierowanie.Text.IndexOf('@') <= 0)
                    {
                        if (blad != "") blad += ",";
                        blad += " niepoprawny adres email";
                        ok = false;
                    }
                }
                // A board recipient must be ticked when the board gives its opinion after KJ and
                // the lawyer has not accepted yet. View mode skips the check, and
                // Session["ROZW_CP_AKCJA"] must be set here.
                if (row.DO_OPINII_ZARZ_PO_KJ != null)
				{
                    if (Session["ROZW_CP_AKCJA"].ToString() != "PRZEGLADAJ")
                    {
                        if (cblZarz.SelectedItem == null && row.DO_OPINII_ZARZ_PO_KJ == "T" && row.DATA_AKCEPTACJI_PRW <= DateTime.MinValue)
                        {
                            if (blad != "") blad += ",";
                            blad += " Nie wybrano adresata wiadomości";
                            ok = false;
                        }
                    }
				}
                string wersjaObiegowki = "1";
                string dbError = "";
                if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref blad, ref wersjaObiegowki))
                {
                    if (blad != "") blad += ",";
                    blad += "Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + dbError;
                    ok = false;
                }
                else
                {
                    // Version-2 rules: the generation and alert dates may not be later than the
                    // termination date, the alert may not come before the generation date, and a
                    // blank date is accepted only while its box is disabled.
                    if (wersjaObiegowki == "2")
                    {
                        // These stay MinValue when their boxes are blank. A generation date typed
                        // with a blank termination date therefore fails the comparison below.
                        DateTime dataRozwUmW = DateTime.MinValue;
                        DateTime dataGenWebObW = DateTime.MinValue;
                        DateTime dataAlertWebObW = DateTime.MinValue;
                        if (tbDataRozwiazania.Text != "")
                        {
                            try
                            {
                                dataRozwUmW = Convert.ToDateTime(tbDataRozwiazania.Text);
                            }
                            catch
                            {
                                if (blad != "") blad += ",";
                                blad += " Niepoprawna data rozwiązania";
                                ok = false;
                            }
                        }
                        if (tbDataGenerowaniaObiegowki.Text != "")
                        {
                            try
                            {
                                dataGenWebObW = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text);
                            }
                            catch
                            {
                                if (blad != "") blad += ",";
                                blad += " Niepoprawna data generowania obiegówki";
                                ok = false;
                            }
                            if (dataGenWebObW > dataRozwUmW)
                            {
                                if (blad != "") blad += ",";
                                blad += " Data generowania obiegówki nie może być większa od daty rozwiązania";
                                ok = false;
                            }
                        }
                        else
                        {
                            // Enabled reflects what UstawPrzyciski and UstawDoPrzegladaj set and
                            // view state restored, so a locked blank field is not an error.
                            if (tbDataGenerowaniaObiegowki.Enabled)
                            {
                                if (blad != "") blad += ",";
                                blad += " Brak daty generowania obiegówki"; 
                                ok = false;
                            }

                        }

                        if (tbDataAlertuOObiegowce.Text != "")
                        {
                            try
                            {
                                dataAlertWebObW = Convert.ToDateTime(tbDataAlertuOObiegowce.Text);
                            }
                            catch
                            {
                                if (blad != "") blad += ",";
                                blad += " Niepoprawna data alertu o obiegówce";
                                ok = false;
                            }
                            if (dataAlertWebObW > dataRozwUmW)
                            {
                                if (blad != "") blad += ",";
                                blad += " Data alertu o obiegówce nie może być większa od daty rozwiązania";
                                ok = false;
                            }
                        }
                        else
                        {
                            if (tbDataAlertuOObiegowce.Enabled)
                            {
                                if (blad != "") blad += ",";
                                blad += " Brak daty alertu o obiegówce";
                                ok = false;
                            }
                        }
                        // Checked only when an alert date exists. For example, generation on the
                        // 12th with an alert on the 10th fails.
                        if (dataGenWebObW>dataAlertWebObW && dataAlertWebObW>DateTime.MinValue)
                        {
                            if (blad != "") blad += ",";
                            blad += "Data alertu o obiegówce nie może być wcześniejsza niż data jej wygenerowania.";
                            ok = false;
                        }
                    }
                }
			}
			// Checked outside the row block, so a missing resolution method is reported even when
			// there is no session row.
			if (tbStronaWypowiadajaca.Text == "")
			{
				if (blad != "") blad += ",";
                blad += " Brak strony wypowiadającej";
				ok = false;
            }
			// All messages are joined and shown once, and the boolean alone tells the caller
			// whether to go on.
			if (blad != "")
				lblError.Text = Wspolne.FormatJQueryError(blad);
			return ok;
		}

		/// <summary>
		/// Sends the ids of the ticked checklist items for the session row's termination to the
		/// batch procedure as XML. Unticked items are left out, so the XML lists exactly the
		/// current selection.
		/// </summary>
		private bool ZapiszWybrane()
		{
			if (Session["ROZW_CP_ROW"] == null)
			{
				lblError.Text = Wspolne.FormatJQueryError("Brak ROZW_CP_ROW podczas zapisu pozycji obiegówki.");
				return false;
			}
			GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
			// GetXml on DataSet "Ds" with table POZYCJE yields Ds, POZYCJE and ID_POZYCJI
			// elements, one POZYCJE per ticked item. With no ticks it is "<Ds />".
			System.Data.DataSet ds = new System.Data.DataSet("Ds");
			System.Data.DataTable table = new System.Data.DataTable("POZYCJE");
			System.Data.DataColumn dc1 = new System.Data.DataColumn("ID_POZYCJI", typeof(Guid));
			ds.Tables.Add(table);
			table.Columns.Add(dc1);
			try
			{
				for (int i = 0; i < dlPozycjeObiegowki.Items.Count; i++)
				{
					// Items without a key or a CheckBox at Controls[1] are skipped and not sent.
					if (dlPozycjeObiegowki.DataKeys[i] != null &&
						dlPozycjeObiegowki.Items[i].Controls != null &&
						dlPozycjeObiegowki.Items[i].Controls[1] != null &&
						(dlPozycjeObiegowki.Items[i].Controls[1] as CheckBox) != null)
					{
						if ((dlPozycjeObiegowki.Items[i].Controls[1] as CheckBox).Checked)
						{
							System.Data.DataRow dr = table.NewRow();
							dr["ID_POZYCJI"] = new Guid(dlPozycjeObiegowki.DataKeys[i].ToString());
							table.Rows.Add(dr);
						}
					}
				}
			}
			catch (Exception ex)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zbierania wybranych:" + ex.Message);
				return false;
			}
			try
			{
				cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
				cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.Parameters["@P_POZYCJE_XML"].Value = ds.GetXml();
			}
			catch (Exception ex)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd inicjacji parametrów podczas zapisu wybranych poyzycji:" + ex.Message);
				return false;
			}
			string dbError = "";
			// The boolean result is not used, and a non-empty error string is what signals
			// failure.
			Data.WykonajCommand(cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch, ref dbError);
			if (dbError != "")
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd zapisu wybranych pozycji: " + dbError);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the session row with INSERT, UPDATE or DELETE chosen from
		/// Session["ROZW_CP_AKCJA"]. It first refuses the save when the employee holds a contract
		/// in another company, sends each MinValue date as DBNull, and adds the recipients XML when
		/// any are ticked.
		/// </summary>
		private bool Zapisz()
		{
			if (Session["ROZW_CP_AKCJA"] != null && Session["ROZW_CP_ROW"] != null)
			{
                bool jestWInnejFirmie = false;
				string komunikat = "";
                string dbError = "";
                // Results come back through the ref arguments. A database error stops the save,
                // and finding another contract blocks it with an informational message.
                JestWInnejFirmie(ref jestWInnejFirmie, ref komunikat, ref dbError);
				if (dbError != "")
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania umów: " + dbError);
					return false;
				}
				else if (jestWInnejFirmie)
				{
                    // Adds the "Brak blokady" option so the user can clear the e-mail block and
                    // retry, since the other-company check is skipped when no block or autoreply
                    // date is set.
                    if (!Data.DdlZawieraWartosc(ddlBlokadaemail, "Brak blokady"))
                        ddlBlokadaemail.Items.Add(new ListItem("Brak blokady", "Brak blokady"));
					lblError.Text = Wspolne.FormatKomunikat(komunikat);
					return false;
                }
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				// Only these three actions set the operation. For any other action the parameter
				// keeps whatever value it already had on this command object in this request.
				if (Session["ROZW_CP_AKCJA"].ToString() == "DODAJ")
					cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
				else if (Session["ROZW_CP_AKCJA"].ToString() == "EDYTUJ")
					cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
				else if (Session["ROZW_CP_AKCJA"].ToString() == "USUN")
					cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
				try
				{
					// Session["ID_FIRMY"] must be a Guid, or the cast throws into the catch below.
					cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
					cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
					cmdRozwiazanieCPBatch.Parameters["@P_UZASADNIENIE"].Value = row.UZASADNIENIE;
					cmdRozwiazanieCPBatch.Parameters["@P_OPINIA_PRW"].Value = row.OPINIA_PRW;
					cmdRozwiazanieCPBatch.Parameters["@P_OPINIA_ZA"].Value = row.OPINIA_ZA;
					cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_EMAIL_ADRES"].Value = row.BLOKADA_EMAIL_ADRES;
					cmdRozwiazanieCPBatch.Parameters["@P_ID_SPOSOBU_ROZWIAZANIA"].Value = row.ID_SPOSOBU_ROZWIAZANIA;

                    // Empty, null and "Brak blokady" all reach the procedure as DBNull.
                    if ((row.BLOKADA_EMAIL_RODZAJ != "") && (row.BLOKADA_EMAIL_RODZAJ != null) && (row.BLOKADA_EMAIL_RODZAJ !="Brak blokady"))
						cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_EMAIL_RODZAJ"].Value = row.BLOKADA_EMAIL_RODZAJ;
                    else
                        cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_EMAIL_RODZAJ"].Value = DBNull.Value;

					// Guid.Empty means no contract and is sent as DBNull.
					if (row.ID_UMOWY != Guid.Empty)
						cmdRozwiazanieCPBatch.Parameters["@P_ID_UMOWY"].Value = row.ID_UMOWY;
					else
						cmdRozwiazanieCPBatch.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;

                    if (row.DATA_ROZWIAZANIA != DateTime.MinValue)
                        cmdRozwiazanieCPBatch.Parameters["@P_DATA_ROZWIAZANIA"].Value = row.DATA_ROZWIAZANIA;
                    else
                        cmdRozwiazanieCPBatch.Parameters["@P_DATA_ROZWIAZANIA"].Value = DBNull.Value;
                    if (row.DATA_ZLOZENIA_WYPOWIEDZENIA != DateTime.MinValue)
                    {
                        cmdRozwiazanieCPBatch.Parameters["@P_DATA_ZLOZENIA_WYPOWIEDZENIA"].Value = row.DATA_ZLOZENIA_WYPOWIEDZENIA;
                    }
                    else
                        cmdRozwiazanieCPBatch.Parameters["@P_DATA_ZLOZENIA_WYPOWIEDZENIA"].Value = DBNull.Value;

					if (row.BLOKADA_APLIKACJI_DATA != DateTime.MinValue)
						cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_APLIKACJI_DATA"].Value = row.BLOKADA_APLIKACJI_DATA;
					else
						cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_APLIKACJI_DATA"].Value = DBNull.Value;

                    if (row.BLOKADA_EMAIL_DATA != DateTime.MinValue)
                        cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_EMAIL_DATA"].Value = row.BLOKADA_EMAIL_DATA;
                    else
                        cmdRozwiazanieCPBatch.Parameters["@P_BLOKADA_EMAIL_DATA"].Value = DBNull.Value;
                    if (row.PRZEKIEROWANIE_EMAIL_DATA_DO != DateTime.MinValue)
                        cmdRozwiazanieCPBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL_DATA_DO"].Value = row.PRZEKIEROWANIE_EMAIL_DATA_DO;
                    else
                        cmdRozwiazanieCPBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL_DATA_DO"].Value = DBNull.Value;   
                    if (row.AUTOODPOWIEDZ_DATA != DateTime.MinValue)
                        cmdRozwiazanieCPBatch.Parameters["@P_AUTOODPOWIEDZ_DATA"].Value = row.AUTOODPOWIEDZ_DATA;
                    else
                        cmdRozwiazanieCPBatch.Parameters["@P_AUTOODPOWIEDZ_DATA"].Value = DBNull.Value;  
                    cmdRozwiazanieCPBatch.Parameters["@P_AUTOODPOWIEDZ"].Value = row.AUTOODPOWIEDZ;
					if (row.DATA_GENEROWANIA_OBIEGOWKI != DateTime.MinValue)
						cmdRozwiazanieCPBatch.Parameters["@P_DATA_GENEROWANIA_OBIEGOWKI"].Value = row.DATA_GENEROWANIA_OBIEGOWKI;
					else
						cmdRozwiazanieCPBatch.Parameters["@P_DATA_GENEROWANIA_OBIEGOWKI"].Value = DBNull.Value;

					if (row.DATA_ALERTU_O_OBIEGOWCE != DateTime.MinValue)
						cmdRozwiazanieCPBatch.Parameters["@P_DATA_ALERTU_O_OBIEGOWCE"].Value = row.DATA_ALERTU_O_OBIEGOWCE;
					else
						cmdRozwiazanieCPBatch.Parameters["@P_DATA_ALERTU_O_OBIEGOWCE"].Value = DBNull.Value;

					// Recipients are attached only when at least one box is ticked. Otherwise
					// @P_ADRESACI_XML keeps its earlier value, which is unset on a fresh command.
					if (cblZarz != null && cblZarz.SelectedItem != null)
					{
						string eMail = "";
						string xmlMail = "";
						System.Data.DataTable tabela = new DataTable("ADRESACI");
						System.Data.DataSet ds = new DataSet("DS");
						DataColumn col1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
						DataColumn col2 = new DataColumn("EMAIL", typeof(string));
						tabela.Columns.AddRange(new DataColumn[] { col1, col2 });
						ds.Tables.Add(tabela);

                        if (cblZarz.SelectedItem != null)
                        {
                            for (int i = 0; i < cblZarz.Items.Count; i++)
                            {
                                if (cblZarz.Items[i].Selected)
                                {
                                    if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                                    {
                                        // The <small> tags added by OdswiezMaileZarz are stripped
                                        // so that only the address remains.
                                        eMail += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                                        DataRow row2 = tabela.NewRow();
                                        row2["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                        row2["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                        tabela.Rows.Add(row2);
                                    }
                                }
                            }
                        }
						// With rows the XML holds DS, ADRESACI, ID_UZYTKOWNIKA and EMAIL elements.
						// "<DS />" appears only when ticked items all had empty values, and it
						// stops the save.
						xmlMail = ds.GetXml();
						if (xmlMail != "" && xmlMail != "<DS />")
							cmdRozwiazanieCPBatch.Parameters["@P_ADRESACI_XML"].Value = xmlMail;
						else
						{
							lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
							return false;
						}
					}
				}
				catch (Exception ex)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
					return false;
				}
				if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref dbError))
				{
					lblError.Text = Wspolne.FormatJQueryError(dbError);
					return false;
				}
				else
				{
					// Syncing _OLD stops Page_Load from warning that new conditions will be
					// generated.
					row.ID_SPOSOBU_ROZWIAZANIA_OLD = row.ID_SPOSOBU_ROZWIAZANIA;
				}
				return true;
			}
			else
			{
				// Reached when either the action or the row is missing from the session.
				lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
				return false;
			}
		}

        /// <summary>
        /// When an app-block date is set, it reads the employee's application and MPZ rights by
        /// ID_KTH_ALT, cuts every end date back to the block date, and writes them back. Only then
        /// does it mark the request PODPISANA.
        /// </summary>
        private bool Podpisano()
        {
            if (Session["ROZW_CP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak ROZW_ROW podczas oznaczania jako podpisany.");
                return false;
            }
            GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
            string error = "";
            // Without a block date no rights are changed and only the status is updated.
            if (row.BLOKADA_APLIKACJI_DATA>DateTime.MinValue)
            {
                SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji prawaDoAplikacji = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji();
                SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz prawaDoMpz = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz();
                try
                {
                    if (!SYNORIXMetody.AplikacjaPracownikPobierz(ref prawaDoAplikacji, row.ID_KTH_ALT.ToString(), ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + error);
                        return false;
                    }
                    if (!SYNORIXMetody.MpzPrawaPobierz(ref prawaDoMpz, row.ID_KTH_ALT.ToString(), ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + error);
                        return false;
                    }
                    for (int i = 0; i < prawaDoAplikacji.Count; i++)
                    {
                        // A blank end date or one later than the block date is replaced, and an
                        // earlier end is kept. For example, a right ending a month after the block
                        // now ends on the block date. An unreadable DataDo gives MinValue and is
                        // kept.
                        if (prawaDoAplikacji[i].DataDo.Trim() == "" || StringToDateTime(prawaDoAplikacji[i].DataDo) > row.BLOKADA_APLIKACJI_DATA)
                            prawaDoAplikacji[i].DataDo = row.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    for (int i = 0; i < prawaDoMpz.Count; i++)
                    {
                        if (prawaDoMpz[i].DataDo.Trim() == "" || StringToDateTime(prawaDoMpz[i].DataDo) > row.BLOKADA_APLIKACJI_DATA)
                            prawaDoMpz[i].DataDo = row.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // Rights are written back before the status change. If the PODPISANA call
                    // later fails, the rights changes remain.
                    if (!SYNORIXMetody.AplikacjaPracownikDodaj(prawaDoAplikacji, row.ID_KTH_ALT.ToString(), ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + error);
                        return false;
                    }
                    if (!SYNORIXMetody.MpzPrawaDodaj(prawaDoMpz, row.ID_KTH_ALT.ToString(), ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + error);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // ex.ToString includes the stack trace in the shown message.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu/zapisu praw z SYNORIX: " + ex.ToString());
                    return false;
                }
            }

            // Only firm, operation and id are set here, and the other parameters stay at their
            // defaults on this fresh request.
            try
            {
                cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "PODPISANA";
                cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Podpisano()): " + ex.Message);
                return false;
            }

            if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses with the exact invariant pattern "yyyy-MM-dd HH:mm:ss" and returns MinValue when
        /// parsing fails, so a date-only string such as "2020-01-01" gives MinValue.
        /// </summary>
        private DateTime StringToDateTime(string tekst)
        {
            System.Globalization.CultureInfo DateFormatProvider = CultureInfo.InvariantCulture;
            DateTime returnDate = DateTime.MinValue;
            try
            {
                returnDate = DateTime.ParseExact(tekst, "yyyy-MM-dd HH:mm:ss", DateFormatProvider);
            }
            catch
            {
            };
            return returnDate;
        }

        /// <summary>
        /// Marks the request ANULOWANA. A missing session row makes the row access throw inside the
        /// try, and it is reported as a parameter error.
        /// </summary>
        private bool Anulowano()
        {
            try
            {
                cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
                cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowano()): " + ex.Message);
                return false;
            }
            string error = "";
            if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Sends the request to the unit head. It forces the date calculation, validates with
        /// acceptance checks, copies and saves the row, runs DO_AKC_KJ and, for version 1, stores
        /// the checklist ticks.
        /// </summary>
        private bool DoAkceptacjiKJ()
        {
            // With sprawdz=true the calculation changes no controls or row dates and only sets
            // brakOkresuWyp.
            AktualizujDateRozwiazania(true,true);//trzeba wymusic aktualizacje i sprawdzenie błedów, aktualizacja następuje po kliknięciu przycisków
            // With no notice period the request cannot be submitted, and the notice at the end is
            // shown instead.
            if (!brakOkresuWyp)
            {
                if (!PoprawneDane(true))
                {
                    return false;
                }
                ZapiszDoSesji();           
                // Zapisz runs first so the record exists with current data. Its parameter values
                // stay on cmdRozwiazanieCPBatch for the DO_AKC_KJ execution.
                if (Zapisz())
                {
                    Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                    try
                    {
                        cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                        cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "DO_AKC_KJ";
                        cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (DoAkceptacjiKJ()): " + ex.Message);
                        return false;
                    }
                    string error = "";
                    if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error);
                        return false;
                    }

                    // The option is read again here because the checklist ticks are stored only
                    // for version 1.
                    string wersjaObiegowki = "1";
                    if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref error, ref wersjaObiegowki))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + error);
                        return false;
                    }
                    if (string.IsNullOrEmpty(wersjaObiegowki))
                        wersjaObiegowki = "1";
                    if (wersjaObiegowki == "1")
                    {
                        if (!ZapiszWybrane())
                            return false;
                    }
                    if (row.DO_OPINII_ZARZ_PO_KJ == "T")
                    {
                        string eMail = "";
                        string xmlMail = "";
                        System.Data.DataTable tabela = new DataTable("ADRESACI");
                        System.Data.DataSet ds = new DataSet("DS");
                        DataColumn col1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                        DataColumn col2 = new DataColumn("EMAIL", typeof(string));
                        tabela.Columns.AddRange(new DataColumn[] { col1, col2 });
                        ds.Tables.Add(tabela);
                        if (cblZarz.SelectedItem != null)
                        {
                            for (int i = 0; i < cblZarz.Items.Count; i++)
                            {
                                if (cblZarz.Items[i].Selected)
                                {
                                    if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                                    {
                                        eMail += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                                        DataRow row2 = tabela.NewRow();
                                        row2["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                        row2["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                        tabela.Rows.Add(row2);
                                    }
                                }
                            }
                        }
                        xmlMail = ds.GetXml();
                        if (xmlMail != "" && xmlMail != "<DS />")
                            cmdRozwiazanieCPBatch.Parameters["@P_ADRESACI_XML"].Value = xmlMail;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
                            return false;
                        }
                    }//T
					return true;
                }//Zapisz
                else
                    return false;
            }//!brakOkresuWyp
            // Reached only when the date procedure found no termination date for the contract.
            lblKomunikat.Text = Wspolne.FormatKomunikat("W umowie brak okresu wypowiedzenia. Proszę się skontaktować z Zakładem Personalnym.");
            return false;  
        }

        /// <summary>
        /// Unit head acceptance. It follows the same sequence as DoAkceptacjiKJ but runs AKC_KJ.
        /// </summary>
        private bool AkceptacjaKJ()
        { 
            // sprawdz=true here too, so the check leaves the fields as the user typed them.
            AktualizujDateRozwiazania(true,true);//trzeba wymusic aktualizacje i sprawdzenie błedów, aktualizacja następuje po kliknięciu przycisków
			if (!brakOkresuWyp)
			{
				if (!PoprawneDane(true))
				{
					return false;
				}
				ZapiszDoSesji();
				if (Zapisz())
				{
					Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
					try
					{
						cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
						// AKC_KJ reuses the values Zapisz set on the command a moment earlier.
						cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "AKC_KJ";
						cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
					}
					catch (Exception ex)
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (AkceptacjaKJ()): " + ex.Message);
						return false;
					}
					string error = "";
					if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
					{
						lblError.Text = Wspolne.FormatJQueryError(error);
						return false;
					}

					string wersjaObiegowki = "1";
					if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref error, ref wersjaObiegowki))
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + error);
						return false;
					}
					if (string.IsNullOrEmpty(wersjaObiegowki))
						wersjaObiegowki = "1";
					if (wersjaObiegowki == "1")
					{
						if (!ZapiszWybrane())
							return false;
					}
					if (row.DO_OPINII_ZARZ_PO_KJ == "T")
					{
						string eMail = "";
						string xmlMail = "";
						System.Data.DataTable tabela = new DataTable("ADRESACI");
						System.Data.DataSet ds = new DataSet("DS");
						DataColumn col1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
						DataColumn col2 = new DataColumn("EMAIL", typeof(string));
						tabela.Columns.AddRange(new DataColumn[] { col1, col2 });
						ds.Tables.Add(tabela);
						if (cblZarz.SelectedItem != null)
						{
							for (int i = 0; i < cblZarz.Items.Count; i++)
							{
								if (cblZarz.Items[i].Selected)
								{
									if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
									{
										eMail += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
										DataRow row2 = tabela.NewRow();
										row2["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
										row2["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
										tabela.Rows.Add(row2);
									}
								}
							}
						}
						xmlMail = ds.GetXml();
						if (xmlMail != "" && xmlMail != "<DS />")
							cmdRozwiazanieCPBatch.Parameters["@P_ADRESACI_XML"].Value = xmlMail;
						else
						{
							lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
							return false;
						}
					}//T
					return true;
				}//Zapisz
				else
					return false;
			}//!brakOkresuWyp
            // Shown when the notice-period check failed and nothing was saved.
            lblKomunikat.Text = Wspolne.FormatKomunikat("W umowie brak okresu wypowiedzenia. Proszę sie skontaktować z Zakładem Personalnym.");
			return false;
        }

        
		/// <summary>
		/// Lawyer acceptance. There is no notice-period check. After saving, it sets the lawyer's
		/// opinion and, when the board must give its opinion, the recipients XML before running
		/// AKC_PRW.
		/// </summary>
		private bool AkceptacjaPRW()
        {
            
            if (!PoprawneDane(true))
            {
                return false;
            }
            ZapiszDoSesji();
            if (Zapisz())
            {
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                try
                {
                    cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "AKC_PRW";
                    cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
                    // Taken from the session row, which ZapiszDoSesji filled from tbOpiniaPrawnika
                    // just before.
                    cmdRozwiazanieCPBatch.Parameters["@P_OPINIA_PRW"].Value = row.OPINIA_PRW;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (AkceptacjaKJ()): " + ex.Message);
                    return false;
                }
                // The recipients are attached before execution, so the AKC_PRW call carries them.
                if (row.DO_OPINII_ZARZ_PO_KJ == "T")
                {
                    string eMail = "";
                    string xmlMail = "";
                    System.Data.DataTable tabela = new DataTable("ADRESACI");
                    System.Data.DataSet ds = new DataSet("DS");
                    DataColumn col1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                    DataColumn col2 = new DataColumn("EMAIL", typeof(string));
                    tabela.Columns.AddRange(new DataColumn[] { col1, col2 });
                    ds.Tables.Add(tabela);
                    if (cblZarz.SelectedItem != null)
                    {
                        for (int i = 0; i < cblZarz.Items.Count; i++)
                        {
                            if (cblZarz.Items[i].Selected)
                            {
                                if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                                {
                                    eMail += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                                    DataRow row2 = tabela.NewRow();
                                    row2["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                    row2["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    tabela.Rows.Add(row2);
                                }
                            }
                        }
                    }
                    xmlMail = ds.GetXml();
                    if (xmlMail != "" && xmlMail != "<DS />")
                        cmdRozwiazanieCPBatch.Parameters["@P_ADRESACI_XML"].Value = xmlMail;
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
                        return false;
                    }
                }

                // Runs once with every value set above, plus the data parameters left by Zapisz.
                string error = "";
                if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
                {
                    lblError.Text = Wspolne.FormatJQueryError(error);
                    return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sends the request to the board with DO_ZA, adding the ticked recipients as XML when the
        /// board must give its opinion after KJ.
        /// </summary>
        private bool DoZarzadu()
        {
            if (Session["ROZW_CP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wiersza przy wysyłaniu do zarządu. ");
                return false;
            }
            GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
            // The operation is set before the try block, and only the firm and id assignments are
            // guarded by it.
            cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "DO_ZA";
			try
			{
				cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
			}
			catch (Exception ex)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
				return false;
			}
			// With no ticked recipient the XML is "<DS />" and the call is refused.
			if (row.DO_OPINII_ZARZ_PO_KJ == "T")
			{
				string eMail = "";
				string xmlMail = "";
				System.Data.DataTable tabela = new DataTable("ADRESACI");
				System.Data.DataSet ds = new DataSet("DS");
				DataColumn col1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
				DataColumn col2 = new DataColumn("EMAIL", typeof(string));
				tabela.Columns.AddRange(new DataColumn[] { col1, col2 });
				ds.Tables.Add(tabela);
				if (cblZarz.SelectedItem != null)
				{
					for (int i = 0; i < cblZarz.Items.Count; i++)
					{
						if (cblZarz.Items[i].Selected)
						{
							if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
							{
								eMail += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
								DataRow row2 = tabela.NewRow();
								row2["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
								row2["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
								tabela.Rows.Add(row2);
							}
						}
					}
				}
				xmlMail = ds.GetXml();
				if (xmlMail != "" && xmlMail != "<DS />")
					cmdRozwiazanieCPBatch.Parameters["@P_ADRESACI_XML"].Value = xmlMail;
				else
				{
					lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
					return false;
				}
			}
			string dbError = "";
			if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref dbError))
			{
				lblError.Text = Wspolne.FormatJQueryError(dbError);
				return false;
			}
            return true;
        }

        /// <summary>
        /// Board acceptance with AKC_ZA. The board opinion comes from the session row, which
        /// btnZarzadAkceptuj_Click refreshes with ZapiszDoSesji first.
        /// </summary>
        private bool ZaakceptowanoZARZ()
        {
			try
			{
				cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "AKC_ZA";
				cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
				cmdRozwiazanieCPBatch.Parameters["@P_OPINIA_ZA"].Value = row.OPINIA_ZA;
			}
			catch (Exception ex)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (ZaakceprowanoZARZ()): " + ex.Message);
				return false;
			}
			string error = "";
			if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
			{
				lblError.Text = Wspolne.FormatJQueryError(error);
				return false;
			}
			return true;
        }

        /// <summary>
        /// Board rejection with ODR_ZA. The board opinion is sent the same way as for acceptance.
        /// </summary>
        private bool OdrzuconoZARZ()
        {
			try
			{
				cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "ODR_ZA";
				cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
				cmdRozwiazanieCPBatch.Parameters["@P_OPINIA_ZA"].Value = row.OPINIA_ZA;
			}
			catch (Exception ex)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (OdrzuconoZARZ()): " + ex.Message);
				return false;
			}
			string error = "";
			if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
			{
				lblError.Text = Wspolne.FormatJQueryError(error);
				return false;
			}
			return true;
        }

        /// <summary>
        /// Marks the checklist approved with ZATWIERDZ. The confirm text attached in Page_Load says
        /// this releases the last pay.
        /// </summary>
        private bool ZatwierdzonoObiegowke()
        {
			try
			{
				cmdRozwiazanieCPBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				cmdRozwiazanieCPBatch.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
				cmdRozwiazanieCPBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = row.ID_ROZWIAZANIA;
			}
			catch (Exception ex)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (ZatwierdzonoObiegowke()): " + ex.Message);
				return false;
			}
			string error = "";
			if (!Data.WykonajCommand(cmdRozwiazanieCPBatch, ref error))
			{
				lblError.Text = Wspolne.FormatJQueryError(error);
				return false;
			}
			return true;
        }

        /// <summary>
        /// Asks ROZWIAZANIE_UMOWY_CP_DATA_OBLICZ for the termination date from the contract and the
        /// typed filing date. When sprawdz is false and the date may be overwritten, it stores the
        /// date and sets both block dates to the next day. It also sets brakOkresuWyp and the
        /// editability of the date controls.
        /// </summary>
        private void AktualizujDateRozwiazania(bool wymuszona, bool sprawdz)
        {
           if (Session["ROZW_CP_ROW"] != null)
           {
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

                // The gate reads the row's stored filing date, while the value sent to the
                // procedure comes from tbDataZmiany.
                if (row.DATA_ZLOZENIA_WYPOWIEDZENIA>DateTime.MinValue)
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "DBO.ROZWIAZANIE_UMOWY_CP_DATA_OBLICZ";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@P_DATA_WPLYNIECIA", SqlDbType.DateTime);
                    cmd.Parameters["@P_ID_UMOWY"].Value = row.ID_UMOWY;
                    try
                    {
                       cmd.Parameters["@P_DATA_WPLYNIECIA"].Value = Convert.ToDateTime(tbDataZmiany.Text);
                    }
                    catch
                    {
                        lblError.Text = "Niepoprawna data złożenia.";
                    }
                    // The DATA_ROZWIAZANIA column is declared as DateTime so the cast below works
                    // on the filled value.
                    DataTable tabela = new DataTable();
                    tabela.Columns.Add("DATA_ROZWIAZANIA", typeof(DateTime));
                    string error = "";
                    if (!Data.GetTable(cmd, tabela, ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error);
                        return;
                    }
                    if (tabela.Rows.Count > 0)
                    {
                        // A DBNull date means the contract has no notice period, which is handled
                        // in the else branch.
                        if (tabela.Rows[0]["DATA_ROZWIAZANIA"] != System.DBNull.Value)
                        {
                            if (!sprawdz)
                            {
                                // Overwrites on DODAJ, when forced, or when the row has no date
                                // yet. For example, EDYTUJ with a stored date and wymuszona=false
                                // keeps the stored date.
                                if ((Request["AKCJA"] == "DODAJ" | wymuszona) || row.DATA_ROZWIAZANIA <= DateTime.MinValue)
                                {
                                    tbDataRozwiazania.Text = ((DateTime)tabela.Rows[0]["DATA_ROZWIAZANIA"]).ToString("yyyy-MM-dd");
                                    row.DATA_ROZWIAZANIA = (DateTime)tabela.Rows[0]["DATA_ROZWIAZANIA"];
                                    if (row.DATA_ROZWIAZANIA > DateTime.MinValue )
                                    {
                                        // For a termination on the 10th, the app block and the
                                        // e-mail block both fall on the 11th, the latest day that
                                        // PoprawneDane accepts.
                                        row.BLOKADA_APLIKACJI_DATA = row.DATA_ROZWIAZANIA.AddDays(1);
                                        tbDataBlokProgram.Text = row.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
                                        ddlBlokadaemail.SelectedValue = "BLOKADA";
                                        row.BLOKADA_EMAIL_DATA = row.DATA_ROZWIAZANIA.AddDays(1);
                                        tbDataBlokEMail.Text = row.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
                                        // Refreshes the block fields for BLOKADA. It also copies
                                        // tbDataBlokProgram into tbDataBlokEMail, which holds the
                                        // same day here.
                                        ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, EventArgs.Empty);
                                    }
                                }
                                // Agreement-type rows (POROZ) allow a manual termination date
                                // outside view mode and before KJ acceptance.
                                if (row.KOD_ROZWIAZANIA == "POROZ")
                                {
                                    if (Request["AKCJA"].ToString() !="PRZEGLADAJ" && row.DATA_AKCEPTACJI_KJ<=DateTime.MinValue)
                                        tbDataRozwiazania.Enabled = true;
                                    else
                                        tbDataRozwiazania.Enabled = false;
                                }
                                // Users with the KJ or PAK role may recompute the dates only until
                                // KJ acceptance.
                                if(row.KJ == "T" || row.PAK == "T")
                                {//na etapie KJ mogą zostać zmienione daty
                                    if(row.DATA_AKCEPTACJI_KJ<= DateTime.MinValue)
                                        btnAktualizujDate.Visible = true;
                                    else
                                        btnAktualizujDate.Visible = false;
                                }
                                else
                                    btnAktualizujDate.Visible = false;
                            }
                        }
                        else
                        {
                            // The flag blocks DoAkceptacjiKJ and AkceptacjaKJ, and the recompute
                            // button is hidden on a normal refresh.
                            brakOkresuWyp = true;
                            if (!sprawdz)
                            {
                                 btnAktualizujDate.Visible = false; 
                            }
                        }
                    }
                    else
                    {
                        brakOkresuWyp = true;
                        if (!sprawdz)
                        {
                            btnAktualizujDate.Visible = false;
                        }
                    }
                }
           }
        }

        /// <summary>
        /// Locks every input and hides the save and date buttons for read-only viewing. Buttons
        /// revealed by UstawPrzyciski are not touched.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            btnZapisz.Visible = false;
            btnAktualizujDate.Visible = false;
            ddlBlokadaemail.Enabled = false;
            tbStronaWypowiadajaca.Enabled = false;
		    tbUzasadnienie.ReadOnly = true;
            tbAdresPrzekierowanie.Enabled = false;
            tbDataBlokEMail.Enabled = false;
            tbPrzekierowanieDataDo.Enabled = false;
            tbDataBlokProgram.Enabled = false;
            tbDataZmiany.Enabled = false;
            tbDataRozwiazania.Enabled = false;
            dlPozycjeObiegowki.Enabled = false;
            btnStronaWypowiadajaca.Enabled = false;
            tbAutoodpowiedz.ReadOnly = true;
            tbAutoodpowiedzData.Enabled = false;
            tbDataAlertuOObiegowce.Enabled = false;
            tbDataGenerowaniaObiegowki.Enabled = false;
        }

        /// <summary>
        /// Hides every action first, then reveals controls from the company options, the row's role
        /// flags and its stage dates. A stage counts as reached when its date is later than
        /// DateTime.MinValue: fill, KJ, lawyer and board decisions, print, sign, cancel, checklist
        /// print and approval.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDrukujObiegowke.Enabled = false; btnDrukujObiegowke.Visible = false;
            btnWydruk.Enabled = false; btnWydruk.Visible = false;
            btnWarunkiRozwiazania.Enabled = false; btnWarunkiRozwiazania.Visible = false;
            btnPodpisano.Enabled = false; btnPodpisano.Visible = false;
            btnAnulowano.Enabled = false; btnAnulowano.Visible = false;
            btnZatwierdzonoObiegowke.Visible = false; btnZatwierdzonoObiegowke.Enabled = false;
            btnDoAkceptacjiKJ.Visible = false; btnDoAkceptacjiKJ.Enabled = false;
            btnAkceptujKJ.Visible = false; btnAkceptujKJ.Enabled = false;
            btnAkceptujPrawnik.Visible = false; btnAkceptujPrawnik.Enabled = false;
            divOpiniaZarzadu.Style["display"] = "none"; tbOpiniaZarzadu.ReadOnly = true;
            divOpiniaPrawnika.Style["display"] = "none"; tbOpiniaPrawnika.ReadOnly = true;
            btnZarzOdrzucPopUp.Visible = false;
			// The version-1 item list is shown and locked by default, and the version-2 date block
			// is hidden.
			dlPozycjeObiegowki.Enabled = false; divPozycjeObiegowki.Style["display"] = "block"; divObiegowka.Style["display"] = "none";
            tbDataAlertuOObiegowce.Enabled = false; tbDataGenerowaniaObiegowki.Enabled = false;
            divAutoodpowiedz.Style["display"] = "none";
            divBlokadaPrzekierowanie.Style["display"] = "none";
            divBlokadaEmail.Style["display"] = "none";
            // Without a session row everything stays hidden.
            if (Session["ROZW_CP_ROW"] != null)
            { 
                string wersjaObiegowki = "1";
                string dbError = "";
                if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref dbError, ref wersjaObiegowki))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + dbError);
                    return;
                }
                if (string.IsNullOrEmpty(wersjaObiegowki))
                    wersjaObiegowki = "1";
                // Version 2 shows the date block instead of the item list.
                if (wersjaObiegowki == "2")
                {
                    divObiegowka.Style["display"]="block";
                    divPozycjeObiegowki.Style["display"] = "none";
                }
                string loginLdapON = "N";
                if (!Data.OdczytajOpcje("OBSLUGA_LDAP", ref dbError, ref loginLdapON))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy OBSLUGA_LDAP: " + dbError);
                    return;
                }
                // With the LDAP option set to "T" the autoreply and e-mail block sections appear.
                // Otherwise only the app-block date is used, and its label is renamed.
                if (loginLdapON=="T")
                {
                    divAutoodpowiedz.Style["display"] = "block";
                    divBlokadaPrzekierowanie.Style["display"] = "block";
                    divBlokadaEmail.Style["display"] = "block";
                }
                else
                {
                    lblDataBlokProgram.Text = "Blokada dostępu do zendeRio(rrrr - mm - dd)";
                }
                
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                // For the lawyer after KJ acceptance, the request fields are locked. The opinion
                // box is editable until the lawyer accepts and read-only after that.
                if (row.PRW=="T" && row.DATA_AKCEPTACJI_KJ > DateTime.MinValue)
                {
                    tbDataZmiany.Enabled = false;
                    tbDataBlokProgram.Enabled = false;
                    ddlBlokadaemail.Enabled = false;
                    tbDataBlokEMail.Enabled = false;
                    tbPrzekierowanieDataDo.Enabled = false;
                    tbUzasadnienie.ReadOnly = true;
                    btnStronaWypowiadajaca.Enabled = false;
                    tbAutoodpowiedz.ReadOnly = true;
                    tbAutoodpowiedzData.Enabled = false;
                    if(row.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && row.DATA_AKCEPTACJI_KJ > DateTime.MinValue)
                    {
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = false;
                    }
                    else if (row.DATA_AKCEPTACJI_PRW>DateTime.MinValue)
                    {
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = true;
                    }
                    // While the board opinion is pending, the recipient list is shown and reloaded
                    // so the lawyer can pick addressees.
                    if (row.DO_OPINII_ZARZ_PO_KJ == "T" && row.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                        && row.DATA_ODRZUCENIA_ZA <= DateTime.MinValue)
                    {
                        lblAdresaciZA.Visible = true;
                        cblZarz.Visible = true;
                        OdswiezMaileZarz();
                    }
                }

                // Role branches in priority order: PAK during entry, KJ before its acceptance, the
                // board once the lawyer has accepted, and locked for everyone else. The earlier
                // lawyer branch may have disabled fields that these branches enable again.
                if (row.PAK=="T" && row.DATA_WYPELNIENIA<=DateTime.MinValue && row.DATA_AKCEPTACJI_KJ<=DateTime.MinValue)
                {
                    tbDataZmiany.Enabled = true;
                    tbDataBlokProgram.Enabled = true;
                    ddlBlokadaemail.Enabled = true;
                    tbDataBlokEMail.Enabled = true;
                    tbPrzekierowanieDataDo.Enabled = true;
                    btnStronaWypowiadajaca.Enabled = true;
                    tbAutoodpowiedz.ReadOnly = false;
                    tbAutoodpowiedzData.Enabled = true;
                    tbDataAlertuOObiegowce.Enabled = true;
                    tbDataGenerowaniaObiegowki.Enabled = true;
                    if (row.DO_OPINII_ZARZ_PO_KJ == "T" && row.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                        && row.DATA_ODRZUCENIA_ZA <= DateTime.MinValue)
                    {
                        lblAdresaciZA.Visible = true;
                        cblZarz.Visible = true;
                        OdswiezMaileZarz();
                    }
                }
                else if(row.KJ=="T" && row.DATA_AKCEPTACJI_KJ<=DateTime.MinValue)
                {
                    // The unit head gets the same editable fields as PAK until KJ acceptance. The
                    // lawyer's opinion is shown read-only when present.
                    tbDataZmiany.Enabled = true;
                    tbDataBlokProgram.Enabled = true;
                    ddlBlokadaemail.Enabled = true;
                    tbDataBlokEMail.Enabled = true;
                    tbPrzekierowanieDataDo.Enabled = true;
                    btnStronaWypowiadajaca.Enabled = true;
                    tbAutoodpowiedz.ReadOnly = false;
                    tbAutoodpowiedzData.Enabled = true;
                    tbDataAlertuOObiegowce.Enabled = true;
                    tbDataGenerowaniaObiegowki.Enabled = true;
                    if (row.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                    {
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = true;
                    }
                    if (row.DO_OPINII_ZARZ_PO_KJ == "T" && row.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                        && row.DATA_ODRZUCENIA_ZA <= DateTime.MinValue)
                    {
                        lblAdresaciZA.Visible = true;
                        cblZarz.Visible = true;
                        OdswiezMaileZarz();
                    }
                }
                else if (row.ZARZ == "T" && row.DATA_AKCEPTACJI_ZA <= DateTime.MinValue && row.DATA_ODRZUCENIA_ZA <= DateTime.MinValue 
                    && row.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                {
                    // The board sees the lawyer's opinion read-only and may write its own when the
                    // request requires a board opinion.
                    if (row.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                    {
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = true;
                    }
                    if (row.DO_OPINII_ZARZ_PO_KJ.ToString()=="T")
                    {
                        divOpiniaZarzadu.Style["display"] = "block";
                        tbOpiniaZarzadu.ReadOnly = false;
                    }
                }
                else
                {
                    // No editing role for the current stage: all request fields are locked, and
                    // any existing opinions are shown read-only.
                    tbDataZmiany.Enabled = false;
                    tbDataBlokProgram.Enabled = false;
                    ddlBlokadaemail.Enabled = false;
                    tbDataBlokEMail.Enabled = false;
                    tbPrzekierowanieDataDo.Enabled = false;
                    tbUzasadnienie.ReadOnly = true;
                    btnStronaWypowiadajaca.Enabled = false;
                    tbAutoodpowiedz.ReadOnly = true;
                    tbAutoodpowiedzData.Enabled = false;
                    if (row.DO_OPINII_ZARZ_PO_KJ.ToString() == "T" && row.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                    {
                        divOpiniaZarzadu.Style["display"] = "block";
                        tbOpiniaZarzadu.ReadOnly = true;
                    }
                    if (row.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                    {
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = true;
                    }
                }
                // View mode is applied after the role branches, so its disables override what they
                // enabled.
                if (Session["ROZW_CP_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    UstawDoPrzegladaj();
                }
                // The checklist is enabled for KJ before acceptance or for PAK during entry.
                if ((row.KJ=="T" && row.DATA_AKCEPTACJI_KJ<=DateTime.MinValue)
                    || (row.PAK =="T" && row.DATA_WYPELNIENIA<=DateTime.MinValue && row.DATA_AKCEPTACJI_KJ<=DateTime.MinValue))
                {//gdy na etapie wprowadzania lub edycji wypowiedzenia
                    dlPozycjeObiegowki.Enabled = true;
                }

                // Submitting to the unit head is possible only during entry, meaning no fill date
                // and no KJ acceptance.
                if (row.DATA_WYPELNIENIA<=System.DateTime.MinValue && row.DATA_AKCEPTACJI_KJ<=System.DateTime.MinValue)
                {//wprowadzanie lub edycja wypowiedzenia lub porozumienia
                    if (row.PAK=="T" || row.KJ=="T")
                    {
                        btnDoAkceptacjiKJ.Visible=true;btnDoAkceptacjiKJ.Enabled=true;
                    }
                }
                // The unit head may accept while not yet accepted and not cancelled.
                if (row.DATA_AKCEPTACJI_KJ<=System.DateTime.MinValue && row.KJ=="T" && row.DATA_ANULOWANIA <=System.DateTime.MinValue)
                {//wniosek o porozumienie - opiniowanie
                    btnAkceptujKJ.Visible=true;btnAkceptujKJ.Enabled=true;
                }

				// The printed checklist exists only in version 1, from KJ acceptance until
				// approval or cancellation.
				if (row.DATA_AKCEPTACJI_KJ > System.DateTime.MinValue && row.DATA_ZATWIERDZENIA_OBIEGOWKI <= System.DateTime.MinValue && row.DATA_ANULOWANIA <= System.DateTime.MinValue)
				{
					if (row.KJ=="T" || row.PAK=="T")
					{
                        if (wersjaObiegowki=="1")
					        {
                            btnDrukujObiegowke.Enabled=true;btnDrukujObiegowke.Visible=true;
                        }
                    }
                }

                // The lawyer acts after KJ acceptance and before their own acceptance. The button
                // text changes when the board must give its opinion next.
                if (row.DATA_AKCEPTACJI_KJ > DateTime.MinValue && row.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && row.PRW == "T" && row.DATA_ANULOWANIA <= DateTime.MinValue)
                {//PR
                    btnAkceptujPrawnik.Visible = true;
                    btnAkceptujPrawnik.Enabled = true;
                    if (row.DO_OPINII_ZARZ_PO_KJ != null && row.DO_OPINII_ZARZ_PO_KJ == "T")
                        btnAkceptujPrawnik.Text = "Do akceptacji zarządu";
                }
                // The board decides after KJ and lawyer acceptance while no board decision,
                // signature or cancellation exists.
                if (row.DO_OPINII_ZARZ_PO_KJ == "T" && row.DATA_AKCEPTACJI_KJ > DateTime.MinValue && row.DATA_AKCEPTACJI_PRW > DateTime.MinValue
                    && row.DATA_PODPISANIA <= DateTime.MinValue && row.DATA_ANULOWANIA <= DateTime.MinValue && row.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                    && row.DATA_ODRZUCENIA_ZA <= DateTime.MinValue && row.ZARZ == "T")
                {//akceptacja lub odrzucenie wniosku przez zarząd
                    btnZarzadAkceptuj.Enabled = true;
                    btnZarzadAkceptuj.Visible = true;
                    btnZarzadOdrzuc.Enabled = true;
                    btnZarzOdrzucPopUp.Visible = true;
                }

                // Printing opens after KJ and lawyer acceptance. When a board opinion is required,
                // only the AK role sees it, and only after board acceptance.
                if (row.DATA_AKCEPTACJI_KJ > DateTime.MinValue && row.DATA_AKCEPTACJI_PRW > DateTime.MinValue
                    && row.DATA_PODPISANIA <= DateTime.MinValue && row.DATA_ANULOWANIA <= DateTime.MinValue)
                {//KJ/PR/PAK/ZA    
                    if (row.KJ=="T" || row.PAK=="T" || row.AK=="T")
                    {
                        if (row.DO_OPINII_ZARZ_PO_KJ == "T")
                        {
                            if (row.AK == "T" && row.DATA_AKCEPTACJI_ZA > DateTime.MinValue)
                            {
                                btnWydruk.Enabled = true;
                                btnWydruk.Visible = true;
                            }
                        }
                        else
                        {
                            btnWydruk.Enabled = true;
                            btnWydruk.Visible = true;
                        }
                    }
                }
                // The conditions page is available to KJ and PRW at any stage.
                if (row.KJ=="T" || row.PRW=="T")
                {
                    btnWarunkiRozwiazania.Enabled = true;
                    btnWarunkiRozwiazania.Visible = true;
                }

                // Signing becomes possible once the request is printed, until it is signed or
                // cancelled.
                if (row.DATA_WYDRUKOWANIA>DateTime.MinValue && row.DATA_ANULOWANIA<=DateTime.MinValue && row.DATA_PODPISANIA<=DateTime.MinValue )
                {//gdy po wydrukowaniu wniosku 
                    if (row.KJ=="T" || row.PAK=="T" || row.ZARZ=="T")
                    {
                        btnPodpisano.Enabled=true;btnPodpisano.Visible=true;
                    }
                }
                // Cancelling needs lawyer acceptance. When the board must give its opinion, board
                // acceptance is also needed.
                if (row.DATA_AKCEPTACJI_PRW > DateTime.MinValue && row.DATA_ANULOWANIA <= DateTime.MinValue && row.DATA_PODPISANIA <= DateTime.MinValue)
                {//anulowanie wniosku po zatwierdzeniu przez prawnika
                    if (row.KJ == "T" || row.PAK == "T")
                    {
                        if (row.DO_OPINII_ZARZ_PO_KJ == "T" && row.DATA_AKCEPTACJI_ZA > DateTime.MinValue)
                        {
                            btnAnulowano.Enabled = true;
                            btnAnulowano.Visible = true;
                        }
                        else if (row.DO_OPINII_ZARZ_PO_KJ != "T")
                        {
                            btnAnulowano.Enabled = true;
                            btnAnulowano.Visible = true;
                        }
                    }
                }
                // Checklist approval follows its print in version 1, for the unit head, after
                // lawyer acceptance.
                if (row.DATA_WYDRUKOWANIA_OBIEGOWKI>DateTime.MinValue && row.DATA_ANULOWANIA <= DateTime.MinValue && row.DATA_ZATWIERDZENIA_OBIEGOWKI <= DateTime.MinValue
					&& row.DATA_AKCEPTACJI_PRW > DateTime.MinValue && row.KJ == "T" && wersjaObiegowki=="1")
				{
					btnZatwierdzonoObiegowke.Visible = true;
					btnZatwierdzonoObiegowke.Enabled = true;
				}
			}
        }

        #region Buttony

        /// <summary>
        /// Returns to the list and keeps the session keys. The true argument ends the current
        /// response.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
        }

        /// <summary>
        /// Saves or deletes. A save validates without the acceptance checks, copies the controls,
        /// writes the row and, for version 1, the checklist ticks, then returns to the list.
        /// </summary>
        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
			if (Session["ROZW_CP_AKCJA"].ToString() != "USUN")
			{
				// akceptacja=false, so the termination-date and app-block day checks are skipped
				// on a plain save.
				if (!PoprawneDane(false))
				{
					return;
				}
				ZapiszDoSesji();
                string wersjaObiegowki = "1";
                string dbError = "";
                if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref dbError, ref wersjaObiegowki))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + dbError);
                    return;
                }
                if (string.IsNullOrEmpty(wersjaObiegowki))
                    wersjaObiegowki = "1";
				if (Zapisz())
				{
					bool ok = true;
					// Checklist ticks are written only for version 1, after the main record
					// exists.
					if (wersjaObiegowki=="1")
					{
						ok = ZapiszWybrane();
					}
					if (ok)
					{
						// A new request clears its session keys so the next visit starts clean. An
						// edit keeps them.
						if (Session["ROZW_CP_AKCJA"].ToString() == "DODAJ")
						{
							Session["ROZW_CP_AKCJA"] = null;
							Session["ROZW_CP_ROW"] = null;
							Session["ROZW_CP_OB"] = null;
						}
						Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
					}
				}
			}
			else
			{
				// The delete path skips validation and ZapiszDoSesji, and Zapisz sends the row as
				// loaded.
				if (Zapisz())
				{
					if (Session["ROZW_CP_AKCJA"].ToString() == "USUN")
					{
						Session["ROZW_CP_AKCJA"] = null;
						Session["ROZW_CP_ROW"] = null;
						Session["ROZW_CP_OB"] = null;
					}
					Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
				}
			}
        }

        /// <summary>
        /// After signing, the action and the row are cleared before leaving.
        /// </summary>
        protected void btnPodpisano_Click(object sender, System.EventArgs e)
        {
            if (Podpisano())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        protected void btnAnulowano_Click(object sender, System.EventArgs e)
        {
            if (Anulowano())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        protected void btnZatwierdzonoObiegowke_Click(object sender, System.EventArgs e)
        {
            if (ZatwierdzonoObiegowke())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        /// <summary>
        /// A forced recompute overwrites the termination and block dates, and the version-2
        /// checklist dates are then rebuilt from the new date.
        /// </summary>
        protected void btnAktualizujDate_Click(object sender, EventArgs e)
        {
            AktualizujDateRozwiazania(true,false);
            if (Session["ROZW_CP_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                AktualizujDatyObiegowki(row.DATA_ROZWIAZANIA);
            }
        }

        /// <summary>
        /// A successful submit clears the session action and row and returns to the list. On
        /// failure the page stays with the error shown.
        /// </summary>
        protected void btnDoAkceptacjiKJ_Click(object sender, EventArgs e)
        {
            if (DoAkceptacjiKJ())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        /// <summary>
        /// Same exit pattern as the submit handler, for unit head acceptance.
        /// </summary>
        protected void btnAkceptujKJ_Click(object sender, EventArgs e)
        {
            if (AkceptacjaKJ())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        /// <summary>
        /// Same exit pattern for lawyer acceptance.
        /// </summary>
        protected void btnAkceptujPrawnik_Click(object sender, EventArgs e)
        {
            if (AkceptacjaPRW())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        /// <summary>
        /// Validates with acceptance checks, then copies the controls so the typed board opinion
        /// reaches OPINIA_ZA.
        /// </summary>
        protected void btnZarzadAkceptuj_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane(true))
            {
                return;
            }
            ZapiszDoSesji();
            if (ZaakceptowanoZARZ())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        /// <summary>
        /// The rejection path copies the board opinion in the same way before ODR_ZA.
        /// </summary>
        protected void btnZarzadOdrzuc_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane(true))
            {
                return;
            }
            ZapiszDoSesji();
            if (OdrzuconoZARZ())
            {
                Session["ROZW_CP_AKCJA"] = null;
                Session["ROZW_CP_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPLista2.aspx",true);
            }
        }

        /// <summary>
        /// Runs only when the app setting is present. It serialises the checklist parameters to
        /// XML, fetches the PDF as base64 text from the remote call, and streams it to the browser
        /// as a download.
        /// </summary>
        protected void btnDrukujObiegowke_Click(object sender, System.EventArgs e)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["ROZW_CP_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                    string parametry = "";
                    string tekstPdf = "";
                    try
                    {
                        brineBex.KartaObiegowaParametry param = new brineBex.KartaObiegowaParametry();
                        param.IdUmowy = row.ID_UMOWY;
                        param.IdRozwiazania = row.ID_ROZWIAZANIA;
                        param.Wspolpracownik = true;
                        param.OznaczJakoWydrukowana = true;
                        param.RodzajUmowy = "CP";
                        // The parameter object is turned into XML with the shared XML helper
                        // before the remote call.
                        parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.KartaObiegowaParametry), param);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                        return;
                    }

                    try
                    {
                        tekstPdf = brineBex.Pobierz.PobierzPdfWs(parametry, "KartaObiegowaPobierzPdf", "www");
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                        return;
                    }
                    // A null or blank reply sends nothing and shows no error.
                    if ((tekstPdf != null) && (tekstPdf.Trim() != ""))
                    {
                        try
                        {
                            // Convert.FromBase64String throws on text that is not valid base64,
                            // and the catch shows it as a display error.
                            byte[] pdf = Convert.FromBase64String(tekstPdf);
                            Response.ClearContent();
                            Response.ClearHeaders();
                            // The download name joins the surname and first name from the session
                            // row.
                            Response.AppendHeader("Content-Disposition", "attachment;filename=KartaObiegowa_" + row.NAZWISKO + "_" + row.IMIE + ".pdf");
                            Response.AppendHeader("Content-Length", pdf.Length.ToString());
                            Response.ContentType = "application/pdf";
                            Response.BinaryWrite(pdf);
                            Response.End();
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The print page itself opened from the client script. Here only the session row gets a
        /// print time, and the buttons are recomputed so that signing becomes visible.
        /// </summary>
        protected void btnWydruk_Click(object sender, System.EventArgs e)
        {
            if (Session["ROZW_CP_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                // Set in memory only and not saved by this handler.
                row.DATA_WYDRUKOWANIA = DateTime.Now;
                UstawPrzyciski();
            }
        }

        /// <summary>
        /// Saves the typed values into the session row before leaving, so the picker page can come
        /// back with ODSWIEZ without losing them. The contract id is passed on when it is known.
        /// </summary>
        protected void btnStronaWypowiadajaca_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji() ;
            Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
            if (row.ID_UMOWY != Guid.Empty)
                Response.Redirect("AdmWypowiedzenieSposobyRozwiazania.aspx?STRONA=AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx&ID_UMOWY=" + row.ID_UMOWY.ToString(),true);
            else
                Response.Redirect("AdmWypowiedzenieSposobyRozwiazania.aspx?STRONA=AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx",true);

        }

        /// <summary>
        /// Leaves for the conditions page. View mode and a disabled save button open it read-only,
        /// and otherwise the row is saved first and opened for editing.
        /// </summary>
        protected void btnWarunkiRozwiazania_Click(object sender, System.EventArgs e)
        {
            // In view mode the controls are not copied, so the session row stays as it was loaded.
            if (Session["ROZW_CP_AKCJA"].ToString().ToUpper() != "PRZEGLADAJ")
                ZapiszDoSesji();
            // Validation runs without acceptance checks. If it fails, the page stays and shows the
            // messages.
            if (PoprawneDane(false))
            {
                if (Session["ROZW_CP_AKCJA"] != null)
                {
                    if (Session["ROZW_CP_AKCJA"].ToString().ToUpper() == "PRZEGLADAJ")
                    {
                        Response.Redirect("AdmWypowiedzenieRozwiazanieCPRozwiazanieEdycja.aspx?WYDRUK=N&AKCJA=PRZEGLADAJ&AKCJA_POWROT=PRZEGLADAJ", true); 
                    }
                    else
                    {
                        if (!btnZapisz.Enabled)
                        {//etapy do akceptacji KJ i ostatnie
                            Response.Redirect("AdmWypowiedzenieRozwiazanieCPRozwiazanieEdycja.aspx?WYDRUK=N&AKCJA=PRZEGLADAJ&AKCJA_POWROT=EDYTUJ", true);
                        }
                        else
                        {
                            // Redirects only after a successful save, so the conditions page sees
                            // the stored resolution method.
                            if (Zapisz())
                            {
                                Response.Redirect("AdmWypowiedzenieRozwiazanieCPRozwiazanieEdycja.aspx?WYDRUK=N&AKCJA=EDYTUJ&AKCJA_POWROT=EDYTUJ", true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the fields that belong to the selected block kind. The block and redirect kinds
        /// take the app-block date as their start, and a redirect gets a default end one month
        /// later.
        /// </summary>
        protected void ddlBlokadaemail_SelectedIndexChanged(object sender, EventArgs e)
        {
            string loginLdapON = "N";
            string dbError = "";
            // The LDAP option also decides whether the redirect section may appear at all.
            if (!Data.OdczytajOpcje("OBSLUGA_LDAP", ref dbError, ref loginLdapON))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy OBSLUGA_LDAP: " + dbError);
                return;
            }
            if (loginLdapON == "T")
            {
                divAutoodpowiedz.Style["display"] = "block";
                divBlokadaPrzekierowanie.Style["display"] = "block";
            }
            // The sender must be a DropDownList. Other methods pass ddlBlokadaemail directly.
            string rodzajBlokady = ((DropDownList)sender).SelectedValue;
            switch (rodzajBlokady)
            {
                // No block hides and blanks the address and both e-mail dates, so ZapiszDoSesji
                // stores MinValue for them.
                case "Brak blokady":
                        lblAdres.Visible = false;
                        tbAdresPrzekierowanie.Visible = false;
                        lblFormat.Visible = false;
                        tbDataBlokEMail.Visible = false;
                        divBlokadaPrzekierowanie.Style["display"] = "none";
                        tbPrzekierowanieDataDo.Visible = false;
                        lblPrzekierowanieDataDo.Visible = false;
                        tbAdresPrzekierowanie.Text = "";
                        tbDataBlokEMail.Text = "";
                        tbPrzekierowanieDataDo.Text = "";
                        break;
                // A block needs only a start date, and the redirect fields are cleared.
                case "BLOKADA": 
                        lblAdres.Visible = false;
                        tbAdresPrzekierowanie.Visible = false;
                        lblFormat.Visible = true;
                        lblFormat.Text = "Data blokady e-mail(rrrr-mm-dd)";
                        tbDataBlokEMail.Visible = true;
                        if (loginLdapON == "T")
                        {
                            divBlokadaPrzekierowanie.Style["display"] = "block";
                        }
                        else
                        {
                            divBlokadaPrzekierowanie.Style["display"] = "none";
                        }
                        tbPrzekierowanieDataDo.Visible = false;
                        lblPrzekierowanieDataDo.Visible = false;
                        tbAdresPrzekierowanie.Text = "";
                        tbPrzekierowanieDataDo.Text = "";
                        // The e-mail block starts on the same day as the app block.
                        tbDataBlokEMail.Text = tbDataBlokProgram.Text;
                        break;
                // A redirect needs an address, a start date and an end date.
                case "PRZEKIEROWANIE":
                        lblAdres.Visible = true;
                        tbAdresPrzekierowanie.Visible = true;
                        lblFormat.Visible = true;
                        lblFormat.Text = "Data przekierowania (rrrr-mm-dd)";
                        tbDataBlokEMail.Visible = true;
                        if (loginLdapON == "T")
                        {
                            divBlokadaPrzekierowanie.Style["display"] = "block";
                        }
                        else
                        {
                            divBlokadaPrzekierowanie.Style["display"] = "none";
                        }
                        tbPrzekierowanieDataDo.Visible = true;
                        lblPrzekierowanieDataDo.Visible = true;
                        tbDataBlokEMail.Text = tbDataBlokProgram.Text;
                        // A start on the 15th gives a default end on the 15th of the next month,
                        // well inside the three-month limit that PoprawneDane enforces.
                        if (!string.IsNullOrWhiteSpace(tbDataBlokEMail.Text))
                        {
                            CultureInfo DateFormatProvider = CultureInfo.InvariantCulture;
                            DateTime dataBlokadaEmail=DateTime.MinValue;
                            try
                            {
                                dataBlokadaEmail = DateTime.ParseExact(tbDataBlokEMail.Text, "yyyy-MM-dd", DateFormatProvider);
                            }
                            catch
                            {
                                lblError.Text = "Błędny format daty przekierowania od";
                            }
                            // An unreadable start date leaves the end date unchanged.
                            if (dataBlokadaEmail > DateTime.MinValue)
                                tbPrzekierowanieDataDo.Text = dataBlokadaEmail.AddMonths(1).ToString("yyyy-MM-dd");
                        }
                        break;
            }
        }

        /// <summary>
        /// Maps dropdown index 0, 1 or 2 to an agreement, employer notice or employee notice. It
        /// relabels the filing date and recomputes the buttons.
        /// </summary>
        private void ddlStronaWypowiadajaca_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Session["ROZW_CP_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                switch (((DropDownList)sender).SelectedIndex)
                {
                    case 0:
                        lblDataZmiany.Text = "Data porozumienia(rrrr-mm-dd)";
                        row.SPOSOB_ROZWIAZANIA = "POROZUMIENIE";
                        break;
                    case 1:
                        lblDataZmiany.Text = "Data wręczenia wypowiedzenia(rrrr-mm-dd)";
                        row.SPOSOB_ROZWIAZANIA = "PRACODAWCA";
                        break;
                    case 2:
                        lblDataZmiany.Text = "Data wręczenia wypowiedzenia(rrrr-mm-dd)";
                        row.SPOSOB_ROZWIAZANIA = "PRACOWNIK";
                        break;
                }
                UstawPrzyciski();
            }
        }

        /// <summary>
        /// Ignores unreadable text. A readable date forces the recompute of the termination and
        /// block dates and then the checklist dates.
        /// </summary>
        protected void tbDataZmiany_TextChanged(object sender, EventArgs e)
        {
            DateTime test=DateTime.MinValue;
            if (tbDataZmiany.Text != "")
            {
                try
                {
                    test = Convert.ToDateTime(tbDataZmiany.Text);
                }
                catch (Exception)
                {
                    return;
                }
                // wymuszona=true replaces a termination date the user may have set by hand.
                AktualizujDateRozwiazania(true,false);
                if (Session["ROZW_CP_ROW"] != null)
                {
                    Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                    AktualizujDatyObiegowki(row.DATA_ROZWIAZANIA);
                }
            }
        }

        /// <summary>
        /// For agreement-type rows (code POROZ), a typed termination date moves the app block to
        /// the next day and selects the e-mail block. The checklist dates are then rebuilt.
        /// </summary>
        protected void tbDataRozwiazania_TextChanged(object sender, EventArgs e)
        {
            DateTime dataRozw = DateTime.MinValue;
			if (Session["ROZW_CP_ROW"] != null)
			{
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
				// Other codes leave dataRozw at MinValue, and AktualizujDatyObiegowki ignores a
				// MinValue date.
				if (tbDataRozwiazania.Text != "" && row.KOD_ROZWIAZANIA=="POROZ")
				{
					try
					{
						dataRozw = Convert.ToDateTime(tbDataRozwiazania.Text);
						// For a typed termination on the 10th, the app block becomes the 11th.
						row.BLOKADA_APLIKACJI_DATA = dataRozw.AddDays(1);
						tbDataBlokProgram.Text = row.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
						ddlBlokadaemail.SelectedValue = "BLOKADA";
						row.BLOKADA_EMAIL_DATA = row.DATA_ROZWIAZANIA.AddDays(1);
						tbDataBlokEMail.Text = row.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
						ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, EventArgs.Empty);
					}
					catch (Exception)
					{
						return;
					}
				}
				AktualizujDatyObiegowki(dataRozw);
			}
		}

        /// <summary>
        /// Handler with an empty body, so a change of the text box triggers no action here.
        /// </summary>
        private void tbStronaWypowiadajaca_TextChanged(object sender, EventArgs e)
        {
        }

		#endregion

        /// <summary>
        /// InitializeComponent must create the connection and commands before base.OnInit, so they
        /// exist when Page_Load runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdWarunkiUmowy = new System.Data.SqlClient.SqlCommand();
            this.dsWspolpracaCP = new GardaRia.KOLKaP.DsWspolpracaCP();
            this.cmdRozwiazanieCPBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList = new System.Data.SqlClient.SqlCommand();
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=app_user;data source=dbserver.example;persi" +
    "st security info=False;initial catalog=LanriZo_TEST";
            // 
            // cmdWarunkiUmowy
            // 
            this.cmdWarunkiUmowy.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
            this.cmdWarunkiUmowy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWarunkiUmowy.Connection = this.conn;
            this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdRozwiazanieCPBatch
            // 
            this.cmdRozwiazanieCPBatch.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_CP_BATCH]";
            this.cmdRozwiazanieCPBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRozwiazanieCPBatch.Connection = this.conn;
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPOSOBU_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ROZWIAZANIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UZASADNIENIE", System.Data.SqlDbType.VarChar, 4000));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_RODZAJ", System.Data.SqlDbType.VarChar, 30));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_DATA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_ADRES", System.Data.SqlDbType.VarChar, 256));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_APLIKACJI_DATA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZLOZENIA_WYPOWIEDZENIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRZEKIEROWANIE_EMAIL_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AUTOODPOWIEDZ_DATA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AUTOODPOWIEDZ", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Text));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_PRW", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_GENEROWANIA_OBIEGOWKI", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieCPBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ALERTU_O_OBIEGOWCE", System.Data.SqlDbType.DateTime, 8));
            // 
            // cmdAkRozwiazanieUmowyCpObiegowkaWybraneList
            // 
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST]";
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.Connection = this.conn;
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkRozwiazanieUmowyCpObiegowkaWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch
            // 
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_BATCH]";
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.Connection = this.conn;
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkRozwiazanieUmowyCPObiegowkaWybraneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POZYCJE_XML", System.Data.SqlDbType.VarChar));
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();

        }

		/// <summary>
		/// Checks whether the employee holds a contract in another company on the termination date.
		/// It returns false with err on failure, and otherwise sets the flag and builds one message
		/// per contract found.
		/// </summary>
		private Boolean JestWInnejFirmie(ref Boolean jestWInnejFirmie, ref String komunikat, ref String err)
		{
			jestWInnejFirmie = false;
			if (Session["ROZW_CP_ROW"] == null)
			{
				err = "Brak ROZW_ROW podczas sprawdzania umów w innych firmach.";
				return false;
			}
			GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
			// When neither an e-mail block date nor an autoreply date is set, nothing would be
			// changed on the account, so the check is skipped and the flag stays false.
			if (row.BLOKADA_EMAIL_DATA <= DateTime.MinValue && row.AUTOODPOWIEDZ_DATA <= DateTime.MinValue)
			{
				return true;
			}
			SqlCommand Csr = new SqlCommand();
			Csr.CommandText = "DBO.INNE_UMOWY_PRACOWNIKA_BAZY_LIST";
			Csr.CommandType = CommandType.StoredProcedure;
			Csr.Connection = conn;
			Csr.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
			Csr.Parameters.Add("@P_DATA", SqlDbType.DateTime);
			try
			{
				Csr.Parameters["@P_ID_UMOWY"].Value = row.ID_UMOWY;
				// Without a termination date the procedure receives DBNull.
				if (row.DATA_ROZWIAZANIA > DateTime.MinValue)
				{
					Csr.Parameters["@P_DATA"].Value = row.DATA_ROZWIAZANIA;
				}
				else
					Csr.Parameters["@P_DATA"].Value = DBNull.Value;
			}
			catch (Exception ex)
			{
				err = "Błąd podczas uzupełniania parametrów JestWInnejFirmie(): " + ex.ToString();
				return false;
			}
			DataTable tabela = new DataTable();
			DataColumn dc1 = new DataColumn("DATA_OD", typeof(DateTime));
			DataColumn dc2 = new DataColumn("DATA_DO", typeof(DateTime));
			tabela.Columns.Add(dc1);
			tabela.Columns.Add(dc2);
			// Only the date columns are predeclared. NAZWA_UMOWY and NAZWA_FIRMY come from the
			// procedure result.
			Data.GetTable(Csr, tabela, ref err);
			if (err != "")
			{
				return false;
			}
			else
			{
				// Any row at all blocks the save.
				if (tabela.Rows.Count > 0)
				{
					jestWInnejFirmie = true;
					for (int i = 0; i < tabela.Rows.Count; i++)
					{
						// A null DATA_DO is reported as a contract for an indefinite period.
						if (tabela.Rows[i]["DATA_DO"] is DateTime)
						{
							string dataDo = ((DateTime)tabela.Rows[i]["DATA_DO"]).ToString("yyyy-MM-dd");
							komunikat += "Konta nie można zablokować / przekierować / ustawić autoodpowiedzi. Pracownik posiada umowę " + tabela.Rows[i]["NAZWA_UMOWY"]?.ToString()
								+ " ważną do " + dataDo + " w firmie " + tabela.Rows[i]["NAZWA_FIRMY"]?.ToString();
						}
						else
						{
							komunikat += "Konta nie można zablokować / przekierować / ustawić autoodpowiedzi. Pracownik posiada umowę " + tabela.Rows[i]["NAZWA_UMOWY"]?.ToString()
								+ " na czas nieokreślony w firmie " + tabela.Rows[i]["NAZWA_FIRMY"]?.ToString();
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Version 2 only: the generation date is the termination date minus 7 days but not earlier
		/// than today, and the alert date is set to the same day. For a termination 20 days ahead,
		/// generation falls 13 days ahead; for one 3 days ahead, it falls today.
		/// </summary>
		private void AktualizujDatyObiegowki(DateTime data)
		{
			if (Session["ROZW_CP_ROW"] != null)
			{
				Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

				// Skipping MinValue also matters because subtracting 7 days from DateTime.MinValue
				// would throw ArgumentOutOfRangeException.
				if (data > DateTime.MinValue)
				{
					string wersjaObiegowki = "1";
					string dbError = "";
					if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref dbError, ref wersjaObiegowki))
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + dbError);
						return;
					}
					// Here an empty option value is not defaulted, so it counts as neither version
					// and nothing changes.
					if (wersjaObiegowki == "2")
					{
						if (data.AddDays(-7) >= DateTime.Now.Date)
						{
							row.DATA_GENEROWANIA_OBIEGOWKI = data.AddDays(-7);
						}
						else
						{
							row.DATA_GENEROWANIA_OBIEGOWKI = DateTime.Now.Date;
						}
						tbDataGenerowaniaObiegowki.Text = row.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
						row.DATA_ALERTU_O_OBIEGOWCE = row.DATA_GENEROWANIA_OBIEGOWKI;
						tbDataAlertuOObiegowce.Text = row.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
					}
				}
			}
		}

		/// <summary>
		/// Takes a typed generation date, rejects a past date that is not after the termination
		/// date, and copies the date into the row as both generation and alert date.
		/// </summary>
		protected void tbDataGenerowaniaObiegowki_TextChanged(object sender, EventArgs e)
		{
			if (Session["ROZW_CP_ROW"] != null)
			{
				DateTime data = DateTime.MinValue;
				DateTime dataRozw = DateTime.MinValue;
				if (!string.IsNullOrWhiteSpace(tbDataGenerowaniaObiegowki.Text))
				{
					try
					{
						data = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text);
					}
					catch (Exception)
					{
						lblError.Text = Wspolne.FormatJQueryError("Błędna data generowania obiegówki.");
						return;
					}
					try
					{
						dataRozw = Convert.ToDateTime(tbDataRozwiazania.Text);
					}
					catch (Exception)
					{
						lblError.Text = Wspolne.FormatJQueryError("Błędna data rozwiązania umowy.");
						return;
					}
					// With today as day D and termination on D+10, D-1 is rejected. D+12 passes
					// here because it is after the termination, but PoprawneDane rejects it later.
					if (data < DateTime.Now.Date && data <= dataRozw)
					{
						lblError.Text = Wspolne.FormatJQueryError("Data generowania obiegówki nie może być mniejsza od daty dzisiejszej.");
						return;
					}
					Class.Wspolpraca.RozwiazaniaCPRow row = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
					// The alert date always follows the generation date, and the user may change
					// the alert box separately afterwards.
					row.DATA_GENEROWANIA_OBIEGOWKI = data;
					row.DATA_ALERTU_O_OBIEGOWCE = row.DATA_GENEROWANIA_OBIEGOWKI;
					if (row.DATA_GENEROWANIA_OBIEGOWKI > DateTime.MinValue)
					{
						tbDataAlertuOObiegowce.Text = row.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
					}
					else
					{
						tbDataAlertuOObiegowce.Text = "";
					}
				}
				else
				{
					// A blank generation date also blanks the alert box but leaves the row's dates
					// unchanged.
					tbDataAlertuOObiegowce.Text = "";
				}
			}
		}
    }
}
