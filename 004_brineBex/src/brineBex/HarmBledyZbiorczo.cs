/*
 * Builds a PDF of the RAP_HARM_BLEDY_ZBIORCZO report from parameters given as XML. PobierzPdf
 * deserializes the XML into HarmBledyZbiorczoParametry and passes its PracownicyXml, Rok and
 * Miesiac to the stored procedure. The result fills one table of a DsHarmBledy data set, which is
 * bound whole to RptHarmBledyZbiorczo, and the exported bytes go into the caller's array. Each of
 * the three stages wraps its failure in a new Exception with its own Polish prefix, so the prefix
 * tells which stage failed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.IO;

using GalleLio;
using SYNORIX.Klient.WebService;

using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Do pobierania dokumentu pdf raportu harmonogramu
    /// </summary>
    public class HarmBledyZbiorczo
    {
        /// <summary>
        /// Pobieranie dokumentu raportu za pomocą porcedury RAP_HARM_BLEDY_ZBIORCZO
        /// </summary>
        /// <param name="connString">connection string db</param>
        /// <param name="parametryProceduryXml">Parametry wywołania procedury w formacie xml zawierające PracownicyXml</param>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            HarmBledyZbiorczoParametry urnaDane = new HarmBledyZbiorczoParametry();
            try
            {
                // The deserialized object replaces the default instance created above. Any
                // deserialization error is rethrown with the full ToString of the original, stack
                // trace included.
                urnaDane = (HarmBledyZbiorczoParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(HarmBledyZbiorczoParametry), parametryProceduryXml);
            }
            catch (Exception slo_blad)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + slo_blad.ToString());
            }

            //datasety
            DsHarmBledy dataSet = new DsHarmBledy();


            //procedury bazy danych
            try
            {
                // The connection is created here but opened by GalleLio.Data.GetTable, so this
                // method never opens or closes it itself.
                SqlCommand command = new SqlCommand()
                {
                    CommandText = "dbo.[RAP_HARM_BLEDY_ZBIORCZO]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters = {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
                        new SqlParameter("@P_PRACOWNICY_XML", SqlDbType.VarChar,Int32.MaxValue),
                        new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null),
                        new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(2)), ((byte)(0)), "", DataRowVersion.Current, null)
                    }
                };

                command.Parameters["@P_PRACOWNICY_XML"].Value = urnaDane.PracownicyXml;
                // The year and month parameters are declared as Decimal with precision 4 and 2 and
                // scale 0, so they carry whole numbers of at most four and two digits, such as a
                // month of 12.
                command.Parameters["@P_ROK"].Value = urnaDane.Rok;
                command.Parameters["@P_MIESIAC"].Value = urnaDane.Miesiac;
                GalleLio.Data.GetTable(command, dataSet.RAP_HARM_BLEDY_ZBIORCZO);

            }
            catch (Exception slo_blad)
            {
                // Unlike the other two stages, only the inner Message is kept here, so the thrown
                // text has no stack trace of the data error.
                throw new Exception("Błąd podczas pobierania danych: " + slo_blad.Message.ToString());
            }
            try
            {
                //raport pdf
                using (RptHarmBledyZbiorczo report = new RptHarmBledyZbiorczo())
                {

                    //przypisanie danych do raportu
                    report.DataSource = dataSet;
                    // ExportToPdf writes the whole document into the memory stream and ToArray
                    // copies its bytes out, so pdf is complete before the report is disposed at
                    // the end of the block.
                    MemoryStream stream = new MemoryStream();
                    report.ExportToPdf(stream);
                    pdf = stream.ToArray();
                }
            }
            catch (Exception blad)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + blad.ToString());
            }
            // Every path that does not throw returns true, so callers learn of failures only
            // through exceptions.
            return true;
        }
    }

}
