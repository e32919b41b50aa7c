/*
 * Shows mail redirections for a record identified by request parameters, taken from two sources,
 * and lets the user add or edit the database-side ones. On first load, Odswiez reads the
 * parameters and fetches redirect addresses from an LDAP directory into PRZEKIEROWANIA. It loads
 * the database rows into PRZEKIEROWANIA_KOLKAP through a stored procedure and keeps a string
 * snapshot of those rows in the session. Adding (DodajPrzekierowanie) and saving the grid
 * (ZapiszPrzekierowanie) both validate dates and the action code and turn the action into a T or N
 * flag. They call the batch stored procedure only when the snapshot holds no identical row, then
 * call Odswiez to reload grids and snapshot.
 */
namespace GardaRia.KOLKaP
{
    using GardaRia.KOLKaP.Class;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Code-behind for a Web Forms page; the protected control fields are bound by the page
    /// framework to controls in the markup, and the data objects are rebuilt in InitializeComponent
    /// on every request.
    /// </summary>
    public class LdapPrzekierowania : Page
    {
        protected Button btnOdswiez;
        /// <summary>
        /// Set up in InitializeComponent with an ID_KTH_ALT and a date parameter on the shared
        /// connection.
        /// </summary>
        protected SqlCommand cmdAktywneUmowyMiedzybazowaList;
        /// <summary>
        /// Run once per new or changed redirection by both DodajPrzekierowanie and
        /// ZapiszPrzekierowanie; every parameter is assigned again before each run, including a
        /// freshly generated ID.
        /// </summary>
        protected SqlCommand cmdKontrahenciPrzekierowaniaWWWBatch;
        /// <summary>
        /// Loads the database redirections for one ID_KTH_ALT into dsLDAP.PRZEKIEROWANIA_KOLKAP
        /// during Odswiez.
        /// </summary>
        protected SqlCommand cmdKontrahenciPrzekierowaniaWWWList;
        /// <summary>
        /// Shared by all three commands; its connection string comes from the session in Page_Load,
        /// so no command can run usefully before that assignment.
        /// </summary>
        protected SqlConnection conn;
        /// <summary>
        /// View over dsLDAP.PRZEKIEROWANIA, the table Odswiez fills with addresses read from LDAP.
        /// </summary>
        protected DataView dvPrzekierowania;
        /// <summary>
        /// View over dsLDAP.PRZEKIEROWANIA_KOLKAP, whose BLOKADA column Odswiez rewrites into
        /// action codes for the editable grid.
        /// </summary>
        protected DataView dvPrzekierowaniaKolKap;
        /// <summary>
        /// Typed dataset holding both redirection tables; InitializeComponent gives it an en-US
        /// locale.
        /// </summary>
        protected DsLDAP dsLDAP;

        /// <summary>
        /// Runs after the browser confirm dialog attached to btnZapisz in Page_Load has been
        /// accepted; the boolean result of the save is not used here.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            this.ZapiszPrzekierowanie();
        }

