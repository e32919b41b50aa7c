/*
 * Lists the ways a contract can be terminated for the session's company, optionally narrowed to
 * one contract, in a sortable grid, and hands the chosen one back to a calling page. On the first
 * request Odswiez fills S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST through a stored procedure. It then
 * sorts dvSposoby, a view over that table, by SortingCol and SortingDir and binds the grid, and
 * ZaznaczKolumne shades the sorted column. The sort state lives in ViewState across postbacks.
 * Selecting a row or pressing back redirects to the page named in the STRONA parameter, but only
 * when AdresWSerwisie accepts the address.
 */
using DevExpress.XtraReports.UI;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public class AdmWypowiedzenieSposobyRozwiazania : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlConnection conn;
        protected DsWspolpracaCP dsWspolpracaCP;
        protected System.Data.DataView dvSposoby;
        protected System.Data.SqlClient.SqlCommand cmdSRozwiazanUmowyCPList;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.DataGrid dgSposoby;
        protected System.Web.UI.WebControls.Label lblError;
        protected DataTable dtSposoby = new DataTable();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // Only the first request loads data; on postbacks the grid keeps its rows through
            // ViewState and the sort handler reloads explicitly.
            if (!IsPostBack)
            {
                Odswiez();
                ZaznaczKolumne();
            }
        }

        private void Odswiez()
        {
            try
            {
                // A missing ID_FIRMY in session or a value that is not a GUID throws, and the
                // catch below shows it in lblError.
                cmdSRozwiazanUmowyCPList.Parameters["@P_ID_FIRMY"].Value = new Guid(Session["ID_FIRMY"].ToString());
                // Without ID_UMOWY the procedure receives SQL NULL for the contract.
                if (Request["ID_UMOWY"] != null) cmdSRozwiazanUmowyCPList.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"].ToString());
                else cmdSRozwiazanUmowyCPList.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;

                String strErrorDesc = "";
                // When loading fails, the error is shown and the grid is left unbound.
                if (!DataMod.Data.GetTable(cmdSRozwiazanUmowyCPList, dsWspolpracaCP.S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST, ref strErrorDesc))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError(strErrorDesc);
                    return;
                }

                // Builds a DataView sort expression such as "NAZWA ASC", which comes from the
                // property defaults.
                dvSposoby.Sort = SortingCol + " " + SortingDir;
                dgSposoby.DataBind();
            }
            catch (System.Exception ex)
            {
                // Every exception, parse errors included, is shown with its stack trace in
                // lblError instead of failing the page.
                lblError.Text = Class.Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
            }
        }

        // zaznaczenie kolumny sortowania
        private void ZaznaczKolumne()
        {
            // Every column is visited so the previous highlight is cleared with Color.Empty while
            // the current sort column gets silver.
            for (int i = 0; i < dgSposoby.Columns.Count; i++)
            {
                if (dgSposoby.Columns[i].SortExpression == SortingCol)
                {
                    dgSposoby.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else dgSposoby.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }

        #region EVENTS

        private void dgSposoby_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                // DataGrid renders an empty cell as "&nbsp;", so rows without an identifier in
                // cell 1 are ignored.
                if (e.Item.Cells[1].Text != "&nbsp;")
                {
                    // Cells 1, 3 and 7 depend on the column order in the markup. STRONA=Lista.aspx
                    // yields Lista.aspx?AKCJA=ODSWIEZ&ID=…&NAZWA=…&KOD=….
                    string adres = Request["STRONA"].ToString() + "?AKCJA=ODSWIEZ&ID=" + e.Item.Cells[1].Text + "&NAZWA=" + e.Item.Cells[3].Text+"&KOD="+e.Item.Cells[7].Text;
                    if (AdresWSerwisie(adres)) Response.Redirect(adres);
                }
            }
        }

        private void dgSposoby_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // A new column starts ascending, and clicking the same column toggles it: NAZWA ASC,
            // then NAZWA gives DESC, then another column gives that column ASC.
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC") SortingDir = "DESC";
                else SortingDir = "ASC";
            }

            // The selection is cleared because row positions change after resorting.
            dgSposoby.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // With no STRONA the address becomes "?AKCJA=ODSWIEZ", which resolves against the
            // current page and so passes the host check.
            string adres = Request["STRONA"] + "?AKCJA=ODSWIEZ";
            if (AdresWSerwisie(adres)) Response.Redirect(adres);
        }

        // sprawdza, czy adres powrotu wskazuje na ten sam serwis
        private bool AdresWSerwisie(string adres)
        {
            Uri cel;
            // Relative addresses resolve against the current request URL, so "Lista.aspx?…" lands
            // on this host, while an absolute address keeps its own host.
            if (!Uri.TryCreate(Request.Url, adres, out cel)) return false;
            // Only http and https are accepted, so schemes such as javascript: or ftp: are
            // refused.
            if (cel.Scheme != Uri.UriSchemeHttp && cel.Scheme != Uri.UriSchemeHttps) return false;
            // Host comparison ignores case and the port must match exactly, so the same host on
            // another port is rejected.
            return string.Equals(cel.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase) && cel.Port == Request.Url.Port;
        }
        #endregion
        #region PROPERTIES

        private string SortingCol
        {
            get
            {
                // Defaults to the NAZWA column until a sort click stores a value.
                if (ViewState["SortingCol"] != null) return ViewState["SortingCol"].ToString();
                else return "NAZWA";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }

        public string SortingDir
        {
            get
            {
                // Defaults to ascending, so the first load sorts by "NAZWA ASC".
                if (ViewState["SortingDir"] != null) return ViewState["SortingDir"].ToString();
                else return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }

        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Designer setup runs before base.OnInit so the grid event handlers are attached
            // before postback events fire.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdSRozwiazanUmowyCPList = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsWspolpracaCP = new DsWspolpracaCP();
            this.dvSposoby = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSposoby)).BeginInit();
            this.dgSposoby.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgSposoby_ItemCommand);
            this.dgSposoby.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgSposoby_SortCommand);
            // 
            // cmdSRozwiazanUmowyCPList
            // 
            this.cmdSRozwiazanUmowyCPList.CommandText = "dbo.[S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST]";
            this.cmdSRozwiazanUmowyCPList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSRozwiazanUmowyCPList.Connection = this.conn;
            this.cmdSRozwiazanUmowyCPList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSRozwiazanUmowyCPList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSRozwiazanUmowyCPList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC01;packet size=4096;user id=\"jan.kowalski\";data source=\"" +
                "10.1.0.103\";persist security info=True;initial catalog=lanrizo_test;password=";
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvSposoby
            // 
            this.dvSposoby.Table = this.dsWspolpracaCP.S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSposoby)).EndInit();

        }
        #endregion
    }
}
