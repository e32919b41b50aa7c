/*
 * Renders one of two statement reports as PDF for the record chosen by IdSzkolenia. The XML is
 * converted to SzkoleniaWydrukiParametry, and one stored procedure fills the
 * RAP_SZKOLENIE_OSWIADCZENIE table of a DsSzkolenia. Rodzaj then picks which report class is bound
 * to that same data set and exported. Nothing is written back to the database.
 */
#region Using directives

using System;
using System.Linq;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.IO;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP;

#endregion

namespace brineBex
{
    /// <summary>
    /// Input converted from the XML argument: IdSzkolenia selects the data and Rodzaj selects the
    /// report class.
    /// </summary>
    public class SzkoleniaWydrukiParametry
    {
        public Guid IdSzkolenia { get; set; }
        public SzkoleniaWydrukiRodzaj Rodzaj { get; set; }
    }

    public class SzkoleniaWydruki
    {
        /// <summary>
        /// Returns true or throws, and the PDF bytes go to pdf. Each stage's failure is rethrown
        /// with its own message prefix.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            SzkoleniaWydrukiParametry parametry = new SzkoleniaWydrukiParametry();
            try
            {
                parametry = (SzkoleniaWydrukiParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(SzkoleniaWydrukiParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw (new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString()));
            }

            DsSzkolenia ds = new DsSzkolenia();

            try
            {

                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "dbo.[RAP_SZKOLENIE_OSWIADCZENIE]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters =
                        {
                            { "@P_ID_SZKOLENIA", System.Data.SqlDbType.UniqueIdentifier, 16 }
                        }
                };
                cmd.Parameters["@P_ID_SZKOLENIA"].Value = parametry.IdSzkolenia;
                // Both report kinds below read this one table, so the data fetch is the same
                // whatever Rodzaj is.
                GalleLio.Data.GetTable(cmd, ds.RAP_SZKOLENIE_OSWIADCZENIE);


            }
            catch (Exception e)
            {
                throw (new Exception("Błąd podczas pobierania danych: " + e.Message.ToString()));
            }


            try
            {
                // Rodzaj is checked only after the data is fetched, so an unsupported value still
                // costs a database call before failing.
                if (parametry.Rodzaj == SzkoleniaWydrukiRodzaj.RptSzkolenieBhpOswiadczenie)
                {
                    using (RptSzkolenieBhpOswiadczenie report = new RptSzkolenieBhpOswiadczenie())
                    {
                        report.DataSource = ds;

                      

                        MemoryStream ms = new MemoryStream();
                        report.ExportToPdf(ms, null);

                        pdf = ms.ToArray();

                    }
                }
                else
                    if (parametry.Rodzaj == SzkoleniaWydrukiRodzaj.RptSzkolenieOswiadczenie)
                    {
                        using (RptSzkolenieOswiadczenie report = new RptSzkolenieOswiadczenie())
                        {
                            report.DataSource = ds;



                            MemoryStream ms = new MemoryStream();
                            report.ExportToPdf(ms, null);

                            pdf = ms.ToArray();

                        }
                    }
                    else
                    {
                        // This throw sits inside the try, so the caller sees it wrapped a second
                        // time. The message starts with the report-creation prefix and includes
                        // this text through e.ToString().
                        throw (new Exception("Nieobsługiwany rodzaj wydruku: " + parametry.Rodzaj.ToString()));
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
