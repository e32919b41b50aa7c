/*
 * Changes one user's password across several back ends in a fixed order, and records a success
 * flag and a message for each target in the public properties. ZmienHaslo first validates the
 * input and the password policy from app settings through one LDAP.LDAPMetody instance. It then
 * builds SQL Server connection strings from every "connString" app setting and can reject a reused
 * password through a stored procedure. After that it changes the password in AD, on up to nine
 * configured LDAP servers and in the target set by the COGNOS_ settings, and finally writes change
 * records to every database. A failed check or a failed AD or LDAP change returns at once with a
 * message and leaves every later target untouched, while database errors are skipped one
 * connection at a time. ZapiszDoLoguAD writes the AD outcomes to each of the same databases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Configuration;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Net.Mail;

namespace brineBex
{
    /// <summary>
    /// Holds the outcome of one ZmienHaslo call as a flag and a message per target, which callers
    /// read through the properties after the call returns. Each ZmienHaslo call clears all six
    /// fields first, so nothing carries over from one call to the next.
    /// </summary>
    public class LdapZmianaHasla
    {
        /// <summary>
        /// Flags stay false unless the matching step succeeds; wynikAD is also set true when AD
        /// handling is on but the login has no AD account, so the LDAP step can still run.
        /// </summary>
        private bool wynikLdap = false;
        private bool wynikCognos = false;
        private bool wynikAD = false;
        /// <summary>
        /// Messages start empty; the LDAP message can collect several per-server lines, each ended
        /// by a "&lt;br/&gt;" tag.
        /// </summary>
        private string komunikatLdap = "";
        private string komunikatCognos = "";
        private string komunikatAD = "";

        public LdapZmianaHasla()
        {

        }
        /// <summary>
        /// The setters are public, but any value set before ZmienHaslo is overwritten when the call
        /// starts.
        /// </summary>
        public bool WynikLdap { get { return this.wynikLdap; } set { this.wynikLdap = value; } }
        public bool WynikCognos { get { return this.wynikCognos; } set { this.wynikCognos = value; } }
        public bool WynikAD { get { return this.wynikAD; } set { this.wynikAD = value; } }
        public string KomunikatLdap { get { return this.komunikatLdap; } set { this.komunikatLdap = value; } }
        public string KomunikatCognos { get { return this.komunikatCognos; } set { this.komunikatCognos = value; } }
        public string KomunikatAD { get { return this.komunikatAD; } set { this.komunikatAD = value; } }

        /// <summary>
        /// Needs the old password haslo for the AD change and the LDAP bind check; noweHaslo is
        /// applied to every target. Nothing is returned: results are read from the six properties.
        /// Any early return leaves later targets unchanged; for example, a reused password stops
        /// before AD, LDAP and the database writes.
        /// </summary>
        public void ZmienHaslo(string login, string haslo, string noweHaslo)
        {
            this.komunikatCognos = "";
            this.KomunikatLdap = "";
            this.komunikatAD = "";
            this.wynikCognos = false;
            this.wynikLdap = false;
            this.wynikAD = false;
            // wystapilBladAd becomes true only when the AD lookup finds the user, whatever the
            // change then does; wystapilBladLdap becomes true when any LDAP server reports the
            // login. Later branches test them as "an account was found there".
            bool wystapilBladAd = false;
            bool wystapilBladLdap = false;
            string imie = "";
            string imieSkrocone = "";
            string nazwisko = "";
            string idKontrahenta = "";
            // kthAlt is filled by CzyIstniejeLogin; each non-empty value overwrites idKontrahenta,
            // so the last server to return one wins.
            string kthAlt = "";  // id kontrahenta

            // A single instance serves every target. The policy values are set once, then the
            // connection fields are overwritten for each LDAP server and again for the COGNOS_
            // settings, so each call acts on whatever was assigned last.
            LDAP.LDAPMetody metody = new LDAP.LDAPMetody();

            // walidacja danych
            if (login == null || login.Trim() == "")
            {
                // Input, policy and history errors are all reported in KomunikatLdap, whichever
                // targets are enabled.
                this.KomunikatLdap = "Błąd: ";
                this.KomunikatLdap += "Nie podano loginu.";
                return;
            }

            // Rejects semicolon, equals sign and both quote characters, because the login is later
            // concatenated into connection strings and into the bind name "uid=login,...". For
            // example, "ab;c" returns with "Nieprawidłowy login."
            if (login.IndexOfAny(new char[] { ';', '=', '\'', '"' }) >= 0)
            {
                this.KomunikatLdap = "Błąd: ";
                this.KomunikatLdap += "Nieprawidłowy login.";
                return;
            }

            // Only emptiness or whitespace is checked here; whether the old password is right is
            // learned later from AD or the LDAP bind.
            if (haslo == null || haslo.Trim() == "")
            {
                this.KomunikatLdap = "Błąd: ";
                this.KomunikatLdap += "Nie podano strego hasła.";
                return;
            }

            if (noweHaslo == null || noweHaslo.Trim() == "")
            {
                this.KomunikatLdap = "Błąd: ";
                this.KomunikatLdap += "Nowe hasło nie może być puste.";
                return;
            }
            string komunikat = "";
            // Each policy setting has a default used when its key is absent: length 8, one digit,
            // one upper-case and one lower-case letter, no special characters. int.TryParse writes
            // 0 to the out variable when the text is not an integer, so a key present with a value
            // like "abc" gives 0, not the default.
            int minDl = 8;
            if (ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"].ToString(), out minDl);
            }
            metody.HasloMinDlugosc = minDl;

            int licznaCyfr = 1;
            if (ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"].ToString(), out licznaCyfr);
            }
            metody.HasloLiczbaCyfr = licznaCyfr;

            int licznaDuzychLiter = 1;
            if (ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"].ToString(), out licznaDuzychLiter);
            }
            metody.HasloLiczbaDuzychLiter = licznaDuzychLiter;

            int licznaMalychLiter = 1;
            if (ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"].ToString(), out licznaMalychLiter);
            }
            metody.HasloLiczbaMalychLiter = licznaMalychLiter;

            int licznaSymbole = 0;
            if (ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"] != null)
            {
                int.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"].ToString(), out licznaSymbole);
            }
            metody.HasloLiczbaZnakowSpecjalnych = licznaSymbole;

            // The special and forbidden character sets are assigned only when configured;
            // otherwise metody keeps the values it starts with.
            if (ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC"] != null)
            {
                metody.HasloZnakiSpecjalne = ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC"].ToString();
            }
            if (ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"] != null)
            {
                metody.HasloZnakiZabronione = ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"].ToString();
            }

            // The policy check looks at the new password alone. The komunikat it fills is shown
            // after "Błąd: ", or a generic text is used when the call leaves it empty.
            if (!metody.SprawdzPoprawnoscHasla(noweHaslo, ref komunikat))
            {
                if (komunikat != "")
                {
                    KomunikatLdap += "Błąd: " + komunikat;
                }
                else
                {
                    KomunikatLdap += "Błąd podczas sprawdzania poprawności nowego hasła";
                }
                return;
            }

            // pobranie connStr
            List<string> connStr = new List<string>();

            // Every app setting whose key contains "connString" (case-sensitive) becomes one
            // target database. The login and a fixed suffix ending in "password=" are appended,
            // and the database password is added only when a connection is made. Identical results
            // are kept once, so two keys with the same value give one entry. With no matching keys
            // the list is empty and every database step below does nothing.
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                if (key.Contains("connString"))
                {
                    if (!connStr.Contains(ConfigurationManager.AppSettings[key].ToString() + login + ";packet size=4096;persist security info=True;password="))
                    {
                        connStr.Add(ConfigurationManager.AppSettings[key].ToString() + login + ";packet size=4096;persist security info=True;password=");
                    }
                }
            }

            // HASLO_DO_BAZY is required even when the list is empty; without it the call stops
            // before any external change.
            if (ConfigurationManager.AppSettings["HASLO_DO_BAZY"] == null)
            {
                KomunikatLdap += "Nie odnaleziono hasła do bazy danych.";
                return;
            }
            string hasloBazy = ConfigurationManager.AppSettings["HASLO_DO_BAZY"].ToString();

            // ZWERYFIKOWAC CZY WYSTEPUJE W HISTORII HASEL
            bool sprawdzHaslo = false;
            // The flag is compared after ToUpper, so "t" and "T" both enable it, unlike AD_OBSLUGA
            // below, which must be exactly "T".
            if (ConfigurationManager.AppSettings["SPRAWDZ_HASLO_W_HISTORII_HASEL"] != null && ConfigurationManager.AppSettings["SPRAWDZ_HASLO_W_HISTORII_HASEL"].ToString().ToUpper() == "T")
            {
                sprawdzHaslo = true;
            }

            if (sprawdzHaslo)
            {
                // Each database is asked separately, and the first one whose output parameter is
                // "T" stops the whole change. A database that cannot be reached or whose call
                // throws is skipped by continue, so its history is not consulted.
                foreach (var connString in connStr)
                {
                    using (SqlCommand myCommand = new SqlCommand())
                    {
                        myCommand.CommandText = "dbo.[AK_ZMIANA_HASLA_LDAP_LIST]";
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                        myCommand.Parameters.Add(new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 30));
                        myCommand.Parameters.Add(new SqlParameter("@P_NOWE_HASLO_BIN", SqlDbType.VarBinary, 200));
                        myCommand.Parameters.Add(new SqlParameter("@P_HASLO_BYLO_UZYTE", SqlDbType.Char, 1, ParameterDirection.Output, false, 0, 0, "", DataRowVersion.Current, null));

                        // Connection string = the entry built above + the value DeszyfrujHaslo
                        // returns for HASLO_DO_BAZY + ";".
                        myCommand.Connection = new SqlConnection(connString + SzyfrowanieHasel.DeszyfrujHaslo(hasloBazy) + ";");
                        bool otwartoPolaczenie = false;
                        try
                        {
                            if (myCommand.Connection.State != ConnectionState.Open)
                            {
                                myCommand.Connection.Open();
                                otwartoPolaczenie = true;
                            }
                            // The login is lowercased and the new password is sent as the byte
                            // array from SzyfrujUnicodeToByte, the same forms the INSERT further
                            // down sends.
                            myCommand.Parameters["@P_LOGIN"].Value = login.ToLower();
                            myCommand.Parameters["@P_NOWE_HASLO_BIN"].Value = SzyfrowanieHasel.SzyfrujUnicodeToByte(noweHaslo);
                            myCommand.ExecuteNonQuery();
                        }
                        catch
                        {
                            if (otwartoPolaczenie)
                            {
                                myCommand.Connection.Close();
                            }
                            continue;
                        }
                        finally
                        {
                            if (otwartoPolaczenie)
                            {
                                myCommand.Connection.Close();
                            }
                        }

                        // The output is read only when ExecuteNonQuery returned normally. A null
                        // value or anything other than "T" moves on to the next database.
                        if (myCommand.Parameters["@P_HASLO_BYLO_UZYTE"].Value != null && myCommand.Parameters["@P_HASLO_BYLO_UZYTE"].Value.ToString() == "T")
                        {
                            KomunikatLdap = "Nowe hasło było już wykorzystywane w przeszłości. Proszę wprowadzić inne hasło.";
                            return;
                        }
                    }
                }
            }

            // The AD step runs only when AD_OBSLUGA is exactly "T". If any of the five AD_ keys is
            // missing, komunikatAD gets an error, wynikAD stays false, and the check after this
            // block returns.
            if (ConfigurationManager.AppSettings["AD_OBSLUGA"] != null && ConfigurationManager.AppSettings["AD_OBSLUGA"].ToString() == "T")
            {
                if (ConfigurationManager.AppSettings["AD_SERWER"] != null && ConfigurationManager.AppSettings["AD_KATALOG"] != null && ConfigurationManager.AppSettings["AD_LOGIN"] != null && ConfigurationManager.AppSettings["AD_HASLO"] != null && ConfigurationManager.AppSettings["AD_LOGIN_END"] != null)
                {
                    try
                    {
                        // ObslugaAD is disposed by the using block after the lookup and change;
                        // its password is the DeszyfrujHaslo result for AD_HASLO. An exception
                        // from the constructor or the lookup reaches the outer catch and leaves
                        // wynikAD false.
                        using (LDAP.ObslugaAD obsluga = new LDAP.ObslugaAD(ConfigurationManager.AppSettings["AD_SERWER"], ConfigurationManager.AppSettings["AD_KATALOG"], ConfigurationManager.AppSettings["AD_LOGIN"], SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["AD_HASLO"])))
                        {
                            string endText = ConfigurationManager.AppSettings["AD_LOGIN_END"];
                            // The AD account name is the login plus AD_LOGIN_END. A login with no
                            // AD account counts as AD success: wynikAD becomes true and
                            // wystapilBladAd stays false, so the LDAP bind alone later decides
                            // whether the old password is right.
                            if (obsluga.ZnajdzUzytkownika(login + endText) == null)
                            {
                                wynikAD = true;
                            }
                            else
                            {
                                // Set before the change is tried. Reaching the LDAP part with this
                                // flag true means the change succeeded, because a failure leaves
                                // wynikAD false and returns right after this block.
                                wystapilBladAd = true;
                                try
                                {
                                    // The new password is passed before the old one. A false
                                    // return only sets the message; a success also writes a
                                    // ZMIANA_HASLA_USLUGA row to every database through
                                    // ZapiszDoLoguAD.
                                    if (!obsluga.ZmienHaslo(login + endText, noweHaslo, haslo))
                                    {
                                        this.komunikatAD = "Błąd AD, nie udało się zmienić hasła";
                                    }
                                    else
                                    {
                                        wynikAD = true;
                                        this.ZapiszDoLoguAD(Guid.Empty, Guid.Empty, login, @"ZMIANA_HASLA_USLUGA", "", hasloBazy, connStr);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string bl = ex.Message;
                                    // Two exception texts, matched as substrings ignoring case,
                                    // are replaced by Polish messages for the user; any other text
                                    // is shown as is. The log call below always stores the
                                    // original ex.Message.
                                    if (bl.ToLower().Contains("the password does not meet the password policy requirements"))
                                    {
                                        bl = @"Hasło nie spełnia wymagań polityki haseł. Sprawdź minimalną długość hasła, złożoność hasła, wymagania dotyczące historii haseł oraz maksymalną częstotliwość zmiany hasła";
                                    }
                                    else if (bl.ToLower().Contains("the specified network password is not correct"))
                                    {
                                        bl = @"Podane stare hasło jest niepoprawne";
                                    }

                                    this.komunikatAD = "Błąd AD podczas zmiany hasła: " + bl;
                                    ZapiszDoLoguAD(Guid.Empty, Guid.Empty, login, @"ZMIANA_HASLA_USLUGA_BLAD", "", hasloBazy, connStr, ex.Message);
                                }
                            }
                            komunikat = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        this.komunikatAD = "Błąd obsługi AD: " + ex.Message;
                    }
                }
                else
                {
                    this.komunikatAD = "Błąd AD: Brak jednego z parametrów dla bazy AD.";
                }
            }

            bool wynikLdap = false;
            // When AD handling is on, nothing after this point runs unless the AD step set
            // wynikAD, so an AD failure leaves LDAP, the COGNOS_ target and the databases
            // unchanged. The local wynikLdap declared above is separate from the field and only
            // records whether an LDAP bind with the old password worked.
            if (!this.wynikAD && ConfigurationManager.AppSettings["AD_OBSLUGA"] != null && ConfigurationManager.AppSettings["AD_OBSLUGA"].ToString() == "T")
            {
                return;
            }

            // listaNa stores the istniejeUzytkownik flag from each LDAP server that reported the
            // login, keyed 0, 1, 2… in the order those servers answer.
            SortedList listaNa = new SortedList();
            bool istniejeUzytkownik = false;

            // Servers are numbered 1 to 9 by their LDAP_n_SERVER keys, and gaps are allowed: keys
            // for 1 and 3 give two servers. A server key with any of its six companion keys
            // missing stops the whole change with a message naming that key.
            for (int i = 1; i <= 9; i++)
            {
                if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"] != null)
                {
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_GLOWNY"] == null)
                    {
                        this.KomunikatLdap = "Brak parametru: LDAP_" + i.ToString() + "_KATALOG_GLOWNY";
                        return;
                    }
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"] == null)
                    {
                        this.KomunikatLdap = "Brak parametru: LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW";
                        return;
                    }
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_GLOWNE"] == null)
                    {
                        this.KomunikatLdap = "Brak parametru: LDAP_" + i.ToString() + "_POLE_GLOWNE";
                        return;
                    }
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_LOGIN"] == null)
                    {
                        this.KomunikatLdap = "Brak parametru: LDAP_" + i.ToString() + "_POLE_LOGIN";
                        return;
                    }
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER"] == null)
                    {
                        this.KomunikatLdap = "Brak parametru: LDAP_" + i.ToString() + "_USER";
                        return;
                    }
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER_PASSWORD"] == null)
                    {
                        this.KomunikatLdap = "Brak parametru: LDAP_" + i.ToString() + "_USER_PASSWORD";
                        return;
                    }
                    metody.Server = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"];
                    metody.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_GLOWNY"];
                    metody.SciezkaKataloguUzytkownikow = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"];
                    metody.PoleGlowne = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_GLOWNE"];
                    metody.PoleLogin = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_LOGIN"];
                    metody.LoginZalogowanegoUzytkownika = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER"];
                    metody.Haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER_PASSWORD"]);


                    // This four-argument overload also returns the account flag through
                    // istniejeUzytkownik. A false return means the server takes no part in the
                    // bind check; a true return sets wystapilBladLdap, which later lets the LDAP
                    // change run.
                    if (metody.CzyIstniejeLogin(login, ref kthAlt, ref istniejeUzytkownik, ref komunikat))
                    {
                        wystapilBladLdap = true;
                        listaNa.Add(listaNa.Count, istniejeUzytkownik);
                        if (kthAlt != "")
                        {
                            idKontrahenta = kthAlt;
                        }

                        // Binds as uid=<login>,<LDAP_n_KATALOG_UZYTKOWNIKOW> with the old
                        // password. Reading Name forces the DirectoryEntry to bind, so an
                        // exception here means this server refused the credentials or the path.
                        // One successful bind on any server is enough, and wynikLdap stays true
                        // after that.
                        DirectoryEntry de1 = metody.UtworzObiektKatalogu(metody.Server, metody.SciezkaKataloguGlownego, @"uid=" + login + "," + ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"], haslo, AuthenticationTypes.ServerBind);
                        try
                        {
                            string tst = de1.Name;
                            de1.Close();
                            wynikLdap = true;
                        }
                        catch
                        {
                            if (!wynikLdap)
                            {
                                wynikLdap = false;
                            }
                        }
                    }
                }
            }
            // istniejeUzytkownik is recomputed as true only when at least one server answered and
            // every recorded flag is true. Flags true, false give 1 of 2, so false; flags true,
            // true give true; with no answering server Count is 0 and it stays false.
            int wszystkieDane = 0;
            for (int x = 0; x < listaNa.Count; x++)
            {
                if (System.Convert.ToBoolean(listaNa[x].ToString()))
                {
                    wszystkieDane++;
                }
            }
            istniejeUzytkownik = false;
            if (listaNa.Count > 0 && wszystkieDane == listaNa.Count)
            {
                istniejeUzytkownik = true;
            }
            // Stops when no bind succeeded and no AD account was changed. wynikAD is forced false
            // here even if it was true because AD had no such user, and the not-found text is
            // appended to KomunikatAD.
            if (!wynikLdap && !wystapilBladAd)
            {
                this.wynikAD = false;
                this.KomunikatAD += "Nie odanleziono konta w AD";
                this.KomunikatLdap += "Błąd podczas zmiany hasła: Błędne stare hasło lub login. Jeśli nie pamiętasz starego hasła skorzystaj z opcji 'Zapomniałem hasła'";

                return;
            }

            // When every reporting server flags the login, the code treats the account as blocked
            // and stops before any LDAP write.
            if (istniejeUzytkownik)
            {
                this.KomunikatLdap = "Konto zablokowane. <br />Prawdopodobnie umowa jest w trakcie rozwiązywania lub nie jest oznaczona jako podpisana.";
                return;
            }

            // Password lifetime in days passed to the LDAP change. An absent key gives 0, but
            // unlike the policy settings a non-numeric value stops the change, because
            // Convert.ToInt32 throws.
            int liczbaDni = 0;
            if (ConfigurationManager.AppSettings["LICZBA_DNI_WAZNOSCI_HASLA"] != null)
            {

                try
                {
                    liczbaDni = System.Convert.ToInt32(ConfigurationManager.AppSettings["LICZBA_DNI_WAZNOSCI_HASLA"].ToString());
                }
                catch
                {
                    this.KomunikatLdap += "Nieprawidłowa wartość parametru 'LICZBA_DNI_WAZNOSCI_HASLA'";
                    return;
                }
            }

            // Runs only if some server reported the login in the first pass. When only AD held the
            // account, this block is skipped and the flow goes straight to the COGNOS_ step and
            // the database writes.
            if (wystapilBladLdap)
            {
                // Errors are keyed by server number, so the SortedList keeps them in ascending
                // server order for the message below.
                SortedList liczbaServerovBlad = new SortedList();
                int liczbaServerow = 0;
                for (int i = 1; i <= 9; i++)
                {

                    // Only servers with all seven keys are used. The first pass has already
                    // returned on any incomplete server, so this is the same set. Every such
                    // server is tried, even one that did not report the login before, and that
                    // server then adds an error entry.
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_GLOWNY"] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_GLOWNE"] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_LOGIN"] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER"] != null && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER_PASSWORD"] != null)
                    {
                        metody.Server = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"];
                        metody.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_GLOWNY"];
                        metody.SciezkaKataloguUzytkownikow = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"];
                        metody.PoleGlowne = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_GLOWNE"];
                        metody.PoleLogin = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_POLE_LOGIN"];
                        metody.LoginZalogowanegoUzytkownika = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER"];
                        metody.Haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER_PASSWORD"]);
                        komunikat = "";
                        // komunikat is cleared before each call, so an empty value after a false
                        // return means the login is missing on this server rather than a lookup
                        // error.
                        if (!metody.CzyIstniejeLogin(login, ref kthAlt, ref komunikat))
                        {
                            if (komunikat != "")
                            {
                                liczbaServerovBlad.Add(i, "Błąd sprawdzenia loginu w LDAP: " + komunikat);
                            }
                            else
                            {
                                liczbaServerovBlad.Add(i, "Błąd: Błędny login w LDAP.");
                            }
                        }
                        else
                        {
                            if (kthAlt != "")
                            {
                                idKontrahenta = kthAlt;
                            }
                            // The new password is set with lifetime liczbaDni; the user's old
                            // password is not passed to this call.
                            if (!metody.ZmienHaslo(login, noweHaslo, liczbaDni, ref komunikat))
                            {
                                liczbaServerovBlad.Add(i, "Błąd zmiany hasła w LDAP: " + komunikat);
                            }
                            else
                            {
                                // imieSkrocone removes the surname from the name text. For
                                // example, imie "Aa Bb" with nazwisko "Bb" gives "Aa " from
                                // Replace, trimmed to "Aa". When both fields hold the same text
                                // "Aa Bb", the part before the first space is taken, "Aa". With no
                                // space after index 0, the whole value is kept.
                                LDAP.LDAPPracownik pracLdap = metody.PobierzPracownika(login, ref komunikat);
                                imie = pracLdap.Imie;
                                nazwisko = pracLdap.Nazwisko;
                                if (imie == nazwisko)
                                {
                                    int indeks = imie.IndexOf(" ");
                                    if (indeks > 0)
                                    {
                                        imieSkrocone = imie.Substring(0, indeks);
                                    }
                                    else
                                    {
                                        imieSkrocone = imie;
                                    }
                                }
                                else
                                {
                                    imieSkrocone = imie.Replace(nazwisko, "");
                                }
                                imieSkrocone = imieSkrocone.TrimEnd(' ').TrimStart(' ');
                            }
                        }
                        // liczbaServerow counts every server processed in this pass, failed or
                        // not, so it can be compared with the error count.
                        komunikat = "";
                        liczbaServerow++;
                    }
                }

                // The LDAP step fails only when every server failed; with two servers and one
                // error it still counts as success, and that one error does not reach
                // KomunikatLdap. On full failure, each server is listed as "Serwer nr: n -
                // text<br/>".
                if (liczbaServerovBlad.Count == liczbaServerow)
                {
                    for (int i = 0; i < liczbaServerovBlad.Count; i++)
                    {
                        this.KomunikatLdap += "Serwer nr: " + liczbaServerovBlad.GetKey(i).ToString() + " - " + liczbaServerovBlad.GetByIndex(i).ToString() + "<br/>";
                    }
                    return;
                }
                else
                {
                    this.wynikLdap = true;
                }
            }

            // Runs when OBSLUGA_COGNOS is exactly "T" and the login is not in COGNOS_POMIN, a
            // semicolon-separated list matched exactly and case-sensitively. Its outcome only sets
            // wynikCognos and komunikatCognos; it never stops the database writes below.
            if (ConfigurationManager.AppSettings["OBSLUGA_COGNOS"] != null)
            {
                // sprawdzenie czy uzytkownik nie znajduje sie na liscie z ominieciem
                bool pomin = false;
                if (ConfigurationManager.AppSettings["COGNOS_POMIN"] != null && ConfigurationManager.AppSettings["COGNOS_POMIN"].ToString().Split(';').Contains(login))
                {
                    pomin = true;
                }
                if (ConfigurationManager.AppSettings["OBSLUGA_COGNOS"].ToString() == "T" && !pomin)
                {
                    if (ConfigurationManager.AppSettings["COGNOS_SERVER"] != null && ConfigurationManager.AppSettings["COGNOS_KATALOG_GLOWNY"] != null && ConfigurationManager.AppSettings["COGNOS_KATALOG_UZYTKOWNIKOW"] != null && ConfigurationManager.AppSettings["COGNOS_POLE_GLOWNE"] != null && ConfigurationManager.AppSettings["COGNOS_POLE_LOGIN"] != null && ConfigurationManager.AppSettings["COGNOS_USER"] != null && ConfigurationManager.AppSettings["COGNOS_USER_PASSWORD"] != null)
                    {
                        metody.Server = ConfigurationManager.AppSettings["COGNOS_SERVER"];
                        metody.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["COGNOS_KATALOG_GLOWNY"];
                        metody.SciezkaKataloguUzytkownikow = ConfigurationManager.AppSettings["COGNOS_KATALOG_UZYTKOWNIKOW"];
                        metody.PoleGlowne = ConfigurationManager.AppSettings["COGNOS_POLE_GLOWNE"];
                        metody.PoleLogin = ConfigurationManager.AppSettings["COGNOS_POLE_LOGIN"];
                        metody.LoginZalogowanegoUzytkownika = ConfigurationManager.AppSettings["COGNOS_USER"];
                        metody.Haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["COGNOS_USER_PASSWORD"]);

                        // COGNOS_POLE_LOGIN_END is optional: when absent it is null and the
                        // concatenation leaves the login unchanged. A login not found there leaves
                        // wynikCognos false with no message.
                        string cognosEnd = ConfigurationManager.AppSettings["COGNOS_POLE_LOGIN_END"];
                        string cognosTest = "";
                        string cognosInfo = "";
                        if (metody.CzyIstniejeLogin(login + cognosEnd, ref cognosTest, ref cognosInfo))
                        {
                            // ResetHasla receives only the new password, not the old one.
                            if (!metody.ResetHasla(login + cognosEnd, noweHaslo, ref cognosInfo))
                            {
                                this.komunikatCognos = "Błąd Cognos: " + cognosInfo;
                            }
                            else
                            {
                                wynikCognos = true;
                            }
                        }
                        komunikat = "";
                        cognosInfo = "";
                    }
                    else
                    {
                        this.komunikatCognos = "Błąd Cognos: Brak jednego z parametrów dla bazy Cognos.";
                    }
                }
            }
            komunikat = "";
            // Writes one change record per database: operation INSERT, a fresh Guid as
            // @P_ID_ZMIANY, "N" for @P_MAIL_DO_KIEROWNIKA, the lowercased login, and the new
            // password both as SzyfrujUnicodeToByte bytes and as plain text. Each database is
            // tried on its own, and a failure is skipped with no message.
            foreach (var conn in connStr)
            {
                using (SqlCommand myCommand = new SqlCommand())
                {
                    myCommand.CommandText = "dbo.[AK_ZMIANA_HASLA_LDAP_BATCH]";
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                    myCommand.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 6));
                    myCommand.Parameters.Add(new SqlParameter("@P_MAIL_DO_KIEROWNIKA", SqlDbType.Char, 1));
                    myCommand.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
                    myCommand.Parameters.Add(new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 30));
                    myCommand.Parameters.Add(new SqlParameter("@P_NOWE_HASLO_BIN", SqlDbType.VarBinary, 200));
                    myCommand.Parameters.Add(new SqlParameter("@P_ID_KIEROWNIKA", SqlDbType.UniqueIdentifier, 16));
                    myCommand.Parameters.Add(new SqlParameter("@P_NOWE_HASLO", SqlDbType.VarChar, 100));

                    myCommand.Connection = new SqlConnection(conn + SzyfrowanieHasel.DeszyfrujHaslo(hasloBazy) + ";");
                    bool otwartoPolaczenie = false;
                    try
                    {
                        if (myCommand.Connection.State != ConnectionState.Open)
                        {
                            myCommand.Connection.Open();
                            otwartoPolaczenie = true;
                        }
                        myCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
                        myCommand.Parameters["@P_MAIL_DO_KIEROWNIKA"].Value = "N";
                        myCommand.Parameters["@P_ID_ZMIANY"].Value = Guid.NewGuid();
                        myCommand.Parameters["@P_LOGIN"].Value = login.ToString().ToLower();
                        myCommand.Parameters["@P_NOWE_HASLO_BIN"].Value = SzyfrowanieHasel.SzyfrujUnicodeToByte(noweHaslo);
                        myCommand.Parameters["@P_NOWE_HASLO"].Value = noweHaslo;
                        myCommand.ExecuteNonQuery();
                    }
                    catch
                    {
                        if (otwartoPolaczenie)
                        {
                            myCommand.Connection.Close();
                        }
                        continue;
                    }
                    finally
                    {
                        if (otwartoPolaczenie)
                        {
                            myCommand.Connection.Close();
                        }
                    }

                }
            }
            komunikat = "";
            // Runs only when some LDAP lookup returned a non-empty id in kthAlt. The call sends
            // that id with @P_HASLO set to DBNull, to each database in turn.
            if (idKontrahenta != "")
            {
                foreach (var conn in connStr)
                {
                    using (SqlCommand myCommand = new SqlCommand())
                    {
                        myCommand.CommandText = "dbo.[KONTRAHENCI_HASLO_LDAP_BATCH]";
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                        myCommand.Parameters.Add(new SqlParameter("@P_ID_KONTRAHENTA", SqlDbType.VarChar, 100));
                        myCommand.Parameters.Add(new SqlParameter("@P_HASLO", SqlDbType.VarBinary, 200));
                        myCommand.Connection = new SqlConnection(conn + SzyfrowanieHasel.DeszyfrujHaslo(hasloBazy) + ";");
                        myCommand.Parameters["@P_ID_KONTRAHENTA"].Value = idKontrahenta;
                        myCommand.Parameters["@P_HASLO"].Value = DBNull.Value;

                        bool otwartoPolaczenie = false;
                        try
                        {
                            if (myCommand.Connection.State != ConnectionState.Open)
                            {
                                myCommand.Connection.Open();
                                otwartoPolaczenie = true;
                            }
                            myCommand.Parameters["@P_ID_KONTRAHENTA"].Value = idKontrahenta;
                            myCommand.Parameters["@P_HASLO"].Value = DBNull.Value;
                            myCommand.ExecuteNonQuery();
                        }
                        catch
                        {
                            if (otwartoPolaczenie)
                            {
                                myCommand.Connection.Close();
                            }
                            continue;
                        }
                        finally
                        {
                            if (otwartoPolaczenie)
                            {
                                myCommand.Connection.Close();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes one AD_LOG_BATCH row per connection string, building each connection the same way
        /// as ZmienHaslo, so hasloBazy must be in the same stored form. Callers pass Guid.Empty for
        /// both ids and an empty table name. komunikat defaults to empty and carries the exception
        /// text on failure. A failing database is skipped, the rest are still written, and nothing
        /// is reported back.
        /// </summary>
        private void ZapiszDoLoguAD(Guid idZrodla, Guid idKthAlt, string login, string rodzajOperacji, string tabela, string hasloBazy, List<string> listaConnStr, string komunikat = "")
        {
            foreach (string str in listaConnStr)
            {
                using (var AD_LOG_POLECENIE = new SqlCommand())
                {
                    AD_LOG_POLECENIE.CommandText = "dbo.AD_LOG_BATCH";
                    AD_LOG_POLECENIE.CommandType = System.Data.CommandType.StoredProcedure;
                    AD_LOG_POLECENIE.Connection = new SqlConnection(str + SzyfrowanieHasel.DeszyfrujHaslo(hasloBazy) + ";");
                    AD_LOG_POLECENIE.Parameters.Add("@P_ID_ZRODLA", System.Data.SqlDbType.UniqueIdentifier);
                    AD_LOG_POLECENIE.Parameters.Add("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier);
                    AD_LOG_POLECENIE.Parameters.Add("@P_LOGIN", System.Data.SqlDbType.VarChar, 256);
                    AD_LOG_POLECENIE.Parameters.Add("@P_RODZAJ_OPERACJI", System.Data.SqlDbType.VarChar, 256);
                    AD_LOG_POLECENIE.Parameters.Add("@P_TABELA", System.Data.SqlDbType.VarChar, 256);
                    AD_LOG_POLECENIE.Parameters.Add("@P_KOMUNIKAT", System.Data.SqlDbType.VarChar, 4000);

                    // The connection is closed only if this method opened it. The catch moves on
                    // to the next connection, so one unreachable database does not stop logging to
                    // the others.
                    bool otwartoPolaczenie = false;
                    try
                    {
                        if (AD_LOG_POLECENIE.Connection.State != System.Data.ConnectionState.Open)
                        {
                            AD_LOG_POLECENIE.Connection.Open();
                            otwartoPolaczenie = true;
                        }
                        AD_LOG_POLECENIE.Parameters["@P_ID_ZRODLA"].Value = idZrodla;
                        AD_LOG_POLECENIE.Parameters["@P_ID_KTH_ALT"].Value = idKthAlt;
                        AD_LOG_POLECENIE.Parameters["@P_LOGIN"].Value = login;
                        AD_LOG_POLECENIE.Parameters["@P_RODZAJ_OPERACJI"].Value = rodzajOperacji;
                        AD_LOG_POLECENIE.Parameters["@P_TABELA"].Value = tabela;
                        AD_LOG_POLECENIE.Parameters["@P_KOMUNIKAT"].Value = komunikat;

                        AD_LOG_POLECENIE.ExecuteNonQuery();
                    }
                    catch
                    {
                        if (otwartoPolaczenie)
                        {
                            AD_LOG_POLECENIE.Connection.Close();
                        }
                        continue;
                    }
                    finally
                    {
                        if (otwartoPolaczenie)
                        {
                            AD_LOG_POLECENIE.Connection.Close();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plain data holder with two auto-properties and no behaviour of its own in this file.
    /// </summary>
    public class NagrodaParametry
    {
        public Guid IdKaryNagrody { get; set; }
        public bool OznaczJakoWydrukowana { get; set; }
    }
}
