/*
 * Produces a PDF from one stored-procedure result. The XML parameters give an IdUmowy, which
 * dbo.RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU is run with to fill a
 * DsPorozumienieOWykorzystaniuUrlopu table. The report then renders that dataset into the ref byte
 * array. A failure at any of the three stages is rethrown as a plain Exception with a Polish
 * prefix, so a call either returns true or throws.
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
    public class PorozumienieOWykorzystaniuUrlopuParametry
    {
        public Guid IdUmowy { get; set; }
    }

    public class PorozumienieOWykorzystaniuUrlopu
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            PorozumienieOWykorzystaniuUrlopuParametry param = new PorozumienieOWykorzystaniuUrlopuParametry();

            try
            {
                // Parse errors keep the full e.ToString() text, while the data stage below keeps
                // only e.Message.
                param = (PorozumienieOWykorzystaniuUrlopuParametry)Uzytki.XmlDoObiekt(typeof(PorozumienieOWykorzystaniuUrlopuParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }

            #region Dane do raportu
            DsPorozumienieOWykorzystaniuUrlopu ds = new DsPorozumienieOWykorzystaniuUrlopu();

            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand
                {
                    CommandText = "dbo.[RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new System.Data.SqlClient.SqlConnection(connString),
                    Parameters =
                    {
                        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Current, null),
                        new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY",System.Data.SqlDbType.UniqueIdentifier, 16)
                    }
                };
                cmd.Parameters["@P_ID_UMOWY"].Value = param.IdUmowy;
                // GetTable gets the command and the single report table; no processing of its rows
                // follows.
                GalleLio.Data.GetTable(cmd, ds.RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas pobierania danych: " + e.Message.ToString());
            }
            #endregion
            #region Budowa raportu
            try
            {
                // The dataset is handed to the report constructor instead of being set as
                // DataSource after construction.
                using (RptPorozumienieOWykorzystaniuUrlopu r = new RptPorozumienieOWykorzystaniuUrlopu(ds))
                {
                    MemoryStream ms = new MemoryStream();
                    r.ExportToPdf(ms);
                    // The ref array is replaced only after a successful export; if the export
                    // throws, the caller keeps its previous value.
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
