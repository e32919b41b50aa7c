/*
 * Lists employee contracts for the company held in the session so the user can pick one and go on
 * to a page chosen by the calling page. Page_Load puts the session connection string on the
 * connection. On first load it then reads the ZRODLO request value, stores a return page (Powrot)
 * and a target page (Strona) in ViewState, and calls Odswiez. Odswiez fills the stored-procedure
 * parameters from session filter objects, loads the result into the typed dataset, sorts the view
 * and rebinds the grid. Sort column and direction live in ViewState so they survive postbacks, and
 * choosing a row redirects to Strona with that row's values in the query string.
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
	/// Summary description for AdmWspUmowy.
	/// </summary>
	public class AdmWspUmowy : System.Web.UI.Page
	{
		/// <summary>
		/// Its connection string is replaced by the one from the session on every request, before
		/// any command runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Stored-procedure command whose filter parameters Odswiez sets again before each fill.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdUmowy;
		protected DsWspolpraca dsWspolpraca;
		/// <summary>
		/// View over dsWspolpraca.UMOWY_PRACOWNICY_LIST; its Sort is set from SortingCol and
		/// SortingDir after each successful fill.
		/// </summary>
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
				// Without a session connection string nothing below runs, so no query is made and
				// the ViewState pages are not set.
				Response.Write(Wspolne.noSession);
				return;
			}

			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Ustawienia różne zależnie od strony źródłowej
				if (Request.Params["ZRODLO"] == "KARA")
				{
					// Strona is the page a selected row opens and Powrot the page the back button
					// returns to; both are stored only on first load and read on later postbacks.
					ViewState["Strona"] = "AdmWspKaryNagrodySzczegoly.aspx";
					ViewState["Powrot"] = "AdmWspKaryNagrodyLista.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
				}
				else if(Request.Params["ZRODLO"] == "ROZWIAZANIE")
				{
					ViewState["Powrot"] = "AdmWypowiedzenieRozwiazanieLista2.aspx";
					ViewState["Strona"] = "AdmWypowiedzenieRozwiazanieSzczegoly.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
				}
				else if(Request.Params["ZRODLO"] == "PRZEDLUZENIE")
				{
					ViewState["Powrot"] = "AdmWspPrzedluzenieLista.aspx";
					ViewState["Strona"] = "AdmWspPrzedluzenieSzczegoly.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
				}
				else if(Request.Params["ZRODLO"] == "ZMIANA_PRAW")
				{
					ViewState["Powrot"] = "AdmZmianaPrawLista.aspx";
					ViewState["Strona"] = "AdmZmianaPrawSzczegoly.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
					// Zdjęcie opcji tylko umowy o pracę
					if(Session["WSP_PARAMETRY"] != null)
					{
						// Clearing TYLKO_UMOWY_O_PRACE makes Odswiez send DBNull for @P_PRACA
						// instead of T; the changed object is stored back under the same session
						// key before Odswiez reads it.
						Class.Wspolpraca.WspolpracaParametry Parametry = (Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];
						Parametry.TYLKO_UMOWY_O_PRACE = false;
						Session["WSP_PARAMETRY"] = Parametry;
					}
				}
				else if(Request.Params["ZRODLO"] == "ROZWIAZANIE_ZLECENIE")
				{
					ViewState["Powrot"] = "AdmWypowiedzenieRozwiazanieZlecenieLista.aspx";
					ViewState["Strona"] = "AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
					// Zdjęcie opcji tylko umowy o pracę
					if(Session["WSP_PARAMETRY"] != null)
					{
						Class.Wspolpraca.WspolpracaParametry Parametry = (Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];
						Parametry.TYLKO_UMOWY_O_PRACE = false;
						Session["WSP_PARAMETRY"] = Parametry;
					}
				}
				else if (Request.Params["ZRODLO"] == "ZMIANA_LIMITOW")
				{
					ViewState["Powrot"] = "AdmZmianaLimitowLista.aspx";
					ViewState["Strona"] = "AdmZmianaLimitowSzczegoly.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
					// Zdjęcie opcji tylko umowy o pracę
					if(Session["WSP_PARAMETRY"] != null)
					{
						Class.Wspolpraca.WspolpracaParametry Parametry = (Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];
						Parametry.TYLKO_UMOWY_O_PRACE = false;
						Session["WSP_PARAMETRY"] = Parametry;
					}
				}
				else
				{
					// Any other or missing ZRODLO value falls back to the general list and details
					// pages.
					ViewState["Powrot"] = "AdmWspLista.aspx";
					ViewState["Strona"] = "AdmWspSzczegoly.aspx";
					cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
				}

				// Later postbacks skip this block, so within this class only the sort handler
				// reloads the list.
				Odswiez();
			} 
		}

		# region Metody pomocnicze
		/// <summary>
		/// Session must hold ID_FIRMY as a Guid, because the unboxing cast throws on null or on
		/// another type. The defaults ask for current contracts (T) and only rows with a current
		/// rights contract. Session filters then override them, and empty text filters or a missing
		/// MPZ are sent as DBNull.
		/// </summary>
		private void Odswiez()
		{
			// Ustawienie parametrów wyboru
			cmdUmowy.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
			cmdUmowy.Parameters["@P_AKTUALNE"].Value = "T";
			cmdUmowy.Parameters["@P_FUNKCJE"].Value = "PAK_KJ";
			cmdUmowy.Parameters["@P_TYLKO_Z_AKTUALNA_UMOWA_PRAWA"].Value = "T";

			if(Session["WSP_PARAMETRY"] != null)
			{
				Class.Wspolpraca.WspolpracaParametry Parametry = (Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];
				if(Parametry.ID_MPZ_JEST)			
					cmdUmowy.Parameters["@P_ID_MPZ"].Value = Parametry.ID_MPZ;
				else
					cmdUmowy.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
				if(Parametry.IMIE != "")			
					cmdUmowy.Parameters["@P_IMIE"].Value = Parametry.IMIE;
				else
					cmdUmowy.Parameters["@P_IMIE"].Value = DBNull.Value;
				if(Parametry.NAZWISKO != "")			
					cmdUmowy.Parameters["@P_NAZWISKO"].Value = Parametry.NAZWISKO;
				else
					cmdUmowy.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
				if(Parametry.NR_KARTOTEKI != "")			
					cmdUmowy.Parameters["@P_NR_KARTOTEKI"].Value = Parametry.NR_KARTOTEKI;
				else
					cmdUmowy.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
				if(Parametry.PESEL != "")			
					cmdUmowy.Parameters["@P_PESEL"].Value = Parametry.PESEL;
				else
					cmdUmowy.Parameters["@P_PESEL"].Value = DBNull.Value;
				// A false flag replaces the earlier T default with N.
				if(Parametry.AKTUALNE)			
					cmdUmowy.Parameters["@P_AKTUALNE"].Value = "T";
				else
					cmdUmowy.Parameters["@P_AKTUALNE"].Value = "N";
				cmdUmowy.Parameters["@P_DODAJ_WWW"].Value = "T";
				if (Parametry.TYLKO_UMOWY_O_PRACE)
					cmdUmowy.Parameters["@P_PRACA"].Value = "T";
				else
					cmdUmowy.Parameters["@P_PRACA"].Value = DBNull.Value;
			}
			// For this source its own session filter replaces the MPZ, first name, surname and
			// current-only values set above, and file number and PESEL are cleared whatever
			// WSP_PARAMETRY held.
			if(Request.Params["ZRODLO"] == "ZMIANA_PRAW" && Session["ZMIANA_PRAW_PARAMETRY"] != null)
			{
				ZmianaPraw.ZmianaPrawParametry ParametryZPraw = (ZmianaPraw.ZmianaPrawParametry)Session["ZMIANA_PRAW_PARAMETRY"];

				if(ParametryZPraw.ID_MPZ_JEST)
					cmdUmowy.Parameters["@P_ID_MPZ"].Value = ParametryZPraw.ID_MPZ;
				else
					cmdUmowy.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
				if(ParametryZPraw.IMIE != "")
					cmdUmowy.Parameters["@P_IMIE"].Value = ParametryZPraw.IMIE;
				else
					cmdUmowy.Parameters["@P_IMIE"].Value = DBNull.Value;
				if(ParametryZPraw.NAZWISKO != "")
					cmdUmowy.Parameters["@P_NAZWISKO"].Value = ParametryZPraw.NAZWISKO;
				else
					cmdUmowy.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
				if(ParametryZPraw.AKTUALNE)
					cmdUmowy.Parameters["@P_AKTUALNE"].Value = "T";
				else
					cmdUmowy.Parameters["@P_AKTUALNE"].Value = "N";
				cmdUmowy.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
				cmdUmowy.Parameters["@P_PESEL"].Value = DBNull.Value;
			}

			// Only this source gives @P_ZLECENIE a value; nothing else in this class assigns it.
			if(Request.Params["ZRODLO"] == "ROZWIAZANIE_ZLECENIE")
			{
				cmdUmowy.Parameters["@P_ZLECENIE"].Value = "T";
			}


			string BladKomunikat = "";
			// On failure the error text is shown and the method returns before sorting and
			// binding, so the grid is not rebound with this request's data.
			if(!Data.GetTable(cmdUmowy,dsWspolpraca.UMOWY_PRACOWNICY_LIST,ref BladKomunikat))
			{
				lblError.Text = Wspolne.FormatError(BladKomunikat);
				return;
			}

			// Sortowanie
			dvUmowy.Sort = SortingCol + " " + SortingDir;

			// Przebicie widoku
			dgUmowy.DataBind();
		}
		# endregion

		/// <summary>
		/// Cells 1, 2, 3, 9 and 10 are read by position, so the grid's column order decides which
		/// values reach the target page.
		/// </summary>
		protected void dgUmowy_ItemCommand1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName == "Select" )
			{
				Response.Redirect(ViewState["Strona"].ToString() + "?AKCJA=DODAJ" 
								+ "&ID_UMOWY=" + e.Item.Cells[1].Text 
								+ "&NAZWISKO=" + e.Item.Cells[2].Text 
								+ "&IMIE=" + e.Item.Cells[3].Text
								+ "&ID_UMOWY_SLOWNIK=" + e.Item.Cells[9].Text
								+ "&ID_MPZ=" + e.Item.Cells[10].Text
								,true);
			}
		}

		#region Obsługa sortowania
		/// <summary>
		/// A new column starts ascending, and clicking the current column flips its direction.
		/// Example: with NAZWISKO ASC, clicking NAZWISKO gives NAZWISKO DESC, and clicking another
		/// column then gives that column ASC. The selection is cleared, the sorted column is
		/// highlighted and the list is reloaded so the new sort applies.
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

		/// <summary>
		/// Colours silver each column whose SortExpression equals SortingCol and resets every other
		/// column to no colour.
		/// </summary>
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
		/// Defaults to NAZWISKO until a sort command stores a column; the value goes straight into
		/// DataView.Sort, so it must be a column name of the filled table.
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
		/// <summary>
		/// Holds ASC or DESC in ViewState, and ASC while unset.
		/// </summary>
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

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// Redirects to the Powrot page chosen on first load.
			Response.Redirect(ViewState["Powrot"].ToString(),true);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so the connection, command, dataset and view exist
			// before Page_Load uses them.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdUmowy = new System.Data.SqlClient.SqlCommand();
			this.dsWspolpraca = new DsWspolpraca();
			this.dvUmowy = new System.Data.DataView();

            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=APPUSER;data source=dbserver1.example;persist security info=True;initial catalog=APP_TEST;password=";
            this.conn.FireInfoMessageEventOnUserErrors = false;
            // 
            // cmdUmowy
            // 
            this.cmdUmowy.CommandText = "dbo.[UMOWY_PRACOWNICY_LIST]";
            this.cmdUmowy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowy.Connection = this.conn;
            this.cmdUmowy.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20),
            new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30),
            new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50),
            new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11),
            new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8),
            new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8),
            new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1),
            new System.Data.SqlClient.SqlParameter("@P_DODAJ_WWW", System.Data.SqlDbType.Char, 1),
            new System.Data.SqlClient.SqlParameter("@P_PRACA", System.Data.SqlDbType.Char, 1),
            new System.Data.SqlClient.SqlParameter("@P_OKRES", System.Data.SqlDbType.VarChar, 10),
            new System.Data.SqlClient.SqlParameter("@P_ZLECENIE", System.Data.SqlDbType.Char, 1),
            new System.Data.SqlClient.SqlParameter("@P_FUNKCJE", System.Data.SqlDbType.VarChar, 20),
            new System.Data.SqlClient.SqlParameter("@P_TYLKO_Z_AKTUALNA_UMOWA_PRAWA", System.Data.SqlDbType.VarChar, 1)});
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsWspolpraca.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dvUmowy
            // 
            this.dvUmowy.Table = this.dsWspolpraca.UMOWY_PRACOWNICY_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).EndInit();
		}
		#endregion
	}
}
