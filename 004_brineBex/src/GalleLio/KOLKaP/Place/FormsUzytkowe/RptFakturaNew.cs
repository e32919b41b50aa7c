using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    /// <summary>
    /// Faktura (wydruk danych zestawu DsFakturaWydruk, które wypełnia wywołujący).
    /// </summary>
    public class RptFakturaNew : RaportDanych
    {
        public RptFakturaNew() : base("Faktura")
        {
        }
    }
}
