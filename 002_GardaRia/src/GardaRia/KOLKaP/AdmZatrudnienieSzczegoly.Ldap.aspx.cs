/*
 * Creates or updates an employee's directory account from the employment-request page, and builds
 * the contract and bill printouts for that request. DodajPracownikaDoLDAP reads its settings
 * through Data.OdczytajOpcje and configures an LDAPMetody instance. It then looks up the login,
 * the email and any previous login, and picks one path: add a new entry, attach the contractor id,
 * change the mail domain, refuse, or rename the old entry. The helper methods write the outcome
 * through stored procedures on the page's conn, and they read the current request from
 * Session["ZATRUDNIENIE_ROW"]. Errors are reported by setting lblError with
 * Wspolne.FormatJQueryError and returning false, not by throwing. The button handlers pass control
 * between the rights question, the rights page and the PDF printout through session keys.
 */
using SYNORIX.Klient.WebService;
using brineBex;
using GalleLio;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Zatrudnienie;
using LDAP;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {

        /// <summary>
        /// Returns true when the directory already holds a suitable entry or was changed
        /// successfully, and also when LDAP handling is switched off. Returns false after writing
        /// the reason to lblError. synorix is compared with the entry's IdKontrahenta, login and
        /// email are the requested values, staryLogin and staryEmail are the employee's previous
        /// ones, and idKthAlt is passed on to the AD log and redirect records.
        /// </summary>
        private bool DodajPracownikaDoLDAP(string synorix, string login, string email, string imie, string nazwisko, string staryLogin, string staryEmail, Guid idKthAlt)
        {
            // Every OdczytajOpcje and LDAPMetody call below writes its message into this one
            // variable. After a directory call, a non-empty value is treated as an error, so the
            // variable must stay empty between successful calls.
            string cKomunikat = "";
            string cValue = "";
            // wczytaj parametry serwera i wpisz do obiektu ldap
            if (!Data.OdczytajOpcje("OBSLUGA_LDAP", ref cKomunikat, ref cValue))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + cKomunikat);
                return false;
            }
            // ToUpper makes "t" count as enabled. Any other value, including an empty one, skips
            // all directory and AD work and reports success to the caller.
            if (cValue.ToUpper() != "T")
                return true;

            // All seven LDAP options must be readable. The first one that cannot be read stops the
            // method with false before any directory connection is made.
            string sSciezkaKataloguGlownego = "";
            string sSciezkaKataloguAdministratorow = "";
            string sServer = "";
            string sMailHost = "";
            string sMailMessageStore = "";
            string sUser = "";
            string sPassword = "";
            string sPasswordDec = "";

            if (!Data.OdczytajOpcje("LDAP_SERWER", ref cKomunikat, ref sServer))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_SERWER: " + cKomunikat);
                return false;
            }
            if (!Data.OdczytajOpcje("LDAP_KATALOG_GLOWNY", ref cKomunikat, ref sSciezkaKataloguGlownego))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_KATALOG_GLOWNY: " + cKomunikat);
                return false;
            }
            if (!Data.OdczytajOpcje("LDAP_KATALOG_ADMINOW", ref cKomunikat, ref sSciezkaKataloguAdministratorow))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_KATALOG_ADMINOW: " + cKomunikat);
                return false;
            }
            if (!Data.OdczytajOpcje("LDAP_MAILHOST", ref cKomunikat, ref sMailHost))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_MAILHOST: " + cKomunikat);
                return false;
            }
            if (!Data.OdczytajOpcje("LDAP_MAILMESSAGESTORE", ref cKomunikat, ref sMailMessageStore))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_MAILMESSAGESTORE: " + cKomunikat);
                return false;
            }
            if (!Data.OdczytajOpcje("LDAP_USER", ref cKomunikat, ref sUser))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_USER: " + cKomunikat);
                return false;
            }
            if (!Data.OdczytajOpcje("LDAP_HASLO", ref cKomunikat, ref sPassword))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_HASLO: " + cKomunikat);
                return false;
            }
            // A blank stored password leaves sPasswordDec empty. Otherwise the option text is
            // base64-decoded and then decrypted into the bind password given to LDAPMetody.Haslo.
            if (sPassword.Trim() != "")
            {
                try
                {
                    sPasswordDec = Szyfrowanie.OdszyfrujByteToUnicode(Convert.FromBase64String(sPassword));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu hasła LDAP: " + ex.ToString());
                }
            }

            // parametry do dodania także do AD
            string cADObsluga = "";
            string adSciezkaKataloguGlownego = "";
            string adserEver = "";
            string cLoginAD = "";
            string cPasswordAD = "";
            string cPasswordADDec = "";
            string cLoginEnd = "";
            // AD_OBSLUGA must exist even when AD is not used. The other AD options are read only
            // when it equals "T" exactly; unlike OBSLUGA_LDAP, this comparison is case-sensitive.
            if (!Data.OdczytajOpcje("AD_OBSLUGA", ref cKomunikat, ref cADObsluga))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru AD_OBSLUGA");
                return false;
            }
            if (cADObsluga == "T")
            {
                if (!Data.OdczytajOpcje("AD_SERWER", ref cKomunikat, ref adserEver))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru AD_SERWER");
                    return false;
                }
                if (!Data.OdczytajOpcje("AD_KATALOG", ref cKomunikat, ref adSciezkaKataloguGlownego))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru AD_KATALOG");
                    return false;
                }
                if (!Data.OdczytajOpcje("AD_LOGIN", ref cKomunikat, ref cLoginAD))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru AD_LOGIN");
                    return false;
                }
                if (!Data.OdczytajOpcje("AD_HASLO", ref cKomunikat, ref cPasswordAD))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru AD_HASLO");
                    return false;
                }
                try
                {
                    cPasswordADDec = Szyfrowanie.DeszyfrujBase64(cPasswordAD); // to jest szyfrowane Base64 Unicode
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu hasła AD: " + ex.Message);
                    return false;
                }
                // AD_LOGIN_END is appended to the login to form the AD account name. That name is
                // used for the lookup, for the password change and as the third argument when a
                // user is added.
                if (!Data.OdczytajOpcje("AD_LOGIN_END", ref cKomunikat, ref cLoginEnd))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru AD_LOGIN_END");
                    return false;
                }
            }

            // wczytaj parametry do metody do generowania hasła
            LDAPMetody metodyLdap = new LDAPMetody();
            // Each password-policy option must exist. Its text is parsed and copied into the
            // matching LDAPMetody property before GenerujHaslo runs, so all rule properties are
            // set before the password is drawn.
            int hasloMinDlugosc = 8;
            string cHasloMinDlugosc = "";
            if (!Data.OdczytajOpcje("HASLO_MIN_DLUGOSC", ref cKomunikat, ref cHasloMinDlugosc))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_MIN_DLUGOSC");
                return false;
            }
            try
            {
                Int32.TryParse(cHasloMinDlugosc, out hasloMinDlugosc);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu HASLO_MIN_DLUGOSC: " + ex.Message);
                return false;
            }
            metodyLdap.HasloMinDlugosc = hasloMinDlugosc;

            int hasloLiczbaCyfr = 1;
            string cHasloLiczbaCyfr = "";
            if (!Data.OdczytajOpcje("HASLO_LICZBA_CYFR", ref cKomunikat, ref cHasloLiczbaCyfr))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_LICZBA_CYFR");
                return false;
            }
            try
            {
                Int32.TryParse(cHasloLiczbaCyfr, out hasloLiczbaCyfr);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu HASLO_LICZBA_CYFR: " + ex.Message);
                return false;
            }
            metodyLdap.HasloLiczbaCyfr = hasloLiczbaCyfr;

            int hasloLiczbaDuzychLiter = 1;
            string cHasloLiczbaDuzychLiter = "";
            if (!Data.OdczytajOpcje("HASLO_LICZBA_DUZYCH_LITER", ref cKomunikat, ref cHasloLiczbaDuzychLiter))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_LICZBA_DUZYCH_LITER");
                return false;
            }
            try
            {
                Int32.TryParse(cHasloLiczbaDuzychLiter, out hasloLiczbaDuzychLiter);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu HASLO_LICZBA_DUZYCH_LITER: " + ex.Message);
                return false;
            }
            metodyLdap.HasloLiczbaDuzychLiter = hasloLiczbaDuzychLiter;

            int hasloLiczbaMalychLiter = 1;
            string cHasloLiczbaMalychLiter = "";
            if (!Data.OdczytajOpcje("HASLO_LICZBA_MALYCH_LITER", ref cKomunikat, ref cHasloLiczbaMalychLiter))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_LICZBA_MALYCH_LITER");
                return false;
            }
            try
            {
                Int32.TryParse(cHasloLiczbaMalychLiter, out hasloLiczbaMalychLiter);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu HASLO_LICZBA_MALYCH_LITER: " + ex.Message);
                return false;
            }
            metodyLdap.HasloLiczbaMalychLiter = hasloLiczbaMalychLiter;

            int hasloLiczbaZnakowSpec = 0;
            string cHasloLiczbaZnakowSpec = "";
            if (!Data.OdczytajOpcje("HASLO_LICZBA_ZNAKOW_SPEC", ref cKomunikat, ref cHasloLiczbaZnakowSpec))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_LICZBA_ZNAKOW_SPEC");
                return false;
            }
            try
            {
                Int32.TryParse(cHasloLiczbaZnakowSpec, out hasloLiczbaZnakowSpec);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu HASLO_LICZBA_ZNAKOW_SPEC: " + ex.Message);
                return false;
            }
            metodyLdap.HasloLiczbaZnakowSpecjalnych = hasloLiczbaZnakowSpec;

            // The special-character set is passed on as the option text, without parsing.
            string hasloZnakiSpec = "";
            if (!Data.OdczytajOpcje("HASLO_ZNAKI_SPEC_GENERUJ", ref cKomunikat, ref hasloZnakiSpec))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_ZNAKI_SPEC_GENERUJ");
                return false;
            }
            metodyLdap.HasloZnakiSpecjalne = hasloZnakiSpec;

            // The forbidden characters are also passed as raw option text to HasloZnakiZabronione.
            string hasloZnakiZabr = "";
            if (!Data.OdczytajOpcje("HASLO_ZNAKI_ZABRONIONE", ref cKomunikat, ref hasloZnakiZabr))
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono parametru HASLO_ZNAKI_ZABRONIONE");
                return false;
            }
            metodyLdap.HasloZnakiZabronione = hasloZnakiZabr;

            // The password is drawn once, here. It is the one stored by ZapiszHaslo and sent to AD
            // on the plain-add path, unless the old-login check below replaces it.
            string password = metodyLdap.GenerujHaslo(hasloMinDlugosc);

            // The bind login, password, server and both directory paths must be set before the
            // first CzyIstniejeLogin call, because every later lookup and change uses them.
            metodyLdap.LoginZalogowanegoUzytkownika = sUser;
            metodyLdap.Haslo = sPasswordDec;
            metodyLdap.Server = sServer;
            metodyLdap.SciezkaKataloguGlownego = sSciezkaKataloguGlownego;
            metodyLdap.SciezkaKataloguAdministratorow = sSciezkaKataloguAdministratorow;

            string staryLoginLdap = "";
            // The return value says whether the login exists, and a non-empty cKomunikat marks a
            // failed query. This keeps "not found" apart from "could not check". The out value is
            // set to empty when the call returns null.
            bool bCzyIstniejeLogin = metodyLdap.CzyIstniejeLogin(login, ref staryLoginLdap, ref cKomunikat);
            if (cKomunikat != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                return false;
            }
            if (staryLoginLdap == null) 
                staryLoginLdap = "";

            string staryEmailLdap = "";
            // The email is looked up the same way. Its existence decides, together with the
            // login's, which branch runs further down.
            bool bCzyIstniejeEmail = metodyLdap.CzyIstniejeEmail(email, ref staryEmailLdap, ref cKomunikat);
            if (cKomunikat != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                return false;
            }
            if (staryEmailLdap == null) 
                staryEmailLdap = "";

            string nowyLoginLdap = "";
            bool bCzyIstniejeStaryLogin = false;
            // The previous login is checked only when it is given, is not blank, and differs from
            // the requested login after lower-casing and trimming. For example, " ABC " and "abc"
            // count as the same, so no old-login lookup is made.
            if (staryLogin != null && staryLogin.ToLower().Trim() != "" && staryLogin.ToLower().Trim() != login.ToLower().Trim())
            {
                bCzyIstniejeStaryLogin = metodyLdap.CzyIstniejeLogin(staryLogin, ref nowyLoginLdap, ref cKomunikat);
                if (cKomunikat != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                    return false;
                }
            }
            if (nowyLoginLdap == null) 
                nowyLoginLdap = "";

            // The old entry is kept as a rename source only if it has no contractor id or the same
            // one as synorix, ignoring case and surrounding spaces. Otherwise the flag is cleared,
            // so an entry owned by someone else is neither renamed nor used for its password.
            if (bCzyIstniejeStaryLogin)
            {
                // sprawdź czy login należy do pracownika wskazanego
                LDAPPracownik ldapPracownik = metodyLdap.PobierzPracownika(staryLogin, ref cKomunikat);
                if (cKomunikat != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                    return false;
                }
                if (ldapPracownik != null && (ldapPracownik.IdKontrahenta == null || ldapPracownik.IdKontrahenta.Trim() == "" || synorix.ToLower().Trim() == ldapPracownik.IdKontrahenta.ToLower().Trim()))
                {
                    // hasło po staremu
                    password = ldapPracownik.Haslo;
                }
                else
                {
                    bCzyIstniejeStaryLogin = false;
                }
            }

            string sEmail = "";

            // An existing login is refused only when its entry carries a non-blank contractor id
            // that differs from synorix. For example, an entry id "K1" and synorix "k1 " match
            // after lower-casing and trimming, so processing continues.
            if (bCzyIstniejeLogin)
            {
                // sprawdź czy login należy do pracownika wskazanego
                LDAPPracownik ldapPracownik = metodyLdap.PobierzPracownika(login, ref cKomunikat);
                if (cKomunikat != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                    return false;
                }
                if (ldapPracownik != null && ldapPracownik.IdKontrahenta != null && ldapPracownik.IdKontrahenta.Trim() != "" && synorix.ToLower().Trim() != ldapPracownik.IdKontrahenta.ToLower().Trim())
                {
                    lblError.Text = Wspolne.FormatJQueryError("Wybrany login jest powiązany z innym pracownikiem: " + ldapPracownik.IdKontrahenta.ToLower().Trim() + " " + ldapPracownik.Imie.Trim() + " " + ldapPracownik.Nazwisko.Trim());
                    return false;
                }
                else
                {                    
                    // The entry's current email is kept so the else branch below can tell whether
                    // the requested address differs from the stored one.
                    sEmail = ldapPracownik.Email;

                    // Binding happens only when a contractor is chosen and the entry has an empty
                    // id. An entry already bound to the same id is left unchanged.
                    if (synorix.Trim() != "" && ldapPracownik.IdKontrahenta.ToUpper().Trim() == "")
                    {
                        // jest wybrany kontrahent a login nie jest powiązany z kontrahentem
                        metodyLdap.EdytujKolSYNORIXPracownika(login, synorix, ref cKomunikat);
                        if (cKomunikat != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wiązania kontrahenta z niepowiązanym loginem " + cKomunikat);
                            return false;
                        }
                    }
                }
            }

            // Starts as true, so combinations that match no branch below return success without
            // touching the directory. For example, when the login and email both exist and the
            // stored email equals the requested one, nothing is changed.
            bool bCzyDodano = true;
            // dodanie normalne
            if (!bCzyIstniejeLogin && !bCzyIstniejeEmail && !bCzyIstniejeStaryLogin)
            {
                // This is the plain-add path: none of the requested login, the requested email or
                // a usable old login exists. The generated password and both mail options go into
                // the new entry.
                bCzyDodano = metodyLdap.DodajPracownika(synorix, login, imie, nazwisko, email, password, true, sMailHost, sMailMessageStore, ref cKomunikat);
                if (cKomunikat != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                    return false;
                }

                // sprawdź czy dodano login/email tak aby wykluczyć sytuację, gdzie w LDAP jest loginu a braknie emaila lub odwrotnie
                bool bCzyDodanoLoginEmail = metodyLdap.CzyIstniejeLogin(login, ref cKomunikat);
                if (cKomunikat != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie dodano loginu/emaila: " + cKomunikat);
                    return false;
                }
                if (!bCzyDodanoLoginEmail)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie dodano loginu/emaila");
                    return false;
                }

                // zapisz hasło
                ZapiszHaslo(password, synorix, login, email);

                // AD - haslem na podstawie loginu sprawdz w AD czy jest uzytkownik
                if (cADObsluga == "T")
                {
                    try
                    {
                        // The AD connection is opened with the decrypted AD password and released
                        // by the using block. The outer catch also covers failures in the
                        // constructor and in the lookup.
                        using (ObslugaAD adObsluga = new ObslugaAD(adserEver, adSciezkaKataloguGlownego, cLoginAD, cPasswordADDec))
                        {
                            // An AD account named login plus AD_LOGIN_END that already exists gets
                            // its password reset to the one just generated. Otherwise a new
                            // account is created with that password.
                            if (adObsluga.ZnajdzUzytkownika(login + cLoginEnd) != null)
                            {
                                // jest niech zmieni haslo 
                                try
                                {
                                    if (!adObsluga.ZmienHaslo(login + cLoginEnd, password, true))
                                    {
                                        lblError.Text = Wspolne.FormatJQueryError("Błąd AD, nie udało się zresetować hasła");
                                        return false;
                                    }
                                    // The log entry is written only after AD reports success.
                                    // idKthAlt is passed as both the source id and the contractor
                                    // id, and the table name is left empty.
                                    ZapiszDoLoguAD(idKthAlt, idKthAlt, login, "ZMIANA_HASLA_WWW", "");
                                }
                                catch (Exception ex)
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Błąd AD podczas zresetowania hasła: " + ex.Message);
                                    return false;
                                }
                            }
                            else
                            {
                                // nowy dodaj
                                try
                                {
                                    // Argument order: short login, password, login with suffix,
                                    // first name, surname, and a display name made of first name,
                                    // a space and surname.
                                    if (!adObsluga.DodajUzytkownika(
                                            login,
                                            password,
                                            login + cLoginEnd,
                                            imie,
                                            nazwisko,
                                            imie + " " + nazwisko))
                                    {
                                        lblError.Text = Wspolne.FormatJQueryError("Błąd AD, nie udało się dodać użytkownika");
                                        return false;
                                    }
                                    // This records the creation in the AD log under a different
                                    // operation name from the password reset above.
                                    ZapiszDoLoguAD(idKthAlt, idKthAlt, login, "DODANIE_WWW", "");
                                }
                                catch (Exception ex)
                                {
                                    lblError.Text = Wspolne.FormatJQueryError("Błąd AD podczas dodawania użytkownika: " + ex.Message);
                                    return false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd obsługi AD: " + ex.Message);
                        return false;
                    }
                }
            }
            else
            {
                // jeżeli istnieje login a nie ma emaila to ustaw nowy
                if (bCzyIstniejeLogin && (!bCzyIstniejeEmail || (bCzyIstniejeEmail && sEmail.Trim().ToLower() != email.Trim().ToLower() && sEmail.Trim() != "")))
                {
                    // Runs when the login exists and either the requested email is absent from the
                    // directory, or it exists but differs from a non-blank stored email (compared
                    // trimmed and lower-cased). The entry's mail address is changed to the
                    // requested one, and the result becomes the method's return value.
                    bCzyDodano = metodyLdap.ZmienDomene(login, email, ref cKomunikat);
                    if (cKomunikat != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                        return false;
                    }

                    // The alias notice is queued only when the requested address did not exist
                    // before, not when an existing address was swapped in.
                    if (!bCzyIstniejeEmail)
                    {
                        WyslijInformacjeOAliasie(login, email, idKthAlt);
                    }
                }
                else if (!bCzyIstniejeLogin && bCzyIstniejeEmail)
                {
                    // istnieje tylko email
                    lblError.Text = Wspolne.FormatJQueryError("Podane email jest już wykorzystywany przez innego użytkownika.");
                    // The email belongs to another entry while the login is free. The message is
                    // set and false is returned through bCzyDodano.
                    bCzyDodano = false;

                }
                else if (!bCzyIstniejeLogin && !bCzyIstniejeEmail && bCzyIstniejeStaryLogin)
                {
                    // The old entry is renamed to the new login and takes the new contractor id,
                    // names and email. The bool argument is false here, while the add path passes
                    // true.
                    bCzyDodano = metodyLdap.EdytujDanePracownika(staryLogin, login, synorix, imie, nazwisko, email, false, sMailHost, sMailMessageStore, ref cKomunikat);
                    if (cKomunikat != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(cKomunikat);
                        return false;
                    }

                    if (bCzyDodano)
                    {
                        // The old-to-new login and email pair is recorded only when the rename
                        // reported success.
                        DodajPrzekierowanieKth(staryLogin, staryEmail, login, email, idKthAlt);
                    }
                }
            }
            // Returns the outcome of whichever directory change ran, or the initial true when no
            // branch applied.
            return bCzyDodano;
        }

        /// <summary>
        /// Stores the generated password for the current request through KONTRAHENCI_HASLO_ZAPISZ.
        /// It needs Session["ZATRUDNIENIE_ROW"] for the request id and Session["ID_PRACOWNIKA"] for
        /// the approver.
        /// </summary>
        private void ZapiszHaslo(string haslo, string id, string login, string email)
        {
            // Without a request row in session, nothing is written and no message is shown.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                ZatrudnienieRow zWniosku = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                SqlCommand cmd = new SqlCommand
                {
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "DBO.KONTRAHENCI_HASLO_ZAPISZ",
                    Parameters = { { "@P_ID_KONTRAHENTA", SqlDbType.VarChar, 100 },
                                { "@P_HASLO_LDAP", SqlDbType.VarBinary, 200 },
                                { "@P_HASLO_DO_KJ", SqlDbType.VarChar, 100 },
                                { "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier },
                                { "@P_ID_AKCEPTUJACEGO_PR", SqlDbType.UniqueIdentifier },
                                { "@P_LOGIN", SqlDbType.VarChar, 50 },
                                { "@P_EMAIL", SqlDbType.VarChar, 255 } },
                };
                cmd.Parameters["@P_ID_KONTRAHENTA"].Value = id;
                // The same password goes into two parameters: one encrypted to bytes by
                // Szyfrowanie.SzyfrujUnicodeToByte, the other as the plain string.
                cmd.Parameters["@P_HASLO_LDAP"].Value = Szyfrowanie.SzyfrujUnicodeToByte(haslo);
                cmd.Parameters["@P_HASLO_DO_KJ"].Value = haslo;
                cmd.Parameters["@P_ID_WNIOSKU"].Value = zWniosku.ID_WNIOSKU;
                cmd.Parameters["@P_ID_AKCEPTUJACEGO_PR"].Value = Session["ID_PRACOWNIKA"];
                cmd.Parameters["@P_LOGIN"].Value = login;
                cmd.Parameters["@P_EMAIL"].Value = email;
                string cKomunikat = "";
                // A failure only sets lblError. The caller does not check it and goes on to the AD
                // step.
                Data.WykonajCommand(cmd, ref cKomunikat);
                if (cKomunikat != "")
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu hasła: " + cKomunikat);
            }
        }

        /// <summary>
        /// Queues a notice about an email alias added to an existing login, through
        /// KONTRAHENCI_ALIAS_WYSLIJ. Like ZapiszHaslo, it does nothing when no request row is in
        /// session.
        /// </summary>
        private void WyslijInformacjeOAliasie(string login, string emailNew, Guid idKthAlt)
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                ZatrudnienieRow zWniosku = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                SqlCommand cmd = new SqlCommand
                {
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "DBO.KONTRAHENCI_ALIAS_WYSLIJ",
                    Parameters = { { "@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier },
                                { "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier },
                                { "@P_ID_DODAJACEGO_UZYTK", SqlDbType.UniqueIdentifier },
                                { "@P_LOGIN", SqlDbType.VarChar, 50 },
                                { "@P_EMAIL", SqlDbType.VarChar, 255 } },
                };
                cmd.Parameters["@P_ID_KTH_ALT"].Value = idKthAlt;
                cmd.Parameters["@P_ID_WNIOSKU"].Value = zWniosku.ID_WNIOSKU;
                // The explicit cast requires the session value to be a boxed Guid. A missing value
                // throws here instead of sending a null parameter.
                cmd.Parameters["@P_ID_DODAJACEGO_UZYTK"].Value = (Guid)Session["ID_UZYTKOWNIKA"];
                cmd.Parameters["@P_LOGIN"].Value = login;
                cmd.Parameters["@P_EMAIL"].Value = emailNew;
                string cKomunikat = "";
                Data.WykonajCommand(cmd, ref cKomunikat);
                if (cKomunikat != "")
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu informacji o dodaniu aliasu: " + cKomunikat);
            }
        }

        /// <summary>
        /// Records that an old login and email now point to a new login and email, through
        /// KONTRAHENCI_PRZEKIEROWANIE_NAZWISKO_BATCH with the INSERT operation. Returns false and
        /// sets lblError when the procedure reports a message.
        /// </summary>
        private bool DodajPrzekierowanieKth(string staryLogin, string staryEmail, string nowyLogin, string nowyEmail, Guid idKthAlt)
        {

            SqlCommand cmd = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "DBO.KONTRAHENCI_PRZEKIEROWANIE_NAZWISKO_BATCH",
                Parameters = { { "@P_OPERACJA", SqlDbType.VarChar, 20 },
                                { "@P_ID_PRZEKIEROWANIA", SqlDbType.UniqueIdentifier },
                                { "@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier },
                                { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                                { "@P_LOGIN_OLD", SqlDbType.VarChar, 255 },
                                { "@P_EMAIL_OLD", SqlDbType.VarChar, 255 },
                                { "@P_LOGIN_NEW", SqlDbType.VarChar, 255 },
                                { "@P_EMAIL_NEW", SqlDbType.VarChar, 255 } },
            };
            cmd.Parameters["@P_OPERACJA"].Value = "INSERT";

            cmd.Parameters["@P_ID_KTH_ALT"].Value = idKthAlt;
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            // Each call gets a new redirect id, so repeated renames create separate records.
            cmd.Parameters["@P_ID_PRZEKIEROWANIA"].Value = Guid.NewGuid();
            cmd.Parameters["@P_LOGIN_OLD"].Value = staryLogin;
            cmd.Parameters["@P_EMAIL_OLD"].Value = staryEmail;
            cmd.Parameters["@P_LOGIN_NEW"].Value = nowyLogin;
            cmd.Parameters["@P_EMAIL_NEW"].Value = nowyEmail;

            string cKomunikat = "";
            Data.WykonajCommand(cmd, ref cKomunikat);
            if (cKomunikat != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu informacji o dodaniu aliasu: " + cKomunikat);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one AD audit entry through AD_LOG_BATCH. The callers above pass the operation
        /// name and an empty table name.
        /// </summary>
        private void ZapiszDoLoguAD(Guid idZrodla, Guid idKthAlt, string login, string rodzajOperacji, string tabela)
        {
            SqlCommand cmd = new SqlCommand
            {
                CommandText = "dbo.AD_LOG_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = conn,
                Parameters = { { "@P_ID_ZRODLA", SqlDbType.UniqueIdentifier },
                            { "@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier },
                            { "@P_LOGIN", SqlDbType.VarChar, 256 },
                            { "@P_RODZAJ_OPERACJI", SqlDbType.VarChar, 256 },
                            { "@P_TABELA", SqlDbType.VarChar, 256 } },
            };
            cmd.Parameters["@P_ID_ZRODLA"].Value = idZrodla;
            cmd.Parameters["@P_ID_KTH_ALT"].Value = idKthAlt;
            cmd.Parameters["@P_LOGIN"].Value = login;
            cmd.Parameters["@P_RODZAJ_OPERACJI"].Value = rodzajOperacji;
            cmd.Parameters["@P_TABELA"].Value = tabela;
            string cKomunikat = "";
            // The command's message is read but not shown, so a logging failure does not change
            // the result of the AD step that called it.
            Data.WykonajCommand(cmd, ref cKomunikat);
        }

        /// <summary>
        /// This is the "yes" answer to the rights question. It saves the form state to session,
        /// then moves to the rights page with the action stored in Session["ZATRUDNIENIE_AKCJA"].
        /// </summary>
        protected void btnCzyPrawaTak_Click(object sender, EventArgs e)
        {
            // Removing onLoad from body stops the handler set there from being sent again with the
            // next response.
            body.Attributes.Remove("onLoad");
            ZapiszDoSesji();

            // With endResponse true, the redirect ends the request. Without a stored action, the
            // page simply re-renders.
            if (Session["ZATRUDNIENIE_AKCJA"] != null)
            {
                // przekieruj na stronę nadawania praw 
                Response.Redirect("AdmZatrudnieniePrawa.aspx?AKCJA=" + Session["ZATRUDNIENIE_AKCJA"].ToString(), true);
            }
        }

        /// <summary>
        /// This is the "no" answer. It re-runs the button handler whose name was stored in
        /// Session["ZATRUDNIENIE_PRZYCISK_CLICK"], so the interrupted save, accept or terms action
        /// goes on without the rights step.
        /// </summary>
        protected void btnCzyPrawaNie_Click(object sender, EventArgs e)
        {
            body.Attributes.Remove("onLoad");
            // The names are compared exactly. A missing or unrecognised value runs nothing.
            if (Session["ZATRUDNIENIE_PRZYCISK_CLICK"] != null)
            {
                if (Session["ZATRUDNIENIE_PRZYCISK_CLICK"].ToString() == "btnZapisz_Click")
                    btnZapisz_Click(this, EventArgs.Empty);
                else if (Session["ZATRUDNIENIE_PRZYCISK_CLICK"].ToString() == "btnAkceptuj_Click")
                    btnAkceptuj_Click(this, EventArgs.Empty);
                else if (Session["ZATRUDNIENIE_PRZYCISK_CLICK"].ToString() == "btnWarunkiUmowy_Click")
                    btnWarunkiUmowy_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the contract and/or bill PDF for the request in session and sends it as a
        /// download. Runs only when the ZENDERIO_URL app setting exists; without it, the click does
        /// nothing and shows no message.
        /// </summary>
        protected void btnDzieloDrukuj_Click(object sender, EventArgs e)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                string komunikat,wartoscPar;
                komunikat = wartoscPar = "";

                if (Session["ZATRUDNIENIE_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }

                if(!Data.OdczytajOpcje("ZLECENIA_RACHUNEK_BEZ_POTWIERDZEN", ref komunikat, ref wartoscPar))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru ZLECENIA_RACHUNEK_BEZ_POTWIERDZEN: " + komunikat);
                    return;
                }

                // At least one of the two document checkboxes must be ticked. Their states also
                // select the documents and the file-name prefix.
                if (!cbDzieloUmowa.Checked && !cbDzieloRachunek.Checked)
                {
                    lblInfo.Text = Wspolne.FormatJQueryKomunikat("Nie wybrano rodzaju wydruku");
                    return;
                }

                DateTime? dataWyplaty = null;
                // A blank field leaves the payout date null. Otherwise the text must match
                // yyyy-MM-dd exactly under the invariant culture, and any other form stops with an
                // error.
                if (!string.IsNullOrWhiteSpace(tbDzieloDataWyplaty.Text))
                {
                    CultureInfo provider = CultureInfo.InvariantCulture;
                    try
                    {
                        dataWyplaty = DateTime.ParseExact(tbDzieloDataWyplaty.Text, "yyyy-MM-dd", provider);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błędny format daty wypłaty: " + ex.Message);
                        return;
                    }
                }
                
                ZatrudnienieRow zWniosku;
                zWniosku = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                string parametry, bezPref;
                parametry = bezPref = "";
               
                try
                {
                    UmowaODzieloParametry parsClass = new UmowaODzieloParametry();
                    parsClass.IdUmowy = zWniosku.ID_UMOWY;
                    parsClass.IdWniosku = zWniosku.ID_WNIOSKU;
                    parsClass.DataWyplaty = dataWyplaty;
                    parsClass.WydrukUmowy = cbDzieloUmowa.Checked;
                    parsClass.WydrukRachunku = cbDzieloRachunek.Checked;
                    // Only an option value of exactly "T" sends the request without confirmations.
                    parsClass.BezPotwierdzen = wartoscPar == "T";
                    // A DATA_WYDRUKOWANIA equal to DateTime.MinValue is read as "never printed",
                    // and only then is the request flagged to mark the document as printed.
                    parsClass.OznaczJakoWydrukowana = zWniosku.DATA_WYDRUKOWANIA == DateTime.MinValue;

                    // The parameter object is serialised to XML. That string is the only input
                    // given to the PDF service.
                    parametry = Uzytki.ObiektDoXml(typeof(UmowaODzieloParametry), parsClass);

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                try
                {
                    // The service returns the PDF as a base64 string. An empty or null result
                    // skips the download and shows no message.
                    bezPref = Pobierz.PobierzPdfWs(parametry, "UmowaODzieloPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // The file name joins the chosen prefixes with the surname and first name. For
                // example, with both boxes ticked, surname X and first name Y, the download is
                // named Umowa_Rachunek_X_Y.pdf.
                string nazwa = (cbDzieloUmowa.Checked ? "Umowa_" : "") + (cbDzieloRachunek.Checked ? "Rachunek_" : "") + zWniosku.NAZWISKO + "_" + zWniosku.IMIE;
                if (bezPref != null && bezPref.Trim() != "")
                {
                    try
                    {
                        // The headers are cleared before writing, so only the PDF bytes and the
                        // attachment, length and content-type headers reach the browser.
                        // Response.End then ends the request.
                        byte[] ciag = Convert.FromBase64String(bezPref);
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwa + ".pdf");
                        Response.AppendHeader("Content-Length", ciag.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(ciag);
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Closing the contract-for-work panel only clears the info label.
        /// </summary>
        protected void btnDzieloZamknij_Click(object sender, EventArgs e)
        {
            lblInfo.Text = "";
        }
    }
}
