/*
 * Asks the remote ZENDERIO service, through its OswiadczeniePracownikaSprawdz method, to check one
 * employee declaration, and returns the Wynik and Komunikat answer. SprawdzWs first checks the URL
 * setting and decrypts the service password. It then builds a ParametryMetody list from session
 * values and its arguments, serializes that list to XML and sends it through
 * LDAPWebService.Wykonaj. Finally it deserializes the reply into a new instance. Each stage
 * rethrows a failure as a plain Exception carrying only the original message, and the message
 * prefix names the stage that failed.
 */
using SYNORIX.Klient.WebService;
using System;
using System.Configuration;
using System.Web;

namespace brineBex
{
    public class OswiadczeniePracownikaSprawdz
    {
        public bool Wynik { get; set; }
        public string Komunikat { get; set; }

        /// <summary>
        /// rodzaj defaults to "ePaski" and is sent as poleSprawdzajace.
        /// </summary>
        public static OswiadczeniePracownikaSprawdz SprawdzWs(string idOswiadczeniaPracownika, string rodzaj = "ePaski")
        {
            // The URL setting is checked first, so a missing setting fails before the password is
            // decrypted or any session value is read.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

            string haslo = "";
            try
            {
                // The service password is stored encrypted in ZENDERIO_PS and is decrypted for each
                // call.
                haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            ParametryMetody blp = new ParametryMetody();
            blp.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
            blp.Add(new ParametrMetody("haslo", haslo));
            blp.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaSprawdz"));
            // These Session keys must be set; a missing entry makes ToString throw
            // NullReferenceException before any call is made.
            blp.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            blp.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            blp.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            blp.Add(new ParametrMetody("idUniwersalne", idOswiadczeniaPracownika));
            blp.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            blp.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string blpString = Uzytki.ObiektDoXml(typeof(ParametryMetody), blp);

            OswiadczeniePracownikaSprawdz dsLdapswProcedury = new OswiadczeniePracownikaSprawdz();
            LDAPWebService tu = new LDAPWebService();
            // The timeout is set to 60 * 1000 = 60000 on a new proxy for each call.
            tu.Timeout = 60 * 1000;
            tu.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string ms = string.Empty;
            string mt = string.Empty;
            try
            {
                // On return, ms holds the XML that is deserialized below and mt holds the text
                // that is checked for errors.
                tu.Wykonaj(blpString, null, out ms, out mt);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            // Any mt other than an empty string, null included, is treated as a service error, and
            // nothing is deserialized.
            if (mt != "")
            {
                throw new Exception("Błąd zendeRio: " + mt);
            }

            try
            {
                dsLdapswProcedury = (OswiadczeniePracownikaSprawdz)Uzytki.XmlDoObiekt(typeof(OswiadczeniePracownikaSprawdz), ms);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + ex.Message.ToString());
            }
            return dsLdapswProcedury;
        }
    }
}
