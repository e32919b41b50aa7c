/*
 * Shows a list of contracts and, for the selected contract, its annexes. Both lists are loaded
 * through stored procedures into one typed dataset and bound to two grids. Page_Load takes the
 * connection string from the session, and on the first request Odswiez loads the contracts and
 * then selects the first row, which stores that row's id in the session under UM_ID_UMOWY and
 * loads the annexes for it. Both lists are filtered by the worker id from the query string and by
 * the active-only radio list. Sort column and direction live in ViewState and are shared by both
 * grids, and row binding colors rows whose date range covers the current month.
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
using System.Globalization;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	public class UmowyLista : System.Web.UI.Page
	{
		/// <summary>
		/// Typed dataset holding the UMOWY_LIST and ANEKSY_LISTY tables, which dvUmowy and dvAneksy
		/// view.
		/// </summary>
		protected DsUmowy dsUmowy;
		/// <summary>
		/// Connection used by cmdUmowyPrzegladaieList; Page_Load replaces its connection string
		/// with the one from the session before any query runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.DataView dvUmowy;
		protected System.Data.DataView dvAneksy;
		protected System.Data.SqlClient.SqlCommand cmdUmowyPrzegladaieList;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.RadioButtonList rblAktywne;
		protected System.Web.UI.WebControls.Label lblUmowy;
		protected System.Web.UI.WebControls.DataGrid dgUmow;
		protected System.Web.UI.WebControls.Label lblAneksy;
		protected System.Web.UI.WebControls.DataGrid dgAneksy;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a session connection string nothing is loaded and only the no-session
			// message is written.
			if (Session["CONNECTION_STRING"] != null)
			{
				this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Class.Wspolne.noSession);
				return;
			}

			// Data is loaded only on the first request; on postbacks the grid, sort and filter
			// handlers reload what they need.
			if (!this.IsPostBack)
			{
				if (Request["NAZWISKO_IMIE"] != null
					&& Request["NAZWISKO_IMIE"].ToString() != "")
				{
					this.lblOpis.Text += " " + HttpUtility.HtmlEncode(Request["NAZWISKO_IMIE"].ToString());
				}
				this.Odswiez();
			}
			
		}
		private void Odswiez()
		{
			// Sprawdzenie sesji
			if (Session["ID_FIRMY"] == null)
			{
				Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA", true);
				return;
			}
			// Selecting the first row runs the Select branch of dgUmow_ItemCommand, so UM_ID_UMOWY
			// is overwritten with that row's id on every refresh and the annex grid follows it.
			OdswiezUmowy();
			if (this.dgUmow.Items.Count>0)
			{
				this.dgUmow_ItemCommand(dgUmow, new DataGridCommandEventArgs(dgUmow.Items[0], "Select", new CommandEventArgs("Select", null)));
			}

		}
		private void OdswiezUmowy()
		{			
			// An empty or missing worker id becomes DBNull, and a value that is not a GUID makes
			// the Guid constructor throw FormatException.
			if (Request["ID_PRACOWNIKA"] != null
				&& Request["ID_PRACOWNIKA"].ToString() != "")
			{
				this.cmdUmowyPrzegladaieList.Parameters["@P_ID_PRACOWNIKA"].Value = new Guid(Request["ID_PRACOWNIKA"].ToString());
			}
			else
			{
				this.cmdUmowyPrzegladaieList.Parameters["@P_ID_PRACOWNIKA"].Value = DBNull.Value;
			}
			// The contract id is always null here, so the procedure is not narrowed to a single
			// contract.
			this.cmdUmowyPrzegladaieList.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;

			if (this.rblAktywne.SelectedValue != null
				&& this.rblAktywne.SelectedValue.ToString() == "T")
			{
				this.cmdUmowyPrzegladaieList.Parameters["@P_AKTYWNE"].Value = "T";
			}
			else
			{
				this.cmdUmowyPrzegladaieList.Parameters["@P_AKTYWNE"].Value = DBNull.Value;
			}
			string message = "";
			// When GetTable reports failure, its message is shown and the grid keeps its previous
			// binding.
			if (!Data.GetTable(cmdUmowyPrzegladaieList, dsUmowy.UMOWY_LIST, ref message))
			{
				this.lblError.Text = Class.Wspolne.FormatError(message);
				return;
			}

			// Produces a sort string such as "RODZAJ_UMOWY ASC" with the defaults, applied to the
			// view before binding.
			this.dvUmowy.Sort = this.SortingCol + " " + this.SortingDir;
			this.dgUmow.DataBind(); 
		}
		private void OdswiezAneksy()
		{
			if (Session["CONNECTION_STRING"] == null)
			{
				Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA", true);
				return;
			}

			// Builds its own command and connection on each call instead of reusing conn and
			// cmdUmowyPrzegladaieList; the parameters match the contract command.
			System.Data.SqlClient.SqlCommand cmdList = new SqlCommand();
			cmdList.CommandText = "dbo.[UMOWY_ANEKSY_PRZEGLADANIE_LIST]";
			cmdList.CommandType = CommandType.StoredProcedure;
			cmdList.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

			cmdList.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null));
			cmdList.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
			cmdList.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16));
			cmdList.Parameters.Add(new SqlParameter("@P_AKTYWNE", SqlDbType.Char, 1));

			if (Request["ID_PRACOWNIKA"] != null
				&& Request["ID_PRACOWNIKA"].ToString() != "")
			{
				cmdList.Parameters["@P_ID_PRACOWNIKA"].Value = new Guid(Request["ID_PRACOWNIKA"].ToString());
			}
			else
			{
				cmdList.Parameters["@P_ID_PRACOWNIKA"].Value = DBNull.Value;
			}
			// The contract filter comes from the session value set by dgUmow_ItemCommand, so
			// annexes follow the selected contract row.
			if (Session["UM_ID_UMOWY"] != null
				&& Session["UM_ID_UMOWY"].ToString() != "")
			{
				cmdList.Parameters["@P_ID_UMOWY"].Value = new Guid(Session["UM_ID_UMOWY"].ToString());
			}
			else
			{
				cmdList.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
			}

			if (this.rblAktywne.SelectedValue != null
				&& this.rblAktywne.SelectedValue.ToString() == "T")
			{
				cmdList.Parameters["@P_AKTYWNE"].Value = "T";
			}
			else
			{
				cmdList.Parameters["@P_AKTYWNE"].Value = DBNull.Value;
			}
			string message = "";
			if (!Data.GetTable(cmdList, dsUmowy.ANEKSY_LISTY, ref message))
			{
				this.lblError.Text = Class.Wspolne.FormatError(message);
				return;
			}

			// Uses the same sort column as the contract grid, so the sort expression must name a
			// column that ANEKSY_LISTY also has.
			this.dvAneksy.Sort = this.SortingCol + " " + this.SortingDir;
			this.dgAneksy.DataBind(); 
		}
				
		/// <summary>
		/// Kept in ViewState so the choice survives postbacks; it defaults to RODZAJ_UMOWY when
		/// nothing has been stored yet.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (this.ViewState["SortingCol"] != null)
				{
					return this.ViewState["SortingCol"].ToString();
				}
				else
				{
					return "RODZAJ_UMOWY";
				}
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
				{
					return this.ViewState["SortingDir"].ToString();
				}
				else
				{
					return "ASC";
				}
			}
			set
			{
				this.ViewState["SortingDir"] = value;
			}
		}
		
		/// <summary>
		/// Gives the column whose SortExpression matches the current sort column a silver
		/// background and clears it on every other column.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int col = 0; col < this.dgUmow.Columns.Count; col++)
			{
				if (this.dgUmow.Columns[col].SortExpression == this.SortingCol)
				{
					this.dgUmow.Columns[col].ItemStyle.BackColor = Color.Silver;
				}
				else
				{
					this.dgUmow.Columns[col].ItemStyle.BackColor = Color.Empty;
				}
			}
		}
		private void ZaznaczKolumneAneksy()
		{
			for (int col = 0; col < this.dgAneksy.Columns.Count; col++)
			{
				if (this.dgAneksy.Columns[col].SortExpression == this.SortingCol)
				{
					this.dgAneksy.Columns[col].ItemStyle.BackColor = Color.Silver;
				}
				else
				{
					this.dgAneksy.Columns[col].ItemStyle.BackColor = Color.Empty;
				}
			}
		}

		/// <summary>
		/// Cell 1 must hold the contract id, because OdswiezAneksy later parses it as a Guid.
		/// </summary>
		private void dgUmow_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName == "Select")
			{
				if (Session["UM_ID_UMOWY"] == null
					|| Session["UM_ID_UMOWY"].ToString() == "")
				{
					Session.Add("UM_ID_UMOWY", e.Item.Cells[1].Text);
				}
				else
				{
					Session["UM_ID_UMOWY"] = e.Item.Cells[1].Text;
				}
				// The contracts are rebound after the session id changes so that
				// dgUmow_ItemDataBound highlights the newly selected row.
				OdswiezUmowy();
				OdswiezAneksy();
			}
		}		

	
		/// <summary>
		/// Each of cells 7, 10 and 11 is parsed into dtOd, dtDo and dtRozw; a blank cell or one
		/// that fails Convert.ToDateTime keeps DateTime.MaxValue.
		/// </summary>
		private void dgUmow_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			DateTime dtOd = DateTime.MaxValue;
			DateTime dtDo = DateTime.MaxValue;
			DateTime dtRozw = DateTime.MaxValue;
			int rok = 0;
			int mc = 0;

			DateTime dtDzis = System.DateTime.Now.Date;
			mc = dtDzis.Month;
			dtDzis = System.DateTime.Now.Date;
			rok= dtDzis.Year;

			if (e.Item.Cells[7].Text != "")
			{
				try
				{
					dtDzis = System.Convert.ToDateTime(e.Item.Cells[7].Text);
					dtOd = dtDzis.Date;
				}
				catch
				{
				}
			}

			if (e.Item.Cells[10].Text != "")
			{
				try
				{
					dtDzis = System.Convert.ToDateTime(e.Item.Cells[10].Text);
					dtDo = dtDzis.Date;
				}
				catch
				{
				}
			}
			if (e.Item.Cells[11].Text != "")
			{
				try
				{
					dtDzis = System.Convert.ToDateTime(e.Item.Cells[11].Text);
					dtRozw = dtDzis.Date;
				}
				catch
				{
				}
			}
			if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				string s;
				// Turns the row's UniqueID into a postback target ending in $ctl00, so a click
				// anywhere on the row posts back as the row's first child control.
				s = e.Item.UniqueID;
				s = s.Replace(":", "$");
				s = s + "$ctl00";
				if (Session["UM_ID_UMOWY"] != null 
					&& e.Item.Cells[1].Text == Session["UM_ID_UMOWY"].ToString())
				{
					// Dates are compared as year*12+month. Example: for the current month index
					// Y*12+3, a start of (Y-1)*12+12 = Y*12 is not later and passes. A MaxValue
					// start fails, while a MaxValue end or dtRozw passes as open-ended.
					if (dtOd.Year*12+dtOd.Month <= rok*12+mc
						&& dtDo.Year*12+dtDo.Month >= rok*12+mc &&
						dtRozw.Year*12+dtRozw.Month >= rok*12+mc)
					{
						e.Item.ForeColor = System.Drawing.Color.GreenYellow;
					}
					e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
					e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
					e.Item.BackColor = System.Drawing.Color.Gray;

				}
				else
				{
					// This is the color the row returns to on mouse-out: Gainsboro for plain
					// items, WhiteSmoke for alternating rows, and White once the row is marked
					// active.
					string mout = "WhiteSmoke";
					if (e.Item.ItemType == ListItemType.Item)
					{
						mout = "Gainsboro";
					}
					if (dtOd.Year*12+dtOd.Month <= rok*12+mc
						&& dtDo.Year*12+dtDo.Month >= rok*12+mc &&
						dtRozw.Year*12+dtRozw.Month >= rok*12+mc)
					{

						e.Item.ForeColor = System.Drawing.Color.Green;
						e.Item.BackColor = System.Drawing.Color.White;
						mout = "White";
					}
					e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
					if (e.Item.ItemType == ListItemType.Item)
					{
						e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='" + mout + "'");
					}
					else
					{
						e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='" + mout + "'");
					}

				}
				e.Item.Attributes.Add("onclick", "__doPostBack('"+ s + "','')"); 
			}
		}

		private void dgUmow_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Clearing SelectedIndex avoids keeping a row index from the previous page; the annex
			// grid is not reloaded here.
			dgUmow.CurrentPageIndex = e.NewPageIndex;
			dgUmow.SelectedIndex = -1;
			OdswiezUmowy();
		}

		private void dgUmow_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{

			// Choosing a new column starts ascending, and choosing the same column again toggles
			// between ASC and DESC.
			if (e.SortExpression != this.SortingCol)
			{
				this.SortingCol = e.SortExpression;
				this.SortingDir = "ASC";
			}
			else
			{
				if (this.SortingDir == "ASC")
				{
					this.SortingDir = "DESC";
				}
				else
				{
					this.SortingDir = "ASC";
				}				
			}
			dgUmow.SelectedIndex = -1;
			ZaznaczKolumne();
			this.OdswiezUmowy();
		}
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the grid event handlers before base.OnInit, so they are in
		/// place when postback events are raised.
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
			this.dsUmowy = new GardaRia.DataMod.DsUmowy();
			this.cmdUmowyPrzegladaieList = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dvUmowy = new System.Data.DataView();
			this.dvAneksy = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsUmowy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvAneksy)).BeginInit();
			this.dgUmow.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgUmow_ItemCommand);
			this.dgUmow.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgUmow_PageIndexChanged);
			this.dgUmow.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgUmow_SortCommand);
			this.dgUmow.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgUmow_ItemDataBound);
			this.dgAneksy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgAneksy_SortCommand);
			this.dgAneksy.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAneksy_ItemDataBound);
			// 
			// dsUmowy
			// 
			this.dsUmowy.DataSetName = "DsUmowy";
			this.dsUmowy.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// cmdUmowyPrzegladaieList
			// 
			this.cmdUmowyPrzegladaieList.CommandText = "dbo.[UMOWY_PRZEGLADANIE_LIST]";
			this.cmdUmowyPrzegladaieList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUmowyPrzegladaieList.Connection = this.conn;
			this.cmdUmowyPrzegladaieList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUmowyPrzegladaieList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUmowyPrzegladaieList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUmowyPrzegladaieList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;pers" +
    "ist security info=True;initial catalog=KOLKaP_TEST;password=";
			// 
			// dvUmowy
			// 
			this.dvUmowy.Table = this.dsUmowy.UMOWY_LIST;
			// 
			// dvAneksy
			// 
			this.dvAneksy.Table = this.dsUmowy.ANEKSY_LISTY;
			((System.ComponentModel.ISupportInitialize)(this.dsUmowy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvAneksy)).EndInit();

		}
		#endregion

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// Redirects only when STRONA is non-empty and passes CzyAdresLokalny; otherwise the
			// click does nothing.
			if (Request["STRONA"] != null
				&& Request["STRONA"].ToString() != ""
				&& CzyAdresLokalny(Request["STRONA"].ToString()))
			{
				Response.Redirect(Request["STRONA"].ToString()+"?STRONA=UmowyLista.aspx", true);
			}
		}

		/// <summary>
		/// Accepts only well-formed relative URIs. It rejects forms starting with //, such as
		/// //host/page, which browsers resolve to another host, and any backslash.
		/// </summary>
		private static bool CzyAdresLokalny(string adres)
		{
			return Uri.IsWellFormedUriString(adres, UriKind.Relative)
				&& !adres.StartsWith("//")
				&& adres.IndexOf('\\') < 0;
		}

		private void dgAneksy_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Unlike dgUmow_ItemDataBound there is no item type check; header and footer text
			// fails to parse, so dtOd stays MaxValue and the row is never colored.
			if (e.Item != null)
			{
				DateTime dtOd = DateTime.MaxValue;
				DateTime dtDo = DateTime.MaxValue;
				DateTime dtDzisiaj = DateTime.MaxValue;
				DateTime dtUmDo = DateTime.MaxValue;
				int rok = 0;
				int mc = 0;

				DateTime dtDzis = System.DateTime.Now.Date;
				mc = dtDzis.Month;
				dtDzis = System.DateTime.Now.Date;
				rok= dtDzis.Year;

				if (e.Item.Cells[7].Text != "")
				{
					try
					{
						dtDzis = System.Convert.ToDateTime(e.Item.Cells[7].Text);
						dtOd = dtDzis.Date;
					}
					catch
					{
					}
				}

				if (e.Item.Cells[10].Text != "")
				{
					try
					{
						dtDzis = System.Convert.ToDateTime(e.Item.Cells[10].Text);
						dtUmDo = dtDzis.Date;
					}
					catch
					{
					}
				}
				if (e.Item.Cells[11].Text != "")
				{
					try
					{
						dtDzis = System.Convert.ToDateTime(e.Item.Cells[11].Text);
						dtDzisiaj = dtDzis.Date;
					}
					catch
					{
					}
				}
				// An annex end date in cell 8 shown as &nbsp; falls back to the contract date from
				// cell 10. An empty cell 8 skips the block and leaves dtDo at MaxValue.
				if (e.Item.Cells[8].Text != "")
				{
					try
					{
						if (e.Item.Cells[8].Text != "" && e.Item.Cells[8].Text != "&nbsp;")
						{
							dtDzis = System.Convert.ToDateTime(e.Item.Cells[8].Text);
							dtDo = dtDzis.Date;
						}
						else
						{
							dtDo = dtUmDo;
						}
					}
					catch
					{
					}
				}

				// Uses the same year*12+month test as the contract grid, with dtDo and the date
				// from cell 11 as the upper bounds.
				if (dtOd.Year*12+dtOd.Month <= rok*12+mc
					&& dtDo.Year*12+dtDo.Month >= rok*12+mc &&
					dtDzisiaj.Year*12+dtDzisiaj.Month >= rok*12+mc)
				{
					e.Item.ForeColor = System.Drawing.Color.Green;
					e.Item.BackColor = System.Drawing.Color.White;
				}
							
			}
		}
		private void dgAneksy_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{

			// Writes to the same ViewState sort state as dgUmow_SortCommand, so sorting annexes
			// also changes the order and highlighted column of the contract grid on its next
			// refresh.
			if (e.SortExpression != this.SortingCol)
			{
				this.SortingCol = e.SortExpression;
				this.SortingDir = "ASC";
			}
			else
			{
				if (this.SortingDir == "ASC")
				{
					this.SortingDir = "DESC";
				}
				else
				{
					this.SortingDir = "ASC";
				}				
			}
			dgAneksy.SelectedIndex = -1;
			ZaznaczKolumneAneksy();
			this.OdswiezAneksy();
		}

		protected void rblAktywne_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads the whole page state, which reselects the first contract row under the new
			// filter.
			this.Odswiez();
		}
	}
}
