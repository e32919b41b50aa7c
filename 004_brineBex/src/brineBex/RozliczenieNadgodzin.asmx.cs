/*
 * Renders the RAP_ROZLICZENIE_NADGODZIN report for a firm and month, as PDF through PobierzPdf or
 * as XLSX through PobierzXlsx. Both methods run the same three stages. First they parse the XML
 * string into RozliczenieNadgodzinParametry. Then they run the procedure with the firm ID plus
 * optional employee, unit and position filters into a DsRozliczenieNadgodzin table, and finally
 * fill RptRozliczenieNadgodzin and export it to the ref byte array. The two report headers name
 * the month before the requested one and the requested month itself. Each stage wraps its failures
 * in a plain Exception, so the methods return true or throw.
 */
using SYNORIX.Klient.WebService;
using DevExpress.XtraPrinting;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.Services;
using GardaRia.KOLKaP;

namespace brineBex
{
    /// <summary>
    /// The optional members carry ShouldSerialize methods, so XmlSerializer omits them while they
    /// are null; Rok and Miesiac are always written.
    /// </summary>
    public class RozliczenieNadgodzinParametry
    {
        public Guid? IdPracownika { get; set; }
        public bool ShouldSerializeIdPracownika()
        {
            return (IdPracownika != null);
        }
        public int Rok { get; set; }
        public int Miesiac { get; set; }
        public string JednostkiXml { get; set; }
        public bool ShouldSerializeJednostkiXml()
        {
            return JednostkiXml != null;
        }
        public string StanowiskaXml { get; set; }
        public bool ShouldSerializeStanowiskaXml()
        {
            return StanowiskaXml != null;
        }
    }

    public class RozliczenieNadgodzin
    {
        /// <summary>
        /// Returns the report as PDF; it matches PobierzXlsx up to the export call.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            RozliczenieNadgodzinParametry param = new RozliczenieNadgodzinParametry();

