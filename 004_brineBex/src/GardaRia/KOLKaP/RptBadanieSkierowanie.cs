using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Skierowanie na badanie lekarskie (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptBadanieSkierowanie : RaportDanych
    {
        public RptBadanieSkierowanie() : base("Skierowanie na badanie lekarskie")
        {
        }
    }
}
