/*
 * Lets the user choose a tax office for the employment record kept in session under
 * ZATRUDNIENIE_ROW. The list is filtered by the name and city text boxes and shown in a sortable
 * grid. Odswiez runs the list procedure into the dataset table that dvUrzedySkarbowe views,
 * applies the sort held in SortingCol and SortingDir, and rebinds the grid. The sort state lives
 * in ViewState, so it survives postbacks, and ZaznaczKolumne shades the sorted column. Selecting a
 * row writes the office id and name into the session row and redirects to
 * AdmZatrudnienieSzczegoly.aspx.
 */
namespace GardaRia.KOLKaP
{
    using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    /// <summary>
    ///    Podsumowanie dla AdmZatrudnienieUrzedySkarbowe.
    /// </summary>
    public class AdmZatrudnienieUrzedySkarbowe : System.Web.UI.Page
    {

        protected System.Data.SqlClient.SqlConnection conn;
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected System.Data.DataView dvUrzedySkarbowe;
        protected System.Data.SqlClient.SqlCommand cmdSUrzedowSkarbowych;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.TextBox tbNazwa;
        protected System.Web.UI.WebControls.TextBox tbMiasto;
        protected System.Web.UI.WebControls.Button btnOdswiez;
        protected System.Web.UI.WebControls.DataGrid dgUrzedySkarbowe;
        protected System.Web.UI.WebControls.Label lblError;


		
        /// <summary>
        ///    Metoda Page_Load
		/// </summary>
		/// <param name="sender" type="System.Object">
		///    <para>
		/// System.Object.
		/// </para>
		/// </param>
		/// <param name="e" type="System.EventArgs">
		///    <para>
		/// System.EventArgs.
		/// </para>
		/// </param>
        protected void Page_Load(object sender, System.EventArgs e) {
            if (Session["CONNECTION_STRING"] != null) {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                // Without a session connection the page writes only the no-session message and
                // stops.
                return;
            }

            // The initial load and column highlight run only on the first request; on postbacks,
            // data is reloaded only by the refresh button or a sort click.
            if (!IsPostBack) {
                Odswiez();
                ZaznaczKolumne();
            }
        }

        private void Odswiez() {
            // If the employment row is missing, nothing is queried and the grid stays unbound.
            if (Session["ZATRUDNIENIE_ROW"] != null) {
                try {
                    // An empty text box is sent as NULL rather than as an empty string, for both
                    // the name and the city filter.
                    if (tbNazwa.Text != "") {
                        this.cmdSUrzedowSkarbowych.Parameters["@P_NAZWA"].Value = tbNazwa.Text;
                    }
                    else {
                        this.cmdSUrzedowSkarbowych.Parameters["@P_NAZWA"].Value = DBNull.Value;
                    }
                    
                    if (tbMiasto.Text != "") {
                        this.cmdSUrzedowSkarbowych.Parameters["@P_MIASTO"].Value = tbMiasto.Text;
                    }
                    else {
                        this.cmdSUrzedowSkarbowych.Parameters["@P_MIASTO"].Value = DBNull.Value;
                    }

                    // The flag parameter is always "T", whatever the user enters.
                    this.cmdSUrzedowSkarbowych.Parameters["@P_AKTYWNE"].Value = "T";

                    string errorString = "";
                    // GetTable returns false on failure; its error text goes to lblError and the
                    // grid is not rebound.
                    if (!DataMod.Data.GetTable(this.cmdSUrzedowSkarbowych, this.dsZatrudnienie.S_URZEDOW_SKARBOWYCH_LIST, ref errorString)) {
                        this.lblError.Text = KOLKaP.Class.Wspolne.FormatError(errorString);
                        return;
                    }
                    // Builds a sort string such as "NAZWA ASC", which is the value when neither
                    // ViewState key is set yet.
                    this.dvUrzedySkarbowe.Sort = SortingCol + " " + SortingDir;
                    this.dgUrzedySkarbowe.DataBind();
                }
                catch (System.Exception ex) {
                    // Any exception is shown in lblError with its message and stack trace instead
                    // of reaching the user as an unhandled error.
                    this.lblError.Text = KOLKaP.Class.Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
                }
            }
            UstawPrzyciski();
        }

