using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Przeterminowane karty obiegowe (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptObiegowkiPrzeterminowane : RaportDanych
    {
        public RptObiegowkiPrzeterminowane() : base("Przeterminowane karty obiegowe")
        {
        }
    }
}
