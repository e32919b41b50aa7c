/*
 * Runs the detail page for one employment termination request: it shows the request, checks its
 * dates and sends it through a workflow. A request is moved between stages by one batch stored
 * procedure, whose @P_OPERACJA code is set before each call. The request is held in session as a
 * RozwiazaniaRow under ROZW_ROW, with the page mode in ROZW_AKCJA and the chosen recipients in
 * ROZW_ZARZ. Its ids are also kept in ViewState. Each action handler follows the same order:
 * PoprawneDane validates the form, ZapiszDoSesji copies the form into the row, Zapisz saves the
 * row, and then a stage method runs. UstawPrzyciski decides which buttons and fields are active,
 * based on the row's flags and stage dates.
 */
using System;
using System.Collections;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Globalization;

using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using Wspolpraca = GardaRia.KOLKaP.Class.Wspolpraca;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;

namespace GardaRia.KOLKaP
{
    public class AdmWypowiedzenieRozwiazanieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by every command on the page. Page_Load replaces its designer connection string
        /// with the one stored in session, so each request talks to the session's database.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdRozwiazanieBatch;
        /// <summary>
        /// Reads the current contract terms into dsWspolpraca.AK_STARE_WARUNKI_LIST. Those terms
        /// supply the unit, position and the KJ, PRW, PAK, ZARZ, AK and DO_OPINII_ZARZ_PO_KJ flags
        /// that drive the workflow branches.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdWarunkiUmowy;
        protected DsWspolpraca dsWspolpraca;
        protected DsRapSwiadectwaPracy dsRapSwiadectwaPracy;
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected HtmlForm Form1;
        protected HtmlGenericControl textAreaPopUp;
        protected Label lblError;
        protected LinkButton btnWydruk;
        protected LinkButton btnDrukujObiegowke;
        protected LinkButton btnDoPrawnika;
        protected LinkButton btnDoWydruku;
        protected LinkButton btnPodpisano;
        protected LinkButton btnAnulowano;
        protected LinkButton btnZatwierdzonoObiegowke;
        protected LinkButton btnDoZarzadu;
        protected LinkButton btnZarzadAkceptuj;
        protected HtmlInputButton btnZarzOdrzucPopUp;
        /// <summary>
        /// Page_Load hides this button with a visibility style instead of Visible=false. It is
        /// therefore still rendered and can still post back, while btnZarzOdrzucPopUp is the
        /// control the user sees.
        /// </summary>
        protected LinkButton btnZarzadOdrzuc;
        protected LinkButton btnPowrot;
        protected LinkButton btnZapisz;
        protected TextBox tbDrukuj;
        protected Label lblNazwisko;
        protected Label lblImie;
        protected Label lblStatus;
        protected Label lblStanowisko;
        protected Label lblJednostka;
        protected Label lblAdresaciZA;
        /// <summary>
        /// Recipient list: each item value is a user id GUID string and its text is an e-mail
        /// address wrapped in small tags. The tags are stripped again when the recipients XML is
        /// built.
        /// </summary>
        protected CheckBoxList cblZarz;
        protected DropDownList ddlStronaWypowiadajaca;
        protected Label lblDataZmiany;
        /// <summary>
        /// Date the notice was handed over, or the agreement date. It is entered as yyyy-MM-dd and
        /// parsed with Convert.ToDateTime under the current culture.
        /// </summary>
        protected TextBox tbDataZmiany;
        protected TextBox tbDataRozwiazania;
        protected LinkButton btnAktualizujDate;
        protected TextBox tbPowod;
        protected HtmlGenericControl divPrzyczyna;
        protected Label lblPrzyczyna;
        protected TextBox tbPrzyczyna;
        protected HtmlGenericControl divOpiniaPrawnika;
        protected Label lblOpiniaPrawnika;
        protected TextBox tbOpiniaPrawnika;
        protected HtmlGenericControl divOpiniaZarzadu;
        protected Label lblOpniaZarzadu;
        protected TextBox tbOpiniaZarzadu;
        protected Label lblDataBlokProgram;
        protected TextBox tbDataBlokProgram;
        protected HtmlGenericControl divBlokadaEmail;
        /// <summary>
        /// Holds the values BLOKADA and PRZEKIEROWANIE, plus a "Brak blokady" item that is added
        /// only on demand. Elsewhere the code treats "Brak blokady" as meaning that no blocking
        /// kind is stored.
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
        protected TextBox tbDataGenerowaniaObiegowki;
        protected TextBox tbDataAlertuOObiegowce;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // When the session check fails the method returns before the connection string is set.
            // No initialisation below runs in that case.
            if (!Wspolne.SprawdzSesje(this, ViewState))
            {
                return;
            } 
            else
            {
                // Session["CONNECTION_STRING"] must be present. A missing entry throws a
                // NullReferenceException here.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }


            string akcja;

            // AKCJA may come from the query string or from the form. When it is absent it is null,
            // which still passes the != "" test below, but the switch then matches no case.
            akcja = Request["AKCJA"];

            if (IsPostBack == false)
            {
                if (akcja != "")
                {
                    // Fills the blocking dropdown before any branch sets SelectedValue on it.
                    // Assigning a value that is not in the list would fail.
                    OdswiezBlokady();

                    Guid idUmowy;

                    switch (akcja)
                    {
                        case "DODAJ":

                            try
                            {
                                // A missing or malformed id makes the Guid constructor throw. The
                                // exception message is shown and the rest of the page setup is
                                // skipped.
                                idUmowy = new Guid(Request["ID_UMOWY"]);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błędne id_umowy: " + ex.Message);
                                return;
                            }

                            // A brand-new request gets its id here. The id is kept in ViewState so
                            // that later postbacks and ZapiszDoSesji reuse it and do not generate
                            // a new one.
                            ViewState["ID_ROZWIAZANIA"] = Guid.NewGuid();
                            ViewState["ID_UMOWY"] = idUmowy;

                            // tworzymy nowy wiersz
                            Wspolpraca.RozwiazaniaRow r = new Wspolpraca.RozwiazaniaRow();
                            r.ID_ROZWIAZANIA = (Guid)ViewState["ID_ROZWIAZANIA"];
                            r.ID_UMOWY = (Guid)ViewState["ID_UMOWY"];
                            // The default kind matches the first dropdown item, so a new request
                            // starts with e-mail blocking selected.
                            r.BLOKADA_EMAIL_RODZAJ = "BLOKADA";


                            // Later code on this page reads the request only from this session
                            // entry. PobierzStanowiskaIJednostkiPracownika fills it in next, for
                            // the DODAJ path.
                            Session["ROZW_ROW"] = r;

                            btnZapisz.Text = "Zapisz";
                            // When the confirm dialog returns false, the browser cancels the
                            // postback and btnZapisz_Click never runs.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            Session["ROZW_AKCJA"] = akcja;

                            break;
                        // EDYTUJ and USUN create no row. They rely on whatever ROZW_ROW the
                        // session already holds, which PrzepiszZSesji then copies into the
                        // controls.
                        case "EDYTUJ":

                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            Session["ROZW_AKCJA"] = akcja;

                            break;

                        case "USUN":

                            // In USUN mode the same save button triggers the DELETE operation,
                            // because Zapisz maps the mode to the operation code.
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");

                            Session["ROZW_AKCJA"] = akcja;

                            break;
                        case "PRZEGLADAJ":

                            // Viewing mode locks the inputs first. UstawPrzyciski, called below,
                            // can still show stage buttons but also ends in read-only branches for
                            // most states.
                            UstawDoPrzegladaj();

                            Session["ROZW_AKCJA"] = akcja;                           

                            break;
                    }
                }


                // A new request pulls its data from the contract. Every other mode rebuilds the
                // controls from the session row.
                if (Request["AKCJA"] == "DODAJ")
                    PobierzStanowiskaIJednostkiPracownika();
                else
                    PrzepiszZSesji();
                
                // Runs after the controls are filled, because its branches read the row's dates
                // and flags and may enable fields on top of the read-only defaults it sets first.
                UstawPrzyciski();

                btnWydruk.Attributes.Add("OnClick", "javascript: DrukujClick();");
                // Without ZENDERIO_URL the clearance form opens as a local print page in the browser.
                // With it, the click posts back and the PDF comes from the zendeRio service in
                // btnDrukujObiegowke_Click.
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                {
                    // The print window is wired only when the setting is missing. With the setting
                    // present no client handler is added here, and the click goes to
                    // btnDrukujObiegowke_Click.
                    btnDrukujObiegowke.Attributes.Add("onclick", "window.open('AdmWypowiedzenieRozwiazanieObiegowkaWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
                    
                }
                btnPodpisano.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako podpisany?');");
                btnAnulowano.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako anulowany?');");
                btnDoPrawnika.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do opinii prawnika?');");
                btnDoWydruku.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako do wydruku?');");
                // Kept on the page but invisible; only the pop-up button is shown to the user.
                btnZarzadOdrzuc.Attributes.Add("style", "visibility: hidden");
                // Shows a blocking overlay while the save runs. There is no confirm here, so the
                // postback always proceeds.
                btnDoZarzadu.Attributes.Add("OnClick", "javascript: $.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><span style=\"font-size:12pt;\"> Trwa zapisywanie danych.</span><div style=\"heigth:20px;\">&nbsp;<div>' });");
                btnZarzadAkceptuj.Attributes.Add("OnClick", "javascript: $.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><span style=\"font-size:12pt;\"> Trwa zapisywanie danych.</span><div style=\"heigth:20px;\">&nbsp;<div>' });");

            }

        }

        private void OdswiezBlokady()
        {
            // Items are added only to an empty list, so repeated calls do not create duplicates.
            // On postbacks the list already comes back from view state.
            if (ddlBlokadaemail.Items == null || ddlBlokadaemail.Items.Count == 0)
            {
                ddlBlokadaemail.Items.Add(new ListItem("Blokada od dnia", "BLOKADA"));
                ddlBlokadaemail.Items.Add(new ListItem("Przekierowania od dnia", "PRZEKIEROWANIE"));
            }
        }

        private void PobierzStanowiskaIJednostkiPracownika()
        {
            // Names come straight from the request and are HTML-encoded before display.
            lblImie.Text = HttpUtility.HtmlEncode(Request["IMIE"]);
            lblNazwisko.Text = HttpUtility.HtmlEncode(Request["NAZWISKO"]);
            lblStatus.Text = "Wprowadzanie";                       

            // Skips the lookup when the id is empty, missing, or equal to the literal text &nbsp;.
            if (
                Request["ID_UMOWY"] != null
                && Request["ID_UMOWY"] != ""
                && Request["ID_UMOWY"] != "&nbsp;"
                )
            {

                try
                {

                    string err = "";

                    // Parsing happens inside the try, so a malformed id ends up in the catch and
                    // its message is shown.
                    cmdWarunkiUmowy.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);

                    if (!Data.GetTable(cmdWarunkiUmowy, dsWspolpraca.AK_STARE_WARUNKI_LIST, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return;
                    }

                    // Only the first returned row is used. When no row comes back, the labels stay
                    // empty and the session row is left unchanged.
                    if (dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {
                        lblJednostka.Text =
                            dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();

                        lblStanowisko.Text =
                            dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();

                        Wspolpraca.RozwiazaniaRow r = new Wspolpraca.RozwiazaniaRow();

                        // On the DODAJ path Page_Load has just stored ROZW_ROW, so this branch
                        // runs and copies the contract terms and flags into that row.
                        if (Session["ROZW_ROW"] != null)
                        {
                            r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                            r.JEDNOSTKA = lblJednostka.Text;
                            r.STANOWISKO = lblStanowisko.Text;
                            r.KOD_OKRESU = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KOD_OKRESU"].ToString(); 
                            r.KJ = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
                            r.PRW = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PRW"].ToString();
                            r.PAK = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
                            r.ZARZ = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
                            r.DO_OPINII_ZARZ_PO_KJ = (dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["DO_OPINII_ZARZ_PO_KJ"]).ToString();
                            r.AK = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["AK"].ToString();
                            // ID_MPZ is copied only when the database value is not null. Otherwise
                            // it keeps its default, which OdswiezMaileZarz later treats as
                            // Guid.Empty and sends as DBNull.
                            if (dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] != DBNull.Value)
                            {
                                r.ID_MPZ = (Guid)dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                            }

                            // The notice date defaults to today (the date part only). It is
                            // written to tbDataZmiany before the recalculation below, because that
                            // recalculation first reads the form back into the row.
                            r.DATA_ZLOZENIA_WYPOWIEDZENIA = DateTime.Now.Date;

                            tbDataZmiany.Text = r.DATA_ZLOZENIA_WYPOWIEDZENIA.ToString("yyyy-MM-dd");

                            // Copies the form into the row and asks the database for the
                            // termination date. That date then fills the blocking dates and, with
                            // clearance version 2, the clearance dates.
                            AktualizujDateRozwiazania();
                        }
                    }

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(ex.Message);
                }

            }

            // Applies the current termination-side selection: it sets SPOSOB on the row, shows or
            // hides the recalculate button, and recomputes the buttons. It also runs when the
            // lookup above threw.
            ddlStronaWypowiadajaca_SelectedIndexChanged(ddlStronaWypowiadajaca, EventArgs.Empty);

        }

        private void PrzepiszZSesji()
        {
            if (Session["ROZW_ROW"] != null)
            {
                // The new instance is replaced at once by the session object, so the controls
                // below reflect that object.
                Wspolpraca.RozwiazaniaRow r = new Wspolpraca.RozwiazaniaRow();

                r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Puts the ids back into ViewState so that ZapiszDoSesji can rebuild them on later
                // postbacks of an existing request.
                ViewState["ID_ROZWIAZANIA"] = r.ID_ROZWIAZANIA;
                ViewState["ID_UMOWY"] = r.ID_UMOWY;

                lblJednostka.Text = r.JEDNOSTKA;
                lblStanowisko.Text = r.STANOWISKO;
                lblImie.Text = HttpUtility.HtmlEncode(r.IMIE);
                lblNazwisko.Text = HttpUtility.HtmlEncode(r.NAZWISKO);
                tbPowod.Text = r.POWOD;
                tbPrzyczyna.Text = r.PRZYCZYNA;
                tbOpiniaZarzadu.Text = r.OPINIA_ZA;
                tbOpiniaPrawnika.Text = r.OPINIA_PRW;
                // An empty SPOSOB falls back to the first item. The handler call below then writes
                // the matching code back into the row.
                if (r.SPOSOB != null && r.SPOSOB != "")
                {
                    ddlStronaWypowiadajaca.SelectedValue = r.SPOSOB;
                }
                else
                {
                    ddlStronaWypowiadajaca.SelectedIndex = 0;
                }
                // The handler reads only the sender, so passing null arguments is enough. It also
                // calls UstawPrzyciski, which can fill cblZarz before the recipient restore at the
                // end of this method.
                ddlStronaWypowiadajaca_SelectedIndexChanged(ddlStronaWypowiadajaca, null);
                tbAdresPrzekierowanie.Text = r.BLOKADA_EMAIL_ADRES;
                // A known kind is selected. An empty kind adds and selects a "Brak blokady" item.
                // Any other value keeps the current selection and shows the unknown value in the
                // error label.
                if (Data.DdlZawieraWartosc(ddlBlokadaemail, r.BLOKADA_EMAIL_RODZAJ))
                {
                    ddlBlokadaemail.SelectedValue =  r.BLOKADA_EMAIL_RODZAJ;
                }
                else if (string.IsNullOrWhiteSpace(r.BLOKADA_EMAIL_RODZAJ))
                {
                    ddlBlokadaemail.Items.Add(new ListItem("Brak blokady", "Brak blokady"));
                    ddlBlokadaemail.SelectedValue = "Brak blokady";                    
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono rodzaju blokady: " + (r.BLOKADA_EMAIL_RODZAJ == null ? "null" : r.BLOKADA_EMAIL_RODZAJ));                
                }
                // Refreshes which blocking fields are visible for the chosen kind. The BLOKADA and
                // PRZEKIEROWANIE cases overwrite tbDataBlokEMail from tbDataBlokProgram, which is
                // still empty at this point. The stored date is written back a few steps below.
                ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, null);

                // DateTime.MinValue is the row's marker for no date. Every date field is shown as
                // an empty textbox in that case and as yyyy-MM-dd otherwise.
                if (r.DATA_ROZWIAZANIA > DateTime.MinValue)
                {
                    tbDataRozwiazania.Text = r.DATA_ROZWIAZANIA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataRozwiazania.Text = "";
                }

                if (r.DATA_ZLOZENIA_WYPOWIEDZENIA > DateTime.MinValue)
                {
                    tbDataZmiany.Text = r.DATA_ZLOZENIA_WYPOWIEDZENIA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataZmiany.Text = "";
                }

                if (r.BLOKADA_EMAIL_DATA > DateTime.MinValue)
                {
                    tbDataBlokEMail.Text = r.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataBlokEMail.Text = "";
                }

                if (r.PRZEKIEROWANIE_EMAIL_DATA_DO > DateTime.MinValue)
                {
                    tbPrzekierowanieDataDo.Text = r.PRZEKIEROWANIE_EMAIL_DATA_DO.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbPrzekierowanieDataDo.Text = "";
                }

                if (r.BLOKADA_APLIKACJI_DATA > DateTime.MinValue)
                {
                    tbDataBlokProgram.Text = r.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataBlokProgram.Text = "";
                }

                // The status text is shown as stored. btnDoZarzadu_Click and btnWydruk_Click later
                // compare it, lower-cased, with "do prawnika".
                lblStatus.Text = r.STATUS;

                if (r.AUTOODPOWIEDZ_DATA > DateTime.MinValue)
                {
                    tbAutoodpowiedzData.Text = r.AUTOODPOWIEDZ_DATA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbAutoodpowiedzData.Text = "";
                }

                tbAutoodpowiedz.Text = r.AUTOODPOWIEDZ;

                if (r.DATA_GENEROWANIA_OBIEGOWKI > DateTime.MinValue)
                {
                    tbDataGenerowaniaObiegowki.Text = r.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataGenerowaniaObiegowki.Text = "";
                }

                if (r.DATA_ALERTU_O_OBIEGOWCE > DateTime.MinValue)
                {
                    tbDataAlertuOObiegowce.Text = r.DATA_ALERTU_O_OBIEGOWCE.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataAlertuOObiegowce.Text = "";
                }

            }

            // Re-checks the recipients chosen earlier in this session. It only works when cblZarz
            // already has items and is visible; selections are only ever added here, never
            // cleared.
            if (cblZarz.Visible == true && Session["ROZW_ZARZ"] != null)
            {
                SortedList zaznaczeniZarz = Session["ROZW_ZARZ"] as SortedList;
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    for (int j = 0; j < zaznaczeniZarz.Count; j++)
                        {
                            // Items are matched to stored keys by GUID. An item value that is not
                            // a GUID would throw, but items come from ID_UZYTKOWNIKA values.
                            if (cblZarz.Items[i].Value != null &&
                                cblZarz.Items[i].Value != "" &&
                                 new Guid(cblZarz.Items[i].Value) == new Guid(zaznaczeniZarz.GetKey(j).ToString())
                                )
                            {
                                cblZarz.Items[i].Selected = true;
                            }

                        }
                }
            }

        }

        private void ZapiszDoSesji()
        {
            // Writes the form back into the session row. Callers run it after validation and
            // before Zapisz, so the save sends what is on screen.
            Wspolpraca.RozwiazaniaRow r = new Wspolpraca.RozwiazaniaRow();
            if (Session["ROZW_ROW"] != null)
            {
                r = ((Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"]);
            }

            // ViewState must already hold both ids, from the DODAJ branch or from PrzepiszZSesji.
            // Without them ToString throws a NullReferenceException.
            r.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
            r.ID_ROZWIAZANIA = new Guid(ViewState["ID_ROZWIAZANIA"].ToString());
            r.SPOSOB = ddlStronaWypowiadajaca.SelectedValue;
            r.STANOWISKO = lblStanowisko.Text;
            r.JEDNOSTKA = lblJednostka.Text;
            r.POWOD = tbPowod.Text;
            r.PRZYCZYNA = tbPrzyczyna.Text;
            r.OPINIA_ZA = tbOpiniaZarzadu.Text;
            r.OPINIA_PRW = tbOpiniaPrawnika.Text;
            // The "Brak blokady" choice is stored as null. Zapisz then sends DBNull for the
            // blocking kind.
            if (ddlBlokadaemail.SelectedValue != "Brak blokady")
            {
                r.BLOKADA_EMAIL_RODZAJ = ddlBlokadaemail.SelectedValue;
            }
            else
            {
                r.BLOKADA_EMAIL_RODZAJ = null;
            }
            r.BLOKADA_EMAIL_ADRES = tbAdresPrzekierowanie.Text;

            // Each date uses the same pattern: empty or unparseable text becomes
            // DateTime.MinValue. Clearing a textbox therefore clears that date in the row. Format
            // errors are reported by PoprawneDane, not here.
            try
            {
                r.DATA_ZLOZENIA_WYPOWIEDZENIA = Convert.ToDateTime(tbDataZmiany.Text);
            }
            catch
            {
                r.DATA_ZLOZENIA_WYPOWIEDZENIA = DateTime.MinValue;
            }

            try
            {
                r.DATA_ROZWIAZANIA = Convert.ToDateTime(tbDataRozwiazania.Text);
            }
            catch
            {
                r.DATA_ROZWIAZANIA = DateTime.MinValue;
            }

            try
            {
                r.BLOKADA_APLIKACJI_DATA = Convert.ToDateTime(tbDataBlokProgram.Text);
            }
            catch
            {
                r.BLOKADA_APLIKACJI_DATA = DateTime.MinValue;
            }

            try
            {
                r.BLOKADA_EMAIL_DATA = Convert.ToDateTime(tbDataBlokEMail.Text);
            }
            catch
            {
                r.BLOKADA_EMAIL_DATA = DateTime.MinValue;
            }

            try
            {
                r.PRZEKIEROWANIE_EMAIL_DATA_DO = Convert.ToDateTime(tbPrzekierowanieDataDo.Text);
            }
            catch
            {
                r.PRZEKIEROWANIE_EMAIL_DATA_DO = DateTime.MinValue;
            }

            try
            {
                r.AUTOODPOWIEDZ_DATA = Convert.ToDateTime(tbAutoodpowiedzData.Text);
            }
            catch
            {
                r.AUTOODPOWIEDZ_DATA = DateTime.MinValue;
            }
            r.AUTOODPOWIEDZ = tbAutoodpowiedz.Text;
            
            try
            {
                r.DATA_GENEROWANIA_OBIEGOWKI = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text);
            }
            catch
            {
                r.DATA_GENEROWANIA_OBIEGOWKI = DateTime.MinValue;
            }
            try
            {
                r.DATA_ALERTU_O_OBIEGOWCE = Convert.ToDateTime(tbDataAlertuOObiegowce.Text);
            }
            catch
            {
                r.DATA_ALERTU_O_OBIEGOWCE = DateTime.MinValue;
            }

            // Recipient choices are saved only while the list is shown. When it is hidden, the
            // earlier ROZW_ZARZ entry is left as it was.
            if (cblZarz.Visible == true)
            {
                // Keys are user id GUIDs and the values are empty strings. The sorted list serves
                // only as a set of chosen ids.
                SortedList zaznaczeniZarz = new SortedList();
                if (cblZarz.SelectedItem != null)
                {
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                    {
                        if (cblZarz.Items[i].Selected
                            && cblZarz.Items[i].Value != null
                            && cblZarz.Items[i].Value != "")
                        {
                            zaznaczeniZarz.Add(new Guid(cblZarz.Items[i].Value), "");
                        }
                    }                
                }

                // The whole selection is replaced, so an unchecked recipient drops out of the
                // stored set.
                if (Session["ROZW_ZARZ"] != null)
                {
                    Session["ROZW_ZARZ"] = zaznaczeniZarz;
                }
                else
                {
                    Session.Add("ROZW_ZARZ", zaznaczeniZarz);
                }
            }
        
        }

        /// <summary>
        /// Sprawdza poprawność danych dodawanego wiersza
        /// </summary>
        private bool PoprawneDane(string akcja)
        {
            //PARAMETRY
            //akcja - [AKC_PRW] - akceptuje prawnik
            //akcja - [AKC_KJ] - akceptuje kadry i place
            //akcja - "" - inna

            bool poprawne = true;
            // Collects every failed rule into one comma-separated message and reports all of them
            // at once, instead of stopping at the first. The return value is false when any rule
            // failed.
            string komunikat = "";

            // Without a session row nothing can be checked or saved, and that single message is
            // reported.
            if (Session["ROZW_ROW"] == null)
            {
                komunikat = "Brak parametru ROZW_ROW zapis nie będzie możliwy";
                poprawne = false;
            }
            else
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // At lawyer acceptance (AKC_PRW) none of the date and blocking rules apply; only
                // the recipient and reason checks near the end run.
                if (akcja != "AKC_PRW")
                {
                    DateTime dataZmiany = DateTime.MinValue;

                    // The notice date is required. Empty text and unparseable text each add their
                    // own message.
                    if (tbDataZmiany.Text != "")
                    {
                        try
                        {
                            dataZmiany = Convert.ToDateTime(tbDataZmiany.Text);
                        }
                        catch
                        {
                            dataZmiany = DateTime.MinValue;

                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Niepoprawna data złożenia wypowiedzenia";
                            poprawne = false;
                        }
                    }
                    else
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " Brak daty złożenia wypowiedzenia";
                        poprawne = false;
                    }

                    // The earliest-date check is skipped exactly when the request sits at board
                    // acceptance. That is when the board flag is set, the mode is not DODAJ, the
                    // lawyer has accepted, ZARZ is T, and there is no print, cancellation, board
                    // decision or signature yet. It is the same state in which UstawPrzyciski
                    // shows the board accept and reject buttons.
                    if (dataZmiany != DateTime.MinValue)
                    {
                        if (!(r.DO_OPINII_ZARZ_PO_KJ.ToString().ToUpper() == "T"
                        && Session["ROZW_AKCJA"] != null
                        && Session["ROZW_AKCJA"].ToString() != "DODAJ"
                        && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                        && r.DATA_ANULOWANIA <= DateTime.MinValue
                        && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                        && r.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                        && r.DATA_PODPISANIA <= DateTime.MinValue
                        && r.DATA_AKCEPTACJI_PRW > DateTime.MinValue
                        && r.ZARZ.ToString().ToUpper() == "T"))
                        {

                            // A fresh command on the shared connection returns the earliest
                            // allowed notice date for the contract through an output parameter.
                            SqlCommand cmdDataOd = new SqlCommand();

                            cmdDataOd.CommandText = "DBO.ROZWIAZANIE_UMOWY_DATA_WRECZENIA_OBLICZ";
                            cmdDataOd.CommandType = CommandType.StoredProcedure;
                            cmdDataOd.Connection = conn;

                            cmdDataOd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
                            cmdDataOd.Parameters.Add("@P_DATA_WRECZENIA", SqlDbType.DateTime);
                            cmdDataOd.Parameters["@P_DATA_WRECZENIA"].Direction = ParameterDirection.Output;

                            cmdDataOd.Parameters["@P_ID_UMOWY"].Value = r.ID_UMOWY;

                            string err = "";

                            // Errors come back through err instead of an exception. Any text in
                            // err counts as a failure.
                            Data.WykonajCommand(cmdDataOd, ref err);

                            if (err != "")
                            {
                                if (komunikat != "")
                                    komunikat += ",";
                                komunikat = komunikat + " Błąd przy sprawdzaniu daty złożenia wypowiedzenia: " + err;
                                poprawne = false;
                            }
                            else if (cmdDataOd.Parameters["@P_DATA_WRECZENIA"].Value != null
                                && cmdDataOd.Parameters["@P_DATA_WRECZENIA"].Value is DateTime
                                && (DateTime)cmdDataOd.Parameters["@P_DATA_WRECZENIA"].Value > dataZmiany)
                            {
                                if (komunikat != "")
                                    komunikat += ",";
                                komunikat = komunikat + " Data złożenia wypowiedzenia nie może być mniejsza od " + ((DateTime)cmdDataOd.Parameters["@P_DATA_WRECZENIA"].Value).ToString("yyyy-MM-dd");
                                poprawne = false;
                            }
                        }
                    }
                    // The termination date is optional here. It is checked only for format and for
                    // its order against the notice date.
                    DateTime dataRozwiazania = DateTime.MinValue;

                    if (tbDataRozwiazania.Text != "")
                    {
                        try
                        {
                            dataRozwiazania = Convert.ToDateTime(tbDataRozwiazania.Text);
                        }
                        catch
                        {
                            dataRozwiazania = DateTime.MinValue;

                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Niepoprawna data rozwiązania";
                            poprawne = false;
                        }
                    }

                    // This rule needs both dates. For example, notice on the 10th with termination
                    // on the 9th fails; termination on the same day passes.
                    if (dataRozwiazania != DateTime.MinValue && dataZmiany != DateTime.MinValue && dataRozwiazania < dataZmiany)
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " data rozwiązania nie może być mniejsza od wręczenia wypowiedzenia";
                        poprawne = false;
                    }

                    // The application blocking date is required, both when empty and when
                    // unparseable.
                    DateTime dataBlokApliakcji = DateTime.MinValue;

                    if (tbDataBlokProgram.Text != "")
                    {
                        try
                        {
                            dataBlokApliakcji = Convert.ToDateTime(tbDataBlokProgram.Text);
                        }
                        catch
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Niepoprawna data blokady aplikacji";
                            poprawne = false;
                        }
                    }
                    else
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " Brak daty blokady aplikacji";
                        poprawne = false;
                    }

                    // Blocking may come at most one day after termination. With termination on day
                    // D, blocking on D+1 passes and D+2 fails; any earlier blocking date passes.
                    if (dataRozwiazania != DateTime.MinValue && dataBlokApliakcji != DateTime.MinValue && dataRozwiazania.AddDays(1) < dataBlokApliakcji)
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " data odebrania praw do aplikacji nie może być późniejsza od dnia następującogo po dacie rozwiązania umowy";
                        poprawne = false;
                    }

                    // Nullable because both e-mail dates are optional. The three-month rule below
                    // applies only when both parse.
                    DateTime? dataBlockaEMail = null;

                    if (tbDataBlokEMail.Text != "")
                    {
                        try
                        {
                            dataBlockaEMail = Convert.ToDateTime(tbDataBlokEMail.Text);
                        }
                        catch
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Niepoprawna data blokady email";
                            poprawne = false;
                        }
                    }

                    DateTime? dataPrzekierowanie = null;

                    if (tbPrzekierowanieDataDo.Text != "")
                    {
                        try
                        {
                            dataPrzekierowanie = Convert.ToDateTime(tbPrzekierowanieDataDo.Text);
                        }
                        catch
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Niepoprawna data do przekierowania";
                            poprawne = false;
                        }
                    }
                    
                    // The redirect end may be at most three calendar months after the blocking
                    // start. From the 15th, the 15th three months later passes and the next day
                    // fails. AddMonths clamps month ends, so from the 31st the limit is the last
                    // day of the target month.
                    if (dataBlockaEMail != null &&  dataPrzekierowanie != null)
                    {
                        if(dataPrzekierowanie > ((DateTime)(dataBlockaEMail)).AddMonths(3))
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Przekierowanie może być na maksymalnie 3 miesiące ";
                            poprawne = false;
                        }
                    }

                    // The autoreply date is optional and only its format is checked.
                    if (tbAutoodpowiedzData.Text != "")
                    {
                        try
                        {
                            Convert.ToDateTime(tbAutoodpowiedzData.Text);
                        }
                        catch
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " Niepoprawna data autoodpowiedzi";
                            poprawne = false;
                        }
                    }

                    // Both the blocking and the redirect kinds need a start date. "Brak blokady"
                    // needs none.
                    if ((ddlBlokadaemail.SelectedValue == "BLOKADA" || ddlBlokadaemail.SelectedValue == "PRZEKIEROWANIE") && tbDataBlokEMail.Text == "")
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " data blokady email jest wymagana";
                        poprawne = false;
                    }

                    if (ddlBlokadaemail.SelectedValue == "PRZEKIEROWANIE")
                    {
                        if (tbAdresPrzekierowanie.Text == "")
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " adres email jest wymagany";
                            poprawne = false;
                        }
                        else if (tbAdresPrzekierowanie.Text.IndexOf('@') <= 0)
                        {
                            if (komunikat != "")
                                komunikat += ",";

                            komunikat += " niepoprawny adres email";
                            poprawne = false;
                        }
                    }


                    // The clearance form version starts at 1. The version 2 rules below run only
                    // when the company option reads as 2; a failed read counts as a validation
                    // error.
                    string wersjaObiegowki = "1";
                    string err2 = "";
                    if (Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref err2, ref wersjaObiegowki) == false)
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat = komunikat + "Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + err2;
                        poprawne = false;
                    }
                    else
                    {
                        if (wersjaObiegowki == "2")
                        {
                            DateTime dataGenerowania = DateTime.MinValue;
                            DateTime dataAlertu = DateTime.MinValue;

                            if (tbDataGenerowaniaObiegowki.Text != "")
                            {
                                try
                                {
                                    dataGenerowania = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text);
                                }
                                catch
                                {
                                    if (komunikat != "")
                                        komunikat += ",";

                                    komunikat += " Niepoprawna data generowania obiegówki";
                                    poprawne = false;
                                }
                                // The termination date is DateTime.MinValue when it is empty, and
                                // then any generation date is greater. So with no termination date
                                // this check always fails.
                                if (dataGenerowania > dataRozwiazania)
                                {
                                    if (komunikat != "")
                                        komunikat += ",";
                                    komunikat += " Data generowania obiegówki nie może być większa od daty rozwiązania";
                                    poprawne = false;
                                }
                            }
                            else if (tbDataGenerowaniaObiegowki.Enabled == true)
                            {
                                if (komunikat != "")
                                    komunikat += ",";

                                komunikat += " Brak daty generowania obiegówki";
                                poprawne = false;
                            }
                            if (tbDataAlertuOObiegowce.Text != "")
                            {
                                try
                                {
                                    dataAlertu = Convert.ToDateTime(tbDataAlertuOObiegowce.Text);
                                }
                                catch
                                {
                                    if (komunikat != "")
                                        komunikat += ",";

                                    komunikat += " Niepoprawna data alertu o obiegówce";
                                    poprawne = false;
                                }
                                if (dataAlertu > dataRozwiazania)
                                {
                                    if (komunikat != "")
                                        komunikat += ",";

                                    komunikat += " Data alertu o obiegówce nie może być większa od daty rozwiązania";
                                    poprawne = false;
                                }
                            }
                            else if (tbDataAlertuOObiegowce.Enabled == true)
                            {
                                if (komunikat != "")
                                    komunikat += ",";

                                komunikat += " Brak daty alertu o obiegówce";
                                poprawne = false;
                            }

                            // The alert date may not come before the generation date. An empty
                            // alert date skips this check.
                            if (dataGenerowania > dataAlertu && dataAlertu > DateTime.MinValue)
                            {
                                if (komunikat != "")
                                    komunikat += ",";

                                komunikat += "Data alertu o obiegówce nie może być wcześniejsza niż data jej wygenerowania.";
                                poprawne = false;
                            }
                        }
                    }
                }

                if (akcja == "AKC_PRW")
                {
                    // When the request goes to the board after HR, at least one recipient must be
                    // checked.
                    if (cblZarz.SelectedItem == null && r.DO_OPINII_ZARZ_PO_KJ == "T")
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " Nie wybrano adresata wiadomości";
                        poprawne = false;
                    }

                    // While the request is with the lawyer (sent but not accepted), the cause text
                    // must be filled in.
                    if (r.DATA_WYSLANIA_DO_PRW > DateTime.MinValue && r.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && tbPrzyczyna.Text == "")
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " nie uzupełniono przyczyny";
                        poprawne = false;
                    }                
                }

                // HR acceptance, used by btnDoPrawnika_Click, also requires recipients when the
                // board flag is set, and always requires the reason text.
                if (akcja == "AKC_KJ")
                {
                    if (cblZarz.SelectedItem == null && r.DO_OPINII_ZARZ_PO_KJ == "T")
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " Nie wybrano adresata wiadomości";
                        poprawne = false;
                    }


                    if (tbPowod.Text == "")
                    {
                        if (komunikat != "")
                            komunikat += ",";

                        komunikat += " nie uzupełniono powodu";
                        poprawne = false;
                    }

                }



            }

            // One combined message is shown. When every rule passes, lblError is left as it was.
            if (komunikat != "")
                lblError.Text = Wspolne.FormatJQueryError(komunikat);

            return poprawne;

        }

        private void OdswiezMaileZarz()
        {
            string err = "";
            // Always true, so the WYBRANY column alone decides which recipients start checked.
            bool zaznacz = true;

            SqlCommand cmdMails = new SqlCommand();
            cmdMails.CommandText = "dbo.[AK_ROZWIAZANIE_FUNKCJE_MAIL_LIST]";
            cmdMails.CommandType = CommandType.StoredProcedure;
            cmdMails.Connection = conn;

            cmdMails.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmdMails.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdMails.Parameters.Add(new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16));
            cmdMails.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));

            // Lists the users for the function code ZA, filtered by company, request and unit.
            // Rows flagged WYBRANY = T are pre-checked.
            cmdMails.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmdMails.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow w = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                cmdMails.Parameters["@P_ID_ROZWIAZANIA"].Value = w.ID_ROZWIAZANIA;
                // An unset unit is sent as DBNull instead of an empty GUID.
                if (w.ID_MPZ == Guid.Empty)
                {
                    cmdMails.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
                }
                else
                {
                    cmdMails.Parameters["@P_ID_MPZ"].Value = w.ID_MPZ;
                }
            }
            else
            {
                cmdMails.Parameters["@P_ID_ROZWIAZANIA"].Value = System.DBNull.Value;
            }

            DataTable uzytk = new DataTable();

            if (!Data.GetTable(cmdMails, uzytk, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }
            // The list is cleared before filling, so repeated calls on one page replace the items
            // instead of adding to them. Earlier checks are lost until the session selections are
            // reapplied below.
            cblZarz.Items.Clear();
            if (uzytk.Rows.Count > 0)
            {
                for (int i = 0; i < uzytk.Rows.Count; i++)
                {
                    // The e-mail text is wrapped in small tags only for display. Each save path
                    // strips them before using the address.
                    ListItem li =
                    new ListItem("<small>" +
                       uzytk.Rows[i]["EMAIL"].ToString() +
                          "</small>",
                          uzytk.Rows[i]["ID_UZYTKOWNIKA"].ToString());

                    li.Selected = ((uzytk.Rows[i]["WYBRANY"].ToString() == "T") && zaznacz);

                    cblZarz.Items.Add(li);
                }
            }

            // Session selections are added on top of the database defaults. A default-checked user
            // stays checked even if the session set does not list them.
            if (cblZarz.Visible == true && Session["ROZW_ZARZ"] != null)
            {
                SortedList zaznaczeniZarz = Session["ROZW_ZARZ"] as SortedList;
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    for (int j = 0; j < zaznaczeniZarz.Count; j++)
                    {
                        if (cblZarz.Items[i].Value != null &&
                            cblZarz.Items[i].Value != "" &&
                             new Guid(cblZarz.Items[i].Value) == new Guid(zaznaczeniZarz.GetKey(j).ToString())
                            )
                        {
                            cblZarz.Items[i].Selected = true;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// zwraca true jeżeli dane zostały poprawnie dodane do bazy danych, false jeżeli wystąpiły błędy
        /// </summary>
        private bool Zapisz()
        {
            // Both the mode and the row must be in session. This is the only place where the mode
            // becomes an INSERT, UPDATE or DELETE.
            if (Session["ROZW_AKCJA"] != null && Session["ROZW_ROW"] != null)
            {                

                bool jestWInnejFirmie = false;
                string komunikat = "";
                string err = "";

                // Saving is refused while the employee still holds another contract and the
                // request sets an e-mail blocking or autoreply date. JestWInnejFirmie also adds a
                // "Brak blokady" option so the user can drop the blocking and save.
                JestWInnejFirmie(ref jestWInnejFirmie, ref komunikat, ref err);
                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania umów: " + err);
                    return false;
                }

                if (jestWInnejFirmie)
                {
                    // Shown as an information message, not as an error, because it blocks the save
                    // for a business reason.
                    lblError.Text = Wspolne.FormatJQueryKomunikat(komunikat);
                    return false;
                }
                
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Maps the page mode to the procedure's operation. A mode outside these three
                // leaves @P_OPERACJA with whatever value it already has.
                if (Session["ROZW_AKCJA"].ToString() == "DODAJ")
                {
                    cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["ROZW_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["ROZW_AKCJA"].ToString() == "USUN")
                {
                    cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }

                try
                {

                    // The firm id is cast from session inside the try, so a missing value ends in
                    // the catch with a parameter error.
                    cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                    cmdRozwiazanieBatch.Parameters["@P_POWOD"].Value = r.POWOD;
                    cmdRozwiazanieBatch.Parameters["@P_PRZYCZYNA"].Value = r.PRZYCZYNA;
                    cmdRozwiazanieBatch.Parameters["@P_OPINIA_PRW"].Value = r.OPINIA_PRW;
                    cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_ADRES"].Value = r.BLOKADA_EMAIL_ADRES;
                    cmdRozwiazanieBatch.Parameters["@P_SPOSOB"].Value = ddlStronaWypowiadajaca.SelectedValue;

                    // Empty, null and "Brak blokady" are all sent as DBNull, so only real kinds
                    // reach the database.
                    if (r.BLOKADA_EMAIL_RODZAJ != "" && r.BLOKADA_EMAIL_RODZAJ != null && r.BLOKADA_EMAIL_RODZAJ != "Brak blokady")
                    {
                        cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_RODZAJ"].Value = r.BLOKADA_EMAIL_RODZAJ;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_RODZAJ"].Value = System.DBNull.Value;
                    }
                    

                    if (r.ID_UMOWY != Guid.Empty)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_ID_UMOWY"].Value = r.ID_UMOWY;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_ID_UMOWY"].Value = System.DBNull.Value;
                    }

                    // Every date follows the same rule: DateTime.MinValue, meaning no date, is
                    // sent as DBNull and any other value as is.
                    if (r.DATA_ROZWIAZANIA != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_ROZWIAZANIA"].Value = r.DATA_ROZWIAZANIA;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_ROZWIAZANIA"].Value = System.DBNull.Value;
                    }

                    if (r.DATA_ZLOZENIA_WYPOWIEDZENIA != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_ZLOZENIA_WYPOWIEDZENIA"].Value = r.DATA_ZLOZENIA_WYPOWIEDZENIA;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_ZLOZENIA_WYPOWIEDZENIA"].Value = System.DBNull.Value;
                    }

                    if (r.BLOKADA_APLIKACJI_DATA != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_BLOKADA_APLIKACJI_DATA"].Value = r.BLOKADA_APLIKACJI_DATA;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_BLOKADA_APLIKACJI_DATA"].Value = System.DBNull.Value;
                    }

                    if (r.BLOKADA_EMAIL_DATA != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_DATA"].Value = r.BLOKADA_EMAIL_DATA;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_DATA"].Value = System.DBNull.Value;
                    }
                    
                    if (r.PRZEKIEROWANIE_EMAIL_DATA_DO != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL_DATA_DO"].Value = r.PRZEKIEROWANIE_EMAIL_DATA_DO;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL_DATA_DO"].Value = System.DBNull.Value;
                    }
                    
                    if (r.AUTOODPOWIEDZ_DATA != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_AUTOODPOWIEDZ_DATA"].Value = r.AUTOODPOWIEDZ_DATA;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_AUTOODPOWIEDZ_DATA"].Value = System.DBNull.Value;
                    }
                    cmdRozwiazanieBatch.Parameters["@P_AUTOODPOWIEDZ"].Value = r.AUTOODPOWIEDZ;
            
                    if(r.DATA_GENEROWANIA_OBIEGOWKI != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_GENEROWANIA_OBIEGOWKI"].Value = r.DATA_GENEROWANIA_OBIEGOWKI;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_GENEROWANIA_OBIEGOWKI"].Value = System.DBNull.Value;
                    }
                    
                    if(r.DATA_ALERTU_O_OBIEGOWCE != DateTime.MinValue)
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_ALERTU_O_OBIEGOWCE"].Value = r.DATA_ALERTU_O_OBIEGOWCE;
                    }
                    else
                    {
                        cmdRozwiazanieBatch.Parameters["@P_DATA_ALERTU_O_OBIEGOWCE"].Value = System.DBNull.Value;
                    }

                    // Recipients are sent only when at least one box is checked. Otherwise
                    // @P_ADRESACI_XML keeps its current value.
                    if (cblZarz != null && cblZarz.SelectedItem != null)
                    {

                        string zaznaczeniAdresatiMess = "";
                        string zaznaczeniAdresatiXML = "";

                        // The XML takes its shape from these names. GetXml gives one ADRESACI
                        // element per recipient, with ID_UZYTKOWNIKA and EMAIL children, under a
                        // DS root. With no rows it returns "<DS />".
                        DataTable dAdresaci = new DataTable("ADRESACI");
                        DataSet dsAdresaci = new DataSet("DS");
                        DataColumn dcIdUzytkownika = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                        DataColumn dcEmail = new DataColumn("EMAIL", typeof(string));

                        dAdresaci.Columns.AddRange(new DataColumn[2] { dcIdUzytkownika, dcEmail });
                        dsAdresaci.Tables.Add(dAdresaci);

                        if (cblZarz.SelectedItem != null)
                        {
                            for (int i = 0; i < cblZarz.Items.Count; i++)
                            {
                                if (cblZarz.Items[i].Selected
                                    && cblZarz.Items[i].Value != null
                                    && cblZarz.Items[i].Value != "")
                                {
                                    zaznaczeniAdresatiMess = zaznaczeniAdresatiMess + cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                                    DataRow drAdresat = dAdresaci.NewRow();
                                    drAdresat["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                    drAdresat["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    dAdresaci.Rows.Add(drAdresat);
                                    
                                }
                            }
                        }
                        zaznaczeniAdresatiXML = dsAdresaci.GetXml();

                        // An empty data set serialises to "<DS />". That happens when only
                        // blank-valued items were checked, and the save is then refused.
                        if (zaznaczeniAdresatiXML != "" && zaznaczeniAdresatiXML != "<DS />")
                        {
                            cmdRozwiazanieBatch.Parameters["@P_ADRESACI_XML"].Value = zaznaczeniAdresatiXML;
                        }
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

                err = "";

                // The procedure decides what the operation does. This method reports only success
                // or the error text from WykonajCommand.
                if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
                {
                    return true;
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
                return false;
            }
        }

        private bool DoPrawnika()
        {

            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Moves the request to the lawyer. It runs after Zapisz in the same click, so the
                // other parameters still hold the values just saved.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "DO_PRW";

                try
                {
                    cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }


                // With the board flag set, the recipient XML is rebuilt and becomes required. The
                // save in Zapisz has already run by then, so a missing recipient leaves the
                // request saved but not sent on.
                if (r.DO_OPINII_ZARZ_PO_KJ == "T")
                {
                    string zaznaczeniAdresatiMess = "";
                    string zaznaczeniAdresatiXML = "";

                    DataTable dAdresaci = new DataTable("ADRESACI");
                    DataSet dsAdresaci = new DataSet("DS");
                    DataColumn dcIdUzytkownika = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                    DataColumn dcEmail = new DataColumn("EMAIL", typeof(string));

                    dAdresaci.Columns.AddRange(new DataColumn[2] { dcIdUzytkownika, dcEmail });
                    dsAdresaci.Tables.Add(dAdresaci);

                    if (cblZarz.SelectedItem != null)
                    {
                        for (int i = 0; i < cblZarz.Items.Count; i++)
                        {
                            if (cblZarz.Items[i].Selected
                                && cblZarz.Items[i].Value != null
                                && cblZarz.Items[i].Value != "")
                            {
                                zaznaczeniAdresatiMess = zaznaczeniAdresatiMess + cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                                DataRow drAdresat = dAdresaci.NewRow();
                                drAdresat["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                drAdresat["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                dAdresaci.Rows.Add(drAdresat);

                            }
                        }
                    }
                    zaznaczeniAdresatiXML = dsAdresaci.GetXml();

                    if (zaznaczeniAdresatiXML != "" && zaznaczeniAdresatiXML != "<DS />")
                    {
                        cmdRozwiazanieBatch.Parameters["@P_ADRESACI_XML"].Value = zaznaczeniAdresatiXML;
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
                        return false;
                    }
                }

                String err = "";

                if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
                {
                    return true;
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wiersza przy wysyłaniu do prawnika. ");
                return false;
            }

        }

        private bool DoZarzadu()
        {

            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Sends the request on to the board and passes the lawyer's opinion text from the
                // row.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "DO_ZA";

                try
                {
                    cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                    cmdRozwiazanieBatch.Parameters["@P_OPINIA_PRW"].Value = r.OPINIA_PRW;

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }


                // Same recipient XML rules as DoPrawnika: without a checked recipient the request
                // is not moved.
                if (r.DO_OPINII_ZARZ_PO_KJ == "T")
                {
                    string zaznaczeniAdresatiMess = "";
                    string zaznaczeniAdresatiXML = "";

                    DataTable dAdresaci = new DataTable("ADRESACI");
                    DataSet dsAdresaci = new DataSet("DS");
                    DataColumn dcIdUzytkownika = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                    DataColumn dcEmail = new DataColumn("EMAIL", typeof(string));

                    dAdresaci.Columns.AddRange(new DataColumn[2] { dcIdUzytkownika, dcEmail });
                    dsAdresaci.Tables.Add(dAdresaci);

                    if (cblZarz.SelectedItem != null)
                    {
                        for (int i = 0; i < cblZarz.Items.Count; i++)
                        {
                            if (cblZarz.Items[i].Selected
                                && cblZarz.Items[i].Value != null
                                && cblZarz.Items[i].Value != "")
                            {
                                zaznaczeniAdresatiMess = zaznaczeniAdresatiMess + cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                                DataRow drAdresat = dAdresaci.NewRow();
                                drAdresat["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                drAdresat["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                dAdresaci.Rows.Add(drAdresat);

                            }
                        }
                    }
                    zaznaczeniAdresatiXML = dsAdresaci.GetXml();

                    if (zaznaczeniAdresatiXML != "" && zaznaczeniAdresatiXML != "<DS />")
                    {
                        cmdRozwiazanieBatch.Parameters["@P_ADRESACI_XML"].Value = zaznaczeniAdresatiXML;
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
                        return false;
                    }
                }

                String err = "";

                if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
                {
                    return true;
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wiersza przy wysyłaniu do zarządu. ");
                return false;
            }

        }

        private bool Zaakceptowano()
        {

            String err = "";

            try
            {
                // The row is read inside the try. A missing session row throws a
                // NullReferenceException at r.ID_ROZWIAZANIA and is reported as a parameter error.
                cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                // Records the board acceptance together with the board opinion from the row.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "AKC_ZA";
                cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                cmdRozwiazanieBatch.Parameters["@P_OPINIA_ZA"].Value = r.OPINIA_ZA;

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Zaakceprowano()): " + ex.Message);
                return false;
            }
            err = "";
            if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
            {
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return false;
            }


        }

        private bool Odrzucono()
        {

            String err = "";

            try
            {
                cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                // Records the board rejection together with the board opinion. This runs only
                // after Zapisz has saved the form.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "ODR_ZA";
                cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                cmdRozwiazanieBatch.Parameters["@P_OPINIA_ZA"].Value = r.OPINIA_ZA;

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Odrzucono()): " + ex.Message);
                return false;
            }
            err = "";
            if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
            {
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return false;
            }
        }

        private bool DoWydruku()
        {
            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Marks the request as ready for printing.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "DO_WYD";

                try
                {
                    cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }

                String err = "";

                if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
                {
                    return true;
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }

            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wiersza przy wysyłaniu do prawnika. ");
                return false;
            }
        }

        private bool Podpisano()
        {
            if (Session["ROZW_ROW"] != null)
            {
                String err = "";

                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // When an application blocking date is set, the employee's external application
                // rights and unit rights are clipped to that date before the request is marked
                // signed. Any failure there stops the signing.
                if (r.BLOKADA_APLIKACJI_DATA > DateTime.MinValue)
                {
                    ListaPrawDoAplikacji listaPrawPracownik = new ListaPrawDoAplikacji();
                    ListaPrawMpz listaPrawMpz = new ListaPrawMpz();

                    try
                    {
                        // Both right lists are read first, keyed by r.ID_KTH_ALT. A read failure
                        // therefore returns before anything is changed.
                        if (!Class.SYNORIXMetody.AplikacjaPracownikPobierz(ref listaPrawPracownik, r.ID_KTH_ALT.ToString(), ref err))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + err);
                            return false;
                        }

                        if (!Class.SYNORIXMetody.MpzPrawaPobierz(ref listaPrawMpz, r.ID_KTH_ALT.ToString(), ref err))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + err);
                            return false;
                        }

                        // For each right, an open end (empty DataDo) or an end after the blocking
                        // date is set to the blocking date. A right that already ends earlier is
                        // kept. For example, with blocking on day D, an end on D+30 becomes D and
                        // an end on D-5 stays.
                        for (int i = 0; i < listaPrawPracownik.Count; i++)
                        {
                            if (listaPrawPracownik[i].DataDo.Trim() == "" || StringToDateTime(listaPrawPracownik[i].DataDo) > r.BLOKADA_APLIKACJI_DATA)
                            {
                                // Written in the 24-hour pattern that StringToDateTime parses,
                                // so a midnight blocking date stays 00:00:00.
                                listaPrawPracownik[i].DataDo = r.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }
                        for (int i = 0; i < listaPrawMpz.Count; i++)
                        {
                            if (listaPrawMpz[i].DataDo.Trim() == "" || StringToDateTime(listaPrawMpz[i].DataDo) > r.BLOKADA_APLIKACJI_DATA)
                            {
                                listaPrawMpz[i].DataDo = r.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }

                        // The adjusted lists are written back in full, application rights first
                        // and then unit rights.
                        if (!Class.SYNORIXMetody.AplikacjaPracownikDodaj(listaPrawPracownik, r.ID_KTH_ALT.ToString(), ref err))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + err);
                            return false;
                        }

                        if (!Class.SYNORIXMetody.MpzPrawaDodaj(listaPrawMpz, r.ID_KTH_ALT.ToString(), ref err))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + err);
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu/zapisu praw z SYNORIX: " + ex.ToString());
                        return false;
                    }
                }


                // The signed status is stored only after the external rights were updated, or
                // straight away when no blocking date is set.
                try
                {
                    cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "PODPISANA";
                    cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Podpisano()): " + ex.Message);
                    return false;
                }

                if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
                {
                    return true;
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak ROZW_ROW podczas oznaczania jako podpisany.");
                return false;
            }
        }

        /// <summary>
        /// Parses "yyyy-MM-dd HH:mm:ss" in the invariant culture. An unparseable value becomes
        /// DateTime.MinValue, which is never greater than a real blocking date, so that right is
        /// left unchanged.
        /// </summary>
        private DateTime StringToDateTime(string tekst)
        {
            CultureInfo Provider = CultureInfo.InvariantCulture;
            DateTime Wynik = DateTime.MinValue;
            try
            {
                // Only this exact pattern is accepted. A value with a different layout or without
                // seconds falls back to DateTime.MinValue.
                Wynik = DateTime.ParseExact(tekst, "yyyy-MM-dd HH:mm:ss", Provider);
            }
            catch { };

            return Wynik;
        }

        private bool Anulowano()
        {
            String err = "";

            try
            {
                cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                // Marks the request as cancelled. btnAnulowano_Click then clears the session so
                // the list page starts fresh.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
                cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowano()): " + ex.Message);
                return false;
            }

            err = "";

            if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
            {
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return false;
            }
        }
        private bool ZatwierdzonoObiegowke()
        {
            String err = "";

            try
            {
                cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                // Approves the clearance form. This is offered only for version 1 forms that have
                // been printed and not yet approved.
                cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
                cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = r.ID_ROZWIAZANIA;

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowano()): " + ex.Message);
                return false;
            }

            err = "";

            if (Data.WykonajCommand(cmdRozwiazanieBatch, ref err))
            {
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return false;
            }
        }



        private void AktualizujDateRozwiazania()
        {
            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // The form is copied into the row first so the procedure receives the notice date
                // just typed. This also refreshes every other row field from the screen.
                ZapiszDoSesji();

                if (r.DATA_ZLOZENIA_WYPOWIEDZENIA != DateTime.MinValue)
                {
                    // The procedure derives the termination date from the contract and the notice
                    // date. It returns the date as the first row of a table.
                    SqlCommand cmdDataOd = new SqlCommand
                    {
                        Connection = conn,
                        CommandText = "DBO.ROZWIAZANIE_UMOWY_DATA_OBLICZ",
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                    {
                        {"@P_ID_UMOWY", SqlDbType.UniqueIdentifier},
                        { "@P_DATA_WPLYNIECIA", SqlDbType.DateTime }
                    }
                    };

                    cmdDataOd.Parameters["@P_ID_UMOWY"].Value = r.ID_UMOWY;
                    cmdDataOd.Parameters["@P_DATA_WPLYNIECIA"].Value = r.DATA_ZLOZENIA_WYPOWIEDZENIA;

                    DataTable dtDataOd = new DataTable();
                    // The column is pre-typed so the value comes back as a DateTime that can be
                    // cast directly.
                    dtDataOd.Columns.Add("DATA_ROZWIAZANIA", typeof(DateTime));

                    string err = "";

                    if (!Data.GetTable(cmdDataOd, dtDataOd, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return;
                    }

                    // A null or missing result leaves every field unchanged. With termination day
                    // D, the application and e-mail blocking both become D+1 and BLOKADA is
                    // selected; with version 2 the clearance dates are set from D.
                    if (dtDataOd.Rows.Count > 0 && dtDataOd.Rows[0]["DATA_ROZWIAZANIA"] != DBNull.Value)
                    {
                        tbDataRozwiazania.Text = ((DateTime)dtDataOd.Rows[0]["DATA_ROZWIAZANIA"]).ToString("yyyy-MM-dd");
                        r.DATA_ROZWIAZANIA = (DateTime)dtDataOd.Rows[0]["DATA_ROZWIAZANIA"];

                        if (r.DATA_ROZWIAZANIA > DateTime.MinValue)
                        {
                            r.BLOKADA_APLIKACJI_DATA = r.DATA_ROZWIAZANIA.AddDays(1);
                            tbDataBlokProgram.Text = r.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
                            ddlBlokadaemail.SelectedValue = "BLOKADA";
                            r.BLOKADA_EMAIL_DATA = r.DATA_ROZWIAZANIA.AddDays(1);
                            tbDataBlokEMail.Text = r.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
                            // Called directly so the dropdown logic runs without a user change.
                            // For BLOKADA it copies tbDataBlokProgram into tbDataBlokEMail, which
                            // keeps both at D+1.
                            ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, EventArgs.Empty);
                            AktualizujDatyObiegowki(r.DATA_ROZWIAZANIA);
                        }
                    }
                }
            }
        }

        private void UstawDoPrzegladaj()
        {
            // Locks editing but leaves the stage buttons alone. UstawPrzyciski calls this first in
            // most branches and then re-enables particular controls, so the order of those calls
            // matters.
            btnZapisz.Visible = false;
            btnAktualizujDate.Visible = false;

            ddlBlokadaemail.Enabled = false;
            ddlStronaWypowiadajaca.Enabled = false;
            tbAdresPrzekierowanie.Enabled = false;
            tbDataBlokEMail.Enabled = false;
            tbPrzekierowanieDataDo.Enabled = false;
            tbDataBlokProgram.Enabled = false;
            tbDataZmiany.Enabled = false;
            tbDataRozwiazania.Enabled = false;

            tbPrzyczyna.ReadOnly = true;
            tbPowod.ReadOnly = true;
            tbOpiniaZarzadu.ReadOnly = true;
            tbOpiniaPrawnika.ReadOnly = true;
            tbAutoodpowiedz.ReadOnly = true;
            tbAutoodpowiedzData.Enabled = false;
            tbDataAlertuOObiegowce.Enabled = false;
            tbDataGenerowaniaObiegowki.Enabled = false;
        }
      
        private void UstawPrzyciski()
        {            
            // Everything starts hidden, disabled or read-only. Each branch below opens only what
            // its stage allows, and the first matching branch returns.
            btnZapisz.Visible = false;
            btnZapisz.Enabled = false;
            btnDrukujObiegowke.Enabled = false;
            btnDrukujObiegowke.Visible = false;
            btnWydruk.Enabled = false;
            btnWydruk.Visible = false;
            btnPodpisano.Enabled = false;
            btnPodpisano.Visible = false;
            btnAnulowano.Enabled = false;
            btnAnulowano.Visible = false;
            btnZatwierdzonoObiegowke.Visible = false;
            btnZatwierdzonoObiegowke.Enabled = false;
            btnDoPrawnika.Visible = false;
            btnDoPrawnika.Enabled = false;
            btnDoWydruku.Visible = false;
            btnDoWydruku.Enabled = false;
            divPrzyczyna.Style["display"] = "none";
            tbPrzyczyna.ReadOnly = true;
            tbPowod.ReadOnly = true;
            divOpiniaZarzadu.Style["display"] = "none";
            tbOpiniaZarzadu.ReadOnly = true;
            divOpiniaPrawnika.Style["display"] = "none";
            tbOpiniaPrawnika.ReadOnly = true;
            tbAutoodpowiedz.ReadOnly = true;
            tbAutoodpowiedzData.Enabled = false;
            btnZarzOdrzucPopUp.Visible = false;
            divObiegowka.Style["display"] = "none";
            divAutoodpowiedz.Style["display"] = "none";
            divBlokadaPrzekierowanie.Style["display"] = "none";
            divBlokadaEmail.Style["display"] = "none";

            if (Session["ROZW_ROW"] != null)
            {
                // An empty option value is treated as version 1. Version 2 shows the clearance
                // date section and turns on its validation rules.
                string wersjaObiegowki = "1";
                string err = "";
                if (Data.OdczytajOpcje("WERSJA_OBIEGOWKI",ref err,ref wersjaObiegowki) == false)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + err);
                    return;
                }
                if(string.IsNullOrEmpty(wersjaObiegowki))
                {
                    wersjaObiegowki = "1";
                }
                if(wersjaObiegowki == "2")
                {
                    divObiegowka.Style["display"] = "block";
                }

                string odpowiedzBlokada = "N";
                if (Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref odpowiedzBlokada) == false)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy OBSLUGA_LDAP: " + err);
                    return;
                }
                // With the LDAP option set to T, the autoreply, redirect and e-mail blocking
                // sections are shown. Otherwise only the application blocking date stays, under a
                // different label.
                if (odpowiedzBlokada == "T")
                {
                    divAutoodpowiedz.Style["display"] = "block";
                    divBlokadaPrzekierowanie.Style["display"] = "block";
                    divBlokadaEmail.Style["display"] = "block";
                }
                else
                {
                    lblDataBlokProgram.Text = "Blokada dostępu do zendeRio(rrrr - mm - dd)";                   
                }

                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Flags copied from the contract terms when the request was created. They decide
                // who must give an opinion: KJ, PRW, PAK, the board (ZARZ), AK, and whether the
                // board is asked after HR.
                bool zarOpinia = (r.KJ.ToString().ToUpper() == "T");
                bool prawOpinia = (r.PRW.ToString().ToUpper() == "T");
                bool pakOpinia = (r.PAK.ToString().ToUpper() == "T");
                bool zarzAkceptacja = (r.ZARZ.ToString().ToUpper() == "T");
                bool akIndywidualne = (r.AK.ToString().ToUpper() == "T");
                bool sposobPracodawca = (r.SPOSOB.ToString().ToUpper() == "PRACODAWCA");
                bool wysylajDoZarzadu = (r.DO_OPINII_ZARZ_PO_KJ.ToString().ToUpper() == "T");

                // Employer-initiated request not yet sent anywhere and needing a KJ or PAK
                // opinion. The reason can be edited and the request can be sent to the lawyer.
                if(
                    (
                        r.DATA_WYSLANIA_DO_PRW <= DateTime.MinValue
                        && r.DATA_AKCEPTACJI_PRW <= DateTime.MinValue
                        && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                        && r.DATA_ANULOWANIA <= DateTime.MinValue
                        && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                        && r.DATA_PODPISANIA <= DateTime.MinValue
                    )
                     &&
                     (sposobPracodawca) &&
                     (zarOpinia || pakOpinia)
                 )
                {
                    btnDoPrawnika.Visible = true;
                    btnDoPrawnika.Enabled = true;
                    btnDoZarzadu.Visible = false;
                    btnDoZarzadu.Enabled = false;
                    tbPowod.ReadOnly = false;
                    btnZapisz.Visible = true;
                    btnZapisz.Enabled = true;
                    // When the board follows HR, its recipient list is loaded so recipients can be
                    // chosen before sending.
                    if (wysylajDoZarzadu)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    tbAutoodpowiedz.ReadOnly = false;
                    tbAutoodpowiedzData.Enabled = true;
                    tbDataAlertuOObiegowce.Enabled = true;
                    tbDataGenerowaniaObiegowki.Enabled = true;
                    return;
                }
                else if (
                     (
                         r.DATA_WYSLANIA_DO_PRW > DateTime.MinValue
                         && r.DATA_AKCEPTACJI_PRW <= DateTime.MinValue
                         && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                         && r.DATA_ANULOWANIA <= DateTime.MinValue
                         && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                         && r.DATA_PODPISANIA <= DateTime.MinValue
                     )
                     &&
                     (sposobPracodawca) &&
                     (prawOpinia)
                 )
                {
                    // Request sent to the lawyer and not yet accepted. The lawyer fills in the
                    // cause and can preview; the next step goes to the board or to printing,
                    // depending on the board flag.
                    UstawDoPrzegladaj();
                    if (wysylajDoZarzadu)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    if (wysylajDoZarzadu && (r.SPOSOB == "PRACODAWCA"))
                    {
                        btnDoWydruku.Visible = false;
                        btnDoWydruku.Enabled = false;
                        btnDoZarzadu.Visible = true;
                        btnDoZarzadu.Enabled = true;
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = false;                        
                    }
                    else
                    {                        
                        btnDoWydruku.Visible = true;
                        btnDoWydruku.Enabled = true;
                        btnDoZarzadu.Visible = false;
                        btnDoZarzadu.Enabled = false;
                    }
                    // At this stage the print button serves as a preview. btnWydruk_Click does not
                    // stamp a print date while the request is with the lawyer.
                    btnWydruk.Text = "Podgląd";
                    btnWydruk.Enabled = true;
                    btnWydruk.Visible = true;
                    divPrzyczyna.Style["display"] = "block";
                    tbPrzyczyna.ReadOnly = false;
                    btnZapisz.Visible = true;
                    btnZapisz.Enabled = true;
                    return;                   
                }
                else if ((Session["ROZW_AKCJA"] != null)
                    && Session["ROZW_AKCJA"].ToString() == "DODAJ"
                    && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                    && r.DATA_ANULOWANIA <= DateTime.MinValue
                    && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                    && r.DATA_PODPISANIA <= DateTime.MinValue
                    && r.DATA_WYSLANIA_DO_PRW <= DateTime.MinValue
                    && (zarOpinia || pakOpinia)
                    )
                {
                    // A new request not caught by the first branch, for example one by agreement
                    // or by the employee. It stays editable; with the board flag the board button
                    // replaces printing.
                    if (wysylajDoZarzadu)
                    {
                        btnWydruk.Enabled = false;
                        btnWydruk.Visible = false;
                        btnDoZarzadu.Visible = true;
                        btnDoZarzadu.Enabled = true;
                        lblAdresaciZA.Visible = true;                        
                        OdswiezMaileZarz();
                    }
                    tbPowod.ReadOnly = false;
                    btnZapisz.Visible = true;
                    btnZapisz.Enabled = true;
                    tbAutoodpowiedz.ReadOnly = false;
                    tbAutoodpowiedzData.Enabled = true;
                    tbDataAlertuOObiegowce.Enabled = true;
                    tbDataGenerowaniaObiegowki.Enabled = true;
                    return;
                }
                else if (
                    (wysylajDoZarzadu)
                    && Session["ROZW_AKCJA"] != null
                    && Session["ROZW_AKCJA"].ToString() != "DODAJ"
                    && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                    && r.DATA_ANULOWANIA <= DateTime.MinValue
                    && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                    && r.DATA_PODPISANIA <= DateTime.MinValue
                    && r.DATA_WYSLANIA_DO_PRW <= DateTime.MinValue
                    && r.DATA_AKCEPTACJI_PRW <= DateTime.MinValue
                    && (zarOpinia || pakOpinia)
                    )
                {
                    // An existing request that has not been sent, printed or accepted, where the
                    // board follows HR. The form stays editable and can be sent to the board.
                    if (wysylajDoZarzadu)
                    {
                        btnWydruk.Enabled = false;
                        btnWydruk.Visible = false;
                        btnDoZarzadu.Visible = true;
                        btnDoZarzadu.Enabled = true;
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    tbPowod.ReadOnly = false;
                    btnZapisz.Visible = true;
                    btnZapisz.Enabled = true;
                    tbAutoodpowiedz.ReadOnly = false;
                    tbAutoodpowiedzData.Enabled = true;
                    tbDataAlertuOObiegowce.Enabled = true;
                    tbDataGenerowaniaObiegowki.Enabled = true;
                    return;
                }
                else if (
                    (wysylajDoZarzadu)
                    && Session["ROZW_AKCJA"] != null
                    && Session["ROZW_AKCJA"].ToString() != "DODAJ"
                    && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                    && r.DATA_ANULOWANIA <= DateTime.MinValue
                    && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                    && r.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                    && r.DATA_PODPISANIA <= DateTime.MinValue
                    && r.DATA_AKCEPTACJI_PRW > DateTime.MinValue
                    && zarzAkceptacja
                    )
                {                                
                    // Awaiting the board after the lawyer accepted: the board can accept or
                    // reject, write its opinion and change the blocking and clearance dates. The
                    // lawyer's opinion and the cause are read-only.
                    UstawDoPrzegladaj();
                    tbAutoodpowiedz.ReadOnly = false;
                    tbAutoodpowiedzData.Enabled = true;
                    tbDataAlertuOObiegowce.Enabled = true;
                    tbDataGenerowaniaObiegowki.Enabled = true;
                    tbDataBlokProgram.Enabled = true;
                    tbDataBlokEMail.Enabled = true;
                    tbAdresPrzekierowanie.Enabled = true;
                    tbPrzekierowanieDataDo.Enabled = true;
                    ddlBlokadaemail.Enabled = true;
                    btnZapisz.Enabled = true;
                    btnZapisz.Visible = true;
                    btnZarzadAkceptuj.Visible = true;
                    btnZarzadAkceptuj.Enabled = true;
                    btnZarzadOdrzuc.Enabled = true;
                    btnZarzOdrzucPopUp.Visible = true;
                    divOpiniaPrawnika.Style["display"] = "block";
                    tbOpiniaPrawnika.ReadOnly = true;
                    divOpiniaZarzadu.Style["display"] = "block";
                    tbOpiniaZarzadu.ReadOnly = false;
                    if (sposobPracodawca)
                    {
                        divPrzyczyna.Style["display"] = "block";
                        tbPrzyczyna.ReadOnly = true;
                    }
                    return;
                }
                else if (Session["ROZW_AKCJA"] != null
                    && Session["ROZW_AKCJA"].ToString() != "DODAJ"
                    && r.DATA_WYDRUKOWANIA <= DateTime.MinValue
                    && r.DATA_ANULOWANIA <= DateTime.MinValue
                    && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                    && r.DATA_PODPISANIA <= DateTime.MinValue
                    &&
                    (
                        ((!wysylajDoZarzadu) && ((r.DATA_AKCEPTACJI_PRW > DateTime.MinValue) || (!sposobPracodawca)))
                        ||
                        (wysylajDoZarzadu && r.DATA_AKCEPTACJI_ZA > DateTime.MinValue)
                    )
                    && (zarOpinia || pakOpinia || zarzAkceptacja || akIndywidualne))
                {
                    // Approvals are complete (lawyer, board, or none needed for a non-employer
                    // request) and nothing has been printed. A request with only the AK flag and
                    // no board acceptance stays read-only.
                    if (
                        wysylajDoZarzadu
                        && r.DATA_AKCEPTACJI_ZA <= DateTime.MinValue
                        && akIndywidualne && !zarOpinia && !pakOpinia && !zarzAkceptacja
                       )
                    {
                        UstawDoPrzegladaj();

                        return;
                    }
                    UstawDoPrzegladaj();
                    if(wysylajDoZarzadu && (r.DATA_ODRZUCENIA_ZA > DateTime.MinValue || r.DATA_AKCEPTACJI_ZA > DateTime.MinValue))
                    {
                        divOpiniaZarzadu.Style["display"] = "block";
                    }
                    // Employer requests show the cause and the lawyer's opinion read-only. Other
                    // requests can still be saved at this stage.
                    if (sposobPracodawca)
                    {
                        UstawDoPrzegladaj();
                        divPrzyczyna.Style["display"] = "block";
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = true;
                    }
                    else
                    {
                        btnZapisz.Visible = true;
                        btnZapisz.Enabled = true;
                    }
                    if (zarOpinia || pakOpinia || zarzAkceptacja)
                    {
                        btnAnulowano.Enabled = true;
                        btnAnulowano.Visible = true;
                    }

                    // The clearance print button appears only for version 1, when the clearance
                    // form is not yet approved and the board flag ZARZ is not set.
                    if (r.DATA_ZATWIERDZENIA_OBIEGOWKI <= DateTime.MinValue && !zarzAkceptacja && wersjaObiegowki == "1")
                    {
                        btnDrukujObiegowke.Enabled = true;
                        btnDrukujObiegowke.Visible = true;
                    }

                    // An employee-initiated request prints nothing here. It can be marked signed
                    // directly when some opinion or board flag applies.
                    if (r.SPOSOB != "PRACOWNIK")
                    {
                        btnWydruk.Enabled = true;
                        btnWydruk.Visible = true;
                    }
                    else if (r.SPOSOB == "PRACOWNIK" && r.DATA_PODPISANIA <= DateTime.MinValue && (zarzAkceptacja || pakOpinia || zarOpinia))
                    {
                        btnPodpisano.Enabled = true;
                        btnPodpisano.Visible = true;
                    }
                    
                    btnDoZarzadu.Visible = false;
                    btnDoZarzadu.Enabled = false;
                    return;
                }
                else if (Session["ROZW_AKCJA"] != null
                && Session["ROZW_AKCJA"].ToString() != "DODAJ"
                && r.DATA_ANULOWANIA <= DateTime.MinValue
                && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                && r.DATA_PODPISANIA <= DateTime.MinValue
                && r.DATA_WYDRUKOWANIA > DateTime.MinValue
                && (zarOpinia || pakOpinia || zarzAkceptacja || akIndywidualne))
                {
                    // After printing and before signing, cancellation or rejection: the request
                    // can be reprinted, marked signed or cancelled. An AK-only request without the
                    // board step stays read-only.
                    if (!wysylajDoZarzadu)
                    {
                        if (akIndywidualne && !zarOpinia && !pakOpinia && !zarzAkceptacja)
                        {
                            UstawDoPrzegladaj();
                            return;
                        }
                    }
                    UstawDoPrzegladaj();
                    if (wysylajDoZarzadu && (r.DATA_ODRZUCENIA_ZA > DateTime.MinValue || r.DATA_AKCEPTACJI_ZA > DateTime.MinValue))
                    {
                        divOpiniaZarzadu.Style["display"] = "block";
                    }
                    divPrzyczyna.Style["display"] = "block";
                    divOpiniaPrawnika.Style["display"] = "block";                    
                    tbOpiniaPrawnika.ReadOnly = true;
                    if (r.DATA_ZATWIERDZENIA_OBIEGOWKI <= DateTime.MinValue && !zarzAkceptacja && wersjaObiegowki == "1")
                    {
                        btnDrukujObiegowke.Enabled = true;
                        btnDrukujObiegowke.Visible = true;
                    }
                    if (r.SPOSOB != "PRACOWNIK")
                    {
                        btnWydruk.Enabled = true;
                        btnWydruk.Visible = true;                       
                    }
                    if (zarzAkceptacja || pakOpinia || zarOpinia)
                    {
                        btnPodpisano.Enabled = true;
                        btnPodpisano.Visible = true;
                        btnAnulowano.Enabled = true;
                        btnAnulowano.Visible = true;
                        // Approving the clearance form needs the form to have been printed first.
                        // Its print date comes from the row.
                        if (r.DATA_ZATWIERDZENIA_OBIEGOWKI <= DateTime.MinValue && r.DATA_WYDRUKOWANIA_OBIEGOWKI > DateTime.MinValue && !zarzAkceptacja && wersjaObiegowki == "1")
                        {
                            btnZatwierdzonoObiegowke.Visible = true;
                            btnZatwierdzonoObiegowke.Enabled = true;
                        }
                    }
                    return;
                }
                else if (Session["ROZW_AKCJA"] != null
                && Session["ROZW_AKCJA"].ToString() != "DODAJ"
                && r.DATA_ANULOWANIA <= DateTime.MinValue
                && r.DATA_ODRZUCENIA_ZA <= DateTime.MinValue
                && r.DATA_PODPISANIA > DateTime.MinValue
                && r.DATA_ZATWIERDZENIA_OBIEGOWKI <= DateTime.MinValue
                && (zarOpinia || pakOpinia || zarzAkceptacja) && wersjaObiegowki == "1")
                {
                    // Signed, but the version 1 clearance form is not approved yet. Only printing
                    // and approving the clearance form remain.
                    if (wysylajDoZarzadu && (r.DATA_ODRZUCENIA_ZA > DateTime.MinValue || r.DATA_AKCEPTACJI_ZA > DateTime.MinValue))
                    {
                        divOpiniaZarzadu.Style["display"] = "block";
                    }
                    divPrzyczyna.Style["display"] = "block";
                    divOpiniaPrawnika.Style["display"] = "block";
                    tbOpiniaPrawnika.ReadOnly = true;
                    UstawDoPrzegladaj();
                    btnDrukujObiegowke.Enabled = true;
                    btnDrukujObiegowke.Visible = true;
                    if (r.DATA_ZATWIERDZENIA_OBIEGOWKI <= DateTime.MinValue && r.DATA_WYDRUKOWANIA_OBIEGOWKI > DateTime.MinValue)
                    {
                        btnZatwierdzonoObiegowke.Visible = true;
                        btnZatwierdzonoObiegowke.Enabled = true;
                    }                  
                    return;
                }
                else if (Session["ROZW_AKCJA"] != null
                    && Session["ROZW_AKCJA"].ToString() != "DODAJ")
                {
                    // Fallback for any other existing request, for example a cancelled or rejected
                    // one. It is shown read-only, with the opinion sections visible where they
                    // apply.
                    if (wysylajDoZarzadu && (r.DATA_ODRZUCENIA_ZA > DateTime.MinValue || r.DATA_PODPISANIA > DateTime.MinValue))
                    {
                        divOpiniaZarzadu.Style["display"] = "block";
                    }
                    if (r.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                    {
                        divPrzyczyna.Style["display"] = "block";
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = true;
                    }
                    UstawDoPrzegladaj();
                    return;
                }

            }
            else
                if (Session["ROZW_AKCJA"] != null && Session["ROZW_AKCJA"].ToString() != "DODAJ")
            {
                // With no session row, every mode except DODAJ is shown locked.
                UstawDoPrzegladaj();
            }

        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // The true argument ends the response at once, so nothing after the redirect runs.
            Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            // Basic validation (empty action): the date and blocking rules run, while the lawyer
            // and HR checks do not.
            if (!PoprawneDane(""))
            {
                return;
            }

            ZapiszDoSesji();

            if (Zapisz())
            {
                // After an insert or a delete the session request is dropped. After an edit the
                // row stays in session.
                if (Session["ROZW_AKCJA"].ToString() == "DODAJ" || Session["ROZW_AKCJA"].ToString() == "USUN")
                {
                    Session["ROZW_AKCJA"] = null;
                    Session["ROZW_ROW"] = null;
                }
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnDoPrawnika_Click(object sender, EventArgs e)
        {
            // HR acceptance rules apply, which also require the reason text and, when the board
            // follows HR, a recipient.
            if (!PoprawneDane("AKC_KJ"))
            {
                return;
            }

            ZapiszDoSesji();

            if (Zapisz())
            {
                // Once the insert has succeeded the mode becomes EDYTUJ. If DoPrawnika then fails
                // and the user retries, Zapisz sends an UPDATE and does not insert a second copy.
                if (Session["ROZW_AKCJA"].ToString() == "DODAJ")
                {
                    Session["ROZW_AKCJA"] = "EDYTUJ";
                }
                if (DoPrawnika())
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
                }
            }
        }

        protected void btnDoZarzadu_Click(object sender, EventArgs e)
        {
            string akcja = "";

            // A request at status "Do prawnika" (the row holds the status's name) is being accepted by
            // the lawyer, so the lighter AKC_PRW validation applies.
            if (Session["ROZW_ROW"] != null && ((Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"]).STATUS.ToLower() == "do prawnika")
            {
                akcja = "AKC_PRW";
            }

            if (!PoprawneDane(akcja))
            {
                return;
            }

            ZapiszDoSesji();

            if (Zapisz())
            {
                if (Session["ROZW_AKCJA"].ToString() == "DODAJ")
                {
                    Session["ROZW_AKCJA"] = "EDYTUJ";
                }
                if (DoZarzadu())
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
                }
            }
        }

        protected void btnZarzadAkceptuj_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane(""))
            {
                return;
            }

            ZapiszDoSesji();

            // The && order means the acceptance is recorded only after the save succeeded, and the
            // redirect happens only when both calls succeed.
            if (Zapisz() && Zaakceptowano())
            {
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnZarzadOdrzuc_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane(""))
            {
                return;
            }

            ZapiszDoSesji();

            if (Zapisz() && Odrzucono())
            {
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnDoWydruku_Click(object sender, EventArgs e)
        {
            // Lawyer rules apply: recipients when the board flag is set, and the cause while the
            // request is with the lawyer.
            if (!PoprawneDane("AKC_PRW"))
            {
                return;
            }

            ZapiszDoSesji();

            if (Zapisz() && DoWydruku())
            {
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnPodpisano_Click(object sender, EventArgs e)
        {
            // No validation and no save. The signed status comes straight from the session row,
            // and the session is cleared on success.
            if (Podpisano())
            {
                Session["ROZW_AKCJA"] = null;
                Session["ROZW_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnAnulowano_Click(object sender, EventArgs e)
        {
            if (Anulowano())
            {
                Session["ROZW_AKCJA"] = null;
                Session["ROZW_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnZatwierdzonoObiegowke_Click(object sender, EventArgs e)
        {
            if (ZatwierdzonoObiegowke())
            {
                Session["ROZW_AKCJA"] = null;
                Session["ROZW_ROW"] = null;
                Response.Redirect("AdmWypowiedzenieRozwiazanieLista2.aspx", true);
            }
        }

        protected void btnAktualizujDate_Click(object sender, EventArgs e)
        {
            // Recalculates the termination date and the dates that follow from it, from the notice
            // date now in the form.
            AktualizujDateRozwiazania();
        }

        protected void btnWydruk_Click(object sender, EventArgs e)
        {
            // The row is used without a null check, so this handler needs ROZW_ROW in session.
            Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

            // An editable form, or a request with the lawyer under the PRW flag, is validated and
            // saved before printing. Otherwise the print date is simply stamped on the row.
            if (tbDataZmiany.Enabled || (r.STATUS.ToLower() == "do prawnika" && r.PRW == "T"))
            {
                lblError.Text = "";

                if (!PoprawneDane(""))
                {
                    return;
                }

                ZapiszDoSesji();

                if (Zapisz())
                {
                    if (Session["ROZW_AKCJA"].ToString() == "DODAJ")
                    {
                        Session["ROZW_AKCJA"] = "EDYTUJ";
                        // The status is changed only on the session row and the label, so that the
                        // next button pass sees the new state.
                        r.STATUS = "Wydrukowany wniosek";
                        lblStatus.Text = r.STATUS;
                    }

                    bool sposobPracodawca = (r.SPOSOB.ToString().ToUpper() == "PRACODAWCA");
                    // While the request is with the lawyer on the employer path, no print date is
                    // stamped, because that print is a preview. Otherwise the current time is set,
                    // and UstawPrzyciski then moves to the printed-stage branch.
                    if (!(r.DATA_WYSLANIA_DO_PRW > DateTime.MinValue && r.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && sposobPracodawca))
                    {
                        r.DATA_WYDRUKOWANIA = DateTime.Now;
                    }
                    UstawPrzyciski();
                }
            }
            else if (Session["ROZW_ROW"] != null)
            {
                bool sposobPracodawca = (r.SPOSOB.ToString().ToUpper() == "PRACODAWCA");
                if (!(r.DATA_WYSLANIA_DO_PRW > DateTime.MinValue && r.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && sposobPracodawca))
                {
                    r.DATA_WYDRUKOWANIA = DateTime.Now;
                }
                UstawPrzyciski();
            }
        }

        protected void ddlBlokadaemail_SelectedIndexChanged(object sender, EventArgs e)
        {
            string obslugaLdap = "N";
            string err = "";

            // Reads the LDAP option on every call, because this handler also runs directly from
            // other methods, not only from user changes.
            if (Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref obslugaLdap) == false)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy OBSLUGA_LDAP: " + err);
                return;
            }
            if (obslugaLdap == "T")
            {
                divAutoodpowiedz.Style["display"] = "block";
                divBlokadaPrzekierowanie.Style["display"] = "block";
            }

            // Works on the sender's value, so callers must pass the blocking dropdown. Any value
            // outside these three cases changes nothing after the option read.
            switch (((DropDownList)sender).SelectedValue)
            {
                // "Brak blokady" hides and clears every e-mail date and address field. The cleared
                // text becomes DateTime.MinValue in the row on the next ZapiszDoSesji.
                case "Brak blokady":
                    lblAdres.Visible = false;
                    tbAdresPrzekierowanie.Visible = false;
                    lblFormat.Visible = false;
                    tbDataBlokEMail.Visible = false;
                    divBlokadaPrzekierowanie.Style["display"] = "none";
                    tbAdresPrzekierowanie.Text = "";
                    tbPrzekierowanieDataDo.Text = "";
                    tbDataBlokEMail.Text = "";
                    tbPrzekierowanieDataDo.Visible = false;
                    lblPrzekierowanieDataDo.Visible = false;
                    break;

                case "BLOKADA":
                    lblAdres.Visible = false;
                    tbAdresPrzekierowanie.Visible = false;
                    lblFormat.Visible = true;
                    lblFormat.Text = "Data blokady e-mail(rrrr-mm-dd)";
                    tbDataBlokEMail.Visible = true;
                    if (obslugaLdap == "T")
                    {
                        divBlokadaPrzekierowanie.Style["display"] = "block";
                    }
                    else
                    {
                        divBlokadaPrzekierowanie.Style["display"] = "none";
                    }
                    tbAdresPrzekierowanie.Text = "";
                    tbPrzekierowanieDataDo.Text = "";
                    tbPrzekierowanieDataDo.Visible = false;
                    lblPrzekierowanieDataDo.Visible = false;
                    // The e-mail blocking date follows the application blocking date, replacing
                    // any separate value that was typed.
                    tbDataBlokEMail.Text = tbDataBlokProgram.Text;
                    break;

                case "PRZEKIEROWANIE":
                    lblAdres.Visible = true;
                    tbAdresPrzekierowanie.Visible = true;
                    lblFormat.Visible = true;
                    lblFormat.Text = "Przekierowanie od (rrrr-mm-dd)";
                    tbDataBlokEMail.Visible = true;
                    if (obslugaLdap == "T")
                    {
                        divBlokadaPrzekierowanie.Style["display"] = "block";
                    }
                    else
                    {
                        divBlokadaPrzekierowanie.Style["display"] = "none";
                    }
                    tbPrzekierowanieDataDo.Visible = true;
                    lblPrzekierowanieDataDo.Visible = true;
                    // The redirect starts on the application blocking date, like the blocking
                    // case.
                    tbDataBlokEMail.Text = tbDataBlokProgram.Text;

                    if (!string.IsNullOrWhiteSpace(tbDataBlokEMail.Text))
                    {
                        CultureInfo provider = CultureInfo.InvariantCulture;
                        DateTime dataOd = DateTime.MinValue;
                        try
                        {
                            dataOd = DateTime.ParseExact(tbDataBlokEMail.Text, "yyyy-MM-dd", provider);
                        }
                        catch
                        {
                            lblError.Text = "Błędny format daty przekierowania od";
                        }
                        if (dataOd > DateTime.MinValue)
                        {
                            // The default redirect end is one month after the start, for example
                            // from the 15th to the 15th of the next month. That stays within the
                            // three-month limit checked by PoprawneDane.
                            tbPrzekierowanieDataDo.Text = dataOd.AddMonths(1).ToString("yyyy-MM-dd");
                        }
                    }
                    break;
            }
        }

        protected void ddlStronaWypowiadajaca_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Goes by item position, not value: 0 is POROZUMIENIE, 1 PRACODAWCA and 2
                // PRACOWNIK. Reordering the dropdown items changes the meaning.
                switch (((DropDownList)sender).SelectedIndex)
                {
                    case 0:
                        lblDataZmiany.Text = "Data porozumienia(rrrr-mm-dd)";
                        // With an agreement the termination date is typed by hand, so the
                        // recalculate button is hidden.
                        tbDataRozwiazania.Enabled = true;
                        btnAktualizujDate.Visible = false;
                        r.SPOSOB = "POROZUMIENIE";
                        break;
                    case 1:
                        lblDataZmiany.Text = "Data wręczenia wypowiedzenia(rrrr-mm-dd)";
                        tbDataRozwiazania.Enabled = false;
                        btnAktualizujDate.Visible = true;
                        r.SPOSOB = "PRACODAWCA";
                        // For notice by either side the termination date is derived, so it is
                        // locked and recalculated from the current notice date.
                        tbDataZmiany_TextChanged(this, EventArgs.Empty);
                        break;
                    case 2:
                        lblDataZmiany.Text = "Data wręczenia wypowiedzenia(rrrr-mm-dd)";
                        tbDataRozwiazania.Enabled = false;
                        btnAktualizujDate.Visible = true;
                        r.SPOSOB = "PRACOWNIK";
                        tbDataZmiany_TextChanged(this, EventArgs.Empty);
                        break;
                }

                // The buttons are recomputed because several branches depend on SPOSOB, which has
                // just changed.
                UstawPrzyciski();
            }
        }

        protected void tbDataZmiany_TextChanged(object sender, EventArgs e)
        {
            if (tbDataZmiany.Text != "")
            {
                // A recalculation runs only for notice by either side and only with a parseable
                // date. Invalid text is ignored silently here and reported later by PoprawneDane.
                if (ddlStronaWypowiadajaca.SelectedIndex == 1 || ddlStronaWypowiadajaca.SelectedIndex == 2)
                {
                    try
                    {
                        Convert.ToDateTime(tbDataZmiany.Text);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    AktualizujDateRozwiazania();
                }
            }
        }

        protected void tbDataRozwiazania_TextChanged(object sender, EventArgs e)
        {
            DateTime dataRozwiazania = DateTime.MinValue;

            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                // Only an agreement lets the user set the termination date directly. Then
                // application blocking becomes the next day and BLOKADA is selected.
                if (tbDataRozwiazania.Text != "" && ddlStronaWypowiadajaca.SelectedIndex == 0)
                {
                    try
                    {
                        dataRozwiazania = Convert.ToDateTime(tbDataRozwiazania.Text);
                        r.BLOKADA_APLIKACJI_DATA = dataRozwiazania.AddDays(1);
                        tbDataBlokProgram.Text = r.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
                        ddlBlokadaemail.SelectedValue = "BLOKADA";
                        r.BLOKADA_EMAIL_DATA = r.DATA_ROZWIAZANIA.AddDays(1);
                        tbDataBlokEMail.Text = r.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
                        ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, EventArgs.Empty);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }

                // Runs for every mode. With no parsed date it passes DateTime.MinValue, and
                // AktualizujDatyObiegowki then changes nothing.
                AktualizujDatyObiegowki(dataRozwiazania);
            }
        }

        private bool JestWInnejFirmie(ref bool jestWInnejFirmie, ref string komunikat, ref string err)
        {
            jestWInnejFirmie = false;
            if (Session["ROZW_ROW"] == null)
            {
                err = "Brak ROZW_ROW podczas sprawdzania umów w innych firmach.";
                return false;
            }
            Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
            // The check is needed only when the request sets an e-mail blocking or autoreply date.
            // Otherwise it returns at once with no conflict.
            if (r.BLOKADA_EMAIL_DATA <= DateTime.MinValue && r.AUTOODPOWIEDZ_DATA <= DateTime.MinValue)
            {
                return true;
            }
            SqlCommand cmdUmowyInnejFirmie = new SqlCommand();
            cmdUmowyInnejFirmie.CommandText = "DBO.INNE_UMOWY_PRACOWNIKA_BAZY_LIST";
            cmdUmowyInnejFirmie.CommandType = CommandType.StoredProcedure;
            cmdUmowyInnejFirmie.Connection = conn;
            cmdUmowyInnejFirmie.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
            cmdUmowyInnejFirmie.Parameters.Add("@P_DATA", SqlDbType.DateTime);

            try
            {
                cmdUmowyInnejFirmie.Parameters["@P_ID_UMOWY"].Value = r.ID_UMOWY;
                // A missing termination date is sent as DBNull and the procedure decides how to
                // treat it.
                if (r.DATA_ROZWIAZANIA > DateTime.MinValue)
                {
                    cmdUmowyInnejFirmie.Parameters["@P_DATA"].Value = r.DATA_ROZWIAZANIA;
                }
                else
                {
                    cmdUmowyInnejFirmie.Parameters["@P_DATA"].Value = System.DBNull.Value;
                }
            }
            catch (Exception ex)
            {
                err = "Błąd podczas uzupełniania parametrów JestWInnejFirmie(): " + ex.ToString();
                return false;
            }

            DataTable dtUmowyInnejFirmie = new DataTable();
            // DATA_OD and DATA_DO are pre-typed so that DATA_DO comes back as a DateTime or
            // DBNull. The other columns read below are filled in by GetTable.
            DataColumn dataOd = new DataColumn("DATA_OD", typeof(DateTime));
            DataColumn dataDo = new DataColumn("DATA_DO", typeof(DateTime));
            dtUmowyInnejFirmie.Columns.Add(dataOd);
            dtUmowyInnejFirmie.Columns.Add(dataDo);
            // Failure is judged by err alone, so the method returns false with the message
            // GetTable put there.
            Data.GetTable(cmdUmowyInnejFirmie, dtUmowyInnejFirmie, ref err);
            if (err != "")
            {
                return false;
            }
            // Any returned row counts as a conflict. Each row adds a message naming the other
            // contract and company, with its end date or as open-ended when DATA_DO is null.
            if (dtUmowyInnejFirmie.Rows.Count > 0)
            {
                jestWInnejFirmie = true;
                for (int i = 0; i < dtUmowyInnejFirmie.Rows.Count; i++)
                {
                    if (dtUmowyInnejFirmie.Rows[i]["DATA_DO"] is DateTime)
                    {
                        string dataUmowy = ((DateTime)dtUmowyInnejFirmie.Rows[i]["DATA_DO"]).ToString("yyyy-MM-dd");
                        komunikat = komunikat + "Konta nie można zablokować / przekierować / ustawić autoodpowiedzi. Pracownik posiada umowę " + dtUmowyInnejFirmie.Rows[i]["NAZWA_UMOWY"]?.ToString() + " ważną do " + dataUmowy + " w firmie " + dtUmowyInnejFirmie.Rows[i]["NAZWA_FIRMY"]?.ToString();
                    }
                    else
                    {
                        komunikat = komunikat + "Konta nie można zablokować / przekierować / ustawić autoodpowiedzi. Pracownik posiada umowę " + dtUmowyInnejFirmie.Rows[i]["NAZWA_UMOWY"]?.ToString() + " na czas nieokreślony w firmie " + dtUmowyInnejFirmie.Rows[i]["NAZWA_FIRMY"]?.ToString();
                    }
                }
                // Offers the no-blocking choice so the user can clear the blocking and save, since
                // that path skips this check.
                if (!Data.DdlZawieraWartosc(ddlBlokadaemail, "Brak blokady"))
                {
                    ddlBlokadaemail.Items.Add(new ListItem("Brak blokady", "Brak blokady"));
                }
            }
            return true;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent builds the connection and commands before base.OnInit, so they exist
        /// before Page_Load and the event handlers use them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The base call runs after the components are created.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRozwiazanieBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdWarunkiUmowy = new System.Data.SqlClient.SqlCommand();
            this.dsWspolpraca = new GardaRia.KOLKaP.DsWspolpraca();
            this.dsRapSwiadectwaPracy = new GardaRia.KOLKaP.DsRapSwiadectwaPracy();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapSwiadectwaPracy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=app_user;data source=dbserver.example;persi" +
    "st security info=False;initial catalog=LanriZo_TEST";
            // 
            // cmdRozwiazanieBatch
            // 
            this.cmdRozwiazanieBatch.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_BATCH]";
            this.cmdRozwiazanieBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRozwiazanieBatch.Connection = this.conn;
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SPOSOB", System.Data.SqlDbType.VarChar, 30));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ROZWIAZANIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POWOD", System.Data.SqlDbType.VarChar, 4000));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_RODZAJ", System.Data.SqlDbType.VarChar, 30));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_DATA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_ADRES", System.Data.SqlDbType.VarChar, 256));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_APLIKACJI_DATA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZLOZENIA_WYPOWIEDZENIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRZYCZYNA", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRZEKIEROWANIE_EMAIL_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AUTOODPOWIEDZ_DATA", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AUTOODPOWIEDZ", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Text));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_PRW", System.Data.SqlDbType.NText));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_GENEROWANIA_OBIEGOWKI", System.Data.SqlDbType.DateTime, 8));
            this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ALERTU_O_OBIEGOWCE", System.Data.SqlDbType.DateTime, 8));
            // 
            // cmdWarunkiUmowy
            // 
            this.cmdWarunkiUmowy.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
            this.cmdWarunkiUmowy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWarunkiUmowy.Connection = this.conn;
            this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dsRapSwiadectwaPracy
            // 
            this.dsRapSwiadectwaPracy.DataSetName = "DsRapSwiadectwaPracy";
            this.dsRapSwiadectwaPracy.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapSwiadectwaPracy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

        }
        #endregion
        protected void tbDataGenerowaniaObiegowki_TextChanged(object sender, EventArgs e)
        {
            // Without a session row the typed date is ignored.
            if(Session["ROZW_ROW"] != null)
            {
                DateTime genObiegowka = DateTime.MinValue;
                DateTime dtRozwiazania = DateTime.MinValue;

                if(!string.IsNullOrWhiteSpace(tbDataGenerowaniaObiegowki.Text))
                {
                    try
                    {
                        genObiegowka = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text);
                    }
                    catch(Exception)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błędna data generowania obiegówki.");
                        return;
                    }
                    // The termination date must also parse, because the rule below compares the
                    // two dates.
                    try
                    {
                        dtRozwiazania = Convert.ToDateTime(tbDataRozwiazania.Text);
                    }
                    catch (Exception)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błędna data rozwiązania umowy.");
                        return;
                    }
                    // A past date is rejected only when it is also on or before the termination
                    // date. With today on the 10th and termination on the 20th, the 5th is
                    // rejected and the 12th accepted. A date after the termination date passes
                    // here and is caught by PoprawneDane.
                    if (genObiegowka < DateTime.Now.Date && genObiegowka <= dtRozwiazania)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Data generowania obiegówki nie może być mniejsza od daty dzisiejszej.");
                        return;
                    }
                    Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                    r.DATA_GENEROWANIA_OBIEGOWKI = genObiegowka;
                    // The alert date is reset to the new generation date and can be edited
                    // separately afterwards.
                    r.DATA_ALERTU_O_OBIEGOWCE = r.DATA_GENEROWANIA_OBIEGOWKI;
                    if (r.DATA_GENEROWANIA_OBIEGOWKI > DateTime.MinValue)
                    {
                        tbDataAlertuOObiegowce.Text = r.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        tbDataAlertuOObiegowce.Text = "";
                    }
                }
                else
                {
                    // Clearing the generation date clears only the alert textbox. The row keeps
                    // its old dates until the next ZapiszDoSesji.
                    tbDataAlertuOObiegowce.Text = "";
                }
            }
        }

        private void AktualizujDatyObiegowki(DateTime data)
        {
            if (Session["ROZW_ROW"] != null)
            {
                Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                // DateTime.MinValue means there is no termination date, and nothing changes.
                if (data > DateTime.MinValue)
                {

                    string wersjaObiegowki = "1";
                    string err = "";
                    if (Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref err, ref wersjaObiegowki) == false)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + err);
                        return;
                    }

                    if (wersjaObiegowki == "2")
                    {
                        // Version 2 generates the clearance form a week before termination, but
                        // never before today. With termination on the 20th: when today is the 10th
                        // it becomes the 13th, and when today is the 15th it stays the 15th.
                        if (data.AddDays(-7) >= DateTime.Now.Date)
                        {
                            r.DATA_GENEROWANIA_OBIEGOWKI = data.AddDays(-7);
                        }
                        else
                        {
                            r.DATA_GENEROWANIA_OBIEGOWKI = DateTime.Now.Date;
                        }
                        tbDataGenerowaniaObiegowki.Text = r.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");

                        // The alert date starts on the generation date.
                        r.DATA_ALERTU_O_OBIEGOWCE = r.DATA_GENEROWANIA_OBIEGOWKI;
                        tbDataAlertuOObiegowce.Text = r.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
                    }
                }
            }
        }

        protected void btnDrukujObiegowke_Click(object sender, EventArgs e)
        {
            // Acts only when the URL setting exists. Without it, the button already opens the
            // local print page from Page_Load.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["ROZW_ROW"] != null)
                {
                    Wspolpraca.RozwiazaniaRow r = (Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];
                    string parametryXml, plikBase64;
                    try
                    {
                        // The report parameters identify the contract and the request and set the
                        // remaining options as fixed values. They are serialised to XML for the
                        // PDF service.
                        brineBex.KartaObiegowaParametry kop = new brineBex.KartaObiegowaParametry();
                        kop.IdUmowy = r.ID_UMOWY;
                        kop.IdRozwiazania = r.ID_ROZWIAZANIA;
                        kop.Wspolpracownik = false;
                        kop.OznaczJakoWydrukowana = true;
                        kop.RodzajUmowy = "UOP";
                        parametryXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.KartaObiegowaParametry), kop);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                        return;
                    }
                    try
                    {
                        // The service returns the PDF as a Base64 string. Its failure is shown in
                        // the error label and the page renders normally.
                        plikBase64 = brineBex.Pobierz.PobierzPdfWs(parametryXml, "KartaObiegowaPobierzPdf","www");
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                        return;
                    }
                    // An empty or null result returns without any message, and the page renders as
                    // usual.
                    if (plikBase64 != null && plikBase64.Trim() != "")
                    {
                        try
                        {
                            byte[] PdfDoWyswietlenia = Convert.FromBase64String(plikBase64);
                            Response.ClearContent();
                            Response.ClearHeaders();
                            // The file name is built from the surname and first name in the row.
                            Response.AppendHeader("Content-Disposition", "attachment;filename=KartaObiegowa_" + r.NAZWISKO + "_" + r.IMIE + ".pdf");
                            Response.AppendHeader("Content-Length", PdfDoWyswietlenia.Length.ToString());
                            Response.ContentType = "application/pdf";
                            Response.BinaryWrite(PdfDoWyswietlenia);
                            // Response.End stops the page, so the PDF bytes are the whole response
                            // and no page markup follows.
                            Response.End();
                        }
                        catch(Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        }

                    }
                }
            }
        }
    }
}
