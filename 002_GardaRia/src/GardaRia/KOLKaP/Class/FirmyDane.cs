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
    /// Klasa opisuje dane firmy żródłowej wstawianej we wniosek kadrowy.
    /// </summary>
    public class FirmyDane
    {
        /// <summary>
        /// id firmy żródłowej
        /// </summary>
        public Guid ID_FIRMY;

        /// <summary>
        /// Id kontrahenta alt odpowiedzialnego za pozycję słownika firmy
        /// </summary>
        public Guid ID_KH_ALT_FIRMY;

        /// <summary>
        /// Flaga oznacza, że dane firmy żródłowej w module NEO i w module NEO_WEB są różne
        /// oraz w przypadku korzystania z modułu NEO window do danych firmy docelowej we wniosku 
        /// ddodawany jest następujący tekst: 
        /// [ Logowanie w zastępstwie użtkownika "LOGIN_UŻYTKOWNIKA" ( 'Imię i Nazwisko Użytkownika' ) : ] 
        /// w czym LOGIN_UŻYTKOWNIKA odnosi się do logowania użytkownika niezalogowanego w module NEO
        /// a 'Imię i Nazwisko Użytkownika' do loginu użytkownika zalogowanego w module NEO
        /// </summary>
        public string LOGOWANIE_W_ZASTEPSTWIE;

        /// <summary>
        /// Nazwa firmy żródłowej
        /// </summary>
        public string NAZWA;

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        /// <param name="idFirmy">idFirmy - id firmy żródłowej</param>
        /// <param name="idKthAltFirmy">idKthAltFirmy - Id kontrahenta alt odpowiedzialnego za pozycję słownika firmy</param>
        /// <param name="logowanieWZastepstwie">logowanieWZastepstwie - Flaga oznacza, że dane firmy żródłowej w module NEO i w module NEO_WEB są różne</param>
        /// <param name="nazwa">nazwa firmy żródłowej</param>
        public FirmyDane(Guid idFirmy, Guid idKthAltFirmy, string logowanieWZastepstwie, string nazwa)
        {
            // Values are stored as passed; no check is made for empty ids or null strings.
            ID_FIRMY = idFirmy;
            ID_KH_ALT_FIRMY = idKthAltFirmy;
            LOGOWANIE_W_ZASTEPSTWIE = logowanieWZastepstwie;
            NAZWA = nazwa;
        }
    }
}
