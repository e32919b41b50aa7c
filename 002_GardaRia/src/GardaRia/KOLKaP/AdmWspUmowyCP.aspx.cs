/*
 * Lists contracts from the UMOWY_PRACOWNICY_CP_LIST procedure for the session's company and lets
 * the user pick one. On first load the ZRODLO request value selects a return page and a target
 * page kept in ViewState, and Odswiez runs. Odswiez sets filter parameters from the session, fills
 * the typed dataset, sorts the view and rebinds the grid. Sort state stays in ViewState across
 * postbacks, and choosing a row redirects to the target page with the contract id and names.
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
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmWspUmowyCP.
	/// </summary>
	public class AdmWspUmowyCP : System.Web.UI.Page
	{
		/// <summary>
		/// Gets the session connection string on each request before any query.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdUmowyPracownicyCP;
		protected DsWspolpracaCP dsWspolpracaCP;
		protected System.Data.DataView dvUmowy;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DataGrid dgUmowy;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Sprawdzanie pozostania w sesji
			if(Session["CONNECTION_STRING"] != null)
				conn.ConnectionString =  Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Ustawienia różne zależnie od strony źródłowej
				if (Request.Params["ZRODLO"] == "ROZWIAZANIE_CP")
				{
					// Only ROZWIAZANIE_CP and ZMIANA_CP set Powrot and Strona; for any other
					// ZRODLO value both keys stay unset.
					ViewState["Powrot"] = "AdmWypowiedzenieRozwiazanieCPLista2.aspx";
					ViewState["Strona"] = "AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx";
				}
				else if (Request.Params["ZRODLO"] == "ZMIANA_CP")
				{
					ViewState["Powrot"] = "AdmWspCPLista.aspx";
					ViewState["Strona"] = "AdmWspCPSzczegoly.aspx";
				}
				Odswiez();			
			}
		
		}

		# region Metody pomocnicze
		/// <summary>
		/// Session must hold ID_FIRMY as a Guid for the cast to succeed. Current contracts (T) are
		/// the default. When WSP_PARAMETRY is present it supplies MPZ, name, file number and PESEL
		/// filters, with empty strings and a missing MPZ sent as DBNull. Its AKTUALNE flag then
		/// replaces the default with T or N.
		/// </summary>
		private void Odswiez()
		{
			// Ustawienie parametrów wyboru
			cmdUmowyPracownicyCP.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
			cmdUmowyPracownicyCP.Parameters["@P_AKTUALNE"].Value = "T";

			if(Session["WSP_PARAMETRY"] != null)
			{
				Class.Wspolpraca.WspolpracaParametry Parametry = (Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];
				if(Parametry.ID_MPZ_JEST)			
					cmdUmowyPracownicyCP.Parameters["@P_ID_MPZ"].Value = Parametry.ID_MPZ;
				else
					cmdUmowyPracownicyCP.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
				if(Parametry.IMIE != "")			
					cmdUmowyPracownicyCP.Parameters["@P_IMIE"].Value = Parametry.IMIE;
				else
					cmdUmowyPracownicyCP.Parameters["@P_IMIE"].Value = DBNull.Value;
				if(Parametry.NAZWISKO != "")			
					cmdUmowyPracownicyCP.Parameters["@P_NAZWISKO"].Value = Parametry.NAZWISKO;
				else
					cmdUmowyPracownicyCP.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
				if(Parametry.NR_KARTOTEKI != "")			
					cmdUmowyPracownicyCP.Parameters["@P_NR_KARTOTEKI"].Value = Parametry.NR_KARTOTEKI;
				else
					cmdUmowyPracownicyCP.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
				if(Parametry.PESEL != "")			
					cmdUmowyPracownicyCP.Parameters["@P_PESEL"].Value = Parametry.PESEL;
				else
					cmdUmowyPracownicyCP.Parameters["@P_PESEL"].Value = DBNull.Value;
				if(Parametry.AKTUALNE)			
					cmdUmowyPracownicyCP.Parameters["@P_AKTUALNE"].Value = "T";
				else
					cmdUmowyPracownicyCP.Parameters["@P_AKTUALNE"].Value = "N";
			}

			string BladKomunikat = "";
			// If the fill fails the error is shown and the grid is neither re-sorted nor rebound.
			if(!Data.GetTable(cmdUmowyPracownicyCP,dsWspolpracaCP.UMOWY_PRACOWNICY_CP_LIST,ref BladKomunikat))
			{
				lblError.Text = Wspolne.FormatError(BladKomunikat);
				return;
			}

			// Sortowanie
			dvUmowy.Sort = SortingCol + " " + SortingDir;

			// Przebicie widoku
			dgUmowy.DataBind();
		}
		#endregion

		#region Przyciski
		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(ViewState["Powrot"].ToString(),true);
		}
		#endregion

		#region Metody do sortowania
		// Zaznaczenie kolumny, po której sortowane jest dane
		private void ZaznaczKolumne()
		{
			for(int i=0; i < dgUmowy.Columns.Count; i++)
			{
				if(dgUmowy.Columns[i].SortExpression == SortingCol)
					dgUmowy.Columns[i].ItemStyle.BackColor = Color.Silver;
				else
					dgUmowy.Columns[i].ItemStyle.BackColor = Color.Empty;
			}
		}
		/// <summary>
		/// Falls back to NAZWISKO; a stored value comes from the grid's SortExpression and goes
		/// straight into DataView.Sort.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if(ViewState["SortingCol"] != null)
					return ViewState["SortingCol"].ToString();
				else
					return "NAZWISKO";	// Kolumna z domyślnym sortowaniem
			}
			set
			{
				ViewState["SortingCol"] = value;
			}
		}
		public string SortingDir
		{
			get
			{
				if(ViewState["SortingDir"] != null)
					return ViewState["SortingDir"].ToString();
				else
					return "ASC";
			}
			set
			{
				ViewState["SortingDir"] = value;
			}
		}
		#endregion

		/// <summary>
		/// Cells 1 to 3 are read by position, so the grid's column order decides which values reach
		/// the target page.
		/// </summary>
		protected void dgUmowy_ItemCommand1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName == "Select" )
			{
				Response.Redirect(ViewState["Strona"].ToString() + "?AKCJA=DODAJ" 
								+ "&ID_UMOWY=" + e.Item.Cells[1].Text 
								+ "&NAZWISKO=" + e.Item.Cells[2].Text 
								+ "&IMIE=" + e.Item.Cells[3].Text
								,true);
			}
		}
		/// <summary>
		/// A new column starts at ASC and repeating the current column swaps ASC and DESC, e.g.
		/// NAZWISKO ASC becomes NAZWISKO DESC. The selection is cleared, the column highlighted and
		/// the list reloaded.
		/// </summary>
		protected void dgUmowy_SortCommand1(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if(e.SortExpression != SortingCol)
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if(SortingDir == "ASC")
					SortingDir = "DESC";
				else
					SortingDir = "ASC";
			}
			dgUmowy.SelectedIndex = -1;
			ZaznaczKolumne();
			Odswiez();		
		
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first, so the grid handlers it wires and the data objects
			// are in place before the page loads.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdUmowyPracownicyCP = new System.Data.SqlClient.SqlCommand();
			this.dsWspolpracaCP = new DsWspolpracaCP();

			this.dvUmowy = new System.Data.DataView();

			((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).BeginInit();

			this.dgUmowy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgUmowy_ItemCommand1);
			this.dgUmowy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgUmowy_SortCommand1);
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=\"dbcluster.example" +
				"\\sql2k5\";persist security info=False;initial catalog=APP_CP_TEST";
			// 
			// cmdUmowyPracownicyCP
			// 
			this.cmdUmowyPracownicyCP.CommandText = "dbo.[UMOWY_PRACOWNICY_CP_LIST]";
			this.cmdUmowyPracownicyCP.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUmowyPracownicyCP.Connection = this.conn;
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 4));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 4));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUmowyPracownicyCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			// 
			// dsWspolpracaCP
			// 
			this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
			this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvUmowy
			// 
			this.dvUmowy.Table = this.dsWspolpracaCP.UMOWY_PRACOWNICY_CP_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).EndInit();

		}
		#endregion

		/// <summary>
		/// In data rows whose first cell starts with a Button, adds a client click script calling
		/// $.blockUI to cover the page with a wait message while the postback runs. Header, footer
		/// and other rows are left unchanged.
		/// </summary>
		protected void dgUmowy_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item ||
				e.Item.ItemType == ListItemType.AlternatingItem ||
				e.Item.ItemType == ListItemType.SelectedItem)
			{
				if (e.Item.Cells[0] != null
					&& e.Item.Cells[0].Controls != null
					&& e.Item.Cells[0].Controls.Count > 0
					&& e.Item.Cells[0].Controls[0] is Button)
				{
					((Button)e.Item.Cells[0].Controls[0]).Attributes.Add("OnClick","javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
				}
			}
		}
	}
}
