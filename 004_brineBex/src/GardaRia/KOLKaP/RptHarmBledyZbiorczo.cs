using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Zbiorcze zestawienie błędów harmonogramów (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptHarmBledyZbiorczo : RaportDanych
    {
        public RptHarmBledyZbiorczo() : base("Błędy harmonogramów - zestawienie zbiorcze")
        {
        }
    }
}
