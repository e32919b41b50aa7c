/*
 * Holds personal, tax-identifier and address fields for one employee and fetches them from the
 * ZENDERIO web service. PobierzWs follows the steps of UserDB.SprawdzPoprawnosc: check
 * ZENDERIO_URL, decrypt ZENDERIO_PS, serialize a ParametryMetody request, call
 * LDAPWebService.Wykonaj and turn the XML into an object, here a DaneDoPit. Unlike sign-in, each
 * failure is thrown as an Exception with a Polish prefix rather than returned.
 */
using System;
using System.Configuration;
using GardaRia.KOLKaP.Class;

using SYNORIX.Klient.WebService;

namespace brineBex
{
    public class DaneDoPit
    {
        #region properties
        /// <summary>
        /// All 16 properties are strings, DataUrodzenia included, so any date parsing is left to
        /// the caller.
        /// </summary>
        public string Nazwisko { get; set; }
        public string Imie { get; set; }
        public string DataUrodzenia { get; set; }
        public string UrzadSkarbowy { get; set; }
        public string RodzajIdentyfikatoraPodatkowego { get; set; }
        public string IdentyfikatorPodatkowy { get; set; }
        public string Kraj { get; set; }
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string Gmina { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public string EmailKadry { get; set; }
        #endregion properties

        public static DaneDoPit PobierzWs(string idPracownika, string idFirmy)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

            string hasloAplikacji = "";

            try
            {
                hasloAplikacji = SzyfrowanieHasel.OdszyfrujUTF8(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            //parametry metody
            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", hasloAplikacji));
            pm.Add(new ParametrMetody("nazwaMetody", "DaneDoPit"));
            // ID_KTH_ALT_FIRMY, LOGIN and ID_SESJI must be in the session; if one is missing,
            // ToString throws NullReferenceException before the service is called. LOGIN is the
            // value UserDB stores at sign-in.
            pm.Add(new ParametrMetody("idFirmy", System.Web.HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", System.Web.HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", idPracownika));
            // The idFirmy argument is sent as idFirmyZENDERIO. The session's alternative company id is
            // what is sent as idFirmy.
            pm.Add(new ParametrMetody("idFirmyZENDERIO", idFirmy));
            pm.Add(new ParametrMetody("idSesji", System.Web.HttpContext.Current.Session["ID_SESJI"].ToString()));
            //Serializacja do obiektu xml
            String zapytanieExe = Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);

            //Zwracane DaneDoPit
            DaneDoPit daneDoPit = new DaneDoPit();

            LDAPWebService ldapWS = new LDAPWebService();
            ldapWS.Timeout = 60000;
            ldapWS.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string zwrocAppXml = "";
            string Error = "";
            try
            {
                // Null second argument: no extra parameter XML is sent, unlike the ZENDERIO modes
                // of sign-in.
                ldapWS.Wykonaj(zapytanieExe, null, out zwrocAppXml, out Error); 
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            // Any non-empty Error is thrown with the service text as it came.
            if (Error != "")
            {
                throw new Exception("Błąd zendeRio: " + Error);
            }
            //Zamiana xml na obiekt
            try
            {
                // Replaces the placeholder created above; a failure leaves by exception, so the
                // placeholder is never returned.
                daneDoPit = (DaneDoPit)Uzytki.XmlDoObiekt(typeof(DaneDoPit), zwrocAppXml);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            return daneDoPit;
        }
    }
}
