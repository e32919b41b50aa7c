/*
 * Exposes password-expiry checks against LDAP directories and a set of HR and organization queries
 * against company databases as ASMX web methods. The LDAP methods look up a directory root path
 * from the numbered LDAP_n_* settings, bind through LDAPMetody, read the employee and return a
 * serialized WynikZapytania whose Komunikat holds any error. Most data methods share one pipeline.
 * They preset daneXml to an empty document, validate and GUID-check their ids, then map the
 * upper-cased company id to a connection-setting name and on to the base connection string. Next
 * they append the decrypted shared database password, authenticate the calling application, check
 * its right to the method name, load the data and serialize the loaded object. They return 0 on
 * success and 1 with komunikatBledu on any failure. Wykonaj dispatches by name from an XML
 * parameter document, and XmlSerializer output is turned into text by UTF8ByteArrayToString.
 */
using System;
using System.Web.Services;
using System.IO;
using System.Text;
using LDAP;
using System.DirectoryServices;
using System.Collections;
using System.Configuration;


namespace LDAP_WS
{
    /// <summary>
    /// The class has no fields, so every web method builds its own LDAP or database objects,
    /// serializers and configuration lookups, and no state carries over between calls. AppSettings
    /// acts as the lookup table for everything here. Numbered LDAP_n_* keys describe directory
    /// servers, connString keys hold database connection strings, and upper-cased company GUID keys
    /// name which connection setting a company uses. The data methods report status as an int (0
    /// success, 1 failure) plus out parameters. The LDAP methods instead return one XML string
    /// whose Komunikat element carries the error.
    /// </summary>
    [WebService(Name = "LDAP WebService", Description = "", Namespace = "LDAP_WS")]
    public class LDAP_WebService : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns its argument unchanged and reads no configuration, directory or database. A
        /// matching echo therefore shows only that the endpoint and SOAP handling work, not that
        /// LDAP or the databases can be reached.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca podany w parametrze tekst")]
        public string TestPolaczenia(string text)
        {
            return text;
        }

        /// <summary>
        /// Binds to the directory as the caller, using the supplied login and password, so a wrong
        /// password shows up as a failed bind whose message ends up in Komunikat. Business outcomes
        /// are reported, not thrown. The returned WynikZapytania XML has either Komunikat filled,
        /// or LiczbaDniWaznosciHasla and NieograniczoneHaslo set. The server argument must equal
        /// one of the LDAP_1_SERVER to LDAP_9_SERVER values exactly.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca liczbę dni do wygaśnięcia hasła dla użytkownika o podanym loginie i haśle.")]

