/*
 * Holds one request record in 20 public fields, copied unchanged from a single constructor whose
 * parameters follow the same order.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.WnioskiOUrlop
{
    public class WnioskiOUrlopRow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        public Guid ID_UMOWY;
        public Guid ID_ABSENCJI_SLOWNIK;
        /// <summary>
        /// The only nullable identifier. The other four Guid fields cannot hold null, so a missing
        /// key there can only appear as Guid.Empty.
        /// </summary>
        public Guid? ID_URLOPU_OKOLICZNOSCIOWEGO;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        /// <summary>
        /// Flag-like values such as GODZINOWY and WYJSCIA_PRYWATNE are strings, kept as given
        /// without any value check.
        /// </summary>
        public string GODZINOWY;
        /// <summary>
        /// Non-nullable dates whose order is not checked, so a DATA_DO before DATA_OD is stored.
        /// </summary>
        public DateTime DATA_OD;
        public DateTime DATA_DO;
        public string ABSENCJA;
        public string STATUS_NAZWA;
        public string PRAWO_AKCEPTACJI;
        public string PRAWO_OPINIOWANIA;
        public string WYJSCIA_PRYWATNE;
        public string URLOP_OKOLICZNOSCIOWY_RODZAJ;
        public string UZASADNIENIE;


        /// <summary>
        /// Takes twenty positional arguments, many of them adjacent strings, so a swapped pair
        /// compiles. The last three strings map to WYJSCIA_PRYWATNE, URLOP_OKOLICZNOSCIOWY_RODZAJ
        /// and UZASADNIENIE in that order.
        /// </summary>
        public WnioskiOUrlopRow(Guid idWniosku, Guid idPracownika, Guid idUmowy, Guid idAbsencjiSlownik, Guid? idUrlopuOkolicznosciowego, string status, string imie, string nazwisko, string jednostka, string stanowisko, string godzinowy,
            DateTime dataOd, DateTime dataDo, string absencja, string statusNazwa, string prawoAkceptacji, string prawoOpiniowania, string wyjsciaPrywatne, string urlopOkolicznosciowyRodzaj, string uzasadnienie)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_PRACOWNIKA = idPracownika;
            this.ID_UMOWY = idUmowy;
            this.ID_ABSENCJI_SLOWNIK = idAbsencjiSlownik;
            this.ID_URLOPU_OKOLICZNOSCIOWEGO = idUrlopuOkolicznosciowego;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.GODZINOWY = godzinowy;
            this.DATA_OD = dataOd;
            this.DATA_DO = dataDo;
            this.ABSENCJA = absencja;
            this.STATUS_NAZWA = statusNazwa;
            this.PRAWO_AKCEPTACJI = prawoAkceptacji;
            this.PRAWO_OPINIOWANIA = prawoOpiniowania;
            this.WYJSCIA_PRYWATNE = wyjsciaPrywatne;
            this.URLOP_OKOLICZNOSCIOWY_RODZAJ = urlopOkolicznosciowyRodzaj;
            this.UZASADNIENIE = uzasadnienie;
        }
    }
}
