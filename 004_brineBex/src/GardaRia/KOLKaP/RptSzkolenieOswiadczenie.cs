using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Oświadczenie o odbyciu szkolenia (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptSzkolenieOswiadczenie : RaportDanych
    {
        public RptSzkolenieOswiadczenie() : base("Oświadczenie o odbyciu szkolenia")
        {
        }
    }
}