        /// <summary>
        /// Validates the add form, maps the chosen action to a T/N flag, and sends one new
        /// redirection to the batch procedure unless the snapshot already has an identical one;
        /// every failure writes a message to lblError and returns without a database call.
        /// </summary>
        private void DodajPrzekierowanie()
        {
            // Guid.Empty marks a missing parameter; the Guid constructor throws on text that is
            // not a GUID.
            Guid guid = Guid.Empty;
            if ((base.Request.Params["ID_KTH_ALT"] != null) && (base.Request.Params["ID_KTH_ALT"].ToString() != ""))
            {
                guid = new Guid(base.Request.Params["ID_KTH_ALT"].ToString());
            }
            if (guid == Guid.Empty)
            {
                this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
                this.UstawKontrolkiPrzekierowania(false);
            }
            else if (this.tbAdres.Text == "")
            {
                this.lblError.Text = Wspolne.FormatError("Nie podano adresu.");
            }
            else
            {
                // The start date is required and must parse; the parsed value is discarded here
                // and parsed again below once all checks have passed.
                if (this.tbPrzekierowanieOd.Text != "")
                {
                    try
                    {
                        Convert.ToDateTime(this.tbPrzekierowanieOd.Text);
                    }
                    catch
                    {
                        this.lblError.Text = Wspolne.FormatError("Zły format daty 'od'.");
                        return;
                    }
                }
                else
                {
                    this.lblError.Text = Wspolne.FormatError("Nie podano daty 'od'.");
                    return;
                }
                // The end date is optional, but when it is given an action other than "0" must be
                // selected.
                if (this.tbPrzekierowanieDo.Text != "")
                {
                    try
                    {
                        Convert.ToDateTime(this.tbPrzekierowanieDo.Text);
                    }
                    catch
                    {
                        this.lblError.Text = Wspolne.FormatError("Zły format daty 'do'.");
                        return;
                    }
                    if (this.ddlAkcjaPo.SelectedValue.ToString() == "0")
                    {
                        this.lblError.Text = Wspolne.FormatKomunikat("Nie wybrano akcji.");
                        return;
                    }
                }
                // str receives any error text from the database call, str2 and str3 hold the dates
                // as yyyy-MM-dd strings, str4 the address, and str5 the flag that defaults to N.
                string str = "";
                string str2 = "";
                string str3 = "";
                string str4 = "";
                string str5 = "N";
                // DateTime.MinValue stands for no date and is later sent as DBNull.
                DateTime minValue = DateTime.MinValue;
                if (this.tbPrzekierowanieOd.Text != "")
                {
                    minValue = Convert.ToDateTime(this.tbPrzekierowanieOd.Text);
                }
                DateTime time2 = DateTime.MinValue;
                if (this.tbPrzekierowanieDo.Text != "")
                {
                    time2 = Convert.ToDateTime(this.tbPrzekierowanieDo.Text);
                }
                str4 = this.tbAdres.Text;
                str2 = Convert.ToDateTime(this.tbPrzekierowanieOd.Text).Date.ToString("yyyy-MM-dd");
                if (this.tbPrzekierowanieDo.Text != "")
                {
                    str3 = Convert.ToDateTime(this.tbPrzekierowanieDo.Text).Date.ToString("yyyy-MM-dd");
                }
                // Action "1" gives T only when an end date exists; action "2" gives N; any other
                // action is rejected if an end date exists and otherwise gives N. Example: an end
                // date with action "1" yields T, the same end date with action "2" yields N.
                if (this.ddlAkcjaPo.SelectedValue.ToString() == "1")
                {
                    if (this.tbPrzekierowanieDo.Text != "")
                    {
                        str5 = "T";
                    }
                    else
                    {
                        str5 = "N";
                    }
                }
                else if (this.ddlAkcjaPo.SelectedValue.ToString() == "2")
                {
                    str5 = "N";
                }
                else
                {
                    if (this.tbPrzekierowanieDo.Text != "")
                    {
                        this.lblError.Text = Wspolne.FormatKomunikat("Nie wybrano akcji.");
                        return;
                    }
                    str5 = "N";
                }
                // Compares the full parsed values, time included, while the duplicate filter below
                // uses dates only.
                if (((str3 != "") && (str2 != "")) && (minValue > time2))
                {
                    this.lblError.Text = Wspolne.FormatError("Data 'od' nie może być większa od daty 'do'.");
                }
                else
                {
                    // On a postback Page_Load does not call Odswiez, so the snapshot has columns
                    // but no rows; the copy saved in the session by the last refresh is used
                    // instead.
                    if ((this.danePrzedEdycja.Rows.Count == 0) && (base.Session["PRZEKIEROWANIA_DANE_PRZED_EDYCJA"] != null))
                    {
                        this.danePrzedEdycja = (DataTable) base.Session["PRZEKIEROWANIA_DANE_PRZED_EDYCJA"];
                    }
                    // Builds a DataTable.Select expression over the string snapshot; quotes in the
                    // address are doubled so an address containing an apostrophe cannot break the
                    // expression, and dates use yyyy-MM-dd to match how Odswiez stored them.
                    string filterExpression = "";
                    filterExpression = filterExpression + "PRZEKIEROWANIE_EMAIL = '" + str4.Replace("'", "''") + "' ";
                    if (str2 != "")
                    {
                        filterExpression = filterExpression + "AND DATA_OD = '" + minValue.Date.ToString("yyyy-MM-dd") + "' ";
                    }
                    else
                    {
                        filterExpression += "AND DATA_OD IS NULL ";
                    }
                    if (str3 != "")
                    {
                        filterExpression = filterExpression + "AND DATA_DO = '" + time2.Date.ToString("yyyy-MM-dd") + "' ";
                    }
                    else
                    {
                        filterExpression += "AND DATA_DO IS NULL ";
                    }
                    filterExpression = filterExpression + "AND BLOKADA = '" + str5 + "'";
                    // Only a redirection with no exact match on address, both dates and flag is
                    // written; re-entering an existing row just shows a notice.
                    if (this.danePrzedEdycja.Select(filterExpression).Length == 0)
                    {
                        // A new ID is generated for every write, so repeated additions never reuse
                        // an identifier.
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_ID_PRZEKIEROWANIA"].Value = Guid.NewGuid();
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_ID_KTH_ALT"].Value = guid;
                        if (minValue != DateTime.MinValue)
                        {
                            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_OD"].Value = minValue;
                        }
                        else
                        {
                            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                        }
                        if (time2 != DateTime.MinValue)
                        {
                            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_DO"].Value = time2;
                        }
                        else
                        {
                            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                        }
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL"].Value = str4;
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_BLOKADA"].Value = str5;
                        // WykonajCommand reports failure by filling str; an empty string is
                        // treated as success.
                        GardaRia.DataMod.Data.WykonajCommand(this.cmdKontrahenciPrzekierowaniaWWWBatch, ref str);
                        if (str != "")
                        {
                            this.lblError.Text = Wspolne.FormatError("Błąd podczas zmiany przekierowania: " + str);
                        }
                        else
                        {
                            // Clears the form and resets the action to "0", then Odswiez reloads
                            // both grids and the session snapshot; the success message is set last
                            // so it replaces any text Odswiez left in lblError.
                            this.tbAdres.Text = "";
                            this.tbPrzekierowanieOd.Text = "";
                            this.tbPrzekierowanieDo.Text = "";
                            this.ddlAkcjaPo.SelectedValue = "0";
                            this.Odswiez();
                            this.lblError.Text = Wspolne.FormatKomunikat("Przekierowanie zostało dodane.");
                        }
                    }
                    else
                    {
                        // An identical row already exists in the snapshot, so nothing is written.
                        this.lblError.Text = Wspolne.FormatKomunikat("Przekierowanie o podobnych danych już istnieje.");
                    }
                }
            }
        }

