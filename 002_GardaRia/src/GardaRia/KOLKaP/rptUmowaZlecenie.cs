/*
 * Fills the text and visibility of a DevExpress contract-and-bill report's labels, row by row,
 * from the columns of the data row the report is currently on. Each BeforePrint handler reads
 * values with GetCurrentColumnValue, so it only sees the row that is current when its control or
 * band prints. Amounts are printed with a " zł" suffix, and the KWOTA and DO_WYPLATY amounts are
 * also spelled out in words by KwotaSlownie.Konwertuj. The contract part uses GroupHeader1 and
 * Detail. The bill part is the drRachunek band, and its PPK, tax and DOCHOD_PFP sub-bands take
 * their visibility from it when it prints. Two public members let callers show or hide these
 * parts.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using DevExpress.XtraReports.UI;
    using GardaRia.KOLKaP.Class;

    public partial class rptUmowaZlecenie : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Gives outside code the bill band, for example to set its Visible flag.
        /// drRachunek_BeforePrint copies that flag onto the PPK, tax and DOCHOD_PFP sub-bands, so
        /// hiding this band hides them too.
        /// </summary>
        public DevExpress.XtraReports.UI.DetailReportBand drRachunku
        {
            get { return this.drRachunek; }
        }

        /// <summary>
        /// This property can only be set. It shows or hides only GroupHeader1 and Detail, which
        /// hold the contract part. The bill band and its sub-bands keep their own Visible settings.
        /// </summary>
        public bool UmowaVisible
        {
            set
            {
                this.GroupHeader1.Visible = value;
                this.Detail.Visible = value;
            }
        }

        /// <summary>
        /// Goes through the bill's amount columns and, for each one, sets the value label's text
        /// and shows or hides the value label together with its caption label. This way a zero
        /// deduction takes no line on the bill, and every call redoes all of the pairs for the
        /// current row.
        /// </summary>
        private void PokazUkryjEtykiety()
        {
            // The test compares text, not numbers. Only a value whose string form is exactly "0"
            // hides the pair. A decimal stored as 0.00 gives "0.00" and stays visible. Null or
            // DBNull give an empty string, so the pair stays visible with the text " zł".
            if (Convert.ToString(this.GetCurrentColumnValue("EMERYTALNA")) == "0")
            {
                this.lblREmerytalnaNapis.Visible = false;
                this.lblREmerytalna.Visible = false;
            }
            else
            {
                this.lblREmerytalna.Text = this.GetCurrentColumnValue("EMERYTALNA") + " zł";
                this.lblREmerytalnaNapis.Visible = true;
                this.lblREmerytalna.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("CHOROBOWA")) == "0")
            {
                this.lblRChorobowa.Visible = false;
                this.lblRChorobowaNapis.Visible = false;
            }
            else
            {
                this.lblRChorobowa.Text = this.GetCurrentColumnValue("CHOROBOWA") + " zł";
                this.lblRChorobowa.Visible = true;
                this.lblRChorobowaNapis.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("KOSZTY")) == "0")
            {
                this.lblRKoszty.Visible = false;
                this.lblRKosztyNapis.Visible = false;
            }
            else
            {
                this.lblRKoszty.Text = this.GetCurrentColumnValue("KOSZTY") + " zł";
                this.lblRKoszty.Visible = true;
                this.lblRKosztyNapis.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("PODSTAWA")) == "0")
            {
                this.lblRPodstawa.Visible = false;
                this.lblRPodstawaNapis.Visible = false;
            }
            else
            {
                this.lblRPodstawa.Text = this.GetCurrentColumnValue("PODSTAWA") + " zł";
                this.lblRPodstawa.Visible = true;
                this.lblRPodstawaNapis.Visible = true;
            }

            // The tax relief pair has no zero test. It is shown for every row, even when the value
            // is zero or empty.
            this.lblRUlgaPodatkowa.Text = this.GetCurrentColumnValue("ULGA_PODATKOWA") + " zł";
            this.lblRUlgaPodatkowa.Visible = true;
            this.lblRUlgaPodatkowaNapis.Visible = true;

            if (Convert.ToString(this.GetCurrentColumnValue("PODATEK")) == "0")
            {
                this.lblRPodatek.Visible = false;
                this.lblRPodatekNapis.Visible = false;
            }
            else
            {
                this.lblRPodatek.Text = this.GetCurrentColumnValue("PODATEK") + " zł";
                this.lblRPodatek.Visible = true;
                this.lblRPodatekNapis.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("POTRACENIA")) == "0")
            {
                this.lblRPotracenia.Visible = false;
                this.lblRPotraceniaNapis.Visible = false;
            }
            else
            {
                this.lblRPotracenia.Text = this.GetCurrentColumnValue("POTRACENIA") + " zł";
                this.lblRPotracenia.Visible = true;
                this.lblRPotraceniaNapis.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("RENTOWA")) == "0")
            {
                this.lblRRentowa.Visible = false;
                this.lblRRentowaNapis.Visible = false;
            }
            else
            {
                this.lblRRentowa.Text = this.GetCurrentColumnValue("RENTOWA") + " zł";
                this.lblRRentowa.Visible = true;
                this.lblRRentowaNapis.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("ZDROWOTNA")) == "0")
            {
                this.lblRZdrowotna.Visible = false;
                this.lblRZdrowotnaNapis.Visible = false;
            }
            else
            {
                this.lblRZdrowotna.Text = this.GetCurrentColumnValue("ZDROWOTNA") + " zł";
                this.lblRZdrowotna.Visible = true;
                this.lblRZdrowotnaNapis.Visible = true;
            }
            if (Convert.ToString(this.GetCurrentColumnValue("ZDROWOTNA_OD_DOCH")) == "0")
            {
                this.lblRZdrowotna_Od_Doch.Visible = false;
                this.lblRZdrowotnaOdDochodowNapis.Visible = false;
            }
            else
            {
                this.lblRZdrowotna_Od_Doch.Text = this.GetCurrentColumnValue("ZDROWOTNA_OD_DOCH") + " zł";
                this.lblRZdrowotna_Od_Doch.Visible = true;
                this.lblRZdrowotnaOdDochodowNapis.Visible = true;
            }
            // The employer's PPK pair is hidden only when both the amount and the percent read
            // "0". If either one is set, both labels are shown. The caption carries the percent:
            // an amount of 30 at 1.5 gives "30 zł" and "PPK skł. pracodawcy 1.5% :", with the
            // decimal separator taken from the current culture.
            if (Convert.ToString(this.GetCurrentColumnValue("PPK_PRACODAWCA")) == "0" && Convert.ToString(this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT")) == "0")
            {
                this.lblRPPKSkladkaPracodawca.Visible = false;
                this.lblRPPKSkladkaPracodawcaLabel.Visible = false;
            }
            else
            {
                this.lblRPPKSkladkaPracodawca.Text = this.GetCurrentColumnValue("PPK_PRACODAWCA") + " zł";
                this.lblRPPKSkladkaPracodawcaLabel.Text = "PPK skł. pracodawcy " + this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") + "% :";
                this.lblRPPKSkladkaPracodawca.Visible = true;
                this.lblRPPKSkladkaPracodawcaLabel.Visible = true;
            }
            // Same rule for the employee's PPK pair: it is hidden only when both the amount and
            // the percent read "0".
            if (Convert.ToString(this.GetCurrentColumnValue("PPK_PRACOWNIK")) == "0" && Convert.ToString(this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT")) == "0")
            {
                this.lblRPPKSkladkaPracownik.Visible = false;
                this.lblRPPKSkladkaPracownikLabel.Visible = false;
            }
            else
            {
                this.lblRPPKSkladkaPracownik.Text = this.GetCurrentColumnValue("PPK_PRACOWNIK") + " zł";
                this.lblRPPKSkladkaPracownikLabel.Text = "PPK skł. pracownika " + this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") + "% :";
                this.lblRPPKSkladkaPracownik.Visible = true;
                this.lblRPPKSkladkaPracownikLabel.Visible = true;
            }
        }

        /// <summary>
        /// A shared BeforePrint handler. Whichever control raises it, it refreshes every bill label
        /// pair at once, so wiring it to several controls only repeats the same work for the same
        /// row.
        /// </summary>
        private void lbl_BeforePrint_PokazUkryjEtykiety(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }

        /// <summary>
        /// The text always ends up in parentheses. If KWOTA is null, DBNull, or a type other than
        /// decimal (such as double), no words are made and the label reads "()".
        /// </summary>
        private void lblSlownie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string slownie = "";
            if (this.GetCurrentColumnValue("KWOTA") != null)
            {
                if (this.GetCurrentColumnValue("KWOTA") is decimal)
                {
                    slownie = KwotaSlownie.Konwertuj((decimal)this.GetCurrentColumnValue("KWOTA"));
                }
            }
            this.lblSlownie.Text = "(" + slownie + ")";
        }

        /// <summary>
        /// Same pattern as lblSlownie_BeforePrint, but it spells out the net amount DO_WYPLATY for
        /// the bill.
        /// </summary>
        private void lblRSlownie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string slownie = "";
            if (this.GetCurrentColumnValue("DO_WYPLATY") != null)
            {
                if (this.GetCurrentColumnValue("DO_WYPLATY") is decimal)
                {
                    slownie = KwotaSlownie.Konwertuj((decimal)this.GetCurrentColumnValue("DO_WYPLATY"));
                }
            }
            this.lblRSlownie.Text = "(" + slownie + ")";
        }

        private void lblImieNazwisko_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Concatenating null gives an empty string, so a missing part leaves just the other
            // part with a space.
            this.lblImieNazwisko.Text = this.GetCurrentColumnValue("PRACOWNIK_IMIE") + " " + this.GetCurrentColumnValue("PRACOWNIK_NAZWISKO");
        }

        private void lblIloscDni_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The day count is printed as-is, followed by " dni".
            this.lblIloscDni.Text = this.GetCurrentColumnValue("ILOSC_DNI") + " dni";
        }

        private void lblDowodTozsamosciINr_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            // Prints the identity document type and its number joined by " numer ". A missing part
            // is left empty.
            this.lblDowodTozsamosciINr.Text = this.GetCurrentColumnValue("PRACOWNIK_TYP_DOWODU_TOZSAMOSCI") + " numer " + this.GetCurrentColumnValue("PRACOWNIK_NR_DOWODU_TOZSAMOSCI");
        }

        private void lblAdres_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.lblAdres.Text = ZwrocAdres();
        }

        /// <summary>
        /// Builds a one-line address as "postcode town, street house". When the flat number is not
        /// empty, it adds " / flat": with parts K, M, U, D and L this gives "K M, U D / L". Without
        /// the flat number it gives "K M, U D". Every part goes through IsNull, so an empty column
        /// leaves a gap instead of failing.
        /// </summary>
        private string ZwrocAdres()
        {
            string adres = "";
            if (IsNull(this.GetCurrentColumnValue("PRACOWNIK_NR_LOKALU"), "") != "")
            {
                adres = IsNull(this.GetCurrentColumnValue("PRACOWNIK_KOD_POCZTOWY"), "") + " " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_MIEJSCOWOSC"), "") + ", " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_ULICA"), "") + " " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_NR_DOMU"), "") + " / " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_NR_LOKALU"), "");
            }
            else
            {
                adres = IsNull(this.GetCurrentColumnValue("PRACOWNIK_KOD_POCZTOWY"), "") + " " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_MIEJSCOWOSC"), "") + ", " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_ULICA"), "") + " " +
                    IsNull(this.GetCurrentColumnValue("PRACOWNIK_NR_DOMU"), "");
            }
            return adres;
        }

        /// <summary>
        /// Turns both a C# null and a database DBNull into the given fallback. Any other value
        /// comes back as its ToString text.
        /// </summary>
        private string IsNull(object obj, string str)
        {
            if ((obj == null) || (obj == DBNull.Value))
            {
                return str;
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// Runs each time the bill band prints for a row. It decides which identity row is shown
        /// and which sub-bands follow the bill band's own visibility.
        /// </summary>
        private void drRachunek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Only the exact string "T" shows the NIP row. Null, DBNull or any other value shows
            // the PESEL row instead, so exactly one of the two is visible.
            if (this.GetCurrentColumnValue("NIP_VISIBLE") != null && this.GetCurrentColumnValue("NIP_VISIBLE").ToString() == "T")
            {
                this.trNip.Visible = true;
                this.trPesel.Visible = false;
            }
            else
            {
                this.trNip.Visible = false;
                this.trPesel.Visible = true;
            }

            // The PPK sub-band is hidden only when all four PPK columns are null, DBNull or a
            // decimal equal to zero. The decimal test compares numbers, so 0.00 counts as zero
            // here, unlike the string test in PokazUkryjEtykiety. A non-zero value in any column,
            // or a value of a type other than decimal, makes the band follow drRachunek.Visible
            // instead.
            if ((this.GetCurrentColumnValue("PPK_PRACODAWCA")==null || this.GetCurrentColumnValue("PPK_PRACODAWCA") == DBNull.Value || (this.GetCurrentColumnValue("PPK_PRACODAWCA") is decimal && (decimal)this.GetCurrentColumnValue("PPK_PRACODAWCA") == 0))
                && (this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT")==null || this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT")==DBNull.Value || (this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") is decimal && (decimal)this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") == 0))
                && (this.GetCurrentColumnValue("PPK_PRACOWNIK")==null || this.GetCurrentColumnValue("PPK_PRACOWNIK") == DBNull.Value || (this.GetCurrentColumnValue("PPK_PRACOWNIK") is decimal && (decimal)this.GetCurrentColumnValue("PPK_PRACOWNIK") == 0))
                && (this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") == null || this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") == DBNull.Value || (this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") is decimal && (decimal)this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") == 0)))
                drRachunekPPK.Visible = false;
            else
                drRachunekPPK.Visible = drRachunek.Visible;

            // The tax sub-band has no condition of its own. It is shown exactly when the bill band
            // is shown.
            drRachunekPodatek.Visible = drRachunek.Visible;
            // DBNull turns into an empty string, so a row with no DOCHOD_PFP value hides this
            // sub-band. A blank or whitespace-only value hides it as well.
            drRachunekDochodPFP.Visible = !string.IsNullOrWhiteSpace(GetCurrentColumnValue("DOCHOD_PFP").ToString())
                                          && drRachunek.Visible;
        }

        private void lblImiona_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Prints the first and second given names separated by a space. If there is no second
            // name, only the first name and a trailing space remain.
            this.lblImiona.Text = this.GetCurrentColumnValue("PRACOWNIK_IMIE") + " " + this.GetCurrentColumnValue("PRACOWNIK_IMIE_2");
        }

        private void lblPrzysluguje_Wynagrodzenie_Kwota_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The contract label and the bill's gross label below both print the same KWOTA
            // column.
            this.lblKwota.Text = this.GetCurrentColumnValue("KWOTA") + " zł";
        }

        private void lblRKwotaBrutto_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.lblRKwota.Text = this.GetCurrentColumnValue("KWOTA") + " zł";
        }

        private void lblRDochodPFP_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The sub-band that holds this label is already hidden for an empty DOCHOD_PFP, so
            // this label prints only when there is a value.
            this.lblRDochodPFP.Text = this.GetCurrentColumnValue("DOCHOD_PFP") + " zł";
        }

        private void lblRKwotaDoWyplaty_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.lblRDo_Wyplaty.Text = this.GetCurrentColumnValue("DO_WYPLATY") + " zł";
        }

        /// <summary>
        /// Builds the employer block from up to six columns. Each part is added only when its text
        /// is not empty, and null or DBNull count as empty. The name lines, address lines and
        /// postcode each go on a new line, and the town follows the postcode after a space. With
        /// name A, address B, postcode P and town T the label reads "A\nB\nP T".
        /// </summary>
        private void lblNazwaPracodawcy_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1")) != "")
            {
                this.lblNazwaPracodawcy.Text = Convert.ToString(this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1"));
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2")) != "")
            {
                this.lblNazwaPracodawcy.Text = this.lblNazwaPracodawcy.Text + "\n" + this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_ADRES_1")) != "")
            {
                this.lblNazwaPracodawcy.Text = this.lblNazwaPracodawcy.Text + "\n" + this.GetCurrentColumnValue("FIRMA_ADRES_1");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_ADRES_2")) != "")
            {
                this.lblNazwaPracodawcy.Text = this.lblNazwaPracodawcy.Text + "\n" + this.GetCurrentColumnValue("FIRMA_ADRES_2");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_KOD_POCZT")) != "")
            {
                this.lblNazwaPracodawcy.Text = this.lblNazwaPracodawcy.Text + "\n" + this.GetCurrentColumnValue("FIRMA_KOD_POCZT");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_MIASTO")) != "")
            {
                // The town is joined with a space, not a new line, so it shares the postcode's
                // line.
                this.lblNazwaPracodawcy.Text = this.lblNazwaPracodawcy.Text + " " + this.GetCurrentColumnValue("FIRMA_MIASTO");
            }
        }

        /// <summary>
        /// Fills the bill's employer label with the same columns and layout as
        /// lblNazwaPracodawcy_BeforePrint. A change to one of these two handlers has to be copied
        /// to the other to keep the contract and the bill the same.
        /// </summary>
        private void lblNazwaPracodawcyRachunek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1")) != "")
            {
                this.lblNazwaPracodawcyRachunek.Text = Convert.ToString(this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1"));
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2")) != "")
            {
                this.lblNazwaPracodawcyRachunek.Text = this.lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_ADRES_1")) != "")
            {
                this.lblNazwaPracodawcyRachunek.Text = this.lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("FIRMA_ADRES_1");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_ADRES_2")) != "")
            {
                this.lblNazwaPracodawcyRachunek.Text = this.lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("FIRMA_ADRES_2");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_KOD_POCZT")) != "")
            {
                this.lblNazwaPracodawcyRachunek.Text = this.lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("FIRMA_KOD_POCZT");
            }
            if (Convert.ToString(this.GetCurrentColumnValue("FIRMA_MIASTO")) != "")
            {
                this.lblNazwaPracodawcyRachunek.Text = this.lblNazwaPracodawcyRachunek.Text + " " + this.GetCurrentColumnValue("FIRMA_MIASTO");
            }
        }
    }
}
