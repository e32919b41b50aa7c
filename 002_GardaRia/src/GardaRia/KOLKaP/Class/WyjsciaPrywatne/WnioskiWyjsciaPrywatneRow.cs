/*
 * Holds one request record in 13 public fields, each copied unchanged from the constructor.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.WyjsciaPrywatne
{
    public class WnioskiWyjsciaPrywatneRow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        /// <summary>
        /// All three identifiers are non-nullable Guids, so none of them can hold null.
        /// </summary>
        public Guid ID_UMOWY;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        /// <summary>
        /// DATA_OD and DATA_DO are not compared, so a reversed range is stored as given.
        /// </summary>
        public DateTime DATA_OD;
        public DateTime DATA_DO;
        public string STATUS_NAZWA;
        public string PRAWO_AKCEPTACJI;
        public string PRAWO_OPINIOWANIA;


        /// <summary>
        /// Arguments follow field order; adjacent strings can be swapped without a compile error.
        /// </summary>
        public WnioskiWyjsciaPrywatneRow(Guid idWniosku, Guid idPracownika, Guid idUmowy, string status, string imie, string nazwisko, string jednostka, string stanowisko,
            DateTime dataOd, DateTime dataDo, string statusNazwa, string prawoAkceptacji, string prawoOpiniowania)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_PRACOWNIKA = idPracownika;
            this.ID_UMOWY = idUmowy;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.DATA_OD = dataOd;
            this.DATA_DO = dataDo;
            this.STATUS_NAZWA = statusNazwa;
            this.PRAWO_AKCEPTACJI = prawoAkceptacji;
            this.PRAWO_OPINIOWANIA = prawoOpiniowania;
        }
    }
}
