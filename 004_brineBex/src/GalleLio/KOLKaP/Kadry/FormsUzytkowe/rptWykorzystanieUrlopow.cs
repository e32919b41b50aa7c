/*
 * Builds the header lines of the leave-usage printout from properties the caller sets before the
 * header is produced. The UstawNaglowek override rewrites WierszeNaglowka from Firma, Rok, the
 * Pokaz* flags, UrlopyNierozliczoneVisible and Wersja.
 */
using System.Collections.Generic;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe
{
    /// <summary>
    /// Wykorzystanie urlopów (wydruk danych zestawu DsKartotekaUrlopowa, które wypełnia wywołujący);
    /// flagi Pokaz* wybierają rodzaje urlopów wymienione w nagłówku.
    /// </summary>
    public class rptWykorzystanieUrlopow : RaportDanych
    {
        public rptWykorzystanieUrlopow() : base("Wykorzystanie urlopów")
        {
        }

        public bool PokazGodziny { get; set; }
        public bool PokazPozostaly { get; set; }
        public bool PokazWykorzystany { get; set; }
        public bool PokazEkwiwalent { get; set; }
        public bool PokazBiezacy { get; set; }
        public bool PokazZalegly { get; set; }
        public bool PokazZdrowotny { get; set; }
        public bool PokazOpiekaDziecko { get; set; }
        public bool PokazStanNaDzien { get; set; }
        public bool UrlopyNierozliczoneVisible { get; set; }
        public string Rok { get; set; }
        public string Firma { get; set; }
        public string Wersja { get; set; }

        protected override void UstawNaglowek()
        {
            // Clearing first means a repeated call replaces the header instead of appending a
            // second copy of every line.
            WierszeNaglowka.Clear();
            WierszeNaglowka.Add(Firma);
            // A null Rok still yields this line, reading "Rok: " with nothing after it, because
            // string concatenation treats null as empty.
            WierszeNaglowka.Add("Rok: " + Rok);
            // Selected kinds are listed in this fixed order, not in the order the flags were set.
            // For example, PokazGodziny and PokazBiezacy both true give "Urlop: bieżący, w
            // godzinach".
            List<string> pokaz = new List<string>();
            if (PokazBiezacy) pokaz.Add("bieżący");
            if (PokazZalegly) pokaz.Add("zaległy");
            if (PokazWykorzystany) pokaz.Add("wykorzystany");
            if (PokazPozostaly) pokaz.Add("pozostały");
            if (PokazEkwiwalent) pokaz.Add("ekwiwalent");
            if (PokazZdrowotny) pokaz.Add("zdrowotny");
            if (PokazOpiekaDziecko) pokaz.Add("opieka nad dzieckiem");
            if (PokazGodziny) pokaz.Add("w godzinach");
            if (PokazStanNaDzien) pokaz.Add("stan na dzień");
            if (UrlopyNierozliczoneVisible) pokaz.Add("nierozliczone");
            // With no flag set the whole Urlop line is left out, so the header can be as short as
            // the firm and year lines.
            if (pokaz.Count > 0) WierszeNaglowka.Add("Urlop: " + string.Join(", ", pokaz));
            // A Wersja that is null, empty or only whitespace adds no line.
            if (!string.IsNullOrWhiteSpace(Wersja)) WierszeNaglowka.Add("Wersja: " + Wersja);
        }
    }
}
