using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    /// <summary>
    /// Specyfikacja do faktury, zwykła lub sumaryczna ze składnikami (wydruk danych, które wypełnia wywołujący).
    /// </summary>
    public class RptSpecyfikacja : RaportDanych
    {
        public RptSpecyfikacja(bool sumaryczna) : base(sumaryczna ? "Specyfikacja sumaryczna" : "Specyfikacja")
        {
        }
    }
}
