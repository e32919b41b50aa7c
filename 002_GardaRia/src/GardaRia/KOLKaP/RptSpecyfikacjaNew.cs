using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Specyfikacja z tekstowymi składnikami: wiersze SPECYFIKACJA_WYDRUK zestawu danych (DsFakturaWydruk).
    /// </summary>
    public class RptSpecyfikacjaNew : RaportDanych
    {
        public RptSpecyfikacjaNew() : base("Specyfikacja", "SPECYFIKACJA_WYDRUK")
        {
        }
    }
}
