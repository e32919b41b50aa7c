/*
 * Holds a Guid, an optional date and a text flag for one row, copied unchanged from the
 * constructor.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.Szkolenia
{
    /// <summary>
    /// Klas do przechowywania danych o bieżącym wieersz GridView'a
    /// </summary>
    public class SzkoleniaRow
    {
        public Guid ID_SZKOLENIA;
        /// <summary>
        /// Nullable, so null is stored as given; there is no conversion from DBNull here.
        /// </summary>
        public DateTime? DATA_OSWIADCZENIA;
        public string BHP;

        public SzkoleniaRow(Guid idSzkolenia, DateTime? dataOswiadczenia, string bhp)
        {
            ID_SZKOLENIA = idSzkolenia;
            DATA_OSWIADCZENIA = dataOswiadczenia;
            BHP = bhp;
        }
    }
}
