/*
 * Shows the rows returned by the AK_STANOWISKA_LIST stored procedure in a paged, sortable grid and
 * keeps the user's chosen row in session under ZATR_STANOWISKA_ROW. Page_Load takes the connection
 * string from session and, on a first request, clears leftover session keys before calling
 * Odswiez. Odswiez fills the typed dataset using filters from ZATRUDNIENIE_PARAMETRY and binds it
 * through dvAkStanowiska, sorted by SortingCol and SortingDir, which are kept in ViewState. Grid
 * events change the selection, page or sort and call Odswiez again. The buttons then send the user
 * to AdmStanowiskaSzczegoly.aspx with an AKCJA value.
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

namespace GardaRia.KOLKaP
{
	public class AdmStanowiskaLista : System.Web.UI.Page
	{
		/// <summary>
		/// Typed dataset whose AK_STANOWISKA_LIST table Odswiez fills; dvAkStanowiska reads from
		/// that table.
		/// </summary>
		protected GardaRia.KOLKaP.DsStanowiska dsStanowiska;
		/// <summary>
		/// The designer sets a connection string, but Page_Load replaces it on every request with
		/// the one held in session.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdAkStanowiska;
		protected System.Data.DataView dvAkStanowiska;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnDodaj;
		protected System.Web.UI.WebControls.Button btnEdytuj;
		protected System.Web.UI.WebControls.Button btnUsun;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DataGrid dgStanowiska;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// With no connection string in session the page writes the noSession text and stops,
			// so nothing is queried or bound.
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(KOLKaP.Class.Wspolne.noSession);
				return;
			}

			if (!IsPostBack)
			{
                // The stored row is dropped only when returning from an add; after an edit or
                // browse it stays, so that row is still highlighted. The action key and the keys
                // for the child rows are always cleared on a first load.
                if (Session["ZATR_STANOWISKA_AKCJA"] != null && Session["ZATR_STANOWISKA_AKCJA"].ToString() == "DODAJ")
                    Session.Remove("ZATR_STANOWISKA_ROW");
				Session.Remove("ZATR_STANOWISKA_AKCJA");
				Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
				Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_AKCJA");

				KOLKaP.Class.Wspolne.PageSize(ref dgStanowiska);
				Odswiez();
				ZaznaczKolumne();
			}
		}

		private void Odswiez()
		{
			// Without ZATRUDNIENIE_PARAMETRY no query runs, but the button state is still set
			// below.
			if (Session["ZATRUDNIENIE_PARAMETRY"] != null)
			{
				try
				{
                    KOLKaP.Class.Zatrudnienie.ZatrudnienieParametry ZatrudnienieParametry = (Class.Zatrudnienie.ZatrudnienieParametry)Session["ZATRUDNIENIE_PARAMETRY"];
					// The unboxing cast throws if ID_FIRMY is missing or is not a Guid, and the
					// catch below shows the error.
					cmdAkStanowiska.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
					if (ZatrudnienieParametry.ID_MPZ_JEST)
						cmdAkStanowiska.Parameters["@P_ID_MPZ"].Value = ZatrudnienieParametry.ID_MPZ;
					else
						cmdAkStanowiska.Parameters["@P_ID_MPZ"].Value = DBNull.Value;

					cmdAkStanowiska.Parameters["@P_STATUS"].Value = ZatrudnienieParametry.STATUS;
					// DateTime.MinValue means the date was not set, and the parameter keeps
					// whatever value it already has.
					if (ZatrudnienieParametry.DATA_OD != DateTime.MinValue)
						cmdAkStanowiska.Parameters["@P_DATA_OD"].Value = ZatrudnienieParametry.DATA_OD;
					if (ZatrudnienieParametry.DATA_DO != DateTime.MinValue)
						cmdAkStanowiska.Parameters["@P_DATA_DO"].Value = ZatrudnienieParametry.DATA_DO;

					string ErrorString = "";
					// When GetTable returns false, the return also skips UstawPrzyciski, so the
					// buttons keep their previous state.
					if (GardaRia.DataMod.Data.GetTable(cmdAkStanowiska, dsStanowiska.AK_STANOWISKA_LIST, ref ErrorString) == false)
					{
						lblError.Text = Class.Wspolne.FormatError(ErrorString);
						return;
					}
				
					// With nothing stored in ViewState this gives "NAZWA ASC".
					dvAkStanowiska.Sort = this.SortingCol + " " + this.SortingDir;
					dgStanowiska.DataBind();

					// If nothing is selected and no row is stored, the first row is stored and the
					// page redirects to itself. That GET takes the first-load path again, and
					// because the row is now in session the redirect does not repeat.
					if (dsStanowiska.AK_STANOWISKA_LIST.Rows.Count > 0 && dgStanowiska.SelectedIndex == -1 && Session["ZATR_STANOWISKA_ROW"] == null)
					{
						dgStanowiska.SelectedIndex = 0;
						Session["ZATR_STANOWISKA_ROW"] = new KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow(dgStanowiska.SelectedItem.Cells);
						Response.Redirect("AdmStanowiskaLista.aspx", false);
					}
				}
				catch (Exception e)
				{
					// Any exception, including one from a bad session cast, ends up in lblError
					// with its stack trace.
					lblError.Text = KOLKaP.Class.Wspolne.FormatError(e.Message + " " + e.StackTrace);
				}
			}

			// ustawienie stanu przyciskow
			this.UstawPrzyciski();
		}

        /// <summary>
        /// Shades every cell in the sorted column silver and clears the colour from the other
        /// columns.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgStanowiska.Columns.Count; i++)
            {
                if (dgStanowiska.Columns[i].SortExpression == this.SortingCol)
                    dgStanowiska.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                else
                    dgStanowiska.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
            }
        }

		private void dgStanowiska_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Header, footer and pager commands are ignored; only data rows change the selection.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
			{
				// The selection is rebuilt from the clicked row's cells, and Odswiez rebinds so
				// that ItemDataBound highlights the row.
				Session["ZATR_STANOWISKA_ROW"] = new KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow(e.Item.Cells);
				this.Odswiez();
			}
		}

		private void dgStanowiska_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgStanowiska.CurrentPageIndex = e.NewPageIndex;
			// The selected index is reset so an index from the old page does not carry over; the
			// stored session row is kept.
			dgStanowiska.SelectedIndex = -1;
			this.Odswiez();
		}

		/// <summary>
		/// Clicking a new column sorts it ASC; clicking the same column again switches ASC to DESC
		/// or DESC to ASC.
		/// </summary>
		private void dgStanowiska_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression != this.SortingCol)
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if (this.SortingDir == "ASC")
					SortingDir = "DESC";
				else
					SortingDir = "ASC";
			}

			dgStanowiska.SelectedIndex = -1;
			this.ZaznaczKolumne();
			this.Odswiez();
		}

		private void dgStanowiska_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The label shows the row count of the whole table, not of the current page, and is
			// added only when the table has rows.
			if (dsStanowiska.AK_STANOWISKA_LIST.Rows.Count > 0)
			{
				if (e.Item.ItemType == ListItemType.Pager)
				{
					TableCell pagerStringCell = (TableCell) e.Item.Controls[0];
					System.Web.UI.WebControls.Label countLabel = new System.Web.UI.WebControls.Label();
					countLabel.Text = "&nbsp;&nbsp;&nbsp;( " + dsStanowiska.AK_STANOWISKA_LIST.Rows.Count.ToString() + " )";
					countLabel.ID = "lblPager";
					pagerStringCell.Controls.Add(countLabel);
				}
			}
		}

     

        private void dgStanowiska_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Builds the postback target from the row's UniqueID plus "$ctl00", which
                // addresses the row's first child control, so a click anywhere on the row posts
                // back as that control.
                string UniqueID = e.Item.UniqueID;
                UniqueID = UniqueID.Replace(":", "$");
                UniqueID = UniqueID + "$ctl00";

                // Cell 1 is compared with the stored row's ID_WNIOSKU; a match is drawn gray, with
                // orange on hover.
                if (Session["ZATR_STANOWISKA_ROW"] != null && e.Item.Cells[1].Text == ((KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"]).ID_WNIOSKU.ToString())
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = System.Drawing.Color.Gray;
                }
                else
                {
                    // Other rows get a light blue hover. On mouse-out they return to Gainsboro if
                    // they are plain items, otherwise to WhiteSmoke.
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    if (e.Item.ItemType == ListItemType.Item)
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    else
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                }
                e.Item.Attributes.Add("onclick", "__doPostBack('" + UniqueID + "','')");
            }
        }


		private void UstawPrzyciski()
		{
			// ustawienie stanu przyciskow
			btnEdytuj.Enabled = false;
			btnUsun.Enabled = false;

            if (Session["ZATR_STANOWISKA_ROW"] != null)
            {
                KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow row = (KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];

                // Editing and deleting are allowed in three cases. The first is when no sent,
                // opinion or acceptance date is set. The second is when there is no opinion,
                // rejection or acceptance date and KZP is "T". The third is when an opinion date
                // is set, no acceptance or acceptance-rejection date is set, and ZARZAD is "T". In
                // every other case the button reads "Przeglądaj" and delete is off.
                if (row.DATA_WYSLANIA == DateTime.MinValue && row.DATA_OPINII == DateTime.MinValue && row.DATA_AKCEPTACJI == DateTime.MinValue)
                {
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else if (row.DATA_OPINII == DateTime.MinValue && row.DATA_ODRZUCENIA_OPN == DateTime.MinValue && row.DATA_AKCEPTACJI == DateTime.MinValue && row.KZP == "T")
                { 
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else if (row.DATA_OPINII > DateTime.MinValue && row.DATA_AKCEPTACJI == DateTime.MinValue && row.DATA_ODRZUCENIA_AKC == DateTime.MinValue && row.ZARZAD == "T")
                {
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else
                {

                    btnEdytuj.Text = "Przeglądaj";
                    btnUsun.Enabled = false;
                }

                // Edit is always enabled while a row is stored; its text decides which action
                // btnEdytuj_Click sends.
                btnEdytuj.Enabled = true;
            }
		}

		protected void btnEdytuj_Click(object sender, System.EventArgs e)
		{
			// The child-row selection is cleared so the details page starts without one.
			this.Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");

			if (Session["ZATR_STANOWISKA_ROW"] != null)
			{
				// The action follows the text that UstawPrzyciski set on the button.
				if (btnEdytuj.Text == "Przeglądaj")
				{
					Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
				}
				else
				{
					Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=EDYTUJ", true);
				}
			}
		}

		private string SortingCol
		{
			get
			{
				// ViewState is lost when the page redirects to itself, so the sort then goes back
				// to NAZWA ascending.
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

		protected void btnDodaj_Click(object sender, System.EventArgs e)
		{
			// Both stored rows are cleared so the add starts with no selection.
			Session.Remove("ZATR_STANOWISKA_ROW");
			Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
			Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=DODAJ", true);
		}

		protected void btnUsun_Click(object sender, System.EventArgs e)
		{
			Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
			if (Session["ZATR_STANOWISKA_ROW"] != null)
			{
				Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=USUN", true);
			}
		}


		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the grid handlers are attached before
		/// Load and the postback events run.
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
			this.dsStanowiska = new GardaRia.KOLKaP.DsStanowiska();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdAkStanowiska = new System.Data.SqlClient.SqlCommand();
			this.dvAkStanowiska = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsStanowiska)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvAkStanowiska)).BeginInit();
			this.dgStanowiska.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgStanowiska_ItemCreated);
			this.dgStanowiska.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgStanowiska_ItemCommand);
			this.dgStanowiska.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgStanowiska_PageIndexChanged);
			this.dgStanowiska.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgStanowiska_SortCommand);
            this.dgStanowiska.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgStanowiska_ItemDataBound);
			// 
			// dsStanowiska
			// 
			this.dsStanowiska.DataSetName = "DsStanowiska";
			this.dsStanowiska.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=DEVPC;packet size=4096;user id=\"app.user\";data source=\"" +
				"203.0.113.10\";persist security info=True;initial catalog=kolkap_test;password=";
			// 
			// cmdAkStanowiska
			// 
			this.cmdAkStanowiska.CommandText = "dbo.[AK_STANOWISKA_LIST]";
			this.cmdAkStanowiska.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkStanowiska.Connection = this.conn;
			this.cmdAkStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
			this.cmdAkStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
			this.cmdAkStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 7));
			// 
			// dvAkStanowiska
			// 
			this.dvAkStanowiska.Table = this.dsStanowiska.AK_STANOWISKA_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsStanowiska)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvAkStanowiska)).EndInit();

		}
		#endregion
     
	}
}
