namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Aneks do umowy o pracę drukowany na stronie (AdmWspAneksUOPWydruk): raport zmiany warunków z 004 dla rodzaju
    /// aneksu (suma flag zmienionych warunków), z nagłówkiem domyślnym i jednostką w nagłówku.
    /// </summary>
    public class rptZmianaWarunkow : GalleLio.KOLKaP.Kadry.FormsUzytkowe.RptZmianaWarunkow
    {
        public rptZmianaWarunkow(int rodzajAneksu)
            : base(rodzajAneksu, "", false, true, false)
        {
        }
    }
}
