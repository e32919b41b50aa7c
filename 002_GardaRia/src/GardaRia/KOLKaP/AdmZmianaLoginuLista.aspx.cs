/*
 * Lists the rows of AK_ZMIANA_LOGINU_LIST in a sortable grid, filtered by unit, status, name, file
 * number, PESEL and the current-contracts checkbox. On first load it clears session entries left
 * by related pages, fills the unit and status lists, loads the grid and marks the sort column. The
 * selected row lives in Session["ZL_ROW"]: Odswiez checks it against freshly loaded rows or falls
 * back to the first row, ItemDataBound highlights it, and UstawPrzyciski and the button handlers
 * read it. Sort column and direction are kept in ViewState across postbacks, and button
 * availability depends on the user's function codes (PAK, KJ, AK) and the selected row's status
 * and flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmZmianaLoginuLista.
	/// </summary>
	public class AdmZmianaLoginuLista : Page
	{
		protected DsZmianaLoginu dsZmianaLoginu;
		protected System.Data.DataView dvZmianaLoginu;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
		protected System.Web.UI.WebControls.TextBox tbNazwisko;
		protected System.Web.UI.WebControls.TextBox tbImie;
		protected System.Web.UI.WebControls.TextBox tbPesel;
		protected System.Web.UI.WebControls.CheckBox cbAktualneUmowy;
		protected System.Web.UI.WebControls.Label lblJednostka;
		protected System.Web.UI.WebControls.DropDownList ddlJednostka;
		protected System.Web.UI.WebControls.DropDownList ddlStatus;
		protected System.Web.UI.WebControls.Button btnOdswiez;
		protected System.Web.UI.WebControls.Button btnDodaj;
		protected System.Web.UI.WebControls.Button btnEdytuj;
		protected System.Web.UI.WebControls.Button btnUsun;
		protected System.Web.UI.WebControls.DataGrid dgWnioski;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a connection string the page writes only the no-session message and stops,
			// so no list is loaded and no button state is set.
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			if (!IsPostBack)
			{
				// After an add action the remembered row is dropped, so Odswiez selects the first
				// row; after other actions ZL_ROW stays and the previously chosen row remains
				// highlighted.
				if (Session["ZL_AKCJA"] != null && Session["ZL_AKCJA"].ToString() == "DODAJ")
					Session.Remove("ZL_ROW");
				
				Session.Remove("ZL_AKCJA");

				// powiązane formy
				Session.Remove("ZATRUDNIENIE_ROW");
				Session.Remove("ZATRUDNIENIE_ADRESY_ROW");
				Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
				Session.Remove("ZATRUDNIENIE_AKCJA");
				Session.Remove("WSP_PU_ROW");
				Session.Remove("WSP_PU_AKCJA");
				Session.Remove("KARA_NAGRODA_ROW");
				Session.Remove("KN_AKCJA");

				// The unit and status lists must be filled before Odswiez, because it reads their
				// selected values as filters.
				OdswiezMPZ();
				OdswiezStatus();
				Odswiez();
				ZaznaczKolumne();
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
			this.dsZmianaLoginu = new DsZmianaLoginu();
			this.dvZmianaLoginu = new System.Data.DataView();
			this.conn = new System.Data.SqlClient.SqlConnection();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLoginu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvZmianaLoginu)).BeginInit();
			this.dgWnioski.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemCreated);
			this.dgWnioski.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgWnioski_ItemCommand);
			this.dgWnioski.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgWnioski_SortCommand);
			this.dgWnioski.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemDataBound);
			// 
			// dsZmianaLoginu
			// 
			this.dsZmianaLoginu.DataSetName = "DsZmianaLoginu";
			this.dsZmianaLoginu.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvZmianaLoginu
			// 
			this.dvZmianaLoginu.Table = this.dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLoginu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvZmianaLoginu)).EndInit();

		}
		#endregion
		
		#region Odswiez
		/// <summary>
		/// Builds the stored-procedure call from the filter controls, loads the table, sorts and
		/// binds the grid, then reconciles ZL_ROW with the new rows. UstawPrzyciski runs after the
		/// try block, so it also runs when an exception was caught and shown in lblError.
		/// </summary>
		private void Odswiez()
		{
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.CommandText = "dbo.AK_ZMIANA_LOGINU_LIST";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Connection = conn;

				cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
				cmd.Parameters.Add("@P_IMIE", SqlDbType.VarChar, 50);
				cmd.Parameters.Add("@P_NAZWISKO", SqlDbType.VarChar, 50);
				cmd.Parameters.Add("@P_NR_KARTOTEKI", SqlDbType.VarChar, 50);
				cmd.Parameters.Add("@P_PESEL", SqlDbType.VarChar, 20);
				cmd.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier);
				cmd.Parameters.Add("@P_AKTUALNE", SqlDbType.Char, 1);
				cmd.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 20);

				// The cast needs a Guid under ID_FIRMY in the session; anything else throws and
				// ends up in lblError through the catch below.
				cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

				// An empty unit selection sends NULL; a non-empty value must parse as a Guid,
				// otherwise the exception is reported in lblError.
				if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue.ToString() != "")
					cmd.Parameters["@P_ID_MPZ"].Value = new Guid(ddlJednostka.SelectedValue.ToString());
				else
					cmd.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;

				// Each empty text box sends NULL instead of an empty string, e.g. an empty tbImie
				// gives @P_IMIE = DBNull.
				if (tbImie.Text != "")
					cmd.Parameters["@P_IMIE"].Value = tbImie.Text;
				else
					cmd.Parameters["@P_IMIE"].Value = System.DBNull.Value;

				if (tbNazwisko.Text != "")
					cmd.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
				else
					cmd.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;

				if (tbNrKartoteki.Text != "")
					cmd.Parameters["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
				else
					cmd.Parameters["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;

				if (tbPesel.Text != "")
					cmd.Parameters["@P_PESEL"].Value = tbPesel.Text;
				else
					cmd.Parameters["@P_PESEL"].Value = System.DBNull.Value;

				// The checkbox always sends T or N, never NULL.
				if (cbAktualneUmowy.Checked)
					cmd.Parameters["@P_AKTUALNE"].Value = "T";
				else
					cmd.Parameters["@P_AKTUALNE"].Value = "N";

				if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue.ToString() != "")
					cmd.Parameters["@P_STATUS"].Value = ddlStatus.SelectedValue.ToString();
				else
					cmd.Parameters["@P_STATUS"].Value = System.DBNull.Value;

				string errMsg = "";
				if (!DataMod.Data.GetTable(cmd, dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST, ref errMsg))
				{
					lblError.Text = Wspolne.FormatError(errMsg);
					return;
				}
			
				// With no sort stored in ViewState this becomes "NAZWISKO ASC".
				dvZmianaLoginu.Sort = SortingCol + " " + SortingDir;
				dgWnioski.DataBind();


				if (dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST.Rows.Count > 0 && Session["ZL_ROW"] != null)
				{
					ZmianaLoginu.ZmianaLoginuRow selectedRow = (ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];
					// The remembered row is looked up by ID_WNIOSKU among the new rows; if the
					// filters excluded it, ZL_ROW is cleared so the next block selects the first
					// row instead.
					DataRow[] row = dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST.Select("ID_WNIOSKU='" + selectedRow.ID_WNIOSKU.ToString() + "'");

					if (row == null || row.Length == 0)
					{
						Session["ZL_ROW"] = null;
					}
				}

				// Only when nothing is remembered does the first row on the grid get selected,
				// stored from its cells and given the same gray styling that ItemDataBound gives
				// the selected row.
				if (dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST.Rows.Count > 0 && dgWnioski.SelectedIndex == -1 && Session["ZL_ROW"] == null)
				{ 
					dgWnioski.SelectedIndex = 0;
					Session["ZL_ROW"] = new ZmianaLoginu.ZmianaLoginuRow(dgWnioski.SelectedItem.Cells);
				
					dgWnioski.SelectedItem.Attributes.Add("onmouseover", "javascript:style.cursor='hand';javascript:style.cursor='pointer';style.backgroundColor='Orange'");
					dgWnioski.SelectedItem.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
					dgWnioski.SelectedItem.BackColor = System.Drawing.Color.Gray;
				} 

				// An empty result clears the selection, so UstawPrzyciski leaves edit and delete
				// disabled.
				if (dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST.Rows.Count <= 0)
				{
					Session["ZL_ROW"] = null;
				}

				
				// Saved so that OdswiezStatus restores this status the next time the page loads
				// fresh.
				Session["ZL_STATUS"] = ddlStatus.SelectedValue.ToString();
			}
			catch(Exception ex)
			{
				lblError.Text = Wspolne.FormatError("Błąd podczas odświerzania: " + ex.Message + " " + ex.StackTrace);
			}
			UstawPrzyciski();
		}

		#endregion
		#region OdswiezStatus
		/// <summary>
		/// Fills five fixed statuses whose values match the STATUS checks in UstawPrzyciski. With
		/// no saved status the default is WPR, then the KJ and AK checks override it in that order,
		/// so a user holding both KJ and AK gets DO_AKC_AK; the PAK check sets WPR again and
		/// changes nothing.
		/// </summary>
		private void OdswiezStatus()
		{
			ddlStatus.Items.Clear();
			ListItem item1 = new ListItem("-Wybierz status-", "");
			ListItem item2 = new ListItem("Wprowadzony", "WPR");
			ListItem item3 = new ListItem("Do akceptacji kierownika jednostki", "DO_AKC_KJ");
			ListItem item4 = new ListItem("Do akceptacji administratora kadrowego", "DO_AKC_AK");
			ListItem item5 = new ListItem("Zrealizowany", "ZREALIZ");

			ddlStatus.Items.Add(item1);
			ddlStatus.Items.Add(item2);
			ddlStatus.Items.Add(item3);
			ddlStatus.Items.Add(item4);
			ddlStatus.Items.Add(item5);
					
			if (Session["ZL_STATUS"] == null)
			{
				DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcjeU = OdswiezFunkcjeUzytkownika();

				ddlStatus.SelectedValue = "WPR";

				if (dtFunkcjeU != null && dtFunkcjeU.Rows.Count > 0)
				{
					DataRow[] row = dtFunkcjeU.Select("KOD = 'PAK'");
					if (row != null && row.Length > 0)
					{
						ddlStatus.SelectedValue = "WPR";
					}

					row = dtFunkcjeU.Select("KOD = 'KJ'");
					if (row != null && row.Length > 0)
					{
						ddlStatus.SelectedValue = "DO_AKC_KJ";
					}

					row = dtFunkcjeU.Select("KOD = 'AK'");
					if (row != null && row.Length > 0)
					{
						ddlStatus.SelectedValue = "DO_AKC_AK";
					}
				}
			}
			else
			{
				ddlStatus.SelectedValue = Session["ZL_STATUS"].ToString();
			}
		}
		#endregion
		#region OdswiezMPZ
		/// <summary>
		/// Loads every unit of the company (P_WSZYSTKIE = 1) into the unit list, showing NAZWA and
		/// using ID_MPZ as the value; on failure the error is shown and the list is left unbound.
		/// </summary>
		private void OdswiezMPZ()
		{
			string errMsg = "";
			SortedList parametry = new SortedList();
			parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
			parametry["P_WSZYSTKIE"] = 1;

			DataTable dt = new DataTable();

			if (!DataMod.Data.Mpz(parametry, dt, ref errMsg))
			{
				lblError.Text = Wspolne.FormatError(errMsg);
				return;
			}

			ddlJednostka.DataSource = dt;
			ddlJednostka.DataTextField = "NAZWA";
			ddlJednostka.DataValueField = "ID_MPZ";
			ddlJednostka.DataBind();
		}
		#endregion
		#region OdswiezFunkcjeUzytkownika
		/// <summary>
		/// Opens its own connection from the session string and returns the user's function rows.
		/// On failure it shows the error and returns the empty table, which callers treat as having
		/// no functions. Since UstawPrzyciski calls it, every refresh queries the database again.
		/// </summary>
		private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
		{
			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
			
			SqlCommand cmdF = new SqlCommand
			{
				CommandType = CommandType.StoredProcedure, 
				CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]", 
				Parameters = {{"@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier}, {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier}}, 
				Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString())
			};
			cmdF.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
			cmdF.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
			string errMsg = "";

			if (!DataMod.Data.GetTable(cmdF, dt, ref errMsg))
			{
				lblError.Text = Wspolne.FormatError("Błąd odczytu funkcji użytkownika: " + errMsg);
			}

			return dt;
		}
		#endregion

		/// <summary>
		/// Disables all buttons, then enables them by role and status. Add needs function PAK or
		/// KJ. Edit is enabled whenever a row is selected, and its text picks view or edit mode in
		/// btnEdytuj_Click; the KJ, AK and PAK flags here come from the selected row, not from the
		/// function table. Example: a DO_AKC_KJ row with KJ = 'T' gives "Edytuj" and enables
		/// delete, while KJ = 'N' gives "Przeglądaj" with delete disabled.
		/// </summary>
		private void UstawPrzyciski()
		{
			btnEdytuj.Enabled = false;
			btnUsun.Enabled = false;

			btnDodaj.Enabled = false;

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcjeU = OdswiezFunkcjeUzytkownika();

			if (dtFunkcjeU != null && dtFunkcjeU.Rows.Count > 0)
			{
				DataRow[] row = dtFunkcjeU.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					btnDodaj.Enabled = true;
				}
				else
				{
					row = dtFunkcjeU.Select("KOD = 'KJ'");
					if (row != null && row.Length > 0)
					{
						btnDodaj.Enabled = true;
					}
				}
			}

			if (Session["ZL_ROW"] != null)
			{
				btnEdytuj.Enabled = true;

				ZmianaLoginu.ZmianaLoginuRow selectedZL = (ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"];

				bool isKJ = selectedZL.KJ.ToUpper() == "T";
				bool isAK = selectedZL.AK.ToUpper() == "T";
				bool isPAK = selectedZL.PAK.ToUpper() == "T";

				// For a WPR row without the PAK or KJ flag, the button text is left as it was and
				// delete stays disabled.
				if (selectedZL.STATUS == "WPR" && (isPAK || isKJ))
				{
					btnEdytuj.Text = "Edytuj";
					btnUsun.Enabled = true;
				}
				else if (selectedZL.STATUS == "DO_AKC_KJ")
				{
					if (isKJ)
					{
						btnEdytuj.Text = "Edytuj";
						btnUsun.Enabled = true;
					}
					else
					{
						btnEdytuj.Text = "Przeglądaj";
					}
				}
				else if (selectedZL.STATUS == "DO_AKC_AK")
				{
					if (isAK)
					{
						btnEdytuj.Text = "Edytuj";
						btnUsun.Enabled = true;
					}
					else
					{
						btnEdytuj.Text = "Przeglądaj";
					}
				}
				else
				{
					btnEdytuj.Text = "Przeglądaj";
				}
			}
		}

		#region Przyciski: Dodaj, Edytuj, Usun, Odswiez
		protected void btnDodaj_Click(object sender, System.EventArgs e)
		{
			Session.Remove("ZL_ROW");
			// The STRONA parameter names this page as the place to return to after the employee is
			// chosen; passing true ends the current response.
			Response.Redirect("AdmPracownicyWybierz.aspx?STRONA=AdmZmianaLoginuLista.aspx", true);
		}

		protected void btnEdytuj_Click(object sender, System.EventArgs e)
		{
			if (Session["ZL_ROW"] != null)
			{
				// The text set by UstawPrzyciski decides the mode, so the two literals must stay
				// identical.
				if (btnEdytuj.Text == "Przeglądaj")
					Response.Redirect("AdmZmianaLoginuSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
				else
					Response.Redirect("AdmZmianaLoginuSzczegoly.aspx?AKCJA=EDYTUJ", true);
			}
		}

		protected void btnUsun_Click(object sender, System.EventArgs e)
		{
			if (Session["ZL_ROW"] != null)
			{
				// Nothing is deleted here; the details page receives AKCJA=USUN and the row stays
				// in ZL_ROW.
				Response.Redirect("AdmZmianaLoginuSzczegoly.aspx?AKCJA=USUN", true);
			}
		}

		protected void btnOdswiez_Click(object sender, System.EventArgs e)
		{
			Odswiez();
		}
		#endregion
		
		#region dgWnioski events
		/// <summary>
		/// A new column starts ascending and the same column flips direction. Because the default
		/// column is NAZWISKO, the first click on NAZWISKO gives DESC. The grid index is reset, but
		/// ZL_ROW stays, so the same request remains highlighted after re-sorting.
		/// </summary>
		private void dgWnioski_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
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

			dgWnioski.SelectedIndex = -1;
			ZaznaczKolumne();
			Odswiez();
		}

		/// <summary>
		/// Only data rows count; the clicked row's cells become the new selection and the reload
		/// re-binds the grid and recomputes the buttons.
		/// </summary>
		private void dgWnioski_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
			{
				Session["ZL_ROW"] = new ZmianaLoginu.ZmianaLoginuRow(e.Item.Cells);
				Odswiez();
			}
		}

		/// <summary>
		/// Appends the total row count to the pager, e.g. "( 37 )"; this counts the whole loaded
		/// table, not only the current page.
		/// </summary>
		private void dgWnioski_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST.Rows.Count > 0 && e.Item.ItemType == ListItemType.Pager)
			{
				TableCell c = (TableCell)e.Item.Controls[0];
				Label info = new Label();

				info.Text = "&nbsp;&nbsp;&nbsp;( " + dsZmianaLoginu.AK_ZMIANA_LOGINU_LIST.Rows.Count.ToString() + " )";

				info.ID = "lblPager";
				c.Controls.Add(info);
			}
		}

		private void dgWnioski_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Builds the postback target from the row's UniqueID, with ':' turned into '$' and
				// "$ctl00" appended for the row's first child control, so a click anywhere on the
				// row posts back under that control's name.
				String selectID = e.Item.UniqueID;
				selectID = selectID.Replace(":", "$");
              	selectID += "$ctl00";
				
				// Cell 1 must hold the ID_WNIOSKU text for the selected row to be recognised. That
				// row gets gray with orange hover; other rows get a light blue hover and, on
				// mouse-out, Gainsboro or WhiteSmoke depending on item type.
				if (Session["ZL_ROW"] != null && e.Item.Cells[1].Text == ((ZmianaLoginu.ZmianaLoginuRow)Session["ZL_ROW"]).ID_WNIOSKU.ToString())
				{
					e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';javascript:style.cursor='pointer';style.backgroundColor='Orange'");
					e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
					e.Item.BackColor = System.Drawing.Color.Gray;
				}
				else
				{
					e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';javascript:style.cursor='pointer';style.backgroundColor='LightBlue'");						
					if (e.Item.ItemType == ListItemType.Item)
						e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
					else
						e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
				}
				
				e.Item.Attributes.Add("onclick", "__doPostBack('" + selectID + "','')");
			}
		}
		#endregion
	   
		/// <summary>
		/// Shades only the column whose SortExpression equals the current sort column and clears
		/// the shading of every other column.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i = 0; i < dgWnioski.Columns.Count; i++)
			{
				if (dgWnioski.Columns[i].SortExpression == SortingCol)
					dgWnioski.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
				else
					dgWnioski.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
			}
		}

		/// <summary>
		/// Backed by ViewState with NAZWISKO as the default; the value must match a column
		/// SortExpression and a column of the table, since it is put straight into the DataView
		/// sort string.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (this.ViewState["SortingCol"] != null)
					return this.ViewState["SortingCol"].ToString();
				else	
					return "NAZWISKO";
			}
			set {this.ViewState["SortingCol"] = value;}
		}

		/// <summary>
		/// Holds either ASC or DESC and defaults to ASC when ViewState has no value.
		/// </summary>
		public String SortingDir
		{
			get
			{
				if (this.ViewState["SortingDir"] != null)
					return this.ViewState["SortingDir"].ToString();
				else
					return "ASC";
			}
			set {this.ViewState["SortingDir"] = value;}
		}
	}
}
