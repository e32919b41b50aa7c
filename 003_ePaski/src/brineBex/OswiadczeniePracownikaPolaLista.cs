/*
 * Reads, saves, deletes and approves the field list of one employee declaration through the
 * service whose address is set as ZENDERIO_URL. The four service methods each build a
 * ParametryMetody list of name/value pairs, serialize it to XML and pass it to
 * LDAPWebService.Wykonaj. The pairs come from fixed values, the decrypted ZENDERIO_PS password,
 * HttpContext session values and the method's arguments. The static PobierzWs deserializes the
 * reply and returns it sorted by Sekwencja. ConvertFromIEnumerable turns such a sequence back into
 * a list, and the instance methods send that list's own XML as a second argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Configuration;
using System.Text;

namespace brineBex
{
    /// <summary>
    /// XmlRoot sets the element name that XmlDoObiekt expects in a reply and that the instance
    /// methods write when they serialize this list. Because the class derives from List,
    /// XmlSerializer writes each OswiadczeniePracownikaPola as a child element.
    /// </summary>
    [XmlRoot("OswiadczeniePracownikaPolaLista")]
    public class OswiadczeniePracownikaPolaLista : List<OswiadczeniePracownikaPola>
    {
        public OswiadczeniePracownikaPolaLista() { }

        /// <summary>
        /// Copies every element of pola into a new list, so a sequence such as the sorted result of
        /// PobierzWs can be used with ZapiszWs, UsunWs or ZatwierdzWs. A null pola makes AddRange
        /// throw ArgumentNullException; an empty sequence gives an empty list.
        /// </summary>
        public static OswiadczeniePracownikaPolaLista ConvertFromIEnumerable(IEnumerable<OswiadczeniePracownikaPola> pola)
        {
            OswiadczeniePracownikaPolaLista l = new OswiadczeniePracownikaPolaLista();
            l.AddRange(pola);
            return l;
        }

        /// <summary>
        /// idOswiadczeniaPracownika is sent as idUniwersalne and rodzaj as poleSprawdzajace, with
        /// ePaski as the default. Each failure stage throws a plain Exception with its own prefix
        /// and only the caught exception's message, so callers can tell config, call, service and
        /// parse errors apart only by message text.
        /// </summary>
        public static IEnumerable<OswiadczeniePracownikaPola> PobierzWs(string idOswiadczeniaPracownika, string rodzaj = "ePaski")
        {
            // Every call needs ZENDERIO_URL in appSettings; when it is missing the method fails here,
            // before the service password is decrypted.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");

            string wHaslo = "";
            try
            {
                // Any exception from decryption is rethrown with the ZENDERIO_PS prefix, so the
                // service is never called without a password.
                wHaslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPola"));
            // ToString on a session value throws NullReferenceException when the key is absent.
            // The call therefore fails before any request is sent if the session lacks
            // ID_KTH_ALT_FIRMY, LOGIN, ID_PRACOWNIKA or ID_SESJI.
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            pm.Add(new ParametrMetody("idUniwersalne", idOswiadczeniaPracownika));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            pm.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            OswiadczeniePracownikaPolaLista list = new OswiadczeniePracownikaPolaLista();
            LDAPWebService ldap = new LDAPWebService();
            ldap.Timeout = 60 * 1000;//60 sec
            ldap.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string xOut = "";
            string err = "";
            try
            {
                // A read sends no payload, so the second argument is null; the reply XML comes
                // back in xOut and any service-side error text in err.
                ldap.Wykonaj(xIn, null, out xOut, out err);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            // Only an empty err counts as success. Any other value, null included, becomes an
            // exception, and xOut is then not parsed.
            if (err != "")
            {
                throw new Exception("Błąd zendeRio: " + err);
            }

            try
            {
                // XmlSerializer needs the reply's root to be OswiadczeniePracownikaPolaLista. A
                // malformed or differently rooted reply surfaces as the zamiany exception.
                list = (OswiadczeniePracownikaPolaLista)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(OswiadczeniePracownikaPolaLista), xOut);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            // OrderBy is deferred, but the list is already filled, so enumerating the result only
            // sorts in memory and never calls the service again. Fields with equal Sekwencja keep
            // the reply order because OrderBy is stable.
            return list.OrderBy(o => o.Sekwencja);
        }

        /// <summary>
        /// Sends this list as the payload of OswiadczeniePracownikaPolaZapisz. It returns true
        /// whenever it returns at all; every failure is thrown. The list must hold at least one
        /// element, since the declaration id is read from this[0].
        /// </summary>
        public bool ZapiszWs(string rodzaj = "ePaski")
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");

            string wHaslo = "";
            try
            {
                wHaslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }
            // The whole list goes into the payload, while only the first element supplies
            // idUniwersalne below.
            string xParam = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            // Strips the first <?...?> declaration so the payload begins at the root element.
            // Example: for <?xml version="1.0"
            // encoding="utf-8"?><OswiadczeniePracownikaPolaLista>, <? is at 0 and ?> at 36, so
            // Remove(0, 38) drops exactly the 38-character declaration. Without <?, or with ?>
            // before it, the string is sent unchanged.
            if (xParam != null && xParam.IndexOf("<?") >= 0 && xParam.IndexOf("?>") > xParam.IndexOf("<?"))
            {
                xParam = xParam.Remove(xParam.IndexOf("<?"), xParam.IndexOf("?>") + 2 - xParam.IndexOf("<?"));

            }
            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPolaZapisz"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            // On an empty list, this[0] throws ArgumentOutOfRangeException before any request is
            // made. The IdOswiadczeniaPracownika values of later elements are not compared with
            // it.
            pm.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            pm.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            OswiadczeniePracownikaPolaLista list = new OswiadczeniePracownikaPolaLista();
            LDAPWebService ldap = new LDAPWebService();
            ldap.Timeout = 60 * 1000;//60 sec
            ldap.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string xOut = "";
            string err = "";
            try
            {
                // Unlike PobierzWs, the serialized list travels as the second argument; xOut is
                // received but not read.
                ldap.Wykonaj(xIn, xParam, out xOut, out err);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            if (err != "")
            {
                throw new Exception("Błąd zendeRio: " + err);
            }
            return true;
        }

        /// <summary>
        /// Same request as ZapiszWs, but with nazwaMetody OswiadczeniePracownikaPolaUsun. The full
        /// list is sent and this[0] supplies the id, so an empty list throws; the method returns
        /// true or throws.
        /// </summary>
        public bool UsunWs(string rodzaj = "ePaski")
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");

            string wHaslo = "";
            try
            {
                wHaslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }
            string xParam = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            if (xParam != null && xParam.IndexOf("<?") >= 0 && xParam.IndexOf("?>") > xParam.IndexOf("<?"))
            {
                xParam = xParam.Remove(xParam.IndexOf("<?"), xParam.IndexOf("?>") + 2 - xParam.IndexOf("<?"));

            }
            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPolaUsun"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            pm.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            pm.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            OswiadczeniePracownikaPolaLista list = new OswiadczeniePracownikaPolaLista();
            LDAPWebService ldap = new LDAPWebService();
            ldap.Timeout = 60 * 1000;//60 sec
            ldap.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string xOut = "";
            string err = "";
            try
            {
                ldap.Wykonaj(xIn, xParam, out xOut, out err);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            if (err != "")
            {
                throw new Exception("Błąd zendeRio: " + err);
            }
            return true;
        }

        /// <summary>
        /// Same request as ZapiszWs, but with nazwaMetody OswiadczeniePracownikaZatwierdz. The
        /// three instance methods differ only in that name, so a change to the parameter set has to
        /// be repeated in each of them.
        /// </summary>
        public bool ZatwierdzWs(string rodzaj = "ePaski")
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");

            string wHaslo = "";
            try
            {
                wHaslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }
            string xParam = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            if (xParam != null && xParam.IndexOf("<?") >= 0 && xParam.IndexOf("?>") > xParam.IndexOf("<?"))
            {
                xParam = xParam.Remove(xParam.IndexOf("<?"), xParam.IndexOf("?>") + 2 - xParam.IndexOf("<?"));

            }
            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaZatwierdz"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            pm.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            pm.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            OswiadczeniePracownikaPolaLista list = new OswiadczeniePracownikaPolaLista();
            LDAPWebService ldap = new LDAPWebService();
            ldap.Timeout = 60 * 1000;//60 sec
            ldap.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string xOut = "";
            string err = "";
            try
            {
                ldap.Wykonaj(xIn, xParam, out xOut, out err);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            if (err != "")
            {
                throw new Exception("Błąd zendeRio: " + err);
            }
            return true;
        }
    }
}