        /// <summary>
        /// Every column is visited, so the previously sorted column is reset to no colour while the
        /// one whose SortExpression equals SortingCol turns silver.
        /// </summary>
        private void ZaznaczKolumne() {
            for (int i = 0; i < this.dgUrzedySkarbowe.Columns.Count; i++) {
                if (this.dgUrzedySkarbowe.Columns[i].SortExpression == this.SortingCol) {
                    this.dgUrzedySkarbowe.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                }
                else {
                    this.dgUrzedySkarbowe.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
        }


		#region Kod wygenerowany przez Projektanta sieci Web Form
		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: Ta wywoła˝a jest wymagana przez projektanta formularzy Web Form ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///      Metoda wymagana do obsługi projektanta — nie należy modyfikować
		///      jej zawarto˝ci przy użyciu edytora kodu.
		/// </summary>
		private void InitializeComponent()
		{
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.dvUrzedySkarbowe = new System.Data.DataView();
            this.cmdSUrzedowSkarbowych = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvUrzedySkarbowe)).BeginInit();
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvUrzedySkarbowe
            // 
            this.dvUrzedySkarbowe.Table = this.dsZatrudnienie.S_URZEDOW_SKARBOWYCH_LIST;
            // 
            // cmdSUrzedowSkarbowych
            // 
            this.cmdSUrzedowSkarbowych.CommandText = "dbo.[S_URZEDOW_SKARBOWYCH_LIST]";
            this.cmdSUrzedowSkarbowych.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSUrzedowSkarbowych.Connection = this.conn;
            this.cmdSUrzedowSkarbowych.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSUrzedowSkarbowych.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 255));
            this.cmdSUrzedowSkarbowych.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIASTO", System.Data.SqlDbType.VarChar, 100));
            this.cmdSUrzedowSkarbowych.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
            // 
            // dgUrzedySkarbowe
            // 
            this.dgUrzedySkarbowe.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgUrzedySkarbowe_ItemCommand);
            this.dgUrzedySkarbowe.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgUrzedySkarbowe_SortCommand);
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvUrzedySkarbowe)).EndInit();

        }
		#endregion

        /// <summary>
        /// The sort column is stored in ViewState so it persists across postbacks; it defaults to
        /// NAZWA until the first sort click.
        /// </summary>
        private string SortingCol {
            get {
                if (this.ViewState["SortingCol"] != null) {
                    return (string)this.ViewState["SortingCol"];
                }
                else {
                    return "NAZWA";
                }
            }
            set {
                this.ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// The sort direction, either "ASC" or "DESC", is kept in ViewState beside SortingCol and
        /// defaults to "ASC".
        /// </summary>
        public string SortingDir {
            get {
                if (this.ViewState["SortingDir"] != null) {
                    return (string)this.ViewState["SortingDir"];
                }
                else {
                    return "ASC";
                }
            }
            set {
                this.ViewState["SortingDir"] = value;
            }
        }

        private void dgUrzedySkarbowe_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Cell 1 holds the office id; a blank cell renders as "&nbsp;", and such rows are
            // ignored because new Guid would throw on it.
            if (e.CommandName == "Select" && e.Item.Cells[1].Text != "&nbsp;")
            {
                // The cast assumes ZATRUDNIENIE_ROW is present in session, and new Guid throws if
                // cell 1 does not hold a GUID string.
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                zatrudnienieRow.ID_URZEDU_SKARBOWEGO = new Guid(e.Item.Cells[1].Text);
                // A blank name cell leaves the row's previous office name unchanged while the id
                // is still replaced.
                if (e.Item.Cells[3].Text != "&nbsp;")
                {
                    zatrudnienieRow.NAZWA_URZEDU_SKARBOWEGO = e.Item.Cells[3].Text;
                }
                // Passing true ends the response, so no further page processing runs after the
                // redirect.
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
            }
        }

        /// <summary>
        /// Clicking a new column sorts it ascending, while clicking the current column flips its
        /// direction. For example, with NAZWA ASC, a click on NAZWA gives NAZWA DESC, and a click
        /// on another column gives that column ASC.
        /// </summary>
        private void dgUrzedySkarbowe_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != this.SortingCol)
            {
                this.SortingCol = e.SortExpression;
                this.SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    this.SortingDir = "DESC";
                }
                else
                {
                    this.SortingDir = "ASC";
                }
            }
            // The selection is cleared because row positions change after re-sorting.
            this.dgUrzedySkarbowe.SelectedIndex = -1;
            ZaznaczKolumne();
            // The data is re-queried with the current filter boxes, so the new sort applies to
            // fresh rows.
            Odswiez();
        }
        
        private void UstawPrzyciski() {
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // Returns to the details page without touching the session row.
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
        }

        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            // Re-runs the query with the current filters while keeping the current sort.
            Odswiez();
        }

    }
}
