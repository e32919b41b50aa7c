/*
 * Renders a mail-group member list as PDF or XLSX without querying the database. The caller's XML
 * parameters carry the whole DsLDAP data set as Base64-encoded UTF-8 XML, together with the group
 * name. Both public methods build the report through Raport, export it to a MemoryStream and
 * dispose it. They return true or throw with a message naming the failing phase.
 */
using System;
using System.IO;
using System.Text;

using SYNORIX.Klient.WebService;

namespace brineBex
{
    /// <summary>
    /// Wydruk pracowników grupy / listy mailowej (PDF lub XLSX) z zestawu DsLDAP, który przysyła wywołujący
    /// (parametry: PracownicyWGrupieMailowejParametry).
    /// </summary>
    public class PracownicyWGrupieMailowej
    {
        public Boolean PobierzPdf(string parametryProceduryXml, ref byte[] pdf)
        {
            // Raport throws before the using block is entered, so a parameter or data-set error
            // never leaves a report to dispose.
            using (GardaRia.KOLKaP.RptPracownicyWGrupieMailowej myRaport = Raport(parametryProceduryXml))
            {
                try
                {
                    MemoryStream myStream = new MemoryStream();
                    myRaport.ExportToPdf(myStream);

                    pdf = myStream.ToArray();
                }
                catch (Exception e)
                {
                    throw new System.Exception("Błąd podczas tworzenia raportu: " + e.ToString());
                }
            }

            return true;
        }

        public Boolean PobierzXlsx(string parametryProceduryXml, ref byte[] plik)
        {
            using (GardaRia.KOLKaP.RptPracownicyWGrupieMailowej myRaport = Raport(parametryProceduryXml))
            {
                try
                {
                    // Excel mode and hidden summaries are set before ExportToXlsx; the PDF path
                    // leaves both unchanged.
                    myRaport.ExportExcel = true;
                    myRaport.UkryjPodsumowaniaDoExcela(true);

                    MemoryStream myStream = new MemoryStream();
                    myRaport.ExportToXlsx(myStream);

                    plik = myStream.ToArray();
                }
                catch (Exception e)
                {
                    throw new System.Exception("Błąd podczas exportu do excel: " + e.ToString());
                }
            }

            return true;
        }

        private GardaRia.KOLKaP.RptPracownicyWGrupieMailowej Raport(string parametryProceduryXml)
        {
            PracownicyWGrupieMailowejParametry myParametry = new PracownicyWGrupieMailowejParametry();

            //odczytanie parametrów i weryfikacja poprawności struktury przekazanych parametrów
            try
            {
                myParametry = (PracownicyWGrupieMailowejParametry)Uzytki.XmlDoObiekt(typeof(PracownicyWGrupieMailowejParametry), parametryProceduryXml);
            }
            catch (Exception e)
            {
                throw new System.Exception("Podane parametry maja niewłaściwą strukturę: " + e.ToString());
            }

            GardaRia.KOLKaP.DsLDAP myDataSet = new GardaRia.KOLKaP.DsLDAP();
            try
            {
                // DsLdapXml is Base64 text of UTF-8 XML; invalid Base64 and invalid XML both
                // surface as the data-set loading error.
                byte[] myDsLdapXmlBytes = System.Convert.FromBase64String(myParametry.DsLdapXml);
                StringReader myXml = new StringReader(Encoding.UTF8.GetString(myDsLdapXmlBytes));
                // IgnoreSchema skips any inline schema and reads into DsLDAP's own typed schema;
                // data that does not fit that schema is discarded.
                myDataSet.ReadXml(myXml, System.Data.XmlReadMode.IgnoreSchema);
            }
            catch (Exception e2)
            {
                throw new System.Exception("Bład wczytywania dataset: " + e2.ToString());
            }

            GardaRia.KOLKaP.RptPracownicyWGrupieMailowej myRaport = new GardaRia.KOLKaP.RptPracownicyWGrupieMailowej();
            myRaport.DataSource = myDataSet;
            // The group name is handed to the report separately from the data.
            myRaport.GrupaMailowa = myParametry.Grupa;
            return myRaport;
        }
    }
}
