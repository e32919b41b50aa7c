using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Klasa obslugi maili GrupyMaileweHarmonogramy.
    /// </summary>
    public class GrupyMailowe
    {

        #region Konstruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public GrupyMailowe()
        {
        }
        #endregion

        #region Klasa GrupyMailowePracownik

        /// <summary>
        /// Holds one employee of a mailing group; the id is given as an object so a grid cell text
        /// or a database value can both be passed in.
        /// </summary>
        public class GrupyMailowePracownik
        {
            /// <summary>
            /// ID pracownika
            /// </summary>
            public Guid ID_PRACOWNIKA;

            /// <summary>
            /// Imie pracownika
            /// </summary>
            public string IMIE;

            /// <summary>
            /// Nazwisko pracownika
            /// </summary>
            public string NAZWISKO;

            /// <summary>
            /// Stanowisko pracownika
            /// </summary>
            public string STANOWISKO;

            /// <summary>
            /// Jednsotka pracownika
            /// </summary>
            public string JEDNOSTKA;

            /// <summary>
            /// Login pracownika.
            /// </summary>
            public string LOGIN;

            /// <summary>
            /// Id kontrahenta caltować bazy optimy z tabeli KH__KONTRAHENT
            /// </summary>
            public string ID_KONTRAHENTA;

            #region CONSTRUCTOR

            /// <summary>
            /// Konstruktor klasy
            /// </summary>
            public GrupyMailowePracownik(object idPracownika, string imie, string nazwisko, string stanowisko, string jednostka,
                string login, string idKontrahenta)
            {

                // Null, DBNull, the grid's "&nbsp;" placeholder and an empty string all leave
                // ID_PRACOWNIKA as Guid.Empty; any other text that is not a valid Guid makes the
                // constructor throw FormatException.
                if (idPracownika != null && idPracownika != DBNull.Value && idPracownika.ToString() != "&nbsp;" && idPracownika.ToString() != "")
                    ID_PRACOWNIKA = new Guid(idPracownika.ToString());

                IMIE = imie;
                NAZWISKO = nazwisko;
                STANOWISKO = stanowisko;
                JEDNOSTKA = jednostka;
                LOGIN = login;
                ID_KONTRAHENTA = idKontrahenta;

            }
            #endregion CONSTRUCTOR
        }
        #endregion Klasa GrupyMailowePracownik

    }
}
