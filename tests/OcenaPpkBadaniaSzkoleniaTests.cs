/*
 * Drives the GardaRia pages for appraisals, PPK declarations, medical examinations, referrals and
 * trainings through GardaRiaPrzegladarka, then checks the stored rows with Baza's Sql and Wartosc.
 * The first instance seeds a company with fixed keys, once per run. Each test logs in through
 * Zaloguj, opens a page, posts its form or a grid postback, and reads back the status, amount or
 * text that was saved. Grid links are posted by finding the control's postback target in the row
 * that shows a given text (Cel). Some tests call the stored procedures directly, to check the
 * refusals those procedures raise.
 */
using System;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002): appraisals, PPK declarations, medical examinations and trainings, used from the login page as a user
/// would (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login, db/00_konta.sql), in a company of its own made
/// here: Tomasz Oceniający, the manager of the unit of Adam Oceniany; each has an appraisal of this month on one sheet,
/// medical examinations and trainings.
/// </summary>
public class OcenaPpkBadaniaSzkoleniaTests {
	/// <summary>
	/// The LDAP password is set for this login by Baza.KontoLdap in ZalozDane, so Zaloguj can
	/// authenticate with the pair.
	/// </summary>
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	/// <summary>
	/// Every key below is fixed. The REPLACE statements in ZalozDane therefore overwrite the same
	/// rows on each run instead of piling up copies.
	/// </summary>
	const string Firma = "43c00000-0000-4000-8000-000000000001";
	// the company's key in brineBex's Web.config (README), so that the session and the PDF of Wykonaj find their connection
	const string FirmaKthAlt = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// Ja is the logged-in user's own employee record. It is linked through UZYTKOWNICY_FIRMY and
	/// is the manager of Dzial.
	/// </summary>
	const string Ja = "43c00000-0000-4000-8000-000000000010";
	const string Adam = "43c00000-0000-4000-8000-000000000011";
	/// <summary>
	/// Bez is given a contract with no position, which the referral test relies on for its refusal.
	/// </summary>
	const string Bez = "43c00000-0000-4000-8000-000000000012";
	const string Dzial = "43c00000-0000-4000-8000-000000000020";
	const string Stanowisko = "43c00000-0000-4000-8000-000000000030";
	const string Arkusz = "43c00000-0000-4000-8000-000000000040";
	const string KryteriumJakosc = "43c00000-0000-4000-8000-000000000041";
	const string KryteriumTerminy = "43c00000-0000-4000-8000-000000000042";
	const string WagaDobra = "43c00000-0000-4000-8000-000000000051";
	const string WagaBardzoDobra = "43c00000-0000-4000-8000-000000000052";
	const string WagaTerminy = "43c00000-0000-4000-8000-000000000053";
	const string OcenaAdama = "43c00000-0000-4000-8000-000000000060";
	const string OcenaMoja = "43c00000-0000-4000-8000-000000000061";
	const string SzkolenieBhp = "43c00000-0000-4000-8000-000000000070";
	const string SzkolenieMoje = "43c00000-0000-4000-8000-000000000071";
	/// <summary>
	/// Lock object and flag that make the seeding run once per process, however many test instances
	/// xUnit creates.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;

