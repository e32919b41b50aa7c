/*
 * Represents one employee declaration row, with string and date properties backed by private
 * fields. Besides the empty constructor, a second constructor fills an instance from a grid
 * DataKey, reading each value by its name. This lets a row selected in a data-bound control be
 * turned back into an object. Identifiers and texts are kept as strings, not Guids.
 */
using System;

namespace brineBex
{
    public class OswiadczeniePracownika
    {
        private string idOswiadczenia;
        private string idOswiadczeniaPracownika;
        private string idPracownika;
        private string nazwaOswiadczenia;
        private DateTime dataAktywnosciOd;
        /// <summary>
        /// Nullable, unlike dataAktywnosciOd, so a declaration may have no end date stored.
        /// </summary>
        private DateTime? dataAktywnosciDo;
        private string status;
        private string statusNazwa;
        private string edycja;
        private string zapis;
        private string anulowanie;
        private string wydruk;

        public string IdOswiadczenia
        {
            get { return idOswiadczenia; }
            set { idOswiadczenia = value; }
        }
        public string IdOswiadczeniaPracownika
        {
            get { return idOswiadczeniaPracownika; }
            set { idOswiadczeniaPracownika = value; }
        }
        public string IdPracownika
        {
            get { return idPracownika; }
            set { idPracownika = value; }
        }
        public string NazwaOswiadczenia
        {
            get { return nazwaOswiadczenia; }
            set { nazwaOswiadczenia = value; }
        }
        public DateTime DataAktywnosciOd
        {
            get { return dataAktywnosciOd; }
            set { dataAktywnosciOd = value; }
        }
        public DateTime? DataAktywnosciDo
        {
            get { return dataAktywnosciDo; }
            set { dataAktywnosciDo = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public string StatusNazwa
        {
            get { return statusNazwa; }
            set { statusNazwa = value; }
        }
        public string Edycja
        {
            get { return edycja; }
            set { edycja = value; }
        }
        public string Zapis
        {
            get { return zapis; }
            set { zapis = value; }
        }
        public string Anulowanie
        {
            get { return anulowanie; }
            set { anulowanie = value; }
        }
        public string Wydruk
        {
            get { return wydruk; }
            set { wydruk = value; }
        }

        public OswiadczeniePracownika() { }
        /// <summary>
        /// String fields become null when the key's value is null, and otherwise take its ToString
        /// text. IdPracownika, Zapis, Anulowanie and Wydruk are not read here and stay null.
        /// </summary>
        public OswiadczeniePracownika(System.Web.UI.WebControls.DataKey dataKey)
        {
            this.idOswiadczenia = dataKey["IdOswiadczenia"] == null ? null : dataKey["IdOswiadczenia"].ToString();
            this.idOswiadczeniaPracownika = dataKey["IdOswiadczeniaPracownika"] == null ? null : dataKey["IdOswiadczeniaPracownika"].ToString();
            nazwaOswiadczenia = dataKey["NazwaOswiadczenia"] == null ? null : dataKey["NazwaOswiadczenia"].ToString();
            // This is a direct cast, so the key must hold a boxed DateTime. A null value makes the
            // unboxing throw NullReferenceException, and another type throws InvalidCastException.
            dataAktywnosciOd = (DateTime)dataKey["DataAktywnosciOd"];
            // The end date is optional: a null key value gives a null DateTime?, and anything else
            // is cast and must be a DateTime.
            dataAktywnosciDo = dataKey["DataAktywnosciDo"] == null ? (DateTime?)null : (DateTime?)dataKey["DataAktywnosciDo"];
            status = dataKey["Status"] == null ? null : dataKey["Status"].ToString();
            statusNazwa = dataKey["StatusNazwa"] == null ? null : dataKey["StatusNazwa"].ToString();
            edycja = dataKey["Edycja"] == null ? null : dataKey["Edycja"].ToString();
        }
    }
}
