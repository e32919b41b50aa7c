/*
 * Builds one printable HTML page of monthly working-time record cards, one card per employee in a
 * list kept in session, for the year and month passed as ROK and MIESIAC. Page_Load first checks
 * session state. OdswierzWiersze then loads the company's card row definitions and turns their ids
 * into an XML parameter string, which later stored-procedure calls receive. For each employee,
 * Inicjuj loads a summary row and uses its PRZELICZONE flag to pick one of two ways to load the
 * day grid and absence data. Buduj then appends that card's markup to a shared string, which
 * finally fills the literal control. The previous and next buttons only redirect back to this page
 * with the month shifted by one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class HarmKartaEwidencjiZbiorczoWydruk2 : Page
    {
        /// <summary>
        /// Typed dataset holding every table filled by the stored procedures. It is created fresh
        /// on each request in Page_Load and reused for every employee, so each loader works on the
        /// same table instances.
        /// </summary>
        private DsHarmonogram dsHarmonogram;
        private DataSet parametryXML = new DataSet("SQL_Parametry");
        /// <summary>
        /// Year and month of the report. Both stay -1 when ROK or MIESIAC is missing or fails to
        /// parse, and the report is still attempted with those values.
        /// </summary>
        private int rok = -1;
        private int miesiac = -1;
        /// <summary>
        /// Employee list read from session. Each value is an object array whose element 0 holds the
        /// employee id as text or a Guid.
        /// </summary>
        private SortedList idPracownikow;
        /// <summary>
        /// Distinct absence codes for the employee currently being built. Inicjuj recomputes it
        /// before each call to Buduj.
        /// </summary>
        private ArrayList kodyAbsencji = new ArrayList();
        /// <summary>
        /// XML list of row-definition ids built once per request by OdswierzWiersze. It is passed
        /// unchanged to the summary and month-grid procedures for every employee.
        /// </summary>
        private string paramXML;
        /// <summary>
        /// Accumulates the markup of all cards in list order. Page_Load assigns it to the literal
        /// after the last employee has been processed.
        /// </summary>
        private string htmlTekst;

        /// <summary>
        /// Entry point of the request. It validates session state, reads the month, and on the
        /// first (non-postback) load renders all cards. On a postback it only performs the session
        /// checks, so a button handler can redirect.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            dsHarmonogram = new DsHarmonogram();
            dsHarmonogram.DataSetName = "DsHarmonogram";
            // The dataset locale fixes the culture used for string comparison in its tables'
            // Select filters and sorts, independent of the server culture.
            dsHarmonogram.Locale = new System.Globalization.CultureInfo("en-US");
            
            // Without a connection string no procedure can run, so the no-session message is
            // written and nothing else is rendered.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (Session["HARM_PRACOWNICY_KEW"] == null)
            {
                Response.Write(Wspolne.FormatError("Brak pracowników."));
                return;
            }

            try
            {
                // The cast throws if the session value is not a SortedList. The catch reports this
                // and stops the page.
                idPracownikow = (SortedList)Session["HARM_PRACOWNICY_KEW"];
            }
            catch (Exception ex)
            {
                Response.Write(Wspolne.FormatError("Błąd podczas odczytywania pracowników: " + ex.ToString()));
                return;
            }

            // Cards are built only on the initial GET. Clicking the month buttons causes a
            // postback, whose handler redirects to a fresh GET with the new month.
            if (!IsPostBack)
            {
                if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" &&
                    Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
                {
                    // A parse failure only writes an error and does not stop the page. For
                    // example, ROK=2024 with MIESIAC=abc leaves rok 2024 and miesiac -1, so the
                    // label reads "2024.-1".
                    try
                    {
                        rok = Convert.ToInt32(Request.Params["ROK"]);
                        miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString()));
                    }
                }

                lblRokMiesiac.Text = rok.ToString() + "." + miesiac.ToString();

                // Must run before any Inicjuj call, because it sets paramXML, which the summary
                // and month-grid procedures receive.
                OdswierzWiersze();

                htmlTekst = "";

                // The SortedList indexer looks up by key, not by position. idPracownikow[i]
                // therefore returns the value stored under the boxed int key i.
                for (int i = 0;i < idPracownikow.Count; i++)
                {
                    // The second argument is true only for the final entry, which tells Buduj not
                    // to force a page break after that card. The bool returned by Inicjuj is
                    // ignored, so a failed employee just adds an error message and the loop goes
                    // on.
                    Inicjuj((Object[])(idPracownikow[i]), idPracownikow.Count == i + 1);
                }


                // All cards are emitted in one assignment. If every employee failed, the literal
                // receives an empty string.
                literal.Text = htmlTekst;
            }
        }

        /// <summary>
        /// Loads the company's card row definitions through KARTA_OBECNOSCI_WIERSZE_LIST. It then
        /// serialises their ID_WIERSZA values into paramXML for the report procedures.
        /// </summary>
        private void OdswierzWiersze()
        {
            //Pobranie parametrów XML do SQL
            paramXML = "";

            SqlCommand cmd = new SqlCommand()
            {
                CommandText = "dbo.[KARTA_OBECNOSCI_WIERSZE_LIST]",
                CommandType = CommandType.StoredProcedure,
                Parameters = {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16)
                }
                ,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
            };

            // Here the company id is parsed from the session value's text, so both a stored Guid
            // and its string form are accepted.
            cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(Session["ID_FIRMY"].ToString());

            dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST.Clear();

            string errorOpis = "";

            // On failure the error is written and paramXML stays empty. The employee loop in
            // Page_Load still runs and passes that empty string to the report procedures.
            if (!DataMod.Data.GetTable(cmd, dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST, ref errorOpis)) // WYPEŁNIANIE DataTable
            {
                Response.Write(Wspolne.FormatError(errorOpis));
                return;
            }

            DataSet obj = new DataSet("SQL_Parametry");

            DataTable tbl = new DataTable("CHECKED_MPZ");
            DataColumn col = new DataColumn("ID_MPZ", typeof(Guid));
            tbl.Columns.Add(col);

            tbl = new DataTable("CHECKED_UMOWY");
            col = new DataColumn("ID_UMOWY", typeof(Guid));
            tbl.Columns.Add(col);

            // Only this table, CHECKED_WIERSZE, is added to the dataset below, so it is the sole
            // content of the XML.
            tbl = new DataTable("CHECKED_WIERSZE");
            col = new DataColumn("ID_WIERSZA", typeof(Guid));
            tbl.Columns.Add(col);

            // Copies each loaded row id into CHECKED_WIERSZE. The procedures therefore receive
            // every defined row; with zero definitions the XML holds no rows.
            for (int i = 0; i < dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST.Rows.Count; i++)
            {
                DataRow row = tbl.NewRow();
                row["ID_WIERSZA"] = dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST.Rows[i]["ID_WIERSZA"];
                tbl.Rows.Add(row);
            }

            obj.Tables.Add(tbl);

            // DataSet.GetXml writes a root element named after the DataSet (SQL_Parametry), then
            // one CHECKED_WIERSZE element per row, each with an ID_WIERSZA child.
            paramXML = obj.GetXml(); 
        }

        /// <summary>
        /// Fills RAP_KARTA_OBECNOSCI_LIST with the summary row for one employee and month. Inicjuj
        /// and Buduj read row 0 of this table for the header and the PRZELICZONE flag. The method
        /// returns false after writing the error.
        /// </summary>
        private bool OdswiezKarteEwidencji(Guid id)
        {
            Guid idPrac = id;

            SqlCommand cmd = new SqlCommand()
            {
                CommandText = "dbo.[RAP_KARTA_OBECNOSCI_LIST]",
                CommandType = CommandType.StoredProcedure,
                Parameters = {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                    new SqlParameter("@P_PARAMETRY_XML", SqlDbType.VarChar, Int32.MaxValue), 
                    new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, String.Empty, DataRowVersion.Current, null),
                    new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, String.Empty, DataRowVersion.Current, null)
                }
                ,
                Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString())
            };
            // rok and miesiac are boxed ints passed to decimal parameters with scale 0. At -1 they
            // reach the procedure as -1.
            cmd.Parameters["@P_ROK"].Value = rok;
            cmd.Parameters["@P_PARAMETRY_XML"].Value = paramXML;
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPrac;
            cmd.Parameters["@P_MIESIAC"].Value = miesiac;

            string errorOpis = "";

            if (!DataMod.Data.GetTable(cmd, dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST, ref errorOpis)) // WYPEŁNIANIE DataTable
            {
                Response.Write(Wspolne.FormatError(errorOpis));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the day-by-day grid (RAP_KARTA_OBECNOSCI_MIESIAC_LIST) for one employee. This is
        /// the loader used when the summary is flagged as computed. Buduj reads its rows by WIERSZ
        /// and DZIEN.
        /// </summary>
        private bool OdswiezKarteObecnosciMiesiac(Guid id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[RAP_KARTA_OBECNOSCI_MIESIAC_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            // @P_GODZINA_ROZP_ZAK receives the fixed value "T" through the constructor's value
            // argument, and nothing below overrides it.
            cmd.Parameters.AddRange(new SqlParameter[] { 
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 2, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_PARAMETRY_XML", SqlDbType.VarChar, Int32.MaxValue),
                new SqlParameter("@P_GODZINA_ROZP_ZAK", SqlDbType.VarChar, 1, ParameterDirection.Input, false, 0, 0, String.Empty, DataRowVersion.Current, "T")
            });
            // Unlike OdswierzWiersze, this line casts the session value directly. ID_FIRMY must
            // therefore be stored as a Guid; any other type throws InvalidCastException, which
            // Inicjuj's catch reports.
            cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)System.Web.HttpContext.Current.Session["ID_FIRMY"];
            cmd.Parameters["@P_ROK"].Value = rok;
            cmd.Parameters["@P_MIESIAC"].Value = miesiac;
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = id;
            cmd.Parameters["@P_PARAMETRY_XML"].Value = paramXML;

            // The table is cleared first so grid rows from the previous employee cannot mix into
            // this card.
            dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Clear();

            string errorOpis = "";

            if (!DataMod.Data.GetTable(cmd, dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST, ref errorOpis)) // WYPEŁNIANIE DataTable
            {
                Response.Write(Wspolne.FormatError("Błąd podczas odświeżania RAP_KARTA_OBECNOSCI_MIESIAC_LIST: " + errorOpis));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Loads per-code absence records for one employee and month into
        /// RAP_KARTA_OBECNOSCI_ABSENCJE_LIST. The legend at the bottom of the card and
        /// wydobyjKodySwiadczen both read this table.
        /// </summary>
        private bool OdswiezKarteObecnosciabsencje(Guid id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[RAP_KARTA_OBECNOSCI_ABSENCJE_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.AddRange(new SqlParameter[] { 
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 2, 0, String.Empty, DataRowVersion.Current, null)
            });
            cmd.Parameters["@P_ROK"].Value = rok;
            cmd.Parameters["@P_MIESIAC"].Value = miesiac;
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = id;

            // Cleared for the same reason as the month grid: the table is shared across employees
            // within one request.
            dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Clear();

            string errorOpis = "";

            if (!DataMod.Data.GetTable(cmd, dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST, ref errorOpis)) // WYPEŁNIANIE DataTable
            {
                Response.Write(Wspolne.FormatError(errorOpis));
                return false;
            }

            return true;
        }
   
        
        /// <summary>
        /// Alternative loader used when the summary is not flagged as computed. A single call to
        /// RAP_KARTA_OBECNOSCI_MIESIAC_HARM_LIST fills both the month grid and the absence table.
        /// </summary>
        private bool OdswiezKarteObecnosciMiesiacAbsencje(Guid id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[RAP_KARTA_OBECNOSCI_MIESIAC_HARM_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.AddRange(new SqlParameter[] { 
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 2, 0, String.Empty, DataRowVersion.Current, null),
                new SqlParameter("@P_PARAMETRY_XML", SqlDbType.VarChar, Int32.MaxValue),
                new SqlParameter("@P_GODZINA_ROZP_ZAK", SqlDbType.VarChar, 1, ParameterDirection.Input, false, 0, 0, String.Empty, DataRowVersion.Current, "T")
            });
            cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)System.Web.HttpContext.Current.Session["ID_FIRMY"];
            cmd.Parameters["@P_ROK"].Value = rok;
            cmd.Parameters["@P_MIESIAC"].Value = miesiac;
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = id;
            cmd.Parameters["@P_PARAMETRY_XML"].Value = paramXML;

            dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Clear();

            string errorOpis = "";

            // Get2Table fills the two target tables from this one command, in the order they are
            // passed: month grid first, then absences.
            if (!DataMod.Data.Get2Table(cmd, dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST, dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST, ref errorOpis)) // WYPEŁNIANIE DataTable
            {
                Response.Write(Wspolne.FormatError("Błąd podczas odświeżania RAP_KARTA_OBECNOSCI_MIESIAC_LIST, RAP_KARTA_OBECNOSCI_ABSENCJE_LIST: " + errorOpis));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads all data for one employee, then renders that employee's card. It returns false,
        /// after writing an error, if any loader fails or anything throws. In that case nothing is
        /// appended for the remaining loaders.
        /// </summary>
        private bool Inicjuj(Object[] prac, bool ostatni)
        {            
            try
            {
                 // Element 0 of the list entry is the employee id. Its text must be a valid Guid,
                 // otherwise the constructor throws and the catch below reports it.
                 Guid idPracownika = new Guid(prac[0].ToString());

                if (!OdswiezKarteEwidencji(idPracownika))
                {
                    return false;
                }

                // A summary row with PRZELICZONE equal to "T", in any letter case, selects the two
                // separate computed loaders. No summary row, or any other flag, falls to the
                // combined loader below.
                if (dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows.Count > 0 &&
                    dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["PRZELICZONE"].ToString().ToUpper() == "T")
                {
                    if (!OdswiezKarteObecnosciMiesiac(idPracownika))
                    {
                        return false;
                    }

                    if (!OdswiezKarteObecnosciabsencje(idPracownika))
                    {
                        return false;
                    }                    
                }
                else
                {
                    // This path also applies when the flag is neither "T" nor "N". Only "N" makes
                    // Buduj add the not-computed watermark and note.
                    if (!OdswiezKarteObecnosciMiesiacAbsencje(idPracownika))
                    {
                        return false;
                    }
                }

                // Must run after the absence table is loaded for this employee, because it derives
                // the codes from that table's current contents.
                kodyAbsencji = wydobyjKodySwiadczen();

                Buduj(ostatni);
            }
            catch (Exception ex)
            {
                // Catches anything thrown by the loaders, including invalid employee ids and
                // session casts. Errors that Buduj catches itself never reach this handler.
                Response.Write(Wspolne.FormatError("Błąd podczas inicjalizacji raportu: " + ex.ToString()));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends one complete card for the current employee to htmlTekst. The card holds a header
        /// from summary row 0, a 31-column grid built from the month table one WIERSZ at a time, an
        /// absence legend, and signature lines.
        /// </summary>
        private void Buduj(bool ostatni)
        {
            string firma;
            try
            {
                firma = Session["NAZWA_FIRMY"].ToString();
                int index;

                // Keeps only the text before the first "(" when it is not at position 0. For
                // example, "Firma ABC (Oddział)" becomes "Firma ABC " with the trailing space
                // kept, while "(X) Firma" is left whole.
                if ((index = firma.IndexOf("(")) > 0)
                {
                    firma = firma.Substring(0, index);
                }

                // A flag of "N" adds a watermark image above the card. The same test further down
                // adds a textual note beside the month.
                if (dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows.Count > 0 &&
                    dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["PRZELICZONE"].ToString().ToUpper() == "N")
        	    {
                    htmlTekst += "<div class='ZnakPodglad'><img class='ZnakPodgladImage' src='../img/WydrukNieWyeksportowany.gif' " + "alt='Wydruk z danych nie wyeksportowanych / nie przeliczonych'/></div>";
                }


                htmlTekst += "<div class='WydrukTabela'";

                // Every card except the last forces a printer page break, so each employee prints
                // on its own page.
                if (!ostatni)
                {
                    htmlTekst += " style='page-break-after:always'";
                }

                htmlTekst += ">";
                htmlTekst += "<div class='WydrukNazwaFirmy'>"+ HttpUtility.HtmlEncode(firma) +"</div>";
                htmlTekst += "<div class='WydrukNazwaRokMiesiac'>Miesięczna karta ewidencji czasu pracy - rok:&nbsp;&nbsp;</div>";
                htmlTekst += "<div class='WydrukRokMiesiac'>" + rok.ToString() + "</div>";
                htmlTekst += "<div class='WydrukNazwaRokMiesiac'>miesiąc:&nbsp;&nbsp;</div>";
                htmlTekst += "<div class='WydrukRokMiesiac'>" + miesiac.ToString() + "</div>";
                
                if (dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows.Count > 0 &&
                    dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["PRZELICZONE"].ToString().ToUpper() == "N")
                {                    
                    htmlTekst += "<div class='WydrukZDanychNiePrzeliczonych'>&nbsp;&nbsp;(wydruk z danych nie wyeksportowanych / nie przeliczonych)</div>";                    
                }

                htmlTekst += "<div class='WydrukOdstepPrzedKarta'><span>&nbsp;</span></div>";

                htmlTekst += "<div class='WydrukWierszNaglowek'>";
                // Reading Rows[0] assumes a summary row exists. With an empty summary table this
                // throws, and the outer catch reports the error and stops this card.
                htmlTekst += "<div class='WydrukNrKartoteki'>Nr kartoteki" +
                                                            "<br />" + HttpUtility.HtmlEncode(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["NR_KARTOTEKI"].ToString()) + "</div>";
                htmlTekst += "<div class='WydrukImieNazwisko'>" + HttpUtility.HtmlEncode(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["NAZWISKO"].ToString()) +
                                                                    "<br />" + HttpUtility.HtmlEncode(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["IMIE"].ToString()) +
                                "</div>";
                // Only a real DateTime is printed. DBNull leaves the field blank. The "yyy"
                // specifier prints the year with at least three digits, so 2015 prints in full, as
                // in 2015-03-01.
                if (dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["DATA_ZATRUD"] != null && 
                    dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["DATA_ZATRUD"] is DateTime)
                {
                    htmlTekst += "<div class='WydrukDataZatrudnienia'>Data zatrudnienia" +
                                                                "<br />" + ((DateTime)(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["DATA_ZATRUD"])).ToString("yyy-MM-dd") +
                                "</div>";
                }
                else
                {
                    htmlTekst += "<div class='WydrukDataZatrudnienia'>Data zatrudnienia" +
                                                                "<br />" +
                                "</div>";
                }
                htmlTekst += "<div class='WydrukJednostka'>Jednostka" +
                                                            "<br />" + HttpUtility.HtmlEncode(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["JEDNOSTKA"].ToString()) +
                                "</div>";
                // Numerator and denominator are compared as text. Equal values such as 1 and 1
                // show "1"; otherwise both are shown as a fraction, for example 1/2.
                if(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["LICZNIK"].ToString()==dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["MIANOWNIK"].ToString())
                {
                    htmlTekst += "<div class='WydrukWspEtatu'>Wsp. etatu" +
                                                            "<br />1" +
                                 "</div>";			

                }
                else
                {
                    htmlTekst += "<div class='WydrukWspEtatu'>Wsp. etatu" +
                                                            "<br />" + HttpUtility.HtmlEncode(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["LICZNIK"].ToString()) + "/" + HttpUtility.HtmlEncode(dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["MIANOWNIK"].ToString()) +
                                 "</div>";			
                }
                htmlTekst += "</div>";										   

			    DataRow[] wiersz;
                // Grid rows are numbered from 1 in the WIERSZ column. Rows 1 to 3 have fixed
                // layouts, and rows 4 and up are named rows.
                int _wiersz = 1;

                // Every card always has 31 day columns. Days past the end of the month are drawn
                // with the "missing" image instead of data.
                int liczbaDni = 31;
                int licznikPetli = 0;

                // Stops at the first WIERSZ number with no rows, so a gap in the numbering, such
                // as rows 1, 2 and 4, ends the grid after row 2.
                while ((wiersz = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString())) !=null && wiersz.Length!=0)
                {
                    licznikPetli++;   

    				// Caps the grid at 100 rows. The 101st iteration writes an error and abandons
    				// the rest of this card.
    				if (licznikPetli > 100)
					{
	    				Response.Write(Wspolne.FormatError("Błąd podczas budowania raportu - przekroczona liczba kroków, możliwe zapętlenie."));
                        return;
                    }

                    // Rows of this WIERSZ sorted by DZIEN. It is used only to take the row name
                    // from the lowest-numbered day.
                    DataRow[] dzien = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString(), "DZIEN");

                    // Row 1 produces two printed lines: the day-number header, then the calendar
                    // line of free days.
                    if (_wiersz == 1)// KALENDARZ
                    {
                        htmlTekst += "<div class='WydrukWierszMaly'>";
                        htmlTekst += "<div class='WydrukNazwaWiersza'>Dni miesiąca</div>";

                        for (int i = 0; i < liczbaDni; i++)
                        {
                            htmlTekst += "<div class='WydrukKomorkaDni'>"+(i+1).ToString()+"</div>";
                        }

                        htmlTekst += "<div class='WydrukSuma'>Suma</div>";
                        htmlTekst += "</div>";

                        htmlTekst += "<div class='WydrukWierszMaly'>";
                        htmlTekst += "<div class='WydrukNazwaWiersza'>Kalendarz</div>";
                        
                        // Here i is 0-based, so cell i shows day i+1.
                        for (int i = 0; i < liczbaDni; i++)
                        {
                            DataRow[] dzien2 = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() 
                                + " AND DZIEN = " + ((i + 1).ToString()));

                            // A free day shows the free-day image with the row's TEKST laid over
                            // it. Any day with a data row takes this branch even if it is past the
                            // month's end.
                            if (dzien2!=null && dzien2.Length != 0 && dzien2[0]["WOLNY"].ToString().Equals("T"))
                            {
                                htmlTekst += "<div class='WydrukKomorka'>"+ 
                                                        "<img src='../img/KartaEwidencjiWolne2.gif' alt='wolne' style='height:27px;"+
                                                                                                    "width:24px;"+
                                                                                                    "border-style:none;border-width:0px;"+
                                                                                                    "margin:0px;"+
                                                                                                    "display:block'/>"+
                                                        "<span style='position:relative;top:-15px;'>"+HttpUtility.HtmlEncode(dzien2[0]["TEKST"].ToString())+"</span>"+
                                            "</div>";
                            }
                            else
                            {
                                // Compares 0-based i with the month's last day, which is the first
                                // of the month plus one month minus one day. For February 2023
                                // that is 28, so i=28 (day 29) and later get the "missing" image.
                                // With rok or miesiac at -1 the DateTime constructor throws, and
                                // the outer catch reports it.
                                if (i >= new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1).Day)
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>" +
                                                            "<img src='../img/KartaEwidencjiBrak2.gif' alt='wolne' style='height:27px;" +
                                                                                                        "width:24px;" +
                                                                                                        "border-style:none;border-width:0px;" +
                                                                                                        "margin:0px;" +
                                                                                                        "display:block'/>" +
                                                            "</div>";
                                }
                                else
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>&nbsp;</div>";
                                }
                            }
                        }
                        
                        // DZIEN 32 is the row's total column, shown here as stored text.
                        DataRow[] suma = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() + " AND DZIEN = 32");

                        if (suma != null && suma.Length != 0)
                        {
                            htmlTekst += "<div class='WydrukSuma'><br />" + HttpUtility.HtmlEncode(suma[0]["CZAS_PRACY"].ToString()) + "</div>";                            
                        }
                        else
                        {
                            htmlTekst += "<div class='WydrukSuma'>&nbsp;</div>";
                        }

                        htmlTekst += "</div>";
                    }
                    else if (_wiersz == 2)// ABSENCJE
                    {
                        // Row 2 shows absence codes per day, with two totals in its sum cell.
                        htmlTekst += "<div class='WydrukWierszMaly'>";
                        htmlTekst += "<div class='WydrukNazwaWiersza'>Absencje</div>";

                        for (int i = 1; i <= liczbaDni; i++)
                        {
                            DataRow[] dzien2 = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() 
                                + " AND DZIEN = " + i.ToString());

                            // A day's code is shown unless both WOLNY and ROBOCZY are "T". Such a
                            // day, like a day without rows, falls through to the blank or
                            // "missing" cell.
                            if (dzien2!=null && dzien2.Length != 0 && (!dzien2[0]["WOLNY"].ToString().Equals("T") || !dzien2[0]["ROBOCZY"].ToString().Equals("T")))
                            {
                                // With two rows for one day, each code is padded with four spaces
                                // and cut to four characters. "UW" becomes "UW  " and "CHOR1"
                                // becomes "CHOR", stacked on two lines. Any rows beyond the second
                                // are not shown.
                                if (dzien2.Length > 1)
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>"+HttpUtility.HtmlEncode((dzien2[0]["KOD"].ToString()+"    ").Substring(0,4))+
                                                                    "<br />"+HttpUtility.HtmlEncode((dzien2[1]["KOD"].ToString()+"    ").Substring(0,4))+"</div>";
                                }
                                else
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>"+
                                                                    "<br />" + HttpUtility.HtmlEncode(dzien2[0]["KOD"].ToString())+"</div>";
                                }

                                // Skips the blank/missing logic, which is only for days without a
                                // shown code.
                                continue;
                            }
                            // Here i is 1-based, so the test is strictly greater than the last
                            // day. For a 30-day month, days 31 and later get the image.
                            if (i > new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1).Day)
                            {
                                htmlTekst += "<div class='WydrukKomorka'>" +
                                                        "<img src='../img/KartaEwidencjiBrak2.gif' alt='wolne' style='height:27px;" +
                                                                                                    "width:24px;" +
                                                                                                    "border-style:none;border-width:0px;" +
                                                                                                    "margin:0px;" +
                                                                                                    "display:block'/>" +
                                                        "</div>";
                            }
                            else
                            {
                                htmlTekst += "<div class='WydrukKomorka'>&nbsp;</div>";
                            }
                        }
                        
                        DataRow[] suma = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() + " AND DZIEN = 32");
                        // DZIEN 33 holds a second total. When both 32 and 33 exist the cell reads
                        // "total32 / total33". With neither, no sum cell is written for this row
                        // at all.
                        DataRow[] sumaAbs = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() + " AND DZIEN = 33");

                        if (sumaAbs != null && sumaAbs.Length != 0 && suma!=null && suma.Length!=0)
                        {
                            htmlTekst += "<div class='WydrukSuma'><br />"+ HttpUtility.HtmlEncode(suma[0]["CZAS_PRACY"].ToString())+ " / "+HttpUtility.HtmlEncode(sumaAbs[0]["CZAS_PRACY"].ToString())+"</div>";                            
                        }
                        else if (suma != null && suma.Length != 0)
                        {
                            htmlTekst += "<div class='WydrukSuma'><br />" + HttpUtility.HtmlEncode(suma[0]["CZAS_PRACY"].ToString()) + "</div>";
                        }

                        htmlTekst += "</div>";
                    }
                    else if (_wiersz == 3)// GODZ. PRZEP.
                    {
                        // Row 3 holds overtime, stored as whole minutes.
                        htmlTekst += "<div class='WydrukWierszMaly'>";
                        htmlTekst += "<div class='WydrukNazwaWiersza'>Godz. przep.</div>";

                        for (int i = 1; i <= liczbaDni; i++)
                        {
                            DataRow[] dzien2 = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() 
                                + " AND DZIEN = " + i.ToString());

                            // Only a boxed int is formatted. DBNull or any other numeric type
                            // gives the blank or "missing" cell instead.
                            if (dzien2 != null && dzien2.Length != 0 && dzien2[0]["CZAS_PRACY"] is int)
                            {
                                // Minutes become h:mm. For 135: 135/60 = 2, and 135 - 120 = 15 is
                                // padded to "15", giving "2:15". For 5 it gives "0:05".
                                htmlTekst += "<div class='WydrukKomorka'><br />" + (((int)dzien2[0]["CZAS_PRACY"]) / 60).ToString() + ":" + (((int)dzien2[0]["CZAS_PRACY"]) - (((int)dzien2[0]["CZAS_PRACY"]) / 60 * 60)).ToString("00") + "</div>";
                            }
                            else
                            {
                                if (i > new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1).Day)
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>" +
                                                            "<img src='../img/KartaEwidencjiBrak2.gif' alt='wolne' style='height:27px;" +
                                                                                                        "width:24px;" +
                                                                                                        "border-style:none;border-width:0px;" +
                                                                                                        "margin:0px;" +
                                                                                                        "display:block'/>" +
                                                            "</div>";
                                }
                                else
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>&nbsp;</div>";
                                }
                            }
                        }
                        
                        DataRow[] suma = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() + " AND DZIEN = 32");

                        if (suma != null && suma.Length != 0 && suma[0]["CZAS_PRACY"] is int)
                        {
                            htmlTekst += "<div class='WydrukSuma'><br />" + (((int)suma[0]["CZAS_PRACY"]) / 60).ToString() + ":" + (((int)suma[0]["CZAS_PRACY"]) - (((int)suma[0]["CZAS_PRACY"]) / 60 * 60)).ToString("00") + "</div>";
                        }
                        else
                        {
                            htmlTekst += "<div class='WydrukSuma'>&nbsp;</div>";
                        }

                        htmlTekst += "</div>";
                    }
                    else// DOWOLNE WZORY
                    {
                        // Rows 4 and up are named rows that can hold either minute values or free
                        // text per day, using the taller row style.
                        htmlTekst += "<div class='WydrukWierszDuzy'>";
                        // dzien comes from the loop condition and is not empty, so index 0 exists.
                        // The name is taken from the day with the lowest DZIEN.
                        htmlTekst += "<div class='WydrukNazwaWiersza'>" + HttpUtility.HtmlEncode(dzien[0]["NAZWA_WIERSZA"].ToString()) + "</div>";
                       
                        for (int i = 1; i <= liczbaDni; i++)
                        {
                            DataRow[] dzien2 = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() 
                                + " AND DZIEN = " + i.ToString());

                            // An int CZAS_PRACY wins over text and uses the same h:mm conversion
                            // as row 3.
                            if (dzien2 != null && dzien2.Length != 0 && dzien2[0]["CZAS_PRACY"] is int)
                            {
                                htmlTekst += "<div class='WydrukKomorka'><br />" + (((int)dzien2[0]["CZAS_PRACY"]) / 60).ToString() + ":" + (((int)dzien2[0]["CZAS_PRACY"]) - (((int)dzien2[0]["CZAS_PRACY"]) / 60 * 60)).ToString("00") + "</div>";
                            }
                            else
                            {
                                if (i > new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1).Day)
                                {
                                    htmlTekst += "<div class='WydrukKomorka'>" +
                                                            "<img src='../img/KartaEwidencjiBrak2.gif' alt='wolne' style='height:27px;" +
                                                                                                        "width:24px;" +
                                                                                                        "border-style:none;border-width:0px;" +
                                                                                                        "margin:0px;" +
                                                                                                        "display:block'/>" +
                                                            "</div>";
                                }
                                else
                                {
                                    // Days in range with rows but no int minutes show their TEXT
                                    // values. Days with no rows show a blank cell.
                                    if (dzien2 != null && dzien2.Length != 0)
                                    {
                                        if (dzien2.Length > 1)
                                        {
                                            htmlTekst += "<div class='WydrukKomorka'>";

                                            // All texts for the day are stacked, each followed by
                                            // a line break, including the last one.
                                            for (int k = 0; k < dzien2.Length; k++)
                                            {
                                                htmlTekst += HttpUtility.HtmlEncode(dzien2[k]["TEKST"].ToString());
                                                if (dzien2.Length > k)
                                                {
                                                    htmlTekst += "<br />";
                                                }
                                            }
                                            htmlTekst += "</div>";
                                        }
                                        else
                                        {
                                            htmlTekst += "<div class='WydrukKomorka'><br />" + HttpUtility.HtmlEncode(dzien2[0]["TEKST"].ToString()) + "</div>";
                                        }
                                    }
                                    else
                                    {
                                        htmlTekst += "<div class='WydrukKomorka'>&nbsp;</div>";
                                    }
                                }
                            }
                        }

                        // The total uses the same int-only h:mm rule as the day cells. Any other
                        // stored type leaves the cell blank.
                        DataRow[] suma = dsHarmonogram.RAP_KARTA_OBECNOSCI_MIESIAC_LIST.Select("WIERSZ=" + _wiersz.ToString() + " AND DZIEN = 32");

                        if (suma != null && suma.Length != 0 && suma[0]["CZAS_PRACY"] is int)
                        {
                            htmlTekst += "<div class='WydrukSuma'><br />" + (((int)suma[0]["CZAS_PRACY"]) / 60).ToString() + ":" + (((int)suma[0]["CZAS_PRACY"]) - (((int)suma[0]["CZAS_PRACY"]) / 60 * 60)).ToString("00") + "</div>";
                        }
                        else
                        {
                            htmlTekst += "<div class='WydrukSuma'>&nbsp;</div>";
                        }

                        htmlTekst += "</div>";
                    }

                    _wiersz++;
                }

                htmlTekst += "<div class='WydrukOdstepPoKarcie'>&nbsp;</div>";

                try
                {
                    // The legend lists two codes per printed line. A line opens at each even index
                    // and closes after each odd index or after the last code. For example, 5 codes
                    // give lines (0,1), (2,3) and (4).
                    for (int i = 0; i < kodyAbsencji.Count; i++)
                    {
                        if ((i % 2) == 0)
                        {
                            htmlTekst += "<div class='WydrukWierszAbsencje'>";
                        }

                        decimal kod = 0;                                                                       

                        // Codes are placed inside single quotes in the filter string. Every row
                        // with that code is collected so its days can be summed.
                        DataRow[] abs = dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Select("KOD='" + kodyAbsencji[i].ToString() + "'");

                        for (int k = 0; k < abs.Length; k++)
                        {
                            // Only decimal DNI values are added. DBNull and other types are
                            // skipped, so a code whose values are all skipped shows 0.
                            if (abs[k]["DNI"] != null && abs[k]["DNI"] is decimal)
                            {
                                kod += (decimal)abs[k]["DNI"];
                            }
                        }

                        // abs holds at least one row because every code in the list came from this
                        // table. A blank or whitespace code prints a non-breaking space.
                        if (abs[0]["KOD"].ToString().Trim() == "")
                        {
                            htmlTekst += "<div class='WydrukAbsencjeKod'>&nbsp;</div>";
                        }
                        else
                        {
                            htmlTekst += "<div class='WydrukAbsencjeKod'>" + HttpUtility.HtmlEncode(abs[0]["KOD"].ToString()) + "</div>";
                        }
                        htmlTekst += "<div class='WydrukAbsencjeNazwa'>" + HttpUtility.HtmlEncode(abs[0]["NAZWA"].ToString()) + "</div>";
                        htmlTekst += "<div class='WydrukAbsencjeDni'>" + kod.ToString() + "</div>";

                        // Closes the two-code line. Without the last-index test, an odd number of
                        // codes would leave the final line open.
                        if (((i + 1) % 2) == 0 || (i + 1) == kodyAbsencji.Count)
                        {
                            htmlTekst += "</div>";
                        }            
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(Wspolne.FormatError("Błąd podczas uzupełniania absencji: " + ex.ToString()));
                    return;
                }

                // Spacer and two dotted signature lines end the card, for the supervisor and the
                // employee.
                htmlTekst += "<div class='WydrukOdstepNaPodpis'>&nbsp;</div>";

                htmlTekst += "<div >";
                htmlTekst += "<div class='WydrukPodpisPrzelozonego' ><span>............................................................</span><br /><span>podpis przełożonego</span></div>";
                htmlTekst += "<div class='WydrukPodpisPracownika' ><span>............................................................</span><br /><span>podpis pracownika</span></div>";
                htmlTekst += "</div>";

                // Closes the WydrukTabela container opened at the top of the card.
                htmlTekst += "</div>";
            }
            catch (Exception ex)
            {
                Response.Write(Wspolne.FormatError("Błąd podczas uzupełniania karty: " + ex.ToString()));
                return;
            }
        }

        /// <summary>
        /// Returns the distinct codes from the absence table, in first-seen order and compared as
        /// text. Null and DBNull codes are skipped, but an empty-string code is kept, and the
        /// legend shows it as a blank.
        /// </summary>
        private ArrayList wydobyjKodySwiadczen()
        {
            ArrayList kodySwiadczen = new ArrayList();
            for (int i = 0; i < dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Rows.Count; i++)
            {
                if (dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Rows[i]["KOD"] != null &&
                    dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Rows[i]["KOD"] != DBNull.Value &&
                    !kodySwiadczen.Contains(dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Rows[i]["KOD"].ToString()))
                {
                    kodySwiadczen.Add(dsHarmonogram.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST.Rows[i]["KOD"].ToString());
                }
            }
            return kodySwiadczen;
        }

        /// <summary>
        /// Runs on postback after Page_Load has done only its session checks. It shifts the month
        /// back by one and redirects, so the next GET renders the new month. Without both ROK and
        /// MIESIAC it does nothing.
        /// </summary>
        protected void btnPoprzedni_Click(object sender, EventArgs e)
        {
            if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" &&
                Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
            {
                try
                {
                    rok = Convert.ToInt32(Request.Params["ROK"]);
                    miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                }
                catch (Exception ex)
                {
                    Response.Write(Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString()));
                }

                // January wraps to December of the previous year, so ROK=2024 with MIESIAC=1
                // becomes 2023 and 12. March becomes February of the same year.
                if (miesiac == 1)
                {
                    rok--;
                    miesiac = 12;
                }
                else
                {miesiac--;}

                // Response.Redirect(string) ends the current response. The page is then rebuilt by
                // a new non-postback request carrying the shifted month.
                Response.Redirect("HarmKartaEwidencjiZbiorczoWydruk2.aspx?ROK=" + rok.ToString() + "&MIESIAC=" + miesiac.ToString());
            }        
        }

        /// <summary>
        /// Mirror of btnPoprzedni_Click that moves one month forward, then redirects to this page.
        /// </summary>
        protected void btnNastepny_Click(object sender, EventArgs e)
        {
            if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" &&
                Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
            {
                try
                {
                    rok = Convert.ToInt32(Request.Params["ROK"]);
                    miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                }
                catch (Exception ex)
                {
                    Response.Write(Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString()));
                }

                // December wraps to January of the next year, so ROK=2023 with MIESIAC=12 becomes
                // 2024 and 1. Other months just add one.
                if (miesiac == 12)
                {
                    rok++;
                    miesiac = 1;
                }
                else
                {miesiac++;}

                Response.Redirect("HarmKartaEwidencjiZbiorczoWydruk2.aspx?ROK=" + rok.ToString() + "&MIESIAC=" + miesiac.ToString());
            }        
        }
    }
}
