using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Karta obiegowa pracownika lub współpracownika (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptKartaObiegowa : RaportDanych
    {
        private bool wspolpracownik;
        private bool herosi;

        public RptKartaObiegowa() : base("Karta obiegowa", "RAP_OBIEGOWKA")
        {
        }

        /// <summary>Karta współpracownika (zamiast pracownika).</summary>
        public bool Wspolpracownik
        {
            get { return wspolpracownik; }
            set { wspolpracownik = value; Tytul = value ? "Karta obiegowa współpracownika" : "Karta obiegowa"; }
        }

        /// <summary>Karta z rozliczeniem HEROSI.</summary>
        public bool Herosi
        {
            get { return herosi; }
            set { herosi = value; if (value) WierszeNaglowka.Add("HEROSI"); }
        }
    }
}