        public string LiczbaDniDoWygasnieciaHasla(string serwerLdap,
                                                    string loginUzytkownika, 
                                                    string hasloUzytkownika)
        {
            // Receives error text by ref from UtworzObiektKataloguGlownego and PobierzPracownika.
            // It is copied into the result only when one of those calls returns null.
            string komunikatBledu = "";

            // Komunikat on this object doubles as the control flag. Once any step writes a
            // message, the later directory steps are skipped and the object is serialized in
            // whatever state it has reached.
            WynikZapytania wynikZapytania = new WynikZapytania();

            LDAP.LDAPMetody ObiektLDAP = new LDAPMetody();
            // The server comes straight from the request. Configuration only has to recognize it
            // and supply its root path, so an unlisted server is rejected even if it is reachable.
            ObiektLDAP.Server = serwerLdap;
            // Scans indexes 1 to 9 and skips any index whose LDAP_i_SERVER key is absent, so gaps
            // in the numbering are allowed. The comparison is exact and case-sensitive. Example:
            // serwerLdap "dc2" with LDAP_4_SERVER = "dc2" and LDAP_4_KATALOG_UZYTKOWNIKOW present
            // takes the root path from index 4 and leaves the loop. An LDAP_10_* entry is not
            // consulted because the loop stops at 9.
            for (int i = 1; i < 10; i++) 
            {
                if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"] != null
                            && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"].ToString() == serwerLdap)
                {
                    // A server match without a catalog key records a message but does not break.
                    // Later indexes are still compared against the same server name.
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"] != null)
                    {
                        ObiektLDAP.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"].ToString();
                        break;
                    }
                    else
                        wynikZapytania.Komunikat = "Brak informacji o głównym katalogu użytkowników w bazie LDAP.";
                }
            }

            // Reached after the scan. A still-empty root path means no index supplied one. The
            // message written here replaces any earlier one and names the requested server. It
            // falls back to the word "brak" when the argument was null or empty, so the address
            // part of the text is not blank.
            if (ObiektLDAP.SciezkaKataloguGlownego == "")
            {
                string serwerLdapText = "";
                if (string.IsNullOrEmpty(serwerLdap))
                {
                    serwerLdapText = "brak";
                }
                else
                {
                    serwerLdapText = serwerLdap;
                }
                wynikZapytania.Komunikat = "Brak informacji o głównym katalogu użytkowników w bazie LDAP lub nieprawidłowy adres serwera LDAP (adres: " + serwerLdapText + ").";
            }

            // Null and empty both mean no error so far. Only then are credentials set and the
            // directory actually contacted.
            if (wynikZapytania.Komunikat == null || wynikZapytania.Komunikat == "")
            {
                string USTAWIENIE_AD_OBSLUGA =
                    System.Configuration.ConfigurationManager.AppSettings["AD_OBSLUGA"].ToString();
                // The caller's own credentials are used for the bind. This is what makes this
                // variant verify the password as well as read the expiry data.
                ObiektLDAP.LoginZalogowanegoUzytkownika = loginUzytkownika;
                ObiektLDAP.Haslo = hasloUzytkownika;
                // ServerBind is the System.DirectoryServices flag for paths that name a specific
                // server. The server here is the one the caller passed and configuration
                // confirmed.
                ObiektLDAP.RodzajAutoryzacji = AuthenticationTypes.ServerBind;
                // A null directory object means the bind or the path failed. The reason left in
                // komunikatBledu is moved into Komunikat by the else branch at the end of this
                // block.
                if (ObiektLDAP.UtworzObiektKataloguGlownego(ref komunikatBledu) != null)
                {
                    // Looks up the account by the same login used for the bind. A null result
                    // carries its reason in komunikatBledu, which becomes the response message
                    // unchanged.
                    LDAPPracownik ObiektPracownika =  ObiektLDAP.PobierzPracownika(loginUzytkownika, ref komunikatBledu);
                    if (ObiektPracownika == null)
                    {
                        wynikZapytania.Komunikat = komunikatBledu;
                    }
                    else
                    {
                        // The checks run in a fixed order: inactive account, then forced password
                        // change, then expiry date. An inactive account whose password has also
                        // expired is therefore reported only as inactive.
                        if (ObiektPracownika.KontoAktywne == false)
                        {
                            wynikZapytania.Komunikat = "Konto użytkownika jest nieaktywne.";
                        }
                        else
                        {
                            // A password flagged for change is reported as expired even if its
                            // expiry date lies in the future. When ADRES_STRONY_DO_ZMIANY_HASLA is
                            // set, its value is appended after line breaks. The text here has a
                            // space after each break, unlike the date-based branch below, so
                            // clients comparing messages will see two variants.
                            if (ObiektPracownika.HasloDoZmiany == true)
                            {
                                wynikZapytania.Komunikat = "Hasło wygasło.";
                                if (ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"] != null)
                                    wynikZapytania.Komunikat += "\r\n Hasło można zmienić logując się na stronę: \r\n " +
                                        ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString();

                            }
                            else
                            {
                                // DateTime.MinValue marks an account without an expiry date. It is
                                // reported with NieograniczoneHaslo = true and a day count of 1,
                                // so a client that only tests the day count for zero or less still
                                // treats the password as valid.
                                if (ObiektPracownika.DataWaznosciHasla == DateTime.MinValue)
                                {
                                    wynikZapytania.LiczbaDniWaznosciHasla = 1;
                                    wynikZapytania.NieograniczoneHaslo = true;
                                }
                                else
                                {
                                    // Both dates are cut to midnight so the difference counts
                                    // calendar days. Example: it is 18:00 on the 5th and expiry is
                                    // 08:00 on the 7th. The raw span is 38 hours, whose Days is 1.
                                    // The truncated span is exactly 2 days, which is the value
                                    // returned.
                                    DateTime dataDzisiejsza = 
                                        new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                                    DateTime dataWaznosciHasla =
                                        new DateTime(ObiektPracownika.DataWaznosciHasla.Year, ObiektPracownika.DataWaznosciHasla.Month, ObiektPracownika.DataWaznosciHasla.Day);
                                    // A difference of zero, meaning expiry later today, still
                                    // counts as valid: it returns 0 with NieograniczoneHaslo
                                    // false. From minus one day onward the expired message is
                                    // returned instead of a negative count.
                                    if ((dataWaznosciHasla - dataDzisiejsza).Days >= 0)
                                    {
                                        wynikZapytania.LiczbaDniWaznosciHasla = (dataWaznosciHasla - dataDzisiejsza).Days;
                                        wynikZapytania.NieograniczoneHaslo = false;
                                    }
                                    else
                                    {
                                        // Same expired message as the forced-change branch, but
                                        // the optional address is appended without the extra
                                        // spaces after the line breaks.
                                        wynikZapytania.Komunikat = "Hasło wygasło.";
                                        if (ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"] != null)
                                            wynikZapytania.Komunikat += "\r\nHasło można zmienić logując się na stronę:\r\n" +
                                                ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString();
                                    }
                                }
                            }
                        }
                    }

                }
                else
                    wynikZapytania.Komunikat = komunikatBledu;
            }

            // Serializes whatever state the result reached, error or success, with an empty
            // default namespace. The bytes are then turned into text by UTF8ByteArrayToString.
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(wynikZapytania.GetType(), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, wynikZapytania);
            
            // ToArray copies only the bytes actually written, not the stream's spare capacity, so
            // the decoded string ends where the XML document ends.
            return UTF8ByteArrayToString(wynik.ToArray());

        }




        /// <summary>
        /// Same flow and result shape as LiczbaDniDoWygasnieciaHasla, but the bind uses the service
        /// account configured for the matched server. Only the login is needed, and that user's
        /// password is not verified. The account status and expiry rules are identical, so both
        /// methods can be parsed with one WynikZapytania schema.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca liczbę dni do wygaśnięcia hasła dla użytkownika o podanym loginie, nie sprawdza hasła.")]
        public string LiczbaDniDoWygasnieciaHaslaBezAutoryzacji(string serwerLdap,
                                                    string loginUzytkownika)
        {
            string komunikatBledu = "";

            WynikZapytania wynikZapytania = new WynikZapytania();

            LDAP.LDAPMetody ObiektLDAP = new LDAPMetody();
            // As in the authenticated variant, the requested server is used directly and
            // configuration only has to list it.
            ObiektLDAP.Server = serwerLdap;
            // Same 1 to 9 scan. On a match that also has a catalog key, the root path and the
            // service credentials are all taken from that one index before leaving the loop.
            for (int i = 1; i < 10; i++)
            {
                if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"] != null
                            && ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"].ToString() == serwerLdap)
                {
                    if (ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"] != null)
                    {
                        ObiektLDAP.SciezkaKataloguGlownego = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_KATALOG_UZYTKOWNIKOW"].ToString();
                        // LDAP_i_USER becomes the bind login. LDAP_i_USER_PASSWORD holds an
                        // encrypted value that DeszyfrujHaslo turns into the plain password before
                        // it is stored on the LDAP object. These keys are read only for the
                        // matched index, alongside its catalog path.
                        ObiektLDAP.LoginZalogowanegoUzytkownika = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER"].ToString();
                        string haslo = ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_USER_PASSWORD"].ToString();
                        ObiektLDAP.Haslo = SzyfrowanieHasel.DeszyfrujHaslo(haslo);
                        break;
                    }
                    else
                        wynikZapytania.Komunikat = "Brak informacji o głównym katalogu użytkowników w bazie LDAP.";
                }
            }

            // Same empty-path rule as the authenticated variant. The message names the requested
            // server, or "brak" when none was given.
            if (ObiektLDAP.SciezkaKataloguGlownego == "")
            {
                string serwerLdapText = "";
                if (string.IsNullOrEmpty(serwerLdap))
                {
                    serwerLdapText = "brak";
                }
                else
                {
                    serwerLdapText = serwerLdap;
                }
                wynikZapytania.Komunikat = "Brak informacji o głównym katalogu użytkowników w bazie LDAP lub nieprawidłowy adres serwera LDAP (adres: " + serwerLdapText + ").";
            }

            if (wynikZapytania.Komunikat == null || wynikZapytania.Komunikat == "")
            {
                string USTAWIENIE_AD_OBSLUGA =
                    System.Configuration.ConfigurationManager.AppSettings["AD_OBSLUGA"].ToString();
                // Login and password are not set here; they were filled from configuration inside
                // the matching loop. The bind therefore runs as the service account, never as the
                // requested user.
                ObiektLDAP.RodzajAutoryzacji = AuthenticationTypes.ServerBind;
                if (ObiektLDAP.UtworzObiektKataloguGlownego(ref komunikatBledu) != null)
                {
                    // The account looked up is the requested login, which can differ from the bind
                    // login. The status checks that follow keep the same order as the
                    // authenticated variant: inactive, then forced change, then date.
                    LDAPPracownik ObiektPracownika = ObiektLDAP.PobierzPracownika(loginUzytkownika, ref komunikatBledu);
                    if (ObiektPracownika == null)
                    {
                        wynikZapytania.Komunikat = komunikatBledu;
                    }
                    else
                    {
                        if (ObiektPracownika.KontoAktywne == false)
                        {
                            wynikZapytania.Komunikat = "Konto użytkownika jest nieaktywne.";
                        }
                        else
                        {
                            // A forced change wins over any expiry date, exactly as in the
                            // authenticated method. The optional change-page address is appended
                            // the same way.
                            if (ObiektPracownika.HasloDoZmiany == true)
                            {
                                wynikZapytania.Komunikat = "Hasło wygasło.";
                                if (ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"] != null)
                                    wynikZapytania.Komunikat += "\r\n Hasło można zmienić logując się na stronę: \r\n " +
                                        ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString();

                            }
                            else
                            {
                                // An account without an expiry date returns the fixed pair of 1
                                // day and the unlimited flag here too.
                                if (ObiektPracownika.DataWaznosciHasla == DateTime.MinValue)
                                {
                                    wynikZapytania.LiczbaDniWaznosciHasla = 1;
                                    wynikZapytania.NieograniczoneHaslo = true;
                                }
                                else
                                {
                                    // Truncation matters across month boundaries as well. Example:
                                    // today 30 April and expiry 2 May at 07:00 give 2 days once
                                    // both are at midnight.
                                    DateTime dataDzisiejsza = 
                                        new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                                    DateTime dataWaznosciHasla =
                                        new DateTime(ObiektPracownika.DataWaznosciHasla.Year, ObiektPracownika.DataWaznosciHasla.Month, ObiektPracownika.DataWaznosciHasla.Day);
                                    // A span of zero or more days is returned as the count. A
                                    // negative span becomes the expired message; for example,
                                    // expiry on 29 April checked on 30 April gives -1.
                                    if ((dataWaznosciHasla - dataDzisiejsza).Days >= 0)
                                    {
                                        wynikZapytania.LiczbaDniWaznosciHasla = (dataWaznosciHasla - dataDzisiejsza).Days;
                                        wynikZapytania.NieograniczoneHaslo = false;
                                    }
                                    else
                                    {
                                        wynikZapytania.Komunikat = "Hasło wygasło.";
                                        if (ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"] != null)
                                            wynikZapytania.Komunikat += "\r\nHasło można zmienić logując się na stronę:\r\n" +
                                                ConfigurationManager.AppSettings["ADRES_STRONY_DO_ZMIANY_HASLA"].ToString();
                                    }
                                }
                            }
                        }
                    }

                }
                else
                    wynikZapytania.Komunikat = komunikatBledu;
            }

            // Serialized exactly like the authenticated variant. Configuration errors, directory
            // errors and successes all come back in the same WynikZapytania structure.
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(wynikZapytania.GetType(), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, wynikZapytania);

            return UTF8ByteArrayToString(wynik.ToArray());

        }


        /// <summary>
        /// Authenticates a login and password against every configured database instead of a
        /// directory. It then loads the user's companies and returns the first employee contractor
        /// id found. On success it always reports the fixed pair of 1 day and unlimited. Validation
        /// and authorization errors appear in Komunikat of the serialized
        /// WynikSprawdzHasloZENDERIO. There is no int code or error out parameter, and a
        /// password-decryption failure is thrown instead.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca liczbę dni do wygaśnięcia hasła dla użytkownika o podanym loginie i haśle.")]
        public string SprawdzHasloZENDERIO(string rodzajAutoryzacji,
                                                                            string loginUzytkownika,
                                                                                                string hasloUzytkownika)
        {


            brineBex.WynikSprawdzHasloZENDERIO wynik = new brineBex.WynikSprawdzHasloZENDERIO();
            // The login is checked before the password, so when both are missing only the login
            // message is reported.
            if (loginUzytkownika == null || loginUzytkownika == "")
            {
                wynik.Komunikat = "Nie wprowadziłeś nazwy użytkownika";
            }
            else if (hasloUzytkownika == null || hasloUzytkownika == "")
            {
                wynik.Komunikat = "Nie wprowadziłeś hasła";
            }

            // A blank authorization kind falls back to a fixed value that passes the StartsWith
            // test in the loop below. A caller-supplied value without that prefix skips
            // authorization in every database and ends in the generic failure message.
            if (String.IsNullOrWhiteSpace(rodzajAutoryzacji)) rodzajAutoryzacji = "ZENDERIO_2";

            if (String.IsNullOrWhiteSpace(wynik.Komunikat))
            {
                // The database password is stored encrypted in HASLO_DO_BAZY and shared by every
                // connection setting used below.
                string zaszyfrowaneHaslo = ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

                string password = "";

                try
                {
                    password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
                }
                catch (Exception e)
                {
                    // Rethrown wrapped with the full original text. Because this method has no
                    // error out parameter, the caller receives a SOAP fault rather than a result
                    // document.
                    throw new Exception("Błąd podczas odczytu hasła bazy: " + e.ToString());
                }
                string connString = "";
                string komunikatBledu = "";
                // Collects the entries returned by every database that accepts the login. They are
                // later enumerated as connection-string texts for loading companies.
                System.Collections.ArrayList arrNrDostepuDoFirmy = new System.Collections.ArrayList();
                // Index 0 stands for the unsuffixed key, so the keys tried are connString, then
                // connString1 to connString9. Example: i = 0 gives "connString" and i = 3 gives
                // "connString3". Missing keys are skipped without ending the loop.
                for (int i = 0; i < 10; i++)
                {
                    string sIndex = i.ToString();
                    if (i == 0) sIndex = "";
                    if (ConfigurationManager.AppSettings["connString" + sIndex] != null)
                    {
                        // connString keeps only the last key value found. Afterwards it is used
                        // only to tell whether any connString key exists at all.
                        connString = ConfigurationManager.AppSettings["connString" + sIndex].ToString();
                        if (rodzajAutoryzacji.StartsWith("ZENDERIO"))
                        {
                            try
                            {
                                // AutoryzujWIKP receives the setting name, not its value, together
                                // with the decrypted shared password. A null result is treated
                                // like an empty one, and the scan moves on.
                                System.Collections.ArrayList arrWynikAutoryzacji = brineBex.FirmyUzytkownika.AutoryzujWIKP(loginUzytkownika, hasloUzytkownika, rodzajAutoryzacji, "connString" + sIndex, password);
                                if (arrWynikAutoryzacji != null)
                                    arrNrDostepuDoFirmy.AddRange(arrWynikAutoryzacji);
                            }
                            catch (Exception e)
                            {
                                // A failing database does not stop the scan of the others.
                                // Messages are joined with trailing spaces and reported only if no
                                // database returned any entry.
                                komunikatBledu += e.Message + " ";
                            }
                        }
                    }
                }

                // Checked before the authorization outcome, so missing configuration is reported
                // ahead of any collected authorization error text.
                if (String.IsNullOrWhiteSpace(connString))
                {
                    wynik.Komunikat = "Nie odnaleziono connection string.";
                }
                else if (arrNrDostepuDoFirmy == null || arrNrDostepuDoFirmy.Count <= 0)
                {
                    if (String.IsNullOrWhiteSpace(komunikatBledu))
                    {
                        komunikatBledu = "Autoryzacja nie powiodła się, sprawdź login i hasło.";
                    }
                    wynik.Komunikat = komunikatBledu;
                }
                else
                {
                    brineBex.FirmyUzytkownika firmyUzytkownika = new brineBex.FirmyUzytkownika();
                    // Every collected entry must be a string, or the foreach cast throws. Each
                    // entry is handed to PobierzFirmy as a connection string, with the login and
                    // the shared password, on the one FirmyUzytkownika instance enumerated next.
                    foreach (string connStringText in arrNrDostepuDoFirmy)
                    {
                        firmyUzytkownika.PobierzFirmy(loginUzytkownika, connStringText, password);
                    }
                    // The first company in enumeration order with a non-blank
                    // IdKontrahentaPracownika supplies the id. When none has one, the field is
                    // left unset and the result still counts as a success.
                    foreach (brineBex.FirmaUzytkownika firma in firmyUzytkownika)
                    { 
                        if (!String.IsNullOrWhiteSpace(firma.IdKontrahentaPracownika))
                        {
                            wynik.IdKontrahentaPracownika = firma.IdKontrahentaPracownika;
                            break; 
                        }
                    }
                    // These fixed values mirror the no-expiry case of the LDAP methods, because
                    // this path has no expiry date to compute.
                    wynik.LiczbaDniWaznosciHasla = 1;
                    wynik.NieograniczoneHaslo = true;

                }




                
            }


  
            // Runs for validation failures, authorization failures and success alike. The
            // serializer type is taken from the runtime object.
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(wynik.GetType(), "");

            MemoryStream wynikStrem = new MemoryStream();
            s.Serialize(wynikStrem, wynik);

            return UTF8ByteArrayToString(wynikStrem.ToArray());
        }


        /// <summary>
        /// First of the typed data methods, all sharing one order. They validate ids, resolve the
        /// company connection string, append the decrypted database password, authenticate the
        /// calling application and check its right to this method name. Only then do they load the
        /// data and serialize it. Each returns 0 only when every step succeeded. Any failure
        /// returns 1 with komunikatBledu set and daneXml still holding the empty document.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca jednostki kosztowe oraz nadrzene do nich jednostki MPZ w wybranej firmie.")]
        public int JednostkiKosztowe(string idAplikacji, string hasloAplikacji, string idFirmy,
                                        string loginUzytkownika, out string daneXml, out string komunikatBledu)
        {
            // daneXml is preset to the serialized empty object so that every early return hands
            // back a well-formed empty document. C# also requires both out parameters to be
            // assigned before each return.
            brineBex.Jednostki jednostki = new brineBex.Jednostki();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Jednostki), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, jednostki);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            // Trim makes a whitespace-only id count as missing. The company id is checked before
            // the application id, so only the first missing one is reported.
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            // new Guid throws on malformed text. The parsed value is discarded because only the
            // format is being validated, and the bare catch turns any failure into the message
            // below. Braced and unhyphenated forms that the Guid constructor accepts also pass.
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            // Upper-casing gives the single form used both as the first-level settings key and as
            // the id handed to the rights check and the loader.
            idFirmy = idFirmy.ToUpper();
            // This is a two-level lookup. Example: key <COMPANY-GUID> has the value "connString2",
            // and key "connString2" then holds the base connection string. The first check fails
            // when the company is not configured. The second fails when the company points to a
            // setting that does not exist.
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            // The appended suffix sets a 4096-byte network packet size and persist security
            // info=True, then adds the decrypted password. The base string from configuration is
            // used as the prefix, so it must accept a ";" appended to its end.
            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                // Checks the application id and password against the company database. An
                // exception and a false result get different messages, so a connection or query
                // failure can be told apart from a wrong password.
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            // False without an exception means the database answered but did not accept this id
            // and password pair.
            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                // The right is looked up by a literal method-name string. Renaming a web method
                // without changing this literal and the stored rights makes every call fail with
                // the no-rights message.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "JednostkiKosztowe");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody JednostkiKosztowe: " + e.ToString();
                return 1;
            }

            // False means the application authenticated but lacks this right, so no data is loaded
            // and the empty document is returned.
            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody JednostkiKosztowe.";
                return 1;
            }

            try
            {
                // The loader receives the upper-cased company id and the login unchanged.
                // loginUzytkownika is not checked in this method, so null or empty reaches the
                // loader as is.
                jednostki.Pobierz(connString, idFirmy, loginUzytkownika);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }
            // Serializing the filled object replaces the preset empty document, and the success
            // code follows.
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Jednostki), "");
            wynik = new MemoryStream();
            s1.Serialize(wynik, jednostki);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same pipeline as JednostkiKosztowe with an extra required employee id that must be a
        /// GUID. The loader also receives the application id.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca przełożonych pracownika (kierowników jednostek) w wybranej firmie.")]
        public int PrzelozeniPracownika(string idAplikacji, string hasloAplikacji, string idFirmy, string idKthAltPracownika,
                                        out string daneXml, out string komunikatBledu)
        {
            // Preset empty Przelozeni document, returned unchanged by every failure path of this
            // method.
            brineBex.Przelozeni przelozeni = new brineBex.Przelozeni();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Przelozeni), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, przelozeni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }

            // The order is presence of company, application and employee ids, then the GUID format
            // of application, company and employee. Only the first failure is reported.
            if (idKthAltPracownika == null || idKthAltPracownika.Trim() == "")
            {
                komunikatBledu = "Nie podano idKthAltPracownika";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            try
            {
                // Only the format is checked. The employee id keeps its original casing when it is
                // passed on, unlike idFirmy, which is upper-cased.
                Guid guidPracownika = new Guid(idKthAltPracownika);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator pracownika nie jest prawidłowym guidem: " + idKthAltPracownika.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }


             // Same suffix as the other methods. The connection string is then used for
             // authentication, the rights check and loading, in that order.
             connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }

            bool odczyt = false;
            try
            {
                // The right name PrzelozeniPracownika has to be granted to this application in
                // this company.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "PrzelozeniPracownika");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody PrzelozeniPracownika: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody PrzelozeniPracownika.";
                return 1;
            }
            try
            {
                // The application id passes through in its original casing; only the company id is
                // normalized.
                przelozeni.Pobierz(connString, idFirmy, idKthAltPracownika, idAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Przelozeni));
            wynik = new MemoryStream();
            s1.Serialize(wynik, przelozeni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same inputs and checks as PrzelozeniPracownika. The loader gets only the company and
        /// employee ids and fills TelefonyPracownika.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca telefon komórkowy pracownika.")]
        public int TelefonKomorkowyPracownika(string idAplikacji, string hasloAplikacji, string idFirmy, string idKthAltPracownika,
                                                out string daneXml, out string komunikatBledu)
        {
            // Preset empty TelefonyPracownika document for every failure return.
            brineBex.TelefonyPracownika telefony = new brineBex.TelefonyPracownika();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.TelefonyPracownika), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, telefony);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }

            if (idKthAltPracownika == null || idKthAltPracownika.Trim() == "")
            {
                komunikatBledu = "Nie podano idKthAltPracownika";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            try
            {
                Guid guidPracownika = new Guid(idKthAltPracownika);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator pracownika nie jest prawidłowym guidem: " + idKthAltPracownika.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }

            bool odczyt = false;
            try
            {
                // The right name TelefonKomorkowyPracownika is checked separately from the other
                // methods, so access to superiors does not imply access to phone numbers.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "TelefonKomorkowyPracownika");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody TelefonKomorkowyPracownika: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody TelefonKomorkowyPracownika.";
                return 1;
            }
            try
            {
                // The application id is not passed to this loader, unlike PrzelozeniPracownika.
                telefony.Pobierz(connString, idFirmy, idKthAltPracownika);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.TelefonyPracownika));
            wynik = new MemoryStream();
            s1.Serialize(wynik, telefony);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Superiors are looked up by login rather than employee id. The loader variant is chosen
        /// by the PRAWA_DO_APLIKACJI_SPR_ZAST setting. Loader errors are reported with e.Message
        /// only, without the stack trace most other steps include.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca przełożonych pracownika na podstawie stanowisk przełożonych dla jednostki.")]
        public int PrzelozeniPracownikaStanowiska(string idAplikacji, string hasloAplikacji, string idFirmy, string loginUzytkownika,
                                                            out string daneXml, out string komunikatBledu)
        {
            brineBex.Przelozeni przelozeni = new brineBex.Przelozeni();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Przelozeni), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, przelozeni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }

            // The login is required here, unlike in JednostkiKosztowe, but its content is not
            // validated beyond being non-blank.
            if (loginUzytkownika == null || loginUzytkownika.Trim() == "")
            {
                komunikatBledu = "Nie podano loginUzytkownika";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                // The right name PrzelozeniPracownikaStanowiska is independent of
                // PrzelozeniPracownika, even though both fill Przelozeni.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "PrzelozeniPracownikaStanowiska");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody PrzelozeniPracownikaStanowiska: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody PrzelozeniPracownikaStanowiska.";
                return 1;
            }
            try
            {
                // Only the value T selects StanowiskaPobierzZPrawamiDoAplikacji, and because it is
                // compared after ToUpper, "t" works too. A missing key or any other value, for
                // example "TAK" or "1", selects StanowiskaPobierz. The setting is read on every
                // call, so changing it needs no code change.
                if (ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"] != null &&
                    ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"].ToString().ToUpper() == "T")
                {
                    przelozeni.StanowiskaPobierzZPrawamiDoAplikacji(connString, idFirmy, loginUzytkownika, idAplikacji);
                }
                else
                {
                    przelozeni.StanowiskaPobierz(connString, idFirmy, loginUzytkownika, idAplikacji);
                }
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Przelozeni));
            wynik = new MemoryStream();
            s1.Serialize(wynik, przelozeni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Covers all employees of a company and needs two application ids. idAplikacji identifies
        /// and authenticates the caller, while idAplikacjiPrzelozonych is only handed to the
        /// loader. Output is built with Uzytki.ObiektDoXmlWithEncoding in UTF-8 rather than the
        /// XmlSerializer and UTF8ByteArrayToString pair used elsewhere.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca przełożonych dla wszystkich pracowników w podanej firmie na podstawie stanowisk przełożonych dla jednostki. Tylko przełożeni bezpośredni (z jednostki najniżej w drzewie jednostek). Nie jest sprawdzane czy przełożeni posiadają prawo do aplikacji.")]
        public int PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji(string idAplikacji, string hasloAplikacji, 
                                    string idAplikacjiPrzelozonych, string idFirmy,
                                    out string daneXml, out string komunikatBledu)
        {
            brineBex.PrzelozeniPracownikow przelozeni = new brineBex.PrzelozeniPracownikow();
            // The empty preset is produced by the same helper and encoding as the final result, so
            // failure and success outputs share one format.
            daneXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(brineBex.PrzelozeniPracownikow), przelozeni, Encoding.UTF8);
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }

            // The superiors' application id is required and is format-checked before the caller's.
            // When both are malformed, the message names idAplikacjiPrzelozonych.
            if (idAplikacjiPrzelozonych == null || idAplikacjiPrzelozonych.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacjiPrzelozonych";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacjiPrzelozonych);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji (idAplikacjiPrzelozonych) nie jest prawidłowym guidem: " + idAplikacjiPrzelozonych.ToString();
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                // The right is checked for the calling application, not for
                // idAplikacjiPrzelozonych.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji.";
                return 1;
            }
            try
            {
                // The loader gets no login or employee id, only the company and the superiors'
                // application id.
                przelozeni.StanowiskaPobierz(connString, idFirmy, idAplikacjiPrzelozonych);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            // Overwrites the preset empty document once loading has succeeded.
            daneXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(brineBex.PrzelozeniPracownikow), przelozeni, Encoding.UTF8);
            return 0;

        }


        /// <summary>
        /// Mirror of PrzelozeniPracownikaStanowiska that returns Podwladni for the given login. It
        /// uses the same PRAWA_DO_APLIKACJI_SPR_ZAST switch between two loader variants and its own
        /// right name.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca podwładnych pracownika na podstawie stanowisk przełożonych dla jednostki oraz osoby dla ktorych ma ustawione zastępstwo.")]
        public int PodwladniPracownikaStanowiska(string idAplikacji, string hasloAplikacji, string idFirmy, string loginUzytkownika,
                                                            out string daneXml, out string komunikatBledu)
        {
            // Preset empty Podwladni document for every failure return.
            brineBex.Podwladni podwladni = new brineBex.Podwladni();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Podwladni), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, podwladni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }

            if (loginUzytkownika == null || loginUzytkownika.Trim() == "")
            {
                komunikatBledu = "Nie podano loginUzytkownika";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                // The right name PodwladniPracownikaStanowiska has to be granted separately from
                // the superiors methods.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "PodwladniPracownikaStanowiska");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody PodwladniPracownikaStanowiska: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody PodwladniPracownikaStanowiska.";
                return 1;
            }
            try
            {
                // Same switch as in PrzelozeniPracownikaStanowiska: "T" or "t" picks the
                // rights-aware loader, and anything else, or a missing key, picks the plain one.
                if (ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"] != null &&
                    ConfigurationManager.AppSettings["PRAWA_DO_APLIKACJI_SPR_ZAST"].ToString().ToUpper() == "T")
                {
                    podwladni.StanowiskaPobierzZPrawamiDoAplikacji(connString, idFirmy, loginUzytkownika, idAplikacji);
                }
                else
                {
                    podwladni.StanowiskaPobierz(connString, idFirmy, loginUzytkownika, idAplikacji);
                }
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Podwladni));
            wynik = new MemoryStream();
            s1.Serialize(wynik, podwladni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same as PodwladniPracownikaStanowiska except that the plain StanowiskaPobierz loader is
        /// always used, whatever PRAWA_DO_APLIKACJI_SPR_ZAST says. Its own right name must be
        /// granted separately.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca podwładnych pracownika na podstawie stanowisk przełożonych dla jednostki oraz osoby dla ktorych ma ustawione zastępstwo. Nie jest sprawdzane czy pracownicy posiadają prawo do aplikacji.")]
        public int PodwladniPracownikaStanowiskaBezPrawAplikacji(string idAplikacji, string hasloAplikacji, 
                            string idFirmy, string loginUzytkownika,
                            out string daneXml, out string komunikatBledu)
        {
            brineBex.Podwladni podwladni = new brineBex.Podwladni();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Podwladni), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, podwladni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }

            if (loginUzytkownika == null || loginUzytkownika.Trim() == "")
            {
                komunikatBledu = "Nie podano loginUzytkownika";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "PodwladniPracownikaStanowiskaBezPrawAplikacji");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody PodwladniPracownikaStanowiskaBezPrawAplikacji: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody PodwladniPracownikaStanowiskaBezPrawAplikacji.";
                return 1;
            }
            try
            {
                // No configuration switch here; this loader is the same one the other method uses
                // when the setting is not "T".
                podwladni.StanowiskaPobierz(connString, idFirmy, loginUzytkownika, idAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Podwladni));
            wynik = new MemoryStream();
            s1.Serialize(wynik, podwladni);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }







        /// <summary>
        /// Company-wide list that needs only the application and company ids. The loader gets just
        /// the connection string and the upper-cased company id.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca stanowiska dla podanej firmy.")]
        public int Stanowiska(string idAplikacji, string hasloAplikacji, string idFirmy,
                                out string daneXml, out string komunikatBledu)
        {
            brineBex.Stanowiska stanowiska = new brineBex.Stanowiska();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Stanowiska), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, stanowiska);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                // The right name Stanowiska is checked like every other typed method, even though
                // no employee data is requested.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "Stanowiska");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody Stanowiska: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody Stanowiska.";
                return 1;
            }
            try
            {
                stanowiska.Pobierz(connString, idFirmy);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Stanowiska));
            wynik = new MemoryStream();
            s1.Serialize(wynik, stanowiska);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same pipeline, with the employee list passed in as deneWejscioweXml. This method does
        /// not parse or validate that XML, so its structure is the loader's contract. A malformed
        /// document comes back as a loader error text.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca umowy podanych pracowników (stanowisko, jednostkę, jednostkę MPZ) dla podanej firmy. Umowa wiodąca jest ustalana na podstawie sekwencji 1-praca, 2-menadżerska,konsulting, 3-zlecenie, 4-dzieło")]
        public int UmowyPracownikow(string idAplikacji, string hasloAplikacji, string idFirmy, string deneWejscioweXml,
                                        out string daneXml, out string komunikatBledu)
        {
            brineBex.UmowyPracownikow umowyPracownikow = new brineBex.UmowyPracownikow();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.UmowyPracownikow), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, umowyPracownikow);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "UmowyPracownikow");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody UmowyPracownikow: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody UmowyPracownikow.";
                return 1;
            }
            try
            {
                // The input XML is forwarded untouched, and a null or empty value reaches the
                // loader as is.
                umowyPracownikow.Pobierz(connString, idFirmy, deneWejscioweXml);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.UmowyPracownikow));
            wynik = new MemoryStream();
            s1.Serialize(wynik, umowyPracownikow);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }



        /// <summary>
        /// Company-wide unit tree built by the same pipeline. Loader errors here include the full
        /// exception text.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca drzewo jednostek dla podanej firmy.")]
        public int JednostkiDrzewo(string idAplikacji, string hasloAplikacji, string idFirmy,
                                        out string daneXml, out string komunikatBledu)
        {
            brineBex.JednostkiDrzewo jednostkiDrzewo = new brineBex.JednostkiDrzewo();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.JednostkiDrzewo), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, jednostkiDrzewo);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

             connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                // The right name JednostkiDrzewo has to be granted to the calling application for
                // this company.
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "JednostkiDrzewo");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody JednostkiDrzewo: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody JednostkiDrzewo.";
                return 1;
            }

            try
            {
                jednostkiDrzewo.Pobierz(connString, idFirmy);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.JednostkiDrzewo), "");
            wynik = new MemoryStream();
            s1.Serialize(wynik, jednostkiDrzewo);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same pipeline plus an optional unit id, idMpz, which is forwarded to the loader together
        /// with the application id.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca przełozonych w jednostkach dla podanej firmy, jeśli podano identyfikator jednostki (idMpz) to tylko z tej jednostki i jej podrzędnych.")]
        public int PrzelozeniJednostki(string idAplikacji, string hasloAplikacji, string idFirmy, string idMpz,
            out string daneXml, out string komunikatBledu)
        {
            brineBex.PrzelozeniJednostki przelozeniJednostki = new brineBex.PrzelozeniJednostki();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.PrzelozeniJednostki), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, przelozeniJednostki);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            // Only null and the empty string skip the format check. A whitespace-only value is not
            // trimmed here, so it fails as a malformed GUID. Example: "" is forwarded to the
            // loader, while " " returns 1 with the idMpz message.
            if (idMpz != null && idMpz != "")
            {
                try
                {
                    Guid guidJednostki = new Guid(idMpz);
                }
                catch
                {
                    komunikatBledu = "Podany identyfikator jednostki (idMpz) nie jest prawidłowym guidem: " + idMpz.ToString();
                    return 1;
                }
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "PrzelozeniJednostki");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody PrzelozeniJednostki: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody PrzelozeniJednostki.";
                return 1;
            }
            try
            {
                // idMpz is passed in its original form, including null or empty.
                przelozeniJednostki.Pobierz(connString, idFirmy, idMpz, idAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.PrzelozeniJednostki), "");
            wynik = new MemoryStream();
            s1.Serialize(wynik, przelozeniJednostki);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same inputs and flow as UmowyPracownikow, but it fills UmowyPracownikow2 and checks its
        /// own right name UmowyPracownikow2, so granting one does not grant the other.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca umowy podanych pracowników (stanowisko, jednostkę, jednostkę MPZ) dla podanej firmy. Umowa wiodąca jest ustalana na podstawie sekwencji 1-praca, 2-menadżerska,konsulting, 3-zlecenie, 4-dzieło. Dodatkowo zwracane dane pracownika.")]
        public int UmowyPracownikow2(string idAplikacji, string hasloAplikacji, string idFirmy, string deneWejscioweXml,
                                        out string daneXml, out string komunikatBledu)
        {
            brineBex.UmowyPracownikow2 umowyPracownikow = new brineBex.UmowyPracownikow2();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.UmowyPracownikow2), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, umowyPracownikow);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "UmowyPracownikow2");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody UmowyPracownikow2: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody UmowyPracownikow2.";
                return 1;
            }
            try
            {
                // The input XML is forwarded unchanged, exactly as in UmowyPracownikow.
                umowyPracownikow.Pobierz(connString, idFirmy, deneWejscioweXml);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.UmowyPracownikow2));
            wynik = new MemoryStream();
            s1.Serialize(wynik, umowyPracownikow);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }


        /// <summary>
        /// Same pipeline with a date parameter, naDzien, bound from the SOAP request and forwarded
        /// to the loader without any range check.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca liczbę zatrudnionych w podziale na jednostki (zakłady) na potrzeby CIT-ST.")]
        public int ZatrudnienieWJednostkachCITST(string idAplikacji, string hasloAplikacji, string idFirmy, DateTime naDzien,
                                        out string daneXml, out string komunikatBledu)
        {
            brineBex.ZatrudnienieWJednostkachCITST zatrudnienieWJednostkach = new brineBex.ZatrudnienieWJednostkachCITST();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.ZatrudnienieWJednostkachCITST), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, zatrudnienieWJednostkach);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "ZatrudnienieWJednostkachCITST");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody ZatrudnienieWJednostkachCITST: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody ZatrudnienieWJednostkachCITST.";
                return 1;
            }
            try
            {
                // naDzien is passed as received, including any time-of-day part.
                zatrudnienieWJednostkach.Pobierz(connString, idFirmy, naDzien);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.ZatrudnienieWJednostkachCITST), "");
            wynik = new MemoryStream();
            s1.Serialize(wynik, zatrudnienieWJednostkach);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }

        /// <summary>
        /// Same pipeline with two pass-through XML filters, for employee ids and for contract
        /// kinds. Neither is validated here.
        /// </summary>
        [WebMethod(Description = @"Metoda zwraca pracowników (imie, nazwisko, identyfikatory, stanowisko, jednostkę, jednostkę MPZ) dla podanej firmy. Umowa wiodąca jest ustalana na podstawie sekwencji 1-praca, 2-menadżerska,konsulting, 3-zlecenie, 4-dzieło.")]
        public int Pracownicy(string idAplikacji, string hasloAplikacji, string idFirmy, string idPracownikowXml,
                                        string rodzajeUmowXml, out string daneXml, out string komunikatBledu)
        {
            brineBex.Pracownicy pracownicy = new brineBex.Pracownicy();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Pracownicy), "");

            MemoryStream wynik = new MemoryStream();
            s.Serialize(wynik, pracownicy);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());
            komunikatBledu = "";
            if (idFirmy == null || idFirmy.Trim() == "")
            {
                komunikatBledu = "Nie podano idFirmy";
                return 1;
            }

            if (idAplikacji == null || idAplikacji.Trim() == "")
            {
                komunikatBledu = "Nie podano idAplikacji";
                return 1;
            }
            try
            {
                Guid guidAplikacji = new Guid(idAplikacji);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
                return 1;
            }
            try
            {
                Guid guidFirmy = new Guid(idFirmy);
            }
            catch
            {
                komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
                return 1;
            }
            idFirmy = idFirmy.ToUpper();
            if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
            {
                komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
                return 1;
            }
            if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
            {
                komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
                return 1;
            }
            string connString = System.Configuration.ConfigurationManager.AppSettings
                                    [System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();

            string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

            string password = "";

            try
            {
                password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                return 1;
            }

            connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";

            bool autoryzacja = false;
            try
            {
                autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, idAplikacji, hasloAplikacji);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                return 1;
            }


            if (!autoryzacja)
            {
                komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                return 1;
            }
            bool odczyt = false;
            try
            {
                odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, new Guid(idFirmy), new Guid(idAplikacji), "Pracownicy");
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody Pracownicy: " + e.ToString();
                return 1;
            }

            if (!odczyt)
            {
                komunikatBledu = "Aplikacja nie ma prawa do wykonania metody Pracownicy.";
                return 1;
            }
            try
            {
                // Both filters go to the loader unchanged, and its exception message becomes the
                // error text.
                pracownicy.Pobierz(connString, idFirmy, idPracownikowXml, rodzajeUmowXml);
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas pobierania danych: " + e.Message.ToString();
                return 1;
            }
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(brineBex.Pracownicy));
            wynik = new MemoryStream();
            s1.Serialize(wynik, pracownicy);

            daneXml = UTF8ByteArrayToString(wynik.ToArray());

            return 0;

        }

        /// <summary>
        /// Generic entry point. The method name, ids, password and optional login arrive in one XML
        /// parameter document, and the work is delegated to the Wykonaj class, whose string result
        /// becomes daneXml. Four method names skip the company lookup and application
        /// authentication. The others go through the same lookup and authentication as the typed
        /// methods, plus detection of the LDAP index tied to the company's connection setting.
        /// </summary>
        [WebMethod(Description = @"...")]
        public int Wykonaj(string parametry,
                                        string deneWejscioweXml,
                                        out string daneXml, out string komunikatBledu)
        {
            // Both out values start empty, so unlike the typed methods an early failure returns an
            // empty string, not an empty XML document.
            komunikatBledu = "";
            daneXml = "";
            brineBex.ParametryMetody pm = new brineBex.ParametryMetody();
            try
            {
                // XmlDoObiekt maps the parameter XML onto ParametryMetody. Any exception,
                // including a structure mismatch, is reported with its full text.
                pm = (brineBex.ParametryMetody)SYNORIX.Klient.WebService
                .Uzytki.XmlDoObiekt(typeof(brineBex.ParametryMetody), parametry);
            }
            catch (Exception e)
            {
                komunikatBledu = "Podane parametry maja niewłaściwą strukturę: " + e.ToString();
                return 1;
            }
            try
            {
                // Sprawdz applies the parameter object's own validation rules before anything
                // touches configuration or a database.
                pm.Sprawdz();
            }
            catch (Exception e)
            {
                komunikatBledu = "Błąd podczas sprawdznia poprawności parametrów: " + e.ToString();
                return 1;
            }
            // Both values stay empty for the four method names excluded below and are passed to
            // Wykonaj empty in that case.
            string connString = "";
            string indexConfig = "";
            // These four names run without a company connection string and without the application
            // password check.
            if (pm.NazwaMetody != brineBex.NazwaMetody.FirmyUzytkownika 
                && pm.NazwaMetody != brineBex.NazwaMetody.FirmyUzytkownikaBezSprWygasniecia
                && pm.NazwaMetody != brineBex.NazwaMetody.FirmyUzytkownikaBezAutoryzacji 
                && pm.NazwaMetody != brineBex.NazwaMetody.ZmienHaslo)
            {
                // IdFirmy is a Guid, and Guid.ToString gives lowercase hyphenated text. ToUpper is
                // needed to match the upper-case company keys used by the typed methods, turning
                // letters a to f into A to F.
                if (System.Configuration.ConfigurationManager.AppSettings[pm.IdFirmy.ToString().ToUpper()] == null)
                {
                    komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + pm.IdFirmy.ToString();
                    return 1;
                }
                if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[pm.IdFirmy.ToString().ToUpper()]] == null)
                {
                    komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " +
                                    System.Configuration.ConfigurationManager.AppSettings[pm.IdFirmy.ToString().ToUpper()].ToString();
                    return 1;
                }
                connString = System.Configuration.ConfigurationManager.AppSettings
                                        [System.Configuration.ConfigurationManager.AppSettings[pm.IdFirmy.ToString().ToUpper()]].ToString();
                // szukanie ustawień LDAPa z których korzysta firma (connection string)
                for (int i = 1; i <= 9; i++)
                {
                    // For each configured server index, every key containing LDAP_i_CONN_STRING is
                    // compared. The substring test also matches keys such as LDAP_1_CONN_STRING_2,
                    // so one index can list several connection settings.
                    if (System.Configuration.ConfigurationManager.AppSettings["LDAP_" + i.ToString() + "_SERVER"] != null)
                    {
                        foreach(string kluczKonfiguracyjny in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
                        {
                            if (kluczKonfiguracyjny.Contains("LDAP_" + i.ToString() + "_CONN_STRING"))
                            {
                                // The comparison is against the connection-setting name from the
                                // first-level lookup, not the connection string itself. The break
                                // leaves only the inner key scan, so the outer loop keeps going
                                // and a later index that lists the same name wins. Example:
                                // LDAP_2_CONN_STRING and LDAP_5_CONN_STRING both equal to
                                // "connString1" give indexConfig "5".
                                if (System.Configuration.ConfigurationManager.AppSettings[kluczKonfiguracyjny].ToString() == 
                                    System.Configuration.ConfigurationManager.AppSettings[pm.IdFirmy.ToString().ToUpper()]) 
                                {
                                    indexConfig = i.ToString();
                                    break;
                                }
                            }
                        }
                    }
                }

                string zaszyfrowaneHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];

                string password = "";

                try
                {
                    password = SzyfrowanieHasel.DeszyfrujHaslo(zaszyfrowaneHaslo);
                }
                catch (Exception e)
                {
                    komunikatBledu = "Błąd podczas odczytu hasła bazy: " + e.ToString();
                    return 1;
                }
                // A login is appended directly after the base string, before the usual suffix, so
                // it becomes the tail of whatever the base string ends with. Example: base
                // "...;user id=" and login "abc" give "...;user id=abc;packet size=4096;...". A
                // semicolon would start a new connection-string keyword, so such logins are
                // rejected.
                if (pm.LoginUzytkownika != null)
                {
                    if (pm.LoginUzytkownika.IndexOf(';') >= 0)
                    {
                        komunikatBledu = "Podany login użytkownika zawiera niedozwolony znak: ';'";
                        return 1;
                    }
                    connString = connString + pm.LoginUzytkownika + ";packet size=4096;persist security info=True;password=" + password + ";";
                }
                else
                {
                    // Without a login, the string gets the same suffix as in the typed methods.
                    connString = connString + ";packet size=4096;persist security info=True;password=" + password + ";";
                }
                bool autoryzacja = false;
                try
                {
                    // The application id is passed as upper-case text, while the typed methods
                    // pass the caller's string unchanged.
                    autoryzacja = brineBex.Autoryzacja.Autoryzuj(connString, pm.IdAplikacji.ToString().ToUpper(), pm.Haslo);
                }
                catch (Exception e)
                {
                    komunikatBledu = "Błąd podczas autoryzacji: " + e.ToString();
                    return 1;
                }


                if (!autoryzacja)
                {
                    komunikatBledu = "Autoryzacja nie powiodła się sprawdź czy podałeś prawidłowe hasło.";
                    return 1;
                }
            }
            // Runs for every method name whenever both ids are non-empty, including the four that
            // skipped the lookup above; connString is still empty in that case.
            if (pm.IdFirmy != Guid.Empty && pm.IdAplikacji != Guid.Empty)
            {
                // Requests carrying the one application id compared here skip the rights check.
                // The comparison uses the upper-cased text form of the Guid.
                if (pm.IdAplikacji.ToString().ToUpper() != "EBAB1A82-4BE6-46E3-8E88-3CDC98892CD0")
                {
                    bool odczyt = false;
                    try
                    {
                        // All dispatched methods share the single right name Wykonaj. The specific
                        // method name appears only in the error messages.
                        odczyt = brineBex.AplikacjaPrawo.Sprawdz(connString, pm.IdFirmy, pm.IdAplikacji, "Wykonaj");
                    }
                    catch (Exception e)
                    {
                        komunikatBledu = "Błąd podczas sprawdzania praw do wykonania metody Wykonaj(" + pm.NazwaMetody.ToString() + "): " + e.ToString();
                        return 1;
                    }

                    if (!odczyt)
                    {
                        komunikatBledu = "Aplikacja nie ma prawa do wykonania metody Wykonaj(" + pm.NazwaMetody.ToString() + ").";
                        return 1;
                    }
                }
            }
            try
            {
                // DaneWejscioweXml is assigned before WykonajMetode runs on the next line. The
                // returned string becomes daneXml directly, with no further serialization, and
                // connString or indexConfig may be empty as described above.
                brineBex.Wykonaj metoda = new brineBex.Wykonaj(pm, connString, indexConfig);
                metoda.DaneWejscioweXml = deneWejscioweXml;
                daneXml = metoda.WykonajMetode();
            }
            catch (Exception e)
            {
                // Any exception from constructing Wykonaj or running the method is reported as a
                // data-loading error with its full text.
                komunikatBledu = "Błąd podczas pobierania danych: " + e.ToString();
                return 1;
            }

            return 0;

        }




        /// <summary>
        /// Turns serializer output bytes into a string. GetChars decodes a UTF-8 byte order mark
        /// (bytes EF BB BF) as the character U+FEFF rather than dropping it, so TrimStart removes
        /// it and the XML starts at "&lt;". Having no WebMethod attribute, this method is not
        /// exposed as a service operation.
        /// </summary>
        public static string UTF8ByteArrayToString(byte[] bytes)
        {
            return new string(System.Text.Encoding.UTF8.GetChars(bytes)).TrimStart('\uFEFF');
        }


    }
}
