/*
 * Produces a PDF of an employment contract. Parameters come from XML into UmowaOPraceParametry,
 * and RAP_UMOWA_O_PRACE fills two typed tables of DsZatrudnienie. The first row gets its basic
 * salary written out in words, and RptUmowaOPraceDane exports the DataSet. Failures at parsing,
 * loading and rendering are rethrown with their own message prefixes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Umowa o pracę jako PDF (RAP_UMOWA_O_PRACE: umowa i jej pozostałe warunki); Oswiadczenie dołącza oświadczenie pracownika.
    /// </summary>
    public class UmowaOPrace
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            UmowaOPraceParametry parametry;
            try
            {
                parametry = (UmowaOPraceParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(UmowaOPraceParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsZatrudnienie ds = new DsZatrudnienie();
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.[RAP_UMOWA_O_PRACE]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier).Value = parametry.IdUmowy;
                // Both typed tables are filled in one call from the same command, but only the
                // first one is checked for rows afterwards.
                GalleLio.Data.GetTables(cmd, new List<DataTable> { ds.RAP_UMOWA_O_PRACE, ds.RAP_UMOWA_O_PRACE_WYDRUK });
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message);
            }
            if (ds.RAP_UMOWA_O_PRACE.Rows.Count == 0)
            {
                throw new Exception("Nie odnaleziono umowy o pracę.");
            }
            // The is-decimal test is false for DBNull, so a contract with no basic salary keeps
            // SLOWNIE as the procedure returned it. Only the first row is converted.
            if (ds.RAP_UMOWA_O_PRACE.Rows[0]["PLACA_ZASADNICZA"] is decimal)
            {
                ds.RAP_UMOWA_O_PRACE.Rows[0]["SLOWNIE"] = GalleLio.KwotaSlownie.Konwertuj((decimal)ds.RAP_UMOWA_O_PRACE.Rows[0]["PLACA_ZASADNICZA"]);
            }

            try
            {
                using (RptUmowaOPraceDane report = new RptUmowaOPraceDane())
                {
                    report.DataSource = ds;
                    // Oswiadczenie is set before ExportToPdf, so this single export either
                    // includes or leaves out the employee statement.
                    report.Oswiadczenie = parametry.Oswiadczenie;
                    MemoryStream strumien = new MemoryStream();
                    report.ExportToPdf(strumien);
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
