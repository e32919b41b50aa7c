/*
 * Produces an employee's mail-group report as XLSX or PDF bytes from data the caller sends, not
 * from a database query. Both methods read the same XML parameters into
 * GrupyMailowePracownikaParametry, decode DsLdapXml from Base64 into UTF-8 XML, load it into a
 * DsLDAP data set, bind the report to its S_GRUP_MAILOWYCH table and export into memory. Each
 * stage wraps its failure in its own message, and true is returned only when all stages succeed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;
using System.Text;

using System.IO;

using SYNORIX.Klient.WebService;

namespace brineBex
{
    /// <summary>
    /// Filled from the caller's XML; DsLdapXml is Base64 text of UTF-8 encoded data set XML, and
    /// the two names are joined into the report header.
    /// </summary>
    public class GrupyMailowePracownikaParametry
    {
        public string DsLdapXml { get; set; }
        public string Nazwisko { get; set; }
        public string Imie { get; set; }

        public GrupyMailowePracownikaParametry()
        {
        }
    }

    public class GrupyMailowePracownika
    {
        /// <summary>
        /// Fills plik with the XLSX export; it returns true or throws, never false. ExportExcel is
        /// set on the report only here, not in PobierzPdf.
        /// </summary>
        public Boolean PobierzXlsx(string parametryProceduryXml, ref byte[] plik)
        {
            GrupyMailowePracownikaParametry myParametry = new GrupyMailowePracownikaParametry();

            //odczytanie parametrów i weryfikacja poprawności struktury przekazanych parametrów
            try
            {
                myParametry = (GrupyMailowePracownikaParametry)Uzytki.XmlDoObiekt(typeof(GrupyMailowePracownikaParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new System.Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }

            GardaRia.KOLKaP.DsLDAP myDataSet = new GardaRia.KOLKaP.DsLDAP();
            try
            {
                byte[] myDsLdapXmlBytes = System.Convert.FromBase64String(myParametry.DsLdapXml);
                StringReader myXml = new StringReader(Encoding.UTF8.GetString(myDsLdapXmlBytes));
                // IgnoreSchema skips any inline schema and reads the data into the tables already
                // defined in DsLDAP.
                myDataSet.ReadXml(myXml, System.Data.XmlReadMode.IgnoreSchema);
            }
            catch (Exception e2)
            {
                throw new System.Exception("Bład wczytywania dataset: " + e2.ToString());
            }

            try
            {
                using (GardaRia.KOLKaP.RptGrupyMailowePracownika myRaport = new GardaRia.KOLKaP.RptGrupyMailowePracownika())
                {
                    myRaport.DataSource = myDataSet;
                    myRaport.DataMember = "S_GRUP_MAILOWYCH";

                    // Header example: a Nazwisko of X and an Imie of Y give X Y - grupy / listy
                    // mailowe.
                    myRaport.Naglowek = myParametry.Nazwisko + " " + myParametry.Imie + " - grupy / listy mailowe";

                    myRaport.ExportExcel = true;

                    // The export is written to memory, and ToArray copies the whole content
                    // regardless of the stream position.
                    MemoryStream myStream = new MemoryStream();
                    myRaport.ExportToXlsx(myStream);

                    plik = myStream.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new System.Exception("Błąd podczas exportu do excel: " + e.ToString());
            }

            return true;
        }

        /// <summary>
        /// Runs the same stages as PobierzXlsx but exports to PDF into pdf, without setting
        /// ExportExcel.
        /// </summary>
        public Boolean PobierzPdf(string parametryProceduryXml, ref byte[] pdf)
        {
            GrupyMailowePracownikaParametry myParametry = new GrupyMailowePracownikaParametry();

            //odczytanie parametrów i weryfikacja poprawności struktury przekazanych parametrów
            try
            {
                myParametry = (GrupyMailowePracownikaParametry)Uzytki.XmlDoObiekt(typeof(GrupyMailowePracownikaParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new System.Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }

            GardaRia.KOLKaP.DsLDAP myDataSet = new GardaRia.KOLKaP.DsLDAP();
            try
            {
                byte[] myDsLdapXmlBytes = System.Convert.FromBase64String(myParametry.DsLdapXml);
                StringReader myXml = new StringReader(Encoding.UTF8.GetString(myDsLdapXmlBytes));
                myDataSet.ReadXml(myXml, System.Data.XmlReadMode.IgnoreSchema);
            }
            catch (Exception e2)
            {
                throw new System.Exception("Bład wczytywania dataset: " + e2.ToString());
            }

            try
            {
                using (GardaRia.KOLKaP.RptGrupyMailowePracownika myRaport = new GardaRia.KOLKaP.RptGrupyMailowePracownika())
                {
                    myRaport.DataSource = myDataSet;
                    myRaport.DataMember = "S_GRUP_MAILOWYCH";

                    myRaport.Naglowek = myParametry.Nazwisko + " " + myParametry.Imie + " - grupy / listy mailowe";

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
