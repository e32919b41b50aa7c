/*
 * Lists clauses from the S_POSTANOWIEN_LIST stored procedure for the session company in a sortable
 * grid with tick boxes. The text of each ticked row is joined into one string and stored in
 * INNE_POSTANOWIENIA of the row object held in session under ZATRUDNIENIE_ROW, and then the
 * details page is opened. Page_Load takes the connection string from session and loads only on the
 * first request. The sort column and direction are kept in ViewState and toggled by the sort
 * handler, which reloads the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for AdmZatrudnienieInnePostanowienia.
    /// </summary>
    public class AdmZatrudnienieInnePostanowienia : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlCommand cmdSPostanowienList;
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        /// <summary>
        /// View over dsZatrudnienie.S_POSTANOWIEN_LIST; Odswiez sets its Sort before binding.
        /// </summary>
        protected System.Data.DataView dvPostanowienia;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblKomunikat;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button btnWybierz;
        protected System.Web.UI.WebControls.DataGrid dgInnePostanowienia;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                // Replaces the connection string set in InitializeComponent with the one for this
                // session.
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                Odswiez();
                ZaznaczKolumne();
            }

        }

        #region Properties
        /// <summary>
        /// Kept in ViewState across postbacks; "NAZWA" until the user sorts.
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
        /// "ASC" by default, toggled by the sort handler.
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
        #endregion

        /// <summary>
        /// Loads only while ZATRUDNIENIE_ROW is in session; without it the grid stays unbound and
        /// empty. Errors from GetTable or exceptions are shown in lblError.
        /// </summary>
        private void Odswiez()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                try
                {
                    String errorMessage = "";
                    // The procedure filters by company, so the session company id is set before
                    // each fill.
                    this.cmdSPostanowienList.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    if (!DataMod.Data.GetTable(cmdSPostanowienList, dsZatrudnienie.S_POSTANOWIEN_LIST, ref errorMessage))
                    {
                        lblError.Text =Wspolne.FormatError(errorMessage);
                        return;
                    }
                    dvPostanowienia.Sort = SortingCol + " " + SortingDir;
                    dgInnePostanowienia.DataBind();
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
                }
            }
        }

        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgInnePostanowienia.Columns.Count; i++)
            {
                if (dgInnePostanowienia.Columns[i].SortExpression == SortingCol)
                    dgInnePostanowienia.Columns[i].ItemStyle.BackColor = Color.Silver;
                else dgInnePostanowienia.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
        }

        /// <summary>
        /// Walks only the data rows (Item, AlternatingItem and SelectedItem), so header and footer
        /// rows are skipped. It expects the tick box at Controls[1] of cell 0 and the clause text
        /// in cell 3.
        /// </summary>
        protected void btnWybierz_Click(object sender, System.EventArgs e)
        {
            String postanowienie ="";
            for (int i = 0; i < this.dgInnePostanowienia.Items.Count; i++)
            {
                if (this.dgInnePostanowienia.Items[i].ItemType == ListItemType.AlternatingItem || this.dgInnePostanowienia.Items[i].ItemType == ListItemType.Item || this.dgInnePostanowienia.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    if (this.dgInnePostanowienia.Items[i].Cells[0] != null && this.dgInnePostanowienia.Items[i].Cells[0].Controls[1] != null && this.dgInnePostanowienia.Items[i].Cells[0].Controls[1] is CheckBox)
                    {
                        CheckBox checkBox = (CheckBox)this.dgInnePostanowienia.Items[i].Cells[0].Controls[1];
                        // Rows whose clause text cell is empty ("&nbsp;") are skipped even if
                        // ticked.
                        if (checkBox.Checked && this.dgInnePostanowienia.Items[i].Cells[3].Text != "&nbsp;")
                        {
                            // The separator is added only between entries. For example, ticking
                            // rows with texts A, B and C gives "A\r\nB\r\nC".
                            if (postanowienie != "")
                            {
                                postanowienie += "\r\n";
                            }
                            postanowienie += this.dgInnePostanowienia.Items[i].Cells[3].Text;
                        }
                    }
                }
            }
            // With nothing ticked, only a message is shown and the session row is left unchanged.
            if (postanowienie == null || postanowienie == "")
            {
                this.lblKomunikat.Text = Wspolne.FormatKomunikat("Nie wybrano żadnego zakresu.");
                return;
            }
            // If the session row is gone, nothing is stored and the page stays open.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                ((Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).INNE_POSTANOWIENIA = postanowienie;
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
            }
        }

        /// <summary>
        /// Clicking a new column sorts it ascending, and clicking the current column flips the
        /// direction; the selection is cleared because row positions change.
        /// </summary>
        private void dgInnePostanowienia_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else if (SortingDir == "ASC")
            { SortingDir = "DESC"; }
            else
            { SortingDir = "ASC"; }
            dgInnePostanowienia.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();

        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the command, the data set and the sort
        /// handler exist before Page_Load and the postback events.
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
            this.cmdSPostanowienList = new System.Data.SqlClient.SqlCommand();
            this.dsZatrudnienie = new DsZatrudnienie();
            this.dvPostanowienia = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPostanowienia)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=\"app.user\";data source=\"10" +
    ".1.0.103\";persist security info=True;initial catalog=kolkap_test;password=";
            // 
            // cmdSPostanowienList
            // 
            this.cmdSPostanowienList.CommandText = "dbo.[S_POSTANOWIEN_LIST]";
            this.cmdSPostanowienList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSPostanowienList.Connection = this.conn;
            this.cmdSPostanowienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSPostanowienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvPostanowienia
            // 
            this.dvPostanowienia.Table = this.dsZatrudnienie.S_POSTANOWIEN_LIST;
            this.dgInnePostanowienia.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgInnePostanowienia_SortCommand);
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPostanowienia)).EndInit();

        }
        #endregion
    }
}
