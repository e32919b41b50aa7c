/*
 * Lets a user filter employees and pick one, then passes the choice back to the page named in the
 * STRONA request value. Page_Load takes the connection string from session. On first load it fills
 * both unit drop-downs and restores the filters saved under the PRACOWNICY_WYBIERZ_* session keys,
 * then adjusts the controls for the calling page. Odswiez copies the filters into the stored
 * procedure command, fills dsZmianaLoginu.PRACOWNICY_LIST (which dvPracownicy views) and rebinds
 * the grid using the sort column and direction kept in ViewState. Selecting a row writes the
 * filters back to session and redirects to a page chosen by STRONA, passing grid cell texts in the
 * query string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP 
{
	/// <summary>
	/// Opis podsumowania dla AdmPracownicyWybierz.
	/// </summary>
	public class AdmPracownicyWybierz : System.Web.UI.Page
	{
		/// <summary>
		/// View over dsZmianaLoginu.PRACOWNICY_LIST, linked in InitializeComponent. Odswiez sets
		/// its Sort before binding the grid, so the grid order follows SortingCol and SortingDir.
		/// </summary>
		protected System.Data.DataView dvPracownicy;
		/// <summary>
		/// Stored procedure command built with all its parameters in InitializeComponent, which
		/// runs for every request, so no parameter value carries over from an earlier request.
		/// Odswiez fills the values on each refresh.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdHarmPracownicyList;	
		/// <summary>
		/// Its design-time connection string is overwritten in Page_Load from the CONNECTION_STRING
		/// session value before any query runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;	
		protected DsZmianaLoginu dsZmianaLoginu;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.TextBox tbNazwisko;
		protected System.Web.UI.WebControls.TextBox tbImie;
		protected System.Web.UI.WebControls.TextBox tbPesel;
		protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
		protected System.Web.UI.WebControls.LinkButton btnOdswiez;
		protected System.Web.UI.WebControls.CheckBox ceZObowiazujacaUmowaDla;
		protected System.Web.UI.WebControls.Label lblJednostka;
		protected System.Web.UI.WebControls.DropDownList ddlJednostka;
		protected System.Web.UI.WebControls.CheckBox ceBezUmowy; 
		protected System.Web.UI.WebControls.CheckBox ceZakonczone;
		protected System.Web.UI.WebControls.Label lblJednostaZakonczone;
		protected System.Web.UI.WebControls.DropDownList ddlJednostkaZakonczone;
		protected System.Web.UI.WebControls.LinkButton btnPowrot;
		protected System.Web.UI.WebControls.Label lblPracownicy;
		protected System.Web.UI.WebControls.DataGrid dgPracownicy;

		/// <summary>
		/// Runs before the button and grid event handlers of the same request, so the control
		/// changes made here are what Odswiez and dgPracownicy_ItemCommand later read.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["CONNECTION_STRING"] != null)
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				// The return leaves only Page_Load; the rest of the page life cycle still runs for
				// this request.
				Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
				return;
			};

			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// The drop-downs must be filled before the session restore below, because
				// restoring a unit works by scanning the items bound here.
				OdswiezMPZ();
				
				// odczytanie sesji
				if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"]!= null)
				{
					tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
				}
				if (Session["PRACOWNICY_WYBIERZ_IMIE"]!= null)
				{
					tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
				}
				if (Session["PRACOWNICY_WYBIERZ_PESEL"]!= null)
				{
					tbPesel.Text = Session["PRACOWNICY_WYBIERZ_PESEL"].ToString();
				}
				if (Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"]!= null)
				{
					tbNrKartoteki.Text = Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"].ToString();
				}
				// Checkbox flags are stored as "T" or "N"; any other stored value leaves the
				// checkbox as the markup set it. The saved unit is restored only when the flag is
				// "T".
				if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"]!= null)
				{
					if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"].ToString() == "N")
					{
						ceZObowiazujacaUmowaDla.Checked = false;
					}
					else if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"].ToString() == "T")
					{
						ceZObowiazujacaUmowaDla.Checked = true;
						if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"]!= null)
						{
							// Marks each item whose value equals the stored unit ID; if none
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
				}
				if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"]!= null)
				{
					if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"].ToString() == "N")
					{
						ceZakonczone.Checked = false;
					}
					else if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"].ToString() == "T")
					{
						ceZakonczone.Checked = true;
						if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"]!= null)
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
				}
				if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"]!= null)
				{
					if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"].ToString() == "N")
					{
						ceBezUmowy.Checked = false;
					}
					else if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"].ToString() == "T")
					{
						ceBezUmowy.Checked = true;
					}
				}
			}


			// This block runs on every request, postbacks included. When the caller is
			// AdmZatrudnienieSzczegoly.aspx, the no-contract and ended filters are forced off and
			// hidden before any refresh reads them, and the unit filter is locked.
			if (Request["STRONA"] != null && Request["STRONA"] == @"AdmZatrudnienieSzczegoly.aspx")
			{
				ceBezUmowy.Checked = false;
				ceZakonczone.Checked = false;

				ceBezUmowy.Visible = false;
				ceZakonczone.Visible = false;
				ddlJednostkaZakonczone.Visible = false;
				lblJednostaZakonczone.Visible = false;

				// Clears the selection of the hidden ended-unit list, so no ended unit is kept
				// while it is hidden.
				ddlJednostkaZakonczone.SelectedValue = "";

				if (Request["ID_MPZ"] != null)
				{					
					// The ID from the request is applied only if it passes the
					// DataMod.Data.DdlZawieraWartosc check against ddlJednostka; otherwise the
					// current selection stays.
					if ((Request["ID_MPZ"]!= "00000000-0000-0000-0000-000000000000") && DataMod.Data.DdlZawieraWartosc(ddlJednostka, Request["ID_MPZ"]))
					{
						ddlJednostka.SelectedValue = Request["ID_MPZ"];               
					}
				}

				// The disabled controls keep the values set above, so the list shown stays tied to
				// the unit passed in by the calling page.
				ddlJednostka.Enabled = false;
				ceZObowiazujacaUmowaDla.Enabled = false;

			}

			// For these three callers the return button is hidden, so the page is left by
			// selecting an employee.
			if (Request["STRONA"] != null)
			{
				if (Request["STRONA"] == "UmowyLista.aspx")
				{					
					btnPowrot.Visible = false;
				}

				if (Request["STRONA"] == "GrupyMailoweUzytkownika.aspx")
				{					
					btnPowrot.Visible = false;
				}

				if (Request["STRONA"] == "DaneLdap.aspx")
				{					
					btnPowrot.Visible = false;
				}
			}
		}

		#region "procedury i funkcje"

		/// <summary>
		/// Loads the units for the company in session into one DataTable and binds it to both
		/// drop-downs. Both therefore offer the same items, with NAZWA as the text and ID_MPZ as
		/// the value.
		/// </summary>
		private void OdswiezMPZ()
		{
			string komunikat = "";
			SortedList parametry = new SortedList(); 
			parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];            
			parametry["P_WSZYSTKIE"] = 1;        
			parametry["P_AKTYWNE"] = "T";
			DataTable dtMPZ = new DataTable();
			// On failure the error text is shown and neither drop-down is bound, so both stay
			// empty.
			if (!DataMod.Data.Mpz(parametry, dtMPZ, ref komunikat))
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(komunikat);
				return;
			}

			ddlJednostka.DataSource = dtMPZ;
			ddlJednostka.DataTextField = "NAZWA";
			ddlJednostka.DataValueField = "ID_MPZ";
			ddlJednostka.DataBind();

			ddlJednostkaZakonczone.DataSource = dtMPZ;
			ddlJednostkaZakonczone.DataTextField = "NAZWA";
			ddlJednostkaZakonczone.DataValueField = "ID_MPZ";
			ddlJednostkaZakonczone.DataBind();
		}

		#endregion

		protected void btnOdswiez_Click(object sender, System.EventArgs e)
		{
			Odswiez();
		}

		/// <summary>
		/// Two callers get return URLs built here. Any other STRONA value is used as a redirect
		/// target only if JestAdresemLokalnym accepts it; otherwise the click does nothing.
		/// </summary>
		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			if (Request["STRONA"] != null)
			{
				if (Request["STRONA"] == "GrupyMailowePracownicyLista.aspx")
				{
					// Without all three group values no redirect happens, and the page stays as it
					// is.
					if (Request["ID_GRUPY"] != null && Request["GRUPA"] != null && Request["GRUPA_LISTA"] != null)
					{
						Response.Redirect(Request["STRONA"] + "?ID_GRUPY=" + Request["ID_GRUPY"].ToString() + @"&GRUPA=" + Request["GRUPA"].ToString() + @"&GRUPA_LISTA=" + Request["GRUPA_LISTA"].ToString());
					}
				}
				else if (Request["STRONA"] == "AdmZatrudnienieSzczegoly.aspx")
				{
					Response.Redirect(Request["STRONA"]+ "?AKCJA=ODSWIEZ");
				}
				else if (JestAdresemLokalnym(Request["STRONA"]))
				{
					Response.Redirect(Request["STRONA"]);
				}
			}
		}

		/// <summary>
		/// Decides whether a STRONA value may be used as a redirect target, accepting only relative
		/// addresses.
		/// </summary>
		private static bool JestAdresemLokalnym(string adres)
		{
			// Empty strings and addresses starting with "//", "/\" or "\" are rejected up front,
			// since these forms can point to another host.
			if (String.IsNullOrEmpty(adres) || adres.StartsWith("//") || adres.StartsWith("/\\") || adres.StartsWith("\\"))
			{
				return false;
			}

			Uri uri;
			// A value is accepted when it does not parse as an absolute URI and is a well-formed
			// relative URI. For example, "UmowyLista.aspx" passes, while a value with a scheme
			// prefix parses as absolute and fails.
			return !Uri.TryCreate(adres, UriKind.Absolute, out uri) && Uri.IsWellFormedUriString(adres, UriKind.Relative);
		}

		/// <summary>
		/// Fetches the employee list for the current filters. It runs only from the refresh button
		/// and from sorting, so the first load shows no rows and lblPracownicy stays hidden until
		/// then.
		/// </summary>
		private void Odswiez()
		{
			// Without a company ID in session no query is run, and the user is sent to the
			// access-denied page.
			if (Session["ID_FIRMY"] == null)
			{			
				Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA");
				return;
			}

			cmdHarmPracownicyList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
			// ID_UZYTKOWNIKA is cast straight to Guid, so it must be in session whenever ID_FIRMY
			// is.
			cmdHarmPracownicyList.Parameters["@P_ID_UZYTKOWNIKA"].Value = (Guid)Session["ID_UZYTKOWNIKA"];           
			
			// pominiêcie dodawania wy³¹czenie uprawnieñ przy okreœlonych warunkach
			if (Request["STRONA"] != null)
			{
				// @P_PRAWA is set to "N" only for these four callers. For every other caller it
				// keeps no value, because the command is rebuilt on each request.
				if (Request["STRONA"] == @"GrupyMailoweUzytkownika.aspx" || Request["STRONA"] == @"GrupyMailoweUzytkownikaPrzepisz.aspx" || Request["STRONA"] == @"GrupyMailowePracownicyLista.aspx" || Request["STRONA"] == @"DaneLdap.aspx")
				{
					cmdHarmPracownicyList.Parameters["@P_PRAWA"].Value = @"N";
				}
			}

			// Each text filter is sent as typed when non-empty and as DBNull when empty, so an
			// empty box sends SQL NULL for that parameter.
			if (tbImie.Text != "")
			{
				cmdHarmPracownicyList.Parameters["@P_IMIE"].Value = tbImie.Text;
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_IMIE"].Value = System.DBNull.Value;
			}

			if (tbNazwisko.Text != "")
			{
				cmdHarmPracownicyList.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;
			}

			if (tbNrKartoteki.Text != "")
			{
				cmdHarmPracownicyList.Parameters["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;
			}

			if (tbPesel.Text != "")
			{
				cmdHarmPracownicyList.Parameters["@P_PESEL"].Value = tbPesel.Text;
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_PESEL"].Value = System.DBNull.Value;
			}

			// With the checkbox off, the unit is sent as DBNull whatever the drop-down shows. With
			// it on, an empty selection also sends DBNull.
			if (ceZObowiazujacaUmowaDla.Checked)
			{
				cmdHarmPracownicyList.Parameters["@P_AKTUALNE"].Value = "T";
				if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
				{
					// The selected value comes from the ID_MPZ column bound in OdswiezMPZ and is
					// parsed with new Guid, which throws on text that is not a GUID.
					cmdHarmPracownicyList.Parameters["@P_ID_MPZ"].Value = new Guid(ddlJednostka.SelectedValue.ToString());
				}
				else
				{
					cmdHarmPracownicyList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
				}
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_AKTUALNE"].Value = "N";
				cmdHarmPracownicyList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
			}

			// The ended filter uses the same pairing: "T" plus the ended unit, or "N" with DBNull.
			if (ceZakonczone.Checked)
			{
				cmdHarmPracownicyList.Parameters["@P_ZAKONCZONE"].Value = "T";
				if (ddlJednostkaZakonczone.SelectedValue != null && ddlJednostkaZakonczone.SelectedValue != "")
				{
					cmdHarmPracownicyList.Parameters["@P_ID_MPZ_ZAKONCZONEJ"].Value = new Guid(ddlJednostkaZakonczone.SelectedValue.ToString());
				}
				else
				{
					cmdHarmPracownicyList.Parameters["@P_ID_MPZ_ZAKONCZONEJ"].Value = System.DBNull.Value;
				}
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_ZAKONCZONE"].Value = "N";
				cmdHarmPracownicyList.Parameters["@P_ID_MPZ_ZAKONCZONEJ"].Value = System.DBNull.Value;
			}

			if (ceBezUmowy.Checked)
			{
				cmdHarmPracownicyList.Parameters["@P_BEZ_UMOWY"].Value = "T";				
			}
			else
			{
				cmdHarmPracownicyList.Parameters["@P_BEZ_UMOWY"].Value = "N";				
			}

			string komunikat = "";
			// GetTable runs the command and fills PRACOWNICY_LIST. On failure the message goes to
			// lblError, and the grid is not rebound.
			if (!DataMod.Data.GetTable(cmdHarmPracownicyList, dsZmianaLoginu.PRACOWNICY_LIST, ref komunikat))
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(komunikat);
				return;
			}

			// Builds the DataView sort string from the ViewState pair. It is "NAZWISKO ASC" by
			// default and "NAZWISKO DESC" after a second click on that column.
			dvPracownicy.Sort = SortingCol + " " + SortingDir;
			dgPracownicy.DataBind();
			lblPracownicy.Visible = true;
			// Counts the rows of the whole table; for example, 42 rows give "Pracownicy (42)".
			lblPracownicy.Text = "Pracownicy" + " (" + dsZmianaLoginu.PRACOWNICY_LIST.Rows.Count + ")";
		}

		/// <summary>
		/// Gives a silver background to the items of the column whose SortExpression equals
		/// SortingCol and clears the background on every other column.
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
					dgPracownicy.Columns[i].ItemStyle.BackColor = Color.Empty;
				}
			}
		}

		/// <summary>
		/// Sort column kept in ViewState across postbacks; it is NAZWISKO until the user sorts.
		/// </summary>
		private string SortingCol
		{
			get 
			{ 
				if (ViewState["SortingCol"] != null)
				{
					return ViewState["SortingCol"].ToString();					
				}

				return "NAZWISKO";
			}
			set 
			{ 
				ViewState["SortingCol"] = value; 
			}
		}

		/// <summary>
		/// Sort direction, "ASC" or "DESC", also kept in ViewState; it is ASC until changed.
		/// </summary>
		public string SortingDir
		{
			get 
			{ 
				if (ViewState["SortingDir"] != null)
				{
					return ViewState["SortingDir"].ToString();
				}

				return "ASC";
			}
			set 
			{ 
				ViewState["SortingDir"] = value; 
			}
		}

		/// <summary>
		/// Only the "Select" command acts, and only when a calling page is named in STRONA; without
		/// STRONA a selection does nothing.
		/// </summary>
		private void dgPracownicy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName=="Select")
			{
				if (Request["STRONA"] != null)
				{
					// przygotowanie sesji dla wywo³uj¹cej strony =============================================== pocz¹tek
					if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
					{
						if (tbNazwisko.Text != "")
						{
							Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
						}
						else
						{
							Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
						}
					}
					else if (tbNazwisko.Text != "")
					{
						Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
					}

					if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
					{
						if (tbImie.Text != "")
						{
							Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
						}
						else
						{
							Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
						}
					}
					else if (tbImie.Text != "")
					{
						Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);
					}

					if (Session["PRACOWNICY_WYBIERZ_PESEL"] != null)
					{
						if (tbPesel.Text != "")
						{
							Session["PRACOWNICY_WYBIERZ_PESEL"] = tbPesel.Text;
						}
						else
						{
							Session.Remove("PRACOWNICY_WYBIERZ_PESEL");
						}
					}
					else if (tbPesel.Text != "")
					{
						Session.Add("PRACOWNICY_WYBIERZ_PESEL", tbPesel.Text);
					}
									
					if (Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"] != null)
					{
						if (tbNrKartoteki.Text != "")
						{
							Session["PRACOWNICY_WYBIERZ_NR_KARTOTEKI"] = tbNrKartoteki.Text;
						}
						else
						{
							Session.Remove("PRACOWNICY_WYBIERZ_NR_KARTOTEKI");
						}
					}
					else if (tbNrKartoteki.Text != "")
					{
						Session.Add("PRACOWNICY_WYBIERZ_NR_KARTOTEKI", tbNrKartoteki.Text);
					}

					// The checkbox flags are always stored as "T" or "N", whether or not the key
					// existed, so the next first load restores their exact state.
					if (Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] != null)
					{
						if (ceZObowiazujacaUmowaDla.Checked)
						{
							Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] = "T";
						}
						else
						{
							Session["PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA"] = "N";
						}
					}
					else if (ceZObowiazujacaUmowaDla.Checked)
					{
						Session.Add("PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA", "T");
					}
					else
					{
						Session.Add("PRACOWNICY_WYBIERZ_Z_OBOWIAZUJACA_UMOWA", "N");
					}

					// The unit ID is kept, updated or removed in the same way as the text filters,
					// depending on whether a value is selected.
					if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
					{
						if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
						{
							Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
						}
						else
						{
							Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
						}
					}
					else if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
					{
						Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
					}

					if (Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] != null)
					{
						if (ceZakonczone.Checked)
						{
							Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] = "T";
						}
						else
						{
							Session["PRACOWNICY_WYBIERZ_ZAKONCZONE"] = "N";
						}
					}
					else if (ceZakonczone.Checked)
					{
						Session.Add("PRACOWNICY_WYBIERZ_ZAKONCZONE", "T");
					}
					else
					{
						Session.Add("PRACOWNICY_WYBIERZ_ZAKONCZONE", "N");
					}

					if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"] != null)
					{
						if (ddlJednostkaZakonczone.SelectedValue != null && ddlJednostkaZakonczone.SelectedValue != "")
						{
							Session["PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE"] = ddlJednostkaZakonczone.SelectedValue.ToString();
						}
						else
						{
							Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE");
						}
					}
					else if (ddlJednostkaZakonczone.SelectedValue != "" && ddlJednostkaZakonczone.SelectedValue != "")
					{
						Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA_ZAKONCZONE", ddlJednostkaZakonczone.SelectedValue.ToString());
					}
					if (Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] != null)
					{
						if (ceBezUmowy.Checked)
						{
							Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] = "T";
						}
						else
						{
							Session["PRACOWNICY_WYBIERZ_BEZ_UMOWY"] = "N";
						}
					}
					else if (ceBezUmowy.Checked)
					{
						Session.Add("PRACOWNICY_WYBIERZ_BEZ_UMOWY", "T");
					}
					else
					{
						Session.Add("PRACOWNICY_WYBIERZ_BEZ_UMOWY", "N");
					}
					// przygotowanie sesji dla wywo³uj¹cej strony =============================================== koniec

					if (Request["STRONA"] == "AdmZmianaLoginuLista.aspx")
					{
						// The data for the next page is taken from fixed grid cell positions. Cell
						// 1 goes out as ID_PRACOWNIKA, 2 as ID_KTH_ALT, 4 as NAZWISKO, 5 as IMIE,
						// 6 as JEDNOSTKA, 7 as STANOWISKO, 13 as ID_KONTRAHENTA, 21 as LOGIN and
						// 22 as EMAIL, so reordering the grid columns changes what these pages
						// receive.
						Response.Redirect(@"AdmZmianaLoginuSzczegoly.aspx?ID_KONTRAHENTA=" + e.Item.Cells[13].Text + @"&ID_KTH_ALT=" + e.Item.Cells[2].Text + @"&ID_PRACOWNIKA=" + e.Item.Cells[1].Text + @"&IMIE=" + e.Item.Cells[5].Text + @"&NAZWISKO=" + e.Item.Cells[4].Text + @"&STANOWISKO=" + e.Item.Cells[7].Text + @"&JEDNOSTKA=" + e.Item.Cells[6].Text + @"&LOGIN=" + e.Item.Cells[21].Text + @"&EMAIL=" + e.Item.Cells[22].Text + @"&AKCJA=DODAJ", true);
					}
					else if (Request["STRONA"] == "GrupyMailowePracownicyLista.aspx")
					{
						if (Request["ID_GRUPY"] != null && Request["GRUPA"] != null && Request["GRUPA_LISTA"] != null)
						{
							// When the three group values are present they are passed back along
							// with the selection; otherwise only the contractor ID, login and
							// action are sent.
							Response.Redirect(Request["STRONA"].ToString() + "?ID_GRUPY=" + Request["ID_GRUPY"].ToString() + @"&GRUPA=" + Request["GRUPA"].ToString() + @"&GRUPA_LISTA=" + Request["GRUPA_LISTA"].ToString() + @"&ID_KONTRAHENTA=" + e.Item.Cells[13].Text + @"&LOGIN=" + e.Item.Cells[21].Text + @"&AKCJA=DODAJ", true);
						}
						else
						{
							Response.Redirect(Request["STRONA"].ToString() + @"?ID_KONTRAHENTA=" + e.Item.Cells[13].Text + @"&LOGIN=" + e.Item.Cells[21].Text + @"&AKCJA=DODAJ", true);
						}
					}
					else if (Request["STRONA"] == "UmowyLista.aspx")
					{
						// Sends the cell 4 text, a space and the cell 5 text together as one
						// NAZWISKO_IMIE value.
						Response.Redirect(@"UmowyLista.aspx?STRONA=AdmPracownicyWybierz.aspx&ID_PRACOWNIKA=" + e.Item.Cells[1].Text + @"&NAZWISKO_IMIE=" + e.Item.Cells[4].Text + " " + e.Item.Cells[5].Text, true);
					}
					else if (Request["STRONA"] == @"GrupyMailoweUzytkownika.aspx")
					{
                        // wyczyszczenie sesji na której s¹ grupy wybrane
                        Session.Remove("GRUPY_MAILOWE_PRACOWNIK");
                        // Removes the group choices held in session for the previously edited
                        // employee before the newly selected one is opened.
                        Session.Remove("GRUPY_MAILOWE_PRACOWNIK_AKCJA");
                        Session.Remove("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ");
						Session.Remove("LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ");


						Response.Redirect(Request["STRONA"].ToString() + @"?STRONA=AdmPracownicyWybierz.aspx&AKCJA=EDYTUJ&ID_PRACOWNIKA=" + e.Item.Cells[1].Text + @"&NAZWISKO=" + e.Item.Cells[4].Text + @"&IMIE=" + e.Item.Cells[5].Text + @"&STANOWISKO=" + e.Item.Cells[7].Text + @"&JEDNOSTKA=" + e.Item.Cells[6].Text + @"&WWW_LOGIN=" + e.Item.Cells[21].Text + @"&ID_KONTRAHENTA=" + e.Item.Cells[13].Text, true);
					}
					else if (Request["STRONA"] == @"GrupyMailoweUzytkownikaPrzepisz.aspx")
					{
						Response.Redirect(Request["STRONA"].ToString() + @"?STRONA=GrupyMailoweUzytkownika.aspx&AKCJA=PRZEPISZ&ID_PRACOWNIKA=" + e.Item.Cells[1].Text + @"&NAZWISKO=" + e.Item.Cells[4].Text + @"&IMIE=" + e.Item.Cells[5].Text + @"&STANOWISKO=" + e.Item.Cells[7].Text + @"&JEDNOSTKA=" + e.Item.Cells[6].Text + @"&WWW_LOGIN=" + e.Item.Cells[21].Text + @"&ID_KONTRAHENTA=" + e.Item.Cells[13].Text, true);
					}
					else if (Request["STRONA"] == @"DaneLdap.aspx")
					{
						Response.Redirect(Request["STRONA"].ToString() + @"?STRONA=AdmPracownicyWybierz.aspx&ID_PRACOWNIKA=" + e.Item.Cells[1].Text + @"&ID_KTH_ALT=" + e.Item.Cells[2].Text + @"&NAZWISKO=" + e.Item.Cells[4].Text + @"&IMIE=" + e.Item.Cells[5].Text + @"&STANOWISKO=" + e.Item.Cells[7].Text + @"&JEDNOSTKA=" + e.Item.Cells[6].Text + @"&WWW_LOGIN=" + e.Item.Cells[21].Text + @"&ID_KONTRAHENTA=" + e.Item.Cells[13].Text, true);
					}
					else if (Request["STRONA"] == @"AdmZatrudnienieSzczegoly.aspx")
					{
						// The employment row in session is edited in place. Cell 1 becomes
						// ID_OPIEKUNA, cells 4 and 5 joined by a space become OPIEKUN, and the
						// caller is then told to refresh; without the row in session no redirect
						// happens.
						if (Session["ZATRUDNIENIE_ROW"]!= null)
						{
							GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow Row = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
							
							Row.ID_OPIEKUNA = new Guid(e.Item.Cells[1].Text); 
							Row.OPIEKUN = e.Item.Cells[4].Text + " " + e.Item.Cells[5].Text;
							Response.Redirect(Request["STRONA"].ToString() + @"?AKCJA=ODSWIEZ");
						}
					}
				}
			}
		}

		/// <summary>
		/// Clicking a new column sorts it ascending, and clicking the current column again flips
		/// the direction; for example, NAZWISKO goes ASC, then DESC, then ASC.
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
				if (SortingDir == "ASC")
				{
					SortingDir = "DESC";
				}
				else
				{
					SortingDir = "ASC";
				}
			}

			// odznaczenie zaznaczonego wiersza
			this.dgPracownicy.SelectedIndex = -1;

			// Highlighting runs after SortingCol has changed, so it marks the new column; Odswiez
			// then re-queries and rebinds with the new sort.
			ZaznaczKolumne();
			Odswiez();
		}

		#region OnInit
		/// <summary>
		/// Metoda wymagana obslugi projektanta. Nie nale¿y modyfikowaæ.
		/// zawartoœci tej metody za pomoc¹ edytora kodów.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Ta wywo³anie jest wymagane przez projektanta ASP.NET.
			//
			InitializeComponent();
			// InitializeComponent runs first, so the data objects exist and the grid handlers are
			// attached before the base initialisation.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Wymagana metoda obs³ugi projektanta — nie nale¿y modyfikowaæ
		/// zawartoœci tej metody z u¿yciem edytora kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.dvPracownicy = new System.Data.DataView();
			this.dsZmianaLoginu = new DsZmianaLoginu();
			this.cmdHarmPracownicyList = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLoginu)).BeginInit();
			this.dgPracownicy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgPracownicy_ItemCommand);
			this.dgPracownicy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgPracownicy_SortCommand);
			// 
			// dvPracownicy
			// 
			this.dvPracownicy.Table = this.dsZmianaLoginu.PRACOWNICY_LIST;
			// 
			// dsZmianaLoginu
			// 
			this.dsZmianaLoginu.DataSetName = "DsZmianaLoginu";
			this.dsZmianaLoginu.Locale = new System.Globalization.CultureInfo("en-US");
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
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 100));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRAWA", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZAKONCZONE", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_UMOWY", System.Data.SqlDbType.VarChar, 1));
			this.cmdHarmPracownicyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_ZAKONCZONEJ", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=dbuser;data source=dbserver.example;persist security info=True;initial catalog=LanriZo_TEST;password=";
			((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaLoginu)).EndInit();

		}
		#endregion
	}
}
