using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Specyfikacja sumaryczna: wiersze SPECYFIKACJA_SUMARYCZNA_WYDRUK, a pod nimi jej składniki ze słownika
    /// (SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI) zestawu danych DsFakturaWydruk.
    /// </summary>
    public class RptSpecyfikacjaSumaryczna : RaportDanych
    {
        public RptSpecyfikacjaSumaryczna() : base("Specyfikacja sumaryczna", "SPECYFIKACJA_SUMARYCZNA_WYDRUK", "SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI")
        {
        }
    }
}
