/*
 * Lists Pit records from the ZENDERIO_URL service, fetches one as a PDF string and confirms one.
 * Pity.PobierzWs sends the year and the session's employee, deserializes the reply into a Pity
 * list and orders it by a field named in the sort text. Pit holds one record's string fields and
 * has two service calls per document, which use only their arguments and session values, not the
 * object's fields. Each call reads session keys with ToString and throws NullReferenceException
 * before sending if one is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Configuration;

namespace brineBex
{
    /// <summary>
    /// Every field is a string, including Rok and the dates, so any ordering or comparison of them
    /// is textual.
    /// </summary>
    public class Pit
    {
        private string idDeklaracji;
        private string idPracownika;
        private string nazwaSlownik;
        private string rok;
        private string wersja;
        private string korekta;
        private string dataPobrania;
        private string pobierajacy;
        private string dataPotwierdzeniaPobrania;
        private string potwierdzajacyPobranie;

        public string IdDeklaracji
        {
            get { return this.idDeklaracji; }

            set { this.idDeklaracji = value; }
        }

        public string IdPracownika
        {
            get { return this.idPracownika; }

            set { this.idPracownika = value; }
        }
       
        public string NazwaSlownik
        {
            get { return this.nazwaSlownik; }

            set { this.nazwaSlownik = value; }
        }

        public string Rok
        {
            get { return this.rok; }

            set { this.rok = value; }
        }

        public string Wersja
        {
            get { return this.wersja; }

            set { this.wersja = value; }
        }

        public string Korekta
        {
            get { return this.korekta; }

            set { this.korekta = value; }
        }

        public string DataPobrania
        {
            get { return this.dataPobrania; }

            set { this.dataPobrania = value; }
        }

        public string Pobierajacy
        {
            get { return this.pobierajacy; }

            set { this.pobierajacy = value; }
        }

        public string DataPotwierdzeniaPobrania
        {
            get { return this.dataPotwierdzeniaPobrania; }

            set { this.dataPotwierdzeniaPobrania = value; }
        }

        public string PotwierdzajacyPobranie
        {
            get { return this.potwierdzajacyPobranie; }

            set { this.potwierdzajacyPobranie = value; }
        }

        public Pit()
        {
        }


        /// <summary>
        /// Requests document idDokumentu of employee idPracownika, passing Wersja as status, and
        /// returns xOut unchanged. A null, empty or whitespace-only reply throws instead of
        /// returning. idPracownika comes from the argument here, not from the session as in
        /// Pity.PobierzWs.
        /// </summary>
        public string PobierzPdfWs(string idPracownika, string idDokumentu, string Wersja)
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
            pm.Add(new ParametrMetody("nazwaMetody", "PitPobierzPdf"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idElementu", idDokumentu));
            pm.Add(new ParametrMetody("idPracownika", idPracownika));
            pm.Add(new ParametrMetody("status", Wersja));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            Pasek pasek = new Pasek();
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

            // A call that succeeds with err empty but brings no content is still treated as a
            // failure.
            if (xOut == null || xOut.Trim() == "")
            {
                throw new Exception("Metoda zendeRio nie zwróciła pdf");
            }

            return xOut;
        }

        /// <summary>
        /// Sends PitPotwierdz for idDokumentu with no payload. It returns true or throws, never
        /// false, and the reply text is ignored.
        /// </summary>
        public bool PotwierdzWs(string idDokumentu)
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
            pm.Add(new ParametrMetody("nazwaMetody", "PitPotwierdz"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idElementu", idDokumentu));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            Pasek pasek = new Pasek();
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

            return true;
        }
    }

    /// <summary>
    /// XmlRoot Pity matches the root that XmlDoObiekt expects in the list reply; each child element
    /// is deserialized into a Pit.
    /// </summary>
    [XmlRoot("Pity")]
    public class Pity : List<Pit>
    {

        public Pity()
        {
        }


        /// <summary>
        /// rok is sent as rokOd, and sort names the ordering, for example Rok DESC. sort must not
        /// be null, since IndexOf is called on it only after the service call has been made.
        /// </summary>
        public static IEnumerable<Pit> PobierzWs(string rok, string sort)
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

            // The employee comes from session ID_PRACOWNIKA, and the company from ID_FIRMY is also
            // sent as idFirmyZENDERIO.
            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", wHaslo));
            pm.Add(new ParametrMetody("nazwaMetody", "Pity"));
            pm.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            pm.Add(new ParametrMetody("rokOd", rok));
            pm.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));


            string xIn = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);
            Pity pity = new Pity();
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
            // A reply that cannot be deserialized into Pity throws with the zamiany prefix; no
            // partial list is returned.
            try
            {
                pity = (Pity)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(Pity), xOut);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }
            // DESC found at index 2 or later means descending. Example: for Rok DESC, IndexOf
            // gives 4, pole becomes Rok and the list is ordered by Rok descending. For Wersja ASC
            // or plain Wersja, IndexOf gives -1 and the order is ascending. Replace removes DESC
            // and ASC wherever they occur, then Trim drops the space.
            int start = -1;
            start = sort.IndexOf("DESC");
            string pole = sort.Replace("DESC", "").Replace("ASC", "").Trim();
            // A sort of just DESC gives index 0 and an empty pole, so it takes the ascending
            // branch and returns the unsorted list.
            if (start > 1)
            {
                // Only NazwaSlownik, Rok and Wersja are sortable, and the match is case-sensitive;
                // any other field name returns the list in reply order.
                if (pole == "NazwaSlownik")
                    return pity.OrderByDescending(o => o.NazwaSlownik);
                else if (pole == "Rok")
                    return pity.OrderByDescending(o => o.Rok);
                else if (pole == "Wersja")
                    return pity.OrderByDescending(o => o.Wersja);
                else
                    return pity;
            }
            else
            {
                if (pole == "NazwaSlownik")
                    return pity.OrderBy(o => o.NazwaSlownik);
                else if (pole == "Rok")
                    return pity.OrderBy(o => o.Rok);
                else if (pole == "Wersja")
                    return pity.OrderBy(o => o.Wersja);
                else
                    return pity;
            }
        }
    }
}
