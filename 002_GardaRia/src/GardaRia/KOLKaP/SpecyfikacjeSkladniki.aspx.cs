/*
 * Code-behind for a web form that lists the components of the specification stored in session,
 * totals their amounts and sends the user to a details page to add, edit or delete one. Page_Load
 * takes the connection string from session and keeps the URL's specification ID in step with the
 * session. On a first load it calls Odswiez, which fills the grid from a stored procedure, checks
 * or picks the selected component (kept in session) and sets the buttons. Grid events and buttons
 * change that selection and call Odswiez again. Sort column and direction persist in ViewState.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
	public class SpecyfikacjeSkladniki : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnOdrzuc;
		protected System.Web.UI.WebControls.Button btnZatwierdz;
		/// <summary>
		/// Typed dataset whose SPECYFIKACJE_SKLADNIKI_LIST table Odswiez fills and WyswietlSumeKwot
		/// totals.
		/// </summary>
		protected DsSpecyfikacje dsSpecyfikacje;
		protected System.Data.DataView dvSpecyfikacje;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlDataAdapter daSpecyfikacjeSkladniki;
		/// <summary>
		/// Stored procedure that reloads the specification's components from its contract; run only
		/// by btnOdswiezSkladniki_Click.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdSpecyfikacjeSkladnikiZUmowy;
		protected System.Data.SqlClient.SqlCommand cmdSpecyfikacjeSkladniki;
		protected System.Web.UI.HtmlControls.HtmlForm frmLanriZoSpecyfikacjeSkladniki;
		protected System.Web.UI.WebControls.Label lbTitle;
		/// <summary>
		/// Holds the specification ID shown when the page was rendered; each button handler
		/// compares the posted value with the session before acting.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbIdSpecyfikacji;
		protected System.Web.UI.WebControls.LinkButton btnDodaj;
		protected System.Web.UI.WebControls.LinkButton btnPopraw;
		protected System.Web.UI.WebControls.LinkButton btnUsun;
		protected System.Web.UI.WebControls.LinkButton btnOdswiezSkladniki;
		protected System.Web.UI.WebControls.Label lblKwotaNettoNazwa;
		protected System.Web.UI.WebControls.Label lblKwota;
		protected System.Web.UI.WebControls.DataGrid dgSkladniki;
		protected System.Web.UI.WebControls.Label lbError;

        /// <summary>
        /// Runs on every request, before any postback event handler; those handlers call Odswiez,
        /// which sets the buttons again to match the new selection.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            UstawSzerokoscKomponentow();

            // Every query uses conn, so without a session connection string the page writes only
            // the no-session message and stops.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // When the query string names a specification other than the one in the session, the
            // page is requested again with the session's ID, the specification that it shows.
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null && Request["ID_SPECYFIKACJI"] != null)
            {
                if (((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString() != Request["ID_SPECYFIKACJI"])
                {
                    // Redirect with its default arguments ends the response, so nothing below runs
                    // for a mismatched ID.
                    Response.Redirect("SpecyfikacjeSkladniki.aspx?ID_SPECYFIKACJI=" + ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString());
                }
            }

            if (!IsPostBack)
            {
                // If the user cancels the confirm dialog, the click returns false and no postback
                // happens.
                btnOdswiezSkladniki.Attributes.Add("OnClick", "javascript: return confirm('Składniki z umowy (podstawa wynagrodzenia, premia) zostaną zmienione, chcesz kontynuować?');");

                // BLAD carries error text across the redirects that Odswiez performs; it is
                // HTML-encoded before being put into the label.
                if (Request["BLAD"] != null && Request["BLAD"] != "")
                {
                    lbError.Text = KOLKaP.Class.Wspolne.FormatError(HttpUtility.HtmlEncode(Request["BLAD"]));
                }

                //Czy jest konieczność zmiany PageSize w datagridzie
                KOLKaP.Class.Wspolne.PageSize(ref dgSkladniki);

                Odswiez();
            }

            // Runs even on postbacks, so the buttons reflect the session state on every response.
            UstawPrzyciski();
        }

        /// <summary>
        /// Reloads the grid for the session's specification and keeps the session's selected
        /// component consistent with the rows returned. If the selection is missing from the list,
        /// it is cleared. If rows exist and nothing is selected, the first row is selected and the
        /// page redirects to itself so that it renders with that selection. Afterwards it shows the
        /// total and sets the buttons.
        /// </summary>
        private void Odswiez()
        {
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
            {
                try
                {
                    // Records the shown ID, which the button handlers later compare against the
                    // session.
                    tbIdSpecyfikacji.Text = ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString();

                    cmdSpecyfikacjeSkladniki.Parameters["@P_ID_SPECYFIKACJI"].Value = ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;

                    daSpecyfikacjeSkladniki.SelectCommand = cmdSpecyfikacjeSkladniki;
                    daSpecyfikacjeSkladniki.Fill(dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST);
                    dgSkladniki.DataBind();

                    if (Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null)
                    {
                        bool wybraneJestWDG = false;

                        for(int i = 0; i < dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows.Count; i++)
                        {
                            // IDs are compared as upper-case strings, so a GUID in the row and one
                            // in session match whatever the letter case of their text.
                            if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[i]["ID_SKLADNIKA"].ToString().ToUpper() == 
                                ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA.ToString().ToUpper())
                            {
                                wybraneJestWDG = true;
                                break;
                            }
                        }

                        if(!wybraneJestWDG)
                        {
                            Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;
                        }
                    }

                    // Example: after btnOdswiezSkladniki_Click clears the selection and the
                    // procedure returns three rows, this branch selects row 0 and redirects. Once
                    // a selection exists, it is skipped, which stops the redirect from repeating.
                    if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows.Count > 0 && dgSkladniki.SelectedIndex == -1 && Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] == null)
                    {
                        Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = new KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiSkladnik
                        (
                            (Guid)dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["ID_SKLADNIKA"],
                            dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["ID_SKLADNIKA_SLOWNIK"]
                          );

                        dgSkladniki.SelectedIndex = 0;

                        // Any error text already in the label would be lost on redirect, so it
                        // travels in the BLAD query value and Page_Load shows it again.
                        if (lbError.Text != "")
                        {
                            Response.Redirect("SpecyfikacjeSkladniki.aspx?BLAD=" + KOLKaP.Class.Wspolne.ZwrocError(lbError.Text));
                        }
                        else
                        {
                            Response.Redirect("SpecyfikacjeSkladniki.aspx");
                        }
                    }

                    WyswietlSumeKwot();
                }
                catch (Exception exc)
                {
                    // The message and stack trace go to the label, so a failed load still renders
                    // the page.
                    lbError.Text = KOLKaP.Class.Wspolne.FormatError(exc.Message + " " + exc.StackTrace);
                }
            }
            else
            {
                lbError.Text = KOLKaP.Class.Wspolne.FormatError("Musisz wybrać specyfikacje");
            }

            UstawPrzyciski();
        }

        /// <summary>
        /// Sums KWOTA over every row the procedure returned, not only the rows on the current grid
        /// page, skipping DBNull. Example: amounts 100.50, null and 20 give 120.50. An empty list
        /// shows a formatted 0.
        /// </summary>
        private void WyswietlSumeKwot()
        {
            double kwota = 0;

            if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows.Count > 0)
            {
                for (int i = 0; i < dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows.Count; i++)
                {
                    if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[i]["KWOTA"] != DBNull.Value)
                    {
                        kwota += Convert.ToDouble(dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[i]["KWOTA"]);
                    }                    
                }
            }

            lblKwota.Text = KOLKaP.Class.Wspolne.FormatujKwote(kwota);
        }

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the grid event handlers are attached
        /// before the Init event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

		// NOTE: The following procedure is required by the ASP.NET Web Form Designer
		// Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.dsSpecyfikacje = new GardaRia.KOLKaP.DsSpecyfikacje();
            this.dvSpecyfikacje = new System.Data.DataView();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdSpecyfikacjeSkladniki = new System.Data.SqlClient.SqlCommand();
            this.daSpecyfikacjeSkladniki = new System.Data.SqlClient.SqlDataAdapter();
            this.cmdSpecyfikacjeSkladnikiZUmowy = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsSpecyfikacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSpecyfikacje)).BeginInit();
            this.dgSkladniki.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgSkladniki_ItemCommand);
            this.dgSkladniki.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgSkladniki_PageIndexChanged);
            this.dgSkladniki.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgSkladniki_SortCommand);
            this.dgSkladniki.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgSkladniki_ItemDataBound);
            // 
            // dsSpecyfikacje
            // 
            this.dsSpecyfikacje.DataSetName = "DsSpecyfikacje";
            this.dsSpecyfikacje.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvSpecyfikacje
            // 
            this.dvSpecyfikacje.Table = this.dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST;
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=sqlserver.example;persi" +
                "st security info=False;initial catalog=LanriZo_TEST";
            // 
            // cmdSpecyfikacjeSkladniki
            // 
            this.cmdSpecyfikacjeSkladniki.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_LIST]";
            this.cmdSpecyfikacjeSkladniki.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacjeSkladniki.Connection = this.conn;
            this.cmdSpecyfikacjeSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacjeSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSpecyfikacjeSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // daSpecyfikacjeSkladniki
            // 
            this.daSpecyfikacjeSkladniki.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "dbo_SPECYFIKACJE_SKLADNIKI_LIST", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID_SKLADNIKA", "ID_SKLADNIKA"),
                        new System.Data.Common.DataColumnMapping("ID_SPECYFIKACJI", "ID_SPECYFIKACJI"),
                        new System.Data.Common.DataColumnMapping("ID_UMOWY", "ID_UMOWY"),
                        new System.Data.Common.DataColumnMapping("ID_SKLADNIKA_SLOWNIK", "ID_SKLADNIKA_SLOWNIK"),
                        new System.Data.Common.DataColumnMapping("KWOTA", "KWOTA"),
                        new System.Data.Common.DataColumnMapping("OPIS", "OPIS"),
                        new System.Data.Common.DataColumnMapping("NAZWA_SKLADNIKA", "NAZWA_SKLADNIKA")})});
            // 
            // cmdSpecyfikacjeSkladnikiZUmowy
            // 
            this.cmdSpecyfikacjeSkladnikiZUmowy.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_Z_UMOWY]";
            this.cmdSpecyfikacjeSkladnikiZUmowy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacjeSkladnikiZUmowy.Connection = this.conn;
            this.cmdSpecyfikacjeSkladnikiZUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacjeSkladnikiZUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSpecyfikacjeSkladnikiZUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsSpecyfikacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSpecyfikacje)).EndInit();

        }
		#endregion

        #region Zdarzenia

        /// <summary>
        /// Makes each data row clickable and colours it. The selected component's row is gray with
        /// orange hover; other rows get light blue hover, then return to Gainsboro for plain items
        /// and WhiteSmoke for the rest.
        /// </summary>
        private void dgSkladniki_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.SelectedItem) ||
                (e.Item.ItemType == ListItemType.Item) ||
                (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // Builds the postback target from the row's UniqueID with ':' turned into '$' plus
                // the child name ctl00. A click anywhere on the row then posts back as that child
                // control.
                string onClick = e.Item.UniqueID;
                onClick = onClick.Replace(":", "$");
                onClick += "$ctl00";

                // Cells[0] holds ID_SKLADNIKA. It is compared with the exact text of
                // Guid.ToString(), without the upper-casing that Odswiez applies.
                if (Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null &&
                    e.Item.Cells[0].Text == ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA.ToString())
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = System.Drawing.Color.Gray;
                }
                else
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");

                    if (e.Item.ItemType == ListItemType.Item)
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    }
                    else
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                    }
                }

                // DataGrid renders an empty or null cell as "&nbsp;", so a row with nothing in
                // this column is labelled as an extra component.
                if (e.Item.Cells[3].Text == "&nbsp;")
                {
                    e.Item.Cells[3].Text = "Dodatkowy";
                }
                
                e.Item.Attributes.Add("onclick", "__doPostBack('" + onClick + "','')");
            }
        }

        /// <summary>
        /// A row click records that row's component in session (the ID from Cells[0], the second
        /// value from Cells[1]) and reloads. Because a selection now exists, Odswiez does not
        /// redirect. Cells[0] must hold GUID text, or new Guid throws.
        /// </summary>
        private void dgSkladniki_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || 
                e.Item.ItemType == ListItemType.SelectedItem)
            {
                Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = new KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiSkladnik
                (
                  new System.Guid(e.Item.Cells[0].Text),
                  e.Item.Cells[1].Text
                );

                Odswiez();
            }
        }

        // Sortowanie w DataGrid
        private void dgSkladniki_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }

            // Clearing the grid's selected index before reloading keeps it from pointing at a
            // different row in the new order.
            dgSkladniki.SelectedIndex = -1;

            Odswiez();
        }

        private void dgSkladniki_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The page index changes the visible rows, so the selected index is cleared before
            // Odswiez rebinds.
            dgSkladniki.CurrentPageIndex = e.NewPageIndex;

            dgSkladniki.SelectedIndex = -1;

            Odswiez();
        }

        /// <summary>
        /// Hides and disables all four buttons first, then shows only those the session state
        /// allows. Adding needs a specification ID other than the all-zero GUID, and either no
        /// closing date or an acceptance flag set with no acceptance date. Refreshing from the
        /// contract also needs a contract ID other than the all-zero GUID. Editing and deleting
        /// need a selected component with a real ID whose dictionary ID is the all-zero GUID.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDodaj.Enabled = false; 
            btnDodaj.Style["display"] = "none";
            btnPopraw.Enabled = false; 
            btnPopraw.Style["display"] = "none";
            btnUsun.Enabled = false; 
            btnUsun.Style["display"] = "none";
            btnOdswiezSkladniki.Enabled = false;
            btnOdswiezSkladniki.Style["display"] = "none";

            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
            {
                KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry specyfikacjeSkladnikiParametry = (KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

                // DateTime.MinValue stands for "no date set" in both tests.
                if ((specyfikacjeSkladnikiParametry.ID_SPECYFIKACJI.ToString() != "00000000-0000-0000-0000-000000000000" && specyfikacjeSkladnikiParametry.DATA_ZAMKNIECIA == DateTime.MinValue) ||
                    (specyfikacjeSkladnikiParametry.ID_SPECYFIKACJI.ToString() != "00000000-0000-0000-0000-000000000000" && Convert.ToBoolean(specyfikacjeSkladnikiParametry.AKCEPTACJA) && specyfikacjeSkladnikiParametry.DATA_AKCEPTACJI == DateTime.MinValue))
                {
                    btnDodaj.Enabled = true; 
                    btnDodaj.Style["display"] = "block";

                    if(specyfikacjeSkladnikiParametry.ID_UMOWY.ToString() != "00000000-0000-0000-0000-000000000000")
                    {
                        btnOdswiezSkladniki.Enabled = true;
                        btnOdswiezSkladniki.Style["display"] = "block";
                    }

                    if (Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null && ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA.ToString() != "00000000-0000-0000-0000-000000000000" &&
                        ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA_SLOWNIK.ToString() == "00000000-0000-0000-0000-000000000000")
                    {
                        btnPopraw.Enabled = true; 
                        btnPopraw.Style["display"] = "block";
                        btnUsun.Enabled = true; 
                        btnUsun.Style["display"] = "block";                        
                    }
                }
            }
        }

        /// <summary>
        /// Goes to the details page in add mode. This happens only if the session still holds the
        /// specification this page was rendered for; otherwise an error is shown. Passing true to
        /// Redirect ends the response.
        /// </summary>
        protected void btnDodaj_Click(object sender, System.EventArgs e)
        {
            // A letter at the start of the message (D, E, U, O) tells which button hit a mismatch
            // between the specification shown and the one in the session, or a session without one.
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] == null || tbIdSpecyfikacji.Text != ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
            {
                string errorPower = "D. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres support@company.example";

                lbError.Text = KOLKaP.Class.Wspolne.FormatError(errorPower);
            }
            else
            {
                Response.Redirect("SpecyfikacjeSkladnikiSzczegoly.aspx?AKCJA=DODAJ", true);
            }
        }

        /// <summary>
        /// Opens the selected component in edit mode after the same specification check. Without a
        /// selection, it shows an error instead.
        /// </summary>
        protected void btnPopraw_Click(object sender, System.EventArgs e)
        {
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] == null || tbIdSpecyfikacji.Text != ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
            {
                string errorPower = "E. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres support@company.example";

                lbError.Text = KOLKaP.Class.Wspolne.FormatError(errorPower);
            }
            else
            {
                if (Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null)
                {
                    Response.Redirect("SpecyfikacjeSkladnikiSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
                else
                {
                    lbError.Text = KOLKaP.Class.Wspolne.FormatError("Musisz wybrać składnik");
                }
            }
        }

        /// <summary>
        /// Opens the selected component in delete mode after the same checks as editing.
        /// </summary>
        protected void btnUsun_Click(object sender, System.EventArgs e)
        {
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] == null || tbIdSpecyfikacji.Text != ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
            {
                string errorPower = "U. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres support@company.example";

                lbError.Text = KOLKaP.Class.Wspolne.FormatError(errorPower);
            }
            else
            {
                if (Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null)
                {
                    Response.Redirect("SpecyfikacjeSkladnikiSzczegoly.aspx?AKCJA=USUN", true);
                }
                else
                {
                    lbError.Text = KOLKaP.Class.Wspolne.FormatError("Musisz wybrać składnik");
                }
            }
        }

        /// <summary>
        /// Reloads the components from the contract through a stored procedure, then clears the
        /// selection and refreshes. Odswiez then selects the first row and redirects, and any
        /// procedure error in the label travels in BLAD. The label is emptied first so that older
        /// messages are not carried along.
        /// </summary>
        protected void btnOdswiezSkladniki_Click(object sender, System.EventArgs e)
        {
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] == null || tbIdSpecyfikacji.Text != ((KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
            {
                string errorPower = "O. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres support@company.example";

                lbError.Text = KOLKaP.Class.Wspolne.FormatError(errorPower);
            }
            else
            {
                lbError.Text = "";
                string error = "";

                if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
                {
                    KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry specyfikacjeSkladnikiParametry = (KOLKaP.Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

                    if (specyfikacjeSkladnikiParametry.ID_SPECYFIKACJI.ToString() != "00000000-0000-0000-0000-000000000000" && specyfikacjeSkladnikiParametry.ID_UMOWY.ToString() != "00000000-0000-0000-0000-000000000000")
                    {
                        cmdSpecyfikacjeSkladnikiZUmowy.Parameters["@P_ID_UMOWY"].Value = specyfikacjeSkladnikiParametry.ID_UMOWY;
                        cmdSpecyfikacjeSkladnikiZUmowy.Parameters["@P_ID_SPECYFIKACJI"].Value = specyfikacjeSkladnikiParametry.ID_SPECYFIKACJI;

                        // Errors are returned through the ref string rather than thrown; an empty
                        // string means success.
                        DataMod.Data.WykonajCommand(cmdSpecyfikacjeSkladnikiZUmowy, ref error);

                        if (error != "")
                        {
                            lbError.Text = KOLKaP.Class.Wspolne.FormatError(error);
                        }

                        Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;

                        dgSkladniki.SelectedIndex = -1;

                        Odswiez();
                    }
                }
            }
        }

        /// <summary>
        /// Fixed button widths and label font sizes, applied on every request by Page_Load.
        /// </summary>
        private void UstawSzerokoscKomponentow()
        {
            btnDodaj.Style.Add("width", "90");
            btnPopraw.Style.Add("width", "90");
            btnUsun.Style.Add("width", "90");

            lblKwotaNettoNazwa.Style.Add("font-size", "10pt");
            lblKwota.Style.Add("font-size", "10pt");
        }


        #endregion

        #region Funkcje

        /// <summary>
        /// Sort column kept in ViewState so it survives postbacks; it reads as KWOTA until first
        /// set.
        /// </summary>
        private string SortingCol
        {
            set
            {
                this.ViewState["SortingCol"] = value;
            }
            get
            {
                if (this.ViewState["SortingCol"] != null)
                {
                    return this.ViewState["SortingCol"].ToString();
                }
                else
                {
                    return "KWOTA";
                }
            }
        }

        /// <summary>
        /// Sort direction kept in ViewState; it reads as ASC until first set, and
        /// dgSkladniki_SortCommand writes only ASC or DESC.
        /// </summary>
        public string SortingDir
        {
            set
            {
                this.ViewState["SortingDir"] = value;
            }
            get
            {
                if (this.ViewState["SortingDir"] != null)
                {
                    return this.ViewState["SortingDir"].ToString();
                }
                else
                {
                    return "ASC";
                }
            }
        }

        #endregion
    }
}
