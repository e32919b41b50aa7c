/*
 * Builds a PDF report in three stages. First, XML parameters are deserialized into
 * BadaniaLekarskieParametry. Next, they are passed to the RAP_RAPORTY stored procedure to fill the
 * RAP_RAPORTY table of a typed DataSet. Last, that DataSet is bound to RptBadaniaLekarskie and
 * exported to PDF bytes. Each stage wraps its failure in a plain Exception with its own message
 * prefix, so callers can tell parsing, data and rendering errors apart only by the text.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using GalleLio;
using SYNORIX.Klient.WebService;
using GardaRia.KOLKaP;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.IO;

namespace brineBex
{
    /// <summary>
    /// The four flag strings go to varchar(1) parameters, so SqlParameter cuts any longer value
    /// down to its first character.
    /// </summary>
    public class BadaniaLekarskieParametry
    {
        public string MpzXml { get; set; }
        public string UmowyXml { get; set; }
        public DateTime? DataOd { get; set; }        
        public DateTime? DataDo { get; set; }
        public string Rodzaj { get; set; }
        public string UwzgledniajZAktualnymi { get; set; }
        public string Aktualne { get; set; }
        public string BezDanych { get; set; }
        public string[] Sort { get; set; }
        public string Naglowek { get; set; }
    }

    public class BadaniaLekarskie
    {
        /// <summary>
        /// Returns true or throws. The PDF comes back through pdf, which stays unchanged if any
        /// stage fails. idFirmy is the only procedure input not taken from the XML.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            BadaniaLekarskieParametry parametryProcedury = new BadaniaLekarskieParametry();
            try
            {
                parametryProcedury = (BadaniaLekarskieParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(BadaniaLekarskieParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                // ex.ToString() carries the inner exception's type and stack trace into the
                // message.
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsBadaniaLekarskie ds = new DsBadaniaLekarskie();

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.[RAP_RAPORTY]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(connString);
                cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null));
                cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                // A size of Int32.MaxValue maps to varchar(max), so XML lists of any length are
                // passed whole.
                cmd.Parameters.Add(new SqlParameter("@P_MPZ_XML", SqlDbType.VarChar, Int32.MaxValue));
                cmd.Parameters.Add(new SqlParameter("@P_UMOWY_XML", SqlDbType.VarChar, Int32.MaxValue));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
                cmd.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));
                cmd.Parameters.Add(new SqlParameter("@P_RODZAJ", SqlDbType.VarChar, 7));
                cmd.Parameters.Add(new SqlParameter("@P_UWZGLEDNIAJ_Z_AKTUALNYMI", SqlDbType.VarChar, 1));
                cmd.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
                cmd.Parameters.Add(new SqlParameter("@P_BEZ_DANYCH", SqlDbType.VarChar, 1));
                cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                cmd.Parameters["@P_MPZ_XML"].Value = parametryProcedury.MpzXml;
                cmd.Parameters["@P_UMOWY_XML"].Value = parametryProcedury.UmowyXml;
                cmd.Parameters["@P_UWZGLEDNIAJ_Z_AKTUALNYMI"].Value = parametryProcedury.UwzgledniajZAktualnymi;
                cmd.Parameters["@P_AKTUALNE"].Value = parametryProcedury.Aktualne;
                cmd.Parameters["@P_BEZ_DANYCH"].Value = parametryProcedury.BezDanych;

                // A missing date goes as DBNull so the procedure sees SQL NULL. A parameter whose
                // Value is a C# null is sent as not supplied at all.
                if (parametryProcedury.DataOd.HasValue)
                    cmd.Parameters["@P_DATA_OD"].Value = parametryProcedury.DataOd;
                else
                    cmd.Parameters["@P_DATA_OD"].Value = DBNull.Value;

                if (parametryProcedury.DataDo.HasValue)
                    cmd.Parameters["@P_DATA_DO"].Value = parametryProcedury.DataDo;
                else
                    cmd.Parameters["@P_DATA_DO"].Value = DBNull.Value;

                cmd.Parameters["@P_RODZAJ"].Value = "BADANIA"; // na dzień dzisiejszy nie zwracać uwagi na to, co będzie podane w polu Rodzaj
                Data.GetTable(cmd, ds.RAP_RAPORTY);
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept here, so database errors lose their stack trace, unlike
                // errors in the other two stages.
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }
            
            try
            {
                using (RptBadaniaLekarskie report = new RptBadaniaLekarskie())
                {
                    report.DataSource = ds;
                    report.Naglowek = parametryProcedury.Naglowek;
                    // Sort may be absent from the XML. Null becomes an empty list, so the report
                    // always receives a list.
                    report.Sortowanie = new System.Collections.ArrayList(parametryProcedury.Sort ?? new string[0]);

                    // ExportToPdf writes the whole document into the stream, and ToArray copies
                    // all of it whatever the stream position.
                    MemoryStream strumien = new MemoryStream();
                    report.ExportToPdf(strumien);
                    pdf = strumien.ToArray();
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
