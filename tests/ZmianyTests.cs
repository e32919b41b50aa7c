/*
 * Drives the HR request pages for login, structure, rights, superiors' and limit changes through a
 * scripted browser session, then checks the outcome in the database tables through the statically
 * imported Sql and Wartosc, and in the LDAP directory through LDAPMetody. ZalozDane seeds the
 * shared rows once per test process under a lock. The constructor runs again before every test and
 * returns the employee, his directory entry and all request tables to one starting state. Each
 * test inserts the request rows it needs, logs in with Przegladarka.Zalogowany and walks filters,
 * lists and details with helpers that post named form fields. The helpers expect a fixed order:
 * log in, post the status filter, then post Edytuj or Dodaj and follow the redirect.
 */
using System;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002): requests to change a login (and the rights, structure and superiors' lists), used from the login
/// page as a user would (./start.sh gardaria, port 8082). The user hr_test_zmiany (database account of
/// db/48_zmiany.sql) has an LDAP entry, a company of its own with the functions PAK, KJ and AK, and an employee whose
/// login the requests change in slapd and in the SYNORIX stand-in.
/// </summary>
public class ZmianyTests {
	/// <summary>
	/// Database user and directory login used for every session, so its rights and functions decide
	/// which buttons the pages offer.
	/// </summary>
	const string Login = "hr_test_zmiany";
	const string Haslo = "Zmiany.Haslo1";
	/// <summary>
	/// The shared '48a00000-' prefix of these ids is what the constructor's LIKE clauses use to
	/// find rows left behind by earlier tests.
	/// </summary>
	const string Firma = "48a00000-0000-4000-8000-000000000001";
	const string Uzytkownik = "48a00000-0000-4000-8000-000000000002";
	const string Mpz = "48a00000-0000-4000-8000-000000000003";
	const string Pracownik = "48a00000-0000-4000-8000-000000000010";
	const string KthAlt = "48a00000-0000-4000-8000-000000000011";
	/// <summary>
	/// Contractor number of the employee, shared by the directory entry, PRACOWNICY and
	/// SYNORIX_PRACOWNICY.
	/// </summary>
	const string Kontrahent = "0000481";
	const string Stanowisko = "48a00000-0000-4000-8000-000000000004";
	const string AplikacjaA = "48a00000-0000-4000-8000-000000000080";
	const string AplikacjaB = "48a00000-0000-4000-8000-000000000081";
	/// <summary>
	/// Written into the company's SYNORIX_ID_FIRMY option and used as IU_FIRMY when a test seeds a
	/// SYNORIX_PRAWA row, so both point at the same company.
	/// </summary>
	const string FirmaSynorix = "48a00000-0000-4000-8000-000000000098";
	/// <summary>
	/// The login-change tests move the employee from LoginStary to LoginNowy, and the constructor
	/// deletes both directory entries before recreating only the old one.
	/// </summary>
	const string LoginStary = "zmiana.stary";
	const string LoginNowy = "zmiana.nowy";
	/// <summary>
	/// Lock object and flag that make ZalozDane run once per process; xUnit builds a new instance
	/// for every test, so without the flag the seeding would repeat before each one.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;

	/// <summary>
	/// Runs before each test. It seeds once, removes and recreates the employee's directory entry,
	/// then deletes or resets every row that any test in this class adds or changes.
	/// </summary>
	public ZmianyTests() {
		// The check and the assignment both sit inside the lock, so instances built at the same
		// time cannot both run ZalozDane.
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		// each test starts from the employee under the old login, without requests
		string k = "";
		// Both logins are deleted because a test that carried out a change leaves the entry under
		// LoginNowy.
		foreach (var l in new[] { LoginStary, LoginNowy }) {
			// Calls the ldapdelete tool as an administrator bind; its exit code is not checked,
			// because an entry that is already missing is the usual case.
			var usun = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ldapdelete",
				"-x -H ldap://127.0.0.1:389 -D cn=admin,dc=hr,dc=local -w hr-admin uid=" + l + ",ou=users,dc=hr,dc=local") { UseShellExecute = false, RedirectStandardError = true });
			// The redirected error stream is read to its end before waiting, which keeps the child
			// process from blocking on a full pipe; the text itself is discarded.
			usun.StandardError.ReadToEnd();
			usun.WaitForExit();
		}
		// Recreates the entry under the old login with an initial password; if this fails the
		// assertion shows the message that DodajPracownika put in k.
		Assert.True(Admin().DodajPracownika(Kontrahent, LoginStary, "Zenon", "Zmienny", "zenon.zmienny@hr.local", "Stary.Haslo1", false, "", "", ref k), k);
		Sql("DELETE FROM AK_ZMIANY_LOGINU WHERE ID_PRACOWNIKA = @P0", Pracownik);
		Sql("DELETE FROM AK_ZMIANY_STRUKTURY WHERE ID_FIRMY = @P0", Firma);
		// Removes annex prints whose request id has the test prefix or belongs to a limit request
		// on one of the two test contracts; the invoiced contract UmowaB2B is matched through @P0.
		Sql("DELETE FROM AK_LIMITY_WYDRUKI_ANEKSOW WHERE ID_WNIOSKU LIKE '48a00000-%' OR ID_WNIOSKU IN (SELECT z.ID_WNIOSKU FROM AK_ZMIANY_LIMITOW z WHERE z.ID_UMOWY IN ('48a00000-0000-4000-8000-000000000020', @P0))", UmowaB2B);
		// Deletes print sections whose print no longer exists, so it must come after the prints
		// are deleted.
		Sql("DELETE FROM AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE WHERE ID_WYDRUKU NOT IN (SELECT w.ID_WYDRUKU FROM AK_LIMITY_WYDRUKI_ANEKSOW w)");
		// The subquery reads AK_ZMIANY_LIMITOW, so the chosen sections have to be removed before
		// that table is cleared on the next step.
		Sql("DELETE FROM AK_LIMITY_SEKCJE_WYBRANE WHERE ID_WNIOSKU IN (SELECT z.ID_WNIOSKU FROM AK_ZMIANY_LIMITOW z WHERE z.ID_UMOWY IN ('48a00000-0000-4000-8000-000000000020', @P0))", UmowaB2B);
		Sql("DELETE FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY IN ('48a00000-0000-4000-8000-000000000020', @P0)", UmowaB2B);
		// AneksDoLimitow turns this option on; putting it back to 'N' keeps the other limit tests
		// off the annex path.
		Sql("UPDATE OPCJE SET WARTOSC = 'N' WHERE ID_FIRMY = @P0 AND NAZWA = 'ANEKS_DO_LIMITU'", Firma);
		// One annex test puts the user into the 'S' group; this reset takes it out again for the
		// other tests.
		Sql("UPDATE UZYTKOWNICY SET ADMINISTRATORZY = 'N' WHERE ID_UZYTKOWNIKA = @P0", Uzytkownik);
		Sql("DELETE FROM AK_ZMIANY_PRAW_INNE WHERE ID_FIRMY = @P0", Firma);
		Sql("DELETE FROM AK_ZMIANY_STANOWISK_PRZELOZONYCH_APLIKACJE WHERE ID_ZMIANY LIKE '48a00000-%'");
		Sql("DELETE FROM MPZ_STANOWISKA_PRZELOZONYCH WHERE ID_MPZ = @P0", Mpz);
		Sql("DELETE FROM AK_ZMIANY_STANOWISK_PRZELOZONYCH WHERE ID_FIRMY = @P0", Firma);
		// Rights the employee gained in SYNORIX_PRAWA are dropped so the counts of 2 in the rights
		// tests start from nothing.
		Sql("DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0", KthAlt);
		// Both this step and the next find child rows through AK_ZMIANY_PRAW, so both must run
		// before that table is emptied.
		Sql("DELETE FROM AK_ZMIANY_PRAW_APLIKACJE WHERE ID_ZMIANY LIKE '48a00000-%' OR ID_ZMIANY IN (SELECT z.ID_ZMIANY FROM AK_ZMIANY_PRAW z WHERE z.ID_UMOWY = '48a00000-0000-4000-8000-000000000020')");
		Sql("DELETE FROM AK_ZMIANY_PRAW_MPZ WHERE ID_ZMIANY IN (SELECT z.ID_ZMIANY FROM AK_ZMIANY_PRAW z WHERE z.ID_UMOWY = '48a00000-0000-4000-8000-000000000020')");
		Sql("DELETE FROM AK_ZMIANY_PRAW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'");
		// Clears the mails queued for the user's address, so the tests that expect exactly one
		// mail count only their own.
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'halina.kadrowa@hr.local'");
		// Restores the login and email that a completed login change rewrites.
		Sql("UPDATE PRACOWNICY SET WWW_LOGIN = @P1, EMAIL = 'zenon.zmienny@hr.local' WHERE ID_PRACOWNIKA = @P0", Pracownik, LoginStary);
		// Clears the directory authorization log rows written for this user's logins.
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	/// <summary>
	/// Builds a new administrator-bound directory client on each call; no connection is shared
	/// between calls.
	/// </summary>
	static LDAP.LDAPMetody Admin() {
		return new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" };
	}

	/// <summary>The user's LDAP entry, the company with its SYNORIX options, the user's rights and functions, the unit,
	/// the employee with his contract and his SYNORIX record.</summary>
	static void ZalozDane() {
		// Collects the message from each LDAP call below for the assertion that follows it.
		string k = "";
		// If the entry survives from an earlier run only its password is reset, so logging in with
		// Haslo works either way.
		if (Admin().CzyIstniejeLogin(Login, ref k))
			Assert.True(Admin().ZmienHaslo(Login, Haslo, ref k), k);
		else
			Assert.True(Admin().DodajPracownika("0000480", Login, "Halina", "Kadrowa", "halina.kadrowa@hr.local", Haslo, false, "", "", ref k), k);
		// INSERT IGNORE leaves a company row from an earlier run in place, so seeding can be
		// repeated on the same database.
		Sql("INSERT IGNORE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, UUID(), 'Firma Zmian')", Firma);
		// Each entry is 'name|value'; for example "SYNORIX_WERSJA|1" splits into no[0] =
		// "SYNORIX_WERSJA" and no[1] = "1". None of the values contain '|', so the split always
		// gives two parts.
		foreach (var o in new[] { "SYNORIX_URL|http://127.0.0.1:8091/Uslugi.asmx", "SYNORIX_ID_PROGRAMU|48a00000-0000-4000-8000-000000000099", "SYNORIX_WERSJA|1", "SYNORIX_ID_FIRMY|" + FirmaSynorix }) {
			var no = o.Split('|');
			// REPLACE overwrites any value left by an earlier run; one test changes SYNORIX_WERSJA
			// and puts it back afterwards.
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, @P2)", Firma, no[0], no[1]);
		}
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, 'Halina', 'Kadrowa', 'halina.kadrowa@hr.local')", Uzytkownik, Login);
		// The user's own id is also stored as ID_KONTRAHENTA_PRACOWNIKA for the company link.
		Sql("INSERT IGNORE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P0)", Uzytkownik, Firma);
		// Gives full read, add, delete and execute rights on each request area, so every list and
		// details page opens for this user.
		foreach (var prawo in new[] { "KA#ADMINISTRACJA_KADROWA", "KA#ADMINISTRACJA_KADROWA#ZMIANA_LOGINU", "KA#ADMINISTRACJA_KADROWA#ZMIANA_STRUKTURY",
			"KA#ADMINISTRACJA_KADROWA#WSPOLPRACA", "KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_PRAW", "KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_PRAW_INNE",
			"KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#ZMIANA_PRZELOZONYCH" })
			Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, DODAWANIE, USUWANIE, WYKONANIE) VALUES (@P0, @P1, @P2, 'T', 'T', 'T', 'T')", Uzytkownik, Firma, prawo);
		// Six function codes, so the same user can act as unit manager, HR administrator, board
		// member and rights administrator at different steps of one flow.
		foreach (var f in new[] { "PAK", "KJ", "AK", "AP", "ZA", "ZP" })
			Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, @P2)", Uzytkownik, Firma, f);
		Sql("INSERT IGNORE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Dział Zmian')", Mpz, Firma);
		// The employee starts with LoginStary as WWW_LOGIN and KthAlt as the key that ties him to
		// SYNORIX_PRACOWNICY and SYNORIX_PRAWA.
		Sql("INSERT IGNORE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, ID_KONTRAHENTA, IMIE, NAZWISKO, NR_KARTOTEKI, WWW_LOGIN, EMAIL) VALUES (@P0, @P1, @P2, @P3, 'Zenon', 'Zmienny', '4801', @P4, 'zenon.zmienny@hr.local')", Pracownik, Firma, KthAlt, Kontrahent, LoginStary);
		// Contract ...020 is the employment contract that the rights and limit requests point to.
		Sql("INSERT IGNORE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_MPZ) VALUES ('48a00000-0000-4000-8000-000000000020', @P0, 'PRACA', '2020-01-01', @P1)", Pracownik, Mpz);
		Sql("INSERT IGNORE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Specjalista')", Stanowisko, Firma);
		// A separate UPDATE so a contract row already present from an earlier run also gets the
		// position, which INSERT IGNORE would not change.
		Sql("UPDATE UMOWY SET ID_STANOWISKA = @P0 WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'", Stanowisko);
		// Position limits of 200 for phone and 1000 for kilometres; the limit tests use 150 and
		// 180 as within the limit and 250 as above it.
		Sql("REPLACE INTO STANOWISKA_LIMITY (ID_STANOWISKA, TELEFON_MAX, KILOMETRY_MAX) VALUES (@P0, 200, 1000)", Stanowisko);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'ANEKS_DO_LIMITU', 'N')", Firma);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA) VALUES (@P0, 'Aplikacja zmian A'), (@P1, 'Aplikacja zmian B')", AplikacjaA, AplikacjaB);
		// The SYNORIX record holds the old login under KthAlt; a completed login change has to
		// rewrite its LOGIN.
		Sql("INSERT IGNORE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, ID_KONTRAHENTA, IMIE, NAZWISKO, LOGIN, EMAIL) VALUES (@P0, @P1, 'Zenon', 'Zmienny', @P2, 'zenon.zmienny@hr.local')", KthAlt, Kontrahent, LoginStary);
	}

	/// <summary>
	/// Browser session with a helper that leaves it logged in and inside the test company.
	/// </summary>
	class Przegladarka : GardaRiaPrzegladarka {
		public static Przegladarka Zalogowany() {
			var p = new Przegladarka();
			// A successful login answers with a redirect, so a 302 is the pass condition; any
			// other code shows the page's lblError text.
			p.Zaloguj(Login, Haslo);
			Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
			// The company is chosen before any page is opened, so the lists filter by Firma.
			p.WybierzFirme(Firma);
			return p;
		}
	}

	/// <summary>A new request for the employee, as the employee picker hands it to the details page.</summary>
	static void OtworzNowy(Przegladarka p) {
		// Passes the employee's data in the query string, as the employee picker would;
		// AKCJA=DODAJ makes the page start a new request.
		p.Otworz("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?ID_KONTRAHENTA=" + Kontrahent + "&ID_KTH_ALT=" + KthAlt + "&ID_PRACOWNIKA=" + Pracownik +
			"&IMIE=Zenon&NAZWISKO=Zmienny&LOGIN=" + LoginStary + "&EMAIL=zenon.zmienny@hr.local&AKCJA=DODAJ");
		Assert.Equal(200, p.Kod);
		// The page lists surname before first name, which shows the query data reached it.
		Assert.Contains("Zmienny Zenon", p.Strona);
	}

	/// <summary>The list filtered by a status: its first request is chosen and opened for editing.</summary>
	static void EdytujPierwszy(Przegladarka p, string status) {
		// The list is opened with a GET first so the following posts have a form state to post
		// back to.
		p.Otworz("KOLKaP/AdmZmianaLoginuLista.aspx");
		// Refreshes under the given status; the assertion below then needs LoginNowy among the
		// listed requests.
		p.Odeslij("KOLKaP/AdmZmianaLoginuLista.aspx", "ddlStatus", status, "btnOdswiez", "Odśwież");
		Assert.Contains(LoginNowy, p.Strona);
		// Edytuj acts on the first listed request and answers with a redirect to its details
		// rather than rendering them.
		p.Odeslij("KOLKaP/AdmZmianaLoginuLista.aspx", "ddlStatus", status, "btnEdytuj", "Edytuj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmZmianaLoginuSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		// The details URL carries only AKCJA=EDYTUJ, so the chosen request has to come from the
		// session set by the Edytuj post.
		p.Otworz("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=EDYTUJ");
	}

	[Fact]
	public void ListaWnioskowOZmianeLoginuZMenu() {
		// Inserted already in DO_AKC_AK, the status the list shows when it opens, so the request
		// is visible without posting a filter.
		Sql("INSERT INTO AK_ZMIANY_LOGINU (ID_WNIOSKU, ID_PRACOWNIKA, LOGIN_NEW, EMAIL_NEW, LOGIN_OLD, EMAIL_OLD, STATUS) VALUES (UUID(), @P0, 'zmiana.z.listy', 'lista@hr.local', @P1, 'zenon.zmienny@hr.local', 'DO_AKC_AK')", Pracownik, LoginStary);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"AdmZmianaLoginuLista.aspx\"", p.Strona);
		// the AK's list starts on the requests waiting for the HR administrator
		p.Otworz("KOLKaP/AdmZmianaLoginuLista.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("zmiana.z.listy", p.Strona);
		Assert.Contains("Do akceptacji administratora kadrowego", p.Strona);
		// filtered by another surname, the request is gone
		p.Odeslij("KOLKaP/AdmZmianaLoginuLista.aspx", "ddlStatus", "", "tbNazwisko", "Nieznany", "btnOdswiez", "Odśwież");
		Assert.DoesNotContain("zmiana.z.listy", p.Strona);
	}

	[Fact]
	public void WniosekDodanyWyslanyIZrealizowanyZmieniaLoginWKatalogu() {
		var p = Przegladarka.Zalogowany();
		OtworzNowy(p);
		// Saving a valid login and address answers 302; on a validation error the page answers 200
		// and lblError says why.
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?ID_KONTRAHENTA=" + Kontrahent + "&AKCJA=DODAJ", "tbLoginNew", LoginNowy, "tbEmailNew", "zenon.nowy@hr.local", "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// A newly saved request has status WPR.
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZMIANY_LOGINU WHERE ID_PRACOWNIKA = @P0", Pracownik));

		// the KJ sends it on to the HR administrator
		EdytujPierwszy(p, "WPR");
		Assert.Contains("btnDoAkcAK", p.Strona);
		// The new login and address are posted again with the button, since the details form keeps
		// its fields on every post.
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=EDYTUJ", "tbLoginNew", LoginNowy, "tbEmailNew", "zenon.nowy@hr.local", "btnDoAkcAK", "Do akceptacji AK");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// After the manager's step the request waits in DO_AKC_AK.
		Assert.Equal("DO_AKC_AK", Wartosc("SELECT STATUS FROM AK_ZMIANY_LOGINU WHERE ID_PRACOWNIKA = @P0", Pracownik));

		// the AK carries it out: the directory entry is renamed, SYNORIX and the employee take the new login
		EdytujPierwszy(p, "DO_AKC_AK");
		Assert.Contains("btnZrealizuj", p.Strona);
		// Zrealizuj carries out the change; the asserts below check the directory, PRACOWNICY and
		// SYNORIX_PRACOWNICY.
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=EDYTUJ", "tbLoginNew", LoginNowy, "tbEmailNew", "zenon.nowy@hr.local", "btnZrealizuj", "Zrealizuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// A carried-out request has status ZREALIZ.
		Assert.Equal("ZREALIZ", Wartosc("SELECT STATUS FROM AK_ZMIANY_LOGINU WHERE ID_PRACOWNIKA = @P0", Pracownik));
		string k = "";
		Assert.True(Admin().CzyIstniejeLogin(LoginNowy, ref k), k);
		// The old directory entry must be gone, so the change renames the entry instead of adding
		// a second one.
		Assert.False(Admin().CzyIstniejeLogin(LoginStary, ref k));
		Assert.Equal(LoginNowy, Wartosc("SELECT WWW_LOGIN FROM PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik));
		Assert.Equal(LoginNowy, Wartosc("SELECT LOGIN FROM SYNORIX_PRACOWNICY WHERE IU_PRACOWNIKA = @P0", KthAlt));
	}

	[Fact]
	public void WniosekZPustymLubZajetymLoginemIBlednymAdresemNieJestZapisany() {
		var p = Przegladarka.Zalogowany();
		OtworzNowy(p);
		// An empty login and an address with no '@' are posted together; both errors must appear
		// in one lblError.
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=DODAJ", "tbLoginNew", "", "tbEmailNew", "bez.malpy.hr.local", "btnZapisz", "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak nowego loginu", p.Tekst("lblError"));
		Assert.Contains("Adres email jest niepoprawny (@)", p.Tekst("lblError"));
		// the user's own login is taken in the directory
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=DODAJ", "tbLoginNew", Login, "tbEmailNew", "zenon.nowy@hr.local", "btnZapisz", "Zapisz");
		Assert.Contains("Nie można wykorzystać podanego loginu", p.Tekst("lblError"));
		// Neither refused post may leave a row behind.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_LOGINU WHERE ID_PRACOWNIKA = @P0", Pracownik)));
	}

	[Fact]
	public void DrugiOtwartyWniosekPracownikaJestOdrzucony() {
		// The first request is inserted without STATUS, so it takes the table's default; the page
		// then refuses a second request for the same employee.
		Sql("INSERT INTO AK_ZMIANY_LOGINU (ID_WNIOSKU, ID_PRACOWNIKA, LOGIN_NEW, EMAIL_NEW, LOGIN_OLD, EMAIL_OLD) VALUES (UUID(), @P0, 'zmiana.pierwszy', 'p@hr.local', @P1, 'zenon.zmienny@hr.local')", Pracownik, LoginStary);
		var p = Przegladarka.Zalogowany();
		OtworzNowy(p);
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=DODAJ", "tbLoginNew", LoginNowy, "tbEmailNew", "zenon.nowy@hr.local", "btnZapisz", "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("niezrealizowany wniosek", p.Tekst("lblError"));
	}

	/// <summary>
	/// Fixed id, so the structure tests can read this request back by id.
	/// </summary>
	const string WniosekStruktury = "48a00000-0000-4000-8000-000000000030";

	/// <summary>A structure change request of the unit waiting for the opinion.</summary>
	static void WniosekOZmianeStruktury() {
		// Inserted with no opinion; the assertions read its status through
		// FN_ZMIANY_STRUKTURY_STATUS and expect DO_OPN at the start.
		Sql("INSERT INTO AK_ZMIANY_STRUKTURY (ID_WNIOSKU, ID_FIRMY, ID_MPZ, WYSYLAJACY, IMIE, NAZWISKO, STANOWISKO, UMOWA, WYNAGRODZENIE) VALUES (@P0, @P1, @P2, 'Kierownik Działu', 'Adam', 'Nowak', 'Specjalista ds. zmian', 'Umowa o pracę', 5000)", WniosekStruktury, Firma, Mpz);
	}

	/// <summary>The filters set to a status, the list (its first request chosen) and the request opened.</summary>
	static void OtworzWniosekStruktury(Przegladarka p, string status) {
		// The filters page frames the list, so the filter is posted here and the list is then
		// opened as a page of its own.
		p.Otworz("KOLKaP/AdmZmianaStrukturyFiltry.aspx");
		Assert.Contains("src=\"AdmZmianaStrukturyLista.aspx\"", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaStrukturyFiltry.aspx", "ddlStatus", status, "btnOdswiez", "Odśwież");
		p.Otworz("KOLKaP/AdmZmianaStrukturyLista.aspx");
		// If the first load of the list answers with a redirect, the list is loaded once more and
		// the second answer is the one checked.
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaStrukturyLista.aspx");
		Assert.Contains("Specjalista ds. zmian", p.Strona);
		// Edytuj picks the first listed request and redirects to its details.
		p.Odeslij("KOLKaP/AdmZmianaStrukturyLista.aspx", "btnEdytuj", "Edytuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		p.Otworz("KOLKaP/AdmZmianaStrukturySzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.Contains("Specjalista ds. zmian", p.Strona);
	}

	[Fact]
	public void WniosekOZmianeStrukturyOpiniaIDecyzjaZarzadu() {
		WniosekOZmianeStruktury();
		var p = Przegladarka.Zalogowany();
		OtworzWniosekStruktury(p, "DO_OPN");
		// the opinion goes straight to the board, whose member gets a mail
		p.Odeslij("KOLKaP/AdmZmianaStrukturySzczegoly.aspx?AKCJA=EDYTUJ", "tbOpiniaOpiniujacego", "Zasadne", "cblZarz$0", Uzytkownik, "btnAkceptuj", "Wyślij opinię");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("Zasadne", Wartosc("SELECT OPINIA FROM AK_ZMIANY_STRUKTURY WHERE ID_WNIOSKU = @P0", WniosekStruktury));
		// The status is worked out by FN_ZMIANY_STRUKTURY_STATUS, not read from a column; after
		// the opinion it is DO_AKC.
		Assert.Equal("DO_AKC", Wartosc("SELECT FN_ZMIANY_STRUKTURY_STATUS(@P0)", WniosekStruktury));
		// Exactly one queued mail, which holds only because the constructor cleared the mails to
		// this address.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'halina.kadrowa@hr.local' AND TRESC LIKE '%Specjalista ds. zmian%'")));
		// the board accepts it
		OtworzWniosekStruktury(p, "DO_AKC");
		Assert.Contains("btnAkceptujOstatecznie", p.Strona);
		// Final acceptance by the board moves the status to AKC.
		p.Odeslij("KOLKaP/AdmZmianaStrukturySzczegoly.aspx?AKCJA=EDYTUJ", "btnAkceptujOstatecznie", "Zaakceptuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("AKC", Wartosc("SELECT FN_ZMIANY_STRUKTURY_STATUS(@P0)", WniosekStruktury));
	}

	[Fact]
	public void OpiniaBezTresciLubAdresataNieJestWyslana() {
		WniosekOZmianeStruktury();
		var p = Przegladarka.Zalogowany();
		OtworzWniosekStruktury(p, "DO_OPN");
		// An empty opinion with an addressee must fail on the missing opinion.
		p.Odeslij("KOLKaP/AdmZmianaStrukturySzczegoly.aspx?AKCJA=EDYTUJ", "tbOpiniaOpiniujacego", "", "cblZarz$0", Uzytkownik, "btnAkceptuj", "Wyślij opinię");
		Assert.Contains("Brak opinii", p.Tekst("lblError"));
		// An opinion with no cblZarz box ticked must fail on the missing addressee.
		p.Odeslij("KOLKaP/AdmZmianaStrukturySzczegoly.aspx?AKCJA=EDYTUJ", "tbOpiniaOpiniujacego", "Zasadne", "btnAkceptuj", "Wyślij opinię");
		Assert.Contains("Nie wybrano adresata wiadomości", p.Tekst("lblError"));
		// Neither refused post may move the request out of DO_OPN.
		Assert.Equal("DO_OPN", Wartosc("SELECT FN_ZMIANY_STRUKTURY_STATUS(@P0)", WniosekStruktury));
	}

	[Fact]
	public void ListaWnioskowOZmianePrawZFiltrami() {
		// Inserted in DO_ZP, the status the rights filters start on, so the list shows it without
		// a filter post.
		Sql("INSERT INTO AK_ZMIANY_PRAW (ID_ZMIANY, ID_UMOWY, STATUS_KOD, DATA_ZMIANY) VALUES ('48a00000-0000-4000-8000-000000000040', '48a00000-0000-4000-8000-000000000020', 'DO_ZP', CURDATE())");
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		// the menu's entries open the filters, which frame their lists (the structure's: OtworzWniosekStruktury)
		Assert.Contains("href=\"AdmZmianaPrawFiltry.aspx\"", p.Strona);
		Assert.Contains("href=\"AdmZmianaStrukturyFiltry.aspx\"", p.Strona);
		// the rights administrator's (ZP) filters start on the requests waiting for him and show the list in their frame
		p.Otworz("KOLKaP/AdmZmianaPrawFiltry.aspx");
		Assert.Contains("src=\"AdmZmianaPrawLista.aspx\"", p.Strona);
		// The filter's default status is DO_ZP, rendered as the selected option.
		Assert.Contains("<option selected=\"selected\" value=\"DO_ZP\">", p.Strona);
		p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		// The same retry after a redirect as in OtworzWniosekStruktury.
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		Assert.Contains("Zmienny", p.Strona);
		Assert.Contains("Do akceptacji administratora uprawnień", p.Strona);
		// the accepted ones do not hold it
		p.Otworz("KOLKaP/AdmZmianaPrawFiltry.aspx");
		// Switching to AKC_ZP must hide the DO_ZP request; the employee's surname is what the
		// check looks for.
		p.Odeslij("KOLKaP/AdmZmianaPrawFiltry.aspx", "ddlStatus", "AKC_ZP", "btnOdswiez", "Odśwież");
		p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		Assert.DoesNotContain("Zmienny", p.Strona);
	}

	[Fact]
	public void ListaWnioskowOZmianeStanowiskPrzelozonych() {
		// Inserted in DO_KJ, not the list's starting status DO_ZA, so it only appears after the
		// filter changes.
		Sql("INSERT INTO AK_ZMIANY_STANOWISK_PRZELOZONYCH (ID_ZMIANY, ID_FIRMY, ID_MPZ, STATUS, WPROWADZAJACY) VALUES ('48a00000-0000-4000-8000-000000000050', @P0, @P1, 'DO_KJ', 'hr_test_zmiany')", Firma, Mpz);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"AdmZmianaStanowiskPrzelozonychLista.aspx\"", p.Strona);
		// the board's list starts on the requests at the board: this one waits for the unit's manager
		p.Otworz("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("<option selected=\"selected\" value=\"DO_ZA\">", p.Strona);
		// The '</td>' suffix matches the unit's name only as a grid cell, so its name in other
		// places on the page does not count.
		Assert.DoesNotContain("Dział Zmian</td>", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx", "ddlStatus", "DO_KJ", "btnOdswiez", "Odśwież");
		Assert.Contains("Dział Zmian</td>", p.Strona);
		// the manager (KJ) may edit or delete it
		Assert.Contains("id=\"btnEdytuj\"", p.Strona);
		Assert.Contains("id=\"btnUsun\"", p.Strona);
		Assert.DoesNotContain("id=\"btnPrzegladaj\"", p.Strona);
	}

	[Fact]
	public void ListaWnioskowOZmianePrawOsobSpozaFirmy() {
		// One accepted and one entered request for outside persons; the list starts on the
		// accepted ones, so only the first shows until the filter changes.
		Sql("INSERT INTO AK_ZMIANY_PRAW_INNE (ID_ZMIANY, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, NAZWA_SKR, LOGIN, STATUS, DATA_AKCEPTACJI_ZP) VALUES ('48a00000-0000-4000-8000-000000000060', @P0, UUID(), 'Olga', 'Zewnętrzna', 'Doradztwo', 'olga.z', 'AKC_ZP', NOW()), " +
			"('48a00000-0000-4000-8000-000000000061', @P0, UUID(), 'Piotr', 'Wprowadzony', 'Serwis', 'piotr.w', 'WPR', NULL)", Firma);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"AdmZmianaPrawInneLista.aspx\"", p.Strona);
		// the list starts on the accepted requests; the first one is chosen and may only be viewed
		p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		Assert.Contains("Zewnętrzna", p.Strona);
		Assert.DoesNotContain("piotr.w", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaPrawInneLista.aspx", "ddlStatus", "WPR", "btnOdswiez", "Odśwież");
		// The refresh post may also answer with a redirect, which is then followed with a GET.
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		Assert.Contains("piotr.w", p.Strona);
		Assert.DoesNotContain("olga.z", p.Strona);
	}

	[Fact]
	public void ListaWnioskowOZmianeLimitowZMenu() {
		// A limit request at the board (DO_ZA), with phone and kilometres raised from 100 to 150
		// and from 500 to 800.
		Sql("INSERT INTO AK_ZMIANY_LIMITOW (ID_WNIOSKU, ID_UMOWY, DATA_ZMIANY, TELEFON, TELEFON_OLD, KILOMETRY, KILOMETRY_OLD, STATUS, UZASADNIENIE) VALUES ('48a00000-0000-4000-8000-000000000070', '48a00000-0000-4000-8000-000000000020', CURDATE(), 150, 100, 800, 500, 'DO_ZA', 'Nowe obowiązki w terenie')");
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"AdmZmianaLimitowLista.aspx\"", p.Strona);
		// on the cooperation filters, the board's list starts on the requests at the board and chooses the first
		p.Otworz("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Wnioski o zmianę limitów", p.Strona);
		Assert.Contains("Nowe obowiązki w terenie", p.Strona);
		Assert.Contains("Do akceptacji zarządu", p.Strona);
		// '( 1 )' is the count of listed requests.
		Assert.Contains("( 1 )", p.Strona);
		// the board may edit it: its link posts back
		Assert.Matches("<a id=\"[^\"]*btnEdytuj\"[^>]*href=", p.Strona);
	}

	[Fact]
	public void WniosekOZmianeLoginuUsunietyZListy() {
		// An entered request whose only listed trace is LoginNowy.
		Sql("INSERT INTO AK_ZMIANY_LOGINU (ID_WNIOSKU, ID_PRACOWNIKA, LOGIN_NEW, EMAIL_NEW, LOGIN_OLD, EMAIL_OLD) VALUES (UUID(), @P0, @P1, 'zenon.nowy@hr.local', @P2, 'zenon.zmienny@hr.local')", Pracownik, LoginNowy, LoginStary);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaLoginuLista.aspx");
		p.Odeslij("KOLKaP/AdmZmianaLoginuLista.aspx", "ddlStatus", "WPR", "btnOdswiez", "Odśwież");
		Assert.Contains(LoginNowy, p.Strona);
		// Usun leads to the details page with AKCJA=USUN instead of deleting from the list.
		p.Odeslij("KOLKaP/AdmZmianaLoginuLista.aspx", "ddlStatus", "WPR", "btnUsun", "Usuń");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmZmianaLoginuSzczegoly.aspx?AKCJA=USUN", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=USUN");
		// The delete button carries a confirm prompt in the HTML-encoded markup; the post below
		// skips it as a script-free client would.
		Assert.Contains("return confirm(&#39;Usunąć wniosek?&#39;)", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaLoginuSzczegoly.aspx?AKCJA=USUN", "btnZapisz", "Usuń");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// After the delete no request for the employee is left.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_LOGINU WHERE ID_PRACOWNIKA = @P0", Pracownik)));
	}

	/// <summary>The page's form with its ticked check boxes (a browser posts them), then the given fields.</summary>
	static string[] ZZaznaczonymi(string strona, params string[] pola) {
		// Example: a page with one ticked box named 'g$cb' and pola = {"btnX", "Y"} gives {"g$cb",
		// "on", "btnX", "Y"}.
		var wynik = new System.Collections.Generic.List<string>();
		// Matches only inputs whose name is followed directly by checked="checked"; disabled
		// ticked boxes render disabled between the two and are skipped, just as a browser leaves
		// them out of a post.
		foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(strona, "<input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]+)\" checked=\"checked\" />"))
			wynik.AddRange(new[] { m.Groups[1].Value, "on" });
		wynik.AddRange(pola);
		return wynik.ToArray();
	}

	/// <summary>The name of the 'new right' check box in the row of the application.</summary>
	static string NowePrawo(string strona, string aplikacja) {
		// Finds the new-right box whose row's next cell starts with the application id, ignoring
		// case; the returned name carries the grid's full control prefix.
		var m = System.Text.RegularExpressions.Regex.Match(strona, "name=\"([^\"]*cbPrawoNowe)\"[^>]*/>\\s*</td><td>" + aplikacja, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		// On a miss the whole page goes into the assertion message.
		Assert.True(m.Success, strona);
		return m.Groups[1].Value;
	}

	/// <summary>The filters set to a status, the list (its first request chosen) and the request opened for editing.</summary>
	static void OtworzWniosekOZmianePraw(Przegladarka p, string status) {
		// Same path as OtworzWniosekStruktury, but the status must already exist as a request in
		// the rights tables.
		p.Otworz("KOLKaP/AdmZmianaPrawFiltry.aspx");
		p.Odeslij("KOLKaP/AdmZmianaPrawFiltry.aspx", "ddlStatus", status, "btnOdswiez", "Odśwież");
		p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		Assert.Contains("Zmienny", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaPrawLista.aspx", "btnEdytuj", "Edytuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The redirect must lead to the rights details in edit mode before the page is opened.
		Assert.Contains("AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.Equal(200, p.Kod);
	}

	[Fact]
	public void WniosekOZmianePrawAkceptowanyPrzezKJiZPZapisujePrawaWSynorix() {
		// The employee already holds application A in SYNORIX from a past date, so the page must
		// show it ticked among the old rights.
		Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC, DATA_OD) VALUES (@P0, @P1, 'APLIKACJA', @P2, '2020-01-01 00:00:00')", KthAlt, FirmaSynorix, AplikacjaA);
		// Fixed id ...041 so the assertions can follow this request through WPR, DO_ZP and AKC_ZP.
		Sql("INSERT INTO AK_ZMIANY_PRAW (ID_ZMIANY, ID_UMOWY, STATUS_KOD, DATA_ZMIANY) VALUES ('48a00000-0000-4000-8000-000000000041', '48a00000-0000-4000-8000-000000000020', 'WPR', CURDATE())");
		var p = Przegladarka.Zalogowany();
		OtworzWniosekOZmianePraw(p, "WPR");
		// the right the employee has in SYNORIX is shown ticked among the old ones
		Assert.Matches("cbPrawoStare\" disabled=\"disabled\" checked=\"checked\" /></span>\\s*</td><td>\\s*<input[^>]*/>\\s*</td><td>" + AplikacjaA, p.Strona);
		// the KJ gives application B besides A and accepts the request for the rights administrator
		p.Odeslij("KOLKaP/AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ", "tbDataZmiany", DateTime.Today.ToString("yyyy-MM-dd"),
			NowePrawo(p.Strona, AplikacjaA), "on", NowePrawo(p.Strona, AplikacjaB), "on", "btnDoAkceptacjiZP", "Do akceptacji administratora uprawnień");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_ZP", Wartosc("SELECT STATUS_KOD FROM AK_ZMIANY_PRAW WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000041'"));
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_PRAW_APLIKACJE WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000041' AND RODZAJ = 'N' AND ID_APLIKACJI IN (@P0, @P1)", AplikacjaA, AplikacjaB)));
		// the rights administrator accepts it: SYNORIX holds both applications
		OtworzWniosekOZmianePraw(p, "DO_ZP");
		Assert.Contains("id=\"btnAkceptujZP\"", p.Strona);
		// ZZaznaczonymi keeps the boxes the page already shows ticked in the post, as a browser
		// would, before adding the accept button.
		p.Odeslij("KOLKaP/AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ", ZZaznaczonymi(p.Strona, "btnAkceptujZP", "Zaakceptuj"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("AKC_ZP", Wartosc("SELECT STATUS_KOD FROM AK_ZMIANY_PRAW WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000041'"));
		// After acceptance SYNORIX_PRAWA holds A, which was seeded, and B, which was added; the
		// count is 2.
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'APLIKACJA' AND WARTOSC IN (@P1, @P2)", KthAlt, AplikacjaA, AplikacjaB)));
	}

	[Fact]
	public void WniosekOZmianePrawBezDatyZmianyNieJestWyslany() {
		// No DATA_ZMIANY, so the field starts empty on the details page.
		Sql("INSERT INTO AK_ZMIANY_PRAW (ID_ZMIANY, ID_UMOWY, STATUS_KOD) VALUES ('48a00000-0000-4000-8000-000000000042', '48a00000-0000-4000-8000-000000000020', 'WPR')");
		var p = Przegladarka.Zalogowany();
		OtworzWniosekOZmianePraw(p, "WPR");
		p.Odeslij("KOLKaP/AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ", "tbDataZmiany", "", "btnDoAkceptacjiKJ", "Do akceptacji KJ");
		Assert.Contains("Brak daty zmiany", p.Tekst("lblError"));
		// A value with a trailing letter must fail the format check rather than be taken as a
		// date.
		p.Odeslij("KOLKaP/AdmZmianaPrawSzczegoly.aspx?AKCJA=EDYTUJ", "tbDataZmiany", "31.02.2024x", "btnDoAkceptacjiKJ", "Do akceptacji KJ");
		Assert.Contains("Zły format daty zmiany", p.Tekst("lblError"));
		// Neither refused post may move the request out of WPR.
		Assert.Equal("WPR", Wartosc("SELECT STATUS_KOD FROM AK_ZMIANY_PRAW WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000042'"));
	}

	[Fact]
	public void WniosekOZmianePrawOsobySpozaFirmyZaakceptowanyZapisujePrawaWSynorix() {
		const string Zewnetrzny = "48a00000-0000-4000-8000-000000000012";
		// An outside person known only to SYNORIX, with its own key; INSERT IGNORE keeps the test
		// repeatable.
		Sql("INSERT IGNORE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, ID_KONTRAHENTA, IMIE, NAZWISKO, LOGIN) VALUES (@P0, '0000482', 'Olga', 'Zewnętrzna', 'olga.z')", Zewnetrzny);
		// The constructor clears SYNORIX_PRAWA only for KthAlt, so this person's rights are
		// cleared here to keep the count at 1.
		Sql("DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0", Zewnetrzny);
		// Inserted without STATUS; the test expects to find it under the WPR filter.
		Sql("INSERT INTO AK_ZMIANY_PRAW_INNE (ID_ZMIANY, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, NAZWA_SKR, LOGIN, DATA_ZMIANY) VALUES ('48a00000-0000-4000-8000-000000000062', @P0, @P1, 'Olga', 'Zewnętrzna', 'Doradztwo', 'olga.z', CURDATE())", Firma, Zewnetrzny);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		p.Odeslij("KOLKaP/AdmZmianaPrawInneLista.aspx", "ddlStatus", "WPR", "btnOdswiez", "Odśwież");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		Assert.Contains("olga.z", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaPrawInneLista.aspx", "ddlStatus", "WPR", "btnEdytuj", "Edytuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmZmianaPrawInneSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmZmianaPrawInneSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.Contains("id=\"btnAkceptujZP\"", p.Strona);
		// the rights administrator gives application B and accepts: SYNORIX holds it
		p.Odeslij("KOLKaP/AdmZmianaPrawInneSzczegoly.aspx?AKCJA=EDYTUJ", ZZaznaczonymi(p.Strona, "tbDataZmiany", DateTime.Today.ToString("yyyy-MM-dd"),
			NowePrawo(p.Strona, AplikacjaB), "on", "btnAkceptujZP", "Zaakceptuj"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("AKC_ZP", Wartosc("SELECT STATUS FROM AK_ZMIANY_PRAW_INNE WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000062'"));
		// Exactly one right for B in SYNORIX_PRAWA for the outside person.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'APLIKACJA' AND WARTOSC = @P1", Zewnetrzny, AplikacjaB)));
	}

	[Fact]
	public void WniosekOZmianePrawOsobySpozaFirmyDodanyPoWyszukaniuWSynorix() {
		const string Zewnetrzny = "48a00000-0000-4000-8000-000000000013";
		// The person the surname search must find; INSERT IGNORE keeps the row across runs.
		Sql("INSERT IGNORE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, ID_KONTRAHENTA, IMIE, NAZWISKO, NAZWA_SKROCONA, LOGIN) VALUES (@P0, '0000483', 'Tomasz', 'Dodawany', 'Serwis', 'tomasz.d')", Zewnetrzny);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawInneLista.aspx");
		// Dodaj on this list redirects to the SYNORIX person search, which names this list as the
		// page to return to.
		p.Odeslij("KOLKaP/AdmZmianaPrawInneLista.aspx", "btnDodaj", "Dodaj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmPracownicySynorix.aspx?STRONA=AdmZmianaPrawInneLista.aspx&ZRODLO=ZMIANA_PRAW_INNE", p.Przekierowanie);
		// the person is looked up in SYNORIX by surname and chosen
		const string Wyszukiwanie = "KOLKaP/AdmPracownicySynorix.aspx?STRONA=AdmZmianaPrawInneLista.aspx&ZRODLO=ZMIANA_PRAW_INNE";
		p.Otworz(Wyszukiwanie);
		Assert.Equal(200, p.Kod);
		Assert.Contains("id=\"btnPowrot\"", p.Strona);
		// Part of the surname is enough to find the person.
		p.Odeslij(Wyszukiwanie, "tbNazwisko", "Dodawan", "btnOdswiez", "Odśwież");
		Assert.Contains("tomasz.d", p.Strona);
		// the service's second version gives its own result type, listed the same way
		try {
			// Version 2 makes the page read the service's other result type; the finally block
			// puts back version 1 even if the assertion fails, since the option stays for later
			// tests.
			Sql("UPDATE OPCJE SET WARTOSC = '2' WHERE ID_FIRMY = @P0 AND NAZWA = 'SYNORIX_WERSJA'", Firma);
			p.Odeslij(Wyszukiwanie, "tbNazwisko", "Dodawan", "btnOdswiez", "Odśwież");
			Assert.Contains("tomasz.d", p.Strona);
		} finally {
			Sql("UPDATE OPCJE SET WARTOSC = '1' WHERE ID_FIRMY = @P0 AND NAZWA = 'SYNORIX_WERSJA'", Firma);
		}
		// Posts the postback target of the first link whose id ends in 'ctl00', which chooses the
		// first found person.
		p.Odeslij(Wyszukiwanie, "tbNazwisko", "Dodawan", "__EVENTTARGET", Cel(p.Strona, "ctl00"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The redirect must carry the chosen person's key; everything from that page name on is
		// kept as the relative details path.
		int i = p.Przekierowanie.IndexOf("AdmZmianaPrawInneSzczegoly.aspx?ID_KTH_ALT=" + Zewnetrzny);
		Assert.True(i >= 0, p.Przekierowanie);
		var szczegoly = "KOLKaP/" + p.Przekierowanie.Substring(i);
		// The login comes to the details page in the query string, and the page adds a new
		// request.
		Assert.Contains("&LOGIN=tomasz.d&AKCJA=DODAJ", szczegoly);
		// the new request is saved for the chosen person
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Dodawany", p.Strona);
		p.Odeslij(szczegoly, "tbDataZmiany", DateTime.Today.ToString("yyyy-MM-dd"), "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The saved request keeps the login from the search, with status WPR.
		Assert.Equal("tomasz.d", Wartosc("SELECT LOGIN FROM AK_ZMIANY_PRAW_INNE WHERE ID_FIRMY = @P0 AND ID_KTH_ALT = @P1", Firma, Zewnetrzny));
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZMIANY_PRAW_INNE WHERE ID_FIRMY = @P0 AND ID_KTH_ALT = @P1", Firma, Zewnetrzny));
	}

	/// <summary>The employee's contract chosen on AdmWspUmowy (another area's page), which a list's Dodaj leads to:
	/// the path of the new request's details it redirects to.</summary>
	static string WybierzUmowe(Przegladarka p, string zrodlo, string umowa = "48a00000-0000-4000-8000-000000000020") {
		// Must be called right after a Dodaj post, whose answer is the redirect to AdmWspUmowy for
		// the given source.
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmWspUmowy.aspx?ZRODLO=" + zrodlo, p.Przekierowanie);
		p.Otworz("KOLKaP/AdmWspUmowy.aspx?ZRODLO=" + zrodlo);
		Assert.Contains("Zmienny", p.Strona);
		// Finds the __doPostBack target of the link in the row whose next cell shows the contract
		// id; HTML encoding turns the quotes into &#39;.
		var wiersz = System.Text.RegularExpressions.Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*)&#39;[^<]*</a></td><td[^>]*>" + umowa + "</td>");
		Assert.True(wiersz.Success, p.Strona);
		p.Odeslij("KOLKaP/AdmWspUmowy.aspx?ZRODLO=" + zrodlo, "__EVENTTARGET", wiersz.Groups[1].Value);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The next redirect must hold 'AKCJA=DODAJ&ID_UMOWY=' and the chosen contract; its
		// position i marks the query part.
		int i = p.Przekierowanie.IndexOf("AKCJA=DODAJ&ID_UMOWY=" + umowa);
		Assert.True(i >= 0, p.Przekierowanie);
		// Cuts from the last '/' before i. For
		// '/KOLKaP/AdmZmianaPrawSzczegoly.aspx?...AKCJA=DODAJ&ID_UMOWY=...020' it gives
		// 'AdmZmianaPrawSzczegoly.aspx?...', which is then prefixed with 'KOLKaP/'.
		return "KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/', i) + 1);
	}

	[Fact]
	public void WniosekOZmianePrawDodanyDlaWybranejUmowy() {
		// Links application A to the position, so the new request has to offer it ticked by
		// default.
		Sql("INSERT IGNORE INTO STANOWISKA_APLIKACJE (ID_STANOWISKA, ID_APLIKACJI) VALUES (@P0, @P1)", Stanowisko, AplikacjaA);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaPrawFiltry.aspx");
		p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		// The same retry after a redirect as on the other framed lists.
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmZmianaPrawLista.aspx");
		p.Odeslij("KOLKaP/AdmZmianaPrawLista.aspx", "btnDodaj", "Dodaj");
		var szczegoly = WybierzUmowe(p, "ZMIANA_PRAW");
		Assert.StartsWith("KOLKaP/AdmZmianaPrawSzczegoly.aspx?", szczegoly);
		// the new request shows the contract's unit and position and today as the day of the change
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		// lblError may be present but must not report a BŁĄD.
		Assert.True(!p.Tekst("lblError").Contains("BŁĄD"), p.Tekst("lblError"));
		Assert.Contains("value=\"Dział Zmian\"", p.Strona);
		Assert.Contains("value=\"Specjalista\"", p.Strona);
		// The day of the change defaults to today, rendered in yyyy-MM-dd.
		Assert.Contains("value=\"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"", p.Strona);
		// the position's application A comes ticked; B ticked besides it and the request saved
		Assert.Contains("name=\"" + NowePrawo(p.Strona, AplikacjaA) + "\" checked=\"checked\"", p.Strona);
		// The default tick on A is kept through ZZaznaczonymi and B is added, so two new-right
		// rows are saved.
		p.Odeslij(szczegoly, ZZaznaczonymi(p.Strona, NowePrawo(p.Strona, AplikacjaB), "on", "btnZapisz", "Zapisz"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// A saved new request goes back to the rights list.
		Assert.Contains("AdmZmianaPrawLista.aspx", p.Przekierowanie);
		Assert.Equal("WPR", Wartosc("SELECT STATUS_KOD FROM AK_ZMIANY_PRAW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'"));
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_PRAW_APLIKACJE a JOIN AK_ZMIANY_PRAW z ON z.ID_ZMIANY = a.ID_ZMIANY WHERE z.ID_UMOWY = '48a00000-0000-4000-8000-000000000020' AND a.RODZAJ = 'N' AND a.ID_APLIKACJI IN (@P0, @P1)", AplikacjaA, AplikacjaB)));
	}

	/// <summary>The postback target of a link button on the last page.</summary>
	static string Cel(string strona, string id) {
		// '[^&]*' runs up to the encoded quote, so the group is the full postback target ending in
		// id; only the first matching link is used.
		var m = System.Text.RegularExpressions.Regex.Match(strona, "__doPostBack\\(&#39;([^&]*" + id + ")&#39;");
		// Only the id goes into the failure message, not the whole page.
		Assert.True(m.Success, id);
		return m.Groups[1].Value;
	}

	/// <summary>The limit change list filtered by a status on the cooperation filters, its first request opened for editing.</summary>
	static void OtworzWniosekOZmianeLimitow(Przegladarka p, string status) {
		// The list is always opened as from the menu, so it starts on the board's status before
		// the filter is applied.
		p.Otworz("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU");
		// The status list's name carries the content placeholder's prefix, so it is read from the
		// page rather than written out.
		var ddl = System.Text.RegularExpressions.Regex.Match(p.Strona, "name=\"([^\"]*ddlStatus)\"").Groups[1].Value;
		// Refresh and Edytuj are link buttons here, so they are posted through __EVENTTARGET, not
		// as a button name and value.
		p.Odeslij("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU", ddl, status, "__EVENTTARGET", Cel(p.Strona, "btnOdswiez"));
		Assert.Contains("Nowe obowiązki w terenie", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU", ddl, status, "__EVENTTARGET", Cel(p.Strona, "btnEdytuj"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.Equal(200, p.Kod);
	}

	static string Pole(string strona, string id) {
		// Returns the full posted name of the control whose name ends in id, or an empty string
		// when no control matches, since a failed match's group value is empty.
		return System.Text.RegularExpressions.Regex.Match(strona, "name=\"([^\"]*" + id + ")\"").Groups[1].Value;
	}

	[Fact]
	public void WniosekOZmianeLimitowWGranicachStanowiskaAkceptujeKJ() {
		// Phone 150 and kilometres 800, both within the position's limits of 200 and 1000; the
		// request waits for the unit manager in DO_KJ.
		Sql("INSERT INTO AK_ZMIANY_LIMITOW (ID_WNIOSKU, ID_UMOWY, DATA_ZMIANY, TELEFON, TELEFON_OLD, KILOMETRY, KILOMETRY_OLD, STATUS, UZASADNIENIE, DATA_WYPELNIENIA) VALUES ('48a00000-0000-4000-8000-000000000071', '48a00000-0000-4000-8000-000000000020', CURDATE(), 150, 100, 800, 500, 'DO_KJ', 'Nowe obowiązki w terenie', NOW())");
		var p = Przegladarka.Zalogowany();
		OtworzWniosekOZmianeLimitow(p, "DO_KJ");
		Assert.Contains("btnAkceptujKJ", p.Strona);
		// Amounts are shown with two decimals and a comma, so 150 appears as '150,00'.
		Assert.Contains("value=\"150,00\" name=\"ctl00$cphPodstrona$tbTelefon\"", p.Strona);
		// above the position's phone limit the manager must choose the board's addressees
		p.Odeslij("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", Pole(p.Strona, "tbTelefon"), "250", Pole(p.Strona, "btnAkceptujKJ"), "Akceptuj (KJ)");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nie wybrano adresata", p.Strona);
		Assert.Contains("przekracza limit stanowiska", p.Strona);
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = '48a00000-0000-4000-8000-000000000071'"));
		// within the limits it goes to print
		p.Odeslij("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", Pole(p.Strona, "tbTelefon"), "180", Pole(p.Strona, "btnAkceptujKJ"), "Akceptuj (KJ)");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_WYD", Wartosc("SELECT STATUS FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = '48a00000-0000-4000-8000-000000000071'"));
		// The edited phone value is stored, not the original 150.
		Assert.Equal(180m, Convert.ToDecimal(Wartosc("SELECT TELEFON FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = '48a00000-0000-4000-8000-000000000071'")));
	}

	[Fact]
	public void WniosekOZmianeLimitowDodanyDlaWybranejUmowy() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU");
		// Dodaj is a link button too and leads to the same contract picker as the rights list.
		p.Odeslij("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU", "__EVENTTARGET", Cel(p.Strona, "btnDodaj"));
		var szczegoly = WybierzUmowe(p, "ZMIANA_LIMITOW");
		Assert.StartsWith("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?", szczegoly);
		// the new request shows the contract's position and today as the day of the change
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("BŁĄD", p.Strona);
		Assert.Contains("value=\"Specjalista\"", p.Strona);
		Assert.Contains("value=\"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"", p.Strona);
		// a wrong amount is refused, then the limits within the position's are saved
		p.Odeslij(szczegoly, Pole(p.Strona, "tbTelefon"), "sto", Pole(p.Strona, "tbKilometry"), "800", Pole(p.Strona, "tbUzasadnienie"), "Praca w terenie", Pole(p.Strona, "btnZapisz"), "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Niepoprawy format limitu rozmów telefonicznych", p.Strona);
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'")));
		// 150 and 800 are within the position's 200 and 1000, so the request is saved as WPR.
		p.Odeslij(szczegoly, Pole(p.Strona, "tbTelefon"), "150", Pole(p.Strona, "tbKilometry"), "800", Pole(p.Strona, "tbUzasadnienie"), "Praca w terenie", Pole(p.Strona, "btnZapisz"), "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'"));
		Assert.Equal(150m, Convert.ToDecimal(Wartosc("SELECT TELEFON FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'")));
		Assert.Equal(800L, Convert.ToInt64(Wartosc("SELECT KILOMETRY FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'")));
		Assert.Equal("Praca w terenie", Wartosc("SELECT UZASADNIENIE FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY = '48a00000-0000-4000-8000-000000000020'"));
	}

	/// <summary>
	/// The invoiced contract used by the annex tests; the constructor's cleanup of limit requests
	/// also covers it.
	/// </summary>
	const string UmowaB2B = "48a00000-0000-4000-8000-000000000021";
	const string WzorAneksu = "48a00000-0000-4000-8000-000000000091";
	/// <summary>
	/// The phone section's id, which the annex tests expect to find among the chosen sections.
	/// </summary>
	const string SekcjaTelefon = "48a00000-0000-4000-8000-000000000092";

	/// <summary>The employee's invoiced contract on the position whose limits name an annex template of two sections
	/// (the phone limit's and the kilometres'), with the company's option ANEKS_DO_LIMITU on.</summary>
	static void AneksDoLimitow() {
		// Contract type B2B_ZM with FAKTURA 'T'; the invoiced contract below uses it as its
		// RODZAJ_UMOWY.
		Sql("INSERT IGNORE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, FAKTURA) VALUES ('48a00000-0000-4000-8000-000000000090', @P0, 'B2B_ZM', 'Kontrakt', 'T')", Firma);
		Sql("INSERT IGNORE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_MPZ, ID_STANOWISKA, KWOTA) VALUES (@P0, @P1, 'B2B_ZM', '2021-01-01', @P2, @P3, 12000)", UmowaB2B, Pracownik, Mpz, Stanowisko);
		Sql("INSERT IGNORE INTO S_WZOROW_ANEKSOW_LIMITOW (ID_WZORU, ID_FIRMY, NAZWA, NAZWA_NA_WYDRUKU) VALUES (@P0, @P1, 'Aneks limitów', 'ANEKS DO UMOWY')", WzorAneksu, Firma);
		// Two sections in order: the phone section (TELEFON 'T') uses the #TELEFON# mark and the
		// kilometre section (KILOMETRY 'T') uses #KILOMETRY#.
		Sql("REPLACE INTO S_WZOROW_ANEKSOW_LIMITOW_SEKCJE (ID_SEKCJI, ID_WZORU, SEKWENCJA, NAZWA, TRESC, PARAGRAF, TELEFON, KILOMETRY) VALUES " +
			"(@P0, @P1, 1, 'Limit telefonu', 'Limit rozmów telefonicznych wynosi #TELEFON# zł miesięcznie.', 'T', 'T', 'N'), " +
			"('48a00000-0000-4000-8000-000000000093', @P1, 2, 'Limit kilometrów', 'Limit kilometrów wynosi #KILOMETRY# km miesięcznie.', 'T', 'N', 'T')", SekcjaTelefon, WzorAneksu);
		// Ties the template to the position, so both contracts on that position reach it; the
		// constructor does not undo this.
		Sql("UPDATE STANOWISKA_LIMITY SET ID_WZORU_ANEKSU = @P0 WHERE ID_STANOWISKA = @P1", WzorAneksu, Stanowisko);
		// Turning the option on makes the limit pages offer the annex's sections; the constructor
		// turns it off again before the next test.
		Sql("UPDATE OPCJE SET WARTOSC = 'T' WHERE ID_FIRMY = @P0 AND NAZWA = 'ANEKS_DO_LIMITU'", Firma);
	}

	[Fact]
	public void WniosekOZmianeLimitowZSekcjamiAneksuDodany() {
		AneksDoLimitow();
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU");
		p.Odeslij("KOLKaP/AdmZmianaLimitowLista.aspx?AKCJA=MENU", "__EVENTTARGET", Cel(p.Strona, "btnDodaj"));
		// The invoiced contract is chosen instead of the default employment contract.
		var szczegoly = WybierzUmowe(p, "ZMIANA_LIMITOW", UmowaB2B);
		// the invoiced contract's position offers the annex's sections
		p.Otworz(szczegoly);
		Assert.DoesNotContain("BŁĄD", p.Strona);
		Assert.Contains("Limit telefonu", p.Strona);
		Assert.Contains("Limit kilometrów", p.Strona);
		// Finds the section box whose label reads 'Limit telefonu', so the test ticks the phone
		// section and not the kilometre one.
		var sekcja = System.Text.RegularExpressions.Regex.Match(p.Strona, "name=\"([^\"]*cbSekcja)\"[^>]*/>\\s*<span[^>]*>Limit telefonu<");
		Assert.True(sekcja.Success, p.Strona);
		// the phone section chosen needs the phone limit
		p.Odeslij(szczegoly, sekcja.Groups[1].Value, "on", Pole(p.Strona, "tbTelefon"), "", Pole(p.Strona, "tbUzasadnienie"), "Aneks", Pole(p.Strona, "btnZapisz"), "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Limit na rozmowy telefoniczne nie może być pusty", p.Strona);
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_LIMITOW WHERE ID_UMOWY = @P0", UmowaB2B)));
		// A redirect means the save passed; on failure the whole page is shown.
		p.Odeslij(szczegoly, sekcja.Groups[1].Value, "on", Pole(p.Strona, "tbTelefon"), "150", Pole(p.Strona, "tbUzasadnienie"), "Aneks", Pole(p.Strona, "btnZapisz"), "Zapisz");
		Assert.True(p.Kod == 302, p.Strona);
		// The saved choice is the phone section alone, checked through the join to the request on
		// UmowaB2B.
		Assert.Equal(SekcjaTelefon, "" + Wartosc("SELECT s.ID_SEKCJI FROM AK_LIMITY_SEKCJE_WYBRANE s JOIN AK_ZMIANY_LIMITOW z ON z.ID_WNIOSKU = s.ID_WNIOSKU WHERE z.ID_UMOWY = @P0", UmowaB2B));
	}

	[Fact]
	public void AneksDoWnioskuOZmianeLimitowGenerowanyWydrukowanyIPonownie() {
		AneksDoLimitow();
		const string Wniosek = "48a00000-0000-4000-8000-000000000073";
		// Phone 150 with no kilometre values, waiting for the unit manager.
		Sql("INSERT INTO AK_ZMIANY_LIMITOW (ID_WNIOSKU, ID_UMOWY, DATA_ZMIANY, TELEFON, STATUS, UZASADNIENIE, DATA_WYPELNIENIA) VALUES (@P0, @P1, CURDATE(), 150, 'DO_KJ', 'Nowe obowiązki w terenie', NOW())", Wniosek, UmowaB2B);
		// The chosen phone section is what the manager's acceptance turns into the annex's text.
		Sql("INSERT INTO AK_LIMITY_SEKCJE_WYBRANE (ID_WNIOSKU, ID_SEKCJI) VALUES (@P0, @P1)", Wniosek, SekcjaTelefon);
		// the rights administrators' group may generate an annex again
		Sql("UPDATE UZYTKOWNICY SET ADMINISTRATORZY = 'S' WHERE ID_UZYTKOWNIKA = @P0", Uzytkownik);
		var p = Przegladarka.Zalogowany();
		// accepted by the unit's manager within the position's limits: the annex of the chosen section is generated
		OtworzWniosekOZmianeLimitow(p, "DO_KJ");
		// 150 is within the limit of 200, so the acceptance passes and produces a print at once.
		p.Odeslij("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", Pole(p.Strona, "tbTelefon"), "150", Pole(p.Strona, "btnAkceptujKJ"), "Akceptuj (KJ)");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_WYD", Wartosc("SELECT STATUS FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = @P0", Wniosek));
		var wydruk = Wartosc("SELECT ID_WYDRUKU FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = @P0", Wniosek);
		// The stored section text keeps the #TELEFON# mark; the value is only filled in on the
		// printed page.
		Assert.Equal("Limit rozmów telefonicznych wynosi #TELEFON# zł miesięcznie.", Wartosc("SELECT s.TRESC FROM AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE s WHERE s.ID_WYDRUKU = @P0", wydruk));
		Assert.Equal("ANEKS DO UMOWY", Wartosc("SELECT w.NAZWA_NA_WYDRUKU FROM AK_LIMITY_WYDRUKI_ANEKSOW w WHERE w.ID_WYDRUKU = @P0", wydruk));
		// to print: generated again under a new print
		OtworzWniosekOZmianeLimitow(p, "DO_WYD");
		Assert.Contains("btnWydruk", p.Strona);
		// Regenerating writes a new print with a new id and keeps the old one, so two prints
		// exist.
		p.Odeslij("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", Pole(p.Strona, "btnGneruj"), "Generuj");
		Assert.Contains("Dokument został ponownie wygenerowany.", p.Strona);
		Assert.NotEqual(wydruk, Wartosc("SELECT ID_WYDRUKU FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = @P0", Wniosek));
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_LIMITY_WYDRUKI_ANEKSOW WHERE ID_WNIOSKU = @P0", Wniosek)));
		// without a chosen section there is nothing to generate
		Sql("DELETE FROM AK_LIMITY_SEKCJE_WYBRANE WHERE ID_WNIOSKU = @P0", Wniosek);
		p.Odeslij("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", Pole(p.Strona, "btnGneruj"), "Generuj");
		Assert.Contains("Nie wybrano sekcji aneksu.", p.Strona);
		// the details' Wydruk opens the annex of the last print with the limit in its mark
		Assert.Contains("window.open(&#39;AdmWspCPAneksWydruk2.aspx?WYDRUK=T&amp;STRONA=ZMIANA_LIMITOW&#39;", p.Strona);
		p.Otworz("KOLKaP/AdmWspCPAneksWydruk2.aspx?WYDRUK=T&STRONA=ZMIANA_LIMITOW");
		Assert.Equal(200, p.Kod);
		Assert.Contains("ANEKS DO UMOWY", p.Strona);
		// On the print page the #TELEFON# mark reads 150,00, under paragraph mark §1.
		Assert.Contains("§1</div><div style='width:100%'>Limit rozmów telefonicznych wynosi 150,00 zł miesięcznie.", p.Strona);
		// the print recorded: the request printed, to be signed
		Assert.Equal("WYD", Wartosc("SELECT STATUS FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = @P0", Wniosek));
		Assert.Equal(Login, Wartosc("SELECT WYDRUKOWAL FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = @P0", Wniosek));
		OtworzWniosekOZmianeLimitow(p, "WYD");
		// A printed request offers the 'signed' button next.
		Assert.Contains("btnPodpisano", p.Strona);
	}

	[Fact]
	public void WniosekOZmianeStanowiskPrzelozonychWyslanyDoZarzadu() {
		// The unit's superior position already has application A.
		Sql("INSERT INTO MPZ_STANOWISKA_PRZELOZONYCH (ID_MPZ, ID_STANOWISKA, ID_APLIKACJI) VALUES (@P0, @P1, @P2)", Mpz, Stanowisko, AplikacjaA);
		Sql("INSERT INTO AK_ZMIANY_STANOWISK_PRZELOZONYCH (ID_ZMIANY, ID_FIRMY, ID_MPZ, STATUS) VALUES ('48a00000-0000-4000-8000-000000000051', @P0, @P1, 'WPR')", Firma, Mpz);
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx");
		p.Odeslij("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx", "ddlStatus", "WPR", "btnOdswiez", "Odśwież");
		p.Odeslij("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx", "ddlStatus", "WPR", "btnEdytuj", "Edytuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// STRONA_POWROT names the list the details page returns to.
		p.Otworz("KOLKaP/AdmZmianaStanowiskPrzelozonychSzczegoly.aspx?STRONA_POWROT=AdmZmianaStanowiskPrzelozonychLista.aspx&AKCJA=EDYTUJ");
		Assert.Contains("Specjalista", p.Strona);
		// the unit's superior has application A now; after the change also B, sent by the manager to the board
		var b = System.Text.RegularExpressions.Regex.Match(p.Strona, "name=\"(gvZmianaStanowiskPrzelozonychStanowiska[^\"]*gvAplikacje\\$[^\"]*cbWybrana)\"[^>]*/>\\s*</td><td>Aplikacja zmian B");
		Assert.True(b.Success, p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaStanowiskPrzelozonychSzczegoly.aspx?STRONA_POWROT=AdmZmianaStanowiskPrzelozonychLista.aspx&AKCJA=EDYTUJ",
			ZZaznaczonymi(p.Strona, b.Groups[1].Value, "on", "cblZarz$0", Uzytkownik, "btnDoAkceptacjiPZZA", "Do akceptacji PZ / zarządu"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_ZA", Wartosc("SELECT STATUS FROM AK_ZMIANY_STANOWISK_PRZELOZONYCH WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000051'"));
		// Both applications are stored with the change, and one mail with this subject is queued
		// for the addressee.
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANY_STANOWISK_PRZELOZONYCH_APLIKACJE WHERE ID_ZMIANY = '48a00000-0000-4000-8000-000000000051' AND ID_APLIKACJI IN (@P0, @P1)", AplikacjaA, AplikacjaB)));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'halina.kadrowa@hr.local' AND TEMAT = 'Wniosek o zmianę stanowisk przełożonych'")));
	}

	/// <summary>A superiors' change added for the unit chosen on the unit picker: the user's functions in the unit's company
	/// offer its saving.</summary>
	[Fact]
	public void WniosekOZmianeStanowiskPrzelozonychDodanyDlaWybranejJednostki() {
		// The unit's superior position starts with A, which the new request must take over.
		Sql("INSERT INTO MPZ_STANOWISKA_PRZELOZONYCH (ID_MPZ, ID_STANOWISKA, ID_APLIKACJI) VALUES (@P0, @P1, @P2)", Mpz, Stanowisko, AplikacjaA);
		// Links the user to the unit so the unit picker offers it; the finally block removes the
		// link, since the constructor does not.
		Sql("INSERT IGNORE INTO UZYTKOWNICY_MPZ (ID_UZYTKOWNIKA, ID_MPZ) VALUES (@P0, @P1)", Uzytkownik, Mpz);
		try {
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx");
			p.Odeslij("KOLKaP/AdmZmianaStanowiskPrzelozonychLista.aspx", "btnDodaj", "Dodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			// The redirect is site-absolute, so the leading '/' is removed before it is opened as
			// a path.
			p.Otworz(p.Przekierowanie.TrimStart('/'));
			var jednostka = System.Text.RegularExpressions.Regex.Match(p.Strona, "\"(AdmZmianaStanowiskPrzelozonychSzczegoly\\.aspx\\?ID_MPZ=[^\"]*)\"");
			Assert.True(jednostka.Success, p.Strona);
			// Regex.Unescape turns backslash escapes in the matched link into plain characters
			// before the path is used.
			string szczegoly = "KOLKaP/" + System.Text.RegularExpressions.Regex.Unescape(jednostka.Groups[1].Value);
			p.Otworz(szczegoly);
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("Dział Zmian", p.Strona);
			Assert.Contains("Specjalista", p.Strona);
			// saved with the unit's present applications and a board member as its addressee
			p.Odeslij(szczegoly, ZZaznaczonymi(p.Strona, "cblZarz$0", Uzytkownik, "btnZapisz", "Zapisz"));
			// The save answers 200 here, not a redirect.
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZMIANY_STANOWISK_PRZELOZONYCH WHERE ID_MPZ = @P0", Mpz));
			// Only application A is expected on the saved change, as the unit had.
			Assert.Equal(AplikacjaA, "" + Wartosc("SELECT a.ID_APLIKACJI FROM AK_ZMIANY_STANOWISK_PRZELOZONYCH_APLIKACJE a JOIN AK_ZMIANY_STANOWISK_PRZELOZONYCH z ON z.ID_ZMIANY = a.ID_ZMIANY WHERE z.ID_MPZ = @P0", Mpz));
		} finally {
			Sql("DELETE FROM UZYTKOWNICY_MPZ WHERE ID_UZYTKOWNIKA = @P0", Uzytkownik);
		}
	}

	[Fact]
	public void WniosekOZmianeLimitowPonadStanowiskoAkceptujeZarzad() {
		// Phone 250 is above the limit of 200, so the request sits at the board (DO_ZA) after the
		// manager's acceptance.
		Sql("INSERT INTO AK_ZMIANY_LIMITOW (ID_WNIOSKU, ID_UMOWY, DATA_ZMIANY, TELEFON, TELEFON_OLD, KILOMETRY, KILOMETRY_OLD, STATUS, UZASADNIENIE, DATA_AKCEPTACJI_KJ) VALUES ('48a00000-0000-4000-8000-000000000072', '48a00000-0000-4000-8000-000000000020', CURDATE(), 250, 100, 800, 500, 'DO_ZA', 'Nowe obowiązki w terenie', NOW())");
		var p = Przegladarka.Zalogowany();
		OtworzWniosekOZmianeLimitow(p, "DO_ZA");
		Assert.Contains("btnZarzadAkceptuj", p.Strona);
		// At this status the page offers the board's acceptance, not the manager's.
		Assert.DoesNotContain("btnAkceptujKJ", p.Strona);
		p.Odeslij("KOLKaP/AdmZmianaLimitowSzczegoly.aspx?AKCJA=EDYTUJ", Pole(p.Strona, "btnZarzadAkceptuj"), "Akceptuj (zarząd)");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_WYD", Wartosc("SELECT STATUS FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = '48a00000-0000-4000-8000-000000000072'"));
		// The board's acceptance sends the request to print and records the accepting login.
		Assert.Equal(Login, Wartosc("SELECT AKCEPTUJACY_ZA FROM AK_ZMIANY_LIMITOW WHERE ID_WNIOSKU = '48a00000-0000-4000-8000-000000000072'"));
	}
}
