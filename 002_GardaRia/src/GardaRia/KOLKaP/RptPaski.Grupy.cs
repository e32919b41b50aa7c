/*
 * These are print-time event handlers for a DevExpress pay-slip report, filling and laying out its
 * group headers and footers from the dsListaPlacWydruk dataset. GroupHeader1 fills the unit
 * summary panel from the RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI rows that match the current
 * ID_MPZ. GroupFooter1 shows or hides the budget labels and moves the footer line and the
 * identification labels to match. GroupFooter2 resets the licznikNaglowkow and licznikDetali
 * counters, which GroupFooter1 also advances, and the page header raises
 * beforePrintHeaderaWystapil.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
    public partial class RptPaski : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Holds the footer line's designed Top. The value -1 means it has not been read yet, so it
        /// is captured on the first GroupFooter1 print that has rows.
        /// </summary>
        private int lnFooterDolnaTopBazowy = -1;
        private void GroupFooter1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // With no pay-slip rows the footer layout is left exactly as designed.
            if (dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count > 0)
            {
                // The capture must happen before either branch moves the line, because every later
                // group sees the already moved Top.
                if (lnFooterDolnaTopBazowy < 0)
                    lnFooterDolnaTopBazowy = lnFooterDolna.Top;
                //Jeżeli w grupie jest jakikolwiek budżet to wyświetla podsumowanie budżetu
                if (GetCurrentColumnValue("BUDZET_SER").ToString().Replace(",", "").Replace("0", "") == "" &&
                   GetCurrentColumnValue("BUDZET_SZ").ToString().Replace(",", "").Replace("0", "") == "" &&
                   GetCurrentColumnValue("BUDZET_E").ToString().Replace(",", "").Replace("0", "") == "" &&
                   GetCurrentColumnValue("BUDZET_R").ToString().Replace(",", "").Replace("0", "") == "" &&
                   GetCurrentColumnValue("BUDZET_Z").ToString().Replace(",", "").Replace("0", "") == "")

                {
                    // Each budget value is turned into a string and stripped of commas and zeros,
                    // so an empty result means zero. For example "0,00" becomes "" and is hidden,
                    // while "12,50" becomes "125" and is shown. DBNull turns into "" and counts as
                    // zero.
                    lblBudzetE.Visible = false;
                    lblBudzetR.Visible = false;
                    lblBudzetSre.Visible = false;
                    lblBudzetSz.Visible = false;
                    lblBudzetZ.Visible = false;

                    lblBudzetEW.Visible = false;
                    lblBudzetRW.Visible = false;
                    lblBudzetSreW.Visible = false;
                    lblBudzetSzW.Visible = false;
                    lblBudzetZW.Visible = false;

                    // Without budget the line goes to a fixed Y of 80, not to a position derived
                    // from the captured base.
                    lblBudzetSkladki.Visible = false;   
                    lnFooterDolna.Location = new Point(0,80);
                    // lblNip is placed first because every other label copies its Top. With the
                    // line at 80, the whole row sits at 77.
                    lblNip.Location = new Point(0, lnFooterDolna.Top - 3);
                    lblNipW.Location = new Point(lblNipW.Left, lblNip.Top);
                    lblPesel.Location = new Point(lblPesel.Left, lblNip.Top);
                    lblPeselW.Location = new Point(lblPeselW.Left, lblNip.Top);
                    lblNfz.Location = new Point(lblNfz.Left, lblNip.Top);
                    lblNfzW.Location = new Point(lblNfzW.Left, lblNip.Top);
                    lblPlatnikZdrowotna.Location = new Point(lblPlatnikZdrowotna.Left, lblNip.Top);
                    lblPlatnikZdrowotnaW.Location = new Point(lblPlatnikZdrowotnaW.Left, lblNip.Top);

                }
                else
                {
                    // Any non-zero budget value shows both the captions and the value labels.
                    lblBudzetE.Visible = true;
                    lblBudzetR.Visible = true;
                    lblBudzetSre.Visible = true;
                    lblBudzetSz.Visible = true;
                    lblBudzetZ.Visible = true;

                    lblBudzetEW.Visible = true;
                    lblBudzetRW.Visible = true;
                    lblBudzetSreW.Visible = true;
                    lblBudzetSzW.Visible = true;
                    lblBudzetZW.Visible = true;

                    lblBudzetSkladki.Visible = true;
                    // With budget present the line is pushed 5 units below its designed position.
                    // The shift is taken from the designed position, so it does not grow between groups.
                    lnFooterDolna.Location = new Point(0, lnFooterDolnaTopBazowy + 5);
                     
                    // Here the labels are also shrunk to a height of 1; the other branch does not
                    // change sizes. For example, a designed line Top of 60 puts the line at 65 and
                    // the labels at 62.
                    lblNip.Location = new Point(0, lnFooterDolna.Top - 3);
                    lblNip.Size = new System.Drawing.Size(lblNip.Width, 1);
                    lblNipW.Location = new Point(lblNipW.Left, lblNip.Top);
                    lblNipW.Size = new System.Drawing.Size(lblNipW.Width, 1);
                    lblPesel.Location = new Point(lblPesel.Left, lblNip.Top);
                    lblPesel.Size = new System.Drawing.Size(lblPesel.Width, 1);
                    lblPeselW.Location = new Point(lblPeselW.Left, lblNip.Top);
                    lblPeselW.Size = new System.Drawing.Size(lblPeselW.Width, 1);
                    lblNfz.Location = new Point(lblNfz.Left, lblNip.Top);
                    lblNfz.Size = new System.Drawing.Size(lblNfz.Width, 1);
                    lblNfzW.Location = new Point(lblNfzW.Left, lblNip.Top);
                    lblNfzW.Size = new System.Drawing.Size(lblNfzW.Width, 1);
                    lblPlatnikZdrowotna.Location = new Point(lblPlatnikZdrowotna.Left, lblNip.Top);
                    lblPlatnikZdrowotna.Size = new System.Drawing.Size(lblPlatnikZdrowotna.Width, 1);
                    lblPlatnikZdrowotnaW.Location = new Point(lblPlatnikZdrowotnaW.Left, lblNip.Top);
                    lblPlatnikZdrowotnaW.Size = new System.Drawing.Size(lblPlatnikZdrowotnaW.Width, 1);

                    // This adds two per footer that shows a budget. GroupFooter2 sets it back to
                    // 0.
                    licznikDetali += 2;
                }

            }
        }

        /// <summary>
        /// The caption follows its value label. Only an exactly empty string hides it, so
        /// whitespace keeps it visible.
        /// </summary>
        private void lblPlacaZas_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (lblPlacaZasW.Text == "")
                lblPlacaZas.Visible = false;
            else
                lblPlacaZas.Visible = true;

        }

        /// <summary>
        /// Runs before each group header is printed, so the summary labels hold the current unit's
        /// figures when they render.
        /// </summary>
        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            WypelnijPodsumowanieJednostki();

        }

        private void GroupFooter2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The counters are reset only when the unit summary table has rows. licznikNaglowkow
            // restarts at -1 and licznikDetali at 0.
            if (dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count > 0)
            {
                licznikNaglowkow = -1;
                licznikDetali = 0;
            }
        }

        /// <summary>
        /// Reads the summary rows for the current ID_MPZ. Unit-wide totals go into the M labels,
        /// the per-group lines go into tableZestawienieM, and the line and panel move down to make
        /// room for those lines.
        /// </summary>
        private void WypelnijPodsumowanieJednostki()
        {
            if (dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count > 0)
            {

                // The filter compares ID_MPZ as a quoted string. It may return several rows, one
                // for each summary line of the unit.
                DataRow[] substring =
                              dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Select("ID_MPZ = '" + ((DataRowView)GetCurrentRow())["ID_MPZ"].ToString() + "'");

                // Unit totals are taken from the first matching row only. If no row matches,
                // indexing [0] throws IndexOutOfRangeException.
                lblKosztyM.Text = substring[0]["KOSZTY"].ToString();
                lblPodatekM.Text = substring[0]["PODATEK"].ToString();
                lblZUSM.Text = substring[0]["ZUS"].ToString();

                // Each value passes through its string form, is parsed with Convert.ToDecimal
                // under the current culture, and is rounded to two places with the default to-even
                // rule. For example, 1234.567 gives 1234.57 and 2.345 gives 2.34. DBNull gives an
                // empty string, and parsing that throws FormatException.
                lblPodstPodatkuM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_PODATKU"].ToString()),2));
                lblPodstUERM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_UER"].ToString()), 2));
                lblPodstFPM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_FP"].ToString()), 2));
                lblKosztyUzyskM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["KOSZTY_UZYSKANIA"].ToString()), 2));
                lblZmniejszonaM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["ZMNIEJSZONA"].ToString()), 2));
                lblPodstFGSPM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_FGSP"].ToString()), 2));
                lblEmerytalnaM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["EMERYTALNA"].ToString()), 2));
                lblPodstUCM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_UC"].ToString()), 2));
                lblRentowaM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["RENTOWA"].ToString()), 2));
                lblPodstUWM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_UW"].ToString()), 2));
                lblWypadkowaM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["WYPADKOWA"].ToString()), 2));
                lblPodstUZM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PODSTAWA_UZ"].ToString()), 2));
                lblFPM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["FP"].ToString()), 2));
                lblFGSPM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["FGSP"].ToString()), 2));
                lblSkladkaZdrowM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["ZDROWOTNA"].ToString()), 2));
                lblSkladkaZdrowMNaliczona.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["ZDROWOTNA_NALICZONA"].ToString()), 2));
                lblTeoretycznaPodstawaZdrowotnegoM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["TEORETYCZNA_PODSTAWA_ZDROW"].ToString()), 2));
                lblNienaliczonaPodstawaZdrowotnegoM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["NIENALICZONA_PODSTAWA_ZDROW"].ToString()), 2));
                lblGotowkaM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["GOTOWKA"].ToString()), 2));
                lblPrzelewM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["PRZELEW"].ToString()), 2));

                lblUlgaWPodatkuM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["ULGA_W_PODATKU"].ToString()), 2));

                lblBSumEWM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["BUDZET_E"].ToString()), 2));
                lblBSumRWM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["BUDZET_R"].ToString()), 2));
                lblBSumSerWM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["BUDZET_SER"].ToString()), 2));
                lblBSumSzWM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["BUDZET_SZ"].ToString()), 2));
                lblBSumZWM.Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[0]["BUDZET_Z"].ToString()), 2));

                lblNazwaJednostkiM.Text = substring[0]["NAZWA_MPZ_GRUPY"].ToString();

                // Both positions are reset to the fixed bases 71 and 75 on every call, so the
                // row-count shift below never builds up from one unit to the next.
                liniaPoziomaM.Location = new Point(0, 29 + 42 + 0);
                pnZestawienieSzczegolyM.Location = new Point(0, 29 + 46 + 0);


                // Each matching row after the first adds 17 units. With three rows, the line moves
                // to 105 and the panel to 109.
                liniaPoziomaM.Top = liniaPoziomaM.Top + 17 * (substring.Length - 1);
                pnZestawienieSzczegolyM.Top = pnZestawienieSzczegolyM.Top + 17 * (substring.Length - 1);


                // Every table row is cleared first, so a unit with fewer lines shows no text left
                // over from the previous unit. Rows and cells are looked up by the names trM{i}
                // and cell1M{i}..cell3M{i}, and any that are not found are skipped.
                for (int i = 0; i < tableZestawienieM.Rows.Count; i++)
                {
                    if (tableZestawienieM.Rows["trM" + i] != null)
                    {
                        if (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i] != null)
                            ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i]).Text = "";
                        if (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i] != null)
                            ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i]).Text = "";
                        // cell3 is always cleared and filled only when RAZEM is not DBNull. For a null
                        // total the cell stays blank.
                        if (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i] != null)
                            ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i]).Text = "";
                    }

                }

                // Row i of the table takes the i-th matching data row. When there are more data
                // rows than named table rows, the null checks skip the extras.
                for (int i = 0; i < substring.Length; i++)
                {
                    if (tableZestawienieM.Rows["trM" + i] != null)
                    {
                        if (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i] != null)
                            ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell1M" + i]).Text = substring[i]["GRUPA"].ToString();
                        if (((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i] != null)
                            ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell2M" + i]).Text = substring[i]["NAZWA_WARTOSC"].ToString();
                        if (substring[i]["RAZEM"] != DBNull.Value && ((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i] != null)
                            ((XRTableCell)((XRTableRow)tableZestawienieM.Rows["trM" + i]).Cells["cell3M" + i]).Text = Convert.ToString(Math.Round(Convert.ToDecimal(substring[i]["RAZEM"].ToString()), 2));
                    }

                }

            }
        }

        /// <summary>
        /// Only raises the flag that a page header has been printed; nothing here clears it.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            beforePrintHeaderaWystapil = true;
        }
    }
}
