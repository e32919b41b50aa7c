/*
 * Builds a PDF report from the RAP_OBIEGOWKI_NIE_ZATWIERDZONE procedure. XML parameters are
 * deserialized into ObiegowkiPrzeterminowaneParametry and turned into procedure arguments, with
 * marker values sent as NULL. The command fills two tables of a DsObiegowki set. For each row of
 * the first table, the matching rows of the second are folded into its PRZELOZENI text column.
 * RptObiegowkiPrzeterminowane then exports the set to PDF bytes, handed back through the ref
 * argument.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using SYNORIX.Klient.WebService;
using GardaRia.KOLKaP;
namespace brineBex
{
    /// <summary>
    /// Holds the filters read from XML. PobierzPdf copies each member into its own procedure
    /// parameter.
    /// </summary>
    public class ObiegowkiPrzeterminowaneParametry
    {
        public Guid? idMpz { get; set; }
        public DateTime? dataOd { get; set; }
        public DateTime? dataDo { get; set; }
        public string przeterminowane { get; set; }

    }


    public class ObiegowkiPrzeterminowane
    {

        public bool PobierzPdf(string connString,Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            ObiegowkiPrzeterminowaneParametry parametry = new ObiegowkiPrzeterminowaneParametry();
            try
            {
                parametry = (ObiegowkiPrzeterminowaneParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(ObiegowkiPrzeterminowaneParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsObiegowki ds = new DsObiegowki();
            try
            {

                SqlCommand sqlCommand = new SqlCommand()
                {
                    CommandText = "dbo.RAP_OBIEGOWKI_NIE_ZATWIERDZONE",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters =
                    {
                            { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                            { "@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier },
                            { "@P_DATA_OD", System.Data.SqlDbType.DateTime },
                            { "@P_DATA_DO", System.Data.SqlDbType.DateTime },
                            { "@P_PRZETERMINOWANE", System.Data.SqlDbType.Char, 1 }


                    }

                };

                sqlCommand.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                // Guid.Empty, like the lowest and highest boundary dates tested on the next two
                // lines, acts as a no-filter value and goes to the procedure as database NULL. Any
                // other value is passed through as given.
                sqlCommand.Parameters["@P_ID_MPZ"].Value = (parametry.idMpz == Guid.Empty) ? DBNull.Value : (object)parametry.idMpz;
                sqlCommand.Parameters["@P_DATA_OD"].Value = (parametry.dataOd == new DateTime(1900, 01, 01)) ? DBNull.Value : (object)parametry.dataOd;
                sqlCommand.Parameters["@P_DATA_DO"].Value = (parametry.dataDo == new DateTime(9999, 12, 31)) ? DBNull.Value : (object)parametry.dataDo;
                // The string is sent unchanged to a one-character Char parameter.
                sqlCommand.Parameters["@P_PRZETERMINOWANE"].Value = parametry.przeterminowane;

                // Get2Table receives the command and two tables. The loop below treats the second
                // table as child rows linked to the first through ID_OBIEGOWKI.
                GalleLio.Data.Get2Table(sqlCommand, ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE, ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI);

                if (ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows.Count>0)
                {
                    for (int i = 0; i < ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows.Count; i++)
                    {
                        string przelozeni = "";
                        // Picks the second table's rows whose ID_OBIEGOWKI equals this row's id,
                        // by building a DataTable.Select filter with the id inside quotes.
                        var select = ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.Select("ID_OBIEGOWKI='"+ ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows[i]["ID_OBIEGOWKI"].ToString() + "'");
                        if (select != null)
                        {
                            if(select.Length>0)
                            {
                                for (int ii = 0; ii < select.Length; ii++)
                                {
                                    // A line break goes in only before the second and later names.
                                    // Rows (NAZWISKO X, IMIE Y) and (NAZWISKO Z, IMIE W) give "X
                                    // Y\r\nZ W", and a single row gives "X Y" with no break.
                                    if(!string.IsNullOrEmpty(przelozeni))
                                    {
                                        przelozeni += "\r\n";
                                    }
                                    przelozeni +=select[ii]["NAZWISKO"].ToString() + " " + select[ii]["IMIE"].ToString();

                                }
                            }
                        }
                        // Every main row gets this column written, as an empty string when no
                        // linked rows match.
                        ds.RAP_OBIEGOWKI_NIE_ZATWIERDZONE.Rows[i]["PRZELOZENI"] = przelozeni;
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            try
            {

                using (RptObiegowkiPrzeterminowane RP = new RptObiegowkiPrzeterminowane())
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

            return true;



        }






    }


}
