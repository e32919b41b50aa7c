using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Okno szczegółów kwoty z wydruku (podgląd raportu): pokazuje kolumny wiersza raportu,
    /// z których pochodzi wskazana kwota (np. KOSZTY, PODSTAWA, PODATEK).
    /// </summary>
    public class FormRapSzczegoly : Form
    {
        /// <summary>Rodzaj raportu, z którego otwarto szczegóły.</summary>
        public enum RodzajRaportu
        {
            /// <summary>Rachunek do umowy o dzieło.</summary>
            RUOD
        }

        private readonly ListBox lstSzczegoly = new ListBox();

        public FormRapSzczegoly(XtraReport raport, RodzajRaportu rodzaj, string pole)
        {
            Text = "Szczegóły: " + pole;
            Width = 480;
            Height = 320;
            lstSzczegoly.Dock = DockStyle.Fill;
            Controls.Add(lstSzczegoly);

            // kolumny bieżącego wiersza raportu, których nazwa zaczyna się od nazwy pola
            DataRow wiersz = raport.GetCurrentRow() as DataRow ?? (raport.GetCurrentRow() as DataRowView)?.Row;
            if (wiersz != null)
            {
                foreach (DataColumn kolumna in wiersz.Table.Columns)
                {
                    if (kolumna.ColumnName.StartsWith(pole, StringComparison.OrdinalIgnoreCase))
                    {
                        lstSzczegoly.Items.Add(kolumna.ColumnName + ": " + Convert.ToString(wiersz[kolumna]));
                    }
                }
            }
            if (lstSzczegoly.Items.Count == 0)
            {
                lstSzczegoly.Items.Add(rodzaj.ToString() + " - brak szczegółów pola " + pole);
            }
        }
    }
}
