/*
 * Looks up the employee id of the logged-in user through the ZENDERIO web service and keeps it in
 * session state. PobierzIdPracownika reads the service address and the encrypted application
 * password from appSettings. It adds company, login and session ids taken from session state as
 * name/value pairs, serializes the list to XML and passes it to LDAPWebService.Wykonaj. The reply
 * XML is deserialized into an instance of this same class, and its IdPracownika is stored under
 * session key ID_PRACOWNIKA. Paski.PobierzWs later reads that key, so this lookup has to run
 * before it.
 */
using System;
using System.Web;

namespace brineBex
{
    public class IdPracownikaUzytkownika
    {
        private string idPracownika;

        /// <summary>
        /// Filled from the reply XML. A null or blank value after deserialization makes
        /// PobierzIdPracownika throw "not an employee of this company".
        /// </summary>
        public string IdPracownika
        {
            get
            {
                return idPracownika;
            }
            set
            {
                idPracownika = value;
            }
        }

        public IdPracownikaUzytkownika()
        {

        }

        /// <summary>
        /// Returns true or throws; there is no path that returns false. Failures in configuration,
        /// the service call, the service's error text or deserialization each surface as a plain
        /// Exception with a Polish message.
        /// </summary>
        public static bool PobierzIdPracownika()
        {
            // Checked first, so a missing ZENDERIO_URL fails before any decryption or session
            // access. The later ToString() on the same key relies on this check.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

#region parametry metody
            string psByte = "";
            try
            {
                // ZENDERIO_PS holds the service password in encrypted form and is decrypted on every
                // call. A failure is rethrown carrying only the original message, without the
                // inner exception.
                psByte = SzyfrowanieHasel.OdszyfrujUTF8(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            // Each ParametrMetody is a name/value pair. The other service calls build the same
            // kind of list, and the nazwaMetody value is what sets this request apart from them.
            brineBex.ParametryMetody parametryMetody = new ParametryMetody();

            brineBex.ParametrMetody paramApp = new ParametrMetody();
            paramApp.Nazwa = "idAplikacji";
            paramApp.Wartosc = "B1A82B04-A35C-4CDF-B022-448272A1699C";
            parametryMetody.Add(paramApp);

            brineBex.ParametrMetody paramPasswd = new ParametrMetody();
            paramPasswd.Nazwa = "haslo";
            paramPasswd.Wartosc = psByte;
            parametryMetody.Add(paramPasswd);

            brineBex.ParametrMetody paramMethodIdentifier = new ParametrMetody();
            paramMethodIdentifier.Nazwa = "nazwaMetody";
            paramMethodIdentifier.Wartosc = "IdPracownikaUzytkownika";
            parametryMetody.Add(paramMethodIdentifier);

            brineBex.ParametrMetody paramCompanyId = new ParametrMetody();
            paramCompanyId.Nazwa = "idFirmy";
            // Session values are read with ToString(), so ID_KTH_ALT_FIRMY, LOGIN, ID_FIRMY and
            // ID_SESJI must all be set. A missing key raises a NullReferenceException, which is
            // not wrapped in a Polish message.
            paramCompanyId.Wartosc = HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString();
            parametryMetody.Add(paramCompanyId);

            brineBex.ParametrMetody paramUser = new ParametrMetody();
            paramUser.Nazwa = "loginUzytkownika";
            paramUser.Wartosc = HttpContext.Current.Session["LOGIN"].ToString();
            parametryMetody.Add(paramUser);

            brineBex.ParametrMetody paramEmployer = new ParametrMetody();
            // Two different session keys feed two company parameters: idFirmy comes from
            // ID_KTH_ALT_FIRMY and idFirmyZENDERIO from ID_FIRMY.
            paramEmployer.Nazwa = "idFirmyZENDERIO";
            paramEmployer.Wartosc = HttpContext.Current.Session["ID_FIRMY"].ToString();
            parametryMetody.Add(paramEmployer);

            brineBex.ParametrMetody paramSessionId = new ParametrMetody();
            paramSessionId.Nazwa = "idSesji";
            paramSessionId.Wartosc = HttpContext.Current.Session["ID_SESJI"].ToString();
            parametryMetody.Add(paramSessionId);

            // The whole parameter list becomes one XML string, which is the first argument to
            // Wykonaj.
            string parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametryMetody.GetType(), parametryMetody);

            brineBex.IdPracownikaUzytkownika idPracownika = new IdPracownikaUzytkownika();
#endregion

            brineBex.LDAPWebService ws = new LDAPWebService();
            // A new client is created on every call, so Timeout and Url are set each time and no
            // client state is shared between calls.
            ws.Timeout = 60000;
            ws.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString(); ;
            string xmlOut = "";
            string blad = "";
            
            #region webservice
            try
            {
                // The reply comes back through xmlOut and any error description through blad.
                // Exceptions thrown by the call are rewrapped and keep only their message.
                int wynik = ws.Wykonaj(parametry, null, out xmlOut, out blad);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }

            // A non-empty blad counts as failure even when xmlOut holds data.
            if (blad != "")
            {
                throw new Exception("Błąd zendeRio: " + blad);
            }
            #endregion

            try
            {
                // The reply must match this class's XML shape, with the id carried in
                // IdPracownika.
                idPracownika = (brineBex.IdPracownikaUzytkownika)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(brineBex.IdPracownikaUzytkownika), xmlOut);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            // Whitespace counts as missing: for example, "  " trims to "" and throws.
            if (idPracownika.IdPracownika == null || idPracownika.IdPracownika.Trim() == "")
            {
                throw new Exception("Nie jesteś pracownikiem tej firmy");
            }

            // The id is stored exactly as returned, without trimming.
            HttpContext.Current.Session["ID_PRACOWNIKA"] = idPracownika.IdPracownika;

            return true;
        }
    }
}
