/*
 * Builds the PDF of RptKartaObiegowa for one contract and can then mark it as printed. PobierzPdf
 * deserializes KartaObiegowaParametry and fills RAP_OBIEGOWKA of DsZatrudnienie by IdUmowy. It
 * sets the report's Wspolpracownik and Herosi flags and exports the PDF into the caller's array.
 * Only after the export succeeds, and only if OznaczJakoWydrukowana is set, does it run a batch
 * procedure chosen by RodzajUmowy. That procedure gets IdRozwiazania, the company id and the
 * operation WYDR_OB.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

using GalleLio;
using SYNORIX.Klient.WebService;

using DevExpress.XtraPrinting;
using GalleLio.KOLKaP.Kadry.Forms;

namespace brineBex
{
    public class KartaObiegowaParametry
    {
        public Guid IdUmowy { get; set; }
        public Guid IdRozwiazania { get; set; }
        public bool Wspolpracownik { get; set; }
        /// <summary>
        /// Compared exactly and case-sensitively with "UOP", "CP" and "ZLECENIE" to pick the
        /// marking procedure.
        /// </summary>
        public string RodzajUmowy { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
    public class KartaObiegowa
    {
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            KartaObiegowaParametry urnaDane = new KartaObiegowaParametry();
            try
            {
                urnaDane = (KartaObiegowaParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(KartaObiegowaParametry), parametryProceduryXml);
            }
            catch (Exception slo_blad)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + slo_blad.ToString());
            }

            //datasety
            DsZatrudnienie dataSet = new DsZatrudnienie();


            //procedury bazy danych
            try
            {
                SqlCommand command = new SqlCommand()
                {
                    CommandText = "dbo.[RAP_OBIEGOWKA]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters = {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier ,16),
                    }
                };

                command.Parameters["@P_ID_UMOWY"].Value = urnaDane.IdUmowy;
                GalleLio.Data.GetTable(command, dataSet.RAP_OBIEGOWKA);
            }
            catch (Exception slo_blad)
            {
                throw new Exception("Błąd podczas pobierania danych: " + slo_blad.Message.ToString());
            }
            try
            {
                //raport pdf
                using (GardaRia.KOLKaP.RptKartaObiegowa report = new GardaRia.KOLKaP.RptKartaObiegowa())
                {
                    //przypisanie danych do raportu
                    report.DataSource = dataSet;
                    report.Wspolpracownik = urnaDane.Wspolpracownik;
                    // With no rows, the report is still exported and Herosi keeps the report's own
                    // value. With rows, only the first row's HEROSI counts, upper-cased, so "t"
                    // also gives true.
                    if (dataSet.RAP_OBIEGOWKA.Rows.Count > 0)
                    {
                        report.Herosi = dataSet.RAP_OBIEGOWKA.Rows[0]["HEROSI"].ToString().ToUpper() == "T";
                    }
                    MemoryStream stream = new MemoryStream();
                    report.ExportToPdf(stream);
                    pdf = stream.ToArray();
                }
            }
            catch (Exception blad)
            {
                throw new Exception("Błąd podczas tworzenia raportu: " + blad.ToString());
            }
            //oznaczanie jako wydrukowana jeżeli zlecone przez parametr
            if (urnaDane.OznaczJakoWydrukowana)
            {
                SqlCommand command = new SqlCommand();
                // Each contract kind has its own batch procedure, and all three take the same
                // three parameters set below.
                if (urnaDane.RodzajUmowy == "UOP")
                {
                    command.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_BATCH]";
                }
                else if (urnaDane.RodzajUmowy == "CP")
                {
                    command.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_CP_BATCH]";
                }
                else if (urnaDane.RodzajUmowy == "ZLECENIE")
                {
                    command.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_ZLECENIE_BATCH]";
                }
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = new SqlConnection(connString);
                command.Parameters.Add(new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier,16));
                command.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier ,16));
                command.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12));
                command.Parameters["@P_ID_ROZWIAZANIA"].Value = urnaDane.IdRozwiazania;
                command.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                command.Parameters["@P_OPERACJA"].Value = "WYDR_OB";
                // This call is not wrapped, so its exception propagates unchanged, after pdf has
                // already been assigned.
                GalleLio.Data.WykonajCommand(command);
            }
            // Returns true on every path that does not throw, whether or not marking was
            // requested.
            return true;
        }
    }

}
