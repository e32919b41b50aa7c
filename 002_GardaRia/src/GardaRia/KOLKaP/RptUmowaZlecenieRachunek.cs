/*
 * Fills a printed bill for a contract from the current row of RAP_UMOWA_ZLECENIE, with amounts
 * shown as text followed by " zł". The report-level BeforePrint decides which detail-report bands
 * appear: the hours statement, PPK, tax and PFP income bands. Bind attaches per-label BeforePrint
 * handlers that read the same current row through GetCurrentColumnValue. One shared handler
 * rebuilds every amount/caption pair and hides a pair when its value converts to the text "0".
 * Bind must run after InitializeComponent, because the label fields it subscribes to are created
 * there.
 */
using System;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
    public partial class RptUmowaZlecenieRachunek : DevExpress.XtraReports.UI.XtraReport
    {
        public RptUmowaZlecenieRachunek()
        {
            // Creates the bands and labels first; calling Bind before this would subscribe to
            // fields that are still null.
            InitializeComponent();
            Bind();
        }

        /// <summary>
        /// Runs before the report is printed and sets the visibility of the optional rows and
        /// detail-report bands from the current data row.
        /// </summary>
        private void RptUmowaZlecenieRachunek_BeforePrint(Object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // A DBNull postal code converts to an empty string, so it also hides the
            // hours-statement band.
            if (string.IsNullOrWhiteSpace(GetCurrentColumnValue("PRACOWNIK_KOD_POCZTOWY").ToString()))
            {
                drLiczbaGodzinOswiadczenie.Visible = false;
            }
            // Only the exact text "T" selects the NIP row; any other value, including null, shows
            // the PESEL row instead. Exactly one of the two rows is visible.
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

            // The PPK band is hidden only when all four PPK columns are null, DBNull or a decimal
            // zero. A value of another type counts as non-zero, so the band stays visible. For
            // example, PPK_PRACOWNIK = 2.00m with the other three columns null shows the band.
            if ((GetCurrentColumnValue("PPK_PRACODAWCA") == null || GetCurrentColumnValue("PPK_PRACODAWCA") == DBNull.Value || (GetCurrentColumnValue("PPK_PRACODAWCA") is decimal && (decimal)GetCurrentColumnValue("PPK_PRACODAWCA") == 0))
                && (GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") == null || GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") == DBNull.Value || (GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") is decimal && (decimal)GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT") == 0))
                && (GetCurrentColumnValue("PPK_PRACOWNIK") == null || GetCurrentColumnValue("PPK_PRACOWNIK") == DBNull.Value || (GetCurrentColumnValue("PPK_PRACOWNIK") is decimal && (decimal)GetCurrentColumnValue("PPK_PRACOWNIK") == 0))
                && (GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") == null || GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") == DBNull.Value || (GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") is decimal && (decimal)GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT") == 0)))
            {
                drRachunekPPK.Visible = false;
            }
            else
            {
                drRachunekPPK.Visible = true;
            }

            // The tax band is shown for every row; only its individual labels are hidden later, by
            // PokazUkryjEtykiety.
            drRachunekPodatek.Visible = true;
            // The PFP band is shown when DOCHOD_PFP converts to non-blank text. DBNull converts to
            // an empty string, so it hides the band.
            drRachunekDochodPFP.Visible = !String.IsNullOrWhiteSpace(GetCurrentColumnValue("DOCHOD_PFP").ToString());
        }

        private void Bind()
        {
            //etykiety
            this.lblRPodstawa.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            // All the labels in this group share the handler, so the whole set of amounts is
            // recomputed each time any one of them prints. Every run writes the same values for
            // the same row, so the order in which the labels print does not change the result.
            this.lblRUlgaPodatkowa.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRChorobowaNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRZdrowotnaNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRZdrowotna_Od_Doch.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRKoszty.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPodatek.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRRentowaNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRZdrowotnaOdDochodowNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPodstawaNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPotracenia.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRKosztyNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblREmerytalna.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPodatekNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPotraceniaNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRRentowa.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblREmerytalnaNapis.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRZdrowotna.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRChorobowa.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPPKSkladkaPracodawca.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPPKSkladkaPracodawcaLabel.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPPKSkladkaPracownik.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;
            this.lblRPPKSkladkaPracownikLabel.BeforePrint += lbl_BeforePrint_PokazUkryjEtykiety;

            this.lblImiona.BeforePrint += lblImiona_BeforePrint;
            this.lblRKwota.BeforePrint += lblRKwotaBrutto_BeforePrint;
            this.lblRDo_Wyplaty.BeforePrint += lblRKwotaDoWyplaty_BeforePrint;
            this.lblNazwaPracodawcyRachunek.BeforePrint += lblNazwaPracodawcyRachunek_BeforePrint;
            this.lblRSlownie.BeforePrint += lblRSlownie_BeforePrint;
        }

        /// <summary>
        /// Each pair is hidden only when Convert.ToString of the value is exactly "0". A decimal
        /// 0.00m gives "0.00" and stays visible. Null or DBNull gives an empty string, so that pair
        /// is shown with the text " zł".
        /// </summary>
        private void PokazUkryjEtykiety()
        {
            if (Convert.ToString(this.GetCurrentColumnValue("EMERYTALNA")) == "0")
            {
                lblREmerytalnaNapis.Visible = false;
                lblREmerytalna.Visible = false;
            }
            else
            {
                // The value is written with its default ToString in the current culture plus the
                // suffix, e.g. 123.45m gives "123.45 zł" or "123,45 zł" depending on the culture.
                lblREmerytalna.Text = this.GetCurrentColumnValue("EMERYTALNA")?.ToString() + " zł";
                lblREmerytalnaNapis.Visible = true;
                lblREmerytalna.Visible = true;
            }

            if (Convert.ToString(this.GetCurrentColumnValue("CHOROBOWA")) == "0")
            {
                lblRChorobowa.Visible = false;
                lblRChorobowaNapis.Visible = false;
            }
            else
            {
                lblRChorobowa.Text = this.GetCurrentColumnValue("CHOROBOWA")?.ToString() + " zł";
                lblRChorobowa.Visible = true;
                lblRChorobowaNapis.Visible = true;
            }


            if (Convert.ToString(this.GetCurrentColumnValue("KOSZTY")) == "0")
            {
                lblRKoszty.Visible = false;
                lblRKosztyNapis.Visible = false;
            }
            else
            {
                lblRKoszty.Text = this.GetCurrentColumnValue("KOSZTY")?.ToString() + " zł";
                lblRKoszty.Visible = true;
                lblRKosztyNapis.Visible = true;
            }


            if (Convert.ToString(this.GetCurrentColumnValue("PODSTAWA")) == "0")
            {
                lblRPodstawa.Visible = false;
                lblRPodstawaNapis.Visible = false;
            }
            else
            {
                lblRPodstawa.Text = this.GetCurrentColumnValue("PODSTAWA")?.ToString() + " zł";
                lblRPodstawa.Visible = true;
                lblRPodstawaNapis.Visible = true;
            }

            // Unlike the other pairs, the tax-relief pair has no zero check and is always visible,
            // even when the value is 0 or missing.
            lblRUlgaPodatkowa.Text = this.GetCurrentColumnValue("ULGA_PODATKOWA")?.ToString() + " zł";
            lblRUlgaPodatkowa.Visible = true;
            lblRUlgaPodatkowaNapis.Visible = true;
            

            if (Convert.ToString(this.GetCurrentColumnValue("PODATEK")) == "0")
            {
                lblRPodatek.Visible = false;
                lblRPodatekNapis.Visible = false;
            }
            else
            {
                lblRPodatek.Text = this.GetCurrentColumnValue("PODATEK")?.ToString() + " zł";
                lblRPodatek.Visible = true;
                lblRPodatekNapis.Visible = true;
            }


            if (Convert.ToString(this.GetCurrentColumnValue("POTRACENIA")) == "0")
            {
                lblRPotracenia.Visible = false;
                lblRPotraceniaNapis.Visible = false;
            }
            else
            {
                lblRPotracenia.Text = this.GetCurrentColumnValue("POTRACENIA")?.ToString() + " zł";
                lblRPotracenia.Visible = true;
                lblRPotraceniaNapis.Visible = true;
            }


            if (Convert.ToString(this.GetCurrentColumnValue("RENTOWA")) == "0")
            {
                lblRRentowa.Visible = false;
                lblRRentowaNapis.Visible = false;
            }
            else
            {
                lblRRentowa.Text = this.GetCurrentColumnValue("RENTOWA")?.ToString() + " zł";
                lblRRentowa.Visible = true;
                lblRRentowaNapis.Visible = true;
            }


            if (Convert.ToString(this.GetCurrentColumnValue("ZDROWOTNA")) == "0")
            {
                lblRZdrowotna.Visible = false;
                lblRZdrowotnaNapis.Visible = false;
            }
            else
            {
                lblRZdrowotna.Text = this.GetCurrentColumnValue("ZDROWOTNA")?.ToString() + " zł";
                lblRZdrowotna.Visible = true;
                lblRZdrowotnaNapis.Visible = true;
            }


            if (Convert.ToString(this.GetCurrentColumnValue("ZDROWOTNA_OD_DOCH")) == "0")
            {
                lblRZdrowotna_Od_Doch.Visible = false;
                lblRZdrowotnaOdDochodowNapis.Visible = false;
            }
            else
            {
                lblRZdrowotna_Od_Doch.Text = this.GetCurrentColumnValue("ZDROWOTNA_OD_DOCH")?.ToString() + " zł";
                lblRZdrowotna_Od_Doch.Visible = true;
                lblRZdrowotnaOdDochodowNapis.Visible = true;
            }


            // The employer PPK pair is hidden only when both the amount and the percentage are
            // "0". If the percentage is 1.5 and the amount is 0, the caption becomes "PPK skł.
            // pracodawcy 1.5% :" and the amount prints as "0 zł".
            if (Convert.ToString(this.GetCurrentColumnValue("PPK_PRACODAWCA")) == "0" && Convert.ToString(this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT")) == "0")
            {
                lblRPPKSkladkaPracodawca.Visible = false;
                lblRPPKSkladkaPracodawcaLabel.Visible = false;
            }
            else
            {
                lblRPPKSkladkaPracodawca.Text = this.GetCurrentColumnValue("PPK_PRACODAWCA")?.ToString() + " zł";
                // The caption set at design time is replaced here so that it includes the
                // percentage from the row.
                lblRPPKSkladkaPracodawcaLabel.Text = "PPK skł. pracodawcy " + this.GetCurrentColumnValue("PPK_PRACODAWCA_PROCENT")?.ToString() + "% :";
                lblRPPKSkladkaPracodawca.Visible = true;
                lblRPPKSkladkaPracodawcaLabel.Visible = true;
            }

            // Same rule as the employer pair: the employee PPK pair is hidden only when both the
            // amount and the percentage convert to "0".
            if (Convert.ToString(this.GetCurrentColumnValue("PPK_PRACOWNIK")) == "0" && Convert.ToString(this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT")) == "0")
            {
                lblRPPKSkladkaPracownik.Visible = false;
                lblRPPKSkladkaPracownikLabel.Visible = false;
            }
            else
            {
                lblRPPKSkladkaPracownik.Text = this.GetCurrentColumnValue("PPK_PRACOWNIK")?.ToString() + " zł";
                lblRPPKSkladkaPracownikLabel.Text = "PPK skł. pracownika " + this.GetCurrentColumnValue("PPK_PRACOWNIK_PROCENT")?.ToString() + "% :";
                lblRPPKSkladkaPracownik.Visible = true;
                lblRPPKSkladkaPracownikLabel.Visible = true;
            }

        }
        /// <summary>
        /// Shared BeforePrint target for the amount labels; it ignores which label fired and
        /// refreshes all of them.
        /// </summary>
        private void lbl_BeforePrint_PokazUkryjEtykiety(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PokazUkryjEtykiety();
        }

        /// <summary>
        /// Writes the payout amount in words inside parentheses.
        /// </summary>
        private void lblRSlownie_BeforePrint(Object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            String text = "";
            // KwotaSlownie.Konwertuj is called only for a decimal value; any other type, or null,
            // prints as "()".
            if (GetCurrentColumnValue("DO_WYPLATY") != null && GetCurrentColumnValue("DO_WYPLATY") is decimal)
            {
                text = GardaRia.KOLKaP.Class.KwotaSlownie.Konwertuj((decimal)GetCurrentColumnValue("DO_WYPLATY"));
            }
            this.lblRSlownie.Text = "(" + text + ")";
        }

        /// <summary>
        /// Builds a one-line worker address as "postal code city, street house". When the apartment
        /// number is present, " / apartment" is appended, e.g. "K M, U 5 / 3".
        /// </summary>
        private String ZwrocAdres()
        {
            String Adres = "";
            // Missing parts become empty strings through IsNull, so the separators ", " and " / "
            // still appear when a part is missing.
            if (IsNull(GetCurrentColumnValue("PRACOWNIK_NR_LOKALU"), "") != "")
                Adres = IsNull(GetCurrentColumnValue("PRACOWNIK_KOD_POCZTOWY"), "") + " "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_MIEJSCOWOSC"), "") + ", "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_ULICA"), "") + " "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_NR_DOMU"), "") + " / "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_NR_LOKALU"), "");
            else
                Adres = IsNull(GetCurrentColumnValue("PRACOWNIK_KOD_POCZTOWY"), "") + " "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_MIEJSCOWOSC"), "") + ", "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_ULICA"), "") + " "
                        + IsNull(GetCurrentColumnValue("PRACOWNIK_NR_DOMU"), "");

            return Adres;
        }


        /// <summary>
        /// Returns the fallback for null or DBNull and the value's ToString otherwise. It lets
        /// ZwrocAdres concatenate nullable columns without a null check at each step.
        /// </summary>
        private String IsNull(object obj, String str)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return str;
            }
            else
            {
                return obj.ToString();
            }
        }

        private void lblImiona_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Joins the first and second given names with a space; when the second name is missing
            // the text ends with a trailing space.
            lblImiona.Text = this.GetCurrentColumnValue("PRACOWNIK_IMIE")?.ToString() + " " + this.GetCurrentColumnValue("PRACOWNIK_IMIE_2")?.ToString();
        }

        private void lblRKwotaBrutto_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Gross amount is the KWOTA column plus " zł"; a missing value prints as " zł" alone.
            this.lblRKwota.Text = this.GetCurrentColumnValue("KWOTA")?.ToString() + " zł";
        }

        private void lblRDochodPFP_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Attached from the designer; this label is inside the PFP band, which the
            // report-level handler hides when DOCHOD_PFP is blank.
            this.lblRDochodPFP.Text = this.GetCurrentColumnValue("DOCHOD_PFP")?.ToString() + " zł";
        }

        private void lblRKwotaDoWyplaty_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Shows the same DO_WYPLATY value that lblRSlownie_BeforePrint converts to words.
            this.lblRDo_Wyplaty.Text = this.GetCurrentColumnValue("DO_WYPLATY")?.ToString() + " zł";
        }
        
        /// <summary>
        /// Builds the employer block in a multi-line label by appending non-blank parts in a fixed
        /// order: full name 1, full name 2, address 1, address 2 and postal code, each on a new
        /// line. The city follows on the same line after a space.
        /// </summary>
        private void lblNazwaPracodawcyRachunek_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_NAZWA_PELNA_1")) != "")
                this.lblNazwaPracodawcyRachunek.Text = Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_NAZWA_PELNA_1"));
            if (Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_NAZWA_PELNA_2")) != "")
                this.lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("RACHUNEK_FIRMA_NAZWA_PELNA_2")?.ToString();
            if (Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_ADRES_1")) != "")
                this.lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("RACHUNEK_FIRMA_ADRES_1")?.ToString();
            if (Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_ADRES_2")) != "")
                this.lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("RACHUNEK_FIRMA_ADRES_2")?.ToString();
            // If the postal code is blank, the city that follows is appended with a space to
            // whichever line came last.
            if (Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_KOD_POCZT")) != "")
                this.lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + this.GetCurrentColumnValue("RACHUNEK_FIRMA_KOD_POCZT")?.ToString();
            if (Convert.ToString(this.GetCurrentColumnValue("RACHUNEK_FIRMA_MIASTO")) != "")
                this.lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + " " + this.GetCurrentColumnValue("RACHUNEK_FIRMA_MIASTO")?.ToString();
        }
    }
}
