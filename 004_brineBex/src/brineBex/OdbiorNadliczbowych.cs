/*
 * Produces the overtime-collection request PDF. It parses the XML parameters and loads the request
 * row with RAP_ODBIOR_NADLICZBOWYCH for the company and request id. The resulting DataSet is bound
 * to RptOdbiorNadliczbowych and exported. Each phase rethrows its failure with its own message;
 * the method returns true with pdf filled or throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Wniosek o odbiór godzin nadliczbowych jako PDF (RAP_ODBIOR_NADLICZBOWYCH).
    /// </summary>
    public class OdbiorNadliczbowych
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            OdbiorNadliczbowychParametry parametry;
            try
            {
                parametry = (OdbiorNadliczbowychParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(OdbiorNadliczbowychParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DataSet ds = new DataSet("DsOdbiorNadliczbowych");
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.[RAP_ODBIOR_NADLICZBOWYCH]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier).Value = idFirmy;
                cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier).Value = parametry.IdWniosku;
                GalleLio.Data.GetTable(cmd, ds.Tables.Add("RAP_ODBIOR_NADLICZBOWYCH"));
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message);
            }
            // An empty result is rejected before any report is built, so an unknown request or
            // company id gives an explicit message instead of reaching the report.
            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new Exception("Nie odnaleziono wniosku o odbiór godzin nadliczbowych.");
            }

            try
            {
                using (RptOdbiorNadliczbowych report = new RptOdbiorNadliczbowych())
                {
                    report.DataSource = ds;
                    MemoryStream strumien = new MemoryStream();
                    report.ExportToPdf(strumien);
                    // The bytes are copied out of the MemoryStream while the report is still
                    // undisposed.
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
