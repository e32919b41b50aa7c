using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    /// <summary>
    /// Rachunek (wydruk danych zestawu DsFakturaWydruk, które wypełnia wywołujący).
    /// </summary>
    public class RptFakturaRachunek : RaportDanych
    {
        public RptFakturaRachunek() : base("Rachunek")
        {
        }
    }
}
