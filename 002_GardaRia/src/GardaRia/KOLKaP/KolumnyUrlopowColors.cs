/*
 * Holds column descriptions for a report, each pairing a header text with the name of a days
 * column and the name of an hours column; the list type adds no members of its own.
 */
namespace GardaRia.KOLKaP
{
    public class RptWykorzystanieUrlopowKolumna
    {
        private string naglowek;
        private string kolumnaDni;
        private string kolumnaGodziny;

        /// <summary>
        /// Stores the three strings as given, with no null or empty checks, and the properties only
        /// read them back.
        /// </summary>
        public RptWykorzystanieUrlopowKolumna(string naglowek, string kolumnaDni, string kolumnaGodziny)
        {
            this.naglowek = naglowek;
            this.kolumnaDni = kolumnaDni;
            this.kolumnaGodziny = kolumnaGodziny;
        }
        public string Naglowek { get { return naglowek; } }
        public string KolumnaDni { get { return kolumnaDni; } }
        public string KolumnaGodziny { get { return kolumnaGodziny; } }
    }

    public class RptWykorzystanieUrlopowKolumny : System.Collections.Generic.List<RptWykorzystanieUrlopowKolumna> { }
}
