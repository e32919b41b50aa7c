/*
 * Produces a PDF of a document template whose section texts contain placeholders filled from
 * contract or company data. PobierzPdf parses WzorDokumentuParametry and loads the template
 * sections into one DsWzoryDokumentow dataset. It then loads either contract data, when IdUmowy is
 * set, or company data, along with the placeholder configuration. UsunZnaczniki then rewrites each
 * section's TRESC in place, replacing every configured SYMBOL with its POLE value from the first
 * row of the chosen source table. All fills must finish before UsunZnaczniki runs, and it must run
 * before the export, because the report prints the rewritten text.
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


    public class WzorDokumentuParametry
    {
        /// <summary>
        /// Guid.Empty here selects the company-data path instead of contract data.
        /// </summary>
        public Guid IdUmowy { get; set; }
        public Guid IdWzoru { get; set; }
        /// <summary>
        /// Passed through to RptWzorDokumentu unchanged; this method does not use it otherwise.
        /// </summary>
        public Boolean ZamianaSpacjiIPolskichZnakow { get; set; }
    }

    public class WzorDokumentu
    {
        /// <summary>
        /// idFirmy is used only for the company-data query. The method returns true or throws, and
        /// pdf is assigned only after a successful export.
        /// </summary>
        public Boolean PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref Byte[] pdf)
        {
            WzorDokumentuParametry parametryProcedury = new WzorDokumentuParametry();
            try
            {
                parametryProcedury = (WzorDokumentuParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(WzorDokumentuParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry mają niewłaściwą strukturę: " + ex.ToString());
            }
                
            // Declared outside the data-loading try so the report stage below can bind it.
            GalleLio.KOLKaP.Slowniki.Forms.DsWzoryDokumentow dsWzoryDokumentow = new GalleLio.KOLKaP.Slowniki.Forms.DsWzoryDokumentow();
            try
            {
                SqlCommand command1 = new SqlCommand();
                command1.CommandText = "dbo.[RAP_WZOR_DOKUMENTU]";
                // No CommandTimeout is set on these commands, so each uses the SqlCommand default
                // of 30 seconds.
                command1.CommandType = CommandType.StoredProcedure;

                command1.Connection = new SqlConnection(connString);
                command1.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));

                SqlCommand command2 = new SqlCommand();
                command2.CommandText = "dbo.[RAP_DOKUMENT_WWW]";
                command2.CommandType = CommandType.StoredProcedure;
                command2.Connection = new SqlConnection(connString);
                command2.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                command2.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));

                SqlCommand command3 = new SqlCommand();
                command3.CommandText = "dbo.[RAP_DOKUMENT_UMOWA]";
                command3.CommandType = CommandType.StoredProcedure;
                command3.Connection = new SqlConnection(connString);
                command3.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                command3.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16));
                command3.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));

                SqlCommand command4 = new SqlCommand();
                command4.CommandText = "dbo.[S_WZOROW_DOKUMENTOW_KONFIG_LIST]";
                command4.CommandType = CommandType.StoredProcedure;
                command4.Connection = new SqlConnection(connString);
                command4.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                command4.Parameters.Add(new SqlParameter("@P_ID_TYPU", SqlDbType.UniqueIdentifier, 16));
                command4.Parameters.Add(new SqlParameter("@P_ID_WZORU", SqlDbType.UniqueIdentifier, 16));

                command1.Parameters.Add(new SqlParameter("@P_ID_WZORU", SqlDbType.UniqueIdentifier, 16));
                command1.Parameters["@P_ID_WZORU"].Value = parametryProcedury.IdWzoru;
                command2.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                // The template id feeds both the section query and the placeholder-configuration
                // query, so sections and symbols come from the same template.
                command4.Parameters["@P_ID_WZORU"].Value = parametryProcedury.IdWzoru;

                //Uzupelnienie sekcji tresci o informacje o umowach
                if(parametryProcedury.IdUmowy != Guid.Empty)
                {
                    command3.Parameters["@P_ID_UMOWY"].Value = parametryProcedury.IdUmowy;
                }
                else
                {
                    command3.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                }
                // @P_ID_WNIOSKU receives IdWzoru, or NULL when it is Guid.Empty.
                if (parametryProcedury.IdWzoru != Guid.Empty)
                {
                    command3.Parameters["@P_ID_WNIOSKU"].Value = parametryProcedury.IdWzoru;
                }
                else
                {
                    command3.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
                }

                // Clearing the tables ensures each one holds only rows from this call's fills.
                dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Clear();
                dsWzoryDokumentow.RAP_DOKMENT_WWW.Rows.Clear();
                dsWzoryDokumentow.RAP_DOKUMENT_UMOWA.Rows.Clear();
                dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows.Clear();

                try
                {
                    GalleLio.Data.GetTable(command1, dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE);
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd podczas pobierania danych sekcji: " + ex.Message.ToString());
                }

                // Only one of command2 and command3 runs; UsunZnaczniki reads whichever table this
                // branch filled.
                if(parametryProcedury.IdUmowy != Guid.Empty)
                {
                    try
                    {
                        GalleLio.Data.GetTable(command3, dsWzoryDokumentow.RAP_DOKUMENT_UMOWA);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Błąd podczas pobierania danych (RAP_DOKUMENT_UMOWA): " + ex.Message.ToString());
                    }
                }
                else
                {
                    try
                    {
                        GalleLio.Data.GetTable(command2, dsWzoryDokumentow.RAP_DOKMENT_WWW);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Błąd podczas pobierania danych (RAP_DOKMENT_WWW): " + ex.Message.ToString());
                    }
                }

                // The configuration rows map each SYMBOL placeholder to a POLE column name in the
                // source table.
                try
                {
                    GalleLio.Data.GetTable(command4, dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST);
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd podczas pobierania danych konfiguracji: " + ex.Message.ToString());
                }

                try
                {
                    // Must run after all four tables are filled.
                    UsunZnaczniki(ref dsWzoryDokumentow, parametryProcedury.IdUmowy);
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd podczas usuwania znaczników: " + ex.Message.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.ToString());
            }

            try
            {
                // The dataset, with TRESC already rewritten, is the report's data source; the
                // using block disposes the report after export.
                using (GalleLio.KOLKaP.Slowniki.FormsUzytkowe.RptWzorDokumentu rpt = new GalleLio.KOLKaP.Slowniki.FormsUzytkowe.RptWzorDokumentu())
                {
                    rpt.ZamianaSpacjiIPolskichZnakow = parametryProcedury.ZamianaSpacjiIPolskichZnakow;
                    rpt.DataSource = dsWzoryDokumentow;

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
        /// Does section × configuration passes, so each SYMBOL in each section is replaced by the
        /// same value from row 0 of the source table. String.Replace changes every occurrence of a
        /// symbol in the text.
        /// </summary>
        private void UsunZnaczniki(ref GalleLio.KOLKaP.Slowniki.Forms.DsWzoryDokumentow dsWzoryDokumentow, Guid idUmowy)
        {
            // The table chosen here must match the branch taken in PobierzPdf, which uses the same
            // IdUmowy test.
            System.Data.DataTable Dokumentwww = dsWzoryDokumentow.RAP_DOKMENT_WWW;
            if (idUmowy != Guid.Empty)
            {
                Dokumentwww = dsWzoryDokumentow.RAP_DOKUMENT_UMOWA;
            }

            for (int i = 0; i < dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Count; i++)
            {
                foreach (DataRow drKonfig in dsWzoryDokumentow.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows)
                {
                    // Configuration entries whose POLE is not a column of the source table are
                    // skipped, so their symbols stay in the text unchanged.
                    if (Dokumentwww.Columns[drKonfig["POLE"].ToString()] == null)
                        continue;

                    if (Dokumentwww.Columns[drKonfig["POLE"].ToString()].DataType.ToString() == "System.DateTime")
                    {
                        // Dates are written as year-month-day with zero padding. If the source
                        // table has no rows, Rows[0] throws, and the caller reports it as a
                        // marker-removal error.
                        string dataTmp = string.Format("{0:yyyy-MM-dd}", Dokumentwww.Rows[0][drKonfig["POLE"].ToString()]);
                        dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i]["TRESC"] = dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i]["TRESC"].ToString().Replace(drKonfig["SYMBOL"].ToString(), dataTmp);
                    }
                    else if (Dokumentwww.Columns[drKonfig["POLE"].ToString()].DataType == typeof(decimal))
                    {
                        // Decimals get exactly two fraction digits, using the current culture's
                        // separator: 1234.5 becomes "1234.50", or "1234,50" under Polish culture.
                        string kwota = string.Format("{0:0.00}", Dokumentwww.Rows[0][drKonfig["POLE"].ToString()]);
                        dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i]["TRESC"] = dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i]["TRESC"].ToString().Replace(drKonfig["SYMBOL"].ToString(), kwota);
                    }
                    else
                    {
                        // Other types use ToString(), so a DBNull value replaces the symbol with
                        // an empty string.
                        dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i]["TRESC"] = dsWzoryDokumentow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows[i]["TRESC"].ToString().Replace(drKonfig["SYMBOL"].ToString(), Dokumentwww.Rows[0][drKonfig["POLE"].ToString()].ToString());
                    }
                }
            }
        }
    }
}
