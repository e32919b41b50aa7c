/*
 * Produces the RptHarmBledy PDF for one employee and month. The XML parameters supply the employee
 * id, year and month, which go to the stored procedure dbo.RAP_HARM_BLEDY, and its rows are meant
 * for the RAP_HARM_BLEDY table of a DsHarmBledy data set that the report uses as its source. Data
 * errors and report errors are wrapped in separate messages.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;

using System.IO;

using SYNORIX.Klient.WebService;

namespace brineBex
{
    /// <summary>
    /// Filled from the caller's XML; Rok and Miesiac are sent to the procedure as decimals.
    /// </summary>
    public class HarmBledyParametry
    {
        public Guid IdPracownika { get; set; }
        public int Rok { get; set; }
        public int Miesiac { get; set; }

        public HarmBledyParametry()
        {
        }
    }

    public class HarmBledy
    {
        /// <summary>
        /// connString is used as the complete connection string, as given. The method returns true
        /// or throws, and pdf receives the exported bytes.
        /// </summary>
        public Boolean PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            HarmBledyParametry myParametry = new HarmBledyParametry();

            //odczytanie parametrów i weryfikacja poprawności struktury przekazanych parametrów
            try
            {
                myParametry = (HarmBledyParametry)Uzytki.XmlDoObiekt(typeof(HarmBledyParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new System.Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }

            GardaRia.KOLKaP.DsHarmBledy myDataSet = new GardaRia.KOLKaP.DsHarmBledy();
            try
            {
                // @P_ROK has precision 4 and @P_MIESIAC precision 2, both with scale 0, so a
                // four-digit year and a month from 1 to 12 fit.
                SqlCommand myCommand = new SqlCommand
                {
                    CommandText = "dbo.[RAP_HARM_BLEDY]",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters = {
                            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                            new SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 4, 0, "", System.Data.DataRowVersion.Current, null),
                            new SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 2, 0, "", System.Data.DataRowVersion.Current, null)
                        }
                };

                myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = myParametry.IdPracownika;
                myCommand.Parameters["@P_ROK"].Value = myParametry.Rok;
                myCommand.Parameters["@P_MIESIAC"].Value = myParametry.Miesiac;

                // GetTable receives the command and the RAP_HARM_BLEDY table of the data set that
                // the report below is bound to.
                GalleLio.Data.GetTable(myCommand, myDataSet.RAP_HARM_BLEDY);               
            }
            catch (Exception e2)
            {
                // Only the message text is kept here, while the other wraps include the full
                // exception text.
                throw new System.Exception("Błąd podczas pobierania danych: " + e2.Message.ToString());
            }

            try
            {
                using (GardaRia.KOLKaP.RptHarmBledy myRaport = new GardaRia.KOLKaP.RptHarmBledy())
                {
                    myRaport.DataSource = myDataSet;

                    MemoryStream myStream = new MemoryStream();
                    myRaport.ExportToPdf(myStream);

                    pdf = myStream.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new System.Exception("Błąd podczas tworzenia raportu: " + e.ToString());
            }

            return true;
        }
    }
}
