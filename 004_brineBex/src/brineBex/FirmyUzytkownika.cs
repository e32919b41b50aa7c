/*
 * Builds the list of companies a user may log into, one FirmaUzytkownika per row returned by the
 * stored procedure dbo.FIRMY_LIST_LOGOWANIE. Pobierz first authenticates the user, either against
 * LDAP servers from the LDAP_1..LDAP_9 app settings or against the database procedure W_LOGIN when
 * the requested authorization kind starts with ZENDERIO. Authentication yields names of app
 * settings that hold connection-string prefixes. Each prefix is completed with the login (quoted
 * when needed) and the decrypted HASLO_DO_BAZY password, companies are read from every such
 * database, and a session id is fetched per database. PobierzFirmy and PobierzBezAutoryzacji read
 * lists without checking the user's password; every method appends to the list and none clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;
using System.Data;
using brineBex;

using System.Collections;

using System.Security.Cryptography;

using System.Web;
using System.Web.SessionState;

using System.Configuration;

using System.Xml.Serialization;
using System.Xml.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace brineBex
{
    /// <summary>
    /// Serialized as a FirmyUzytkownika root element with no XML namespace; being a List subclass,
    /// its items are the FirmaUzytkownika entries themselves.
    /// </summary>
    [XmlRoot(Namespace = "", ElementName = "FirmyUzytkownika")]
    public class FirmyUzytkownika : System.Collections.Generic.List<FirmaUzytkownika>
    {
        public FirmyUzytkownika()
        {
        }

        /// <summary>
        /// Reads the company list from a single database: connName is the app-setting key of the
        /// connection-string prefix, and hasloBazy is put into the connection string as given,
        /// without decryption. No user password is checked here. If the connName setting is
        /// missing, the ToString call on the null lookup throws before any connection is made.
        /// </summary>
        public void PobierzFirmy(string userLogin, string connName, string hasloBazy)
        {
            SqlCommand mySqlCommand = new SqlCommand();

            mySqlCommand.CommandText = "dbo.FIRMY_LIST_LOGOWANIE";
            mySqlCommand.CommandType = CommandType.StoredProcedure;

            // The login is placed right after the configured prefix, so WartoscConnString quotes
            // it when it holds characters such as ';' or '=' that would otherwise start a new
            // connection-string keyword.
            mySqlCommand.Connection = new SqlConnection(ConfigurationManager.AppSettings[connName].ToString() +
                WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=" + hasloBazy);

            // myOpened records whether this method opened the connection, so the finally block
            // closes only a connection it opened itself.
            bool myOpened = false;
            try
            {
                if (mySqlCommand.Connection.State != ConnectionState.Open)
                {
                    mySqlCommand.Connection.Open();
                    myOpened = true;
                }
                SqlDataReader myReader = mySqlCommand.ExecuteReader();


                while (myReader.Read())
                {
                    FirmaUzytkownika f = new FirmaUzytkownika();

                    // DBNull columns become null; any other value is kept in its string form.
                    f.IdFirmy = (myReader["ID_FIRMY"] == System.DBNull.Value ? null : myReader["ID_FIRMY"].ToString());
                    f.IdKthAlt = (myReader["ID_KTH_ALT"] == System.DBNull.Value ? null : myReader["ID_KTH_ALT"].ToString());
                    f.Nazwa = (myReader["NAZWA"] == System.DBNull.Value ? null : myReader["NAZWA"].ToString());
                    // Only a value of T or t sets HasloTymczasowe; a DBNull value turns into an
                    // empty string and so gives false.
                    f.HasloTymczasowe = (myReader["HASLO_TYMCZASOWE"].ToString().ToUpper() == "T" ? true : false);
                    f.IdKontrahentaPracownika = ((myReader["ID_KONTRAHENTA_PRACOWNIKA"] == null || myReader["ID_KONTRAHENTA_PRACOWNIKA"] == System.DBNull.Value) ? null : myReader["ID_KONTRAHENTA_PRACOWNIKA"].ToString());

                    // Rows are appended after whatever the list already holds, so a second call
                    // adds the same rows again.
                    this.Add(f);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (myOpened == true)
                {
                    mySqlCommand.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Reads companies for a login without checking any password. For every LDAP_i (i from 1 to
        /// 9) that has an _SERVER setting, each key containing LDAP_i_CONN_STRING names another
        /// setting whose value is a connection-string prefix. Both FIRMY_LIST_LOGOWANIE and
        /// FIRMY_PRACOWNIKA_AGENCYJNEGO_LIST are run on every collected database, and both result
        /// sets are appended.
        /// </summary>
        public void PobierzBezAutoryzacji(string userLogin)
        {
            // Holds the completed connection strings; the Contains test before Add keeps a single
            // entry when several LDAP keys lead to the same connection-string value.
            List<string> myConnStrings = new List<string>();
            //patrzymy czy podano LDAPy
            for (int i = 1; i <= 9; i++)
            {
                // Only LDAP entries with a server setting are considered; unlike AutoryzujWLDAP,
                // the user directory setting is not required here.
                if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"] != null)
                {
                    foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                    {
                        // Contains is a substring match, so suffixed keys such as
                        // LDAP_1_CONN_STRING_2 are also taken.
                        if (key.Contains("LDAP_" + i.ToString() + "_CONN_STRING"))
                        {
                            string myName = ConfigurationManager.AppSettings[key].ToString();
                            // A key whose target setting does not exist is skipped rather than
                            // causing a failure.
                            if (myName != null && ConfigurationManager.AppSettings[myName] != null && !myConnStrings.Contains(ConfigurationManager.AppSettings[myName].ToString() +
                                WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password="))
                            {
                                myConnStrings.Add(ConfigurationManager.AppSettings[myName].ToString() +
                                    WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=");
                            }
                        }
                    }
                }
            }

            // The HASLO_DO_BAZY setting is passed through SzyfrowanieHasel.DeszyfrujHaslo, and the
            // result serves as the database password; any failure there is rethrown with its full
            // text under one message.
            string myHaslo = ConfigurationManager.AppSettings["HASLO_DO_BAZY"];
            string myTmpPwd = "";
            try
            {
                myTmpPwd = SzyfrowanieHasel.DeszyfrujHaslo(myHaslo);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas odczytu hasła bazy: " + e.ToString());
            }

            // Both commands are reused for every database; only their Connection is replaced on
            // each pass.
            SqlCommand mySqlCommandFirmyUz = new SqlCommand();
            mySqlCommandFirmyUz.CommandText = "dbo.FIRMY_LIST_LOGOWANIE";
            mySqlCommandFirmyUz.CommandType = CommandType.StoredProcedure;

            SqlCommand mySqlCommandFirmyPa = new SqlCommand();
            mySqlCommandFirmyPa.CommandText = "dbo.FIRMY_PRACOWNIKA_AGENCYJNEGO_LIST";
            mySqlCommandFirmyPa.CommandType = CommandType.StoredProcedure;

            // With no LDAP server configured the list is empty, and the method ends with nothing
            // added.
            for (int s = 0; s < myConnStrings.Count; s++)
            {
                mySqlCommandFirmyUz.Connection = new SqlConnection(myConnStrings[s] + WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=" + myTmpPwd);
                mySqlCommandFirmyPa.Connection = new SqlConnection(myConnStrings[s] + WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=" + myTmpPwd);

                // Each database pass runs the two procedures one after the other on separate
                // connections, each opened and closed in its own try block. An error in either
                // stops the whole method, and rows already added stay in the list.
                bool myOpened = false;
                try
                {
                    if (mySqlCommandFirmyUz.Connection.State != ConnectionState.Open)
                    {
                        mySqlCommandFirmyUz.Connection.Open();
                        myOpened = true;
                    }

                    SqlDataReader myReader = mySqlCommandFirmyUz.ExecuteReader();


                    while (myReader.Read())
                    {
                        FirmaUzytkownika f = new FirmaUzytkownika();

                        f.IdFirmy = (myReader["ID_FIRMY"] == System.DBNull.Value ? null : myReader["ID_FIRMY"].ToString());
                        f.IdKthAlt = (myReader["ID_KTH_ALT"] == System.DBNull.Value ? null : myReader["ID_KTH_ALT"].ToString());
                        f.Nazwa = (myReader["NAZWA"] == System.DBNull.Value ? null : myReader["NAZWA"].ToString());
                        f.HasloTymczasowe = (myReader["HASLO_TYMCZASOWE"].ToString().ToUpper() == "T" ? true : false);
                        f.IdKontrahentaPracownika = ((myReader["ID_KONTRAHENTA_PRACOWNIKA"] == null || myReader["ID_KONTRAHENTA_PRACOWNIKA"] == System.DBNull.Value) ? null : myReader["ID_KONTRAHENTA_PRACOWNIKA"].ToString());

                        this.Add(f);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (myOpened == true)
                    {
                        mySqlCommandFirmyUz.Connection.Close();
                    }
                }


                // Reset so that the second finally block closes the second connection only if this
                // block opened it.
                myOpened = false;

                try
                {
                    if (mySqlCommandFirmyPa.Connection.State != ConnectionState.Open)
                    {
                        mySqlCommandFirmyPa.Connection.Open();
                        myOpened = true;
                    }

                    SqlDataReader myReader = mySqlCommandFirmyPa.ExecuteReader();

                    while (myReader.Read())
                    {
                        // Rows from this procedure set only the id, alternate id and name;
                        // HasloTymczasowe, IdKontrahentaPracownika and IdSesji keep whatever a new
                        // FirmaUzytkownika starts with.
                        FirmaUzytkownika f = new FirmaUzytkownika();

                        f.IdFirmy = (myReader["ID_FIRMY"] == System.DBNull.Value ? null : myReader["ID_FIRMY"].ToString());
                        f.IdKthAlt = (myReader["ID_KTH_ALT"] == System.DBNull.Value ? null : myReader["ID_KTH_ALT"].ToString());
                        f.Nazwa = (myReader["NAZWA"] == System.DBNull.Value ? null : myReader["NAZWA"].ToString());

                        this.Add(f);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (myOpened == true)
                    {
                        mySqlCommandFirmyPa.Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Authenticates the user, then loads companies from every database the authentication
        /// allowed. deneWejscioweXml, when not blank, must have a parametryXml root with child
        /// elements rodzajAutoryzacji and connName; without it LDAP is used and connName stays
        /// empty. sprawdzacDateWaznosci reaches only the LDAP path, and sprawdzSesje decides
        /// whether a session id is fetched and stamped on the companies.
        /// </summary>
        public void Pobierz(string userLogin, string userPasswd, bool sprawdzacDateWaznosci, string deneWejscioweXml, bool sprawdzSesje = true)
        {
            string myRodzajAutoryzacji = "LDAP";
            string myConnName = "";

            if (!string.IsNullOrWhiteSpace(deneWejscioweXml))
            {
                try
                {
                    XElement myTmpParametryXml;
                    // A missing root or child element makes Element return null, and the Value
                    // access then throws; that is reported below as a parameter reading error.
                    XDocument XmlObj = XDocument.Parse(deneWejscioweXml);
                    myTmpParametryXml = XmlObj.Element("parametryXml");
                    myRodzajAutoryzacji = myTmpParametryXml.Element("rodzajAutoryzacji").Value;
                    myConnName = myTmpParametryXml.Element("connName").Value;
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas odczytu dodatkowych parametrów (deneWejscioweXml): " + e.ToString());
                }
            }

            // The database password is decrypted before authentication because the W_LOGIN path
            // needs it to connect.
            string myHaslo = ConfigurationManager.AppSettings["HASLO_DO_BAZY"];
            string myTmpPwd = "";
            try
            {
                myTmpPwd = SzyfrowanieHasel.DeszyfrujHaslo(myHaslo);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas odczytu hasła bazy: " + e.ToString());
            }

            // Replaced by the list the chosen authorization returns; both branches throw instead
            // of returning when the user is rejected.
            ArrayList myConnStrings = new ArrayList();

            //patrzymy czy podano LDAPy
            if (myRodzajAutoryzacji.StartsWith("ZENDERIO"))
            {
                // Any kind beginning with ZENDERIO, such as ZENDERIO_2, is checked by W_LOGIN in
                // the database named by connName; every other value, including the default LDAP,
                // goes to the LDAP servers. Both paths return names of app settings, not
                // connection strings.
                myConnStrings = AutoryzujWIKP(userLogin, userPasswd, myRodzajAutoryzacji, myConnName, myTmpPwd);
            }
            else
            {
                myConnStrings = AutoryzujWLDAP(userLogin, userPasswd, sprawdzacDateWaznosci);
            }

            SqlCommand mySqlCommand = new SqlCommand();
            mySqlCommand.CommandText = "dbo.FIRMY_LIST_LOGOWANIE";
            mySqlCommand.CommandType = CommandType.StoredProcedure;

            // UZYTK_SESJE_ZWROC takes the login and the kind ePaski and returns a session id
            // through the output parameter @P_ID_SESJI.
            SqlCommand mySqlCommandS = new SqlCommand();
            mySqlCommandS.CommandText = "dbo.UZYTK_SESJE_ZWROC";
            mySqlCommandS.CommandType = CommandType.StoredProcedure;
            mySqlCommandS.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            mySqlCommandS.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 20);
            mySqlCommandS.Parameters.Add("@P_ID_SESJI", SqlDbType.UniqueIdentifier);
            mySqlCommandS.Parameters["@P_ID_SESJI"].Direction = ParameterDirection.Output;
            mySqlCommandS.Parameters["@P_LOGIN"].Value = userLogin;
            mySqlCommandS.Parameters["@P_RODZAJ"].Value = "ePaski";

            // Each entry is resolved through AppSettings to a connection-string prefix before the
            // login and password are appended.
            for (int s = 0; s < myConnStrings.Count; s++)
            {
                mySqlCommand.Connection = new SqlConnection(ConfigurationManager.AppSettings[myConnStrings[s].ToString()] +
                    WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=" + myTmpPwd);

                mySqlCommandS.Connection = new SqlConnection(ConfigurationManager.AppSettings[myConnStrings[s].ToString()] +
                    WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=" + myTmpPwd);

                // i counts the companies read from this database, so a session is requested only
                // where the user has at least one company.
                int i = 0;
                bool myOpened = false;
                try
                {
                    if (mySqlCommand.Connection.State != ConnectionState.Open)
                    {
                        mySqlCommand.Connection.Open();
                        myOpened = true;
                    }

                    SqlDataReader myReader = mySqlCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        FirmaUzytkownika f = new FirmaUzytkownika();

                        f.IdFirmy = (myReader["ID_FIRMY"] == System.DBNull.Value ? null : myReader["ID_FIRMY"].ToString());
                        f.IdKthAlt = (myReader["ID_KTH_ALT"] == System.DBNull.Value ? null : myReader["ID_KTH_ALT"].ToString());
                        f.Nazwa = (myReader["NAZWA"] == System.DBNull.Value ? null : myReader["NAZWA"].ToString());
                        f.HasloTymczasowe = (myReader["HASLO_TYMCZASOWE"].ToString().ToUpper() == "T" ? true : false);
                        f.IdKontrahentaPracownika = ((myReader["ID_KONTRAHENTA_PRACOWNIKA"] == null || myReader["ID_KONTRAHENTA_PRACOWNIKA"] == System.DBNull.Value) ? null : myReader["ID_KONTRAHENTA_PRACOWNIKA"].ToString());

                        this.Add(f);
                        i++;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (myOpened == true)
                    {
                        mySqlCommand.Connection.Close();
                    }
                }

                // With sprawdzSesje false the companies get no session id, and a database that
                // returns no rows gets no session call either.
                if (i > 0 & sprawdzSesje)
                {
                    // Cleared before each call so a value left from the previous database cannot
                    // be taken as this database's result.
                    mySqlCommandS.Parameters["@P_ID_SESJI"].Value = null;
                    myOpened = false;
                    try
                    {
                        if (mySqlCommandS.Connection.State != ConnectionState.Open)
                        {
                            mySqlCommandS.Connection.Open();
                            myOpened = true;
                        }
                        mySqlCommandS.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        if (myOpened == true)
                        {
                            mySqlCommandS.Connection.Close();
                        }
                    }

                    // A null or blank id is treated as a failed session request and stops the
                    // whole login.
                    if (mySqlCommandS.Parameters["@P_ID_SESJI"].Value == null || mySqlCommandS.Parameters["@P_ID_SESJI"].Value.ToString().Trim() == "")
                    {
                        throw new System.Exception("Metoda nie zwróciła ID_SESJI");
                    }
                    // Only entries whose IdSesji is null or empty are stamped, so an entry stamped
                    // after an earlier database keeps that database's id. For example, with
                    // databases A (2 rows) and B (1 row) and no ids set beforehand, the first two
                    // entries get A's id and the third gets B's.
                    for (int ii = 0; ii < this.Count; ii++)
                    {
                        if (this[ii].IdSesji == null || this[ii].IdSesji == "")
                        {
                            this[ii].IdSesji = mySqlCommandS.Parameters["@P_ID_SESJI"].Value.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the login and password against every configured LDAP_i server (i from 1 to 9) and
        /// returns the distinct connection setting names of all servers that accepted the user.
        /// Acceptance by one server is enough, and failures on the others are then ignored. If none
        /// accepts, the exception message lists each server's reason, one per line. An empty
        /// password passes the argument check; only null is rejected.
        /// </summary>
        public static ArrayList AutoryzujWLDAP(string userLogin, string userPasswd, bool sprawdzacDateWaznosci)
        {
            if (userLogin == null || userLogin == "")
            {
                throw new Exception("Nie podano nazwy użytkownika");
            }
            if (userPasswd == null)
            {
                throw new Exception("Nie podano hasła użytkownika");
            }

            // Keyed by 1-based position in order of discovery, so the loop below can read
            // myLdapy[1] through myLdapy[Count] even when some LDAP_i numbers are absent. For
            // example, settings for LDAP_1 and LDAP_3 only give keys 1 and 2.
            SortedList myLdapy = new SortedList();
            if (ConfigurationManager.AppSettings == null)
            {
                throw new Exception("AppSettings = null");
            }

            for (int i = 1; i <= 9; i++)
            {
                string myPrefix = "LDAP_" + i.ToString();
                // Both the server and the user directory must be set; an entry with only one of
                // them is ignored.
                if (ConfigurationManager.AppSettings[myPrefix + "_SERVER"] != null && ConfigurationManager.AppSettings[myPrefix + "_KATALOG_UZYTKOWNIKOW"] != null)
                {
                    LDAP.LDAPParametry myParametry = new LDAP.LDAPParametry();
                    myParametry.KatalogGlowny = ConfigurationManager.AppSettings[myPrefix + "_KATALOG_UZYTKOWNIKOW"];
                    myParametry.Serwer = ConfigurationManager.AppSettings[myPrefix + "_SERVER"];

                    for (int k = 0; k < ConfigurationManager.AppSettings.Count; k++)
                    {
                        string myKey = ConfigurationManager.AppSettings.Keys[k];
                        // Every key containing LDAP_i_CONN_STRING adds its value, which is a
                        // setting name, so one server can lead to several databases.
                        if (myKey != null && myKey.IndexOf(myPrefix + "_CONN_STRING") >= 0)
                        {
                            myParametry.ConnectionStrings.Add(ConfigurationManager.AppSettings[myKey]);
                        }
                    }

                    myLdapy.Add(myLdapy.Count + 1, myParametry);
                }
            }

            // Having no fully configured server at all is reported as a configuration error before
            // any login attempt.
            if (myLdapy.Count <= 0)
            {
                throw new Exception("Nie odnaleziono / nie pełna configuracja LDAP");
            }

            // Both of these checks are fixed on; only the password expiry check depends on the
            // caller.
            bool mySprawdzKontoAktywne = true;
            bool mySprawdzHasloDoZmiany = true;
            bool myZalogowano = false;
            bool myBrakUzytkownika = false;
            string myBladLdap = "";
            ArrayList myKomunikaty = new ArrayList();
            ArrayList myConnStrings = new ArrayList();

            // All servers are tried, even after one has succeeded, so the returned list is the
            // union of the connection names of every accepting server.
            for (int l = 1; l <= myLdapy.Count; l++)
            {
                LDAP.LDAPParametry myLdap = (LDAP.LDAPParametry)myLdapy[l];
                bool myOk = false;
                string myKomunikat = "";
                myBladLdap = "";

                try
                {
                    using (LDAP.LDAPMetody myMetody = new LDAP.LDAPMetody())
                    {
                        myMetody.LoginZalogowanegoUzytkownika = userLogin;
                        myMetody.Haslo = userPasswd;
                        myMetody.Server = myLdap.Serwer;
                        myMetody.SciezkaKataloguGlownego = myLdap.KatalogGlowny;

                        // A null result counts as an unknown user on this server; it sets
                        // myBrakUzytkownika but records no message.
                        LDAP.LDAPPracownik myPracownik = myMetody.PobierzPracownika(userLogin, ref myBladLdap);
                        if (myPracownik != null)
                        {
                            myOk = true;
                        }
                        if (!myOk)
                        {
                            myBrakUzytkownika = true;
                        }

                        // The checks run in this order, each only if the previous ones passed, so
                        // at most one message is recorded per server: password to change, then
                        // inactive account, then expired password.
                        if (myOk && mySprawdzHasloDoZmiany && myPracownik.HasloDoZmiany)
                        {
                            myKomunikat = "Przed zalogowaniem należy zmienić hasło na stronie: <a href=http://zmiana-hasla.example>http://zmiana-hasla.example</a> (" + myMetody.Server + ")";
                            myOk = false;
                        }

                        if (myOk && mySprawdzKontoAktywne && !myPracownik.KontoAktywne)
                        {
                            myKomunikat = "Użytkownik nieaktywny (" + myMetody.Server + ")";
                            myOk = false;
                        }

                        if (myOk && sprawdzacDateWaznosci)
                        {
                            DateTime myDataWaznosci = myPracownik.DataWaznosciHasla;
                            // DateTime.MinValue means no expiry date. A date before today blocks
                            // login, while a date equal to today still passes: an expiry of
                            // yesterday blocks, one of today does not.
                            if (myDataWaznosci > DateTime.MinValue && myDataWaznosci < DateTime.Now.Date)
                            {
                                myKomunikat = "Minęła data ważności hasła " + myDataWaznosci.ToString("yyyy-MM-dd") + ", należy zmienić hasło, do chwili zmiany hasła logowanie nie będzie możliwe (" + myMetody.Server + ")";
                                myOk = false;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A connection or lookup error becomes this server's message and does not stop
                    // the remaining servers from being tried.
                    myKomunikat = "Błąd łączenia do LDAP: " + e.ToString();
                }

                if (myOk)
                {
                    myZalogowano = true;
                    // Connection names shared by several servers are kept once, in first-seen
                    // order.
                    for (int c = 0; c < myLdap.ConnectionStrings.Count; c++)
                    {
                        if (!myConnStrings.Contains(myLdap.ConnectionStrings[c]))
                        {
                            myConnStrings.Add(myLdap.ConnectionStrings[c]);
                        }
                    }
                }
                else if (myKomunikat != "")
                {
                    myKomunikaty.Add(myKomunikat);
                }
            }

            // Message choice: all collected server messages, one per line; otherwise a wrong login
            // or password text if some server found no user; otherwise a generic no-message text.
            if (!myZalogowano)
            {
                string myBlad = "";
                if (myKomunikaty.Count > 0)
                {
                    for (int k = 0; k < myKomunikaty.Count; k++)
                    {
                        myBlad = myBlad + myKomunikaty[k].ToString() + "\n";
                    }
                }
                else if (myBrakUzytkownika)
                {
                    myBlad += "Autoryzacja nie powiodła się, niepoprawna nazwa użytkownika lub hasło.";
                }
                else
                {
                    myBlad += "Autoryzacja nie powiodła się (brak komunikatu)";
                }
                throw new Exception(myBlad);
            }

            // The list can be empty when the accepting servers have no _CONN_STRING keys, and
            // Pobierz then loads no companies.
            return myConnStrings;
        }

        /// <summary>
        /// Checks the login and password with the database procedure W_LOGIN on the connection
        /// named by connName, with hasloBazy as the database password. The user counts as accepted
        /// when the procedure runs without a SqlException; its output values are not read here. On
        /// success the only returned entry is connName itself, so Pobierz loads companies from that
        /// one database.
        /// </summary>
        public static ArrayList AutoryzujWIKP(string userLogin, string userPasswd, string rodzajAutoryzacji, string connName, string hasloBazy)
        {
            if (userLogin == null || userLogin == "")
            {
                throw new Exception("Nie podano nazwy użytkownika");
            }
            if (userPasswd == null)
            {
                throw new Exception("Nie podano hasła użytkownika");
            }
            if (ConfigurationManager.AppSettings == null)
            {
                throw new Exception("AppSettings = null");
            }
            if (string.IsNullOrWhiteSpace(connName))
            {
                throw new Exception("Nie podano connName");
            }
            // The setting must exist and be non-blank, so a bad connName fails with a clear
            // message before any connection is made.
            if (ConfigurationManager.AppSettings[connName] == null || string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings[connName].ToString()))
            {
                throw new Exception("Nie odnaleziono konfigaracji połączenia dla podanego connName");
            }

            SqlCommand mySqlCommand = new SqlCommand();
            mySqlCommand.Connection = new SqlConnection(ConfigurationManager.AppSettings[connName] +
                WartoscConnString(userLogin) + ";packet size=4096;persist security info=True;password=" + hasloBazy);
            mySqlCommand.CommandType = CommandType.StoredProcedure;
            mySqlCommand.CommandText = "W_LOGIN";

            mySqlCommand.Parameters.Add("@P_HASLO", SqlDbType.VarChar);
            mySqlCommand.Parameters.Add("@P_HASLO_WYMAGANE", SqlDbType.Char, 1);
            mySqlCommand.Parameters.Add("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16);
            mySqlCommand.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16);
            mySqlCommand.Parameters.Add("@P_IMIE", SqlDbType.VarChar, 20);
            mySqlCommand.Parameters.Add("@P_NAZWISKO", SqlDbType.VarChar, 30);
            mySqlCommand.Parameters.Add("@P_ADMINISTRATORZY", SqlDbType.Char, 1);
            mySqlCommand.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            mySqlCommand.Parameters.Add("@P_EMAIL", SqlDbType.VarChar, 256);
            mySqlCommand.Parameters.Add("@P_ADRES_IP", SqlDbType.VarChar, 40);
            mySqlCommand.Parameters.Add("@P_ADRES_MAC", SqlDbType.VarChar, 40);

            // ZENDERIO_2 hashes the password as typed; any other ZENDERIO kind hashes it
            // upper-cased, so for those kinds letter case in the password does not matter.
            if (rodzajAutoryzacji == "ZENDERIO_2")
            {
                mySqlCommand.Parameters["@P_HASLO"].Value = GardaRia.KOLKaP.Class.HashFunkcje.getHash(userPasswd);
            }
            else
            {
                mySqlCommand.Parameters["@P_HASLO"].Value = GardaRia.KOLKaP.Class.HashFunkcje.getHash(userPasswd.ToUpper());
            }

            // These values are filled in by the procedure; @P_ADRES_IP and @P_ADRES_MAC stay input
            // parameters.
            mySqlCommand.Parameters["@P_ID_UZYTKOWNIKA"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_ID_FIRMY"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_IMIE"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_NAZWISKO"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_ADMINISTRATORZY"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_LOGIN"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_EMAIL"].Direction = ParameterDirection.Output;
            mySqlCommand.Parameters["@P_HASLO_WYMAGANE"].Value = "T";

            // Sends the MAC address and first unicast IP address of the first network interface
            // that is up. Any error here is swallowed, leaving those parameters without a value,
            // and the login is still attempted.
            try
            {
                foreach (NetworkInterface myInterfejs in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (myInterfejs.OperationalStatus == OperationalStatus.Up)
                    {
                        mySqlCommand.Parameters["@P_ADRES_MAC"].Value = myInterfejs.GetPhysicalAddress().ToString();
                        UnicastIPAddressInformationCollection myAdresy = myInterfejs.GetIPProperties().UnicastAddresses;
                        // Only the first interface that is up is used; the loop stops there
                        // whether or not it has an address.
                        if (myAdresy == null || myAdresy[0] == null)
                        {
                            break;
                        }
                        mySqlCommand.Parameters["@P_ADRES_IP"].Value = myAdresy[0].Address.ToString();
                        break;
                    }
                }
            }
            catch
            {
            }

            bool myZalogowano = true;
            string myBladSql = "";
            try
            {
                // Open sits inside the try, so a SqlException while connecting is also reported as
                // a failed login; exceptions of other types are not caught and propagate.
                mySqlCommand.Connection.Open();
                mySqlCommand.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                myBladSql = e.Message;
                myZalogowano = false;
            }
            finally
            {
                mySqlCommand.Connection.Close();
            }

            // The SQL error text, when present, comes first, followed by the generic wrong login
            // or password line.
            if (!myZalogowano)
            {
                string myBlad = "";
                if (!string.IsNullOrWhiteSpace(myBladSql))
                {
                    myBlad = myBlad + myBladSql + "\n";
                }
                myBlad += "Autoryzacja nie powiodła się, niepoprawna nazwa użytkownika lub hasło.";
                throw new Exception(myBlad);
            }

            return new ArrayList() { connName };
        }

        /// <summary>
        /// Prepares a value for splicing into a connection string. It is returned unchanged when
        /// null, or when it contains none of ; ' " = { } and has no leading or trailing whitespace;
        /// otherwise it is wrapped in double quotes with each inner double quote doubled. For
        /// example, ab;c becomes "ab;c", and a"b= becomes "a""b=".
        /// </summary>
        private static string WartoscConnString(string value)
        {
            if (value == null || (value.IndexOfAny(new[] { ';', '\'', '"', '=', '{', '}' }) < 0 && value.Trim() == value))
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
