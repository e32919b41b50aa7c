/*
 * Manages user accounts in an LDAP directory through System.DirectoryServices. Each account
 * operation first runs a subtree search under the configured base DN, matching the login name
 * against hrUserPrincipalName or uid. It then opens a new entry at that account's DN, bound with
 * the service credentials. The constructor only stores its settings, and each operation builds and
 * disposes its own entries, so no connection is held between calls. Password operations write
 * userPassword together with the hrPwdMustChange flag. The user-initiated change first checks the
 * old password by binding as the account itself.
 */
using System;
using System.DirectoryServices;

namespace LDAP
{
    /// <summary>
    /// Obsługa kont w katalogu domenowym (ustawienia AD_SERWER, AD_KATALOG, AD_LOGIN, AD_HASLO):
    /// wyszukanie konta po nazwie logowania (login z końcówką AD_LOGIN_END), zmiana i reset hasła,
    /// założenie konta. Katalog jest obsługiwany przez LDAP: konta inetOrgPerson, nazwa logowania
    /// w hrUserPrincipalName albo uid, flaga zmiany hasła w hrPwdMustChange (ldap/hr.schema).
    /// </summary>
    public class ObslugaAD : IDisposable
    {
        /// <summary>
        /// Connection settings are fixed at construction, and the constructor stores null as an
        /// empty string, so Trim and string concatenation never meet null.
        /// </summary>
        private readonly string serwer;
        private readonly string katalog;
        private readonly string login;
        private readonly string haslo;

        public ObslugaAD(string serwer, string katalog, string login, string haslo)
        {
            this.serwer = serwer ?? "";
            this.katalog = katalog ?? "";
            this.login = login ?? "";
            this.haslo = haslo ?? "";
        }

        /// <summary>
        /// Nothing is held here: each DirectoryEntry and DirectorySearcher is created and disposed
        /// within one call, except the entry returned by ZnajdzUzytkownika, which the caller must
        /// dispose.
        /// </summary>
        public void Dispose()
        {
        }

        private string Adres(string dn)
        {
            string s = this.serwer.Trim();
            if (s.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase)) s = s.Substring(7);
            return "LDAP://" + s.TrimEnd('/') + "/" + dn;
        }

        private DirectoryEntry Polacz(string dn)
        {
            return new WpisKatalogu(Adres(dn), this.login, this.haslo, AuthenticationTypes.ServerBind);
        }

        private static string Dn(SearchResult r)
        {
            string sciezka = r.Path;
            int i = sciezka.IndexOf("//");
            int j = i >= 0 ? sciezka.IndexOf('/', i + 2) : -1;
            return j >= 0 ? sciezka.Substring(j + 1) : sciezka;
        }

        private SearchResult Szukaj(string nazwaLogowania)
        {
            // The login is escaped before it enters the filter and may match either attribute on
            // any inetOrgPerson below the base DN; FindOne returns the first match or null, so
            // with duplicate matches only one account is used.
            string n = LDAPMetody.EscapeFiltr(nazwaLogowania);
            using (DirectoryEntry wpis = Polacz(this.katalog))
            using (DirectorySearcher szukacz = new SzukanieWKatalogu(wpis, "(&(objectClass=inetOrgPerson)(|(hrUserPrincipalName=" + n + ")(uid=" + n + ")))"))
            {
                szukacz.SearchScope = SearchScope.Subtree;
                szukacz.PropertiesToLoad.Add("uid");
                return szukacz.FindOne();
            }
        }

        /// <summary>Konto o podanej nazwie logowania albo null, gdy go nie ma.</summary>
        public DirectoryEntry ZnajdzUzytkownika(string nazwaLogowania)
        {
            // Returns a new entry opened at the found DN with the service credentials, rather than
            // the search result itself.
            SearchResult r = Szukaj(nazwaLogowania);
            return r == null ? null : Polacz(Dn(r));
        }

        /// <summary>Reset hasła przez administratora; wymusZmiane: hasło do zmiany przy logowaniu.</summary>
        public bool ZmienHaslo(string nazwaLogowania, string noweHaslo, bool wymusZmiane)
        {
            SearchResult r = Szukaj(nazwaLogowania);
            // False means only that no account was found; errors while writing propagate as
            // exceptions.
            if (r == null) return false;
            using (DirectoryEntry konto = Polacz(Dn(r)))
            {
                konto.Properties["userPassword"].Value = noweHaslo;
                // The flag is written as the string TRUE or FALSE in both cases, so any earlier
                // value is always overwritten.
                konto.Properties["hrPwdMustChange"].Value = wymusZmiane ? "TRUE" : "FALSE";
                konto.CommitChanges();
            }
            return true;
        }

        /// <summary>Zmiana hasła przez użytkownika: stare hasło musi się zgadzać.</summary>
        public bool ZmienHaslo(string nazwaLogowania, string noweHaslo, string stareHaslo)
        {
            SearchResult r = Szukaj(nazwaLogowania);
            if (r == null) return false;
            string dn = Dn(r);
            try
            {
                // Verifies the old password by binding as the account's own DN, and RefreshCache
                // makes that bind happen here. An empty old password is rejected up front, and any
                // failure, whether a wrong password or another error, ends in the same message.
                if (String.IsNullOrEmpty(stareHaslo)) throw new Exception();
                using (DirectoryEntry uzytkownik = new WpisKatalogu(Adres(dn), dn, stareHaslo, AuthenticationTypes.ServerBind))
                {
                    uzytkownik.RefreshCache();
                }
            }
            catch
            {
                throw new Exception("The specified network password is not correct.");
            }
            // The new password is then written with the service credentials, not the user's, and
            // the must-change flag is cleared.
            using (DirectoryEntry konto = Polacz(dn))
            {
                konto.Properties["userPassword"].Value = noweHaslo;
                konto.Properties["hrPwdMustChange"].Value = "FALSE";
                konto.CommitChanges();
            }
            return true;
        }

        /// <summary>Zakłada konto login z nazwą logowania nazwaLogowania.</summary>
        public bool DodajUzytkownika(string login, string haslo, string nazwaLogowania, string imie, string nazwisko, string nazwaWyswietlana)
        {
            // The new entry's RDN is uid= plus the escaped login, placed directly under the
            // configured base DN; nothing reaches the directory until CommitChanges.
            using (DirectoryEntry wpis = Polacz(this.katalog))
            using (DirectoryEntry konto = wpis.Children.Add("uid=" + LDAPMetody.EscapeDn(login), "inetOrgPerson"))
            {
                konto.Properties["objectclass"].Add("inetOrgPerson");
                konto.Properties["objectclass"].Add("hrKonto");
                konto.Properties["uid"].Value = login;
                // cn and sn fall back to the login when empty, and givenName is written only when
                // a first name is given.
                konto.Properties["cn"].Value = String.IsNullOrEmpty(nazwaWyswietlana) ? login : nazwaWyswietlana;
                konto.Properties["sn"].Value = String.IsNullOrEmpty(nazwisko) ? login : nazwisko;
                if (!String.IsNullOrEmpty(imie)) konto.Properties["givenName"].Value = imie;
                konto.Properties["hrUserPrincipalName"].Value = nazwaLogowania;
                konto.Properties["userPassword"].Value = haslo;
                konto.CommitChanges();
                PolaczenieKatalogu.Zamknij(konto);
            }
            // True whenever no exception was thrown; any directory failure surfaces as an
            // exception instead.
            return true;
        }
    }
}
