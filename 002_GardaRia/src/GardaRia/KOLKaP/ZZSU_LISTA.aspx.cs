/*
 * Shows a filterable, sortable grid of leave records for the company held in session. Page_Load
 * binds the session connection, checks an execute right and reads two day-of-month options that
 * block refreshing within a monthly window. On first load it fills the unit list and restores
 * filters kept in session. The refresh button and column sorting both call Odswiez, which maps the
 * filters to the stored-procedure parameters, fills the dataset, sorts the view and swaps in a
 * custom render method for the grid.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace GardaRia.KOLKaP {
	public class ZZSULista : System.Web.UI.Page {
		protected GardaRia.KOLKaP.DsUrlopy dsUrlopy;
		protected System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// View over dsUrlopy.URLOPY_LIST, wired in InitializeComponent; the sort expression from
		/// view state is applied through it after each fill.
		/// </summary>
		protected System.Data.DataView dvUmowy;
		/// <summary>
		/// Stored-procedure command whose parameters are declared in InitializeComponent; Odswiez
		/// sets them by name, so each name used there must match a declared one.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdUrlopyList;

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblRok;
		protected System.Web.UI.WebControls.Label lblPracownik;
		protected System.Web.UI.WebControls.Label lblBiezacy;
		protected System.Web.UI.WebControls.Label lblZalegly;
		protected System.Web.UI.WebControls.Label lblWypEkwiwalent;
		protected System.Web.UI.WebControls.Label lblWykorzystany;
		protected System.Web.UI.WebControls.Label lblPozostaly;
		protected System.Web.UI.WebControls.Label lblZdrowotny;
		protected System.Web.UI.WebControls.Label lblPozZdrowotny;
		protected System.Web.UI.WebControls.Label lblOpiekaNadDzieckiem;
		protected System.Web.UI.WebControls.Label lblPozOpiekunczy;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblKomunikat;
		protected System.Web.UI.WebControls.TextBox tbNazwisko;
		protected System.Web.UI.WebControls.TextBox tbImie;
		protected System.Web.UI.WebControls.TextBox tbPesel;
		protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
		protected System.Web.UI.WebControls.Button btnOdswiez;
		protected System.Web.UI.WebControls.CheckBox ceZObowiazujacaUmowaDla;
		protected System.Web.UI.WebControls.Label lblJednostka;
		protected System.Web.UI.WebControls.DropDownList ddlJednostka;
		protected System.Web.UI.WebControls.TextBox tbRokOd;
		protected System.Web.UI.WebControls.DataGrid dgUrlopy;
		/// <summary>
		/// Set only when the rights check in Page_Load reports an error; Odswiez returns at once
		/// while it is true, so a postback event from a user without the right runs no query.
		/// </summary>
		private bool brakPrawa = false;
	
		protected void Page_Load(object sender, System.EventArgs e) {
			// The connection string must be set before any command runs; without it only the
			// no-session message is written and the rest of the load is skipped.
			if(Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else {
				Response.Write(Class.Wspolne.noSession);
				return;
			}
			string errMessage = "";
			// The right is judged by errMessage alone: any non-empty text is taken as lacking the
			// right.
			GardaRia.DataMod.Prawa.Odczytaj("KA#KARTOTEKA_URLOPOWA_WWW#WYK_URLOPOW",
				DataMod.Prawa.Rodzaj.PRAWO_WYKONANIE, ref errMessage);
			if(errMessage != "") {
				brakPrawa = true;
				lblError.Text = Class.Wspolne.FormatError(errMessage);
				return;
			}

			// Both the returned flag and errMessage are checked because either may signal failure;
			// errMessage is still empty here since a non-empty value returned above.
			string daNIW_OD = "";
			bool sukNIW_OD = DataMod.Data.OdczytajOpcje("URL_WWW_NIE_WYSW_OD",
				ref errMessage,	ref daNIW_OD);
			if(errMessage != "") {
				lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu daty od nie wyswietlania "+
					"urlopów: "+errMessage);
				return;
			}
			if(!sukNIW_OD) {
				lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu daty od nie wyswietlania "+
					"urlopów (brak komunikatu). ");
				return;
			}
			string daNIW_DO = "";
			bool sukNIW_DO = DataMod.Data.OdczytajOpcje("URL_WWW_NIE_WYSW_DO",
				ref errMessage, ref daNIW_DO);
			if(errMessage != "") {
				lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu daty do nie wyswietlania "+
					"urlopów: "+errMessage);
				return;
			}
			if(!sukNIW_DO) {
				lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu daty do nie wyswietlania "+
					"urlopów (brak komunikatu). ");
				return;
			}
			int dzienOd = 0;
			int dzienDo = 0;
			// Both options are parsed only when both are non-blank; otherwise both stay 0, and the
			// check below needs 0 >= today's day, which never holds, so nothing is blocked.
			if(daNIW_OD != null && daNIW_OD.Trim() != "" 
				&& daNIW_DO != null && daNIW_DO.Trim() != "") {
				try {
					// Convert.ToInt16 throws on text that is not a number or is outside the Int16
					// range; the full exception text is shown.
					dzienOd = Convert.ToInt16(daNIW_OD);
				}
				catch(Exception ex) {
					lblError.Text = Class.Wspolne.FormatError("Błąd podczas konwersji daty od nie "+
						"wyswietlania urlopów ("+daNIW_OD+"): "+ex.ToString());
					return;
				}
				try {
					dzienDo = Convert.ToInt16(daNIW_DO);
				}
				catch(Exception ex) {
					lblError.Text = Class.Wspolne.FormatError("Błąd podczas konwersji daty do nie "+
						"wyswietlania urlopów ("+daNIW_DO+"): "+ex.ToString());
					return;
				}
				// A window such as OD 25, DO 5 is rejected, so the blocked range cannot wrap past
				// the end of a month.
				if(dzienDo < dzienOd) {
					lblError.Text = Class.Wspolne.FormatError("Data DO ("+dzienDo.ToString()+") nie wyswietlania "+
						"urlopów nie może być mniejsza od daty OD ("+dzienOd.ToString()+").");
					return;
				}
			}
			// Example: OD 10, DO 15 and today is the 12th, so the refresh button is disabled and
			// the notice shown. Loading still continues, so filters are restored as usual.
			if(dzienOd <= System.DateTime.Now.Day) {
				if(dzienDo >= System.DateTime.Now.Day) {
					btnOdswiez.Enabled = false;
					lblKomunikat.Text = Class.Wspolne.FormatKomunikat("Od dnia "+dzienOd.ToString()+" do dnia "+
						dzienDo.ToString()+" każdego miesiąca wyświetlanie urlopów jest zablokowane");
				}
			}
		
			// Only on first load: the unit list is filled before the saved unit is matched against
			// its items, and the current year is set as a default that a saved year then replaces.
			if(!IsPostBack) {
				OdswiezMPZ();
				
				tbRokOd.Text = System.DateTime.Now.Year.ToString();
				if(Session["URLOPY_LISTA_NAZWISKO"] != null) 
					tbNazwisko.Text = Session["URLOPY_LISTA_NAZWISKO"].ToString();
				if(Session["URLOPY_LISTA_IMIE"] != null) 
					tbImie.Text = Session["URLOPY_LISTA_IMIE"].ToString();
				if(Session["URLOPY_LISTA_PESEL"] != null) 
					tbPesel.Text = Session["URLOPY_LISTA_PESEL"].ToString();
				if(Session["URLOPY_LISTA_NR_KARTOTEKI"] != null) 
					tbNrKartoteki.Text = Session["URLOPY_LISTA_NR_KARTOTEKI"].ToString();
				if(Session["URLOPY_LISTA_ROK_OD"] != null) 
					tbRokOd.Text = Session["URLOPY_LISTA_ROK_OD"].ToString();
				if(Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"] != null) {
					// "N" unchecks the box and "T" checks it and restores the unit; any other
					// value leaves the checkbox as the markup set it.
					if(Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"].ToString() == "N")
						ceZObowiazujacaUmowaDla.Checked = false;
					else if(Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"].ToString() == "T") {
						ceZObowiazujacaUmowaDla.Checked = true;
						if(Session["URLOPY_LISTA_JEDNOSTKA"] != null) {
							for(int i = 0; i < ddlJednostka.Items.Count; i++) {
								if(ddlJednostka.Items[i].Value == Session["URLOPY_LISTA_JEDNOSTKA"].ToString()) 
									ddlJednostka.Items[i].Selected = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces the grid's own rendering: it writes an outer bordered table and an inner
		/// small-font table, then a fixed grouped header row, then each item of the grid's child
		/// table. The grid's own table tag is never written. The grouped row spans 2 + 3 + 2 + 2 +
		/// 2 + 2 = 13 cells, so it lines up only with a 13-column grid.
		/// </summary>
		private void GridRendering( HtmlTextWriter writer, Control ctrl ) {
			string naglowek = @"
      <tr class=""TableHeader"">
				<td align=""center"">&nbsp;</td>
        <td align=""center"">&nbsp;</td>
				<td align=""center"" colspan=""3"">Współpracownik</td>
				<td align=""center"" colspan=""2"">Pozostały</td>
				<td align=""center"" colspan=""2"">Bieżący</td>
				<td align=""center"" colspan=""2"">Zaległy</td>
				<td align=""center"" colspan=""2"">Wykorzystany</td>
			</tr>
     ";
			writer.Write("<table border='1' cellSpacing='0' cellPadding='0' width='100%'><tr><td>");		
			writer.Write( "<table cellSpacing='1px' bgcolor='White' border='0' cellPadding='0' width='100%' "+
			  "style='font-size:xx-small; font-family:Verdana;'>" );
			writer.Write(naglowek);			
			// Controls[0] is the grid's child table; every child is cast to DataGridItem and
			// rendered in order.
			foreach(Control cont in ctrl.Controls[0].Controls) {
				DataGridItem dgItem = (DataGridItem)cont;
				dgItem.RenderControl( writer );			
			}
			writer.Write("</table>");	
			writer.Write("</td></tr></table>");
		}

		/// <summary>
		/// Loads every unit of the company into the dropdown, with ID_MPZ as the value that Odswiez
		/// later parses as a Guid. On failure the error is shown and the list stays empty.
		/// </summary>
		private void OdswiezMPZ() {
			string errMessage = "";
			SortedList parameters = new SortedList();
			parameters["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
			parameters["P_WSZYSTKIE"] = 1;
			DataTable dtMPZ = new DataTable();

			if(!GardaRia.DataMod.Data.Mpz(parameters, dtMPZ, ref errMessage)) {
				lblError.Text = Class.Wspolne.FormatError(errMessage);
				return;
			}
			ddlJednostka.DataSource = dtMPZ;
			ddlJednostka.DataTextField = "NAZWA";
			ddlJednostka.DataValueField = "ID_MPZ";
			ddlJednostka.DataBind();
		}

		protected void btnOdswiez_Click(object sender, System.EventArgs e) {
			Odswiez();
		}		

		private void Odswiez() {
			if(brakPrawa)
				return;
			if(Session["ID_FIRMY"] == null)  {
				Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA");
				return;
			}
			cmdUrlopyList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
			cmdUrlopyList.Parameters["@P_SPRAWDZ_PRAWO_KU_WWW"].Value = "T";
			// Empty text boxes send DBNull rather than an empty string; the same holds for the
			// next three filters.
			if(tbImie.Text != "")
				cmdUrlopyList.Parameters["@P_IMIE"].Value = tbImie.Text;
			else 
				cmdUrlopyList.Parameters["@P_IMIE"].Value = DBNull.Value;
			if(tbNazwisko.Text != "") 
				cmdUrlopyList.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
			else
				cmdUrlopyList.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
			if(tbNrKartoteki.Text != "") 
				cmdUrlopyList.Parameters["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
			else
				cmdUrlopyList.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
			if(tbPesel.Text != "") 
				cmdUrlopyList.Parameters["@P_PESEL"].Value = tbPesel.Text;
			else
				cmdUrlopyList.Parameters["@P_PESEL"].Value = DBNull.Value;
			// The unit filter applies only while the box is checked; unchecked sends "N" and a
			// null unit whatever the dropdown shows. new Guid throws if the selected value is not
			// in Guid form.
			if(ceZObowiazujacaUmowaDla.Checked == true) {
				cmdUrlopyList.Parameters["@P_AKTUALNE"].Value = "T";
				if(ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
					cmdUrlopyList.Parameters["@P_ID_MPZ"].Value = new Guid(ddlJednostka.SelectedValue.ToString());
				else 
					cmdUrlopyList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
			}
			else {
				cmdUrlopyList.Parameters["@P_AKTUALNE"].Value = "N";
				cmdUrlopyList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
			}
			cmdUrlopyList.Parameters["@P_NIE_ROZLICZONE"].Value = "N";
			// The one year box feeds both ROK_OD and ROK_DO, so a single year is queried. Text
			// such as "abc" makes Convert.ToDecimal throw; the error is shown and the render
			// delegate is still set, so the grid keeps its custom layout.
			if(tbRokOd.Text != "") {
				try {
					cmdUrlopyList.Parameters["@P_ROK_OD"].Value = Convert.ToDecimal(tbRokOd.Text);
					cmdUrlopyList.Parameters["@P_ROK_DO"].Value = Convert.ToDecimal(tbRokOd.Text);
				}
				catch {
					lblError.Text = Class.Wspolne.FormatError("Nieprawidłowa wartość w polu: 'Rok od'.");
					dgUrlopy.SetRenderMethodDelegate(new RenderMethod(this.GridRendering));	
					return;
				}
			}
			else {
				cmdUrlopyList.Parameters["@P_ROK_OD"].Value = DBNull.Value;
				cmdUrlopyList.Parameters["@P_ROK_DO"].Value = DBNull.Value;
			}

			string errMessage=""; 
			// Fills dsUrlopy.URLOPY_LIST; on failure the method returns before sorting, binding or
			// setting the render delegate.
			if(!GardaRia.DataMod.Data.GetTable(cmdUrlopyList, dsUrlopy.URLOPY_LIST, ref errMessage)) {
				lblError.Text = Class.Wspolne.FormatError(errMessage);
				return;
			}
			// With nothing in view state this is "NAZWISKO ASC".
			dvUmowy.Sort = SortingCol+" "+SortingDir;
			dgUrlopy.DataBind();
			// The delegate is set anew on each refresh because it lasts only for the current
			// request; a postback that does not reach this line renders the grid's default layout.
			dgUrlopy.SetRenderMethodDelegate(new RenderMethod(this.GridRendering));				
		}
		/// <summary>
		/// Shades every column whose SortExpression equals the current sort column in silver and
		/// clears the shading of all others.
		/// </summary>
		private void ZaznaczKolumne() {
			for(int i = 0; i < dgUrlopy.Columns.Count; i++) {
				if(dgUrlopy.Columns[i].SortExpression == SortingCol) 
					dgUrlopy.Columns[i].ItemStyle.BackColor = Color.Silver;				
				else
					dgUrlopy.Columns[i].ItemStyle.BackColor = Color.Empty;				
			}
		}

		/// <summary>
		/// Kept in view state so it survives postbacks; defaults to NAZWISKO.
		/// </summary>
		private string SortingCol {
			get {
				if(this.ViewState["SortingCol"] != null) 
					return this.ViewState["SortingCol"].ToString();
				else
					return "NAZWISKO";
			}
			set { this.ViewState["SortingCol"] = value; }
		}
		/// <summary>
		/// Kept in view state; defaults to ASC.
		/// </summary>
		public string SortingDir {
			get {
				if(this.ViewState["SortingDir"] != null)
					return this.ViewState["SortingDir"].ToString();
				else
					return "ASC";
			}
			set { this.ViewState["SortingDir"] = value; }
		}
		/// <summary>
		/// Clicking a new column sorts it ascending, and clicking the current one flips the
		/// direction. Example: NAZWISKO ASC, click NAZWISKO gives DESC; click another column gives
		/// that column ASC. The selection is cleared, the column shaded, and the query rerun
		/// through Odswiez.
		/// </summary>
		private void dgUrlopy_SortCommand(object source, DataGridSortCommandEventArgs e) {
			if(e.SortExpression != SortingCol) {
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else {
				if(SortingDir == "ASC")
					SortingDir = "DESC";
				else  
					SortingDir = "ASC";
			}			
			dgUrlopy.SelectedIndex = -1;
			ZaznaczKolumne();
			Odswiez();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the dataset, view, command parameters
		/// and sort handler exist before Page_Load and the postback events.
		/// </summary>
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.dsUrlopy = new GardaRia.KOLKaP.DsUrlopy();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dvUmowy = new System.Data.DataView();
			this.cmdUrlopyList = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).BeginInit();
			// 
			// dsUrlopy
			// 
			this.dsUrlopy.DataSetName = "DsUrlopy";
			this.dsUrlopy.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=DEVUSER;packet size=4096;user id=DEVUSER;data source=dbhost.example;pers" +
				"ist security info=True;initial catalog=LanriZo_TEST;password=";
			// 
			// dvUmowy
			// 
			this.dvUmowy.Table = this.dsUrlopy.URLOPY_LIST;
			// 
			// cmdUrlopyList
			// 
			this.cmdUrlopyList.CommandText = "dbo.[ZZSU_LIST]";
			this.cmdUrlopyList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUrlopyList.Connection = this.conn;
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 0, "16"));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK_OD", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK_DO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIE_ROZLICZONE", System.Data.SqlDbType.Char, 1));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SPRAWDZ_PRAWO_KU_WWW", System.Data.SqlDbType.Char, 1));
			// 
			// dgUrlopy
			// 
			this.dgUrlopy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgUrlopy_SortCommand);
			((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).EndInit();

		}
		#endregion
	}
}
