/*
 * Resets one user's password across several directories and databases in a single call, and
 * reports the outcome through three success flags and three message strings. Wykonaj first
 * resolves an employee id and can check a verification value through a stored procedure. It then
 * reads password rules from application settings and generates one new password. That password
 * goes in order to AD, to the LDAP directory selected by nrLdap, to a password-change record, to
 * contractor rows in each configured database, and to the COGNOS_-configured directory. One
 * LDAP.LDAPMetody instance is reconfigured between the LDAP_ and COGNOS_ stages, so that order
 * must be kept.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace brineBex
{
    /// <summary>
    /// Callers create an instance, call Wykonaj, then read the flags and messages; there is no
    /// other entry point.
    /// </summary>
    public class LdapPrzypomnienieHasla
    {
        /// <summary>
        /// wynikAD must be true before the LDAP change runs, wynikLdap becomes true once the LDAP
        /// password has changed, and wynikCognos becomes true once the COGNOS_ reset succeeds.
        /// </summary>
        private bool wynikLdap;
        private bool wynikCognos;
        private bool wynikAD;
        /// <summary>
        /// KomunikatLdap also receives errors from the verification step, the database steps and
        /// the outer catch, not only from LDAP calls.
        /// </summary>
        private string komunikatLdap;
        private string komunikatCognos;
        private string komunikatAD;

        public LdapPrzypomnienieHasla()
        {
        }

        /// <summary>
        /// These properties are plain wrappers over the fields; Wykonaj writes some values through
        /// the field and some through the property, with the same effect.
        /// </summary>
        public bool WynikLdap
        {
            get { return this.wynikLdap; }
            set { this.wynikLdap = value; }
        }

        public bool WynikCognos
        {
            get { return this.wynikCognos; }
            set { this.wynikCognos = value; }
        }

        public bool WynikAD
        {
            get { return this.wynikAD; }
            set { this.wynikAD = value; }
        }

        public string KomunikatLdap
        {
            get { return this.komunikatLdap; }
            set { this.komunikatLdap = value; }
        }

        public string KomunikatCognos
        {
            get { return this.komunikatCognos; }
            set { this.komunikatCognos = value; }
        }

        public string KomunikatAD
        {
            get { return this.komunikatAD; }
            set { this.komunikatAD = value; }
        }

        /// <summary>
        /// connString is used for the employee lookup, the verification procedure and the change
        /// record; idFirmy selects the employee and is stored with the change; nrLdap picks the
        /// LDAP_{nrLdap}_* settings group; poleSprawdzajace and its value matter only when
        /// jestPoleSprawdzajace is true. Results are read from the properties afterwards.
        /// </summary>
        public void Wykonaj(string connString, string login, string poleSprawdzajace, string poleSprawdzajaceWartosc, Guid idFirmy, Guid idKierownika, string nrLdap, bool jestPoleSprawdzajace)
        {
            // Reset before any early return, so a return at any later step leaves the LDAP and AD
            // fields showing only this call's outcome.
            this.komunikatAD = "";
            this.KomunikatLdap = "";
            this.wynikCognos = false;
            this.wynikLdap = false;
            this.wynikAD = false;

            // Filled by CzyIstniejeLogin; if it stays empty, the per-database contractor update
            // further down is skipped.
            string idKontrahenta = "";

            try
            {
                Guid idPracownika;
                // The employee id comes from the company lookup first. When that gives a blank or
                // whitespace id, the fallback lookup on connString alone is tried, and only when
                // that returns no value does the call stop with a message.
                IdPracownikaUzytkownika kont = new IdPracownikaUzytkownika();
                kont.Pobierz(connString, idFirmy);
                if (String.IsNullOrWhiteSpace(kont.IdPracownika))
                {
                    Guid? idKlienta = IdPracownikaAgencyjnegoPobierz.Pobierz(connString);
                    if (!idKlienta.HasValue)
                    {
                        this.KomunikatLdap = "Nie odnaleziono IdPracownika użytkownika";
                        return;
                    }
                    idPracownika = idKlienta.Value;
                }
                else
                {
                    // A non-blank id that is not a valid GUID string stops the call here rather
                    // than in the outer catch, so the message names this step.
                    try { idPracownika = new Guid(kont.IdPracownika); }
                    catch (Exception ex) {
                        this.KomunikatLdap = "Błąd odczytu IdPracownika użytkownika: " + ex.Message;
                        return;
                    }
                }


                // When set, the caller's answer must match the value stored for field
                // poleSprawdzajace before any password is generated; a mismatch returns with only
                // KomunikatLdap set.
                if (jestPoleSprawdzajace)
                {
                    // Pobierz pole sprawdzające z bazy
                    SqlCommand command = new SqlCommand();
                    //Obsługa prodecury
                    command.CommandText = "dbo.[ZMIANA_HASLA_PRACOWNIK_DANE_SPRAWDZAJACE_SPRAWDZ]";
                    //Obsługa opcji wynoszenia danych
                    command.CommandType = CommandType.StoredProcedure;
                    //Parametry dodanie
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier));
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POLE", System.Data.SqlDbType.VarChar, 50));

                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WARTOSC", System.Data.SqlDbType.VarChar, 256));
                    // @P_WARTOSC is filled by the procedure and read only after ExecuteNonQuery
                    // returns.
                    command.Parameters["@P_WARTOSC"].Direction = System.Data.ParameterDirection.Output;

                    // Polącznie
                    command.Connection = new System.Data.SqlClient.SqlConnection(connString);

                    //Parametry wartość
                    command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                    command.Parameters["@P_POLE"].Value = poleSprawdzajace;

                    // The connection is closed only if this block opened it; the finally still
                    // runs when the procedure throws, and the exception then reaches the outer
                    // catch.
                    bool openedSQL = false;

                    try
                    {
                        if (command.Connection.State != System.Data.ConnectionState.Open)
                        {
                            command.Connection.Open();
                            openedSQL = true;
                        }

                        command.ExecuteNonQuery();
                    }
                    finally { if (openedSQL) command.Connection.Close(); }

                    // Case and every space are ignored on both sides: an input of 'ab 12 ' and a
                    // stored 'AB12' both become 'AB12' and match. A null input throws here and
                    // ends in the outer catch.
                    if (poleSprawdzajaceWartosc.ToUpper().Replace(" ", "").Trim().ToUpper() != command.Parameters["@P_WARTOSC"].Value.ToString().Replace(" ", "").ToUpper().Trim())
                    {
                        this.KomunikatLdap = "Błąd: Wartość " + poleSprawdzajaceWartosc + " jest niepoprawna.";
                        return;
                    }
                }


                // Set by CzyIstniejeLogin; a locked account stops the call before AD or LDAP are
                // changed.
                bool kontoZablokowane = false;

                LDAP.LDAPMetody ldapM = new LDAP.LDAPMetody();

                // Pobierz wartość HASLO_MIN_DLUGOSC z konfiguracji
                int dlugosc = 8;
                // Each rule starts from a default and is replaced only if its key exists.
                // Int32.TryParse writes 0 when parsing fails, so a present but non-numeric value
                // gives 0, not the default.
                if (ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"].ToString(), out dlugosc);
                }
                // The same dlugosc is later passed to GenerujHaslo, so the configured minimum is
                // also the length of the generated password.
                ldapM.HasloMinDlugosc = dlugosc;

                // Pobierz wartość HASLO_LICZBA_CYFR z konfiguracji
                int hasloLiczbaCyfr = 1;
                if (ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"].ToString(), out hasloLiczbaCyfr);
                }
                ldapM.HasloLiczbaCyfr = hasloLiczbaCyfr;

                // Pobierz wartość HASLO_LICZBA_DUZYCH_LITER z konfiguracji
                int hasloDuzeLitery = 1;
                if (ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"].ToString(), out hasloDuzeLitery);
                }
                ldapM.HasloLiczbaDuzychLiter = hasloDuzeLitery;

                // Pobierz wartość HASLO_LICZBA_MALYCH_LITER z konfiguracji
                int hasloLiczbaMaleLitery = 1;
                if (ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"].ToString(), out hasloLiczbaMaleLitery);
                }
                ldapM.HasloLiczbaMalychLiter = hasloLiczbaMaleLitery;

                // Pobierz wartość HASLO_LICZBA_ZNAKOW_SPEC z konfiguracji
                int hasloLiczbaSpec = 0;
                if (ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"].ToString(), out hasloLiczbaSpec);
                }
                ldapM.HasloLiczbaZnakowSpecjalnych = hasloLiczbaSpec;

                // Pobierz wartość HASLO_ZNAKI_SPEC_GENERUJ z konfiguracji
                if (ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC_GENERUJ"] != null)
                {
                    // Without the key, HasloZnakiSpecjalne keeps whatever value LDAPMetody already
                    // holds; the forbidden-character setting below behaves the same way.
                    ldapM.HasloZnakiSpecjalne = ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC_GENERUJ"].ToString();
                }

                // Pobierz wartość HASLO_ZNAKI_ZABRONIONE
                if (ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"] != null)
                {
                    ldapM.HasloZnakiZabronione = ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"].ToString();
                }


                // One password is generated before any directory is touched, and this same string
                // is applied to AD, LDAP, the database records and the COGNOS_ directory.
                string noweHaslo = ldapM.GenerujHaslo(dlugosc);

                // Ustaw parametry dla bazy ldap ogólnej
                if (ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_SERVER"] != null && ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_KATALOG_GLOWNY"] != null && ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_KATALOG_UZYTKOWNIKOW"] != null && ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_POLE_GLOWNE"] != null &&
                    ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_POLE_LOGIN"] != null && ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_USER"] != null && ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_USER_PASSWORD"] != null)
                {
                    // Keys are built from nrLdap: for nrLdap '2' they are LDAP_2_SERVER,
                    // LDAP_2_KATALOG_GLOWNY and so on. All seven must exist; if any one is
                    // missing, none is applied and ldapM keeps its own values.
                    ldapM.Server = ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_SERVER"].ToString();
                    ldapM.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_KATALOG_GLOWNY"].ToString();
                    ldapM.SciezkaKataloguUzytkownikow = ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_KATALOG_UZYTKOWNIKOW"].ToString();
                    ldapM.PoleGlowne = ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_POLE_GLOWNE"].ToString();
                    ldapM.PoleLogin = ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_POLE_LOGIN"].ToString();

                    ldapM.LoginZalogowanegoUzytkownika = ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_USER"].ToString();
                    // The stored bind password is passed through SzyfrowanieHasel.DeszyfrujHaslo
                    // before it is given to ldapM.
                    ldapM.Haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["LDAP_" + nrLdap + "_USER_PASSWORD"].ToString());
                }

                // ServerBind is set once here and stays in effect for the COGNOS_ stage, which
                // reuses ldapM.
                ldapM.RodzajAutoryzacji = System.DirectoryServices.AuthenticationTypes.ServerBind;
                string wynikOperacji = "";
                // The login must be found before anything is changed. When it is not found, the
                // directory's own error text is shown if it gave one, otherwise a generic message.
                if (ldapM.CzyIstniejeLogin(login, ref idKontrahenta, ref kontoZablokowane, ref wynikOperacji) == false)
                {
                    if (wynikOperacji != "")
                        this.KomunikatLdap = "Błąd: " + wynikOperacji;
                    else
                        this.KomunikatLdap = "Błąd: Błędny login.";
                    return;
                }
                else if (kontoZablokowane == true)
                {
                    // A locked account is reported and stops the call; neither AD nor LDAP is
                    // changed.
                    this.KomunikatLdap = "Konto zablokowane. <br />Prawdopodobnie umowa jest w trakcie rozwiązywania lub nie jest oznaczona jako podpisana.";
                    return;
                }

                // AD
                if (ConfigurationManager.AppSettings["AD_OBSLUGA"] != null && ConfigurationManager.AppSettings["AD_OBSLUGA"].ToString() == "T")
                {
                    // Pobierz parametry z konfiguracji
                    if (ConfigurationManager.AppSettings["AD_SERWER"] != null && ConfigurationManager.AppSettings["AD_KATALOG"] != null && ConfigurationManager.AppSettings["AD_LOGIN"] != null && ConfigurationManager.AppSettings["AD_HASLO"] != null && ConfigurationManager.AppSettings["AD_LOGIN_END"] != null)
                    {
                        // AD runs only when AD_OBSLUGA is exactly 'T' (case-sensitive) and all
                        // five AD_ keys exist. Any exception here, including from the constructor,
                        // becomes komunikatAD and leaves wynikAD false instead of reaching the
                        // outer catch.
                        try
                        {
                            // The using block disposes the AD object when the block ends, whether
                            // the reset succeeded or threw.
                            using (LDAP.ObslugaAD obslugaAktywnegoKatlogu = new LDAP.ObslugaAD(ConfigurationManager.AppSettings["AD_SERWER"],
                                ConfigurationManager.AppSettings["AD_KATALOG"],
                                ConfigurationManager.AppSettings["AD_LOGIN"],
                                SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["AD_HASLO"])
                                ))
                            {
                                // The AD account name is the login with AD_LOGIN_END appended:
                                // login 'abc' and an end of '@x' search for 'abc@x'.
                                string adLoginEnd = ConfigurationManager.AppSettings["AD_LOGIN_END"];

                                // Pobierz użytkowniak z katalogu
                                var findUser = obslugaAktywnegoKatlogu.ZnajdzUzytkownika(login + adLoginEnd);


                                // Jeśli nie znaleziono, zwróć true jako ok
                                if (findUser == null)
                                {
                                    // A login with no AD account counts as AD success, so the LDAP
                                    // reset below still runs for it.
                                    this.wynikAD = true;
                                }
                                else
                                    try
                                    {
                                        // A false result and a thrown exception get different
                                        // texts in komunikatAD, so the message shows which of the
                                        // two happened.
                                        if (!obslugaAktywnegoKatlogu.ZmienHaslo(login + adLoginEnd, noweHaslo, true))
                                        {
                                            this.komunikatAD = "Błąd AD, nie udało się zresetować hasła";
                                        }
                                        else
                                        {
                                            this.wynikAD = true;

                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        this.komunikatAD = "Błąd AD podczas zresetowania hasła: " + ex.Message;
                                    }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.komunikatAD = "Błąd obsługi AD: " + ex.Message;

                        }
                    }
                    else
                    {
                        // Missing AD settings while AD_OBSLUGA is 'T' leave wynikAD false, which
                        // stops the call below before LDAP is changed.
                        this.komunikatAD = "Błąd AD: Brak jednego z parametrów dla bazy AD.";
                    }
                }
                else
                {
                    // With AD handling off, AD is treated as done so that the LDAP stage runs.
                    this.wynikAD = true;
                }


                // AD goes first: if it failed, the call stops here with the LDAP password
                // unchanged and only komunikatAD explaining why.
                if (this.wynikAD == false)
                {
                    return;
                }

                // The same wynikOperacji variable is reused, passed by ref for ZmienHaslo to fill
                // with its error text.
                if (ldapM.ZmienHaslo(login, noweHaslo, ref wynikOperacji) == false)
                {
                    this.KomunikatLdap = "Błąd: " + wynikOperacji;
                    return;
                }
                else
                {
                    LDAP.LDAPPracownik pracownik = ldapM.PobierzPracownika(login, ref wynikOperacji);
                    string imie = pracownik.Imie;
                    string nazwisko = pracownik.Nazwisko;
                    string imieZPrzedrostkiem = imie.Replace(nazwisko, "").TrimEnd(' ').TrimStart(' ');
                    // From here the LDAP change counts as done; later database errors only set
                    // KomunikatLdap and do not clear wynikLdap.
                    wynikLdap = true;

                    // Wiadomość do kierownika
                    SqlCommand commandZLDAP = new SqlCommand();
                    //Obsługa prodecury
                    commandZLDAP.CommandText = "dbo.[AK_ZMIANA_HASLA_LDAP_BATCH]";
                    //Obsługa opcji wynoszenia danych
                    commandZLDAP.CommandType = CommandType.StoredProcedure;
                    //Parametry dodanie
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    // The change record carries the operation 'INSERT', the mail flag 'T', a fresh
                    // change id, the login, the password both as bytes from SzyfrujUnicodeToByte
                    // and as text, the manager id and the company id.
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MAIL_DO_KIEROWNIKA", System.Data.SqlDbType.Char, 1));
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.VarChar, 30));
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NOWE_HASLO_BIN", System.Data.SqlDbType.VarBinary, 200));
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KIEROWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NOWE_HASLO", System.Data.SqlDbType.VarChar, 100));

                    commandZLDAP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));

                    // Polącznie
                    commandZLDAP.Connection = new System.Data.SqlClient.SqlConnection(connString);

                    //Parametry wartość
                    commandZLDAP.Parameters["@P_OPERACJA"].Value = "INSERT";
                    commandZLDAP.Parameters["@P_MAIL_DO_KIEROWNIKA"].Value = "T";
                    // A new GUID on every call gives each change record its own id.
                    commandZLDAP.Parameters["@P_ID_ZMIANY"].Value = Guid.NewGuid();
                    // The login is lower-cased only for this record, so 'AbC' is stored as 'abc';
                    // the directory calls above used it as given.
                    commandZLDAP.Parameters["@P_LOGIN"].Value = login.ToLower();
                    commandZLDAP.Parameters["@P_NOWE_HASLO_BIN"].Value = SzyfrowanieHasel.SzyfrujUnicodeToByte(noweHaslo);
                    commandZLDAP.Parameters["@P_ID_KIEROWNIKA"].Value = idKierownika;
                    commandZLDAP.Parameters["@P_NOWE_HASLO"].Value = noweHaslo;


                    commandZLDAP.Parameters["@P_ID_FIRMY"].Value = idFirmy;


                    // An exception here is caught and reported in KomunikatLdap without stopping
                    // the contractor and COGNOS_ steps that follow.
                    bool openedSQLZLDAP = false;

                    try
                    {
                        if (commandZLDAP.Connection.State != System.Data.ConnectionState.Open)
                        {
                            commandZLDAP.Connection.Open();
                            openedSQLZLDAP = true;
                        }

                        commandZLDAP.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.KomunikatLdap = "Błąd podczas zapisywania hasła tymczasowego: " + ex.Message;
                    }
                    finally
                    {
                        if (openedSQLZLDAP) commandZLDAP.Connection.Close();
                    }
                }

                // Contractor rows are updated only when the LDAP lookup returned a contractor id
                // and HASLO_DO_BAZY exists; otherwise this stage does nothing.
                if (idKontrahenta != "")
                {
                    // One command object serves every database below; only its connection and
                    // parameter values change on each pass.
                    SqlCommand command = new SqlCommand();
                    //Obsługa prodecury
                    command.CommandText = "dbo.[KONTRAHENCI_HASLO_LDAP_BATCH]";
                    //Obsługa opcji wynoszenia danych
                    command.CommandType = CommandType.StoredProcedure;
                    //Parametry dodanie
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 100));
                    //Hasło
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_HASLO", System.Data.SqlDbType.VarBinary, 200));
                    

                    //Parametry wartość
                    if (ConfigurationManager.AppSettings["HASLO_DO_BAZY"] != null)
                    {
                        // Iteruj po bazach danych
                        foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                        {
                            // Every setting whose key contains 'connString' (case-sensitive) is
                            // treated as a database. Its value is joined directly with the login
                            // and a fixed tail, so it must end exactly where the login belongs:
                            // value 'A' and login 'abc' give 'Aabc;packet size=4096;persist
                            // security info=True;password=...;'.
                            if (key.Contains("connString"))
                            {
                                string connStringTmp = "";
                                connStringTmp = ConfigurationManager.AppSettings[key].ToString() +
                                login + ";packet size=4096;persist security info=True;password=" +
                                SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["HASLO_DO_BAZY"]) + ";";

                                // Polączenie
                                command.Connection = new System.Data.SqlClient.SqlConnection(connStringTmp);

                                //Parametry wartość 
                                command.Parameters["@P_ID_KONTRAHENTA"].Value = idKontrahenta;
                                // The password bytes are computed again for each database from the
                                // same noweHaslo.
                                command.Parameters["@P_HASLO"].Value = SzyfrowanieHasel.SzyfrujUnicodeToByte(noweHaslo);
                                bool openedSQL = false;

                                // A failure on one database does not stop the loop; it continues
                                // with the next matching key.
                                try
                                {
                                    if (command.Connection.State != System.Data.ConnectionState.Open)
                                    {
                                        command.Connection.Open();
                                        openedSQL = true;
                                    }

                                    command.ExecuteNonQuery();
                                }
                                catch
                                {

                                }
                                finally { if (openedSQL) command.Connection.Close(); }
                            }
                        }

                        
                    }
                }

                // COGNOS
                if (ConfigurationManager.AppSettings["OBSLUGA_COGNOS"] != null && ConfigurationManager.AppSettings["OBSLUGA_COGNOS"].ToString() == "T")
                {
                    // Pobierz parametry z konfiguracji
                    if (ConfigurationManager.AppSettings["COGNOS_SERVER"] != null && ConfigurationManager.AppSettings["COGNOS_KATALOG_GLOWNY"] != null && ConfigurationManager.AppSettings["COGNOS_KATALOG_UZYTKOWNIKOW"] != null && ConfigurationManager.AppSettings["COGNOS_POLE_GLOWNE"] != null && ConfigurationManager.AppSettings["COGNOS_POLE_LOGIN"] != null && ConfigurationManager.AppSettings["COGNOS_USER"] != null && ConfigurationManager.AppSettings["COGNOS_USER_PASSWORD"] != null)
                    {
                        // This stage overwrites the LDAP_ server, paths, fields and bind account
                        // on ldapM, so it must stay after every LDAP_ use above. It runs only if
                        // OBSLUGA_COGNOS is exactly 'T' and all seven COGNOS_ keys exist.
                        ldapM.Server = ConfigurationManager.AppSettings["COGNOS_SERVER"];
                        ldapM.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["COGNOS_KATALOG_GLOWNY"];
                        ldapM.SciezkaKataloguUzytkownikow = ConfigurationManager.AppSettings["COGNOS_KATALOG_UZYTKOWNIKOW"];
                        ldapM.PoleGlowne = ConfigurationManager.AppSettings["COGNOS_POLE_GLOWNE"];
                        ldapM.PoleLogin = ConfigurationManager.AppSettings["COGNOS_POLE_LOGIN"];

                        ldapM.LoginZalogowanegoUzytkownika = ConfigurationManager.AppSettings["COGNOS_USER"];
                        ldapM.Haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["COGNOS_USER_PASSWORD"]);

                        // Pobierz pole logowania końcowe po loginie
                        string cognnosLoginEnd = ConfigurationManager.AppSettings["COGNOS_POLE_LOGIN_END"];

                        // Cognos, kontakotwnik nie istotny, błędy nie istotne nie dotyczy
                        string idKontrahentaError = "";
                        string errorError = "";

                        // Pobierz użytkowniak z katalogu
                        if (ldapM.CzyIstniejeLogin(login + cognnosLoginEnd, ref idKontrahentaError, ref errorError))
                        {
                            // Reached only when the lookup finds the login with
                            // COGNOS_POLE_LOGIN_END appended; when that key is missing,
                            // concatenating null adds nothing. A login not found here is skipped
                            // with no message and wynikCognos stays false.
                            if (!ldapM.ResetHasla(login + cognnosLoginEnd, noweHaslo, ref errorError))
                            {
                                this.komunikatCognos = "Błąd Cognos: " + errorError;

                            }
                            else
                            {
                                wynikCognos = true;
                            }
                        }


                    }
                    else
                    {
                        // Missing COGNOS_ keys only set a message; the AD and LDAP results already
                        // set still stand.
                        this.komunikatCognos = "Błąd Cognos: Brak jednego z parametrów dla bazy Cognos.";
                    }
                }     

            }
            catch (Exception ex)
            {
                // Any exception not handled by an inner block lands here and replaces
                // KomunikatLdap. Flags set before the failure keep their values, so wynikAD or
                // wynikLdap can be true alongside this message.
                this.KomunikatLdap = "Błąd: " + ex.Message;
            }

        }
    }
}
