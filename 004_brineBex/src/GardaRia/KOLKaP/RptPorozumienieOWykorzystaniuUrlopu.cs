using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Porozumienie o wykorzystaniu urlopu (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptPorozumienieOWykorzystaniuUrlopu : RaportDanych
    {
        public RptPorozumienieOWykorzystaniuUrlopu(System.Data.DataSet ds) : base("Porozumienie o wykorzystaniu urlopu")
        {
            DaneRaportu = ds;
        }
    }
}
