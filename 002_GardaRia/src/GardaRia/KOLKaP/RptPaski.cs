/*
 * Prepares this XtraReport of pay-list amounts and adjusts its layout as it prints. The
 * report-level BeforePrint handler copies first-row totals into summary labels, adds one set of
 * labels and lines per component row to ReportFooter, and adds to tableZestawienieM as many empty
 * rows as the largest group of units sharing an ID_MPZ. The band handlers share the counters
 * licznikNaglowkow and licznikDetali: details add to one, GroupHeader2 adds to or clears both, and
 * GroupHeader2 and ReportFooter use them to force page breaks. Other handlers hide zero or empty
 * amounts and write the transfer amount in words.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using DevExpress.XtraReports.UI;
using GardaRia.KOLKaP.Class;


namespace GardaRia.KOLKaP
{
    public partial class RptPaski : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Runs after each page header. Once beforePrintHeaderaWystapil is true, pnFirma is made
        /// invisible, so page headers printed after that point leave the panel out.
        /// </summary>
        private void PageHeader_AfterPrint(object sender, EventArgs e)
        {
            if (beforePrintHeaderaWystapil)
            {
                pnFirma.Visible = false;
            }
        }

        /// <summary>
        /// Fills the summary, builds the per-row controls and sizes the unit table. Every block
        /// uses dsListaPlacWydruk, and each one is skipped when its table is empty.
        /// </summary>
        private void RptPaski_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            // Only the first row's totals are shown. Its row count is also used further down to
            // move the layout.
            if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
            {
                // KOSZTY, PODATEK and ZUS are copied as raw text. The columns after them are
                // parsed to decimals and rounded first.
                lblKoszty.Text = dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["KOSZTY"].ToString();
                lblPodatek.Text = dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODATEK"].ToString();
                lblZUS.Text = dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZUS"].ToString();
                // The chain is cell text, then Convert.ToDecimal in the current culture, then
                // Math.Round to 2 places. Math.Round uses banker's rounding, so 12.345 becomes
                // 12.34 and 12.355 becomes 12.36. Unlike RAZEM below, these columns have no DBNull
                // check, so each one must hold a number.
                lblPodstPodatku.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_PODATKU"].ToString()), 2));
                lblPodstUER.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UER"].ToString()), 2));
                lblPodstFP.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_FP"].ToString()), 2));
                lblKosztyUzysk.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["KOSZTY_UZYSKANIA"].ToString()), 2));
                lblZmniejszona.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZMNIEJSZONA"].ToString()), 2));
                lblPodstFGSP.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_FGSP"].ToString()), 2));
                lblEmerytalna.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["EMERYTALNA"].ToString()), 2));
                lblPodstUC.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UC"].ToString()), 2));
                lblRentowa.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["RENTOWA"].ToString()), 2));
                lblPodstUW.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UW"].ToString()), 2));
                lblWypadkowa.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["WYPADKOWA"].ToString()), 2));
                lblPodstUZ.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UZ"].ToString()), 2));
                lblFP.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["FP"].ToString()), 2));
                lblFGSP.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["FGSP"].ToString()), 2));
                lblSkladkaZdrow.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZDROWOTNA"].ToString()), 2));
                lblSkladkaZdrowNaliczona.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZDROWOTNA_NALICZONA"].ToString()), 2));
                lblTeoretycznaPodstawaZdrowotnego.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["TEORETYCZNA_PODSTAWA_ZDROW"].ToString()), 2));
                lblNienaliczonaPodstawaZdrowotnego.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["NIENALICZONA_PODSTAWA_ZDROW"].ToString()), 2));
                lblGotowka.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["GOTOWKA"].ToString()), 2));
                lblPrzelew.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PRZELEW"].ToString()), 2));
                lblUlgaWPodatku.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ULGA_W_PODATKU"].ToString()), 2));

                // The budget columns BUDZET_E, BUDZET_R, BUDZET_SER, BUDZET_SZ and BUDZET_Z fill
                // the lblBSum labels in the same way.
                lblBSumEW.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_E"].ToString()), 2));
                lblBSumRW.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_R"].ToString()), 2));
                lblBSumSerW.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_SER"].ToString()), 2));
                lblBSumSzW.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_SZ"].ToString()), 2));
                lblBSumZW.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_Z"].ToString()), 2));
                // The generated rows are 16 units apart, so the line and the detail panel move
                // down by 16 for each row after the first. With 4 rows that is 48 units, which
                // keeps them below the last generated row.
                liniaPozioma.Top = liniaPozioma.Top + (16 * (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count - 1));
                pnZestawienieSzczegoly.Top = pnZestawienieSzczegoly.Top + (16 * (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count - 1));
            }

            // This block runs only when LISTY_PLAC_PASKI_WYDRUK has rows. Its loop, however, walks
            // LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.
            if (dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count > 0)
            {
                // Each component row i gets three labels and two lines. Each control copies the
                // position and size of a template control (lblNazwaWartosc, lblGrupa, lblRazem,
                // line1, line2) and is shifted down by 16*i. The index suffix in each name keeps
                // the names unique within the footer.
                for (int i = 0; i < dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count; ++i)
                {
                    XRLabel lbl = new XRLabel();
                    lbl.Font = new Font("Courier New", 7.6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    lbl.Location = new Point(lblNazwaWartosc.Left, lblNazwaWartosc.Top + (16 * i));
                    lbl.Name = "lbl_" + i.ToString();
                    lbl.ParentStyleUsing.UseFont = false;
                    lbl.Size = new Size(lblNazwaWartosc.Width, lblNazwaWartosc.Height);
                    lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    lbl.Text = dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["NAZWA_WARTOSC"].ToString();

                    XRLabel lbl2 = new XRLabel();
                    lbl2.Font = new Font("Courier New", 7.6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    lbl2.Location = new Point(lblGrupa.Left, lblGrupa.Top + (16 * i));
                    lbl2.Name = "lbl2_" + i.ToString();
                    lbl2.ParentStyleUsing.UseFont = false;
                    lbl2.Size = new Size(lblGrupa.Width, lblGrupa.Height);
                    lbl2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    lbl2.Text = dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["GRUPA"].ToString();

                    // With CanGrow off, a long group name is kept to the template height. It does
                    // not grow the label and push the rows below out of line.
                    lbl2.CanGrow = false;

                    XRLabel lbl3 = new XRLabel();
                    lbl3.Font = new Font("Courier New", 7.6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    lbl3.Location = new Point(lblRazem.Left, lblRazem.Top + (16 * i));
                    lbl3.Name = "lbl3_" + i.ToString();
                    lbl3.ParentStyleUsing.UseFont = false;
                    lbl3.Size = new Size(lblRazem.Width, lblRazem.Height);
                    lbl3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                    // A DBNull total gives an empty cell instead of being parsed. Any other value
                    // is rounded to 2 places, like the summary amounts.
                    if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["RAZEM"] != DBNull.Value)
                    {
                        lbl3.Text = Convert.ToString(Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["RAZEM"].ToString()), 2));
                    }
                    else
                    {
                        lbl3.Text = "";
                    }

                    // Both lines are BackSlant diagonals laid over the template lines' area in row
                    // i.
                    XRLine line_1 = new XRLine();
                    line_1.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
                    line_1.Location = new Point(line1.Left, line1.Top + (16 * i));
                    line_1.Name = "line1_" + i.ToString();
                    line_1.Size = new Size(line1.Width, line1.Height);

                    XRLine line_2 = new XRLine();
                    line_2.LineDirection = DevExpress.XtraReports.UI.LineDirection.BackSlant;
                    line_2.Location = new Point(line2.Left, line2.Top + (16 * i));
                    line_2.Name = "line2_" + i.ToString();
                    line_2.Size = new Size(line2.Width, line2.Height);

                    // Everything is added to ReportFooter, so it appears only where that band
                    // prints.
                    ReportFooter.Controls.AddRange(new XRControl[] { lbl, lbl2, lbl3, line_1, line_2 });
                }
            }

            // This block finds the size of the largest group of unit rows sharing one ID_MPZ. It
            // then adds that many empty rows to tableZestawienieM.
            if (dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count > 0)
            {
                // The rows are filtered to a non-null ID_MPZ and sorted by it. Equal IDs are
                // therefore adjacent, which the run counting below relies on.
                DataRow[] rows = dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Select("ID_MPZ IS NOT NULL", "ID_MPZ");

                // last is the ID of the current run, max (a field) holds the longest run so far,
                // and helperMax is the length of the current run.
                object last = null;
                max = 0;
                int helperMax = 0;
                if (rows.Length != 0)
                {
                    if (rows[0]["ID_MPZ"] != DBNull.Value)
                    {
                        // The seed for max is the number of rows whose ID_MPZ equals the first ID.
                        // The ID is quoted for the filter expression, with any single quote
                        // doubled.
                        max = dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Select("ID_MPZ='" + rows[0]["ID_MPZ"].ToString().Replace("'", "''") + "'").Length;
                    }
                    else
                    {
                        max = dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Select("ID_MPZ=NULL").Length;
                    }

                    last = rows[0]["ID_MPZ"];
                }

                // This counts run lengths in the sorted rows. For IDs 1,1,2,2,2,5 the runs are 2,
                // 3 and 1, so max ends at 3.
                for (int i = 0; i < rows.Length; ++i)
                {
                    // Equals on the boxed values compares by value. A new ID ends the previous
                    // run: its length is merged into max and the counter is reset.
                    if (!Equals(last, rows[i]["ID_MPZ"]))
                    {
                        if (max < helperMax)
                        {
                            max = helperMax;
                        }

                        helperMax = 0;
                        last = rows[i]["ID_MPZ"];
                    }

                    ++helperMax;
                }

                // The last run never meets an ID change inside the loop, so it is merged here.
                if (max < helperMax)
                {
                    max = helperMax;
                }

                // Adds one table row for each slot in the largest group. All cells start with
                // empty text.
                for (int i = 0; i < max; ++i)
                {
                    XRTableCell c1M = new XRTableCell();
                    c1M.Location = new Point(0, 0);
                    c1M.Name = "cell1M" + i.ToString();
                    // The cell widths 75 + 600 + 75 add up to the row width of 750. The cells are
                    // placed at x = 0, 75 and 675.
                    c1M.Size = new Size(75, 17);
                    c1M.Text = "";
                    c1M.Font = new Font("Courier New", 7.6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    c1M.ParentStyleUsing.UseFont = false;

                    XRTableCell c2M = new XRTableCell();
                    // Only the middle cell draws left and right borders, which set it apart from
                    // the two narrow columns. UseBorders is turned off so the parent's borders do
                    // not override these.
                    c2M.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
                    c2M.Location = new Point(75, 0);
                    c2M.Name = "cell2M" + i.ToString();
                    c2M.Size = new Size(600, 17);
                    c2M.Text = "";
                    c2M.Font = new Font("Courier New", 7.6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    c2M.ParentStyleUsing.UseFont = false;
                    c2M.ParentStyleUsing.UseBorders = false;

                    XRTableCell c3M = new XRTableCell();
                    c3M.Location = new Point(675, 0);
                    c3M.Name = "cell3M" + i.ToString();
                    c3M.Size = new Size(75, 17);
                    c3M.Text = "";
                    c3M.Font = new Font("Courier New", 7.6f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    c3M.ParentStyleUsing.UseFont = false;

                    // The third column is right-aligned, which suits amounts.
                    c3M.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

                    XRTableRow row_M = new XRTableRow();
                    row_M.Name = "trM" + i.ToString();
                    row_M.Size = new Size(750, 17);
                    row_M.Cells.AddRange(new XRTableCell[] { c1M, c2M, c3M });

                    tableZestawienieM.Rows.Add(row_M);
                }
            }

        }

        /// <summary>
        /// Counts detail bands printed since the last page break forced by GroupHeader2.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            licznikDetali++;
        }

        /// <summary>
        /// The footer starts on a new page if the current page already holds more than 3 group
        /// headers or more than 17 details. The counters themselves are not reset here.
        /// </summary>
        private void ReportFooter_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if ((licznikNaglowkow > 3) || (licznikDetali > 17))
            {
                ReportFooter.PageBreak = PageBreak.BeforeBand;
            }
        }

        /// <summary>
        /// Moves a group header to a new page with the same limits as the footer. It also keeps the
        /// counters, which are shared with Detail_BeforePrint and ReportFooter_BeforePrint.
        /// </summary>
        private void GroupHeader2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            // When a break is forced, both counters drop to 0 and this header is not counted. So
            // the first page takes headers 1 to 4, and every later page takes 5, for example
            // headers 5 to 9.
            if ((licznikNaglowkow > 3) || (licznikDetali > 17))
            {
                GroupHeader2.PageBreak = PageBreak.BeforeBand;
                licznikNaglowkow = 0;
                licznikDetali = 0;
            }
            else
            {
                // PageBreak is set on every call because the band object is reused. A break set
                // for an earlier group would otherwise stay on.
                GroupHeader2.PageBreak = PageBreak.None;

                licznikNaglowkow++;
            }
        }

        /// <summary>
        /// Hides a label whose text is a zero amount, so blank components do not print.
        /// </summary>
        private void Label_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The texts compared use a comma as the decimal separator, matching the culture used
            // to format the amounts. Any other spelling of zero, such as "0" or "0.00", still
            // prints.
            if (((sender) as XRLabel).Text == "0,00" || ((sender) as XRLabel).Text == ",00")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancels the label for the current data row when RAZEM is missing.
        /// </summary>
        private void lblRazemLabel_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // GetCurrentColumnValue reads the value for the current row. A DBNull value gives ""
            // from ToString, so DBNull is hidden as well as null and empty text.
            if ((this.GetCurrentColumnValue("RAZEM") == null) || (this.GetCurrentColumnValue("RAZEM").ToString() == ""))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the transfer amount in words. If the component table has no rows, the label keeps
        /// its designed text.
        /// </summary>
        private void lblDoWyplatySlownie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
            {
                // The first row's PRZELEW is parsed, rounded to 2 places and passed to
                // KwotaSlownie.Konwertuj. The result is appended to the fixed Polish prefix.
                lblDoWyplatySlownie.Text = "Do wypłaty (przelewem) słownie: " + KwotaSlownie.Konwertuj((Math.Round(Convert.ToDecimal(dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PRZELEW"].ToString()), 2)));
            }
        }
    }
}
