using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Wniosek o odbiór godzin nadliczbowych (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptOdbiorNadliczbowych : RaportDanych
    {
        public RptOdbiorNadliczbowych() : base("Wniosek o odbiór godzin nadliczbowych")
        {
        }
    }
}
