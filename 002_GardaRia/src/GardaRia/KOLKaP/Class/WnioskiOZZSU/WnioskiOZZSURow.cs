/*
 * Holds one request record in 14 public fields, copied unchanged from a single constructor.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.WnioskiOZZSU
{
    public class WnioskiOZZSURow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        /// <summary>
        /// Non-nullable, so this key can never be null; an unset value shows as Guid.Empty.
        /// </summary>
        public Guid ID_ABSENCJI_SLOWNIK;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        public string GODZINOWY;
        /// <summary>
        /// Both dates are required and are not compared, so any pair is stored as given.
        /// </summary>
        public DateTime DATA_OD;
        public DateTime DATA_DO;
        public string STATUS_NAZWA;
        public string PRAWO_AKCEPTACJI;
        public string PRAWO_OPINIOWANIA;


        /// <summary>
        /// Arguments follow field order. Nine of the fourteen are strings, so a swapped pair
        /// compiles and goes unnoticed.
        /// </summary>
        public WnioskiOZZSURow(Guid idWniosku, Guid idPracownika, Guid idAbsencjiSlownik, string status, string imie, string nazwisko, string jednostka, string stanowisko, string godzinowy,
            DateTime dataOd, DateTime dataDo, string statusNazwa, string prawoAkceptacji, string prawoOpiniowania)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_PRACOWNIKA = idPracownika;
            this.ID_ABSENCJI_SLOWNIK = idAbsencjiSlownik;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.GODZINOWY = godzinowy;
            this.DATA_OD = dataOd;
            this.DATA_DO = dataDo;
            this.STATUS_NAZWA = statusNazwa;
            this.PRAWO_AKCEPTACJI = prawoAkceptacji;
            this.PRAWO_OPINIOWANIA = prawoOpiniowania;
        }
    }
}
