using System;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Lista obecności (ListaObecnosci, ListaObecnosciCP).
    /// </summary>
    public class ListaObecnosci
    {
        /// <summary>
        /// Wiersz listy obecności wybrany do wpisania absencji (Session["LO_ROW"]): pracownik i dzień.
        /// </summary>
        [Serializable]
        public class ListaObecnosciRow
        {
            public Guid ID_PRACOWNIKA;
            public DateTime DZIEN;
            public string NAZWISKO;
            public string IMIE;
            /// <summary>Absencja wpisana w tym dniu (null, gdy jej nie ma).</summary>
            public Guid? ID_ABSENCJI;

            public ListaObecnosciRow(Guid idPracownika, DateTime dzien, string nazwisko, string imie, Guid? idAbsencji)
            {
                ID_PRACOWNIKA = idPracownika;
                DZIEN = dzien;
                NAZWISKO = nazwisko;
                IMIE = imie;
                ID_ABSENCJI = idAbsencji;
            }
        }
    }
}
