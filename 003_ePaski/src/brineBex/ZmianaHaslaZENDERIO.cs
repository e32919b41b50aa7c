/*
 * Changes the logged-in user's ZENDERIO password through the web service. ZmienHasloWs sends the
 * current and new passwords together with the decrypted application password, the company id, the
 * login and the session id. It returns true on success and throws on any failure. Wynik and
 * Komunikat are plain get/set properties that start as false and null.
 */
using System;
using System.Web;

namespace brineBex
{
    public class ZmianaHaslaZENDERIO
    {
        private bool wynik;
        private string komunikat;

        public ZmianaHaslaZENDERIO()
        {

        }

        public bool Wynik
        {
            get
            {
                return wynik;
            }
            set
            {
                wynik = value;
            }
        }

        public string Komunikat
        {
            get
            {
                return komunikat;
            }
            set
            {
                komunikat = value;
            }
        }

        /// <summary>
        /// Changes the logged-in user's password. haslo is the current password and noweHaslo the
        /// new one; they are sent as hasloUzytkownika and hasloUzytkownikaNowe. The request
        /// parameter named "haslo" carries the application password from ZENDERIO_PS, not the user's.
        /// Returns true or throws.
        /// </summary>
        public bool ZmienHasloWs(string haslo, string noweHaslo)
        {
            // A missing service address fails before any password is decrypted or session value is
            // read.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

            string psByte = "";
            try
            {
                psByte = SzyfrowanieHasel.OdszyfrujUTF8(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            brineBex.ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            parametryMetody.Add(new ParametrMetody("haslo", psByte));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "ZmienHasloZENDERIO"));
            // This call needs session keys ID_KTH_ALT_FIRMY, LOGIN and ID_SESJI; each is read with
            // ToString(), so an absent key throws NullReferenceException.
            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            // Both passwords are sent as given. This method does not compare them, check their
            // length or reject empty values.
            parametryMetody.Add(new ParametrMetody("hasloUzytkownika", haslo));
            parametryMetody.Add(new ParametrMetody("hasloUzytkownikaNowe", noweHaslo));
            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

            // Serializes the parameter list into the single XML string that Wykonaj takes.
            string parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametryMetody.GetType(), parametryMetody);

            brineBex.Pasek pasek = new brineBex.Pasek();

            brineBex.LDAPWebService ws = new LDAPWebService();
            ws.Timeout = 60000;
            ws.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString(); ;
            string xmlOut = "";
            string blad = "";

            #region webservice
            try
            {
                // The reply body in xmlOut is not read. Exceptions from the call are rewrapped
                // with only their message.
                ws.Wykonaj(parametry, null, out xmlOut, out blad);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }

            // Only blad decides the outcome: a non-empty value throws, and anything else leads to
            // true.
            if (blad != "")
            {
                throw new Exception("Błąd zendeRio: " + blad);
            }
            #endregion

            return true;
        }
    }
}
