/*
 * Looks up one named company parameter, first in a name-to-value dictionary kept in the session
 * under PARAMETRY_FIRMY and otherwise through the ZENDERIO_URL service. A value fetched from the
 * service is stored in that dictionary, so later lookups of the same name within the session make
 * no call. The object itself is a Nazwa/Wartosc pair, and it is also the type the reply is
 * deserialized into.
 */
using System;
using System.Web;
using System.Configuration;
using System.Collections.Generic;

namespace brineBex
{
    public class ParametrFirmy
    {
        private string nazwaField;
        private string wartoscField;

        public ParametrFirmy() { }

        public ParametrFirmy(string nazwa, string wartosc)
        {
            nazwaField = nazwa;
            wartoscField = wartosc;
        }

        public string Nazwa
        {
            get { return nazwaField; }
            set { nazwaField = value; }
        }

        public string Wartosc
        {
            get { return wartoscField; }
            set { wartoscField = value; }
        }

        /// <summary>
        /// A cache hit returns a new ParametrFirmy built from the stored value, which may be null
        /// if the service sent none. The session entry must be a Dictionary&lt;string, string&gt;,
        /// or the cast throws InvalidCastException.
        /// </summary>
        public static ParametrFirmy PobierzWs(string nazwa)
        {
            if (HttpContext.Current.Session["PARAMETRY_FIRMY"] != null)
            {
                Dictionary<string, string> slownik0 = (Dictionary<string, string>)HttpContext.Current.Session["PARAMETRY_FIRMY"];

                if (slownik0.ContainsKey(nazwa))
                    return new ParametrFirmy(nazwa, slownik0[nazwa]);
            }

            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");

            string wHaslo = "";
            try
            {
                // Here the password is decoded with OdszyfrujUTF8, while the declaration calls use
                // DeszyfrujHaslo; both read the same ZENDERIO_PS setting.
                wHaslo = SzyfrowanieHasel.OdszyfrujUTF8(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "ParametrFirmy"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("poleSprawdzajace", nazwa));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            // Unlike the other calls shown, this request also sends the user's password, decoded
            // from session HASLO. That value must be a byte array, or the cast throws
            // InvalidCastException.
            pm.Add(new ParametrMetody("hasloUzytkownika", SzyfrowanieHasel.OdszyfrujByteToUnicode((byte[])HttpContext.Current.Session["HASLO"])));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            ParametrFirmy para = new ParametrFirmy();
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
                para = (ParametrFirmy)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(ParametrFirmy), xOut);
                // Nazwa is overwritten with the requested name, so the cache key below matches the
                // lookup key even if the reply carries a different or empty name.
                para.Nazwa = nazwa;
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            Dictionary<string, string> slownik = new Dictionary<string, string>();

            if (HttpContext.Current.Session["PARAMETRY_FIRMY"] != null)
            {
                slownik = (Dictionary<string, string>)HttpContext.Current.Session["PARAMETRY_FIRMY"];
            }

            // The dictionary taken from the session is updated in place. The else branch replaces
            // an entry added after the check at the start, so a repeated name never raises a
            // duplicate-key exception.
            if (!slownik.ContainsKey(nazwa))
                slownik.Add(para.Nazwa, para.Wartosc);
            else
                slownik[para.Nazwa] = para.Wartosc;

            HttpContext.Current.Session["PARAMETRY_FIRMY"] = slownik;

            return para;
        }
    }
}
