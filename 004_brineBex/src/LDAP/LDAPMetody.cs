/*
 * Manages employee accounts in an LDAP directory through System.DirectoryServices, configured
 * entirely by properties that are set before any call. Each public operation opens its own
 * connection through Polacz and finds the account by searching the whole subtree of the main
 * directory for the login attribute. It then edits that entry and commits. Errors are caught and
 * reported in the komunikat ref argument, alongside a false or null result. Password checking and
 * generation run locally, using only the rule properties. The WpisKatalogu and SzukanieWKatalogu
 * wrappers make each disposal pass through PolaczenieKatalogu.Zamknij, which only acts under Mono.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Globalization;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace LDAP
{
    /// <summary>
    /// Operacje na kontach pracowników w katalogu LDAP: wyszukanie konta po loginie, sprawdzenie
    /// hasła (logowanie do katalogu), odczyt i zmiana danych konta (imię, nazwisko, e-mail, aliasy,
    /// przekierowania, autoodpowiedź, blokada, hasło i jego daty, grupy i listy mailowe) oraz
    /// reguły haseł.
    /// Atrybuty: uid, cn, givenName, sn, mail, userPassword (inetOrgPerson), mailLocalAddress
    /// (aliasy) i mailHost (misc.schema), pozostałe z klasy hrKonto (ldap/hr.schema).
    /// </summary>
    public class LDAPMetody : IDisposable
    {
        private const string AtrIdKontrahenta = "hrIdKontrahenta";
        private const string AtrKontoZablokowane = "hrAccountDisabled";
        private const string AtrHasloDoZmiany = "hrPwdMustChange";
        private const string AtrDataWaznosciHasla = "hrPasswordExpirationTime";
        private const string AtrPrzekierowanie = "hrMailForwardingAddress";
        private const string AtrAlias = "mailLocalAddress";
        private const string AtrMailHost = "mailHost";
        private const string AtrMailMessageStore = "hrMailMessageStore";
        private const string AtrAutoodpowiedzTresc = "hrVacationText";
        private const string AtrAutoodpowiedzOd = "hrVacationStart";
        private const string AtrAutoodpowiedzDo = "hrVacationStop";
        private const string AtrAutoodpowiedzPowtorz = "hrVacationRepeat";
        private const string AtrGrupaMailowa = "hrMailGroup";
        private const string AtrListaMailowa = "hrMailList";

        /// <summary>
        /// Every search loads exactly these attributes, and Pracownik and ZnajdzPracownikow can
        /// read only what is loaded, so a new attribute read from search results must be added
        /// here; mailHost and hrMailMessageStore are written but not read back.
        /// </summary>
        private static readonly string[] AtrybutyPracownika = new string[] {
            "uid", "cn", "givenName", "sn", "mail", "userPassword", AtrIdKontrahenta, AtrKontoZablokowane,
            AtrHasloDoZmiany, AtrDataWaznosciHasla, AtrPrzekierowanie, AtrAlias, AtrAutoodpowiedzTresc,
            AtrAutoodpowiedzOd, AtrAutoodpowiedzDo, AtrAutoodpowiedzPowtorz, AtrGrupaMailowa, AtrListaMailowa };

        private string server = "";
        private string sciezkaKataloguGlownego = "";
        private string sciezkaKataloguUzytkownikow = "";
        private string sciezkaKataloguAdministratorow = "";
        /// <summary>
        /// RDN attribute used when building DNs and creating or renaming entries; PoleLogin is the
        /// attribute searched for a login. They can differ, and both fall back to uid when set to
        /// null or empty.
        /// </summary>
        private string poleGlowne = "uid";
        private string poleLogin = "uid";
        private string loginZalogowanegoUzytkownika = "";
        /// <summary>
        /// Password for the bind account; Polacz refuses to connect with a non-empty login and an
        /// empty password.
        /// </summary>
        private string haslo = "";
        private AuthenticationTypes rodzajAutoryzacji = AuthenticationTypes.ServerBind;

        /// <summary>
        /// Default rules: at least 8 characters, 1 digit, 1 upper-case and 1 lower-case letter, no
        /// special characters required and none forbidden.
        /// </summary>
        private int hasloMinDlugosc = 8;
        private int hasloLiczbaCyfr = 1;
        private int hasloLiczbaDuzychLiter = 1;
        private int hasloLiczbaMalychLiter = 1;
        private int hasloLiczbaZnakowSpecjalnych = 0;
        /// <summary>
        /// Used both to count special characters when checking and as the pool for special
        /// characters when generating; if it is set to empty, the check counts any non-letter,
        /// non-digit as special instead.
        /// </summary>
        private string hasloZnakiSpecjalne = "!@#$%^&*()-_=+?";
        private string hasloZnakiZabronione = "";

        public LDAPMetody()
        {
        }

        /// <summary>Adres serwera LDAP: host albo host:port.</summary>
        public string Server { get { return this.server; } set { this.server = value ?? ""; } }
        /// <summary>DN katalogu, w którym szukane są konta.</summary>
        public string SciezkaKataloguGlownego { get { return this.sciezkaKataloguGlownego; } set { this.sciezkaKataloguGlownego = value ?? ""; } }
        /// <summary>DN katalogu, w którym zakładane są konta (gdy pusty: katalog główny).</summary>
        public string SciezkaKataloguUzytkownikow { get { return this.sciezkaKataloguUzytkownikow; } set { this.sciezkaKataloguUzytkownikow = value ?? ""; } }
        /// <summary>DN katalogu administratorów: login administratora bez '=' oznacza cn=login,SciezkaKataloguAdministratorow.</summary>
        public string SciezkaKataloguAdministratorow { get { return this.sciezkaKataloguAdministratorow; } set { this.sciezkaKataloguAdministratorow = value ?? ""; } }
        /// <summary>Atrybut nazwy względnej (RDN) wpisu konta.</summary>
        public string PoleGlowne { get { return this.poleGlowne; } set { this.poleGlowne = String.IsNullOrEmpty(value) ? "uid" : value; } }
        /// <summary>Atrybut, w którym zapisany jest login.</summary>
        public string PoleLogin { get { return this.poleLogin; } set { this.poleLogin = String.IsNullOrEmpty(value) ? "uid" : value; } }
        /// <summary>Użytkownik, jako który program loguje się do katalogu: DN albo sam login.</summary>
        public string LoginZalogowanegoUzytkownika { get { return this.loginZalogowanegoUzytkownika; } set { this.loginZalogowanegoUzytkownika = value ?? ""; } }
        public string Haslo { get { return this.haslo; } set { this.haslo = value ?? ""; } }
        public AuthenticationTypes RodzajAutoryzacji { get { return this.rodzajAutoryzacji; } set { this.rodzajAutoryzacji = value; } }

        public int HasloMinDlugosc { get { return this.hasloMinDlugosc; } set { this.hasloMinDlugosc = value; } }
        public int HasloLiczbaCyfr { get { return this.hasloLiczbaCyfr; } set { this.hasloLiczbaCyfr = value; } }
        public int HasloLiczbaDuzychLiter { get { return this.hasloLiczbaDuzychLiter; } set { this.hasloLiczbaDuzychLiter = value; } }
        public int HasloLiczbaMalychLiter { get { return this.hasloLiczbaMalychLiter; } set { this.hasloLiczbaMalychLiter = value; } }
        public int HasloLiczbaZnakowSpecjalnych { get { return this.hasloLiczbaZnakowSpecjalnych; } set { this.hasloLiczbaZnakowSpecjalnych = value; } }
        public string HasloZnakiSpecjalne { get { return this.hasloZnakiSpecjalne; } set { this.hasloZnakiSpecjalne = value ?? ""; } }
        public string HasloZnakiZabronione { get { return this.hasloZnakiZabronione; } set { this.hasloZnakiZabronione = value ?? ""; } }

        /// <summary>
        /// Holds no resources: every operation disposes its own entries and searchers.
        /// </summary>
        public void Dispose()
        {
        }

        #region Połączenie z katalogiem

        /// <summary>
        /// Tworzy obiekt wpisu katalogu (bez łączenia: połączenie i logowanie następują przy
        /// pierwszym odczycie).
        /// </summary>
        public DirectoryEntry UtworzObiektKatalogu(string server, string sciezka, string uzytkownik, string haslo, AuthenticationTypes rodzajAutoryzacji)
        {
            // Builds the wrapper type, so disposing the returned entry also closes the connection
            // gently under Mono.
            return new WpisKatalogu(Adres(server, sciezka), uzytkownik, haslo, rodzajAutoryzacji);
        }

        /// <summary>
        /// Łączy się z katalogiem głównym jako LoginZalogowanegoUzytkownika z hasłem Haslo.
        /// Zwraca null (i komunikat), gdy logowanie się nie powiodło, np. przy błędnym haśle.
        /// </summary>
        public DirectoryEntry UtworzObiektKataloguGlownego(ref string komunikat)
        {
            komunikat = "";
            DirectoryEntry katalog = null;
            try
            {
                // Creating the entry does not bind; RefreshCache forces the bind and a read, so a
                // wrong password fails here rather than later in the caller.
                katalog = Polacz(this.sciezkaKataloguGlownego);
                katalog.RefreshCache();
                // The Mono reader thread is stopped now, but the entry itself is returned open,
                // and the caller owns and disposes it.
                PolaczenieKatalogu.Zamknij(katalog);
                return katalog;
            }
            catch (Exception e)
            {
                // Only disposed on failure; on success the caller receives it.
                if (katalog != null) katalog.Dispose();
                komunikat = "Błąd logowania do bazy LDAP (" + this.server + "): " + e.Message;
                return null;
            }
        }

        private static string Adres(string server, string dn)
        {
            string s = (server ?? "").Trim();
            if (s.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase)) s = s.Substring(7);
            s = s.TrimEnd('/');
            return "LDAP://" + s + "/" + (dn ?? "");
        }

        /// <summary>DN, z którym program loguje się do katalogu.</summary>
        private string DnLogowania()
        {
            // A login containing '=' is taken as a full DN as is; an empty login means an
            // anonymous bind.
            string login = this.loginZalogowanegoUzytkownika.Trim();
            if (login == "" || login.IndexOf('=') >= 0) return login;
            // For example, login "adm" with administrator path "ou=A" becomes "cn=adm,ou=A";
            // without that path it becomes PoleGlowne=adm under the accounts directory.
            if (this.sciezkaKataloguAdministratorow != "") return "cn=" + EscapeDn(login) + "," + this.sciezkaKataloguAdministratorow;
            return this.poleGlowne + "=" + EscapeDn(login) + "," + KatalogKont();
        }

        private string KatalogKont()
        {
            // New accounts go under the users directory when it is set, otherwise under the main
            // directory.
            return this.sciezkaKataloguUzytkownikow != "" ? this.sciezkaKataloguUzytkownikow : this.sciezkaKataloguGlownego;
        }

        private DirectoryEntry Polacz(string dn)
        {
            // Throws before any network traffic; callers turn this into their komunikat.
            if (this.server.Trim() == "") throw new Exception("Nie podano adresu serwera LDAP.");
            string uzytkownik = DnLogowania();
            // No login configured: binds anonymously, ignoring Haslo and RodzajAutoryzacji.
            if (uzytkownik == "")
                return new WpisKatalogu(Adres(this.server, dn), null, null, AuthenticationTypes.Anonymous);
            if (this.haslo == "") throw new Exception("Nie podano hasła użytkownika " + this.loginZalogowanegoUzytkownika + ".");
            return new WpisKatalogu(Adres(this.server, dn), uzytkownik, this.haslo, this.rodzajAutoryzacji);
        }

        #endregion

        #region Wyszukiwanie

        /// <summary>
        /// Results are copied into a list so the SearchResultCollection, searcher and entry can be
        /// disposed before the caller reads them. Search always starts at the main directory and
        /// covers its whole subtree.
        /// </summary>
        private List<SearchResult> Szukaj(string filtr, string[] atrybuty)
        {
            List<SearchResult> wynik = new List<SearchResult>();
            using (DirectoryEntry katalog = Polacz(this.sciezkaKataloguGlownego))
            using (DirectorySearcher szukacz = new SzukanieWKatalogu(katalog, filtr))
            {
                szukacz.SearchScope = SearchScope.Subtree;
                foreach (string a in atrybuty) szukacz.PropertiesToLoad.Add(a);
                using (SearchResultCollection wyniki = szukacz.FindAll())
                {
                    foreach (SearchResult r in wyniki) wynik.Add(r);
                }
            }
            return wynik;
        }

        private SearchResult SzukajKonta(string login)
        {
            // The login is escaped, so "a*b" is matched literally as "a\2ab" rather than as a
            // wildcard. If several entries match, only the first one returned is used.
            List<SearchResult> wyniki = Szukaj("(&(objectClass=inetOrgPerson)(" + this.poleLogin + "=" + EscapeFiltr(login) + "))", AtrybutyPracownika);
            return wyniki.Count > 0 ? wyniki[0] : null;
        }

        private SearchResult SzukajKontaWymagane(string login)
        {
            SearchResult r = SzukajKonta(login);
            if (r == null) throw new Exception("Brak użytkownika " + login + " w bazie LDAP.");
            return r;
        }

        /// <summary>
        /// Odczytuje konto o podanym loginie. Zwraca null gdy konta nie ma (komunikat pusty) albo
        /// gdy wystąpił błąd, np. logowanie do katalogu nie powiodło się (komunikat z opisem).
        /// </summary>
        public LDAPPracownik PobierzPracownika(string login, ref string komunikat)
        {
            // Both "not found" and "error" return null; callers tell them apart by whether
            // komunikat is empty.
            komunikat = "";
            try
            {
                SearchResult r = SzukajKonta(login);
                if (r == null) return null;
                return Pracownik(r);
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Missing attributes map to "" for text, DateTime.MinValue for dates and -1 for the repeat
        /// count; empty attribute lists give empty collections.
        /// </summary>
        private LDAPPracownik Pracownik(SearchResult r)
        {
            LDAPPracownik p = new LDAPPracownik();
            p.Login = Wartosc(r, this.poleLogin);
            p.Imie = Wartosc(r, "givenName");
            p.Nazwisko = Wartosc(r, "sn");
            p.Email = Wartosc(r, "mail");
            p.IdKontrahenta = Wartosc(r, AtrIdKontrahenta);
            p.Haslo = Wartosc(r, "userPassword");
            // The account counts as active unless the flag is exactly TRUE (case-insensitive), so
            // an entry without the attribute is active.
            p.KontoAktywne = !Logiczna(Wartosc(r, AtrKontoZablokowane));
            p.HasloDoZmiany = Logiczna(Wartosc(r, AtrHasloDoZmiany));
            p.DataWaznosciHasla = Data(Wartosc(r, AtrDataWaznosciHasla));
            p.TrescAutoodpowiedzi = Wartosc(r, AtrAutoodpowiedzTresc);
            p.DataOdAutoodpowiedz = Data(Wartosc(r, AtrAutoodpowiedzOd));
            p.DataDoAutoodpowiedz = Data(Wartosc(r, AtrAutoodpowiedzDo));
            int powtorz;
            p.VacationRepeat = Int32.TryParse(Wartosc(r, AtrAutoodpowiedzPowtorz), out powtorz) ? powtorz : -1;
            foreach (string a in Wartosci(r, AtrPrzekierowanie)) p.Przekierowania.Add(new LDAPAdres(a));
            foreach (string a in Wartosci(r, AtrAlias)) p.Aliasy.Add(new LDAPAdres(a));
            foreach (string g in Wartosci(r, AtrGrupaMailowa)) p.GrupyMailowe.Add(new LDAPGrupaMailowa(g));
            foreach (string l in Wartosci(r, AtrListaMailowa)) p.ListyMailowe.Add(new LDAPListaMailowa(l));
            return p;
        }

        public bool CzyIstniejeLogin(string login, ref string komunikat)
        {
            // The shorter overloads pass throwaway variables and keep only the existence result
            // and message.
            string idKontrahenta = "";
            bool zablokowane = false;
            return CzyIstniejeLogin(login, ref idKontrahenta, ref zablokowane, ref komunikat);
        }

        public bool CzyIstniejeLogin(string login, ref string idKontrahenta, ref string komunikat)
        {
            bool zablokowane = false;
            return CzyIstniejeLogin(login, ref idKontrahenta, ref zablokowane, ref komunikat);
        }

        /// <summary>
        /// Sprawdza, czy istnieje konto o podanym loginie; podaje kontrahenta konta i czy konto
        /// jest zablokowane.
        /// </summary>
        public bool CzyIstniejeLogin(string login, ref string idKontrahenta, ref bool kontoZablokowane, ref string komunikat)
        {
            // Outputs are reset first, so "not found" and "error" both leave them empty and false.
            komunikat = "";
            idKontrahenta = "";
            kontoZablokowane = false;
            try
            {
                SearchResult r = SzukajKonta(login);
                if (r == null) return false;
                idKontrahenta = Wartosc(r, AtrIdKontrahenta);
                kontoZablokowane = Logiczna(Wartosc(r, AtrKontoZablokowane));
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        public bool CzyIstniejeEmail(string email, ref string komunikat)
        {
            string idKontrahenta = "";
            return CzyIstniejeEmail(email, ref idKontrahenta, ref komunikat);
        }

        /// <summary>
        /// Sprawdza, czy adres jest już zajęty: jako adres konta albo jego alias; podaje
        /// kontrahenta konta, do którego należy.
        /// </summary>
        public bool CzyIstniejeEmail(string email, ref string idKontrahenta, ref string komunikat)
        {
            komunikat = "";
            idKontrahenta = "";
            try
            {
                string e = EscapeFiltr(email);
                // Matches the address either as the main mail or as an alias; with several
                // matches, the kontrahent comes from the first.
                List<SearchResult> wyniki = Szukaj("(&(objectClass=inetOrgPerson)(|(mail=" + e + ")(" + AtrAlias + "=" + e + ")))", AtrybutyPracownika);
                if (wyniki.Count == 0) return false;
                idKontrahenta = Wartosc(wyniki[0], AtrIdKontrahenta);
                return true;
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                return false;
            }
        }

        /// <summary>Wypełnia tabelę (kolumny uid, KolSYNORIX) kontami należącymi do grupy mailowej.</summary>
        public bool ZnajdzPracownikowZGrupyMailowej(DataTable tabela, string grupa, ref string komunikat)
        {
            return ZnajdzPracownikow(tabela, AtrGrupaMailowa, grupa, ref komunikat);
        }

        /// <summary>Wypełnia tabelę (kolumny uid, KolSYNORIX) kontami zapisanymi na listę mailową.</summary>
        public bool ZnajdzPracownikowZListyMailowej(DataTable tabela, string lista, ref string komunikat)
        {
            return ZnajdzPracownikow(tabela, AtrListaMailowa, lista, ref komunikat);
        }

        /// <summary>
        /// Missing columns are added, but existing rows are kept and results are appended. Each
        /// column is filled from the attribute of the same name, so a column not in
        /// AtrybutyPracownika stays DBNull.
        /// </summary>
        private bool ZnajdzPracownikow(DataTable tabela, string atrybut, string adres, ref string komunikat)
        {
            komunikat = "";
            try
            {
                List<SearchResult> wyniki = Szukaj("(&(objectClass=inetOrgPerson)(" + atrybut + "=" + EscapeFiltr(adres) + "))", AtrybutyPracownika);
                if (!tabela.Columns.Contains("uid")) tabela.Columns.Add("uid");
                if (!tabela.Columns.Contains("KolSYNORIX")) tabela.Columns.Add("KolSYNORIX");
                foreach (SearchResult r in wyniki)
                {
                    DataRow wiersz = tabela.NewRow();
                    foreach (DataColumn kolumna in tabela.Columns)
                    {
                        string nazwa = kolumna.ColumnName;
                        // Column names are compared case-insensitively and mapped to the directory
                        // attributes that hold the kontrahent and the login.
                        if (String.Compare(nazwa, "KolSYNORIX", true) == 0) nazwa = AtrIdKontrahenta;
                        else if (String.Compare(nazwa, "uid", true) == 0) nazwa = this.poleLogin;
                        string w = Wartosc(r, nazwa);
                        // An empty value leaves the cell DBNull instead of storing an empty
                        // string.
                        if (w != "") wiersz[kolumna] = w;
                    }
                    tabela.Rows.Add(wiersz);
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        #endregion

        #region Zakładanie i zmiana kont

        /// <summary>
        /// Zakłada konto pracownika w katalogu użytkowników. hasloDoZmiany oznacza hasło
        /// tymczasowe, które trzeba zmienić przy pierwszym logowaniu.
        /// </summary>
        public bool DodajPracownika(string idKontrahenta, string login, string imie, string nazwisko, string email, string haslo,
            bool hasloDoZmiany, string mailHost, string mailMessageStore, ref string komunikat)
        {
            komunikat = "";
            try
            {
                // Both checks run before the create; a taken login stops the add with no change in
                // the directory.
                if (String.IsNullOrEmpty(login)) throw new Exception("Nie podano loginu.");
                if (SzukajKonta(login) != null) throw new Exception("Login " + login + " jest już zajęty w bazie LDAP.");
                using (DirectoryEntry katalog = Polacz(KatalogKont()))
                using (DirectoryEntry konto = katalog.Children.Add(this.poleGlowne + "=" + EscapeDn(login), "inetOrgPerson"))
                {
                    // klasę strukturalną podaje się i tutaj: Mono nie przenosi jej z Children.Add
                    konto.Properties["objectclass"].Add("inetOrgPerson");
                    // Adds the auxiliary classes that allow mailLocalAddress, mailHost and the hr*
                    // attributes written below.
                    konto.Properties["objectclass"].Add("inetLocalMailRecipient");
                    konto.Properties["objectclass"].Add("hrKonto");
                    Ustaw(konto, this.poleGlowne, login);
                    // When login and RDN are different attributes, the login is written to both.
                    if (this.poleLogin != this.poleGlowne) Ustaw(konto, this.poleLogin, login);
                    // cn is skipped when it is the RDN or the login attribute, so the full name
                    // never overwrites the login.
                    if (this.poleGlowne != "cn" && this.poleLogin != "cn") Ustaw(konto, "cn", PelneImie(imie, nazwisko, login));
                    // The person class requires sn, so the login is used when no surname is given.
                    Ustaw(konto, "sn", String.IsNullOrEmpty(nazwisko) ? login : nazwisko);
                    Ustaw(konto, "givenName", imie);
                    Ustaw(konto, "mail", email);
                    // Ustaw drops empty values, so an empty password leaves the entry with no
                    // userPassword attribute.
                    Ustaw(konto, "userPassword", haslo);
                    Ustaw(konto, AtrIdKontrahenta, idKontrahenta);
                    Ustaw(konto, AtrKontoZablokowane, "FALSE");
                    Ustaw(konto, AtrHasloDoZmiany, hasloDoZmiany ? "TRUE" : "FALSE");
                    Ustaw(konto, AtrMailHost, mailHost);
                    Ustaw(konto, AtrMailMessageStore, mailMessageStore);
                    // One commit creates the entry with all attributes; a server rejection is
                    // thrown here and reported in komunikat.
                    konto.CommitChanges();
                    // nowy wpis korzysta z połączenia katalogu: zamykane łagodnie przed zwolnieniem wpisu
                    PolaczenieKatalogu.Zamknij(konto);
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = "Błąd podczas dodawania użytkownika do bazy LDAP: " + e.Message;
                return false;
            }
        }

        public bool EdytujDanePracownika(string staryLogin, string login, string idKontrahenta, string imie, string nazwisko, string email,
            string mailHost, string mailMessageStore, ref string komunikat)
        {
            // Passes false, which leaves the password flag unchanged, since the longer overload
            // only ever sets it to TRUE.
            return EdytujDanePracownika(staryLogin, login, idKontrahenta, imie, nazwisko, email, false, mailHost, mailMessageStore, ref komunikat);
        }

        /// <summary>
        /// Zmienia login (nazwę wpisu), kontrahenta, imię, nazwisko i adres konta staryLogin;
        /// dotychczasowy adres zostaje aliasem konta. hasloDoZmiany = true oznacza hasło do zmiany.
        /// </summary>
        public bool EdytujDanePracownika(string staryLogin, string login, string idKontrahenta, string imie, string nazwisko, string email,
            bool hasloDoZmiany, string mailHost, string mailMessageStore, ref string komunikat)
        {
            komunikat = "";
            try
            {
                SearchResult r = SzukajKontaWymagane(staryLogin);
                if (String.IsNullOrEmpty(login)) login = staryLogin;
                bool zmianaLoginu = String.Compare(login, staryLogin, true) != 0;
                if (zmianaLoginu && SzukajKonta(login) != null) throw new Exception("Login " + login + " jest już zajęty w bazie LDAP.");
                // The DN comes from the search result path, with the server part stripped by
                // DnWyniku.
                string dn = DnWyniku(r);
                if (zmianaLoginu || Wartosc(r, this.poleGlowne) != login)
                {
                    using (DirectoryEntry konto = Polacz(dn))
                    {
                        // Renaming changes the entry's DN, so the old one is no longer valid after
                        // this line.
                        konto.Rename(this.poleGlowne + "=" + EscapeDn(login));
                    }
                    // Keeps the parent part of the old DN: "uid=old,ou=A" with login "new" gives
                    // DlugoscRdn = 7 and "uid=new,ou=A".
                    dn = this.poleGlowne + "=" + EscapeDn(login) + dn.Substring(DlugoscRdn(dn));
                }
                // A fresh connection to the entry under its current DN, after any rename.
                using (DirectoryEntry konto = Polacz(dn))
                {
                    Ustaw(konto, this.poleLogin, login);
                    if (this.poleGlowne != "cn" && this.poleLogin != "cn") Ustaw(konto, "cn", PelneImie(imie, nazwisko, login));
                    // Empty arguments here and below leave the stored value as it was instead of
                    // clearing it.
                    if (!String.IsNullOrEmpty(nazwisko)) Ustaw(konto, "sn", nazwisko);
                    if (!String.IsNullOrEmpty(imie)) Ustaw(konto, "givenName", imie);
                    if (!String.IsNullOrEmpty(idKontrahenta)) Ustaw(konto, AtrIdKontrahenta, idKontrahenta);
                    // The old address comes from the search done before the rename, that is, from
                    // the values as they were before this call.
                    if (!String.IsNullOrEmpty(email)) ZmienAdres(konto, Wartosc(r, "mail"), email);
                    if (hasloDoZmiany) Ustaw(konto, AtrHasloDoZmiany, "TRUE");
                    if (!String.IsNullOrEmpty(mailHost)) Ustaw(konto, AtrMailHost, mailHost);
                    if (!String.IsNullOrEmpty(mailMessageStore)) Ustaw(konto, AtrMailMessageStore, mailMessageStore);
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = "Błąd podczas zmiany danych użytkownika w bazie LDAP: " + e.Message;
                return false;
            }
        }

        /// <summary>Wiąże konto z kontrahentem (pracownikiem).</summary>
        public bool EdytujKolSYNORIXPracownika(string login, string idKontrahenta, ref string komunikat)
        {
            return ZmienAtrybut(login, AtrIdKontrahenta, idKontrahenta, ref komunikat);
        }

        /// <summary>Ustawia nowy adres konta (np. w innej domenie); dotychczasowy zostaje aliasem.</summary>
        public bool ZmienDomene(string login, string email, ref string komunikat)
        {
            komunikat = "";
            try
            {
                SearchResult r = SzukajKontaWymagane(login);
                using (DirectoryEntry konto = Polacz(DnWyniku(r)))
                {
                    ZmienAdres(konto, Wartosc(r, "mail"), email);
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = "Błąd podczas zmiany adresu e-mail w bazie LDAP: " + e.Message;
                return false;
            }
        }

        private static void ZmienAdres(DirectoryEntry konto, string staryEmail, string email)
        {
            // The same address ignoring case changes nothing, not even the aliases.
            if (String.Compare(staryEmail, email, true) == 0) return;
            List<string> aliasy = new List<string>(WartosciWpisu(konto, AtrAlias));
            // The new address must not stay an alias of itself. For example, mail A changed to B
            // with aliases [B, C] gives mail B and aliases [C, A].
            aliasy.RemoveAll(a => String.Compare(a, email, true) == 0);
            // An empty old address is not made into an alias, and an alias is not duplicated.
            if (staryEmail != "" && !aliasy.Exists(a => String.Compare(a, staryEmail, true) == 0)) aliasy.Add(staryEmail);
            Ustaw(konto, "mail", email);
            Ustaw(konto, AtrAlias, aliasy.ToArray());
        }

        public bool ZablokujKontoMailowe(string login, ref string komunikat)
        {
            return ZmienAtrybut(login, AtrKontoZablokowane, "TRUE", ref komunikat);
        }

        public bool OdblokujKontoMailowe(string login, ref string komunikat)
        {
            return ZmienAtrybut(login, AtrKontoZablokowane, "FALSE", ref komunikat);
        }

        public bool HasloMusiZostacZmienione(string login, bool hasloDoZmiany, ref string komunikat)
        {
            return ZmienAtrybut(login, AtrHasloDoZmiany, hasloDoZmiany ? "TRUE" : "FALSE", ref komunikat);
        }

        /// <summary>Ustawia datę ważności hasła; DateTime.MinValue: hasło bez daty ważności.</summary>
        public bool ZmienDateWaznosciHasla(string login, DateTime dataWaznosci, ref string komunikat)
        {
            // DataLdap turns DateTime.MinValue into null, which makes Ustaw remove the attribute.
            return ZmienAtrybut(login, AtrDataWaznosciHasla, DataLdap(dataWaznosci), ref komunikat);
        }

        /// <summary>Włącza autoodpowiedź o podanej treści na dni od-do.</summary>
        public bool UstawAutoodpowiedz(string login, string tresc, DateTime dataOd, DateTime dataDo, ref string komunikat)
        {
            komunikat = "";
            try
            {
                using (DirectoryEntry konto = Polacz(DnWyniku(SzukajKontaWymagane(login))))
                {
                    // An empty text or a DateTime.MinValue date removes that attribute; the repeat
                    // attribute is left as it is.
                    Ustaw(konto, AtrAutoodpowiedzTresc, tresc);
                    Ustaw(konto, AtrAutoodpowiedzOd, DataLdap(dataOd));
                    Ustaw(konto, AtrAutoodpowiedzDo, DataLdap(dataDo));
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        /// <summary>Wyłącza autoodpowiedź (usuwa jej treść i daty).</summary>
        public bool UsunAutoodpowiedz(string login, ref string komunikat)
        {
            komunikat = "";
            try
            {
                using (DirectoryEntry konto = Polacz(DnWyniku(SzukajKontaWymagane(login))))
                {
                    // Calling Ustaw with no values removes the attribute if it is present.
                    Ustaw(konto, AtrAutoodpowiedzTresc);
                    Ustaw(konto, AtrAutoodpowiedzOd);
                    Ustaw(konto, AtrAutoodpowiedzDo);
                    Ustaw(konto, AtrAutoodpowiedzPowtorz);
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        public bool DodajPracownikaDoGrupyMailowej(string login, string grupa, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrGrupaMailowa, new string[] { grupa }, true, ref komunikat);
        }

        public bool DodajPracownikaDoGrupyMailowej(string login, SortedList grupy, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrGrupaMailowa, Lista(grupy), true, ref komunikat);
        }

        public bool DodajPracownikaDoListyMailowej(string login, string lista, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrListaMailowa, new string[] { lista }, true, ref komunikat);
        }

        public bool DodajPracownikaDoListyMailowej(string login, SortedList listy, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrListaMailowa, Lista(listy), true, ref komunikat);
        }

        public bool UsunPracownikaZGrupyMailowej(string login, string grupa, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrGrupaMailowa, new string[] { grupa }, false, ref komunikat);
        }

        public bool UsunPracownikaZGrupyMailowej(string login, SortedList grupy, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrGrupaMailowa, Lista(grupy), false, ref komunikat);
        }

        public bool UsunPracownikaZListyMailowej(string login, string lista, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrListaMailowa, new string[] { lista }, false, ref komunikat);
        }

        public bool UsunPracownikaZListyMailowej(string login, SortedList listy, ref string komunikat)
        {
            return ZmienPrzynaleznosc(login, AtrListaMailowa, Lista(listy), false, ref komunikat);
        }

        /// <summary>
        /// Takes the values, not the keys, in key order; a null value becomes "" and is later
        /// skipped by ZmienPrzynaleznosc.
        /// </summary>
        private static string[] Lista(SortedList lista)
        {
            string[] wynik = new string[lista.Count];
            for (int i = 0; i < lista.Count; i++) wynik[i] = Convert.ToString(lista.GetByIndex(i));
            return wynik;
        }

        /// <summary>
        /// Current values are read from the entry itself. Matching ignores case and surrounding
        /// spaces. Adding a value that is already there does nothing. Removing an absent value
        /// throws, which drops the whole batch before CommitChanges. If every value is removed, the
        /// attribute itself is deleted.
        /// </summary>
        private bool ZmienPrzynaleznosc(string login, string atrybut, string[] adresy, bool dodaj, ref string komunikat)
        {
            komunikat = "";
            try
            {
                using (DirectoryEntry konto = Polacz(DnWyniku(SzukajKontaWymagane(login))))
                {
                    List<string> wartosci = new List<string>(WartosciWpisu(konto, atrybut));
                    foreach (string adres in adresy)
                    {
                        string a = (adres ?? "").Trim();
                        if (a == "") continue;
                        bool jest = wartosci.Exists(w => String.Compare(w, a, true) == 0);
                        if (dodaj && !jest) wartosci.Add(a);
                        if (!dodaj && !jest) throw new Exception("Użytkownik " + login + " nie należy do " + a + ".");
                        if (!dodaj) wartosci.RemoveAll(w => String.Compare(w, a, true) == 0);
                    }
                    Ustaw(konto, atrybut, wartosci.ToArray());
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        /// <summary>
        /// A null or empty value removes the attribute instead of storing an empty one.
        /// </summary>
        private bool ZmienAtrybut(string login, string atrybut, string wartosc, ref string komunikat)
        {
            komunikat = "";
            try
            {
                using (DirectoryEntry konto = Polacz(DnWyniku(SzukajKontaWymagane(login))))
                {
                    Ustaw(konto, atrybut, wartosc);
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        #endregion

        #region Hasła

        /// <summary>Ustawia nowe hasło konta (bez zmiany jego dat i flag).</summary>
        public bool ZmienHaslo(string login, string noweHaslo, ref string komunikat)
        {
            // Writes only userPassword; the expiry date and the must-change flag stay as they are.
            return ZmienAtrybut(login, "userPassword", noweHaslo, ref komunikat);
        }

        /// <summary>
        /// Zmiana hasła przez użytkownika: nowe hasło ważne liczbaDni dni (0: bez daty ważności),
        /// zdjęta flaga hasła tymczasowego.
        /// </summary>
        public bool ZmienHaslo(string login, string noweHaslo, int liczbaDni, ref string komunikat)
        {
            komunikat = "";
            try
            {
                using (DirectoryEntry konto = Polacz(DnWyniku(SzukajKontaWymagane(login))))
                {
                    Ustaw(konto, "userPassword", noweHaslo);
                    // For example, liczbaDni = 90 stores today plus 90 days; zero or a negative
                    // number removes the expiry date.
                    Ustaw(konto, AtrDataWaznosciHasla, liczbaDni > 0 ? DataLdap(DateTime.Today.AddDays(liczbaDni)) : null);
                    // Clearing the flag makes this the path for a password the user chose
                    // themselves.
                    Ustaw(konto, AtrHasloDoZmiany, "FALSE");
                    konto.CommitChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                komunikat = e.Message;
                return false;
            }
        }

        /// <summary>Nadaje kontu nowe hasło (reset przez administratora).</summary>
        public bool ResetHasla(string login, string noweHaslo, ref string komunikat)
        {
            return ZmienAtrybut(login, "userPassword", noweHaslo, ref komunikat);
        }

        /// <summary>
        /// Sprawdza hasło z regułami: minimalna długość, liczba cyfr, dużych i małych liter, znaków
        /// specjalnych (HasloZnakiSpecjalne), brak znaków zabronionych (HasloZnakiZabronione).
        /// </summary>
        public bool SprawdzPoprawnoscHasla(string haslo, ref string komunikat)
        {
            komunikat = "";
            // A null password is checked as empty, so it fails the length rule unless the minimum
            // is 0 or less.
            if (haslo == null) haslo = "";
            int cyfry = 0, duze = 0, male = 0, specjalne = 0;
            foreach (char c in haslo)
            {
                // A forbidden character fails the check at once, before the other rules are looked
                // at.
                if (this.hasloZnakiZabronione.IndexOf(c) >= 0)
                {
                    komunikat = "Hasło zawiera niedozwolony znak: '" + c + "'.";
                    return false;
                }
                // Digit, upper and lower are exclusive, but the special count below is kept
                // separately, so a digit listed in HasloZnakiSpecjalne counts for both.
                if (Char.IsDigit(c)) cyfry++;
                else if (Char.IsUpper(c)) duze++;
                else if (Char.IsLower(c)) male++;
                if (this.hasloZnakiSpecjalne != "" ? this.hasloZnakiSpecjalne.IndexOf(c) >= 0 : !Char.IsLetterOrDigit(c)) specjalne++;
            }
            // Only the first unmet rule, in this order, is reported. With the defaults, "Abcdefg1"
            // passes: 8 characters, 1 digit, 1 upper, 6 lower, and 0 specials needed.
            if (haslo.Length < this.hasloMinDlugosc) komunikat = "Hasło musi mieć co najmniej " + this.hasloMinDlugosc + " znaków.";
            else if (cyfry < this.hasloLiczbaCyfr) komunikat = "Hasło musi zawierać co najmniej " + this.hasloLiczbaCyfr + " cyfr(y).";
            else if (duze < this.hasloLiczbaDuzychLiter) komunikat = "Hasło musi zawierać co najmniej " + this.hasloLiczbaDuzychLiter + " duże litery.";
            else if (male < this.hasloLiczbaMalychLiter) komunikat = "Hasło musi zawierać co najmniej " + this.hasloLiczbaMalychLiter + " małe litery.";
            else if (specjalne < this.hasloLiczbaZnakowSpecjalnych)
                komunikat = "Hasło musi zawierać co najmniej " + this.hasloLiczbaZnakowSpecjalnych + " znaki specjalne (" + this.hasloZnakiSpecjalne + ").";
            return komunikat == "";
        }

        /// <summary>Losuje hasło o podanej długości spełniające reguły haseł.</summary>
        public string GenerujHaslo(int dlugosc)
        {
            // The pools leave out 0, 1, I, O and l, and every pool has the forbidden characters
            // removed.
            string cyfry = BezZabronionych("23456789");
            string duze = BezZabronionych("ABCDEFGHJKLMNPQRSTUVWXYZ");
            string male = BezZabronionych("abcdefghijkmnopqrstuvwxyz");
            string specjalne = BezZabronionych(this.hasloZnakiSpecjalne);
            List<char> znaki = new List<char>();
            using (RandomNumberGenerator los = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < this.hasloLiczbaCyfr; i++) znaki.Add(Losuj(los, cyfry));
                for (int i = 0; i < this.hasloLiczbaDuzychLiter; i++) znaki.Add(Losuj(los, duze));
                for (int i = 0; i < this.hasloLiczbaMalychLiter; i++) znaki.Add(Losuj(los, male));
                // Special characters are skipped when no allowed ones remain.
                for (int i = 0; i < this.hasloLiczbaZnakowSpecjalnych && specjalne != ""; i++) znaki.Add(Losuj(los, specjalne));
                // Filler comes only from digits and letters. The length is at least the larger of
                // dlugosc and HasloMinDlugosc, and never less than the sum of required characters;
                // with the defaults and dlugosc 6, 3 required plus 5 filler give 8.
                string wszystkie = cyfry + duze + male;
                while (znaki.Count < Math.Max(dlugosc, this.hasloMinDlugosc)) znaki.Add(Losuj(los, wszystkie));
                // A Fisher–Yates shuffle, so the required characters do not stay at the front in a
                // fixed order.
                for (int i = znaki.Count - 1; i > 0; i--)
                {
                    int j = Indeks(los, i + 1);
                    char t = znaki[i]; znaki[i] = znaki[j]; znaki[j] = t;
                }
            }
            return new string(znaki.ToArray());
        }

        private string BezZabronionych(string znaki)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in znaki ?? "") if (this.hasloZnakiZabronione.IndexOf(c) < 0) sb.Append(c);
            return sb.ToString();
        }

        private static char Losuj(RandomNumberGenerator los, string znaki)
        {
            return znaki[Indeks(los, znaki.Length)];
        }

        private static int Indeks(RandomNumberGenerator los, int zakres)
        {
            byte[] b = new byte[4];
            los.GetBytes(b);
            // Four random bytes as an unsigned number, reduced modulo the range to an index from 0
            // to zakres - 1.
            return (int)(BitConverter.ToUInt32(b, 0) % (uint)zakres);
        }

        /// <summary>Data jako liczba sekund od 1970-01-01 (czas uniksowy).</summary>
        public int ZamienDateNaInt(DateTime data, ref string komunikat)
        {
            komunikat = "";
            // DateTime.MinValue maps to 0; otherwise the result is whole seconds since the epoch,
            // ignoring DateTime.Kind, so one day after the epoch gives 86400.
            if (data == DateTime.MinValue) return 0;
            return (int)(data - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        #endregion

        #region Pomocnicze

        private static string PelneImie(string imie, string nazwisko, string login)
        {
            // Falls back to the login when both names are empty or blank.
            string pelne = ((imie ?? "") + " " + (nazwisko ?? "")).Trim();
            return pelne != "" ? pelne : login;
        }

        /// <summary>
        /// Ustawia wartości atrybutu wpisu (bez wartości: usuwa atrybut, jeśli jest). Dodanie
        /// wartości oznacza atrybut jako zmieniony, stąd przy usuwaniu dodanie przed wyczyszczeniem.
        /// </summary>
        private static void Ustaw(DirectoryEntry wpis, string atrybut, params string[] wartosci)
        {
            // Null and empty values are dropped, and duplicates that match exactly
            // (case-sensitive) are kept only once.
            List<string> nowe = new List<string>();
            if (wartosci != null)
                foreach (string w in wartosci) if (!String.IsNullOrEmpty(w) && !nowe.Contains(w)) nowe.Add(w);
            // Nothing to remove and the attribute is not loaded: returning here avoids touching
            // the property collection.
            if (nowe.Count == 0 && !wpis.Properties.Contains(atrybut)) return;
            PropertyValueCollection p = wpis.Properties[atrybut];
            if (nowe.Count == 0)
            {
                if (p.Count == 0) return;
                p.Add("\u0001");
                p.Clear();
                return;
            }
            // The new list replaces all existing values instead of being added to them.
            p.Clear();
            foreach (string w in nowe) p.Add(w);
        }

        private static IEnumerable<string> WartosciWpisu(DirectoryEntry wpis, string atrybut)
        {
            List<string> wynik = new List<string>();
            // Reads the entry's values, which may differ from a search result taken earlier.
            foreach (object o in wpis.Properties[atrybut]) wynik.Add(Tekst(o));
            return wynik;
        }

        private static string DnWyniku(SearchResult r)
        {
            string sciezka = r.Path;
            int i = sciezka.IndexOf("//");
            if (i >= 0)
            {
                int j = sciezka.IndexOf('/', i + 2);
                sciezka = j >= 0 ? sciezka.Substring(j + 1) : "";
            }
            return sciezka;
        }

        private static int DlugoscRdn(string dn)
        {
            // Returns the index of the first unescaped comma, that is, the length of the RDN; a
            // character after a backslash is skipped.
            for (int i = 0; i < dn.Length; i++)
            {
                if (dn[i] == '\\') i++;
                else if (dn[i] == ',') return i;
            }
            return dn.Length;
        }

        private static ResultPropertyValueCollection Kolekcja(SearchResult r, string atrybut)
        {
            // Tries the name as given first, then in lower case.
            if (r.Properties.Contains(atrybut)) return r.Properties[atrybut];
            if (r.Properties.Contains(atrybut.ToLowerInvariant())) return r.Properties[atrybut.ToLowerInvariant()];
            return null;
        }

        private static string Wartosc(SearchResult r, string atrybut)
        {
            ResultPropertyValueCollection k = Kolekcja(r, atrybut);
            // Only the first value of a multi-valued attribute is used; a missing attribute gives
            // "".
            return k != null && k.Count > 0 ? Tekst(k[0]) : "";
        }

        private static List<string> Wartosci(SearchResult r, string atrybut)
        {
            List<string> wynik = new List<string>();
            ResultPropertyValueCollection k = Kolekcja(r, atrybut);
            if (k != null) foreach (object o in k) wynik.Add(Tekst(o));
            return wynik;
        }

        private static string Tekst(object o)
        {
            if (o == null) return "";
            byte[] b = o as byte[];
            // Binary values are decoded as UTF-8 text.
            if (b != null) return Encoding.UTF8.GetString(b);
            if (o is DateTime) return DataLdap((DateTime)o);
            if (o is bool) return (bool)o ? "TRUE" : "FALSE";
            return o.ToString();
        }

        private static bool Logiczna(string w)
        {
            // Only "TRUE" in any case counts as true; an empty value is false.
            return String.Compare(w, "TRUE", true) == 0;
        }

        /// <summary>Data w formacie GeneralizedTime (sam dzień); null dla DateTime.MinValue.</summary>
        private static string DataLdap(DateTime data)
        {
            if (data == DateTime.MinValue) return null;
            // Stores only the day, as yyyyMMdd followed by midnight UTC, whatever the time part
            // was.
            return data.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "000000Z";
        }

        private static DateTime Data(string w)
        {
            DateTime d;
            // Reads only the first 8 characters as yyyyMMdd and ignores time and zone; a short or
            // unparseable value gives DateTime.MinValue.
            if (w != null && w.Length >= 8 && DateTime.TryParseExact(w.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.MinValue;
        }

        /// <summary>Wartość do filtra wyszukiwania (RFC 4515).</summary>
        internal static string EscapeFiltr(string w)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in w ?? "")
            {
                // Each special character becomes a backslash and two hex digits; for example,
                // "a*b" gives "a\2ab".
                if (c == '\\' || c == '*' || c == '(' || c == ')' || c == '\0') sb.Append('\\').Append(((int)c).ToString("x2"));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Wartość do nazwy wyróżniającej (RFC 4514).</summary>
        internal static string EscapeDn(string w)
        {
            StringBuilder sb = new StringBuilder();
            string s = w ?? "";
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // Special characters are escaped anywhere, plus '#' or a space at the start and a
                // space at the end; for example, " a,b" gives "\ a\,b".
                if (",+\"\\<>;=".IndexOf(c) >= 0 || (i == 0 && (c == '#' || c == ' ')) || (i == s.Length - 1 && c == ' ')) sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Wpis katalogu, który przy zwolnieniu zamyka swoje połączenie z serwerem LDAP łagodnie
    /// (zob. PolaczenieKatalogu.Zamknij).
    /// </summary>
    internal class WpisKatalogu : DirectoryEntry
    {
        public WpisKatalogu(string sciezka, string uzytkownik, string haslo, AuthenticationTypes rodzajAutoryzacji)
            : base(sciezka, uzytkownik, haslo, rodzajAutoryzacji)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The socket is shut down before the base dispose, so the reader thread has ended by
            // the time the connection itself is closed.
            PolaczenieKatalogu.Zamknij(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Wyszukiwanie w katalogu, które przy zwolnieniu zamyka swoje połączenie łagodnie
    /// (zob. PolaczenieKatalogu.Zamknij).
    /// </summary>
    internal class SzukanieWKatalogu : DirectorySearcher
    {
        public SzukanieWKatalogu(DirectoryEntry katalog, string filtr)
            : base(katalog, filtr)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The same ordering as in WpisKatalogu, applied to the searcher's own connection.
            PolaczenieKatalogu.Zamknij(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Pod Mono System.DirectoryServices rozmawia z serwerem przez Novell.Directory.Ldap, którego
    /// połączenie ma własny wątek czytający odpowiedzi. Zamknięcie połączenia z innego wątku
    /// przerywa ten wątek przez Thread.Abort w trakcie oczekiwania na gnieździe, co w Mono 6.8
    /// potrafi wywrócić cały proces (SIGSEGV). Dlatego przed zamknięciem gniazdo jest zamykane do
    /// odczytu i zapisu: wątek czytający dostaje koniec strumienia i kończy się sam, a samo
    /// zamknięcie połączenia nie ma już kogo przerywać. Poza Mono nic się nie dzieje.
    /// </summary>
    internal static class PolaczenieKatalogu
    {
        /// <summary>
        /// Worked out once per process from whether the Mono.Runtime type exists.
        /// </summary>
        private static readonly bool Mono = Type.GetType("Mono.Runtime") != null;

        internal static void Zamknij(object obiekt)
        {
            if (!Mono || obiekt == null) return;
            try
            {
                // Fields are found by their type name, not their field name, and the chain is
                // followed from the object to LdapConnection, then Connection, then TcpClient.
                object polaczenieLdap = Pole(obiekt, "Novell.Directory.Ldap.LdapConnection");
                object polaczenie = polaczenieLdap == null ? null : Pole(polaczenieLdap, "Novell.Directory.Ldap.Connection");
                if (polaczenie == null) return;
                TcpClient gniazdo = Pole(polaczenie, typeof(TcpClient).FullName) as TcpClient;
                // Only the reader thread field is also matched by its name, "reader".
                FieldInfo watek = Szukaj(polaczenie.GetType(), typeof(Thread).FullName, "reader");
                // Returns if any link in the chain is missing or the reader thread is already
                // gone.
                if (gniazdo == null || gniazdo.Client == null || watek == null || watek.GetValue(polaczenie) == null) return;
                gniazdo.Client.Shutdown(SocketShutdown.Both);
                // Waits up to 400 × 5 ms, about 2 seconds, for the reader thread field to become
                // null; after that, the normal close goes ahead anyway.
                for (int i = 0; i < 400 && watek.GetValue(polaczenie) != null; i++) Thread.Sleep(5);
            }
            catch (Exception)
            {
                // połączenie już zamknięte: zostaje zwykłe zamknięcie
            }
        }

        private static object Pole(object obiekt, string typ)
        {
            FieldInfo pole = Szukaj(obiekt.GetType(), typ, null);
            return pole == null ? null : pole.GetValue(obiekt);
        }

        private static FieldInfo Szukaj(Type klasa, string typ, string nazwa)
        {
            for (Type t = klasa; t != null; t = t.BaseType)
            {
                // DeclaredOnly together with the walk up BaseType also finds private fields
                // declared in base classes, which GetFields on the derived type does not return.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.FullName == typ && (nazwa == null || f.Name == nazwa)) return f;
                }
            }
            return null;
        }
    }
}
