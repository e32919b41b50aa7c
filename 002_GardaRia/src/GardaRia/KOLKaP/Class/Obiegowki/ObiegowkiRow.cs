/*
 * Holds one record's identifiers, person and unit text and an optional date, all set once by the
 * constructor.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

using KOLKAP = GardaRia.KOLKaP;

namespace GardaRia.KOLKaP.Class.Obiegowki
{
    public class ObiegowkiRow
    {
        public Guid ID_OBIEGOWKI;
        public string STATUS;
        public string IMIE;
        public string NAZWISKO;
        public string JEDNOSTKA;
        public string STANOWISKO;
        public Guid ID_KTH_ALT;
        public DateTime? DATA_ROZWIAZANIA;
        public string SPECYFIKACJA_EMAIL;

        /// <summary>
        /// dataRozwiazania is typed as object so a raw data value can be passed straight in; only a
        /// boxed DateTime is kept.
        /// </summary>
        public ObiegowkiRow(Guid idObiegowki, string status, string imie, string nazwisko, string jednostka, string stanowisko, Guid idKthAlt, object dataRozwiazania, string specyfikacjaEmail)
        {
            this.ID_OBIEGOWKI = idObiegowki;
            this.STATUS = status;
            this.IMIE = imie;
            this.NAZWISKO = nazwisko;
            this.JEDNOSTKA = jednostka;
            this.STANOWISKO = stanowisko;
            this.ID_KTH_ALT = idKthAlt;
            // Anything else becomes null, such as DBNull.Value, null or a string holding a date,
            // because no parsing is done.
            if (dataRozwiazania is DateTime)
            {
                DATA_ROZWIAZANIA = (DateTime)dataRozwiazania;
            }
            else
            {
                DATA_ROZWIAZANIA = null;
            }
            this.SPECYFIKACJA_EMAIL = specyfikacjaEmail;
        }
    }
}
