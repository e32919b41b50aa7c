using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Ocena pracownika (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptOcena : RaportDanych
    {
        public RptOcena() : base("Ocena pracownika")
        {
        }
    }
}