            #region Parsowanie parametrów
            try
            {
                param = (RozliczenieNadgodzinParametry)Uzytki.XmlDoObiekt(typeof(RozliczenieNadgodzinParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }
            #endregion

            #region Dane do raportu
            DsRozliczenieNadgodzin ds = new DsRozliczenieNadgodzin();

            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandText = "dbo.RAP_ROZLICZENIE_NADGODZIN",
                    Connection = new System.Data.SqlClient.SqlConnection(connString),
                    Parameters =
                    {
                        { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                        { "@P_ROK", System.Data.SqlDbType.Int },
                        { "@P_MIESIAC", System.Data.SqlDbType.Int },
                        { "@P_JEDNOSTKI", System.Data.SqlDbType.Xml },
                        { "@P_STANOWISKA", System.Data.SqlDbType.Xml },
                        { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier}
                    }
                };
                cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                cmd.Parameters["@P_ROK"].Value = param.Rok;
                cmd.Parameters["@P_MIESIAC"].Value = param.Miesiac;
                // A null filter is sent as DBNull so the procedure receives SQL NULL; the two
                // lines test for null in opposite order but give the same mapping.
                cmd.Parameters["@P_JEDNOSTKI"].Value = param.JednostkiXml == null ? System.DBNull.Value : (object)param.JednostkiXml;
                cmd.Parameters["@P_STANOWISKA"].Value = param.StanowiskaXml != null ? (object)param.StanowiskaXml : System.DBNull.Value;
                // IdPracownika is assigned as it is, without the DBNull mapping used for the two
                // XML filters.
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = param.IdPracownika;
                GalleLio.Data.GetTable(cmd, ds.RAP_ROZLICZENIE_NADGODZIN);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania danych: " + e.Message.ToString());
            }
            #endregion
            #region Budowa raportu
            // The date is built only after the query, so an invalid Rok or Miesiac is reported
            // here, after the database call has already run.
            DateTime dataOd = DateTime.MinValue;
            try
            {
                // new DateTime throws ArgumentOutOfRangeException for a month outside 1–12 or a
                // year outside 1–9999, and that exception is rewrapped with the date-building
                // prefix.
                dataOd = new DateTime(param.Rok, param.Miesiac, 1);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas budowania daty: " + e.ToString());
            }

            // dataDo is the last day of the requested month, and dataOd is moved back one day to
            // the last day of the month before. For example, Miesiac 3 gives the end of February
            // and the end of March, and Miesiac 1 gives December of year Rok−1 and January of Rok.
            DateTime dataDo = dataOd.AddMonths(1).AddDays(-1);
            dataOd = dataOd.AddDays(-1);
            
            try
            {
                using (RptRozliczenieNadgodzin r = new RptRozliczenieNadgodzin())
                {
                    // Only the year and the month appear in the headers, with the month padded to
                    // two digits, so Miesiac 1 yields headers ending in (Rok−1).12 and Rok.01.
                    r.NaglowekNadgodziny1 = "Liczba nadgodzin na koniec: " + dataOd.Year.ToString() + "." + dataOd.Month.ToString("00");
                    r.NaglowekNadgodziny2 = "Liczba nadgodzin na koniec: " + dataDo.Year.ToString() + "." + dataDo.Month.ToString("00");

                    r.DataSource = ds;
                    MemoryStream ms = new MemoryStream();
                    r.ExportToPdf(ms);
                    pdf = ms.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + e.ToString());
            }
            #endregion
            return true;
        }
        /// <summary>
        /// Takes the same inputs and runs the same query and header logic as PobierzPdf; only the
        /// ExportToXlsx call differs, and the result goes into plik.
        /// </summary>
        public bool PobierzXlsx(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] plik)
        {
            RozliczenieNadgodzinParametry param = new RozliczenieNadgodzinParametry();

            #region Parsowanie parametrów
            try
            {
                param = (RozliczenieNadgodzinParametry)Uzytki.XmlDoObiekt(typeof(RozliczenieNadgodzinParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }
            #endregion

            #region Dane do raportu
            DsRozliczenieNadgodzin ds = new DsRozliczenieNadgodzin();

            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandText = "dbo.RAP_ROZLICZENIE_NADGODZIN",
                    Connection = new System.Data.SqlClient.SqlConnection(connString),
                    Parameters =
                    {
                        { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                        { "@P_ROK", System.Data.SqlDbType.Int },
                        { "@P_MIESIAC", System.Data.SqlDbType.Int },
                        { "@P_JEDNOSTKI", System.Data.SqlDbType.Xml },
                        { "@P_STANOWISKA", System.Data.SqlDbType.Xml },
                        { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier }
                    }
                };
                cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                cmd.Parameters["@P_ROK"].Value = param.Rok;
                cmd.Parameters["@P_MIESIAC"].Value = param.Miesiac;
                // As in PobierzPdf, a null filter becomes DBNull.
                cmd.Parameters["@P_JEDNOSTKI"].Value = param.JednostkiXml == null ? System.DBNull.Value : (object)param.JednostkiXml;
                cmd.Parameters["@P_STANOWISKA"].Value = param.StanowiskaXml != null ? (object)param.StanowiskaXml : System.DBNull.Value;
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = param.IdPracownika;
                GalleLio.Data.GetTable(cmd, ds.RAP_ROZLICZENIE_NADGODZIN);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania danych: " + e.Message.ToString());
            }
            #endregion
            #region Budowa raportu
            DateTime dataOd = DateTime.MinValue;
            try
            {
                // A month of 0 or 13 makes this throw, after the query has already run.
                dataOd = new DateTime(param.Rok, param.Miesiac, 1);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas budowania daty: " + e.ToString());
            }

            // Miesiac 12 gives the end of November and the end of December of the same Rok.
            DateTime dataDo = dataOd.AddMonths(1).AddDays(-1);
            dataOd = dataOd.AddDays(-1);
            
            try
            {
                using (RptRozliczenieNadgodzin r = new RptRozliczenieNadgodzin())
                {
                    r.NaglowekNadgodziny1 = "Liczba nadgodzin na koniec: " + dataOd.Year.ToString() + "." + dataOd.Month.ToString("00");
                    r.NaglowekNadgodziny2 = "Liczba nadgodzin na koniec: " + dataDo.Year.ToString() + "." + dataDo.Month.ToString("00");

                    r.DataSource = ds;
                    MemoryStream ms = new MemoryStream();
                    // The same report object and dataset, written as an XLSX workbook instead of a
                    // PDF.
                    r.ExportToXlsx(ms);
                    plik = ms.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + e.ToString());
            }
            #endregion
            return true;
        }
    }
}
