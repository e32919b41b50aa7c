namespace GalleLio.KOLKaP.Place.ClassEDeklaracje
{
    interface IPitElement
    {
        /// <summary>
        /// Identifies the declaration this element belongs to; together with RefId it forms the
        /// key.
        /// </summary>
        System.Guid IdDeklaracji { get; set; }

        /// <summary>
        /// Po prostu czescia klucza - PIT element moze oznaczac PIT-ID lub PIT-ID-9
        /// w zaleznosci od tego czy jest tworzony na podstawie 84 czy 90
        /// </summary>
        string RefId { get; set; }

        /// <summary>
        /// Informuje modul persystencji czy wczytac dane. Powinno sie ustawic wartosc
        /// true przy takim klonowaniu ktore zaklada zachowanie id na podstawie ktorego
        /// modul persystencji powinien odczytac dane
        /// </summary>
        bool Przegladanie { get; set; }
    }
}
