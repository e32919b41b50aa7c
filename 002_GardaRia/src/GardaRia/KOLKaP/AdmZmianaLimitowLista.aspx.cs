/*
 * Lists limit-change requests returned by the AK_LIMITY_LIST stored procedure, filtered by
 * parameters held on the AdmWspFiltry1 master page. Page_Load takes the connection string from
 * session, and on a first load it resets the selection state before Odswiez runs. Odswiez fills
 * the typed table behind the grid's view, sorts and binds it, and keeps the chosen row in session
 * under ZMIANA_LIMITOW_ROW. UstawPrzyciski then sets the buttons from the user's function codes
 * and that row's status. Row clicks post back through client script added in ItemDataBound, and
 * sort column and direction live in ViewState.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmZmianaLimitowLista.
	/// </summary>
	public class AdmZmianaLimitowLista : System.Web.UI.Page
	{
		/// <summary>
		/// dvZmianaLimitow is bound to this dataset's AK_LIMITY_LIST table in InitializeComponent,
		/// so clearing and refilling that table changes what the grid shows.
		/// </summary>
		private DsZmianaLimitow dsZmianaLimitow;
		protected System.Data.DataView dvZmianaLimitow;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdAkLimityList;
		protected System.Web.UI.WebControls.LinkButton btnDodaj;
		protected System.Web.UI.WebControls.LinkButton btnEdytuj;
		protected System.Web.UI.WebControls.LinkButton btnUsun;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblLiczbaWierszy;
		protected System.Web.UI.WebControls.DataGrid dgZmianaLimitow;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// With no connection string in session, the message is written and the page stops
			// here, so btnOdswiez's handler is not attached either.
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(KOLKaP.Class.Wspolne.noSession);
				return;
			}
			if (!IsPostBack)
			{
				// AKCJA=MENU drops the stored WSP_PARAMETRY value before the master page's
				// OdswiezUstawFiltry call.
				if (Request["AKCJA"] != null && Request["AKCJA"].ToUpper() == "MENU")
				{
					Session["WSP_PARAMETRY"] = null;
				}
				Master.OdswiezUstawFiltry(WnioskiWspolpraca.ZMIANA_LIMITOW);

				// After an add, the remembered row is dropped so the first row is selected
				// instead; the action flag is removed on every first load, so it acts only once.
				if (Session["ZMIANA_LIMITOW_AKCJA"] != null && Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "DODAJ")
				{
					Session.Remove("ZMIANA_LIMITOW_ROW");
				}
				Session.Remove("ZMIANA_LIMITOW_AKCJA");
				Odswiez(true);
				ZaznaczKolumne();
			}
			// Event wiring does not survive between requests, so the handler is attached on every
			// request, postbacks included.
			if (Master.FindControl("btnOdswiez") != null)
			{
				((LinkButton)Master.FindControl("btnOdswiez")).Click += new EventHandler(btnOdswiez_Click);
			}
		}
		private void btnOdswiez_Click(object sender, System.EventArgs e)
		{
			Odswiez(true);
		}
		private void Odswiez(bool pierwsze)
		{
			// If Master.Parametry is null, the table stays empty and the count shows " ( 0 )".
			dsZmianaLimitow.AK_LIMITY_LIST.Clear();
			if (Master.Parametry != null)
			{
				try
				{
					Class.Wspolpraca.WspolpracaParametry parametry = Master.Parametry;
					// A missing or non-Guid ID_FIRMY throws here; the catch below shows it in
					// lblError.
					cmdAkLimityList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
					if (parametry.ID_MPZ_JEST)
						cmdAkLimityList.Parameters["@P_ID_MPZ"].Value = parametry.ID_MPZ;
					else
						cmdAkLimityList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
					// Empty filter strings are sent as DBNull rather than as empty text.
					if (parametry.IMIE != "")
						cmdAkLimityList.Parameters["@P_IMIE"].Value = parametry.IMIE;
					else
						cmdAkLimityList.Parameters["@P_IMIE"].Value = DBNull.Value;
					if (parametry.NAZWISKO != "")
						cmdAkLimityList.Parameters["@P_NAZWISKO"].Value = parametry.NAZWISKO;
					else
						cmdAkLimityList.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
					if (parametry.NR_KARTOTEKI != "")
						cmdAkLimityList.Parameters["@P_NR_KARTOTEKI"].Value = parametry.NR_KARTOTEKI;
					else
						cmdAkLimityList.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
					if (parametry.PESEL != "")
						cmdAkLimityList.Parameters["@P_PESEL"].Value = parametry.PESEL;
					else
						cmdAkLimityList.Parameters["@P_PESEL"].Value = DBNull.Value;
					if (parametry.AKTUALNE)
						cmdAkLimityList.Parameters["@P_AKTUALNE"].Value = "T";
					else
						cmdAkLimityList.Parameters["@P_AKTUALNE"].Value = "N";
					if (parametry.STATUS != null)
						cmdAkLimityList.Parameters["@P_STATUS"].Value = parametry.STATUS;
					else
						cmdAkLimityList.Parameters["@P_STATUS"].Value = DBNull.Value;
					// Only a real DateTime is sent; null or any other value becomes DBNull.
					if (parametry.DATA_OD is DateTime)
						cmdAkLimityList.Parameters["@P_DATA_OD"].Value = parametry.DATA_OD;
					else
						cmdAkLimityList.Parameters["@P_DATA_OD"].Value = DBNull.Value;
					if (parametry.DATA_DO is DateTime)
						cmdAkLimityList.Parameters["@P_DATA_DO"].Value = parametry.DATA_DO;
					else
						cmdAkLimityList.Parameters["@P_DATA_DO"].Value = DBNull.Value;

					string errors = "";
					// On failure this returns before the row count and buttons below are updated.
					if (!DataMod.Data.GetTable(cmdAkLimityList, dsZmianaLimitow.AK_LIMITY_LIST, ref errors))
					{
						lblError.Text = Class.Wspolne.FormatError(errors);
						return;
					}
					// With the defaults this gives "NAZWISKO ASC".
					dvZmianaLimitow.Sort = SortingCol + " " + SortingDir;
					dgZmianaLimitow.DataBind();

					// If the remembered request is no longer in the new result, for example after
					// the filters change, it is forgotten and the grid selection cleared.
					if (Session["ZMIANA_LIMITOW_ROW"] != null)
					{
						Class.ZmianaLimitow.ZmianaLimitowRow zte = (Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
						if (dsZmianaLimitow.AK_LIMITY_LIST.Select("ID_WNIOSKU='" + zte.ID_WNIOSKU.ToString() + "'").Length == 0)
						{
							Session.Remove("ZMIANA_LIMITOW_ROW");
							dgZmianaLimitow.SelectedIndex = -1;
						}
					}
					// The first bind ran before a row was remembered, so after storing row 0 the
					// grid is bound again for ItemDataBound to highlight it.
					if (dsZmianaLimitow.AK_LIMITY_LIST.Rows.Count > 0 && dgZmianaLimitow.SelectedIndex == -1 && Session["ZMIANA_LIMITOW_ROW"] == null)
					{
						dgZmianaLimitow.SelectedIndex = 0;
						Session["ZMIANA_LIMITOW_ROW"] = new Class.ZmianaLimitow.ZmianaLimitowRow(dgZmianaLimitow.SelectedItem.Cells);
						dgZmianaLimitow.DataBind();
					}
				}
				catch (Exception ex)
				{
					lblError.Text = Class.Wspolne.FormatError(ex.Message + " " + ex.StackTrace);
				}
			}
			// For example, 12 rows show as " ( 12 )".
			lblLiczbaWierszy.Text = " ( " + dsZmianaLimitow.AK_LIMITY_LIST.Rows.Count.ToString() + " )";
			UstawPrzyciski();
		}
		/// <summary>
		/// Shades in silver the column whose SortExpression equals SortingCol and clears the color
		/// on all others.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i = 0; i < dgZmianaLimitow.Columns.Count; i++)
			{
				if (dgZmianaLimitow.Columns[i].SortExpression == SortingCol)
					dgZmianaLimitow.Columns[i].ItemStyle.BackColor = Color.Silver;
				else
					dgZmianaLimitow.Columns[i].ItemStyle.BackColor = Color.Empty;
			}
		}
		/// <summary>
		/// Everything starts disabled. Dodaj is shown if the user has function PAK, KJ or ZA; the
		/// nested checks amount to any one of them. If reading the functions fails, Edytuj and Usun
		/// stay disabled.
		/// </summary>
		private void UstawPrzyciski()
		{
			btnEdytuj.Enabled = false;
			btnUsun.Enabled = false;
			btnDodaj.Enabled = false;
			btnDodaj.Visible = false;

			string errors = "";
			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable fu = DataMod.Data.OdswiezFunkcjeUzytkownika(ref errors);
			if (errors != "")
			{
				lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + errors);
				return;
			}
			//wymagana funkcja by dodawać nowy wniosek
			if (fu != null && fu.Rows.Count > 0)
			{
				DataRow[] rr;
				rr = fu.Select("KOD = 'PAK'");
				if (rr != null && rr.Length > 0)
				{
					btnDodaj.Enabled = true;
					btnDodaj.Visible = true;
				}
				else
				{
					rr = fu.Select("KOD = 'KJ'");
					if (rr != null && rr.Length > 0)
					{
						btnDodaj.Enabled = true;
						btnDodaj.Visible = true;
					}
					else
					{
						rr = fu.Select("KOD = 'ZA'");
						if (rr != null && rr.Length > 0)
						{
							btnDodaj.Enabled = true;
							btnDodaj.Visible = true;
						}
					}
				}
			}
			if (Session["ZMIANA_LIMITOW_ROW"] != null)
			{
				Class.ZmianaLimitow.ZmianaLimitowRow zte = (Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
				// Usun is enabled only for WPR, DO_KJ and DO_ZA with the matching flag, while
				// DO_WYD and WYD allow editing only. Any other case just browses: for example,
				// DO_ZA with ZA="N" and KJ="T" falls to the last branch. Edytuj is enabled
				// whenever a row is remembered.
				if (zte.STATUS == "WPR" &&
					(zte.PAK == "T" || zte.KJ == "T"))
				{
					btnEdytuj.Text = "Edytuj";
					btnEdytuj.Enabled = true;
					btnUsun.Enabled = true;
				}
				else if (zte.STATUS == "DO_KJ" && zte.KJ == "T")
				{
					btnEdytuj.Text = "Edytuj";
					btnEdytuj.Enabled = true;
					btnUsun.Enabled = true;
				}
				else if (zte.STATUS == "DO_ZA" && zte.ZA == "T")
				{
					btnEdytuj.Text = "Edytuj";
					btnEdytuj.Enabled = true;
					btnUsun.Enabled = true;
				}
				else if (zte.STATUS == "DO_WYD" &&
					(zte.PAK == "T" || zte.KJ == "T"))
				{
					btnEdytuj.Text = "Edytuj";
					btnEdytuj.Enabled = true;
				}
				else if (zte.STATUS == "WYD" &&
					(zte.PAK == "T" || zte.KJ == "T"))
				{
					btnEdytuj.Text = "Edytuj";
					btnEdytuj.Enabled = true;
				}
				else
				{
					btnEdytuj.Text = "Przeglądaj";
					btnEdytuj.Enabled = true;
				}
			}
		}
		protected void btnDodaj_Click(object sender, System.EventArgs e)
		{
			// Clearing the remembered row means a new record starts with nothing selected.
			Session.Remove("ZMIANA_LIMITOW_ROW");
			Response.Redirect("AdmWspUmowy.aspx?ZRODLO=ZMIANA_LIMITOW", true);
		}
		protected void btnEdytuj_Click(object sender, System.EventArgs e)
		{
			if (Session["ZMIANA_LIMITOW_ROW"] != null)
			{
				// The mode follows the button text that UstawPrzyciski chose for the selected row.
				if (btnEdytuj.Text == "Przeglądaj")
					Response.Redirect("AdmZmianaLimitowSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
				else
					Response.Redirect("AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", true);
			}
		}
		protected void btnUsun_Click(object sender, System.EventArgs e)
		{
			if (Session["ZMIANA_LIMITOW_ROW"] != null)
			{
				Response.Redirect("AdmZmianaLimitowSzczegoly.aspx?AKCJA=USUN", true);
			}
		}
		/// <summary>
		/// Header and footer items are ignored. A row command remembers that row's cells as the
		/// selection and reloads the list.
		/// </summary>
		protected void dgZmianaLimitow_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item ||
				e.Item.ItemType == ListItemType.AlternatingItem ||
				e.Item.ItemType == ListItemType.SelectedItem)
			{
				Session["ZMIANA_LIMITOW_ROW"] = new Class.ZmianaLimitow.ZmianaLimitowRow(e.Item.Cells);
				Odswiez(true);
			}
		}
		protected void dgZmianaLimitow_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.SelectedItem ||
				e.Item.ItemType == ListItemType.Item ||
				e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Builds the postback target from the row's UniqueID plus "$ctl00", with ":"
				// replaced by "$". For example, "dgZmianaLimitow:_ctl2" becomes
				// "dgZmianaLimitow$_ctl2$ctl00".
				string uid = e.Item.UniqueID;
				uid = uid.Replace(":", "$");
				uid = uid + "$ctl00";
				// Cell 1 holds the request id compared with the remembered row. The match is shown
				// in gray with an orange hover. Other rows hover light blue and go back to
				// Gainsboro for Item and WhiteSmoke otherwise.
				if(Session["ZMIANA_LIMITOW_ROW"] != null && e.Item.Cells[1].Text == ((Class.ZmianaLimitow.ZmianaLimitowRow)(Session["ZMIANA_LIMITOW_ROW"])).ID_WNIOSKU.ToString())
				{
					e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='pointer';style.backgroundColor='Orange'");
					e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
					e.Item.BackColor = Color.Gray;
				}
				else
				{
					e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'");
					if (e.Item.ItemType == ListItemType.Item)
						e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
					else
						e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
				}
				// Clicking anywhere in the row posts back as the control named above.
				e.Item.Attributes.Add("onclick", "__doPostBack('" + uid + "','')");
			}
		}
		/// <summary>
		/// A new column starts ascending, and the same column toggles. For example, NAZWISKO ASC
		/// clicked again gives NAZWISKO DESC. The index is cleared, but the remembered row stays in
		/// session and is still highlighted.
		/// </summary>
		protected void dgZmianaLimitow_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression != SortingCol)
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if (SortingDir == "ASC")
					SortingDir = "DESC";
				else
					SortingDir = "ASC";
			}
			dgZmianaLimitow.SelectedIndex = -1;
			ZaznaczKolumne();
			Odswiez(true);
		}
		/// <summary>
		/// Stored in ViewState so it survives postbacks, defaulting to NAZWISKO.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (this.ViewState["SortingCol"] != null)
				{
					return this.ViewState["SortingCol"].ToString();
				}
				return "NAZWISKO";
			}
			set
			{
				this.ViewState["SortingCol"] = value;
			}
		}
		/// <summary>
		/// Defaults to ASC when ViewState holds no value.
		/// </summary>
		public string SortingDir
		{
			get
			{
				if (this.ViewState["SortingDir"] != null)
				{
					return this.ViewState["SortingDir"].ToString();
				}
				return "ASC";
			}
			set
			{
				this.ViewState["SortingDir"] = value;
			}
		}

		/// <summary>
		/// The components are created before base.OnInit, so they exist by the time Page_Load runs.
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
			this.dvZmianaLimitow = new System.Data.DataView();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdAkLimityList = new System.Data.SqlClient.SqlCommand();
			this.dsZmianaLimitow = new DsZmianaLimitow();
			((System.ComponentModel.ISupportInitialize)(this.dvZmianaLimitow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLimitow)).BeginInit();
			// 
			// dvZmianaLimitow
			// 
			this.dvZmianaLimitow.Table = this.dsZmianaLimitow.AK_LIMITY_LIST;
			// 
			// conn
			// 
			this.conn.FireInfoMessageEventOnUserErrors = false;
			// 
			// cmdAkLimityList
			// 
			this.cmdAkLimityList.CommandText = "dbo.[AK_LIMITY_LIST]";
			this.cmdAkLimityList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkLimityList.Connection = this.conn;
			this.cmdAkLimityList.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																								  new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																								  new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
																								  new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 10),
																								  new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1),
																								  new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
																								  new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30),
																								  new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 30),
																								  new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11),
																								  new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50),
																								  new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 4),
																								  new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 4)});
			// 
			// dsZmianaLimitow
			// 
			this.dsZmianaLimitow.DataSetName = "DsZmianaLimitow";
			this.dsZmianaLimitow.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			((System.ComponentModel.ISupportInitialize)(this.dvZmianaLimitow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLimitow)).EndInit();

		}

		/// <summary>
		/// The cast throws InvalidCastException if the page is given a master of any other type.
		/// </summary>
		public AdmWspFiltry1 Master
		{
			get { return (AdmWspFiltry1)this.Page.Master; }
		}
	}
}
