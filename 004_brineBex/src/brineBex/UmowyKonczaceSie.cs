/*
 * Builds a PDF list of contracts ending within a period. The XML parameters feed RAP_RAPORTY,
 * called with P_RODZAJ "UMOWY". Two sort keys and a heading are derived from the parameters, and
 * all three go to RptUmowyKonczaceSie before export. There is no row-count check, so an empty
 * result still yields a PDF.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// Wykaz umów kończących się (RAP_RAPORTY z P_RODZAJ = 'UMOWY') jako PDF, zbudowany tak jak strona UmowyKonczaceSieWydruk.
    /// </summary>
    public class UmowyKonczaceSie
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            UmowyKonczaceSieParametry parametry;
            try
            {
                parametry = (UmowyKonczaceSieParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(UmowyKonczaceSieParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsUmowyKonczaceSie ds = new DsUmowyKonczaceSie();
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.[RAP_RAPORTY]", new SqlConnection(connString));
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier).Value = idFirmy;
                // String parameters become DBNull only when they are null; an empty string is
                // passed to the procedure as an empty value.
                cmd.Parameters.Add("@P_MPZ_XML", SqlDbType.VarChar, Int32.MaxValue).Value = (object)parametry.MpzXml ?? DBNull.Value;
                cmd.Parameters.Add("@P_UMOWY_XML", SqlDbType.VarChar, Int32.MaxValue).Value = (object)parametry.UmowyXml ?? DBNull.Value;
                cmd.Parameters.Add("@P_DATA_OD", SqlDbType.DateTime).Value = (object)parametry.DataOd ?? DBNull.Value;
                cmd.Parameters.Add("@P_DATA_DO", SqlDbType.DateTime).Value = (object)parametry.DataDo ?? DBNull.Value;
                cmd.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 7).Value = "UMOWY";
                // These three flags are sent as one-character VarChar values, or as NULL when the
                // parameter is null.
                cmd.Parameters.Add("@P_UWZGLEDNIAJ_Z_AKTUALNYMI", SqlDbType.VarChar, 1).Value = (object)parametry.PracownicyZBardziejAktualnymiDanymi ?? DBNull.Value;
                cmd.Parameters.Add("@P_AKTUALNE", SqlDbType.VarChar, 1).Value = (object)parametry.PracowniyZAltualnaUmowa ?? DBNull.Value;
                cmd.Parameters.Add("@P_BEZ_DANYCH", SqlDbType.VarChar, 1).Value = (object)parametry.BezDanych ?? DBNull.Value;
                GalleLio.Data.GetTable(cmd, ds.RAP_RAPORTY);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message);
            }

            // dwa klucze sortowania: wybrane pola, a bez wyboru nazwisko i imię
            ArrayList sortowania = new ArrayList();
            // The test is IsNullOrEmpty, so an empty or null choice falls back to the default. For
            // example, Sortowanie1 empty and Sortowanie2 null give the keys NAZWISKO then IMIE,
            // while a set Sortowanie1 replaces only the first key.
            sortowania.Add(string.IsNullOrEmpty(parametry.Sortowanie1) ? "NAZWISKO" : parametry.Sortowanie1);
            sortowania.Add(string.IsNullOrEmpty(parametry.Sortowanie2) ? "IMIE" : parametry.Sortowanie2);

            // Pieces are added in order and each ends with a space. With both dates the heading
            // reads "Wykaz umów kończących się w okresie od <DataOd> do <DataDo> ", with only
            // DataDo it reads "Wykaz umów kończących się do <DataDo> ", and with neither it is
            // just the base text. Dates use the current culture's short date format.
            string naglowek = "Wykaz umów kończących się ";
            if (parametry.DataOd.HasValue && parametry.DataDo.HasValue)
                naglowek += "w okresie ";
            if (parametry.DataOd.HasValue)
                naglowek += "od " + parametry.DataOd.Value.ToShortDateString() + " ";
            if (parametry.DataDo.HasValue)
                naglowek += "do " + parametry.DataDo.Value.ToShortDateString() + " ";

            try
            {
                using (RptUmowyKonczaceSie report = new RptUmowyKonczaceSie())
                {
                    report.DataSource = ds;
                    report.Naglowek = naglowek;
                    report.Sortowanie = sortowania;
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
