/*
 * Exposes printing options of the payslip report as properties that show or hide report sections,
 * set the grouping field and change the thousands separator used in number formats. The separator
 * setter compares the old and new value and, on a change, walks every band and its nested controls
 * recursively, rewriting each control's format string in place.
 */
using System;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    public partial class RptPaski : CustomReport
    {
        public bool PodsumowaniePaskow
        {
            get { return ReportFooter.Visible; }
            set { ReportFooter.Visible = value; }
        }

        public bool PodpisPracownika
        {
            get { return gfPodpisPracownika.Visible; }
            set { gfPodpisPracownika.Visible = value; }
        }

        public bool Absencje
        {
            get { return gfAbsencje.Visible; }
            set { gfAbsencje.Visible = value; }
        }

        public string SeparatorTysieczny
        {
            get => separatorTysieczny;
            set
            {
                // The old value is kept because the replacement searches format strings for the
                // pattern built from it.
                string old = separatorTysieczny;
                separatorTysieczny = value;
                // Assigning the same value again skips the walk over all bands.
                if (old != separatorTysieczny)
                {
                    foreach (Band b in Bands)
                    {
                        UstawFormat(b, old, separatorTysieczny);
                    }
                }
            }
        }

        public string Sortowanie
        {
            set
            {
                // Clearing first leaves the given field as the only, ascending grouping key.
                GroupHeader1.GroupFields.Clear();
                GroupHeader1.GroupFields.AddRange(new GroupField[] {
                    new GroupField(value, DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)
                });
                // The second group footer shows only when grouping by MPZ_GRUPA and the units
                // table has at least one row.
                if (value == "MPZ_GRUPA" && dsListaPlacWydruk.RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.Rows.Count > 0)
                {
                    GroupFooter2.Visible = true;
                }
                else
                {
                    GroupFooter2.Visible = false;
                }
            }
        }

        private void UstawFormat(DevExpress.XtraReports.UI.XRControl ctr, string oldSeparator, string newSeparator)
        {
            if (ctr.Controls != null && ctr.Controls.Count > 0)
            {
                foreach (XRControl c in ctr)
                {
                    if (!string.IsNullOrWhiteSpace(c.TextFormatString))
                    {
                        // With old "," and new " ", "#,##0.00" becomes "# ##0.00"; formats without
                        // the old pattern stay unchanged.
                        c.TextFormatString = c.TextFormatString.Replace($"#{oldSeparator}##", $"#{newSeparator}##");
                    }
                    // Recursing into every child reaches controls nested at any depth.
                    UstawFormat(c, oldSeparator, newSeparator);
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
