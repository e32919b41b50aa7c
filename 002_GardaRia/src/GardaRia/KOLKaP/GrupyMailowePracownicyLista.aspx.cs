/*
 * Lists the employees of the current company who belong to one mail group or mailing list, and
 * lets the user add selected employees, remove checked ones, sort, print and export the list. The
 * group name, its id and a GRUPA_LISTA switch all come from the query string, and most actions do
 * nothing useful unless all three are present and non-empty. Odswiez reads the members from LDAP
 * into PRACOWNICY_W_GRUPIE_MAILOWEJ, packs their ids and logins into XML, and passes that to a
 * stored procedure whose result fills the table behind the grid. Every successful add or remove in
 * LDAP is then logged through dbo.LDAP_HISTORIA_GRUPY_BATCH. The sort column and direction survive
 * postbacks in ViewState.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Code-behind page whose LDAP and SQL objects are all created in InitializeComponent, so each
    /// request starts with empty tables and a connection string set again in Page_Load.
    /// </summary>
    public class GrupyMailowePracownicyLista : System.Web.UI.Page
    {
        #region Properties

        /// <summary>
        /// Typed dataset with two tables: PRACOWNICY_W_GRUPIE_MAILOWEJ receives the raw LDAP
        /// members, and PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST holds the stored procedure result
        /// that the grid, the counters and the Excel export read.
        /// </summary>
        protected DsLDAP dsLDAP;
        /// <summary>
        /// Stored procedure command. Its parameters are declared in InitializeComponent and filled
        /// again on every Odswiez call.
        /// </summary>
        protected SqlCommand cmdPracownicyZGrupyMailowejWFirmie;

        /// <summary>
        /// Created with no connection string. Page_Load copies one from the session before any
        /// query runs.
        /// </summary>
        protected SqlConnection conn;
        /// <summary>
        /// View over the procedure result table. Odswiez sets its Sort just before the grid is
        /// bound.
        /// </summary>
        protected DataView dvPracownicy;

        /// <summary>
        /// Sort column kept in ViewState so it survives postbacks. It falls back to "Nazwisko"
        /// until the user clicks a column header. Odswiez joins it with SortingDir into a DataView
        /// sort string such as "Nazwisko ASC", so it must name a column of the result table.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                {
                    return (this.ViewState["SortingCol"].ToString());
                }
                else
                {
                    return ("Nazwisko");
                }
            }
            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// Sort direction, either "ASC" or "DESC", also kept in ViewState. It defaults to "ASC",
        /// and dgPracownicy_SortCommand flips it when the same column is clicked twice.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (this.ViewState["SortingDir"] != null)
                {
                    return (this.ViewState["SortingDir"].ToString());
                }
                else
                {
                    return ("ASC");
                }
            }
            set
            {
                this.ViewState["SortingDir"] = value;
            }
        }

        #endregion

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected System.Web.UI.WebControls.LinkButton btnDodaj;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.LinkButton btnDrukuj;
        protected System.Web.UI.WebControls.LinkButton btnExportExcel;
        protected System.Web.UI.WebControls.LinkButton btnPowrot;
        protected System.Web.UI.WebControls.Label lblGrupyListyMailowe;
        /// <summary>
        /// Other code depends on this grid's cell layout: cell 0 holds a CheckBox at Controls[1],
        /// cell 1 the id, cell 2 the login, and cell 7 a flag compared with "T".
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dgPracownicy;

        /// <summary>
        /// Single LDAP helper for the page. It is passed by ref to Ldap.PolaczenieLdap before every
        /// LDAP operation, and that call may replace it or set it up.
        /// </summary>
        LDAP.LDAPMetody ldap = new LDAP.LDAPMetody();

        #region PageLoad

        /// <summary>
        /// Binds the session connection string on every request. On the first GET it also applies
        /// any pending additions, loads the list and wires the client-side scripts for the buttons.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a session connection string the page writes the no-session text and stops
            // loading. The command cannot run without a connection string.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Runs on the first load only. Postbacks rebuild data through the button and sort
            // handlers instead.
            if (!Page.IsPostBack)
            {
                lblError.Text = "";

                // Clears any employee selection stored by dgPracownicy_ItemCommand on an earlier
                // visit, so a new visit starts with none.
                if (Session["ID_KONTRAHENTA_LDAP"] != null)
                {
                    Session.Remove("ID_KONTRAHENTA_LDAP");
                }

                // A request with AKCJA=DODAJ carries a pending selection in
                // Session["PRACOWNICY_WYBIERZ_LISTA"]. It is applied to LDAP before the list is
                // loaded, so the new members show up.
                if ((Request["AKCJA"] != null) && (Request["AKCJA"].ToString() == "DODAJ"))
                {
                    DodajPracownikowDoGrupyMailowej();
                }

                Odswiez();

                // The browser asks for confirmation first. If the user cancels, confirm returns
                // false and no postback reaches btnUsun_Click.
                btnUsun.Attributes.Add("onClick", "javascript: return confirm('Usunąć pracownika z grupy mailowej?');");

                // The three values stay empty unless all three query parameters are present and
                // non-empty. In that case the print URL carries empty values.
                string grupaLdap = "";
                string idGrupy = "";
                string grupaLista = "";
                if ((Request["ID_GRUPY"] != null) && (Request["ID_GRUPY"].ToString() != "") && 
                   (Request["GRUPA"] != null) && (Request["GRUPA"].ToString() != "") && 
                   (Request["GRUPA_LISTA"] != null) && (Request["GRUPA_LISTA"].ToString() != "")) 
                {
                    grupaLdap = Request["GRUPA"].ToString();
                    idGrupy = Request["ID_GRUPY"].ToString();
                    grupaLista = Request["GRUPA_LISTA"].ToString();
                }

                // When this app setting is absent, printing opens the separate print page in a new
                // window on the client. When it is present, no script is attached and
                // btnDrukuj_Click builds the PDF on the server instead.
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                {
                    // Each value is URL-encoded so it is valid in the query string, then
                    // JavaScript-encoded because it sits inside a single-quoted script literal in
                    // the onClick attribute.
                    btnDrukuj.Attributes.Add("onClick", "window.open('GrupyMailowePracownicyListaWydruk.aspx?ID_GRUPY=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(idGrupy)) + "&GRUPA=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(grupaLdap)) + "&GRUPA_LISTA=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(grupaLista)) + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=700,height=600,left=0,top=0');");
                }                
            }
        }

        #endregion

        #region Odswiez

        /// <summary>
        /// Reloads the page data. It reads the LDAP members of the group or list, turns them into
        /// an XML list of id and login pairs, and sends that with the name filters and company id
        /// to the stored procedure. It then sorts the result and binds the grid, and finally
        /// updates the counter label and the button states. Every handler that changes data or
        /// sorting ends by calling it.
        /// </summary>
        private void Odswiez()
        {
            // Emptied first so repeated calls in one request, for example after adding and then on
            // load, do not stack LDAP rows twice.
            dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Clear();

            // When any of the three query values is missing, nothing is queried. Only the counter
            // and the buttons below are updated, from whatever the result table already holds
            // (empty on a fresh request).
            if ((Request["ID_GRUPY"] != null) && (Request["ID_GRUPY"].ToString() != "") &&
                (Request["GRUPA"] != null) && (Request["GRUPA"].ToString() != "") &&
                (Request["GRUPA_LISTA"] != null) && (Request["GRUPA_LISTA"].ToString() != ""))
            {
                // The group name comes from the query string, so it is HTML-encoded before going
                // into the label.
                lblOpis.Text = "Grupa\\lista mailowa: " + HttpUtility.HtmlEncode(Request["GRUPA"].ToString());

                string error3 = "";
                // On connection failure the method returns early, which also skips the counter
                // label and UstawPrzyciski. A blank error text leaves lblError as it was.
                if (!Ldap.PolaczenieLdap(ref ldap, ref error3))
                {
                    if (error3 != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error3);
                    }
                    return;
                }

                string error = "";
                // Only the exact value "GRUPA" selects the group search. Any other non-empty value
                // is treated as a mailing list.
                if (Request["GRUPA_LISTA"] == "GRUPA")
                {
                    if (!ldap.ZnajdzPracownikowZGrupyMailowej(dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ, Request["GRUPA"].ToString(), ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przeszukiwania bazy LDAP. \r\n" + error);
                        return;
                    }
                }
                else
                {
                    if (!ldap.ZnajdzPracownikowZListyMailowej(dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ, Request["GRUPA"].ToString(), ref error))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przeszukiwania bazy LDAP. \r\n" + error);
                        return;
                    }
                }
                // Builds the XML by string concatenation, one pracownik element per LDAP row. For
                // example, two members give
                // <pracownicy><pracownik><idKontrahenta>…</idKontrahenta><login>…</login></pracownik><pracownik>…</pracownik></pracownicy>.
                // No members give just <pracownicy></pracownicy>.
                string loginyXml = "<pracownicy>";
                for (int i = 0; i < dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows.Count; i++)
                {
                    loginyXml = loginyXml + "<pracownik>";
                    loginyXml = loginyXml + "<idKontrahenta>" + dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows[i]["KolSYNORIX"].ToString() + "</idKontrahenta>";
                    loginyXml = loginyXml + "<login>" + dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows[i]["uid"].ToString() + "</login>";
                    loginyXml = loginyXml + "</pracownik>";
                }
                loginyXml = loginyXml + "</pracownicy>";

                // An empty text box sends NULL rather than an empty string for the first-name
                // filter. The surname filter below follows the same rule.
                if (tbImie.Text != "")
                {
                    cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_IMIE"].Value = tbImie.Text;
                }
                else
                {
                    cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_IMIE"].Value = System.DBNull.Value;
                }

                if (tbNazwisko.Text != "")
                {
                    cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
                }
                else
                {
                    cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;
                }

                // Session["ID_FIRMY"] must hold a boxed Guid. Unboxing null or another type throws
                // here.
                cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_ID_FIRMY"].Value = ((Guid)Session["ID_FIRMY"]);
                cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_LOGINY_XML"].Value = loginyXml;

                // Data.GetTable runs the command into the result table. On a false return its
                // error is shown, and the sort, binding, counter and buttons are all skipped.
                if (!Data.GetTable(cmdPracownicyZGrupyMailowejWFirmie, dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST, ref error))
                {
                    lblError.Text = Wspolne.FormatJQueryError(error);
                    return;
                }

                // An empty result drops the stored employee selection, since no row can match it
                // any more.
                if ((dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Rows.Count == 0) && (Session["ID_KONTRAHENTA_LDAP"] != null))
                {
                    Session.Remove("ID_KONTRAHENTA_LDAP");
                }

                // The view sort must be set before DataBind so the grid renders in the chosen
                // order, for example "Imie DESC".
                dvPracownicy.Sort = SortingCol + " " + SortingDir;
                dgPracownicy.DataBind();
            }

            // The counter shows the number of rows in the procedure result, not the number of LDAP
            // members, so name filters lower it.
            lblGrupyListyMailowe.Text = "Pracownicy (" + dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Rows.Count.ToString() + ")";

            UstawPrzyciski();
        }

        #endregion

        #region OnInit

        /// <summary>
        /// InitializeComponent must run before base.OnInit. It creates the dataset, command and
        /// view and hooks the grid events before Load and the postback handlers use them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #endregion

        #region UstawPrzyciski

        /// <summary>
        /// Add is enabled only when ID_GRUPY, GRUPA and GRUPA_LISTA are all non-empty, because
        /// btnDodaj_Click needs all three for its redirect. Remove stays enabled in every case.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDodaj.Enabled = false;
            btnUsun.Enabled = true;
            if ((Request["ID_GRUPY"] != null) && (Request["ID_GRUPY"] != "") && 
                (Request["GRUPA"] != null) && (Request["GRUPA"] != "") &&
                (Request["GRUPA_LISTA"] != null) && (Request["GRUPA_LISTA"].ToString() != ""))
            {
                btnDodaj.Enabled = true;
            }
            else
            {
                btnDodaj.Enabled = false;
            }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Creates the data objects and hooks ItemCreated and SortCommand on the grid. It declares
        /// the procedure parameters, which Odswiez fills by name: a return value, the company Guid,
        /// the XML login list and the two name filters. It also points dvPracownicy at the result
        /// table. The BeginInit and EndInit pairs bracket this setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsLDAP = new DsLDAP();
            this.cmdPracownicyZGrupyMailowejWFirmie = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dvPracownicy = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).BeginInit();

            this.dgPracownicy.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgPracownicy_ItemCreated);
            this.dgPracownicy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgPracownicy_SortCommand);
            // 
            // dsLDAP
            // 
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdPracownicyZGrupyMailowejWFirmie
            // 
            this.cmdPracownicyZGrupyMailowejWFirmie.CommandText = "dbo.[PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST]";
            this.cmdPracownicyZGrupyMailowejWFirmie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPracownicyZGrupyMailowejWFirmie.Connection = this.conn;
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGINY_XML", System.Data.SqlDbType.Xml));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar));
            // 
            // dvPracownicy
            // 
            this.dvPracownicy.Table = this.dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).EndInit();
        }

        #endregion

        #region DodajPracownikowDoGrupyMailowej

        /// <summary>
        /// Applies the employees chosen on the selection page, stored in the session as
        /// PracownikWybierzWielu items. For each one it loads the employee from LDAP by login and
        /// checks that the ids agree. It adds the employee to the group or list unless already a
        /// member, and logs each successful change. Every message replaces lblError.Text, so after
        /// a batch only the last message is shown.
        /// </summary>
        private void DodajPracownikowDoGrupyMailowej()
        {
            if (Session["PRACOWNICY_WYBIERZ_LISTA"] != null)
            {
                ArrayList lista = (ArrayList)Session["PRACOWNICY_WYBIERZ_LISTA"];
                // An empty or missing list does nothing, not even a refresh.
                if (lista.Count > 0)
                {
                    if ((Request["ID_GRUPY"] != null) && (Request["ID_GRUPY"] != "") &&
                        (Request["GRUPA"] != null) && (Request["GRUPA"] != "") &&
                        (Request["GRUPA_LISTA"] != null) && (Request["GRUPA_LISTA"].ToString() != ""))
                    {
                        string error3 = "";
                        // If LDAP cannot be reached, the whole batch is abandoned before any
                        // employee is processed, and the refresh at the end is skipped too.
                        if (!Ldap.PolaczenieLdap(ref ldap, ref error3))
                        {
                            if (error3 != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryError(error3);
                            }
                            return;
                        }

                        for (int i = 0; i < lista.Count; i++)
                        {
                            // Every element must be a PracownikWybierzWielu. Any other type throws
                            // InvalidCastException and stops the batch.
                            GardaRia.KOLKaP.Class.PracownikWybierzWielu pracownik = (GardaRia.KOLKaP.Class.PracownikWybierzWielu)lista[i];
                            string error2 = "";
                            LDAP.LDAPPracownik pracownikLdap = ldap.PobierzPracownika(pracownik.Login, ref error2);
                                    
                            // An unknown login is reported and skipped, and the rest of the batch
                            // continues.
                            if (pracownikLdap == null)
                            {
                                lblError.Text = Wspolne.FormatJQueryError(error2);
                                continue;
                            }

                            // The id from the selection must equal the id stored in LDAP and must
                            // not be empty. Otherwise nothing is changed for this login.
                            if (pracownik.IdKontrahenta == pracownikLdap.IdKontrahenta && pracownik.IdKontrahenta != "")
                            {
                                bool wykonano = false;
                                if (Request["GRUPA_LISTA"].ToString() == "GRUPA")
                                {
                                    bool czyPracownikNalezy = false;
                                    // The membership test compares group names exactly and is
                                    // case-sensitive. btnUsun_Click compares group names ignoring
                                    // case and surrounding spaces.
                                    for (int j = 0; j < pracownikLdap.GrupyMailowe.Count; j++)
                                    {
                                        if (pracownikLdap.GrupyMailowe[j].NazwaGrupy.ToString() == Request["GRUPA"].ToString())
                                        {
                                            czyPracownikNalezy = true;
                                        }
                                    }

                                    // Adding is attempted only for non-members, so repeating a
                                    // selection reports "already a member" instead of calling LDAP
                                    // again.
                                    if (!czyPracownikNalezy)
                                    {
                                        if (!ldap.DodajPracownikaDoGrupyMailowej(pracownik.Login, Request["GRUPA"].ToString(), ref error2))
                                        {
                                            lblError.Text = Wspolne.FormatJQueryError(error2);
                                        }
                                        else
                                        {
                                            wykonano = true;
                                        }
                                    }
                                    else
                                    {
                                        lblError.Text = Wspolne.FormatJQueryKomunikat("Użytkownik należy już do wybranej grupy.");
                                    }
                                }
                                else
                                {
                                    bool czyPracownikNalezy = false;
                                    for (int j = 0; j < pracownikLdap.ListyMailowe.Count; j++)
                                    {
                                        if (pracownikLdap.ListyMailowe[j].NazwaListy.ToString() == Request["GRUPA"].ToString())
                                        {
                                            czyPracownikNalezy = true;
                                        }
                                    }

                                    if (!czyPracownikNalezy)
                                    {
                                        if (!ldap.DodajPracownikaDoListyMailowej(pracownik.Login, Request["GRUPA"].ToString(), ref error2))
                                        {
                                            lblError.Text = Wspolne.FormatJQueryError(error2);
                                        }
                                        else
                                        {
                                            wykonano = true;
                                        }
                                    }
                                    else
                                    {
                                        lblError.Text = Wspolne.FormatJQueryKomunikat("Użytkownik należy już do wybranej listy.");
                                    }
                                }
                                // The log entry is written only after LDAP accepted the change. It
                                // uses its own connection built from the session string, with code
                                // INSERT_GRUPA or INSERT_LISTA depending on the switch.
                                if (wykonano)
                                {
                                    SqlCommand cmdDod = new SqlCommand();
                                    cmdDod.CommandText = "dbo.LDAP_HISTORIA_GRUPY_BATCH";
                                    cmdDod.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                                    cmdDod.CommandType = CommandType.StoredProcedure;
                                    cmdDod.Parameters.Add("@P_ID_KONTRAHENTA", SqlDbType.VarChar, 100);
                                    cmdDod.Parameters.Add("@P_CN", SqlDbType.VarChar, 50);
                                    cmdDod.Parameters.Add("@P_IDENTYFIKATOR_GRUPY", SqlDbType.VarChar, 256);
                                    cmdDod.Parameters.Add("@P_KOD", SqlDbType.VarChar, 30);

                                    cmdDod.Parameters["@P_ID_KONTRAHENTA"].Value = pracownikLdap.IdKontrahenta;
                                    cmdDod.Parameters["@P_CN"].Value = pracownikLdap.Login;
                                    cmdDod.Parameters["@P_IDENTYFIKATOR_GRUPY"].Value = Request["GRUPA"].ToString();
                                    if (Request["GRUPA_LISTA"].ToString() == "GRUPA")
                                    {
                                        cmdDod.Parameters["@P_KOD"].Value = "INSERT_GRUPA";
                                    }
                                    else
                                    {
                                        cmdDod.Parameters["@P_KOD"].Value = "INSERT_LISTA";
                                    }

                                    string error4 = "";
                                    // A failed log write does not undo the LDAP change. The
                                    // message says the employee was added but the log entry was
                                    // not written.
                                    Data.WykonajCommand(cmdDod, ref error4);
                                    if (error4 != "")
                                    {
                                        lblError.Text = Wspolne.FormatJQueryKomunikat("Pracownik został DODANY do grupy/listy mailowej, nie powiódł się zapis do logu: " + error4);
                                    }
                                }
                            }
                            else
                            {
                                // A mismatched id is reported and the employee is left unchanged.
                                lblError.Text = Wspolne.FormatJQueryError("Niezgode ID_KONTRAHENTA");
                            }
                        }
                    }
                    // Runs after the loop whenever the list was non-empty, even if the query
                    // values were missing and nothing was processed.
                    Odswiez();
                }
            }
        }

        #endregion

        #region btnPowrot_Click

        /// <summary>
        /// Goes back to the groups page with the same ID_GRUPY. Without that value the click does
        /// nothing. Passing true ends the current response at the redirect.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            if ((Request["ID_GRUPY"] != null) && (Request["ID_GRUPY"].ToString() != ""))
            {
                Response.Redirect("GrupyMailoweLista.aspx?ID_GRUPY=" + Request["ID_GRUPY"].ToString(), true);
            }
        }

        #endregion

        #region btnDodaj_Click

        /// <summary>
        /// Clears any earlier selection so the selection page starts empty. It then redirects there
        /// with STRONA naming this page and the three query values, so the user can come back to
        /// the same group.
        /// </summary>
        protected void btnDodaj_Click(object sender, System.EventArgs e)
        {
            Session["PRACOWNICY_WYBIERZ_LISTA"] = null;

            if ((Request["ID_GRUPY"] != null) && (Request["ID_GRUPY"] != "") &&
                (Request["GRUPA"] != null) && (Request["GRUPA"] != "") &&
                (Request["GRUPA_LISTA"] != null) && (Request["GRUPA_LISTA"].ToString() != ""))
            {
                Response.Redirect("AdmPracownicyWybierzWielu.aspx?STRONA=GrupyMailowePracownicyLista.aspx&ID_GRUPY=" + Request["ID_GRUPY"].ToString() +
                    "&GRUPA=" + Request["GRUPA"].ToString() + "&GRUPA_LISTA=" + Request["GRUPA_LISTA"].ToString(), true);
            }
        }

        #endregion

        #region btnUsun_Click

        /// <summary>
        /// Collects the checked rows from the grid, keyed by login. It connects to LDAP and, for
        /// each login, checks that the id matches and that the employee still belongs to the group
        /// or list. It removes the employee, logs each successful removal, and refreshes the list
        /// once at the end.
        /// </summary>
        protected void btnUsun_Click(object sender, System.EventArgs e)
        {
            // The SortedList keys are the login texts, so rows are processed in login order.
            // Adding the same login twice would throw ArgumentException.
            SortedList lista = new SortedList();

            for (int i = 0; i < dgPracownicy.Items.Count; i++)
            {
                // sprawdz czy wiersz typu elementowego
                if ((dgPracownicy.Items[i].ItemType == ListItemType.AlternatingItem) || (dgPracownicy.Items[i].ItemType == ListItemType.Item) || (dgPracownicy.Items[i].ItemType == ListItemType.SelectedItem))
                {
                    // sprawdz czy checkbox zaznaczony
                    if ((dgPracownicy.Items[i].Cells[0] != null) && (dgPracownicy.Items[i].Cells[0].Controls[1] != null) && (dgPracownicy.Items[i].Cells[0].Controls[1] is CheckBox) && (((CheckBox)dgPracownicy.Items[i].Cells[0].Controls[1])).Checked)
                    {
                        // The stored value array is id (cell 1) followed by cells 3 and 4. Only
                        // the id at index 0 is read later.
                        if (((CheckBox)dgPracownicy.Items[i].Cells[0].Controls[1]).Checked && dgPracownicy.Items[i].Cells[2] != null)
                        {
                            lista.Add(dgPracownicy.Items[i].Cells[2].Text, new object[]
                            {
                                dgPracownicy.Items[i].Cells[1].Text, dgPracownicy.Items[i].Cells[3].Text, dgPracownicy.Items[i].Cells[4].Text
                            });
                        }
                    }
                }
            }

            if (lista.Count > 0)
            {
                string error = "";
                LDAP.LDAPPracownik pracownikLdap = null;

                // Read once before the loop. The group branch below may change it to the spelling
                // that LDAP returns.
                string grupaMailowa = Request["GRUPA"].ToString();

                string error3 = "";
                // On connection failure nothing is removed and the list is not refreshed.
                if (!Ldap.PolaczenieLdap(ref ldap, ref error3))
                {
                    if (error3 != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error3);
                    }
                    return;
                }

                for (int i = 0; i < lista.Count; i++)
                {
                    // The id shown in the grid is later compared with the id that LDAP now holds
                    // for the same login.
                    string idKontrahenta = (lista[(lista.GetKey(i))] as object[])[0].ToString();
                    string login = lista.GetKey(i).ToString();

                    pracownikLdap = ldap.PobierzPracownika(login, ref error);
                    if (pracownikLdap == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error);
                        continue;
                    }

                    // Removal goes ahead only when the grid id and the LDAP id still agree. This
                    // guards against a login that now belongs to someone else.
                    if (idKontrahenta == pracownikLdap.IdKontrahenta)
                    {
                        bool wykonano = false;
                        if (Request["GRUPA_LISTA"].ToString() == "GRUPA")
                        {
                            bool czyPracownikNalezy = false;
                            for (int j = 0; j < pracownikLdap.GrupyMailowe.Count; j++)
                            {
                                // Group names match ignoring case and surrounding spaces. On a
                                // match, grupaMailowa takes the LDAP spelling, so "sales " from
                                // the query becomes "Sales". That spelling is then used for the
                                // LDAP call, the log entry and the rest of the loop.
                                if (pracownikLdap.GrupyMailowe[j].NazwaGrupy.ToString().ToUpper().Trim() == grupaMailowa.ToUpper().Trim())
                                {
                                    grupaMailowa = pracownikLdap.GrupyMailowe[j].NazwaGrupy;
                                    czyPracownikNalezy = true;
                                    break;
                                }
                            }

                            if (czyPracownikNalezy)
                            {
                                if (!ldap.UsunPracownikaZGrupyMailowej(login, grupaMailowa, ref error))
                                {
                                    lblError.Text = Wspolne.FormatJQueryError(error);
                                }
                                else
                                {
                                    wykonano = true;
                                }
                            }
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryKomunikat("Nie znaleziono użytkownika w grupie. Użytkownik mógł zostać usunięty przez inną osobę.");
                            }
                        }
                        else
                        {
                            bool czyPracownikNalezy = false;
                            // List names must match exactly, and the loop keeps scanning after a
                            // hit because it has no break.
                            for (int j = 0; j < pracownikLdap.ListyMailowe.Count; j++)
                            {
                                if (pracownikLdap.ListyMailowe[j].NazwaListy.ToString() == grupaMailowa)
                                {
                                    czyPracownikNalezy = true;
                                }
                            }

                            // A missing membership is reported as a notice. Another user may
                            // already have removed the entry, so this is not treated as an error.
                            if (czyPracownikNalezy)
                            {
                                if (!ldap.UsunPracownikaZListyMailowej(login, grupaMailowa, ref error))
                                {
                                    lblError.Text = Wspolne.FormatJQueryError(error);
                                }
                                else
                                {
                                    wykonano = true;
                                }
                            }
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryKomunikat("Nie znaleziono użytkownika w liście. Użytkownik mógł zostać usunięty przez inną osobę.");
                            }
                        }
                        // Same log procedure as when adding, with code DELETE_GRUPA or
                        // DELETE_LISTA and the possibly corrected group name.
                        if (wykonano)
                        {
                            SqlCommand cmdDod = new SqlCommand();
                            cmdDod.CommandText = "dbo.LDAP_HISTORIA_GRUPY_BATCH";
                            cmdDod.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                            cmdDod.CommandType = CommandType.StoredProcedure;
                            cmdDod.Parameters.Add("@P_ID_KONTRAHENTA", SqlDbType.VarChar, 100);
                            cmdDod.Parameters.Add("@P_CN", SqlDbType.VarChar, 50);
                            cmdDod.Parameters.Add("@P_IDENTYFIKATOR_GRUPY", SqlDbType.VarChar, 256);
                            cmdDod.Parameters.Add("@P_KOD", SqlDbType.VarChar, 30);

                            cmdDod.Parameters["@P_ID_KONTRAHENTA"].Value = pracownikLdap.IdKontrahenta;
                            cmdDod.Parameters["@P_CN"].Value = pracownikLdap.Login;
                            cmdDod.Parameters["@P_IDENTYFIKATOR_GRUPY"].Value = grupaMailowa;
                            if (Request["GRUPA_LISTA"].ToString() == "GRUPA")
                            {
                                cmdDod.Parameters["@P_KOD"].Value = "DELETE_GRUPA";
                            }
                            else
                            {
                                cmdDod.Parameters["@P_KOD"].Value = "DELETE_LISTA";
                            }

                            string error4 = "";
                            // A failed log write leaves the LDAP removal in place and only changes
                            // the message.
                            Data.WykonajCommand(cmdDod, ref error4);
                            if (error4 != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryKomunikat("Pracownik został usunięty z grupy/listy mailowej, nie powiódł się zapis do logu: " + error4);
                            }
                        }
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Niezgode ID_KONTRAHENTA");
                        continue;
                    }
                }
                // A single refresh after the whole batch, so the grid and the counter show the
                // remaining members.
                Odswiez();
            }
            else
            {
                // Reached when no row was checked. LDAP is not contacted in that case.
                lblError.Text = Wspolne.FormatJQueryKomunikat("Nie wybrano żadnego pracownika");
            }
        }

        #endregion

        #region dgPracownicy_ItemCommand

        /// <summary>
        /// Stores the id of the clicked row (cell 1) in the session and reloads the list. Header,
        /// footer and pager rows are ignored.
        /// </summary>
        private void dgPracownicy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                Session["ID_KONTRAHENTA_LDAP"] = e.Item.Cells[1].Text;
                Odswiez();
            }
        }

        #endregion

        #region dgPracownicy_ItemCreated

        /// <summary>
        /// Appends the total row count, in parentheses, to the pager row. Nothing is added while
        /// the result table is empty.
        /// </summary>
        private void dgPracownicy_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if ((dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Rows.Count > 0) && (e.Item.ItemType == ListItemType.Pager))
            {
                TableCell tableCell = (TableCell)e.Item.Controls[0];
                Label label = new Label();
                label.Text = "&nbsp;&nbsp;&nbsp;( " + dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Rows.Count.ToString() + " )";
                // A fixed ID lets the label be found again in the pager cell.
                label.ID = "lblPager";
                tableCell.Controls.Add(label);
            }
        }

        #endregion

        #region dgPracownicy_ItemDataBound

        /// <summary>
        /// Colours a data row dark green whenever its cell 7 text is anything other than "T",
        /// including an empty cell.
        /// </summary>
        protected void dgPracownicy_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                if (e.Item.Cells[7].Text != "T")
                {
                    e.Item.ForeColor = Color.DarkGreen;
                }
            }
        }

        #endregion

        #region dgPracownicy_SortCommand

        /// <summary>
        /// Choosing a new column starts it ascending. Clicking the current column again flips
        /// between ASC and DESC. For example, Nazwisko ASC becomes Nazwisko DESC, and a click on
        /// Imie then gives Imie ASC.
        /// </summary>
        private void dgPracownicy_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }
            // Clears the selected row because the row order is about to change.
            dgPracownicy.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        #endregion

        #region ZaznaczKolumne

        /// <summary>
        /// Shades the current sort column silver. Color.Empty resets the others so only one column
        /// stays highlighted.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgPracownicy.Columns.Count; i++)
            {
                if (dgPracownicy.Columns[i].SortExpression == SortingCol)
                {
                    dgPracownicy.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgPracownicy.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        #endregion

        #region btnOdswiez_Click

        /// <summary>
        /// Reloads with the current first-name and surname filters.
        /// </summary>
        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            Odswiez();
        }

        #endregion

        #region btnDrukuj_Click

        /// <summary>
        /// Builds the PDF on the server, used only when the app setting checked in Page_Load is
        /// present. It serialises the whole dataset, wraps it with the group name into a parameter
        /// object and sends that to PobierzPdfWs under a report name. It then writes the returned
        /// base64 data to the response as a PDF download.
        /// </summary>
        protected void btnDrukuj_Click(object sender, System.EventArgs e)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                return;
            }

            // The dataset is new on each postback, so the LDAP table is normally empty here and
            // Odswiez fills it first. If it is still empty afterwards, there is nothing to print.
            if (dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows.Count <= 0)
            {
                Odswiez();
            }

            if (dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak grup do wydruku");
                return;
            }

            if (Request["GRUPA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak nazwy grupy");
                return;
            }
            string grupa = Request["GRUPA"].ToString();

            // GetXml serialises both tables of the dataset. The UTF-8 bytes are then
            // base64-encoded so they can travel as a plain string field.
            string xmlLDAP = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(dsLDAP.GetXml()));

            string xmlParametry = "";
            try
            {
                brineBex.PracownicyWGrupieMailowejParametry parametry = new brineBex.PracownicyWGrupieMailowejParametry();
                parametry.DsLdapXml = xmlLDAP;
                parametry.Grupa = grupa;

                // Turns the parameter object into XML. Any exception is shown as an error and
                // stops the print.
                xmlParametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.PracownicyWGrupieMailowejParametry), parametry);
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                return;
            }

            string xmlWynik = "";
            try
            {
                // Asks for the named PDF report. The result is expected to be a base64 string.
                xmlWynik = brineBex.Pobierz.PobierzPdfWs(xmlParametry, "PracownicyWGrupieMailowejPobierzPdf", "www");
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                return;
            }

            // A null or blank result ends the method without a download and without a message.
            if (xmlWynik != null && xmlWynik.Trim() != "")
            {
                try
                {
                    // Invalid base64 throws here, and the catch below reports it as a display
                    // error.
                    byte[] bytes = System.Convert.FromBase64String(xmlWynik);
                    Response.ClearContent();
                    Response.ClearHeaders();
                    // The download name ends with the group name, for example
                    // PracownicyWGrupieMailowej_Sales.pdf.
                    Response.AppendHeader("Content-Disposition", "attachment;filename=PracownicyWGrupieMailowej_" + grupa + ".pdf");
                    Response.AppendHeader("Content-Length", bytes.Length.ToString());
                    Response.ContentType = "application/pdf";
                    Response.BinaryWrite(bytes);
                    // Response.End stops the page so no HTML is added after the PDF bytes.
                    Response.End();
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    return;
                }
            }
        }

        #endregion

        #region btnExportExcel_Click

        /// <summary>
        /// Exports the procedure result. When the app setting is absent, it renders a six-column
        /// HTML table served as .xls. When it is present, it asks PobierzPdfWs for an .xlsx file
        /// and streams the returned bytes, in the same way as the PDF print.
        /// </summary>
        protected void btnExportExcel_Click(object sender, EventArgs e)
        {
            // Uses the procedure result table, not the LDAP table, so the name filters apply to
            // the export too. On a postback it is refilled first.
            if (dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Rows.Count <= 0)
            {
                Odswiez();
            }

            if (dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak grupy do wydruku");
                return;
            }


            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                // A grid built only for the export, with fixed columns, so the page grid's
                // checkboxes and styling stay out of the file.
                DataGrid dgExport = new DataGrid();
                dgExport.DataSource = dsLDAP;
                dgExport.DataMember = "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST";
                dgExport.AllowSorting = false;
                dgExport.AutoGenerateColumns = false;

                // Each DataField must exist in the result table. Binding fails otherwise.
                BoundColumn loginColumn = new BoundColumn();
                loginColumn.HeaderText = "Login";
                loginColumn.DataField = "WWW_LOGIN";
                BoundColumn imieColumn = new BoundColumn();
                imieColumn.HeaderText = "Imie";
                imieColumn.DataField = "IMIE";
                BoundColumn nazwiskoColumn = new BoundColumn();
                nazwiskoColumn.HeaderText = "Nazwisko";
                nazwiskoColumn.DataField = "NAZWISKO";
                BoundColumn stanowiskoColumn = new BoundColumn();
                stanowiskoColumn.HeaderText = "Stanowisko";
                stanowiskoColumn.DataField = "STANOWISKO";
                BoundColumn jednostkaColumn = new BoundColumn();
                jednostkaColumn.HeaderText = "Jednostka";
                jednostkaColumn.DataField = "JEDNOSTKA";
                BoundColumn zfirmyColumn = new BoundColumn();
                zfirmyColumn.HeaderText = "Z firmy";
                zfirmyColumn.DataField = "Z_FIRMY";
                
                dgExport.Columns.Add(loginColumn);
                dgExport.Columns.Add(imieColumn);
                dgExport.Columns.Add(nazwiskoColumn);
                dgExport.Columns.Add(stanowiskoColumn);
                dgExport.Columns.Add(jednostkaColumn);
                dgExport.Columns.Add(zfirmyColumn);

                dgExport.DataBind();

                this.Context.Response.Buffer = true;
                this.Context.Response.ClearContent();
                this.Context.Response.ClearHeaders();
                this.Context.Response.ContentType = "application/vnd.ms-excel";
                // Names the file after the group when GRUPA is present, and uses a generic name
                // otherwise.
                if (Request["GRUPA"] != null && Request["GRUPA"].ToString() != "")
                {
                    this.Context.Response.AddHeader("content-disposition", "attachment; filename=PracownicyWGrupieMailowej(" + Request["GRUPA"].ToString() + ").xls");
                }
                else
                {
                    this.Context.Response.AddHeader("content-disposition", "attachment; filename=PracownicyWGrupieLiscieMailowej.xls");
                }
                // The HTML is sent as UTF-16 with its byte-order mark written first, so the
                // spreadsheet program detects the encoding of Polish characters.
                this.Context.Response.ContentEncoding = System.Text.Encoding.Unicode;
                this.Context.Response.BinaryWrite(System.Text.Encoding.Unicode.GetPreamble());

                this.EnableViewState = true;
                System.IO.StringWriter stringWrite = new StringWriter();
                System.Web.UI.HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                // Renders the grid into a string and writes that as the whole response body.
                dgExport.RenderControl(htmlWrite);
                Context.Response.Write(stringWrite.ToString());
                Context.Response.Flush();
                Context.Response.Close();
                // Flush, Close and End send the file and stop the page lifecycle, so the page's
                // own markup is never appended.
                Context.Response.End();

                return;
            }


            // The remote export needs the group name, which becomes both a report parameter and
            // part of the file name.
            if (Request["GRUPA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Brak nazwy grupy");
                return;
            }
            string grupa = Request["GRUPA"].ToString();

            string xmlLDAP = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(dsLDAP.GetXml()));

            string xmlParametry = "";
            try
            {
                brineBex.PracownicyWGrupieMailowejParametry parametry = new brineBex.PracownicyWGrupieMailowejParametry();
                parametry.DsLdapXml = xmlLDAP;
                parametry.Grupa = grupa;

                xmlParametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.PracownicyWGrupieMailowejParametry), parametry);
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                return;
            }

            string xmlWynik = "";
            try
            {
                // The same PobierzPdfWs call, given the Xlsx report name. It returns base64 data
                // in the same way.
                xmlWynik = brineBex.Pobierz.PobierzPdfWs(xmlParametry, "PracownicyWGrupieMailowejPobierzXlsx", "www");
            }
            catch (System.Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pliku: " + ex.Message.ToString());
                return;
            }

            if (xmlWynik != null && xmlWynik.Trim() != "")
            {
                try
                {
                    // Decoded and streamed with the OpenXML spreadsheet content type. Decoding or
                    // writing errors are shown in lblError.
                    byte[] bytes = System.Convert.FromBase64String(xmlWynik);
                    Response.ClearContent();
                    Response.ClearHeaders();
                    Response.AppendHeader("Content-Disposition", "attachment;filename=PracownicyWGrupieMailowej_" + grupa + ".xlsx");
                    Response.AppendHeader("Content-Length", bytes.Length.ToString());
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.BinaryWrite(bytes);
                    Response.End();
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pliku: " + ex.Message.ToString());
                    return;
                }
            }
        }

        #endregion
    }
}
