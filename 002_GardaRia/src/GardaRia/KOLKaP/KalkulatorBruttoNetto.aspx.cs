/*
 * Backs a gross-to-net pay calculator page. On first load it fills two dropdowns from stored
 * procedures and sets defaults; on the calculate button it validates the form, copies each field
 * into the parameters of a third stored procedure and binds the returned rows to a grid. All three
 * commands share one connection whose string is taken from the session in Page_Load, so every
 * database call depends on that step having run first. The tax-bracket list depends on the date
 * box and is reloaded when the date changes. The back button redirects only to addresses that
 * CzyAdresLokalny accepts as belonging to this site.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace GardaRia.KOLKaP
{
    public class KalkulatorBruttoNetto : System.Web.UI.Page
	{
        /// <summary>
        /// Single connection shared by cmdKoszty, cmdProgi and cmdKalkulatorBruttoNetto;
        /// InitializeComponent gives it a default string, which Page_Load replaces with the session
        /// value on every request.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Parameterless list procedure whose rows feed the cost dropdown; it is filled once, on
        /// the first load.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdKoszty;
        /// <summary>
        /// Bracket list procedure, filtered by a date and a "T" flag set in OdswiezProgi just
        /// before each call.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdProgi;
        /// <summary>
        /// The calculation procedure; btnPrzelicz_Click sets every input parameter on each click,
        /// so no value from an earlier request is relied on.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdKalkulatorBruttoNetto;
        /// <summary>
        /// Typed dataset holding the two lookup tables and the calculation result table.
        /// </summary>
        protected DsKalkulatorBruttoNetto dsKalkulatorBruttoNetto;
        /// <summary>
        /// View over the calculation result table, wired up in InitializeComponent.
        /// </summary>
        protected System.Data.DataView dvKalkulator;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbData;
        protected System.Web.UI.WebControls.TextBox tbKwota;
        protected System.Web.UI.WebControls.DropDownList ddlBruttoNetto;
        protected System.Web.UI.WebControls.CheckBox ceKwotaWolna;
        protected System.Web.UI.WebControls.CheckBox ceKosztyUzyskaniaPrzychodu;
        protected System.Web.UI.WebControls.DropDownList ddlKosztyUzuskaniaPrzychodu;
        protected System.Web.UI.WebControls.CheckBox ceUlgaKlasySredniej;
        protected System.Web.UI.WebControls.CheckBox ceRozporzadzeniePolskiLad;
        protected System.Web.UI.WebControls.Label lblUbezpieczeniaObowiazkowe;
        protected System.Web.UI.WebControls.CheckBox ceEmerytalne;
        protected System.Web.UI.WebControls.CheckBox ceRentowe;
        protected System.Web.UI.WebControls.CheckBox ceWypadkowe;
        protected System.Web.UI.WebControls.CheckBox ceChorobowe;
        protected System.Web.UI.WebControls.CheckBox ceZdrowotneOdl;
        protected System.Web.UI.WebControls.CheckBox ceOgrZdr;
        protected System.Web.UI.WebControls.Label lblSkladki;
        protected System.Web.UI.WebControls.CheckBox ceFP;
        protected System.Web.UI.WebControls.CheckBox ceFGSP;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox tbPPKPracodawcaObowiazkowa;
        protected System.Web.UI.WebControls.TextBox tbPPKPracodawcaDobrowolna;
        protected System.Web.UI.WebControls.TextBox tbPPKPracownikObowiazkowa;
        protected System.Web.UI.WebControls.TextBox tbPPKPracownikDobrowolna;
        protected System.Web.UI.WebControls.DropDownList ddlProgiPodatkowe;
        protected System.Web.UI.WebControls.CheckBox ceProcentPodatku;
        protected System.Web.UI.WebControls.TextBox tbProcentPodatku;
        protected System.Web.UI.WebControls.LinkButton btnPrzelicz;
        protected System.Web.UI.WebControls.Label lblWynik;
        protected System.Web.UI.WebControls.DataGrid dgWynik;

		/// <summary>
		/// Runs after OnInit has built the connection and commands, and before control events such
		/// as the checkbox and button handlers.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Without a session connection string the page writes the shared no-session message
            // and stops before loading any lists.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }
            
            // Defaults and dropdown lists are set only on the first request; on postbacks the
            // controls keep their posted state.
            if (!IsPostBack)
            {
                // The yyyy-MM-dd text is what OdswiezProgi, on the next line, parses with
                // Convert.ToDateTime to pick the brackets valid on that day.
                tbData.Text = DateTime.Now.ToString("yyyy-MM-dd");

                OdswiezKosztyUzyskaniaPrzychodu();
                OdswiezProgi();
                // The manual tax percent starts disabled because the bracket dropdown is the
                // default choice; ceProcentPodatku_CheckedChanged toggles the two.
                tbProcentPodatku.Enabled = false;

                // Ustawiamy wartości procentowe PPK na 0, ponieważ nie są one powiązane z tymi z encji Formen
                tbPPKPracodawcaObowiazkowa.Text = "0";
                tbPPKPracodawcaDobrowolna.Text = "0";
                tbPPKPracownikObowiazkowa.Text = "0";
                tbPPKPracownikDobrowolna.Text = "0";
            }
        }

        /// <summary>
        /// Loads the cost list into its dropdown, keeps the dropdown disabled until
        /// ceKosztyUzyskaniaPrzychodu is ticked and preselects the row marked PODSTAWOWE = 'T'.
        /// </summary>
        private void OdswiezKosztyUzyskaniaPrzychodu()
        {
            string errorString = "";
            // GetTable reports failure through its return value and puts the message in
            // errorString; on failure the dropdown is left unbound.
            if (!DataMod.Data.GetTable(cmdKoszty, dsKalkulatorBruttoNetto.S_KOSZTOW_UZYSKANIA_LIST, ref errorString))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(errorString);
                return;
            }
            ddlKosztyUzuskaniaPrzychodu.DataSource = dsKalkulatorBruttoNetto.S_KOSZTOW_UZYSKANIA_LIST;
            ddlKosztyUzuskaniaPrzychodu.DataTextField = "NAZWA";
            ddlKosztyUzuskaniaPrzychodu.DataValueField = "ID_KOSZTU";
            ddlKosztyUzuskaniaPrzychodu.DataBind();
            ddlKosztyUzuskaniaPrzychodu.Enabled = false;

            // If several rows carry PODSTAWOWE = 'T', only the first one returned by Select is
            // preselected.
            DataRow[] dataRows = dsKalkulatorBruttoNetto.S_KOSZTOW_UZYSKANIA_LIST.Select("PODSTAWOWE = 'T'");
            if (dataRows != null && dataRows.Length > 0)
            {
                ddlKosztyUzuskaniaPrzychodu.SelectedValue = dataRows[0]["ID_KOSZTU"].ToString();
            }
            else
            {
                ddlKosztyUzuskaniaPrzychodu.SelectedValue = null;
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the connection, commands and dataset
        /// exist before Page_Load touches them.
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
            this.cmdKoszty = new System.Data.SqlClient.SqlCommand();
            this.cmdProgi = new System.Data.SqlClient.SqlCommand();
            this.cmdKalkulatorBruttoNetto = new System.Data.SqlClient.SqlCommand();
            this.dsKalkulatorBruttoNetto = new GardaRia.KOLKaP.DsKalkulatorBruttoNetto();
            this.dvKalkulator = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsKalkulatorBruttoNetto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvKalkulator)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=dbserver.example;pers"+
                "ist security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // cmdKoszty
            // 
            this.cmdKoszty.CommandText = "dbo.[S_KOSZTOW_UZYSKANIA_LIST]";
            this.cmdKoszty.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKoszty.Connection = this.conn;
            this.cmdKoszty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // 
            // cmdProgi
            // 
            this.cmdProgi.CommandText = "dbo.[S_PROGOW_PODATKOWYCH_LIST]";
            this.cmdProgi.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdProgi.Connection = this.conn;
            this.cmdProgi.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdProgi.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime));
            this.cmdProgi.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE_NA_DZIEN", System.Data.SqlDbType.VarChar, 1));
            // 
            // cmdKalkulatorBruttoNetto
            // 
            this.cmdKalkulatorBruttoNetto.CommandText = "dbo.[KALKULATOR_BRUTTO_NETTO_OBLICZ]";
            this.cmdKalkulatorBruttoNetto.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKalkulatorBruttoNetto.Connection = this.conn;
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FRIMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Decimal));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BRUTTO_NETTO", System.Data.SqlDbType.VarChar, 6));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYPLATY", System.Data.SqlDbType.DateTime));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KOSZTU_UZYSKANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PROGU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA_WOLNA", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_EMERYTALNE", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RENTOWE", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZDROWOTNE", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_CHOROBOWE", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WYPADKOWE", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FP", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FGSP", System.Data.SqlDbType.Char, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PROCENT_PODATKU", System.Data.SqlDbType.Decimal, 5));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PPK_PRACODAWCA_OB_PROCENT", System.Data.SqlDbType.Decimal, 0, System.Data.ParameterDirection.Input, false, ((byte)(5)), ((byte)(2)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PPK_PRACODAWCA_DOB_PROCENT", System.Data.SqlDbType.Decimal, 0, System.Data.ParameterDirection.Input, false, ((byte)(5)), ((byte)(2)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PPK_PRACOWNIK_OB_PROCENT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(5)), ((byte)(2)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PPK_PRACOWNIK_DOB_PROCENT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(5)), ((byte)(2)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ULGA_KLASY_SREDNIEJ", System.Data.SqlDbType.VarChar, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OGR_ZDR_DO_WYS_PODATKU", System.Data.SqlDbType.VarChar, 1));
            this.cmdKalkulatorBruttoNetto.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROZPORZADZENIE_POLSKI_LAD", System.Data.SqlDbType.VarChar, 1));
            // 
            // dsKalkulatorBruttoNetto
            // 
            this.dsKalkulatorBruttoNetto.DataSetName = "DsKalkulatorBruttoNetto";
            this.dsKalkulatorBruttoNetto.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvKalkulator
            // 
            this.dvKalkulator.Table = this.dsKalkulatorBruttoNetto.KALKULATOR_BRUTTO_NETTO_OBLICZ;
            ((System.ComponentModel.ISupportInitialize)(this.dsKalkulatorBruttoNetto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvKalkulator)).EndInit();

        }
        #endregion

        /// <summary>
        /// Posted when the cost checkbox changes: ticking it enables the cost dropdown; unticking
        /// disables it and clears its selection, and btnPrzelicz_Click then sends DBNull for the
        /// cost id.
        /// </summary>
        protected void ceKosztyUzyskaniaPrzychodu_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ceKosztyUzyskaniaPrzychodu.Checked)
            {
                ddlKosztyUzuskaniaPrzychodu.Enabled = true;
            }
            else
            {
                ddlKosztyUzuskaniaPrzychodu.Enabled = false;
                ddlKosztyUzuskaniaPrzychodu.SelectedValue = null;
            }
        }

        /// <summary>
        /// Reloads the brackets for a newly typed date. An unparsable date shows an error and keeps
        /// the old list, since OdswiezProgi would throw on the same text.
        /// </summary>
        protected void tbData_TextChanged(object sender, System.EventArgs e)
        {
            try { Convert.ToDateTime(tbData.Text); }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format daty.");
                return;
            }

            OdswiezProgi();
        }

        /// <summary>
        /// Reads the brackets current on the date in tbData and preselects the one with NUMER = 1.
        /// Callers must make sure tbData holds a parsable date, because the conversion here has no
        /// try block.
        /// </summary>
        private void OdswiezProgi()
        {
            string errorString = "";
            // The table is cleared first so the dropdown shows only brackets for the current date,
            // not rows left over from an earlier date.
            dsKalkulatorBruttoNetto.S_PROGOW_PODATKOWYCH_LIST.Clear();
            cmdProgi.Parameters["@P_DATA_OD"].Value = Convert.ToDateTime(tbData.Text);
            // The "T" flag is passed together with the date, so the procedure receives the day the
            // brackets must be current on.
            cmdProgi.Parameters["@P_AKTUALNE_NA_DZIEN"].Value = "T";
            if (!DataMod.Data.GetTable(cmdProgi, dsKalkulatorBruttoNetto.S_PROGOW_PODATKOWYCH_LIST, ref errorString))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(errorString);
                return;
            }
            ddlProgiPodatkowe.DataSource = dsKalkulatorBruttoNetto.S_PROGOW_PODATKOWYCH_LIST;
            ddlProgiPodatkowe.DataTextField = "NAZWA";
            ddlProgiPodatkowe.DataValueField = "ID_PROGU";
            ddlProgiPodatkowe.DataBind();
            
            // Zaznaczamy pierwszy próg
            DataRow[] dataRowss = dsKalkulatorBruttoNetto.S_PROGOW_PODATKOWYCH_LIST.Select("NUMER = 1");
            if (dataRowss != null && dataRowss.Length > 0)
            {
                ddlProgiPodatkowe.SelectedValue = dataRowss[0]["ID_PROGU"].ToString();
            }
            else
            {
                ddlProgiPodatkowe.SelectedValue = null;
            }
        }

        /// <summary>
        /// The manual tax percent and the bracket dropdown are mutually exclusive: exactly one is
        /// enabled at a time, matching the branch btnPrzelicz_Click takes on
        /// ceProcentPodatku.Checked.
        /// </summary>
        protected void ceProcentPodatku_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ceProcentPodatku.Checked)
            {
                ddlProgiPodatkowe.Enabled = false;
                tbProcentPodatku.Enabled = true;
            }
            else
            {
                ddlProgiPodatkowe.Enabled = true;
                tbProcentPodatku.Enabled = false;
            }
        }

        /// <summary>
        /// Validates every numeric and date field before building the procedure call, so a bad
        /// field shows its own message and no database call is made.
        /// </summary>
        protected void btnPrzelicz_Click(object sender, System.EventArgs e)
        {
            // Sprawdzamy prawidłowość danych przed wysłaniem zapytania do bazy
            try { Convert.ToDateTime(tbData.Text); }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format daty.");
                return;
            }
            try
            {
                // Both "," and "." are replaced with the current culture's decimal separator, so
                // "12.5" and "12,5" both parse as 12.5 whatever the server culture is. The result
                // is only a check; the value is converted again for @P_KWOTA.
                Convert.ToDecimal(tbKwota.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format kwoty.");
                return;
            }
            // The percent field is checked only when manual tax entry is ticked; otherwise its
            // text is ignored.
            if (ceProcentPodatku.Checked)
            {
                try
                {
                    Convert.ToDecimal(tbProcentPodatku.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                }
                catch
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format pola: procent podatku.");
                    return;
                }
            }

            // The four PPK percentages are parsed once and kept in locals, so the same values are
            // later copied into the decimal(5,2) parameters. Page_Load's "0" defaults let them
            // pass when the user leaves them alone.
            decimal ppkPracodawcaObowiązkowa = 0;
            try
            {
                ppkPracodawcaObowiązkowa = Convert.ToDecimal(tbPPKPracodawcaObowiazkowa.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format procent PPK pracodawca obowiązkowa.");
                return;
            }

            decimal ppkPracodawcaDodatkowa = 0;
            try
            {
                ppkPracodawcaDodatkowa = Convert.ToDecimal(tbPPKPracodawcaDobrowolna.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format procent PPK pracodawca dodatkowa.");
                return;
            }

            decimal ppkPracownikObowiązkowa = 0;
            try
            {
                ppkPracownikObowiązkowa = Convert.ToDecimal(tbPPKPracownikObowiazkowa.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format procent PPK pracownik obowiązkowa.");
                return;
            }

            decimal ppkPracownikDodatkowa = 0;
            try
            {
                ppkPracownikDodatkowa = Convert.ToDecimal(tbPPKPracownikDobrowolna.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy format procent PPK pracownik dodatkowa.");
                return;
            }


            // The company id comes from the session as a Guid string; new Guid throws if the text
            // is not in GUID form.
            cmdKalkulatorBruttoNetto.Parameters["@P_ID_FRIMY"].Value = new Guid(Session["ID_FIRMY"].ToString());
            cmdKalkulatorBruttoNetto.Parameters["@P_KWOTA"].Value = Convert.ToDecimal(tbKwota.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            // The dropdown value is passed through as text; the parameter allows up to 6
            // characters.
            cmdKalkulatorBruttoNetto.Parameters["@P_BRUTTO_NETTO"].Value = ddlBruttoNetto.SelectedValue.ToString();
            cmdKalkulatorBruttoNetto.Parameters["@P_DATA_WYPLATY"].Value = Convert.ToDateTime(tbData.Text.ToString());
            // Koszty uzyskania przychodu
            if (ceKosztyUzyskaniaPrzychodu.Checked && ddlKosztyUzuskaniaPrzychodu.SelectedValue != null)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_ID_KOSZTU_UZYSKANIA"].Value = new Guid(ddlKosztyUzuskaniaPrzychodu.SelectedValue);
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_ID_KOSZTU_UZYSKANIA"].Value = DBNull.Value;
            }
            // Either a bracket id or a manual percent is sent, never both: the branch not in use
            // gets DBNull.
            if (!ceProcentPodatku.Checked)
            {
                // An empty dropdown selection is sent as DBNull rather than letting new Guid fail
                // on an empty string.
                if (!string.IsNullOrEmpty(ddlProgiPodatkowe.SelectedValue))
                {
                    cmdKalkulatorBruttoNetto.Parameters["@P_ID_PROGU"].Value = new Guid(ddlProgiPodatkowe.SelectedValue);
                }
                else
                {
                    cmdKalkulatorBruttoNetto.Parameters["@P_ID_PROGU"].Value = DBNull.Value;
                }
                cmdKalkulatorBruttoNetto.Parameters["@P_PROCENT_PODATKU"].Value = DBNull.Value;
            }
            else // użytkownik pragnie wprowadzić procent podatku zamiast wybrać jeden z progów
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_ID_PROGU"].Value = DBNull.Value;
                // Jeżeli pole nie jest puste, to nadajemy zmiennej wartość - jeżeli nie jest, to używana jest wartość z bazy,
                // gdzie występuje wartość 0 dla nowego okresu
                if (tbProcentPodatku.Text != "")
                {
                    cmdKalkulatorBruttoNetto.Parameters["@P_PROCENT_PODATKU"].Value = Convert.ToDecimal(tbProcentPodatku.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                }
                else
                {
                    cmdKalkulatorBruttoNetto.Parameters["@P_PROCENT_PODATKU"].Value = DBNull.Value;
                }
            }
            // Each checkbox becomes a one-character flag: "T" when ticked, "N" otherwise. The
            // three flags after the PPK values use the same convention in ternary form.
            if (ceKwotaWolna.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_KWOTA_WOLNA"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_KWOTA_WOLNA"].Value = "N";
            }
            if (ceEmerytalne.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_EMERYTALNE"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_EMERYTALNE"].Value = "N";
            }
            if (ceRentowe.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_RENTOWE"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_RENTOWE"].Value = "N";
            }
            if (ceZdrowotneOdl.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_ZDROWOTNE"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_ZDROWOTNE"].Value = "N";
            }
            if (ceChorobowe.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_CHOROBOWE"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_CHOROBOWE"].Value = "N";
            }
            if (ceWypadkowe.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_WYPADKOWE"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_WYPADKOWE"].Value = "N";
            }
            if (ceFP.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_FP"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_FP"].Value = "N";
            }
            if (ceFGSP.Checked)
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_FGSP"].Value = "T";
            }
            else
            {
                cmdKalkulatorBruttoNetto.Parameters["@P_FGSP"].Value = "N";
            }

            cmdKalkulatorBruttoNetto.Parameters["@P_PPK_PRACODAWCA_OB_PROCENT"].Value = ppkPracodawcaObowiązkowa;
            cmdKalkulatorBruttoNetto.Parameters["@P_PPK_PRACODAWCA_DOB_PROCENT"].Value = ppkPracodawcaDodatkowa;
            cmdKalkulatorBruttoNetto.Parameters["@P_PPK_PRACOWNIK_OB_PROCENT"].Value = ppkPracownikObowiązkowa;
            cmdKalkulatorBruttoNetto.Parameters["@P_PPK_PRACOWNIK_DOB_PROCENT"].Value = ppkPracownikDodatkowa;
            cmdKalkulatorBruttoNetto.Parameters["@P_ULGA_KLASY_SREDNIEJ"].Value = ceUlgaKlasySredniej.Checked ? "T" : "N";
            cmdKalkulatorBruttoNetto.Parameters["@P_OGR_ZDR_DO_WYS_PODATKU"].Value = ceOgrZdr.Checked ? "T" : "N";
            cmdKalkulatorBruttoNetto.Parameters["@P_ROZPORZADZENIE_POLSKI_LAD"].Value = ceRozporzadzeniePolskiLad.Checked ? "T" : "N";

            string errorString = "";
            // The result rows go into KALKULATOR_BRUTTO_NETTO_OBLICZ, the table behind
            // dvKalkulator. On failure the error is shown and the grid is not rebound.
            if (!DataMod.Data.GetTable(cmdKalkulatorBruttoNetto, dsKalkulatorBruttoNetto.KALKULATOR_BRUTTO_NETTO_OBLICZ, ref errorString))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(errorString);
                return;
            }
            // Rebinds the result grid after the table is filled so the new calculation is
            // displayed.
            dgWynik.DataBind();
        }

        /// <summary>
        /// The return address comes from the STRONA request value and is followed only if
        /// CzyAdresLokalny accepts it; otherwise the click does nothing.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            if (Request.Params["STRONA"] != null && CzyAdresLokalny(Request.Params["STRONA"].ToString()))
            {
                // The second argument ends the response immediately after the redirect header is
                // set.
                Response.Redirect(Request.Params["STRONA"].ToString(), true);
            }
        }

        /// <summary>
        /// Accepts a relative address, or an absolute http/https address whose host equals the
        /// current request's host (case-insensitive). For example, "/KOLKaP/Lista.aspx" is relative
        /// and returns true, while an https address on a different host returns false.
        /// </summary>
        private bool CzyAdresLokalny(string adres)
        {
            // Addresses starting with "//", "/\" or "\" are rejected before parsing, because
            // browsers can read those prefixes as pointing to another host even though they look
            // relative.
            if (string.IsNullOrEmpty(adres) || adres.StartsWith("//") || adres.StartsWith("/\\") || adres.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            // Text that System.Uri cannot parse as either a relative or an absolute URI is
            // rejected.
            if (!Uri.TryCreate(adres, UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }
            if (!uri.IsAbsoluteUri)
            {
                return true;
            }
            // Absolute addresses with any other scheme, such as file or javascript, fail this
            // test.
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}
