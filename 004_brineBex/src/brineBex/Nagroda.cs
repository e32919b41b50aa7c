/*
 * Turns an XML parameter string into a report PDF for one record id. The XML is deserialized into
 * NagrodaParametry, and its IdKaryNagrody drives the RAP_KARA_NAGRODA_LIST procedure, which fills
 * a DsRapNagroda table. RptNagroda then exports that data set to PDF bytes, which go back to the
 * caller through the ref argument. When OznaczJakoWydrukowana is set, the same id is passed with
 * the company id to AK_KARY_NAGRODY_BATCH with operation WYDRUKOWANA. Each of the first three
 * stages wraps its own failure in a new Exception with its own Polish message, so the caller can
 * tell which stage failed.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using SYNORIX.Klient.WebService;
using GardaRia.KOLKaP;
namespace brineBex
{
    public class Nagroda
    {


        /// <summary>
        /// Returns true whenever it reaches the end, and every failure surfaces as an exception
        /// rather than as false. idFirmy is used only by the print-marking step.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            NagrodaParametry parametry = new NagrodaParametry();
            try
            {
                // XmlDoObiekt builds the object from parametryProceduryXml and the result is cast
                // to NagrodaParametry. The wrapped message keeps the full ex.ToString() text,
                // while the data stage below keeps only ex.Message.
                parametry = (NagrodaParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(NagrodaParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsRapNagroda ds = new DsRapNagroda();
            try
            {

                SqlCommand sqlCommand = new SqlCommand()
                {
                    CommandText = "dbo.[RAP_KARA_NAGRODA_LIST]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters =
                    {
                            new SqlParameter("@RETURN_VALUE",System.Data.SqlDbType.Int,4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
                            new SqlParameter("@P_ID_KARY_NAGRODY",System.Data.SqlDbType.UniqueIdentifier,16),
                    }

                };

                sqlCommand.Parameters["@P_ID_KARY_NAGRODY"].Value = parametry.IdKaryNagrody;
                GalleLio.Data.GetTable(sqlCommand, ds.RAP_KARA_NAGRODA_LIST);

            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            try
            {

                using (RptNagroda RP = new RptNagroda())
                {
                    RP.DataSource = ds;
                    MemoryStream memoryStream = new MemoryStream();
                    RP.ExportToPdf(memoryStream, null);
                    pdf = memoryStream.ToArray();

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            // This step runs only after the PDF has been built, so a failed export leaves the
            // record unmarked. Errors from this call are not wrapped and reach the caller as
            // thrown.
            if(parametry.OznaczJakoWydrukowana)
            {
                SqlCommand sqlCommand = new SqlCommand()
                {
                    CommandText = "dbo.[AK_KARY_NAGRODY_BATCH]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters =
                    {
                            new SqlParameter("@P_ID_KARY_NAGRODY",System.Data.SqlDbType.UniqueIdentifier,16),
                            new SqlParameter("@P_ID_FIRMY",System.Data.SqlDbType.UniqueIdentifier,16),
                           new SqlParameter("@P_OPERACJA",System.Data.SqlDbType.VarChar,12)


                    }

                };

                sqlCommand.Parameters["@P_ID_KARY_NAGRODY"].Value = parametry.IdKaryNagrody;
                sqlCommand.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                sqlCommand.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                GalleLio.Data.WykonajCommand(sqlCommand);
            }

            return true;



        }






    }


}
