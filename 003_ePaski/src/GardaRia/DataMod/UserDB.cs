/*
 * Signs a user in against the ZENDERIO web service and, on success, issues a Forms authentication
 * cookie. UserAuthenticate calls SprawdzPoprawnosc, which checks the inputs and AppSettings,
 * serializes a ParametryMetody request, sends it through LDAPWebService.Wykonaj and turns the
 * returned XML into a FirmyUzytkownika list. Failures come back as false with a Polish message in
 * errMsg, except a ZENDERIO_PS read failure, which is thrown. On success the login, the
 * SzyfrujUnicodeToByte result for the password and the company list go into the session before the
 * cookie is added, so later calls such as DaneDoPit.PobierzWs can read Session["LOGIN"].
 */
using System;
using System.Configuration;
using System.Web.Security;
using GardaRia.KOLKaP.Class;
using System.Web;
using brineBex;
namespace GardaRia.DataMod
{
    /// <summary>
    /// Summary description for UserDB
    /// </summary>
    public class UserDB
    {

        public UserDB()
        {
        }
      
        //Autoryzacja i Autentykacja Uzytkownika
        public static bool UserAuthenticate(String userLogin,
                                            String userPasswd, bool Uzytkownik, ref string errMsg)
        {
            //Weryfikacja podanych parametrów
            if (SprawdzPoprawnosc(
                            userLogin,
                            userPasswd, ref errMsg))
            {
                // userData is the same fixed text for every user; it only travels inside the
                // encrypted ticket.
                String userData = "ApplicationSpecific data for this user.";
                String ticketString;

                // The ticket is built only after SprawdzPoprawnosc returned true, so the cookie
                // never exists without a completed service check and filled session; it expires 25
                // minutes after creation, e.g. issued at 10:00 it expires at 10:25, and Encrypt
                // protects it with the application's machineKey settings.
                ticketString =
                      FormsAuthentication.Encrypt
                      (new FormsAuthenticationTicket
                            (1,                      //version         
                            userLogin,               //user name     
                            DateTime.Now,            //creation              
                            DateTime.Now.AddMinutes(25), //Expiration              
                            true,                    //Persistent              
                            userData,                //User data userData
                            FormsAuthentication.FormsCookiePath));//Path Cookie

                // The cookie must carry FormsAuthentication.FormsCookieName so the Forms module
                // finds and decrypts the ticket on later requests.
                HttpContext.Current.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName,
                    ticketString));

