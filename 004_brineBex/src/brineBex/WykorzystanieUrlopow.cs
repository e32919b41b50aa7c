/*
 * Builds a leave-usage report for one company and returns it as a PDF or XLSX byte array. Each
 * export method turns the caller's XML into a WykorzystanieUrlopowParametry object. It then runs
 * RAP_WYKORZYSTANIE_URLOPOW with the year range and filters, filling the URLOPY_LIST table of a
 * DsKartotekaUrlopowa dataset. Finally it copies the display flags onto rptWykorzystanieUrlopow
 * and exports the bound report through a memory stream. The two methods differ only in the export
 * call, so any change to parameters or report settings has to be made in both. Each stage wraps
 * its failure in a plain Exception whose message starts with a stage-specific prefix.
 */
namespace brineBex
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using System.IO;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GalleLio.KOLKaP.Kadry.Forms;
    using GalleLio.KOLKaP.Kadry.FormsUzytkowe;


    /// <summary>
    /// Target type for the caller's XML; some members feed the stored procedure parameters, the
    /// rest only configure the report.
    /// </summary>
    public class WykorzystanieUrlopowParametry
    {
        /// <summary>
        /// Neither export method reads IdFirmy; the company id sent to the procedure comes from the
        /// idFirmy argument instead.
        /// </summary>
        public Guid IdFirmy { get; set; }
        /// <summary>
        /// RokOd and RokDo go to decimal parameters with precision 4 and scale 0, so whole years up
        /// to 9999 fit.
        /// </summary>
        public int RokOd { get; set; }
        public int RokDo { get; set; }
        public string ParametryXml { get; set; }
        public Guid? IdPracownika { get; set; }
        /// <summary>
        /// Serializers that honour the ShouldSerialize naming pattern, such as XmlSerializer, write
        /// IdPracownika only when it holds a value.
        /// </summary>
        public bool ShouldSerializeIdPracownika() => IdPracownika.HasValue;
        /// <summary>
        /// Aktualne and NieRozliczone are sent as VarChar(1), and null becomes DBNull.
        /// NieRozliczone equal to exactly "T" also switches on the report's
        /// UrlopyNierozliczoneVisible.
        /// </summary>
        public string Aktualne { get; set; }
        public string NieRozliczone { get; set; }
        /// <summary>
        /// These flags never reach the database; each is copied onto the report property of the
        /// same name.
        /// </summary>
        public bool PokazGodziny { get; set; }
        public bool PokazPozostaly { get; set; }
        public bool PokazWykorzystany { get; set; }
        public bool PokazEkwiwalent { get; set; }
        public bool PokazBiezacy { get; set; }
        public bool PokazZalegly { get; set; }
        public bool PokazZdrowotny { get; set; }
        public bool PokazOpiekaDziecko { get; set; }
        public bool PokazStanNaDzien { get; set; }
        /// <summary>
        /// NazwaFirmy overrides the report's Firma only when it is not null, whereas Wersja is
        /// copied even when null.
        /// </summary>
        public string NazwaFirmy { get; set; }
        public string Wersja { get; set; }
    }

    public class WykorzystanieUrlopow
    {
        /// <summary>
        /// Returns true on success and throws on any failure. The ref argument is assigned only
        /// after the export completes, so on failure it keeps its previous value.
        /// </summary>
        public Boolean PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref Byte[] pdf)
        {
            WykorzystanieUrlopowParametry parametryProcedury = new WykorzystanieUrlopowParametry();
            try
            {
                // Parse failures carry the full ex.ToString(), including the stack trace, in the
                // new message; the original exception is not attached as InnerException.
                parametryProcedury = (WykorzystanieUrlopowParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(WykorzystanieUrlopowParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry mają niewłaściwą strukturę: " + ex.ToString());
            }
                
            SqlCommand command1 = new SqlCommand();
            command1.CommandText = "dbo.[RAP_WYKORZYSTANIE_URLOPOW]";
            // 900 seconds allows up to fifteen minutes for the procedure, against the 30-second
            // SqlCommand default.
            command1.CommandTimeout = 900;
            command1.CommandType = CommandType.StoredProcedure;

            command1.Connection = new SqlConnection(connString);
            command1.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            command1.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            // Precision 4 and scale 0 match a four-digit year held as a decimal.
            command1.Parameters.Add(new SqlParameter("@P_ROK_OD", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null));
            command1.Parameters.Add(new SqlParameter("@P_ROK_DO", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null));
            command1.Parameters.Add(new SqlParameter("@P_PARAMETRY_XML", SqlDbType.Text));
            command1.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier));
            command1.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
            command1.Parameters.Add(new SqlParameter("@P_NIE_ROZLICZONE", SqlDbType.VarChar, 1));

            DsKartotekaUrlopowa ds = new DsKartotekaUrlopowa();

            try
            {
                command1.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                command1.Parameters["@P_ROK_OD"].Value = parametryProcedury.RokOd;
                command1.Parameters["@P_ROK_DO"].Value = parametryProcedury.RokDo;
                command1.Parameters["@P_PARAMETRY_XML"].Value = parametryProcedury.ParametryXml;
                // The nullable Guid is boxed only when set; otherwise DBNull is sent so the
                // procedure receives SQL NULL.
                command1.Parameters["@P_ID_PRACOWNIKA"].Value = parametryProcedury.IdPracownika.HasValue ? (object)parametryProcedury.IdPracownika : System.DBNull.Value;
                command1.Parameters["@P_AKTUALNE"].Value = (object)parametryProcedury.Aktualne ?? DBNull.Value;
                command1.Parameters["@P_NIE_ROZLICZONE"].Value = (object)parametryProcedury.NieRozliczone ?? DBNull.Value;

                // URLOPY_LIST filled here is the only data bound to the report. A failure here
                // keeps only ex.Message, unlike the other two stages, which use ex.ToString().
                GalleLio.Data.GetTable(command1, ds.URLOPY_LIST);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            try
            {
                // The using block disposes the report after export, even when the export throws.
                using (rptWykorzystanieUrlopow rpt = new rptWykorzystanieUrlopow())
                {
                    rpt.PokazGodziny = parametryProcedury.PokazGodziny;
                    rpt.PokazPozostaly = parametryProcedury.PokazPozostaly;
                    rpt.PokazWykorzystany = parametryProcedury.PokazWykorzystany;
                    rpt.PokazEkwiwalent = parametryProcedury.PokazEkwiwalent;
                    rpt.PokazBiezacy = parametryProcedury.PokazBiezacy;
                    rpt.PokazZalegly = parametryProcedury.PokazZalegly;
                    rpt.PokazZdrowotny = parametryProcedury.PokazZdrowotny;
                    rpt.PokazOpiekaDziecko = parametryProcedury.PokazOpiekaDziecko;
                    // Only the start year is shown: with RokOd 2022 and RokDo 2023, Rok becomes
                    // "2022".
                    rpt.Rok = parametryProcedury.RokOd.ToString();
                    // The comparison is case-sensitive and ordinal: "t" or null leaves the section
                    // hidden.
                    rpt.UrlopyNierozliczoneVisible = parametryProcedury.NieRozliczone == "T";
                    rpt.PokazStanNaDzien = parametryProcedury.PokazStanNaDzien;
                    if (parametryProcedury.NazwaFirmy != null)
                    {
                        rpt.Firma = parametryProcedury.NazwaFirmy;
                    }
                    rpt.Wersja = parametryProcedury.Wersja;
                    rpt.DataSource = ds;

                    // ToArray copies the stream's contents, so the returned array stays valid
                    // after the stream is disposed.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        rpt.ExportToPdf(ms);
                        pdf = ms.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
               throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

           return true;
        }
      /// <summary>
      /// Identical to PobierzPdf up to the export step; here the ref argument receives XLSX bytes.
      /// </summary>
      public Boolean PobierzXlsx(string connString, Guid idFirmy, string parametryProceduryXml, ref Byte[] pdf)
        {
            WykorzystanieUrlopowParametry parametryProcedury = new WykorzystanieUrlopowParametry();
            try
            {
                parametryProcedury = (WykorzystanieUrlopowParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(WykorzystanieUrlopowParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry mają niewłaściwą strukturę: " + ex.ToString());
            }
                
            SqlCommand command1 = new SqlCommand();
            command1.CommandText = "dbo.[RAP_WYKORZYSTANIE_URLOPOW]";
            command1.CommandTimeout = 900;
            command1.CommandType = CommandType.StoredProcedure;

            command1.Connection = new SqlConnection(connString);
            command1.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            command1.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            command1.Parameters.Add(new SqlParameter("@P_ROK_OD", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null));
            command1.Parameters.Add(new SqlParameter("@P_ROK_DO", SqlDbType.Decimal, 9, ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", DataRowVersion.Current, null));
            command1.Parameters.Add(new SqlParameter("@P_PARAMETRY_XML", SqlDbType.Text));
            command1.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier));
            command1.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
            command1.Parameters.Add(new SqlParameter("@P_NIE_ROZLICZONE", SqlDbType.VarChar, 1));

            DsKartotekaUrlopowa ds = new DsKartotekaUrlopowa();

            try
            {
                command1.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                command1.Parameters["@P_ROK_OD"].Value = parametryProcedury.RokOd;
                command1.Parameters["@P_ROK_DO"].Value = parametryProcedury.RokDo;
                command1.Parameters["@P_PARAMETRY_XML"].Value = parametryProcedury.ParametryXml;
                command1.Parameters["@P_ID_PRACOWNIKA"].Value = parametryProcedury.IdPracownika.HasValue ? (object)parametryProcedury.IdPracownika : System.DBNull.Value;
                command1.Parameters["@P_AKTUALNE"].Value = (object)parametryProcedury.Aktualne ?? DBNull.Value;
                command1.Parameters["@P_NIE_ROZLICZONE"].Value = (object)parametryProcedury.NieRozliczone ?? DBNull.Value;

                GalleLio.Data.GetTable(command1, ds.URLOPY_LIST);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            try
            {
                using (rptWykorzystanieUrlopow rpt = new rptWykorzystanieUrlopow())
                {
                    rpt.PokazGodziny = parametryProcedury.PokazGodziny;
                    rpt.PokazPozostaly = parametryProcedury.PokazPozostaly;
                    rpt.PokazWykorzystany = parametryProcedury.PokazWykorzystany;
                    rpt.PokazEkwiwalent = parametryProcedury.PokazEkwiwalent;
                    rpt.PokazBiezacy = parametryProcedury.PokazBiezacy;
                    rpt.PokazZalegly = parametryProcedury.PokazZalegly;
                    rpt.PokazZdrowotny = parametryProcedury.PokazZdrowotny;
                    rpt.PokazOpiekaDziecko = parametryProcedury.PokazOpiekaDziecko;
                    rpt.Rok = parametryProcedury.RokOd.ToString();
                    // Same case-sensitive "T" check as in PobierzPdf.
                    rpt.UrlopyNierozliczoneVisible = parametryProcedury.NieRozliczone == "T";
                    rpt.PokazStanNaDzien = parametryProcedury.PokazStanNaDzien;
                    if (parametryProcedury.NazwaFirmy != null)
                    {
                        rpt.Firma = parametryProcedury.NazwaFirmy;
                    }
                    rpt.Wersja = parametryProcedury.Wersja;
                    rpt.DataSource = ds;

                    using (MemoryStream ms = new MemoryStream())
                    {
                        // This export call is the only line that differs from PobierzPdf.
                        rpt.ExportToXlsx(ms);
                        pdf = ms.ToArray();
                    }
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
