/*
 * Holds one request record in 23 public fields, all copied unchanged by a single constructor. No
 * value is validated or derived.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.WnioskiOPraceZdalna
{
    public class WnioskiOPraceZdalnaRow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        public Guid ID_KTH_ALT;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        public string STATUS_NAZWA;
        /// <summary>
        /// Filled from the constructor parameter prawoAkceptacjiZarzad, the one field whose
        /// parameter name does not mirror it.
        /// </summary>
        public string PRAWO_AKCEPTACJI_ZA;
        public string PRAWO_AKCEPTACJI;
        public string PRAWO_OPINIOWANIA;
        public string PRAWO_WYSYLANIA;
        public string RODZAJ;
        public string RODZAJ_NAZWA;
        public string ADRES_ZGODNY_Z_ZAMIESZKANIA;
        public string ADRES_WYKONYWANIA_PRACY;
        public string UPRAWNIENIE;
        public string IT;
        /// <summary>
        /// Both dates are non-nullable and their order is not checked, so a DATA_DO earlier than
        /// DATA_OD is stored as given.
        /// </summary>
        public DateTime DATA_OD;
        public DateTime DATA_DO;
        /// <summary>
        /// LICZBA_DNI may be null while DNI_STR still holds text; the constructor keeps the two
        /// independent and derives neither from the other.
        /// </summary>
        public int? LICZBA_DNI;
        public string DNI_STR;

        /// <summary>
        /// Takes 23 arguments in field order. Most are adjacent strings, so a swapped pair compiles
        /// and only shows up in the data.
        /// </summary>
        public WnioskiOPraceZdalnaRow(Guid idWniosku, Guid idPracownika, Guid idKthAlt, string status, string imie, string nazwisko, string jednostka, string stanowisko, string statusNazwa,
            string prawoAkceptacjiZarzad, string prawoAkceptacji, string prawoOpiniowania, string prawoWysylania, string rodzaj, 
            string rodzajNazwa, string adresZgodnyZZamieszkania, string adresWykonywaniaPracy, string uprawnienie, string it, DateTime dataOd, DateTime dataDo, int? liczbaDni, string dniStr)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_PRACOWNIKA = idPracownika;
            this.ID_KTH_ALT = idKthAlt;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.STATUS_NAZWA = statusNazwa;
            this.PRAWO_AKCEPTACJI_ZA = prawoAkceptacjiZarzad;
            this.PRAWO_AKCEPTACJI = prawoAkceptacji;
            this.PRAWO_OPINIOWANIA = prawoOpiniowania;
            this.PRAWO_WYSYLANIA = prawoWysylania;
            this.RODZAJ = rodzaj;
            this.RODZAJ_NAZWA = rodzajNazwa;
            this.ADRES_ZGODNY_Z_ZAMIESZKANIA = adresZgodnyZZamieszkania;
            this.ADRES_WYKONYWANIA_PRACY = adresWykonywaniaPracy;
            this.UPRAWNIENIE = uprawnienie;
            this.IT = it;
            this.DATA_OD = dataOd;
            this.DATA_DO = dataDo;
            this.LICZBA_DNI = liczbaDni;
            this.DNI_STR = dniStr;
        }
    }
}
