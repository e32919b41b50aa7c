using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Kara lub nagroda pracownika (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptNagroda : RaportDanych
    {
        public RptNagroda() : base("Kara / nagroda", "RAP_KARA_NAGRODA_LIST")
        {
        }
    }
}
