/*
 * Authenticates web users and fills the ASP.NET session with their identity, company and database
 * data, then issues a forms-authentication cookie. The first UserAuthenticate picks one of three
 * credential checks from the AUTORYZACJA setting. Each successful check stores LOGIN and PASSWORD
 * in the session. The directory and stored-procedure checks also leave a list in Session["CS"],
 * which LogowanieJednaFirma matches against connString setting names to find the user's single
 * company. The second UserAuthenticate and UstawParametryPrzekierowania instead read an encoded
 * parameter string, resolve a database from LDAP_n_CS settings, and then run UstawParametry
 * followed by UstawDaneDodatkowe.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Configuration;
using GardaRia.KOLKaP.Class;
using System.Text;
using System.DirectoryServices.AccountManagement;
using GalleLio;
using System.DirectoryServices;

namespace GardaRia.DataMod
{
    /// <summary>
    /// Holds only static members; the instance constructor creates an object with no state.
    /// </summary>
    public class UserDB
    {
        public UserDB() { }

        /// <summary>
        /// Dispatches on the upper-cased, trimmed AUTORYZACJA setting. "LDAP" goes to the directory
        /// check, "ZENDERIO" and "ZENDERIO_2" go to the stored-procedure check, and any other
        /// value, including a missing setting, goes to SprawdzPoprawnoscSYNORIX. logowanieSpecjalne
        /// is passed through unchanged, and each check interprets it in its own way. Exceptions
        /// thrown by a check are not caught here, because only the cookie step is inside a try.
        /// </summary>
        public static bool UserAuthenticate(string userLogin, string userPasswd, bool Uzytkownik, ref string errMsg,bool logowanieSpecjalne)
        {
            bool retValue = false;
            string autoryzacja = "";
            // AppSettings is tested for null before the indexer, so an absent value leaves
            // autoryzacja empty and selects the default branch.
            if (ConfigurationManager.AppSettings != null && ConfigurationManager.AppSettings["AUTORYZACJA"] != null)
            {
                autoryzacja = ConfigurationManager.AppSettings["AUTORYZACJA"].ToUpper().Trim();
            }

            if (autoryzacja == "LDAP")
            {
                retValue = SprawdzPoprawnoscLDAP(userLogin, userPasswd, ref errMsg, logowanieSpecjalne);
            }
            else if (autoryzacja == "ZENDERIO" || autoryzacja == "ZENDERIO_2")
            {
                retValue = SprawdzPoprawnoscZENDERIO(userLogin, userPasswd, ref errMsg, logowanieSpecjalne);
            }
            else
            {
                retValue = SprawdzPoprawnoscSYNORIX(userLogin, userPasswd, ref errMsg, logowanieSpecjalne);
            }
            
            // The session has already been filled by the check at this point; the ticket carries
            // userLogin as its name and a fixed user-data text.
            if (retValue)
            {
                try
                {
                    string userData = "ApplicationSpecific data for this user.";
                    // Version 1, issued now, expiring after 60 minutes, with isPersistent set to
                    // true, and bound to the configured forms cookie path.
                    string encTicket = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, userLogin, DateTime.Now, DateTime.Now.AddMinutes(60), true, userData, FormsAuthentication.FormsCookiePath));
                    HttpContext.Current.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, encTicket));
                }
                catch (Exception excep)
                {
                    // A failure while writing the cookie turns a successful check into false, but
                    // the session values set by the check stay in place.
                    errMsg = excep.Message;
                    return false;
                }
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Signs in from a redirect link. parametry is URL-decoded, Base64-decoded and read as
        /// UTF-8, then split on '|' into KEY=VALUE pairs. ID_SESJI, ID_FIRMY, STRONA, LOGIN and
        /// BAZA are required; STATUS, ROK and MIESIAC are optional and default to empty or 0. After
        /// the session id is confirmed in the database, the method loads user and company data and
        /// issues a 25-minute persistent forms ticket.
        /// </summary>
        public static bool UserAuthenticate(string parametry, ref string err)
        {
            bool retValue = false;
            string p = "";

            try
            {
                // Any of the three decoding steps can throw, for example on text that is not valid
                // Base64; each failure returns false with the full exception text.
                p = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(HttpUtility.UrlDecode(parametry)));
            }
            catch (Exception excep)
            {
                err = "Błąd podczas konwersji parametrów: " + excep.ToString();
                return false;
            }

            // Example: "ID_SESJI=<guid>|ID_FIRMY=<guid>|STRONA=start|LOGIN=user1|BAZA=DB1" gives
            // five segments. A segment without '=', including an empty one left by a trailing '|',
            // makes Substring(0, -1) throw, and the catch below reports it.
            string[] param = p.Split('|');

            Guid idSesji = Guid.Empty;
            Guid idFirmy = Guid.Empty;
            string status = "";
            string strona = "";
            int rok = 0;
            int miesiac = 0;
            string login = "";
            string baza = "";

            try
            {
                for (int i = 0; i < param.Length; i++)
                {
                    // The key is the text before the first '=' and the value is everything after
                    // it, so a value may itself contain '='. Unknown keys are ignored, and a
                    // repeated key keeps its last value.
                    switch (param[i].Substring(0, param[i].IndexOf("=")))
                    {
                        case "ID_SESJI":
                            // new Guid throws on malformed text, and Convert.ToInt32 throws on a
                            // non-numeric ROK or MIESIAC; both end in the catch below.
                            idSesji = new Guid(param[i].Substring(param[i].IndexOf("=") + 1));
                            break;
                        case "ID_FIRMY":
                            idFirmy = new Guid(param[i].Substring(param[i].IndexOf("=") + 1));
                            break;
                        case "STATUS":
                            status = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                        case "STRONA":
                            strona = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                        case "ROK":
                            rok = Convert.ToInt32(param[i].Substring(param[i].IndexOf("=") + 1));
                            break;
                        case "MIESIAC":
                            miesiac = Convert.ToInt32(param[i].Substring(param[i].IndexOf("=") + 1));
                            break;
                        case "LOGIN":
                            login = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                        case "BAZA":
                            baza = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                    }
                }
            }
            catch (Exception excep)
            {
                err = "Błąd podczas przypisywania wartości do parametrów: " + excep.ToString();
                return false;
            }

            // Guid.Empty is the initial value, so an id that never appeared in the parameters is
            // reported as missing.
            if (idSesji == Guid.Empty)
            {
                err = "Brak ID_SESJI";
                return false;
            }
            if (idFirmy == Guid.Empty)
            {
                err = "Brak ID_FIRMY";
                return false;
            }
            if (strona == "")
            {
                err = "Brak strony docelowej";
                return false;
            }
            if (login == "")
            {
                err = "Brak LOGINu";
                return false;
            }
            if (baza == "")
            {
                err = "Brak bazy";
                return false;
            }

            // ParametryPrzekierowania carries the target page, status, year and month to later
            // requests through the session. It is stored before the database lookup, so it remains
            // even if a later step fails.
            ParametryPrzekierowania pp = new ParametryPrzekierowania();
            pp.Miesiac = miesiac;
            pp.Rok = rok;
            pp.Strona = strona;
            pp.Status = status;
            HttpContext.Current.Session["PARAMETRY_PRZEKIEROWANIA"] = pp;

            //pobranie connectionString-a
            string connString = "";
            // Searches LDAP_1 to LDAP_9, counting a directory only when both LDAP_n and
            // LDAP_n_KATALOG are set. Inside a directory, every setting whose key contains
            // "LDAP_n_CS" names another setting. The first named setting whose upper-cased value
            // contains "CATALOG=" plus the upper-cased BAZA becomes the connection prefix.
            for (int i = 1; i <= 9; i++)
            {
                // The inner break only leaves the key scan; this test ends the outer loop once a
                // match has been found.
                if (connString != "")
                    break;

                if (ConfigurationManager.AppSettings["LDAP_" + i.ToString()] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG"] != null)
                {
                    for (int j = 0; j < ConfigurationManager.AppSettings.Count; j++)
                    {
                        if (ConfigurationManager.AppSettings.Keys[j] != null && ConfigurationManager.AppSettings.Keys[j].IndexOf("LDAP_" + i.ToString() + "_CS") >= 0)
                        {
                            string key = ConfigurationManager.AppSettings[ConfigurationManager.AppSettings.Keys[j]];
                            // Example: BAZA "db1" matches a value containing "Initial
                            // Catalog=DB1", because both sides are upper-cased before IndexOf.
                            if (ConfigurationManager.AppSettings[key] != null && ConfigurationManager.AppSettings[key].ToUpper().IndexOf("CATALOG=" + baza.ToUpper()) >= 0)
                            {
                                connString = ConfigurationManager.AppSettings[key];
                                break;
                            }
                        }
                    }
                }
            }

            // An unknown BAZA, or a configuration with no complete LDAP_n pair, ends the sign-in
            // here.
            if (connString == "")
            {
                err = "Nie odnaleziono połączenia dla bazy: " + baza;
                return false;
            }

            string pwd = "";
            try
            {
                // A missing HASLO_DO_BAZY makes ToString throw on null, and the catch below
                // reports it.
                string pwdEncrypted = ConfigurationManager.AppSettings["HASLO_DO_BAZY"].ToString();

                // A value starting with "Base64" has those six characters removed before
                // DeszyfrujBase64; any other value is passed whole to Odszyfruj.
                if (pwdEncrypted.StartsWith("Base64"))
                {
                    pwd = GalleLio.Szyfrowanie.DeszyfrujBase64(pwdEncrypted.Substring(6));
                }
                else
                {
                    pwd = GalleLio.Szyfrowanie.Odszyfruj(pwdEncrypted);
                }
            }
            catch (Exception excep)
            {
                // Wspolne.FormatError wraps this message, unlike the plain prefixes used for the
                // other errors in this method.
                err = Wspolne.FormatError("Błąd odczytu hasła do bazy: " + excep.ToString());
                return false;
            }

            // WartoscLoginu returns only a value, so the matched setting is expected to end with
            // the user id keyword and '='. The rest fixes the packet size and appends the
            // decrypted password.
            connString = connString + WartoscLoginu(login) + ";packet size=4096;persist security info=True;password=" + pwd;

            // Uses "EZADANIA" as the session kind. The link is accepted only when the database's
            // current session id for this login equals ID_SESJI.
            if (!SprawdzSesje(connString, login, "EZADANIA", idSesji.ToString(), ref err))
            {
                return false;
            }

            // Clears any password left by an earlier sign-in. ID_FIRMY is set here because
            // UstawParametry unboxes it from the session as a Guid.
            HttpContext.Current.Session["PASSWORD"] = null;
            HttpContext.Current.Session["ID_FIRMY"] = idFirmy;

            // UstawParametry and UstawDaneDodatkowe both fill the session through this connection;
            // on failure their error text is kept with a prefix added.
            if (!UstawParametry(ref err, connString))
            {
                err = "Błąd podczas ustawiania parametrów: " + err;
                return false;
            }
            if (UstawDaneDodatkowe(ref err, connString, idFirmy))
            {
                retValue = true;
            }
            else
            {
                err = "Błąd podczas ustawiania parametrów dodatkowych: " + err;
                return false;
            }

            if (retValue)
            {
                string userData = "ApplicationSpecific data for this user.";
                // Unlike the 60-minute ticket of the credential sign-in, this ticket expires after
                // 25 minutes.
                string encTicket = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, login, DateTime.Now, DateTime.Now.AddMinutes(25), true, userData, FormsAuthentication.FormsCookiePath));
                HttpContext.Current.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, encTicket));
                return true;
            }
            else
                return false;
        }

        private static bool SprawdzSesje(string connString, string userLogin, string rodzaj, string idSesji, ref string err)
        {
            SqlCommand comm = new SqlCommand();
            comm.CommandText = "dbo.UZYTK_SESJE_SPRAWDZ";
            comm.CommandType = CommandType.StoredProcedure;
            comm.Connection = new SqlConnection(connString);
            comm.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            comm.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 20);
            comm.Parameters.Add("@P_ID_SESJI", SqlDbType.UniqueIdentifier);
            // Only @P_ID_SESJI is an output parameter. Its Value is reset to null so that whatever
            // is read afterwards comes from the procedure.
            comm.Parameters["@P_ID_SESJI"].Direction = ParameterDirection.Output;

            comm.Parameters["@P_LOGIN"].Value = userLogin;
            comm.Parameters["@P_RODZAJ"].Value = rodzaj;
            comm.Parameters["@P_ID_SESJI"].Value = null;

            // opened records whether this method opened the connection, so finally closes only
            // what it opened. With a newly built connection this is always the case.
            bool opened = false;
            try
            {
                if (comm.Connection.State != ConnectionState.Open)
                {
                    comm.Connection.Open();
                    opened = true;
                }

                comm.ExecuteNonQuery();
            }
            catch (Exception excep)
            {
                err = excep.ToString();
                return false;
            }
            finally
            {
                if (opened)
                    comm.Connection.Close();
            }

            // A NULL output arrives as DBNull.Value, whose ToString is empty, so the second test
            // catches it.
            if (comm.Parameters["@P_ID_SESJI"].Value == null || comm.Parameters["@P_ID_SESJI"].Value.ToString().Trim() == "")
            {
                err = "Metoda nie zwróciła ID_SESJI";
                return false;
            }

            // Example: a lower-case GUID from the link matches the same GUID returned in upper
            // case, because both sides are upper-cased and trimmed.
            if (idSesji.ToString().ToUpper().Trim() != comm.Parameters["@P_ID_SESJI"].Value.ToString().ToUpper().Trim())
            {
                err = "Czas od wyświetlenia zadania do jego wykonania nie może przekroczyć 30 minut.";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Checks that login and password are non-empty. Unless logowanieSpecjalne is set, it then
        /// asks SYNORIXMetody.AutoryzujUzytkownika to verify them and adds a prefix to its error
        /// text. With logowanieSpecjalne the external call is skipped, so only the emptiness checks
        /// apply. On success the login and the plain password go into the session.
        /// </summary>
        private static bool SprawdzPoprawnoscSYNORIX(string userLogin, string userPasswd, ref string errMsg,bool logowanieSpecjalne)
        {
            // Only null and "" are rejected; a login made of spaces passes on to the next step.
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
            if (!logowanieSpecjalne && !SYNORIXMetody.AutoryzujUzytkownika(userLogin, userPasswd, ref errMsg))
            {
                errMsg = "Autoryzacja nie powiodła się, " + errMsg;
                return false;
            }
            
            HttpContext.Current.Session["LOGIN"] = userLogin;
            HttpContext.Current.Session["PASSWORD"] = userPasswd;

            return true;
        }

        /// <summary>
        /// Verifies the password against every AppSettings entry whose key starts with
        /// "connString", running WEB_LOGIN_KOMUNIKAT in each database under the user's own login. A
        /// positive return code in any database stops the loop and rejects the sign-in with the
        /// procedure's message. A SqlException only skips that database and adds its message to
        /// errMsg. The names of accepting databases go to Session["CS"]. With logowanieSpecjalne no
        /// procedure runs and every connString entry is accepted.
        /// </summary>
        private static bool SprawdzPoprawnoscZENDERIO(string userLogin, string userPasswd, ref string errMsg,bool logowanieSpecjalne)
        {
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

            // errMsg is cleared because the loop appends per-database errors to it.
            errMsg = "";
            ArrayList dbConnections = new ArrayList();
            string komunikat = "";

            // cnt counts configured connString entries, which lets the end of the method tell
            // "none configured" apart from "all failed".
            int cnt = 0;

            try
            {
                // pobranie połączeń do baz
                // sprawdzenie login i hasło uzytkownika
                // uruchomienie procedury WEB_LOGIN_KOMUNIKAT
                SqlCommand comm = new SqlCommand();
                // One command object is reused for every database. Parameter values are set once,
                // and only the Connection changes inside the loop.
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "WEB_LOGIN_KOMUNIKAT";

                comm.Parameters.Add("@P_HASLO", SqlDbType.VarChar, 30);
                comm.Parameters.Add("@P_ADRES_IP", SqlDbType.VarChar, 40);
                comm.Parameters.Add("@P_KOMUNIKAT", SqlDbType.VarChar, 256);
                comm.Parameters["@P_KOMUNIKAT"].Direction = ParameterDirection.Output;
                comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 4);
                comm.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

                string autoryzacja = "";
                if (ConfigurationManager.AppSettings != null && ConfigurationManager.AppSettings["AUTORYZACJA"] != null)
                {
                    autoryzacja = ConfigurationManager.AppSettings["AUTORYZACJA"].ToUpper().Trim();
                }
                // The hash of the password as typed is set first. In "ZENDERIO" mode it is
                // replaced by the hash of the upper-cased password, while "ZENDERIO_2" keeps the
                // case-sensitive hash.
                comm.Parameters["@P_HASLO"].Value = KOLKaP.Class.HashFunkcje.getHash(userPasswd);
                if (autoryzacja == "ZENDERIO")
                {
                    comm.Parameters["@P_HASLO"].Value = KOLKaP.Class.HashFunkcje.getHash(userPasswd.ToUpper());
                }


                // The client address from Request.UserHostAddress is passed to the procedure.
                comm.Parameters["@P_ADRES_IP"].Value = HttpContext.Current.Request.UserHostAddress;

                string pwd = "";
                try
                {
                    string pwdEncrypted = ConfigurationManager.AppSettings["HASLO_DO_BAZY"].ToString();

                    if (pwdEncrypted.StartsWith("Base64"))
                    {
                        pwd = GalleLio.Szyfrowanie.DeszyfrujBase64(pwdEncrypted.Substring(6));
                    }
                    else
                    {
                        pwd = GalleLio.Szyfrowanie.Odszyfruj(pwdEncrypted);
                    }
                }
                catch (Exception excep)
                {
                    errMsg = "Błąd odczytu hasła do bazy: " + excep.ToString();
                    return false;
                }

                // Keys are scanned in AppSettings order and matched with StartsWith, which is
                // case-sensitive, so "connString", "connString2" and similar keys all count.
                for (int i = 0; i < ConfigurationManager.AppSettings.Count; i++)
                {
                    if (ConfigurationManager.AppSettings.Keys[i] != null && ConfigurationManager.AppSettings.Keys[i].StartsWith("connString"))
                    {
                        cnt++;
                        // The setting value is used as the prefix, and the escaped login and
                        // decrypted database password complete it. Each database is therefore
                        // opened with the user's login as the user id.
                        comm.Connection = new SqlConnection(ConfigurationManager.AppSettings[ConfigurationManager.AppSettings.Keys[i]].ToString() + WartoscLoginu(userLogin) + ";packet size=4096;persist security info=True;password=" + pwd);

                        if (!logowanieSpecjalne)
                        {
                            try
                            {
                                comm.Connection.Open();
                                comm.ExecuteNonQuery();

                                // A return value of 0 or less lets this database through. A
                                // positive value means rejection, with @P_KOMUNIKAT as the reason,
                                // or a fixed text when that output is empty.
                                if ((int)comm.Parameters["@RETURN_VALUE"].Value > 0)
                                {
                                    if (comm.Parameters["@P_KOMUNIKAT"].Value != null && comm.Parameters["@P_KOMUNIKAT"].Value.ToString().Trim() != "")
                                    {
                                        komunikat = comm.Parameters["@P_KOMUNIKAT"].Value.ToString();
                                    }
                                    else
                                        komunikat = "brak komunikatu z procedury";
                                    // break ends the scan at the first rejection, so later
                                    // databases are not tried; finally still closes the
                                    // connection.
                                    break;
                                }
                            }
                            catch (SqlException excep)
                            {
                                // The key name in parentheses and a "<br />" separator show which
                                // database failed. continue skips adding that database to
                                // dbConnections, and finally still runs.
                                errMsg = errMsg + "(" + ConfigurationManager.AppSettings.Keys[i].ToString() + ") " + excep.Message + "<br />";
                                continue;
                            }
                            finally
                            {
                                comm.Connection.Close();
                            }
                        }

                        // Reached after a successful call, and in special mode for every entry;
                        // Contains keeps the list free of duplicates.
                        if (!dbConnections.Contains(ConfigurationManager.AppSettings.Keys[i].ToString()))
                        {
                            dbConnections.Add(ConfigurationManager.AppSettings.Keys[i].ToString());
                        }
                    }
                }
            }
            catch(Exception excep)
            {
                // Errors outside the per-database SqlException handler end here with only their
                // message, for example a failed cast of the return value.
                errMsg = excep.Message;
                return false;
            }
            

            // The order of checks is: a rejection message wins, then "every configured database
            // failed", then "nothing configured".
            if (!string.IsNullOrEmpty(komunikat))
            {
                errMsg = komunikat;
                return false;
            }
            if (dbConnections.Count <= 0 && cnt > 0)
            {
                errMsg = "Niepoprawny login lub hasło (brak połączeń do bazy)." + (("<br />" + errMsg == null) ? "" : ("<br />" + errMsg));
                return false;
            }
            if (dbConnections.Count <= 0)
            {
                errMsg = "Nie odnaleziono połączeń do bazy w konfiguracji";
                return false;
            }


            HttpContext.Current.Session["LOGIN"] = userLogin;
            HttpContext.Current.Session["PASSWORD"] = userPasswd;
            // Session["CS"] holds setting names, not connection strings; LogowanieJednaFirma
            // matches them against connString keys.
            HttpContext.Current.Session["CS"] = dbConnections;

            return true;
        }

        /// <summary>
        /// Directory sign-in. Unless logowanieSpecjalne is set, it first checks in the default
        /// database that the login is not blocked. It then asks each LDAP_n directory for the
        /// account, applying the optional password-change, active-account and expiry checks. Each
        /// directory that accepts the user adds its LDAP_n_CS values to Session["CS"]. The outcome
        /// is logged as "ZALOGOWANO" or "BLAD". With logowanieSpecjalne only the emptiness checks
        /// run before the session is filled.
        /// </summary>
        private static bool SprawdzPoprawnoscLDAP(string userLogin, string userPasswd, ref string errMsg, bool logowanieSpecjalne)
        {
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

            if (!logowanieSpecjalne)
            {
                //sczytywanie danych o polaczeniach                
                if (ConfigurationManager.AppSettings["connString"] == null)
                {
                    // A missing connString setting throws instead of returning false, so the
                    // exception reaches the caller of UserAuthenticate.
                    throw new Exception("Brak domyślnej bazy w AppSettings, connString = null");
                }
                string pwdEncrypted = ConfigurationManager.AppSettings["HASLO_DO_BAZY"];
                string haslo = "";
                try
                {
                    // This path decrypts with SzyfrowanieHasel.DeszyfrujHaslo, not with the
                    // Base64/Odszyfruj choice used by the other methods; a failure is rethrown
                    // with a prefix.
                    haslo = SzyfrowanieHasel.DeszyfrujHaslo(pwdEncrypted);
                }
                catch (Exception excep)
                {
                    throw new Exception("Błąd podczas odczytu hasła bazy: " + excep.ToString());
                }
                string connString = ConfigurationManager.AppSettings["connString"].ToString();
                connString = connString + WartoscLoginu(userLogin) + ";packet size=4096;persist security info=True;password=" + haslo;

                //sprawdzenie czy użytkownik nie jest zablokowany                
                SqlCommand comm = new SqlCommand();
                // A positive return code from dbo.LOG_AUTORYZACJI_LDAP_SPRAWDZ refuses the login,
                // with @P_KOMUNIKAT as the reason; a SqlException also refuses it.
                comm.CommandText = "dbo.LOG_AUTORYZACJI_LDAP_SPRAWDZ";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Connection = new SqlConnection(connString);
                comm.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
                comm.Parameters.Add("@P_KOMUNIKAT", SqlDbType.VarChar, 256);
                comm.Parameters["@P_KOMUNIKAT"].Direction = ParameterDirection.Output;
                comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 4);
                comm.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

                comm.Parameters["@P_LOGIN"].Value = userLogin;

                // udaloSie first tracks this block check; it is reset and reused later as the
                // overall result.
                bool udaloSie = true;
                string komunikat = "";
                try
                {
                    comm.Connection.Open();
                    comm.ExecuteNonQuery();

                    if ((int)(comm.Parameters["@RETURN_VALUE"].Value) > 0)
                    {
                        if (comm.Parameters["@P_KOMUNIKAT"].Value != null && comm.Parameters["@P_KOMUNIKAT"].Value.ToString().Trim() != "")
                            komunikat = comm.Parameters["@P_KOMUNIKAT"].Value.ToString();
                        else
                            komunikat = "Błąd sprawdzenia czy użytkownik zablokowany: brak komunikatu z procedury";

                        udaloSie = false;
                    }
                }
                catch (SqlException excep)
                {
                    komunikat = "Błąd sprawdzenia czy użytkownik zablokowany: " + excep.Message;
                    udaloSie = false;
                }
                finally
                {
                    comm.Connection.Close();
                }

                if (!udaloSie)
                {
                    errMsg = komunikat;
                    return false;
                }

                //pobieranie informacji o katalogach LDAP
                SortedList ldapPar = new SortedList();
                // Builds a SortedList keyed by the directory number n for every LDAP_n whose
                // _KATALOG is also set. Each entry's connection list receives the value of every
                // setting whose key contains "LDAP_n_CS".
                if (ConfigurationManager.AppSettings == null)
                {
                    return false;
                }
                for (int i = 1; i <= 9; i++)
                {
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString()] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG"] != null)
                    {
                        LDAP.LDAPParametry par = new LDAP.LDAPParametry();
                        par.KatalogGlowny = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG"];
                        par.Serwer = ConfigurationManager.AppSettings["LDAP_" + i.ToString()];
                        for (int j = 0; j < ConfigurationManager.AppSettings.Count; j++)
                        {
                            if (ConfigurationManager.AppSettings.Keys[j] != null && ConfigurationManager.AppSettings.Keys[j].IndexOf("LDAP_" + i.ToString() + "_CS") >= 0)
                            {
                                par.ConnectionStrings.Add(ConfigurationManager.AppSettings[ConfigurationManager.AppSettings.Keys[j]]);
                            }
                        }
                        ldapPar.Add(i, par);
                    }
                }
                // Without any complete LDAP_n pair the sign-in fails before any directory is
                // asked.
                if (ldapPar.Count <= 0)
                {
                    errMsg = "Nie odnaleziono / nie pełna configuracja LDAP";
                    return false;
                }


                // Each optional check is on only when its setting equals "T" after trimming and
                // upper-casing; a missing setting or any other value turns it off.
                bool sprDa = false;
                if (ConfigurationManager.AppSettings["LDAP_SPRAWDZ_DATE"] != null)
                {
                    sprDa = ConfigurationManager.AppSettings["LDAP_SPRAWDZ_DATE"].ToString().Trim().ToUpper() == "T";
                }
                bool sprAk = false;
                if (ConfigurationManager.AppSettings["LDAP_SPRAWDZ_AKTYWNY"] != null)
                {
                    sprAk = ConfigurationManager.AppSettings["LDAP_SPRAWDZ_AKTYWNY"].ToString().Trim().ToUpper() == "T";
                }

                bool sprHas = false;
                if (ConfigurationManager.AppSettings["LDAP_SPRAWDZ_DO_ZMIANY"] != null)
                {
                    sprHas = ConfigurationManager.AppSettings["LDAP_SPRAWDZ_DO_ZMIANY"].ToString().Trim().ToUpper() == "T";
                }

                bool udaloAutoryzacja = false;
                udaloSie = false; // logowanie udane tylko po znalezieniu konta w którymś katalogu LDAP
                bool blednoPodanyLogin = false;
                string komZLDAPa = "";
                ArrayList komunikatyZLDAPow = new ArrayList();
                // Entries are fetched by key 1 through Count, so each directory is visited only
                // when the configured numbers start at 1 with no gap. The loop does not stop at
                // the first match: every directory is asked, and each accepting one contributes
                // its connections.
                for (int i = 1; i <= ldapPar.Count; i++)
                {
                    bool znalezionyLDAP = false;
                    string komunikat2 = "";
                    // The per-directory message and the lookup message are reset each round so
                    // that one directory's text does not carry into the next.
                    komZLDAPa = "";

                    try
                    {
                        // using disposes LDAPMetody even when continue or an exception leaves the
                        // block.
                        using (LDAP.LDAPMetody ldapMetody = new LDAP.LDAPMetody())
                        {
                            ldapMetody.LoginZalogowanegoUzytkownika = userLogin;
                            ldapMetody.Haslo = userPasswd;
                            ldapMetody.Server = ((LDAP.LDAPParametry)ldapPar[i]).Serwer;
                            ldapMetody.SciezkaKataloguGlownego = ((LDAP.LDAPParametry)ldapPar[i]).KatalogGlowny;

                            // A null result means the account was not found in this directory;
                            // komZLDAPa receives any message from the lookup.
                            LDAP.LDAPPracownik prac = ldapMetody.PobierzPracownika(userLogin, ref komZLDAPa);
                            if (prac != null)
                            {
                                znalezionyLDAP = true;
                            }



                            if (!znalezionyLDAP)
                            {
                                // A not-found account sets blednoPodanyLogin. That flag only
                                // chooses the final message when no directory produced a more
                                // specific one.
                                blednoPodanyLogin = true;
                                continue;
                            }

                            // The checks run in order and each one clears znalezionyLDAP, so only
                            // the first failing check gives its message. A required password
                            // change points to ADRES_STRONY_DO_ZMIANY_HASLA, or to a built-in
                            // address when that setting is blank.
                            if (znalezionyLDAP && sprHas && prac.HasloDoZmiany)
                            {
                                if (ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"] == null || string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString()))
                                {
                                    komunikat2 = "Przed zalogowaniem należy zmienić hasło na stronie: <a href=http://zmiana-hasla.example>http://zmiana-hasla.example</a> (" + ldapMetody.Server + ")";
                                }
                                else
                                {
                                    komunikat2 = "Przed zalogowaniem należy zmienić hasło na stronie: <a href=" + ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString() + ">" + ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString() + "</a> (" + ldapMetody.Server + ")";
                                }

                                znalezionyLDAP = false;
                            }

                            if (znalezionyLDAP && sprAk && !prac.KontoAktywne)
                            {
                                komunikat2 = "Użytkownik nieaktywny (" + ldapMetody.Server + ")";
                                znalezionyLDAP = false;
                            }

                            if (znalezionyLDAP && sprDa)
                            {
                                DateTime ww = prac.DataWaznosciHasla;
                                // DateTime.MinValue marks an unknown expiry, so the comparison
                                // runs only for a real date. An expiry before today's date, such
                                // as yesterday, blocks the sign-in; an expiry falling on today
                                // still passes.
                                if (ww > DateTime.MinValue)
                                {
                                    if (ww < DateTime.Now.Date)
                                    {
                                        komunikat2 = "Minęła data ważności hasła " + ww.ToString("yyyy-MM-dd") + ", należy zmienić hasło, do chwili zmiany hasła logowanie nie będzie możliwe (" + ldapMetody.Server + ")";
                                        znalezionyLDAP = false;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // The full exception text becomes this directory's message, and it is
                        // reported only if no directory accepts the user.
                        komunikat2 = "Błąd łączenia do LDAP: " + excep.ToString();
                    }

                    // Merges this directory's connection list into any list already in
                    // Session["CS"], left by an earlier directory or an earlier sign-in, and skips
                    // duplicates.
                    if (znalezionyLDAP)
                    {
                        udaloSie = true;
                        ArrayList connectionStrings = new ArrayList();
                        if (HttpContext.Current.Session["CS"] != null)
                        {
                            connectionStrings = (ArrayList)HttpContext.Current.Session["CS"];
                        }

                        for (int j = 0; j < ((LDAP.LDAPParametry)ldapPar[i]).ConnectionStrings.Count; j++)
                        {
                            if (!connectionStrings.Contains(((LDAP.LDAPParametry)ldapPar[i]).ConnectionStrings[j]))
                            {
                                connectionStrings.Add(((LDAP.LDAPParametry)ldapPar[i]).ConnectionStrings[j]);
                            }
                        }

                        HttpContext.Current.Session["CS"] = connectionStrings;
                    }
                    else if (komunikat2 != "")
                        komunikatyZLDAPow.Add(komunikat2);
                }

                //zapis do bazy informacji o zalogowaniu
                SqlCommand comm2 = new SqlCommand();
                // The same log procedure records both outcomes; @P_OPERACJA is set in the branch
                // below.
                comm2.CommandText = "dbo.LOG_AUTORYZACJI_LDAP_BATCH";
                comm2.CommandType = CommandType.StoredProcedure;
                comm2.Connection = new SqlConnection(connString);
                comm2.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
                comm2.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 12);
                comm2.Parameters.Add("@P_ADRES_IP", SqlDbType.VarChar, 40);
                comm2.Parameters.Add("@P_ADRES_MAC", SqlDbType.VarChar, 40);
                comm2.Parameters.Add("@P_KOMUNIKAT", SqlDbType.VarChar, 256);
                comm2.Parameters["@P_KOMUNIKAT"].Direction = ParameterDirection.Output;
                comm2.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 4);
                comm2.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

                comm2.Parameters["@P_LOGIN"].Value = userLogin;
                comm2.Parameters["@P_ADRES_IP"].Value = HttpContext.Current.Request.UserHostAddress;

                // The failure text is chosen in this order: collected directory messages, one per
                // line, come first; then the wrong-login text if some directory did not find the
                // account; otherwise a generic text. Each is appended to whatever errMsg held on
                // entry.
                if (!udaloSie)
                {
                    if (komunikatyZLDAPow.Count > 0)
                    {
                        for (int i = 0; i < komunikatyZLDAPow.Count; i++)
                        {
                            errMsg = errMsg + komunikatyZLDAPow[i].ToString() + "\n";
                        }
                    }
                    else if (blednoPodanyLogin)
                    {
                        errMsg = errMsg + "Autoryzacja nie powiodła się, niepoprawna nazwa użytkownika lub hasło.";
                    }
                    else
                        errMsg = errMsg + "Autoryzacja nie powiodła się (brak komunikatu)";

                    komunikat = "";
                    //zapis błędu do bazy
                    try
                    {
                        comm2.Parameters["@P_OPERACJA"].Value = "BLAD";
                        comm2.Connection.Open();
                        comm2.ExecuteNonQuery();

                        // Only return code 4 produces an extra message, which is appended after
                        // two HTML line breaks; any other code adds nothing.
                        if ((int)(comm2.Parameters["@RETURN_VALUE"].Value) == 4)
                        {
                            if (comm2.Parameters["@P_KOMUNIKAT"].Value != null && comm2.Parameters["@P_KOMUNIKAT"].Value.ToString().Trim() != "")
                                komunikat = comm2.Parameters["@P_KOMUNIKAT"].Value.ToString();
                            else
                                komunikat = "Błąd aktualizacji czy użytkownik zablokowany: brak komunikatu z procedury";
                        }
                    }
                    catch (SqlException excep)
                    {
                        // A logging failure does not change the false result; its message is
                        // appended in the same way.
                        komunikat = "Błąd sprawdzenia czy użytkownik zablokowany: " + excep.Message;
                    }
                    finally
                    {
                        comm2.Connection.Close();
                    }

                    if (!string.IsNullOrWhiteSpace(komunikat))
                    {
                        errMsg = errMsg + "<br /><br />" + komunikat;
                    }

                    return false;
                }
                else
                {
                    //zapis informacji o zalogowaniu 
                    try
                    {
                        // On this path a failure to log throws, so a user accepted by LDAP ends
                        // with an exception instead of true.
                        comm2.Parameters["@P_OPERACJA"].Value = "ZALOGOWANO";
                        comm2.Connection.Open();
                        comm2.ExecuteNonQuery();
                    }
                    catch (SqlException excep)
                    {
                        throw new Exception("Błąd aktualizacji informacji o zalogowaniu: " + excep.Message);
                    }
                    finally
                    {
                        comm2.Connection.Close();
                    }
                }
            }



            // Reached after a successful directory sign-in, or directly in special mode; the plain
            // password is kept in the session.
            HttpContext.Current.Session["LOGIN"] = userLogin;
            HttpContext.Current.Session["PASSWORD"] = userPasswd;

            return true;
        }

        /// <summary>
        /// Redirect variant for a user whose login is already known. It parses ID_FIRMY, STRONA,
        /// BAZA and STATUS from the same encoded, '|'-separated format as UserAuthenticate and
        /// ignores other keys, ID_SESJI included. It resolves the database the same way and runs
        /// UstawParametry and UstawDaneDodatkowe under userLogin. No session id is checked. Success
        /// issues a fresh 25-minute forms ticket.
        /// </summary>
        public static bool UstawParametryPrzekierowania(string userLogin, string parametry, ref string err)
        {
            string p = "";

            try
            {
                p = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(HttpUtility.UrlDecode(parametry)));
            }
            catch (Exception excep)
            {
                err = "Błąd podczas konwersji parametrów: " + excep.ToString();
                return false;
            }

            string[] param = p.Split('|');

            Guid idSesji = Guid.Empty;
            Guid idFirmy = Guid.Empty;
            string status = "";
            string strona = "";
            string baza = "";

            try
            {
                for (int i = 0; i < param.Length; i++)
                {
                    switch (param[i].Substring(0, param[i].IndexOf("=")))
                    {
                        case "ID_FIRMY":
                            idFirmy = new Guid(param[i].Substring(param[i].IndexOf("=") + 1));
                            break;
                        case "STATUS":
                            status = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                        case "STRONA":
                            strona = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                        case "BAZA":
                            baza = param[i].Substring(param[i].IndexOf("=") + 1);
                            break;
                    }
                }
            }
            catch (Exception excep)
            {
                err = "Błąd podczas przypisywania wartości do parametrów: " + excep.ToString();
                return false;
            }
            if (idFirmy == Guid.Empty)
            {
                err = "Brak ID_FIRMY";
                return false;
            }
            if (strona == "")
            {
                err = "Brak strony docelowej";
                return false;
            }
            if (baza == "")
            {
                err = "Brak bazy";
                return false;
            }

            // Year and month are not read on this path, so they are left unset on the new object.
            ParametryPrzekierowania pp = new ParametryPrzekierowania();
            pp.Strona = strona;
            pp.Status = status;
            HttpContext.Current.Session["PARAMETRY_PRZEKIEROWANIA"] = pp;
            HttpContext.Current.Session["PARAMETRY_PRZEKIEROWANIA"] = pp;

            //pobranie connectionString-a
            string connString = "";
            for (int i = 1; i <= 9; i++)
            {
                if (connString != "")
                    break;

                if (ConfigurationManager.AppSettings["LDAP_" + i.ToString()] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG"] != null)
                {
                    for (int j = 0; j < ConfigurationManager.AppSettings.Count; j++)
                    {
                        if (ConfigurationManager.AppSettings.Keys[j] != null && ConfigurationManager.AppSettings.Keys[j].IndexOf("LDAP_" + i.ToString() + "_CS") >= 0)
                        {
                            string key = ConfigurationManager.AppSettings[ConfigurationManager.AppSettings.Keys[j]];
                            if (ConfigurationManager.AppSettings[key] != null && ConfigurationManager.AppSettings[key].ToUpper().IndexOf("CATALOG=" + baza.ToUpper()) >= 0)
                            {
                                connString = ConfigurationManager.AppSettings[key];
                                break;
                            }
                        }
                    }
                }
            }

            // As in UserAuthenticate, a BAZA that matches no LDAP_n_CS target ends the call here.
            if (connString == "")
            {
                err = "Nie odnaleziono połączenia dla bazy: " + baza;
                return false;
            }

            string pwd = "";
            try
            {
                string pwdEncrypted = ConfigurationManager.AppSettings["HASLO_DO_BAZY"].ToString();

                if (pwdEncrypted.StartsWith("Base64"))
                {
                    pwd = GalleLio.Szyfrowanie.DeszyfrujBase64(pwdEncrypted.Substring(6));
                }
                else
                {
                    pwd = GalleLio.Szyfrowanie.Odszyfruj(pwdEncrypted);
                }
            }
            catch (Exception excep)
            {
                err = Wspolne.FormatError("Błąd odczytu hasła do bazy: " + excep.ToString());
                return false;
            }

            // userLogin from the caller, not a value from the parameters, becomes the user id of
            // the connection.
            connString = connString + WartoscLoginu(userLogin) + ";packet size=4096;persist security info=True;password=" + pwd;

            HttpContext.Current.Session["PASSWORD"] = null;
            HttpContext.Current.Session["ID_FIRMY"] = idFirmy;

            if (!UstawParametry(ref err, connString))
            {
                err = "Błąd podczas ustawiania parametrów: " + err;
                return false;
            }

            bool retValue = false;

            if (UstawDaneDodatkowe(ref err, connString, idFirmy))
            {
                retValue = true;
            }
            else
            {
                err = "Błąd podczas ustawiania parametrów dodatkowych: " + err;
                return false;
            }

            if (retValue)
            {
                string userData = "ApplicationSpecific data for this user.";
                string encTicket = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, userLogin, DateTime.Now, DateTime.Now.AddMinutes(25), true, userData, FormsAuthentication.FormsCookiePath));
                HttpContext.Current.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, encTicket));
                return true;
            }
            else
                return false;
        }



        //metoda pobierająca informację o uprawnieniach, danych użytkowniku
        public static bool UstawParametry(ref string errMsg, string ConnectionString)
        {
            // Runs WEB_LOGIN_UZYTKOWNIK with the client address and Session["ID_FIRMY"] as inputs.
            // It copies the user id, names, admin flag and login from the outputs into the
            // session, together with the connection string. Session["ID_FIRMY"] must already hold
            // a Guid; a missing value makes the unboxing cast throw, and the outer catch reports
            // it.
            try
            {
                SqlCommand comm = new SqlCommand();
                SqlConnection conn = new SqlConnection(ConnectionString);
                comm.Connection = conn;
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = "WEB_LOGIN_UZYTKOWNIK";

                comm.Parameters.Add("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16);
                comm.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16);
                comm.Parameters.Add("@P_IMIE", SqlDbType.VarChar, 20);
                comm.Parameters.Add("@P_NAZWISKO", SqlDbType.VarChar, 30);
                comm.Parameters.Add("@P_ADMINISTRATORZY", SqlDbType.Char, 1);
                comm.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 30);
                comm.Parameters.Add("@P_ADRES_IP", SqlDbType.VarChar, 40);
                comm.Parameters.Add("@P_ID_FIRMY_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16);
                comm.Parameters.Add("@P_HASLO_TYMCZASOWE", SqlDbType.VarChar, 1);

                comm.Parameters["@P_ID_UZYTKOWNIKA"].Direction = ParameterDirection.Output;
                comm.Parameters["@P_ID_FIRMY"].Direction = ParameterDirection.Output;
                comm.Parameters["@P_IMIE"].Direction = ParameterDirection.Output;
                comm.Parameters["@P_NAZWISKO"].Direction = ParameterDirection.Output;
                comm.Parameters["@P_ADMINISTRATORZY"].Direction = ParameterDirection.Output;
                comm.Parameters["@P_LOGIN"].Direction = ParameterDirection.Output;
                comm.Parameters["@P_HASLO_TYMCZASOWE"].Direction = ParameterDirection.Output;

                comm.Parameters["@P_ADRES_IP"].Value = HttpContext.Current.Request.UserHostAddress;
                comm.Parameters["@P_ID_FIRMY_UZYTKOWNIKA"].Value = (Guid)HttpContext.Current.Session["ID_FIRMY"];

                try
                {
                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                }
                catch (SqlException excep)
                {   //wyjątek
                    errMsg = excep.Message;
                    return false;
                }
                finally
                {
                    comm.Connection.Close();
                }

                // Session.Add replaces an existing item with the same name, so LOGIN here
                // overwrites the value set by the credential check with the login the database
                // returned.
                HttpContext.Current.Session.Add("ID_UZYTKOWNIKA", comm.Parameters["@P_ID_UZYTKOWNIKA"].Value);
                // A NULL name output arrives as DBNull, whose ToString is empty, so the session
                // receives an empty string.
                HttpContext.Current.Session.Add("IMIE", comm.Parameters["@P_IMIE"].Value.ToString());
                HttpContext.Current.Session.Add("NAZWISKO", comm.Parameters["@P_NAZWISKO"].Value.ToString());
                HttpContext.Current.Session.Add("GRUPA_ADMIN", comm.Parameters["@P_ADMINISTRATORZY"].Value.ToString());
                HttpContext.Current.Session.Add("CONNECTION_STRING", ConnectionString);
                HttpContext.Current.Session.Add("ZALOGOWANY", "UZYTKOWNIK");
                HttpContext.Current.Session.Add("ID_APLIKACJI", "00000000-0000-0000-0000-000000000000");
                HttpContext.Current.Session.Add("LOGIN", comm.Parameters["@P_LOGIN"].Value.ToString());

                string autoryzacja = "";
                if (ConfigurationManager.AppSettings != null && ConfigurationManager.AppSettings["AUTORYZACJA"] != null)
                {
                    autoryzacja = ConfigurationManager.AppSettings["AUTORYZACJA"].ToUpper().Trim();
                }

                // In LDAP mode the HASLO_TYMCZASOWE flag from the database is ignored and always
                // stored as false. Otherwise it is true only for "T", in any case.
                if (autoryzacja == "LDAP")
                {
                    HttpContext.Current.Session.Add("HASLO_TYMCZASOWE", false);
                }
                else
                {
                    HttpContext.Current.Session.Add("HASLO_TYMCZASOWE", (comm.Parameters["@P_HASLO_TYMCZASOWE"].Value.ToString().ToUpper() == "T"));
                }
            }
            catch (Exception excep)
            {   //wyjatek
                errMsg = excep.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Metoda pobiera dane dodatkowe podczas logowania
        /// </summary>
        /// <param name="errMsg">komunikat o błędzie</param>
        /// <param name="ConnectionString">connection string do bazy</param>
        /// <param name="idFirmy">ID firmy</param>
        /// <returns>true jeżeli dane zostały ustawione</returns>
        public static bool UstawDaneDodatkowe(ref string errMsg, string ConnectionString, Guid idFirmy)
        {
            // Loads company data through Data.GetTable and uses only the first row. The null tests
            // run before any session write, but a later Guid conversion failure can leave
            // NAZWA_FIRMY and DOMENA already written.
            try
            {
                DataTable dataTable = new DataTable();

                SqlCommand comm = new SqlCommand
                {
                    Connection = new SqlConnection(ConnectionString),
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.LOGOWANIE_DANE_DODATKOWE_LIST",
                    Parameters = 
                        {
                            { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16 }
                        }
                };
                comm.Parameters["@P_ID_FIRMY"].Value = idFirmy;

                // Data.GetTable fills the table and supplies errMsg when it fails.
                if (!Data.GetTable(comm, dataTable, ref errMsg))
                {
                    return false;
                }

                // An empty result is an error; no default values are used.
                if (dataTable.Rows.Count <= 0)
                {
                    errMsg = "Brak danych dodatkowych podczas logowania";
                    return false;
                }
                if (dataTable.Rows[0]["NAZWA_FIRMY"] == null)
                {
                    errMsg = "Brak nazwy firmy w danych dodatkowych podczas logowania";
                    return false;
                }
                if (dataTable.Rows[0]["DOMENA"] == null)
                {
                    errMsg = "Brak domeny firmy w danych dodatkowych podczas logowania";
                    return false;
                }
                if (dataTable.Rows[0]["ID_KTH_ALT_FIRMY"] == null)
                {
                    errMsg = "Brak ID_KTH_ALT_FIRMY firmy w danych dodatkowych podczas logowania";
                    return false;
                }
                if (dataTable.Rows[0]["SYNORIX_ID_FIRMY"] == null)
                {
                    errMsg = "Brak SYNORIX_ID_FIRMY firmy w danych dodatkowych podczas logowania";
                    return false;
                }
                if (dataTable.Rows[0]["ID_PRACOWNIKA"] == null)
                {
                    errMsg = "Brak ID_PRACOWNIKA firmy w danych dodatkowych podczas logowania";
                    return false;
                }

                HttpContext.Current.Session["NAZWA_FIRMY"] = dataTable.Rows[0]["NAZWA_FIRMY"].ToString();
                HttpContext.Current.Session["DOMENA"] = dataTable.Rows[0]["DOMENA"].ToString();
                // The three id columns are parsed from their text form. Text that is not a Guid
                // makes the constructor throw, and the catch reports it with its prefix.
                HttpContext.Current.Session["ID_KTH_ALT_FIRMY"] = new Guid(dataTable.Rows[0]["ID_KTH_ALT_FIRMY"].ToString());
                HttpContext.Current.Session["SYNORIX_ID_FIRMY"] = new Guid(dataTable.Rows[0]["SYNORIX_ID_FIRMY"].ToString());
                HttpContext.Current.Session["ID_PRACOWNIKA"] = new Guid(dataTable.Rows[0]["ID_PRACOWNIKA"].ToString());
            }
            catch (Exception excep)
            {   //błąd
                errMsg = "Błąd podczas odczytu dodatkowych parametrów logowania: " + excep.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logowanie się do aplikacji jeżeli użytkownik w LDAP-ie jest tylko jedna firma
        /// </summary>
        /// <param name="err">komunikat o błędzie</param>
        /// <returns>true jeżeli zalogowano do jedynej firmy użytkownika</returns>
        public static bool LogowanieJednaFirma(ref string err)
        {
            // Finds every company the signed-in user can enter across the allowed databases. Only
            // when exactly one exists does it complete the sign-in to it: employee id, the user's
            // ID_KTH_ALT, user parameters, the training check and the session id. It needs
            // Session["LOGIN"]. When zero or several companies are found it returns false and
            // leaves err untouched.
            try
            {
                SortedList connections = new SortedList();
                SortedList connectionsFirm = new SortedList();
                SortedList amainStatusi = new SortedList();
                ArrayList connectionsFilter = new ArrayList();

                if (HttpContext.Current.Session["CS"] != null && HttpContext.Current.Session["CS"] is ArrayList)
                {
                    connectionsFilter = (ArrayList)HttpContext.Current.Session["CS"];
                }

                if (ConfigurationManager.AppSettings == null)
                {
                    return false;
                }
                for (int i = 0; i < ConfigurationManager.AppSettings.Count; i++)
                {
                    // Keys are matched with IndexOf, so "connString" anywhere in a key counts. The
                    // SortedList orders the entries by key name, and databases are visited in that
                    // order.
                    if (ConfigurationManager.AppSettings.Keys[i] != null && ConfigurationManager.AppSettings.Keys[i].IndexOf("connString") >= 0)
                    {
                        if (connectionsFilter.Count == 0 || connectionsFilter.Contains(ConfigurationManager.AppSettings.Keys[i]))
                        {
                            connections.Add(ConfigurationManager.AppSettings.Keys[i], ConfigurationManager.AppSettings[ConfigurationManager.AppSettings.Keys[i]]);
                        }
                    }
                }

                string pwd = "";
                try
                {
                    string pwdEncrypted = ConfigurationManager.AppSettings["HASLO_DO_BAZY"].ToString();

                    if (pwdEncrypted.StartsWith("Base64"))
                    {
                        pwd = GalleLio.Szyfrowanie.DeszyfrujBase64(pwdEncrypted.Substring(6));
                    }
                    else
                    {
                        pwd = GalleLio.Szyfrowanie.Odszyfruj(pwdEncrypted);
                    }
                }
                catch (Exception excep)
                {
                    err = "Błąd odczytu hasła do bazy: " + excep.ToString();
                    return false;
                }

                //Sprawdzenie w jakich firmach pracuje użytkownik
                SqlConnection connection = new SqlConnection();
                KOLKaP.DsKolkap dsKolkap = new KOLKaP.DsKolkap();
                SqlCommand comm = new SqlCommand();
                comm.CommandText = "dbo.[FIRMY_LIST_LOGOWANIE]";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Connection = connection;
                // One connection and one command are reused for every database. Only
                // ConnectionString changes, and the typed table is cleared before each query.
                comm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));

                SortedList items = new SortedList();
                for (int i = 0; i < connections.Count; i++)
                {
                    // Session["LOGIN"] must be set by the earlier sign-in; a null value throws and
                    // reaches the outer catch.
                    connection.ConnectionString = connections.GetByIndex(i).ToString() + WartoscLoginu(HttpContext.Current.Session["LOGIN"].ToString()) + ";packet size=4096;persist security info=True;password=" + pwd;
                    dsKolkap.FIRMY_LIST_LOGOWANIE.Rows.Clear();

                    // A failure in any database stops the whole search with the error from
                    // Data.GetTable.
                    if (!Data.GetTable(comm, dsKolkap.FIRMY_LIST_LOGOWANIE, ref err))
                    {
                        return false;
                    }

                    for (int ii = 0; ii < dsKolkap.FIRMY_LIST_LOGOWANIE.Rows.Count; ii++)
                    {
                        // Only rows whose CONNECTION is empty count as companies of this database.
                        // The first database for each ID_FIRMY is remembered, and the display name
                        // gets the result of Wspolne.ZwrocWartosc for "initial catalog=" appended
                        // in parentheses.
                        if (dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["CONNECTION"].ToString() == "")
                        {
                            if (!connectionsFirm.ContainsKey(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"]))
                                connectionsFirm.Add(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"], connection.ConnectionString);
                            dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["CONNECTION"] = connection.ConnectionString;
                            dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["NAZWA"] = dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["NAZWA"].ToString() + "  (" + Wspolne.ZwrocWartosc(connection.ConnectionString, "initial catalog=") + ")";
                            // items is keyed by the upper-cased ID_FIRMY text, so the same company
                            // found in two databases counts once; a blank id is skipped.
                            if (dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"].ToString().Trim() != "" && !items.ContainsKey(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"].ToString().ToUpper()))
                                items.Add(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"].ToString().ToUpper(), new FirmyDane(new Guid(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"].ToString()), new Guid(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_KTH_ALT"].ToString()), dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["LOGOWANIE_W_ZASTEPSTWIE"].ToString(), dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["NAZWA"].ToString()));
                        }
                        // DOMENA is recorded for every row, including rows with CONNECTION set,
                        // and the first value for each company wins.
                        if (!amainStatusi.ContainsKey(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"]))
                        {
                            amainStatusi.Add(dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["ID_FIRMY"], dsKolkap.FIRMY_LIST_LOGOWANIE.Rows[ii]["DOMENA"].ToString());
                        }
                    }
                }

                // Example: one company found in two databases gives items.Count 1 and the method
                // continues; two different companies give 2 and the method returns false.
                if (items.Count != 1)
                    return false;

                FirmyDane item = (FirmyDane)items.GetByIndex(0);
                // the rest runs in the database where the company was found
                connection.ConnectionString = connectionsFirm[item.ID_FIRMY].ToString();
                // ID_FIRMY is written before comm3 and UstawParametry, which both read it from the
                // session.
                HttpContext.Current.Session["ID_FIRMY"] = item.ID_FIRMY;
                HttpContext.Current.Session["NAZWA_FIRMY"] = item.NAZWA;
                HttpContext.Current.Session["ID_KTH_ALT_FIRMY"] = item.ID_KH_ALT_FIRMY;



                SqlCommand comm2 = new SqlCommand();
                comm2.CommandText = "dbo.[FN_ZWROC_ID_PRACOWNIKA]";
                comm2.CommandType = CommandType.StoredProcedure;
                comm2.Connection = connection;
                comm2.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.UniqueIdentifier, 16, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                comm2.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));

                comm2.Parameters["@P_ID_FIRMY"].Value = item.ID_FIRMY;

                Data.WykonajCommand(comm2, ref err);

                // The decision rests on @RETURN_VALUE: DBNull means the user is not an employee of
                // this company.
                if (comm2.Parameters["@RETURN_VALUE"].Value != DBNull.Value)
                {
                    HttpContext.Current.Session["ID_PRACOWNIKA"] = new Guid(comm2.Parameters["@RETURN_VALUE"].Value.ToString());
                }
                else
                {
                    err = "Nie jesteś pracownikiem tej firmy";
                    return false;
                }

                SqlCommand comm3 = new SqlCommand();
                comm3.CommandText = "FN_ZWROC_ID_KTH_ALT_UZYTKOWNIKA";
                comm3.CommandType = CommandType.StoredProcedure;

                comm3.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                comm3.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.UniqueIdentifier, 16, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                comm3.Parameters["@P_ID_FIRMY"].Value = new Guid(HttpContext.Current.Session["ID_FIRMY"].ToString());
                comm3.Connection = connection;

                // A failed call is reported here, wrapped by Wspolne.FormatJQueryError.
                if (!Data.WykonajCommand(comm3, ref err))
                {
                    err = Wspolne.FormatJQueryError("Błąd podczas pobierania ID_KTH_ALT użytkownika: " + err);
                    return false;
                }
                // DBNull means no ID_KTH_ALT was found. A value that is not a Guid throws, and the
                // inner catch reports it.
                if (comm3.Parameters["@RETURN_VALUE"].Value != DBNull.Value)
                {
                    try
                    {
                        HttpContext.Current.Session["ID_KTH_ALT"] = new Guid(comm3.Parameters["@RETURN_VALUE"].Value.ToString());
                    }
                    catch (Exception excep)
                    {
                        err = "Błąd podczas przypisywania ID_KTH_ALT użytkownika: " + excep.ToString();
                        return false;
                    }
                }
                else
                {
                    err = "Nie odnaleziono ID_KTH_ALT użytkownika.";
                    return false;
                }

                // UstawParametry now runs against the chosen company's database and reads the
                // ID_FIRMY just set.
                if (!UstawParametry(ref err, connection.ConnectionString))
                {
                    return false;
                }

                //sprawdzenie czy użytkownik ma dostęp
                if (!SprawdzUprawnieniaPBI(connection.ConnectionString, ref err))
                {
                    // A refused training check clears SYNORIX_URL, SPRAWDZAJ_SZKOLENIE_PBI and
                    // SYNORIX_ID_FIRMY before returning.
                    HttpContext.Current.Session["SYNORIX_URL"] = null;
                    HttpContext.Current.Session["SPRAWDZAJ_SZKOLENIE_PBI"] = null;
                    HttpContext.Current.Session["SYNORIX_ID_FIRMY"] = null;
                    return false;
                }
                // Falls back to the literal "brak_domeny" when no DOMENA was recorded for the
                // company.
                if (amainStatusi[HttpContext.Current.Session["ID_FIRMY"]] != null)
                {
                    HttpContext.Current.Session["DOMENA"] = amainStatusi[HttpContext.Current.Session["ID_FIRMY"]];
                }
                else
                {
                    HttpContext.Current.Session["DOMENA"] = "brak_domeny";
                }
                HttpContext.Current.Session["FIRMY_DANE"] = null;


                // Pobranie sesji ZENDERIO
                if (!UstawIdSesji(ref err))
                {
                    return false;
                }
            }
            catch(Exception excep)
            {   //błąd
                // Any unexpected exception, including a failed Guid parse, ends here with its full
                // text.
                err = "Bład logowania jedna firma: " + excep.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Metoda sprawdza czy użytkownik ma dostęp za pomocą SYNORIX do PowerBi
        /// </summary>
        /// <param name="connStr">connection string do bazy</param>
        /// <param name="err">komunikat o błędzie</param>
        /// <returns>true jeżeli użytkownik ma dostęp</returns>
        private static bool SprawdzUprawnieniaPBI(string connStr, ref string err)
        {
            // Sprawdzamy czy ma być sprawdzanie szkolenia w SYNORIX - opcja firmy
            string sprawdzajSzkoleniePBI = "";

            // An empty option value counts as "N". Only an exact "T" triggers the call to
            // SYNORIXMetody.PbiPobierzSzkolenie for the session login. The user is refused when
            // err is non-empty afterwards, when no result arrives, or when the entry whose IuFirmy
            // matches the SYNORIX_ID_FIRMY option carries a Komunikat. Entries that do not match,
            // or an empty list, let the user through.
            if (!Data.OdczytajOpcje("SPRAWDZAJ_SZKOLENIE_PBI", ref err, ref sprawdzajSzkoleniePBI))
            {
                err = "Błąd podczas odczytu czy sprawdzać szkolenie PBI: " + err;
                return false;
            }
            else
                sprawdzajSzkoleniePBI = String.IsNullOrEmpty(sprawdzajSzkoleniePBI) == true ? "N" : sprawdzajSzkoleniePBI;

            if (sprawdzajSzkoleniePBI == "T")
            {
                // Dodatkowa weryfikacja komunikatu zwróconego przez SYNORIX dotyczącego braku uprawnień PBI, bo "interfejs C#" nie zwraca poprawnie takiej informacji...
                SYNORIX.Klient.WebService.ObiektyXml.Szkol.Szkolenie szPBI = SYNORIXMetody.PbiPobierzSzkolenie(HttpContext.Current.Session["LOGIN"].ToString(), ref err);
                // Failure is detected by err being non-empty after the call, not by a return flag,
                // so any text in err at this point counts as a failure.
                if (err != "")
                {
                    err = "Błąd odczytu informacji o szkoleniach PBI: " + err;
                    return false;
                }
                else if (szPBI == null)
                {
                    err = "Nie uzyskano informacji o szkoleniach PBI: " + err;
                    return false;
                }
                else
                {
                    string szIuFirma = "";
                    // The matching value is another option read the same way; if the read fails,
                    // the user is refused.
                    if (!Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref szIuFirma))
                    {
                        err = "Błąd podczas odczytu IuFirmy SYNORIX: " + err;
                        return false;
                    }

                    if (szPBI.Firmy != null && szPBI.Firmy.Count > 0)
                    {
                        foreach (SYNORIX.Klient.WebService.ObiektyXml.Szkol.Firma szFirma in szPBI.Firmy)
                        {
                            // IuFirmy and the option are compared case-insensitively by
                            // upper-casing both sides.
                            if (szFirma.IuFirmy.ToUpper() == szIuFirma.ToUpper())
                            {
                                if (!String.IsNullOrEmpty(szFirma.Komunikat))
                                {
                                    err = "Komunikat SYNORIX: " + szFirma.Komunikat;
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Metoda ustawia ID_SESJI
        /// </summary>
        /// <param name="err">komunikat o błędzie</param>
        /// <returns>true jeżeli sesja została ustawiona</returns>
        private static bool UstawIdSesji(ref string err)
        {
            // Without a ZENDERIO_URL setting the method returns true and leaves
            // Session["ID_SESJI"] as it was. Otherwise the old id is cleared first, so a failed
            // fetch leaves null rather than an old value.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                return true;

            HttpContext.Current.Session["ID_SESJI"] = null;

            string id = null;

            try
            {
                // A failure is reported with only the exception message, and the session id stays
                // null.
                id = brineBex.UzytkSesje.Zwroc();
            }
            catch (Exception excep)
            {
                err = "Błąd pobierania sesji: " + excep.Message;
                return false;
            }

            HttpContext.Current.Session["ID_SESJI"] = id;

            return true;
        }

        /// <summary>
        /// Zwraca login w postaci wartości parametru connection stringa (z cudzysłowami, jeżeli są potrzebne)
        /// </summary>
        private static string WartoscLoginu(string login)
        {
            // Lets SqlConnectionStringBuilder apply its quoting rules to the login and then
            // removes the keyword. The keyword has no '=', so the first '=' is the separator. For
            // login "user1" the builder gives "User ID=user1" and the method returns "user1". A
            // login containing ';' comes back quoted, so it remains one value inside the
            // connection string built by the callers.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.UserID = login;
            string s = builder.ConnectionString;
            return s.Substring(s.IndexOf('=') + 1);
        }
    }
}
