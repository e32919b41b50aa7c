/*
 * Shows one employee's schedule entries, absences and hours for a set of date intervals, each in
 * its own sortable grid with buttons leading to a detail page. The connection string, the employee
 * and the list of intervals all come from session objects set before this page is reached. On the
 * first request Page_Load fills all three grids; each refresh method calls a stored procedure once
 * per interval into a table of a typed dataset, sorts the matching view and shows a header with
 * the row count. Sort clicks toggle the direction kept in ViewState and refill only that grid,
 * while row buttons put the clicked row's cells into session and redirect to a detail page with an
 * action in the query string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Globalization;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Harmonogram;


namespace GardaRia.KOLKaP
{
	public class HarmSzczegoly : System.Web.UI.Page
	{
		/// <summary>
		/// Created empty in InitializeComponent; Page_Load gives it the session connection string
		/// before any refresh method uses it.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Built anew in InitializeComponent on every request, so its tables hold only what the
		/// refresh calls of the current request loaded.
		/// </summary>
		protected DsHarmonogram dsHarmonogram;

        /// <summary>
        /// Each view is tied to one dataset table in InitializeComponent; the refresh methods set
        /// its Sort from the ViewState sort properties before binding the grid.
        /// </summary>
        protected System.Data.DataView dvHarmonogram;
        protected System.Data.DataView dvAbsencje;
        protected System.Data.DataView dvGodziny;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblNaglowekHarmonogram;
        protected System.Web.UI.WebControls.DataGrid dgHarmonogram;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblNaglowekAbsencje;
        protected System.Web.UI.WebControls.DataGrid dgAbsencje;
        protected System.Web.UI.WebControls.Button btnPowrot2;
        protected System.Web.UI.WebControls.Label lblNaglowekGodziny;
        protected System.Web.UI.WebControls.DataGrid dgGodziny;
        protected System.Web.UI.WebControls.Button btnPowrot3;


		/// <summary>
		/// Loads data only on the first request; on postbacks the grids are refilled only by their
		/// sort handlers.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// sprawdzanie czy w sesji pojawil sie string polaczenie
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				// Without a connection string nothing is queried; the noSession text is written
				// straight into the response and the method stops.
				Response.Write(Class.Wspolne.noSession);
				return;
			}

			// Each of the three calls checks the session itself and reports its own error in
			// lblError, so one failing does not stop the others from running.
			if (!this.IsPostBack)
			{
				OdswiezHarmonogram();
                OdswiezAbsencje();
                OdswiezGodziny();
			}

            
		}

        #region Obsluga harmonogram

        /// <summary>
        /// Fetches the employee's schedule rows for every interval in session into
        /// HARM_PRACOWNIK_HARMONOGRAM_LIST, then sorts and binds dgHarmonogram.
        /// </summary>
        private void OdswiezHarmonogram()
        {
            // Both session objects are needed before any query; a missing one leaves the grid
            // unbound and only sets the error label.
            if(Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }
            if(Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak przedziału");
                return;
            }

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo." + "[HARM_PRACOWNIK_HARMONOGRAM_LIST]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = this.conn;

                // The return-value parameter is declared but its value is not read afterwards in
                // this method.
                cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                cmd.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));

                // The employee id stays fixed for every call; only the two date parameters change
                // per interval.
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
                
                string error = "";
                // One stored-procedure call per interval, all into the same typed table; with two
                // intervals the procedure runs twice, and with an empty interval list it never
                // runs, the table stays empty and the header stays hidden.
                for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++) 
                {
                    cmd.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                    cmd.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                    Data.GetTable(cmd, this.dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST, ref error, true);

                    // Data.GetTable reports trouble through the error string; the first failing
                    // interval ends the method, so later intervals are not fetched and the grid is
                    // not bound.
                    if (error != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania harmonogramu pracownika: " + error);
                        return;
                    }
                }

                // With no rows the grid is not bound and the header label is not touched, keeping
                // whatever state the markup gave them.
                if (this.dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST.Rows.Count > 0)
                {
                    // Builds a DataView sort expression such as "GODZINA_ROZPOCZECIA ASC" from the
                    // ViewState properties, so the chosen order survives postbacks.
                    this.dvHarmonogram.Sort = SortingColHarmonogram + " " + this.SortingDirHarmonogram;
                    this.dgHarmonogram.DataBind();
                    this.lblNaglowekHarmonogram.Visible = true;
                    this.lblNaglowekHarmonogram.Text = "Harmonogram (" + this.dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST.Rows.Count.ToString() + ")";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast of the session objects, ends up here as
                // text in lblError rather than propagating to the page.
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania harmonogramu: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as OdswiezHarmonogram for absences: one call per interval into
        /// HARM_PRACOWNIK_ABSENCJE_LIST, then sort, bind and a counted header.
        /// </summary>
        private void OdswiezAbsencje()
        {
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak przedziału");
                return;
            }

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo." + "[HARM_PRACOWNIK_ABSENCJE_LIST]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = this.conn;

                cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                cmd.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));

                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;


                string error = "";
                for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                {
                    cmd.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                    cmd.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                    // Uses the same cmd object as the loop's earlier calls; only @P_DATA_OD and
                    // @P_DATA_DO are reassigned between calls.
                    Data.GetTable(cmd, this.dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST, ref error, true);

                    if (error != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania absencji pracownika: " + error);
                        return;
                    }
                }

                if (this.dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows.Count > 0)
                {
                    // The second return button is made visible only when there are absence rows to
                    // show.
                    btnPowrot2.Visible = true;
                    this.dvAbsencje.Sort = SortingColAbsencje + " " + this.SortingDirAbsencje;
                    this.dgAbsencje.DataBind();
                    this.lblNaglowekAbsencje.Visible = true;
                    this.lblNaglowekAbsencje.Text = "Absencje (" + this.dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows.Count.ToString() + ")";
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania absencji: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern again for hours: one call per interval into HARM_PRACOWNIK_GODZINY_LIST,
        /// then sort, bind and a counted header.
        /// </summary>
        private void OdswiezGodziny()
        {
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak przedziału");
                return;
            }

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo." + "[HARM_PRACOWNIK_GODZINY_LIST]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = this.conn;

                cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                cmd.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));

                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;


                string error = "";
                for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                {
                    cmd.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                    cmd.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                    Data.GetTable(cmd, this.dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST, ref error, true);

                    if (error != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania godzin pracownika: " + error);
                        return;
                    }
                }

                if (this.dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows.Count > 0)
                {
                    // The third return button appears only when at least one hours row was loaded.
                    btnPowrot3.Visible = true;
                    this.dvGodziny.Sort = SortingColGodziny + " " + this.SortingDirGodziny;
                    this.dgGodziny.DataBind();
                    this.lblNaglowekGodziny.Visible = true;
                    this.lblNaglowekGodziny.Text = "Godziny (" + this.dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows.Count.ToString() + ")";
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania godzin: " + ex.ToString());
            }
        }

        /// <summary>
        /// Leaves this page for the schedule page without changing any session values.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("HarmHarmonogram.aspx");
        }

        #region Obsluga przycisku na datagridzie harmonogram
        /// <summary>
        /// Handles the row buttons of the schedule grid; the command name picks the action passed
        /// to the detail page.
        /// </summary>
        private void dgHarmonogram_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Header, footer and pager items are skipped, so only data rows produce a session row
            // or a redirect.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                // The row is built from the rendered cells and stored before redirecting, because
                // Response.Redirect ends the current response and the detail page reads the row
                // from session.
                Session["H_HARM_ROW"] = new Class.Harmonogram.HarmonogramRow(e.Item.Cells);

                // A data-row command with any name other than UPDATE, DELETE or VIEW still stores
                // the row in session but leaves the user on this page.
                if (e.CommandName == "UPDATE")
                {
                    this.Response.Redirect("HarmHarmonogramSzczegoly.aspx" + "?AKCJA=EDYTUJ");
                }
                else if (e.CommandName == "DELETE")
                {
                    this.Response.Redirect("HarmHarmonogramSzczegoly.aspx" + "?AKCJA=USUN");
                }
                else if (e.CommandName == "VIEW")
                {
                    this.Response.Redirect("HarmHarmonogramSzczegoly.aspx" + "?AKCJA=PRZEGLADAJ");
                }

            }
        }
        #endregion

        #region Sortowanie harmonogramu

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the current column again flips the
        /// direction, e.g. DATA_OD gives ASC, then DESC, then ASC again.
        /// </summary>
        private void dgHarmonogram_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingColHarmonogram)
            {
                this.SortingColHarmonogram = e.SortExpression;
                this.SortingDirHarmonogram = "ASC";
            }
            else
            {
                if (this.SortingDirHarmonogram == "ASC") this.SortingDirHarmonogram = "DESC";
                else this.SortingDirHarmonogram = "ASC";
            }

            // Clears any selection so no selected row stays highlighted in the re-sorted order.
            this.dgHarmonogram.SelectedIndex = -1;

            // Marks the sort column first, then reloads the data with the new Sort expression.
            ZaznaczKolumneHarmonogram();
            OdswiezHarmonogram();
        }
    
        /// <summary>
        /// Shades the cells of the column whose SortExpression equals the current sort column in
        /// silver and resets every other column to the default color.
        /// </summary>
        private void ZaznaczKolumneHarmonogram()
        {
            for (int i = 0; i < this.dgHarmonogram.Columns.Count; i++)
            {
                if (this.dgHarmonogram.Columns[i].SortExpression == this.SortingColHarmonogram)
                    this.dgHarmonogram.Columns[i].ItemStyle.BackColor = Color.Silver;
                else
                    this.dgHarmonogram.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }
         #endregion

        #endregion

        #region Obsluga absencje
        #region Obsluga przycisku na datagridzie absencje
        /// <summary>
        /// Handles the absence grid's row buttons the same way as the schedule grid, storing an
        /// AbsencjeRow and redirecting to the absence detail page.
        /// </summary>
        private void dgAbsencje_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                // Stored under its own session key, separate from the schedule and hours rows.
                Session["H_ABS_ROW"] = new Class.Harmonogram.AbsencjeRow(e.Item.Cells);

                if (e.CommandName == "UPDATE")
                {
                    this.Response.Redirect("HarmAbsencjeSzczegoly.aspx" + "?AKCJA=EDYTUJ");
                }
                else if (e.CommandName == "DELETE")
                {
                    this.Response.Redirect("HarmAbsencjeSzczegoly.aspx" + "?AKCJA=USUN");
                }
                else if (e.CommandName == "VIEW")
                {
                    this.Response.Redirect("HarmAbsencjeSzczegoly.aspx" + "?AKCJA=PRZEGLADAJ");
                }
            }
        }
        #endregion

        #region Sortowanie absencje

        /// <summary>
        /// Same toggle as the schedule grid, applied to the absence sort properties, then refills
        /// only the absence grid.
        /// </summary>
        private void dgAbsencje_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingColAbsencje)
            {
                this.SortingColAbsencje = e.SortExpression;
                this.SortingDirAbsencje = "ASC";
            }
            else
            {
                if (this.SortingDirAbsencje == "ASC") this.SortingDirAbsencje = "DESC";
                else this.SortingDirAbsencje = "ASC";
            }

            this.dgAbsencje.SelectedIndex = -1;

            ZaznaczKolumneAbsencje();
            OdswiezAbsencje();
        }

        /// <summary>
        /// Highlights the absence grid column matching the current absence sort column and clears
        /// the rest.
        /// </summary>
        private void ZaznaczKolumneAbsencje()
        {
            for (int i = 0; i < this.dgAbsencje.Columns.Count; i++)
            {
                if (this.dgAbsencje.Columns[i].SortExpression == this.SortingColAbsencje)
                    this.dgAbsencje.Columns[i].ItemStyle.BackColor = Color.Silver;
                else
                    this.dgAbsencje.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }
        #endregion
        #endregion

        #region Obsluga godziny
        #region Obsluga przycisku na datagridzie godziny
        /// <summary>
        /// Handles the hours grid's row buttons, storing a GodzinyRow in session and redirecting to
        /// the hours detail page with the chosen action.
        /// </summary>
        private void dgGodziny_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                Session["H_GODZ_ROW"] = new Class.Harmonogram.GodzinyRow(e.Item.Cells);

                if (e.CommandName == "UPDATE")
                {
                    this.Response.Redirect("HarmGodzinySzczegoly.aspx" + "?AKCJA=EDYTUJ");
                }
                else if (e.CommandName == "DELETE")
                {
                    this.Response.Redirect("HarmGodzinySzczegoly.aspx" + "?AKCJA=USUN");
                }
                else if (e.CommandName == "VIEW")
                {
                    this.Response.Redirect("HarmGodzinySzczegoly.aspx" + "?AKCJA=PRZEGLADAJ");
                }

            }
        }
        #endregion

        #region Sortowanie godziny

        /// <summary>
        /// Same toggle as the other grids, applied to the hours sort properties, then refills only
        /// the hours grid.
        /// </summary>
        private void dgGodziny_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingColGodziny)
            {
                this.SortingColGodziny = e.SortExpression;
                this.SortingDirGodziny = "ASC";
            }
            else
            {
                if (this.SortingDirGodziny == "ASC") this.SortingDirGodziny = "DESC";
                else this.SortingDirGodziny = "ASC";
            }

            this.dgGodziny.SelectedIndex = -1;

            ZaznaczKolumneGodziny();
            OdswiezGodziny();
        }

        /// <summary>
        /// Highlights the hours grid column matching the current hours sort column and clears the
        /// rest.
        /// </summary>
        private void ZaznaczKolumneGodziny()
        {
            for (int i = 0; i < this.dgGodziny.Columns.Count; i++)
            {
                if (this.dgGodziny.Columns[i].SortExpression == this.SortingColGodziny)
                    this.dgGodziny.Columns[i].ItemStyle.BackColor = Color.Silver;
                else
                    this.dgGodziny.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }
        #endregion
        #endregion

        #region wlasciwosci stron
        /// <summary>
        /// Kept in ViewState so the sort column persists across postbacks; before any sort click it
        /// returns GODZINA_ROZPOCZECIA.
        /// </summary>
        private String SortingColHarmonogram
        {
            get
            {
                // The key SortingCol is the same one read and written by SortingColAbsencje and
                // SortingColGodziny.
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "GODZINA_ROZPOCZECIA";
            }

            set
            {
                this.ViewState["SortingCol"] = value;
            } 
        }

        /// <summary>
        /// Direction for the schedule grid, ASC until a sort click stores something else; the key
        /// SortingDir is also used by the other two direction properties.
        /// </summary>
        public string SortingDirHarmonogram 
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
        /// Same ViewState key as the schedule sort column, with DATA_OD returned when nothing is
        /// stored yet.
        /// </summary>
        private String SortingColAbsencje
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "DATA_OD";
            }

            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// Direction for the absence grid, defaulting to ASC when ViewState holds no value.
        /// </summary>
        public string SortingDirAbsencje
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
        /// Same ViewState key again, with DATA_OD as the fallback when nothing is stored.
        /// </summary>
        private String SortingColGodziny
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "DATA_OD";
            }

            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// Direction for the hours grid, defaulting to ASC when ViewState holds no value.
        /// </summary>
        public string SortingDirGodziny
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

        #endregion

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the dataset, the views and the grid event
        /// handlers exist before Load and the postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
		{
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
			this.dsHarmonogram = new DsHarmonogram();
			this.dvHarmonogram = new DataView();
            this.dvAbsencje = new DataView();
            this.dvGodziny = new DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvHarmonogram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAbsencje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvGodziny)).BeginInit();
			// 
			// dsHarmonogram
			// 
			this.dsHarmonogram.DataSetName = "DsHarmonogram";
			this.dsHarmonogram.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvHarmonogram
			// 
			this.dvHarmonogram.Table = this.dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST;
            this.dvAbsencje.Table = this.dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST;
            this.dvGodziny.Table = this.dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST;

            this.dgHarmonogram.ItemCommand += new DataGridCommandEventHandler(dgHarmonogram_ItemCommand);
            this.dgHarmonogram.SortCommand += new DataGridSortCommandEventHandler(dgHarmonogram_SortCommand);

            this.dgAbsencje.ItemCommand += new DataGridCommandEventHandler(dgAbsencje_ItemCommand);
            this.dgAbsencje.SortCommand += new DataGridSortCommandEventHandler(dgAbsencje_SortCommand);

            this.dgGodziny.ItemCommand += new DataGridCommandEventHandler(dgGodziny_ItemCommand);
            this.dgGodziny.SortCommand += new DataGridSortCommandEventHandler(dgGodziny_SortCommand);
			((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvHarmonogram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAbsencje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvGodziny)).EndInit();
		}
    }
}
