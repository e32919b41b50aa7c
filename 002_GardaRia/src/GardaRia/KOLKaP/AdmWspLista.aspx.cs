/*
 * Lists the records returned by the AK_ZMIANA_WARUNKOW_LIST stored procedure in a sortable,
 * pageable DataGrid, filtered by the search criteria held in Session["WSP_PARAMETRY"]. Page_Load
 * checks the session, clears keys left behind by other pages, then calls Odswiez, which fills the
 * dataset, binds the grid and calls UstawPrzyciski. The selected record travels between requests
 * as Session["WSP_ROW"], and its workflow stage as Session["WSP_ETAP"]. Clicking a row posts back
 * to ItemCommand, which replaces both values and refreshes the page. The buttons redirect to the
 * detail and add pages, and the detail page's action comes from the Edit button's current label.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient ;
	using System.Drawing;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using GardaRia.KOLKaP.Class;
	using GardaRia.DataMod;
    
	public class AdmWspLista : System.Web.UI.Page
	{
		#region Pola formularza

		/// <summary>
		/// Gets its connection string from the session in Page_Load; cmdZmanaWarunkow is wired to
		/// this connection in InitializeComponent.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected DsWspolpraca dsWspolpraca;
		/// <summary>
		/// A view over AK_ZMIANA_WARUNKOW_LIST whose Sort is set from SortingCol and SortingDir in
		/// Odswiez before the grid is bound.
		/// </summary>
		protected System.Data.DataView dvWspolpraca;
		protected System.Data.SqlClient.SqlCommand cmdZmanaWarunkow;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.LinkButton btnDodaj;
		protected System.Web.UI.WebControls.LinkButton btnEdytuj;
		protected System.Web.UI.WebControls.LinkButton btnUsun;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblNaglowek;
		protected System.Web.UI.WebControls.DataGrid dgWnioski;

		#endregion

		/// <summary>
		/// Kept in ViewState so the sort column survives postbacks; it is NAZWISKO until a header
		/// is clicked.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if ( ViewState ["SortingCol"] != null )
					return ViewState ["SortingCol"].ToString () ;
				return "NAZWISKO" ;
			}
			set
			{ ViewState ["SortingCol"] = value ; }
		}
		/// <summary>
		/// Holds "ASC" or "DESC" in ViewState and defaults to "ASC"; dgWnioski_SortCommand toggles
		/// it.
		/// </summary>
		public string SortingDir
		{
			get
			{
				if ( ViewState ["SortingDir"] != null )
					return ViewState ["SortingDir"].ToString () ;
				else
					return "ASC" ;
			}
			set
			{ ViewState ["SortingDir"] = value ; }
		}

		#region Metody

		/// <summary>
		/// Paints the column whose SortExpression equals SortingCol silver and resets every other
		/// column, so exactly the sorted column stays marked after a sort change.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for ( int i = 0 ; i < this.dgWnioski.Columns.Count ; i++ )
				if ( this.dgWnioski.Columns [ i ].SortExpression == this.SortingCol )
					this.dgWnioski.Columns [ i ].ItemStyle.BackColor = Color.Silver ;
				else
					this.dgWnioski.Columns [ i ].ItemStyle.BackColor = Color.Empty ;
		}

		/// <summary>
		/// Runs AK_FUNKCJE_UZYTKOWNIK_LIST on its own connection for the user and firm IDs in the
		/// session. On failure it shows the error and still returns the table, which the caller
		/// treats as granting no functions.
		/// </summary>
		private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika( )
		{
			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tabela = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
			SqlCommand cmd=new SqlCommand();
			cmd.CommandType=CommandType.StoredProcedure;
			cmd.CommandText="dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]";
			cmd.Parameters.Add("@P_ID_UZYTKOWNIKA",SqlDbType.UniqueIdentifier);
			cmd.Parameters.Add("@P_ID_FIRMY",SqlDbType.UniqueIdentifier);
			cmd.Connection=new SqlConnection( Session ["CONNECTION_STRING"].ToString());
			cmd.Parameters["@P_ID_UZYTKOWNIKA"].Value=Session["ID_UZYTKOWNIKA"];
			cmd.Parameters["@P_ID_FIRMY"].Value=Session["ID_FIRMY"];
			string er="";
			if (!Data.GetTable(cmd, tabela,ref er))
				lblError.Text=Wspolne.FormatJQueryError ("Błąd odczytu funkcji użytkownika: " +er);
			return tabela;
		}

		/// <summary>
		/// Rebuilds button state on every refresh. Add is enabled when the user has function PAK or
		/// KJ. Edit and Delete depend on the selected row and its stage, and are decided only when
		/// both are in the session.
		/// </summary>
		private void UstawPrzyciski ()
		{
			btnUsun.Enabled=false;
			btnDodaj.Enabled=false;
			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tabela=OdswiezFunkcjeUzytkownika();
			if (tabela != null  && tabela.Rows.Count>0)
			{
				System.Data.DataRow [] wiersze=tabela.Select("KOD = 'PAK'");
				if (wiersze != null && wiersze.Length>0)
					btnDodaj.Enabled=true;
				else
				{
					wiersze=tabela.Select("KOD = 'KJ'");
					if (wiersze != null && wiersze.Length > 0)
						btnDodaj.Enabled=true;
				}
			}
			if (Session["WSP_ROW"] != null && Session["WSP_ETAP"] != null)
			{	

				Class.Wspolpraca.WspolpracaRow wiersz= (Class.Wspolpraca.WspolpracaRow) Session["WSP_ROW"];
				Etap etap=(Etap)Session["WSP_ETAP"];
				// Each role flag counts as set when it equals "T" in any letter case, so "t" also
				// counts.
				bool kj=wiersz.KJ.ToUpper()=="T";
				bool ap=wiersz.AP.ToUpper()=="T";
				bool prw=wiersz.PRW.ToUpper()=="T";
				bool pz=wiersz.PZ.ToUpper()=="T";
				bool zarzad=wiersz.ZARZAD.ToUpper()=="T";
				bool pak=wiersz.PAK.ToUpper()=="T";
				// Browse mode is the default. The label becomes "Edytuj" only when the row's flag
				// matches its stage, and btnEdytuj_Click later reads the label to choose the
				// detail page's action.
				btnEdytuj.Enabled=true;
				btnEdytuj.Text="Przeglądaj";
				// A row with status WPR is editable and deletable by KJ or PAK whatever its stage;
				// the stage is checked only for other statuses.
				if (wiersz.STATUS_KOD=="WPR")
				{
					if (kj || pak)
					{
						btnEdytuj.Text="Edytuj";
						btnUsun.Enabled=true;
					}
				}
				else if (etap.KOD=="ZAT_KJ")
				{
					// In stage ZAT_KJ only the KJ flag grants both editing and deleting.
					if (kj)
					{
						btnEdytuj.Text="Edytuj";
						btnUsun.Enabled=true;
					}
				}
				else if (etap.KOD=="ZAT_AP")
				{
					// From here on, each stage grants editing only. For example, stage ZAT_AP with
					// AP = "T" gives "Edytuj" while Delete stays disabled.
					if (ap)
						btnEdytuj.Text="Edytuj";
				}
                else if (etap.KOD == "ZAT_PRW")
                {
                    if (prw)
                        btnEdytuj.Text = "Edytuj";
                }
				else if (etap.KOD == "ZAT_PZ")
				{
					if (pz)
						btnEdytuj.Text="Edytuj";
				}
                else if (etap.KOD == "ZAT_ZA")
                {
                    if (zarzad)
                        btnEdytuj.Text = "Edytuj";
                }
			}
		}

		#endregion
		
		#region Zdarzenia

		#region Strona

		/// <summary>
		/// If the session check fails, nothing else runs. Otherwise the connection string is copied
		/// from the session before any query.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if ( Wspolne.SprawdzSesje ( this, this.ViewState ) )
				conn.ConnectionString = Session ["CONNECTION_STRING"].ToString ();
			else
				return;
			// Put user code to initialize the page here
			if ( ! IsPostBack )
			{
				// The selected row is dropped only when returning from an add action. After edit
				// or browse it stays, so the list reopens on the same record.
				if ( Session ["WSP_AKCJA"] != null && Session ["WSP_AKCJA"].ToString () == "DODAJ" )
				{
					this.Session.Remove ( "WSP_ROW" );
				}
				// Clears state left by the detail and related pages on every first request, so
				// those pages start fresh next time.
				Session.Remove ( "WSP_AKCJA" );
				Session.Remove ( "WSP_MPZ_PRAWA" );
				Session.Remove ( "WSP_APLIKACJE_PRAWA" );
				Session.Remove ( "WSP_PRZYCISK_CLICK" );
				this.Session.Remove ( "ZATRUDNIENIE_ROW" );
				this.Session.Remove ( "ZATRUDNIENIE_ADRESY_ROW" );
				this.Session.Remove ( "ZATRUDNIENIE_PRAWA_APLIKACJI" );
				this.Session.Remove ( "ZATRUDNIENIE_AKCJA" );
				this.Session.Remove ( "WSP_PU_ROW" );
				this.Session.Remove ( "WSP_PU_AKCJA" );
				this.Session.Remove ( "KARA_NAGRODA_ROW" );
				this.Session.Remove ( "KN_AKCJA" );
				this.Session.Remove ( "WSP_POCHODNE" );
				// Applies the page size to the grid before the first bind.
				Class.Wspolne.PageSize ( ref this.dgWnioski );
				this.Odswiez ();
				this.ZaznaczKolumne ();
			}
		}

		#endregion

		#region Operacje na danych

		/// <summary>
		/// Queries only when search criteria exist in the session. Without them the table stays
		/// empty, the buttons are still set, and the header shows "( 0 )".
		/// </summary>
		private void Odswiez()
		{

			if ( Session ["WSP_PARAMETRY"] != null )
			{
				try
				{
					Class.Wspolpraca.WspolpracaParametry parametry = ( Class.Wspolpraca.WspolpracaParametry ) Session ["WSP_PARAMETRY"] ;
					// A missing or non-Guid firm ID throws here and is reported by the catch
					// below.
					this.cmdZmanaWarunkow.Parameters ["@P_ID_FIRMY"].Value = ( Guid ) Session ["ID_FIRMY"] ;
					if ( parametry.ID_MPZ_JEST )
						this.cmdZmanaWarunkow.Parameters ["@P_ID_MPZ"].Value = parametry.ID_MPZ ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_ID_MPZ"].Value = DBNull.Value ;
					// An empty string means "no filter" and is sent as DBNull. The same rule
					// applies to the name, card number and PESEL fields.
					if ( parametry.IMIE != "" )
						this.cmdZmanaWarunkow.Parameters ["@P_IMIE"].Value = parametry.IMIE ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_IMIE"].Value = DBNull.Value ;
					if ( parametry.NAZWISKO != "" )
						this.cmdZmanaWarunkow.Parameters ["@P_NAZWISKO"].Value = parametry.NAZWISKO ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_NAZWISKO"].Value = DBNull.Value ;
					if ( parametry.NR_KARTOTEKI != "" )
						this.cmdZmanaWarunkow.Parameters ["@P_NR_KARTOTEKI"].Value = parametry.NR_KARTOTEKI ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_NR_KARTOTEKI"].Value = DBNull.Value ;
					if ( parametry.PESEL != "" )
						this.cmdZmanaWarunkow.Parameters ["@P_PESEL"].Value = parametry.PESEL ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_PESEL"].Value = DBNull.Value ;
					// The boolean flag is sent as the one-character code "T" or "N".
					if ( parametry.AKTUALNE == true )
						this.cmdZmanaWarunkow.Parameters ["@P_AKTUALNE"].Value = "T" ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_AKTUALNE"].Value = "N" ;
					if ( parametry.STATUS != null )
						this.cmdZmanaWarunkow.Parameters ["@P_STATUS"].Value = parametry.STATUS ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_STATUS"].Value = System.DBNull.Value ;
					// Only a real DateTime is passed; any other value leaves the date bound open
					// as DBNull.
					if ( parametry.DATA_OD is DateTime )
						this.cmdZmanaWarunkow.Parameters ["@P_DATA_OD"].Value = parametry.DATA_OD ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_DATA_OD"].Value = System.DBNull.Value ;
					if ( parametry.DATA_DO is DateTime )
						this.cmdZmanaWarunkow.Parameters ["@P_DATA_DO"].Value = parametry.DATA_DO ;
					else
						this.cmdZmanaWarunkow.Parameters ["@P_DATA_DO"].Value = System.DBNull.Value ;
					string er="";
					// On failure this returns before binding, so UstawPrzyciski and the header
					// count below are skipped as well.
					if (! Data.GetTable (cmdZmanaWarunkow, dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST,ref er))
					{
						this.lblError.Text = Wspolne.FormatJQueryError (er) ;
						return;
					}
					// Builds the sort string from ViewState, for example "NAZWISKO DESC" after a
					// second click on that header.
					dvWspolpraca.Sort = SortingCol + " " + SortingDir ;
					// The pager appears only when rows exceed one page, and the count then moves
					// into the pager row (see ItemCreated). For example, with page size 20, 25
					// rows show the pager and hide lblNaglowek.
					if ( dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST.Rows.Count > Wspolne.PageSize () )
					{
						lblNaglowek.Visible=false;
						this.dgWnioski.PagerStyle.Visible = true ;
					}
					else
					{
						lblNaglowek.Visible=true;
						this.dgWnioski.PagerStyle.Visible = false ;
					}
					this.dgWnioski.DataBind () ;
					// Auto-selects the first row when nothing is selected in the grid or the
					// session, so the buttons always have a record to work on.
					if ( dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST.Rows.Count > 0 && this.dgWnioski.SelectedIndex == -1 && Session ["WSP_ROW"] == null )
					{
						this.dgWnioski.SelectedIndex = 0 ;
						// The row object is read from the grid item's cells, so it depends on the
						// grid's column layout.
						Class.Wspolpraca.WspolpracaRow wiersz = new Class.Wspolpraca.WspolpracaRow ( this.dgWnioski.SelectedItem.Cells ) ;
						Session ["WSP_ROW"] = wiersz ;
						if (! OdczytajEtap (wiersz.ID_UMOWY_SLOWNIK, wiersz.ID_ETAPU)) 
							return ;
						// Reloads the page as a fresh request, on which Page_Load keeps WSP_ROW,
						// so the row is highlighted and the buttons reflect it.
						Response.Redirect ("AdmWspLista.aspx") ;
					}
				}
				catch (Exception exp)
				{
					this.lblError.Text = Wspolne.FormatJQueryError ( exp.Message + " " + exp.StackTrace ) ;
				}
			}
			// Runs even when no criteria exist or an exception was caught above.
			this.UstawPrzyciski ();
			this.lblNaglowek.Text = "&nbsp;&nbsp;&nbsp;( " + this.dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST.Rows.Count.ToString() + " ) " ;
		}

		#endregion

		#region Przyciski

		/// <summary>
		/// Clears the selection and stage so the add page starts without a record. Passing true
		/// ends the response after the redirect.
		/// </summary>
		protected void btnDodaj_Click(object sender, System.EventArgs e)
		{
			Session.Remove ( "WSP_ADRESACI_ZA" ) ;
			Session.Remove ( "WSP_ADRESACI_PZ" ) ;
			Session.Remove ( "WSP_ROW" );
			Session.Remove ( "WSP_ETAP" );
			Response.Redirect ("AdmWspUmowy.aspx", true) ;
		}

		/// <summary>
		/// Rebuilds the stage for the selected row with "WOZW". Without a selected row the click
		/// does nothing.
		/// </summary>
		protected void btnEdytuj_Click(object sender, System.EventArgs e)
		{
			Session.Remove ( "WSP_ADRESACI_ZA" ) ;
			Session.Remove ( "WSP_ADRESACI_PZ" ) ;
			Session.Remove ( "WSP_ETAP" );
			if ( Session ["WSP_ROW"] != null )
			{
				try
				{
					Class.Wspolpraca.WspolpracaRow wiersz = ( Class.Wspolpraca.WspolpracaRow ) Session ["WSP_ROW"] ;
					Etap etap = new Etap ( wiersz.ID_UMOWY_SLOWNIK, wiersz.ID_ETAPU, "WOZW" );
					Session ["WSP_ETAP"] = etap;
        		}
        		catch (Exception exp)
        		{
        			lblError.Text=Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: " +exp.Message);
        			return;
        		}				
				
				// The label set by UstawPrzyciski decides whether the detail page opens read-only
				// or editable.
				if (btnEdytuj.Text=="Przeglądaj")
					Response.Redirect ( "AdmWspSzczegoly.aspx?" + "AKCJA=PRZEGLADAJ", true ) ;
				else
					Response.Redirect ( "AdmWspSzczegoly.aspx?" + "AKCJA=EDYTUJ", true ) ;
			}
		}

		/// <summary>
		/// Prepares the stage as the edit handler does but always opens the detail page with
		/// AKCJA=USUN. The button is only clickable when UstawPrzyciski enabled it.
		/// </summary>
		protected void btnUsuń_Click(object sender, System.EventArgs e)
		{
			Session.Remove ( "WSP_ADRESACI_ZA" ) ;
			Session.Remove ( "WSP_ADRESACI_PZ" ) ;
			Session.Remove ( "WSP_ETAP" );
			if ( Session ["WSP_ROW"] != null )
			{
				try
				{
					Class.Wspolpraca.WspolpracaRow wiersz = ( Class.Wspolpraca.WspolpracaRow ) Session ["WSP_ROW"] ;
					Etap etap = new Etap ( wiersz.ID_UMOWY_SLOWNIK, wiersz.ID_ETAPU, "WOZW" );
					Session ["WSP_ETAP"] = etap;
				}
				catch (Exception exp)
				{
					lblError.Text=Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: " +exp.Message);
					return;
				}				
				Response.Redirect ( "AdmWspSzczegoly.aspx?" + "AKCJA=USUN", true ) ;
			}
			
		}

		#endregion

        /// <summary>
        /// Clears WSP_ETAP before building the new stage, so a failing constructor leaves no stage
        /// from the previous row. It returns false after showing the error.
        /// </summary>
        private bool OdczytajEtap(Guid idUmowySlownik, Guid idEtapu)
		{
			Etap etap=new Etap();
			try
			{
				Session ["WSP_ETAP"] = null ;
				etap = new Etap(idUmowySlownik, idEtapu, "WOZW" );
				Session ["WSP_ETAP"] = etap;
			}
			catch (Exception exp)
			{
				lblError.Text=Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki dla wniosku: " +exp.Message);
				return false ;
			}
			return true ;
		}

		/// <summary>
		/// Reached through the row-click postback built in ItemDataBound. For data rows it stores
		/// the clicked row, loads its stage (the result is ignored), and refreshes so the highlight
		/// and buttons follow.
		/// </summary>
		private void dgWnioski_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if ( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem )
			{
				Class.Wspolpraca.WspolpracaRow wiersz = new Class.Wspolpraca.WspolpracaRow ( e.Item.Cells ) ;
				Session ["WSP_ROW"] = wiersz ;
				OdczytajEtap(wiersz.ID_UMOWY_SLOWNIK, wiersz.ID_ETAPU);
				Odswiez () ;
			}
		}

		/// <summary>
		/// Clears the grid selection so the new page opens with no selected item, then rebinds.
		/// </summary>
		private void dgWnioski_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.dgWnioski.CurrentPageIndex = e.NewPageIndex ;
			this.dgWnioski.SelectedIndex = -1 ;
			this.Odswiez () ;
		}

		/// <summary>
		/// A new column starts ascending, and the same column toggles direction. For example,
		/// clicking NAZWISKO from the default "NAZWISKO ASC" gives "NAZWISKO DESC".
		/// </summary>
		private void dgWnioski_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if ( e.SortExpression != SortingCol )
			{
				SortingCol = e.SortExpression ;
				SortingDir = "ASC" ;
			}
			else 
			{
				if ( SortingDir == "ASC" )
					SortingDir = "DESC" ;
				else
					SortingDir = "ASC" ;
			}
			// Drops the grid selection, re-marks the sorted column, and rebinds with the new sort.
			dgWnioski.SelectedIndex = -1 ;
			ZaznaczKolumne () ;
			this.Odswiez () ;
		}

		private void dgWnioski_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if ( e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem )
			{
				// Builds the postback target from the item's UniqueID with ':' replaced by '$' and
				// '$ctl00' appended. For example, "dgWnioski:ctl03" becomes
				// "dgWnioski$ctl03$ctl00".
				string controlID = e.Item.UniqueID ;
				controlID = controlID.Replace ( ":", "$" ) ;
				controlID += "$ctl00" ;
				// Cell 1 must hold the row's ID_ZMIANY. The matching row is painted gray and
				// hovers orange.
				if ( Session ["WSP_ROW"] != null && e.Item.Cells [ 1 ].Text == ( ( Class.Wspolpraca.WspolpracaRow ) Session ["WSP_ROW"] ).ID_ZMIANY.ToString () )
				{
					e.Item.Attributes.Add ( "onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'" ) ;
					e.Item.Attributes.Add ( "onmouseout", "javascript:style.backgroundColor='Gray'" ) ;
					e.Item.BackColor = Color.Gray ;
				}
				else
				{
					// Other rows hover light blue and restore Gainsboro for plain items or
					// WhiteSmoke for the rest on mouse-out.
					e.Item.Attributes.Add ( "onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'" ) ;
					if ( e.Item.ItemType == ListItemType.Item )
						e.Item.Attributes.Add ( "onmouseout", "javascript:style.backgroundColor='Gainsboro'" ) ;
					else
						e.Item.Attributes.Add ( "onmouseout", "javascript:style.backgroundColor='WhiteSmoke'" ) ;
				}
				e.Item.Attributes.Add ( "onclick", "__doPostBack('" + controlID + "','')" ) ;
			}

		}

		/// <summary>
		/// Widens the pager cell to span 100 columns and puts the row count in front of it. For
		/// example, 25 rows give "( 25 ) " ahead of the page links, either in the existing Label or
		/// in a new lblPager label.
		/// </summary>
		private void dgWnioski_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if ( dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST.Rows.Count > 0 && e.Item.ItemType == ListItemType.Pager )
			{
				TableCell tableCell = ( TableCell ) e.Item.Controls [ 0 ] ;
				tableCell.ColumnSpan = 100 ;
				string lblText = "&nbsp;&nbsp;&nbsp;( " + dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST.Rows.Count.ToString() + " ) " ;
				if ( tableCell.Controls != null && tableCell.Controls.Count >= 1 && tableCell.Controls [ 0 ] is Label )
				{
					( ( Label ) tableCell.Controls [ 0 ] ).Text = lblText + ( ( Label ) tableCell.Controls [ 0 ] ).Text ;
				}
				else
				{
					Label lbl = new Label () ;
					lbl.Text = lblText ;
					lbl.ID = "lblPager" ;
					tableCell.Controls.Add ( lbl ) ;
				}
			}
		}

		#endregion
		#region Kod generowany przez Web Form Designer

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the data components and grid handlers
		/// exist before Page_Load.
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
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dsWspolpraca = new GardaRia.KOLKaP.DsWspolpraca();
			this.dvWspolpraca = new System.Data.DataView();
			this.cmdZmanaWarunkow = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvWspolpraca)).BeginInit();
			this.dgWnioski.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemCreated);
			this.dgWnioski.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgWnioski_ItemCommand);
			this.dgWnioski.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgWnioski_PageIndexChanged);
			this.dgWnioski.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgWnioski_SortCommand);
			this.dgWnioski.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemDataBound);
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
				"st security info=True;initial catalog=LanriZo_TEST;password=";
			// 
			// dsWspolpraca
			// 
			this.dsWspolpraca.DataSetName = "DsWspolpraca";
			this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvWspolpraca
			// 
			this.dvWspolpraca.Table = this.dsWspolpraca.AK_ZMIANA_WARUNKOW_LIST;
			// 
			// cmdZmanaWarunkow
			// 
			this.cmdZmanaWarunkow.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_LIST]";
			this.cmdZmanaWarunkow.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdZmanaWarunkow.Connection = this.conn;
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RODZAJ_ZMIANY", System.Data.SqlDbType.VarChar, 5));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(2)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 10));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 4));
			this.cmdZmanaWarunkow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 4));
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvWspolpraca)).EndInit();

		}
		#endregion

	}
}
