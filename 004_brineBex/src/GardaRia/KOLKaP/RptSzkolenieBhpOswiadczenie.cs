using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Oświadczenie o odbyciu szkolenia BHP (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptSzkolenieBhpOswiadczenie : RaportDanych
    {
        public RptSzkolenieBhpOswiadczenie() : base("Oświadczenie o odbyciu szkolenia BHP")
        {
        }
    }
}
