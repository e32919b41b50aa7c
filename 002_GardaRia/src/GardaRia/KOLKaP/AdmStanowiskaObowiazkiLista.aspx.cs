/*
 * Lists the AK_STANOWISKA_OBOWIAZKI_LIST rows for the row stored under ZATR_STANOWISKA_ROW,
 * passing that row's ID_WNIOSKU as the only procedure parameter. It uses the same load, sort, page
 * and select cycle as the parent list, and keeps the chosen child row in session under
 * ZATR_STANOWISKA_OBOWIAZKI_ROW. Button state depends on the ZATR_STANOWISKA_AKCJA session value.
 * The add, edit and delete buttons open AdmStanowiskaObowiazkiSzczegoly.aspx with an AKCJA value,
 * and btnPowrot returns to AdmStanowiskaSzczegoly.aspx.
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
	public class AdmStanowiskaObowiazkiLista : System.Web.UI.Page
	{
		protected GardaRia.KOLKaP.DsStanowiska dsStanowiska;
		/// <summary>
		/// View over AK_STANOWISKA_OBOWIAZKI_LIST whose Sort is set by Odswiez before binding.
		/// </summary>
		protected System.Data.DataView dvObowiazki;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdAkStanowiskaObowiazki;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button btnDodaj;
		protected System.Web.UI.WebControls.Button btnEdytuj;
		protected System.Web.UI.WebControls.Button btnUsun;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DataGrid dgAkStanowiskaObowiazki;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a session connection string the page writes the noSession text and does
			// nothing else.
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(KOLKaP.Class.Wspolne.noSession);
				return;
			}

			if (!IsPostBack)
			{
				// The two buttons are styled as tabs: btnPowrot as the unselected one and Button1
				// as the selected one.
				btnPowrot.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
				Button1.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");

				KOLKaP.Class.Wspolne.PageSize(ref dgAkStanowiskaObowiazki);
				Odswiez();
				ZaznaczKolumne();
			}
		}

		private void Odswiez()
		{
			// With no parent row in session no query runs, but the buttons are still set.
			if (Session["ZATR_STANOWISKA_ROW"] != null)
			{
				KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow StanowiskaRow = (KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];
				try
				{
					cmdAkStanowiskaObowiazki.Parameters["@P_ID_WNIOSKU"].Value = StanowiskaRow.ID_WNIOSKU;

					string ErrorString = "";
					// On failure the return skips UstawPrzyciski, leaving the buttons in their
					// previous state.
					if (GardaRia.DataMod.Data.GetTable(cmdAkStanowiskaObowiazki, dsStanowiska.AK_STANOWISKA_OBOWIAZKI_LIST, ref ErrorString) == false)
					{
						lblError.Text = Class.Wspolne.FormatError(ErrorString);
						return;
					}
					// With nothing stored in ViewState this gives "NAZWA ASC".
					dvObowiazki.Sort = this.SortingCol + " " + this.SortingDir;
					dgAkStanowiskaObowiazki.DataBind();
					// When nothing is selected, the first row is stored and the page is requested
					// again; because the row is now in session, this branch does not run a second
					// time.
					if (dsStanowiska.AK_STANOWISKA_OBOWIAZKI_LIST.Rows.Count > 0 && dgAkStanowiskaObowiazki.SelectedIndex == -1 && Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] == null)
					{
						dgAkStanowiskaObowiazki.SelectedIndex = 0;
						Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] = new KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaObowiazkiRow(dgAkStanowiskaObowiazki.SelectedItem.Cells);
						Response.Redirect("AdmStanowiskaObowiazkiLista.aspx");
					}
				}
				catch (Exception e)
				{
					// Shows the message and the stack trace of any failure in lblError.
					lblError.Text = KOLKaP.Class.Wspolne.FormatError(e.Message + " " + e.StackTrace);
				}
			}

			// ustawienie stanu przyciskow
			this.UstawPrzyciski();
		}

		private void ZaznaczKolumne()
		{
			// The column whose SortExpression equals SortingCol is shaded silver and the others
			// are cleared.
			for (int i = 0; i < dgAkStanowiskaObowiazki.Columns.Count; i++)
			{
				if (dgAkStanowiskaObowiazki.Columns[i].SortExpression == this.SortingCol)
					dgAkStanowiskaObowiazki.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
				else
					dgAkStanowiskaObowiazki.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
			}
		}

		private void dgAkStanowiskaObowiazki_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Only data rows change the selection; header, footer and pager commands are ignored.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
			{
				Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] = new KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaObowiazkiRow(e.Item.Cells);
				this.Odswiez();
			}
		}

		private void dgAkStanowiskaObowiazki_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The pager label shows the total row count and is added only when the table has rows.
			if (dsStanowiska.AK_STANOWISKA_OBOWIAZKI_LIST.Rows.Count > 0)
			{
				if (e.Item.ItemType == ListItemType.Pager)
				{
					TableCell pagerStringCell = (TableCell) e.Item.Controls[0];
					System.Web.UI.WebControls.Label countLabel = new System.Web.UI.WebControls.Label();
					countLabel.Text = "&nbsp;&nbsp;&nbsp;( " + dsStanowiska.AK_STANOWISKA_OBOWIAZKI_LIST.Rows.Count.ToString() + " )";
					countLabel.ID = "lblPager";
					pagerStringCell.Controls.Add(countLabel);
				}
			}
		}

     

        private void dgAkStanowiskaObowiazki_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The row's UniqueID plus "$ctl00" names its first child control, so clicking the
                // row posts back as that control.
                string UniqueID = e.Item.UniqueID;
                UniqueID = UniqueID.Replace(":", "$");
                UniqueID = UniqueID + "$ctl00";

                // Cell 1 is matched against the stored ID_OBOWIAZKU, and the matching row is drawn
                // gray with an orange hover.
                if (Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null && e.Item.Cells[1].Text == ((KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaObowiazkiRow)Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"]).ID_OBOWIAZKU.ToString())
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = System.Drawing.Color.Gray;
                }
                else
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    if (e.Item.ItemType == ListItemType.Item)
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    else
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                }
                e.Item.Attributes.Add("onclick", "__doPostBack('" + UniqueID + "','')");
            }
        }

		private void dgAkStanowiskaObowiazki_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgAkStanowiskaObowiazki.CurrentPageIndex = e.NewPageIndex;
			// Resetting the index stops the old page's selected position being reused on the new
			// page.
			dgAkStanowiskaObowiazki.SelectedIndex = -1;
			this.Odswiez();
		}

		private void dgAkStanowiskaObowiazki_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// A new column starts ascending, and repeating the same column flips the direction.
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

			dgAkStanowiskaObowiazki.SelectedIndex = -1;
			this.ZaznaczKolumne();
			this.Odswiez();
		}

		private void UstawPrzyciski()
		{
			// ustawienie stanu przyciskow
			this.btnDodaj.Enabled = false;
			this.btnEdytuj.Enabled = false;
			this.btnUsun.Enabled = false;

            // Everything stays disabled when ZATR_STANOWISKA_AKCJA is missing or is "PRZEGLADAJ".
            // Otherwise add and edit are enabled, and delete also needs a stored child row.
            if (Session["ZATR_STANOWISKA_AKCJA"] != null)
            {
                if (Session["ZATR_STANOWISKA_AKCJA"].ToString() != "PRZEGLADAJ")
                {
                    this.btnDodaj.Enabled = true;
                    this.btnEdytuj.Enabled = true;
                    if (Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null)
                        this.btnUsun.Enabled = true;
                }
            }
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
            // A missing action key is handled like browsing and sends PRZEGLADAJ; any other action
            // sends ODSWIEZ.
            if (Session["ZATR_STANOWISKA_AKCJA"] != null && Session["ZATR_STANOWISKA_AKCJA"].ToString() != "PRZEGLADAJ")
                Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=ODSWIEZ");
            else
                Response.Redirect("AdmStanowiskaSzczegoly.aspx?AKCJA=PRZEGLADAJ");
		}

		protected void btnEdytuj_Click(object sender, System.EventArgs e)
		{
			// Edit is enabled without a stored row, and in that case the click does nothing.
			if (Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null)
			{
				// The branch follows the button's current text.
				if (btnEdytuj.Text == "Przeglądaj")
				{
					Response.Redirect("AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
				}
				else
				{
					Response.Redirect("AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=EDYTUJ", true);
				}
			}
		}


		protected void btnUsun_Click(object sender, System.EventArgs e)
		{
			if (Session["ZATR_STANOWISKA_OBOWIAZKI_ROW"] != null)
			{
				Response.Redirect("AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=USUN", true);
			}
		}

		protected void btnDodaj_Click(object sender, System.EventArgs e)
		{
			// The stored child row is cleared so the details page opens empty for the add.
			Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
			Response.Redirect("AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=DODAJ", true);
		}

	

		private string SortingCol
		{
			get
			{
				// ViewState does not survive a redirect, so after one the sort is NAZWA ascending
				// again.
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


		#region Web Form Designer generated code
		/// <summary>
		/// The designer setup wires the grid handlers before base.OnInit, so they are attached
		/// before postback events are raised.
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
			this.dvObowiazki = new System.Data.DataView();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdAkStanowiskaObowiazki = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsStanowiska)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvObowiazki)).BeginInit();
			// 
			// dsStanowiska
			// 
			this.dsStanowiska.DataSetName = "DsStanowiska";
			this.dsStanowiska.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvObowiazki
			// 
			this.dvObowiazki.Table = this.dsStanowiska.AK_STANOWISKA_OBOWIAZKI_LIST;
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=DEVPC;packet size=4096;user id=\"app.user\";data source=\"" +
				"203.0.113.10\";persist security info=True;initial catalog=kolkap_test;password=";
			// 
			// cmdAkStanowiskaObowiazki
			// 
			this.cmdAkStanowiskaObowiazki.CommandText = "dbo.[AK_STANOWISKA_OBOWIAZKI_LIST]";
			this.cmdAkStanowiskaObowiazki.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkStanowiskaObowiazki.Connection = this.conn;
			this.cmdAkStanowiskaObowiazki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkStanowiskaObowiazki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.dgAkStanowiskaObowiazki.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAkStanowiskaObowiazki_ItemCreated);
			this.dgAkStanowiskaObowiazki.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgAkStanowiskaObowiazki_ItemCommand);
			this.dgAkStanowiskaObowiazki.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgAkStanowiskaObowiazki_PageIndexChanged);
			this.dgAkStanowiskaObowiazki.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgAkStanowiskaObowiazki_SortCommand);
            this.dgAkStanowiskaObowiazki.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAkStanowiskaObowiazki_ItemDataBound);
			((System.ComponentModel.ISupportInitialize)(this.dsStanowiska)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvObowiazki)).EndInit();

		}
		#endregion
      
	}
}
