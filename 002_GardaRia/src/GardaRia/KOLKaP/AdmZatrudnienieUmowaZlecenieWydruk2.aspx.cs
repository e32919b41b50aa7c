/*
 * Renders a printable contract-of-mandate document as HTML and records that it was printed.
 * Page_Load points the shared conn at the connection string kept in session. On a first request
 * with an employment row in session, it calls Inicjuj and then Wydrukowana. Inicjuj reads two
 * option flags, fills the RAP_UMOWA_ZLECENIE table from a stored procedure, writes derived amount
 * texts back into its first row and builds the whole document into literal. Wydrukowana then calls
 * a batch procedure to mark the record as printed when the session row has no print date yet.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GalleLio.KOLKaP.Kadry.Forms;
using System.Web.Caching;
using System.Globalization;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using System.Text;

namespace GardaRia.KOLKaP
{
	public class AdmZatrudnienieUmowaZlecenieWydruk2 : System.Web.UI.Page
	{
		/// <summary>
		/// Typed dataset created in InitializeComponent; Inicjuj fills its RAP_UMOWA_ZLECENIE
		/// table, writes the computed SLOWNIE and PRZYSLUGUJE_* columns into row 0, and then reads
		/// those columns back while building the HTML.
		/// </summary>
		protected DsZatrudnienie dsZatrudnienie;
		/// <summary>
		/// Created without a connection string in InitializeComponent; Page_Load must assign the
		/// session connection string before either stored-procedure call in this class runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected HtmlForm Form1;
		/// <summary>
		/// Receives the whole generated document as one HTML string; it stays unset when the
		/// procedure fails or returns no rows.
		/// </summary>
		protected Literal literal;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Without a session connection string the page writes the no-session message and
			// stops, so no query runs and no print mark is attempted.
			if (Session["CONNECTION_STRING"] != null)
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}
			// Disables caching so each request rebuilds the document from current data.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// Only the first, non-postback request builds the document and attempts the print
			// mark.
			if (!this.IsPostBack)
			{
				if (Session["ZATRUDNIENIE_ROW"] != null)
				{
					Inicjuj();
					// Inicjuj returns no result, so this call runs whatever Inicjuj wrote to the
					// response; Wydrukowana repeats its own session check.
					Wydrukowana();
				}
			}
		}

		/// <summary>
		/// Builds the document from the first row of the procedure result. Errors go straight into
		/// the response through Response.Write and stop the build, except option-read failures,
		/// which are reported and then leave the option off unless its value was still set.
		/// </summary>
		private void Inicjuj()
		{
			string error = "";
			// Stays DBNull if the session row is missing, and is then passed as a null contract id
			// to the procedure.
			object ID_UMOWY = DBNull.Value;
			object ID_STANOWISKA = DBNull.Value;
			if (Session["ZATRUDNIENIE_ROW"] != null)
			{
				Zatrudnienie.ZatrudnienieRow zr = new Zatrudnienie.ZatrudnienieRow();
				zr = (Zatrudnienie.ZatrudnienieRow)(Session["ZATRUDNIENIE_ROW"]);
				ID_UMOWY = zr.ID_UMOWY;
				ID_STANOWISKA = zr.ID_STANOWISKA;
			}

			//REJESTR_GODZIN
			string CZY_REJESTR_GODZIN_OPCJA = "";
			string CZY_REJESTR_GODZIN_OPCJA_U = "";
			bool CZY_REJESTR_GODZIN = false;
			// A read failure is reported but does not stop the build, and the first ref value is
			// used only in that error text. The flag is set only when the second ref value
			// upper-cased equals T, so t or T enables it, while null, empty or N leave it off.
			if (!Data.OdczytajOpcje("ZLECENIA_REJESTR_GODZIN", ref CZY_REJESTR_GODZIN_OPCJA, ref CZY_REJESTR_GODZIN_OPCJA_U))
			{
				Response.Write(Wspolne.FormatError("Błąd podczas odczytu parametru ZLECENIA_REJESTR_GODZIN: " + CZY_REJESTR_GODZIN_OPCJA));
			}
			if (CZY_REJESTR_GODZIN_OPCJA_U != null && CZY_REJESTR_GODZIN_OPCJA_U.ToUpper() == "T")
			{
				CZY_REJESTR_GODZIN = true;
			}

			//MIN_WYNAGRODZENIE
			string CZY_MIN_WYN_OPCJA = "";
			string CZY_MIN_WYN_OPCJA_U = "";
			bool CZY_MIN_WYN = false;
			// Same rule as the hour-register option; this flag later decides whether the
			// minimum-wage clause is added, which shifts the numbers of every clause after it.
			if (!Data.OdczytajOpcje("ZLECENIA_MIN_WYN_INFO", ref CZY_MIN_WYN_OPCJA, ref CZY_MIN_WYN_OPCJA_U))
			{
				Response.Write(Wspolne.FormatError("Błąd podczas odczytu parametru ZLECENIA_MIN_WYN_INFO: " + CZY_MIN_WYN_OPCJA));
			}
			if (CZY_MIN_WYN_OPCJA_U != null && CZY_MIN_WYN_OPCJA_U.ToUpper() == "T")
			{
				CZY_MIN_WYN = true;
			}

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			cmd.CommandText = "dbo.[RAP_UMOWA_ZLECENIE]";
			cmd.CommandType = CommandType.StoredProcedure;
			
			cmd.Connection = conn;
			// Only the contract id receives a value here; the result rows are read into the typed
			// table by Data.GetTable.
			cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
			cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYPLATY", System.Data.SqlDbType.DateTime, 8));
			cmd.Parameters["@P_ID_UMOWY"].Value = ID_UMOWY;
			// Cleared first so the fill replaces any rows already in the table rather than adding
			// to them.
			dsZatrudnienie.RAP_UMOWA_ZLECENIE.Clear();
			error = "";
			Data.GetTable(cmd, dsZatrudnienie.RAP_UMOWA_ZLECENIE, ref error);
			// A non-empty error string from GetTable means the fill failed; the build stops and
			// literal stays empty.
			if (error != "")
			{
				Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
				return;
			}
			//Odczyt danych do wydruku

			if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows.Count > 0)
			{
				// Everything below reads only row 0; any further rows the procedure returns are
				// ignored.
				bool PRZYSLUGUJE_WYNAGRODZENIE_KWOTA_ZWYKLA = false;
				bool ROZLICZANA_MIESIECZNIE = false;
				string RODZAJ_KWOTY = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["RODZAJ_KWOTY"].ToString();
				bool NA_GODZINE = false;
				// Unlike the option flags, these columns are compared case-sensitively with T; an
				// empty value, including DBNull, leaves the flag false.
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["ROZLICZANA_MIESIECZNIE"].ToString() != "")
				{
					ROZLICZANA_MIESIECZNIE = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["ROZLICZANA_MIESIECZNIE"].ToString() == "T" ? true : false;
				}
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["NA_GODZINE"].ToString() != "")
				{
					NA_GODZINE = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["NA_GODZINE"].ToString() == "T" ? true : false;
				}


				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows.Count > 0)
				{
					// Chooses the wording of clause 2 from two amounts. A value counts as empty
					// when its text holds nothing but commas and zeros. So DBNull or 0,00 counts
					// as empty, while 1500,00 (which leaves 15) does not.
					string PRZYSLUGUJE_WYNAGRODZENIE_KWOTA = "przysługuje wynagrodzenie w wysokości ";
					if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_UMOWA"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_UMOWA"].ToString().Replace(",", "").Replace("0", "") != "")
					{
						// Both amounts present: the stated amount goes into the main sentence and
						// KWOTA_WYDRUK into PRZYSLUGUJE_WYNAGRODZENIE_KWOTA_WYDRUK. The flag then
						// makes clause 2 print that extra text after Ponadto.
						if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_WYDRUK"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_WYDRUK"].ToString().Replace(",", "").Replace("0", "") != "")
						{
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["SLOWNIE"] = KwotaSlownie.Konwertuj(dsZatrudnienie.RAP_UMOWA_ZLECENIE[0].KWOTA_UMOWA);
							// For KWOTA_UMOWA 1500,00 this gives the prefix followed by 1500,00 zł
							// and then the RODZAJ_KWOTY text.
							PRZYSLUGUJE_WYNAGRODZENIE_KWOTA = PRZYSLUGUJE_WYNAGRODZENIE_KWOTA + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_UMOWA"].ToString() + " zł " + RODZAJ_KWOTY;
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"] = PRZYSLUGUJE_WYNAGRODZENIE_KWOTA;
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA_WYDRUK"] = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_WYDRUK"].ToString();
							PRZYSLUGUJE_WYNAGRODZENIE_KWOTA_ZWYKLA = true;
						}
						else
						{
							// Stated amount without a separate print text: same sentence and
							// amount in words, but no Ponadto section.
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["SLOWNIE"] = KwotaSlownie.Konwertuj(dsZatrudnienie.RAP_UMOWA_ZLECENIE[0].KWOTA_UMOWA);
							PRZYSLUGUJE_WYNAGRODZENIE_KWOTA = PRZYSLUGUJE_WYNAGRODZENIE_KWOTA + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_UMOWA"].ToString() + " zł " + RODZAJ_KWOTY;
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"] = PRZYSLUGUJE_WYNAGRODZENIE_KWOTA;
						}
					}
					else
					{
						// No stated amount but a print text: the print text replaces the whole
						// sentence, and SLOWNIE is not computed here, so it keeps the value the
						// procedure returned.
						if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_WYDRUK"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_WYDRUK"].ToString().Replace(",", "").Replace("0", "") != "")
						{
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"] = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_WYDRUK"];
						}
						else
						{
							// Neither value counts as present, yet the standard sentence and words
							// are still built from KWOTA_UMOWA, so a zero amount prints as that
							// amount.
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["SLOWNIE"] = KwotaSlownie.Konwertuj(dsZatrudnienie.RAP_UMOWA_ZLECENIE[0].KWOTA_UMOWA);
							PRZYSLUGUJE_WYNAGRODZENIE_KWOTA = PRZYSLUGUJE_WYNAGRODZENIE_KWOTA + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA_UMOWA"].ToString() + " zł " + RODZAJ_KWOTY;
							dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"] = PRZYSLUGUJE_WYNAGRODZENIE_KWOTA;
						}
					}
				}

				string FIRMA = "";
				// Each non-empty part is HTML-encoded before the <br /> separators are added, so
				// FIRMA is later inserted without a second encoding. The city joins the postal
				// code on the same line after a space, and an empty first name line makes the text
				// start with <br />.
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_NAZWA_PELNA_1"].ToString() != "") FIRMA = HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_NAZWA_PELNA_1"].ToString());
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_NAZWA_PELNA_2"].ToString() != "") FIRMA = FIRMA + "<br />" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_NAZWA_PELNA_2"].ToString());
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_ADRES_1"].ToString() != "") FIRMA = FIRMA + "<br />" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_ADRES_1"].ToString());
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_ADRES_2"].ToString() != "") FIRMA = FIRMA + "<br />" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_ADRES_2"].ToString());
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_KOD_POCZT"].ToString() != "") FIRMA = FIRMA + "<br />" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_KOD_POCZT"].ToString());
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_MIASTO"].ToString() != "") FIRMA = FIRMA + " " + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["FIRMA_MIASTO"].ToString());

				string PRACOWNIK = "";
				// Kept as raw text; it is encoded only when combined with PESEL in the HTML.
				PRACOWNIK = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_IMIE"].ToString() + " " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_NAZWISKO"].ToString();

				string PRACOWNIK_ADRES = "";
				// A flat number, when present, is appended after a slash, giving kod miejscowość,
				// ulica nr_domu / nr_lokalu; otherwise the address ends at the house number.
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_NR_LOKALU"].ToString() != "")
				{
					PRACOWNIK_ADRES = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_KOD_POCZTOWY"].ToString() + " " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_MIEJSCOWOSC"].ToString()
						+ ", " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_ULICA"].ToString() + " "
						+ dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_NR_DOMU"].ToString()
						+ " / " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_NR_LOKALU"].ToString();
				}
				else
				{
					PRACOWNIK_ADRES = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_KOD_POCZTOWY"].ToString() + " " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_MIEJSCOWOSC"].ToString()
						+ ", " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_ULICA"].ToString() + " "
						+ dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRACOWNIK_NR_DOMU"].ToString();
				}

				PRACOWNIK_ADRES = "zam. " + PRACOWNIK_ADRES;

				string PESEL = "";
				PESEL = " PESEL " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PESEL"].ToString();

				// Each date falls back to the column's own text, which is empty for DBNull, and is
				// formatted yyyy-MM-dd only when the column holds a DateTime.
				string DATA_PODPISANIA = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_PODPISANIA"].ToString();
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_PODPISANIA"] is DateTime)
				{
					DATA_PODPISANIA = ((DateTime)dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_PODPISANIA"]).ToString("yyyy-MM-dd");
				}
				string DATA_OD = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"].ToString();
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] is DateTime)
				{
					DATA_OD = ((DateTime)dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"]).ToString("yyyy-MM-dd");
				}
				string DATA_ZAKONCZENIA = dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_ZAKONCZENIA"].ToString();
				if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_ZAKONCZENIA"] is DateTime)
				{
					DATA_ZAKONCZENIA = ((DateTime)dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_ZAKONCZENIA"]).ToString("yyyy-MM-dd");
				}
				string DATY = "";
				// ILOSC_DNI is printed as the procedure supplies it; nothing here recomputes it
				// from the two dates.
				DATY = "w okresie od dnia " + DATA_OD + " do dnia " + DATA_ZAKONCZENIA + " tj. " + dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["ILOSC_DNI"].ToString() + " dni";

				// User data is HTML-encoded first, and only afterwards are newlines turned into
				// <br />, so line breaks survive while markup in the data shows as text.
				StringBuilder sb = new StringBuilder();
				sb.Append("<div>");
				sb.Append("<div style='text-align:center; font-size:18pt; font-weight: Bold'>UMOWA " + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["NAZWA_UMOWY"].ToString()) + "</div>");
				sb.Append("</div>");

				sb.Append("<div style='height:20px'>&nbsp;</div>");

				sb.Append("<div>");
				sb.Append("<div style='float:left; width:120px'>Zawarta w dniu </div>");
				sb.Append("<div>" + HttpUtility.HtmlEncode(DATA_PODPISANIA) + "</div>");
				sb.Append("</div>");


				sb.Append("<div>");
				sb.Append("<div style='float:left; width:120px'>pomiędzy </div>");
				sb.Append("<div style='float:left; font-weight: Bold'>" + FIRMA + "</div>");
				sb.Append("</div>");
				sb.Append("<div style='clear:both'>zwanym dalej Zleceniodawcą reprezentowanym przez:</div>");

				sb.Append("<div>");
				sb.Append("<div style='float:left; width:90px'>Pana(ią) </div>");
				// The null-conditional guards a null value, while DBNull yields an empty name.
				sb.Append("<div style='font-weight: Bold'>" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["REPREZENTANT"]?.ToString()) + "</div>");
				sb.Append("</div>");

				sb.Append("<div>");
				sb.Append("<div style='float:left; width:90px'>a Panem(ią) </div>");
				sb.Append("<div style='float:left; font-weight: Bold'>" + HttpUtility.HtmlEncode(PRACOWNIK + PESEL) + "</div>");
				sb.Append("</div>");

				sb.Append("<div style='clear:both'>" + HttpUtility.HtmlEncode(PRACOWNIK_ADRES) + "</div>");
				sb.Append("<div>zwanym(ą) dalej Zleceniobiorcą o następującej treści: </div>");
				sb.Append("<div>");

				// Clauses 1 and 2 carry fixed numbers; numbering from 3 onward is handled by i
				// below.
				sb.Append("<div style='float:left; width:15px'>1.</div>");
				sb.Append("<div class='WydrukKomorka2'>");
				sb.Append("<div>Zleceniobiorca zobowiązuje się do wykonywania następujących czynności:</div>");
				sb.Append("<div>" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["ZAKRES_PRAC"].ToString()).Replace("\n", "<br />") + "</div>");
				sb.Append("<div>" + HttpUtility.HtmlEncode(DATY) + "</div>");
				sb.Append("</div>");
				sb.Append("</div>");
				
				sb.Append("<div class='WydrukTabelaZlecenie'>");
				sb.Append("<div style='float:left; width:15px'>2.</div>");
				sb.Append("<div class='WydrukKomorka2'>");
				sb.Append("<div style='clear:both'>Zleceniobiorcy za wykonanie czynności przewidzianych w pkt. 1 umowy</div>");
				sb.Append("<div>" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"].ToString()).Replace("\n", "<br />") + "</div>");
				sb.Append("<div>(" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["SLOWNIE"].ToString()).Replace("\n", "<br />") + ")</div>");
				sb.Append("<div>z którego dokona sie stosownych potrąceń</div>");
				// True only in the branch where both amounts are present.
				if (PRZYSLUGUJE_WYNAGRODZENIE_KWOTA_ZWYKLA)
				{
					sb.Append("<div>Ponadto:</div>");
					sb.Append("<div>" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA_WYDRUK"].ToString()).Replace("\n", "<br />") + "</div>");

				}

				// Payment wording, first match wins. The hour-register text needs the option on
				// and DATA_OD to be a DateTime on or after the cutoff. The payment-term text needs
				// TERMIN_PLATNOSCI to be neither empty nor 0, plus the same date rule. Otherwise
				// the generic text is used. For example, register option off, term 14 and DATA_OD
				// before the cutoff gives the generic text.
				if (CZY_REJESTR_GODZIN &&
					dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] is DateTime &&
					(DateTime)dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] >= new DateTime(2017, 1, 1))
				{
					sb.Append("<div>Potwierdzenie wykonania czynności (liczby godzin), o których mowa w pkt. 1 niniejszej umowy, stanowi „Rejestr godzin realizacji zlecenia”, potwierdzony własnoręcznym podpisem przez obie strony. Wzór rejestru stanowi załącznik do umowy.</div>");
					sb.Append("<div>Wynagrodzenie będzie płatne po przedłożeniu rachunku oraz „Rejestru godzin realizacji zlecenia” przez Zleceniobiorcę i stwierdzeniu przez Zleceniodawcę terminowego i prawidłowego wykonania zleconych czynności, będących przedmiotem niniejszej umowy.</div>");
				}
				else if (dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["TERMIN_PLATNOSCI"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["TERMIN_PLATNOSCI"].ToString() != "" && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["TERMIN_PLATNOSCI"].ToString() != "0" &&
					dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] is DateTime &&
					(DateTime)dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] >= new DateTime(2017, 1, 1))
				{
					sb.Append("<div>Wynagrodzenie będzie płatne w ciągu " + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["TERMIN_PLATNOSCI"].ToString()) + " dni po przedłożeniu rachunku przez Zleceniobiorcę i stwierdzeniu przez Zleceniodawcę terminowego i prawidłowego wykonania zleconych czynności, będących przedmiotem niniejszej umowy.</div>");
				}
				else
				{
					sb.Append("<div>Wynagrodzenie będzie płatne po przedłożeniu rachunku przez Zleceniobiorcę i stwierdzeniu przez Zleceniodawcę terminowego i prawidłowego wykonania zleconych czynności, będących przedmiotem niniejszej umowy.</div>");
				}
				// Hourly contracts get no proportional-reduction sentence; others get the monthly
				// or the whole-period wording depending on ROZLICZANA_MIESIECZNIE.
				if (!NA_GODZINE)
				{
					if (ROZLICZANA_MIESIECZNIE)
						sb.Append("<div>W przypadku, gdy zlecenie nie będzie obejmowało pełnego miesiąca, wynagrodzenie będzie zmniejszone proporcjonalnie do liczby dni w których umowa nie była wykonywana.</div>");
					else
						sb.Append("<div>W przypadku, gdy zlecenie nie będzie obejmowało pełnego okresu umowy, wynagrodzenie będzie zmniejszone proporcjonalnie do liczby dni, w których umowa nie była wykonywana.</div>");
				}
				sb.Append("</div>");
				sb.Append("</div>");

				// Numbers the remaining clauses. The optional minimum-wage clause takes 3 when
				// shown, so the last clause is 7 with it and 6 without.
				int i = 3;
				//jezeli zlecenie min wynagrodzenie
				if (CZY_MIN_WYN &&
					dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] != null && dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] is DateTime &&
					(DateTime)dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["DATA_OD"] >= new DateTime(2017, 1, 1))
				{
					sb.Append("<div class='WydrukTabelaZlecenie'>");
					// Post-increment prints the current number and advances i for the next clause.
					sb.Append("<div style='float:left; width:15px'>" + i++.ToString() + ".</div>");
					sb.Append("<div class='WydrukKomorka2'>Wobec obowiązków określonych w ustawie o minimalnym wynagrodzeniu za pracę z dnia 10 października 2002 r. (Dz.U. Nr 200, poz. 1679 ze zm.), Zleceniobiorca, który spełnia warunki określone w definicji art. 1 pkt 1 b w/w ustawy zobowiązuje się do potwierdzania Zleceniodawcy liczby godzin w których realizował czynności objęte niniejszą umową w okresie na który powołana umowa zawarta, nie później niż w terminie 3 dni po zakończeniu tego okresu.Przy czym w przypadku gdy przedmiotowa umowa została zawarta na okres dłuższy niż miesiąc, Zleceniobiorca zobowiązuje się każdorazowo do potwierdzania Zleceniodawcy liczby godzin w których realizował czynności objęte niniejszą umową w danym miesiącu, nie później niż w terminie 3 dni po zakończeniu danego miesiąca.W sytuacji gdy termin zakończenia obowiązywania umowy zawartej na okres dłużysz niż miesiąc, przypada przed końcem miesiąca, Zleceniobiorca zobowiązuje się do potwierdzania Zleceniodawcy liczby godzin w których realizował czynności objęte niniejszą umową w tym okresie, nie później niż w terminie 3 dni po jego zakończeniu.  Strony zgodnie postanawiają, że Zleceniobiorca będzie potwierdzał liczbę godzin, w których realizował czynności objęte niniejszą umową za pośrednictwem dodatkowego oświadczenia zawartego na wystawionym przez Zleceniobiorcę rachunku. Tym samym Strony zgodnie potwierdzają, iż oświadczenie o którym mowa w zdaniu poprzednim zawarte na rachunku wyczerpuje ustawowy obowiązek Zleceniobiorcy w zakresie potwierdzania liczby godzin realizowania czynności w ramach niniejszej umowy. Jednocześnie Strony zgodnie potwierdzają, iż obowiązek Zleceniobiorcy w zakresie potwierdzenia liczby godzin służy wyłącznie uczynieniu zadość postanowieniom ustawy o minimalnym wynagrodzeniu za pracę, w żadnej mierze obowiązek ten nie może być interpretowany jako jeden z podstawowych obowiązków pracownika zatrudnionego na umowę o pracę i nie stanowi dodatkowego narzędzia do kontrolowania Zleceniobiorcy, bowiem wolą Stron nie jest i nie było zawarcie umowy o pracę.</div>");
					sb.Append("</div>");
				}
				
				sb.Append("<div class='WydrukTabelaZlecenie'>");
				sb.Append("<div style='float:left; width:15px'>" + i++.ToString() + ".</div>");
				sb.Append("<div class='WydrukKomorka2'>Zmiany umowy wymagają formy pisemnej w postaci aneksu pod rygorem nieważności.</div>");
				sb.Append("</div>");

				sb.Append("<div class='WydrukTabelaZlecenie'>");
				sb.Append("<div style='float:left; width:15px;'>" + i++.ToString() + ".</div>");
				sb.Append("<div class='WydrukKomorka2'>Dopuszcza się wykonywanie czynności przewidzianych niniejszą umową przez</div>");
				sb.Append("</div>");
				// Continuation row with a blank number cell, so the previous clause's sentence
				// carries on without using up a number.
				sb.Append("<div class='WydrukTabelaZlecenie'>");
				sb.Append("<div style='float:left; width:15px;'>&nbsp;</div>");
				sb.Append("<div class='WydrukKomorka2'>osoby trzecie w zastępstwie Zleceniobiorcy za zgodą pisemną Zleceniodawcy.</div>");
				sb.Append("</div>");

				sb.Append("<div class='WydrukTabelaZlecenie'>");
				sb.Append("<div style='float:left; width:15px'>" + i++.ToString() + ".</div>");
				sb.Append("<div class='WydrukKomorka2'>W sprawach spornych mają zastosowanie przepisy kodeksu cywilnego</div>");
				sb.Append("</div>");
				// This wrapper opens before the number cell and is closed after the
				// other-provisions text.
				sb.Append("<div class='WydrukTabelaZlecenie'>");

				sb.Append("<div style='float:left; width:15px'>" + i++.ToString() + ".</div>");
				sb.Append("<div class='WydrukKomorka2'>");
				sb.Append("<div style='clear:both'>Inne postanowienia umowy</div>");
				// Newlines become <br/> after encoding, as in the other multi-line fields.
				sb.Append("<div>" + HttpUtility.HtmlEncode(dsZatrudnienie.RAP_UMOWA_ZLECENIE.Rows[0]["INNE_POSTANOWIENIA"].ToString()).Replace("\n", "<br/>") + "</div>");
				sb.Append("</div>");
				sb.Append("</div>");

				sb.Append("<div style='height:40px; clear:both'>&nbsp;</div>");

				sb.Append("<div>");
				sb.Append("<div style='float:left; text-align:center; width:50%'>........................................ </div>");
				sb.Append("<div style='text-align:center'>........................................</div>");
				sb.Append("</div>");
				sb.Append("<div>");
				sb.Append("<div style='float:left; text-align:center; width:50%'>ZLECENIOBIORCA</div>");
				sb.Append("<div style='text-align:center'>ZLECENIODAWCA</div>");
				sb.Append("</div>");

				// Reached only when row 0 exists and no earlier step returned.
				literal.Text = sb.ToString();
			}
			else
			{
				// No rows: the message is written and literal is left unset.
				Response.Write(Wspolne.FormatError("Brak danych do wydruku."));
				return;
			}
		}

		/// <summary>
		/// Returns true when the record was already marked or the mark succeeded. Returns false
		/// when the session row is absent or the procedure call fails; the call's error text is
		/// discarded.
		/// </summary>
		private bool Wydrukowana()
		{
			if (Session["ZATRUDNIENIE_ROW"] != null)
			{
				Zatrudnienie.ZatrudnienieRow zr = new Zatrudnienie.ZatrudnienieRow();
				zr = (Zatrudnienie.ZatrudnienieRow)(Session["ZATRUDNIENIE_ROW"]);
				// Only a row whose print date equals DateTime.MinValue triggers the call; any
				// other date counts as already printed.
				if (zr.DATA_WYDRUKOWANIA == DateTime.MinValue)
				{
					System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
					cmd.CommandText = "dbo.[AK_ZATRUDNIENIE_BATCH]";
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Connection = conn;
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
					cmd.Parameters["@P_ID_WNIOSKU"].Value = zr.ID_WNIOSKU;
					// Session must hold a boxed Guid under ID_FIRMY; unboxing null or another type
					// throws.
					cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
					cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
					string error = "";
					if (!Data.WykonajCommand(cmd, ref error))
					{
						return false;
					}
					else
					{
						// Stamps the row object taken from session with the current time, so a
						// later check here against that same object skips the call.
						zr.DATA_WYDRUKOWANIA = DateTime.Now;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the dataset and connection exist before
		/// Page_Load uses them.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Creates the dataset and an unconfigured connection; the dataset's Locale is fixed to
		/// en-US between BeginInit and EndInit.
		/// </summary>
		private void InitializeComponent()
		{
			this.dsZatrudnienie = new DsZatrudnienie();
			this.conn = new System.Data.SqlClient.SqlConnection();
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
			this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
			this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
		}
	}
}
