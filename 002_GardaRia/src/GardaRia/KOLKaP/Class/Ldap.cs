/*
 * Fills LDAP connection settings from application options. PolaczenieLdap reads OBSLUGA_LDAP first
 * and, only when it equals T in any letter case, reads the server, root directory path, user and
 * stored password, then copies them onto the passed LDAPMetody object. True is returned only on
 * that path. False means either a failed option read, with err naming the option, or LDAP handling
 * switched off, where this method writes no message to err.
 */
using System;
using LDAP;
using GalleLio;

namespace GardaRia.KOLKaP.Class
{
    public class Ldap
    {
        public static bool PolaczenieLdap(ref LDAPMetody ldap, ref string err)
        {
            string strObslugaLdap = "";
            if (!GardaRia.DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref strObslugaLdap))
            {
                err = "Błąd podczas odczytu parametru OBSLUGA_LDAP: " + err;
                return false;
            }

            if (strObslugaLdap != null && strObslugaLdap.ToUpper() == "T")
            {
                string strServer = "";
                string strSciezkaKataloguGlownego = "";
                string strLogowanieUsername = "";
                string strLogowaniePassword = "";

                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_SERWER", ref err, ref strServer))
                {
                    err = "Błąd podczas odczytu parametru LDAP_SERWER: " + err;
                    return false;
                }

                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_KATALOG_GLOWNY", ref err, ref strSciezkaKataloguGlownego))
                {
                    err = "Błąd podczas odczytu parametru LDAP_KATALOG_GLOWNY: " + err;
                    return false;
                }

                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_USER", ref err, ref strLogowanieUsername))
                {
                    err = "Błąd podczas odczytu parametru LDAP_USER: " + err;
                    return false;
                }
                // LDAP_HASLO holds the password as Base64 text; a blank value leaves the password
                // empty without decoding.
                string strLogowaniePasswordZaszyfrowanePasswords = "";
                if (!GardaRia.DataMod.Data.OdczytajOpcje("LDAP_HASLO", ref err, ref strLogowaniePasswordZaszyfrowanePasswords))
                {
                    err = "Błąd podczas odczytu parametru LDAP_HASLO: " + err;
                    return false;
                }

                if (strLogowaniePasswordZaszyfrowanePasswords.Trim() != "")
                {
                    try
                    {
                        // The Base64 text becomes bytes passed to
                        // Szyfrowanie.OdszyfrujByteToUnicode; malformed Base64 makes
                        // Convert.FromBase64String throw FormatException, reported through err
                        // with the full exception text including stack trace.
                        strLogowaniePassword = Szyfrowanie.OdszyfrujByteToUnicode(Convert.FromBase64String(strLogowaniePasswordZaszyfrowanePasswords));
                    }
                    catch (Exception Ex)
                    {
                        err = "Błąd podczas odczytu hasła LDAP: " + Ex.ToString();
                        return false;
                    }
                }

                // Only properties of the passed object are set; the reference itself is never
                // replaced.
                ldap.LoginZalogowanegoUzytkownika = strLogowanieUsername;
                ldap.Haslo = strLogowaniePassword;
                ldap.Server = strServer;
                ldap.SciezkaKataloguGlownego = strSciezkaKataloguGlownego;
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
