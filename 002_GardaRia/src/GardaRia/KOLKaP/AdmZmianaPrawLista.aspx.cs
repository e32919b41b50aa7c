/*
 * An ASP.NET page that lists permission-change entries from the AK_ZMIANA_PRAW_LIST stored
 * procedure in a sortable, paged DataGrid, filtered by criteria kept in
 * Session["ZMIANA_PRAW_PARAMETRY"]. The current row is kept in Session["ZMIANA_PRAW_ROW"].
 * Clicking a grid row posts back to the item command handler, which stores that row and calls
 * Odswiez. Odswiez fills the typed dataset, sorts the view using the ViewState sort column and
 * direction, rebinds the grid, and then calls UstawPrzyciski. UstawPrzyciski enables buttons from
 * the user's function codes and the stored row's dates and flags. The buttons redirect to other
 * pages with an action in the query string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	public class AdmZmianaPrawLista : System.Web.UI.Page
	{
		#region Pola formularza
		#region WebControls
		/// <summary>
		/// Gets its connection string from the session in Page_Load. Serves as the connection for
		/// cmdAkZmianaPrawList.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawList;
		/// <summary>
		/// The AK_ZMIANA_PRAW_LIST table is refilled on every Odswiez call. Its row count also
		/// feeds the pager label.
		/// </summary>
		protected DsZmianaPraw dsZmianaPraw;
		/// <summary>
		/// A view over AK_ZMIANA_PRAW_LIST, attached in InitializeComponent. Odswiez sets its Sort
		/// string before binding.
		/// </summary>
		protected System.Data.DataView dvZmianaPraw;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnDodaj;
		protected System.Web.UI.WebControls.Button btnEdytuj;
		protected System.Web.UI.WebControls.Button btnUsun;
		protected System.Web.UI.WebControls.Label  lblError;
		protected System.Web.UI.WebControls.DataGrid dgZmianaPraw;
		#endregion
        #endregion
        #region Zdarzenia strony

        /// <summary>
        /// Header, footer and pager items are ignored. A data row's cells are copied into a
        /// ZmianaPrawRow and stored in the session as the current row, and the rebind then moves
        /// the highlight and the button states to it.
        /// </summary>
        private void dgZmianaPraw_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem ||
				e.Item.ItemType==ListItemType.SelectedItem)
			{
				Session["ZMIANA_PRAW_ROW"]=new GardaRia.KOLKaP.Class.ZmianaPraw.ZmianaPrawRow(e.Item.Cells);
				Odswiez();
			}			
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// With no connection string in the session, the page writes the no-session message and
			// stops, so nothing is bound.
			if(Session["CONNECTION_STRING"]!=null)
				this.conn.ConnectionString=Session["CONNECTION_STRING"].ToString();
			else
			{
                Response.Write(Wspolne.noSession);
				return;
			}
			if(!IsPostBack)
			{
				// On first load the action key is removed whatever its value.
				if(Session["ZMIANA_PRAW_AKCJA"]!=null && Session["ZMIANA_PRAW_AKCJA"].ToString()=="DODAJ")
					Session.Remove("ZMIANA_PRAW_AKCJA");
				Session.Remove("ZMIANA_PRAW_AKCJA");
				// The page size must be set before the first bind.
				Wspolne.PageSize(ref dgZmianaPraw);
				Odswiez();
				// Runs after Odswiez to highlight the sort column, NAZWISKO by default.
				this.ZaznaczKolumne();
			}
		}

		private void dgZmianaPraw_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.SelectedItem || e.Item.ItemType==ListItemType.Item ||  e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// Builds the postback target from the item's UniqueID. For example,
				// "dgZmianaPraw:_ctl3" becomes "dgZmianaPraw$_ctl3$ctl00".
				string script=e.Item.UniqueID;
				script=script.Replace(":","$");
				script+="$ctl00";
				// Cell 1 must hold ID_ZMIANY as text. A row matching the stored row is painted
				// gray with an orange hover, while other rows get a light blue hover and return to
				// their alternating colour.
				if( Session["ZMIANA_PRAW_ROW"]!=null &&
					e.Item.Cells[1].Text==((GardaRia.KOLKaP.Class.ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"]).ID_ZMIANY.ToString())
				{
					e.Item.Attributes.Add("onmouseover","javascript:style.cursor='hand';style.backgroundColor='Orange'");
					e.Item.Attributes.Add("onmouseout","javascript:style.backgroundColor='Gray'");
					e.Item.BackColor=Color.Gray;
				}
				else
				{					
					e.Item.Attributes.Add("onmouseover","javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
					if(e.Item.ItemType==ListItemType.Item)
						e.Item.Attributes.Add("onmouseout","javascript:style.backgroundColor='Gainsboro'");
					else
						e.Item.Attributes.Add("onmouseout","javascript:style.backgroundColor='WhiteSmoke'");
				}
				// A click anywhere on the row posts back with the target built above.
				e.Item.Attributes.Add("onclick","__doPostBack('"+script+"','')");
			}
		}

		private void dgZmianaPraw_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Nowa kolumna - sortowanie ASC, ta sama kolumna - odwrócenie kierunku
			if(e.SortExpression!=SortingCol)
			{
				SortingCol=e.SortExpression;
				SortingDir="ASC";
			}
			else if(SortingDir=="ASC")
				SortingDir="DESC";
			else
				SortingDir="ASC";
			// Only the grid's selection index is cleared here. The row stored in the session
			// stays, so the highlight still follows its ID_ZMIANY after the re-sort.
			dgZmianaPraw.SelectedIndex=-1;
			this.ZaznaczKolumne();
			Odswiez();
		}

		private void dgZmianaPraw_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Paging keeps the stored row. The highlight and buttons therefore still refer to it
			// even when it is on another page.
			dgZmianaPraw.CurrentPageIndex=e.NewPageIndex;
			dgZmianaPraw.SelectedIndex=-1;
			Odswiez();
		}

		private void dgZmianaPraw_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Appends the total number of fetched rows, not just the rows on this page, to the
			// pager cell. No label is added while the table is empty.
			if(dsZmianaPraw.AK_ZMIANA_PRAW_LIST.Rows.Count>0 && e.Item.ItemType==ListItemType.Pager)
			{
				TableCell cell=(TableCell)e.Item.Controls[0];
				Label lbl=new Label();				
				lbl.Text="&nbsp;&nbsp;&nbsp;( "+dsZmianaPraw.AK_ZMIANA_PRAW_LIST.Rows.Count.ToString()+" )";
				lbl.ID="lblPager";					
				cell.Controls.Add(lbl);
			}			
		}

		#endregion
		#region Funkcje pomocnicze

		private string SortingCol
		{
			// Stored in ViewState per page instance, with NAZWISKO as the default. The value is
			// matched against column SortExpression values and used in the view's Sort string, so
			// it must name a table column.
			get{ return (ViewState["SortingCol"]==null)?"NAZWISKO":ViewState["SortingCol"].ToString();}
			set{ViewState["SortingCol"]=value;}
		}
		/// <summary>
		/// ASC, DESC
		/// </summary>
		public string SortingDir
		{
			// Odswiez joins this with SortingCol, giving for example "NAZWISKO DESC".
			get{ return (ViewState["SortingDir"]==null)?"ASC":	ViewState["SortingDir"].ToString();}
			set{ViewState["SortingDir"]=value;}
		}

		private void ZaznaczKolumne()
		{
			// Exactly the columns whose SortExpression equals SortingCol get a silver background,
			// and all others are reset.
			for(int i=0;i<dgZmianaPraw.Columns.Count;i++)
			{
				if(dgZmianaPraw.Columns[i].SortExpression==SortingCol)
					dgZmianaPraw.Columns[i].ItemStyle.BackColor=Color.Silver;
				else
					dgZmianaPraw.Columns[i].ItemStyle.BackColor=Color.Empty;
			}
		}
		
		/// <summary>
		/// Uses its own connection built from the session string, and the user and company ids from
		/// the session. On a read failure it sets the error label and returns the empty table, so
		/// callers see no rows rather than null.
		/// </summary>
		private DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
		{
			DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt=new DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
			SqlCommand cmd = new SqlCommand
			{ 
				CommandType=CommandType.StoredProcedure, 
				CommandText="dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
				Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
				Parameters = 
				{ 
					{"@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier},
					{"@P_ID_FIRMY",       SqlDbType.UniqueIdentifier}
				}
			};
			cmd.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
			cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
			string err="";
			if(!Data.GetTable(cmd,dt,ref err))
				lblError.Text=Wspolne.FormatError("Błąd odczytu funkcji użytkownika: "+err);
			return dt;
		}


		/// <summary>
		/// Without filter criteria in the session, the list is not queried, but the buttons are
		/// still set.
		/// </summary>
		private void Odswiez()
		{
			// Pobierz szczegoly
			if (Session["ZMIANA_PRAW_PARAMETRY"] != null)
			{
				try
				{
					Class.ZmianaPraw.ZmianaPrawParametry ZmianaPrawParametry = (Class.ZmianaPraw.ZmianaPrawParametry)Session["ZMIANA_PRAW_PARAMETRY"];
					// If ID_FIRMY is missing from the session, this cast throws, and the catch
					// below shows the error.
					cmdAkZmianaPrawList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                    // zeruj parametry
                    cmdAkZmianaPrawList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    cmdAkZmianaPrawList.Parameters["@P_IMIE"].Value = DBNull.Value;
                    cmdAkZmianaPrawList.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                    cmdAkZmianaPrawList.Parameters["@P_AKTUALNE"].Value = DBNull.Value;
                    cmdAkZmianaPrawList.Parameters["@P_STATUS"].Value = DBNull.Value;

					// Each optional filter is set only when present, so a missing ID_MPZ or an
					// empty name reaches the procedure as DBNull. @P_AKTUALNE is always sent as T
					// or N.
					if (ZmianaPrawParametry.ID_MPZ_JEST)
						cmdAkZmianaPrawList.Parameters["@P_ID_MPZ"].Value = ZmianaPrawParametry.ID_MPZ;

					if (ZmianaPrawParametry.IMIE != "")
						cmdAkZmianaPrawList.Parameters["@P_IMIE"].Value = ZmianaPrawParametry.IMIE;

					if (ZmianaPrawParametry.NAZWISKO != "")
						cmdAkZmianaPrawList.Parameters["@P_NAZWISKO"].Value = ZmianaPrawParametry.NAZWISKO;

					if (ZmianaPrawParametry.AKTUALNE)
						cmdAkZmianaPrawList.Parameters["@P_AKTUALNE"].Value = "T";
					else
						cmdAkZmianaPrawList.Parameters["@P_AKTUALNE"].Value = "N";

					if (ZmianaPrawParametry.STATUS != null)
						cmdAkZmianaPrawList.Parameters["@P_STATUS"].Value = ZmianaPrawParametry.STATUS;

					// Odswież listę
					string err = "";
					// Returning on a read error also skips UstawPrzyciski.
					if (!Data.GetTable(cmdAkZmianaPrawList, dsZmianaPraw.AK_ZMIANA_PRAW_LIST, ref err))
					{
						lblError.Text = Wspolne.FormatError(err);
						return;
					}

					dvZmianaPraw.Sort = SortingCol + " " + SortingDir;
					dgZmianaPraw.DataBind();

					// Default - zaznaczenie pierwszego wiersza
					if (dsZmianaPraw.AK_ZMIANA_PRAW_LIST.Rows.Count > 0 && dgZmianaPraw.SelectedIndex == -1 && Session["ZMIANA_PRAW_ROW"] == null)
					{
						// The first row is stored, then the page is redirected to itself, so a
						// fresh first load binds with that row highlighted and the buttons set for
						// it.
						dgZmianaPraw.SelectedIndex = 0;
						Session["ZMIANA_PRAW_ROW"] = new Class.ZmianaPraw.ZmianaPrawRow(dgZmianaPraw.SelectedItem.Cells);
						Response.Redirect("AdmZmianaPrawLista.aspx");
					}

				}
				catch (Exception e)
				{
					// Any exception is shown with its stack trace in the error label.
					// UstawPrzyciski still runs afterwards.
					lblError.Text = Wspolne.FormatError(e.Message + " " + e.StackTrace);
				}
			}
			//Ustawienia przyciskow
			UstawPrzyciski();
		}
		private void UstawPrzyciski()
		{
			// All buttons start disabled and Dodaj starts hidden. Each one is switched on only by
			// the rules below.
			btnEdytuj.Enabled = false;
			btnUsun.Enabled = false;
			btnDodaj.Enabled = false;
			btnDodaj.Visible = false;

			//Odczyt funkcji uzytkownika
			DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcjeUser = OdswiezFunkcjeUzytkownika();
			if (dtFunkcjeUser != null && dtFunkcjeUser.Rows.Count > 0)
			{
				//Dodanie mozliwe dla uprawnionych funkcjami: KJ, PAK
				DataRow[] row = dtFunkcjeUser.Select("KOD = 'KJ'");
				// A user with either the KJ or the PAK function code sees Dodaj. Having both has
				// the same effect as having one.
				if (row != null && row.Length > 0)
				{
					btnDodaj.Enabled = true;
					btnDodaj.Visible = true;
				}
				row = dtFunkcjeUser.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					btnDodaj.Enabled = true;
					btnDodaj.Visible = true;
				}
			}
			// Jeżeli zaznaczony jakiś wiersz
			// mozliwosc edycji, przegladania i usuniecia
			if (Session["ZMIANA_PRAW_ROW"] != null)
			{
				Class.ZmianaPraw.ZmianaPrawRow zmia = (Class.ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
                // These PAK, KJ and ZP flags come from the stored row, not from the user's
                // functions, and match "T" regardless of case. A date at DateTime.MinValue or
                // below counts as unset.
                bool genAg = (zmia.PAK.ToString().ToUpper() == "T");
                bool genApl = (zmia.KJ.ToString().ToUpper() == "T");
                bool genZp = (zmia.ZP.ToString().ToUpper() == "T");
                btnEdytuj.Enabled = true;

				//zgłoszenie wprowadzone (do wysłania) => KJ lub PAK
				if (zmia.DATA_WPROWADZENIA > DateTime.MinValue &&
                    zmia.DATA_WYSLANIA <= DateTime.MinValue &&
                    zmia.DATA_AKCEPTACJI_KJ <= DateTime.MinValue &&
                    (genApl == true || genAg == true))
				{
					btnEdytuj.Text = "Edytuj";
					btnUsun.Enabled = true;
				}
                //zgłoszenie wysłane i nie zaakceptowane (nie odrzucone) => KJ
                else if (zmia.DATA_WYSLANIA > DateTime.MinValue &&
                         zmia.DATA_AKCEPTACJI_KJ <= DateTime.MinValue &&
                         zmia.DATA_AKCEPTACJI_ZP <= DateTime.MinValue &&
                         zmia.DATA_ODRZUCENIA_ZP <= DateTime.MinValue &&
                         genApl == true)
                {
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                //zgłoszenie zaakceptowane przez KJ => ZP
                else if ((zmia.DATA_AKCEPTACJI_KJ > DateTime.MinValue &&
                    zmia.DATA_AKCEPTACJI_ZP <= DateTime.MinValue &&
                    zmia.DATA_ODRZUCENIA_ZP <= DateTime.MinValue) && genZp == true)
                {
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = false;
                }
                //inne
                else
                {
                    // Any other state is read-only. btnEdytuj_Click reads this button text to
                    // choose the action.
                    btnEdytuj.Text = "Przeglądaj";
                    btnUsun.Enabled = false;
                }
			}
		}
		#endregion
		#region Zdarzenia przyciskow
			protected void btnDodaj_Click(object sender, System.EventArgs e)
			{
				// Clears the current row, so the target page starts without a selected entry.
				Session.Remove("ZMIANA_PRAW_ROW");//Wywolac dodawanie - szczegoly wypelnione danymi z uprawnien
				Response.Redirect("AdmWspUmowy.aspx?ZRODLO=ZMIANA_PRAW",true);
			}
			protected void btnEdytuj_Click(object sender, System.EventArgs e)
			{
				if(Session["ZMIANA_PRAW_ROW"]!=null)//Wywolac Szczegoly i przekazac akcje w zaleznosci od przycisku
				{
					// Relies on the button text set by UstawPrzyciski on the previous render and
					// kept across the postback.
					if(btnEdytuj.Text=="Przeglądaj")
					{
						Response.Redirect("AdmZmianaPrawSzczegoly.aspx?AKCJA=PRZEGLADAJ",true);
					}else
					{
						Response.Redirect("AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ",true);
					}
				}
			}
			protected void btnUsuń_Click(object sender, System.EventArgs e)
			{
				if(Session["ZMIANA_PRAW_ROW"]!=null)//Usunac wybrany element
				{					
						// No deletion happens here. The details page receives the USUN action for
						// the stored row.
						Response.Redirect("AdmZmianaPrawSzczegoly.aspx?AKCJA=USUN",true);
				}
			}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent must run before base.OnInit, so the command, dataset and grid
			// event handlers exist before Page_Load and the postback events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdAkZmianaPrawList = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dsZmianaPraw = new GardaRia.KOLKaP.DsZmianaPraw();
			this.dvZmianaPraw = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvZmianaPraw)).BeginInit();
			this.dgZmianaPraw.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgZmianaPraw_ItemCreated);
			this.dgZmianaPraw.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgZmianaPraw_ItemCommand);
			this.dgZmianaPraw.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgZmianaPraw_PageIndexChanged);
			this.dgZmianaPraw.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgZmianaPraw_SortCommand);
			this.dgZmianaPraw.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgZmianaPraw_ItemDataBound);
			// 
			// cmdAkZmianaPrawList
			// 
			this.cmdAkZmianaPrawList.CommandText = "dbo.[AK_ZMIANA_PRAW_LIST]";
			this.cmdAkZmianaPrawList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawList.Connection = this.conn;
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 10));
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 30));
			this.cmdAkZmianaPrawList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			// 
			// dsZmianaPraw
			// 
			this.dsZmianaPraw.DataSetName = "DsZmianaPraw";
			this.dsZmianaPraw.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvZmianaPraw
			// 
			this.dvZmianaPraw.Table = this.dsZmianaPraw.AK_ZMIANA_PRAW_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvZmianaPraw)).EndInit();
		}
		#endregion
	}
}
