/*
 * Renders RptUmowaOPodnoszeniuKwalifikacji as PDF for the contract given by IdUmowy in the XML
 * parameters. The stored procedure fills the RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI table of a
 * DsRapUmowaOPrace, which is bound to the report and exported to bytes. No printed status is
 * recorded.
 */
#region Using directives

using GalleLio;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System;
using System.Linq;
using System.Data.SqlClient;
using GalleLio.KOLKaP.Kadry.Forms;
using GalleLio.KOLKaP.Kadry.FormsUzytkowe;
using System.IO;

#endregion

namespace brineBex
{
    /// <summary>
    /// Holds the single value read from the XML argument.
    /// </summary>
    public class UmowaOPodnoszeniuKwalifikacjiParametry
    {
        public Guid IdUmowy { get; set; }

    }

    public class UmowaOPodnoszeniuKwalifikacji
    {
        /// <summary>
        /// Returns true or throws. Parsing, fetching and rendering failures each get their own
        /// message prefix, and only the fetch stage drops the inner stack trace by using Message.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            UmowaOPodnoszeniuKwalifikacjiParametry parametry = new UmowaOPodnoszeniuKwalifikacjiParametry();
            try
            {
                parametry = (UmowaOPodnoszeniuKwalifikacjiParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(UmowaOPodnoszeniuKwalifikacjiParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw (new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString()));
            }

            DsRapUmowaOPrace ds = new DsRapUmowaOPrace();

            try
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandText = "dbo.RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI",
                    Connection = new SqlConnection(connString),
                    Parameters =
                        {
                            { "@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier },
                        }
                };
                // The parameter is declared without a size, since a UniqueIdentifier value has a
                // fixed 16-byte length.
                cmd.Parameters["@P_ID_UMOWY"].Value = parametry.IdUmowy;

                GalleLio.Data.GetTable(cmd, ds.RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI);
            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas pobierania danych: " + e.Message.ToString()));
            }


            try
            {
                using (RptUmowaOPodnoszeniuKwalifikacji rapDef = new RptUmowaOPodnoszeniuKwalifikacji())
                {
                    rapDef.DataSource = ds;

                    MemoryStream ms = new MemoryStream();
                    rapDef.ExportToPdf(ms, null);

                    // ToArray copies the full content of ms into the array handed back through
                    // pdf.
                    pdf = ms.ToArray();
                }
            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas tworzenia raportu: " + e.ToString()));
            }



            return true;
        }
    }
}
