/*
 * Drives one specification record through an ASP.NET Web Forms page whose mode comes from the
 * AKCJA query value: DODAJ, KOREKTA, EDYTUJ, USUN or PRZEGLADAJ. Page_Load reads the record
 * parameters kept in Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"], loads the row through Odswiez,
 * fills the drop-down lists with the shared adapter and sets which buttons show. Each workflow
 * handler first saves the header with Zapisz, then reruns the same cmdSpecyfikacjeBatch with
 * another @P_OPERACJA, sets Session["ODSWIEZ"] and redirects, so the next load rereads the row
 * from the database. Line items and attachments use their own grids, stored procedures and session
 * entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Specyfikacje;
using System.Linq;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for SpecyfikacjeSzczegoly.
	/// </summary>
	public class SpecyfikacjeSzczegoly : System.Web.UI.Page
	{
		protected System.Data.SqlClient.SqlCommand cmdOkresyPlacowe;
		protected System.Data.SqlClient.SqlCommand cmdPracownicy;
		/// <summary>
		/// Created with a design-time connection string in InitializeComponent; Page_Load replaces
		/// it with Session["CONNECTION_STRING"] before any command built on it runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdUmowy;
		protected System.Data.SqlClient.SqlCommand cmdSpecyfikacje;
		/// <summary>
		/// One command shared by every header write. Zapisz fills its parameters; the workflow
		/// methods then overwrite only a few of them and execute it again in the same request, so
		/// the values Zapisz set are sent a second time.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdSpecyfikacjeBatch;
		/// <summary>
		/// Single adapter for all list loads. Each caller assigns SelectCommand before Fill; a Fill
		/// without that step would rerun whichever command was assigned last.
		/// </summary>
		protected System.Data.SqlClient.SqlDataAdapter daSpecyfikacje;
		protected System.Data.SqlClient.SqlCommand cmdStawkiVat;
		protected System.Data.DataView dvSpecyfikacje;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Panel;
		protected System.Web.UI.WebControls.HyperLink hlPowrot;
		/// <summary>
		/// Typed dataset created fresh in InitializeComponent on every request. The tables it holds
		/// between requests live only in session entries such as SPECYFIKACJE_LIST, UMOWY_LIST and
		/// OKRESY_PLACOWE_MIESIACE_LIST.
		/// </summary>
		protected DsSpecyfikacje dsSpecyfikacje;
		protected System.Web.UI.WebControls.Button btnTest;
	    protected SqlCommand cmdUmowyFaktury;
	    /// <summary>
	    /// Set from the ZLECENIA_LICZBA_GODZIN option only on the first load and again inside
	    /// Zamknij. On other postbacks it keeps its false default, because it is a plain field and
	    /// not view state.
	    /// </summary>
	    private bool showLiczbaGodzin;
		protected System.Web.UI.HtmlControls.HtmlForm frmLanriZoSpecyfikacjeSzczegoly;
		/// <summary>
		/// Holds the record id bound in Odswiez. Handlers compare its posted text with the id in
		/// session and refuse to write when the two differ, so a save cannot land on a record other
		/// than the one the form shows.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbIdSpecyfikacji;
		/// <summary>
		/// Posted with the form as T or N, mirroring showLiczbaGodzin.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbShowLiczbaGodzin;
		/// <summary>
		/// Upper bound for the hours box, filled in Odswiez and in the Page_Load postback branch;
		/// Zamknij refuses an hours value above it.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbLiczbaGodzinMax;
		/// <summary>
		/// Shows MIN_GODZ with two decimals. The hours cap is derived by dividing the gross amount
		/// by this value.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbMinGodz;
		/// <summary>
		/// Gross amount text, filled from KWOTA_BRUTTO in Odswiez and from the grid's
		/// SUMA_SKLADNIKOW_BRUTTO key in gvSkladnikiSpecyfikacji_DataBound; Page_Load parses it on
		/// postback to derive hours.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbKwotaBrutto;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblKomunikat;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblEtapTytul;
		protected System.Web.UI.WebControls.Label lblEtap;
		protected System.Web.UI.WebControls.Label lblNazwisko;
		protected System.Web.UI.WebControls.Button btnPoprzedni;
		protected System.Web.UI.WebControls.Button btnNastepny;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divPrzyciskiZamknijAkceptuj;
		/// <summary>
		/// Send button used when the hours option is off; btnZamknij below is the variant shown
		/// when the option is on.
		/// </summary>
		protected System.Web.UI.WebControls.LinkButton btnZamknijAsp;
		/// <summary>
		/// HtmlButton shown instead of btnZamknijAsp when showLiczbaGodzin is true.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlButton btnZamknij;
		protected System.Web.UI.WebControls.LinkButton btnDoSprawdzenia;
		/// <summary>
		/// Counterpart of btnDoSprawdzenia, shown instead of it when the hours option is on.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlButton btnDoSpr;
		protected System.Web.UI.WebControls.LinkButton btnSprawdzone;
		/// <summary>
		/// Shown together with btnSprawdzone. The rejection flow ends in
		/// btnOpiniaOdrzucZapisz_Click, which picks ODR_SPR or POPRAW.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlButton btnDoPoprawySpr;
		protected System.Web.UI.WebControls.LinkButton btnAkceptuj;
		/// <summary>
		/// Shown together with btnAkceptuj when acceptance is possible.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlButton btnDoPoprawy;
		protected System.Web.UI.WebControls.LinkButton btnZatwierdz;
		protected System.Web.UI.WebControls.LinkButton btnZapisz;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.DropDownList ddlPracownik;
		protected System.Web.UI.WebControls.DropDownList ddlOkresPlacowy;
		protected System.Web.UI.WebControls.DropDownList ddlUmowa;
		protected System.Web.UI.WebControls.TextBox tbMPZ;
		protected System.Web.UI.WebControls.Label lblNumer;
		protected System.Web.UI.WebControls.TextBox tbNumer;
		protected System.Web.UI.WebControls.DropDownList ddlStavkaVAT;
		protected System.Web.UI.WebControls.Label lblNazwaPozycji;
		protected System.Web.UI.WebControls.TextBox tbNazwaPozycji;
		protected System.Web.UI.WebControls.TextBox tbDataWystawienia;
		protected System.Web.UI.WebControls.TextBox tbDataSprzedazy;
		protected System.Web.UI.WebControls.TextBox tbDataPlatnosci;
		protected System.Web.UI.WebControls.Label lblDataWplywu;
		protected System.Web.UI.WebControls.TextBox tbDataWplyniecia;
		protected System.Web.UI.WebControls.CheckBox cbSplitPayment;
		protected System.Web.UI.WebControls.CheckBox cbKsef;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divSkladniki;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.LinkButton btnDodaj;
		protected System.Web.UI.WebControls.LinkButton btnPopraw;
		protected System.Web.UI.WebControls.LinkButton btnUsun;
		protected System.Web.UI.WebControls.LinkButton btnOdswiezSkladniki;
		protected System.Web.UI.WebControls.Label lblKwotaNettoNazwa;
		protected System.Web.UI.WebControls.Label lblKwota;
		protected System.Web.UI.WebControls.Label lblNrRachunkuLabel;
		protected System.Web.UI.WebControls.Label lblRachunek;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divKomunikatSkladniki;
		protected System.Web.UI.WebControls.Label lblKomunikatSkladniki;
		protected System.Web.UI.WebControls.GridView gvSkladnikiSpecyfikacji;
		protected System.Web.UI.WebControls.SqlDataSource sdsSpecyfikacjeSkladniki;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divSkladnikiSzczegly;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divSkladnikiSzczeglyRodzajSkladnika;
		protected System.Web.UI.WebControls.DropDownList ddlSkladnik;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divSkladnikiSzczeglyRodzajSkladnikaDod;
		protected System.Web.UI.WebControls.DropDownList ddlSkladnikiDod;
		protected System.Web.UI.WebControls.TextBox tbKwota;
		protected System.Web.UI.WebControls.TextBox tbOpis;
		protected System.Web.UI.WebControls.CheckBox cbKosztyDodatkowe;
		protected System.Web.UI.WebControls.LinkButton btnZapiszSkladnikiSzczegoly;
		protected System.Web.UI.WebControls.LinkButton btnUsunSkladnikiSzczegoly;
		protected System.Web.UI.WebControls.LinkButton btnDodajSkladnikiSzczegoly;
		protected System.Web.UI.WebControls.LinkButton btnAnulujSkladnikiSzczegoly;
		protected System.Web.UI.WebControls.Label lblUwagi;
		protected System.Web.UI.WebControls.TextBox tbUwagi;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divZalaczniki;
		protected System.Web.UI.WebControls.Label lblZalaczniki;
		protected System.Web.UI.WebControls.LinkButton btnDodajZalacznik;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divDodajZalacznik;
		/// <summary>
		/// File picker read by DodajZalacznik; its size limit comes from the OGR_ZALACZNIK app
		/// setting.
		/// </summary>
		protected System.Web.UI.WebControls.FileUpload fuKlucz;
		protected System.Web.UI.WebControls.LinkButton btnDodajZalacznikOk;
		protected System.Web.UI.WebControls.LinkButton btnDodajZalacznikAnuluj;
		protected System.Web.UI.WebControls.GridView gvSpecyfikacjeZalaczniki;
		protected System.Web.UI.WebControls.SqlDataSource sdsSpecyfikacjeZalaczniki;
		protected System.Web.UI.WebControls.LinkButton lbPowrot;
		/// <summary>
		/// Rejection reason; btnOpiniaOdrzucZapisz_Click copies it into tbUwagi so that Zapisz
		/// stores it as UWAGI.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbOpiniaOdrzuc;
		protected System.Web.UI.WebControls.Button btnOpiniaOdrzucZapisz;
		protected System.Web.UI.WebControls.Button btnOpiniaOdrzucAnuluj;
		/// <summary>
		/// Hidden for records whose MENADZERSKA is T. When it is checked, Zamknij skips the hours
		/// checks and sends ZATRUDNIA_PRACOWNIKOW as T.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox ceZatrudniaPracownikow;
		/// <summary>
		/// Hours entered before sending. When the hours option is on and ceZatrudniaPracownikow is
		/// unchecked, Zamknij requires a whole number from zero up to tbLiczbaGodzinMax.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox tbLiczbaGodzin;
		protected System.Web.UI.WebControls.Button btnLiczbaGodzinZapisz;
		protected System.Web.UI.WebControls.Button btnLiczbaGodzinAnuluj;

		/// <summary>
		/// Runs on every request. The first load sets up the page for the requested AKCJA, loads
		/// the data and reads the options. A postback only recalculates the hours defaults when an
		/// open record is being edited. UstawKsef runs at the end in both cases.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Sprawdzenie sesji
			if (Wspolne.SprawdzSesje(this, this.ViewState))
			{
				// Every command and both SqlDataSource controls take the connection string from
				// session before anything below queries the database.
				this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
				this.sdsSpecyfikacjeZalaczniki.ConnectionString = Session["CONNECTION_STRING"].ToString();
				this.sdsSpecyfikacjeSkladniki.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				// When the session check fails the handlers are detached and the method returns,
				// so no click or selection event of this request runs against missing session
				// data.
				this.btnZamknijAsp.Click -= new System.EventHandler(this.btnZamknij_Click);
				this.btnAkceptuj.Click -= new System.EventHandler(this.btnAkceptuj_Click);
				this.btnZatwierdz.Click -= new System.EventHandler(this.btnZatwierdz_Click);
				this.btnZapisz.Click -= new System.EventHandler(this.btnZapisz_Click);
				this.LinkButton1.Click -= new System.EventHandler(this.LinkButton1_Click);
				this.ddlPracownik.SelectedIndexChanged -= new System.EventHandler(this.ddlPracownik_SelectedIndexChanged);
				this.ddlOkresPlacowy.SelectedIndexChanged -= new System.EventHandler(this.ddlOkresPlacowy_SelectedIndexChanged);
				this.ddlUmowa.SelectedIndexChanged -= new System.EventHandler(this.ddlUmowa_SelectedIndexChanged);
				this.lbPowrot.Click -= new System.EventHandler(this.LinkButton1_Click);

				return;
			}
			
			// Request["AKCJA"] searches the query string, form, cookies and server variables. A
			// missing value gives null, which matches no case of the switch below.
			string Akcja=Request["AKCJA"];
			
			if (!IsPostBack)
			{
				// Clearing the selected line item lets gvSkladnikiSpecyfikacji_DataBound select
				// the first row when the grid binds.
				Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;

				if (Akcja!="")
				{
					switch (Akcja)
					{
						// A new record has no row to load, so Odswiez is skipped. The contract
						// list stays disabled until an employee is chosen, and the line items and
						// workflow buttons stay hidden.
						case "DODAJ":
							btnZapisz.Text="Zapisz";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
							ddlUmowa.Enabled=false;
							divPrzyciskiZamknijAkceptuj.Style["display"]="none";
							btnPoprzedni.Enabled=false;
							btnNastepny.Enabled=false;
							UstawKontrolkiDoEnableZapisz();
							lblNrRachunkuLabel.Visible=false;
							divSkladniki.Style["display"]="none";
							break;
						// Loads the record being corrected and locks every header field with
						// UstawDoPrzegladaj, then reopens only the period, remarks, dates and
						// number. The sale date, VAT rate, item name and flags stay as they are on
						// the original.
						case "KOREKTA":
							Odswiez();
							btnZapisz.Text="Zapisz";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
							btnZapisz.Style["display"]="block";
							divPrzyciskiZamknijAkceptuj.Style["display"]="none";
							btnPoprzedni.Enabled=false;
							btnNastepny.Enabled=false;
							lblNrRachunkuLabel.Visible=false;
							divSkladniki.Style["display"]="none";
							UstawDoPrzegladaj();
							ddlOkresPlacowy.Enabled=true;
							tbUwagi.Enabled=true;
							tbDataPlatnosci.Enabled=true;
							tbDataWplyniecia.Enabled=true;
							tbDataWystawienia.Enabled=true;
							tbNumer.Enabled=true;
							break;
						// Normal editing: loads the row and shows the workflow buttons and line
						// items. UstawKontrolki may later lock the header again, depending on the
						// stage and the user's rights.
						case "EDYTUJ":
							Odswiez();
							btnZapisz.Text="Zapisz";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
							divPrzyciskiZamknijAkceptuj.Style["display"]="block";
							UstawKontrolkiDoEnableZapisz();
							divSkladniki.Style["display"]="block";
							break;
						// The save button becomes the delete button, and Zapisz sends DELETE for
						// this mode. Odswiez has already locked the fields through
						// UstawDoPrzegladaj.
						case "USUN":
							Odswiez();
							divPrzyciskiZamknijAkceptuj.Style["display"]="none";
							btnZapisz.Text="Usuń";
							btnZapisz.Style["display"]="block";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć specyfikację?');");
							btnPoprzedni.Enabled=false;
							btnNastepny.Enabled=false;
							divSkladniki.Style["display"]="block";
							break;
						// Read-only view without a save button. Odswiez locks the fields only when
						// DATA_ZATWIERDZENIA is set.
						case "PRZEGLADAJ":
							Odswiez();
							divPrzyciskiZamknijAkceptuj.Style["display"]="none";
							btnZapisz.Visible=false;
							divSkladniki.Style["display"]="block";
							break;
					}
				}

                // Godziny
			    var liczbaGodzinMsg = "";
			    var liczbaGodzinZlecenWebOpcjaValue = "";
			    // A failed option read only shows an error. The value stays empty, so the hours
			    // feature counts as off for this request.
			    if (!Data.OdczytajOpcje("ZLECENIA_LICZBA_GODZIN", ref liczbaGodzinMsg, ref liczbaGodzinZlecenWebOpcjaValue))
			    {
			        this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru ZLECENIA_LICZBA_GODZIN: " + liczbaGodzinMsg);
			    }
			    // Only the exact text T turns the feature on. Unlike the options read below, no
			    // trimming or case folding is applied here.
			    this.showLiczbaGodzin = liczbaGodzinZlecenWebOpcjaValue == "T";
                tbShowLiczbaGodzin.Text = (liczbaGodzinZlecenWebOpcjaValue == "T" ? "T" : "N");

				// Must follow the switch: OdswiezWszystko and its helpers read Rows[0] of
				// SPECYFIKACJE_LIST, which Odswiez filled for every action except DODAJ.
				OdswiezWszystko();

				// Baza FV
				string sMsg = "";
				string sOpcjaKsiegow = "";
				// Each of the three accepted METODA_KSIEGOW_SPEC values hides the receipt date and
				// shows the attachments panel, the panel except for a correction. Any other value,
				// or a failed read, leaves both as the markup has them.
				bool ok = Data.OdczytajOpcje("METODA_KSIEGOW_SPEC", ref sMsg, ref sOpcjaKsiegow);
				if (!ok)
				{
					this.lblError.Text = Wspolne.FormatJQueryError(sMsg);
				}
				if(sOpcjaKsiegow != null && 
                    (sOpcjaKsiegow.Trim().ToUpper() == "EDOKUMENTY" || 
                    sOpcjaKsiegow.Trim().ToUpper() == "EDOK_KSEF" ||
                    sOpcjaKsiegow.Trim().ToUpper() == "KSEF")
					)
				{
					lblDataWplywu.Visible=false;
					tbDataWplyniecia.Visible=false;

					if(Akcja != "KOREKTA")
					{
						divZalaczniki.Style["display"]="block";
					}
				}

				//blokada nazw pozycji na specyfikacji
				string skalkulowanaOplataBlokadaValue = "";
				sMsg = "";
				// When SPEC_BLOKADA_NAZWY_POZYCJI is T after trimming and upper-casing, the item
				// name box is locked for every action.
				ok = Data.OdczytajOpcje("SPEC_BLOKADA_NAZWY_POZYCJI", ref sMsg, ref skalkulowanaOplataBlokadaValue);
				if (!ok)
				{
					lblError.Text = Wspolne.FormatJQueryError(sMsg);
				}

				if(skalkulowanaOplataBlokadaValue!=null && skalkulowanaOplataBlokadaValue.Trim().ToUpper() == "T")
				{
					tbNazwaPozycji.Enabled = false;
				}

				if (!IsPostBack)
				{
					// The refresh-from-contract button asks for confirmation in the browser;
					// answering no cancels its postback.
					this.btnOdswiezSkladniki.Attributes.Add("OnClick", "javascript: return confirm('Składniki z umowy (podstawa wynagrodzenia, premia) zostaną zmienione, chcesz kontynuować?');");

					if (Request["BLAD"]!=null && Request["BLAD"]!="")
					{
						// An error passed in the BLAD query value is HTML-encoded before it goes
						// into the label markup.
						this.lblError.Text = Wspolne.FormatJQueryError(HttpUtility.HtmlEncode(Request["BLAD"].ToString()));
					}
				}

				// Both run last, so their visibility and lock decisions override the per-action
				// settings above; UstawKontrolki may call UstawDoPrzegladaj again.
				UstawPrzyciskiSkladniki();
				UstawKontrolki();
			}
			else
			{
			    // On an EDYTUJ postback the hours defaults are rebuilt, but only for a record not
			    // yet sent (DATA_ZAMKNIECIA unset) and only while the hours box is empty, so a
			    // typed value is kept.
			    if (Request["AKCJA"] == "EDYTUJ" && Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
			    {
			        var currentSSP = (SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

			        if (currentSSP.DATA_ZAMKNIECIA == DateTime.MinValue && String.IsNullOrWhiteSpace(tbLiczbaGodzin.Text))
			        {
			            var specyfikacjaMaxHours = -1;

			            // Starts from the stored cap. In the comparisons below, -1 means no cap,
			            // so any derived value replaces it.
			            specyfikacjaMaxHours = currentSSP.LICZBA_GODZIN_MAX;
                        this.tbLiczbaGodzinMax.Text = specyfikacjaMaxHours.ToString();
                        this.tbLiczbaGodzin.Text = specyfikacjaMaxHours.ToString();

                        var currentBrutto = decimal.MinusOne;

			            if (!String.IsNullOrWhiteSpace(tbKwotaBrutto.Text))
			            {
			                try
			                {
			                    // If the gross text does not convert, the error is shown and
			                    // currentBrutto keeps -1 for the division below.
			                    currentBrutto = Convert.ToDecimal(tbKwotaBrutto.Text);
			                }
			                catch (Exception ex)
			                {
                                this.lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu kwoty brutto: " + ex.Message);
			                }

			                var minHour = currentSSP.MIN_GODZ;
                            this.tbMinGodz.Text = minHour.ToString("0.00");

                            if (minHour > decimal.Zero)
			                {
			                    // Hours that the gross amount pays at the minimum hourly rate.
			                    // Example: gross 3000 and MIN_GODZ 23.50 give 127.66. With a cap
			                    // of 160, both boxes get 127 after flooring. A cap of 100 stays,
			                    // because 127.66 is not below it.
			                    var hours = currentBrutto / minHour;

			                    if (hours < specyfikacjaMaxHours || specyfikacjaMaxHours == -1)
			                    {
			                        this.tbLiczbaGodzinMax.Text = Convert.ToInt32(Math.Floor(hours)).ToString();
			                        this.tbLiczbaGodzin.Text = Convert.ToInt32(Math.Floor(hours)).ToString();	
			                    }
			                }
			            }
			        }
			    }
			}

            // When the items grid has no data keys yet, this returns early in its non-MENADZERSKA
            // branch; gvSkladnikiSpecyfikacji_DataBound calls it again once rows are bound.
            UstawKsef();
        }

		/// <summary>
		/// Makes each line item row clickable. The onclick posts back Select$ with the row index,
		/// as if the grid's own select command had fired, and gvSkladnikiSpecyfikacji_RowCommand
		/// handles it. The reference is built here because registering a postback for event
		/// validation is only allowed during rendering.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// Rejestracja poleceń
			foreach(GridViewRow Wiersz in gvSkladnikiSpecyfikacji.Rows)
			{
				// Select
				Wiersz.Attributes.Add("onclick", this.Page.ClientScript.GetPostBackEventReference(gvSkladnikiSpecyfikacji, "Select$" + Wiersz.RowIndex, true));
			}

			// Wywołanie metody z klasy bazowej
			base.Render(writer);
		}

		/// <summary>
		/// Builds the header lists and workflow state in a fixed order. Buttons are reset first, so
		/// UstawPrzyciskiZamknijAkceptuj only has to switch on what applies. Employees and periods
		/// are bound before OdswiezUmowy reads their selected values.
		/// </summary>
		private void OdswiezWszystko()
		{
			this.InicjujPrzyciskiZamknijAkceptuj();
			this.OdswiezPracownicy();
			this.OdswiezOkresy();
			// Parameters object rebuilt by Odswiez at its end; the stage dates and flags passed
			// below come from it.
			var currentSPP = ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]);

			if (Request.Params["AKCJA"] != "DODAJ")
			{
				// Skipped for DODAJ because no employee is chosen yet; OdswiezUmowy turns the
				// selected employee value into a Guid.
				this.OdswiezUmowy();

				this.UstawPrzyciskiZamknijAkceptuj(currentSPP.DATA_ZAMKNIECIA, currentSPP.DATA_SPRAWDZENIA, currentSPP.DATA_AKCEPTACJI, currentSPP.ZAMKNIECIE, currentSPP.AKCEPTACJA, currentSPP.DATA_ZATWIERDZENIA, currentSPP.ZATWIERDZENIE, currentSPP.ID_PRACOWNIKA.ToString());
			}

			//Aktualizacyjna specyfikacja
			if((currentSPP.ID_SPECYFIKACJI_KORYGOWANEJ != Guid.Empty && Request.Params["AKCJA"] != "DODAJ") || Request.Params["AKCJA"] == "KOREKTA")
			{
				// A record counts as a correction when it points to a corrected record, or when
				// the page is opened to create one.
				this.lblTitle.Text="Specyfikacja (korekta)";
			}
			else
			{
				this.lblTitle.Text="Specyfikacja";
			}
			
			// Decides whether the remarks field is visible, from the acceptance flag and the
			// record's employee.
			this.UstawPoleUwagi(currentSPP.AKCEPTACJA, currentSPP.ID_PRACOWNIKA.ToString());
			this.OdswiezStawkiVat();
			this.WyswietlEtap();	
		}

		/// <summary>
		/// Fills dsSpecyfikacje.SPECYFIKACJE_LIST with the current record, either from the database
		/// after a save (Session["ODSWIEZ"]) or copied from the list view in
		/// Session["Specyfikacje"], and publishes it to Session["SPECYFIKACJE_LIST"]. It then
		/// pushes the values into the header controls, derives the hours cap, applies the
		/// per-action locks and rebuilds the session parameters from the row.
		/// </summary>
		private void Odswiez()
		{
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] == null)
            {
				// Without parameters there is no record id to load, so nothing is bound.
				lblError.Text = Wspolne.FormatJQueryError("Brak parametrów podczas odświeżania.");
                return;
            }

            var currentDataView = (DataView)Session["Specyfikacje"];
			var currentSPP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

			if (currentSPP == null)
			{
				lblError.Text = Wspolne.FormatJQueryError("Brak parametrów podczas odświeżania..");
				return;
			}

			// Every successful write sets this flag before its redirect, so exactly the next load
			// reads the database instead of the cached list.
			if (Session["ODSWIEZ"] != null)
			{
				daSpecyfikacje.SelectCommand = cmdSpecyfikacje;
				daSpecyfikacje.SelectCommand.Parameters["@P_ID_MPZ"].Value = currentSPP.ID_MPZ;
				daSpecyfikacje.SelectCommand.Parameters["@P_ID_SPECYFIKACJI"].Value = currentSPP.ID_SPECYFIKACJI;
				// SPECYFIKACJE_LIST is queried by MPZ and id; the code below uses only the first
				// row returned.
				daSpecyfikacje.Fill(dsSpecyfikacje.SPECYFIKACJE_LIST);
				// Cleared at once, so later loads, such as next and previous navigation, read from
				// the cached view again.
				Session["ODSWIEZ"] = null;

				// odswiezanie danych w outer query

				if (currentDataView.Count > 0 &&
					dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0)
				{
					for (int i = 0; i < currentDataView.Count; i++)
					{
						if (currentDataView[i]["ID_SPECYFIKACJI"].ToString() == dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_SPECYFIKACJI"].ToString())
						{
							// LoadDataRow with acceptChanges true updates the list row that has
							// the same primary key, so the list page and navigation show the saved
							// values without a reload.
							currentDataView.Table.LoadDataRow(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0].ItemArray, true);
						}
					}
				}

				// specyfikacja dodana (lub korekta) dołączona do widoku listy, z którego czytają następne odsłony
				if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0 && currentDataView.Table.Rows.Find(currentSPP.ID_SPECYFIKACJI) == null)
				{
					// A record created by DODAJ or KOREKTA is not in the cached list yet;
					// appending it lets the navigation buttons and later loads find it.
					currentDataView.Table.LoadDataRow(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0].ItemArray, true);
				}
			}
			else
			{
				// Merging an empty clone of the view's table adds any of its columns that the
				// typed table lacks; no rows come with it.
				dsSpecyfikacje.SPECYFIKACJE_LIST.Merge(currentDataView.Table.Clone());
				for (int i = 0; i < currentDataView.Count; i++)
				{
					// Only the row whose ID_SPECYFIKACJI equals the session id is copied. The Guid
					// cast requires the column to hold a value in every row.
					if ((Guid)currentDataView[i]["ID_SPECYFIKACJI"] == currentSPP.ID_SPECYFIKACJI)
					{
						dsSpecyfikacje.SPECYFIKACJE_LIST.LoadDataRow(currentDataView[i].Row.ItemArray, true);
					}
				}
			}

			// Zapisz (for UPDATE), OdswiezPracownicy and UstawKsef later read or write this same
			// table from session.
			Session["SPECYFIKACJE_LIST"] = dsSpecyfikacje.SPECYFIKACJE_LIST;

			// DataBind evaluates each control's binding expressions. tbIdSpecyfikacji must be
			// bound here because the write guards compare against it.
			this.tbMPZ.DataBind();
			this.tbNumer.DataBind();
			this.tbUwagi.DataBind();
			this.tbIdSpecyfikacji.DataBind();

			// odczyt max liczby godzin dla skladnika
			var specyfikacjaMaxHours = -1;

		    // A stored cap becomes the default for both hours boxes; a DBNull or non-int value
		    // keeps the -1 marker.
		    if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["LICZBA_GODZIN_MAX"] != DBNull.Value &&
                dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["LICZBA_GODZIN_MAX"] is int)
			{
                specyfikacjaMaxHours = (int) dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["LICZBA_GODZIN_MAX"];
                this.tbLiczbaGodzinMax.Text = specyfikacjaMaxHours.ToString();
                this.tbLiczbaGodzin.Text = specyfikacjaMaxHours.ToString();
			}

            if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["MIN_GODZ"] != DBNull.Value &&
                dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["KWOTA_BRUTTO"] != DBNull.Value)
            {
                var minHour = (decimal) dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["MIN_GODZ"];
                this.tbMinGodz.Text = minHour.ToString("0.00");

                if (minHour > decimal.Zero)
                {
                    // Example: KWOTA_BRUTTO 2000 and MIN_GODZ 25 give 80 hours. A stored cap of
                    // 100, or none (-1), is replaced by 80; a cap of 60 is kept. A MIN_GODZ of
                    // zero or less skips the division.
                    var hours = (decimal) dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["KWOTA_BRUTTO"] / minHour;

                    if (hours < specyfikacjaMaxHours || specyfikacjaMaxHours == -1)
                    {
                        this.tbLiczbaGodzinMax.Text = Convert.ToInt32(Math.Floor(hours)).ToString();
                        this.tbLiczbaGodzin.Text = Convert.ToInt32(Math.Floor(hours)).ToString();
                    }
                }
            }

			// odświeżanie danych kwoty brutto
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["KWOTA_BRUTTO"] != System.DBNull.Value &&
				dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["KWOTA_BRUTTO"] is decimal)
			{
				// Stored gross amount shown with two decimals; the items grid may overwrite it
				// with its own total when it binds.
				this.tbKwotaBrutto.Text = ((decimal) dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["KWOTA_BRUTTO"]).ToString("0.00");
			}

			// odświeżanie rachunku
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["RACHUNEK"] == System.DBNull.Value)
			{
				// Only a notice here. With lblRachunek emptied, though, PoprawneDane later refuses
				// to save for any action other than DODAJ and KOREKTA.
				lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Brak rachunku podstawowego. Przelew nie zostanie wykonany.");
				lblRachunek.Text = "";
			}
			else
			{
				lblRachunek.DataBind();
			}

			this.tbNazwaPozycji.DataBind();
			// Both flags are stored as T or N; any other text leaves the box unchecked.
			this.cbSplitPayment.Checked = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["SPLIT_PAYMENT"].ToString() == "T";
			this.cbKsef.Checked = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["KSEF"].ToString() == "T";
			
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_WYSTAWIENIA"] != System.DBNull.Value)
			{
				// Dates are shown as yyyy-MM-dd, which Convert.ToDateTime in Zapisz parses back
				// when saving.
				tbDataWystawienia.Text = Convert.ToDateTime(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_WYSTAWIENIA"]).Date.ToString("yyyy-MM-dd");
			}
			if(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_SPRZEDAZY"] != System.DBNull.Value)
			{
				tbDataSprzedazy.Text = Convert.ToDateTime(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_SPRZEDAZY"]).Date.ToString("yyyy-MM-dd");
			}
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_PLATNOSCI"] != System.DBNull.Value)
			{
				tbDataPlatnosci.Text = Convert.ToDateTime(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_PLATNOSCI"]).Date.ToString("yyyy-MM-dd");
			}
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_WPLYWU"] != System.DBNull.Value)
			{
				tbDataWplyniecia.Text = Convert.ToDateTime(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_WPLYWU"]).Date.ToString("yyyy-MM-dd");
			}

			// Zmiany wewnątrz toku dla specyfikacji menadżerskiej
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["MENADZERSKA"].ToString() == "T")
			{
				// MENADZERSKA T switches the number label and hides ceZatrudniaPracownikow.
				// UstawKontrolki uses the same flag to label the amount as gross.
				lblNumer.Text = "Rachunek numer:";
			    ceZatrudniaPracownikow.Visible = false;
			}
			else
			{
				lblNumer.Text = "Faktura numer:";
                ceZatrudniaPracownikow.Visible = true;
			}
			
			// Zmiany dotyczące wszystkich akcji
			if (Request.Params["AKCJA"]=="EDYTUJ")
			{
				// Once a contract is linked the employee can no longer be changed; the period is
				// fixed for every edit.
				if(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"]!=System.DBNull.Value)
				{
					ddlPracownik.Enabled=false;
				}

				ddlOkresPlacowy.Enabled=false;

				// When a correction is edited, the fields carried over from the corrected record
				// are locked.
				if(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_SPECYFIKACJI_KORYGOWANEJ"]!=System.DBNull.Value)
				{
					tbDataSprzedazy.Enabled=false;
					tbNazwaPozycji.Enabled=false;
					ddlStavkaVAT.Enabled=false;
					cbSplitPayment.Enabled = false;
					cbKsef.Enabled = false;
				}
			}
			// && binds tighter than ||, so USUN locks unconditionally while PRZEGLADAJ locks only
			// an approved record.
			if (Request.Params["AKCJA"] == "USUN" ||
			    Request.Params["AKCJA"] == "PRZEGLADAJ" &&
			    dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_ZATWIERDZENIA"] != DBNull.Value)
			{
				UstawDoPrzegladaj();
			}
			if (Request.Params["AKCJA"] == "KOREKTA")
			{
				// The payment term defaults to 14 days; when both dates exist, the original gap is
				// kept. Example: for a record paid 30 days after issue, the new payment date is 30
				// days after today. The issue, receipt and sale dates all become today, and the
				// number is emptied.
				int dniPlatnosci = 14;

				if(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_WYSTAWIENIA"] != System.DBNull.Value && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_PLATNOSCI"] != System.DBNull.Value)
				{
					DateTime dataPlatnosci = Convert.ToDateTime(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_PLATNOSCI"]).Date;
					DateTime dataWystawienia = Convert.ToDateTime(dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["DATA_WYSTAWIENIA"]).Date;
					TimeSpan ts = dataPlatnosci - dataWystawienia;
					dniPlatnosci = ts.Days;
				}


				tbDataWystawienia.Text=DateTime.Now.Date.ToString("yyyy-MM-dd");
				tbDataPlatnosci.Text=DateTime.Now.Date.AddDays(dniPlatnosci).ToString("yyyy-MM-dd");
				tbDataWplyniecia.Text=DateTime.Now.Date.ToString("yyyy-MM-dd");
				tbDataSprzedazy.Text = tbDataWystawienia.Text;
				tbNumer.Text="";
			}

			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0)
			{
			    var row = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0];
				// The parameters object is rebuilt from the row, so handlers on later requests see
				// the freshly loaded stage dates, flags and ids.
				Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] = new SpecyfikacjeSkladnikiParametry(row["ID_SPECYFIKACJI"], row["ID_SPECYFIKACJI_KORYGOWANEJ"], row["ID_ZAMYKAJACEGO"], row["ID_AKCEPTUJACEGO"], row["ID_MPZ"], row["NAZWA_MPZ"].ToString(), row["ID_UMOWY"], row["ZAMKNIECIE"].ToString(), row["AKCEPTACJA"].ToString(), row["ID_ZATWIERDZAJACEGO"], row["ZATWIERDZENIE"].ToString(), row["ID_ODRZUCAJACEGO"], row["DATA_KSIEGOWANIA"], row["ZAMYKAJACY"], row["AKCEPTUJACY"], row["ZATWIERDZAJACY"], row["ODRZUCAJACY"], row["DATA_ZAMKNIECIA"], row["DATA_AKCEPTACJI"], row["DATA_ZATWIERDZENIA"], row["DATA_ODRZUCENIA"], row["ID_PRACOWNIKA"], row["MENADZERSKA"], row["MENADZERSKA_DZIALALNOSC"], row["ROK"], row["MIESIAC"], row["DATA_SPRAWDZENIA"], row["DATA_ODRZUCENIA_SPR"], row["SPRAWDZAJACY"], row["LICZBA_GODZIN"], row["ZATRUDNIA_PRACOWNIKOW"], row["LICZBA_GODZIN_MAX"], row["MIN_GODZ"], row["SPLIT_PAYMENT"], row["KSEF"], row["NUMER"]);
			}
		}

        /// <summary>
        /// Locks every editable header input. The hours box, line items and attachments are left as
        /// they are.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            ddlPracownik.Enabled=false;
            ddlOkresPlacowy.Enabled=false;
            ddlStavkaVAT.Enabled=false;
            ddlUmowa.Enabled=false;
            tbMPZ.Enabled=false;
            tbNumer.Enabled=false;
            tbDataWystawienia.Enabled=false;
            tbDataSprzedazy.Enabled=false;
            tbDataPlatnosci.Enabled=false;
            tbDataWplyniecia.Enabled=false;
            tbUwagi.Enabled=false;
            tbNazwaPozycji.Enabled = false;
            this.cbSplitPayment.Enabled = false;
            cbKsef.Enabled = false;
        }

		/// <summary>
		/// Binds the employee list. A placeholder row with no ID_PRACOWNIKA is added first. The
		/// full list is loaded only for DODAJ, so in other modes the list holds the placeholder
		/// plus the record's own employee, added as row2.
		/// </summary>
		private void OdswiezPracownicy()
		{
			System.Data.DataRow row = dsSpecyfikacje.PRACOWNICY_LIST.NewRow();
			System.Data.DataRow row2 = dsSpecyfikacje.PRACOWNICY_LIST.NewRow();
			
			row["NAZWISKO_IMIE"] = "- wybierz pracownika -";
			dsSpecyfikacje.PRACOWNICY_LIST.Rows.Add(row);

			daSpecyfikacje.SelectCommand = cmdPracownicy;
			cmdPracownicy.Parameters["@P_ID_FIRMY"].Value=Session["ID_FIRMY"];
			cmdPracownicy.Parameters["@P_PRAWA"].Value="T";			
			
			if (Request.Params["AKCJA"]=="DODAJ"){daSpecyfikacje.Fill(dsSpecyfikacje.PRACOWNICY_LIST);}

			dsSpecyfikacje.PRACOWNICY_LIST.DefaultView.Sort = "NAZWISKO_IMIE";
			ddlPracownik.DataSource = dsSpecyfikacje.PRACOWNICY_LIST.DefaultView;
			ddlPracownik.DataBind();

			// When the record's employee is in the loaded list it is selected directly. Otherwise
			// a row is built from the record's PRACOWNIK and ID_PRACOWNIKA, the list is rebound,
			// and that row is selected.
			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0 && Data.ZawieraWartosc(dsSpecyfikacje.PRACOWNICY_LIST, "ID_PRACOWNIKA", dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_PRACOWNIKA"]))
			{
				ddlPracownik.SelectedValue = ((DataTable)Session["SPECYFIKACJE_LIST"]).Rows[0]["ID_PRACOWNIKA"].ToString();
			}
			else if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0 && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_PRACOWNIKA"]!=System.DBNull.Value)
			{
				row2["NAZWISKO_IMIE"] =  dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["PRACOWNIK"].ToString();
				row2["ID_PRACOWNIKA"] =  dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_PRACOWNIKA"];
				dsSpecyfikacje.PRACOWNICY_LIST.Rows.Add(row2);
				dsSpecyfikacje.PRACOWNICY_LIST.DefaultView.Sort = "NAZWISKO_IMIE";
				ddlPracownik.DataSource = dsSpecyfikacje.PRACOWNICY_LIST.DefaultView;
				ddlPracownik.DataBind();
				ddlPracownik.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_PRACOWNIKA"].ToString();
			}
			else
			{
				ddlOkresPlacowy.SelectedValue="";
			}
		}

		/// <summary>
		/// Binds the pay period list with a placeholder whose ROK and MIESIAC are 0. The database
		/// list is loaded only for DODAJ and KOREKTA, so other modes see the placeholder plus the
		/// record's own period.
		/// </summary>
		private void OdswiezOkresy()
		{
			System.Data.DataRow row = dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.NewRow();
			System.Data.DataRow row2 = dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.NewRow();

			row["ROK_MIESIAC"] = "- wybierz okres płacowy -";
			row["ROK"] = 0;
			row["MIESIAC"] = 0;
			dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.Rows.Add(row);

			daSpecyfikacje.SelectCommand = cmdOkresyPlacowe;
			cmdOkresyPlacowe.Parameters["@P_ID_FIRMY"].Value=Session["ID_FIRMY"];
			cmdOkresyPlacowe.Parameters["@P_WEB"].Value=1;
			cmdOkresyPlacowe.Parameters["@P_SORTOWANIE_RODZAJ"].Value="DESC";

            if (Request["AKCJA"] == "EDYTUJ" || Request["AKCJA"] == "USUN")
            {
                cmdOkresyPlacowe.Parameters["@P_ID_OKRESU"].Value = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_OKRESU_PLACOWEGO"];
            }

			if (Request.Params["AKCJA"]=="DODAJ" || Request.Params["AKCJA"]=="KOREKTA") {daSpecyfikacje.Fill(dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST);}

			// OdswiezUmowy and PrzepiszDate look up year, month and period ids in this session
			// copy on later requests.
			Session["OKRESY_PLACOWE_MIESIACE_LIST"]=dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST;		
			ddlOkresPlacowy.DataBind();

			// The placeholder row makes Rows.Count at least 1, so this branch runs for every
			// KOREKTA and First() below cannot fail.
			if (dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.Rows.Count>0 && Request.Params["AKCJA"]=="KOREKTA")
			{
				bool znaleziono = false;

				// okres z parametrow specyfikacji
				if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
				{
					var currentSS = (SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];
					// First choice is the period with the record's own year and month.
					var period =
						dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.AsEnumerable()
							.FirstOrDefault(m => m.ROK == currentSS.ROK && m.MIESIAC == currentSS.MIESIAC);
					if (period != null)
					{
						ddlOkresPlacowy.SelectedValue = period.ID_OKRESU.ToString();
						znaleziono = true;
					}
				}

				if (!znaleziono)
				{
					// Next choice is the period of the current calendar month on the server clock.
					var BiezacyOkres = dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.AsEnumerable().FirstOrDefault(m => m.ROK == DateTime.Now.Year && m.MIESIAC == DateTime.Now.Month);
					
					if (BiezacyOkres != null )
					{
						ddlOkresPlacowy.SelectedValue = BiezacyOkres.ID_OKRESU.ToString();
					}
					else
					{
						// Last resort is the newest period by year, then month. With no periods
						// loaded that is the placeholder, whose empty id text selects it.
						ddlOkresPlacowy.SelectedValue = dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.AsEnumerable().OrderByDescending(m => m.ROK).ThenByDescending(m => m.MIESIAC).First()["ID_OKRESU"].ToString();
					}
				}
			}
			else
			{
				if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count>0 && Data.ZawieraWartosc(dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST, "ID_OKRESU", dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_OKRESU_PLACOWEGO"]))
				{
					ddlOkresPlacowy.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_OKRESU_PLACOWEGO"].ToString();
				}
				else if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count>0 && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_OKRESU_PLACOWEGO"]!=System.DBNull.Value && Request.Params["AKCJA"] != "KOREKTA")
				{
					row2["ROK_MIESIAC"] = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["MIESIAC"].ToString() + " (" + dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ROK"].ToString() + ")";
					row2["ID_OKRESU"] =  dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_OKRESU_PLACOWEGO"];
					row2["ROK"]=dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ROK"];
					row2["MIESIAC"]=dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["MIESIAC"];
					dsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LIST.Rows.Add(row2);
					ddlOkresPlacowy.DataBind();
					ddlOkresPlacowy.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_OKRESU_PLACOWEGO"].ToString();
				}
				else
				{
					ddlOkresPlacowy.SelectedValue="";
				}
			}
		}

		/// <summary>
		/// Loads the selected employee's contracts for the selected period. Precondition:
		/// ddlPracownik.SelectedValue must be Guid text, because new Guid throws on the
		/// placeholder's empty value; callers check this or run only for saved records.
		/// </summary>
		private void OdswiezUmowy()
		{
			System.Data.DataRow row = dsSpecyfikacje.UMOWY_LIST.NewRow();
			System.Data.DataRow row2 = dsSpecyfikacje.UMOWY_LIST.NewRow();

			row["NUMER_DATA_OD"] = "- wybierz umowe -";
			dsSpecyfikacje.UMOWY_LIST.Rows.Add(row);

			cmdUmowy.Parameters["@P_ID_PRACOWNIKA"].Value = new Guid(ddlPracownik.SelectedValue);
			cmdUmowy.Parameters["@P_ID_FIRMY"].Value=Session["ID_FIRMY"];
			cmdUmowy.Parameters["@P_AKTYWNE"].Value="T";
			System.Data.DataTable Okresy = ((DataTable)Session["OKRESY_PLACOWE_MIESIACE_LIST"]);
			// The year and month of the selected period are looked up in the session period list;
			// Convert.ToDecimal turns a null result into 0.
			object Rok = Data.ZwrocWartoscPola(Okresy, "ROK", "ID_OKRESU", ddlOkresPlacowy.SelectedValue);
			object Mies = Data.ZwrocWartoscPola(Okresy, "MIESIAC", "ID_OKRESU", ddlOkresPlacowy.SelectedValue);
			cmdUmowy.Parameters["@P_ROK"].Value=Convert.ToDecimal(Rok);
			cmdUmowy.Parameters["@P_MIESIAC"].Value=Convert.ToDecimal(Mies);
			
			daSpecyfikacje.SelectCommand = cmdUmowy;
			daSpecyfikacje.Fill(dsSpecyfikacje.UMOWY_LIST);
			Session["UMOWY_LIST"]=dsSpecyfikacje.UMOWY_LIST;
			ddlUmowa.DataBind();

			// Rows.Count must exceed 1 because the placeholder is the first row. The record's
			// contract is selected when it is among those returned.
			if (dsSpecyfikacje.UMOWY_LIST.Rows.Count>1 && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0 && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"] != System.DBNull.Value && Data.ZawieraWartosc(dsSpecyfikacje.UMOWY_LIST, "ID_UMOWY", dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"]))
			{
				ddlUmowa.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"].ToString();
			}
			else
			{
				if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count > 0 && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"] != System.DBNull.Value)
				{
					// A contract that is no longer returned is added with a suffix on its name, so
					// the record keeps showing and posting it.
					row2["NUMER_DATA_OD"] = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["NAZWA_UMOWY"] + " Nieaktualna" ;
					row2["ID_UMOWY"] =  dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"];
					dsSpecyfikacje.UMOWY_LIST.Rows.Add(row2);
					ddlUmowa.DataBind();
					ddlUmowa.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_UMOWY"].ToString();
				}
				else
				{
					ddlUmowa.SelectedValue="";
				}
			}

            // The contract list is editable only when EDYCJA_UMOWY is 1 for an edited record, or
            // for a new record once an employee is chosen.
            if ((Request["AKCJA"]=="EDYTUJ" && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["EDYCJA_UMOWY"].ToString()=="1") || (Request["AKCJA"]=="DODAJ" && ddlPracownik.SelectedValue!="")) 
			{
				ddlUmowa.Enabled=true;
			}
			else
			{
				ddlUmowa.Enabled=false;
			}
		}

		/// <summary>
		/// Loads all VAT rates of the company with a placeholder first, then selects the record's
		/// rate. When the list lacks that rate, it is added as an extra row built from the record's
		/// own columns.
		/// </summary>
		private void OdswiezStawkiVat()
		{
			System.Data.DataRow row = dsSpecyfikacje.S_STAWEK_VAT_LIST.NewRow();
			System.Data.DataRow row2 = dsSpecyfikacje.S_STAWEK_VAT_LIST.NewRow();

			row["KOD"] = "- wybierz stawke VAT -";
			row["NAZWA"] = " ";
			dsSpecyfikacje.S_STAWEK_VAT_LIST.Rows.Add(row);

            daSpecyfikacje.SelectCommand = cmdStawkiVat;
            cmdStawkiVat.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            daSpecyfikacje.Fill(dsSpecyfikacje.S_STAWEK_VAT_LIST);
            ddlStavkaVAT.DataBind();

			if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count>0 && Data.ZawieraWartosc(dsSpecyfikacje.S_STAWEK_VAT_LIST, "ID_STAWKI", dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_STAWKI"]))
			{
				ddlStavkaVAT.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_STAWKI"].ToString();
			}
			else if (dsSpecyfikacje.SPECYFIKACJE_LIST.Rows.Count>0 && dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_STAWKI"]!=System.DBNull.Value)
			{
				row2["KOD"] = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["NAZWA_OKRESU"].ToString();
				row2["NAZWA"] =  "";
				row2["ID_STAWKI"] =  dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_STAWKI"];
				dsSpecyfikacje.S_STAWEK_VAT_LIST.Rows.Add(row2);
				ddlStavkaVAT.DataBind();
				ddlStavkaVAT.SelectedValue = dsSpecyfikacje.SPECYFIKACJE_LIST.Rows[0]["ID_STAWKI"].ToString();
			}
			else
			{
				ddlStavkaVAT.SelectedValue="";
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent creates the commands and the typed dataset before base.OnInit, so
		/// they exist by the time Page_Load sets the connection string.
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
            this.cmdOkresyPlacowe = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdPracownicy = new System.Data.SqlClient.SqlCommand();
            this.cmdUmowy = new System.Data.SqlClient.SqlCommand();
            this.cmdSpecyfikacje = new System.Data.SqlClient.SqlCommand();
            this.cmdSpecyfikacjeBatch = new System.Data.SqlClient.SqlCommand();
            this.daSpecyfikacje = new System.Data.SqlClient.SqlDataAdapter();
            this.cmdStawkiVat = new System.Data.SqlClient.SqlCommand();
			this.cmdUmowyFaktury = new System.Data.SqlClient.SqlCommand();
			this.dvSpecyfikacje = new System.Data.DataView();
            this.dsSpecyfikacje = new GardaRia.KOLKaP.DsSpecyfikacje();
            ((System.ComponentModel.ISupportInitialize)(this.dvSpecyfikacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSpecyfikacje)).BeginInit();
            // 
            // cmdOkresyPlacowe
            // 
            this.cmdOkresyPlacowe.CommandText = "dbo.[OKRESY_PLACOWE_MIESIACE_LIST]";
            this.cmdOkresyPlacowe.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdOkresyPlacowe.Connection = this.conn;
            this.cmdOkresyPlacowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdOkresyPlacowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 4, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdOkresyPlacowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdOkresyPlacowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WEB", System.Data.SqlDbType.Bit, 1));
            this.cmdOkresyPlacowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdOkresyPlacowe.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SORTOWANIE_RODZAJ", System.Data.SqlDbType.VarChar, 4));
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=dbserver.example;persis" +
    "t security info=False;initial catalog=LanriZo_TEST";
            // 
            // cmdPracownicy
            // 
            this.cmdPracownicy.CommandText = "dbo.[PRACOWNICY_LIST]";
            this.cmdPracownicy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPracownicy.Connection = this.conn;
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 100));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA_BOTTOM", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_STANOWISKA", System.Data.SqlDbType.DateTime, 8));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UMOWY_O_PRACE", System.Data.SqlDbType.VarChar, 1));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSPOLPRACOWNIK", System.Data.SqlDbType.VarChar, 1));
            this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRAWA", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Current, "T"));
            // 
            // cmdUmowy
            // 
            this.cmdUmowy.CommandText = "dbo.[SPECYFIKACJE_UMOWY_LIST_AKTYWNE]";
            this.cmdUmowy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowy.Connection = this.conn;
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 4, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 2, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
            // 
            // cmdSpecyfikacje
            // 
            this.cmdSpecyfikacje.CommandText = "dbo.[SPECYFIKACJE_LIST]";
            this.cmdSpecyfikacje.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacje.Connection = this.conn;
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 4, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 2, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ETAP", System.Data.SqlDbType.VarChar, 20));
            this.cmdSpecyfikacje.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdSpecyfikacjeBatch
            // 
            this.cmdSpecyfikacjeBatch.CommandText = "dbo.[SPECYFIKACJE_BATCH]";
            this.cmdSpecyfikacjeBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacjeBatch.Connection = this.conn;
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SPECYFIKACJI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI_KORYGOWANEJ", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SPECYFIKACJI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STAWKI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_STAWKI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU_PLACOWEGO", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_OKRESU_PLACOWEGO"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_PRACOWNIKA"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_MPZ"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NUMER", System.Data.SqlDbType.VarChar, 40, "NUMER"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA_NETTO", System.Data.SqlDbType.Money, 4, "KWOTA_NETTO"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA_VAT", System.Data.SqlDbType.Money, 4, "KWOTA_VAT"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYSTAWIENIA", System.Data.SqlDbType.DateTime, 8, "DATA_WYSTAWIENIA"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_SPRZEDAZY", System.Data.SqlDbType.DateTime, 8, "DATA_SPRZEDAZY"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_PLATNOSCI", System.Data.SqlDbType.DateTime, 8, "DATA_PLATNOSCI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZAMKNIECIA", System.Data.SqlDbType.DateTime, 8, "DATA_ZAMKNIECIA"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZAMYKAJACEGO", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_ZAMYKAJACEGO"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_AKCEPTACJI", System.Data.SqlDbType.DateTime, 8, "DATA_AKCEPTACJI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_AKCEPTUJACEGO", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_AKCEPTUJACEGO"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_UMOWY"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZATWIERDZAJACEGO", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_ZATWIERDZAJACEGO"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZATWIERDZENIA", System.Data.SqlDbType.DateTime, 8, "DATA_ZATWIERDZENIA"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 9));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WPLYWU", System.Data.SqlDbType.DateTime, 8, "DATA_WPLYWU"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UWAGI", System.Data.SqlDbType.VarChar, 256, "UWAGI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_POZYCJI", System.Data.SqlDbType.VarChar, 256, "NAZWA_POZYCJI"));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_GODZIN", System.Data.SqlDbType.Int));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZATRUDNIA_PRACOWNIKOW", System.Data.SqlDbType.VarChar, 1));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SPLIT_PAYMENT", System.Data.SqlDbType.VarChar, 1));
            this.cmdSpecyfikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KSEF", System.Data.SqlDbType.VarChar, 1));
            // 
            // cmdStawkiVat
            // 
            this.cmdStawkiVat.CommandText = "dbo.[S_STAWEK_VAT_LIST]";
            this.cmdStawkiVat.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdStawkiVat.Connection = this.conn;
            this.cmdStawkiVat.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdStawkiVat.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdUmowyFaktury
			// 
			this.cmdUmowyFaktury.CommandText = "dbo.[UMOWY_FAKTURY_LIST]";
			this.cmdUmowyFaktury.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUmowyFaktury.Connection = this.conn;
			this.cmdUmowyFaktury.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.cmdUmowyFaktury.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsSpecyfikacje
            // 
            this.dsSpecyfikacje.DataSetName = "DsSpecyfikacje";
            this.dsSpecyfikacje.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dvSpecyfikacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSpecyfikacje)).EndInit();

		}
		#endregion

		/// <summary>
		/// Saves the header. On success, the new id and MPZ of a DODAJ or KOREKTA are copied from
		/// the command parameters into the session object, so the redirect to EDYTUJ opens the
		/// record just written. Session["ODSWIEZ"] forces a database reload on that next load.
		/// </summary>
		protected void btnZapisz_Click(object sender, System.EventArgs e)
		{
			string errMess = "";

			if (!Zapisz(ref errMess))
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
				return;
			}

		    if (Request.Params["AKCJA"] == "DODAJ" || Request.Params["AKCJA"] == "KOREKTA")
		    {
		        var currentSPP = (SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];
		        // Zapisz set these parameters on the same command instance earlier in this
		        // request.
		        currentSPP.ID_SPECYFIKACJI = (Guid) cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value;
		        currentSPP.ID_MPZ = (Guid) cmdSpecyfikacjeBatch.Parameters["@P_ID_MPZ"].Value;
                Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] = currentSPP;
		    }

            Session["ODSWIEZ"] = true;
			// Redirect ends this request; the form is rebuilt in EDYTUJ mode on the next one.
			Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		}

		/// <summary>
		/// Validates the header and writes it with one cmdSpecyfikacjeBatch call. USUN sends DELETE
		/// and redirects to the list. DODAJ sends INSERT and KOREKTA sends KOREKTA, each with a new
		/// Guid; any other action sends UPDATE. Returns false with errMess set when the guard,
		/// validation, date parsing or the database call fails. The command's parameters stay set
		/// afterwards, and the workflow methods rely on that.
		/// </summary>
		private bool Zapisz(ref string errMess)
		{
			// Write guard: the id rendered into the form must equal the session record's id,
			// except for DODAJ, where no record exists yet.
			if(this.tbIdSpecyfikacji.Text!=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString()&& Request["AKCJA"] != "DODAJ")
			{
				errMess = "Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example";
				lblError.Text = Wspolne.FormatJQueryError(errMess);
				return false;
			}

			if (Request["AKCJA"]=="USUN")
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value="DELETE";

				if (Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					// Both session entries refer to the deleted record, so they are cleared before
					// going back to the list.
					Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]=null;
					Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]=null;
					Response.Redirect("Specyfikacje.aspx");
					return true;
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess);
					return false;
				}
			}
			else
			{
				if (PoprawneDane(ref errMess))
				{
					Object noweId = null;
					if (Request["AKCJA"]=="DODAJ")
					{
						// The MPZ comes from ViewState, where ddlUmowa_SelectedIndexChanged stored
						// the MPZ of the chosen contract.
						if (this.tbMPZ.Text != "" && this.ViewState["ID_MPZ"] != null)
						{
							cmdSpecyfikacjeBatch.Parameters["@P_ID_MPZ"].Value = new Guid(this.ViewState["ID_MPZ"].ToString());
						}
						noweId = System.Guid.NewGuid();
						cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=(System.Guid)noweId;
						cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
					}
					else if (Request["AKCJA"]=="KOREKTA")
					{
						// A correction is a new record: it gets a new id, a link to the record
						// being corrected, and that record's MPZ.
						noweId = System.Guid.NewGuid();
						cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=(System.Guid)noweId;
						cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI_KORYGOWANEJ"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
						cmdSpecyfikacjeBatch.Parameters["@P_ID_MPZ"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_MPZ;
						cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "KOREKTA";
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
						// The stored row is passed to Data.PrzypiszParametry first, so the
						// parameters assigned below take their form values afterwards.
						Data.PrzypiszParametry(((DataTable)Session["SPECYFIKACJE_LIST"]).Rows[0], cmdSpecyfikacjeBatch);
					}

					cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=Session["ID_FIRMY"];
					// PoprawneDane has already rejected empty period and employee values, so these
					// Guid conversions receive real ids.
					cmdSpecyfikacjeBatch.Parameters["@P_ID_OKRESU_PLACOWEGO"].Value=new Guid(ddlOkresPlacowy.SelectedValue);
					cmdSpecyfikacjeBatch.Parameters["@P_ID_PRACOWNIKA"].Value=new Guid(ddlPracownik.SelectedValue);

					// Optional fields go to the database as NULL when empty.
					if(ddlStavkaVAT.SelectedValue!="")
					{
						cmdSpecyfikacjeBatch.Parameters["@P_ID_STAWKI"].Value=new Guid(ddlStavkaVAT.SelectedValue);
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_ID_STAWKI"].Value=System.DBNull.Value;
					}

					if(ddlUmowa.SelectedValue!="")
					{
						cmdSpecyfikacjeBatch.Parameters["@P_ID_UMOWY"].Value=new Guid(ddlUmowa.SelectedValue);
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_ID_UMOWY"].Value=System.DBNull.Value;
					}

					if(this.tbNumer.Text!="")
					{
						cmdSpecyfikacjeBatch.Parameters["@P_NUMER"].Value=this.tbNumer.Text;
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_NUMER"].Value=System.DBNull.Value;
					}

					if(this.tbUwagi.Text!="")
					{
						cmdSpecyfikacjeBatch.Parameters["@P_UWAGI"].Value=this.tbUwagi.Text;
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_UWAGI"].Value=System.DBNull.Value;
					}

					// Each date box is parsed with Convert.ToDateTime. A format error stores its
					// message in errMess, a later error replacing an earlier one, and the check
					// below stops before executing.
					if(this.tbDataWystawienia.Text!="")
					{
						try
						{
							cmdSpecyfikacjeBatch.Parameters["@P_DATA_WYSTAWIENIA"].Value=Convert.ToDateTime(tbDataWystawienia.Text);
						}
						catch(FormatException)
						{
							errMess = "Niepoprawny format daty wystawienia";
						}
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_DATA_WYSTAWIENIA"].Value=System.DBNull.Value;
					}

					if(this.tbDataSprzedazy.Text!="")
					{
						try
						{
							cmdSpecyfikacjeBatch.Parameters["@P_DATA_SPRZEDAZY"].Value=Convert.ToDateTime(tbDataSprzedazy.Text);
						}
						catch(FormatException)
						{
							errMess = "Niepoprawny format daty sprzedaży";
						}
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_DATA_SPRZEDAZY"].Value=System.DBNull.Value;
					}
					if (this.tbDataPlatnosci.Text!="")
					{
						try
						{
							cmdSpecyfikacjeBatch.Parameters["@P_DATA_PLATNOSCI"].Value=Convert.ToDateTime(tbDataPlatnosci.Text);
						}
						catch(FormatException)
						{
							errMess = "Niepoprawny format daty zapłaty";
						}
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_DATA_PLATNOSCI"].Value=System.DBNull.Value;
					}

					if (this.tbDataWplyniecia.Text!="")
					{
						try
						{
							cmdSpecyfikacjeBatch.Parameters["@P_DATA_WPLYWU"].Value=Convert.ToDateTime(tbDataWplyniecia.Text);
						}
						catch(FormatException)
						{
							errMess = "Niepoprawny format daty wpływu";
						}
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_DATA_WPLYWU"].Value=System.DBNull.Value;
					}

					if(this.tbNazwaPozycji.Text!="")
					{
						cmdSpecyfikacjeBatch.Parameters["@P_NAZWA_POZYCJI"].Value = tbNazwaPozycji.Text;
					}
					else
					{
						cmdSpecyfikacjeBatch.Parameters["@P_NAZWA_POZYCJI"].Value=System.DBNull.Value;
					}

				    // Checkbox states are sent as T or N.
				    cmdSpecyfikacjeBatch.Parameters["@P_SPLIT_PAYMENT"].Value = cbSplitPayment.Checked ? "T" : "N";
					cmdSpecyfikacjeBatch.Parameters["@P_KSEF"].Value = cbKsef.Checked ? "T" : "N";

					if(errMess!="")
					{
						lblError.Text = Wspolne.FormatJQueryError(errMess);
						return false;
					}
					else
					{
						// The bool result is not used; errMess alone tells success from failure.
						Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess);

						if (errMess!="")
						{
							return false;
						}

						return true;
					}
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess);
					return false;
				}
			}
		}

		protected void btnZamknij_Click(object sender, System.EventArgs e)
		{
			this.Zamknij();
		}
	
		/// <summary>
		/// Same path as btnZamknij_Click; both end in the ZAMKNIJ operation.
		/// </summary>
		protected void btnDoSprawdzenia_Click(object sender, EventArgs e)
		{
			this.Zamknij();
		}

		protected void btnSprawdzone_Click(object sender, EventArgs e)
		{
			this.Sprawdzone();
		}        

		protected void btnAkceptuj_Click(object sender, System.EventArgs e)
		{
			this.Akceptuj();
		}

		protected void btnZatwierdz_Click(object sender, System.EventArgs e)
		{
			this.Zatwierdz();
		}

		/// <summary>
		/// Saves the header with Zapisz and, on success, reuses the filled command for ZAMKNIJ with
		/// the current time and user as closer. When the hours option is on, the hours and the
		/// ceZatrudniaPracownikow state are validated and sent; otherwise both go as NULL. On
		/// success it sets Session["ODSWIEZ"] and reloads in EDYTUJ.
		/// </summary>
		private void Zamknij()
		{
			string errMess = "";

			if(this.Zapisz(ref errMess))
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_DATA_ZAMKNIECIA"].Value=DateTime.Now;
				cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
				cmdSpecyfikacjeBatch.Parameters["@P_ID_ZAMYKAJACEGO"].Value=(System.Guid)Session["ID_UZYTKOWNIKA"];
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "ZAMKNIJ";
			    // Both are reset to NULL first and get values only in the branch below, when the
			    // hours option is on.
			    cmdSpecyfikacjeBatch.Parameters["@P_LICZBA_GODZIN"].Value = DBNull.Value;
                cmdSpecyfikacjeBatch.Parameters["@P_ZATRUDNIA_PRACOWNIKOW"].Value = DBNull.Value;

                // obsluga liczby godzin
			    var liczbaGodzinMsg = "";
			    var liczbaGodzinZlecenWebOpcjaValue = "";
			    if (!Data.OdczytajOpcje("ZLECENIA_LICZBA_GODZIN", ref liczbaGodzinMsg, ref liczbaGodzinZlecenWebOpcjaValue))
			    {
			        this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru ZLECENIA_LICZBA_GODZIN: " + liczbaGodzinMsg);
			        // The header save done by Zapisz above stays in the database even when this
			        // step stops.
			        return;
			    }
			    this.showLiczbaGodzin = (liczbaGodzinZlecenWebOpcjaValue == "T");
                if (this.showLiczbaGodzin)
                {
                    // Hours are checked only when ceZatrudniaPracownikow is unchecked. Example: 90
                    // hours with a cap of 80 is refused, with the maximum in the message. Text
                    // that is not a whole number fails the conversion, and a negative number is
                    // refused.
                    if (!this.ceZatrudniaPracownikow.Checked)
                    {
                        var liczbaGodzin = -1;
                        try
                        {
                            liczbaGodzin = Convert.ToInt32(this.tbLiczbaGodzin.Text);
                            cmdSpecyfikacjeBatch.Parameters["@P_LICZBA_GODZIN"].Value = liczbaGodzin;
                        }
                        catch (Exception ex)
                        {
                            this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas określania liczby godzin: " + ex.Message);
                            return;
                        }

                        if (liczbaGodzin < 0)
                        {
                            this.lblError.Text = Wspolne.FormatJQueryError("Liczba godzin jest niepoprawna");
                            return;
                        }

                        // An empty cap box means no upper limit.
                        if (!String.IsNullOrWhiteSpace(this.tbLiczbaGodzinMax.Text))
                        {
                            try
                            {
                                var liczbaGodzinMax = Convert.ToInt32(this.tbLiczbaGodzinMax.Text);
                                if (liczbaGodzin > liczbaGodzinMax)
                                {
                                    this.lblError.Text = Wspolne.FormatJQueryError("Maksymalna liczba godzin to: " + this.tbLiczbaGodzinMax.Text);
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                this.lblError.Text = Wspolne.FormatJQueryError("Błędna maksymalna liczba godzin: " + ex.Message);
                                return;
                            }
                        }
                    }

                    cmdSpecyfikacjeBatch.Parameters["@P_ZATRUDNIA_PRACOWNIKOW"].Value = this.ceZatrudniaPracownikow.Checked ? "T" : "N";
                }

				if (Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					Session["ODSWIEZ"]=true;
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
				}
				else
				{
					// The database message is split after every comma and period with <br />, so
					// each clause shows on its own line.
					lblError.Text = Wspolne.FormatJQueryError(errMess.Replace(",", ",<br />").Replace(".", ".<br />"));
				}
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
			}
		}

		/// <summary>
		/// Saves the header, then sends AKC_SPR for the session record and reloads in EDYTUJ.
		/// </summary>
		private void Sprawdzone()
		{
			string errMess = "";

			if(this.Zapisz(ref errMess))
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "AKC_SPR";

				if (Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					Session["ODSWIEZ"]=true;
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
				}
				else
				{
					this.lblError.Text = Wspolne.FormatJQueryError(errMess.Replace(",", ",<br />").Replace(".", ".<br />"));
				}
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
			}
		}

		/// <summary>
		/// Saves the header, including remarks copied from the rejection box, then sends ODR_SPR
		/// and reloads in EDYTUJ.
		/// </summary>
		private void DoPoprawySpr()
		{
			string errMess = "";

			if(this.Zapisz(ref errMess))
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "ODR_SPR";

				if (Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					Session["ODSWIEZ"]=true;
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess.Replace(",", ",<br />").Replace(".", ".<br />"));
				}
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
			}
		}

		/// <summary>
		/// Saves the header, then sends AKCEPTUJ with the current time and user as acceptor.
		/// </summary>
		private void Akceptuj()
		{
			string errMess = "";

			if(this.Zapisz(ref errMess))
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_DATA_AKCEPTACJI"].Value=DateTime.Now;
				cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "AKCEPTUJ";
				cmdSpecyfikacjeBatch.Parameters["@P_ID_AKCEPTUJACEGO"].Value=(System.Guid)Session["ID_UZYTKOWNIKA"];

				if(Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					Session["ODSWIEZ"]=true;
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess);
				}
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
			}
		}

		/// <summary>
		/// Saves the header, then sends POPRAW and reloads in EDYTUJ.
		/// </summary>
		private void DoPoprawy()
		{
			string errMess = "";

			if(this.Zapisz(ref errMess))
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "POPRAW";

				if (Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					Session["ODSWIEZ"]=true;
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess);
				}
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
			}
		}

		/// <summary>
		/// Saves the header, then sends ZATWIERDZ with the time and user. The redirect goes to
		/// PRZEGLADAJ, where Odswiez locks the approved record.
		/// </summary>
		private void Zatwierdz()
		{
			string errMess="";

			if(this.Zapisz(ref errMess))
			{
				cmdSpecyfikacjeBatch.Parameters["@P_ID_SPECYFIKACJI"].Value=((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSpecyfikacjeBatch.Parameters["@P_DATA_ZATWIERDZENIA"].Value=DateTime.Now;
				cmdSpecyfikacjeBatch.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
				cmdSpecyfikacjeBatch.Parameters["@P_ID_ZATWIERDZAJACEGO"].Value=(System.Guid)Session["ID_UZYTKOWNIKA"];
				cmdSpecyfikacjeBatch.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";

				if (Data.WykonajCommand(cmdSpecyfikacjeBatch, ref errMess))
				{
					Session["ODSWIEZ"]=true;
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=PRZEGLADAJ");
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess);
				}
			}
			else
			{
				lblError.Text = Wspolne.FormatJQueryError(errMess);
			}
		}

		/// <summary>
		/// Collects every missing-field message instead of stopping at the first. Example: with no
		/// period and no employee, both messages are joined in one string and the result is false.
		/// </summary>
		private bool PoprawneDane(ref string errMess)
		{
			bool Wynik = true;

			if(this.ddlOkresPlacowy.SelectedValue=="")
			{
				errMess = errMess + "Nie wybrałeś okresu płacowego. ";
				Wynik = false;
			}

			if(this.ddlPracownik.SelectedValue=="")
			{
				errMess=errMess + "Nie wybrałeś pracownika. ";
				Wynik = false;
			}

			if(this.ddlUmowa.SelectedValue=="")
			{
				errMess=errMess + "Nie wybrałeś umowy. ";
				Wynik = false;
			}

			// The number may be empty only when the KSEF box is checked.
			if(this.tbNumer.Text.Trim()=="" && !cbKsef.Checked)
			{
				errMess=errMess + "Brak numeru faktury/rachunku. ";
				Wynik = false;
			}

			if(this.tbNazwaPozycji.Text.Trim()=="")
			{
				errMess=errMess + "Brak nazwy pozycji. ";
				Wynik = false;
			}
			// The account check is skipped for DODAJ and KOREKTA; other actions need lblRachunek
			// to have been filled by Odswiez.
			if(this.lblRachunek.Text.Trim() == "" && Request["AKCJA"]!="DODAJ" && Request["AKCJA"]!="KOREKTA")
			{
				errMess=errMess + "Brak podstawowego rachunku. Proszę skontaktować się z Zakładem Personalnym i uzupełnić rachunek. ";
				Wynik = false;
			}

			return Wynik;
		}

		/// <summary>
		/// An employee change reloads the contracts for DODAJ. For EDYTUJ it first reloads the
		/// record, because OdswiezUmowy reads SPECYFIKACJE_LIST rows. The remarks visibility is
		/// then recomputed and the save button shown.
		/// </summary>
		protected void ddlPracownik_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Request.Params["AKCJA"]=="DODAJ" && ddlPracownik.SelectedValue != "" && ddlOkresPlacowy.SelectedValue != "")
			{
				this.OdswiezUmowy();
			}
			else if (Request.Params["AKCJA"]=="EDYTUJ" && ddlPracownik.SelectedValue != "" && ddlOkresPlacowy.SelectedValue != "")
			{
				this.Odswiez();
				this.OdswiezUmowy();
			}
			var currentSPP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];
			UstawPoleUwagi(currentSPP.AKCEPTACJA, currentSPP.ID_PRACOWNIKA.ToString());
			this.btnZapisz.Enabled=true;
			this.btnZapisz.Style["display"]="block";
		}

        protected void ddlOkresPlacowy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills any empty issue, sale and receipt date with the last day of the chosen period
            // before the contract list is refreshed.
            PrzepiszDate();

            if (Request.Params["AKCJA"]=="DODAJ" && ddlPracownik.SelectedValue != "" && ddlOkresPlacowy.SelectedValue != "")
			{
				this.OdswiezUmowy();
			}
			else if (Request.Params["AKCJA"]=="DODAJ" && ddlOkresPlacowy.SelectedValue == "")
			{
				// Choosing the placeholder period in DODAJ clears the dates, the item name and the
				// contract.
				this.tbDataWystawienia.Text="";
				this.tbDataSprzedazy.Text="";
				this.tbDataPlatnosci.Text="";
				this.tbDataWplyniecia.Text="";
				this.tbNazwaPozycji.Text="";

				if(ddlUmowa.SelectedValue!="")
				{
					ddlUmowa.SelectedValue="";
				}		
			}

			this.btnZapisz.Enabled=true;
			this.btnZapisz.Style["display"]="block";
		}

		/// <summary>
		/// Applies the chosen contract. For DODAJ, its MPZ is looked up and kept in ViewState for
		/// Zapisz. The contract's invoice data then supplies the VAT rate and, when empty, the item
		/// name. The payment date is recalculated, and the number label and KSEF box follow the
		/// contract's MENADZERSKA flag. Clearing the contract empties the payment date and MPZ.
		/// </summary>
		protected void ddlUmowa_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(ddlUmowa.SelectedValue!="")
			{
			    if (Request["AKCJA"] == "DODAJ")
			    {
			        var sMsg = "";

			        var selectCmd = new SqlCommand()
			        {
			            Connection = this.conn,
			            CommandText = "Select m.ID_MPZ, m.NAZWA "
			        };
			        selectCmd.CommandText += " from umowy u";
			        selectCmd.CommandText += " join mpz m ";
			        selectCmd.CommandText += " on m.id_mpz = u.id_mpz";
			        selectCmd.CommandText += " where id_umowy = @P_ID_UMOWY";
			        // The contract id is passed as a parameter, not concatenated into the query
			        // text.
			        selectCmd.Parameters.AddWithValue("@P_ID_UMOWY", ddlUmowa.SelectedValue);
			        var dtMPZ = new DataTable();

			        Data.GetTable(selectCmd, dtMPZ, ref sMsg);
			        if (sMsg != "")
			        {
			            this.lblError.Text = Wspolne.FormatJQueryError(sMsg);
			        }

			        if (dtMPZ.Rows.Count > 0)
			        {
			            this.tbMPZ.Text = dtMPZ.Rows[0]["NAZWA"].ToString();
			            this.ViewState["ID_MPZ"] = dtMPZ.Rows[0]["ID_MPZ"].ToString();
			        }
			    }

			    this.cmdUmowyFaktury.Parameters["@P_ID_UMOWY"].Value = new Guid(ddlUmowa.SelectedValue);
				daSpecyfikacje.SelectCommand = cmdUmowyFaktury;
				daSpecyfikacje.Fill(this.dsSpecyfikacje.UMOWY_FAKTURY_LIST);

				if (dsSpecyfikacje.UMOWY_FAKTURY_LIST.Rows.Count > 0)
				{
					//ustaw stawke Vat z umowy
					if (Data.DdlZawieraWartosc(ddlStavkaVAT, dsSpecyfikacje.UMOWY_FAKTURY_LIST.Rows[0]["ID_STAWKI_VAT"].ToString()))
					{
						// The contract's VAT rate is selected only when it is among the loaded
						// rates.
						ddlStavkaVAT.SelectedValue = dsSpecyfikacje.UMOWY_FAKTURY_LIST.Rows[0]["ID_STAWKI_VAT"].ToString();
					}

					// An item name already typed is kept.
					if (tbNazwaPozycji.Text == "")
					{
						tbNazwaPozycji.Text = dsSpecyfikacje.UMOWY_FAKTURY_LIST.Rows[0]["NAZWA_POZYCJI"].ToString();
					}
				}
			    // Split payment is reset on every contract change.
			    cbSplitPayment.Checked = false;
				this.PrzypiszDatePlatnosci();

			    if (Session["UMOWY_LIST"] != null && ddlUmowa.SelectedValue != null)
			    {
			        if (Data.ZwrocWartoscPola((DataTable)Session["UMOWY_LIST"], "MENADZERSKA", "ID_UMOWY", ddlUmowa.SelectedValue).ToString().ToUpper() == "T")
			        {
			            this.lblNumer.Text = "Rachunek numer:";
			        }
			        else
			        {
			            this.lblNumer.Text = "Faktura numer:";
			        }
			    }
				this.UstawKsef();
			}
            else
            {
                tbDataPlatnosci.Text = "";
                tbMPZ.Text = "";

			    this.cmdSpecyfikacjeBatch.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
			}
			this.btnZapisz.Enabled=true;
			this.btnZapisz.Style["display"]="block";
        }

		/// <summary>
		/// Sets the KSEF checkbox. For a contract with MENADZERSKA T it is unchecked and locked.
		/// Otherwise it needs the items grid keys and a parseable issue date, and compares that
		/// date with cut-off dates fixed in the code, together with the items' gross sum. Forced
		/// values are also written into the KSEF column of the session row.
		/// </summary>
		private void UstawKsef()
		{
			if (Session["UMOWY_LIST"] != null && Data.ZwrocWartoscPola((DataTable)Session["UMOWY_LIST"], "MENADZERSKA", "ID_UMOWY", ddlUmowa.SelectedValue).ToString().ToUpper() == "T")
			{
				this.cbKsef.Checked = false;
				// Disabling goes through InputAttributes, which apply to the rendered input
				// element.
				this.cbKsef.InputAttributes["disabled"] = "disabled";
				if(Session["SPECYFIKACJE_LIST"] != null)
				{
					((DataTable)Session["SPECYFIKACJE_LIST"]).Rows[0]["KSEF"] = this.cbKsef.Checked ? "T" : "N";
				}
			}
			else
			{
				// With no bound item rows there is no gross sum, so the box is left untouched
				// until gvSkladnikiSpecyfikacji_DataBound calls this again.
				if(this.gvSkladnikiSpecyfikacji.DataKeys == null || this.gvSkladnikiSpecyfikacji.DataKeys.Count == 0 || this.gvSkladnikiSpecyfikacji.DataKeys[0] == null)
				{
					return;
				}

				if (this.tbDataWystawienia.Text != "")
				{
					DateTime? dataWystawienia;

					try
					{
						dataWystawienia = Convert.ToDateTime(tbDataWystawienia.Text);
					}
					catch(FormatException)
					{
						// An unparseable issue date leaves the box as it is.
						return;
					}

					// obliczanie kwoty
					decimal Suma = 0;
					if (this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW_BRUTTO"] != null && 
						this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW_BRUTTO"] is decimal)
					{
						// The gross total is read from the first row's keys; a missing or
						// non-decimal value counts as 0.
						Suma = (decimal)(this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW_BRUTTO"]);
					}

					// Before the first cut-off the box is forced off and locked.
					if (dataWystawienia < new DateTime(2026, 2, 1))
					{
						this.cbKsef.Checked = false;
						this.cbKsef.InputAttributes["disabled"] = "disabled";
						if(Session["SPECYFIKACJE_LIST"] != null)
						{
							((DataTable)Session["SPECYFIKACJE_LIST"]).Rows[0]["KSEF"] = this.cbKsef.Checked ? "T" : "N";
						}
					}
					else if ((dataWystawienia >= new DateTime(2026, 4, 1) && Suma >= 10000) || dataWystawienia >= new DateTime(2027, 1, 1))
					{
						// From the second cut-off the box is forced on and locked when the gross
						// sum is at least 10000, and from the third cut-off for any sum. Example:
						// a sum of 12000 issued between the second and third cut-offs is forced
						// on, while 8000 in that window is left to the user.
						this.cbKsef.Checked = true;
						this.cbKsef.InputAttributes["disabled"] = "disabled";
						if(Session["SPECYFIKACJE_LIST"] != null)
						{
							((DataTable)Session["SPECYFIKACJE_LIST"]).Rows[0]["KSEF"] = this.cbKsef.Checked ? "T" : "N";
						}
					}
					else if (Request.Params["AKCJA"] == "USUN" || Request.Params["AKCJA"] == "PRZEGLADAJ" ||
					         Request.Params["AKCJA"] == "KOREKTA")
					{
						// In the remaining cases, read-only modes lock the box without changing
						// its state, and editing modes unlock it.
						this.cbKsef.InputAttributes["disabled"] = "disabled";
					}
					else
					{
						this.cbKsef.InputAttributes["disabled"] = null;
					}
				}
			}
		}
		#region Przypisz daty
		/// <summary>
		/// The payment date is the issue date plus the TERMIN_PLATNOSCI days of the selected
		/// contract in Session["UMOWY_LIST"]. Example: a term of 21 gives a date 21 days after
		/// issue. Any failure, such as an unparseable date or a missing list, empties the box.
		/// </summary>
		private void PrzypiszDatePlatnosci()
		{
			try
			{
                if (this.tbDataWystawienia.Text != "")
                {
                    tbDataPlatnosci.Text = Convert.ToDateTime(this.tbDataWystawienia.Text).AddDays(Convert.ToDouble(Data.ZwrocWartoscPola((DataTable)Session["UMOWY_LIST"], "TERMIN_PLATNOSCI", "ID_UMOWY", ddlUmowa.SelectedValue))).ToString("yyyy-MM-dd");
                }
                else
                {
                    this.tbDataPlatnosci.Text = "";
                }
			}
			catch (Exception)
			{
				this.tbDataPlatnosci.Text="";
			}
		}

		/// <summary>
		/// Uses the session period list to compute the last day of the chosen month with
		/// DaysInMonth (month 2 of a leap year gives day 29). The date is written only into date
		/// boxes that are still empty.
		/// </summary>
		private void PrzepiszDate()
		{
			System.Data.DataTable NazwyOkresow = (DataTable)Session["OKRESY_PLACOWE_MIESIACE_LIST"];
			for (int i=0;i<NazwyOkresow.Rows.Count;i++)
			{
				if (this.ddlOkresPlacowy.SelectedValue != "" && NazwyOkresow.Rows[i]["ID_OKRESU"].ToString() == this.ddlOkresPlacowy.SelectedValue)
				{
					System.DateTime Datka = new System.DateTime(Convert.ToInt32(NazwyOkresow.Rows[i]["ROK"]), Convert.ToInt32(NazwyOkresow.Rows[i]["MIESIAC"]), System.DateTime.DaysInMonth(Convert.ToInt32(NazwyOkresow.Rows[i]["ROK"]), Convert.ToInt32(NazwyOkresow.Rows[i]["MIESIAC"])));
					if(this.tbDataWystawienia.Text=="")
					{
						this.tbDataWystawienia.Text = Datka.Date.ToString("yyyy-MM-dd");
					}
					if(this.tbDataSprzedazy.Text=="")
					{
						this.tbDataSprzedazy.Text = Datka.Date.ToString("yyyy-MM-dd");
					}
					if(this.tbDataWplyniecia.Text=="")
					{
						this.tbDataWplyniecia.Text = Datka.Date.ToString("yyyy-MM-dd");
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Shows the workflow buttons that fit the record's stage, only for users whose ZALOGOWANY
		/// is UZYTKOWNIK. The send button appears while DATA_ZAMKNIECIA is unset, the check pair
		/// after sending, the accept pair after checking, and approve until approved. Two options
		/// decide whether sending goes to checking first, separately for normal and MENADZERSKA
		/// records; the hours option picks the HtmlButton or LinkButton variant. Navigation follows
		/// the record's position in the cached list.
		/// </summary>
		private void UstawPrzyciskiZamknijAkceptuj(DateTime dataZamkniecia, DateTime dataSprawdzenia, DateTime dataAkceptacji, string zamkniecie, string akceptacja, DateTime dataZatwierdzenia, string zatwierdzenie, string idPracownika)
		{
			if (Session["ZALOGOWANY"].ToString().CompareTo("UZYTKOWNIK") == 0)
			{
				DataView currentDataView;
                SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

                //sprawdzenie preferencji czy sprawdzenie jest potrzebne
                string msg = "";
                string opcjaSpecSprawdzPrzedAkceptcja = "";
                //OPCJA1: 
                //FIRMA SPECYFIKACJA SPEC_SPRAWDZ_PRZED_AKCEPT WARTOSC_OPCJI=T
                //normalna specyfikacja nie przejdzie z opcji "Wyślij do Akceptacji" bezpośrednio do "Akceptuj", najpierw musi przejść weryfikację "Wyślij do Sprawdzenia"
                bool sprawdzenePrzedAkceptacja = false;
                bool ok = Data.OdczytajOpcje("SPEC_SPRAWDZ_PRZED_AKCEPT", ref msg, ref opcjaSpecSprawdzPrzedAkceptcja);
                if (!ok)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError(msg);
                    // A failed option read returns with every button still hidden by
                    // InicjujPrzyciskiZamknijAkceptuj.
                    return;
                }
                if (opcjaSpecSprawdzPrzedAkceptcja != null && opcjaSpecSprawdzPrzedAkceptcja.Trim().ToUpper() == "T")
                {
                    sprawdzenePrzedAkceptacja = true;
                }

                //OPCJA2: 
                //FIRMA SPECYFIKACJA SPEC_MEN_SPRAWDZ_PRZED_AKCEPT WARTOSC_OPCJI=T
                //specyfikacja menadzerska nie przejdzie przejdzie z opcji "Wyślij do Akceptacji" bezpośrednio do "Akceptuj", najpierw musi przejść weryfikację "Wyślij do Sprawdzenia"
                string opcjaSpecMenSprawdzPrzedAkceptcja = "";
                bool menSprawdzenePrzedAkceptacja = false;
                ok = Data.OdczytajOpcje("SPEC_MEN_SPRAWDZ_PRZED_AKCEPT", ref msg, ref opcjaSpecMenSprawdzPrzedAkceptcja);
                if (!ok)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError(msg);
                    return;
                }
                if (opcjaSpecMenSprawdzPrzedAkceptcja != null && opcjaSpecMenSprawdzPrzedAkceptcja.Trim().ToUpper() == "T")
                {
                    menSprawdzenePrzedAkceptacja = true;
                }

                // wysylka do akceptanta
			    if (dataZamkniecia == DateTime.MinValue && Convert.ToBoolean(zamkniecie))
			    {
                    // jesli specyfikacja jest normalna i specyfikacja trzeba sprawdzic przed akceptacja
                    // lub specyfikacja jest menadzerska i specyfikacja menadzerska trzeba sprawdzic przed akceptacja
			        if ((sprawdzenePrzedAkceptacja && currentSSP.MENADZERSKA.ToUpper() == "N") || 
                        (menSprawdzenePrzedAkceptacja && currentSSP.MENADZERSKA.ToUpper() == "T"))
			        {
			            // Checking first is required here; the hours option selects the HtmlButton
			            // variant.
			            if (this.showLiczbaGodzin)
			            {
			                this.btnDoSpr.Style["display"] = "block";
			            }
			            else
			            {
			                this.btnDoSprawdzenia.Enabled = true;
			                this.btnDoSprawdzenia.Style["display"] = "block";
			            }
			        }
			        else
			        {
			            // Direct sending to acceptance.
			            if (this.showLiczbaGodzin)
			            {
			                this.btnZamknij.Style["display"] = "block";
			            }
			            else
			            {
			                this.btnZamknijAsp.Enabled = true;
			                this.btnZamknijAsp.Style["display"] = "block";
			            }
			        }
				}
                else
			    {
			        btnZamknijAsp.Enabled = false;
			        btnZamknij.Style["display"] = "none";
                    btnZamknijAsp.Style["display"] = "none";
			        this.btnDoSpr.Style["display"] = "none";
			        this.btnDoSprawdzenia.Style["display"] = "none";    
			    }

			    string userMsg = "";
				// One right controls both the check buttons and the approve button; a non-empty
				// message aborts with the error shown.
				bool bSprawdzenie = Prawa.Odczytaj("PL#SPECYFIKACJE#ZATWIERDZANIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref userMsg);
				if(userMsg!="")
				{
					lblError.Text = Wspolne.FormatJQueryError(userMsg);
					return;
				}

				// Check buttons appear when the record is sent, not yet checked and not yet
				// accepted, and the user holds the right.
				if (dataZamkniecia != DateTime.MinValue && dataSprawdzenia == DateTime.MinValue && dataAkceptacji == DateTime.MinValue  && bSprawdzenie)
				{					
					this.btnSprawdzone.Enabled=true;
					this.btnSprawdzone.Style["display"]="block";
					this.btnDoPoprawySpr.Style["display"]="block";
				}
				else
				{
					this.btnSprawdzone.Enabled=false;
					this.btnSprawdzone.Style["display"]="none";
					this.btnDoPoprawySpr.Style["display"]="none";
				}

				// Accept buttons appear when the record is sent and checked but not accepted, and
				// its AKCEPTACJA flag converts to true.
				if (dataZamkniecia != DateTime.MinValue && dataSprawdzenia != DateTime.MinValue && dataAkceptacji == DateTime.MinValue && Convert.ToBoolean(akceptacja)) 
				{
					this.btnAkceptuj.Enabled=true;
					this.btnAkceptuj.Style["display"]="block";
					this.btnDoPoprawy.Style["display"]="block";
				}
				else
				{
					this.btnAkceptuj.Enabled=false;
					this.btnAkceptuj.Style["display"]="none";
					this.btnDoPoprawy.Style["display"]="none";
				}
								
				this.btnPoprzedni.Enabled=false;
				this.btnNastepny.Enabled=false;
				
				// Navigation uses the record's index in the cached list: previous is enabled above
				// 0, and next below the last index. Example: in a list of 5, index 0 enables only
				// next and index 4 only previous. Both stay off for USUN or when the list is
				// missing.
				if (Session["Specyfikacje"] != null && Session["Specyfikacje"] != System.DBNull.Value && Request.Params["AKCJA"] != "USUN")
				{
					currentDataView = (DataView)Session["Specyfikacje"];

					for (int i = 0; i < currentDataView.Count; i++)
					{
						if ((Guid) currentDataView[i]["ID_SPECYFIKACJI"] == currentSSP.ID_SPECYFIKACJI)
						{
							if (i > 0)
							{
								this.btnPoprzedni.Enabled = true;
							}

							if (i >= currentDataView.Count - 1)
							{
								break;
							}

							this.btnNastepny.Enabled = true;
							break;
						}
					}
				}
				
				// The approve button appears when the record is not yet approved, the
				// ZATWIERDZENIE flag is true and the user holds the right.
				if (dataZatwierdzenia == DateTime.MinValue && Convert.ToBoolean(zatwierdzenie) && bSprawdzenie) 
				{					
					this.btnZatwierdz.Enabled=true;
					this.btnZatwierdz.Style["display"]="block";
				}
				else
				{
					this.btnZatwierdz.Enabled=false;
					this.btnZatwierdz.Style["display"]="none";
				}

				if (userMsg != "")
				{
					lblError.Text = Wspolne.FormatJQueryError(userMsg);
				}

				// Attachments can be added until the record is approved.
				if (dataZatwierdzenia == DateTime.MinValue)
				{
					this.btnDodajZalacznik.Enabled = true;
				}
			}
		}

        /// <summary>
        /// Wyłączanie przycisków specyfikacji. Ustawianie ich widoczności i funkcjonalności na OFF.
        /// </summary>
		private void InicjujPrzyciskiZamknijAkceptuj()
		{
            // Every workflow button starts hidden and disabled. UstawPrzyciskiZamknijAkceptuj then
            // shows only what fits; on DODAJ nothing is shown.
            this.btnZamknijAsp.Enabled = false;
            this.btnZamknijAsp.Style["display"] = "none";
            this.btnZamknij.Style["display"] = "none";
            this.btnDoSprawdzenia.Enabled = false;
            this.btnDoSprawdzenia.Style["display"] = "none";
            this.btnDoSpr.Style["display"] = "none";
			this.btnSprawdzone.Enabled=false;
			this.btnSprawdzone.Style["display"]="none";
			this.btnDoPoprawySpr.Style["display"]="none";
			this.btnAkceptuj.Enabled=false;
			this.btnAkceptuj.Style["display"]="none";
			this.btnDoPoprawy.Style["display"]="none";
			this.btnZatwierdz.Enabled=false;
			this.btnZatwierdz.Style["display"]="none";
			// Each confirm returns false when the user cancels, which stops the postback.
			this.btnZamknijAsp.Attributes.Add("OnClick", "javascript: return confirm('Wysłać specyfikację do akceptacji?');");
		    this.btnDoSprawdzenia.Attributes.Add("OnClick", "javascript: return confirm('Wysłać specyfikację do sprawdzenia?');");
			this.btnSprawdzone.Attributes.Add("OnClick", "javascript: return confirm('Wysłać specyfikację do akceptacji?');");
			this.btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować specyfikację?');");
			this.btnZatwierdz.Attributes.Add("OnClick", "javascript: return confirm('Zatwierdzić zgodność z wersją papierową?');");
            // The hours save button posts back only when the page's sprawdzLiczbeGodzin script
            // returns true.
            this.btnLiczbaGodzinZapisz.Attributes.Add("OnClick", "javascript: return sprawdzLiczbeGodzin();");
		}

		/// <summary>
		/// Goes back to the list; lbPowrot is wired to this handler too.
		/// </summary>
		protected void LinkButton1_Click(object sender, EventArgs e)
		{
			Response.Redirect("Specyfikacje.aspx");
		}

		/// <summary>
		/// Sets the stage label from the session parameters, checking dates from the latest step
		/// back: DATA_KSIEGOWANIA, approval, acceptance, sending, then rejection. With none set it
		/// shows the entered stage. Example: a record that is both sent and accepted shows
		/// acceptance, with the accepting user's name.
		/// </summary>
		private void WyswietlEtap()
		{
			SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

			if (Request["AKCJA"]=="DODAJ" || Request["AKCJA"]=="KOREKTA")
			{
				this.lblEtapTytul.Visible=false;
			}
			else
			{
				this.lblEtapTytul.Visible=true;

				if(currentSSP.DATA_KSIEGOWANIA > DateTime.MinValue)
				{
					this.lblEtap.Text = "Zaksięgowana      " + currentSSP.DATA_KSIEGOWANIA.ToString("yyyy-MM-dd HH:mm");
					this.lblNazwisko.Text = "";
				}
				else if (currentSSP.DATA_ZATWIERDZENIA != DateTime.MinValue)
				{
					this.lblEtap.Text = "Sprawdzona formalnie      " + currentSSP.DATA_ZATWIERDZENIA.ToString("yyyy-MM-dd HH:mm");
					this.lblNazwisko.Text = " (" + currentSSP.ZATWIERDZAJACY + ")";
				}
				else if (currentSSP.DATA_AKCEPTACJI != DateTime.MinValue)
				{
					this.lblEtap.Text = "Zaakceptowana      " + currentSSP.DATA_AKCEPTACJI.ToString("yyyy-MM-dd HH:mm");
					this.lblNazwisko.Text = " (" + currentSSP.AKCEPTUJACY + ")";
				}
				else if (currentSSP.DATA_ZAMKNIECIA != DateTime.MinValue)
				{
					this.lblEtap.Text = "Wysłana do akceptacji      " + currentSSP.DATA_ZAMKNIECIA.ToString("yyyy-MM-dd HH:mm");
					this.lblNazwisko.Text = " (" + currentSSP.ZAMYKAJACY + ")";
				}
				else if (currentSSP.DATA_ZAMKNIECIA == DateTime.MinValue && currentSSP.DATA_ODRZUCENIA != DateTime.MinValue)
				{
					this.lblEtap.Text = "Skierowana do poprawy      " + currentSSP.DATA_ODRZUCENIA.ToString("yyyy-MM-dd HH:mm");
					this.lblNazwisko.Text = " (" + currentSSP.ODRZUCAJACY + ")";
				}
				else
				{
					this.lblEtap.Text = "Wprowadzona";
					this.lblNazwisko.Text = "";
				}
			}
		}

		/// <summary>
		/// Shows the remarks field when Session["ID_PRACOWNIKA"] differs from Guid.Empty's text and
		/// one of these holds: the acceptance flag is true, the user is the record's employee
		/// outside DODAJ, or the user is the employee selected in DODAJ or KOREKTA. Otherwise the
		/// field is hidden. When the session id equals that text, nothing changes.
		/// </summary>
		private void UstawPoleUwagi(string akceptacja, string idPracownika)
		{
			if (Session["ID_PRACOWNIKA"].ToString()!="00000000-0000-0000-0000-000000000000")
			{
				if (Convert.ToBoolean(akceptacja) || (Session["ID_PRACOWNIKA"].ToString() == idPracownika && Request["AKCJA"] != "DODAJ") || ((Request["AKCJA"]=="DODAJ" || Request["AKCJA"]=="KOREKTA") && Session["ID_PRACOWNIKA"].ToString() == ddlPracownik.SelectedValue))
				{
					this.tbUwagi.Visible=true;
					this.lblUwagi.Visible=true;
				}
				else
				{
					this.tbUwagi.Visible=false;
					this.lblUwagi.Visible=false;
				}
			}
		}

		/// <summary>
		/// Client handlers reveal the save button as soon as the user focuses or changes a header
		/// field, without a postback. The selector requires the button to render with the id
		/// btnZapisz.
		/// </summary>
		private void UstawKontrolkiDoEnableZapisz()
		{
			this.tbNumer.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.tbUwagi.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.tbDataWystawienia.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.tbDataWplyniecia.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.tbDataSprzedazy.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.tbDataPlatnosci.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.tbNazwaPozycji.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
			this.ddlStavkaVAT.Attributes.Add("OnChange", "$('#btnZapisz').show();");
		    this.cbSplitPayment.Attributes.Add("OnChange", "$('#btnZapisz').show();");
			this.cbKsef.Attributes.Add("OnChange", "$('#btnZapisz').show();");
		}

		/// <summary>
		/// Moves to the previous record of the cached list view. The current index is found by id,
		/// and the previous row is used (the same row at index 0, or the first row when the id is
		/// missing). That row rebuilds the session parameters, and the redirect opens PRZEGLADAJ
		/// for an approved record or EDYTUJ otherwise. Without ODSWIEZ, Odswiez then copies that
		/// row from the view.
		/// </summary>
		protected void btnPoprzedni_Click(object sender, System.EventArgs e)
		{
			DataView dvSpecyfikacje;
			int Indeks = 0;
			SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

			if (Session["Specyfikacje"] != null)
			{
				dvSpecyfikacje = (DataView)Session["Specyfikacje"];

				for (int i=0;i<dvSpecyfikacje.Count;i++)
				{
					if(dvSpecyfikacje[i]["ID_SPECYFIKACJI"]!=null && dvSpecyfikacje[i]["ID_SPECYFIKACJI"]!=System.DBNull.Value)
					{
						if((Guid)dvSpecyfikacje[i]["ID_SPECYFIKACJI"]==currentSSP.ID_SPECYFIKACJI)
						{
							if (i-1 >=0)
							{
								Indeks=i-1;
							}
							else
							{
								Indeks=i;
							}
							break;
						}
					}
				}

				DataRowView row = dvSpecyfikacje[Indeks];

			    Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] = new SpecyfikacjeSkladnikiParametry(row["ID_SPECYFIKACJI"],
			        row["ID_SPECYFIKACJI_KORYGOWANEJ"], row["ID_ZAMYKAJACEGO"], row["ID_AKCEPTUJACEGO"], row["ID_MPZ"],
			        row["NAZWA_MPZ"].ToString(), row["ID_UMOWY"], row["ZAMKNIECIE"].ToString(), row["AKCEPTACJA"].ToString(),
			        row["ID_ZATWIERDZAJACEGO"], row["ZATWIERDZENIE"].ToString(), row["ID_ODRZUCAJACEGO"],
			        row["DATA_KSIEGOWANIA"], row["ZAMYKAJACY"], row["AKCEPTUJACY"], row["ZATWIERDZAJACY"], row["ODRZUCAJACY"],
			        row["DATA_ZAMKNIECIA"], row["DATA_AKCEPTACJI"], row["DATA_ZATWIERDZENIA"], row["DATA_ODRZUCENIA"],
                    row["ID_PRACOWNIKA"], row["MENADZERSKA"], row["MENADZERSKA_DZIALALNOSC"], row["ROK"], row["MIESIAC"],
                    row["DATA_SPRAWDZENIA"], row["DATA_ODRZUCENIA_SPR"], row["SPRAWDZAJACY"], row["LICZBA_GODZIN"], 
                    row["ZATRUDNIA_PRACOWNIKOW"], row["LICZBA_GODZIN_MAX"], row["MIN_GODZ"], row["SPLIT_PAYMENT"], row["KSEF"], 
					row["NUMER"]);

                // The redirect happens only when the new parameters carry an id other than
                // Guid.Empty's text.
                if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null &&
                    ((SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString() !="00000000-0000-0000-0000-000000000000")
                {
                    if (((SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).DATA_ZATWIERDZENIA != DateTime.MinValue)
                    {
                        Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                    }
                    else
                    {
                        Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ", true);
                    }
                }
			}
		}

		/// <summary>
		/// Mirror of btnPoprzedni_Click that moves one row forward; at the last row it reopens the
		/// same record.
		/// </summary>
		protected void btnNastepny_Click(object sender, System.EventArgs e)
		{
			DataView dvSpecyfikacje;
			int Indeks=0;
			SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

			if (Session["Specyfikacje"] != null)
			{
				dvSpecyfikacje = (DataView)Session["Specyfikacje"];

				for (int i=0;i<dvSpecyfikacje.Count;i++)
				{
					if(dvSpecyfikacje[i]["ID_SPECYFIKACJI"] != null && dvSpecyfikacje[i]["ID_SPECYFIKACJI"]!=System.DBNull.Value)
					{
						if((Guid)dvSpecyfikacje[i]["ID_SPECYFIKACJI"]==currentSSP.ID_SPECYFIKACJI)
						{
							if (i+1 < dvSpecyfikacje.Count)
							{
								Indeks=i+1;
							}
							else
							{
								Indeks=i;
							}
							break;
						}
					}
				}

				DataRowView row = dvSpecyfikacje[Indeks];

				Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] = new SpecyfikacjeSkladnikiParametry(row["ID_SPECYFIKACJI"],
					row["ID_SPECYFIKACJI_KORYGOWANEJ"], row["ID_ZAMYKAJACEGO"], row["ID_AKCEPTUJACEGO"], row["ID_MPZ"],
					row["NAZWA_MPZ"].ToString(), row["ID_UMOWY"], row["ZAMKNIECIE"].ToString(), row["AKCEPTACJA"].ToString(),
					row["ID_ZATWIERDZAJACEGO"], row["ZATWIERDZENIE"].ToString(), row["ID_ODRZUCAJACEGO"],
					row["DATA_KSIEGOWANIA"], row["ZAMYKAJACY"], row["AKCEPTUJACY"], row["ZATWIERDZAJACY"], row["ODRZUCAJACY"],
					row["DATA_ZAMKNIECIA"], row["DATA_AKCEPTACJI"], row["DATA_ZATWIERDZENIA"], row["DATA_ODRZUCENIA"],
					row["ID_PRACOWNIKA"], row["MENADZERSKA"], row["MENADZERSKA_DZIALALNOSC"], row["ROK"], row["MIESIAC"],
					row["DATA_SPRAWDZENIA"], row["DATA_ODRZUCENIA_SPR"], row["SPRAWDZAJACY"], row["LICZBA_GODZIN"], 
                    row["ZATRUDNIA_PRACOWNIKOW"], row["LICZBA_GODZIN_MAX"], row["MIN_GODZ"], row["SPLIT_PAYMENT"], row["KSEF"], 
					row["NUMER"]);

                if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null &&
                    ((SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString()!="00000000-0000-0000-0000-000000000000")
                {
                    if (((SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).DATA_ZATWIERDZENIA != DateTime.MinValue)
                    {
                        Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                    }
                    else
                    {
                        Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ", true);
                    }
                }
			}
		}

		#region Akwizycja
 
		/// <summary>
		/// Sort column backed by view state; returns KWOTA until set.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (this.ViewState["SortingCol"] != null)
				{
					return this.ViewState["SortingCol"].ToString();
				}

				return "KWOTA";
			}
			set
			{
				this.ViewState["SortingCol"] = value;
			}
		}

		/// <summary>
		/// Sort direction backed by view state; returns ASC until set.
		/// </summary>
		public string SortingDir
		{
			get
			{
				if (this.ViewState["SortingDir"] != null)
				{
					return this.ViewState["SortingDir"].ToString();
				}

				return "ASC";
			}
			set
			{
				this.ViewState["SortingDir"] = value;
			}
		}
		#endregion

		#region Załączniki
		/// <summary>
		/// Marks a load error of the attachments query as handled, so the page still renders, and
		/// shows the full exception text.
		/// </summary>
		protected void sdsSpecyfikacjeZalaczniki_Selected(object sender, SqlDataSourceStatusEventArgs e)
		{
			// sprawdzenie ewentualnego błędu
			if (e.Exception != null)
			{
				this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania załączników specyfikacji: " + e.Exception.ToString());
				e.ExceptionHandled = true;
				return;
			}
		}

		/// <summary>
		/// Opens the upload panel and hides its own button until the panel is closed.
		/// </summary>
		protected void btnDodajZalacznik_Click(object sender, EventArgs e)
		{
			this.divDodajZalacznik.Style["display"] = "block";
			this.btnDodajZalacznik.Visible = false;
		}

		/// <summary>
		/// The panel closes and the button returns whether or not the upload succeeded; errors show
		/// in lblError.
		/// </summary>
		protected void btnDodajZalacznikOk_Click(object sender, EventArgs e)
		{
			this.DodajZalacznik();
			this.divDodajZalacznik.Style["display"] = "none";
			this.btnDodajZalacznik.Visible = true;
		}

		protected void btnDodajZalacznikAnuluj_Click(object sender, EventArgs e)
		{
			this.divDodajZalacznik.Style["display"] = "none";
			this.btnDodajZalacznik.Visible = true;
		}

		/// <summary>
		/// Stores the uploaded file as an attachment of the session record through
		/// SPECYFIKACJE_ZALACZNIKI_BATCH with INSERT, then rebinds the attachments grid. It stops
		/// with a message when there is no record id, no file, a bad size setting, a file over the
		/// limit, or a name over 256 characters.
		/// </summary>
		private void DodajZalacznik()
		{
			if(Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
			{
				SpecyfikacjeSkladnikiParametry specyfikacjeSkladnikiParametry = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

				if(specyfikacjeSkladnikiParametry.ID_SPECYFIKACJI == System.Guid.Empty)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Brak identyfikatora specyfikacji podczas dodawania załącznika.");
					return;
				}
				

				// sprawdzamy czy jest plik
				if(!this.fuKlucz.HasFile)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Nie podano pliku.");
					return;
				}

				// odczyt maksymalnej wielkosci pliku
				var maxFileSizeBytes = 0;
				// With OGR_ZALACZNIK missing, the limit stays 0. Since HasFile above required
				// content, every file is then refused.
				if(System.Configuration.ConfigurationManager.AppSettings["OGR_ZALACZNIK"] != null)
				{
					try
					{
						maxFileSizeBytes = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["OGR_ZALACZNIK"].ToString());
					}
					catch(System.Exception ex)
					{
						this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu ograniczenia wielkości załacznika: " + ex.ToString());
						return;
					}
				}

				// odczyt pliku
				byte[] Zawartosc = null;
				string nazwaPliku = null;
				try
				{
					System.Web.HttpPostedFile plik = this.fuKlucz.PostedFile;

					// sprawdzenie nazwy pliku
					nazwaPliku = plik.FileName;

					// sprawdzenie wielkości pliku
					int fileSizeBytes = plik.ContentLength;
					// Example: with OGR_ZALACZNIK 1048576, a file of exactly that many bytes is
					// accepted and one byte more is refused. An accepted file is then read in full
					// by reading ContentLength bytes from the posted stream.
					if(fileSizeBytes > maxFileSizeBytes)
					{
						this.lblError.Text = Wspolne.FormatJQueryError("Plik może mieć maksymalnie " + maxFileSizeBytes.ToString() + " bajtów");
						return;
					}

					// odczyt
					Zawartosc = new System.IO.BinaryReader(plik.InputStream).ReadBytes(fileSizeBytes);
				}
				catch(System.Exception ex)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pliku: " + ex.ToString());
					return;
				}

				// Matches the 256-character size of @P_ZALACZNIK_NAZWA.
				if(nazwaPliku.Length > 256)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Nazwa pliku może mieć maksymalnie 256 znaków.");
					return;
				}

				// zapis do bazy danych
				System.Data.SqlClient.SqlCommand insertCmd = new System.Data.SqlClient.SqlCommand
				{
					CommandText = "dbo.SPECYFIKACJE_ZALACZNIKI_BATCH",
					CommandType = System.Data.CommandType.StoredProcedure,
					Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString()),
					Parameters =
					{
						{"@P_ID_ZALACZNIKA", System.Data.SqlDbType.UniqueIdentifier},
						{"@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier},
						{"@P_ZALACZNIK", System.Data.SqlDbType.VarBinary},
						{"@P_ZALACZNIK_NAZWA", System.Data.SqlDbType.VarChar, 256},
						{"@P_OPERACJA", System.Data.SqlDbType.Char, 6}
					}
				};
				// Each attachment gets a new Guid here.
				insertCmd.Parameters["@P_ID_ZALACZNIKA"].Value = System.Guid.NewGuid();
				insertCmd.Parameters["@P_ID_SPECYFIKACJI"].Value = specyfikacjeSkladnikiParametry.ID_SPECYFIKACJI;
				insertCmd.Parameters["@P_ZALACZNIK"].Value = Zawartosc;
				insertCmd.Parameters["@P_ZALACZNIK_NAZWA"].Value = nazwaPliku;
				insertCmd.Parameters["@P_OPERACJA"].Value = "INSERT";

				string errMess = "";
				Data.WykonajCommand(insertCmd, ref errMess);

				if(errMess != "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu załacznika: " + errMess);
					return;
				}

			    this.gvSpecyfikacjeZalaczniki.DataBind();
			}
		}

		/// <summary>
		/// Handles the attachment row commands. CommandArgument carries the row index set in
		/// RowDataBound, and the attachment id comes from the grid's DataKeys at that index. USUN
		/// deletes through SPECYFIKACJE_ZALACZNIKI_BATCH and rebinds. PODGLAD loads the file
		/// through SPECYFIKACJE_ZALACZNIK_LIST and sends it to the browser as a download.
		/// </summary>
		protected void gvSpecyfikacjeZalaczniki_RowCommand(Object sender, GridViewCommandEventArgs e)
		{
			if(e.CommandName == "USUN")
			{
				// sprawdzenie parametrow
				if(e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas usuwania załącznika.");
					return;
				}


				// odczyt indeksu wiersza
				int indeksWiersza = -1;
				try
				{
					indeksWiersza = System.Convert.ToInt32(e.CommandArgument);
				}
				catch(System.Exception ex)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie usuwania załacznika: " + ex.Message.ToString());
					return;
				}

				// usuwanie
				System.Data.SqlClient.SqlCommand deleteCmd = new System.Data.SqlClient.SqlCommand
				{
					CommandText = "dbo.SPECYFIKACJE_ZALACZNIKI_BATCH",
					CommandType = System.Data.CommandType.StoredProcedure,
					Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString()),
					Parameters =
					{
						{"@P_ID_ZALACZNIKA", System.Data.SqlDbType.UniqueIdentifier},
						{"@P_OPERACJA", System.Data.SqlDbType.Char, 6},
					}
				};
				deleteCmd.Parameters["@P_ID_ZALACZNIKA"].Value = this.gvSpecyfikacjeZalaczniki.DataKeys[indeksWiersza].Values["ID_ZALACZNIKA"];
				deleteCmd.Parameters["@P_OPERACJA"].Value = "DELETE";
				string errMess = "";
				Data.WykonajCommand(deleteCmd, ref errMess);

				if(errMess != "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania załacznika: " + errMess);
					return;
				}

				// odswiezenie danych
				this.gvSpecyfikacjeZalaczniki.DataBind();
			}
			else if(e.CommandName == "PODGLAD")
			{
				// sprawdzenie parametrow
				if(e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas podglądu załącznika.");
					return;
				}


				// odczyt indeksu wiersza
				int indeksWiersza = -1;
				try
				{
					indeksWiersza = System.Convert.ToInt32(e.CommandArgument);
				}
				catch(System.Exception ex)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie podglądu załacznika: " + ex.Message.ToString());
					return;
				}

				// odczyt załącznika
				System.Data.DataTable daneZOCzytania = new System.Data.DataTable();
				// The table gets its two columns up front, so the byte array and the name are read
				// with known types.
				System.Data.DataColumn kolumnaZalacznik = new System.Data.DataColumn("ZALACZNIK", typeof(byte[]));
				System.Data.DataColumn kolumnaNazwa = new System.Data.DataColumn("ZALACZNIK_NAZWA", typeof(string));
				daneZOCzytania.Columns.Add(kolumnaZalacznik);
				daneZOCzytania.Columns.Add(kolumnaNazwa);
				System.Data.SqlClient.SqlCommand selectCmd = new System.Data.SqlClient.SqlCommand
				{
					CommandText = "dbo.SPECYFIKACJE_ZALACZNIK_LIST",
					CommandType = System.Data.CommandType.StoredProcedure,
					Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString()),
					Parameters =
					{
						{"@P_ID_ZALACZNIKA", System.Data.SqlDbType.UniqueIdentifier},
					}
				};
				selectCmd.Parameters["@P_ID_ZALACZNIKA"].Value = this.gvSpecyfikacjeZalaczniki.DataKeys[indeksWiersza].Values["ID_ZALACZNIKA"];
				string errMess = "";
				Data.GetTable(selectCmd, daneZOCzytania, ref errMess);

				if(errMess != "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu załacznika: " + errMess);
					return;
				}

				if(daneZOCzytania.Rows.Count <= 0)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Nie pobrano załącznika");
					return;
				}
                    
				if(daneZOCzytania.Rows[0]["ZALACZNIK"] == null || daneZOCzytania.Rows[0]["ZALACZNIK"] == System.DBNull.Value)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Brak załącznika"); 
					return;
				}

				// The as-cast catches a column value that is not a byte array.
				if(daneZOCzytania.Rows[0]["ZALACZNIK"] as byte[] == null)
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Błędny załącznik"); 
					return;
				}

				// zwrocenie pliku do przegladarki
				byte[] plik = (byte[])daneZOCzytania.Rows[0]["ZALACZNIK"];
				string nazwaPliku = daneZOCzytania.Rows[0]["ZALACZNIK_NAZWA"].ToString();
				// Clearing content and headers drops the page output collected so far, so only the
				// file goes to the browser.
				this.Response.ClearContent();
				this.Response.ClearHeaders();
				this.Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwaPliku);
				this.Response.AppendHeader("Content-Length", plik.Length.ToString());
				this.Response.ContentType = "application/octet-stream";
				this.Response.BinaryWrite(plik);
				// End stops the request after the bytes are written, so no page markup follows.
				this.Response.End();
			}
		}

		/// <summary>
		/// Prepares each attachment row's buttons. The delete confirm text has the file name
		/// JavaScript-encoded, both buttons get the row index as their argument, and deletion is
		/// enabled only when USUN_ENABLED is 1.
		/// </summary>
		protected void gvSpecyfikacjeZalaczniki_RowDataBound(Object sender, GridViewRowEventArgs e)
		{
			if(e.Row.RowType == DataControlRowType.DataRow)
			{
				if(e.Row.FindControl("ibUsunZalacznik") != null)
				{
					string nazwa = this.gvSpecyfikacjeZalaczniki.DataKeys[e.Row.RowIndex].Values["ZALACZNIK_NAZWA"].ToString();
					string usunEnabled = this.gvSpecyfikacjeZalaczniki.DataKeys[e.Row.RowIndex].Values["USUN_ENABLED"].ToString();

					ImageButton ibUsunZalacznik = (ImageButton)e.Row.FindControl("ibUsunZalacznik");
					ibUsunZalacznik.Attributes.Add("OnClick", "javascript: return confirm('Usunąć załącznik: " + HttpUtility.JavaScriptStringEncode(nazwa) + " ?');");
					ibUsunZalacznik.CommandArgument = e.Row.RowIndex.ToString();
					if(usunEnabled == "1")
					{
						ibUsunZalacznik.Enabled = true;
						ibUsunZalacznik.ImageUrl = "~/img/usun.png";
					}
					else
					{
						ibUsunZalacznik.Enabled = false;
						ibUsunZalacznik.ImageUrl = "~/img/usun_disabled.png";
					}
				}

				if(e.Row.FindControl("ibPodgladZalacznik") != null)
				{
					((ImageButton)e.Row.FindControl("ibPodgladZalacznik")).CommandArgument = e.Row.RowIndex.ToString();
				}
			}
		}

		/// <summary>
		/// Stores the attachment count in session. Shows divKomunikatSkladniki when there are
		/// attachments and the count in SPECYFIKACJE_SKLADNIKI_DOD_LICZBA is zero or less.
		/// gvSkladnikiSpecyfikacji_DataBound makes the same decision from its side using this
		/// count, so whichever grid binds last sets the final display.
		/// </summary>
		protected void gvSpecyfikacjeZalaczniki_DataBound(object sender, EventArgs e)
		{
			Session["SPECYFIKACJE_ZALACZNIKI_LICZBA"] = null;
			if(this.gvSpecyfikacjeZalaczniki.DataKeys != null)
			{
				Session["SPECYFIKACJE_ZALACZNIKI_LICZBA"] = this.gvSpecyfikacjeZalaczniki.DataKeys.Count;
			}

			int liczbaDodatkow = 0;
			if(Session["SPECYFIKACJE_SKLADNIKI_DOD_LICZBA"] != null)
			{
				// This count comes from the last items grid binding, which may belong to an
				// earlier request.
				liczbaDodatkow = (int)Session["SPECYFIKACJE_SKLADNIKI_DOD_LICZBA"];
			}
			if(liczbaDodatkow <= 0 && this.gvSpecyfikacjeZalaczniki.DataKeys.Count > 0)
			{
				this.divKomunikatSkladniki.Style["display"] = "block";
			}
			else
			{
				this.divKomunikatSkladniki.Style["display"] = "none";
			}
		}
		#endregion

		/// <summary>
		/// The rejection text becomes the remarks, which Zapisz saves. A record already checked
		/// goes back with POPRAW, otherwise with ODR_SPR.
		/// </summary>
		protected void btnOpiniaOdrzucZapisz_Click(object sender, EventArgs e)
		{
			tbUwagi.Text = tbOpiniaOdrzuc.Text;

			if (((SpecyfikacjeSkladnikiParametry) Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).DATA_SPRAWDZENIA !=
			    DateTime.MinValue)
			{
				DoPoprawy();
			}
			else
			{
				DoPoprawySpr();
			}
		}

		/// <summary>
		/// Does nothing beyond the postback itself.
		/// </summary>
		protected void btnOpiniaOdrzucAnuluj_Click(object sender, EventArgs e)
		{
			return;
		}

		#region Skladniki specyfiakcji
		/// <summary>
		/// Runs for the Select$ postbacks registered in Render. The row index picks the DataKeys
		/// values that build the selected item into Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]. The
		/// grid is rebound so RowDataBound highlights the new selection.
		/// </summary>
		protected void gvSkladnikiSpecyfikacji_RowCommand(Object sender, GridViewCommandEventArgs e)
		{
			// sprawdzenie parametrow
			if(e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
			{
				this.lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza ze składnikiem.");
				return;
			}

			// odczyt indeksu wiersza
			int indeksWiersza = -1;
			try
			{
				indeksWiersza = System.Convert.ToInt32(e.CommandArgument);
			}
			catch(System.Exception ex)
			{
                this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza ze składnikiem: " + ex.Message.ToString());
				return;
			}

			// ustawienie session
			Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = new
				SpecyfikacjeSkladnikiSkladnik((Guid)this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["ID_SKLADNIKA"], this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["ID_SKLADNIKA_SLOWNIK"], (Guid)this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["ID_SPECYFIKACJI"], this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["OPIS"].ToString(), this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["KOSZTY_DODATKOWE"].ToString(), this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["KWOTA"], this.gvSkladnikiSpecyfikacji.DataKeys[indeksWiersza].Values["ID_SKLADNIKA_DOD_SLOWNIK"]);
			this.gvSkladnikiSpecyfikacji.SelectedIndex = indeksWiersza;

			// bindowanie żeby wyrenderować grida
			this.gvSkladnikiSpecyfikacji.DataBind();
		}

		/// <summary>
		/// The selected item's row, matched by ID_SKLADNIKA case-insensitively, is painted gray
		/// with an orange hover. Other rows get a light-blue hover and return to WhiteSmoke, or to
		/// Gainsboro for alternating and other row states.
		/// </summary>
		protected void gvSkladnikiSpecyfikacji_RowDataBound(Object sender, GridViewRowEventArgs e)
		{
			if(e.Row.RowType == DataControlRowType.DataRow)
			{
				if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null &&
					((System.Data.DataRowView)e.Row.DataItem)["ID_SKLADNIKA"].ToString().ToUpper()
					==
					((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA.ToString().ToUpper())
				{
					e.Row.Attributes.Add("onmouseover", "javascript:style.cursor='pointer';style.backgroundColor='Orange'");
					e.Row.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
					e.Row.BackColor = System.Drawing.Color.Gray;
				}
				else
				{
					e.Row.Attributes.Add("onmouseover", "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'");

					if(e.Row.RowState == System.Web.UI.WebControls.DataControlRowState.Normal)
					{
						e.Row.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
					}
					else
					{
						e.Row.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
					}
				}
			}
		}

		/// <summary>
		/// Runs after every items grid binding and refreshes everything derived from the rows: the
		/// count of rows without a dictionary id, the attachment notice, the net and gross totals,
		/// the selected item, the item buttons, the header locks and the KSEF box.
		/// </summary>
		protected void gvSkladnikiSpecyfikacji_DataBound(object sender, EventArgs e)
		{
			this.lblKwota.Text = "";
			Session["SPECYFIKACJE_SKLADNIKI_DOD_LICZBA"] = null;
			if (gvSkladnikiSpecyfikacji.DataKeys != null && this.gvSkladnikiSpecyfikacji.DataKeys.Count > 0)
			{
				int iloscDodatkow = 0;

				// odliczanie dodatkow
				for(int i = 0; i < this.gvSkladnikiSpecyfikacji.DataKeys.Count; i++)
				{
					// A row counts when ID_SKLADNIKA_SLOWNIK equals Guid.Empty's text or is blank.
					// Example: three rows, two of them blank, give 2.
					if(this.gvSkladnikiSpecyfikacji.DataKeys[i].Values["ID_SKLADNIKA_SLOWNIK"].ToString().ToUpper() == System.Guid.Empty.ToString().ToUpper()
							   ||
							   this.gvSkladnikiSpecyfikacji.DataKeys[i].Values["ID_SKLADNIKA_SLOWNIK"].ToString().Trim() == "")
					{
						iloscDodatkow++;
					}
				}

				// ustawianie liczby dodatkow
				Session["SPECYFIKACJE_SKLADNIKI_DOD_LICZBA"] = iloscDodatkow;

				// odswiezanie informacji o zaladowanym rachunku
				int liczbaZaladowanychZalacznikow = 0;
				if(Session["SPECYFIKACJE_ZALACZNIKI_LICZBA"] != null)
				{
					liczbaZaladowanychZalacznikow = (int)Session["SPECYFIKACJE_ZALACZNIKI_LICZBA"];
				}
				if (iloscDodatkow <= 0 && liczbaZaladowanychZalacznikow > 0)
				{
					this.divKomunikatSkladniki.Style["display"] = "block";
				}
				else
				{
					this.divKomunikatSkladniki.Style["display"] = "none";
				}

				// odswiezanie danych kwoty netto
				if(this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW"] != null && this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW"] is decimal)
				{
					// The net total comes from the SUMA_SKLADNIKOW key of the first row; no other
					// row is read for it.
					this.lblKwota.Text = Wspolne.FormatujKwote(((decimal)this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW"]));
				}

				// odswiezanie danych kwoty brutto
				if(this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW_BRUTTO"] != System.DBNull.Value && this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW_BRUTTO"] is decimal)
				{
					this.tbKwotaBrutto.Text = ((decimal)this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["SUMA_SKLADNIKOW_BRUTTO"]).ToString("0.00");
				}
				

				// odswiezenie session ze składnikiem
				bool zalogowanoPoUsunieciuSkladnika = false;
				// A selected item that no longer appears among the rows, for instance after
				// deletion, is dropped from session.
				if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null)
				{
					for(int i = 0; i < this.gvSkladnikiSpecyfikacji.DataKeys.Count; i++)
					{
						if(this.gvSkladnikiSpecyfikacji.DataKeys[i].Values["ID_SKLADNIKA"].ToString().ToUpper() == ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA.ToString().ToUpper())
						{
							zalogowanoPoUsunieciuSkladnika = true;
							break;
						}
					}

					if(!zalogowanoPoUsunieciuSkladnika)
					{
						Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;
					}
				}

				// odswierzenie zaznaczonego wiersza
				if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] == null)
				{
					this.gvSkladnikiSpecyfikacji.SelectedIndex = -1;
				}
				if(this.gvSkladnikiSpecyfikacji.SelectedIndex < 0 && Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] == null && this.gvSkladnikiSpecyfikacji.DataKeys.Count > 0)
				{
					// With nothing selected, the first row becomes the selection and the grid is
					// rebound. That nested binding runs this handler again, finds the session item
					// set, and does not repeat this step.
					this.gvSkladnikiSpecyfikacji.SelectedIndex = 0;
					Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = new
						SpecyfikacjeSkladnikiSkladnik((Guid)this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["ID_SKLADNIKA"], this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["ID_SKLADNIKA_SLOWNIK"], (Guid)this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["ID_SPECYFIKACJI"], this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["OPIS"].ToString(), this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["KOSZTY_DODATKOWE"].ToString(), this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["KWOTA"], this.gvSkladnikiSpecyfikacji.DataKeys[0].Values["ID_SKLADNIKA_DOD_SLOWNIK"]);
					this.gvSkladnikiSpecyfikacji.DataBind();
				}

				// odswiezanie przyciskow
				this.UstawPrzyciskiSkladniki();

                this.UstawKontrolki();
                this.UstawKsef();
			}
		}

		protected void gvSkladnikiSpecyfikacji_SelectedIndexChanged(Object sender, EventArgs e)
		{
			// odswiezanie przyciskow
			this.UstawPrzyciskiSkladniki();
            this.UstawKontrolki();

		}

		protected void sdsSpecyfikacjeSkladniki_Selected(object sender, SqlDataSourceStatusEventArgs e)
		{
			// sprawdzenie ewentualnego błędu
			if(e.Exception != null)
			{
				this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania składników specyfikacji: " + e.Exception.ToString());
				e.ExceptionHandled = true;
				return;
			}
		}

		/// <summary>
		/// Hides every item button, then shows them only for a saved, not yet sent record outside
		/// DODAJ and KOREKTA. Add is shown in every such case, and refresh-from-contract when a
		/// contract is linked. Edit and delete need a selected item whose ID_SKLADNIKA_SLOWNIK
		/// equals Guid.Empty's text, the same test gvSkladnikiSpecyfikacji_DataBound counts.
		/// </summary>
		private void UstawPrzyciskiSkladniki()
		{
			// ustawienie domyslnych wartosci
			this.btnDodaj.Enabled = false;
			this.btnDodaj.Style["display"] = "none";
			this.btnPopraw.Enabled = false;
			this.btnPopraw.Style["display"] = "none";
			this.btnUsun.Enabled = false;
			this.btnUsun.Style["display"] = "none";
			this.btnOdswiezSkladniki.Enabled = false;
            this.btnOdswiezSkladniki.Style["display"] = "none";

			// dostepnosci przyciskow
			if(Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null && Request.Params["AKCJA"] != "DODAJ" && Request.Params["AKCJA"] != "KOREKTA")
			{
                SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

				if(currentSSP.ID_SPECYFIKACJI.ToString() != "00000000-0000-0000-0000-000000000000" && currentSSP.DATA_ZAMKNIECIA == System.DateTime.MinValue)
				{
					this.btnDodaj.Enabled = true;
					this.btnDodaj.Style["display"] = "block";

					if(currentSSP.ID_UMOWY.ToString() != "00000000-0000-0000-0000-000000000000")
					{
                        this.btnOdswiezSkladniki.Enabled = true;
                        this.btnOdswiezSkladniki.Style["display"] = "block";
					}

					if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null && ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA.ToString() != "00000000-0000-0000-0000-000000000000" && ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA_SLOWNIK.ToString() == "00000000-0000-0000-0000-000000000000")
					{
						this.btnPopraw.Enabled = true;
						this.btnPopraw.Style["display"] = "block";

						this.btnUsun.Enabled = true;
						this.btnUsun.Style["display"] = "block";
					}
				}
			}
		}

		/// <summary>
		/// Opens the item panel for a new item. When SPEC_SKLAD_DOD_SLOWNIK is T, the second
		/// dictionary list is shown and the description is locked, because choosing an entry fills
		/// it. Otherwise the first dictionary is loaded and the description is free. Amount and
		/// description are cleared, the costs box is checked, and only the add button is shown.
		/// </summary>
		protected void btnDodaj_Click(object sender, EventArgs e)
		{
            string errMess = "";

			if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
			{
                errMess = "D. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example";
				lblError.Text = Wspolne.FormatJQueryError(errMess);
				return;
			}

			// odczyt opcji czy mozna dodawac dodatki
			string dodSlownikoveValueMsg = "";
			string dodSlownikoveValue = "";
			bool ok = Data.OdczytajOpcje("SPEC_SKLAD_DOD_SLOWNIK", ref dodSlownikoveValueMsg, ref dodSlownikoveValue);
			if(!ok)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania czy składniki słownikowe: " + dodSlownikoveValueMsg);
			}

			if(dodSlownikoveValue != null && dodSlownikoveValue.ToUpper() == "T")
			{
				this.divSkladnikiSzczeglyRodzajSkladnika.Style["display"] = "none";
				this.divSkladnikiSzczeglyRodzajSkladnikaDod.Style["display"] = "block";
				this.OdswiezSkladnikiDodSlownik();
				this.ddlSkladnikiDod.SelectedValue = Guid.Empty.ToString();
				this.tbOpis.Enabled = false;
			}
			else
			{
				this.OdswiezSkladnikiSlownik();
				this.tbOpis.Enabled = true;
			}

			this.cbKosztyDodatkowe.Enabled = true;
			this.tbKwota.Enabled = true;
			this.tbKwota.Text = "";
			this.tbOpis.Text = "";
			// Guid.Empty's text matches the row OdswiezSkladnikiSlownik appends, so the selection
			// resets to it.
			this.ddlSkladnik.SelectedValue = Guid.Empty.ToString();
			this.cbKosztyDodatkowe.Enabled = true;
			this.cbKosztyDodatkowe.Checked = true;
			this.ViewState["SPECYFIKACJE_SKLADNIKI_SKLADNIK_AKCJA"] = "DODAJ";
			this.divSkladniki.Style["display"] = "none";
			this.divSkladnikiSzczegly.Style["display"] = "block";
			this.btnDodajSkladnikiSzczegoly.Style["display"] = "block";
			this.btnZapiszSkladnikiSzczegoly.Style["display"] = "none";
			this.btnUsunSkladnikiSzczegoly.Style["display"] = "none";
		}

		/// <summary>
		/// Opens the item panel to edit the selected item, filling it from
		/// Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]. The whole body is in a try block, so any
		/// failure shows as an error message instead of ending the request.
		/// </summary>
		protected void btnPopraw_Click(object sender, EventArgs e)
		{
			try
			{
				if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SPECYFIKACJI.ToString())
				{
					string errMess = "E. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example";
					lblError.Text = Wspolne.FormatJQueryError(errMess);
				}
				else if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null)
				{
					SpecyfikacjeSkladnikiSkladnik currentSSS = (SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"];

					// odczyt opcji czy mozna dodawac dodatki
					string dodSlownikoveValueMsg = "";
					string dodSlownikoveValue = "";
					bool ok = Data.OdczytajOpcje("SPEC_SKLAD_DOD_SLOWNIK", ref dodSlownikoveValueMsg, ref dodSlownikoveValue);
					if(!ok)
					{
						lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania czy składniki słownikowe: " + dodSlownikoveValueMsg);
					}

					if(dodSlownikoveValue != null && dodSlownikoveValue.ToUpper() == "T")
					{
						this.divSkladnikiSzczeglyRodzajSkladnika.Style["display"] = "none";
						this.divSkladnikiSzczeglyRodzajSkladnikaDod.Style["display"] = "block";
						this.OdswiezSkladnikiDodSlownik();
						// A stored dictionary entry that is no longer offered is added as an item
						// with the stored description, so SelectedValue can point at it.
						if(!Data.DdlZawieraWartosc(this.ddlSkladnikiDod, currentSSS.ID_SKLADNIKA_DOD_SLOWNIK.ToString()))
						{
							this.ddlSkladnikiDod.Items.Add(new System.Web.UI.WebControls.ListItem(currentSSS.OPIS, currentSSS.ID_SKLADNIKA_DOD_SLOWNIK.ToString()));
						}
						this.ddlSkladnikiDod.SelectedValue = currentSSS.ID_SKLADNIKA_DOD_SLOWNIK.ToString();
						this.tbOpis.Enabled = false;
					}
					else
					{
						this.OdswiezSkladnikiSlownik();
						this.ddlSkladnik.SelectedValue = currentSSS.ID_SKLADNIKA_SLOWNIK.ToString();
						this.tbOpis.Enabled = true;
					}

					this.cbKosztyDodatkowe.Enabled = true;
					this.tbKwota.Enabled = true;
					if(currentSSS.KWOTA != null && currentSSS.KWOTA is decimal)
					{
						// Format #.00 drops a leading zero: 1234.5 shows as 1234.50 and 0.5 as
						// .50.
						this.tbKwota.Text = ((decimal)currentSSS.KWOTA).ToString("#.00");
					}
					else
					{
						this.tbKwota.Text = "";
					}
					this.tbOpis.Text = currentSSS.OPIS;

					if(this.ddlSkladnik.SelectedValue != "")
					{
						this.cbKosztyDodatkowe.Enabled = false;
					}
					else
					{
						this.cbKosztyDodatkowe.Enabled = true;
					}

					// KOSZTY_DODATKOWE is stored as T or N; only T checks the box.
					if(currentSSS.KOSZTY_DODATKOWE.ToString().ToUpper() == "T")
					{
						this.cbKosztyDodatkowe.Checked = true;
					}
					else
					{
						this.cbKosztyDodatkowe.Checked = false;
					}

					this.ViewState["SPECYFIKACJE_SKLADNIKI_SKLADNIK_AKCJA"] = "EDYTUJ";
					this.divSkladniki.Style["display"] = "none";
					this.divSkladnikiSzczegly.Style["display"] = "block";
					this.btnZapiszSkladnikiSzczegoly.Style["display"] = "block";
					this.btnDodajSkladnikiSzczegoly.Style["display"] = "none";
					this.btnUsunSkladnikiSzczegoly.Style["display"] = "none";
				}
				else
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Musisz wybrać składnik");
				}
			}
			catch(System.Exception ex)
			{
				this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przygotowywania edycji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Opens the item panel read-only for the selected item, with only the delete button shown;
		/// the fields are filled as in btnPopraw_Click.
		/// </summary>
		protected void btnUsun_Click(object sender, EventArgs e)
		{
			if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
			{
				string errMess = "U. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example";
				lblError.Text = Wspolne.FormatJQueryError(errMess);
				return;
			}

			if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] != null)
			{
				this.cbKosztyDodatkowe.Enabled = false;
				this.tbOpis.Enabled = false;
				this.tbKwota.Enabled = false;
				this.ddlSkladnik.Enabled = false;

				SpecyfikacjeSkladnikiSkladnik currentSSS = (SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"];

				// odczyt opcji czy mozna dodawac dodatki
				string dodSlownikoveValueMsg = "";
				string dodSlownikoveValue = "";
				bool ok = Data.OdczytajOpcje("SPEC_SKLAD_DOD_SLOWNIK", ref dodSlownikoveValueMsg, ref dodSlownikoveValue);
				if(!ok)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania czy składniki słownikowe: " + dodSlownikoveValueMsg);
				}

				if(dodSlownikoveValue != null && dodSlownikoveValue.ToUpper() == "T")
				{
					this.divSkladnikiSzczeglyRodzajSkladnika.Style["display"] = "none";
					this.divSkladnikiSzczeglyRodzajSkladnikaDod.Style["display"] = "block";
					this.OdswiezSkladnikiDodSlownik();
					if(!Data.DdlZawieraWartosc(this.ddlSkladnikiDod, currentSSS.ID_SKLADNIKA_DOD_SLOWNIK.ToString()))
					{
						this.ddlSkladnikiDod.Items.Add(new System.Web.UI.WebControls.ListItem(currentSSS.OPIS, currentSSS.ID_SKLADNIKA_DOD_SLOWNIK.ToString()));
					}
					this.ddlSkladnikiDod.SelectedValue = currentSSS.ID_SKLADNIKA_DOD_SLOWNIK.ToString();
				}
				else
				{
					this.OdswiezSkladnikiSlownik();
					this.ddlSkladnik.SelectedValue = currentSSS.ID_SKLADNIKA_SLOWNIK.ToString();
				}				
				
				if(currentSSS.KWOTA != null && currentSSS.KWOTA is decimal)
				{
					this.tbKwota.Text = ((decimal)currentSSS.KWOTA).ToString("#.00");
				}
				else
				{
					this.tbKwota.Text = "";
				}
				this.tbOpis.Text = currentSSS.OPIS;

				this.ddlSkladnik.SelectedValue = currentSSS.ID_SKLADNIKA_SLOWNIK.ToString();

				if(currentSSS.KOSZTY_DODATKOWE.ToString().ToUpper() == "T")
				{
					this.cbKosztyDodatkowe.Checked = true;
				}
				else
				{
					this.cbKosztyDodatkowe.Checked = false;
				}

				this.ViewState["SPECYFIKACJE_SKLADNIKI_SKLADNIK_AKCJA"] = "USUN";
				this.divSkladniki.Style["display"] = "none";
				this.divSkladnikiSzczegly.Style["display"] = "block";
				this.btnUsunSkladnikiSzczegoly.Style["display"] = "block";
				this.btnDodajSkladnikiSzczegoly.Style["display"] = "none";
				this.btnZapiszSkladnikiSzczegoly.Style["display"] = "none";
			}
			else
			{
				this.lblError.Text = Wspolne.FormatJQueryError("Musisz wybrać składnik");
			}
		}

		/// <summary>
		/// Rebuilds the record's items from its contract through SPECYFIKACJE_SKLADNIKI_Z_UMOWY,
		/// for a saved record with a contract. The selection is cleared and the grid rebound even
		/// after an error, so the grid shows what the database holds.
		/// </summary>
		protected void btnOdswiezSkladniki_Click(object sender, EventArgs e)
		{
			string errMess = "";

			if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
			{
                errMess = "O. Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example";
				lblError.Text = Wspolne.FormatJQueryError(errMess);
				return;
			}
			errMess = "";

			if(Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
			{
				SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

				if(currentSSP.ID_SPECYFIKACJI.ToString() != "00000000-0000-0000-0000-000000000000" && currentSSP.ID_UMOWY.ToString() != "00000000-0000-0000-0000-000000000000")
				{
					System.Data.SqlClient.SqlCommand cmdSkl = new System.Data.SqlClient.SqlCommand();
					cmdSkl.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_Z_UMOWY]";
					cmdSkl.CommandType = System.Data.CommandType.StoredProcedure;
					cmdSkl.Connection = this.conn;
					cmdSkl.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
					cmdSkl.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
					cmdSkl.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16));

					cmdSkl.Parameters["@P_ID_UMOWY"].Value = currentSSP.ID_UMOWY;
					cmdSkl.Parameters["@P_ID_SPECYFIKACJI"].Value = currentSSP.ID_SPECYFIKACJI;

					Data.WykonajCommand(cmdSkl, ref errMess);

					if(errMess != "")
					{
						lblError.Text = Wspolne.FormatJQueryError(errMess);
					}

					// odwierzenie danych na gridzie
					Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;
					this.gvSkladnikiSpecyfikacji.DataBind();
				}
			}
		}

        /// <summary>
        /// Labels the amount as gross for MENADZERSKA T and as net otherwise. For a saved record
        /// that was sent but not accepted, a user without the approval right gets the header
        /// locked, unless SPEC_EDYCJA_NUMERU_PO_AKCEPT holds a value other than empty or N.
        /// Example: T keeps the fields editable; N locks them.
        /// </summary>
        private void UstawKontrolki()
        {
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null && Request.Params["AKCJA"] != "DODAJ" && Request.Params["AKCJA"] != "KOREKTA")
            {
                SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

                this.lblKwotaNettoNazwa.Text = (currentSSP.MENADZERSKA != null && currentSSP.MENADZERSKA.ToUpper() == "T") ? "Kwota brutto:" : "Kwota netto:";

                if (currentSSP.ID_SPECYFIKACJI.ToString() !=  "00000000-0000-0000-0000-000000000000")
                {
                    string userMessage = "";
                    bool zatwierdzanie = Prawa.Odczytaj("PL#SPECYFIKACJE#ZATWIERDZANIE", Prawa.Rodzaj.PRAWO_WYKONANIE, ref userMessage);
                    if (userMessage != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(userMessage);
                        return;
                    }

                    // AKCEPTACJA is compared upper-cased with TRUE, so any casing of true counts.
                    if (currentSSP.DATA_ZAMKNIECIA != DateTime.MinValue && currentSSP.AKCEPTACJA.ToUpper() != "TRUE" && !zatwierdzanie)
                    {
                        string OpcjaAcceptChangeNrValue = "";
                        bool ok = Data.OdczytajOpcje("SPEC_EDYCJA_NUMERU_PO_AKCEPT", ref userMessage, ref OpcjaAcceptChangeNrValue);
                        if (!ok)
                        {
                            lblError.Text = Wspolne.FormatJQueryError(userMessage);
                        }

                        if (OpcjaAcceptChangeNrValue == null || OpcjaAcceptChangeNrValue == "" || OpcjaAcceptChangeNrValue == "N")
                        {
                            this.UstawDoPrzegladaj();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Loads the first item dictionary for the record's contract, or disables the list when
		/// UMOWA_JEST is false. It then appends a Dodatkowy row with Guid.Empty as id, so the reset
		/// in btnDodaj_Click has a value to select. A database error returns before that row is
		/// added and before binding.
		/// </summary>
		private void OdswiezSkladnikiSlownik()
		{
			SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];
			
			if(currentSSP.UMOWA_JEST)
			{
				System.Data.SqlClient.SqlCommand selectCmd = new System.Data.SqlClient.SqlCommand();
				selectCmd.CommandText = "dbo.S_SKLADNIKOW_FAKTURY_LIST";
				selectCmd.CommandType = System.Data.CommandType.StoredProcedure;
				selectCmd.Connection = conn;
				selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier));

				selectCmd.Parameters["@P_ID_UMOWY"].Value = currentSSP.ID_UMOWY;
				
				string errMess = "";
				Data.GetTable(selectCmd, this.dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST, ref errMess);
				if(errMess != "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Bład podczas odświeżania słownika składników: " + errMess.ToString());
					return;
				}
			}
			else
			{
				this.ddlSkladnik.Enabled = false;
			}

			System.Data.DataRow row = dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST.NewRow();
			row["NAZWA"] = "Dodatkowy";
			row["ID_SKLADNIKA"] = System.Guid.Empty;
			dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST.Rows.Add(row);

			this.ddlSkladnik.DataBind();
		}

		/// <summary>
		/// Loads the second dictionary for the contract and keeps each entry's OPIS in a SortedList
		/// keyed by upper-cased ID_SKLADNIKA in Session["SPEC_SKL_DOD_OPISY"], for use by
		/// ddlSkladnikiDod_SelectedIndexChanged. SortedList.Add throws on a repeated key, so the
		/// ids must be unique. A -Wybierz- row with Guid.Empty is appended before binding.
		/// </summary>
		private void OdswiezSkladnikiDodSlownik()
		{
			SpecyfikacjeSkladnikiParametry currentSSP = (SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];
			Session["SPEC_SKL_DOD_OPISY"] = null;

			if(currentSSP.UMOWA_JEST)
			{
				System.Data.SqlClient.SqlCommand selectCmd = new System.Data.SqlClient.SqlCommand();
				selectCmd.CommandText = "dbo.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST";
				selectCmd.CommandType = System.Data.CommandType.StoredProcedure;
				selectCmd.Connection = conn;
				selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier));

				selectCmd.Parameters["@P_ID_UMOWY"].Value = currentSSP.ID_UMOWY;

				string errMess = "";
				Data.GetTable(selectCmd, this.dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST, ref errMess);
				if(errMess != "")
				{
					this.lblError.Text = Wspolne.FormatJQueryError("Bład podczas odświeżania słownika składników dodatkowych: " + errMess.ToString());
					return;
				}

				// slownik opisow dodatkow
				System.Collections.SortedList opisy = new System.Collections.SortedList();
				for(int i = 0; i < dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST.Rows.Count; i++)
				{
					opisy.Add(dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST.Rows[i]["ID_SKLADNIKA"].ToString().ToUpper(), dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST.Rows[i]["OPIS"].ToString());
				}
				Session["SPEC_SKL_DOD_OPISY"] = opisy;
			}
			else
			{
				this.ddlSkladnikiDod.Enabled = false;
			}

			System.Data.DataRow row = dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST.NewRow();
			row["NAZWA"] = "-Wybierz-";
			row["ID_SKLADNIKA"] = System.Guid.Empty;
			dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST.Rows.Add(row);

			this.ddlSkladnikiDod.DataBind();
		}

		/// <summary>
		/// On success the grid rebinds and the panel closes; on failure the panel stays open with
		/// the error shown.
		/// </summary>
		protected void btnZapiszSkladnikiSzczegoly_Click(object sender, EventArgs e)
		{
			if(this.ZapiszSkladnik())
			{
				this.gvSkladnikiSpecyfikacji.DataBind();
				this.divSkladnikiSzczegly.Style["display"] = "none";
				this.divSkladniki.Style["display"] = "block";
			}
		}

		/// <summary>
		/// Same pattern as btnZapiszSkladnikiSzczegoly_Click, for deletion.
		/// </summary>
		protected void btnUsunSkladnikiSzczegoly_Click(object sender, EventArgs e)
		{
			if(this.UsunSkladnik())
			{
				this.gvSkladnikiSpecyfikacji.DataBind();
				this.divSkladnikiSzczegly.Style["display"] = "none";
				this.divSkladniki.Style["display"] = "block";
			}
		}

		/// <summary>
		/// Same pattern as btnZapiszSkladnikiSzczegoly_Click, for insertion.
		/// </summary>
		protected void btnDodajSkladnikiSzczegoly_Click(object sender, EventArgs e)
		{
			if(this.DodajSkladnik())
			{
				this.gvSkladnikiSpecyfikacji.DataBind();
				this.divSkladnikiSzczegly.Style["display"] = "none";
				this.divSkladniki.Style["display"] = "block";
			}
		}

		/// <summary>
		/// Closes the panel without writing.
		/// </summary>
		protected void btnAnulujSkladnikiSzczegoly_Click(object sender, EventArgs e)
		{
			this.divSkladniki.Style["display"] = "block";
			this.divSkladnikiSzczegly.Style["display"] = "none";
		}

		/// <summary>
		/// Updates the selected item through SPECYFIKACJE_SKLADNIKI_BATCH with UPDATE, taking the
		/// amount, description, costs flag and dictionary ids from the panel. Returns false with
		/// lblError set on a guard mismatch, missing selection, bad amount, failed option read,
		/// missing required dictionary choice or database error.
		/// </summary>
		private bool ZapiszSkladnik()
		{
			if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
			{
				lblError.Text = Wspolne.FormatJQueryError("Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example");
				return false;
			}

			if(Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] == null)
			{
				lblError.Text = Wspolne.FormatJQueryError("Brak parametru SPECYFIKACJE_SKLADNIKI_SKLADNIK. Zaloguj się ponownie.");
				return false;
			}

			try
			{
				// odczyt parametrow formatki
				System.Data.SqlClient.SqlCommand cmdSkladnikiBatch = new System.Data.SqlClient.SqlCommand();
				cmdSkladnikiBatch.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_BATCH]";
				cmdSkladnikiBatch.CommandType = System.Data.CommandType.StoredProcedure;
				cmdSkladnikiBatch.Connection = conn;
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SPECYFIKACJI"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA_SLOWNIK"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Money, 4, "KWOTA"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 256, "OPIS"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOSZTY_DODATKOWE", System.Data.SqlDbType.VarChar, 1, "KOSZTY_DODATKOWE"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA_DOD_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA_DOD_SLOWNIK"));

				cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA"].Value = ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA;
				cmdSkladnikiBatch.Parameters["@P_ID_SPECYFIKACJI"].Value = ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SPECYFIKACJI;
				cmdSkladnikiBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";

				if(this.tbKwota.Text != "")
				{
					try
					{
						// The zł suffix is stripped, the text parsed with the current culture and
						// rounded to two places with banker's rounding. Example with a period
						// decimal separator: 12.345 becomes 12.34 and 12.355 becomes 12.36. Text
						// that still fails to parse shows Niepoprawna kwota.
						cmdSkladnikiBatch.Parameters["@P_KWOTA"].Value = decimal.Round(Convert.ToDecimal(this.tbKwota.Text.Replace("zł", "")), 2);
					}
					catch
					{
						lblError.Text = Wspolne.FormatJQueryError("Niepoprawna kwota");
						return false;
					}
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_KWOTA"].Value = System.DBNull.Value;
				}
				cmdSkladnikiBatch.Parameters["@P_OPIS"].Value = this.tbOpis.Text;

				if(this.cbKosztyDodatkowe.Checked)
				{
					cmdSkladnikiBatch.Parameters["@P_KOSZTY_DODATKOWE"].Value = "T";
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_KOSZTY_DODATKOWE"].Value = "N";
				}

				// sprawdzenie ktorego slownika uzyc
				if(this.ddlSkladnik.SelectedValue.ToString().ToUpper() != System.Guid.Empty.ToString().ToUpper()
					   && this.divSkladnikiSzczeglyRodzajSkladnika.Style["display"] != "none")
				{
					// The first dictionary id is sent only when its panel section is visible and
					// an entry other than the appended Guid.Empty row is chosen.
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_SLOWNIK"].Value = new Guid(this.ddlSkladnik.SelectedValue);
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_SLOWNIK"].Value = System.DBNull.Value;
				}

				// sprawdzenie ktorego slownika dodatkowego uzyc
				if(this.ddlSkladnikiDod.SelectedValue.ToString().ToUpper() != System.Guid.Empty.ToString().ToUpper()
					   && this.divSkladnikiSzczeglyRodzajSkladnikaDod.Style["display"] != "none")
				{
					// The same rule applies to the second dictionary and its panel section.
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_DOD_SLOWNIK"].Value = new Guid(this.ddlSkladnikiDod.SelectedValue);
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_DOD_SLOWNIK"].Value = System.DBNull.Value;
				}

                // walidacja slownika dodatkowego
				SpecyfikacjeSkladnikiSkladnik currentSSS = (SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"];
				string errMess = "";
				string dodSlownikoveValue = "";
				
				bool ok = Data.OdczytajOpcje("SPEC_SKLAD_DOD_SLOWNIK", ref errMess, ref dodSlownikoveValue);
				if(!ok)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania czy składniki słownikowe: " + errMess);
					return false;
				}
                // With SPEC_SKLAD_DOD_SLOWNIK T, an entry from the second dictionary is required
                // only if the item already had one; an item saved without one can still be updated
                // without one.
                if(dodSlownikoveValue != null && dodSlownikoveValue.ToUpper() == "T" && cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_DOD_SLOWNIK"].Value == System.DBNull.Value && currentSSS.ID_SKLADNIKA_DOD_SLOWNIK != System.Guid.Empty)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie wybrano rodzaju składnika dodatkowego.");
                    return false;
                }

				// zapis do bazy danych
				Data.WykonajCommand(cmdSkladnikiBatch, ref errMess);
				if(errMess != "")
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu składnika: " + errMess);
					return false;
				}
			}
			catch(Exception exc)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd w metodzie zapisu składnika: " + exc.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Inserts a new item with a fresh Guid for the session record. The field rules match
		/// ZapiszSkladnik, except that with SPEC_SKLAD_DOD_SLOWNIK T a second-dictionary entry is
		/// required for every insert.
		/// </summary>
		private bool DodajSkladnik()
		{
			if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
			{
				lblError.Text = Wspolne.FormatJQueryError("Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example");
				return false;
			}

			try
			{
				// uzupelnenie danych potrzebnych do dodawania
				Guid idSkladnika = System.Guid.NewGuid();

				// odczyt parametrow formatki
				System.Data.SqlClient.SqlCommand cmdSkladnikiBatch = new System.Data.SqlClient.SqlCommand();
				cmdSkladnikiBatch.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_BATCH]";
				cmdSkladnikiBatch.CommandType = System.Data.CommandType.StoredProcedure;
				cmdSkladnikiBatch.Connection = conn;
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SPECYFIKACJI"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA_SLOWNIK"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Money, 4, "KWOTA"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 256, "OPIS"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOSZTY_DODATKOWE", System.Data.SqlDbType.VarChar, 1, "KOSZTY_DODATKOWE"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA_DOD_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA_DOD_SLOWNIK"));

				cmdSkladnikiBatch.Parameters["@P_ID_SPECYFIKACJI"].Value = ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
				cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA"].Value = idSkladnika;
				cmdSkladnikiBatch.Parameters["@P_OPERACJA"].Value = "INSERT";

				if(this.tbKwota.Text != "")
				{
					try
					{
						cmdSkladnikiBatch.Parameters["@P_KWOTA"].Value = decimal.Round(Convert.ToDecimal(this.tbKwota.Text.Replace("zł", "")), 2);
					}
					catch
					{
						lblError.Text = Wspolne.FormatJQueryError("Niepoprawna kwota");
						return false;
					}
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_KWOTA"].Value = System.DBNull.Value;
				}
				cmdSkladnikiBatch.Parameters["@P_OPIS"].Value = this.tbOpis.Text;

				if(this.cbKosztyDodatkowe.Checked)
				{
					cmdSkladnikiBatch.Parameters["@P_KOSZTY_DODATKOWE"].Value = "T";
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_KOSZTY_DODATKOWE"].Value = "N";
				}

				// sprawdzenie ktorego slownika uzyc
				if(this.ddlSkladnik.SelectedValue.ToString().ToUpper() != System.Guid.Empty.ToString().ToUpper()
					   && this.divSkladnikiSzczeglyRodzajSkladnika.Style["display"] != "none")
				{
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_SLOWNIK"].Value = new Guid(this.ddlSkladnik.SelectedValue);
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_SLOWNIK"].Value = System.DBNull.Value;
				}

				// sprawdzenie ktorego slownika dodatkowego uzyc
				if(this.ddlSkladnikiDod.SelectedValue.ToString().ToUpper() != System.Guid.Empty.ToString().ToUpper()
					   && this.divSkladnikiSzczeglyRodzajSkladnikaDod.Style["display"] != "none")
				{
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_DOD_SLOWNIK"].Value = new Guid(this.ddlSkladnikiDod.SelectedValue);
				}
				else
				{
					cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_DOD_SLOWNIK"].Value = System.DBNull.Value;
				}

                // walidacja slownika dodatkowego
				string errMess = "";
				string dodSlownikoveValue = "";

				bool ok = Data.OdczytajOpcje("SPEC_SKLAD_DOD_SLOWNIK", ref errMess, ref dodSlownikoveValue);
				if(!ok)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania czy składniki słownikowe: " + errMess);
					return false;
				}
				if(dodSlownikoveValue != null && dodSlownikoveValue.ToUpper() == "T" && cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_DOD_SLOWNIK"].Value == System.DBNull.Value)
				{
					lblError.Text = Wspolne.FormatJQueryError("Nie wybrano rodzaju składnika dodatkowego.");
					return false;
				}

				// zapis do bazy danych
				Data.WykonajCommand(cmdSkladnikiBatch, ref errMess);
				if(errMess != "")
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu składnika: " + errMess);
					return false;
				}
			}
			catch(Exception exc)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd w metodzie zapisu składnika: " + exc.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Deletes the selected item and, on success, clears the selection so the next grid binding
		/// selects the first row.
		/// </summary>
		private bool UsunSkladnik()
		{
			if(this.tbIdSpecyfikacji.Text != ((SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
			{
				lblError.Text = Wspolne.FormatJQueryError("Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres admin@firma.example");
				return false;
			}

			try
			{
				// usuwanie składnika
				System.Data.SqlClient.SqlCommand cmdSkladnikiBatch = new System.Data.SqlClient.SqlCommand();
				cmdSkladnikiBatch.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_BATCH]";
				cmdSkladnikiBatch.CommandType = System.Data.CommandType.StoredProcedure;
				cmdSkladnikiBatch.Connection = conn;
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SPECYFIKACJI"));
				cmdSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));

				cmdSkladnikiBatch.Parameters["@P_ID_SKLADNIKA"].Value = ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA;
				cmdSkladnikiBatch.Parameters["@P_ID_SPECYFIKACJI"].Value = ((SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SPECYFIKACJI;
				cmdSkladnikiBatch.Parameters["@P_OPERACJA"].Value = "DELETE";

				string errMess = "";
				bool ok = Data.WykonajCommand(cmdSkladnikiBatch, ref errMess);
				if(ok)
				{
					Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;
				}
				else
				{
					lblError.Text = Wspolne.FormatJQueryError(errMess);
					return false;
				}
			}
			catch(Exception exc)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd w metodzie zapisu składnika: " + exc.ToString());
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// A non-empty value sets the description to the entry's text, empties the amount, unchecks
		/// costs, and locks amount, description and costs. An empty value unlocks them and checks
		/// costs.
		/// </summary>
		protected void ddlSkladnik_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.ddlSkladnik.SelectedValue != "")
			{
				this.tbKwota.Text = "";
				this.tbKwota.Enabled = false;
				this.tbOpis.Text = this.ddlSkladnik.SelectedItem.Text;
				this.cbKosztyDodatkowe.Enabled = false;
				this.cbKosztyDodatkowe.Checked = false;
				this.tbOpis.Enabled = false;
			}
			else
			{
				this.tbKwota.Enabled = true;
				this.cbKosztyDodatkowe.Enabled = true;
				this.cbKosztyDodatkowe.Checked = true;
				this.tbOpis.Text = "";
				this.tbOpis.Enabled = true;
			}
		}

		/// <summary>
		/// The description comes from the chosen entry's text. When Session["SPEC_SKL_DOD_OPISY"]
		/// holds the entry's id, compared upper-cased, the stored OPIS replaces it.
		/// </summary>
		protected void ddlSkladnikiDod_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.ddlSkladnikiDod.SelectedValue != "")
			{
				this.tbOpis.Text = this.ddlSkladnikiDod.SelectedItem.Text;
			}
			else
			{
				this.tbOpis.Text = "";
			}

			if(Session["SPEC_SKL_DOD_OPISY"] != null && this.ddlSkladnikiDod.SelectedValue != "")
			{
				System.Collections.SortedList opisy = (System.Collections.SortedList)Session["SPEC_SKL_DOD_OPISY"];
				for(int i = 0; i < opisy.Count; i++)
				{
					if(opisy.GetKey(i).ToString().ToUpper() == this.ddlSkladnikiDod.SelectedValue.ToString().ToUpper())
					{
						this.tbOpis.Text = opisy[opisy.GetKey(i)].ToString();
						break;
					}
				}
			}
		}

		/// <summary>
		/// A new issue date can change the KSEF rule and the payment date, so both are recomputed
		/// before the save button is shown.
		/// </summary>
		protected void tbDataWystawienia_TextChanged(object sender, EventArgs e)
		{
			this.UstawKsef();
			this.PrzypiszDatePlatnosci();
			this.btnZapisz.Enabled=true;
			this.btnZapisz.Style["display"]="block";
		}

		/// <summary>
		/// Writes the box state into the KSEF column of the session row, reruns UstawKsef, which
		/// may force the box again, and shows the save button.
		/// </summary>
		protected void cbKsef_CheckedChanged(object sender, EventArgs e)
		{
			if(Session["SPECYFIKACJE_LIST"] != null)
			{
				((DataTable)Session["SPECYFIKACJE_LIST"]).Rows[0]["KSEF"] = this.cbKsef.Checked ? "N" : "T";
				this.UstawKsef();
				this.btnZapisz.Enabled=true;
				this.btnZapisz.Style["display"]="block";
			}
		}
	}
}
