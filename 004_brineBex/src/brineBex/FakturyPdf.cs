/*
 * Turns one invoice specification into either a PDF or an FA(3) e-invoice XML string. Both paths
 * deserialize FakturyParametry from XML, fill the FAKTURA_WYDRUK table of a DsFakturaWydruk
 * through the same stored procedure, and refuse an empty result. PobierzPdf then picks one of
 * three report classes by RodzajWydruku and exports it. PobierzFAxml writes the header, seller,
 * buyer and totals from the first row and one invoice line per row. The specification id alone
 * selects the data.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using GalleLio;
using SYNORIX.Klient.WebService;
using GalleLio.KOLKaP.Place.FormsUzytkowe;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.IO;
using GalleLio.KOLKaP.Place.Forms;

namespace brineBex
{
    /// <summary>
    /// Only IdSpecyfikacji and RodzajWydruku are read. RodzajWydruku matters only to PobierzPdf.
    /// </summary>
    public class FakturyParametry
    {
        public Guid IdSpecyfikacji { get; set; }
        public string RodzajWydruku { get; set; }
    }

    public class Faktury
    {
        /// <summary>
        /// Returns true or throws. pdf is set only when rendering succeeds.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            FakturyParametry parametryProcedury = new FakturyParametry();
            try
            {
                parametryProcedury = (FakturyParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(FakturyParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }            

            DsFakturaWydruk ds = new DsFakturaWydruk();

            try
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "dbo.[FAKTURA_WYDRUK]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters = 
                    { 
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_SPECYFIKACJI", SqlDbType.UniqueIdentifier, 16)
                    }
                };

                cmd.Parameters["@P_ID_SPECYFIKACJI"].Value = parametryProcedury.IdSpecyfikacji;
                // Errors here lose their stack trace, since only ex.Message is kept.
                Data.GetTable(cmd, ds.FAKTURA_WYDRUK);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            // Stops before rendering so that no report is built for a specification with no rows.
            if (ds.FAKTURA_WYDRUK.Rows.Count <= 0)
                throw new Exception("Nie zwrócono żadnych danych dla podanego idSpecyfikacji: " + parametryProcedury.IdSpecyfikacji.ToString());

            try
            {
                // An exact, case-sensitive match: "RACHUNEK" and "KOREKTA" pick their own reports.
                // Anything else, including null or "rachunek", falls through to RptFakturaNew.
                if (parametryProcedury.RodzajWydruku == "RACHUNEK")
                {
                    using (RptFakturaRachunek report = new RptFakturaRachunek())
                    {
                        report.DataSource = ds;

                        MemoryStream strumien = new MemoryStream();
                        report.ExportToPdf(strumien);
                        pdf = strumien.ToArray();
                    }
                }
                else if (parametryProcedury.RodzajWydruku == "KOREKTA")
                {
                    using (RptFakturaKorekta report = new RptFakturaKorekta())
                    {
                        report.DataSource = ds;

                        MemoryStream strumien = new MemoryStream();
                        report.ExportToPdf(strumien);
                        pdf = strumien.ToArray();
                    }
                }
                else
                {
                    using (RptFakturaNew report = new RptFakturaNew())
                    {
                        report.DataSource = ds;

                        MemoryStream strumien = new MemoryStream();
                        report.ExportToPdf(strumien);
                        pdf = strumien.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the stack trace, unlike the message from the data stage.
                throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// Faktura specyfikacji jako e-faktura FA(3) (http://crd.gov.pl/wzor/2025/06/25/13775/) z tych samych danych co
        /// wydruk (FAKTURA_WYDRUK): nagłówek, sprzedawca (wykonawca umowy), nabywca (firma), faktura z wierszami i sumami.
        /// Stawka VAT specyfikacji: 23/22, 8/7 i 5 w swoich polach, bez stawki - zwolniona.
        /// </summary>
        public bool PobierzFAxml(string connString, Guid idFirmy, string parametryProceduryXml, ref string xml)
        {
            // No initial value is needed: the catch always rethrows, so the variable is assigned
            // wherever execution continues.
            FakturyParametry parametryProcedury;
            try
            {
                parametryProcedury = (FakturyParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(FakturyParametry), parametryProceduryXml);
            }
            catch (Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            DsFakturaWydruk ds = new DsFakturaWydruk();
            try
            {
                // Unlike PobierzPdf, no return-value parameter is added; results come only through
                // the filled table.
                SqlCommand cmd = new SqlCommand("dbo.[FAKTURA_WYDRUK]", new SqlConnection(connString)) { CommandType = CommandType.StoredProcedure };
                cmd.Parameters.Add("@P_ID_SPECYFIKACJI", SqlDbType.UniqueIdentifier, 16).Value = parametryProcedury.IdSpecyfikacji;
                Data.GetTable(cmd, ds.FAKTURA_WYDRUK);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            if (ds.FAKTURA_WYDRUK.Rows.Count <= 0)
                throw new Exception("Nie zwrócono żadnych danych dla podanego idSpecyfikacji: " + parametryProcedury.IdSpecyfikacji.ToString());

            // The header, parties, rate and totals are read from the first row only. Differing
            // values in later rows affect only their own invoice lines.
            DataRow f = ds.FAKTURA_WYDRUK.Rows[0];
            System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
            // Maps DBNull to "" and trims every other value.
            Func<object, string> tekst = o => o == DBNull.Value ? "" : o.ToString().Trim();
            // Keeps digits only: "PL 123-456-78-90" becomes "1234567890".
            Func<object, string> nip = o => System.Text.RegularExpressions.Regex.Replace(tekst(o), "[^0-9]", "");
            // Two decimals with a dot separator, whatever the server culture; DBNull gives "0.00".
            Func<object, string> kwota = o => Convert.ToDecimal(o == DBNull.Value ? 0 : o).ToString("0.00", c);
            // RAZEM is written as the net sum. The VAT amount and the gross P_15 are computed from
            // it and the rate, not read from the data.
            decimal netto = Convert.ToDecimal(f["RAZEM"] == DBNull.Value ? 0 : f["RAZEM"]);
            decimal? stawka = f["STAWKA_VAT"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(f["STAWKA_VAT"]);
            // Rounded to cents with Math.Round's default banker's rounding. netto 1000.00 at 23
            // gives 230.00. netto 10.50 at 5 gives exactly 0.525, which rounds to 0.52.
            decimal vat = Math.Round(netto * (stawka ?? 0) / 100, 2);
            // Picks the suffix of the P_13 and P_14 fields. 23 or 22 gives "1", 8 or 7 gives "2",
            // 5 gives "3", null gives "7", and anything below 5, 0 included, gives "6_1". Rates
            // between thresholds take the lower band, e.g. 10 gives "2".
            string pole = stawka == null ? "7" : stawka >= 22 ? "1" : stawka >= 7 ? "2" : stawka >= 5 ? "3" : "6_1";

            // The same value serves as the namespace of every element written below.
            const string ns = "http://crd.gov.pl/wzor/2025/06/25/13775/";
            MemoryStream strumienXml = new MemoryStream();
            // UTF8Encoding(false) writes no byte-order mark, so the string decoded at the end does
            // not begin with one.
            using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(strumienXml, new System.Xml.XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false) }))
            {
                // Elements come out strictly in call order, because XmlWriter never reorders.
                // Moving a call moves its element in the document.
                w.WriteStartElement("Faktura", ns);
                w.WriteStartElement("Naglowek", ns);
                w.WriteStartElement("KodFormularza", ns);
                w.WriteAttributeString("kodSystemowy", "FA (3)");
                w.WriteAttributeString("wersjaSchemy", "1-0E");
                w.WriteString("FA");
                w.WriteEndElement();
                w.WriteElementString("WariantFormularza", ns, "3");
                // The time is UTC. 'T' and 'Z' are not format specifiers, so they appear
                // literally.
                w.WriteElementString("DataWytworzeniaFa", ns, DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", c));
                w.WriteElementString("SystemInfo", ns, "brineBex");
                w.WriteEndElement();

                // Each party array holds the element name, the NIP digits, the name and a one-line
                // address. The name falls back to SPRZEDAWCA or NABYWCA when the matching NAZWA_
                // column is blank.
                string[][] podmioty = {
                    new[] { "Podmiot1", nip(f["NIP_SPRZEDAWCY"]), tekst(f["NAZWA_SPRZEDAWCY"]) != "" ? tekst(f["NAZWA_SPRZEDAWCY"]) : tekst(f["SPRZEDAWCA"]), tekst(f["ADRES_SPRZEDAWCY"]) },
                    new[] { "Podmiot2", nip(f["NIP_NABYWCY"]), tekst(f["NAZWA_NABYWCY"]) != "" ? tekst(f["NAZWA_NABYWCY"]) : tekst(f["NABYWCA"]), tekst(f["ADRES_NABYWCY"]) } };
                foreach (string[] p in podmioty)
                {
                    w.WriteStartElement(p[0], ns);
                    w.WriteStartElement("DaneIdentyfikacyjne", ns);
                    w.WriteElementString("NIP", ns, p[1]);
                    w.WriteElementString("Nazwa", ns, p[2]);
                    w.WriteEndElement();
                    w.WriteStartElement("Adres", ns);
                    w.WriteElementString("KodKraju", ns, "PL");
                    w.WriteElementString("AdresL1", ns, p[3]);
                    w.WriteEndElement();
                    // Only the buyer gets JST and GV, both fixed at "2".
                    if (p[0] == "Podmiot2")
                    {
                        w.WriteElementString("JST", ns, "2");
                        w.WriteElementString("GV", ns, "2");
                    }
                    w.WriteEndElement();
                }

                w.WriteStartElement("Fa", ns);
                w.WriteElementString("KodWaluty", ns, "PLN");
                // Convert.ToDateTime throws on DBNull. This part runs outside any try, so a
                // missing date escapes unwrapped, unlike the earlier stages.
                w.WriteElementString("P_1", ns, Convert.ToDateTime(f["DATA_WYSTAWIENIA"]).ToString("yyyy-MM-dd", c));
                w.WriteElementString("P_2", ns, tekst(f["NUMER"]));
                w.WriteElementString("P_6", ns, Convert.ToDateTime(f["DATA_SPRZEDAZY"]).ToString("yyyy-MM-dd", c));
                w.WriteElementString("P_13_" + pole, ns, kwota(netto));
                // The tax amount is written only for a positive rate. At 0, or with no rate, only
                // the net field appears.
                if (stawka != null && stawka > 0)
                    w.WriteElementString("P_14_" + pole, ns, kwota(vat));
                // The gross total, e.g. 1000.00 + 230.00 gives "1230.00".
                w.WriteElementString("P_15", ns, kwota(netto + vat));
                w.WriteStartElement("Adnotacje", ns);
                w.WriteElementString("P_16", ns, "2");
                w.WriteElementString("P_17", ns, "2");
                w.WriteElementString("P_18", ns, "2");
                w.WriteElementString("P_18A", ns, "2");
                w.WriteStartElement("Zwolnienie", ns);
                // With no rate, P_19 is written along with the fixed article text. Any rate, 0
                // included, writes P_19N instead.
                if (stawka == null)
                {
                    w.WriteElementString("P_19", ns, "1");
                    w.WriteElementString("P_19A", ns, "art. 113 ust. 1 ustawy o VAT");
                }
                else
                    w.WriteElementString("P_19N", ns, "1");
                w.WriteEndElement();
                w.WriteStartElement("NoweSrodkiTransportu", ns);
                w.WriteElementString("P_22N", ns, "1");
                w.WriteEndElement();
                w.WriteElementString("P_23", ns, "2");
                w.WriteStartElement("PMarzy", ns);
                w.WriteElementString("P_PMarzyN", ns, "1");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteElementString("RodzajFaktury", ns, "VAT");
                // Line numbers start at 1 and follow the row order of the table.
                int nr = 0;
                foreach (DataRow r in ds.FAKTURA_WYDRUK.Rows)
                {
                    w.WriteStartElement("FaWiersz", ns);
                    w.WriteElementString("NrWierszaFa", ns, (++nr).ToString(c));
                    w.WriteElementString("P_7", ns, tekst(r["NAZWA"]));
                    w.WriteElementString("P_8A", ns, "szt.");
                    // A missing quantity counts as 1. "0.####" drops trailing zeros: 2.5000 gives
                    // "2.5", 3 gives "3".
                    w.WriteElementString("P_8B", ns, Convert.ToDecimal(r["ILOSC"] == DBNull.Value ? 1 : r["ILOSC"]).ToString("0.####", c));
                    w.WriteElementString("P_9A", ns, kwota(r["CENA"]));
                    w.WriteElementString("P_11", ns, kwota(r["WARTOSC"]));
                    // Every line carries the specification-wide rate, e.g. 23.00 gives "23", or
                    // "zw" when there is no rate.
                    w.WriteElementString("P_12", ns, stawka == null ? "zw" : ((decimal)stawka).ToString("0.##", c));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            // Read only after the using block has disposed the writer, which flushes its buffer
            // into the stream. Reading earlier could yield incomplete XML.
            xml = System.Text.Encoding.UTF8.GetString(strumienXml.ToArray());

            return true;
        }
    }
}
