/*
 * Drives the mail group and list pages and the employees' directory account pages through a
 * logged-in browser, then checks what landed in the LDAP directory and in the database. The
 * constructor seeds the shared data once per process under a lock, and then, for every test
 * instance, resets the account to no groups or lists, unlocked and without an automatic reply, and
 * clears its history rows, so tests do not depend on each other's order. Each test logs in through
 * Przegladarka.Zalogowany, moves through pages by GET and form posts, and reads the account back
 * through Admin() and Konto(). The last test calls the stored procedures directly instead of going
 * through the pages.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002): mail groups and lists, the employees' LDAP accounts (status, lock, automatic reply, forwards,
/// aliases), used from the login page as a user would (./start.sh gardaria, port 8082). The user hr_test_grupy
/// (database account of db/45_grupy_mailowe.sql) has an LDAP entry and a company of its own made here; the
/// changes land in slapd and are read back with the admin bind.
/// </summary>
public class GrupyMailoweTests {
	/// <summary>
	/// ZalozDane writes this password into the directory even when the entry already exists, so the
	/// login step can rely on it.
	/// </summary>
	const string Login = "hr_test_grupy";
	const string Haslo = "Grupy.Haslo1";
	// after the other companies of the same key, so FN_ID_FIRMY_KTH still finds theirs first
	const string Firma = "fb450000-0000-4000-8000-000000000001";
	/// <summary>
	/// Id of the user row; UZYTK_PRAWA grants rights by this id together with Firma.
	/// </summary>
	const string Uzytkownik = "45a00000-0000-4000-8000-000000000002";
	// the company's key in brineBex's Web.config (README), so that its ZENDERIO calls find their connection
	const string FirmaKthAlt = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// Id of the application row that APLIKACJE_PRAWA allows to call 'Wykonaj' under FirmaKthAlt.
	/// </summary>
	const string Aplikacja = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";
	/// <summary>
	/// Pracownik, KthAlt and Kontrahent identify the employee in every account page's query (see
	/// Osoba); KthAlt also keys the block and forward tables, and Kontrahent is the number given to
	/// the directory entry and written to the group history.
	/// </summary>
	const string Pracownik = "45a00000-0000-4000-8000-000000000010";
	const string KthAlt = "45a00000-0000-4000-8000-000000000011";
	const string Kontrahent = "0000451";
	/// <summary>
	/// Seeded with GRUPA = 'T' (a group), while Lista below is seeded with 'N' (a list); the pages
	/// show that flag next to the address.
	/// </summary>
	const string Grupa = "zespol.testowy@hr.local";
	const string Lista = "ogloszenia.testowe@hr.local";
	/// <summary>
	/// The lock object and the flag are static, so every test instance shares them and the seeding
	/// runs at most once per process.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;

	public GrupyMailoweTests() {
		// zalozone is set only after ZalozDane returns, so if seeding throws, the next instance
		// tries again.
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		// each test starts from the account in no group or list, active, without an automatic reply
		string k = "";
		// The account is read once, and each of its groups and lists is removed by name; the
		// return values of these removals, the unlock and the reply removal are not checked.
		var konto = Admin().PobierzPracownika(Login, ref k);
		foreach (var g in konto.GrupyMailowe) Admin().UsunPracownikaZGrupyMailowej(Login, g.NazwaGrupy, ref k);
		foreach (var l in konto.ListyMailowe) Admin().UsunPracownikaZListyMailowej(Login, l.NazwaListy, ref k);
		Admin().OdblokujKontoMailowe(Login, ref k);
		Admin().UsunAutoodpowiedz(Login, ref k);
		// Clearing the login's history rows lets the tests assert an exact COUNT of 1 for the
		// operations they perform themselves.
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
		Sql("DELETE FROM LDAP_HISTORIA_GRUPY WHERE CN = @P0", Login);
	}

	/// <summary>
	/// A new object bound as the directory's admin is built on each call, searching under ou=users;
	/// callers pass k by ref to receive an error message.
	/// </summary>
	static LDAP.LDAPMetody Admin() {
		return new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" };
	}

	/// <summary>
	/// Reads the entry fresh on each call; when it comes back null, the test fails with the
	/// directory's message in k.
	/// </summary>
	static LDAP.LDAPPracownik Konto() {
		string k = "";
		var konto = Admin().PobierzPracownika(Login, ref k);
		Assert.True(konto != null, k);
		return konto;
	}

	/// <summary>The LDAP entry, the company (its directory options come from db/45), the user with his rights,
	/// the employee and his contract, a mail group and a mail list.</summary>
	static void ZalozDane() {
		string k = "";
		// An existing entry only gets its password reset; a missing one is created with Kontrahent
		// as its number and the employee's mail address.
		if (Admin().CzyIstniejeLogin(Login, ref k))
			Assert.True(Admin().ZmienHaslo(Login, Haslo, ref k), k);
		else
			Assert.True(Admin().DodajPracownika(Kontrahent, Login, "Gerard", "Mailowy", "gerard.mailowy@hr.local", Haslo, false, "", "", ref k), k);
		// ON DUPLICATE KEY UPDATE keeps an existing company row but rewrites ID_KTH_ALT to
		// FirmaKthAlt, whereas the INSERT IGNORE statements below leave existing rows untouched.
		Sql("INSERT INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Grup Mailowych') ON DUPLICATE KEY UPDATE ID_KTH_ALT = @P1", Firma, FirmaKthAlt);
		// the company's options read on the company choice, GardaRia's right to brineBex's Wykonaj in the company
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "PRACOWNICY_AGENCYJNI", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// HASLO is written as the given binary literal; INSERT IGNORE keeps any row that is
		// already there.
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES (@P0, 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)", Aplikacja);
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, @P1, 'Wykonaj')", FirmaKthAlt, Aplikacja);
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (@P0, @P1, 'Gerard', 'Mailowy')", Uzytkownik, Login);
		// Links the user to the company as the employee Kontrahent with the id Pracownik; this
		// link ties the login to the employee.
		Sql("INSERT IGNORE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", Uzytkownik, Firma, Pracownik);
		// Each key is granted with read, add, delete and execute all set to 'T'.
		foreach (var prawo in new[] { "KA#GRUPY_MAILOWE#PRACOWNIKA_WWW", "KA#GRUPY_MAILOWE#PRACOWNICY_WWW", "KA#ADRES_EMAIL" })
			Sql("INSERT IGNORE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, DODAWANIE, USUWANIE, WYKONANIE) VALUES (@P0, @P1, @P2, 'T', 'T', 'T', 'T')", Uzytkownik, Firma, prawo);
		// WWW_LOGIN ties the employee row to the directory login, and EMAIL is the address that
		// the account and email-list pages show.
		Sql("INSERT IGNORE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, ID_KONTRAHENTA, IMIE, NAZWISKO, WWW_LOGIN, EMAIL) VALUES (@P0, @P1, @P2, @P3, 'Gerard', 'Mailowy', @P4, 'gerard.mailowy@hr.local')", Pracownik, Firma, KthAlt, Kontrahent, Login);
		// Gives the employee a contract of kind PRACA that has a start date and no end column set.
		Sql("INSERT IGNORE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD) VALUES ('45a00000-0000-4000-8000-000000000020', @P0, 'PRACA', '2020-01-01')", Pracownik);
		// Exactly two rows for the company, which is why the company's page reports a count of 2.
		Sql("INSERT IGNORE INTO S_GRUP_MAILOWYCH (ID_GRUPY, ID_FIRMY, NAZWA, EMAIL, GRUPA) VALUES ('45a00000-0000-4000-8000-000000000030', @P0, 'Zespół testowy', @P1, 'T'), ('45a00000-0000-4000-8000-000000000031', @P0, 'Ogłoszenia', @P2, 'N')", Firma, Grupa, Lista);
	}

	/// <summary>The shared GardaRia browser logged in as the test's user with the test's company chosen.</summary>
	class Przegladarka : GardaRiaPrzegladarka {
		/// <summary>Logged in through the login page (LDAP) with the company chosen ('Dalej' leads to the frames).</summary>
		public static Przegladarka Zalogowany() {
			var p = new Przegladarka();
			// A successful login answers 302; when it does not, the assertion message shows the
			// whole login page.
			p.Zaloguj(Login, Haslo);
			Assert.True(p.Kod == 302, "logowanie: " + p.Strona);
			// Kod reflects only the last of WybierzFirme's three requests, the 'Dalej' post, and
			// the failure message is the lbError text of that page.
			p.WybierzFirme(Firma);
			Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
			return p;
		}
	}

	/// <summary>
	/// The query string that identifies the employee to every account page; all its values are
	/// plain ids and a login, so they are concatenated without escaping.
	/// </summary>
	const string Osoba = "ID_PRACOWNIKA=" + Pracownik + "&ID_KTH_ALT=" + KthAlt + "&ID_KONTRAHENTA=" + Kontrahent + "&WWW_LOGIN=" + Login;
	const string GrupaPracownicy = "KOLKaP/GrupyMailowePracownicyLista.aspx?ID_GRUPY=45a00000-0000-4000-8000-000000000030&GRUPA=" + Grupa + "&GRUPA_LISTA=GRUPA";
	const string PracownikaGrupy = "KOLKaP/GrupyMailoweUzytkownika.aspx";

	/// <summary>The page of an employee's groups as the employee choice opens it (AKCJA=EDYTUJ).</summary>
	static void OtworzGrupyPracownika(Przegladarka p) {
		// Uses the same parameters the employee choice passes; STANOWISKO and JEDNOSTKA are sent
		// empty.
		p.Otworz(PracownikaGrupy + "?STRONA=AdmPracownicyWybierz.aspx&AKCJA=EDYTUJ&NAZWISKO=Mailowy&IMIE=Gerard&STANOWISKO=&JEDNOSTKA=&" + Osoba);
		Assert.Equal(200, p.Kod);
	}

	/// <summary>
	/// Returns the lblError span's inner text with tags turned into spaces, or "" when the span is
	/// absent; Singleline lets the match cross line breaks, and the lazy .*? stops at the first
	/// &lt;/span&gt;, unlike Tekst, which takes up to 600 characters after the id.
	/// </summary>
	static string Komunikat(string strona) {
		Match m = Regex.Match(strona, "<span id=\"lblError\"[^>]*>(.*?)</span>", RegexOptions.Singleline);
		return m.Success ? Regex.Replace(m.Groups[1].Value, "<[^>]*>", " ") : "";
	}

	[Fact]
	public void GrupyWFirmie_MenuPokazujeGrupyIListyFirmy() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/GrupyMailoweWFirmie.aspx");
		Assert.Equal(200, p.Kod);
		// The count comes from the two seeded rows of S_GRUP_MAILOWYCH.
		Assert.Contains("Grupy\\listy mailowe (2)", p.Strona);
		// Each row shows the address followed by its GRUPA flag.
		Assert.Contains("<td>" + Grupa + "</td><td>T</td>", p.Strona);
		Assert.Contains("<td>" + Lista + "</td><td>N</td>", p.Strona);
		// opened from the menu, there is no page to hand the choice back to
		p.Odeslij("KOLKaP/GrupyMailoweWFirmie.aspx", "btnWybierz", "Wybierz");
		Assert.Contains("Brak adresu strony powrotnej.", Komunikat(p.Strona));
	}

	[Fact]
	public void GrupyPracownika_DodaneZFirmyTrafiajaDoKatalogu_UsunieteZnikaja() {
		var p = Przegladarka.Zalogowany();
		// the unit's name as it was passed, shown as text
		p.Otworz(PracownikaGrupy + "?STRONA=AdmPracownicyWybierz.aspx&AKCJA=EDYTUJ&NAZWISKO=Mailowy&IMIE=Gerard&STANOWISKO=&JEDNOSTKA=B%26R&" + Osoba);
		// B%26R arrives as B&R, and the page must HTML-encode it when it writes it out.
		Assert.Contains(">B&amp;R<", p.Strona);
		OtworzGrupyPracownika(p);
		Assert.Contains("Mailowy Gerard", p.Strona);
		// Zero because the constructor removed every group and list.
		Assert.Contains("Grupy\\listy mailowe (0)", p.Strona);

		// 'Dodaj': the company's groups, both ticked and handed back
		p.Otworz("KOLKaP/GrupyMailoweWFirmie.aspx?STRONA=GrupyMailoweUzytkownika.aspx");
		p.Odeslij("KOLKaP/GrupyMailoweWFirmie.aspx?STRONA=GrupyMailoweUzytkownika.aspx",
			"dgGrupyMailowe$ctl01$cbWybrana", "on", "dgGrupyMailowe$ctl02$cbWybrana", "on", "btnWybierz", "Wybierz");
		Assert.Equal(302, p.Kod);
		// The base class does not follow redirects, so the choice is checked only after the next
		// GET opens the page with AKCJA=DODAJ.
		Assert.EndsWith("GrupyMailoweUzytkownika.aspx?AKCJA=DODAJ", p.Przekierowanie);
		p.Otworz(PracownikaGrupy + "?AKCJA=DODAJ");
		Assert.Contains("Grupy\\listy mailowe (2)", p.Strona);
		var konto = Konto();
		Assert.Equal(Grupa, Assert.Single(konto.GrupyMailowe).NazwaGrupy);
		Assert.Equal(Lista, Assert.Single(konto.ListyMailowe).NazwaListy);
		// Exactly one INSERT_GRUPA row, since the constructor cleared this login's history.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM LDAP_HISTORIA_GRUPY WHERE CN = @P0 AND KOD = 'INSERT_GRUPA' AND IDENTYFIKATOR_GRUPY = @P1", Login, Grupa)));

		// the printout of his groups, on screen
		p.Otworz("KOLKaP/GrupyMailowePracownikaWydruk.aspx");
		Assert.Contains("Mailowy Gerard - grupy / listy mailowe", p.Strona);
		Assert.Contains("EMAIL: " + Grupa, p.Strona);

		// 'Usuń' with the list (sorted first by address: ogloszenia...) ticked
		p.Otworz(PracownikaGrupy);
		// Posting __EVENTTARGET runs btnUsun's postback; the hidden fields, view state included,
		// come from the page just opened.
		p.Odeslij(PracownikaGrupy, "dgGrupyMailowe$ctl01$cbWybrana", "on", "__EVENTTARGET", "btnUsun");
		Assert.Contains("Grupy\\listy mailowe (1)", p.Strona);
		konto = Konto();
		Assert.Empty(konto.ListyMailowe);
		Assert.Single(konto.GrupyMailowe);

		// nothing ticked
		p.Odeslij(PracownikaGrupy, "__EVENTTARGET", "btnUsun");
		Assert.Contains("Nie wybrano żadnej grupy\\listy mailowej do usunięcia.", Komunikat(p.Strona));
	}

	[Fact]
	public void PrzepisanieGrup_OdInnegoPracownikaTrafiaDoKatalogu() {
		string k = "";
		Admin().DodajPracownikaDoGrupyMailowej(Login, Grupa, ref k);
		var p = Przegladarka.Zalogowany();
		OtworzGrupyPracownika(p);
		// The directory changes after the employee's page is opened: the group goes and the list
		// comes, so the copy page must show the account's current state, that is, one entry.
		Admin().UsunPracownikaZGrupyMailowej(Login, Grupa, ref k);
		// the employee whose groups are copied is chosen (here the same account, which had the group)
		Admin().DodajPracownikaDoListyMailowej(Login, Lista, ref k);
		string strona = "KOLKaP/GrupyMailoweUzytkownikaPrzepisz.aspx?STRONA=GrupyMailoweUzytkownika.aspx&AKCJA=PRZEPISZ&" + Osoba;
		p.Otworz(strona);
		Assert.Contains("Grupy\\listy mailowe (1)", p.Strona);
		p.Odeslij(strona, "dgGrupyMailowe$ctl01$cbWybrana", "on", "btnWybierz", "Wybierz");
		Assert.EndsWith("GrupyMailoweUzytkownika.aspx?AKCJA=PRZEPISZ", p.Przekierowanie);
		p.Otworz(PracownikaGrupy + "?AKCJA=PRZEPISZ");
		// Single fails if the removed group came back or if the list is missing.
		Assert.Equal(Lista, Assert.Single(Konto().ListyMailowe).NazwaListy);
	}

	[Fact]
	public void PracownicyGrupy_ListaZKataloguIBazy_UsuniecieZapisaneWHistorii() {
		string k = "";
		// Added straight to the directory; the page then matches the group's members against the
		// company's employees.
		Assert.True(Admin().DodajPracownikaDoGrupyMailowej(Login, Grupa, ref k), k);
		var p = Przegladarka.Zalogowany();
		p.Otworz(GrupaPracownicy);
		Assert.Contains("Grupa\\lista mailowa: " + Grupa, p.Strona);
		Assert.Contains("Pracownicy (1)", p.Strona);
		// The columns are the contractor number, the login, the first name and the surname.
		Assert.Contains("<td>" + Kontrahent + "</td><td>" + Login + "</td><td>Gerard</td><td>Mailowy</td>", p.Strona);

		// filtered by a surname that nobody in the group has
		p.Odeslij(GrupaPracownicy, "tbNazwisko", "Zzz", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Pracownicy (0)", p.Strona);

		// the printout of the group, on screen
		p.Otworz("KOLKaP/GrupyMailowePracownicyListaWydruk.aspx?ID_GRUPY=1&GRUPA=" + Grupa + "&GRUPA_LISTA=GRUPA");
		Assert.Contains("Pracownicy w grupie\\liście mailowej -", p.Strona);
		Assert.Contains(Grupa, p.Strona);
		Assert.Contains("Mailowy", p.Strona);

		p.Otworz(GrupaPracownicy);
		// ctl01 is the checkbox of the only member row.
		p.Odeslij(GrupaPracownicy, "dgPracownicy$ctl01$cbWybierz", "on", "__EVENTTARGET", "btnUsun");
		Assert.Contains("Pracownicy (0)", p.Strona);
		Assert.Empty(Konto().GrupyMailowe);
		// The delete is recorded in the history together with the employee's contractor number.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM LDAP_HISTORIA_GRUPY WHERE CN = @P0 AND KOD = 'DELETE_GRUPA' AND ID_KONTRAHENTA = @P1", Login, Kontrahent)));
	}

	[Fact]
	public void AdresEmail_ZakladkiKontaZDanymiZKatalogu() {
		var p = Przegladarka.Zalogowany();
		// the menu's 'Adres e-mail': the employee chosen from the company's list opens his account's page
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("<a id=\"hlAdresEmail\" href=\"AdmPracownicyWybierz.aspx?STRONA=DaneLdap.aspx\"", p.Strona);
		p.Otworz("KOLKaP/AdmPracownicyWybierz.aspx?STRONA=DaneLdap.aspx");
		p.Odeslij("KOLKaP/AdmPracownicyWybierz.aspx?STRONA=DaneLdap.aspx", "tbNazwisko", "Mailowy", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("<td>Mailowy</td>", p.Strona);
		// Takes the postback target of the 'Wybierz' link from the grid's markup, where quotes are
		// encoded as &#39;; its ctl number depends on the row, so it is read instead of fixed.
		string wybierz = Regex.Match(p.Strona, "(dgPracownicy\\$ctl\\d+\\$ctl00)&#39;,&#39;&#39;\\)\">Wybierz<").Groups[1].Value;
		p.Odeslij("KOLKaP/AdmPracownicyWybierz.aspx?STRONA=DaneLdap.aspx", "__EVENTTARGET", wybierz);
		// Only the redirect is checked here; the next line opens the account page with the full
		// query itself.
		Assert.Contains("DaneLdap.aspx?STRONA=AdmPracownicyWybierz.aspx&ID_PRACOWNIKA=" + Pracownik, p.Przekierowanie);
		p.Otworz("KOLKaP/DaneLdap.aspx?STRONA=AdmPracownicyWybierz.aspx&NAZWISKO=Mailowy&IMIE=Gerard&" + Osoba);
		Assert.Contains("<span id=\"lblNazwisko\">Mailowy</span>", p.Strona);
		Assert.Contains("src=\"LdapStatusKonta.aspx?ID_PRACOWNIKA=" + Pracownik, p.Strona);
		// a tab: its page in the frame
		p.Odeslij("KOLKaP/DaneLdap.aspx?STRONA=AdmPracownicyWybierz.aspx&" + Osoba, "btnAliasy", "Aliasy");
		Assert.Contains("src=\"LdapAliasy.aspx?ID_PRACOWNIKA=" + Pracownik, p.Strona);

		p.Otworz("KOLKaP/LdapStatusKonta.aspx?" + Osoba);
		Assert.Contains("<span id=\"lblLogin\">" + Login + "</span>", p.Strona);
		Assert.Contains("<span id=\"lblEmail\">gerard.mailowy@hr.local</span>", p.Strona);

		// without the login the page says which parameter is missing
		p.Otworz("KOLKaP/LdapStatusKonta.aspx?ID_PRACOWNIKA=" + Pracownik + "&ID_KTH_ALT=" + KthAlt + "&ID_KONTRAHENTA=" + Kontrahent);
		Assert.Contains("Brak parametru: WWW_LOGIN", Komunikat(p.Strona));
	}

	[Fact]
	public void Aliasy_ListaAdresowKonta() {
		string k = "";
		// a new address: the old one stays as the account's alias
		Assert.True(Admin().ZmienDomene(Login, "gerard.mailowy@nowa.hr.local", ref k), k);
		try {
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/LdapAliasy.aspx?" + Osoba);
			// The page writes the count without a space before the bracket.
			Assert.Contains("Aliasy(1)", p.Strona);
			Assert.Contains("<td>gerard.mailowy@hr.local</td>", p.Strona);
		} finally {
			Admin().ZmienDomene(Login, "gerard.mailowy@hr.local", ref k);
		}
	}

	[Fact]
	public void Blokada_KontoZablokowaneWKatalogu_ZlaDataOdrzucona() {
		var p = Przegladarka.Zalogowany();
		string strona = "KOLKaP/LdapBlokada.aspx?" + Osoba;
		p.Otworz(strona);
		// The regex takes only the cbKontoAktywne input tag, so the check cannot be satisfied by
		// another checkbox; the account is active after the constructor's unlock.
		Assert.Contains("checked=\"checked\"", Regex.Match(p.Strona, "<input[^>]*id=\"cbKontoAktywne\"[^>]*>").Value);
		// A month and day that cannot exist must be rejected before anything is saved.
		p.Odeslij(strona, "cbKontoAktywne", "on", "tbBlokadaOd", "2031-13-45", "btnZapisz", "Zapisz");
		Assert.Contains("Zły format daty 'od' blokady.", Komunikat(p.Strona));

		p.Otworz(strona);
		// Odeslij copies only hidden inputs, so cbKontoAktywne is left out of the post, which
		// reads as unticked; that is what makes the account inactive.
		p.Odeslij(strona, "tbBlokadaOd", "2031-01-01", "tbBlokadaDo", "2031-01-31", "btnZapisz", "Zapisz");
		Assert.Contains("Dane zostały zapisane", Komunikat(p.Strona));
		Assert.False(Konto().KontoAktywne);
		// The block's end date is stored in KONTRAHENCI_BLOKADY_WWW under the employee's KthAlt.
		Assert.Equal(new DateTime(2031, 1, 31), Convert.ToDateTime(Wartosc("SELECT DATA_BLOKADY_DO FROM KONTRAHENCI_BLOKADY_WWW WHERE ID_KTH_ALT = @P0", KthAlt)));
		// the account's data before and after, the mail address kept from before
		Assert.Equal("FALSE", Wartosc("SELECT KOL_ACCOUNT_DISABLED FROM LDAP_HISTORIA_OGOLNE WHERE CN = @P0 AND KOD = 'PRZED' ORDER BY ID_HISTORII DESC LIMIT 1", Login));
		Assert.Equal("TRUE", Wartosc("SELECT KOL_ACCOUNT_DISABLED FROM LDAP_HISTORIA_OGOLNE WHERE CN = @P0 AND KOD = 'PO' ORDER BY ID_HISTORII DESC LIMIT 1", Login));
		Assert.Equal("gerard.mailowy@hr.local", Wartosc("SELECT MAIL FROM LDAP_HISTORIA_OGOLNE WHERE CN = @P0 AND KOD = 'PO' ORDER BY ID_HISTORII DESC LIMIT 1", Login));

		// 'from' after 'to'
		p.Otworz(strona);
		// The start date posted is later than the end date.
		p.Odeslij(strona, "tbBlokadaOd", "2031-02-01", "tbBlokadaDo", "2031-01-01", "btnZapisz", "Zapisz");
		Assert.Contains("Data od blokady nie może być większa od daty do blokady.", Komunikat(p.Strona));
	}

	[Fact]
	public void Autoodpowiedz_UstawionaWKatalogu_JednaDataOdrzucona() {
		var p = Przegladarka.Zalogowany();
		string strona = "KOLKaP/LdapAutoodpowiedz.aspx?" + Osoba;
		p.Otworz(strona);
		// Only the start date is posted, so the end date is missing.
		p.Odeslij(strona, "tbTrescAutoodpowiedzi", "Jestem na urlopie", "tbDataOdAutoodpowiedzi", "2031-02-01", "btnZapisz", "Zapisz");
		Assert.Contains("Obie daty muszą być podane.", Komunikat(p.Strona));

		// Posted on the previous answer's hidden fields, with an empty reply text.
		p.Odeslij(strona, "tbTrescAutoodpowiedzi", "", "tbDataOdAutoodpowiedzi", "2031-02-01", "tbDataDoAutoodpowiedzi", "2031-02-10", "btnZapisz", "Zapisz");
		Assert.Contains("Nie podano treści autoodpowiedzi.", Komunikat(p.Strona));

		p.Odeslij(strona, "tbTrescAutoodpowiedzi", "Jestem na urlopie", "tbDataOdAutoodpowiedzi", "2031-02-01", "tbDataDoAutoodpowiedzi", "2031-02-10", "btnZapisz", "Zapisz");
		Assert.Contains("Dane zostały zapisane", Komunikat(p.Strona));
		var konto = Konto();
		Assert.Equal("Jestem na urlopie", konto.TrescAutoodpowiedzi);
		// The end date read back from the directory must match the one posted.
		Assert.Equal(new DateTime(2031, 2, 10), konto.DataDoAutoodpowiedz);
		Assert.Equal("Jestem na urlopie", Wartosc("SELECT VACATION_TEXT FROM LDAP_HISTORIA_OGOLNE WHERE CN = @P0 AND KOD = 'PO' ORDER BY ID_HISTORII DESC LIMIT 1", Login));
	}

	[Fact]
	public void Przekierowania_DodaneZapisaneWBazie_BezAdresuOdrzucone() {
		// The constructor does not clear forwards, so the first add below must not collide with a
		// row left by an earlier run.
		Sql("DELETE FROM KONTRAHENCI_PRZEKIEROWANIA_WWW WHERE ID_KTH_ALT = @P0", KthAlt);
		var p = Przegladarka.Zalogowany();
		string strona = "KOLKaP/LdapPrzekierowania.aspx?" + Osoba;
		p.Otworz(strona);
		p.Odeslij(strona, "tbAdres", "", "tbPrzekierowanieOd", "2031-03-01", "btnDodaj", "Dodaj");
		Assert.Contains("Nie podano adresu.", Komunikat(p.Strona));
		p.Odeslij(strona, "tbAdres", "zastepca@hr.local", "tbPrzekierowanieOd", "", "btnDodaj", "Dodaj");
		Assert.Contains("Nie podano daty 'od'.", Komunikat(p.Strona));

		p.Odeslij(strona, "tbAdres", "zastepca@hr.local", "tbPrzekierowanieOd", "2031-03-01", "btnDodaj", "Dodaj");
		Assert.Contains("Przekierowanie zostało dodane.", Komunikat(p.Strona));
		// The added forward appears in the grid as an input's value.
		Assert.Contains("value=\"zastepca@hr.local\"", p.Strona);
		// A new forward is stored with BLOKADA = 'N'.
		Assert.Equal("N", Wartosc("SELECT BLOKADA FROM KONTRAHENCI_PRZEKIEROWANIA_WWW WHERE ID_KTH_ALT = @P0 AND PRZEKIEROWANIE_EMAIL = 'zastepca@hr.local'", KthAlt));

		// the same forward again
		p.Odeslij(strona, "tbAdres", "zastepca@hr.local", "tbPrzekierowanieOd", "2031-03-01", "btnDodaj", "Dodaj");
		Assert.Contains("Przekierowanie o podobnych danych już istnieje.", Komunikat(p.Strona));
	}

	[Fact]
	public void PracownicyEmaile_ListaZZENDERIO() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/PracownicyEmaile.aspx");
		Assert.True(p.Kod == 200, p.Strona);
		// Today's date in the yyyy-MM-dd form used by the date fields.
		p.Odeslij("KOLKaP/PracownicyEmaile.aspx", "tbData", DateTime.Now.ToString("yyyy-MM-dd"), "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("<td>" + Login + "</td><td>gerard.mailowy@hr.local</td>", p.Strona);
		// the ticked employee's address handed to the browser's clipboard
		string wiersz = Regex.Match(p.Strona, "<tr>(?:(?!</tr>).)*gerard.mailowy@hr.local(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
		// The name of the checkbox ending in chkboxid is taken from that row, since its control
		// prefix depends on the row's position.
		p.Odeslij("KOLKaP/PracownicyEmaile.aspx", Regex.Match(wiersz, "name=\"([^\"]*chkboxid)\"").Groups[1].Value, "on", "__EVENTTARGET", "btnWybierz");
		Assert.True(p.Kod == 200, p.Strona);
		// Each address chosen is written followed by a semicolon and a space.
		Assert.Contains("navigator.clipboard.writeText(\"gerard.mailowy@hr.local; \")", p.Strona);
		// a wrong date: the page's own message, no list
		p.Odeslij("KOLKaP/PracownicyEmaile.aspx", "tbData", "2031-13-45", "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, p.Strona);
		// Tekst takes the text after lblError's id, which keeps this check working when the
		// message sits in nested markup.
		Assert.Contains("Błąd podczas tworzenia xml z parametrami", p.Tekst("lblError"));
	}

	[Fact]
	public void GrupyPracownika_DrukIEksportDoExcelaZZENDERIO() {
		string k = "";
		Assert.True(Admin().DodajPracownikaDoGrupyMailowej(Login, Grupa, ref k), k);
		var p = Przegladarka.Zalogowany();
		OtworzGrupyPracownika(p);
		Assert.Contains("Grupy\\listy mailowe (1)", p.Strona);
		// 'Drukuj': the PDF made by brineBex's GrupyMailowePracownikaPobierzPdf
		p.Odeslij(PracownikaGrupy, "__EVENTTARGET", "btnDrukuj");
		// The body is read as UTF-8 text, so the PDF is recognised by its leading %PDF marker.
		Assert.True(p.Strona.StartsWith("%PDF"), p.Kod + " " + Komunikat(p.Strona));
		// 'Eksport do Excela': the workbook made by GrupyMailowePracownikaPobierzXlsx
		OtworzGrupyPracownika(p);
		p.Odeslij(PracownikaGrupy, "__EVENTTARGET", "btnExportExcel");
		// An xlsx workbook is a zip archive, so it begins with PK.
		Assert.True(p.Strona.StartsWith("PK"), p.Kod + " " + Komunikat(p.Strona));
	}

	[Fact]
	public void PracownicyGrupy_DodaniZWyboruWieluTrafiajaDoKatalogu() {
		var p = Przegladarka.Zalogowany();
		p.Otworz(GrupaPracownicy);
		Assert.Contains("Pracownicy (0)", p.Strona);
		// 'Dodaj': the picker of many employees, the employee found by surname, ticked and handed back
		p.Odeslij(GrupaPracownicy, "__EVENTTARGET", "btnDodaj");
		Assert.Equal(302, p.Kod);
		// Keeps only the part of Location after the last '/', prefixed with the pages' folder, so
		// absolute and relative redirects are handled alike.
		string wybor = "KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/') + 1);
		Assert.StartsWith("KOLKaP/AdmPracownicyWybierzWielu.aspx?STRONA=GrupyMailowePracownicyLista.aspx", wybor);
		p.Otworz(wybor);
		// Searches by surname with the contract-in-force filter ticked, which the seeded contract
		// should satisfy.
		p.Odeslij(wybor, "tbNazwisko", "Mailowy", "ceZObowiazujacaUmowaDla", "on", "__EVENTTARGET", "btnOdswiez");
		// The name of the first row's selection checkbox; if no row is found, the page's message
		// explains why.
		var pole = Regex.Match(p.Strona, "name=\"([^\"]*cbWybrany)\"");
		Assert.True(pole.Success, Komunikat(p.Strona));
		p.Odeslij(wybor, pole.Groups[1].Value, "on", "btnWybierz", "Wybierz");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("&AKCJA=DODAJ", p.Przekierowanie);
		// Opening the redirect target with AKCJA=DODAJ is the step after which the directory is
		// checked.
		p.Otworz("KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/') + 1));
		Assert.True(p.Strona.Contains("Pracownicy (1)"), Komunikat(p.Strona));
		Assert.Equal(Grupa, Assert.Single(Konto().GrupyMailowe).NazwaGrupy);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM LDAP_HISTORIA_GRUPY WHERE CN = @P0 AND KOD = 'INSERT_GRUPA' AND IDENTYFIKATOR_GRUPY = @P1", Login, Grupa)));
	}

	[Fact]
	public void PracownicyGrupy_DrukIEksportDoExcelaZZENDERIO() {
		string k = "";
		Assert.True(Admin().DodajPracownikaDoGrupyMailowej(Login, Grupa, ref k), k);
		var p = Przegladarka.Zalogowany();
		p.Otworz(GrupaPracownicy);
		Assert.Contains("Pracownicy (1)", p.Strona);
		// 'Drukuj' and 'Eksport do Excela': made by brineBex's PracownicyWGrupieMailowejPobierzPdf / ...PobierzXlsx
		p.Odeslij(GrupaPracownicy, "__EVENTTARGET", "btnDrukuj");
		Assert.True(p.Strona.StartsWith("%PDF"), p.Kod + " " + Komunikat(p.Strona));
		p.Otworz(GrupaPracownicy);
		p.Odeslij(GrupaPracownicy, "__EVENTTARGET", "btnExportExcel");
		Assert.True(p.Strona.StartsWith("PK"), p.Kod + " " + Komunikat(p.Strona));
	}

	[Fact]
	public void Procedury_ZlyKodHistoriiIOdwroconeDatyOdrzucone() {
		// An operation code the procedure does not know must raise an error whose message reaches
		// MySqlException.Message.
		var e = Assert.Throws<MySqlException>(() => Sql("CALL LDAP_HISTORIA_GRUPY_BATCH(@P0, @P1, @P2, 'ZMIANA')", Kontrahent, Login, Grupa));
		Assert.Contains("Nieznany kod operacji na grupie mailowej.", e.Message);
		// The procedure itself rejects a start date later than the end date, with the same message
		// the page shows.
		e = Assert.Throws<MySqlException>(() => Sql("CALL KONTRAHENCI_BLOKADY_WWW_BATCH(@P0, '2031-02-01', '2031-01-01')", KthAlt));
		Assert.Contains("Data od blokady nie może być większa od daty do blokady.", e.Message);
		// an account of the group that is no employee of the company is listed as from outside it, ours as from it
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand("CALL PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST(@P0, @P1, NULL, NULL)", db);
			cmd.Parameters.AddWithValue("@P0", Firma);
			cmd.Parameters.AddWithValue("@P1", "<pracownicy><pracownik><idKontrahenta>1</idKontrahenta><login>ktos_spoza</login></pracownik>" +
				"<pracownik><idKontrahenta>" + Kontrahent + "</idKontrahenta><login>" + Login + "</login></pracownik></pracownicy>");
			var z = new Dictionary<string, string>();
			using (var r = cmd.ExecuteReader())
				while (r.Read()) z[r.GetString(r.GetOrdinal("WWW_LOGIN"))] = r.GetString(r.GetOrdinal("Z_FIRMY"));
			// The account that is not one of the company's employees is reported as 'N', and this
			// test's own employee as 'T'.
			Assert.Equal("N", z["ktos_spoza"]);
			Assert.Equal("T", z[Login]);
		}
	}
}
