/*
 * List page for structure-change requests: it reads the filter that the filter page left in
 * session, runs the list stored procedure, and binds the results to a paged DataGrid through a
 * DataView sorted by a column and direction kept in ViewState. The chosen row is copied into
 * Session["ZM_STRUK_ROW"], and on a new filter the first row is selected automatically. The dates
 * and flags of that row decide whether the Edit button is enabled; Edit opens the details page.
 * Every click on a row posts back as a grid command, which stores the row and runs the refresh
 * again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using static GardaRia.KOLKaP.Class.ZmianaStruktury;


namespace GardaRia.KOLKaP
{
    public class AdmZmianaStrukturyLista : System.Web.UI.Page
    {
        /// <summary>
        /// Defaults to NAZWISKO; it lives in ViewState, so it holds across postbacks but starts
        /// over after a redirect.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                    return ViewState["SortingCol"].ToString();
                return "NAZWISKO";
            }
            set { ViewState["SortingCol"] = value; }
        }

        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                    return ViewState["SortingDir"].ToString();
                return "ASC";
            }
            set { ViewState["SortingDir"] = value; }
        }
      
        #region Web Form Designer generated code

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
            this.dvAkZmianaStruktury = new System.Data.DataView();
            this.dsZmianaStruktury = new KOLKaP.DsZmianaStruktury();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdAkZmianaStrukturyList = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvAkZmianaStruktury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZmianaStruktury)).BeginInit();
            // 
            // dvAkZmianaStruktury
            // 
            this.dvAkZmianaStruktury.Table = this.dsZmianaStruktury.AK_ZMIANA_STRUKTURY_LIST;
            // 
            // dsZmianaStruktury
            // 
            this.dsZmianaStruktury.DataSetName = "DsZmianaStruktury";
            this.dsZmianaStruktury.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVHOST;packet size=4096;user id=devuser;data source=\"10.0.0.103" +
                "\";persist security info=False;initial catalog=kolkap_test";
            // 
            // cmdAkZmianaStrukturyList
            // 
            this.cmdAkZmianaStrukturyList.CommandText = "dbo.[AK_ZMIANA_STRUKTURY_LIST]";
            this.cmdAkZmianaStrukturyList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaStrukturyList.Connection = this.conn;
            this.cmdAkZmianaStrukturyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaStrukturyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaStrukturyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaStrukturyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkZmianaStrukturyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkZmianaStrukturyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 12));
            ((System.ComponentModel.ISupportInitialize)(this.dvAkZmianaStruktury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZmianaStruktury)).EndInit();

        }

        #endregion

        protected System.Data.DataView dvAkZmianaStruktury;
        protected DsZmianaStruktury dsZmianaStruktury;
        protected SqlConnection conn;
        protected SqlCommand cmdAkZmianaStrukturyList;
        protected HtmlForm Form1;
        protected Button btnEdytuj;
        protected Label lblError;
        protected DataGrid dgAkZmianaStruktury;

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // The design-time connection string is replaced by the session one before any query
            // runs.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            if (!IsPostBack)
            {
                // Page size is set once, on the first load; later postbacks keep it in the grid's
                // ViewState.
                Class.Wspolne.PageSize(ref dgAkZmianaStruktury);
                Odswiez();
                ZaznaczKolumne();
                
            }
        }

        #endregion

        #region Odswiez

        /// <summary>
        /// Refreshes the grid from the session filter, selects the first row when no row is chosen
        /// yet, and always ends by setting the Edit button, even when there is no filter in
        /// session.
        /// </summary>
        private void Odswiez()
        {
            
            if (Session["ZM_STRUK_PARAMETRY"] != null)
            {
                try
                {
                    Class.ZmianaStruktury.ZmianaStrukturyParametry r = (Class.ZmianaStruktury.ZmianaStrukturyParametry)Session["ZM_STRUK_PARAMETRY"];

                  
                    cmdAkZmianaStrukturyList.Parameters["@P_ID_FIRMY"].Value = (Guid) Session["ID_FIRMY"];
                    
                  
                    // Without a unit the parameter goes to the procedure as DBNull.
                    if (r.ID_MPZ_JEST)
                    {
                        cmdAkZmianaStrukturyList.Parameters["@P_ID_MPZ"].Value = r.ID_MPZ;
                    }
                    else
                    {
                        cmdAkZmianaStrukturyList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    }
                    cmdAkZmianaStrukturyList.Parameters["@P_STATUS"].Value = r.STATUS;
                 
                    string error = "";
                    if (!DataMod.Data.GetTable(cmdAkZmianaStrukturyList, dsZmianaStruktury.AK_ZMIANA_STRUKTURY_LIST, ref error))
                    {
                        lblError.Text = Class.Wspolne.FormatError(error);
                        return;
                    }

                    // The DataView takes a sort string such as "NAZWISKO ASC", built from the two
                    // ViewState properties.
                    dvAkZmianaStruktury.Sort = SortingCol + " " + SortingDir;
                    dgAkZmianaStruktury.DataBind();

                    //zaznaczenie
                    if (dsZmianaStruktury.AK_ZMIANA_STRUKTURY_LIST.Rows.Count > 0 &&
                       dgAkZmianaStruktury.SelectedIndex == -1 && Session["ZM_STRUK_ROW"] == null)
                    {
                        // The first row is selected only when rows exist, nothing is selected in
                        // the grid, and no row is stored in session, which is the state the filter
                        // page leaves after clearing the row.
                        dgAkZmianaStruktury.SelectedIndex = 0;
                        Session["ZM_STRUK_ROW"] = new ZmianaStrukturyRow(dgAkZmianaStruktury.SelectedItem.Cells);
                        // Reloading with a fresh GET makes the list render with the stored row
                        // highlighted; on that pass the session row is set, so this branch is
                        // skipped and no loop arises.
                        Response.Redirect("AdmZmianaStrukturyLista.aspx");

                    }
                   
                }

                catch (Exception exception)
                {
                    // The message and stack trace of any exception are shown in the error label
                    // instead of the grid.
                    lblError.Text = Class.Wspolne.FormatError(exception.Message + " " + exception.StackTrace);
                }
            }
            UstawPrzyciski();
            
        }

        #endregion

        #region ZaznaczKolumne

        /// <summary>
        /// Only the column whose SortExpression equals SortingCol gets a silver background; every
        /// other column is reset to no color.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgAkZmianaStruktury.Columns.Count; i++)
            {

                if (dgAkZmianaStruktury.Columns[i].SortExpression == SortingCol)
                {
                    dgAkZmianaStruktury.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgAkZmianaStruktury.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }
         #endregion

        #region UstawPrzyciski

        /// <summary>
        /// The button starts disabled and is enabled in exactly one of three stages.
        /// DateTime.MinValue counts as no date, so "&lt;= MinValue" means the date is unset.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnEdytuj.Enabled = false;
            if (Session["ZM_STRUK_ROW"] != null)
            {
                ZmianaStrukturyRow r = (ZmianaStrukturyRow) Session["ZM_STRUK_ROW"];

                //wymagane dataopinii pustego i datao dr akcep pustego i data odrzuce pustego i data akceptacji pustego
                if (r.DATA_OPINII <= DateTime.MinValue &&
                    r.DATA_ODRZUCENIA_OPN <= DateTime.MinValue &&
                    r.DATA_ODRZUCENIA_AKC <= DateTime.MinValue &&
                    r.DATA_AKCEPTACJI <= DateTime.MinValue && r.KZP == "T")
                {
                    btnEdytuj.Enabled = true;
                }
                //jest data opinii
                else if ((r.DATA_OPINII > DateTime.MinValue || r.DATA_ODRZUCENIA_OPN > DateTime.MinValue)
                      && r.DATA_OPINII_PZ <= DateTime.MinValue && r.DATA_ODRZUCENIA_PZ <= DateTime.MinValue
                      && r.PZ == "T")
                {
                    btnEdytuj.Enabled = true;
                }
                else if (r.DATA_AKCEPTACJI <= DateTime.MinValue && r.DATA_ODRZUCENIA_AKC <= DateTime.MinValue &&
                         (r.DATA_OPINII_PZ > DateTime.MinValue || r.DATA_ODRZUCENIA_PZ > DateTime.MinValue) &&
                         r.ZARZAD == "T")
                {
                    btnEdytuj.Enabled = true;
                }
            }
        }
        #endregion
        #region Przycisk click


        protected void btnEdytuj_Click(object sender, EventArgs e)
        {
            // Redirects only when a row has been stored; the details page is opened with
            // AKCJA=EDYTUJ.
            if (Session["ZM_STRUK_ROW"] != null)
            {
                Response.Redirect("AdmZmianaStrukturySzczegoly.aspx?AKCJA=EDYTUJ", true);

            }
        }
       
        #endregion

        #region Datagrid Events

        /// <summary>
        /// Odczytuje zaznaczony wiersz datagrida i odswieża szczegóły 
        /// </summary>
        protected void dgAkZmianaStruktury_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Header, footer and pager commands are ignored, so only data rows replace the session
            // row.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem ||
                e.Item.ItemType == ListItemType.SelectedItem)
            {
                Session["ZM_STRUK_ROW"] = new ZmianaStrukturyRow(e.Item.Cells);
                Odswiez();
            }
        }

        protected void dgAkZmianaStruktury_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The grid selection is cleared on a page change, but the session row stays, so the
            // first-row auto-selection does not run again.
            dgAkZmianaStruktury.CurrentPageIndex = e.NewPageIndex;
            dgAkZmianaStruktury.SelectedIndex = -1;
            Odswiez();
        }

        protected void dgAkZmianaStruktury_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // A new column sorts ascending; a second click on the same column flips the direction,
            // so NAZWISKO ASC becomes NAZWISKO DESC.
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
            dgAkZmianaStruktury.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        /// <summary>
        /// Dodaje do dataguida wyświetlenie ilości odnalezionych rekordów
        /// </summary>
        protected void dgAkZmianaStruktury_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // The pager row gets the total row count of the loaded table, not of the current page.
            // For example, 37 rows shows "( 37 )".
            if (dsZmianaStruktury.AK_ZMIANA_STRUKTURY_LIST.Rows.Count > 0)
            {
                if (e.Item.ItemType == ListItemType.Pager)
                {
                    TableCell PagerHolder = (TableCell) e.Item.Controls[0];
                    Label lblPagerHolder = new Label();
                    lblPagerHolder.ID = "lblPager";
                    bool LabelOK = false;

                    // An existing lblPager label in the pager cell is reused, so its text is
                    // updated in place.
                    if (PagerHolder.Controls.Count > 0)
                    {
                        for (int i = 0; i < PagerHolder.Controls.Count; i++)
                        {
                            if (PagerHolder.Controls[i] is Label && ((Label) PagerHolder.Controls[i]).ID == "lblPager")
                            {
                                lblPagerHolder = (Label) PagerHolder.Controls[i];
                                break;
                            }
                        }
                    }

                    lblPagerHolder.Text = "&nbsp;&nbsp;&nbsp;( " + dsZmianaStruktury.AK_ZMIANA_STRUKTURY_LIST.Rows.Count.ToString() +
                                          " )";
                    if (!LabelOK)
                    {
                        PagerHolder.Controls.Add(lblPagerHolder);
                    }
                }
            }
        }

        /// <summary>
        /// Dodaj atrybut  OnMouseOver i OnMouseOut do każdego item "<tr" datagrida
        /// </summary>
        protected void dgAkZmianaStruktury_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The client id is turned into a postback target named after the row's first child
                // control (ctl00), so a click anywhere on the row raises the grid's ItemCommand.
                string evt = e.Item.UniqueID;
                evt = evt.Replace(":", "$");
                evt += "$ctl00";

                // Cell 1 holds the request id; the row matching the stored ID_WNIOSKU gets a gray
                // background and orange hover.
                if (Session["ZM_STRUK_ROW"] != null && e.Item.Cells[1].Text == ((Class.ZmianaStruktury.ZmianaStrukturyRow)Session["ZM_STRUK_ROW"]).ID_WNIOSKU.ToString())
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = Color.Gray;
                }
                else
                {
                    e.Item.Attributes.Add("onmouseover",
                                          "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    // For other rows the mouse-out color depends on the row type: plain items go
                    // back to Gainsboro, and alternating and selected items go back to WhiteSmoke.
                    if (e.Item.ItemType == ListItemType.Item)
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    }
                    else
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                    }
                }
                e.Item.Attributes.Add("onclick", "__doPostBack('" + evt + "','')");
            }
        }

        #endregion
    }
}
