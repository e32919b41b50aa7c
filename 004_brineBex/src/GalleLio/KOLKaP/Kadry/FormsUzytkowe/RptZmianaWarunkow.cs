using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe
{
    /// <summary>
    /// Aneks / porozumienie zmieniające warunki umowy (wydruk danych RAP_ANGAZ i RAP_ANGAZ_POCHODNE zestawu DsZatrudnienie).
    /// </summary>
    public class RptZmianaWarunkow : RaportDanych
    {
        /// <param name="typ">Rodzaj dokumentu zmiany warunków.</param>
        /// <param name="aneksNaglowek">Nagłówek aneksu.</param>
        /// <param name="dodatkowaInformacja">Czy drukować dodatkową informację.</param>
        /// <param name="jednostkaWNaglowku">Czy drukować jednostkę w nagłówku.</param>
        /// <param name="doEdycji">Wydruk do edycji.</param>
        public RptZmianaWarunkow(int typ, string aneksNaglowek, bool dodatkowaInformacja, bool jednostkaWNaglowku, bool doEdycji)
            : base(string.IsNullOrWhiteSpace(aneksNaglowek) ? "Aneks do umowy o pracę" : aneksNaglowek, "RAP_ANGAZ", "RAP_ANGAZ_POCHODNE")
        {
            Typ = typ;
            DodatkowaInformacja = dodatkowaInformacja;
            JednostkaWNaglowku = jednostkaWNaglowku;
            DoEdycji = doEdycji;
        }

        public int Typ { get; }

        public bool DodatkowaInformacja { get; }

        public bool JednostkaWNaglowku { get; }

        public bool DoEdycji { get; }
    }
}
