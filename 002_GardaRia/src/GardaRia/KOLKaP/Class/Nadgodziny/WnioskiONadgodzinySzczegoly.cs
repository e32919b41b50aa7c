/*
 * Defines three record holders, each keeping one record's values in public fields. The two filled
 * classes copy their constructor arguments into those fields once. No method reads, checks or
 * changes the values afterwards, so whatever the caller passes is kept as is, null strings
 * included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.Nadgodziny
{
    /// <summary>
    /// Has no fields and an empty constructor, so an instance carries no data at all.
    /// </summary>
    public class WnioskiONadgodzinyRow
    {
        public WnioskiONadgodzinyRow()
        {

        }
    }

    public class PolecenieNadgodzinRow
    {
        /// <summary>
        /// Both Guid fields are non-nullable, so neither can hold null; an unset key can only
        /// appear as Guid.Empty.
        /// </summary>
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        public string STATUS_NAZWA;
        /// <summary>
        /// The right and status fields are plain strings with no enforced set of values, so any
        /// text or null is accepted.
        /// </summary>
        public string PRAWO_AKCEPTACJI;
        public string PRAWO_WYSYLANIA;

        /// <summary>
        /// Copies the ten arguments into the fields in declaration order. Several adjacent
        /// parameters are strings, so swapping two compiles and goes unnoticed.
        /// </summary>
        public PolecenieNadgodzinRow(Guid idWniosku, Guid idPracownika, string status, string imie, string nazwisko, string jednostka, string stanowisko,
            string statusNazwa, string prawoAkceptacji, string prawoWysylania)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_PRACOWNIKA = idPracownika;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.STATUS_NAZWA = statusNazwa;
            this.PRAWO_AKCEPTACJI = prawoAkceptacji;
            this.PRAWO_WYSYLANIA = prawoWysylania;
        }
    }

    /// <summary>
    /// Same layout as PolecenieNadgodzinRow plus PRAWO_OPINIOWANIA, which sits between
    /// PRAWO_AKCEPTACJI and PRAWO_WYSYLANIA both among the fields and in the constructor's
    /// parameter list.
    /// </summary>
    public class WnioskiOOdbiorNadgodzinRow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_PRACOWNIKA;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        public string STATUS_NAZWA;
        public string PRAWO_AKCEPTACJI;
        public string PRAWO_OPINIOWANIA;
        public string PRAWO_WYSYLANIA;
        public WnioskiOOdbiorNadgodzinRow(Guid idWniosku, Guid idPracownika, string status, string imie, string nazwisko, string jednostka, string stanowisko,
            string statusNazwa, string prawoAkceptacji, string prawoOpiniowania, string prawoWysylania)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_PRACOWNIKA = idPracownika;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.STATUS_NAZWA = statusNazwa;
            this.PRAWO_AKCEPTACJI = prawoAkceptacji;
            this.PRAWO_OPINIOWANIA = prawoOpiniowania;
            this.PRAWO_WYSYLANIA = prawoWysylania;
        }
    }
}
