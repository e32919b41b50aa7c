/*
 * Turns an XML parameter string into a PDF of an invoice specification. The parameters are read
 * into FakturyParametry, and RodzajWydruku picks one of two stored procedures with matching table
 * names. The rows are loaded into a DataSet, which is bound to RptSpecyfikacja and exported. Each
 * stage wraps its failure in a new Exception with its own message prefix, so the method either
 * returns true with pdf filled or throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using SYNORIX.Klient.WebService;

namespace brineBex
{
    /// <summary>
    /// Wydruk specyfikacji do faktury jako PDF. Parametry jak dla faktur (FakturyParametry):
    /// RodzajWydruku "SUMARYCZNA" drukuje specyfikację sumaryczną ze składnikami
    /// (SPECYFIKACJA_SUMARYCZNA_WYDRUK), każdy inny - specyfikację (SPECYFIKACJA_WYDRUK).
    /// </summary>
    public class Specyfikacje
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            FakturyParametry parametryProcedury = new FakturyParametry();
            try
            {
                // Any exception from reading the XML, including a failed cast to FakturyParametry,
                // is rethrown with the full ex.ToString() text appended.
                parametryProcedury = (FakturyParametry)Uzytki.XmlDoObiekt(typeof(FakturyParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            // This is an exact, case-sensitive match: "SUMARYCZNA" selects the summary variant,
            // while "sumaryczna", null or any other value selects the plain specification.
            bool sumaryczna = parametryProcedury.RodzajWydruku == "SUMARYCZNA";
            DataSet ds = new DataSet("DsFakturaWydruk");
            DataTable specyfikacja = ds.Tables.Add(sumaryczna ? "SPECYFIKACJA_SUMARYCZNA_WYDRUK" : "SPECYFIKACJA_WYDRUK");

            try
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = sumaryczna ? "dbo.SPECYFIKACJA_SUMARYCZNA_WYDRUK" : "dbo.[SPECYFIKACJA_WYDRUK]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters =
                    {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_SPECYFIKACJI", SqlDbType.UniqueIdentifier, 16)
                    }
                };

                cmd.Parameters["@P_ID_SPECYFIKACJI"].Value = parametryProcedury.IdSpecyfikacji;
                if (sumaryczna)
                {
                    // The components table is created only in the summary branch, so the DataSet
                    // holds one table for the plain specification and two for the summary.
                    GalleLio.Data.Get2Table(cmd, specyfikacja, ds.Tables.Add("SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI"));
                }
                else
                {
                    GalleLio.Data.GetTable(cmd, specyfikacja);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            // Only the main table is checked, so a summary with header rows but no component rows
            // still goes on to the report.
            if (specyfikacja.Rows.Count <= 0)
                throw new Exception("Nie zwrócono żadnych danych dla podanego idSpecyfikacji: " + parametryProcedury.IdSpecyfikacji.ToString());

            try
            {
                using (GalleLio.KOLKaP.Place.FormsUzytkowe.RptSpecyfikacja report = new GalleLio.KOLKaP.Place.FormsUzytkowe.RptSpecyfikacja(sumaryczna))
                {
                    report.DataSource = ds;

                    MemoryStream strumien = new MemoryStream();
                    report.ExportToPdf(strumien);
                    // pdf is assigned only after the export finishes, so on any exception the
                    // caller's array keeps its previous value.
                    pdf = strumien.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            return true;
        }
    }
}
