/*
 * Builds a PDF of an attendance card with RptHarmKartaEwidencji. PobierzPdf deserializes
 * KartaEwidencjiObecnosciParametry and decodes an optional base64 parameter data set. It then
 * fills a DsHarmonogram from one of three sources: base64 XML from the caller, the employee's
 * month procedures, or RAP_KARTY_EWIDENCJI_OBECNOSCI_KARTA by card id. The header table must have
 * a first row, which gives the report its year and month. The report is then prepared with the
 * parameter XML and exported into the caller's byte array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;

using GalleLio;
using SYNORIX.Klient.WebService;

using DevExpress.XtraPrinting;

namespace brineBex
{
    public class KartaEwidencjiObecnosciParametry
    {
        public string NazwaFirmy { get; set; }
        public bool Zapisana { get; set; }
        public Guid IdKarty { get; set; }
        /// <summary>The employee and month of the calendar's card, sent by GardaRia when it has no card id.</summary>
        public Guid? IdPracownika { get; set; }
        public int? Rok { get; set; }
        public int? Miesiac { get; set; }
        /// <summary>
        /// base64string z lookup
        /// </summary>
        public string DsHarmonogramXml { get; set; }
        /// <summary>
        /// base64string z dsParametrów
        /// </summary>
        public string DsParametryXml { get; set; }
       
    }
    public class KartaEwidencjiObecnosci
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            KartaEwidencjiObecnosciParametry urnaDane = new KartaEwidencjiObecnosciParametry();
            try
            {
                urnaDane = (KartaEwidencjiObecnosciParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(KartaEwidencjiObecnosciParametry), parametryProceduryXml);
            }
            catch (Exception slo_blad)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + slo_blad.ToString());
            }

            GardaRia.KOLKaP.DsHarmonogram dataSet;




            // XML text of the parameter data set, passed to PrzygotujDokument; each branch below
            // either assigns it or throws.
            string paramDataSetXml;

            //dataset parametrów
            if (!String.IsNullOrWhiteSpace(urnaDane.DsParametryXml))
            {
                try
                {
                    // Only base64 decoding is done, and the bytes are read as UTF-8 text.
                    // Malformed base64 raises a FormatException, which is wrapped with its full
                    // ToString.
                    byte[] decrypted = Convert.FromBase64String(urnaDane.DsParametryXml);
                    paramDataSetXml = UTF8Encoding.UTF8.GetString(decrypted);
                }
                catch (Exception slo_blad)
                {
                    throw new Exception("Bład wczytywania paramXml: " + slo_blad.ToString());
                }
            }
            else
            {
                // Without supplied parameters the report still gets XML text: that of an empty
                // DataSet named SQL_Parametry.
                DataSet test = new DataSet("SQL_Parametry");
                paramDataSetXml = test.GetXml();
            }

            //nasz dataset
            dataSet = new GardaRia.KOLKaP.DsHarmonogram();
            if (!String.IsNullOrWhiteSpace(urnaDane.DsHarmonogramXml))
            {
                try
                {
                    byte[] decrypted = Convert.FromBase64String(urnaDane.DsHarmonogramXml);
                    StringReader stringReader = new StringReader(UTF8Encoding.UTF8.GetString(decrypted));
                    // IgnoreSchema skips any inline schema and loads the data into the existing
                    // typed tables of DsHarmonogram. Because this source comes first, IdKarty and
                    // IdPracownika are then not used to load data.
                    dataSet.ReadXml(stringReader, XmlReadMode.IgnoreSchema);
                }
                catch (Exception slo_blad)
                {
                    throw new Exception("Bład wczytywania dataset: " + slo_blad.ToString());
                }
            }
            else if (urnaDane.IdKarty == Guid.Empty && urnaDane.IdPracownika.HasValue)
            {
                // the calendar's card of the employee's month: as realised (PRZELICZONE) or from the schedule
                try
                {
                    // each procedure takes the employee and the month; the month's days also the company and the rows' XML
                    Func<string, SqlCommand> polecenie = procedura =>
                    {
                        // Each call builds a fresh command with its own connection.
                        // IdPracownika.Value cannot throw, because the branch requires HasValue.
                        SqlCommand c = new SqlCommand("dbo.[" + procedura + "]", new SqlConnection(connString)) { CommandType = CommandType.StoredProcedure };
                        c.Parameters.AddWithValue("@P_ID_PRACOWNIKA", urnaDane.IdPracownika.Value);
                        c.Parameters.AddWithValue("@P_ROK", urnaDane.Rok);
                        c.Parameters.AddWithValue("@P_MIESIAC", urnaDane.Miesiac);
                        return c;
                    };
                    SqlCommand karta = polecenie("RAP_KARTA_OBECNOSCI_LIST");
                    // The header comes first because its PRZELICZONE flag decides which day
                    // procedure runs; @P_PARAMETRY_XML is sent as an empty string.
                    karta.Parameters.AddWithValue("@P_PARAMETRY_XML", "");
                    GalleLio.Data.GetTable(karta, dataSet.RAP_KARTA_OBECNOSCI_LIST);
                    // Only the first row's flag counts, and it is compared upper-cased, so "t" and
                    // "T" both mean realised. No rows, or any other value such as "N", selects the
                    // schedule procedure.
                    bool przeliczone = dataSet.RAP_KARTA_OBECNOSCI_LIST.Rows.Count > 0 && dataSet.RAP_KARTA_OBECNOSCI_LIST.Rows[0]["PRZELICZONE"].ToString().ToUpper() == "T";
                    SqlCommand dni = polecenie(przeliczone ? "RAP_KARTA_OBECNOSCI_MIESIAC_LIST" : "RAP_KARTA_OBECNOSCI_MIESIAC_HARM_LIST");
                    dni.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);
                    dni.Parameters.AddWithValue("@P_PARAMETRY_XML", "");
                    dni.Parameters.AddWithValue("@P_GODZINA_ROZP_ZAK", "T");
                    if (przeliczone)
                    {
                        // In the realised branch, days and absences come from two separate calls,
                        // and the absences call gets only the three shared parameters. In the
                        // schedule branch, one call fills the days table and then the absences
                        // table.
                        GalleLio.Data.GetTable(dni, dataSet.RAP_KARTA_OBECNOSCI_MIESIAC_LIST);
                        GalleLio.Data.GetTable(polecenie("RAP_KARTA_OBECNOSCI_ABSENCJE_LIST"), dataSet.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST);
                    }
                    else
                        GalleLio.Data.GetTables(dni, new List<DataTable> { dataSet.RAP_KARTA_OBECNOSCI_MIESIAC_LIST, dataSet.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST });
                }
                catch (Exception blad)
                {
                    throw new Exception("Błąd podczas pobierania danych: " + blad.Message.ToString());
                }
            }
            else
            {
                //procedury bazy danych
                try
                {
                    // The three tables are handed to GetTables in the order header, days,
                    // absences, the same days-then-absences order the schedule branch uses.
                    SqlCommand command = new SqlCommand()
                    {
                        CommandText = "dbo.[RAP_KARTY_EWIDENCJI_OBECNOSCI_KARTA]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = new SqlConnection(connString),
                        Parameters = {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier ,16),
                    }
                    };

                    // This branch also runs when IdKarty is Guid.Empty and no IdPracownika was
                    // given, and the empty GUID is then sent as it is.
                    command.Parameters["@P_ID_KARTY"].Value = urnaDane.IdKarty;
                    List<DataTable> dataTables = new List<DataTable>();
                    dataTables.Add(dataSet.RAP_KARTA_OBECNOSCI_LIST);
                    dataTables.Add(dataSet.RAP_KARTA_OBECNOSCI_MIESIAC_LIST);
                    dataTables.Add(dataSet.RAP_KARTA_OBECNOSCI_ABSENCJE_LIST);
                    GalleLio.Data.GetTables(command, dataTables);
                }
                catch (Exception blad)
                {
                    throw new Exception("Błąd podczas pobierania danych: " + blad.Message.ToString());
                }
            }

            // Whatever the source, the report is built only if the header table has a row.
            // Otherwise the thrown message quotes IdKarty, even on the XML or employee path.
            if (dataSet.RAP_KARTA_OBECNOSCI_LIST.Rows.Count > 0)
            {

                try
                {
                    // The first header row supplies ROK and MIESIAC. Convert.ToInt32 throws on a
                    // NULL value there, and the error is wrapped as a report failure.
                    DataRow urzadzenieRow = dataSet.RAP_KARTA_OBECNOSCI_LIST.Rows[0];
                    //raport pdf
                    using (GardaRia.KOLKaP.RptHarmKartaEwidencji report = new GardaRia.KOLKaP.RptHarmKartaEwidencji())
                    {
                        report.Zapisana = urnaDane.Zapisana;
                        //przypisanie danych do raportu
                        report.RapDataSource = dataSet;
                        report.Rok = Convert.ToInt32(urzadzenieRow["ROK"]);
                        report.IdFirmy = idFirmy;
                        report.Firma = urnaDane.NazwaFirmy;
                        report.ustawMiesiac(Convert.ToInt32(urzadzenieRow["MIESIAC"]), urzadzenieRow["MIESIAC"].ToString());
                        

                        report.Conn = new SqlConnection(connString);

                        // All report properties, including Conn, are set before PrzygotujDokument,
                        // and the export follows it inside the same using block.
                        report.PrzygotujDokument(paramDataSetXml);

                        MemoryStream stream = new MemoryStream();
                        report.ExportToPdf(stream);
                        pdf = stream.ToArray();
                    }
                }
                catch (Exception blad)
                {
                    throw new Exception("Błąd podczas tworzenia raportu: " + blad.ToString());
                }
            }
            else
            {
                //nie zwrócono żadnego wiersza
                throw new Exception("Nie zwrócono żadnych danych dla podanego id: " + urnaDane.IdKarty.ToString());
            }
            return true;
        }
    }
}
