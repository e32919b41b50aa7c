/*
 * Produces a PDF of a civil-law contract, its bill or both, and can then mark the related request
 * as printed. Parameters come from XML, RAP_UMOWA_ZLECENIE fills one typed table, and the first
 * row's amount is written out in words. rptUmowaZlecenie shows or hides the contract and bill
 * parts according to the Umowa and Rachunek flags. AK_ZATRUDNIENIE_BATCH runs only after a
 * successful export.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Umowa zlecenia i/lub jej rachunek jako PDF (RAP_UMOWA_ZLECENIE do rptUmowaZlecenie); po wydruku oznacza umowę (wniosek)
    /// jako wydrukowaną, gdy o to poproszono.
    /// </summary>
    public class UmowaZlecenie
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            UmowaZlecenieParametry parametry;
            try
            {
                parametry = (UmowaZlecenieParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(UmowaZlecenieParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsZatrudnienie ds = new DsZatrudnienie();
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.[RAP_UMOWA_ZLECENIE]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier).Value = parametry.IdUmowy;
                // A nullable with no value boxes to null, so ?? sends DBNull.Value instead. For
                // example, an unset IdRachunku and an unset DataWyplaty both reach the procedure
                // as SQL NULL.
                cmd.Parameters.Add("@P_ID_RACHUNKU", SqlDbType.UniqueIdentifier).Value = (object)parametry.IdRachunku ?? DBNull.Value;
                cmd.Parameters.Add("@P_DATA_WYPLATY", SqlDbType.DateTime).Value = (object)parametry.DataWyplaty ?? DBNull.Value;
                GalleLio.Data.GetTable(cmd, ds.RAP_UMOWA_ZLECENIE);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message);
            }
            if (ds.RAP_UMOWA_ZLECENIE.Rows.Count == 0)
            {
                throw new Exception("Nie odnaleziono umowy zlecenia.");
            }
            // A DBNull amount fails the decimal test and leaves SLOWNIE as returned. Only row 0 is
            // converted.
            if (ds.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA"] is decimal)
            {
                ds.RAP_UMOWA_ZLECENIE.Rows[0]["SLOWNIE"] = GalleLio.KwotaSlownie.Konwertuj((decimal)ds.RAP_UMOWA_ZLECENIE.Rows[0]["KWOTA"]);
            }

            try
            {
                using (rptUmowaZlecenie report = new rptUmowaZlecenie())
                {
                    report.DataSource = ds;
                    report.UmowaVisible = parametry.Umowa;
                    report.drRachunku.Visible = parametry.Rachunek;
                    // The bill band reads the same RAP_UMOWA_ZLECENIE table as the main report,
                    // selected by its table name.
                    report.drRachunku.DataSource = ds;
                    report.drRachunku.DataMember = ds.RAP_UMOWA_ZLECENIE.TableName;
                    MemoryStream strumien = new MemoryStream();
                    report.ExportToPdf(strumien);
                    pdf = strumien.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            // Marking needs both the flag and an IdWniosku. A failed export has already thrown by
            // this point, so an unrendered document is never marked. Errors from this call are not
            // wrapped the way the earlier stages wrap theirs.
            if (parametry.OznaczJakoWydrukowana && parametry.IdWniosku.HasValue)
            {
                SqlCommand cmd = new SqlCommand("dbo.[AK_ZATRUDNIENIE_BATCH]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier).Value = parametry.IdWniosku;
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier).Value = idFirmy;
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 12).Value = "WYDRUKOWANA";
                GalleLio.Data.WykonajCommand(cmd);
            }
            return true;
        }
    }
}
