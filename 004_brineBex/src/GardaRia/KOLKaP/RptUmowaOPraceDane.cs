using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Umowa o pracę (wydruk danych zestawu: umowa i jej pozostałe warunki); Oswiadczenie dopisuje oświadczenie pracownika.
    /// </summary>
    public class RptUmowaOPraceDane : RaportDanych
    {
        public bool Oswiadczenie { get; set; }

        public RptUmowaOPraceDane() : base("Umowa o pracę", "RAP_UMOWA_O_PRACE", "RAP_UMOWA_O_PRACE_WYDRUK")
        {
        }

        protected override void UstawNaglowek()
        {
            WierszeNaglowka.Clear();
            if (Oswiadczenie)
                WierszeNaglowka.Add("Oświadczam, że otrzymałem egzemplarz umowy o pracę oraz informację o warunkach zatrudnienia.");
        }
    }
}
