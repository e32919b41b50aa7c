/*
 * Shows a sortable list of salary-amount entries for the session's company and lets the user pick
 * one for an employment record kept in session. Page_Load binds the grid once. Odswiez loads the
 * entries into the table behind dvKwoty and applies the sort column and direction, which are kept
 * in ViewState. Choosing a row copies its amount text into the session record's KWOTA_WYDRUK and
 * returns to AdmZatrudnienieSzczegoly.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Formularz ustalania
	/// </summary>
	public class AdmZatrudnienieKwotyWydruk : System.Web.UI.Page
	{

        #region "Właściwości klasy"

        /// <summary>
        /// Wraps dsZatrudnienie.S_WYNAGRODZEN_SLOWNIE_LIST (set in InitializeComponent) and carries
        /// the sort order that the grid shows.
        /// </summary>
        protected System.Data.DataView dvKwoty;
		protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdSWynagrodzenSlownieList;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgKwoty;

        /// <summary>
        /// Stored in ViewState so it survives postbacks; it defaults to NAZWA.
        /// </summary>
        private string SortingCol
        {
            set { ViewState["SortingCol"] = value; }
            get { return ViewState["SortingCol"] != null ? ViewState["SortingCol"].ToString() : "NAZWA"; }
        }

        /// <summary>
        /// ASC or DESC, kept in ViewState, with ASC as the default.
        /// </summary>
        public string SortingDir
        {
            set { ViewState["SortingDir"] = value; }
            get { return ViewState["SortingDir"] != null ? ViewState["SortingDir"].ToString() : "ASC"; }
        }
        #endregion

        #region "Zdarzenia kontrolki"

        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Ustawienie srting connection z sesji
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            
            // Formularz ładowany pierwszy raz
            if (!IsPostBack)
			{
                // Runs only on first load; later sort postbacks call Odswiez themselves.
                Odswiez();
                ZaznaczKolumne();
            }
		}

        /// <summary>
        /// Does nothing unless an employment row is in session, in which case the grid stays
        /// unbound.
        /// </summary>
        private void Odswiez()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                try
                {
                    string strBladSql = "";
                    
                    // Wczytanie słowników
                    cmdSWynagrodzenSlownieList.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

                    // Fills the table that dvKwoty views, so binding the grid after this shows the
                    // new rows.
                    if (!Data.GetTable(cmdSWynagrodzenSlownieList, dsZatrudnienie.S_WYNAGRODZEN_SLOWNIE_LIST, ref strBladSql))
                    {
                        lblError.Text = Wspolne.FormatError(strBladSql);
                        return;
                    }
                    // Builds a sort expression such as "NAZWA ASC", or "KWOTA DESC" after sorting
                    // on a column with that expression twice.
                    dvKwoty.Sort = SortingCol + " " + SortingDir;
                    dgKwoty.DataBind();
                }
                catch (System.Exception exc)
                {
                    lblError.Text = Wspolne.FormatError(exc.Message + " " + exc.StackTrace);
                }
            }
        }

        /// <summary>
        /// Highlights the column whose SortExpression matches SortingCol and resets every other
        /// column to the default colour.
        /// </summary>
        private void ZaznaczKolumne()
        {
            // Oznaczenie kolumny podlegajacej sortowaniu
            for (int i = 0; i < dgKwoty.Columns.Count; i++)
            {
                if (dgKwoty.Columns[i].SortExpression == SortingCol)
                    dgKwoty.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                else
                    dgKwoty.Columns[i].ItemStyle.BackColor = new System.Drawing.Color();
            }
        }

        #endregion

        #region "Zdarzenia formularza"

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
        }

        #endregion

        #region "Zdarzenia kontrolki - DataGrid"

        private void dgKwoty_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Empty cells render as &nbsp;, so a row with an empty second cell is ignored.
            if (e.CommandName == "Select")
            {
                if (e.Item.Cells[1].Text != "&nbsp;")
                {
                    // Modifies the session object in place, so the details page sees the chosen
                    // amount after the redirect.
                    Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                    if (e.Item.Cells[3].Text != "&nbsp;")
                        row.KWOTA_WYDRUK = e.Item.Cells[3].Text;

                    Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
                }
            }
        }

        /// <summary>
        /// A new column starts ascending; clicking the current column toggles the direction.
        /// Example: from the default NAZWA ASC, clicking NAZWA gives DESC.
        /// </summary>
        private void dgKwoty_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Zaznaczanie sortowania
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
               if (SortingDir == "ASC")
            {
                SortingDir = "DESC";
            }
            else
            {
                SortingDir = "ASC";
            }

            // Reset zaznaczenia
            dgKwoty.SelectedIndex = -1;
            ZaznaczKolumne();

            // Odświeżenie listy
            this.Odswiez();
        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the grid event handlers are attached
        /// before postback events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Binds dvKwoty to the dictionary table, and Page_Load replaces the connection string from
        /// session before any query runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.dvKwoty = new System.Data.DataView();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdSWynagrodzenSlownieList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            this.dgKwoty.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgKwoty_ItemCommand);
            this.dgKwoty.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgKwoty_SortCommand);
            // 
            // dvKwoty
            // 
            this.dvKwoty.Table = this.dsZatrudnienie.S_WYNAGRODZEN_SLOWNIE_LIST;
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=\"app.user\";data source=\"203.0.113.10\";persist security info=True;initial catalog=kolkap_test;password=";
            // 
            // cmdSWynagrodzenSlownieList
            // 
            this.cmdSWynagrodzenSlownieList.CommandText = "dbo.[S_WYNAGRODZEN_SLOWNIE_LIST]";
            this.cmdSWynagrodzenSlownieList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWynagrodzenSlownieList.Connection = this.conn;
            this.cmdSWynagrodzenSlownieList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSWynagrodzenSlownieList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dvKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
        }

        #endregion
    }
}
