/*
 * Lets the user filter the employees of the company held in session, list them through a stored
 * procedure in a sortable grid, and pass the checked rows back to a calling page. Page_Load takes
 * the connection string from the session. On first load it fills both unit lists through
 * OdswiezMPZ and then restores the saved filter values. Odswiez turns the controls into procedure
 * parameters, fills PRACOWNICY_LIST, sorts the view by the column and direction kept in ViewState,
 * and binds the grid. btnWybierz stores the checked rows in Session PRACOWNICY_WYBIERZ_LISTA, and
 * btnPowrot clears that list.
 */
namespace GardaRia.KOLKaP {
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///		Summary description for AdmPracownicyWybierzWielu.
    /// </summary>
    public class AdmPracownicyWybierzWielu : System.Web.UI.Page {
        
        /// <summary>
        /// Typed dataset whose PRACOWNICY_LIST table Odswiez fills and dvPracownicy views; it is
        /// recreated on every request, so rows do not survive a postback.
        /// </summary>
        protected DsZmianaLoginu dsZmianaLoginu;
        
        /// <summary>
        /// Its connection string is replaced from the session in Page_Load before any command runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        
        /// <summary>
        /// Parameters are declared in InitializeComponent, and Odswiez sets their values on each
        /// query.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdHarmPracownicyList;
        
        /// <summary>
        /// View over PRACOWNICY_LIST; Odswiez sets its Sort from SortingCol and SortingDir.
        /// </summary>
        protected System.Data.DataView dvPracownicy;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.UI.WebControls.Label lblOpis;
        
        protected System.Web.UI.WebControls.Label lblError;
        
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        
        protected System.Web.UI.WebControls.TextBox tbImie;
        
        protected System.Web.UI.WebControls.TextBox tbPesel;
        
        protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
        
        protected System.Web.UI.WebControls.Button btnOdswiez;
        
        protected System.Web.UI.WebControls.CheckBox ceZObowiazujacaUmowaDla;
        
        protected System.Web.UI.WebControls.Label lblJednostka;
        
        protected System.Web.UI.WebControls.DropDownList ddlJednostka;

        protected System.Web.UI.WebControls.CheckBox ceBezUmowy;

        protected System.Web.UI.WebControls.Button btnWybierz;
        
        protected System.Web.UI.WebControls.CheckBox ceZakonczone;

        protected System.Web.UI.WebControls.Label lblJednostaZakonczone;

        protected System.Web.UI.WebControls.DropDownList ddlJednostkaZakonczone;
        
        protected System.Web.UI.WebControls.Button btnPowrot;
        
        protected System.Web.UI.WebControls.Label lblPracownicy;
        
        protected System.Web.UI.WebControls.DataGrid dgPracownicy;
        
