/*
 * Produces a PPK declaration or request PDF. The parameters are deserialized and must name a
 * printout kind. RAP_PPK_WNIOSEK then loads the request for one employee, and RptPPKWydruki,
 * constructed with that kind, exports the data to PDF. When OznaczJakoWydrukowana is set and the
 * export succeeded, PPK_WNIOSKI_BATCH records the request as printed. Failures in each phase are
 * rethrown with a phase-specific message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Deklaracje i wnioski PPK jako PDF (RAP_PPK_WNIOSEK), rodzaj wydruku z parametru Rodzaj; OznaczJakoWydrukowana oznacza wniosek
    /// po utworzeniu wydruku (PPK_WNIOSKI_BATCH).
    /// </summary>
    public class PPKWydruki
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            PPKWydrukiParametry parametry;
            try
            {
                parametry = (PPKWydrukiParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(PPKWydrukiParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }
            // Brak is rejected before any database call, so the report is never built without a
            // kind.
            if (parametry.Rodzaj == PPKWydrukiRodzaj.Brak)
            {
                throw new Exception("Nie wskazano rodzaju wydruku PPK.");
            }

            DataSet ds = new DataSet("DsPPKWydruki");
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.[RAP_PPK_WNIOSEK]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier).Value = parametry.IdWniosku;
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier).Value = parametry.IdPracownika;
                // Only the date is optional; the request and employee ids are always sent.
                cmd.Parameters.Add("@P_DATA", SqlDbType.DateTime).Value = (object)parametry.Data ?? DBNull.Value;
                GalleLio.Data.GetTable(cmd, ds.Tables.Add("RAP_PPK_WNIOSEK"));
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message);
            }
            // No rows means the request was not found, and nothing is exported or marked.
            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new Exception("Nie odnaleziono wniosku PPK pracownika.");
            }

            try
            {
                // The kind is given at construction, so it is in place before the data source is
                // set.
                using (RptPPKWydruki report = new RptPPKWydruki(parametry.Rodzaj))
                {
                    report.DataSource = ds;
                    MemoryStream strumien = new MemoryStream();
                    report.ExportToPdf(strumien);
                    pdf = strumien.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            if (parametry.OznaczJakoWydrukowana)
            {
                SqlCommand cmd = new SqlCommand("dbo.[PPK_WNIOSKI_BATCH]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier).Value = parametry.IdWniosku;
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier).Value = parametry.IdPracownika;
                // WYDRUKOWANA has 11 characters and fits the VarChar(12) parameter.
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 12).Value = "WYDRUKOWANA";
                GalleLio.Data.WykonajCommand(cmd);
            }
            return true;
        }
    }
}
