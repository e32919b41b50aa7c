/*
 * Drives a detail page for one contract termination record: it creates, edits, deletes or shows
 * the record and moves it through printing, signing, cancelling and circulation-card approval.
 * Page_Load reads the action from the request, puts a RozwiazaniaZleceniaRow under
 * Session["ROZW_ZL_ROW"] or reads it back into the form, and then UstawPrzyciski enables only the
 * controls that fit the row's dates, role flags and company options. A save runs PoprawneDane on
 * the form, copies it into the session row with ZapiszDoSesji, and sends it through one batch
 * stored procedure whose @P_OPERACJA picks the action. Date handlers carry a termination date into
 * the block dates and circulation-card dates. Signing first shortens the employee's rights in an
 * external service.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Xml.Serialization;
using System.Globalization;

using System.Data.SqlTypes;
using System.Data.SqlClient;


using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;

using SYNORIX.Klient.WebService;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.
	/// </summary>
	public class AdmWypowiedzenieRozwiazanieZlecenieSzczegoly : System.Web.UI.Page
	{
		/// <summary>
		/// Gets its connection string from Session["CONNECTION_STRING"] in Page_Load on every
		/// request. cmdWarunkiUmowy, cmdRozwiazanieBatch and the command built in
		/// AktualizujDateRozwiazania all run over it.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Holds the AK_STARE_WARUNKI_LIST table filled by cmdWarunkiUmowy; the page reads only its
		/// first row.
		/// </summary>
		protected DsWspolpracaZlecenie dsWspolpracaZlecenie;
		protected System.Data.SqlClient.SqlCommand cmdWarunkiUmowy;
		protected System.Data.SqlClient.SqlCommand cmdRozwiazanieBatch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.LinkButton btnWydruk;
		protected System.Web.UI.WebControls.LinkButton btnDrukujObiegowke;
		protected System.Web.UI.WebControls.LinkButton btnPodpisano;
		protected System.Web.UI.WebControls.LinkButton btnAnulowano;
		protected System.Web.UI.WebControls.LinkButton btnZatwierdzonoObiegowke;
		protected System.Web.UI.WebControls.LinkButton btnPowrot;
		protected System.Web.UI.WebControls.LinkButton btnZapisz;
		protected System.Web.UI.WebControls.TextBox tbDrukuj;
		protected System.Web.UI.WebControls.Label lblNazwisko;
		protected System.Web.UI.WebControls.Label lblImie;
		protected System.Web.UI.WebControls.Label lblStatus;
		protected System.Web.UI.WebControls.Label lblStanowisko;
		protected System.Web.UI.WebControls.Label lblJednostka;
		protected System.Web.UI.WebControls.TextBox tbDataRozwiazania;
		protected System.Web.UI.WebControls.LinkButton btnAktualizujDate;
		protected System.Web.UI.WebControls.Label lblPrzyczyna;
		protected System.Web.UI.WebControls.TextBox tbPrzyczyna;
		protected System.Web.UI.WebControls.Label lblDataBlokProgram;
		protected System.Web.UI.WebControls.TextBox tbDataBlokProgram;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divBlokadaEmail;
		protected System.Web.UI.WebControls.DropDownList ddlBlokadaemail;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divBlokadaPrzekierowanie;
		protected System.Web.UI.WebControls.Label lblFormat;
		protected System.Web.UI.WebControls.TextBox tbDataBlokEMail;
		protected System.Web.UI.WebControls.Label lblPrzekierowanieDataDo;
		protected System.Web.UI.WebControls.TextBox tbPrzekierowanieDataDo;
		protected System.Web.UI.WebControls.Label lblAdres;
		protected System.Web.UI.WebControls.TextBox tbAdresPrzekierowanie;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divAutoodpowiedz;
		protected System.Web.UI.WebControls.TextBox tbAutoodpowiedzData;
		protected System.Web.UI.WebControls.TextBox tbAutoodpowiedz;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divObiegowka;
		protected System.Web.UI.WebControls.TextBox tbDataGenerowaniaObiegowki;
		protected System.Web.UI.WebControls.TextBox tbDataAlertuOObiegowce;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Panel;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(Session["CONNECTION_STRING"] != null)
			{
				// Every database command on the page shares conn, so the connection string must be
				// set before any of them runs.
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();

			}
			else
			{
				// Without a session connection string, the page writes the no-session message and
				// skips all of the setup below.
				Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
				return;
			}

			// AKCJA picks DODAJ, EDYTUJ, USUN or PRZEGLADAJ. A missing value is null, which
			// matches no switch case, so the page goes on to load the form from the session row.
			string AKCJA = Request["AKCJA"];

			if(!IsPostBack)
			{
				// The dropdown must be filled before PrzepiszZSesji selects a stored block kind,
				// because DdlZawieraWartosc looks the value up among the dropdown's items.
				OdswiezBlokady();
				if(AKCJA!="")
				{
					switch(AKCJA)
					{
						case "DODAJ":
							Guid idUmowy;
							try
							{
								idUmowy = new Guid(Request["ID_UMOWY"]);
							}
							catch(Exception ex)
							{
								// A malformed contract id stops the first load here, before any
								// row is created and before UstawPrzyciski runs.
								this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błędne id_umowy: "+ex.Message);
								return;
							}
							
							// A new record gets a fresh ID_ROZWIAZANIA. Both ids go to ViewState
							// because ZapiszDoSesji rebuilds them from there.
							// PobierzStanowiskaIJednostkiPracownika, called below, already
							// triggers that copy, so this order must hold.
							this.ViewState["ID_ROZWIAZANIA"] = Guid.NewGuid();
							this.ViewState["ID_UMOWY"] = idUmowy;
							// The new row replaces any row left in session by an earlier record.
							// Its block kind defaults to BLOKADA, which matches the dropdown's
							// first item.
							RozwiazaniaZleceniaRow rowNew = new RozwiazaniaZleceniaRow();
							rowNew.ID_ROZWIAZANIA = (Guid)this.ViewState["ID_ROZWIAZANIA"];
							rowNew.ID_UMOWY = (Guid)this.ViewState["ID_UMOWY"];
							rowNew.BLOKADA_EMAIL_RODZAJ = "BLOKADA";
							Session["ROZW_ZL_ROW"] = rowNew;
							this.btnZapisz.Text = "Zapisz";
							// The browser confirm returns false on cancel, and that stops the
							// postback to btnZapisz_Click.
							this.btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Zapisać zmiany?');");
							Session["ROZW_ZL_AKCJA"] = AKCJA;
							break;
						// EDYTUJ, USUN and PRZEGLADAJ create no row; they work on the row already
						// stored under ROZW_ZL_ROW. ROZW_ZL_AKCJA tells Zapisz which operation to
						// send.
						case "EDYTUJ":
							this.btnZapisz.Text = "Zapisz";
							this.btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Zapisać zmiany?');");
							Session["ROZW_ZL_AKCJA"] = AKCJA;
							break;
						case "USUN":
							// For USUN the same save button posts a DELETE, because Zapisz maps
							// the stored action to @P_OPERACJA.
							this.btnZapisz.Text = "Usuń";
							this.btnZapisz.Attributes.Add("OnClick","javascript: return confirm('Usunąć wniosek?');");
							Session["ROZW_ZL_AKCJA"] = AKCJA;
							break;
						case "PRZEGLADAJ":
							// Locks the editable fields and hides the save button before
							// UstawPrzyciski, below, sets the final control state.
							UstawDoPrzegladaj();
							Session["ROZW_ZL_AKCJA"] = AKCJA;
							break;
					}
				}
			

				// A new record loads unit, position and role flags from the database; every other
				// action shows what is already in the session row.
				if(Request["AKCJA"] == "DODAJ")
				{
					PobierzStanowiskaIJednostkiPracownika();
				}
				else
				{
					PrzepiszZSesji();
				}

				// Must come after the loading above, because it chooses the controls from the role
				// flags and dates in the session row.
				UstawPrzyciski();

				this.btnPodpisano.Attributes.Add("OnClick","javascript: return confirm('Oznaczyć wniosek jako podpisany?');");
				this.btnAnulowano.Attributes.Add("OnClick","javascript: return confirm('Oznaczyć wniosek jako anulowany?');");
			}

			// Without ZENDERIO_URL, printing happens client-side through window.open and DoClick. With
			// it, btnDrukujObiegowke_Click streams the PDF from the service.
			if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
			{
				btnDrukujObiegowke.Attributes.Add("onclick", "window.open('AdmWypowiedzenieRozwiazanieObiegowkaWydruk.aspx?UMOWA=ZL',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
				btnWydruk.Attributes.Add("onmouseup", "javascript: DoClick();");
			}

		}

		/// <summary>
		/// Adds the two block kinds only when the list is empty, so a repeated call never
		/// duplicates them. The extra no-block item is added later by PrzepiszZSesji, and only for
		/// a stored row that has no kind.
		/// </summary>
		private void OdswiezBlokady()
		{
			if (ddlBlokadaemail.Items == null || ddlBlokadaemail.Items.Count == 0)
			{
				ddlBlokadaemail.Items.Add(new ListItem("Blokada od dnia", "BLOKADA"));
				ddlBlokadaemail.Items.Add(new ListItem("Przekierowania od dnia", "PRZEKIEROWANIE"));

			}         



		}

		/// <summary>
		/// Fills the header for a new record from the request, HTML-encoding the names before
		/// showing them, and then reads the contract's current terms. When a session row exists, it
		/// copies unit, position and the role flags into it and computes the termination date, so
		/// the flags that UstawPrzyciski reads are in place before it runs. IMIE and NAZWISKO go
		/// only to the labels, not to the row.
		/// </summary>
		private void PobierzStanowiskaIJednostkiPracownika()
		{
			lblImie.Text = HttpUtility.HtmlEncode(Request["IMIE"]);
			lblNazwisko.Text = HttpUtility.HtmlEncode(Request["NAZWISKO"]);
			lblStatus.Text = "Wprowadzanie";
			// "&nbsp;" is excluded because it can arrive when an id is taken from an empty grid
			// cell.
			if(Request["ID_UMOWY"] != null
              && Request["ID_UMOWY"] != ""
              && Request["ID_UMOWY"] != "&nbsp;"
              )
			{
				try
				{
					string bladOdczytu = "";
					// new Guid throws on malformed text; the catch at the end shows the message in
					// lblError instead.
					cmdWarunkiUmowy.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
					// A false return means the read failed and bladOdczytu holds the reason. An
					// empty result is not an error; it just leaves the labels and the row's flags
					// unset.
					if(!GardaRia.DataMod.Data.GetTable(cmdWarunkiUmowy,
													this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST,
													ref bladOdczytu))
					{
						this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(bladOdczytu);
						return;
					}
					if(this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
					{
						lblJednostka.Text = dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
						lblStanowisko.Text = dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();

						RozwiazaniaZleceniaRow rowSesja = new RozwiazaniaZleceniaRow();
						if(Session["ROZW_ZL_ROW"] != null)
						{
							// This is the row that Page_Load stored for DODAJ. The flags are kept
							// as the procedure's text values, and UstawPrzyciski treats only "T",
							// in any case, as set.
							rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
							rowSesja.JEDNOSTKA = this.lblJednostka.Text;
							rowSesja.STANOWISKO = this.lblStanowisko.Text;
							rowSesja.KJ = this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
							rowSesja.PRW = this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["PRW"].ToString();
							rowSesja.PAK = this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
							rowSesja.ZARZ = this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
							rowSesja.DO_OPINII_ZARZ_PO_KJ = this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["DO_OPINII_ZARZ_PO_KJ"].ToString();
							rowSesja.AK = this.dsWspolpracaZlecenie.AK_STARE_WARUNKI_LIST.Rows[0]["AK"].ToString();
              // Runs last so that ZapiszDoSesji, which it calls, sees the labels just filled and
              // the ids already in ViewState.
              AktualizujDateRozwiazania();
					
							
              

						}
					
					}
				}
				catch(Exception ex)
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(ex.Message);
				}
			}
		}

		/// <summary>
		/// Copies the session row back into ViewState and the form for editing, deleting or
		/// browsing. A date equal to DateTime.MinValue means not set and shows as an empty box; any
		/// other date is shown as yyyy-MM-dd. ZapiszDoSesji does the reverse mapping.
		/// </summary>
		private void PrzepiszZSesji()
		{
			if(Session["ROZW_ZL_ROW"] != null)
			{
				RozwiazaniaZleceniaRow rowSesja = new RozwiazaniaZleceniaRow();
				rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];

				this.ViewState["ID_ROZWIAZANIA"] = rowSesja.ID_ROZWIAZANIA;
				this.ViewState["ID_UMOWY"] = rowSesja.ID_UMOWY;
				lblJednostka.Text = rowSesja.JEDNOSTKA;
				lblStanowisko.Text = rowSesja.STANOWISKO;
				lblImie.Text = rowSesja.IMIE;
				lblNazwisko.Text = rowSesja.NAZWISKO;
				tbPrzyczyna.Text = rowSesja.PRZYCZYNA;
				tbAdresPrzekierowanie.Text = rowSesja.BLOKADA_EMAIL_ADRES;
				// A kind found in the list is selected. An empty kind gets a "Brak blokady" item,
				// which ZapiszDoSesji and Zapisz turn back into null. Any other kind is reported,
				// and the list keeps its default selection.
				if (Data.DdlZawieraWartosc(ddlBlokadaemail, rowSesja.BLOKADA_EMAIL_RODZAJ))
				{
					ddlBlokadaemail.SelectedValue = rowSesja.BLOKADA_EMAIL_RODZAJ;
				}
				else if (string.IsNullOrWhiteSpace(rowSesja.BLOKADA_EMAIL_RODZAJ))
				{
					ddlBlokadaemail.Items.Add(new ListItem("Brak blokady", "Brak blokady"));
					ddlBlokadaemail.SelectedValue = "Brak blokady";
				}
				else
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie odnaleziono rodzaju blokady: " + (rowSesja.BLOKADA_EMAIL_RODZAJ == null?"null":rowSesja.BLOKADA_EMAIL_RODZAJ));
				}

        // Shows or hides the address and date controls for the chosen kind. It is called directly
        // because setting SelectedValue in code raises no change event. Its BLOKADA and
        // PRZEKIEROWANIE branches overwrite tbDataBlokEMail from tbDataBlokProgram, which is still
        // empty here, so the stored dates must be written after this call.
        ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, null);

				if (rowSesja.DATA_ROZWIAZANIA > System.DateTime.MinValue)
				{
					tbDataRozwiazania.Text = rowSesja.DATA_ROZWIAZANIA.ToString("yyyy-MM-dd");
				}
				else
				{
					tbDataRozwiazania.Text = "";
				}
				if (rowSesja.BLOKADA_EMAIL_DATA > System.DateTime.MinValue)
				{
          tbDataBlokEMail.Text = rowSesja.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
				}
				else
				{
					tbDataBlokEMail.Text = "";
				}
        if (rowSesja.PRZEKIEROWANIE_EMAIL_DATA_DO > System.DateTime.MinValue)
        {
          tbPrzekierowanieDataDo.Text = rowSesja.PRZEKIEROWANIE_EMAIL_DATA_DO.ToString("yyyy-MM-dd");
        }
        else
        {
          tbPrzekierowanieDataDo.Text = "";
        }
				if (rowSesja.BLOKADA_APLIKACJI_DATA > System.DateTime.MinValue)
				{
          tbDataBlokProgram.Text = rowSesja.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
				}
				else
				{
					tbDataBlokProgram.Text = "";
				}

				lblStatus.Text = rowSesja.STATUS;

				if (rowSesja.AUTOODPOWIEDZ_DATA > System.DateTime.MinValue)
				{
					tbAutoodpowiedzData.Text = rowSesja.AUTOODPOWIEDZ_DATA.ToString("yyyy-MM-dd");
				}
				else
				{
					tbAutoodpowiedzData.Text = "";
				}

        tbAutoodpowiedz.Text = rowSesja.AUTOODPOWIEDZ;


				if (rowSesja.DATA_GENEROWANIA_OBIEGOWKI > System.DateTime.MinValue)
				{
					tbDataGenerowaniaObiegowki.Text = rowSesja.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
				}
				else
				{
					tbDataGenerowaniaObiegowki.Text = "";
				}
				if (rowSesja.DATA_ALERTU_O_OBIEGOWCE > System.DateTime.MinValue)
				{
					tbDataAlertuOObiegowce.Text = rowSesja.DATA_ALERTU_O_OBIEGOWCE.ToString("yyyy-MM-dd");
				}
				else
				{
					tbDataAlertuOObiegowce.Text = "";
				}
			}
		}

		/// <summary>
		/// Copies the form into the session row, or into a new row that is not stored back when the
		/// session holds none. The ids come from ViewState, so this throws when ID_UMOWY or
		/// ID_ROZWIAZANIA is missing there. Each date box is read with Convert.ToDateTime in the
		/// server's current culture. Empty or unreadable text becomes DateTime.MinValue, which
		/// Zapisz sends as a database null.
		/// </summary>
		private void ZapiszDoSesji()
		{
			
			RozwiazaniaZleceniaRow rowSesja = new RozwiazaniaZleceniaRow();
			if(Session["ROZW_ZL_ROW"] != null)
			{
				rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
			}
			
			rowSesja.ID_UMOWY = new Guid(this.ViewState["ID_UMOWY"].ToString());
			rowSesja.ID_ROZWIAZANIA = new Guid(this.ViewState["ID_ROZWIAZANIA"].ToString());
			rowSesja.STANOWISKO = lblStanowisko.Text;
			rowSesja.JEDNOSTKA = this.lblJednostka.Text;
			rowSesja.PRZYCZYNA = tbPrzyczyna.Text;

			// "Brak blokady" exists only for display; it is stored as null so that no block kind
			// reaches the database.
			if (ddlBlokadaemail.SelectedValue == "Brak blokady")
			{
				rowSesja.BLOKADA_EMAIL_RODZAJ = null;
			}
			else
			{
				rowSesja.BLOKADA_EMAIL_RODZAJ = ddlBlokadaemail.SelectedValue;
			}

			rowSesja.BLOKADA_EMAIL_ADRES = tbAdresPrzekierowanie.Text;
            
			try
			{
				rowSesja.DATA_ROZWIAZANIA = Convert.ToDateTime(tbDataRozwiazania.Text);
			}
			catch 
			{
				rowSesja.DATA_ROZWIAZANIA = System.DateTime.MinValue;
			}

			try
			{
				rowSesja.BLOKADA_APLIKACJI_DATA = Convert.ToDateTime(tbDataBlokProgram.Text);
			}
			catch 
			{
				rowSesja.BLOKADA_APLIKACJI_DATA = System.DateTime.MinValue;
			}

			try
			{
				rowSesja.BLOKADA_EMAIL_DATA = Convert.ToDateTime(tbDataBlokEMail.Text);
			}
			catch 
			{
				rowSesja.BLOKADA_EMAIL_DATA = System.DateTime.MinValue;
			}

      try
      {
        rowSesja.PRZEKIEROWANIE_EMAIL_DATA_DO = Convert.ToDateTime(tbPrzekierowanieDataDo.Text);
      }
      catch
      {
        rowSesja.PRZEKIEROWANIE_EMAIL_DATA_DO = System.DateTime.MinValue;
      }

			try
			{ 
				rowSesja.AUTOODPOWIEDZ_DATA = Convert.ToDateTime(tbAutoodpowiedzData.Text);
			}
			catch 
			{
				rowSesja.AUTOODPOWIEDZ_DATA = System.DateTime.MinValue;
			}

			rowSesja.AUTOODPOWIEDZ = this.tbAutoodpowiedz.Text;


			try
			{
				rowSesja.DATA_GENEROWANIA_OBIEGOWKI = Convert.ToDateTime(tbDataGenerowaniaObiegowki.Text);
			}
			catch
			{
				rowSesja.DATA_GENEROWANIA_OBIEGOWKI = System.DateTime.MinValue;
			}
			try
			{
				rowSesja.DATA_ALERTU_O_OBIEGOWCE = Convert.ToDateTime(tbDataAlertuOObiegowce.Text);
			}
			catch
			{
				rowSesja.DATA_ALERTU_O_OBIEGOWCE = System.DateTime.MinValue;
			}

		}

		/// <summary>
		/// Checks the form before a save and collects every problem, not just the first, into one
		/// comma-separated message in lblError. It returns false if any check failed. It reads the
		/// text boxes directly, not the session row, and needs the session row only to exist. With
		/// akcja "WPR", which every caller here passes, the termination date is also required.
		/// </summary>
		private bool PoprawneDane(string akcja)
		{
			bool b = true;
			string blad = "";

			if(Session["ROZW_ZL_ROW"]==null)
			{
				blad = "Brak parametru ROZW_ZL_ROW zapis nie będzie możliwy";
				b = false;
			}
			else
			{
				RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];

				System.DateTime dataRozwiazania = System.DateTime.MinValue;
				System.DateTime dataBlokProgram = System.DateTime.MinValue;

				if (akcja == "WPR")
				{
					if (this.tbDataRozwiazania.Text != "")
					{
						try
						{
							dataRozwiazania = Convert.ToDateTime(this.tbDataRozwiazania.Text);
						}
						catch 
						{
							dataRozwiazania = System.DateTime.MinValue;
							if(blad != ""){blad += ",";}
							blad += " Niepoprawna data rowiązania umowy";
							b = false;
						}
					}
					else
					{
						if(blad != ""){blad += ",";}
						blad += " Brak daty roziązania umowy";
						b = false;
					}
				}
				// The application block date is required for every action.
				if (this.tbDataBlokProgram.Text != "")
				{
					try
					{
						dataBlokProgram = Convert.ToDateTime(this.tbDataBlokProgram.Text);
					}
					catch 
					{
						if(blad != ""){blad += ",";}
						blad += " Niepoprawna data blokady aplikacji";
						b = false;
					}
				}
				else
				{
					if(blad != ""){blad += ",";}
					blad += " Brak daty blokady aplikacji";
					b = false;
				}

				// The application block may fall at most one day after termination. With
				// termination day D, a block on D+1 or earlier passes and D+2 fails. Both dates
				// must have parsed, so a bad or missing one skips this check.
				if(dataRozwiazania != System.DateTime.MinValue
						&& dataBlokProgram != System.DateTime.MinValue)
				{
					if(dataRozwiazania.AddDays(1) < dataBlokProgram)
					{
						if(blad != ""){blad += ",";}
						blad += " data odebrania praw do aplikacji nie może być późniejsza od dnia następującogo po dacie rozwiązania umowy";
						b = false;
					}
				}

				{
					// Each date stays null when its box is empty or unreadable, so the three-month
					// limit below is checked only when both dates parse.
					System.Nullable<System.DateTime> dataBlokadyEmailOd = null;
					if (this.tbDataBlokEMail.Text != "")
					{
						try
						{
							dataBlokadyEmailOd = Convert.ToDateTime(this.tbDataBlokEMail.Text);
						}
						catch 
						{
							if(blad != ""){blad += ",";}
							blad += " Niepoprawna data blokady email";
							b = false;
						}
					}

					System.Nullable<System.DateTime> dataBlokadyEmailDo = null;
					if (this.tbPrzekierowanieDataDo.Text != "")
					{
						try
						{
              dataBlokadyEmailDo = Convert.ToDateTime(this.tbPrzekierowanieDataDo.Text);
						}
						catch 
						{
							if(blad != ""){blad += ",";}
							blad += " Niepoprawna data do przekierowania";
							b = false;
						}
					}

					if (dataBlokadyEmailOd.HasValue && dataBlokadyEmailDo.HasValue)
					{
						// The redirect end may not pass the start plus three calendar months: from
						// start S, an end on S plus three months passes and the next day fails.
						if (dataBlokadyEmailDo.Value > dataBlokadyEmailOd.Value.AddMonths(3))
						{
							if(blad != ""){blad += ",";}
							blad += " Przekierowanie może być na maksymalnie 3 miesiące ";
							b = false;
						}
					}
				}

				if (this.tbAutoodpowiedzData.Text != "")
				{
					try
					{
						Convert.ToDateTime(this.tbAutoodpowiedzData.Text);
					}
					catch 
					{
						if(blad != ""){blad += ",";}
						blad += " Niepoprawna data autoodpowiedzi";
						b = false;
					}
				}

					// Both block kinds need a start date; "Brak blokady" needs none.
					if (this.ddlBlokadaemail.SelectedValue == "BLOKADA" || this.ddlBlokadaemail.SelectedValue == "PRZEKIEROWANIE")
					{
						if(this.tbDataBlokEMail.Text == "")
						{
							if(blad != ""){blad += ",";}
							blad += " data blokady email jest wymagana";
							b = false;
						}
					}
					if (this.ddlBlokadaemail.SelectedValue == "PRZEKIEROWANIE")
					{
						if(this.tbAdresPrzekierowanie.Text == "")
						{
							if(blad != ""){blad += ",";}
							blad += " adres email jest wymagany";
							b = false;							
						}
						else
						{
							// Only a basic shape check: an '@' must exist and must not be the
							// first character, so "a@" passes and "@a" fails.
							if(this.tbAdresPrzekierowanie.Text.IndexOf('@') <= 0)
							{
								if(blad != ""){blad += ",";}
								blad += " niepoprawny adres email";
								b = false;
							}
						}
					}

				// Wymaganie - data generowania i wydruku obiegówki przewidziana jest tylko dla OBIEGU "NOWEGO"
				string wersjaObiegowki = "1";
				string bladOpcji = "";
				// wersjaObiegowki starts as "1", and only the value "2" turns on the
				// circulation-card date checks below.
				if (!GardaRia.DataMod.Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref blad, ref wersjaObiegowki))
				{
					if (blad != "") { blad += ","; }
					blad += "Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + bladOpcji;
					b = false;
				}
				else if (wersjaObiegowki == "2")
				{
					// Parses the termination date again so the comparisons below have it whatever
					// akcja was passed.
					if (this.tbDataRozwiazania.Text != "")
					{
						try
						{
							dataRozwiazania = Convert.ToDateTime(this.tbDataRozwiazania.Text);
						}
						catch
						{
							dataRozwiazania = System.DateTime.MinValue;
							if (blad != "") { blad += ","; }
							blad += " Niepoprawna data rowiązania umowy";
							b = false;
						}
					}

					System.DateTime dataWygenerowaniaObiegowki = System.DateTime.MinValue;
					if (this.tbDataGenerowaniaObiegowki.Text != "")
					{
						try
						{
							dataWygenerowaniaObiegowki = Convert.ToDateTime(this.tbDataGenerowaniaObiegowki.Text);
						}
						catch
						{
							if (blad != "") { blad += ","; }
							blad += " Niepoprawna data generowania obiegówki";
							b = false;
						}

						// With no termination date, dataRozwiazania is MinValue, so any given
						// generation date counts as later and is rejected. An unreadable
						// generation date stays MinValue and passes this comparison.
						if (dataWygenerowaniaObiegowki > dataRozwiazania)
						{
							if (blad != "") { blad += ","; }
							blad += " Data generowania obiegówki nie może być większa od daty rozwiązania";
							b = false;
						}
					}
					else if (this.tbDataGenerowaniaObiegowki.Enabled)
					{
						if (blad != "") { blad += ","; }
						blad += " Brak daty generowania obiegówki";
						b = false;
					}


					System.DateTime dataAlertuOObiegowce = System.DateTime.MinValue;
					if (this.tbDataAlertuOObiegowce.Text != "")
					{
						try
						{
							dataAlertuOObiegowce = Convert.ToDateTime(this.tbDataAlertuOObiegowce.Text);
						}
						catch
						{
							if (blad != "") { blad += ","; }
							blad += " Niepoprawna data alertu o obiegówce";
							b = false;
						}

						if (dataAlertuOObiegowce > dataRozwiazania)
						{
							if (blad != "") { blad += ","; }
							blad += " Data alertu o obiegówce nie może być większa od daty rozwiązania";
							b = false;
						}
					}
					else if (this.tbDataAlertuOObiegowce.Enabled)
					{
						if (blad != "") { blad += ","; }
						blad += " Brak daty alertu o obiegówce";
						b = false;
					}

					// The MinValue guard lets a blank or unreadable alert date through. Otherwise
					// the alert may fall on the generation day or later, but never earlier.
					if (
						(dataWygenerowaniaObiegowki > dataAlertuOObiegowce)
						&& (dataAlertuOObiegowce > System.DateTime.MinValue)
						)
					{
						if (blad != "") { blad += ","; }
						blad += "Data alertu o obiegówce nie może być wcześniejsza niż data jej wygenerowania.";
						b = false;
					}
				}

			}

			if(blad != "")
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(blad); 
			}

			return(b);
		}

		private bool Zapisz()
		{
			if(Session["ROZW_ZL_AKCJA"] != null
					&& Session["ROZW_ZL_ROW"] != null)
			{
				string blad = "";

				RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
				if(Session["ROZW_ZL_AKCJA"].ToString() == "DODAJ")
				{
					cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
				}
				else if(Session["ROZW_ZL_AKCJA"].ToString() == "EDYTUJ")
				{
					cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
				}
				else if(Session["ROZW_ZL_AKCJA"].ToString() == "USUN")
				{
					cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
				}

				try
				{
					// The cast throws when ID_FIRMY is missing from session, and the catch reports
					// that as a parameter error.
					cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
					cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = rowSesja.ID_ROZWIAZANIA;
					cmdRozwiazanieBatch.Parameters["@P_PRZYCZYNA"].Value = rowSesja.PRZYCZYNA;
					cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_ADRES"].Value = rowSesja.BLOKADA_EMAIL_ADRES;
					// The "Brak blokady" test also covers rows whose kind was written before
					// ZapiszDoSesji mapped it to null.
					if (rowSesja.BLOKADA_EMAIL_RODZAJ != "" && rowSesja.BLOKADA_EMAIL_RODZAJ != null && rowSesja.BLOKADA_EMAIL_RODZAJ != "Brak blokady")
					{
						cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_RODZAJ"].Value = rowSesja.BLOKADA_EMAIL_RODZAJ;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_RODZAJ"].Value = System.DBNull.Value;
					}

					if(rowSesja.ID_UMOWY != System.Guid.Empty)
					{
						cmdRozwiazanieBatch.Parameters["@P_ID_UMOWY"].Value = rowSesja.ID_UMOWY;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_ID_UMOWY"].Value = System.DBNull.Value;
					}
					if(rowSesja.DATA_ROZWIAZANIA != System.DateTime.MinValue)
					{
						cmdRozwiazanieBatch.Parameters["@P_DATA_ROZWIAZANIA"].Value = rowSesja.DATA_ROZWIAZANIA;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_DATA_ROZWIAZANIA"].Value = System.DBNull.Value;
					}
					if(rowSesja.BLOKADA_APLIKACJI_DATA != System.DateTime.MinValue)
					{
						cmdRozwiazanieBatch.Parameters["@P_BLOKADA_APLIKACJI_DATA"].Value = rowSesja.BLOKADA_APLIKACJI_DATA;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_BLOKADA_APLIKACJI_DATA"].Value = System.DBNull.Value;
					}
					if(rowSesja.BLOKADA_EMAIL_DATA != System.DateTime.MinValue)
					{
						cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_DATA"].Value = rowSesja.BLOKADA_EMAIL_DATA;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_BLOKADA_EMAIL_DATA"].Value = System.DBNull.Value;
					}
          if (rowSesja.PRZEKIEROWANIE_EMAIL_DATA_DO != System.DateTime.MinValue)
          {
            cmdRozwiazanieBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL_DATA_DO"].Value = rowSesja.PRZEKIEROWANIE_EMAIL_DATA_DO;
          }
          else
          {
            cmdRozwiazanieBatch.Parameters["@P_PRZEKIEROWANIE_EMAIL_DATA_DO"].Value = System.DBNull.Value;
          }
					if(rowSesja.AUTOODPOWIEDZ_DATA != System.DateTime.MinValue)
					{
						cmdRozwiazanieBatch.Parameters["@P_AUTOODPOWIEDZ_DATA"].Value = rowSesja.AUTOODPOWIEDZ_DATA;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_AUTOODPOWIEDZ_DATA"].Value = System.DBNull.Value;
					}
					cmdRozwiazanieBatch.Parameters["@P_AUTOODPOWIEDZ"].Value = rowSesja.AUTOODPOWIEDZ;

					if(rowSesja.DATA_GENEROWANIA_OBIEGOWKI != System.DateTime.MinValue)
					{
						cmdRozwiazanieBatch.Parameters["@P_DATA_GENEROWANIA_OBIEGOWKI"].Value = rowSesja.DATA_GENEROWANIA_OBIEGOWKI;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_DATA_GENEROWANIA_OBIEGOWKI"].Value = System.DBNull.Value;
					}
					if (rowSesja.DATA_ALERTU_O_OBIEGOWCE != System.DateTime.MinValue)
					{
						cmdRozwiazanieBatch.Parameters["@P_DATA_ALERTU_O_OBIEGOWCE"].Value = rowSesja.DATA_ALERTU_O_OBIEGOWCE;
					}
					else
					{
						cmdRozwiazanieBatch.Parameters["@P_DATA_ALERTU_O_OBIEGOWCE"].Value = System.DBNull.Value;
					}

				}
				catch(Exception ex)
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: "+ex.Message);
					return(false);
				}

				string bladOdczytu = "";
				if(!GardaRia.DataMod.Data.WykonajCommand(cmdRozwiazanieBatch,
															ref bladOdczytu))
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(bladOdczytu); 
					return(false);
				}
				else
				{
					return(true);
				}

			}
			else
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak parametru AKCJA "); 
				return(false);
			}

		}

		/// <summary>
		/// Makes the form read-only and hides the save button. UstawPrzyciski calls it first in the
		/// locked states and then shows only the buttons that state needs.
		/// </summary>
		private void UstawDoPrzegladaj()
		{
			btnZapisz.Visible = false;
			ddlBlokadaemail.Enabled = false;
			tbAdresPrzekierowanie.Enabled = false;
			tbDataBlokEMail.Enabled = false;
      tbPrzekierowanieDataDo.Enabled = false;
			tbDataBlokProgram.Enabled = false;
			tbDataRozwiazania.Enabled = false;
			tbPrzyczyna.ReadOnly = true;
			tbAutoodpowiedz.ReadOnly = true;
			tbAutoodpowiedzData.Enabled = false;
			btnAktualizujDate.Enabled = false;
			tbDataAlertuOObiegowce.Enabled = false;
			tbDataGenerowaniaObiegowki.Enabled = false;
		}

		/// <summary>
		/// Starts with every action hidden or disabled, reads the company options, and then checks
		/// the states of the session row in order, stopping at the first match. A date at
		/// DateTime.MinValue means that step has not happened. Editing needs role flag KJ or PAK;
		/// approving the circulation card also accepts ZARZ. Without a row, or when no state
		/// matches, the form stays read-only.
		/// </summary>
		private void UstawPrzyciski()
		{
			btnZapisz.Visible = false;
			btnZapisz.Enabled = false;
			btnDrukujObiegowke.Enabled = false;
			btnDrukujObiegowke.Visible = false;
			btnWydruk.Enabled = false;
			btnWydruk.Visible = false;
			btnPodpisano.Enabled = false;
			btnPodpisano.Visible = false;
			btnAnulowano.Enabled = false;
			btnAnulowano.Visible = false;
			btnZatwierdzonoObiegowke.Visible = false;
			btnZatwierdzonoObiegowke.Enabled = false;
			tbPrzyczyna.ReadOnly = true;
			tbAutoodpowiedz.ReadOnly = true;
			tbAutoodpowiedzData.Enabled = false;
			btnAktualizujDate.Enabled = false;
			// The option-dependent sections start hidden, so a failed option read below returns
			// with them still hidden.
			divObiegowka.Style["display"] = "none";
			divAutoodpowiedz.Style["display"] = "none";
			divBlokadaPrzekierowanie.Style["display"] = "none";
			divBlokadaEmail.Style["display"] = "none";

			if(Session["ROZW_ZL_ROW"] != null)
			{
				// wersja obiegówki
				string WersjaObiegowki = "1";
				string blad1 = "";
				if (!GardaRia.DataMod.Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref blad1, ref WersjaObiegowki))
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + blad1);
					return;
				}
				// An empty option value counts as version 1.
				if (string.IsNullOrEmpty(WersjaObiegowki)) { WersjaObiegowki = "1"; }
				if (WersjaObiegowki == "2")
				{
					divObiegowka.Style["display"] = "block";
				}


				string obslugaLDAP = "N";
				string blad = "";
				if (!GardaRia.DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref blad, ref obslugaLDAP))
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy OBSLUGA_LDAP: " + blad);
					return;
				}

				// With OBSLUGA_LDAP set to "T", the auto-reply and e-mail block sections are
				// shown; otherwise they stay hidden and only the application block label changes.
				if (obslugaLDAP == "T")
				{
					divAutoodpowiedz.Style["display"] = "block";
					divBlokadaPrzekierowanie.Style["display"] = "block";
					divBlokadaEmail.Style["display"] = "block";
				}
				else
				{
					lblDataBlokProgram.Text = "Blokada dostępu do zendeRio(rrrr - mm - dd)";
				}

				RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
		
				// Flags are compared case-insensitively with "T". Calling ToString on a null flag
				// throws, so the row must carry values, as PobierzStanowiskaIJednostkiPracownika
				// sets them for a new record.
				bool kj = (rowSesja.KJ.ToString().ToUpper() == "T");
				bool prw = (rowSesja.PRW.ToString().ToUpper() == "T");
				bool pak = (rowSesja.PAK.ToString().ToUpper() == "T");
				bool zarz = (rowSesja.ZARZ.ToString().ToUpper() == "T");
				bool ak = (rowSesja.AK.ToString().ToUpper() == "T");
				bool opiniaZarzad = (rowSesja.DO_OPINII_ZARZ_PO_KJ.ToString().ToUpper() == "T");

				// Draft state: entered but not printed, signed or cancelled. In version 1, editing
				// also needs the circulation card to be neither printed nor approved; version 2
				// ignores those two dates.
				if( rowSesja.DATA_WPROWADZENIA > System.DateTime.MinValue &&
					rowSesja.DATA_WYDRUKOWANIA <= System.DateTime.MinValue &&
					rowSesja.DATA_PODPISANIA <= System.DateTime.MinValue &&
					rowSesja.DATA_ANULOWANIA <= System.DateTime.MinValue)
				{
                    if( rowSesja.DATA_WYDRUKOWANIA_OBIEGOWKI <= System.DateTime.MinValue ||
                        WersjaObiegowki == "2")
                    {
						if (rowSesja.DATA_ZATWIERDZENIA_OBIEGOWKI <= System.DateTime.MinValue ||
								WersjaObiegowki == "2")
						{
							if (kj | pak)
							{
								btnWydruk.Visible = true;
								btnWydruk.Enabled = true;
								btnZapisz.Visible = true;
								btnZapisz.Enabled = true;
								tbDataRozwiazania.Visible = true;
								tbDataRozwiazania.Enabled = true;
								lblPrzyczyna.Visible = true;
								lblPrzyczyna.Enabled = true;
								tbAutoodpowiedz.Visible = true;
								tbAutoodpowiedz.Enabled = true;
								tbAutoodpowiedz.ReadOnly = false;
								tbAutoodpowiedzData.Visible = true;
								tbAutoodpowiedzData.Enabled = true;
								tbPrzyczyna.Visible = true;
								tbPrzyczyna.Enabled = true;
								tbPrzyczyna.ReadOnly = false;
								tbDataAlertuOObiegowce.Enabled = true;
								tbDataGenerowaniaObiegowki.Enabled = true;
								return;
							}
						}
					}
				}
				// Printed but neither signed nor cancelled: the fields lock, and the user can
				// reprint, mark the record signed or mark it cancelled. The save button stays
				// visible but disabled.
				if(rowSesja.DATA_WYDRUKOWANIA > System.DateTime.MinValue &&
					rowSesja.DATA_PODPISANIA <= System.DateTime.MinValue &&
					rowSesja.DATA_ANULOWANIA <= System.DateTime.MinValue)
				{
					if(kj | pak)
					{
						UstawDoPrzegladaj();
						btnWydruk.Visible = true;
						btnWydruk.Enabled = true;
						btnPodpisano.Visible = true;
						btnPodpisano.Enabled = true;
						btnAnulowano.Visible = true;
						btnAnulowano.Enabled = true;
						btnZapisz.Visible = true;
						btnZapisz.Enabled = false;
						return;
					}
				}
				// Version 1 only: after signing, the next step is printing the circulation card.
				if(rowSesja.DATA_PODPISANIA > System.DateTime.MinValue
					&& rowSesja.DATA_WYDRUKOWANIA_OBIEGOWKI <= System.DateTime.MinValue
					&& (kj | pak)
                    && WersjaObiegowki == "1")
				{
					UstawDoPrzegladaj();
					btnDrukujObiegowke.Visible = true;
					btnDrukujObiegowke.Enabled = true;
					btnZapisz.Visible = true;
					btnZapisz.Enabled = false;
					return;
				}
				// Version 1 only: a printed card waits for approval, which a user with ZARZ may
				// also give.
				if(rowSesja.DATA_WYDRUKOWANIA_OBIEGOWKI > System.DateTime.MinValue
					&& rowSesja.DATA_ZATWIERDZENIA_OBIEGOWKI <= System.DateTime.MinValue
					&& (kj | pak | zarz)
                    && WersjaObiegowki == "1")
                {
					UstawDoPrzegladaj();
					btnZatwierdzonoObiegowke.Visible = true;
					btnZatwierdzonoObiegowke.Enabled = true;
					btnZapisz.Visible = true;
					btnZapisz.Enabled = false;
					return;
				}
				// A new record that is not yet printed, cancelled, rejected or signed is editable
				// even before DATA_WPROWADZENIA is set, which the draft branch above requires.
				if( Session["ROZW_ZL_AKCJA"] != null &&
                    Session["ROZW_ZL_AKCJA"].ToString() == "DODAJ" &&
					rowSesja.DATA_WYDRUKOWANIA <= System.DateTime.MinValue && 
					rowSesja.DATA_ANULOWANIA <= System.DateTime.MinValue &&
					rowSesja.DATA_ODRZUCENIA_ZA <= System.DateTime.MinValue &&
					rowSesja.DATA_PODPISANIA <= System.DateTime.MinValue &&
					(kj | pak))
				{
					btnWydruk.Visible = true;
					btnWydruk.Enabled = true;
					btnZapisz.Visible = true;
					btnZapisz.Enabled = true;
					tbDataRozwiazania.Visible = true;
					tbDataRozwiazania.Enabled = true;
					lblPrzyczyna.Visible = true;
					lblPrzyczyna.Enabled = true;
					tbAutoodpowiedz.Visible = true;
					tbAutoodpowiedz.Enabled = true;
					tbAutoodpowiedz.ReadOnly = false;
					tbAutoodpowiedzData.Visible = true;
					tbAutoodpowiedzData.Enabled = true;
					tbPrzyczyna.Visible = true;
					tbPrzyczyna.Enabled = true;
					tbPrzyczyna.ReadOnly = false;
					tbDataAlertuOObiegowce.Enabled = true;
					tbDataGenerowaniaObiegowki.Enabled = true;
				}
				else
				{
					UstawDoPrzegladaj();
				}

			}
			else
			{
				UstawDoPrzegladaj();
			}
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// Leaves without saving; the session keys stay as they are.
			Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieLista.aspx", true);
		}

		/// <summary>
		/// Validates the form, copies it into the session row and saves it, returning to the list
		/// only on success. After DODAJ or USUN the session keys are cleared; after EDYTUJ they are
		/// kept.
		/// </summary>
		protected void btnZapisz_Click(object sender, System.EventArgs e)
		{
			if(PoprawneDane("WPR"))
			{
				ZapiszDoSesji();
				if(Zapisz())
				{
					if(Session["ROZW_ZL_AKCJA"].ToString() == "DODAJ"
						|| Session["ROZW_ZL_AKCJA"].ToString() == "USUN")
					{
						Session["ROZW_ZL_AKCJA"] = null;
						Session["ROZW_ZL_ROW"] = null;
					}

					Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieLista.aspx", true);
				}
			}
		}

		/// <summary>
		/// Recomputes the termination date in the database and carries it into the block and card
		/// dates.
		/// </summary>
		protected void btnAktualizujDate_Click(object sender, System.EventArgs e)
		{
			AktualizujDateRozwiazania();

		}

		protected void btnPodpisano_Click(object sender, System.EventArgs e)
		{
			// The session keys are cleared only when marking as signed succeeds; on failure the
			// page stays open with the reason in lblError.
			if(Podpisano())
			{
				Session["ROZW_ZL_AKCJA"] = null;
				Session["ROZW_ZL_ROW"] = null;
				Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieLista.aspx", true);
			}
		}

		protected void btnAnulowano_Click(object sender, System.EventArgs e)
		{
			// Same pattern as signing: the session keys are cleared and the list shown only after
			// a successful cancel.
			if(Anulowano())
			{
				Session["ROZW_ZL_AKCJA"] = null;
				Session["ROZW_ZL_ROW"] = null;
				Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieLista.aspx", true);
			}
		}

		/// <summary>
		/// Server-side printing, active only when the URL setting checked in Page_Load exists. It
		/// builds the circulation-card parameters, serialises them to XML, asks the service for the
		/// PDF as Base64 text, and streams the decoded bytes as a download named after the
		/// employee. An empty reply does nothing, and each failing step writes its own message to
		/// lblError.
		/// </summary>
		protected void btnDrukujObiegowke_Click(object sender, System.EventArgs e)
		{
				if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null && this.Session["ROZW_ZL_ROW"] != null)
				{
					RozwiazaniaZleceniaRow rowSesja = new RozwiazaniaZleceniaRow();
                string parametry;
                string adresStr;
					rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
					try
					{
                        brineBex.KartaObiegowaParametry kop = new brineBex.KartaObiegowaParametry();
                        kop.IdUmowy = rowSesja.ID_UMOWY;
                        kop.IdRozwiazania = rowSesja.ID_ROZWIAZANIA;
                        kop.Wspolpracownik = true;
                        // The service is asked to mark the card as printed; this page records no
                        // print date for the card itself.
                        kop.OznaczJakoWydrukowana = true;
                        kop.RodzajUmowy = "ZLECENIE";
                        parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.KartaObiegowaParametry), kop);
					}
					catch(System.Exception ex2)
					{
					 	this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: "+ex2.Message.ToString());
						return;
					}

					try
					{
						adresStr = brineBex.Pobierz.PobierzPdfWs(parametry, "KartaObiegowaPobierzPdf", "www");
					}
					catch(System.Exception ex3)
					{
						this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: "+ex3.Message.ToString());
						return;
					}

					if(adresStr != null && adresStr.Trim() != "")
					{
						try
						{
							byte[] bytes = Convert.FromBase64String(adresStr);
							Response.ClearContent();
							Response.ClearHeaders();
							// Surname and first name go straight from the session row into the
							// file name in the header.
							Response.AppendHeader("Content-Disposition", "attachment;filename=KartaObiegowa_"+ rowSesja.NAZWISKO +"_"+ rowSesja.IMIE +".pdf");
							Response.AppendHeader("Content-Length", bytes.Length.ToString());
							Response.ContentType = "application/pdf";
							Response.BinaryWrite(bytes);
							// Response.End stops the page so that no HTML follows the PDF bytes.
							Response.End();
						}
						catch(System.Exception ex4)
						{
							this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: "+ex4.Message.ToString());
						}
					}
				}
		}

		protected void btnZatwierdzonoObiegowke_Click(object sender, System.EventArgs e)
		{
			// Same pattern as signing, for the circulation-card approval step.
			if(ZatwierdzonoObiegowke())
			{
				Session["ROZW_ZL_AKCJA"] = null;
				Session["ROZW_ZL_ROW"] = null;
				Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieLista.aspx", true);
			}
		}

		/// <summary>
		/// Saves the form like btnZapisz_Click but stays on the page. After a successful save, it
		/// stamps DATA_WYDRUKOWANIA in the session row with the server time, so UstawPrzyciski
		/// switches to the printed state, and it also exposes the row under ROZW_ZL_DRUKUJ_ROW.
		/// </summary>
		protected void btnWydruk_Click(object sender, System.EventArgs e)
		{
			// Clears any earlier message so that only this attempt's errors show.
			this.lblError.Text = "";
			if(PoprawneDane("WPR"))
			{
				ZapiszDoSesji();
				if(Zapisz())
				{
					// zapis udany to ustaw datę wydruku
					((RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"]).DATA_WYDRUKOWANIA = System.DateTime.Now;
					UstawPrzyciski();
					Session["ROZW_ZL_DRUKUJ_ROW"] = Session["ROZW_ZL_ROW"];

					if( Session["ROZW_ZL_AKCJA"]
						!= null &&
						Session["ROZW_ZL_AKCJA"].ToString() == "DODAJ")
					{
						// The record now exists in the database, so a later save must send UPDATE,
						// not a second INSERT.
						Session["ROZW_ZL_AKCJA"] = "EDYTUJ";
					}
				}
			}
		}

		/// <summary>
		/// First copies the form into the session row, then calls
		/// ROZWIAZANIE_UMOWY_DATA_WRECZENIA_OBLICZ for the contract and reads the date from its
		/// output parameter. A database null changes nothing. Otherwise the date becomes the
		/// termination date and, when set, drives the same changes as tbDataRozwiazania_TextChanged
		/// before the card dates are recomputed.
		/// </summary>
		private void AktualizujDateRozwiazania()
		{
			if(Session["ROZW_ZL_ROW"] != null)
			{
				RozwiazaniaZleceniaRow rowSesja = new RozwiazaniaZleceniaRow();
				rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];

				// Copying first keeps the user's unsaved edits, since the steps below write into
				// the same row and reset several boxes.
				this.ZapiszDoSesji();

				// Built on each call over the shared connection, with an output parameter for the
				// computed date.
				System.Data.SqlClient.SqlCommand cmdRozwiazanieWyliczDate = new System.Data.SqlClient.SqlCommand();
				cmdRozwiazanieWyliczDate.Connection = this.conn;
				cmdRozwiazanieWyliczDate.CommandText = "DBO.ROZWIAZANIE_UMOWY_DATA_WRECZENIA_OBLICZ";
				cmdRozwiazanieWyliczDate.CommandType = System.Data.CommandType.StoredProcedure;
				cmdRozwiazanieWyliczDate.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
				cmdRozwiazanieWyliczDate.Parameters.Add(new SqlParameter("@P_DATA_WRECZENIA",
					System.Data.SqlDbType.DateTime, 0,
					System.Data.ParameterDirection.Output, false,
					0, 0, "", System.Data.DataRowVersion.Current, null));
				cmdRozwiazanieWyliczDate.Parameters["@P_ID_UMOWY"].Value = rowSesja.ID_UMOWY;
				cmdRozwiazanieWyliczDate.Parameters["@P_DATA_WRECZENIA"].Value = System.DBNull.Value;

				string bladOdczytu = "";
				if(!GardaRia.DataMod.Data.WykonajCommand(cmdRozwiazanieWyliczDate,
														ref bladOdczytu))
				{
					lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(bladOdczytu); 
					return;
				}
				else
				{
					if(cmdRozwiazanieWyliczDate.Parameters["@P_DATA_WRECZENIA"] != null)
					{
						if(cmdRozwiazanieWyliczDate.Parameters["@P_DATA_WRECZENIA"].Value != System.DBNull.Value)
						{
							// The value is turned into text and parsed back with
							// Convert.ToDateTime, so it passes through the server's current
							// culture.
							this.tbDataRozwiazania.Text = 
								Convert.ToDateTime(
								cmdRozwiazanieWyliczDate.Parameters["@P_DATA_WRECZENIA"].Value.ToString()
								).ToString("yyyy-MM-dd");
							rowSesja.DATA_ROZWIAZANIA = 
								Convert.ToDateTime(
								cmdRozwiazanieWyliczDate.Parameters["@P_DATA_WRECZENIA"].Value.ToString()
								);
							if (rowSesja.DATA_ROZWIAZANIA > System.DateTime.MinValue)
							{
								// Example: a computed date D sets both the application block and
								// the e-mail block to D+1 and selects BLOKADA, which the one-day
								// rule in PoprawneDane accepts.
								rowSesja.BLOKADA_APLIKACJI_DATA = rowSesja.DATA_ROZWIAZANIA.AddDays(1);
								this.tbDataBlokProgram.Text = rowSesja.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
								this.ddlBlokadaemail.SelectedValue = "BLOKADA";
								rowSesja.BLOKADA_EMAIL_DATA = rowSesja.DATA_ROZWIAZANIA.AddDays(1);
								this.tbDataBlokEMail.Text = rowSesja.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
                // Refreshes the e-mail controls for BLOKADA. That handler copies tbDataBlokProgram
                // into tbDataBlokEMail, which already holds the same D+1 here.
                ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, EventArgs.Empty);
							}

              AktualizujDatyObiegowki(rowSesja.DATA_ROZWIAZANIA);
						}
					}

				}

			}
		}

		/// <summary>
		/// Marks the record signed. When an application block date is set, it first reads the
		/// employee's application rights and unit rights from the external service by ID_KTH_ALT,
		/// caps each open-ended or later end date at the block date, and writes both lists back.
		/// Any failure there returns false before the database call. It then runs the batch
		/// procedure with PODPISANA.
		/// </summary>
		private bool Podpisano()
		{
			string bladOdczytu = "";
			if(Session["ROZW_ZL_ROW"] == null)
			{
				this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak ROZW_ZL_ROW podczas oznaczania jako podpisany.");
				return(false);
			}
			RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
			if(rowSesja.BLOKADA_APLIKACJI_DATA > System.DateTime.MinValue)
			{
				ListaPrawDoAplikacji listaAplikacji = new ListaPrawDoAplikacji();
				ListaPrawMpz listaMpz = new ListaPrawMpz();
				try
				{
					if(!GardaRia.KOLKaP.Class.SYNORIXMetody.AplikacjaPracownikPobierz(ref listaAplikacji, rowSesja.ID_KTH_ALT.ToString(), ref bladOdczytu))
					{
						this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + bladOdczytu);
						return(false);
					}
					if(!GardaRia.KOLKaP.Class.SYNORIXMetody.MpzPrawaPobierz(ref listaMpz, rowSesja.ID_KTH_ALT.ToString(), ref bladOdczytu))
					{
						this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + bladOdczytu);
						return(false);
					}

					for (int i=0; i<listaAplikacji.Count; i++)
					{
						// A blank DataDo means no end and is capped. A DataDo that does not parse
						// becomes MinValue in StringToDateTime and is kept. Example: with block
						// date D, an entry ending after D is changed to D, and one ending before D
						// stays.
						if(listaAplikacji[i].DataDo.Trim() == "" 
								|| StringToDateTime(listaAplikacji[i].DataDo) > rowSesja.BLOKADA_APLIKACJI_DATA)
						{
							// Written in the same yyyy-MM-dd HH:mm:ss form that StringToDateTime
							// reads.
							listaAplikacji[i].DataDo = rowSesja.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd HH:mm:ss");
						}
					}

					for (int i=0; i<listaMpz.Count; i++)
					{
						if(listaMpz[i].DataDo.Trim() == "" 
								|| StringToDateTime(listaMpz[i].DataDo) > rowSesja.BLOKADA_APLIKACJI_DATA)
						{
							listaMpz[i].DataDo = rowSesja.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd HH:mm:ss");
						}
					}

					// Both lists are written back whole, including entries that were not changed.
					if(!GardaRia.KOLKaP.Class.SYNORIXMetody.AplikacjaPracownikDodaj(listaAplikacji, rowSesja.ID_KTH_ALT.ToString(), ref bladOdczytu))
					{
						this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + bladOdczytu);
						return(false);
					}
					if(!GardaRia.KOLKaP.Class.SYNORIXMetody.MpzPrawaDodaj(listaMpz, rowSesja.ID_KTH_ALT.ToString(), ref bladOdczytu))
					{
						this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + bladOdczytu);
						return(false);
					}

				}
				catch(Exception ex)
				{
					this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu/zapisu praw z SYNORIX: " + ex.ToString());
					return(false);
				}
			}

			try
			{
				// Only the company, operation and record id are set. The other parameters keep the
				// empty state InitializeComponent gives them on each request.
				cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "PODPISANA";
				cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = rowSesja.ID_ROZWIAZANIA;
			}
			catch(Exception ex)
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Podpisano()): "+ex.Message);
				return(false);
			}

			if(!GardaRia.DataMod.Data.WykonajCommand(cmdRozwiazanieBatch,
													ref bladOdczytu))
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(bladOdczytu); 
				return(false);
			}
			else
			{
				return(true);
			}
		}

		/// <summary>
		/// Parses the "yyyy-MM-dd HH:mm:ss" date strings used by the access system lists with the
		/// invariant culture; any text that does not match exactly, including an empty string,
		/// yields DateTime.MinValue instead of throwing.
		/// </summary>
		private System.DateTime StringToDateTime(string tekst)
		{
			System.Globalization.CultureInfo provider = CultureInfo.InvariantCulture;
			System.DateTime result = System.DateTime.MinValue;
	
			try
			{
				result = System.DateTime.ParseExact(tekst, "yyyy-MM-dd HH:mm:ss", provider);
			}
			catch
			{
			}

			return(result);
		}

		/// <summary>
		/// Runs the batch procedure with ANULOWANA for the session row. A missing session row or
		/// ID_FIRMY throws inside the try and is reported as a parameter error.
		/// </summary>
		private bool Anulowano()
		{
			string bladOdczytu;
			try
			{
				cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
				cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
				cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = rowSesja.ID_ROZWIAZANIA;
			}
			catch(Exception ex)
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowano()): "+ex.Message);
				return(false);
			}

			bladOdczytu = "";
			if(!GardaRia.DataMod.Data.WykonajCommand(cmdRozwiazanieBatch,
													ref bladOdczytu))
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(bladOdczytu); 
				return(false);
			}
			else
			{
				return(true);
			}
		}

		/// <summary>
		/// Works like Anulowano but sends the ZATWIERDZ operation, used for the circulation-card
		/// approval step.
		/// </summary>
		private bool ZatwierdzonoObiegowke()
		{
			string bladOdczytu;
			try
			{
				cmdRozwiazanieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
				cmdRozwiazanieBatch.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
				cmdRozwiazanieBatch.Parameters["@P_ID_ROZWIAZANIA"].Value = rowSesja.ID_ROZWIAZANIA;
			}
			catch(Exception ex)
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowano()): "+ex.Message);
				return(false);
			}

			bladOdczytu = "";
			if(!GardaRia.DataMod.Data.WykonajCommand(cmdRozwiazanieBatch,
													ref bladOdczytu))
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(bladOdczytu); 
				return(false);
			}
			else
			{
				return(true);
			}
		}

		/// <summary>
		/// Shows, hides and fills the e-mail block controls for the kind selected in sender. Every
		/// call in this page passes ddlBlokadaemail, either as the control event or directly after
		/// the value is set in code. OBSLUGA_LDAP is read on each call, and a failed read returns
		/// early with nothing changed.
		/// </summary>
		protected void ddlBlokadaemail_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string obslugaLDAP = "N";
			string blad = "";
			if (!GardaRia.DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref blad, ref obslugaLDAP))
			{
				lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy OBSLUGA_LDAP: " + blad);
				return;
			}

			if (obslugaLDAP == "T")
			{
				divAutoodpowiedz.Style["display"] = "block";
				divBlokadaPrzekierowanie.Style["display"] = "block";
			}

			switch (((DropDownList)sender).SelectedValue)
			{
				// No block clears the address and both dates, so ZapiszDoSesji stores them as
				// empty.
				case "Brak blokady":
					// brak blokady ukryć i wyczyścić
					this.lblAdres.Visible = false;
					this.tbAdresPrzekierowanie.Visible = false;
					this.lblFormat.Visible = false;
					this.tbDataBlokEMail.Visible = false;
					this.divBlokadaPrzekierowanie.Style["display"] = "none";
					this.tbAdresPrzekierowanie.Text = "";
					this.tbPrzekierowanieDataDo.Text = "";
					this.tbDataBlokEMail.Text = "";
          this.tbPrzekierowanieDataDo.Visible = false;
          this.lblPrzekierowanieDataDo.Visible = false;
					break;
				// Blocking clears the redirect fields and copies the application block date into
				// the e-mail block date.
				case "BLOKADA" :
					// zaznaczono blokadę emaila
					this.lblAdres.Visible = false;
						this.tbAdresPrzekierowanie.Visible = false;
						this.lblFormat.Visible = true;
						this.lblFormat.Text = "Data blokady e-mail(rrrr-mm-dd)";
						this.tbDataBlokEMail.Visible = true;

					if (obslugaLDAP == "T")
					{
						this.divBlokadaPrzekierowanie.Style["display"] = "block";
					}
					else
					{
						this.divBlokadaPrzekierowanie.Style["display"] = "none";
					}
					this.tbAdresPrzekierowanie.Text = "";
					this.tbPrzekierowanieDataDo.Text = "";
          this.tbPrzekierowanieDataDo.Visible = false;
          this.lblPrzekierowanieDataDo.Visible = false;
					// przypisanie daty odebrania praw
					tbDataBlokEMail.Text = this.tbDataBlokProgram.Text;
					break;
        // A redirect starts on the application block date. When that date parses as yyyy-MM-dd,
        // the end defaults to one month later, for example start S gives end S plus one month,
        // inside the three-month limit that PoprawneDane enforces. An unparsable start sets an
        // unformatted message in lblError.
        case "PRZEKIEROWANIE":
          this.lblAdres.Visible = true;
          this.tbAdresPrzekierowanie.Visible = true;
          this.lblFormat.Visible = true;
          this.lblFormat.Text = "Przekierowanie od (rrrr-mm-dd)";
          this.tbDataBlokEMail.Visible = true;

					if (obslugaLDAP == "T")
					{
						this.divBlokadaPrzekierowanie.Style["display"] = "block";
					}
					else
					{
						this.divBlokadaPrzekierowanie.Style["display"] = "none";
					}

					this.tbPrzekierowanieDataDo.Visible = true;
          this.lblPrzekierowanieDataDo.Visible = true;
					tbDataBlokEMail.Text = this.tbDataBlokProgram.Text;
					if (!string.IsNullOrWhiteSpace(this.tbDataBlokEMail.Text))
					{
						System.Globalization.CultureInfo provider = CultureInfo.InvariantCulture;
						System.DateTime dataBlokadyMailOD = System.DateTime.MinValue;

						try
						{
							dataBlokadyMailOD = System.DateTime.ParseExact(this.tbDataBlokEMail.Text, "yyyy-MM-dd", provider);
						}
						catch
						{
							lblError.Text = "Błędny format daty przekierowania od";
						}
						if (dataBlokadyMailOD > System.DateTime.MinValue)
						{
							// przekierowanie na miesiąc do przodu od daty początku przekierowania
							this.tbPrzekierowanieDataDo.Text = dataBlokadyMailOD.AddMonths(1).ToString("yyyy-MM-dd");
						}
					}
          break;
        default:
				  break;
			}
		}

		/// <summary>
		/// Acts only for circulation-card version 2 and only for a set date. It places generation
		/// one week before the termination date D but never before today: with D ten days ahead it
		/// gives D-7, with D three days ahead it gives today, and with D already past it gives D.
		/// The alert date is set equal to the generation date in both the row and the boxes.
		/// </summary>
		private void AktualizujDatyObiegowki(System.DateTime data)
		{
			if(Session["ROZW_ZL_ROW"] != null)
			{
				RozwiazaniaZleceniaRow rowSesja = new RozwiazaniaZleceniaRow();
				rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];

				if (data > System.DateTime.MinValue)
				{
					// wersja obiegówki
					string WersjaObiegowki = "1";
					string blad = "";
					if (!GardaRia.DataMod.Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref blad, ref WersjaObiegowki))
					{
						lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + blad);
						return;
					}

					if (WersjaObiegowki == "2")
					{
						// data generowania obiegówki w nowej wersji to tydzień przed rozwiązaniem umowy
						if (data.AddDays(-7) >= System.DateTime.Now.Date)
						{
							rowSesja.DATA_GENEROWANIA_OBIEGOWKI = data.AddDays(-7);
						}
						else if (System.DateTime.Now.Date > data)
						{
							rowSesja.DATA_GENEROWANIA_OBIEGOWKI = data;
						}
						else
						{
							rowSesja.DATA_GENEROWANIA_OBIEGOWKI = System.DateTime.Now.Date;
						}
						this.tbDataGenerowaniaObiegowki.Text = rowSesja.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
						rowSesja.DATA_ALERTU_O_OBIEGOWCE = rowSesja.DATA_GENEROWANIA_OBIEGOWKI;
						this.tbDataAlertuOObiegowce.Text = rowSesja.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
					}
				}
			}
		}

    /// <summary>
    /// Copies a typed generation date into the session row and mirrors it as the alert date. Blank
    /// text clears only the alert box and leaves the row as it is. Unreadable text reports an error
    /// and changes nothing.
    /// </summary>
    protected void tbDataGenerowaniaObiegowki_TextChanged(object sender, EventArgs e)
    {
      if (this.Session["ROZW_ZL_ROW"] != null)
      {
        System.DateTime dataGenerowania = System.DateTime.MinValue;

        if (!string.IsNullOrWhiteSpace(this.tbDataGenerowaniaObiegowki.Text))
        {

          try
          {
            dataGenerowania = Convert.ToDateTime(this.tbDataGenerowaniaObiegowki.Text);
          }
          catch (Exception)
          {
            this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błędna data generowania obiegówki.");

            return;
          }

          RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
					rowSesja.DATA_GENEROWANIA_OBIEGOWKI = dataGenerowania;
          rowSesja.DATA_ALERTU_O_OBIEGOWCE = rowSesja.DATA_GENEROWANIA_OBIEGOWKI;
					if (rowSesja.DATA_GENEROWANIA_OBIEGOWKI > System.DateTime.MinValue)
					{
						this.tbDataAlertuOObiegowce.Text = rowSesja.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
					}
					else
					{
						this.tbDataAlertuOObiegowce.Text = "";
					}
        }
        else
        {
					this.tbDataAlertuOObiegowce.Text = "";
        }

      }


    }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs here, before Page_Load, because it creates conn and the
		/// commands that Page_Load and every handler use.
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
			this.dsWspolpracaZlecenie = new GardaRia.KOLKaP.DsWspolpracaZlecenie();
			this.cmdWarunkiUmowy = new System.Data.SqlClient.SqlCommand();
			this.cmdRozwiazanieBatch = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaZlecenie)).BeginInit();
			// 
			// dsWspolpracaZlecenie
			// 
			this.dsWspolpracaZlecenie.DataSetName = "DsWspolpracaZlecenie";
			this.dsWspolpracaZlecenie.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// cmdWarunkiUmowy
			// 
			this.cmdWarunkiUmowy.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
			this.cmdWarunkiUmowy.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdWarunkiUmowy.Connection = this.conn;
			this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdRozwiazanieBatch
			// 
			this.cmdRozwiazanieBatch.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_ZLECENIE_BATCH]";
			this.cmdRozwiazanieBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdRozwiazanieBatch.Connection = this.conn;
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ROZWIAZANIA", System.Data.SqlDbType.DateTime, 8));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRZYCZYNA", System.Data.SqlDbType.NText));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.NText));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_RODZAJ", System.Data.SqlDbType.VarChar, 30));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_DATA", System.Data.SqlDbType.DateTime, 8));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_EMAIL_ADRES", System.Data.SqlDbType.VarChar, 256));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BLOKADA_APLIKACJI_DATA", System.Data.SqlDbType.DateTime, 8));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRZEKIEROWANIE_EMAIL_DATA_DO", System.Data.SqlDbType.DateTime, 8));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AUTOODPOWIEDZ_DATA", System.Data.SqlDbType.DateTime, 8));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AUTOODPOWIEDZ", System.Data.SqlDbType.NText));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 20));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Text));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_GENEROWANIA_OBIEGOWKI", System.Data.SqlDbType.DateTime, 8));
			this.cmdRozwiazanieBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ALERTU_O_OBIEGOWCE", System.Data.SqlDbType.DateTime, 8));
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaZlecenie)).EndInit();

		}
		#endregion

    /// <summary>
    /// When a termination date D is typed, this sets the application block and e-mail block to D+1,
    /// selects BLOKADA, refreshes the e-mail controls, and recomputes the card dates from D.
    /// dataGenerowania holds the termination date here. Unparsable text returns with nothing
    /// changed and no message. Blank text passes MinValue to AktualizujDatyObiegowki, which then
    /// does nothing.
    /// </summary>
    protected void tbDataRozwiazania_TextChanged(object sender, EventArgs e)
    {
      System.DateTime dataGenerowania = System.DateTime.MinValue;

      if (this.Session["ROZW_ZL_ROW"] != null)
      {
        RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)this.Session["ROZW_ZL_ROW"];
        if (this.tbDataRozwiazania.Text != "")
        {
          try
          {
            dataGenerowania = Convert.ToDateTime(this.tbDataRozwiazania.Text);
            rowSesja.BLOKADA_APLIKACJI_DATA = dataGenerowania.AddDays(1);
            this.tbDataBlokProgram.Text = rowSesja.BLOKADA_APLIKACJI_DATA.ToString("yyyy-MM-dd");
            this.ddlBlokadaemail.SelectedValue = "BLOKADA";
            rowSesja.BLOKADA_EMAIL_DATA = dataGenerowania.AddDays(1);
            this.tbDataBlokEMail.Text = rowSesja.BLOKADA_EMAIL_DATA.ToString("yyyy-MM-dd");
            ddlBlokadaemail_SelectedIndexChanged(ddlBlokadaemail, EventArgs.Empty);
            
          }
          catch (Exception)
          {
            return;
          }
        }

        AktualizujDatyObiegowki(dataGenerowania);

      }
    }

    /// <summary>
    /// Works like tbDataGenerowaniaObiegowki_TextChanged, but it also checks the date against today
    /// and the termination date. A termination date that does not parse rejects the change with its
    /// own message.
    /// </summary>
    protected void tbDataGenerowaniaObiegowki_TextChanged1(object sender, EventArgs e)
    {
      if (Session["ROZW_ZL_ROW"] != null)
      {
        System.DateTime dataGenerowania = System.DateTime.MinValue;
        System.DateTime dataRozwiazania = System.DateTime.MinValue;

        if (!string.IsNullOrWhiteSpace(this.tbDataGenerowaniaObiegowki.Text))
        {

          try
          {
            dataGenerowania = Convert.ToDateTime(this.tbDataGenerowaniaObiegowki.Text);
          }
          catch (Exception)
          {
            this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błędna data generowania obiegówki.");

            return;
          }

          try
          {
            dataRozwiazania = Convert.ToDateTime(this.tbDataRozwiazania.Text);
          }
          catch (Exception)
          {
            this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błędna data rozwiązania umowy.");

            return;
          }

          // A date before today is rejected only if it is also on or before termination. Example:
          // with termination D already past, a generation date after D but before today is
          // accepted; a date on D is rejected.
          if ((dataGenerowania < System.DateTime.Now.Date) && (dataGenerowania <= dataRozwiazania))
          {
            this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Data generowania obiegówki nie może być mniejsza od daty dzisiejszej.");

            return;
          }

          RozwiazaniaZleceniaRow rowSesja = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
          rowSesja.DATA_GENEROWANIA_OBIEGOWKI = dataGenerowania;
          rowSesja.DATA_ALERTU_O_OBIEGOWCE = rowSesja.DATA_GENEROWANIA_OBIEGOWKI;
          if (rowSesja.DATA_GENEROWANIA_OBIEGOWKI > System.DateTime.MinValue)
          {
            this.tbDataAlertuOObiegowce.Text = rowSesja.DATA_GENEROWANIA_OBIEGOWKI.ToString("yyyy-MM-dd");
          }
          else
          {
            this.tbDataAlertuOObiegowce.Text = "";
          }
        }
        else
        {
          this.tbDataAlertuOObiegowce.Text = "";
        }
      }


    }
  }
}
