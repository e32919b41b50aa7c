/*
 * Fills a printable report and its bill section from the current data row: BeforePrint handlers
 * format employer blocks, dates and free-text fields into labels and choose which rows and bands
 * appear, while preview mouse-down handlers on amount labels open a detail dialog for one amount
 * category. The report's own BeforePrint picks the bill variant and PPK band visibility. The
 * drRachunku and UmowaVisible properties let callers reach the bill band and hide the main
 * section, for example to print only the bill.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Kadry.Forms;

namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe
{
	public partial class rptUmowaODzielo : GalleLio.KOLKaP.Slowniki.Class.CustomReport, IRaportOdczyt 
	{ 
        //-------------------------------------------------------------------------------------------------------
        private void lblRKoszty_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {   
            // Each amount label's handler builds a new FormRapSzczegoly for this report with kind
            // RUOD and a category key, then blocks on ShowDialog until it closes. Only the key
            // differs between handlers, and the frmRapSzczegoly field is overwritten on each
            // click.
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "KOSZTY");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRPodstawa_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "PODSTAWA");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRUlgaPodatkowa_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "ULGA_PODATKOWA");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRPodatek_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "PODATEK");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRPotracenia_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "POTRACENIA");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRRentowa_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "RENTOWA");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRZdrowotna_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "ZDROWOTNA");
            frmRapSzczegoly.ShowDialog();
        }

        private void lblRZdrowotnaOdDochodu_PreviewMouseDown(object sender, DevExpress.XtraReports.UI.PreviewMouseEventArgs e)
        {
            frmRapSzczegoly = new Forms.FormRapSzczegoly(this, FormRapSzczegoly.RodzajRaportu.RUOD, "ZDROWOTNA_OD_DOCH");
            frmRapSzczegoly.ShowDialog();
        }

        /// <summary>
        /// Builds the employer block one line per non-empty column; Convert.ToString turns null and
        /// DBNull into "", so those columns are skipped.
        /// </summary>
        private void lblNazwaPracodawcy_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only FIRMA_NAZWA_PELNA_1 replaces the label text; every later part appends. If that
            // first column is empty, the later parts are appended to whatever text the label
            // already held.
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1")) != "")
            {
                lblNazwaPracodawcy.Text = Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1"));
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" + GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_1")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_1");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_2")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" +  GetCurrentColumnValue("FIRMA_ADRES_2");
            }
            // Postal code starts a new line and the city joins it after a space, so name "A",
            // address "B", code "00-001" and city "X" print as "A\nB\n00-001 X".
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_KOD_POCZT")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + "\n" +   GetCurrentColumnValue("FIRMA_KOD_POCZT");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_MIASTO")) != "")
            {
                lblNazwaPracodawcy.Text = lblNazwaPracodawcy.Text + " " + GetCurrentColumnValue("FIRMA_MIASTO");
            }        
        }

        /// <summary>
        /// Same assembly as lblNazwaPracodawcy_BeforePrint but for the label in the bill section;
        /// both must be changed together to keep the two blocks identical.
        /// </summary>
        private void lblNazwaPracodawcyRachunek_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_1"));
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_NAZWA_PELNA_2");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_1")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_1");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_ADRES_2")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_ADRES_2");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_KOD_POCZT")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + "\n" + GetCurrentColumnValue("FIRMA_KOD_POCZT");
            }
            if (System.Convert.ToString(GetCurrentColumnValue("FIRMA_MIASTO")) != "")
            {
                lblNazwaPracodawcyRachunek.Text = lblNazwaPracodawcyRachunek.Text + " " + GetCurrentColumnValue("FIRMA_MIASTO");
            }
        }

        private void lblDataPodpisania_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A database null leaves the date blank; any other value is cast to DateTime and
            // printed as four-digit year, month and day separated by dashes.
            if (this.GetCurrentColumnValue("DATA_PODPISANIA") != System.DBNull.Value)
            {
                this.lblDataPodpisania.Text = ((DateTime)(this.GetCurrentColumnValue("DATA_PODPISANIA"))).ToString("yyyy-MM-dd");
            }
            else
            {
                // Clearing is needed because the label would otherwise keep the date printed for
                // the previous row.
                this.lblDataPodpisania.Text = "";
            }
        }

        private void lblDataOd_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.GetCurrentColumnValue("DATA_OD") != System.DBNull.Value)
            {
                this.lblDataOd.Text = ((DateTime)(this.GetCurrentColumnValue("DATA_OD"))).ToString("yyyy-MM-dd");
            }
            else
            {
                this.lblDataOd.Text = "";
            }
        }

        private void lblDataZakonczenia_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.GetCurrentColumnValue("DATA_ZAKONCZENIA") != System.DBNull.Value)
            {
                this.lblDataZakonczenia.Text = ((DateTime)(this.GetCurrentColumnValue("DATA_ZAKONCZENIA"))).ToString("yyyy-MM-dd");
            }
            else
            {
                this.lblDataZakonczenia.Text = "";
            }
        }

        /// <summary>
        /// The bill section shows the same signing date as lblDataPodpisania, formatted the same
        /// way.
        /// </summary>
        private void lblDataPodpisaniaRach_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.GetCurrentColumnValue("DATA_PODPISANIA") != System.DBNull.Value)
            {
                this.lblDataPodpisaniaRach.Text = ((DateTime)(this.GetCurrentColumnValue("DATA_PODPISANIA"))).ToString("yyyy-MM-dd");
            }
            else
            {
                this.lblDataPodpisaniaRach.Text = "";
            }
        }

        private void lblInnePostanowienia_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each tab becomes five spaces, so "a\tb" prints as "a     b".
            this.lblInnePostanowienia.Text = this.GetCurrentColumnValue("INNE_POSTANOWIENIA").ToString().Replace("\t", "     "); ;
        }

        private void lblZakresPrac_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same tab-to-five-spaces replacement as for the other free-text field.
            this.lblZakresPrac.Text = this.GetCurrentColumnValue("ZAKRES_PRAC").ToString().Replace("\t", "     ");
        }

        private void lblKwotaWydruk_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Read-only access to the bill's detail band for code outside the report.
        /// </summary>
        public DetailReportBand drRachunku
        {
            get { return this.drRachunek; }
        }

        /// <summary>
        /// Write-only switch that shows or hides the group header and both detail bands together;
        /// the bill band is not touched, so setting false leaves only the bill visible.
        /// </summary>
        public bool UmowaVisible
        {
            set
            {
                this.GroupHeader1.Visible = value;
                this.Detail.Visible = value;
                this.Detail2.Visible = value;
            }
        }

        /// <summary>
        /// Only the exact string "T" in NIP_VISIBLE shows the NIP row; null, DBNull (which prints
        /// as ""), "t" or any other value show the PESEL row instead. Exactly one of the two rows
        /// is visible for each bill.
        /// </summary>
        private void drRachunek_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.GetCurrentColumnValue("NIP_VISIBLE") != null && this.GetCurrentColumnValue("NIP_VISIBLE").ToString() == "T")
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

        private void rptUmowaODzielo_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // bezPotwierdzen chooses between the confirmations band and the issuer/approver band;
            // the two are always set to opposite values, so exactly one prints.
            drRachunekPotwierdzenia.Visible = !bezPotwierdzen;
            drRachunekWystawiajacyZatwierdzajacy.Visible = bezPotwierdzen;

            // The PPK band is hidden only when both PPK columns are null, DBNull or a decimal
            // zero. A zero of another type, such as an int, counts as a value and shows the band.
            // Example: PPK_PRACODAWCA = 0m and PPK_PRACOWNIK = DBNull hides it, while
            // PPK_PRACOWNIK = 1.5m shows it.
            if ((this.GetCurrentColumnValue("PPK_PRACODAWCA") == null || this.GetCurrentColumnValue("PPK_PRACODAWCA") == System.DBNull.Value || ((this.GetCurrentColumnValue("PPK_PRACODAWCA") is decimal) && ((decimal)this.GetCurrentColumnValue("PPK_PRACODAWCA") == 0))) &&
                (this.GetCurrentColumnValue("PPK_PRACOWNIK") == null || this.GetCurrentColumnValue("PPK_PRACOWNIK") == System.DBNull.Value || ((this.GetCurrentColumnValue("PPK_PRACOWNIK") is decimal) && ((decimal)this.GetCurrentColumnValue("PPK_PRACOWNIK") == 0))))
            {
                this.drRachunekPPK.Visible = false;
            }
            else
            {
                this.drRachunekPPK.Visible = true;
            }
        }
	}
}
