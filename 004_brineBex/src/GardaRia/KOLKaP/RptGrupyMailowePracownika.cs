using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Grupy i listy mailowe pracownika (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptGrupyMailowePracownika : RaportDanych
    {
        public RptGrupyMailowePracownika() : base("Grupy / listy mailowe")
        {
        }

        /// <summary>Tytuł wydruku.</summary>
        public string Naglowek
        {
            get { return Tytul; }
            set { Tytul = value; }
        }

        /// <summary>Wydruk przeznaczony do eksportu do Excela.</summary>
        public bool ExportExcel { get; set; }
    }
}
