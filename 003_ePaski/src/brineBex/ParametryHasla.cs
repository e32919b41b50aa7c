/*
 * Fetches the password rules for the session's user and company from the ZENDERIO_URL service and
 * returns them as one object filled by XML deserialization. Unlike ParametrFirmy, nothing is
 * cached, so every call makes a request.
 */
using System;
using System.Web;
using System.Configuration;

namespace brineBex
{
    public class ParametryHasla
    {
        public ParametryHasla() { }

        /// <summary>
        /// Wynik and Komunikat are filled from the reply like the other properties, and PobierzWs
        /// passes them through without checking them.
        /// </summary>
        public bool Wynik { get; set; }
        public string Komunikat { get; set; }
        /// <summary>
        /// When the reply omits an element, XmlSerializer leaves that member at its default: 0 for
        /// the counts and null for the strings.
        /// </summary>
        public int HasloMinDlugosc { get; set; }
        public int HasloLiczbaCyfr { get; set; }
        public int HasloLiczbaDuzychLiter { get; set; }
        public int HasloLiczbaMalychLiter { get; set; }
        public int HasloLiczbaZnakowSpecjalnych { get; set; }
        public string HasloZnakiSpecjalne { get; set; }
        public string HasloZnakiZabronione { get; set; }


        /// <summary>
        /// Needs the session values ID_KTH_ALT_FIRMY, ID_FIRMY, LOGIN and ID_SESJI; a missing one
        /// throws NullReferenceException at its ToString before the request is sent. Errors from
        /// decryption, the call, the service and parsing are rethrown with distinct prefixes.
        /// </summary>
        public static ParametryHasla PobierzWs()
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");

            string wHaslo = "";
            try
            {
                wHaslo = SzyfrowanieHasel.OdszyfrujUTF8(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "ParametryHasla"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            ParametryHasla ph = new ParametryHasla();
            LDAPWebService ldap = new LDAPWebService();
            ldap.Timeout = 60 * 1000;//60 sec
            ldap.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string xOut = "";
            string err = "";
            try
            {
                ldap.Wykonaj(xIn, null, out xOut, out err);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            if (err != "")
            {
                throw new Exception("Błąd zendeRio: " + err);
            }

            try
            {
                ph = (ParametryHasla)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(ParametryHasla), xOut);

            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            return ph;
        }
    }
}
