using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe
{
    /// <summary>
    /// Umowa o podnoszeniu kwalifikacji zawodowych (wydruk danych zestawu DsRapUmowaOPrace, które wypełnia wywołujący).
    /// </summary>
    public class RptUmowaOPodnoszeniuKwalifikacji : RaportDanych
    {
        public RptUmowaOPodnoszeniuKwalifikacji() : base("Umowa o podnoszeniu kwalifikacji zawodowych")
        {
        }
    }
}