                return true;
            }
            // errMsg was already set by SprawdzPoprawnosc, and no cookie is added.
            return false;
        }

        //Weryfikacja podanych parametrów
        private static bool SprawdzPoprawnosc(
                                     String userLogin,
                                     String userPasswd, ref string errMsg)
        {
            // Only null and "" are rejected here; a login made of spaces passes on to the service.
            if (userLogin == null || userLogin == "")
            {
                errMsg = "Nie wprowadziłeś nazwy użytkownika";
                return false;
            }

            if (userPasswd == null || userPasswd == "")
            {
                errMsg = "Nie wprowadziłeś hasła";
                return false;
            }

            // Without ZENDERIO_URL no call can be made, so this is reported to the user instead of
            // failing later on a null Url.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                errMsg = "Nie odnaleziono adresu webservice ZENDERIO";
                return false;
            }

            //odszyforwanie hasla 

            string hasloAplikacji = "";

            try
            {
                // A failed decryption is thrown, not returned through errMsg, so the caller of
                // UserAuthenticate gets an exception instead of false.
                hasloAplikacji = SzyfrowanieHasel.OdszyfrujUTF8(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            // LDAP is used when RODZAJ_AUTORYZACJI is missing or blank; any non-blank value
            // replaces it exactly as written.
            string rodzajAutoryzacji = "LDAP";

            if(!String.IsNullOrWhiteSpace(System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"]))
            {
               rodzajAutoryzacji = System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"];
            }

            // connName stays "" when CONN_NAME is blank and is then sent as an empty connName
            // element.
            string connName = "";

            if (!String.IsNullOrWhiteSpace(System.Configuration.ConfigurationManager.AppSettings["CONN_NAME"]))
            {
                connName = System.Configuration.ConfigurationManager.AppSettings["CONN_NAME"];
            }


            String parametryXml = null;

            // The extra parameter XML is only sent for modes starting with "ZENDERIO". For every other
            // mode the service gets null.
            if (rodzajAutoryzacji.StartsWith("ZENDERIO"))
            {
                // Example: RODZAJ_AUTORYZACJI = ZENDERIO_X and CONN_NAME = K give parametryXml
                // wrapping rodzajAutoryzacji ZENDERIO_X and connName K; the values are
                // concatenated without escaping, so they must not contain XML special characters.
                parametryXml = "<parametryXml><rodzajAutoryzacji>" + rodzajAutoryzacji + "</rodzajAutoryzacji><connName>" + connName + "</connName></parametryXml>";
            }

            //parametry metody
            ParametryMetody pm = new ParametryMetody();
            // The request carries five named parameters: the fixed application id and decrypted
            // application password identify the caller, nazwaMetody picks the remote operation,
            // and the login and password are the credentials being checked.
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", hasloAplikacji));
            pm.Add(new ParametrMetody("nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia"));
            pm.Add(new ParametrMetody("loginUzytkownika", userLogin));
            pm.Add(new ParametrMetody("hasloUzytkownika", userPasswd));
            //Serializacja do obiektu xml
            String zapytanieExe = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);

            //Zwracane firmy uzytkownika po autoryzacji i sprawdzeniu poprawnosci loginu i hasla
            FirmyUzytkownika firmyUzytkownika = new FirmyUzytkownika();

            // A new proxy is built for each sign-in; its Url comes from ZENDERIO_URL, already
            // checked for null above.
            LDAPWebService ldapWS = new LDAPWebService();

             //TimeOut na 60 sek
             ldapWS.Timeout = 60000;

            ldapWS.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string zwrocAppXml = "";
            // Both initial values are overwritten, because Wykonaj returns them as out parameters;
            // any Error other than "", null included, counts as failure below.
            string Error = "";
            try
            {
                ldapWS.Wykonaj(zapytanieExe, parametryXml, out zwrocAppXml, out Error); 
            }
            catch (Exception e)
            {
                // Call failures become a message; the text is HTML-encoded because errMsg is
                // treated as markup, as the password-change block below shows.
                errMsg = "Błąd podczas wywołania metody: " + HttpUtility.HtmlEncode(e.Message.ToString());
                return false;
            }
            if (Error != "")
            {
                // ZMIANA_HASLA_INFO defaults to "T"; only exactly "T" adds the password-change
                // block, and any other non-blank value leaves just the encoded service error.
                string Info = "T";
                if (!String.IsNullOrWhiteSpace(System.Configuration.ConfigurationManager.AppSettings["ZMIANA_HASLA_INFO"]))
                {
                    Info = System.Configuration.ConfigurationManager.AppSettings["ZMIANA_HASLA_INFO"];
                }
                if (Info == "T")
                {
                     errMsg = "Błąd zendeRio: " + HttpUtility.HtmlEncode(Error) + "<div style=\"margin-top:10px;\"><span style=\"color:black;\">Aby zmienić hasło należy wejść na stronę:</span>"
                        + "<br /><span style=\"color:blue;\"><a href=https://zmiana-hasla.example>https://zmiana-hasla.example</a></span>"
                        + "<br /><span style=\"color:black;\">Strona do zmiany hasła dostępna wyłącznie z sieci wewnętrznej GK.</span></div>";
                }
                else
                {
                    errMsg = "Błąd zendeRio: " + HttpUtility.HtmlEncode(Error);
                }
                return false;
            }
            //Zamiana xml na obiekt
            try
            {
                // The cast holds only if XmlDoObiekt yields a FirmyUzytkownika; a malformed or
                // mismatched response ends here with false.
                firmyUzytkownika = (FirmyUzytkownika) SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(FirmyUzytkownika), zwrocAppXml);
            }
            catch (Exception e)
            {
                errMsg = "Błąd podczas zamiany xml na obiekt: " + HttpUtility.HtmlEncode(e.Message.ToString());
                return false;
            }
            // Store in session user login and encrypted pass for further purposes
            HttpContext.Current.Session["LOGIN"] = userLogin;
            // HASLO holds whatever SzyfrujUnicodeToByte returns for the password, not the plain
            // text.
            HttpContext.Current.Session["HASLO"] = SzyfrowanieHasel.SzyfrujUnicodeToByte(userPasswd);
            // The whole list is stored; FirmaUzytkownika is [Serializable], which out-of-process
            // session state needs.
            HttpContext.Current.Session["FIRMY_UZYTKOWNIKA"] = firmyUzytkownika;
            
            // The session keys are written before true is returned, so UserAuthenticate adds the
            // cookie only once they exist.
            return true;
        }
       
    }
}
