/*
 * Lists the employees of the session's firm, filtered by surname, first name, PESEL, record number
 * and three contract flags, and sends the chosen employee on to another page. On first load it
 * fills both unit lists, restores filters saved in session and reruns the search if any filter was
 * saved. Odswiez copies the filter controls into the parameters of a stored-procedure command,
 * fills a typed table through Data.GetTable, sorts the view over it and binds the grid. Sort
 * column and direction live in ViewState, so they persist across postbacks of this page. Selecting
 * a row saves the filters back to session, stores the row, and redirects with cell values in the
 * query string: to ZRODLO when it passes JestAdresemLokalnym, otherwise to HarmHarmonogram.aspx.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	public partial class HarmPracownicy : System.Web.UI.Page
	{
		/// <summary>
		/// Built in InitializeComponent; Page_Load replaces its designer connection string with the
		/// one held in session on every request.
		/// </summary>
		protected SqlConnection conn;
		/// <summary>
		/// Calls stored procedure dbo.[HARM_PRACOWNICY_LIST]; its parameters are declared in
		/// InitializeComponent and filled in Odswiez.
		/// </summary>
		protected SqlCommand cmdHarmPracownicyList;
		/// <summary>
		/// Created anew on every request, so the employee table is empty until Odswiez fills it.
		/// </summary>
		protected DsHarmonogram dsHarmonogram;
		/// <summary>
		/// View over PRACOWNICY_LIST; Odswiez sets its Sort just before the grid is bound.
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
		protected System.Web.UI.WebControls.CheckBox ceZakonczone;
		protected System.Web.UI.WebControls.Label lblJednostaZakonczone;
		protected System.Web.UI.WebControls.DropDownList ddlJednostkaZakonczone;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblPracownicy;
		protected System.Web.UI.WebControls.DataGrid dgPracownicy;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a session connection string the page writes the no-session message and
			// returns, so no lists are filled and no saved filters are restored.
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			if (!IsPostBack)
			{
				// Only shows the back button; the click handler checks the address again before
				// redirecting.
				if (Request["ZRODLO"] != null && Request["ZRODLO"] != "") btnPowrot.Visible = true;

				Session["H_HARM_PRZEDZIALY"] = null;
				lblOpis.Text = "Lista pracowników";

				// Must run before the restore below, because the restore selects items in
				// ddlJednostka and ddlJednostkaZakonczone, and an empty list has nothing to
				// select.
				OdswiezMPZ();

				// Set when any saved filter key exists, so a first visit with nothing saved shows
				// an empty grid until the user clicks refresh.
				Boolean trzebaOdswiezyc = false;
                
				if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
				{
					tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
					trzebaOdswiezyc = true;
				}
				if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
				{
					tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
					trzebaOdswiezyc = true;
				}
				if (Session["PRACOWNICY_WYBIERZ_PESEL"] != null)
				{
					tbPesel.Text = Session["PRACOWNICY_WYBIERZ_PESEL"].ToString();
					trzebaOdswiezyc = true;
				}
				if (Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"] != null)
				{
					tbNrKartoteki.Text = Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"].ToString();
					trzebaOdswiezyc = true;
				}
				if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] != null)
				{
					// Values are "T" or "N"; any other value leaves the checkbox as it was but
					// still triggers the search. The saved unit is applied only for "T".
					if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"].ToString() == "N") ceZObowiazujacaUmowaDla.Checked = false;
					else if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"].ToString() == "T")
					{
						ceZObowiazujacaUmowaDla.Checked = true;

						if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
						{
							// Selects the item whose value matches the saved unit ID; if none
							// matches, the list keeps its default selection.
							for (int i = 0; i < ddlJednostka.Items.Count; i++)
							{
								if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
								{
									ddlJednostka.Items[i].Selected = true;
								}
							}
						}
					}
					trzebaOdswiezyc = true;
				}
				if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] != null)
				{
					if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"].ToString() == "N") ceZakonczone.Checked = false;
					else if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"].ToString() == "T")
					{
						ceZakonczone.Checked = true;

						if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"] != null)
						{
							for (int i = 0; i < ddlJednostkaZakonczone.Items.Count; i++)
							{
								if (ddlJednostkaZakonczone.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"].ToString())
								{
									ddlJednostkaZakonczone.Items[i].Selected = true;
								}
							}
						}
					}
					trzebaOdswiezyc = true;
				}

				// This flag has no unit list, so only the checkbox is restored.
				if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] != null)
				{
					if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"].ToString() == "N") ceBezUmowy.Checked = false;
					else if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"].ToString() == "T")
					{
						ceBezUmowy.Checked = true;
					}
					trzebaOdswiezyc = true;
				}

				if (trzebaOdswiezyc)
				{
					Odswiez();
				}
			}				
		}

		/// <summary>
		/// Loads the firm's units with P_WSZYSTKIE=1 and P_AKTYWNE="T" and binds the same table to
		/// both unit lists, showing NAZWA and using ID_MPZ as the value. On failure the error is
		/// shown and both lists stay empty.
		/// </summary>
		private void OdswiezMPZ()
		{
			string error = "";
			System.Collections.SortedList CommandParameters = new System.Collections.SortedList();

			CommandParameters["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
			CommandParameters["P_WSZYSTKIE"] = 1;
			CommandParameters["P_AKTYWNE"] = "T";
        
			System.Data.DataTable dt = new System.Data.DataTable();

			if (!Data.Mpz(CommandParameters, dt, ref error))
			{
				lblError.Text = Wspolne.FormatError(error);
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

		protected void btnOdswiez_Click(object sender, System.EventArgs e)
		{
			Odswiez();
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// Redirects only when ZRODLO is present and local; otherwise the click does nothing.
			if (Request["ZRODLO"] != null && Request["ZRODLO"] != "" && JestAdresemLokalnym(Request["ZRODLO"])) Response.Redirect(Request["ZRODLO"], true);
		}

		private static bool JestAdresemLokalnym(string url)
		{
			if (string.IsNullOrEmpty(url)) return false;
			// Browsers can read these prefixes as a path to another host, though they look
			// relative.
			if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
			Uri uri;
			return Uri.TryCreate(url, UriKind.Relative, out uri);
		}

		private void Odswiez()
		{
			// A missing firm ID sends the user to AccessDenied.aspx with BLAD=SESJA_WYGASLA
			// instead of querying.
			if (Session["ID_FIRMY"] == null)
			{
				Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA");
				return;
			}

			// ustawienie parametrów
			cmdHarmPracownicyList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
			cmdHarmPracownicyList.Parameters["@P_ID_UZYTKOWNIKA"].Value = (Guid)Session["ID_UZYTKOWNIKA"];

			// An empty text box is sent as DBNull, so the procedure receives NULL for that filter
			// instead of an empty string.
			if (tbImie.Text != "") cmdHarmPracownicyList.Parameters["@P_IMIE"].Value = tbImie.Text;
			else cmdHarmPracownicyList.Parameters["@P_IMIE"].Value = DBNull.Value;

			if (tbNazwisko.Text != "") cmdHarmPracownicyList.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
			else cmdHarmPracownicyList.Parameters["@P_NAZWISKO"].Value = DBNull.Value;

			if (tbNrKartoteki.Text != "") cmdHarmPracownicyList.Parameters["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
			else cmdHarmPracownicyList.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;

			if (tbPesel.Text != "") cmdHarmPracownicyList.Parameters["@P_PESEL"].Value = tbPesel.Text;
			else cmdHarmPracownicyList.Parameters["@P_PESEL"].Value = DBNull.Value;

			// Flag "T" with the selected unit ID parsed as a Guid; with no selection the unit goes
			// as NULL. When unchecked, the flag is "N" and the unit is always NULL.
			if (ceZObowiazujacaUmowaDla.Checked)
			{                          
					cmdHarmPracownicyList.Parameters["@P_AKTUALNE"].Value = "T";
					if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "") cmdHarmPracownicyList.Parameters["@P_ID_MPZ"].Value = new Guid(ddlJednostka.SelectedValue.ToString());
					else cmdHarmPracownicyList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_AKTUALNE"].Value = "N";
				cmdHarmPracownicyList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
			}
            
			// Same pattern as above, using the second unit list and @P_ID_MPZ_ZAKONCZONEJ.
			if (ceZakonczone.Checked)
			{
				cmdHarmPracownicyList.Parameters["@P_ZAKONCZONE"].Value = "T";
				if (ddlJednostkaZakonczone.SelectedValue != null && ddlJednostkaZakonczone.SelectedValue != "") cmdHarmPracownicyList.Parameters["@P_ID_MPZ_ZAKONCZONEJ"].Value = new Guid(ddlJednostkaZakonczone.SelectedValue.ToString());
				else cmdHarmPracownicyList.Parameters["@P_ID_MPZ_ZAKONCZONEJ"].Value = DBNull.Value;
			}                                                                                  
			else
			{
				cmdHarmPracownicyList.Parameters["@P_ZAKONCZONE"].Value = "N";
				cmdHarmPracownicyList.Parameters["@P_ID_MPZ_ZAKONCZONEJ"].Value = DBNull.Value;
			}

			if (ceBezUmowy.Checked)
				cmdHarmPracownicyList.Parameters["@P_BEZ_UMOWY"].Value = "T";
			else
				cmdHarmPracownicyList.Parameters["@P_BEZ_UMOWY"].Value = "N";            
            
			string error = "";

			// On failure the error is shown and the method returns before binding, so the grid and
			// its count label keep their previous state.
			if (!Data.GetTable(cmdHarmPracownicyList, dsHarmonogram.PRACOWNICY_LIST, ref error))
			{
				lblError.Text = Wspolne.FormatError(error);
				return;
			}

			// With nothing in ViewState this gives "NAZWISKO ASC".
			dvPracownicy.Sort = SortingCol + " " + SortingDir;
			dgPracownicy.DataBind();
			lblPracownicy.Visible = true;
			// The count comes from the table; for example, 12 returned rows give "Pracownicy
			// (12)".
			lblPracownicy.Text = "Pracownicy (" + dsHarmonogram.PRACOWNICY_LIST.Rows.Count.ToString() + ")";
		}

		/// <summary>
		/// Paints the column whose SortExpression equals SortingCol silver and resets every other
		/// column to Color.Empty. It is called only after a sort click, so the default sort has no
		/// highlight.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i = 0; i < dgPracownicy.Columns.Count; i++)
			{
				if (dgPracownicy.Columns[i].SortExpression == SortingCol)
				{
					dgPracownicy.Columns[i].ItemStyle.BackColor = Color.Silver;
				}
				else
				{
					dgPracownicy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
				}
			}
		}

		/// <summary>
		/// Defaults to "NAZWISKO"; held in ViewState, so it survives this page's postbacks but not
		/// a new visit.
		/// </summary>
		private String SortingCol
		{
			get
			{
				if (ViewState["SortingCol"] != null) return ViewState["SortingCol"].ToString();
				else return "NAZWISKO";
			}
			set
			{
				ViewState["SortingCol"] = value;
			}
		}

		/// <summary>
		/// Either "ASC" or "DESC", defaulting to "ASC"; toggled by dgPracownicy_SortCommand.
		/// </summary>
		public String SortingDir
		{
			get
			{
				if (ViewState["SortingDir"] != null) return ViewState["SortingDir"].ToString();
				else return "ASC";
			}
			set
			{
				ViewState["SortingDir"] = value;
			}
		}

		/// <summary>
		/// On Select, saves every filter to session for the next first load, stores the clicked row
		/// and redirects; other commands are ignored.
		/// </summary>
		private void dgPracownicy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName == "Select")
			{
				// Text filters follow the same pattern: a non-empty box overwrites or adds its key
				// and an empty box removes it, so Page_Load restores only filters that were typed.
				if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
				{
					if (tbNazwisko.Text != "") Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
					else Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
				}
				else
				{
					if (tbNazwisko.Text != "") Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
				}

				if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
				{
					if (tbImie.Text != "") Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
					else Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
				}
				else 
				{ 
					if (tbImie.Text != "") Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text); 
				}

				if (Session["PRACOWNICY_WYBIERZ_PESEL"] != null)
				{
					if (tbPesel.Text != "") Session["PRACOWNICY_WYBIERZ_PESEL"] = tbPesel.Text;
					else Session.Remove("PRACOWNICY_WYBIERZ_PESEL");
				}
				else
				{
					if (tbPesel.Text != "") Session.Add("PRACOWNICY_WYBIERZ_PESEL", tbPesel.Text);
				}

				if (Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"] != null)
				{
					if (tbNrKartoteki.Text != "") Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"] = tbNrKartoteki.Text;
					else Session.Remove("PRACOWNICY_WYBIERZ_NR_KARTOTEKI");
				}
				else
				{ 
					if (tbNrKartoteki.Text != "") Session.Add("PRACOWNICY_WYBIERZ_NR_KARTOTEKI", tbNrKartoteki.Text); 
				}

				// Flags are always written as "T" or "N", so after any selection Page_Load finds
				// them and reruns the search on return.
				if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] != null)
				{
					if (ceZObowiazujacaUmowaDla.Checked) Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] = "T";
					else Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] = "N";
				}
				else
				{
					if (ceZObowiazujacaUmowaDla.Checked) Session.Add("PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA", "T");
					else Session.Add("PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA", "N");
				}

				// The unit is stored whatever the checkbox state; Page_Load applies it only when
				// the matching flag is "T".
				if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
				{
					if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
						Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
					else Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
				}
				else
				{
					if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "") Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
				}

				if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] != null)
				{
					if (ceZakonczone.Checked) Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] = "T";
					else Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] = "N";
				}
				else
				{
					if (ceZakonczone.Checked) Session.Add("PRACOWNICY_WYBIERZ_ZAKONCZONE", "T");
					else Session.Add("PRACOWNICY_WYBIERZ_ZAKONCZONE", "N");
				}

				if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"] != null)
				{
					if (ddlJednostkaZakonczone.SelectedValue != null && ddlJednostkaZakonczone.SelectedValue != "")
						Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"] = ddlJednostkaZakonczone.SelectedValue.ToString();
					else Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE");
				}
				else
				{
					if (ddlJednostkaZakonczone.SelectedValue != "" && ddlJednostkaZakonczone.SelectedValue != "") 
					    Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE", ddlJednostkaZakonczone.SelectedValue.ToString());
				}

				if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] != null)
				{
					if (ceBezUmowy.Checked) Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] = "T";
					else Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] = "N";
				}
				else
				{ 
					if (ceBezUmowy.Checked) Session.Add("PRACOWNICY_WYBIERZ_BEZ_UMOWY", "T"); 
					else Session.Add("PRACOWNICY_WYBIERZ_BEZ_UMOWY", "N"); 
				}
				              
				// Keeps a HarmPracownik built from the clicked row's cells in session under
				// H_HARM_PRACOWNIK before the redirect.
				Session["H_HARM_PRACOWNIK"] = new HarmPracownik(e.Item.Cells);

				// Query values are taken by cell position (1 ID, 5 first name, 4 surname, 7
				// position, 6 unit), so reordering the grid columns changes what is sent.
				if (Request["ZRODLO"] != null && Request["ZRODLO"] != "" && JestAdresemLokalnym(Request["ZRODLO"]))
				{
						Response.Redirect(Request["ZRODLO"] 
						+ "?ID_PRACOWNIKA=" + e.Item.Cells[1].Text
						+ "&IMIE=" + e.Item.Cells[5].Text
						+ "&NAZWISKO=" + e.Item.Cells[4].Text
						+ "&STANOWISKO=" + e.Item.Cells[7].Text
						+ "&JEDNOSTKA=" + e.Item.Cells[6].Text, true);
				}
				else
				{
					Response.Redirect("HarmHarmonogram.aspx?ID_PRACOWNIKA=" + e.Item.Cells[1].Text + "&IMIE=" + e.Item.Cells[5].Text + "&NAZWISKO=" + e.Item.Cells[4].Text + "&STANOWISKO=" + e.Item.Cells[7].Text + "&JEDNOSTKA=" + e.Item.Cells[6].Text, true);
				}
			}
		}

		/// <summary>
		/// A new column starts ascending and the same column toggles. For example, clicking
		/// NAZWISKO while it is "NAZWISKO ASC" gives DESC.
		/// </summary>
		private void dgPracownicy_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression != SortingCol)
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if (SortingDir == "ASC") SortingDir = "DESC";
				else SortingDir = "ASC";
			}
			// Clears the selection and reruns the query, because the table is not kept between
			// requests and there is nothing cached to re-sort.
			dgPracownicy.SelectedIndex = -1;
			ZaznaczKolumne();
			Odswiez();
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run on every request, since it recreates the connection,
		/// command, dataset and view and wires the grid events before base.OnInit.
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
            this.dsHarmonogram = new GardaRia.DataMod.DsHarmonogram();
            this.cmdHarmPracownicyList = new System.Data.SqlClient.SqlCommand();
            this.dvPracownicy = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).BeginInit();
            this.dgPracownicy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgPracownicy_ItemCommand);
            this.dgPracownicy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgPracownicy_SortCommand);
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;pers" +
                "ist security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // dsHarmonogram
            // 
            this.dsHarmonogram.DataSetName = "DsHarmonogram";
            this.dsHarmonogram.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdHarmPracownicyList
            // 
            this.cmdHarmPracownicyList.CommandText = "dbo.[HARM_PRACOWNICY_LIST]";
            this.cmdHarmPracownicyList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdHarmPracownicyList.Connection = this.conn;
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 100));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(2)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRAWA", System.Data.SqlDbType.VarChar, 1));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZAKONCZONE", System.Data.SqlDbType.VarChar, 1));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_UMOWY", System.Data.SqlDbType.VarChar, 1));
            this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_ZAKONCZONEJ", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dvPracownicy
            // 
            this.dvPracownicy.Table = this.dsHarmonogram.PRACOWNICY_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).EndInit();

		}
		#endregion
	}
}
