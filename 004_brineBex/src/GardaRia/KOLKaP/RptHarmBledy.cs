using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Błędy harmonogramu pracownika (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptHarmBledy : RaportDanych
    {
        public RptHarmBledy() : base("Błędy harmonogramu", "RAP_HARM_BLEDY")
        {
        }
    }
}
