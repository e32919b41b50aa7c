/*
 * Shows a sortable grid of rows from the S_ETATOW_LIST stored procedure and lets the user pick one
 * row, which is written into a row object held in session before redirecting back. Page_Load
 * points conn at the session connection string and fills the grid only on the first request. The
 * sort column and direction live in ViewState, so they survive postbacks: the sort handler changes
 * them, re-shades the column and reloads. The select handler uses the STRONA request parameter and
 * which session entries exist to decide which row object gets the chosen id, name and fraction,
 * and where to go next.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for AdmZatrudnienieEtaty.
    /// </summary>
    public class AdmZatrudnienieEtaty : System.Web.UI.Page
    {
        /// <summary>
        /// Its connection string is replaced from Session on every request in Page_Load; cmdSEtatow
        /// is bound to this connection in InitializeComponent.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdSEtatow;
        protected GardaRia.KOLKaP.DsEtaty dsEtaty;
        /// <summary>
        /// View over dsEtaty.S_ETATOW_LIST, set in InitializeComponent; Odswiez sets its Sort
        /// string before each DataBind.
        /// </summary>
        protected System.Data.DataView dvEtaty;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.DataGrid dgEtaty;
        protected System.Web.UI.WebControls.Label lblError;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // With no connection string in session nothing is loaded; only the no-session text is
            // written.
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // The grid is filled only on the first request; on later requests it comes back from
            // view state, and the sort handler reloads it itself.
            if (!IsPostBack)
            {
                Odswiez();
                ZaznaczKolumne();
            }
        }

        #region Properties

        /// <summary>
        /// Kept in ViewState so the chosen column survives postbacks; "NAZWA" until the user first
        /// sorts.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                {
                    return ViewState["SortingCol"].ToString();
                }
                return "NAZWA";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// Either "ASC" or "DESC"; defaults to "ASC" and is flipped by dgEtaty_SortCommand.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                {
                    return ViewState["SortingDir"].ToString();
                }
                return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Fills the typed table through DataMod.Data.GetTable, which signals failure by returning
        /// false with text in errorMessage; on failure the grid is left unbound.
        /// </summary>
        private void Odswiez()
        {
            try
            {
                string errorMessage = "";
                if (!DataMod.Data.GetTable(cmdSEtatow, dsEtaty.S_ETATOW_LIST, ref errorMessage))
                {
                    lblError.Text = Wspolne.FormatError(errorMessage);
                    return;
                }
                // For example, column NAZWA with direction DESC gives the sort string "NAZWA
                // DESC".
                dvEtaty.Sort = SortingCol + " " + SortingDir;
                dgEtaty.DataBind();
            }
            catch (System.Exception ex)
            {
                // Exceptions are shown in lblError, including the stack trace, instead of being
                // passed up to the page.
                lblError.Text = Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shades silver each column whose SortExpression equals SortingCol, and clears the colour
        /// on all the others.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgEtaty.Columns.Count; i++)
            {
                if (dgEtaty.Columns[i].SortExpression == SortingCol)
                    dgEtaty.Columns[i].ItemStyle.BackColor = Color.Silver;
                else dgEtaty.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // A STRONA value is used only if JestAdresemLokalnym accepts it; otherwise the default
            // details page is opened.
            if (Request.Params["STRONA"] != null && Request.Params["STRONA"].ToString() != "" && JestAdresemLokalnym(Request.Params["STRONA"].ToString()))
            {
                Response.Redirect(Request.Params["STRONA"].ToString() + "?AKCJA=ODSWIEZ");
                return;
            }
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
        }

        private static bool JestAdresemLokalnym(string url)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            {
                return false;
            }
            foreach (char c in url)
            {
                if (char.IsControl(c)) { return false; }
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Relative, out uri);
        }

        /// <summary>
        /// Expects the id GUID in cell 1, a name in cell 3, and a numerator and denominator in
        /// cells 4 and 5. The branches are tried in order, and each redirect with endResponse true
        /// ends the request, so only one row object is updated.
        /// </summary>
        private void dgEtaty_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // A blank key cell renders as "&nbsp;", so rows with no id are ignored.
                if (e.Item.Cells[1].Text != "&nbsp;")
                {
                    if (Request.Params["STRONA"] != null && Request.Params["STRONA"].ToString() == "AdmWspSzczegoly.aspx" && Session["WSP_ROW"] != null)
                    {
                        Class.Wspolpraca.WspolpracaRow row = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                        // new Guid throws FormatException if the cell text is not a GUID.
                        row.ID_ETATU_NEW = new System.Guid(e.Item.Cells[1].Text);
                        if (e.Item.Cells[3].Text != "&nbsp;")
                        { row.ULAMEK_ETAT_STRING_NEW = e.Item.Cells[3].Text; }
                        // For example, cells "1" and "2" give 0.5; a "0" in cell 5 throws
                        // DivideByZeroException, which nothing here catches.
                        row.ULAMEK_ETAT_NEW = Convert.ToDecimal(e.Item.Cells[4].Text) / Convert.ToDecimal(e.Item.Cells[5].Text);
                        Response.Redirect(Request.Params["STRONA"].ToString() + "?AKCJA=ODSWIEZ&ID_ETATU=" + e.Item.Cells[1].Text, true);
                        return;
                    }

                    if (Request.Params["STRONA"] != null && Request.Params["STRONA"].ToString() == "AdmWspPrzedluzenieSzczegoly.aspx" && Session["WSP_PU_ROW"] != null)
                    {
                        Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                        row.ID_ETATU_NEW = new System.Guid(e.Item.Cells[1].Text);
                        if (e.Item.Cells[3].Text != "&nbsp;")
                        { row.ULAMEK_ETAT_STRING_NEW = e.Item.Cells[3].Text; }
                        row.ULAMEK_ETAT_NEW = Convert.ToDecimal(e.Item.Cells[4].Text) / Convert.ToDecimal(e.Item.Cells[5].Text);
                        Response.Redirect(Request.Params["STRONA"].ToString() + "?AKCJA=ODSWIEZ&ID_ETATU=" + e.Item.Cells[1].Text, true);
                        return;
                    }

                    // This branch is used when neither STRONA branch matched, and it always
                    // returns to the details page with the chosen id.
                    if (Session["ZATRUDNIENIE_ROW"] != null)
                    {
                        Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                        row.ID_ETATU = new System.Guid(e.Item.Cells[1].Text);
                        if (e.Item.Cells[3].Text != "&nbsp;")
                        { row.NAZWA_ETATU = e.Item.Cells[3].Text; }
                        row.ULAMEK_ETAT = Convert.ToDecimal(e.Item.Cells[4].Text) / Convert.ToDecimal(e.Item.Cells[5].Text);
                        Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ&ID_ETATU=" + e.Item.Cells[1].Text, true);
                    }
                }
            }
        }

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the current column toggles the
        /// direction. For example, with NAZWA ASC, clicking NAZWA gives NAZWA DESC, and clicking
        /// another column gives that column ASC.
        /// </summary>
        private void dgEtaty_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else if (SortingDir == "ASC") { SortingDir = "DESC"; }
            else { SortingDir = "ASC"; }
            // The selection is cleared because row positions change after re-sorting.
            dgEtaty.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so conn, the command, the data set and the
        /// grid handlers exist before Page_Load and the postback events.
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
            this.cmdSEtatow = new System.Data.SqlClient.SqlCommand();
            this.dsEtaty = new GardaRia.KOLKaP.DsEtaty();
            this.dvEtaty = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsEtaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvEtaty)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=\"dbserver.example\\s" +
    "ql2k5\";persist security info=False;initial catalog=KP_TEST";
            // 
            // cmdSEtatow
            // 
            this.cmdSEtatow.CommandText = "dbo.[S_ETATOW_LIST]";
            this.cmdSEtatow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSEtatow.Connection = this.conn;
            this.cmdSEtatow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // 
            // dsEtaty
            // 
            this.dsEtaty.DataSetName = "DsEtaty";
            this.dsEtaty.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvEtaty
            // 
            this.dvEtaty.Table = this.dsEtaty.S_ETATOW_LIST;
            this.dgEtaty.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgEtaty_ItemCommand);
            this.dgEtaty.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgEtaty_SortCommand);
            ((System.ComponentModel.ISupportInitialize)(this.dsEtaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvEtaty)).EndInit();
        }

        #endregion Web Form Designer generated code
    }
}
