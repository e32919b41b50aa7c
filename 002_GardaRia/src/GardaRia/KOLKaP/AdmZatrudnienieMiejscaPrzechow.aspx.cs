/*
 * Lists the agreement storage places for the company in session, lets the user sort them, and
 * writes the chosen place into the employment row held in session before returning to
 * AdmZatrudnienieSzczegoly.aspx. Page_Load points conn at the session connection string on every
 * request. On the first load, Odswiez fills S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST through the stored
 * procedure, and ZaznaczKolumne marks the sorted column. Sort state lives in ViewState behind
 * SortingCol and SortingDir, and the sort handler updates it before re-running both steps.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using GalleLio.KOLKaP.Kadry.Forms;
    using GardaRia.DataMod;
    using GardaRia.KOLKaP.Class;

    /// <summary>
    /// Ujednolicenie celem weryfikacji poprawnosci.
    /// Strona służy do wyboru miejsca przechowywania umowy z pozycji podreczne zatrudnienie.
    /// </summary>
    public class AdmZatrudnienieMiejscaPrzechow : System.Web.UI.Page
    {
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected System.Data.DataView dvMiejscaPrzechow;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdMiejscaPrzechow;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgMiejscaPrzechow;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The default connection set in InitializeComponent is replaced here on every request,
            // before any grid command runs.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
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

        private void Odswiez()
        {
            // Without ZATRUDNIENIE_ROW in session nothing is loaded, and the grid stays empty.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                try
                {
                    string blad = "";
                    // The stored procedure filters by the ID_FIRMY value from session, passed as a
                    // uniqueidentifier.
                    cmdMiejscaPrzechow.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    if (!GardaRia.DataMod.Data.GetTable(cmdMiejscaPrzechow, dsZatrudnienie.S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST, ref blad))
                    {
                        lblError.Text = KOLKaP.Class.Wspolne.FormatError(blad);
                        return;
                    }
                    // The sort string joins the ViewState values, giving "NAZWA ASC" on the first
                    // load.
                    dvMiejscaPrzechow.Sort = SortingCol + " " + SortingDir;

                    dgMiejscaPrzechow.DataBind();
                }
                catch (System.Exception ex)
                {
                    // Any exception, including one from a sort column the table lacks, is shown
                    // with its stack trace in lblError instead of propagating.
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
                }
            }
        }

        private void ZaznaczKolumne()
        {
            // Colours silver the column whose SortExpression equals SortingCol and clears the
            // colour on all others; columns without a matching expression are never marked.
            for (int i = 0; i < dgMiejscaPrzechow.Columns.Count; i++)
            {
                if (dgMiejscaPrzechow.Columns[i].SortExpression == SortingCol)
                    dgMiejscaPrzechow.Columns[i].ItemStyle.BackColor = Color.Silver;
                else
                    dgMiejscaPrzechow.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ",true);
        }

        private void dgMiejscaPrzechow_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cell 1 holds the storage place key. An empty cell is rendered as "&nbsp;", and such
            // a row is skipped, since it could not be parsed as a Guid.
            if (e.CommandName == "Select" && e.Item.Cells[1].Text != "&nbsp;")
            {
                //Odszukanie pozycji
                Zatrudnienie.ZatrudnienieRow zatr = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // The Guid constructor throws FormatException if the cell text is not a Guid. The
                // name is copied only when cell 2 is non-empty, so an empty cell keeps the name
                // already in the row.
                zatr.ID_MIEJSCA_PRZECHOW = new Guid(e.Item.Cells[1].Text);
                if (e.Item.Cells[2].Text != "&nbsp;")
                    zatr.NAZWA_MIEJSCA_PRZECHOW = e.Item.Cells[2].Text;
                
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ",true);
            }
        }


        private void dgMiejscaPrzechow_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Example: when sorted by NAZWA ASC, clicking NAZWA gives DESC and clicking it again
            // gives ASC; clicking any other column switches to that column with ASC.
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else if (SortingDir == "ASC")
                SortingDir = "DESC";
            else
                SortingDir = "ASC";
            // The selection is cleared because row positions change under the new order.
            dgMiejscaPrzechow.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        /// <summary>
        /// Defaults to NAZWA until a sort is chosen; the value is kept in ViewState, so it lasts
        /// only across postbacks of this page.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                    return ViewState["SortingCol"].ToString();
                return "NAZWA";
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
                if (ViewState["SortingDir"] != null)
                    return ViewState["SortingDir"].ToString();
                return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }

        #region Web Form Designer generated code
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
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.dvMiejscaPrzechow = new System.Data.DataView();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdMiejscaPrzechow = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvMiejscaPrzechow)).BeginInit();
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvMiejscaPrzechow
            // 
            this.dvMiejscaPrzechow.Table = this.dsZatrudnienie.S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST;
            // 
            // dgMiejscaPrzechow
            // 
            this.dgMiejscaPrzechow.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgMiejscaPrzechow_ItemCommand);
            this.dgMiejscaPrzechow.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgMiejscaPrzechow_SortCommand);
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=\"app.user\";data source=" +
                "\"10.1.0.103\";persist security info=True;initial catalog=kolkap_test;password=";
            // 
            // cmdMiejscaPrzechow
            // 
            this.cmdMiejscaPrzechow.CommandText = "dbo.[S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST]";
            this.cmdMiejscaPrzechow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdMiejscaPrzechow.Connection = this.conn;
            this.cmdMiejscaPrzechow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdMiejscaPrzechow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvMiejscaPrzechow)).EndInit();

        }
        #endregion

    }
}
