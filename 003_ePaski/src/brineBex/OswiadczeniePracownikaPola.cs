/*
 * Carries, as get/set properties over 16 private fields, the ids, value, name, kind, control kind,
 * group, enabled flag, description, font settings, sequence and line count of one entry tied to
 * IdOswiadczeniaPracownika. It holds no logic.
 */
namespace brineBex
{
    public class OswiadczeniePracownikaPola
    {
        private string idPola;
        private string idPolaSlownik;
        private string idOswiadczeniaPracownika;
        private string wartosc;
        private string nazwa;
        private string rodzaj;
        /// <summary>
        /// Sekwencja and liczbaLinii are ints and read 0 when never set; every other field reads
        /// null.
        /// </summary>
        private int sekwencja;
        private string rodzajKontrolki;
        private string grupa;
        private string grupaItemValue;
        /// <summary>
        /// Enabled, FontSize and FontWeight are kept as text, so any conversion to a flag or size
        /// is left to the code that reads them.
        /// </summary>
        private string enabled;
        private string opis;
        private string fontSize;
        private string fontWeight;
        private string containerItemNumber;
        private int liczbaLinii;

        public string IdPola { get { return idPola; } set { idPola = value; } }
        public string IdPolaSlownik { get { return idPolaSlownik; } set { idPolaSlownik = value; } }
        public string IdOswiadczeniaPracownika { get { return idOswiadczeniaPracownika; } set { idOswiadczeniaPracownika = value; } }
        public string Wartosc { get { return wartosc; } set { wartosc = value; } }
        public string Nazwa { get { return nazwa; } set { nazwa = value; } }
        public string Rodzaj { get { return rodzaj; } set { rodzaj = value; } }
        public int Sekwencja { get { return sekwencja; } set { sekwencja = value; } }
        public string RodzajKontrolki { get { return rodzajKontrolki; } set { rodzajKontrolki = value; } }
        public string Grupa { get { return grupa; } set { grupa = value; } }
        public string GrupaItemValue { get { return grupaItemValue; } set { grupaItemValue = value; } }
        public string Enabled { get { return enabled; } set { enabled = value; } }
        public string Opis { get { return opis; } set { opis = value; } }
        public string FontSize { get { return fontSize; } set { fontSize = value; } }
        public string FontWeight { get { return fontWeight; } set { fontWeight = value; } }
        public string ContainerItemNumber { get { return containerItemNumber; } set { containerItemNumber = value; } }
        public int LiczbaLinii { get { return liczbaLinii; } set { liczbaLinii = value; } }
    }
}