        /// <summary>
        /// Creates the dataset, the two views, the connection and the three stored procedure
        /// commands with their parameter lists; all commands share conn, and the batch command
        /// takes the ID, ID_KTH_ALT, address, both dates and a one-character flag.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsLDAP = new DsLDAP();
            this.dvPrzekierowania = new DataView();
            this.conn = new SqlConnection();
            this.cmdKontrahenciPrzekierowaniaWWWBatch = new SqlCommand();
            this.cmdKontrahenciPrzekierowaniaWWWList = new SqlCommand();
            this.dvPrzekierowaniaKolKap = new DataView();
            this.cmdAktywneUmowyMiedzybazowaList = new SqlCommand();
            this.dsLDAP.BeginInit();
            this.dvPrzekierowania.BeginInit();
            this.dvPrzekierowaniaKolKap.BeginInit();
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            this.dvPrzekierowania.Table = this.dsLDAP.PRZEKIEROWANIA;
            this.cmdKontrahenciPrzekierowaniaWWWBatch.CommandText = "dbo.[KONTRAHENCI_PRZEKIEROWANIA_WWW_BATCH]";
            this.cmdKontrahenciPrzekierowaniaWWWBatch.CommandType = CommandType.StoredProcedure;
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Connection = this.conn;
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@P_ID_PRZEKIEROWANIA", SqlDbType.UniqueIdentifier, 0x10));
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier, 0x10));
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@P_PRZEKIEROWANIE_EMAIL", SqlDbType.VarChar, 0xff));
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime));
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime));
            this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters.Add(new SqlParameter("@P_BLOKADA", SqlDbType.Char, 1));
            this.cmdKontrahenciPrzekierowaniaWWWList.CommandText = "dbo.[KONTRAHENCI_PRZEKIEROWANIA_WWW_LIST]";
            this.cmdKontrahenciPrzekierowaniaWWWList.CommandType = CommandType.StoredProcedure;
            this.cmdKontrahenciPrzekierowaniaWWWList.Connection = this.conn;
            this.cmdKontrahenciPrzekierowaniaWWWList.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            this.cmdKontrahenciPrzekierowaniaWWWList.Parameters.Add(new SqlParameter("@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier, 0x10));
            this.dvPrzekierowaniaKolKap.Table = this.dsLDAP.PRZEKIEROWANIA_KOLKAP;
            this.cmdAktywneUmowyMiedzybazowaList.CommandText = "dbo.[AKTYWNE_UMOWY_MIEDZYBAZOWA_LIST]";
            this.cmdAktywneUmowyMiedzybazowaList.CommandType = CommandType.StoredProcedure;
            this.cmdAktywneUmowyMiedzybazowaList.Connection = this.conn;
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new SqlParameter("@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier, 0x10));
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new SqlParameter("@P_DATA", SqlDbType.DateTime));
            this.dsLDAP.EndInit();
            this.dvPrzekierowania.EndInit();
            this.dvPrzekierowaniaKolKap.EndInit();
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the data objects exist before any Init or
        /// Load handler touches them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Sets the connection, prepares the snapshot table, loads data only on the first request,
        /// and attaches the save confirmation on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in the session the page writes the no-session text and
            // stops, leaving the snapshot without columns.
            if (base.Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = base.Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                base.Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }
            // Columns are added on every request because the snapshot field is a new DataTable for
            // each page instance; with no type given they hold strings, which is why dates are
            // compared as yyyy-MM-dd text.
            this.danePrzedEdycja.Columns.Add(new DataColumn("PRZEKIEROWANIE_EMAIL"));
            this.danePrzedEdycja.Columns.Add(new DataColumn("DATA_OD"));
            this.danePrzedEdycja.Columns.Add(new DataColumn("DATA_DO"));
            this.danePrzedEdycja.Columns.Add(new DataColumn("BLOKADA"));
            // Postbacks keep grid contents from view state, so data is loaded only on the first
            // request; the action list starts disabled until an end date is typed.
            if (!this.IsPostBack)
            {
                this.ddlAkcjaPo.Enabled = false;
                this.Odswiez();
            }
            // The client-side confirm must return true for the browser to post the save button.
            this.btnZapisz.Attributes.Add("onclick", "return(confirm('Czy zapisać dane na zakładce Przekierowania?'));");
        }

        /// <summary>
        /// Reloads both redirection sources and the session snapshot, then adjusts the editable
        /// grid; it needs ID_PRACOWNIKA, ID_KTH_ALT, ID_KONTRAHENTA and WWW_LOGIN in the request.
        /// </summary>
        private void Odswiez()
        {
            // Clears the LDAP table first so repeated refreshes do not append duplicate address
            // rows.
            this.dsLDAP.PRZEKIEROWANIA.Clear();
            Guid empty = Guid.Empty;
            if ((base.Request.Params["ID_PRACOWNIKA"] != null) && (base.Request.Params["ID_PRACOWNIKA"].ToString() != ""))
            {
                empty = new Guid(base.Request.Params["ID_PRACOWNIKA"].ToString());
            }
            string str = "";
            if ((base.Request.Params["ID_KONTRAHENTA"] != null) && (base.Request.Params["ID_KONTRAHENTA"].ToString() != ""))
            {
                str = base.Request.Params["ID_KONTRAHENTA"].ToString();
            }
            Guid guid2 = Guid.Empty;
            if ((base.Request.Params["ID_KTH_ALT"] != null) && (base.Request.Params["ID_KTH_ALT"].ToString() != ""))
            {
                guid2 = new Guid(base.Request.Params["ID_KTH_ALT"].ToString());
            }
            string str2 = "";
            if ((base.Request.Params["WWW_LOGIN"] != null) && (base.Request.Params["WWW_LOGIN"].ToString() != ""))
            {
                str2 = base.Request.Params["WWW_LOGIN"].ToString();
            }
            // Checks parameters in a fixed order and reports only the first missing one, disabling
            // the input controls in every such case.
            if (empty == Guid.Empty)
            {
                this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
                this.UstawKontrolkiPrzekierowania(false);
            }
            else if (guid2 == Guid.Empty)
            {
                this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
                this.UstawKontrolkiPrzekierowania(false);
            }
            else if (str == "")
            {
                this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
                this.UstawKontrolkiPrzekierowania(false);
            }
            else if (str2 == "")
            {
                this.lblError.Text = Wspolne.FormatError("Brak parametru: WWW_LOGIN");
                this.UstawKontrolkiPrzekierowania(false);
            }
            else
            {
                string erorLdap = "";
                LDAP.LDAPMetody m = new LDAP.LDAPMetody();
                string erorPolaczenia = "";
                // When the connection fails nothing is bound, and a message appears only if the
                // helper supplied error text.
                if (!GardaRia.KOLKaP.Class.Ldap.PolaczenieLdap(ref m, ref erorPolaczenia))
                {
                    if (erorPolaczenia != "")
                    {
                        this.lblError.Text = Wspolne.FormatError(erorPolaczenia);
                    }
                }
                else
                {
                    // The directory entry is looked up by WWW_LOGIN; search errors arrive in
                    // erorLdap, and a null result with no error means the user was not found.
                    LDAP.LDAPPracownik pracownikLDAP = m.PobierzPracownika(str2, ref erorLdap);
                    int num;
                    if (erorLdap == "")
                    {
                        if (pracownikLDAP == null)
                        {
                            this.lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
                        }
                        else
                        {
                            // Addresses are listed only when the directory entry has the requested
                            // ID_KONTRAHENTA or none at all; a mismatch shows an error, but the
                            // database rows are still loaded below.
                            if ((str == pracownikLDAP.IdKontrahenta) || (pracownikLDAP.IdKontrahenta == ""))
                            {
                                for (num = 0; num < pracownikLDAP.Przekierowania.Count; num++)
                                {
                                    DataRow row = this.dsLDAP.PRZEKIEROWANIA.NewRow();
                                    row["ADRES"] = pracownikLDAP.Przekierowania[num].Adres;
                                    this.dsLDAP.PRZEKIEROWANIA.Rows.Add(row);
                                }
                            }
                            else
                            {
                                this.lblError.Text = Wspolne.FormatError("Niezgode ID_KONTRAHENTA.");
                            }
                            // The snapshot is emptied before refilling so it reflects only the
                            // rows loaded now.
                            this.danePrzedEdycja.Clear();
                            string erorDb = "";
                            this.cmdKontrahenciPrzekierowaniaWWWList.Parameters["@P_ID_KTH_ALT"].Value = guid2;
                            // A database error stops the refresh before binding and disables the
                            // input controls.
                            GardaRia.DataMod.Data.GetTable(this.cmdKontrahenciPrzekierowaniaWWWList, this.dsLDAP.PRZEKIEROWANIA_KOLKAP, ref erorDb);
                            if (erorDb != "")
                            {
                                this.lblError.Text = Wspolne.FormatError(erorDb);
                                this.UstawKontrolkiPrzekierowania(false);
                                return;
                            }
                            if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows.Count > 0)
                            {
                                // Copies each database row into the snapshot with dates reduced to
                                // yyyy-MM-dd strings and the flag kept as T or N, so the filters
                                // built when adding or saving compare like with like.
                                for (num = 0; num < this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows.Count; num++)
                                {
                                    DataRow row2 = this.danePrzedEdycja.NewRow();
                                    if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["PRZEKIEROWANIE_EMAIL"] != DBNull.Value)
                                    {
                                        row2["PRZEKIEROWANIE_EMAIL"] = this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["PRZEKIEROWANIE_EMAIL"].ToString();
                                    }
                                    else
                                    {
                                        row2["PRZEKIEROWANIE_EMAIL"] = DBNull.Value;
                                    }
                                    if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["DATA_OD"] != DBNull.Value)
                                    {
                                        row2["DATA_OD"] = Convert.ToDateTime(this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["DATA_OD"]).Date.ToString("yyyy-MM-dd");
                                    }
                                    else
                                    {
                                        row2["DATA_OD"] = DBNull.Value;
                                    }
                                    if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["DATA_DO"] != DBNull.Value)
                                    {
                                        row2["DATA_DO"] = Convert.ToDateTime(this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["DATA_DO"]).Date.ToString("yyyy-MM-dd");
                                    }
                                    else
                                    {
                                        row2["DATA_DO"] = DBNull.Value;
                                    }
                                    // After the snapshot copy keeps the original flag, BLOKADA in
                                    // the grid table is overwritten with action codes: T with an
                                    // end date becomes "1", any other flag with an end date
                                    // becomes "2", and no end date or no flag becomes "0".
                                    // ZapiszPrzekierowanie reverses this, so an unchanged row
                                    // rebuilds the same flag and matches the snapshot.
                                    if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"] != DBNull.Value)
                                    {
                                        row2["BLOKADA"] = this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"].ToString();
                                        if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["DATA_DO"] != DBNull.Value)
                                        {
                                            if (this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"].ToString() == "T")
                                            {
                                                this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"] = "1";
                                            }
                                            else
                                            {
                                                this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"] = "2";
                                            }
                                        }
                                        else
                                        {
                                            this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"] = "0";
                                        }
                                    }
                                    else
                                    {
                                        this.dsLDAP.PRZEKIEROWANIA_KOLKAP.Rows[num]["BLOKADA"] = "0";
                                    }
                                    this.danePrzedEdycja.Rows.Add(row2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Directory search errors are shown, but both grids are still bound so the
                        // database rows remain visible.
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. " + erorLdap);
                    }
                    this.dgPrzekierowania.DataBind();
                    this.dgPrzekierowaniaKolKap.DataBind();
                    this.lblPrzekierowania.Visible = true;
                    // The count shown is the number of LDAP address rows.
                    this.lblPrzekierowania.Text = "Aktywne przekierowania(" + this.dsLDAP.PRZEKIEROWANIA.Rows.Count.ToString() + ")";
                    // The snapshot is stored in the session on every refresh so later postbacks
                    // can compare edits against it.
                    if (base.Session["PRZEKIEROWANIA_DANE_PRZED_EDYCJA"] != null)
                    {
                        base.Session["PRZEKIEROWANIA_DANE_PRZED_EDYCJA"] = this.danePrzedEdycja;
                    }
                    else
                    {
                        base.Session.Add("PRZEKIEROWANIA_DANE_PRZED_EDYCJA", this.danePrzedEdycja);
                    }
                    // In rows whose end-date box is empty the action list is disabled, matching
                    // the add form where the list is enabled only once an end date exists.
                    for (num = 0; num < this.dgPrzekierowaniaKolKap.Items.Count; num++)
                    {
                        if (((this.dgPrzekierowaniaKolKap.Items[num].Cells[2] != null) && (this.dgPrzekierowaniaKolKap.Items[num].Cells[2].Controls[1] is TextBox)) && ((((TextBox) this.dgPrzekierowaniaKolKap.Items[num].Cells[2].Controls[1]).Text == "") && (this.dgPrzekierowaniaKolKap.Items[num].Cells[3].Controls[1] is DropDownList)))
                        {
                            ((DropDownList) this.dgPrzekierowaniaKolKap.Items[num].Cells[3].Controls[1]).Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every row of the editable grid, validates it, and sends rows that differ from the
        /// snapshot to the batch procedure; it stops at the first invalid or failing row, marks it
        /// red and returns false, while rows already written stay written.
        /// </summary>
        private bool ZapiszPrzekierowanie()
        {
            // The snapshot is restored from the session because this postback did not run Odswiez.
            if ((this.danePrzedEdycja.Rows.Count == 0) && (base.Session["PRZEKIEROWANIA_DANE_PRZED_EDYCJA"] != null))
            {
                this.danePrzedEdycja = (DataTable) base.Session["PRZEKIEROWANIA_DANE_PRZED_EDYCJA"];
            }
            Guid empty = Guid.Empty;
            if ((base.Request.Params["ID_KTH_ALT"] != null) && (base.Request.Params["ID_KTH_ALT"].ToString() != ""))
            {
                empty = new Guid(base.Request.Params["ID_KTH_ALT"].ToString());
            }
            if (empty == Guid.Empty)
            {
                this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
                this.UstawKontrolkiPrzekierowania(false);
                return false;
            }
            // Shared by every write in the loop; it stays empty unless a write fails, and the
            // method returns as soon as it does.
            string bladZapisu = "";
            int index = 0;
            while (index < this.dgPrzekierowaniaKolKap.Items.Count)
            {
                // Resets the row colour so a red highlight from an earlier failed save is cleared.
                this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Empty;
                string str = "";
                string str2 = "";
                string str3 = "";
                string str4 = "N";
                DateTime minValue = DateTime.MinValue;
                DateTime time2 = DateTime.MinValue;
                // Cells 0 to 3 hold the address, start date, end date and action; each value is
                // read from the second child control of its cell, and a cell whose control has
                // another type is skipped.
                if ((this.dgPrzekierowaniaKolKap.Items[index].Cells[0] != null) && (this.dgPrzekierowaniaKolKap.Items[index].Cells[0].Controls[1] is TextBox))
                {
                    str3 = ((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[0].Controls[1]).Text;
                    if (str3 == "")
                    {
                        this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                        this.lblError.Text = Wspolne.FormatKomunikat("Nie podano adresu.");
                        return false;
                    }
                }
                // A blank start date in the grid is allowed and leaves MinValue, which is sent as
                // DBNull and matched as DATA_OD IS NULL.
                if (((this.dgPrzekierowaniaKolKap.Items[index].Cells[1] != null) && (this.dgPrzekierowaniaKolKap.Items[index].Cells[1].Controls[1] is TextBox)) && (((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[1].Controls[1]).Text != ""))
                {
                    if (((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[1].Controls[1]).Text != "")
                    {
                        try
                        {
                            minValue = Convert.ToDateTime(((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[1].Controls[1]).Text);
                            str = ((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[1].Controls[1]).Text;
                        }
                        catch
                        {
                            this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                            this.lblError.Text = Wspolne.FormatError("Zły format daty 'od'.");
                            return false;
                        }
                    }
                    else
                    {
                        this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                        this.lblError.Text = Wspolne.FormatError("Nie podano daty 'od'.");
                        return false;
                    }
                }
                // A blank end date leaves MinValue and an empty string, which later selects
                // DATA_DO IS NULL and forbids actions other than "1" and "2".
                if ((this.dgPrzekierowaniaKolKap.Items[index].Cells[2] != null) && (this.dgPrzekierowaniaKolKap.Items[index].Cells[2].Controls[1] is TextBox))
                {
                    if (((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[2].Controls[1]).Text != "")
                    {
                        try
                        {
                            time2 = Convert.ToDateTime(((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[2].Controls[1]).Text);
                            str2 = ((TextBox) this.dgPrzekierowaniaKolKap.Items[index].Cells[2].Controls[1]).Text;
                        }
                        catch
                        {
                            this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                            this.lblError.Text = Wspolne.FormatError("Zły format daty 'do'.");
                            return false;
                        }
                    }
                    else
                    {
                        time2 = DateTime.MinValue;
                        str2 = "";
                    }
                }
                // Uses the same action-to-flag mapping as DodajPrzekierowanie, so codes set by
                // Odswiez turn back into the stored flags.
                if ((this.dgPrzekierowaniaKolKap.Items[index].Cells[3] != null) && (this.dgPrzekierowaniaKolKap.Items[index].Cells[3].Controls[1] is DropDownList))
                {
                    string str6 = ((DropDownList) this.dgPrzekierowaniaKolKap.Items[index].Cells[3].Controls[1]).SelectedValue.ToString();
                    if (str6 == "1")
                    {
                        if (str2 != "")
                        {
                            str4 = "T";
                        }
                        else
                        {
                            str4 = "N";
                        }
                    }
                    else if (str6 == "2")
                    {
                        str4 = "N";
                    }
                    else
                    {
                        if (str2 != "")
                        {
                            this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                            this.lblError.Text = Wspolne.FormatKomunikat("Nie wybrano akcji.");
                            return false;
                        }
                        str4 = "N";
                    }
                }
                // Start after end is checked only when both dates were entered.
                if (((str2 != "") && (str != "")) && (minValue > time2))
                {
                    this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                    this.lblError.Text = Wspolne.FormatError("Data 'od' nie może być większa od daty 'do'.");
                    return false;
                }
                // Rows unchanged since the last refresh find an exact match in the snapshot and
                // are skipped; a changed row matches nothing and is sent to the batch procedure
                // under a new ID.
                string filterExpression = "";
                filterExpression = filterExpression + "PRZEKIEROWANIE_EMAIL = '" + str3.Replace("'", "''") + "' ";
                if (str != "")
                {
                    filterExpression = filterExpression + "AND DATA_OD = '" + minValue.Date.ToString("yyyy-MM-dd") + "' ";
                }
                else
                {
                    filterExpression += "AND DATA_OD IS NULL ";
                }
                if (str2 != "")
                {
                    filterExpression = filterExpression + "AND DATA_DO = '" + time2.Date.ToString("yyyy-MM-dd") + "' ";
                }
                else
                {
                    filterExpression += "AND DATA_DO IS NULL ";
                }
                filterExpression = filterExpression + "AND BLOKADA = '" + str4 + "'";
                if (this.danePrzedEdycja.Select(filterExpression).Length == 0)
                {
                    this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_ID_PRZEKIEROWANIA"].Value = Guid.NewGuid();
                    this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_ID_KTH_ALT"].Value = empty;
                    if (minValue != DateTime.MinValue)
                    {
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_OD"].Value = minValue;
                    }
                    else
                    {
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                    }
                    if (time2 != DateTime.MinValue)
                    {
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_DO"].Value = time2;
                    }
                    else
                    {
                        this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                    }
                    this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL"].Value = str3;
                    this.cmdKontrahenciPrzekierowaniaWWWBatch.Parameters["@P_BLOKADA"].Value = str4;
                    GardaRia.DataMod.Data.WykonajCommand(this.cmdKontrahenciPrzekierowaniaWWWBatch, ref bladZapisu);
                    if (bladZapisu != "")
                    {
                        this.dgPrzekierowaniaKolKap.Items[index].BackColor = Color.Red;
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas zmiany przekierowania: " + bladZapisu);
                        return false;
                    }
                }
                index++;
            }
            // Reached only when every row passed, so the grids and snapshot are reloaded before
            // the success message is set.
            this.Odswiez();
            this.lblError.Text = Wspolne.FormatKomunikat("Dane zostały zapisane");
            return true;
        }

        /// <summary>
        /// Enables the action list only while an end date is present; clearing the date also resets
        /// the action to "0" so the add checks see no action.
        /// </summary>
        protected void tbPrzekierowanieDo_TextChanged(object sender, EventArgs e)
        {
            if (this.tbPrzekierowanieDo.Text != "")
            {
                this.ddlAkcjaPo.Enabled = true;
            }
            else
            {
                this.ddlAkcjaPo.Enabled = false;
                this.ddlAkcjaPo.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Switches the add and edit inputs and the refresh and save buttons together; the
        /// parameter checks pass false when required request values are missing.
        /// </summary>
        private void UstawKontrolkiPrzekierowania(bool enabled)
        {
            this.btnOdswiez.Enabled = enabled;
            this.btnZapisz.Enabled = enabled;
            this.tbAdres.Enabled = enabled;
            this.tbPrzekierowanieOd.Enabled = enabled;
            this.tbPrzekierowanieDo.Enabled = enabled;
            this.ddlAkcjaPo.Enabled = enabled;
        }

        protected HtmlGenericControl divAktywneUmowy;
        protected HtmlForm Form1;
        protected Label lblError;
        protected Label lblPrzekierowania;
        protected DataGrid dgPrzekierowania;
        protected Label lblPrzekierowanie;
        protected Button btnZapisz;
        protected DataGrid dgPrzekierowaniaKolKap;
        protected Label Label1;
        protected Button btnDodaj;
        protected TextBox tbAdres;
        protected TextBox tbPrzekierowanieOd;
        protected TextBox tbPrzekierowanieDo;
        protected DropDownList ddlAkcjaPo;
        protected PlaceHolder phPrzekierowania;
        /// <summary>
        /// Holds the database rows as they were at the last refresh, with string columns added in
        /// Page_Load; a new instance per request, so its rows come from Odswiez or from the session
        /// copy.
        /// </summary>
        private DataTable danePrzedEdycja = new DataTable("DANE_PRZED");

        /// <summary>
        /// Runs DodajPrzekierowanie, which reports its outcome through lblError.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            this.DodajPrzekierowanie();
        }
    }
}
