/*
 * Exports RptRozwiazanieUmowyZlecenie as PDF and, if requested, records in the database that it
 * was printed. The XML argument is converted to a RozwiazanieUmowyZlecenieParametry. Its
 * IdRozwiazania feeds a stored procedure whose result goes into a typed data set, which is bound
 * to the report, and the exported bytes are handed back through the ref argument. The parsing,
 * fetching and rendering stages each wrap a failure in a new Exception with its own message
 * prefix.
 */
#region Using directives

using System;
using System.Linq;
using System.Data.SqlClient;
using GardaRia.KOLKaP;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.IO;

#endregion

namespace brineBex
{
    public class RozwiazanieUmowyZlecenie
    {
        /// <summary>
        /// Returns true or throws, and the caller reads the PDF from pdf. Because pdf is assigned
        /// before the optional marking call, an exception from that call still leaves the caller's
        /// array filled.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            RozwiazanieUmowyZlecenieParametry parametry = new RozwiazanieUmowyZlecenieParametry();
            try
            {
                // Malformed XML ends up here. The wrapped message keeps the full inner text
                // through ToString, while the data-fetch stage below keeps only Message.
                parametry = (RozwiazanieUmowyZlecenieParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(RozwiazanieUmowyZlecenieParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw (new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString()));
            }

            DsWspolpracaZlecenie ds = new DsWspolpracaZlecenie();

            try
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandText = "dbo.RAP_ROZWIAZANIE_UMOWY_ZLECENIE",
                    Connection = new SqlConnection(connString),
                    Parameters =
                        {
                            { "@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier },
                        }
                };
                cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = parametry.IdRozwiazania;

                // The rows for IdRozwiazania are requested into the RAP_ROZWIAZANIE_UMOWY_ZLECENIE
                // table of ds, the data set the report is bound to below.
                GalleLio.Data.GetTable(cmd, ds.RAP_ROZWIAZANIE_UMOWY_ZLECENIE);
            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas pobierania danych: " + e.Message.ToString()));
            }


            try
            {
                using (RptRozwiazanieUmowyZlecenie rapDef = new RptRozwiazanieUmowyZlecenie())
                {
                    rapDef.DataSource = ds;

                    MemoryStream ms = new MemoryStream();
                    // ExportToPdf writes into ms, and ToArray copies everything written, whatever
                    // the stream position.
                    rapDef.ExportToPdf(ms, null);

                    pdf = ms.ToArray();
                }
            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas tworzenia raportu: " + e.ToString()));
            }



            // This runs only after the PDF exists, so a failed export never marks the record as
            // printed. Errors from this block are not wrapped and reach the caller as thrown.
            if (parametry.OznaczJakoWydrukowana)
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_ZLECENIE_BATCH]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters =
                        {
                            new SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 20),
                        }
                };
                cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = parametry.IdRozwiazania;
                cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                // WYDRUKOWANA has 11 characters, within the 20 declared for @P_OPERACJA.
                cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                GalleLio.Data.WykonajCommand(cmd);
            }

            return true;
        }

    }
}
