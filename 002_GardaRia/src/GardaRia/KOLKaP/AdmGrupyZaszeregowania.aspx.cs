/*
 * Lists the rows of the dbo.[GRUPY_ZASZEREGOWANIA_LIST] stored procedure for the firm in
 * Session["ID_FIRMY"] in a sortable DataGrid, and writes the chosen row's id and name into the
 * record held in Session["ZATR_STANOWISKA_ROW"]. Page_Load first copies the connection string from
 * the session. On the first request, Odswiez fills the typed table behind dvGrupy, sorts the view
 * and binds the grid, then ZaznaczKolumne shades the sorted column. Sort column and direction live
 * in ViewState, so header clicks toggle them across postbacks before reloading. Picking a row or
 * pressing back redirects to AdmStanowiskaSzczegoly.aspx with AKCJA=ODSWIEZ.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public class AdmGrupyZaszeregowania : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdGrupyZaszeregowania;
        protected DsGrupyZaszeregowania dsGrupyZaszeregowania;
        protected System.Data.DataView dvGrupy;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;        
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button btnOdswiez;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgGrupy;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string in the session nothing is loaded; the noSession text is
            // written and the handler returns before any query.
            if (Session["CONNECTION_STRING"] != null)
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }
            // Only the first request loads here; later reloads come from the sort handler or
            // btnOdswiez.
            if (!IsPostBack)
            {
                Odswiez();
                ZaznaczKolumne();
            }
        }

        private void Odswiez()
        {            
            // Nothing is queried unless the position record is in the session, since selecting a
            // row writes into it.
            if (Session["ZATR_STANOWISKA_ROW"] != null)
            {
                try                
                {

                    string s = "";

                    this.cmdGrupyZaszeregowania.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    this.cmdGrupyZaszeregowania.Parameters["@P_SZCZEGOLY"].Value = "T";

                    // GetTable fills GRUPY_ZASZEREGOWANIA_LIST and returns false with the message
                    // left in s.
                    if (!DataMod.Data.GetTable(cmdGrupyZaszeregowania, dsGrupyZaszeregowania.GRUPY_ZASZEREGOWANIA_LIST, ref s))
                    {
                        lblError.Text = KOLKaP.Class.Wspolne.FormatError(s);
                        return;
                        
                    }
                    else
                    {
                        // The sort string is column then direction, e.g. "NAZWA ASC" when
                        // ViewState is empty; dvGrupy wraps the filled table (set in
                        // InitializeComponent).
                        dvGrupy.Sort = SortingCol + " " + SortingDir;

                        dgGrupy.DataBind();

                    }
                }
                catch (Exception ex)
                {
                    // Any exception is shown in lblError together with its stack trace, instead of
                    // failing the page.
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
                }

            }
        }
        /// <summary>
        /// Shades silver the single column whose SortExpression equals SortingCol and clears the
        /// colour of every other column.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgGrupy.Columns.Count; i++)
            {
                if (dgGrupy.Columns[i].SortExpression == this.SortingCol)
                    dgGrupy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                else
                    dgGrupy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
            }
        }

        private void dgGrupy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // A blank cell renders as "&nbsp;", so that text means no id; cell 1 must hold a Guid
            // string or the constructor throws.
            if (e.CommandName == "Select" && e.Item.Cells[1].Text != "&nbsp;")
            {

                       // The cast expects the session record to still be there; the Guid and, when
                       // the name cell isn't blank, the name are written into it before the
                       // redirect.
                       KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow rekord =
                          (KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];
                       rekord.ID_GRUPY_ZASZEREGOWANIA = new Guid(e.Item.Cells[1].Text);
                       if (e.Item.Cells[2].Text != "&nbsp;")
                           rekord.GRUPA_ZASZEREGOWANIA = e.Item.Cells[2].Text;

                       // Passing true ends the response here, so the caller reloads with
                       // AKCJA=ODSWIEZ and reads the updated record.
                       Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=ODSWIEZ",true);

            }
        }

        private void dgGrupy_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // A new column is sorted ascending; clicking the current column flips its direction,
            // e.g. NAZWA ASC becomes NAZWA DESC.
            if (e.SortExpression != this.SortingCol)
            {
                this.SortingCol = e.SortExpression;
                this.SortingDir = "ASC";
            }
            else
                if (this.SortingDir == "ASC")
                    this.SortingDir = "DESC";
                else
                    this.SortingDir = "ASC";

            dgGrupy.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();

        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=ODSWIEZ",true);

        }

        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            Odswiez();
        }


        /// <summary>
        /// Defaults to NAZWA until a sort stores a value in ViewState.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "NAZWA";
            }
            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }

        public string SortingDir
        {
            get
            {
                if (this.ViewState["SortingDir"] != null)
                    return this.ViewState["SortingDir"].ToString();
                else
                    return "ASC";
            }
            set
            {
                this.ViewState["SortingDir"] = value;
            }
        }
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the components and the grid's event
        /// handlers exist before Page_Load uses them.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dvGrupy = new System.Data.DataView();
            this.dsGrupyZaszeregowania = new DsGrupyZaszeregowania();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdGrupyZaszeregowania = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvGrupy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGrupyZaszeregowania)).BeginInit();
            this.dgGrupy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgGrupy_ItemCommand);
            this.dgGrupy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgGrupy_SortCommand);
            // 
            // dvGrupy
            // 
            this.dvGrupy.Table = this.dsGrupyZaszeregowania.GRUPY_ZASZEREGOWANIA_LIST;
            // 
            // dsGrupyZaszeregowania
            // 
            this.dsGrupyZaszeregowania.DataSetName = "DsGrupyZaszeregowania";
            this.dsGrupyZaszeregowania.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=\"app.user\";data source=d" +
    "bserver.example;persist security info=True;initial catalog=kolkap_2;password=";
            // 
            // cmdGrupyZaszeregowania
            // 
            this.cmdGrupyZaszeregowania.CommandText = "dbo.[GRUPY_ZASZEREGOWANIA_LIST]";
            this.cmdGrupyZaszeregowania.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdGrupyZaszeregowania.Connection = this.conn;
            this.cmdGrupyZaszeregowania.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdGrupyZaszeregowania.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdGrupyZaszeregowania.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SZCZEGOLY", System.Data.SqlDbType.Char, 1));
            ((System.ComponentModel.ISupportInitialize)(this.dvGrupy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGrupyZaszeregowania)).EndInit();

        }
    }
}
