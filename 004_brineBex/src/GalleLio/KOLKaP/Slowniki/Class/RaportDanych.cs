using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;

namespace GalleLio.KOLKaP.Slowniki.Class
{
    /// <summary>
    /// Wydruk danych zestawienia: tytuł, wiersze nagłówka, a pod nimi wiersze tabel zestawu danych
    /// (DataSource), które wypełnił wywołujący; każdy wiersz to kolumny w postaci "KOLUMNA: wartość".
    /// Drukowane są tabele podane w konstruktorze, a gdy nie podano żadnej - wszystkie tabele z wierszami.
    /// </summary>
    public class RaportDanych : CustomReport
    {
        private readonly ReportHeaderBand naglowekRaportu = new ReportHeaderBand();
        private readonly string[] tabele;

        /// <summary>Tytuł wydruku (pierwszy wiersz).</summary>
        protected string Tytul { get; set; }

        /// <summary>Wiersze drukowane pod tytułem (parametry wydruku).</summary>
        protected List<string> WierszeNaglowka { get; } = new List<string>();

        /// <summary>Dane do wydruku, gdy nie podano ich w DataSource.</summary>
        public object DaneRaportu { get; set; }

        public RaportDanych(string tytul, params string[] tabele)
        {
            this.Tytul = tytul;
            this.tabele = tabele;
            // wiersze drukuje nagłówek raportu, więc sam raport nie przechodzi po wierszach żadnej tabeli
            this.DataMember = "-";
            this.Bands.Add(naglowekRaportu);
            this.BeforePrint += RaportDanych_BeforePrint;
        }

        private void RaportDanych_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            UstawNaglowek();
            naglowekRaportu.Controls.Clear();
            float szerokosc = PageWidth - Margins.Left - Margins.Right;
            float y = 0;
            y = DodajEtykiete(Tytul, y, szerokosc, new DXFont("Arial", 12F, DXFontStyle.Bold));
            foreach (string wiersz in WierszeNaglowka.Where(w => !string.IsNullOrWhiteSpace(w)))
            {
                y = DodajEtykiete(wiersz, y, szerokosc, null);
            }

            object zrodlo = DataSource ?? DaneRaportu;
            DataSet ds = zrodlo as DataSet ?? (zrodlo as DataTable)?.DataSet;
            IEnumerable<DataTable> tabeleDoDruku;
            if (ds == null)
            {
                tabeleDoDruku = zrodlo is DataTable dt ? new[] { dt } : new DataTable[0];
            }
            else if (!string.IsNullOrEmpty(DataMember) && DataMember != "-")
            {
                // wywołujący wskazał tabelę
                tabeleDoDruku = ds.Tables.Contains(DataMember) ? new[] { ds.Tables[DataMember] } : new DataTable[0];
            }
            else if (tabele != null && tabele.Length > 0)
            {
                tabeleDoDruku = tabele.Where(t => ds.Tables.Contains(t)).Select(t => ds.Tables[t]);
            }
            else
            {
                tabeleDoDruku = ds.Tables.Cast<DataTable>();
            }

            foreach (DataTable tabela in tabeleDoDruku)
            {
                foreach (DataRow wiersz in tabela.Rows)
                {
                    if (wiersz.RowState == DataRowState.Deleted) continue;
                    y = DodajEtykiete(TekstWiersza(wiersz), y + 6, szerokosc, null);
                }
            }
            naglowekRaportu.HeightF = y;
        }

        /// <summary>Ustawia tytuł i wiersze nagłówka tuż przed wydrukiem, z właściwości ustawionych przez wywołującego.</summary>
        protected virtual void UstawNaglowek()
        {
        }

        private float DodajEtykiete(string tekst, float y, float szerokosc, DXFont czcionka)
        {
            XRLabel etykieta = new XRLabel();
            etykieta.Text = tekst ?? "";
            etykieta.Multiline = true;
            etykieta.WordWrap = true;
            etykieta.CanGrow = true;
            etykieta.LeftF = 0;
            etykieta.TopF = y;
            etykieta.WidthF = szerokosc;
            etykieta.HeightF = czcionka == null ? 18F : 25F;
            etykieta.Font = czcionka ?? new DXFont("Arial", 8F);
            naglowekRaportu.Controls.Add(etykieta);
            return y + etykieta.HeightF;
        }

        /// <summary>Kolumny wiersza z wartością, w kolejności tabeli.</summary>
        private static string TekstWiersza(DataRow wiersz)
        {
            List<string> pola = new List<string>();
            foreach (DataColumn kolumna in wiersz.Table.Columns)
            {
                object wartosc = wiersz[kolumna];
                if (wartosc == null || wartosc == DBNull.Value || wartosc is byte[]) continue;
                pola.Add(kolumna.ColumnName + ": " + Tekst(wartosc));
            }
            return string.Join("; ", pola);
        }

        private static string Tekst(object wartosc)
        {
            if (wartosc is DateTime data) return data.TimeOfDay == TimeSpan.Zero ? data.ToString("yyyy-MM-dd") : data.ToString("yyyy-MM-dd HH:mm");
            if (wartosc is decimal || wartosc is double || wartosc is float) return Convert.ToDecimal(wartosc).ToString("0.00", CultureInfo.InvariantCulture);
            return Convert.ToString(wartosc, CultureInfo.InvariantCulture);
        }
    }
}
