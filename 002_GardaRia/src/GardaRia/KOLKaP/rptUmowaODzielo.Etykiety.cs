/*
 * Fills the labels of a DevExpress report for a contract and its bill from the current data row,
 * using BeforePrint handlers that run as each control is printed. Money labels get a " zł" suffix.
 * Most deduction rows are hidden together with their caption when the amount's text is "0". The
 * employer block is built by joining the non-empty company fields. For HTML output, one handler
 * swaps labels for text inputs named after their data columns, and two other handlers open and
 * close the surrounding form. The input handler shares state through the fields nr and lab.
 */
using System;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.Web;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP {
    public partial class rptUmowaODzielo : DevExpress.XtraReports.UI.XtraReport {
        #region Pole wypełnione w aplikacji - przekazywane do raportu
        /// <summary>
        /// Gives callers read access to the bill band (drRachunek), for example so they can change
        /// its visibility or data binding before the report is built.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailReportBand drRachunku
        {
            get { return this.drRachunek; }
        }

        /// <summary>
        /// Write-only switch: false hides GroupHeader1 and Detail, the bands that print the
        /// contract itself, while the bill band keeps its own visibility.
        /// </summary>
        public bool UmowaVisible
        {
            set
            {
                this.GroupHeader1.Visible = value;
                this.Detail.Visible = value;
            }
        }
        #endregion

        /// <summary>
        /// Every amount label in the bill calls this method, so it runs once per control print
        /// event rather than once per row. Each call gives the same result for the same row. For
        /// each amount it hides both the value label and its caption when the column converts to
        /// the text "0". Otherwise it writes the value with " zł" and shows both. Only the exact
        /// text "0" hides a row: null and DBNull convert to an empty string and stay visible as "
        /// zł", and a value whose text is "0.00" also stays visible.
        /// </summary>
        private void PokazUkryjEtykiety()
        {
            // Hiding and showing are both set explicitly, so the next row starts from the correct
            // state whatever the previous row did.
            if (Convert.ToString(GetCurrentColumnValue("EMERYTALNA")) == "0")
            {
                lblREmerytalnaNapis.Visible = false;
                lblREmerytalna.Visible = false;
            }
            else
            {
                lblREmerytalna.Text = GetCurrentColumnValue("EMERYTALNA") + " zł";
                lblREmerytalnaNapis.Visible = true;
                lblREmerytalna.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("CHOROBOWA")) == "0")
            {
                lblRChorobowa.Visible = false;
                lblRChorobowaNapis.Visible = false;
            }
            else
            {
                lblRChorobowa.Text = GetCurrentColumnValue("CHOROBOWA") + " zł";
                lblRChorobowa.Visible = true;
                lblRChorobowaNapis.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("KOSZTY")) == "0")
            {
                lblRKoszty.Visible = false;
                lblRKosztyNapis.Visible = false;
            }
            else
            {
                lblRKoszty.Text = GetCurrentColumnValue("KOSZTY") + " zł";
                lblRKoszty.Visible = true;
                lblRKosztyNapis.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("PODSTAWA")) == "0")
            {
                lblRPodstawa.Visible = false;
                lblRPodstawaNapis.Visible = false;
            }
            else
            {
                lblRPodstawa.Text = GetCurrentColumnValue("PODSTAWA") + " zł";
                lblRPodstawa.Visible = true;
                lblRPodstawaNapis.Visible = true;
            }

            // The tax relief row has no zero check: it is always shown, even when the value is 0.
            lblRUlgaPodatkowa.Text = GetCurrentColumnValue("ULGA_PODATKOWA") + " zł";
            lblRUlgaPodatkowa.Visible = true;
            lblRUlgaPodatkowaNapis.Visible = true;

            if (Convert.ToString(GetCurrentColumnValue("PODATEK")) == "0")
            {
                lblRPodatek.Visible = false;
                lblRPodatekNapis.Visible = false;
            }
            else
            {
                lblRPodatek.Text = GetCurrentColumnValue("PODATEK") + " zł";
                lblRPodatek.Visible = true;
                lblRPodatekNapis.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("POTRACENIA")) == "0")
            {
                lblRPotracenia.Visible = false;
                lblRPotraceniaNapis.Visible = false;
            }
            else
            {
                lblRPotracenia.Text = GetCurrentColumnValue("POTRACENIA") + " zł";
                lblRPotracenia.Visible = true;
                lblRPotraceniaNapis.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("RENTOWA")) == "0")
            {
                lblRRentowa.Visible = false;
                lblRRentowaNapis.Visible = false;
            }
            else
            {
                lblRRentowa.Text = GetCurrentColumnValue("RENTOWA") + " zł";
                lblRRentowa.Visible = true;
                lblRRentowaNapis.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("ZDROWOTNA")) == "0")
            {
                lblRZdrowotna.Visible = false;
                lblRZdrowotnaNapis.Visible = false;
            }
            else
            {
                lblRZdrowotna.Text = GetCurrentColumnValue("ZDROWOTNA") + " zł";
                lblRZdrowotna.Visible = true;
                lblRZdrowotnaNapis.Visible = true;
            }

            if (Convert.ToString(GetCurrentColumnValue("ZDROWOTNA_OD_DOCH")) == "0")
            {
                lblRZdrowotna_Od_Doch.Visible = false;
                lblRZdrowotnaOdDochodowNapis.Visible = false;
            }
            else
            {
                lblRZdrowotna_Od_Doch.Text = GetCurrentColumnValue("ZDROWOTNA_OD_DOCH") + " zł";
                lblRZdrowotna_Od_Doch.Visible = true;
                lblRZdrowotnaOdDochodowNapis.Visible = true;
            }

        }


        /// <summary>
        /// All the BeforePrint handlers from here to the health-from-income pair only delegate to
        /// PokazUkryjEtykiety, so whichever label prints first in the band already sets up the
        /// whole group.
        /// </summary>
        private void lblREmerytalnaNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblREmerytalna_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRChorobowaNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRChorobowa_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRKosztyNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRKoszty_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRPodstawaNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRPodstawa_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRUlgaPodatkowa_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRPodatekNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRPodatek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRPotraceniaNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRPotracenia_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRRentowaNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRRentowa_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRZdrowotnaNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRZdrowotna_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }

        private void lblRZdrowotnaOdDochodowNapis_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }
        private void lblRZdrowotnaOdDochodow_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }

        /// <summary>
        /// First name and surname joined with one space. A missing part leaves a leading or
        /// trailing space.
        /// </summary>
        private void lblImieNazwisko_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            lblImieNazwisko.Text = GetCurrentColumnValue("PRACOWNIK_IMIE") + " " + GetCurrentColumnValue("PRACOWNIK_NAZWISKO");
        }

        /// <summary>
        /// Builds "town street house" and adds " / flat" only when the flat number has text. For
        /// example, house 5 and flat 3 give "... 5 / 3", while an empty flat number gives "... 5".
        /// </summary>
        private void lblAdres_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(GetCurrentColumnValue("PRACOWNIK_NR_LOKALU")) != "")
            {
                lblAdres.Text = GetCurrentColumnValue("PRACOWNIK_MIEJSCOWOSC") + " " + GetCurrentColumnValue("PRACOWNIK_ULICA") + " " + GetCurrentColumnValue("PRACOWNIK_NR_DOMU") + " / " + (GetCurrentColumnValue("PRACOWNIK_NR_LOKALU"));
            }
            else
            {
                lblAdres.Text = GetCurrentColumnValue("PRACOWNIK_MIEJSCOWOSC") + " " + GetCurrentColumnValue("PRACOWNIK_ULICA") + " " + GetCurrentColumnValue("PRACOWNIK_NR_DOMU");
            }
        }

        /// <summary>
        /// Prints the gross amount in words inside parentheses. When KWOTA is not a boxed decimal
        /// (null, DBNull or another numeric type), the label shows just "()".
        /// </summary>
        private void lblSlownie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string slowneString = "";

            if(GetCurrentColumnValue("KWOTA") != null && GetCurrentColumnValue("KWOTA") is decimal)
            {
                slowneString = KwotaSlownie.Konwertuj((decimal)GetCurrentColumnValue("KWOTA"));    
            }

            lblSlownie.Text = "(" + slowneString + ")";
        }

        /// <summary>
        /// Converts DO_WYPLATY, the net amount, to words for the bill. The conversion runs only
        /// when KWOTA is not null and DO_WYPLATY is a decimal; in every other case the label shows
        /// "()".
        /// </summary>
        private void lblRSlownie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string slowneString = "";

            if (GetCurrentColumnValue("KWOTA") != null && GetCurrentColumnValue("DO_WYPLATY") is decimal)
            {
                slowneString = KwotaSlownie.Konwertuj((decimal)GetCurrentColumnValue("DO_WYPLATY"));
            }

            lblRSlownie.Text = "(" + slowneString + ")";
        }

        private void lblDowodTozsamosciINr_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            lblDowodTozsamosciINr.Text = GetCurrentColumnValue("PRACOWNIK_TYP_DOWODU_TOZSAMOSCI") + " numer " + GetCurrentColumnValue("PRACOWNIK_NR_DOWODU_TOZSAMOSCI");
        }

        /// <summary>
        /// Appends " dni" to the day count, so 14 prints as "14 dni".
        /// </summary>
        private void lblIloscDni_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            lblIloscDni.Text = GetCurrentColumnValue("ILOSC_DNI") + " dni";
        }

        /// <summary>
        /// The contract shows the amount with " zł brutto", while the bill label below shows the
        /// same KWOTA with just " zł".
        /// </summary>
        private void lblKwota_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            lblKwota.Text = GetCurrentColumnValue("KWOTA") + " zł brutto";
        }

        /// <summary>
        /// Joins the first and second given names. When the second name is empty the text ends with
        /// a space.
        /// </summary>
        private void lblImiona_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
             lblImiona.Text = GetCurrentColumnValue("PRACOWNIK_IMIE") + " " + GetCurrentColumnValue("PRACOWNIK_IMIE_2");
        }
        
        private void lblRKwotaBrutto_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            lblRKwota.Text = GetCurrentColumnValue("KWOTA") + " zł";
        }

        private void lblRKwotaDoWyplaty_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            lblRDo_Wyplaty.Text = GetCurrentColumnValue("DO_WYPLATY") + " zł";
        }

        /// <summary>
        /// Builds a multi-line employer block. The name lines and address lines each start on a new
        /// line, the postal code starts a new line, and the city follows it after a space, so
        /// "00-001" and a city print together on the last line. Empty fields are skipped. When the
        /// first name field is empty, the label's existing text is kept and the other parts are
        /// appended to it.
        /// </summary>
        private void lblNazwaPracodawcy_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1")) != "")
            {
                lblNazwaPracodawcy.Text = Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1"));
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" + GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_1")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_1");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_2")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_2");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_KOD_POCZT")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" + GetCurrentColumnValue("FIRMA_KOD_POCZT");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_MIASTO")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + " " + GetCurrentColumnValue("FIRMA_MIASTO");
            }
        }

        /// <summary>
        /// Same composition as the contract's employer block, written to the bill's own label so
        /// the two bands can be placed independently.
        /// </summary>
        private void lblNazwaPracodawcyRachunek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1"));
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_1")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_1");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_2")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_2");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_KOD_POCZT")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_KOD_POCZT");
            }
            if (Convert.ToString(GetCurrentColumnValue("FIRMA_MIASTO")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + " " + GetCurrentColumnValue("FIRMA_MIASTO");
            }
        }

        /// <summary>
        /// Dates are formatted as yyyy-MM-dd, for example 2-Mar of a given year becomes
        /// "YYYY-03-02". DBNull prints as empty text. Any other non-DateTime value would fail the
        /// cast.
        /// </summary>
        private void lblDataPodpisania_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("DATA_PODPISANIA") != DBNull.Value)
            {
                lblDataPodpisania.Text = ((DateTime)GetCurrentColumnValue("DATA_PODPISANIA")).ToString("yyyy-MM-dd");
            }
            else
            {
                lblDataPodpisania.Text = "";
            }
        }

        /// <summary>
        /// Start date of the contract, with the same DBNull and format handling as the signing
        /// date.
        /// </summary>
        private void lblDataOd_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("DATA_OD") != DBNull.Value)
            {
                lblDataOd.Text = ((DateTime)GetCurrentColumnValue("DATA_OD")).ToString("yyyy-MM-dd");
            }
            else
            {
                lblDataOd.Text = "";
            }
        }

        /// <summary>
        /// End date of the contract, handled the same way.
        /// </summary>
        private void lblDataZakonczenia_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("DATA_ZAKONCZENIA") != DBNull.Value)
            {
                lblDataZakonczenia.Text = ((DateTime)GetCurrentColumnValue("DATA_ZAKONCZENIA")).ToString("yyyy-MM-dd");
            }
            else
            {
                lblDataZakonczenia.Text = "";
            }
        }

        /// <summary>
        /// Repeats the signing date on the bill with its own label, using the same rules as the
        /// contract's signing date.
        /// </summary>
        private void lblDataPodpisaniaRach_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("DATA_PODPISANIA") != DBNull.Value)
            {
                lblDataPodpisaniaRach.Text = ((DateTime)GetCurrentColumnValue("DATA_PODPISANIA")).ToString("yyyy-MM-dd");
            }
            else
            {
                lblDataPodpisaniaRach.Text = "";
            }
        }

        /// <summary>
        /// HTML export hook shared by the editable labels. It replaces the label's cell with a text
        /// input pre-filled from the data row, so the values can be edited and posted back.
        /// </summary>
        private void Label_HtmlItemCreated(object sender, DevExpress.XtraReports.UI.HtmlEventArgs e)
        {
            string sqlp = "";
            double width = 0;
            string value = "";
            // Incremented on every call, so each generated input gets a distinct id lbl1, lbl2 and
            // so on, in creation order.
            nr = nr + 1;
            // Converts the label width into an input size in characters at about 16 width units
            // per character. For example, 160 gives 10, and 168 gives 10.5, which Math.Round
            // rounds to even, giving 10.
            width = Math.Round(((XRLabel)(sender)).Width / 16.0);           //szerokość pola do edycji w kolumnach

            // Strips the first three characters, which assumes every label name handled here
            // starts with "lbl". Otherwise the lookup below finds no match.
            string txt = ((XRLabel)(sender)).Name.Remove(0, 3);             //nazwa labela bez prefiksu "lbl"

            // lab maps label names (column 0) to data column names (column 1). With three columns
            // per row, lab.Length / 3 equals the row count. If names repeat, the last matching row
            // wins.
            for (int i = 0; i < lab.Length / 3; i++)
            {
                if (lab[i, 0] == "lbl" + txt)
                {
                    sqlp = lab[i, 1];
                }
            }
            value = GetCurrentColumnValue(sqlp).ToString();

            // The input's name is "RAP_ZATRUDNIENIE_D_" plus the upper-cased column name, which
            // lets the posted form identify the column. The value is attribute-encoded so quotes
            // or angle brackets in the data cannot break the markup. Input is capped at 100
            // characters.
            e.ContentCell.InnerHtml = "<input type='text' id='lbl" + nr.ToString() + "' name='RAP_ZATRUDNIENIE_D_" + sqlp.ToUpper() + "' value='" + System.Web.HttpUtility.HtmlAttributeEncode(value) + "' maxlength='100' size='" + width.ToString() + "'>";
        }

        /// <summary>
        /// Opens the form, posting with target _parent, and loads the script file. It must come out
        /// before the generated inputs in the HTML so that they fall inside the form.
        /// </summary>
        private void xrLabel8_HtmlItemCreated(object sender, DevExpress.XtraReports.UI.HtmlEventArgs e)
        {
            e.ContentCell.InnerHtml = "<script language='javascript' src='../Skrypty.js'></script><form id='Form2' name='form2' action='' method='POST' target='_parent' runat='server'>";
        }

        /// <summary>
        /// Closes the form opened by xrLabel8. It must come out after the last input so that every
        /// input is submitted.
        /// </summary>
        private void xrLabel13_HtmlItemCreated(object sender, DevExpress.XtraReports.UI.HtmlEventArgs e)
        {
            e.ContentCell.InnerHtml = "</form>";
        }

        /// <summary>
        /// Shows the NIP row and hides the PESEL row only when NIP_VISIBLE is exactly "T". Any
        /// other value, including null, shows PESEL instead, so only one of the two rows prints.
        /// </summary>
        private void drRachunek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (GetCurrentColumnValue("NIP_VISIBLE") != null && GetCurrentColumnValue("NIP_VISIBLE").ToString() == "T")
            {
                trNip.Visible = true;
                trPesel.Visible = false;
            }
            else
            {
                trNip.Visible = false;
                trPesel.Visible = true;
            }
        }
    }
}