        protected void Page_Load(object sender, System.EventArgs e) {
			// Every request needs CONNECTION_STRING in the session; without it the page writes the
			// no-session message and skips the rest of loading.
			if (Session ["CONNECTION_STRING"] != null) {
				conn.ConnectionString = Session ["CONNECTION_STRING"].ToString ();
			} else {
				Response.Write (Class.Wspolne.noSession);
				return;
			}

			// Saved filters are restored only on the first request, because postbacks keep the
			// posted control values; the grid itself stays empty until a refresh or sort runs
			// Odswiez.
			if (!IsPostBack) {
				// Must come before the unit selections below, since matching needs the dropdown
				// items to exist.
				OdswiezMPZ ();
			
				if (Session ["PRACOWNICY_WYBIERZ_NAZWISKO"] != null) {
					tbNazwisko.Text = Session ["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString ();
				}
				if (Session ["PRACOWNICY_WYBIERZ_IMIE"] != null) {
					tbImie.Text = Session ["PRACOWNICY_WYBIERZ_IMIE"].ToString ();
				}
				if (Session ["PRACOWNICY_WYBIERZ_PESEL"] != null) {
					tbPesel.Text = Session ["PRACOWNICY_WYBIERZ_PESEL"].ToString ();
				}
				if (Session ["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"] != null) {
					tbNrKartoteki.Text = Session ["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"].ToString ();
				}
				// The flags are stored as "T" or "N", and any other value leaves the checkbox at
				// its markup default. The saved unit is matched against item values only under
				// "T"; if no item matches, the dropdown keeps its default selection.
				if (Session ["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] != null) {
					if (Session ["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"].ToString () == "N") {
						ceZObowiazujacaUmowaDla.Checked = false;
					} else if (Session ["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"].ToString () == "T") {
						ceZObowiazujacaUmowaDla.Checked = true;
						if (Session ["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null) {
							for (int i = 0; i < ddlJednostka.Items.Count; i++) {
								if (ddlJednostka.Items [i].Value == Session ["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString ()) {
									ddlJednostka.Items [i].Selected = true;
								}
							}
						}
					}
				}
				// Same "T"/"N" rule as above, for ended contracts and their own unit list.
				if (Session ["PRACOWNICY_WYBIERZ_ZAKONCZONE"] != null) {
					if (Session ["PRACOWNICY_WYBIERZ_ZAKONCZONE"].ToString () == "N") {
						ceZakonczone.Checked = false;
					} else if (Session ["PRACOWNICY_WYBIERZ_ZAKONCZONE"].ToString () == "T") {
						ceZakonczone.Checked = true;
						if (Session ["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"] != null) {
							for (int i = 0; i < ddlJednostkaZakonczone.Items.Count; i++) {
								if (ddlJednostkaZakonczone.Items [i].Value == Session ["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"].ToString ()) {
									ddlJednostkaZakonczone.Items [i].Selected = true;
								}
							}
						}
					}
				}
				if (Session ["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] != null) {
					if (Session ["PRACOWNICY_WYBIERZ_BEZ_UMOWY"].ToString () == "N") {
						ceBezUmowy.Checked = false;
					} else if (Session ["PRACOWNICY_WYBIERZ_BEZ_UMOWY"].ToString () == "T") {
						ceBezUmowy.Checked = true;
					}
				}
			}
        }
        
        /// <summary>
        /// Loads units for the company in Session ID_FIRMY with P_WSZYSTKIE 1 and P_AKTYWNE "T",
        /// and binds one table to both dropdowns, showing NAZWA and using ID_MPZ as the value that
        /// Odswiez later parses as a Guid. ID_FIRMY must be present, since unboxing a missing value
        /// to Guid throws. On failure the formatted message goes to lblError and both lists stay
        /// unbound.
        /// </summary>
        private void OdswiezMPZ() {
			string wynik = "";
			SortedList filtr = new SortedList();
			filtr ["P_ID_FIRMY"] = (Guid)Session ["ID_FIRMY"];
			filtr ["P_WSZYSTKIE"] = 1;
			filtr ["P_AKTYWNE"] = "T";

			DataTable dt = new DataTable();
			if (!DataMod.Data.Mpz (filtr, dt, ref wynik)) {
			    lblError.Text = Class.Wspolne.FormatError (wynik);
				return;
			}

			ddlJednostka.DataSource = dt;
			ddlJednostka.DataTextField = "NAZWA";
			ddlJednostka.DataValueField = "ID_MPZ";
			ddlJednostka.DataBind();

			ddlJednostkaZakonczone.DataSource = dt;
			ddlJednostkaZakonczone.DataTextField = "NAZWA";
			ddlJednostkaZakonczone.DataValueField = "ID_MPZ";
			ddlJednostkaZakonczone.DataBind();
		}

		private void Odswiez () {
			cmdHarmPracownicyList.Parameters ["@P_ID_FIRMY"].Value = (Guid)Session ["ID_FIRMY"];
			cmdHarmPracownicyList.Parameters ["@P_ID_UZYTKOWNIKA"].Value = (Guid)Session ["ID_UZYTKOWNIKA"];

			// P_PRAWA is given "N" only when the caller is the mail group list; otherwise no value
			// is assigned here.
			if (Request ["STRONA"] != null && Request ["STRONA"] == "GrupyMailowePracownicyLista.aspx") {
				cmdHarmPracownicyList.Parameters ["@P_PRAWA"].Value = "N";
			}

			// An empty text box sends DBNull, so the procedure receives NULL for that filter
			// instead of an empty string.
			if (tbImie.Text != "") {
				cmdHarmPracownicyList.Parameters ["@P_IMIE"].Value = tbImie.Text;
			} else {
				cmdHarmPracownicyList.Parameters ["@P_IMIE"].Value = System.DBNull.Value;
			}
			if (tbNazwisko.Text != "") {			
				cmdHarmPracownicyList.Parameters ["@P_NAZWISKO"].Value = tbNazwisko.Text;
			} else {
				cmdHarmPracownicyList.Parameters ["@P_NAZWISKO"].Value = System.DBNull.Value;
			}
			if (tbNrKartoteki.Text != "") {			
				cmdHarmPracownicyList.Parameters ["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
			} else {
				cmdHarmPracownicyList.Parameters ["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;
			}
			if (tbPesel.Text != "") {			
				cmdHarmPracownicyList.Parameters ["@P_PESEL"].Value = tbPesel.Text;
			} else {
				cmdHarmPracownicyList.Parameters ["@P_PESEL"].Value = System.DBNull.Value;
			}

			// The unit goes to the procedure only together with its checkbox. Unchecked gives
			// P_AKTUALNE "N" and P_ID_MPZ NULL whatever the dropdown shows; checked with an empty
			// selection gives "T" and NULL.
			if (ceZObowiazujacaUmowaDla.Checked) {
				cmdHarmPracownicyList.Parameters ["@P_AKTUALNE"].Value = "T";
				if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "") {
					cmdHarmPracownicyList.Parameters ["@P_ID_MPZ"].Value = new Guid (ddlJednostka.SelectedValue.ToString ());
				} else {
					cmdHarmPracownicyList.Parameters ["@P_ID_MPZ"].Value = System.DBNull.Value;
				}
			} else {
				cmdHarmPracownicyList.Parameters ["@P_AKTUALNE"].Value = "N";
				cmdHarmPracownicyList.Parameters ["@P_ID_MPZ"].Value = System.DBNull.Value;
			}
				
			if (ceZakonczone.Checked) {
				cmdHarmPracownicyList.Parameters ["@P_ZAKONCZONE"].Value = "T";
				if (ddlJednostkaZakonczone.SelectedValue != null && ddlJednostkaZakonczone.SelectedValue != "") {
					cmdHarmPracownicyList.Parameters ["@P_ID_MPZ_ZAKONCZONEJ"].Value = new Guid (ddlJednostkaZakonczone.SelectedValue.ToString ());
				} else {
					cmdHarmPracownicyList.Parameters ["@P_ID_MPZ_ZAKONCZONEJ"].Value = System.DBNull.Value;
				}
			} else {
				cmdHarmPracownicyList.Parameters ["@P_ZAKONCZONE"].Value = "N";
				cmdHarmPracownicyList.Parameters ["@P_ID_MPZ_ZAKONCZONEJ"].Value = System.DBNull.Value;
			}

			// Sent as "T" or "N", matching the flag format used in the session keys.
			if (ceBezUmowy.Checked) {
				cmdHarmPracownicyList.Parameters ["@P_BEZ_UMOWY"].Value = "T";
			} else {
				cmdHarmPracownicyList.Parameters ["@P_BEZ_UMOWY"].Value = "N";
			}
			
			string wynik = "";
			// On failure the message goes to lblError, and the grid and count label keep their
			// previous state.
			if (!DataMod.Data.GetTable (cmdHarmPracownicyList, dsZmianaLoginu.PRACOWNICY_LIST, ref wynik)) {
				lblError.Text = Class.Wspolne.FormatError (wynik);
				return;
			}

			// With no sort clicked yet, the defaults give "NAZWISKO ASC".
			dvPracownicy.Sort = SortingCol + " " + SortingDir;
			dgPracownicy.DataBind();

			lblPracownicy.Visible = true;
			// Counts every row the procedure returned; for example, 12 rows show "Pracownicy
			// (12)".
			lblPracownicy.Text = "Pracownicy (" + dsZmianaLoginu.PRACOWNICY_LIST.Rows.Count + ")";
		}
		
		protected void btnOdswiez_Click(object sender, System.EventArgs e) {
			Odswiez ();
		}

		/// <summary>
		/// Clears the previous selection first, so an early failure cannot leave an old list
		/// behind.
		/// </summary>
		protected void btnWybierz_Click(object sender, System.EventArgs e) {
			Session ["PRACOWNICY_WYBIERZ_LISTA"] = null;

			ArrayList lista = new ArrayList();

			for (int i = 0; i < dgPracownicy.Items.Count; i++) {
				// Only data rows are examined; header, footer and other row types have no employee
				// cells.
				if (dgPracownicy.Items [i].ItemType == ListItemType.AlternatingItem ||
					dgPracownicy.Items [i].ItemType == ListItemType.Item ||
					dgPracownicy.Items [i].ItemType == ListItemType.SelectedItem) {
					// The first cell's second control is expected to be the row checkbox; each
					// checked row's cells are turned into a PracownikWybierzWielu entry.
					if (dgPracownicy.Items [i].Cells [0] != null &&
						dgPracownicy.Items [i].Cells [0].Controls [1] != null &&
						dgPracownicy.Items [i].Cells [0].Controls [1] is CheckBox) {
						if ((dgPracownicy.Items [i].Cells [0].Controls [1] as CheckBox).Checked) {
							lista.Add (new KOLKaP.Class.PracownikWybierzWielu(dgPracownicy.Items [i].Cells));
						}
					}
				}
			} 

			// Stored even when empty, so the caller can tell that nothing was checked.
			Session ["PRACOWNICY_WYBIERZ_LISTA"] = lista;

			// Redirects only for the mail group list, passing its group parameters through when
			// all three are present, and always adding AKCJA=DODAJ; for any other caller the page
			// stays where it is.
			if (Request ["STRONA"] == "GrupyMailowePracownicyLista.aspx") {
				if (Request ["ID_GRUPY"] != null && Request ["GRUPA"] != null && Request ["GRUPA_LISTA"] != null) {
					Response.Redirect (Request ["STRONA"].ToString () + "?ID_GRUPY=" + Request ["ID_GRUPY"].ToString () + "&GRUPA=" + Request ["GRUPA"].ToString () + "&GRUPA_LISTA=" + Request ["GRUPA_LISTA"].ToString () + "&AKCJA=DODAJ", true);
				} else {
					Response.Redirect (Request ["STRONA"].ToString () + "?AKCJA=DODAJ", true);
				}
			}
		}
		
		/// <summary>
		/// Clears the selection so the caller does not treat a cancel as a choice.
		/// </summary>
		protected void btnPowrot_Click(object sender, System.EventArgs e) {
			Session ["PRACOWNICY_WYBIERZ_LISTA"] = null;
			if (Request ["STRONA"] != null) {
				if (Request ["STRONA"] == "GrupyMailowePracownicyLista.aspx") {
					if (Request ["ID_GRUPY"] != null && Request ["GRUPA"] != null && Request ["GRUPA_LISTA"] != null) {
						Response.Redirect (Request ["STRONA"] + "?ID_GRUPY=" + Request ["ID_GRUPY"].ToString () + "&GRUPA=" + Request ["GRUPA"].ToString () + "&GRUPA_LISTA=" + Request ["GRUPA_LISTA"].ToString ());
					}
				} else if (JestAdresemLokalnym (Request ["STRONA"])) {
					Response.Redirect (Request ["STRONA"]);
				}
			}
		}

		/// <summary>
		/// Rejects null or empty input, any control character, and strings that begin with two
		/// slashes or backslashes, such as "//host" or "\\host". It then accepts only what
		/// Uri.TryCreate parses as relative. For example, "Lista.aspx" passes, while a string with
		/// a scheme such as http: fails the relative parse.
		/// </summary>
		private static bool JestAdresemLokalnym(string url) {
			if (string.IsNullOrEmpty (url)) {
				return false;
			}
			foreach (char c in url) {
				if (char.IsControl (c)) {
					return false;
				}
			}
			if (url.Length > 1 && (url [0] == '/' || url [0] == '\\') && (url [1] == '/' || url [1] == '\\')) {
				return false;
			}
			Uri uri;
			return Uri.TryCreate (url, UriKind.Relative, out uri);
		}

		/// <summary>
		/// Shades the cells of the column whose SortExpression equals SortingCol in silver and
		/// resets every other column to Color.Empty.
		/// </summary>
		private void ZaznaczKolumne() {
			for (int i = 0; i < dgPracownicy.Columns.Count; i++) {
				if (dgPracownicy.Columns [i].SortExpression == SortingCol) {
					dgPracownicy.Columns [i].ItemStyle.BackColor = Color.Silver;
				} else {
					dgPracownicy.Columns [i].ItemStyle.BackColor = Color.Empty;
				}
			}
		}

		/// <summary>
		/// Kept in ViewState so the sort survives postbacks; defaults to NAZWISKO.
		/// </summary>
		private string SortingCol {
			get {
				if (ViewState ["SortingCol"] != null) {
					return ViewState ["SortingCol"].ToString ();
				} else {
					return "NAZWISKO";
				}
			}
			set {
				ViewState ["SortingCol"] = value;
			}
		}

		/// <summary>
		/// Same ViewState scheme as SortingCol; defaults to "ASC".
		/// </summary>
		public string SortingDir {
			get {
				if (ViewState ["SortingDir"] != null) {
					return ViewState ["SortingDir"].ToString ();
				} else {
					return "ASC";
				}
			}
			set {
				ViewState ["SortingDir"] = value;
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the components and the SortCommand
		/// handler exist before load and postback events fire.
		/// </summary>
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
			this.dsZmianaLoginu = new DsZmianaLoginu();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdHarmPracownicyList = new System.Data.SqlClient.SqlCommand();
			this.dvPracownicy = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLoginu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).BeginInit();
			this.dgPracownicy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgPracownicy_SortCommand);
			// 
			// dsZmianaLoginu
			// 
			this.dsZmianaLoginu.DataSetName = "DsZmianaLoginu";
			this.dsZmianaLoginu.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;" +
				"data source=dbserver.example;persist security info=True;initial catalog=LanriZo_TEST;pass" +
				"word=";
			// 
			// cmdHarmPracownicyList
			// 
			this.cmdHarmPracownicyList.CommandText = "dbo.[AK_PRACOWNICY_LIST]";
			this.cmdHarmPracownicyList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdHarmPracownicyList.Connection = this.conn;
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENT" +
				"A", System.Data.SqlDbType.VarChar, 100));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRAWA", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZAKONCZONE", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_UMOWY", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_ZAKON" +
				"CZONEJ", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// dvPracownicy
			// 
			this.dvPracownicy.Table = this.dsZmianaLoginu.PRACOWNICY_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLoginu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).EndInit();

		} 

		#endregion
		
		/// <summary>
		/// Clicking a new column sorts it ascending, and clicking the same column toggles the
		/// direction. For example, NAZWISKO ASC followed by a click on NAZWISKO gives DESC, and a
		/// click on IMIE gives IMIE ASC.
		/// </summary>
		private void dgPracownicy_SortCommand(object source, DataGridSortCommandEventArgs e) {
			if (e.SortExpression != SortingCol) {
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			} else {
				if (SortingDir == "ASC") {
					SortingDir = "DESC";
				} else {
					SortingDir = "ASC";
				}
			}
			// Clears the grid selection, then reruns the query, because the table is not kept
			// between requests.
			dgPracownicy.SelectedIndex = -1;

			ZaznaczKolumne();
			Odswiez();
		}
	}
}
