/*
 * Builds a medical-examination referral PDF. The XML parameters are deserialized, and
 * RAP_BADANIE_SKIEROWANIE fills one table of a DataSet. That DataSet is bound to
 * RptBadanieSkierowanie and exported. Only when requested, and only after the export succeeds,
 * BADANIA_SKIEROWANIA_BATCH marks the referral as printed. Each phase rethrows its failure with
 * its own message, so bad parameters, a data error and a report error can be told apart. The
 * method either returns true with pdf filled or throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Skierowanie na badanie lekarskie jako PDF (RAP_BADANIE_SKIEROWANIE); ZapiszJakNieMa zapisuje skierowanie, którego jeszcze nie ma,
    /// a OznaczJakoWydrukowane oznacza je po utworzeniu wydruku (BADANIA_SKIEROWANIA_BATCH).
    /// </summary>
    public class BadanieSkierowanie
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            BadanieSkierowanieParametry parametry;
            try
            {
                parametry = (BadanieSkierowanieParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(BadanieSkierowanieParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DataSet ds = new DataSet("DsBadanieSkierowanie");
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.[RAP_BADANIE_SKIEROWANIE]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier).Value = idFirmy;
                cmd.Parameters.Add("@P_ID_SKIEROWANIA", SqlDbType.UniqueIdentifier).Value = parametry.IdSkierowania;
                // Optional ids, the date and the name fields go to the procedure as NULL when
                // absent, while company, referral, type, position and unit are always passed.
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier).Value = (object)parametry.IdPracownika ?? DBNull.Value;
                cmd.Parameters.Add("@P_ID_ZRODLA", SqlDbType.UniqueIdentifier).Value = (object)parametry.IdZrodla ?? DBNull.Value;
                cmd.Parameters.Add("@P_ID_TYPU", SqlDbType.UniqueIdentifier).Value = parametry.IdTypu;
                cmd.Parameters.Add("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier).Value = parametry.IdStanowiska;
                cmd.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier).Value = parametry.IdMpz;
                cmd.Parameters.Add("@P_DATA_SKIEROWANIA", SqlDbType.DateTime).Value = (object)parametry.DataSkierowania ?? DBNull.Value;
                cmd.Parameters.Add("@P_ZRODLO", SqlDbType.VarChar, 25).Value = (object)parametry.Zrodlo ?? DBNull.Value;
                cmd.Parameters.Add("@P_NAZWISKO", SqlDbType.VarChar, 50).Value = (object)parametry.Nazwisko ?? DBNull.Value;
                cmd.Parameters.Add("@P_IMIE", SqlDbType.VarChar, 50).Value = (object)parametry.Imie ?? DBNull.Value;
                // The save flag travels as a single character T or N, matching the VarChar(1)
                // parameter.
                cmd.Parameters.Add("@P_ZAPISZ", SqlDbType.VarChar, 1).Value = parametry.ZapiszJakNieMa ? "T" : "N";
                // No row-count check follows, so an empty result is passed on to the report as is.
                GalleLio.Data.GetTable(cmd, ds.Tables.Add("RAP_BADANIE_SKIEROWANIE"));
            }
            catch (Exception ex)
            {
                // Only the message is kept here, while the parameter and report phases keep the
                // whole exception text.
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message);
            }

            try
            {
                using (RptBadanieSkierowanie report = new RptBadanieSkierowanie())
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

            // Marking runs only after the PDF exists, so a report failure never marks the referral
            // as printed.
            if (parametry.OznaczJakoWydrukowane)
            {
                SqlCommand cmd = new SqlCommand("dbo.[BADANIA_SKIEROWANIA_BATCH]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_SKIEROWANIA", SqlDbType.UniqueIdentifier).Value = parametry.IdSkierowania;
                // The batch procedure identifies the referral and the WYDRUK operation only; every
                // other filter is sent as NULL.
                foreach (string nazwa in new[] { "@P_ID_PRACOWNIKA", "@P_ID_ZRODLA", "@P_ID_TYPU", "@P_ID_STANOWISKA", "@P_ID_MPZ" })
                    cmd.Parameters.Add(nazwa, SqlDbType.UniqueIdentifier).Value = DBNull.Value;
                cmd.Parameters.Add("@P_DATA_SKIEROWANIA", SqlDbType.DateTime).Value = DBNull.Value;
                foreach (string nazwa in new[] { "@P_ZRODLO", "@P_NAZWISKO", "@P_IMIE" })
                    cmd.Parameters.Add(nazwa, SqlDbType.VarChar, 50).Value = DBNull.Value;
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6).Value = "WYDRUK";
                GalleLio.Data.WykonajCommand(cmd);
            }
            return true;
        }
    }
}
