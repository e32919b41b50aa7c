/*
 * Fills a payroll pay-slip report just before it prints and spaces its slips across pages. The
 * report's BeforePrint handler copies the first row of the summary table into fixed labels,
 * rounding amounts to two decimals. It then copies the template labels and lines once per summary
 * row into the report footer and adds one table row per entry of the largest unit group. Last, it
 * sets the heading text and shows or hides bands for the one-slip-per-page or several-per-page
 * layout. The band handlers share two counters, headers and detail rows printed, to decide where
 * page breaks fall, and small label handlers adjust or suppress single values.
 */
using System;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using GalleLio.KOLKaP.Place.Forms;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    public partial class RptPaski : CustomReport
    {
        private void PageHeader_AfterPrint(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once before the report renders, so every label text, control position and band
        /// visibility set here is in place before any band prints. The regions run in order:
        /// totals, generated rows, unit table, heading, layout. The template controls are shifted
        /// before the generated rows are added, so the rows and the shifted parts do not overlap.
        /// </summary>
        private void RptPaski_BeforePrint(object sender, CancelEventArgs e)
        {
            #region 1 Dane z grupy zestawienie KOSZTY i składki

            // Only the first row supplies the totals below, but the row count is also used at the
            // end of this block to push the separator line and details panel down by one step per
            // extra row.
            if (this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
            {
                // KOSZTY, PODATEK and ZUS are copied as the cell's own string, unlike the amounts
                // below, which are parsed, rounded and reformatted.
                this.lblKoszty.Text = this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["KOSZTY"].ToString();
                this.lblPodatek.Text = this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODATEK"].ToString();
                this.lblZUS.Text = this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZUS"].ToString();
                // Each amount goes from cell string to decimal (parsed with the current culture),
                // then through Math.Round to two places, then back to text. Math.Round's default
                // mode rounds a midpoint to the even digit, so 2.345 becomes 2.34 and 2.355
                // becomes 2.36. The format places SeparatorTysieczny between "#" and "##0.00", so
                // two decimal places always print.
                this.lblPodstPodatku.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_PODATKU"]
                            .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstUER.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UER"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstFP.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_FP"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblKosztyUzysk.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["KOSZTY_UZYSKANIA"]
                            .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblZmniejszona.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZMNIEJSZONA"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstFGSP.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_FGSP"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblEmerytalna.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["EMERYTALNA"]
                            .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblFEP.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["FEP"].ToString()),
                    2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPPKPods.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                                "PPK_PRACODAWCA_PODST"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPPKDod.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                                "PPK_PRACODAWCA_DODAT"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstawaPPK.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PPK_PODSTAWA"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstUC.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UC"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblRentowa.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["RENTOWA"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstUW.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UW"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblWypadkowa.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["WYPADKOWA"]
                            .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPodstUZ.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODSTAWA_UZ"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblFP.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["FP"].ToString()
                            ), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblFGSP.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["FGSP"].ToString()
                            ), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblSkladkaZdrow.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["ZDROWOTNA"]
                            .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblSkladkaZdrowNaliczona.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                            "ZDROWOTNA_NALICZONA"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblTeoretycznaPodstawaZdrowotnego.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                            "TEORETYCZNA_PODSTAWA_ZDROW"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblNienaliczonaPodstawaZdrowotnego.Text = Math.Round(
                    Convert.ToDecimal(
                        this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                            "NIENALICZONA_PODSTAWA_ZDROW"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                // GOTOWKA and PRZELEW are formatted the same way as the other amounts.
                // lblDoWyplatySlownie reads the same PRZELEW cell again to build its text.
                this.lblGotowka.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["GOTOWKA"]
                                .ToString()
                            ), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblPrzelew.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PRZELEW"]
                                .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblUlgaWPodatku.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                                "ULGA_W_PODATKU"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                this.lblUlgaKlasySredniej.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0][
                                "ULGA_KLASY_SREDNIEJ"].ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");

                // String.Format("#{0}##0.00", SeparatorTysieczny) produces the same format string
                // as the concatenation used above, so the five budget totals look like the other
                // amounts.
                this.lblBSumEW.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_E"].ToString()), 2).ToString(String.Format("#{0}##0.00", SeparatorTysieczny));
                this.lblBSumRW.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_R"].ToString()), 2).ToString(String.Format("#{0}##0.00", SeparatorTysieczny));
                this.lblBSumSerW.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_SER"].ToString()), 2).ToString(String.Format("#{0}##0.00", SeparatorTysieczny));
                this.lblBSumSzW.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_SZ"].ToString()), 2).ToString(String.Format("#{0}##0.00", SeparatorTysieczny));
                this.lblBSumZW.Text =
                    Math.Round(
                        Convert.ToDecimal(
                            this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["BUDZET_Z"].ToString()), 2).ToString(String.Format("#{0}##0.00", SeparatorTysieczny));

                // Every generated row below takes 16 units, and the first row uses the template's
                // own position, so the line moves by 16 for each extra row. With 4 summary rows it
                // moves down 48 units, just past the last generated row.
                this.liniaPozioma.Top = this.liniaPozioma.Top +
                                        16 *
                                        (this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows
                                            .Count - 1);
                // The details panel moves by the same amount as the line, so the two keep their
                // spacing under the generated rows.
                this.pnZestawienieSzczegoly.Top = this.pnZestawienieSzczegoly.Top +
                                                  16 *
                                                  (this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK
                                                      .Rows.Count - 1);
            }

            #endregion

            #region 2 Dynamiczna Lista Składników

            // The guard tests the pay-slip table, but the loop count comes from the summary table.
            // When the summary table is empty, the loop adds nothing.
            if (this.dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count > 0)
            {
                for (int i = 0;
                     i < this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count;
                     i++)
                {
                    // Each pass builds three labels and two lines copied from the template
                    // controls lblNazwaWartosc, lblGrupa, lblRazem, line1 and line2. Each copy
                    // sits 16*i below its template, so row 0 overlays the templates and row 2 sits
                    // 32 units lower.
                    XRLabel Label = new XRLabel();
                    // Every generated control uses the same 7.6 pt Courier New font. The last
                    // argument is the GDI character set, passed as a byte. Setting UseFont to
                    // false below keeps the band's style from replacing this font.
                    Label.Font = new Font("Courier New", (float) 7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
                    Label.Location = new System.Drawing.Point(this.lblNazwaWartosc.Left,
                                                              this.lblNazwaWartosc.Top + 16*i);
                    // Names are suffixed with the row index (lbl_0, lbl_1, …) so that every
                    // control added to the footer in one pass has its own name.
                    Label.Name = "lbl_" + i;
                    Label.ParentStyleUsing.UseFont = false;
                    Label.Size = new System.Drawing.Size(this.lblNazwaWartosc.Width, this.lblNazwaWartosc.Height);
                    Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    Label.Text = this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["NAZWA_WARTOSC"].ToString();

                    XRLabel Label2 = new XRLabel();
                    Label2.Font = new Font("Courier New", (float) 7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
                    Label2.Location = new System.Drawing.Point(this.lblGrupa.Left, this.lblGrupa.Top + 16*i);

                    Label2.Name = "lbl2_" + i;
                    Label2.ParentStyleUsing.UseFont = false;
                    Label2.Size = new System.Drawing.Size(this.lblGrupa.Width, this.lblGrupa.Height);
                    Label2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
                    Label2.Text = this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["GRUPA"].ToString();
                    // CanGrow is false, so a long group text cannot make the cell taller and push
                    // it into the next row 16 units below.
                    Label2.CanGrow = false;

                    XRLabel Label3 = new XRLabel();
                    Label3.Font = new Font("Courier New", (float) 7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
                    Label3.Location = new System.Drawing.Point(this.lblRazem.Left, this.lblRazem.Top + 16*i);
                    Label3.Name = "lbl3_" + i;
                    Label3.ParentStyleUsing.UseFont = false;
                    Label3.Size = new System.Drawing.Size(this.lblRazem.Width, this.lblRazem.Height);
                    // The amount column is right-aligned, while the name and group columns are
                    // left-aligned.
                    Label3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                    // The DBNull check comes first because a null cell's ToString() is an empty
                    // string, which Convert.ToDecimal cannot parse. A null total therefore prints
                    // as an empty label.
                    if (this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["RAZEM"] != DBNull.Value)
                        Label3.Text = Math.Round(
                            Convert.ToDecimal(
                                this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["RAZEM"]
                                    .ToString()), 2).ToString("#" + SeparatorTysieczny + "##0.00");
                    else
                        Label3.Text = "";

                    // Both lines copy the template line's size and BackSlant direction, shifted
                    // down by the same 16*i as the labels in this row.
                    XRLine line = new XRLine();
                    line.LineDirection = LineDirection.BackSlant;
                    line.Location = new System.Drawing.Point(this.line1.Left, this.line1.Top + 16*i);
                    line.Name = "line1_" + i;
                    line.Size = new System.Drawing.Size(this.line1.Width, this.line1.Height);

                    XRLine line2 = new XRLine();
                    line2.LineDirection = LineDirection.BackSlant;
                    line2.Location = new System.Drawing.Point(this.line2.Left, this.line2.Top + 16*i);
                    line2.Name = "line2_" + i;
                    line2.Size = new System.Drawing.Size(this.line2.Width, this.line2.Height);

                    // The five controls of this row are added to the ReportFooter band together,
                    // so they print once after the detail rows and not once per detail.
                    this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {Label, Label2, Label3, line, line2});

                }
            }

            #endregion

            #region Jednostki zaszeregowania
            
            // Works out how many table rows tableZestawienieM needs. That is the size of the
            // largest group of rows that share an ID_MPZ.
            if (this.dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count> 0)
            {
                var groups = this.dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Select(x => x.ID_MPZ);
                if (groups != null && groups.Count() > 0)
                {
                    // max is reset before counting, so the result reflects only the current rows.
                    // With ID_MPZ values 5, 5, 7, group 5 has 2 rows and group 7 has 1, so max
                    // ends at 2.
                    max = 0;
                    // Distinct() visits each ID_MPZ once. For each one, the Where clause scans the
                    // whole table again to count its rows.
                    foreach (var id in groups.Distinct().ToList())
                    {
                        var jeden = this.dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Where(x => x.ID_MPZ == id);
                        if (jeden != null && jeden.Count() > max)
                        {
                            max = jeden.Count();
                        }
                    }
                }

                // Adds max empty rows to the table, each 750 units wide and 17 tall. The cells are
                // empty here.
                for (int i = 0; i < max; i++)
                {
                    DevExpress.XtraReports.UI.XRTableCell cell1 = new DevExpress.XtraReports.UI.XRTableCell();
                    // The three cells sit at x = 0, 75 and 675 with widths 75, 600 and 75.
                    // Together they fill exactly the 750-unit row width.
                    cell1.Location = new System.Drawing.Point(0, 0);
                    cell1.Name = "cell1M" + i.ToString();
                    cell1.Size = new System.Drawing.Size(75, 17);
                    cell1.Text = "";
                    cell1.Font = new Font("Courier New", (float)7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    cell1.ParentStyleUsing.UseFont = false;

                    DevExpress.XtraReports.UI.XRTableCell cell2 = new DevExpress.XtraReports.UI.XRTableCell();
                    // The middle cell gets borders only on its left and right sides, which draws
                    // column dividers. UseBorders is set to false so that these borders are not
                    // replaced by the band's style.
                    cell2.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right)));
                    cell2.Location = new System.Drawing.Point(75, 0);
                    cell2.Name = "cell2M" + i.ToString();
                    cell2.Size = new System.Drawing.Size(600, 17);
                    cell2.Text = "";
                    cell2.Font = new Font("Courier New", (float)7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    cell2.ParentStyleUsing.UseFont = false;
                    cell2.ParentStyleUsing.UseBorders = false;

                    DevExpress.XtraReports.UI.XRTableCell cell3 = new DevExpress.XtraReports.UI.XRTableCell();
                    cell3.Location = new System.Drawing.Point(675, 0);
                    cell3.Name = "cell3M" + i.ToString();
                    cell3.Size = new System.Drawing.Size(75, 17);
                    cell3.Text = "";
                    cell3.Font = new Font("Courier New", (float)7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                    cell3.ParentStyleUsing.UseFont = false;
                    // The third column is aligned top-right, unlike the two default-aligned cells
                    // before it.
                    cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

                    DevExpress.XtraReports.UI.XRTableRow row = new DevExpress.XtraReports.UI.XRTableRow();
                    row.Name = "trM" + i.ToString();
                    row.Size = new System.Drawing.Size(750, 17);
                    row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell1, cell2, cell3 });
                    // Rows are added in index order, so row trM0 is at the top.
                    tableZestawienieM.Rows.Add(row);
                }

            }

            #endregion

            #region 5 Elektroniczny pasek płacowy

            // The heading starts with "Elektroniczny pasek" when drukujInfo is set and "Pasek"
            // otherwise. The value of the KOSZTY column from the first pay-slip row is appended
            // after the fixed text.
            if (this.dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count > 0)
            {
                this.lblPasekElektoniczny.Text = (this.drukujInfo ? "Elektroniczny pasek " : "Pasek ") + "płacowy z listy płac za miesiąc " +
                                                 this.dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK[0]["KOSZTY"].ToString();
            }

            #endregion

            #region 6 Paski po 2 na stronę / paski pojedyncze

            // PasekNaStrone switches between two layouts. When it is true, the single-slip header,
            // group footers and page footer are shown. When it is false, the several-per-page
            // header and footer are shown. The two header flags are always opposite, so only one
            // header prints.
            this.phWiele.Visible = !this.PasekNaStrone;
            this.phPojedyncze.Visible = this.PasekNaStrone;
            // The signature and checker footers need both the single-slip layout and drukujInfo.
            // With several slips per page they never print.
            this.gfSporzadzilPodpisal.Visible = this.PasekNaStrone && this.drukujInfo;
            this.gfSprawdzil.Visible = this.PasekNaStrone && this.drukujInfo;

            this.gfDaneDodatkowe.Visible = this.PasekNaStrone;
            this.pfWiele.Visible = !this.PasekNaStrone;
            // The single-slip page footer also depends on drukujInfo. The several-per-page footer
            // depends only on the layout flag.
            this.pfPojedyncze.Visible = this.PasekNaStrone && this.drukujInfo;

            #endregion
        }

		/// <summary>
		/// Counts every detail row printed. GroupHeader2 and ReportFooter compare this count with
		/// 17 to decide on a page break.
		/// </summary>
		private void Detail_BeforePrint(object sender, CancelEventArgs e)
        {
            licznikDetali++;
        }

		#region Zakończenie paska
		/// <summary>
		/// Uses the same limits as GroupHeader2: more than 3 headers or more than 17 details. When
		/// a page is already full, the footer starts a new page instead of being split. Unlike the
		/// header handler, this one leaves the counters unchanged and never sets the break back to
		/// None.
		/// </summary>
		private void ReportFooter_BeforePrint(object sender, CancelEventArgs e)
        {
            if (this.licznikNaglowkow > 3 || licznikDetali > 17)
                this.ReportFooter.PageBreak = PageBreak.BeforeBand;
        }
        #endregion

        /// <summary>
        /// The counters work as a budget per page. Once more than 3 group headers or more than 17
        /// detail rows have printed, both counters restart and the header gets its page break
        /// before the band back, so it opens a new page. Otherwise the break is cleared and the header is counted,
        /// so the next slip follows on the same page.
        /// </summary>
        private void GroupHeader2_BeforePrint(object sender, CancelEventArgs e)
        {
            if (this.licznikNaglowkow > 3 || licznikDetali > 17)
            {
                licznikNaglowkow = 0;
                licznikDetali = 0;
                GroupHeader2.PageBreak = PageBreak.BeforeBand;
            }
            else
            {
                GroupHeader2.PageBreak = PageBreak.None;
                licznikNaglowkow++;
            }
            
        }

        #region Zamiana null na ,00

        /// <summary>
        /// Handles one case only: a label whose whole text is ",00" gets a leading zero and reads
        /// "0,00". Any other text stays as it is. The sender is used as an XRLabel, so this handler
        /// is meant for label controls.
        /// </summary>
        private void Label_BeforePrint(object sender, CancelEventArgs e)
        {
            var tmp = sender as XRLabel;

            if (tmp.Text == ",00")
            {
                tmp.Text = "0,00";
            }
        }

        #endregion

        /// <summary>
        /// Cancels printing of the label when the current RAZEM value is null or prints as an empty
        /// string. A DBNull value gives an empty string from ToString(), so it is suppressed as
        /// well, and the slip shows no total instead of an empty cell.
        /// </summary>
        private void lblRazemLabel_BeforePrint(object sender, CancelEventArgs e)
        {
            if (this.GetCurrentColumnValue("RAZEM") == null ||
                this.GetCurrentColumnValue("RAZEM").ToString()=="")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Reads PRZELEW from the first summary row, the same cell shown in lblPrzelew. It rounds
        /// it to two places the same way before passing it to KwotaSlownie.Konwertuj, so the
        /// written amount and the figure agree on rounding.
        /// </summary>
        private void lblDoWyplatySlownie_BeforePrint(object sender, CancelEventArgs e)
        {
            this.lblDoWyplatySlownie.Text = "Do wypłaty (przelewem) słownie: " + KwotaSlownie.Konwertuj(Math.Round(Convert.ToDecimal(this.dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PRZELEW"].ToString()), 2));
        }
    }
}