	/// <summary>
	/// xUnit builds a new instance for each test, so the seeding is guarded by a static flag under
	/// a lock. Because it runs only once, rows that one test changes stay changed for later tests
	/// in the same run. Tests that need a starting state reset their own rows first.
	/// </summary>
	public OcenaPpkBadaniaSzkoleniaTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>HR_TEST's LDAP entry; the company with its options; HR_TEST (Tomasz) as the manager of the unit of Adam;
	/// a sheet of two criteria; the appraisals of both of this month; examinations; the kinds of contract.</summary>
	static void ZalozDane() {
		// Registers the login and password in the LDAP store used by the login page.
		Baza.KontoLdap(Login, HasloLdap);

		// INSERT IGNORE keeps an existing user row, so its generated UUID stays the same across
		// runs. The ID is then read back by login, because UUID() gives the code no key to hold.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// REPLACE rewrites the company with the fixed ID_KTH_ALT key that the session and the
		// Wykonaj PDF use to find their connection.
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Oceny')", Firma, FirmaKthAlt);
		// Adds the application row and its right to the method Wykonaj for this company's
		// ID_KTH_ALT. INSERT IGNORE leaves any existing rows as they are.
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", FirmaKthAlt);
		// Binds the login's user to the company and to the employee Ja, so every page acts as Ja.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Ja);
		// INSERT IGNORE only adds options that are missing and keeps any value already stored.
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WERSJA_OBIEGOWKI", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "PRACOWNICY_AGENCYJNI", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// the appraisal sheet's options: tasks kept, weights shown, the result shown to the employee, its precision
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'OCENA_ZADANIA', 'T'), (@P0, 'OCENA_POKAZ_WAGE', 'SO'), " +
			"(@P0, 'OCENA_WYNIK_DLA_OCENIANEGO', 'T'), (@P0, 'OCENA_DOKLADNOSC_WYNIKU', '2'), (@P0, 'OCENA_NIEPOMNIEJSZANA', 'T')", Firma);
		// PPK: the employee's basic contribution and the precision of the contributions
		Sql("DELETE FROM PPK_KONFIGURACJA WHERE ID_FIRMY = @P0", Firma);
		// A plain INSERT is used, which is why the DELETE above clears the company's earlier
		// configuration first.
		Sql("INSERT INTO PPK_KONFIGURACJA (ID_FIRMY, NAZWA_POLA, WARTOSC, DATA_OD) VALUES (@P0, 'PRACOWNIK_WPLATA_OB_PROCENT', '2', '2019-01-01'), " +
			"(@P0, 'PRACOWIK_SKLADKA_PODST_DOKLADNOSC', '2', '2019-01-01'), (@P0, 'PRACOWIK_SKLADKA_DOD_DOKLADNOSC', '2', '2019-01-01')", Firma);
		// Each employee's ID_KTH_ALT is set to its own ID (@P0, @P1 and @P2 each appear twice).
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, PESEL, DATA_URODZENIA) VALUES " +
			"(@P0, @P3, @P0, 'Tomasz', 'Oceniający', '80010112345', '1980-01-01'), (@P1, @P3, @P1, 'Adam', 'Oceniany', '85020212345', '1985-02-02'), " +
			"(@P2, @P3, @P2, 'Bogdan', 'Bezstanowiskowy', '90030312345', '1990-03-03')", Ja, Adam, Bez, Firma);
		// ID_KIEROWNIKA = Ja makes the logged-in user the manager of the unit. That is what lets
		// the user appraise Adam and list him as a subordinate.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, ID_KIEROWNIKA) VALUES (@P0, @P1, 'Dział Ocen', 'T', @P2)", Dzial, Firma, Ja);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Specjalista')", Stanowisko, Firma);
		// The three contracts are open-ended and all sit in Dzial. Only Bez's has no position
		// (ID_STANOWISKA NULL).
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ) VALUES " +
			"('43c00000-0000-4000-8000-000000000090', @P0, 'PRACA', '2020-01-01', NULL, @P3, @P4), ('43c00000-0000-4000-8000-000000000091', @P1, 'PRACA', '2021-01-01', NULL, @P3, @P4), " +
			"('43c00000-0000-4000-8000-000000000092', @P2, 'PRACA', '2022-01-01', NULL, NULL, @P4)", Ja, Adam, Bez, Stanowisko, Dzial);
		// The company's contract kind, flagged as the default and as employment (PRACA).
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, PRACA) VALUES ('43c00000-0000-4000-8000-000000000093', @P0, 'PRACA', 'Umowa o pracę', 'T', 'T')", Firma);

		// the sheet: quality (two grades) and deadlines (one grade); the appraisals of this month, not started
		Sql("REPLACE INTO OCENA_ARKUSZE (ID_ARKUSZA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Arkusz specjalisty')", Arkusz, Firma);
		// The criteria have order 1 and 2, so Jakość pracy comes before Terminowość on the sheet.
		Sql("REPLACE INTO OCENA_ARKUSZE_KRYTERIA (ID_KRYTERIUM, ID_ARKUSZA, KOLEJNOSC, NAZWA, OPIS) VALUES (@P0, @P2, 1, 'Jakość pracy', 'Staranność'), " +
			"(@P1, @P2, 2, 'Terminowość', 'Dotrzymywanie terminów')", KryteriumJakosc, KryteriumTerminy, Arkusz);
		// Grade weights: Jakość offers 3 or 5 and Terminy offers 2. A full appraisal therefore
		// sums to either 5 or 7.
		Sql("REPLACE INTO OCENA_ARKUSZE_WAGI (ID_WAGI, ID_KRYTERIUM, NAZWA, OPIS, OPIS_OCENIAJACEGO, WAGA) VALUES (@P0, @P3, 'Dobra', 'Dobrze', 'Dobrze', 3), " +
			"(@P1, @P3, 'Bardzo dobra', 'Bardzo dobrze', 'Bardzo dobrze', 5), (@P2, @P4, 'Terminowo', 'W terminie', 'W terminie', 2)",
			WagaDobra, WagaBardzoDobra, WagaTerminy, KryteriumJakosc, KryteriumTerminy);
		// Grades and tasks from an earlier run are removed, so each run starts with ungraded
		// appraisals and no tasks.
		foreach (var o in new[] { OcenaAdama, OcenaMoja }) {
			Sql("DELETE FROM OCENA_OCENY_KRYTERIA WHERE ID_OCENY = @P0", o);
			Sql("DELETE FROM OCENA_OCENY_KOMPETENCJE WHERE ID_OCENY = @P0", o);
		}
		Sql("DELETE FROM OCENA_ZADANIA WHERE ID_PRACOWNIKA IN (@P0, @P1)", Ja, Adam);
		// Both appraisals fall in the current year and month, whenever the run happens. Their
		// status 'NRO' is what the list shows as Nierozpoczęta.
		Sql("REPLACE INTO OCENA_OCENY (ID_OCENY, ID_FIRMY, ID_PRACOWNIKA, ID_ARKUSZA, ROK, MIESIAC, ID_STANOWISKA, ID_MPZ, STATUS) VALUES " +
			"(@P0, @P2, @P3, @P5, YEAR(CURDATE()), MONTH(CURDATE()), @P6, @P7, 'NRO'), (@P1, @P2, @P4, @P5, YEAR(CURDATE()), MONTH(CURDATE()), @P6, @P7, 'NRO')",
			OcenaAdama, OcenaMoja, Firma, Adam, Ja, Arkusz, Stanowisko, Dzial);

		// examinations: Adam's expires this month, Bogdan's (no position) too, Tomasz's next year
		Sql("DELETE FROM BADANIA_SKIEROWANIA WHERE ID_FIRMY = @P0", Firma);
		// The expiry dates are relative to CURDATE(). The today-to-today range in the examination
		// tests picks Adam and Bez and leaves out Ja, whose examination runs a year further.
		Sql("REPLACE INTO BADANIA_LEKARSKIE (ID_BADANIA, ID_PRACOWNIKA, NAZWA, BADANIA_OD, BADANIA_DO) VALUES " +
			"('43c00000-0000-4000-8000-0000000000a0', @P0, 'Okresowe', CURDATE() - INTERVAL 2 YEAR, CURDATE()), " +
			"('43c00000-0000-4000-8000-0000000000a1', @P1, 'Okresowe', CURDATE() - INTERVAL 2 YEAR, CURDATE()), " +
			"('43c00000-0000-4000-8000-0000000000a2', @P2, 'Wstępne', '2020-01-01', CURDATE() + INTERVAL 1 YEAR)", Adam, Bez, Ja);

		// trainings of Tomasz: health and safety, not done yet
		Sql("REPLACE INTO S_SZKOLEN (ID_SZKOLENIA_SLOWNIK, ID_FIRMY, NAZWA, URL, BHP) VALUES ('43c00000-0000-4000-8000-0000000000b0', @P0, 'Szkolenie BHP okresowe', 'http://127.0.0.1/bhp', 'T')", Firma);
		// Both trainings start as 'NZAK'. Only SzkolenieBhp is linked to the dictionary entry,
		// while SzkolenieMoje has no dictionary link.
		Sql("REPLACE INTO SZKOLENIA_PRACOWNICY (ID_SZKOLENIA_PRACOWNIKA, ID_FIRMY, ID_PRACOWNIKA, NAZWA, STATUS, DATA_DO, ID_SZKOLENIA_SLOWNIK) VALUES " +
			"(@P0, @P2, @P3, 'Szkolenie BHP okresowe', 'NZAK', CURDATE() + INTERVAL 1 MONTH, '43c00000-0000-4000-8000-0000000000b0'), " +
			"(@P1, @P2, @P3, 'Szkolenie z RODO', 'NZAK', CURDATE() + INTERVAL 2 MONTH, NULL)", SzkolenieBhp, SzkolenieMoje, Firma, Ja);
		// Removes the user's PPK declarations and web sessions, so the PPK list starts empty and
		// the login does not find an earlier session.
		Sql("DELETE FROM PPK_WNIOSKI WHERE ID_PRACOWNIKA = @P0", Ja);
		Sql("DELETE FROM UZYTK_SESJE WHERE LOGIN = @P0 AND RODZAJ = 'www'", Login);
	}

	/// <summary>HR_TEST logged in, in the test's company.</summary>
	static GardaRiaPrzegladarka Zaloguj() {
		// A 302 after login means the login page redirected onward. After choosing the company, a
		// 302 again means success, and anything else reports lbError's text.
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.Equal(302, p.Kod);
		p.WybierzFirme(Firma);
		Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
		return p;
	}

	/// <summary>The postback target of the grid's control in the row that shows the text.</summary>
	static string Cel(string strona, string tekstWiersza, string kontrolka) {
		// Uses the first occurrence of the text. It must therefore appear inside the intended grid
		// row before anywhere else on the page.
		int i = strona.IndexOf(tekstWiersza);
		Assert.True(i >= 0, "brak wiersza " + tekstWiersza);
		// The row is bounded by the nearest "<tr" before the text and the first "</tr>" after it.
		// The regex then searches only inside that span.
		int tr = strona.LastIndexOf("<tr", i);
		int koniec = strona.IndexOf("</tr>", i);
		// The grid control's name, e.g. "gvListy$ctl03$lbOtworzGrid", is the __EVENTTARGET of an
		// ASP.NET postback.
		var m = Regex.Match(strona.Substring(tr, koniec - tr), "(gvListy\\$ctl\\d+\\$" + kontrolka + ")");
		Assert.True(m.Success, "brak " + kontrolka + " w wierszu " + tekstWiersza);
		return m.Groups[1].Value;
	}

	/// <summary>
	/// Posts the row's open link and returns the redirect target. The callers then open that page
	/// themselves with p.Otworz.
	/// </summary>
	static string Otworz(GardaRiaPrzegladarka p, string strona, string tekstWiersza) {
		p.Odeslij(strona, "__EVENTTARGET", Cel(p.Strona, tekstWiersza, "lbOtworzGrid"), "__EVENTARGUMENT", "");
		return p.Przekierowanie;
	}

	[Fact]
	public void Oceny_ListaPokazujeWlasnaIPodwladnego_OcenaZapisanaIWydruk() {
		var p = Zaloguj();
		p.Otworz("KOLKaP/OcenaOceny.aspx");
		Assert.Contains("Oceniany", p.Strona);
		Assert.Contains("Oceniający", p.Strona);
		Assert.Contains("Nierozpoczęta", p.Strona);

		// Opening the subordinate's row goes to the details page. The page is reloaded with GET
		// before its controls are read.
		Assert.EndsWith("OcenaOcenySzczegoly.aspx", Otworz(p, "KOLKaP/OcenaOceny.aspx", "Oceniany"));
		p.Otworz("KOLKaP/OcenaOcenySzczegoly.aspx");
		Assert.Contains("Jakość pracy", p.Strona);
		// Control names end in the criterion key upper-cased, so the test upper-cases the
		// constants to match both names and option values.
		Assert.Contains("ddlOcena" + KryteriumJakosc.ToUpper(), p.Strona);
		// approving with one criterion not graded is refused
		p.Odeslij("KOLKaP/OcenaOcenySzczegoly.aspx", "__EVENTTARGET", "btnZatwierdzOcene", "__EVENTARGUMENT", "",
			"ddlOcena" + KryteriumJakosc.ToUpper(), WagaBardzoDobra.ToUpper(), "tbKomentarzOceniajacy" + KryteriumJakosc.ToUpper(), "Świetnie",
			"tbOsiagniecia", "Wdrożenie", "tbBledy", "");
		// The form post is refused, so the status in the database is still the seeded one.
		Assert.Contains("Nie oceniono wszystkich kryteriów", p.Strona);
		// saved with both criteria graded: the appraisal's result is the sum of the weights
		p.Otworz("KOLKaP/OcenaOcenySzczegoly.aspx");
		// Saving reloads the page first, so the post carries fresh form state. Both criteria are
		// graded: Bardzo dobra (5) and Terminowo (2).
		p.Odeslij("KOLKaP/OcenaOcenySzczegoly.aspx", "__EVENTTARGET", "btnZapiszOcene", "__EVENTARGUMENT", "",
			"ddlOcena" + KryteriumJakosc.ToUpper(), WagaBardzoDobra.ToUpper(), "tbKomentarzOceniajacy" + KryteriumJakosc.ToUpper(), "Świetnie",
			"ddlOcena" + KryteriumTerminy.ToUpper(), WagaTerminy.ToUpper(), "tbKomentarzOceniajacy" + KryteriumTerminy.ToUpper(), "",
			"tbOsiagniecia", "Wdrożenie systemu", "tbBledy", "");
		// A 302 means the save redirected. Otherwise the page's lblError explains the failure.
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// After the appraiser's save the status is 'OCN'.
		Assert.Equal("OCN", Wartosc("SELECT STATUS FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaAdama));
		// The result is 5 + 2 = 7, the weights of the chosen grades.
		Assert.Equal(7m, Convert.ToDecimal(Wartosc("SELECT OCENA FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaAdama)));
		Assert.Equal("Wdrożenie systemu", Wartosc("SELECT OSIAGNIECIA FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaAdama));

		// the printout on screen shows the appraisal's criteria with their grades
		p.Otworz("KOLKaP/OcenaWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Jakość", p.Strona);
		Assert.Contains("Terminowość", p.Strona);
		// The regex accepts a comma or a dot, so the grade weight shown with two decimals matches
		// whatever culture formats the number.
		Assert.Matches("5[,.]00", p.Strona);

		// approved with every criterion graded: closed, with the day and the appraiser that the printout shows
		p.Otworz("KOLKaP/OcenaOcenySzczegoly.aspx");
		// Approval regrades Jakość as Dobra (3), so the stored result changes as well as the
		// status.
		p.Odeslij("KOLKaP/OcenaOcenySzczegoly.aspx", "__EVENTTARGET", "btnZatwierdzOcene", "__EVENTARGUMENT", "",
			"ddlOcena" + KryteriumJakosc.ToUpper(), WagaDobra.ToUpper(), "tbKomentarzOceniajacy" + KryteriumJakosc.ToUpper(), "Dobrze",
			"ddlOcena" + KryteriumTerminy.ToUpper(), WagaTerminy.ToUpper(), "tbKomentarzOceniajacy" + KryteriumTerminy.ToUpper(), "",
			"tbOsiagniecia", "Wdrożenie systemu", "tbBledy", "");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// Approval closes the appraisal with status 'ZAK'.
		Assert.Equal("ZAK", Wartosc("SELECT STATUS FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaAdama));
		// 3 + 2 = 5, replacing the 7 saved above.
		Assert.Equal(5m, Convert.ToDecimal(Wartosc("SELECT OCENA FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaAdama)));
		// The query returns a value only when the approval day is today and the appraiser column
		// is non-empty. Null therefore means one of the two was not recorded.
		Assert.NotNull(Wartosc("SELECT OCENIAJACY FROM OCENA_OCENY WHERE ID_OCENY = @P0 AND DATA_OCENY = CURDATE() AND OCENIAJACY <> ''", OcenaAdama));
	}

	[Fact]
	public void Oceny_SamoocenaWlasnaIZadanie() {
		var p = Zaloguj();
		p.Otworz("KOLKaP/OcenaOceny.aspx");
		// The row with the appraiser's own surname is the appraisal of Ja, so the page offers
		// self-appraisal controls.
		Otworz(p, "KOLKaP/OcenaOceny.aspx", "Oceniający");
		p.Otworz("KOLKaP/OcenaOcenySzczegoly.aspx");
		// On one's own appraisal the page renders the self-appraisal dropdown and not the
		// appraiser's.
		Assert.Contains("ddlSamoocena" + KryteriumJakosc.ToUpper(), p.Strona);
		Assert.DoesNotContain("ddlOcena" + KryteriumJakosc.ToUpper(), p.Strona);
		// a task without its name is refused, with it added to the employee's tasks of the period
		p.Odeslij("KOLKaP/OcenaOcenySzczegoly.aspx", "__EVENTTARGET", "btnZadanieDodaj", "__EVENTARGUMENT", "",
			"tbZadanieNazwa", "", "tbZadaniePrzewidywanaDataRealizacji", "2030-06", "ddlZadaniePriorytet", "30");
		Assert.Contains("Brak nazwy zadania", p.Strona);
		// The self-appraisal fields are posted along with the task, so adding a task does not lose
		// the values typed so far.
		p.Odeslij("KOLKaP/OcenaOcenySzczegoly.aspx", "__EVENTTARGET", "btnZadanieDodaj", "__EVENTARGUMENT", "",
			"tbZadanieNazwa", "Kurs SQL", "tbZadanieOpis", "Ukończyć kurs", "tbZadaniePrzewidywanaDataRealizacji", "2030-06", "ddlZadaniePriorytet", "30",
			"ddlSamoocena" + KryteriumJakosc.ToUpper(), WagaDobra.ToUpper(), "tbKomentarz" + KryteriumJakosc.ToUpper(), "Staram się");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The year-month entry is stored as the last day of that month, which is why the assertion
		// expects day 30 for month 06.
		Assert.Equal("2030-06-30", Convert.ToDateTime(Wartosc("SELECT PRZEWIDYWANA_DATA_REALIZACJI FROM OCENA_ZADANIA WHERE ID_PRACOWNIKA = @P0 AND NAZWA = 'Kurs SQL'", Ja)).ToString("yyyy-MM-dd"));
		// Reopens the page with IDZDO=divZadania and checks that the added task is listed.
		p.Otworz("KOLKaP/OcenaOcenySzczegoly.aspx?IDZDO=divZadania");
		Assert.Contains("Kurs SQL", p.Strona);
		// the self-appraisal saved: its result, the state and the justification
		p.Odeslij("KOLKaP/OcenaOcenySzczegoly.aspx", "__EVENTTARGET", "btnZapiszSamoocene", "__EVENTARGUMENT", "",
			"ddlSamoocena" + KryteriumJakosc.ToUpper(), WagaDobra.ToUpper(), "tbKomentarz" + KryteriumJakosc.ToUpper(), "Staram się",
			"ddlSamoocena" + KryteriumTerminy.ToUpper(), WagaTerminy.ToUpper(), "tbKomentarz" + KryteriumTerminy.ToUpper(), "");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// A self-appraisal save sets status 'SAM'.
		Assert.Equal("SAM", Wartosc("SELECT STATUS FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaMoja));
		// SAMOOCENA is Dobra (3) + Terminowo (2) = 5.
		Assert.Equal(5m, Convert.ToDecimal(Wartosc("SELECT SAMOOCENA FROM OCENA_OCENY WHERE ID_OCENY = @P0", OcenaMoja)));
	}

	[Fact]
	public void Oceny_WyborPodwladnegoFiltrujeListe() {
		var p = Zaloguj();
		// Only employees of units the user manages are listed, so the list holds Adam and not the
		// user's own surname.
		p.Otworz("KOLKaP/OcenaPodwladniPracownika.aspx");
		Assert.Contains("Oceniany", p.Strona);
		Assert.DoesNotContain("Oceniający", p.Strona);
		// Choosing the subordinate redirects to the appraisal list, which then shows his name as
		// the filter.
		p.Odeslij("KOLKaP/OcenaPodwladniPracownika.aspx", "__EVENTTARGET", Cel(p.Strona, "Oceniany", "lbWybierzGrid"), "__EVENTARGUMENT", "");
		Assert.EndsWith("OcenaOceny.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/OcenaOceny.aspx");
		Assert.Contains("Oceniany Adam", p.Strona);
		// Adam manages no unit: no appraisal is his to give
		Assert.Contains("Brak ocen", p.Strona);
	}

	[Fact]
	public void Ocena_PrawaIZatwierdzenie() {
		// a self-appraisal of someone else's appraisal and an appraisal of one's own are refused
		var e = Assert.Throws<MySqlException>(() => Sql("CALL OCENA_OCENY_BATCH(@P0, @P1, @P2, 2024, 1, 1, 'UP_SAM', '<Kryteria/>', NULL, NULL, NULL, NULL)", OcenaAdama, Adam, Arkusz));
		Assert.Contains("Brak prawa do samooceny", e.Message);
		e = Assert.Throws<MySqlException>(() => Sql("CALL OCENA_OCENY_BATCH(@P0, @P1, @P2, 2024, 1, 1, 'UP_OCN', '<Kryteria/>', NULL, NULL, NULL, NULL)", OcenaMoja, Ja, Arkusz));
		Assert.Contains("Brak prawa do oceny", e.Message);
	}

	[Fact]
	public void Ppk_DeklaracjaDodanaPoSprawdzeniuProcentu() {
		// Removes declarations that an earlier run of this test left behind, so the list starts
		// empty and the read at the end finds exactly one row.
		Sql("DELETE FROM PPK_WNIOSKI WHERE ID_PRACOWNIKA = @P0", Ja);
		var p = Zaloguj();
		p.Otworz("KOLKaP/PPKWnioski.aspx");
		Assert.Contains("Brak deklaracji", p.Strona);
		p.Odeslij("KOLKaP/PPKWnioski.aspx", "__EVENTTARGET", "btnDodaj", "__EVENTARGUMENT", "");
		// The add button redirects to the details page in DODAJ mode, which is then opened with
		// GET.
		Assert.EndsWith("PPKWnioskiSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
		p.Otworz("KOLKaP/PPKWnioskiSzczegoly.aspx?AKCJA=DODAJ");
		Assert.Contains("Oceniający Tomasz", p.Strona);
		Assert.Contains("DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ", p.Strona);
		// no kind chosen, a contribution over 2%: refused with their messages
		p.Odeslij("KOLKaP/PPKWnioskiSzczegoly.aspx?AKCJA=DODAJ", "__EVENTTARGET", "btnDodaj", "__EVENTARGUMENT", "", "ddlDeklaracje", "");
		// An empty declaration kind is refused before the percentage is checked.
		Assert.Contains("Nie wybrano rodzaju deklaracji", p.Strona);
		p.Odeslij("KOLKaP/PPKWnioskiSzczegoly.aspx?AKCJA=DODAJ", "__EVENTTARGET", "btnDodaj", "__EVENTARGUMENT", "",
			"ddlDeklaracje", "DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ", "tbProcent", "3");
		// 3 lies outside the 0–2 range that the message states. The 1.5 below lies inside it and
		// is stored.
		Assert.Contains("wykracza poza dopusczalny przedział 0 - 2", p.Strona);
		p.Odeslij("KOLKaP/PPKWnioskiSzczegoly.aspx?AKCJA=DODAJ", "__EVENTTARGET", "btnDodaj", "__EVENTARGUMENT", "",
			"ddlDeklaracje", "DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ", "tbProcent", "1.5");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The reset at the start leaves this the only declaration of Ja, so the single-value read
		// is unambiguous.
		Assert.Equal(1.5m, Convert.ToDecimal(Wartosc("SELECT PROCENT_SKLADKI FROM PPK_WNIOSKI WHERE ID_PRACOWNIKA = @P0", Ja)));
		p.Otworz("KOLKaP/PPKWnioski.aspx");
		Assert.Contains("Zmiana wpłaty dodatkowej", p.Strona);
		Assert.Contains("Wprowadzona", p.Strona);
		// opened, the declaration is only shown
		Assert.EndsWith("PPKWnioskiSzczegoly.aspx", Otworz(p, "KOLKaP/PPKWnioski.aspx", "Zmiana wpłaty dodatkowej"));
		p.Otworz("KOLKaP/PPKWnioskiSzczegoly.aspx");
		// Commas become dots so the two-decimal amount matches under either separator.
		Assert.Contains("1.50", p.Strona.Replace(",", "."));
		// An opened declaration has no add button, which is how the test sees it as read-only.
		Assert.DoesNotContain("id=\"btnDodaj\"", p.Strona);
	}

	[Fact]
	public void Ppk_DeklaracjaTylkoWlasna() {
		// PPK_WNIOSKI_BATCH refuses a declaration filed for Adam, and a kind it does not know even
		// for Ja.
		var e = Assert.Throws<MySqlException>(() => Sql("CALL PPK_WNIOSKI_BATCH(UUID(), 'DEKLARACJA_REZYGNACJA', @P0, NULL, NULL, NULL, NULL, 'INSERT')", Adam));
		Assert.Contains("w swoim imieniu", e.Message);
		e = Assert.Throws<MySqlException>(() => Sql("CALL PPK_WNIOSKI_BATCH(UUID(), 'NIE_MA', @P0, NULL, NULL, NULL, NULL, 'INSERT')", Ja));
		Assert.Contains("Nieznany rodzaj deklaracji", e.Message);
	}

	[Fact]
	public void Badania_ListaFiltrowanaINaDzisKonczaceSieWPdf() {
		var p = Zaloguj();
		p.Otworz("KOLKaP/BadaniaLekarskieLista.aspx");
		// The surname filter "Ocenian" is a prefix of Oceniany but not of Bezstanowiskowy or
		// Oceniający.
		p.Odeslij("KOLKaP/BadaniaLekarskieLista.aspx", "tbNazwisko", "Ocenian", "btnOdswiez", "Odśwież");
		Assert.Contains("Oceniany", p.Strona);
		Assert.DoesNotContain("Bezstanowiskowy", p.Strona);
		// Today's date on the page is the expiry date of Adam's examination.
		Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), p.Strona);

		// the printout's filters: the dates checked, a unit needed; then the PDF of those whose examination expires
		p.Odeslij("KOLKaP/BadaniaLekarskieLista.aspx", "btnDrukuj", "Drukuj");
		// Printing redirects to the filter page, which is opened with STRONA naming the list to
		// return to.
		Assert.Contains("BadaniaLekarskieWydrukFiltry.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/BadaniaLekarskieWydrukFiltry.aspx?STRONA=BadaniaLekarskieLista.aspx");
		Assert.Contains("Dział Ocen", p.Strona);
		// The date range is reversed on purpose, to get the order check's message.
		p.Odeslij("KOLKaP/BadaniaLekarskieWydrukFiltry.aspx", "__EVENTTARGET", "btnWybierz", "__EVENTARGUMENT", "",
			"tbDataOd", "2030-01-01", "tbDataDo", "2029-01-01");
		Assert.Contains("Data do nie może być mniejsza od daty od", p.Strona);
		// Finds the checkbox in the unit grid row whose next cell starts with Dzial's key.
		// IgnoreCase lets the key match in either case.
		var jednostka = Regex.Match(p.Strona, "name=\"(dgJednostki\\$ctl\\d+\\$cbWybrana)\"[^>]*>\\s*</td><td>" + Dzial, RegexOptions.IgnoreCase);
		Assert.True(jednostka.Success, "brak jednostki");
		// Takes the first contract-kind checkbox on the page.
		var umowa = Regex.Match(p.Strona, "name=\"(dgSUmow\\$ctl\\d+\\$cbWybrana)\"");
		// Neither a contract kind nor a unit is ticked, which gives the combined message. Ticking
		// only the kind gives the unit message.
		p.Odeslij("KOLKaP/BadaniaLekarskieWydrukFiltry.aspx", "__EVENTTARGET", "btnWybierz", "__EVENTARGUMENT", "",
			"tbDataOd", DateTime.Today.ToString("yyyy-MM-dd"), "tbDataDo", DateTime.Today.ToString("yyyy-MM-dd"));
		Assert.Contains("Nie wybrano żadnego typu umowy, ani jednostki", p.Strona);
		p.Odeslij("KOLKaP/BadaniaLekarskieWydrukFiltry.aspx", "__EVENTTARGET", "btnWybierz", "__EVENTARGUMENT", "",
			"tbDataOd", DateTime.Today.ToString("yyyy-MM-dd"), "tbDataDo", DateTime.Today.ToString("yyyy-MM-dd"), umowa.Groups[1].Value, "on");
		Assert.Contains("Nie wybrano żadnej jednostki", p.Strona);
		p.Odeslij("KOLKaP/BadaniaLekarskieWydrukFiltry.aspx", "__EVENTTARGET", "btnWybierz", "__EVENTARGUMENT", "",
			"tbDataOd", DateTime.Today.ToString("yyyy-MM-dd"), "tbDataDo", DateTime.Today.ToString("yyyy-MM-dd"),
			jednostka.Groups[1].Value, "on", umowa.Groups[1].Value, "on");
		// A PDF body starts with the "%PDF" header. Any other page is an error page, so its
		// lblError text is reported.
		Assert.True(p.Strona.StartsWith("%PDF"), p.Tekst("lblError"));
	}

	[Fact]
	public void Badania_RaportPomijaBadaniaWazneDalej() {
		// Calls the report procedure directly on the Kadry connection from Baza, for today to
		// today and the 'BADANIA' kind. It collects the surnames of every returned row.
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand("CALL RAP_RAPORTY(@P0, NULL, NULL, CURDATE(), CURDATE(), 'BADANIA', 'N', NULL, 'N')", db);
			cmd.Parameters.AddWithValue("@P0", Firma);
			var nazwiska = "";
			using (var r = cmd.ExecuteReader()) while (r.Read()) nazwiska += r["NAZWISKO"] + ";";
			// Adam and Bez expire today and are listed. Ja's examination runs until next year and
			// is left out.
			Assert.Contains("Oceniany", nazwiska);
			Assert.Contains("Bezstanowiskowy", nazwiska);
			Assert.DoesNotContain("Oceniający", nazwiska);
		}
	}

	[Fact]
	public void Skierowania_DoWydrukuZapisaneJakoWydrukowane_BezStanowiskaOdmowa() {
		// Clears the company's referrals, so the list shows every employee as still to print.
		Sql("DELETE FROM BADANIA_SKIEROWANIA WHERE ID_FIRMY = @P0", Firma);
		var p = Zaloguj();
		p.Otworz("KOLKaP/BadaniaSkierowaniaLista.aspx");
		Assert.Contains("Oceniany", p.Strona);
		Assert.Contains("Do wydruku", p.Strona);
		// Bez has no position, so printing his referral is refused with a message.
		p.Odeslij("KOLKaP/BadaniaSkierowaniaLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Bezstanowiskowy", "lbWydrukGrid"), "__EVENTARGUMENT", "");
		Assert.Contains("Brak stanowiska, wydruk skierowania niemożliwy", p.Strona);
		// Cel reads p.Strona, which now holds the list returned by the refused post. Adam's row is
		// found there.
		p.Odeslij("KOLKaP/BadaniaSkierowaniaLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Oceniany", "lbWydrukGrid"), "__EVENTARGUMENT", "");
		// A successful print records the referral with status 'WYD' and links to its PDF page.
		Assert.Equal("WYD", Wartosc("SELECT STATUS FROM BADANIA_SKIEROWANIA WHERE ID_PRACOWNIKA = @P0", Adam));
		Assert.Contains("Wydrukowane", p.Strona);
		Assert.Contains("BadaniaSkierowaniaWydrukPdf.aspx", p.Strona);
	}

	[Fact]
	public void Szkolenia_OtwarciePotwierdzenieIOswiadczenie() {
		// Resets the training to 'NZAK', because this test moves it through RO, SZK and WYD, and a
		// rerun in the same process would otherwise start from WYD.
		Sql("UPDATE SZKOLENIA_PRACOWNICY SET STATUS = 'NZAK' WHERE ID_SZKOLENIA_PRACOWNIKA = @P0", SzkolenieBhp);
		var p = Zaloguj();
		p.Otworz("KOLKaP/SzkoleniaLista.aspx");
		Assert.Contains("Szkolenie BHP okresowe", p.Strona);
		Assert.Contains("Szkolenie z RODO", p.Strona);
		// Before the training is opened, the list offers no confirm link in any row.
		Assert.DoesNotContain("lbPotwierdzGrid", p.Strona);
		// Opening sets 'RO'. Confirming sets 'SZK', and printing the statement sets 'WYD'. Each
		// step's link is looked up in the list returned by the step before, so the order cannot
		// change.
		p.Odeslij("KOLKaP/SzkoleniaLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Szkolenie BHP okresowe", "lbOtworzGrid"), "__EVENTARGUMENT", "");
		Assert.Equal("RO", Wartosc("SELECT STATUS FROM SZKOLENIA_PRACOWNICY WHERE ID_SZKOLENIA_PRACOWNIKA = @P0", SzkolenieBhp));
		p.Odeslij("KOLKaP/SzkoleniaLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Szkolenie BHP okresowe", "lbPotwierdzGrid"), "__EVENTARGUMENT", "");
		Assert.Equal("SZK", Wartosc("SELECT STATUS FROM SZKOLENIA_PRACOWNICY WHERE ID_SZKOLENIA_PRACOWNIKA = @P0", SzkolenieBhp));
		p.Odeslij("KOLKaP/SzkoleniaLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Szkolenie BHP okresowe", "lbWydrukGrid"), "__EVENTARGUMENT", "");
		Assert.Equal("WYD", Wartosc("SELECT STATUS FROM SZKOLENIA_PRACOWNICY WHERE ID_SZKOLENIA_PRACOWNIKA = @P0", SzkolenieBhp));
		// the statement on screen
		p.Otworz("KOLKaP/SzkoleniaOswiadczenieWydruk.aspx");
		Assert.Contains("Szkolenie BHP okresowe", p.Strona);
		Assert.Contains("Oceniający", p.Strona);
	}

	[Fact]
	public void Szkolenia_PotwierdzenieDopieroPoOtwarciu() {
		// Resets SzkolenieMoje to 'NZAK' so it is neither opened nor confirmed.
		Sql("UPDATE SZKOLENIA_PRACOWNICY SET STATUS = 'NZAK' WHERE ID_SZKOLENIA_PRACOWNIKA = @P0", SzkolenieMoje);
		// SZKOLENIA_BATCH refuses to confirm a training that was not opened first, and refuses to
		// print before it is confirmed.
		var e = Assert.Throws<MySqlException>(() => Sql("CALL SZKOLENIA_BATCH(@P0, NULL, @P1, NULL, 'SZK')", SzkolenieMoje, Ja));
		Assert.Contains("najpierw otworzyć", e.Message);
		e = Assert.Throws<MySqlException>(() => Sql("CALL SZKOLENIA_BATCH(@P0, NULL, @P1, NULL, 'WYD')", SzkolenieMoje, Ja));
		Assert.Contains("po potwierdzeniu", e.Message);
	}
}
