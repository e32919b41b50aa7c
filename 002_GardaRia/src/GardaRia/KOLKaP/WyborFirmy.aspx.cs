/*
 * Lets a logged-in user choose the company to work in, then prepares the session for the rest of
 * the application. On first load it clears leftover session values and restores any substituted
 * user. It then queries each configured company database with the user's login. From the results
 * it builds three session lists keyed by company id: connection strings (POLACZENIA), domains
 * (DOMENY) and FirmyDane records (FIRMY_DANE). Choosing a company uses those lists to look up the
 * employee and alt contractor ids, and Dalej stays enabled only when both are found. Continuing
 * runs UstawParametry, which consumes and clears the lists before redirecting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GalleLio;
using GardaRia.DataMod;
using brineBex;

namespace GardaRia.KOLKaP
{
    public class WyborFirmy : System.Web.UI.Page
    {
        /// <summary>
        /// Shared connection used by cmdFirmy, cmdFirmyWeb and cmdZwrocIdPracownikaUzytkownika;
        /// Page_Load rewrites its ConnectionString once per configured database, and
        /// PrzypiszIdPracownikaUzytkownika points it at the chosen company's database.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdFirmyWeb;
        protected System.Data.SqlClient.SqlCommand cmdFirmy;
        protected DsKolkap dsKolkap;
        /// <summary>
        /// Adapter whose select command starts as cmdFirmyWeb, but OdswiezFirmy switches it to
        /// cmdFirmy before every fill.
        /// </summary>
        protected System.Data.SqlClient.SqlDataAdapter daWyborFirmy;
        protected System.Data.SqlClient.SqlCommand cmdZwrocIdPracownikaUzytkownika;
        protected System.Web.UI.HtmlControls.HtmlForm frmKOLKaP;
        protected System.Web.UI.WebControls.DropDownList ddlFirma;
        protected System.Web.UI.WebControls.ImageButton btnDalej;
        protected System.Web.UI.WebControls.LinkButton lbZalogujWZastepstwie;
        protected System.Web.UI.WebControls.Label lbUzytkownik;
        protected System.Web.UI.WebControls.Label lbError;

        /// <summary>
        /// Checks the session first, then on a fresh load rebuilds the company list and session
        /// lists, and on every request attaches the wait overlay to the controls.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, so the list width is set on every request.
            UstawSzerokoscKomponentow();

            // A missing LOGIN means the session has expired; nothing else on the page may run,
            // because later steps build connection strings from this value.
            if (Session["LOGIN"] == null)
            {
                Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA");
                return;
            }
            if (!IsPostBack)
            {
                // Must come before the connection strings are built, because restoring a
                // substitution can replace Session["LOGIN"], which is later appended to each
                // connection string.
                WyczyscUstawieniaZastepstwa();

                string login = this.Context.User.Identity.Name;
                lbUzytkownik.Text = login;

                Session["ID_MPZ"] = null;
                Session["NAZWA_MPZ"] = null;
                Session["ID_FIRMY"] = null;
                Session["NAZWA_FIRMY"] = null;

                // Values are set to null rather than removed, so Session.Count and the key indexes
                // stay stable while looping; only PASSWORD, LOGIN and CS keep their values.
                for (int i = 0; i < Session.Count; i++)
                    if (Session[Session.Keys[i]] != null &&
                        Session.Keys[i].ToString() != "PASSWORD" &&
                        Session.Keys[i].ToString() != "LOGIN" &&
                        Session.Keys[i].ToString() != "CS")
                        Session[Session.Keys[i]] = null;

                #region ***** Przypisanie stringa połączenia do telekomunikacji *****
                SortedList lista = new SortedList();
                SortedList polaczenia = new SortedList();
                SortedList domeny = new SortedList();
                ArrayList cs = new ArrayList();
                // When present, CS works as a whitelist of app-setting keys; an empty or missing
                // list admits every matching key.
                if (Session["CS"] != null && Session["CS"] is ArrayList)
                    cs = (ArrayList)Session["CS"];
                if (ConfigurationManager.AppSettings != null)
                {
                    #region *** Pobranie stringów połączeń ***

                    // Selects every app setting whose key contains "connString" (case-sensitive).
                    // SortedList orders them by key, so databases are queried in key order.
                    // Example: keys connStringA and connStringB with CS = [connStringB] yield only
                    // connStringB.
                    for (int i = 0; i < ConfigurationManager.AppSettings.Count; i++)
                        if (ConfigurationManager.AppSettings.Keys[i] != null && ConfigurationManager.AppSettings.Keys[i].IndexOf("connString") >= 0)
                            if (cs.Count == 0 || cs.Contains(ConfigurationManager.AppSettings.Keys[i]))
                                lista.Add(ConfigurationManager.AppSettings.Keys[i], ConfigurationManager.AppSettings[ConfigurationManager.AppSettings.Keys[i]]);

                #endregion

                    #region *** Ustalenie hasła połączenia ***

                    // A passphrase prefixed with "Base64" has those six characters stripped and
                    // the rest passed to DeszyfrujBase64; any other value goes to Odszyfruj.
                    string haslo = "";
                    try
                    {
                        string passphrase = ConfigurationManager.AppSettings["HASLO_DO_BAZY"].ToString();
                        if (passphrase.StartsWith("Base64"))
                            haslo = Szyfrowanie.DeszyfrujBase64(passphrase.Substring(6));
                        else
                            haslo = Szyfrowanie.Odszyfruj(passphrase);
                    }
                    catch (Exception ex)
                    {
                        // A missing setting or a decryption error ends Page_Load here, so the list
                        // is not bound and POLACZENIA and DOMENY are not stored.
                        lbError.Text = Wspolne.FormatJQueryError("Błąd odczytu hasła do bazy: " + ex.ToString());
                        return;
                    }

                    #endregion

                    #region *** Ustalenie konfiguracji SYNORIX PBI ***

                    // Keyed by the upper-cased company id string, which is how
                    // ddlFirma_SelectedIndexChanged looks entries up; stored in the session as
                    // FIRMY_DANE.
                    SortedList synorix = new SortedList();

                    #endregion

                    for (int i = 0; i < lista.Count; i++)
                    {
                        // The login is appended directly after the configured value, followed by
                        // packet size, persist security info and the decrypted password.
                        conn.ConnectionString = lista.GetByIndex(i).ToString() +
                            Session["LOGIN"].ToString() +
                            ";packet size=4096;" +
                            "persist security info=True;" +
                            "password=" + haslo;
                        // Fill appends to the same table on each pass. Rows from earlier databases
                        // already carry CONNECTION, so the empty check below tags only the rows
                        // this pass added.
                        OdswiezFirmy();
                        for (int j = 0; j < dsKolkap.FIRMY_LIST_LOGOWANIE.Rows.Count; j++)
                        {
                            if (dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["CONNECTION"].ToString() == "")
                            {
                                // For a duplicate ID_FIRMY, the first database queried keeps the
                                // connection entry.
                                if (!polaczenia.ContainsKey(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"]))
                                    polaczenia.Add(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"], conn.ConnectionString);
                                dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["CONNECTION"] = conn.ConnectionString;
                                // The database name is appended to the display name, e.g. "Firma A
                                // (KOLKAP1)" when the string contains "initial catalog=KOLKAP1".
                                // This runs before FirmyDane is built, so FirmyDane gets the
                                // suffixed name.
                                dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["NAZWA"] = dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["NAZWA"].ToString() + "  (" + Wspolne.ZwrocWartosc(conn.ConnectionString, "initial catalog=") + ")";
                                // Rows with a blank ID_FIRMY are skipped; both ID_FIRMY and
                                // ID_KTH_ALT must parse as GUIDs here.
                                if (dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"].ToString().Trim() != "" && !synorix.ContainsKey(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"].ToString().ToUpper()))
                                    synorix.Add(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"].ToString().ToUpper(),
                                        new FirmyDane(new Guid(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"].ToString()), new Guid(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_KTH_ALT"].ToString()),
                                            dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["LOGOWANIE_W_ZASTEPSTWIE"].ToString(), dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["NAZWA"].ToString()));
                            }
                            // Runs for every row in the table on every pass, but only the first
                            // domain seen for a company is kept.
                            if (!domeny.ContainsKey(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"]))
                                domeny.Add(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["ID_FIRMY"], dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[j]["DOMENA"].ToString());
                        }
                    }

                    // Set only inside the AppSettings branch, whereas POLACZENIA and DOMENY below
                    // are stored in either case.
                    Session["FIRMY_DANE"] = synorix;
                }
                Session["POLACZENIA"] = polaczenia;
                Session["DOMENY"] = domeny;
                #endregion

                // Placeholder row with a null id, which binds to an empty value, so every
                // SelectedValue != "" check treats it as no choice. Because it is added last, it
                // appears at the bottom of the list.
                DataRow dr = dsKolkap.FIRMY_LIST_LOGOWANIE.NewRow();
                dr["NAZWA"] = "- wybierz firmę -";
                dr["ID_FIRMY"] = DBNull.Value;
                dsKolkap.FIRMY_LIST_LOGOWANIE.Rows.Add(dr);
                ddlFirma.DataSource = dsKolkap;
                ddlFirma.DataMember = "FIRMY_LIST_LOGOWANIE";
                ddlFirma.DataTextField = "NAZWA";
                ddlFirma.DataValueField = "ID_FIRMY";
                ddlFirma.DataBind();

                // Preselects the most recently used company, or the placeholder when no login
                // dates exist.
                ddlFirma.SelectedValue = OstatniaWybranaFirma();
                // No change event fires on an initial load, so the handler is called directly to
                // resolve the ids and enable Dalej.
                if (ddlFirma.SelectedValue != "")
                    ddlFirma_SelectedIndexChanged(ddlFirma, EventArgs.Empty);

                // Two rows mean one company plus the placeholder. Index 0 is that company because
                // the placeholder was added last, so it is selected automatically.
                if (dsKolkap.FIRMY_LIST_LOGOWANIE.Rows.Count == 2)
                {
                    ddlFirma.SelectedIndex = 0;
                    ddlFirma_SelectedIndexChanged(ddlFirma, EventArgs.Empty);
                }
            }

            // Shows the jQuery blockUI "please wait" overlay while the postback started by each
            // control is running.
            lbZalogujWZastepstwie.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            ddlFirma.Attributes.Add("onchange", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnDalej.Attributes.Add("onclick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
     }

        /// <summary>
        /// Returns the id of the row with the latest DATA_LOGOWANIA as a string, or "" when no row
        /// has a date. The placeholder row has no date and is skipped. The strict &gt; means that
        /// on equal dates the earlier row wins.
        /// </summary>
        public string OstatniaWybranaFirma()
        {
            DateTime max = DateTime.MinValue;
            Guid id = Guid.Empty;
            bool brakDanych = true;
            foreach (DataRow dr in dsKolkap.FIRMY_LIST_LOGOWANIE.Rows)
                if (dr["DATA_LOGOWANIA"] != null && dr["DATA_LOGOWANIA"] != DBNull.Value && (DateTime)dr["DATA_LOGOWANIA"] > max)
                {
                    max = (DateTime)dr["DATA_LOGOWANIA"];
                    id = (Guid)dr["ID_FIRMY"];
                    brakDanych = false;
                }
            if (brakDanych) return "";
            return id.ToString();
        }

        /// <summary>
        /// Switches the adapter to cmdFirmy and fills FIRMY_LIST_LOGOWANIE over whatever conn
        /// currently points at. Errors only set lbError, so Page_Load goes on with the next
        /// database, and a later error overwrites an earlier one.
        /// </summary>
        private void OdswiezFirmy()
        {
            try
            {
                daWyborFirmy.SelectCommand = cmdFirmy;
                daWyborFirmy.Fill(dsKolkap.FIRMY_LIST_LOGOWANIE);
            }
            catch (Exception e)
            {
                lbError.Text = Wspolne.FormatJQueryError(e.Message + " " + e.StackTrace);
            }
        }

        /// <summary>
        /// Returns false and sets lbError when the training check cannot run or when the SYNORIX
        /// service returns a message for the configured company. Any option value other than "T",
        /// or an empty one, skips the check.
        /// </summary>
        private bool SprawdzUprawnieniaPBI(string connStr)
        {
            string komunikat = "";
            string sprawdzaj = "";
            if (!Data.OdczytajOpcje("SPRAWDZAJ_SZKOLENIE_PBI", ref komunikat, ref sprawdzaj))
            {
                lbError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu czy sprawdzać szkolenie PBI: " + komunikat);
                return false;
            }
            // An empty option value is normalised to "N", so only an explicit "T" enables the
            // check.
            sprawdzaj = (String.IsNullOrEmpty(sprawdzaj) ? "N" : sprawdzaj);
            if (sprawdzaj == "T")
            {
                // The training data is requested for the session login. A non-empty komunikat
                // after the call counts as a failure, even if a result came back.
                SYNORIX.Klient.WebService.ObiektyXml.Szkol.Szkolenie szkolenie = SYNORIXMetody.PbiPobierzSzkolenie(Session["LOGIN"].ToString(), ref komunikat);
                if (komunikat != "")
                {
                    lbError.Text = Wspolne.FormatJQueryError("Błąd odczytu informacji o szkoleniach PBI: " + komunikat);
                    return false;
                }
                if (szkolenie == null)
                {
                    lbError.Text = Wspolne.FormatJQueryError("Nie uzyskano informacji o szkoleniach PBI: " + komunikat);
                    return false;
                }
                string iuFirmy = "";
                if (!Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref komunikat, ref iuFirmy))
                {
                    lbError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu IuFirmy SYNORIX: " + komunikat);
                    return false;
                }
                // Only the entry whose IuFirmy matches the SYNORIX_ID_FIRMY option (compared in
                // upper case) can block; if no entry matches, the check passes.
                if (szkolenie.Firmy != null && szkolenie.Firmy.Count > 0)
                    foreach (SYNORIX.Klient.WebService.ObiektyXml.Szkol.Firma f in szkolenie.Firmy)
                        if (f.IuFirmy.ToUpper() == iuFirmy.ToUpper())
                            if (!String.IsNullOrEmpty(f.Komunikat))
                            {
                                lbError.Text = Wspolne.FormatJQueryError("Komunikat SYNORIX: " + f.Komunikat);
                                return false;
                            }
            }
            return true;
        }
        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run before base.OnInit so the data objects exist before
        /// Page_Load uses them.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
            this.cmdFirmyWeb = new System.Data.SqlClient.SqlCommand();
            this.cmdFirmy = new System.Data.SqlClient.SqlCommand();
            this.dsKolkap = new GardaRia.KOLKaP.DsKolkap();
            this.daWyborFirmy = new System.Data.SqlClient.SqlDataAdapter();
            this.cmdZwrocIdPracownikaUzytkownika = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsKolkap)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=devuser;data source=dbserver.example;persis" +
                "t security info=False;initial catalog=KOLKaP_TEST";
            // 
            // cmdFirmyWeb
            // 
            this.cmdFirmyWeb.CommandText = "dbo.[WEB_FIRMY_LIST_LOGOWANIE]";
            this.cmdFirmyWeb.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdFirmyWeb.Connection = this.conn;
            this.cmdFirmyWeb.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdFirmyWeb.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WWW_LOGIN", System.Data.SqlDbType.VarChar, 30));
            // 
            // cmdFirmy
            // 
            this.cmdFirmy.CommandText = "dbo.[FIRMY_LIST_LOGOWANIE]";
            this.cmdFirmy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdFirmy.Connection = this.conn;
            this.cmdFirmy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // 
            // dsKolkap
            // 
            this.dsKolkap.DataSetName = "DsKolkap";
            this.dsKolkap.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // daWyborFirmy
            // 
            this.daWyborFirmy.SelectCommand = this.cmdFirmyWeb;
            this.daWyborFirmy.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "dbo_FIRMY_LIST_LOGOWANIE", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID_FIRMY", "ID_FIRMY"),
                        new System.Data.Common.DataColumnMapping("NAZWA", "NAZWA"),
                        new System.Data.Common.DataColumnMapping("ID_KONTRAHENTA", "ID_KONTRAHENTA")})});
            // 
            // cmdZwrocIdPracownikaUzytkownika
            // 
            this.cmdZwrocIdPracownikaUzytkownika.CommandText = "dbo.[FN_ZWROC_ID_PRACOWNIKA]";
            this.cmdZwrocIdPracownikaUzytkownika.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdZwrocIdPracownikaUzytkownika.Connection = this.conn;
            this.cmdZwrocIdPracownikaUzytkownika.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdZwrocIdPracownikaUzytkownika.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsKolkap)).EndInit();

        }
        #endregion

        /// <summary>
        /// Starts from a locked state: it hides the substitution link, clears MPZ and rights, and
        /// disables Dalej, so any early return leaves the user unable to continue.
        /// </summary>
        protected void ddlFirma_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbZalogujWZastepstwie.Visible = false;
            Session["ID_MPZ"] = null;
            Session["NAZWA_MPZ"] = null;

            if (Session["LISTA_PRAW"] != null)
                Session["LISTA_PRAW"] = null;

            btnDalej.Enabled = false;
            if (ddlFirma.SelectedValue != "")
            {
                // SelectedValue is the GUID string bound from ID_FIRMY; the placeholder's empty
                // value skips all of this.
                Session["ID_FIRMY"] = new Guid(ddlFirma.SelectedValue);
                Session["NAZWA_FIRMY"] = ddlFirma.SelectedItem.Text;

                if (Session["FIRMY_DANE"] == null)
                {
                    lbError.Text = Wspolne.FormatJQueryError("Brak FIRMY_DANE.");
                    return;
                }
                SortedList lista = (SortedList)Session["FIRMY_DANE"];
                // The key is upper-cased to match how Page_Load stored FirmyDane entries.
                if (lista.ContainsKey(ddlFirma.SelectedValue.ToUpper()))
                {
                    FirmyDane fd = (FirmyDane)lista[ddlFirma.SelectedValue.ToUpper()];
                    if (lista[ddlFirma.SelectedValue.ToUpper()] != null)
                    {
                        // The substitution link appears only when the company's
                        // LOGOWANIE_W_ZASTEPSTWIE flag is "T".
                        if (fd.LOGOWANIE_W_ZASTEPSTWIE == "T") lbZalogujWZastepstwie.Visible = true;
                        Session["ID_KTH_ALT_FIRMY"] = fd.ID_KH_ALT_FIRMY;
                    }
                }
                // Short-circuit: the alt contractor id is looked up only after the user is found
                // to be an employee.
                if (PrzypiszIdPracownikaUzytkownika() && PrzypiszIdKthAltUzytkownika())
                {
                    btnDalej.Enabled = true;
                    // Any error text still shown keeps Dalej disabled, even when both lookups
                    // returned true.
                    if (lbError.Text != "") btnDalej.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Finds the company's connection string in POLACZENIA and runs FN_ZWROC_ID_PRACOWNIKA over
        /// it, storing the result as Session["ID_PRACOWNIKA"]. POLACZENIA keys are boxed Guids, so
        /// the lookup uses the Guid from ID_FIRMY.
        /// </summary>
        private bool PrzypiszIdPracownikaUzytkownika()
        {
            string komunikat = "";

            cmdZwrocIdPracownikaUzytkownika.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

            if (Session["POLACZENIA"] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Brak połączeń dla firm (pp).");
                return false;
            }
            if (((SortedList)Session["POLACZENIA"])[(Guid)Session["ID_FIRMY"]] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Nie odnaleziono połączenia dla firmy (pp).");
                return false;
            }
            string connStr = ((SortedList)Session["POLACZENIA"])[(Guid)Session["ID_FIRMY"]].ToString();
            // This repoints the shared conn, so cmdFirmy and cmdFirmyWeb now also target this
            // company's database.
            conn.ConnectionString = connStr;

            if (!Data.WykonajCommand(cmdZwrocIdPracownikaUzytkownika, ref komunikat))
            {
                lbError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania ID pracownika użytkownika: " + komunikat);
                return false;
            }
            // A null return value means the login is not an employee of the chosen company.
            if (cmdZwrocIdPracownikaUzytkownika.Parameters["@RETURN_VALUE"].Value != DBNull.Value)
            {
                Session["ID_PRACOWNIKA"] = new Guid(cmdZwrocIdPracownikaUzytkownika.Parameters["@RETURN_VALUE"].Value.ToString());
                // Success clears any earlier error text, which the caller's lbError check depends
                // on.
                lbError.Text = "";
                return true;
            }
            else
            {
                lbError.Text = Wspolne.FormatJQueryError( "Nie jesteś pracownikiem tej firmy");
                return false;
            }
        }

        // Jeżeli użytkownik KOLKaP nie jest pracownikiem firmy, jest to błąd zgłaszany w funkcji PrzypiszIdPracownikaUzytkownika
        private bool PrzypiszIdKthAltUzytkownika()
        {
            // Uses the same POLACZENIA lookup as PrzypiszIdPracownikaUzytkownika, but runs
            // FN_ZWROC_ID_KTH_ALT_UZYTKOWNIKA on its own new connection instead of the shared
            // conn.
            string komunikat = "";

            if (Session["POLACZENIA"] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Brak połączeń dla firm (pp).");
                return false;
            }
            if (((SortedList)Session["POLACZENIA"])[(Guid)Session["ID_FIRMY"]] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Nie odnaleziono połączenia dla firmy (pp).");
                return false;
            }
            string connStr = ((SortedList)Session["POLACZENIA"])[(Guid)Session["ID_FIRMY"]].ToString();

            SqlCommand cmdZwrocIdKthALtUzytkownika = new SqlCommand();
            cmdZwrocIdKthALtUzytkownika.CommandText = "FN_ZWROC_ID_KTH_ALT_UZYTKOWNIKA";
            cmdZwrocIdKthALtUzytkownika.CommandType = System.Data.CommandType.StoredProcedure;
            cmdZwrocIdKthALtUzytkownika.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdZwrocIdKthALtUzytkownika.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));

            // The company id is read back through HttpContext.Current and re-parsed from its
            // string form.
            cmdZwrocIdKthALtUzytkownika.Parameters["@P_ID_FIRMY"].Value = new Guid(HttpContext.Current.Session["ID_FIRMY"].ToString());
            cmdZwrocIdKthALtUzytkownika.Connection = new SqlConnection(connStr);
            if (!Data.WykonajCommand(cmdZwrocIdKthALtUzytkownika, ref komunikat))
            {
                lbError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania ID_KTH_ALT użytkownika: " + komunikat);
                return false;
            }
            if (cmdZwrocIdKthALtUzytkownika.Parameters["@RETURN_VALUE"].Value != DBNull.Value)
            {
                // A return value that does not parse as a Guid is reported as an error instead of
                // being thrown.
                try
                {
                    Session["ID_KTH_ALT"] = new Guid(cmdZwrocIdKthALtUzytkownika.Parameters["@RETURN_VALUE"].Value.ToString());
                }
                catch (Exception ex)
                {
                    lbError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania ID_KTH_ALT użytkownika: " + ex.ToString());
                    return false;
                }
            }
            else
            {
                lbError.Text = Wspolne.FormatJQueryError("Nie odnaleziono ID_KTH_ALT użytkownika.");
                return false;
            }

            return true;
        }

        private void UstawSzerokoscKomponentow()
        {
            ddlFirma.Style.Add("width", "100%");
        }

        /// <summary>
        /// UstawIdSesji runs only after UstawParametry succeeds; by then the per-company session
        /// lists have already been cleared.
        /// </summary>
        protected void lbDalej_Click(object sender, EventArgs e)
        {
            if (UstawParametry() && UstawIdSesji())
                Response.Redirect("default2.aspx");
        }

        /// <summary>
        /// Validates the chosen company and applies user database parameters over its connection
        /// string. It then runs the PBI training check. On success it moves the company's domain
        /// into Session["DOMENA"] and drops the per-company lists.
        /// </summary>
        private bool UstawParametry()
        {
            string komunikat = "";
            string connStr = "";
            if (Session["ID_FIRMY"] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Brak ID firmy.");
                return false;
            }
            if (Session["POLACZENIA"] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Brak połączeń dla firm.");
                return false;
            }
            if (((SortedList)Session["POLACZENIA"])[(Guid)Session["ID_FIRMY"]] == null)
            {
                lbError.Text = Wspolne.FormatJQueryError("Nie odnaleziono połączenia dla firmy.");
                return false;
            }
            connStr = ((SortedList)Session["POLACZENIA"])[(Guid)Session["ID_FIRMY"]].ToString();

            // Any message set by UserDB.UstawParametry is shown as-is.
            if (!GardaRia.DataMod.UserDB.UstawParametry(ref komunikat, connStr))
            {
                lbError.Text = Wspolne.FormatJQueryError(komunikat);
                return false;
            }

            if (!SprawdzUprawnieniaPBI(connStr))
            {
                // On a failed training check, the SYNORIX-related session values are cleared so they
                // do not remain when another company is picked. POLACZENIA is kept, so another
                // attempt is still possible.
                Session["SYNORIX_URL"] = null;
                // The remaining two SYNORIX values are cleared together with SYNORIX_URL above.
                Session["SPRAWDZAJ_SZKOLENIE_PBI"] = null;
                Session["SYNORIX_ID_FIRMY"] = null;
                return false;
            }

            // Only a fresh, non-postback load rebuilds POLACZENIA, DOMENY and FIRMY_DANE. After
            // this point, changing the company on the same page reports missing data.
            Session["POLACZENIA"] = null;
            // The lookup uses the boxed Guid from ID_FIRMY, matching how DOMENY was filled; a
            // company with no entry gets "brak_domeny".
            if (Session["DOMENY"] != null && ((SortedList)Session["DOMENY"])[Session["ID_FIRMY"]] != null)
                Session["DOMENA"] = ((SortedList)Session["DOMENY"])[Session["ID_FIRMY"]];
            else
                Session["DOMENA"] = "brak_domeny";
            Session["DOMENY"] = null;
            Session["FIRMY_DANE"] = null;
            return true;
        }

        private bool UstawIdSesji()
        {
            // The zendeRio session id is requested only when ZENDERIO_URL is configured. Otherwise
            // continuing needs no session id.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                return true;
            // Cleared before the call, so a failure leaves no stale id behind.
            Session["ID_SESJI"] = null;
            string id = null;
            try
            {
                id = brineBex.UzytkSesje.Zwroc();
            }
            catch (Exception ex)
            {
                lbError.Text = Wspolne.FormatJQueryError("Błąd pobierania sesji: " + ex.Message);
                return false;
            }
            Session["ID_SESJI"] = id;

            return true;
        }

        /// <summary>
        /// Removes the forms cookie from the response, signs out, and empties and abandons the
        /// session. The redirect then ends the response.
        /// </summary>
        protected void lbWyloguj_Click(object sender, EventArgs e)
        {
            Response.Cookies.Remove(FormsAuthentication.FormsCookieName);
            FormsAuthentication.SignOut();
            
            Session.Clear();
            Session.Abandon();

            Response.Redirect("../Login.aspx", true);
        }

        /// <summary>
        /// Prepares the company parameters but requests no zendeRio session id before going to the
        /// substitution page.
        /// </summary>
        protected void lbZalogujWZastepstwie_Click(object sender, EventArgs e)
        {
            if (UstawParametry())
                Response.Redirect("UzytkownicyZastepowani.aspx");
        }

        /// <summary>
        /// Undoes a substitution stored in CONNECTION_STRING. It parses the U:, O:, S: and Z:
        /// markers and puts the Z: value in place of the U: value. It then copies the *_ZAST
        /// session values back over the user's LOGIN, name, email, admin flag and user id.
        /// </summary>
        private void WyczyscUstawieniaZastepstwa()
        {
            #region *** Usunięcie ustawień zastępst ***

            if (Session["CONNECTION_STRING"] != null)
            {
                string cs = Session["CONNECTION_STRING"].ToString();
                int poczatekU = cs.IndexOf("U:"); //ID_UZYTKOWNIKA w CONNECTION_STRING
                int poczatekO = cs.IndexOf("O:"); //ID_OPERATORA w CONNECTION_STRING
                int poczatekS = cs.IndexOf("S:"); //SESJA_ID w CONNECTION_STRING
                int poczatekZ = cs.IndexOf("Z:"); //COPY_ID w CONNECTION_STRING
                string copyId = "";

                if (poczatekU > 0) //nie wystapil blad podczas przypisania ID_UZYTKOWNIKA z CONNECTION_STRING
                {
                    // koniec is the first ';' after U:. The Z: value is read up to that point, so
                    // Z: must come after U: and before that ';'.
                    int koniec = cs.IndexOf(";", poczatekU);

                    if (poczatekZ > 0)
                    {
                        // Example: with cs "a;U:55Z:9;", copyId is "9". The Remove calls drop
                        // "5Z:9" and then the rest of the U: value, and the Insert gives "a;U:9;".
                        copyId = cs.Substring(poczatekZ + 2, koniec - poczatekZ - 2);

                        cs = cs.Remove(poczatekZ - 1, koniec - poczatekZ + 1);
                        koniec = cs.IndexOf(";", poczatekU);
                        if (poczatekO > 0 && poczatekO > poczatekU)
                            cs = cs.Remove(poczatekU, poczatekO - poczatekU - 1);
                        else if (poczatekS > 0 && poczatekS > poczatekU)
                            cs = cs.Remove(poczatekU, poczatekS - poczatekU - 1);
                        else
                        cs = cs.Remove(poczatekU, koniec - poczatekU);
                        cs = cs.Insert(poczatekU, "U:" + copyId);
                        koniec = cs.IndexOf(";", poczatekU);
                        // The rebuilt string is stored only when a ';' still follows U:.
                        if (koniec > 0)
                            Session["CONNECTION_STRING"] = cs;

                        Session["ID_UZYTKOWNIKA"] = Session["ID_UZYTKOWNIKA_ZAST"]; //id_uzytkownika
                        Session["IMIE"] = Session["IMIE_ZAST"]; //imie_uzytkownika
                        Session["NAZWISKO"] = Session["NAZWISKO_ZAST"]; //nazwisko_uzytkownika
                        Session["GRUPA_ADMIN"] = Session["GRUPA_ADMIN_ZAST"]; //admin
                        Session["LOGIN"] = Session["LOGIN_ZAST"]; //login_uzytkownika
                        Session["EMAIL"] = Session["EMAIL_ZAST"]; //email_uzytkownika
                        Session.Remove("ID_APLIKACJI_ZAST");
                        try
                        {
                            // Reattaches cmdFirmy to the shared conn, whose connection string
                            // Page_Load rebuilds for each configured database.
                            cmdFirmy.Connection = conn;
                        }
                        catch (Exception ex)
                        {
                            lbError.Text = Wspolne.FormatJQueryError("Błąd podczas aktualizacji połączeń: " + ex.ToString());
                        }
                    }
                }
            }
            #endregion
        }
    }
}
