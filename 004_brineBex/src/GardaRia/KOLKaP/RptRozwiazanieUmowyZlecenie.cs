using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Rozwiązanie umowy zlecenia (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptRozwiazanieUmowyZlecenie : RaportDanych
    {
        public RptRozwiazanieUmowyZlecenie() : base("Rozwiązanie umowy zlecenia")
        {
        }
    }
}
