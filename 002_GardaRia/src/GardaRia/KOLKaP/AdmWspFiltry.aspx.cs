/*
 * Builds the filter page for lists of staff requests. The WNIOSEK query parameter picks the
 * request type, which sets the status choices, the caption, the header image and the list page
 * written to the Panel element's src. On the first request Page_Load fills the status list, binds
 * the unit list, restores any filter saved earlier in Session["WSP_PARAMETRY"], and writes the
 * current control values back to that key. The refresh button clears cached row keys in session
 * and writes the key again. The default status comes from a redirect status in
 * Session["PARAMETRY_PRZEKIEROWANIA"] when one is present, otherwise from the user's roles
 * returned by the user-functions procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class.Wspolpraca;
using ObslugaLDAP;
using System.Collections;
using System.Data.SqlClient;
using System.Data;

namespace GardaRia.KOLKaP
{
	public partial class AdmWspFiltry : System.Web.UI.Page
	{
		/// <summary>
		/// Runs on every request. The first-load branch builds the whole filter, while postbacks
		/// only recreate the header image.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Every later query builds its connection from this session value, so without it
			// Page_Load writes the shared no-session message and does nothing else.
			if (Session["CONNECTION_STRING"] == null)
			{
				Response.Write(Class.Wspolne.noSession);
				return;
			}

			//Hack aby wyrownać sprawę kombo Jednostka
			if (Request.UserAgent != null)
			{
				// A plain substring test on the raw user-agent: any agent containing Firefox gets
				// a fixed width of 200 on the unit list, and all others keep the width from the
				// markup.
				if (Request.UserAgent.IndexOf("Firefox") > -1)
				{
					ddlJednostka.Style.Add("Width", "200");
				}
			}
			
			// The lists and the restored filter are built only once; rebuilding them on postback
			// would reset what the user has selected.
			if (!IsPostBack)
			{
				// Each supported WNIOSEK value runs the same steps: fill ddlStatus for that type,
				// set the Panel element's src to the type's list page, set the caption, and add a
				// header image whose name attribute carries the type.
				if (Request.Params["WNIOSEK"] == "ZMIANA")
				{
					OdswiezStatusZWZ();
					Panel.Attributes["src"] = "AdmWspLista.aspx";
					lblOpis.Text = "Wnioski o zmianę warunków zatrudnienia";

					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOZmianęWarunkowZatrudnienia.png";
					img.Attributes.Add("name", "zmiana");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "KARA")
				{
					OdswiezStatusKaraNagroda();
					Panel.Attributes["src"] = "AdmWspKaryNagrodyLista.aspx";
					lblOpis.Text = "Wnioski o nagrodę";
					// Hiding the date inputs does not clear their Text, and ZapiszDoParametrow
					// still parses it, so a date restored by UstawFiltr is still saved.
					tbDataOd.Visible = false;
					tbDataDo.Visible = false;
					lblDataOd.Visible = false;
					lblDataDo.Visible = false;

					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiONagrode.png";
					img.Attributes.Add("name", "kara");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "WYPOWIEDZENIE")
				{
					// These three types are recognised but only report that they are unsupported.
					// No status list or list page is set, yet OdswiezMPZ, UstawFiltr and
					// ZapiszDoParametrow below still run, as they do for a missing or unknown
					// WNIOSEK.
					lblError.Text = Class.Wspolne.FormatJQueryError("Parametr WYPOWIEDZENIE nie jest obsługiwany.");
				}
				else if (Request.Params["WNIOSEK"] == "PRZEDLUZENIE")
				{
					OdswiezStatusPU();
					Panel.Attributes["src"] = "AdmWspPrzedluzenieLista.aspx";
					lblOpis.Text = "Wnioski o przedłużenie umowy o pracę";

					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOPrzedłuzenieUmowOPrace.png";
					img.Attributes.Add("name", "przedluzenie");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "ZMIANA_CP")
				{
					OdswiezStatusZWZCP();
					Panel.Attributes["src"] = "AdmWspCPLista.aspx";
					lblOpis.Text = "Wnioski o zmianę warunków zatrudnienia dla umów CP";

					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOZmianeWarunkowZatrudnieniaDlaUmowCP.png";
					img.Attributes.Add("name", "zmiana_cp");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "ROZWIAZANIE_CP")
				{
					lblError.Text = Class.Wspolne.FormatJQueryError("Parametr ROZWIAZANIE_CP nie jest obsługiwany.");
				}
				else if (Request.Params["WNIOSEK"] == "ROZWIAZANIE_ZL")
				{
					lblError.Text = Class.Wspolne.FormatJQueryError("Parametr ROZWIAZANIE_ZL nie jest obsługiwany.");
				}
				else if (Request.Params["WNIOSEK"] == "ZMIANA_LIMITOW")
				{
					OdswiezStatusZmianyLimitow();
					Panel.Attributes["src"] = "AdmZmianaLimitowLista.aspx";
					lblOpis.Text = "Wnioski o zmianę limitów";

					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOZmianeLimitow.png";
					img.Attributes.Add("name", "zmiana_limitow");
					divNaglowek.Controls.Add(img);
				}
				
				// Order matters. The unit list must be bound before UstawFiltr, which selects a
				// saved unit only if the list already contains it. UstawFiltr runs after the
				// status fill so a saved status can replace the role-based default.
				// ZapiszDoParametrow then stores the resulting state.
				OdswiezMPZ();
				UstawFiltr();
				ZapiszDoParametrow();
			}
			else
			{
				// Controls added in code are not kept between requests, so each postback recreates
				// the header image with the same ID, URL and name as on first load. Types without
				// an image have empty branches.
				if (Request.Params["WNIOSEK"] == "ZMIANA")
				{
					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOZmianęWarunkowZatrudnienia.png";
					img.Attributes.Add("name", "zmiana");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "KARA")
				{
					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiONagrode.png";
					img.Attributes.Add("name", "kara");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "WYPOWIEDZENIE") { }
				else if (Request.Params["WNIOSEK"] == "PRZEDLUZENIE")
				{
					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOPrzedłuzenieUmowOPrace.png";
					img.Attributes.Add("name", "przedluzenie");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "ZMIANA_CP")
				{
					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOZmianeWarunkowZatrudnieniaDlaUmowCP.png";
					img.Attributes.Add("name", "zmiana_cp");
					divNaglowek.Controls.Add(img);
				}
				else if (Request.Params["WNIOSEK"] == "ROZWIAZANIE_CP") { }
				else if (Request.Params["WNIOSEK"] == "ROZWIAZANIE_ZL") { }
				else if (Request.Params["WNIOSEK"] == "ZMIANA_LIMITOW")
				{
					Image img = new Image();
					img.ID = "imgPNG";
					img.ImageUrl = "../img/WnioskiOZmianeLimitow.png";
					img.Attributes.Add("name", "zmiana_limitow");
					divNaglowek.Controls.Add(img);
				}
			}
		}

		/// <summary>
		/// Binds the unit list from MpzFunkce. If the call fails, the error is shown and the list
		/// keeps whatever items it already had.
		/// </summary>
		private void OdswiezMPZ()
		{
			string bladDB = "";

			SortedList parametry = new SortedList();
			// Session["ID_FIRMY"] must hold a Guid, because unboxing null or another type throws
			// here. P_WSZYSTKIE is passed as 1 unchanged.
			parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
			parametry["P_WSZYSTKIE"] = 1;

			DataTable dt = new DataTable();

			if (!DataMod.Data.MpzFunkce(parametry, dt, ref bladDB))
			{
				lblError.Text = Class.Wspolne.FormatJQueryError(bladDB);
				return;
			}

			// Each row's NAZWA becomes the visible text and ID_MPZ the value. ZapiszDoParametrow
			// reads that value and UstawFiltr matches against it.
			ddlJednostka.DataSource = dt;
			ddlJednostka.DataTextField = "NAZWA";
			ddlJednostka.DataValueField = "ID_MPZ";
			ddlJednostka.DataBind();
			
		}

		/// <summary>
		/// Removes the per-type cached row entries before storing the fresh filter. Removing a key
		/// that is not present does nothing.
		/// </summary>
		protected void btnOdswiez_Click(object sender, EventArgs e)
		{
			Session.Remove("WSP_ROW");
			Session.Remove("WSP_ZD_ROW");
			Session.Remove("WSP_PU_ROW");
			Session.Remove("KARA_NAGRODA_ROW");
			Session.Remove("ROZW_ROW");
			Session.Remove("ROZW_CP_ROW");
			Session.Remove("WSP_CP_ROW");
			Session.Remove("ROZW_ZL_ROW");


			ZapiszDoParametrow();
		}

		/// <summary>
		/// Podstawienie parametrów
		/// </summary>
		private void ZapiszDoParametrow()
		{
			// Both dates start as null and become boxed DateTime values only when the text parses
			// under the current culture. Convert.ToDateTime throws on empty or malformed text,
			// such as letters only; the catch then clears the box and leaves the value null, so
			// the parameter object never gets an invalid date.
			object tbDataOdVal = null;
			object tbDataDoVal = null;

			try { tbDataOdVal = Convert.ToDateTime(tbDataOd.Text); }
			catch { tbDataOd.Text = ""; }

			try { tbDataDoVal = Convert.ToDateTime(tbDataDo.Text); }
			catch { tbDataDo.Text = ""; }

			WspolpracaParametry ob;

			// Value "0" is the placeholder entry, so DBNull.Value is passed in place of a status
			// code. Any other selected value goes through as it is.
			if (ddlStatus.SelectedValue == "0")
			{
				// nie zaznaczone żadne konkretne statusy
				ob = new WspolpracaParametry(ddlJednostka.SelectedValue, cbAktualneUmowy.Checked, "", tbImie.Text, tbNazwisko.Text, tbPesel.Text,
					DBNull.Value, true, tbDataOdVal, tbDataDoVal);
			}
			else
			{
				ob = new WspolpracaParametry(ddlJednostka.SelectedValue, cbAktualneUmowy.Checked, "", tbImie.Text, tbNazwisko.Text, tbPesel.Text,
					ddlStatus.SelectedValue, true, tbDataOdVal, tbDataDoVal);
			}
			
			
			// UstawFiltr reads this same key on the next first load, which is how the filter
			// survives moving between pages in one session.
			Session["WSP_PARAMETRY"] = ob;

		}

		/// <summary>
		/// Ustawia filtr z parametrów
		/// </summary>
		private void UstawFiltr()
		{
			// Repeats the first-load check so that restoring never overwrites values the user has
			// just posted.
			if (!IsPostBack)
			{
				if (Session["WSP_PARAMETRY"] != null)
				{
					WspolpracaParametry par = (WspolpracaParametry)Session["WSP_PARAMETRY"];

					tbImie.Text = par.IMIE;
					tbNazwisko.Text = par.NAZWISKO;
					tbPesel.Text = par.PESEL;
					cbAktualneUmowy.Checked = par.AKTUALNE;

					// SelectedValue is set only when ID_MPZ_JEST is true and the bound list
					// contains the value. A unit no longer listed, or an empty list, leaves the
					// default selection in place.
					if (par.ID_MPZ_JEST && DataMod.Data.DdlZawieraWartosc(ddlJednostka, par.ID_MPZ.ToString()))
					{
						ddlJednostka.SelectedValue = par.ID_MPZ.ToString();
					}

					// STATUS may be DBNull.Value (no status chosen, as written by
					// ZapiszDoParametrow) or null. A code is selected only if the list just loaded
					// for this request type contains it; otherwise the default set by the status
					// loader stays.
					if ((par.STATUS != DBNull.Value) && (par.STATUS != null) && (ddlStatus.Items.FindByValue(par.STATUS.ToString()) != null))
					{
						ddlStatus.SelectedValue = par.STATUS.ToString();
					}

					// The is-DateTime test skips the null left by a failed parse. Dates are
					// written back as four-digit year, two-digit month and two-digit day, which
					// Convert.ToDateTime can parse again on the next save.
					if (par.DATA_OD is DateTime)
					{ 
						tbDataOd.Text = Convert.ToDateTime(par.DATA_OD).ToString("yyyy-MM-dd");
					}

					if (par.DATA_DO is DateTime)
					{ 
						tbDataDo.Text = Convert.ToDateTime(par.DATA_DO).ToString("yyyy-MM-dd");
					}
				}
			}
		}

		/// <summary>
		/// Builds a fixed status list rather than loading one. Mode 3 gives four entries including
		/// OCZ, and any other mode gives three entries without it. WPR is preselected, which works
		/// because both variants contain it.
		/// </summary>
		private void OdswiezStatus(int mode)
		{
			ddlStatus.Items.Clear();

			ListItem Wszystkie = new ListItem("-Wybierz status-", "0");
			ListItem Wprowadzony = new ListItem("Wprowadzony", "WPR");
			ListItem DoOpinii = new ListItem("Oczekujący", "OCZ");
			ListItem Zrealizowany = new ListItem("Zrealizowany", "ZRE");

			if (mode == 3)
			{
				ddlStatus.Items.Add(Wszystkie);
				ddlStatus.Items.Add(Wprowadzony);
				ddlStatus.Items.Add(DoOpinii);
				ddlStatus.Items.Add(Zrealizowany);
			}
			else
			{
				ddlStatus.Items.Add(Wszystkie);
				ddlStatus.Items.Add(Wprowadzony);
				ddlStatus.Items.Add(Zrealizowany);
			}

			ddlStatus.SelectedValue = "WPR";
		}

		/// <summary>
		/// Replaces the status list with rows from AK_S_STATUSOW_WNIOSKI_LIST for the given
		/// identifier, with NAZWA as text and KOD as value, in the order the procedure returns
		/// them. Failure is detected from the error text GetTable fills in, not from its return
		/// value; in that case the list stays empty, the error is shown and false is returned.
		/// </summary>
		private bool AddDdlItems(Guid idWniosku)
		{
			ddlStatus.Items.Clear();

			// Only the identifier is sent. The connection is built from
			// Session["CONNECTION_STRING"], which Page_Load has already checked on this request.
			SqlCommand cmd = new SqlCommand()
			{
				CommandText = "dbo.AK_S_STATUSOW_WNIOSKI_LIST",
				CommandType = System.Data.CommandType.StoredProcedure,
				Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
				Parameters = { { "@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier } }
			};

			cmd.Parameters["@P_ID_WNIOSKU"].Value = idWniosku;

			// The columns are declared up front so the loop below can read KOD and NAZWA by name.
			DataTable dt = new DataTable();
			DataColumn kod = new DataColumn("KOD");
			DataColumn nazwa = new DataColumn("NAZWA");
			dt.Columns.Add(kod);
			dt.Columns.Add(nazwa);

			string blad = "";
			DataMod.Data.GetTable(cmd, dt, ref blad);

			if (!string.IsNullOrWhiteSpace(blad))
			{
				lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu statusów: " + blad);
				return false;
			}

			if (dt.Rows != null)
			{
				foreach (DataRow wiersz in dt.Rows)
				{
					ddlStatus.Items.Add(new ListItem(wiersz["NAZWA"].ToString(), wiersz["KOD"].ToString()));
				}
			}

			return true;
		}
		/// <summary>
		/// Sets the default status for WNIOSEK=PRZEDLUZENIE. A non-blank redirect status wins and
		/// ends the method before any role query; DO_KJ is translated to DO_AKC_OST and every other
		/// code is used as it is.
		/// </summary>
		private void OdswiezStatusPU()
		{
			AddDdlItems(new Guid("6720B4BD-FB72-4315-9D34-6A81260E40F4"));

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje;

			if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
			{
				Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

				if (pp.Status != null && pp.Status.Trim() != "")
				{
					if (pp.Status == "DO_KJ")
					{
						ddlStatus.SelectedValue = "DO_AKC_OST";
					}
					else
					{
						ddlStatus.SelectedValue = pp.Status;
					}
					return;
				}
			}

			// Without a redirect status, WPR is the fallback, and the role checks below may
			// override it.
			funkcje = OdswiezFunkcjeUzytkownika();

			ddlStatus.SelectedValue = "WPR";

			// Checks run in the order PAK, KJ, AP, PZ, ZA, and each match overwrites the one
			// before, so the last matching role wins. A user with KJ and PZ gets DO_PZ, and ZA
			// beats all the others.
			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;

				row = funkcje.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "WPR";
				}

				row = funkcje.Select("KOD = 'KJ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_KJ";
				}

				row = funkcje.Select("KOD = 'AP'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_AP";
				}

				row = funkcje.Select("KOD = 'PZ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_PZ";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
			}
		}
		/// <summary>
		/// Same flow as OdswiezStatusPU, using the database list for WNIOSEK=ZMIANA. Redirect codes
		/// are translated: DO_KJ to DO_AKC, DO_AP to DO_OPN_AP, DO_PZ to DO_OPN_PZ and DO_ZA to
		/// DO_AKC_OST. Any other non-blank code is selected unchanged.
		/// </summary>
		private void OdswiezStatusZWZ()
		{
			AddDdlItems(new Guid("5CC8BB68-D404-4C8B-998B-A04DE45CE2CC"));

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje;

			if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
			{
				Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

				if (pp.Status != null && pp.Status.Trim() != "")
				{

					if (pp.Status == "DO_KJ")
					{
						ddlStatus.SelectedValue = "DO_AKC";
					}
					else if (pp.Status == "DO_AP")
					{
						ddlStatus.SelectedValue = "DO_OPN_AP";
					}
					else if (pp.Status == "DO_PZ")
					{
						ddlStatus.SelectedValue = "DO_OPN_PZ";
					}
					else if (pp.Status == "DO_ZA")
					{
						ddlStatus.SelectedValue = "DO_AKC_OST";
					}
					else
					{
						ddlStatus.SelectedValue = pp.Status;
					}
					return;
				}
			}

			// Role precedence matches OdswiezStatusPU: ZA over PZ over AP over KJ over PAK, with
			// WPR when none of them match.
			funkcje = OdswiezFunkcjeUzytkownika();

			ddlStatus.SelectedValue = "WPR";

			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;

				row = funkcje.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "WPR";
				}

				row = funkcje.Select("KOD = 'KJ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_KJ";
				}

				row = funkcje.Select("KOD = 'AP'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_AP";
				}

				row = funkcje.Select("KOD = 'PZ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_PZ";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
			}
		}

		/// <summary>
		/// Builds a fixed list of thirteen entries instead of loading one. A non-blank redirect
		/// status is selected unchanged and ends the method.
		/// </summary>
		private void OdswiezStatusWypowiedzenie()
		{
			ddlStatus.Items.Clear();

			ListItem Wszystkie = new ListItem("-Wybierz status-", "0");
			ListItem Wprowadzony = new ListItem("Wprowadzony", "WPR");
			ListItem DoOpinii = new ListItem("Do opinii prawnika", "DO_PRW");
			ListItem DoAkceptacjiZarzadu = new ListItem("Do akceptacji zarządu", "DO_ZA");
			ListItem DoWydruku = new ListItem("Do wydruku", "DO_WYD");
			ListItem Wydrukowany = new ListItem("Wydrukowany", "WYD");
			ListItem WydrukowanaObiegowka = new ListItem("Wydrukowana obiegówka", "WYD_OB");
			ListItem WydrukowanyWniosek = new ListItem("Wydrukowany wniosek i obiegówka", "WYD_ALL");
			ListItem Podpisany = new ListItem("Podpisany", "POD");
			ListItem ZatObieg = new ListItem("Zatwierdzona obiegówka", "ZAT");
			ListItem ZatObiegAll = new ListItem("Podpisany i zatwierdzona obiegówka", "POD_ZAT");
			ListItem Anulowany = new ListItem("Anulowany", "ANU");
			ListItem Odrzucony = new ListItem("Odrzucony", "ODR_ZA");

			ddlStatus.Items.Add(Wszystkie);
			ddlStatus.Items.Add(Wprowadzony);
			ddlStatus.Items.Add(DoOpinii);
			ddlStatus.Items.Add(DoAkceptacjiZarzadu);
			ddlStatus.Items.Add(DoWydruku);
			ddlStatus.Items.Add(Wydrukowany);
			ddlStatus.Items.Add(WydrukowanaObiegowka);
			ddlStatus.Items.Add(WydrukowanyWniosek);
			ddlStatus.Items.Add(Podpisany);
			ddlStatus.Items.Add(ZatObieg);
			ddlStatus.Items.Add(ZatObiegAll);
			ddlStatus.Items.Add(Anulowany);
			ddlStatus.Items.Add(Odrzucony);

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje;

			if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
			{
				Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

				if (pp.Status != null && pp.Status.Trim() != "")
				{
					ddlStatus.SelectedValue = pp.Status;
					return;
				}
			}

			funkcje = OdswiezFunkcjeUzytkownika();

			// Without a redirect, DO_WYD is the default. PRW selects DO_PRW, and ZA, checked last,
			// replaces it with DO_ZA, so a user with both gets DO_ZA.
			ddlStatus.SelectedValue = "DO_WYD";

			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;

				row = funkcje.Select("KOD = 'PRW'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_PRW";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
			}
		}
		/// <summary>
		/// Uses the database list for WNIOSEK=KARA, and a non-blank redirect status is selected
		/// unchanged. Each role-based code is selected only if DdlZawieraWartosc finds it in the
		/// loaded list, so a role whose code is missing keeps the earlier choice. For example, a
		/// user with KJ and AP, when only DO_AP is listed, ends on DO_AP.
		/// </summary>
		private void OdswiezStatusKaraNagroda()
		{
			AddDdlItems(new Guid("ADD422D5-D059-4B08-8837-B60228FA88AD"));

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje;

			if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
			{
				Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

				if (pp.Status != null && pp.Status.Trim() != "")
				{
					ddlStatus.SelectedValue = pp.Status;
					return;
				}
			}

			funkcje = OdswiezFunkcjeUzytkownika();

			ddlStatus.SelectedValue = "WPR";

			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;
				row = funkcje.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "WPR";
				}

				row = funkcje.Select("KOD = 'KJ'");
				if ((row != null && row.Length > 0) && DataMod.Data.DdlZawieraWartosc(ddlStatus, "DO_KJ"))
				{
					ddlStatus.SelectedValue = "DO_KJ";
				}

				row = funkcje.Select("KOD = 'AP'");
				if ((row != null && row.Length > 0) && DataMod.Data.DdlZawieraWartosc(ddlStatus, "DO_AP"))
				{
					ddlStatus.SelectedValue = "DO_AP";
				}

				row = funkcje.Select("KOD = 'PZ'");
				if ((row != null && row.Length > 0) && DataMod.Data.DdlZawieraWartosc(ddlStatus, "DO_PZ"))
				{
					ddlStatus.SelectedValue = "DO_PZ";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if ((row != null && row.Length > 0) && DataMod.Data.DdlZawieraWartosc(ddlStatus, "DO_ZA"))
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
			}
		}
		
		/// <summary>
		/// Uses the database list for WNIOSEK=ZMIANA_CP. Redirect codes DO_KJ, DO_AP, DO_PZ, DO_ZA
		/// and DO_PRW become DO_AKC_KJ, DO_AKC_AP, DO_AKC_PZ, DO_AKC_ZA and DO_AKC_PRW, and other
		/// codes pass through unchanged.
		/// </summary>
		private void OdswiezStatusZWZCP()
		{
			AddDdlItems(new Guid("80593123-C534-442C-8C81-983B1E4B93E7"));

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje;

			if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
			{
				Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

				if (pp.Status != null && pp.Status.Trim() != "")
				{

					if (pp.Status == "DO_KJ")
					{
						ddlStatus.SelectedValue = "DO_AKC_KJ";
					}
					else if (pp.Status == "DO_AP")
					{
						ddlStatus.SelectedValue = "DO_AKC_AP";
					}
					else if (pp.Status == "DO_PZ")
					{
						ddlStatus.SelectedValue = "DO_AKC_PZ";
					}
					else if (pp.Status == "DO_ZA")
					{
						ddlStatus.SelectedValue = "DO_AKC_ZA";
					}
					else if (pp.Status == "DO_PRW")
					{
						ddlStatus.SelectedValue = "DO_AKC_PRW";
					}
					else
					{
						ddlStatus.SelectedValue = pp.Status;
					}
					return;
				}
			}

			funkcje = OdswiezFunkcjeUzytkownika();

			// The role checks follow the same overwrite pattern as the other loaders, with WPR as
			// the fallback when no role matches.
			ddlStatus.SelectedValue = "WPR";

			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;

				row = funkcje.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "WPR";
				}

				row = funkcje.Select("KOD = 'KJ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_KJ";
				}

				row = funkcje.Select("KOD = 'AP'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_AP";
				}

				row = funkcje.Select("KOD = 'PZ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_PZ";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
				// PRW is checked after ZA, so here it has the highest precedence: a user holding
				// both ZA and PRW gets DO_PRW.
				row = funkcje.Select("KOD = 'PRW'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_PRW";
				}
			}
		}

		/// <summary>
		/// Builds a fixed list of sixteen entries, with an OTWARTE entry alongside the 0
		/// placeholder. Redirect DO_KJ and DO_PRW map to DO_AKC_KJ and DO_AKC_PRW, and other codes
		/// pass through unchanged.
		/// </summary>
		private void OdswiezStatusRCP()
		{
			ddlStatus.Items.Clear();

			ListItem Wszystkie = new ListItem("-Wszystkie-", "0");
			ListItem WszystkieNieZakonczone = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");
			ListItem Wprowadzony = new ListItem("Wprowadzony", "WPR");
			ListItem DoWprowadzeniaObecnosci = new ListItem("Do akceptacji kierownika jednostki", "DO_AKC_KJ");
			ListItem DoOpinii = new ListItem("Do opinii prawnika", "DO_AKC_PRW");
			ListItem DoAkceptacjiZarzadu = new ListItem("Do akceptacji zarządu", "DO_ZA");
			ListItem DoWydruku = new ListItem("Do wydrukowania", "DO_WYD");
			ListItem Wydrukowany = new ListItem("Wydrukowany", "WYD");
			ListItem Podpisany = new ListItem("Podpisany(do realizacji)", "POD");
			ListItem Zrealizowany = new ListItem("Zrealizowany", "ZREALIZ");
			ListItem Anulowany = new ListItem("Anulowany", "ANU");
			ListItem WydrukowanaObiegowka = new ListItem("Wydrukowana obiegówka", "WYD_OB");
			ListItem WydrukowanyWniosek = new ListItem("Wydrukowany wniosek i obiegówka", "WYD_ALL");
			ListItem ZatObieg = new ListItem("Zatwierdzona obiegówka", "ZAT");
			ListItem ZatObiegAll = new ListItem("Podpisany i zatwierdzona obiegówka", "POD_ZAT");
			ListItem Odrzucony = new ListItem("Odrzucony", "ODR_ZA");

			ddlStatus.Items.Add(Wszystkie);
			ddlStatus.Items.Add(WszystkieNieZakonczone);
			ddlStatus.Items.Add(Wprowadzony);
			ddlStatus.Items.Add(DoWprowadzeniaObecnosci);
			ddlStatus.Items.Add(DoOpinii);
			ddlStatus.Items.Add(DoAkceptacjiZarzadu);
			ddlStatus.Items.Add(DoWydruku);
			ddlStatus.Items.Add(Wydrukowany);
			ddlStatus.Items.Add(Podpisany);
			ddlStatus.Items.Add(Zrealizowany);
			ddlStatus.Items.Add(Anulowany);
			ddlStatus.Items.Add(WydrukowanaObiegowka);
			ddlStatus.Items.Add(WydrukowanyWniosek);
			ddlStatus.Items.Add(ZatObieg);
			ddlStatus.Items.Add(ZatObiegAll);
			ddlStatus.Items.Add(Odrzucony);

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje;

			if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
			{
				Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

				if (pp.Status != null && pp.Status.Trim() != "")
				{
					if (pp.Status == "DO_KJ")
					{
						ddlStatus.SelectedValue = "DO_AKC_KJ";
					}
					else if (pp.Status == "DO_PRW")
					{
						ddlStatus.SelectedValue = "DO_AKC_PRW";
					}
					else
					{
						ddlStatus.SelectedValue = pp.Status;
					}
					return;
				}
			}

			funkcje = OdswiezFunkcjeUzytkownika();

			ddlStatus.SelectedValue = "WPR";

			// Without a redirect, roles are checked PAK, KJ, PRW, ZA, so ZA wins over PRW, which
			// wins over KJ. For example, KJ alone gives DO_AKC_KJ.
			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;

				row = funkcje.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "WPR";
				}

				row = funkcje.Select("KOD = 'KJ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_AKC_KJ";
				}

				row = funkcje.Select("KOD = 'PRW'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_AKC_PRW";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
			}
		}

		/// <summary>
		/// Builds a fixed list of eight entries. No redirect status is consulted, and the selection
		/// always ends on WPR.
		/// </summary>
		private void OdswiezStatusRZL()
		{
			ddlStatus.Items.Clear();

			ListItem Wszystkie = new ListItem("-Wszystkie-", "0");
			ListItem Wprowadzony = new ListItem("Wprowadzony", "WPR");
			ListItem Wydrukowany = new ListItem("Wydrukowany", "WYD");
			ListItem Podpisany = new ListItem("Podpisany(do realizacji)", "POD");
			ListItem Anulowany = new ListItem("Anulowany", "ANU");
			ListItem WydrukowanaObiegowka = new ListItem("Wydrukowana obiegówka", "WYD_OB");
			ListItem ZatObieg = new ListItem("Zatwierdzona obiegówka", "ZAT");
			ListItem Realizowany = new ListItem("Zrealizowany", "ZREALIZ");

			ddlStatus.Items.Add(Wszystkie);
			ddlStatus.Items.Add(Wprowadzony);
			ddlStatus.Items.Add(Wydrukowany);
			ddlStatus.Items.Add(Podpisany);
			ddlStatus.Items.Add(Anulowany);
			ddlStatus.Items.Add(WydrukowanaObiegowka);
			ddlStatus.Items.Add(ZatObieg);
			ddlStatus.Items.Add(Realizowany);

			// The returned role table is not read. The call's only visible effect is the error
			// label when the role query fails.
			OdswiezFunkcjeUzytkownika();

			ddlStatus.SelectedValue = "WPR";
		}

		/// <summary>
		/// Used for WNIOSEK=ZMIANA_LIMITOW with a fixed list of eight entries, and no redirect
		/// status is consulted. Roles are checked PAK, KJ, ZA, so ZA (DO_ZA) outranks KJ (DO_KJ),
		/// and WPR remains when neither matches.
		/// </summary>
		private void OdswiezStatusZmianyLimitow()
		{
			ddlStatus.Items.Clear();

			ListItem Wszystkie = new ListItem("-Wszystkie-", "0");
			ListItem Wprowadzony = new ListItem("Wprowadzony", "WPR");
			ListItem DoAkceptacji = new ListItem("Do akceptacji kierownika jednostki", "DO_KJ");
			ListItem DoAkceptacjiZarzadu = new ListItem("Do akceptacji zarządu", "DO_ZA");
			ListItem DoWydruku = new ListItem("Do wydruku", "DO_WYD");
			ListItem Wydrukowany = new ListItem("Wydrukowany", "WYD");
			ListItem Podpisany = new ListItem("Podpisany", "POD");
			ListItem Anulowany = new ListItem("Anulowany", "ANU");

			ddlStatus.Items.Add(Wszystkie);
			ddlStatus.Items.Add(Wprowadzony);
			ddlStatus.Items.Add(DoAkceptacji);
			ddlStatus.Items.Add(DoAkceptacjiZarzadu);
			ddlStatus.Items.Add(DoWydruku);
			ddlStatus.Items.Add(Wydrukowany);
			ddlStatus.Items.Add(Podpisany);
			ddlStatus.Items.Add(Anulowany);

			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje = OdswiezFunkcjeUzytkownika();

			ddlStatus.SelectedValue = "WPR";

			if (funkcje != null && funkcje.Rows.Count > 0)
			{
				DataRow[] row;

				row = funkcje.Select("KOD = 'PAK'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "WPR";
				}

				row = funkcje.Select("KOD = 'KJ'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_KJ";
				}

				row = funkcje.Select("KOD = 'ZA'");
				if (row != null && row.Length > 0)
				{
					ddlStatus.SelectedValue = "DO_ZA";
				}
			}
		}

		/// <summary>
		/// Reads the function codes of the user in Session["ID_UZYTKOWNIKA"] for the company in
		/// Session["ID_FIRMY"]. The typed table is returned even when the read fails, possibly
		/// empty, after the error is shown. Callers that inspect it treat an empty table as having
		/// no roles and keep their default status.
		/// </summary>
		private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
		{
			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcje = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();

			SqlCommand cmd = new SqlCommand()
			{
				CommandType = System.Data.CommandType.StoredProcedure,
				CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
				Parameters = {
							{ "@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier },
							{ "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier }
						 },
				Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
			};


			cmd.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
			cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

			string blad = "";
			if (!DataMod.Data.GetTable(cmd, dtFunkcje, ref blad))
			{
				lblError.Text = Class.Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: " + blad);
			}

			return dtFunkcje;
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so anything it wires up is in place before
		/// the Init event is raised. Its body is empty.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
	}
}
