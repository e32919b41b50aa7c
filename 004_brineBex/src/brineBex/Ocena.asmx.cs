/*
 * Builds a PDF for one evaluation. The XML parameter string becomes an OcenaParametry, two stored
 * procedures fill a DsOcena dataset, and RptOcena renders that dataset into the byte array passed
 * by ref. RAP_OCENA is queried by evaluation ID and RAP_OCENA_ZADANIA by employee, year and month;
 * after each query, the non-blank free-text column is copied into its own side table. Every
 * failing stage rethrows as a plain Exception with a Polish prefix, so the method returns true or
 * throws, never false.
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
    /// Input built from XML: IdOceny drives the evaluation query, and the other three drive the
    /// task query.
    /// </summary>
    public class OcenaParametry
    {
        public Guid IdOceny { get; set; }
        public Guid IdPracownika { get; set; }
        public int Rok { get; set; }
        public int Miesiac { get; set; }
    }

    public class Ocena
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            OcenaParametry param = new OcenaParametry();

            try
            {
                // Parsing errors are wrapped with e.ToString(), so the message carries the inner
                // type and stack trace, unlike the data stages, which keep only e.Message.
                param = (OcenaParametry)Uzytki.XmlDoObiekt(typeof(OcenaParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }

            #region Dane do raportu
            DsOcena ds = new DsOcena();

            #region Ocena
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand
                {
                    CommandText = "dbo.[RAP_OCENA]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new System.Data.SqlClient.SqlConnection(connString),
                    Parameters =
                    {
                        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Current, null),
                        new System.Data.SqlClient.SqlParameter("@P_ID_OCENY",System.Data.SqlDbType.UniqueIdentifier, 16)
                    }
                };
                cmd.Parameters["@P_ID_OCENY"].Value = param.IdOceny;
                // GetTable receives the command and the RAP_OCENA table; the loop below reads its
                // rows from that table.
                GalleLio.Data.GetTable(cmd, ds.RAP_OCENA);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania danych: " + e.Message.ToString());
            }

            foreach (DsOcena.RAP_OCENARow rowOcena in ds.RAP_OCENA.Rows)
            {        
                // ToString on a DBNull gives an empty string, so NULL, empty and whitespace-only
                // texts all skip the side table; for example, texts NULL, "  " and "ok" yield one
                // RAP_OCENA_UZASADNIENIE row.
                if (!string.IsNullOrWhiteSpace(rowOcena["UZASADNIENIE"].ToString()))
                {
                    DsOcena.RAP_OCENA_UZASADNIENIERow rowUzasadnienie = ds.RAP_OCENA_UZASADNIENIE.NewRAP_OCENA_UZASADNIENIERow();
                    // Each copied text row carries the ID_KRYTERIUM of the row it came from.
                    rowUzasadnienie["ID_KRYTERIUM"] = rowOcena["ID_KRYTERIUM"];
                    rowUzasadnienie["UZASADNIENIE"] = rowOcena["UZASADNIENIE"].ToString();
                    ds.RAP_OCENA_UZASADNIENIE.Rows.Add(rowUzasadnienie);
                }
            }
            #endregion

            #region Oceny zadań
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand
                {
                    CommandText = "dbo.RAP_OCENA_ZADANIA",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new System.Data.SqlClient.SqlConnection(connString),
                    Parameters =
                    {
                        { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier },
                        { "@P_ROK", System.Data.SqlDbType.Int },
                        { "@P_MIESIAC", System.Data.SqlDbType.Int }
                    }
                };
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = param.IdPracownika;
                cmd.Parameters["@P_ROK"].Value = param.Rok;
                cmd.Parameters["@P_MIESIAC"].Value = param.Miesiac;
                // The description table is emptied before the task rows load, so the loop below is
                // its only source.
                ds.RAP_OCENA_ZADANIA_OPIS.Rows.Clear();
                GalleLio.Data.GetTable(cmd, ds.RAP_OCENA_ZADANIA);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania zadań: " + e.Message.ToString());
            }

            foreach (DsOcena.RAP_OCENA_ZADANIARow rowOcenaZadania in ds.RAP_OCENA_ZADANIA.Rows)
            {
                // Same filter as for the justifications: only tasks with a non-blank OPIS get a
                // RAP_OCENA_ZADANIA_OPIS row, keyed by ID_ZADANIA.
                if (!string.IsNullOrWhiteSpace(rowOcenaZadania["OPIS"].ToString()))
                {
                    DsOcena.RAP_OCENA_ZADANIA_OPISRow rowOpis = ds.RAP_OCENA_ZADANIA_OPIS.NewRAP_OCENA_ZADANIA_OPISRow();
                    rowOpis["ID_ZADANIA"] = rowOcenaZadania["ID_ZADANIA"];
                    rowOpis["OPIS"] = rowOcenaZadania["OPIS"].ToString();
                    ds.RAP_OCENA_ZADANIA_OPIS.Rows.Add(rowOpis);
                }
            }
            #endregion
            #endregion
            #region Budowa raportu
            try
            {
                using (RptOcena r = new RptOcena())
                {
                    // The whole dataset is the data source, so all four tables filled above are
                    // available to the report.
                    r.DataSource = ds;
                    MemoryStream ms = new MemoryStream();
                    r.ExportToPdf(ms);
                    // pdf is assigned only here, so after any earlier exception the caller's array
                    // is left as it was.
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
    }
}
