/*
 * Holds one request row as public fields, filled by one of two constructors. The short one takes
 * identity, status and the employee's unit and position. The full one adds declaration,
 * contribution, institution, creation date and contact data.
 */
using System;
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    public class PPKWnioskiRow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        public string STATUS;
        public string STATUS_NAZWA;
        public string PRACOWNIK;
        public string JEDNOSTKA;
        public string STANOWISKO;
        public Guid ID_DEKLARACJI_SLOWNIK;
        public decimal? PROCENT_SKLADKI;
        public string NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK;
        public string KOD_DEKLARACJI;
        public DateTime? DATA_UTWORZENIA;
        public string EMAIL;
        public string TEL;

        /// <summary>
        /// Fields not taken here keep their defaults: ID_DEKLARACJI_SLOWNIK is Guid.Empty, and
        /// PROCENT_SKLADKI, DATA_UTWORZENIA, EMAIL and TEL are null. KOD_DEKLARACJI is set to an
        /// empty string rather than null.
        /// </summary>
        public PPKWnioskiRow(Guid idWniosku, string status, string pracownik, string jednostka, string stanowisko, string statusNazwa, Guid idPracownika)
        {
            ID_WNIOSKU = idWniosku;
            STATUS = status;
            PRACOWNIK = pracownik;
            JEDNOSTKA = jednostka;
            STANOWISKO = stanowisko;
            STATUS_NAZWA = statusNazwa;
            KOD_DEKLARACJI = "";
            ID_PRACOWNIKA = idPracownika;
        }

        public PPKWnioskiRow(Guid idWniosku, string status, string pracownik, string jednostka, string stanowisko, string statusNazwa, Guid idDeklaracjiSlownik, decimal? procent,
            string nazwaInstytucji, string kodDeklaracji, Guid idPracownika, DateTime dataUtworzenia, string email, string tel)
        {
            ID_WNIOSKU = idWniosku;
            STATUS = status;
            PRACOWNIK = pracownik;
            JEDNOSTKA = jednostka;
            STANOWISKO = stanowisko;
            STATUS_NAZWA = statusNazwa;
            ID_DEKLARACJI_SLOWNIK = idDeklaracjiSlownik;
            PROCENT_SKLADKI = procent;
            NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK = nazwaInstytucji;
            KOD_DEKLARACJI = kodDeklaracji;
            ID_PRACOWNIKA = idPracownika;
            // The non-nullable argument converts to DateTime?, so rows from this constructor
            // always have a creation date.
            DATA_UTWORZENIA = dataUtworzenia;
            EMAIL = email;
            TEL = tel;
        }
    }

}
