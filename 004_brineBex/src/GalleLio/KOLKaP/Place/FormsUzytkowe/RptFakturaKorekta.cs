using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    /// <summary>
    /// Faktura korygująca (wydruk danych zestawu DsFakturaWydruk, które wypełnia wywołujący).
    /// </summary>
    public class RptFakturaKorekta : RaportDanych
    {
        public RptFakturaKorekta() : base("Faktura korygująca")
        {
        }
    }
}
