using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Rozliczenie nadgodzin (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptRozliczenieNadgodzin : RaportDanych
    {
        public RptRozliczenieNadgodzin() : base("Rozliczenie nadgodzin")
        {
        }

        /// <summary>Nagłówek kolumny nadgodzin na koniec pierwszego miesiąca okresu.</summary>
        public string NaglowekNadgodziny1
        {
            get { return WierszeNaglowka.Count > 0 ? WierszeNaglowka[0] : null; }
            set { UstawWiersz(0, value); }
        }

        /// <summary>Nagłówek kolumny nadgodzin na koniec ostatniego miesiąca okresu.</summary>
        public string NaglowekNadgodziny2
        {
            get { return WierszeNaglowka.Count > 1 ? WierszeNaglowka[1] : null; }
            set { UstawWiersz(1, value); }
        }

        private void UstawWiersz(int nr, string tekst)
        {
            while (WierszeNaglowka.Count <= nr) WierszeNaglowka.Add("");
            WierszeNaglowka[nr] = tekst;
        }
    }
}
