using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Wniosek o odbiór godzin nadliczbowych: nagłówek wniosku (WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_NAGLOWEK)
    /// i jego godziny (WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_LIST) z zestawu DsNadgodziny, który wypełnia wywołujący.
    /// </summary>
    public class RptWniosekOOdbiorNadgodzin : RaportDanych
    {
        public RptWniosekOOdbiorNadgodzin()
            : base("Wniosek o odbiór godzin nadliczbowych", "WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_NAGLOWEK", "WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_LIST")
        {
        }
    }
}
