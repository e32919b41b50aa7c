/*
 * Drives the schedule pages end to end through a browser-like client that logs in, picks the
 * company and posts forms as name/value pairs, then checks both the returned page and the rows in
 * the database. Several tests skip the pages and call the stored procedures directly to check the
 * rules behind them. The constructor seeds the user, company, rights, options and two employees
 * once per process, under a static flag and a lock. Most test bodies take that same lock, clear
 * the rows they use and reseed them before navigating. Page tests mostly work in the current month
 * from DateTime.Now; procedure tests use fixed months of 2030 and 2031.
 */
using System;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), work schedules, used from the login page as a user would (./start.sh gardaria, port 8082): the
/// employees' list from the menu's 'Harmonogram' (HarmPracownicy), an employee chosen, his month's calendar with its
/// nominal time (HarmHarmonogram), days chosen and a schedule added to them (HarmHarmonogramSzczegoly) with the check's
/// rules, the schedule's errors printed (HarmBledyWydruk). The user is HR_TEST (LDAP login) in a company of its own made
/// here, with the right KA#HARMONOGRAM_WWW.
/// </summary>
public class HarmonogramTests {
	/// <summary>
	/// The same login is both the LDAP account made in ZalozDane and the LOGIN of the UZYTKOWNICY
	/// row, which is how the page login and the rights rows meet.
	/// </summary>
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	/// <summary>
	/// The ids are fixed, so the company, employees, unit and dictionary rows are the same on every
	/// run, and REPLACE overwrites them instead of adding new rows.
	/// </summary>
	const string Firma = "46c00000-0000-4000-8000-000000000001";
	const string Pracownik = "46c00000-0000-4000-8000-000000000010";
	const string Inny = "46c00000-0000-4000-8000-000000000011";
	const string Jednostka = "46c00000-0000-4000-8000-000000000020";
	/// <summary>
	/// Zalozone both guards the one-time setup and is the lock the test bodies take, so bodies that
	/// clear and reseed the same employee's rows never interleave.
	/// </summary>
	static readonly object Zalozone = new object();
	/// <summary>
	/// Static, so it outlives the per-test instances; it is read and set only inside the lock.
	/// </summary>
	static bool zalozone;

	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor runs before every test. The
	/// flag makes ZalozDane run only once, and the lock keeps two tests that start together from
	/// both seeing it false.
	/// </summary>
	public HarmonogramTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>The LDAP entry of HR_TEST, the company with its options, two employees of a unit with contracts in
	/// force, and the user's right to the schedules.</summary>
	static void ZalozDane() {
		// KontoLdap makes the account whose password Zalogowany logs in with; the rows below link
		// the same login to the company and to its rights.
		Baza.KontoLdap(Login, HasloLdap);

		// INSERT IGNORE keeps the user row of an earlier run, so its generated id stays the same;
		// the next line reads that id back by login whether the row is new or old.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// the company's key known to 004 (its Web.config), so that its printouts are made there
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, '5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10', 'Firma Harmonogramy')", Firma);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES ('5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10', '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')");
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Pracownik);
		// Rights are inserted with plain INSERT, so the user's rights in this company are deleted
		// first; a rerun then leaves exactly the two keys below, both with 'T' in all four flag
		// columns.
		Sql("DELETE FROM UZYTK_PRAWA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1", uzytkownik, Firma);
		Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, DODAWANIE, USUWANIE, WYKONANIE) VALUES (@P0, @P1, 'KA#HARMONOGRAM_WWW', 'T', 'T', 'T', 'T')", uzytkownik, Firma);
		Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, DODAWANIE, USUWANIE, WYKONANIE) VALUES (@P0, @P1, 'KA#HARMONOGRAM_WWW#IMPORT', 'T', 'T', 'T', 'T')", uzytkownik, Firma);
		// Every listed option is set to 'N' for the test company, and REPLACE keeps one row per
		// option across runs. Tests that need a feature, such as the electronic cards or the
		// attendance lists, switch its option to 'T' themselves and never switch it back, so
		// within one process those options stay 'T' after the first such test.
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "PRACOWNICY_AGENCYJNI", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE", "WERSJA_OBIEGOWKI",
			"HARM_GODZINY_RZ", "HARM_RODZAJE_DNIA_WOLNEGO", "HARM_WZORCE_DNI" })
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'HARM_LICZBA_GODZIN_DOKLADNOSC', '15')", Firma);
		// The unit is the ID_MPZ the contracts below point at; both seeded employees belong to it
		// and to the company.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Harmonogramów', 'T')", Jednostka, Firma);
		// Pracownik is the employee the user is linked to and whose calendar most tests open; Inny
		// is the second employee that surname filters must hide and that the collective pages must
		// include.
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI) VALUES (@P0, @P1, 'Tomasz', 'Grafikowy', '80010112345', 'H-1')", Pracownik, Firma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI) VALUES (@P0, @P1, 'Ewa', 'Zmianowa', '81020212345', 'H-2')", Inny, Firma);
		// Contracts get UUID() ids, so REPLACE cannot match them; deleting the two employees'
		// contracts first leaves exactly one contract each, of kind PRACA, starting before every
		// month the tests use and with no end date given.
		Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA IN (@P0, @P1)", Pracownik, Inny);
		foreach (var p in new[] { Pracownik, Inny })
			Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_MPZ) VALUES (UUID(), @P0, 'PRACA', '2020-01-01', @P1)", p, Jednostka);
	}

	/// <summary>
	/// Logs in and picks the test company; every page test starts from here. A successful login
	/// answers with a redirect, and lblError is read only to explain a failed one.
	/// </summary>
	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
		p.WybierzFirme(Firma);
		return p;
	}

	/// <summary>The menu's 'Harmonogram', the employees by surname, the employee chosen: his calendar.</summary>
	static GardaRiaPrzegladarka KalendarzPracownika() {
		// Reaches the calendar the way a user does: the menu must link the employees' list, the
		// list is filtered by a surname prefix and a contract in force, and the single hit's
		// 'Wybierz' is clicked. The redirect names the employee by id, yet the calendar is then
		// opened without it, so the page takes the employee from what the earlier click stored in
		// the session.
		var p = Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"HarmPracownicy.aspx\"", p.Strona);
		p.Otworz("KOLKaP/HarmPracownicy.aspx");
		Assert.True(p.Kod == 200, p.Strona);
		// Each pair is a form field and its value; sending btnOdswiez with its caption is what a
		// click on that button posts.
		p.Odeslij("KOLKaP/HarmPracownicy.aspx", "tbNazwisko", "Grafik", "ceZObowiazujacaUmowaDla", "on", "btnOdswiez", "Odśwież");
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Contains("Pracownicy (1)", p.Strona);
		Assert.Contains("Grafikowy", p.Strona);
		Assert.DoesNotContain("Zmianowa", p.Strona);
		// The 'Wybierz' link posts back through __doPostBack with HTML-encoded quotes (&#39;); the
		// group captures its control id, such as dgPracownicy$ctl02$ctl00, whose ctl number
		// depends on the row.
		var m = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgPracownicy\\$ctl\\d+\\$ctl00)&#39;,&#39;&#39;\\)\">Wybierz<");
		Assert.True(m.Success, "brak przycisku Wybierz");
		// Posting that id as __EVENTTARGET is what the link's script would submit, so the server
		// handles it as the row's click.
		p.Odeslij("KOLKaP/HarmPracownicy.aspx", "__EVENTTARGET", m.Groups[1].Value);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The comparison ignores case, so a GUID written in upper case in the redirect still
		// matches the lower-case constant.
		Assert.Contains("HarmHarmonogram.aspx?ID_PRACOWNIKA=" + Pracownik, p.Przekierowanie, StringComparison.OrdinalIgnoreCase);
		p.Otworz("KOLKaP/HarmHarmonogram.aspx");
		Assert.True(p.Kod == 200, p.Strona);
		return p;
	}

	/// <summary>
	/// Clears Pracownik's schedule, kept errors, absences and hours; Inny's rows in these tables
	/// are left, and only DwaHarmonogramy clears them. Tests call it first so that the row counts
	/// they assert later start from zero.
	/// </summary>
	static void BezHarmonogramu() {
		Sql("DELETE FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik);
		Sql("DELETE FROM HARM_BLEDY WHERE ID_PRACOWNIKA = @P0", Pracownik);
		Sql("DELETE FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik);
		Sql("DELETE FROM GODZINY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik);
	}

	/// <summary>
	/// Fixed ids for the dictionary rows, so tests can post them as the chosen kind and compare
	/// stored ids with them.
	/// </summary>
	const string Urlop = "46c00000-0000-4000-8000-000000000030";
	const string Nadgodziny = "46c00000-0000-4000-8000-000000000031";

	/// <summary>The kinds of absence and hours of the company; the days 10 and 11 of this month with a schedule.</summary>
	static void SlownikiIHarmonogram() {
		Sql("REPLACE INTO S_ABSENCJI (ID_ABSENCJI, ID_FIRMY, KOD, NAZWA, POKAZ_WWW) VALUES (@P0, @P1, 'UW', 'Urlop wypoczynkowy', 'T')", Urlop, Firma);
		Sql("REPLACE INTO S_GODZIN (ID_GODZINY, ID_FIRMY, KOD, NAZWA) VALUES (@P0, @P1, 'N50', 'Nadgodziny 50%')", Nadgodziny, Firma);
		// The rows get UUID() ids and are only added, so the 10th and 11th hold one row each only
		// when BezHarmonogramu ran before. Both days exist in every month, and start and end are
		// full datetimes on the same day, 08:00 to 16:00.
		var teraz = DateTime.Now;
		foreach (int d in new[] { 10, 11 })
			Sql("INSERT INTO HARMONOGRAMY_PRACOWNIKOW (ID_POZYCJI, ID_PRACOWNIKA, DZIEN, GODZINA_ROZPOCZECIA, GODZINA_ZAKONCZENIA) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, new DateTime(teraz.Year, teraz.Month, d), new DateTime(teraz.Year, teraz.Month, d, 8, 0, 0), new DateTime(teraz.Year, teraz.Month, d, 16, 0, 0));
	}

	/// <summary>Days chosen on the calendar and the button pressed: the details page it leads to, opened.</summary>
	static void WybraneDni(GardaRiaPrzegladarka p, string przycisk, string tekst, string strona, params int[] dni) {
		// Reads the clock once, so the year and month of every day id agree even if the call
		// crosses midnight at a month's end.
		var teraz = DateTime.Now;
		// Pads the month to two digits: 3 gives '03', 11 stays '11'.
		string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
		// Builds the selection the calendar reads from __WYBRANE: each day becomes 'tKal' + year +
		// '_' + month + 'ctl' + day, joined by '|'. For March 2031 with days 10 and 11 the value
		// is tKal2031_03ctl10|tKal2031_03ctl11; the day is not padded, so day 4 gives ctl4.
		p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", string.Join("|", Array.ConvertAll(dni, d => "tKal" + teraz.Year + "_" + mies + "ctl" + d)), przycisk, tekst);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// Choosing days redirects to the details page in its add mode; opening it shows the range
		// built from the selection, which callers check in lblPrzedzialy.
		Assert.EndsWith(strona + "?AKCJA=DODAJ", p.Przekierowanie);
		p.Otworz("KOLKaP/" + strona + "?AKCJA=DODAJ");
		Assert.True(p.Kod == 200, p.Strona);
	}

	/// <summary>An absence added on days that have a schedule: saved at once, shown in the calendar's absences; a kind
	/// not chosen shows its message.</summary>
	[Fact]
	public void AbsencjaDodanaNaWybraneDni() {
		// The 10th and 11th, both with a schedule, are chosen; one absence row covering both is
		// expected rather than one row per day, as the final count by DATA_OD and DATA_DO shows.
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var p = KalendarzPracownika();
			WybraneDni(p, "btnDodajAbsencje", "Dodaj absencję", "HarmAbsencjeSzczegoly.aspx", 10, 11);
			// '2 dni' is the length of the selected range, shown before anything is saved.
			Assert.Contains("2 dni", p.Tekst("lblPrzedzialy"));
			Assert.Contains("UW - Urlop wypoczynkowy", p.Strona);
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ", "ddlAbsencje", Guid.Empty.ToString(), "btnDodaj", "Dodaj");
			Assert.Contains("Nie wybrano rodzaju absencji", p.Tekst("lblError"));
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ", "ddlAbsencje", Urlop, "btnDodaj", "Dodaj");
			// The save answers with a redirect; on failure both lblError and lblWynik are printed,
			// since either may hold the reason.
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			var teraz = DateTime.Now;
			// POMIMO = 'N' shows the save passed the check without the 'Dodaj pomimo' path.
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND ID_ABSENCJI_SLOWNIK = @P1 AND DATE(DATA_OD) = @P2 AND DATE(DATA_DO) = @P3 AND POMIMO = 'N'",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 10), new DateTime(teraz.Year, teraz.Month, 11))));
		}
	}

	/// <summary>The absence check's rules: a day with another absence, and a working day without a schedule, may be saved
	/// despite the message ('Dodaj pomimo'), which marks the absence.</summary>
	[Fact]
	public void SprawdzenieAbsencji_NakladajaceSie_DodanePomimo() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			// The absence already on the 11th is what makes the check report an overlap for that
			// day.
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
			var p = KalendarzPracownika();
			WybraneDni(p, "btnDodajAbsencje", "Dodaj absencję", "HarmAbsencjeSzczegoly.aspx", 11);
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ", "ddlAbsencje", Urlop, "btnDodaj", "Dodaj");
			// A 200 instead of a redirect means the check stopped the save and sent the page back
			// with its message and the extra button; the count of one right after shows nothing
			// new was stored.
			Assert.Equal(200, p.Kod);
			Assert.Contains("ma już absencję UW - Urlop wypoczynkowy", p.Strona);
			Assert.Contains("id=\"btnDodajPomimo\"", p.Strona);
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik)));
			// The same kind is sent again with the other button, which saves despite the warning.
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ", "ddlAbsencje", Urlop, "btnDodajPomimo", "Dodaj pomimo");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			// Exactly one of the employee's absences, the one just saved despite the warning, has
			// POMIMO = 'T'.
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND POMIMO = 'T'", Pracownik)));
		}
	}

	/// <summary>Hours added on chosen days (one row a day with the hours), then the end before the start blocks.</summary>
	[Fact]
	public void GodzinyDodaneNaWybraneDni_KoniecPrzedPoczatkiemBlokuje() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var p = KalendarzPracownika();
			WybraneDni(p, "btnDodajGodziny", "Dodaj godziny", "HarmGodzinySzczegoly.aspx", 10, 11);
			Assert.Contains("Nadgodziny 50%", p.Strona);
			// Start 18:00 and end 16:00 are sent as hour and minute dropdowns; the end before the
			// start is the blocking case.
			p.Odeslij("KOLKaP/HarmGodzinySzczegoly.aspx?AKCJA=DODAJ", "ddlGodziny", Nadgodziny, "ddlGodzinaOd", "18", "ddlMinutyOd", "00", "ddlGodzinyDo", "16", "ddlMinutyDo", "00", "btnDodaj", "Dodaj");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Godzina zakończenia musi być późniejsza niż godzina rozpoczęcia", p.Strona);
			// No 'Dodaj pomimo' button is offered, so unlike the overlap warnings this check
			// cannot be overridden.
			Assert.DoesNotContain("id=\"btnDodajPomimo\"", p.Strona);
			p.Odeslij("KOLKaP/HarmGodzinySzczegoly.aspx?AKCJA=DODAJ", "ddlGodziny", Nadgodziny, "ddlGodzinaOd", "16", "ddlMinutyOd", "00", "ddlGodzinyDo", "18", "ddlMinutyDo", "00", "btnDodaj", "Dodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			// 16:00-18:00 on the two chosen days gives two rows, one per day, matched by time
			// only.
			Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM GODZINY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND TIME(DATA_OD) = '16:00:00' AND TIME(DATA_DO) = '18:00:00'", Pracownik)));
		}
	}

	/// <summary>
	/// Right after choosing the employee: no error, his name, a cell for the 1st of this month and
	/// the month's nominal time.
	/// </summary>
	[Fact]
	public void PracownikWybranyPokazujeKalendarzZNominalem() {
		lock (Zalozone) {
			BezHarmonogramu();
			var p = KalendarzPracownika();
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.Contains("Grafikowy", p.Tekst("lblNazwisko"));
			// this month's days are cells of the calendar, the nominal time is 8 h a working day
			var teraz = DateTime.Now;
			// The first day's cell id has no padding on the day: ctl1.
			Assert.Contains("id=\"tKal" + teraz.Year + "_" + (teraz.Month < 10 ? "0" : "") + teraz.Month + "ctl1\"", p.Strona);
			// Counts Monday to Friday of the current month; only weekends are left out. A 31-day
			// month starting on a Monday gives 23 days, so the label must read '23 dni (184,00
			// h)', or with a dot, as the character class allows either decimal separator.
			int robocze = 0;
			for (int d = 1; d <= DateTime.DaysInMonth(teraz.Year, teraz.Month); d++)
				if (new DateTime(teraz.Year, teraz.Month, d).DayOfWeek != DayOfWeek.Saturday && new DateTime(teraz.Year, teraz.Month, d).DayOfWeek != DayOfWeek.Sunday) robocze++;
			Assert.Matches(robocze + " dni \\(" + (robocze * 8) + "[,.]00 h\\)", p.Tekst("lblGodzinyNomOkres"));
		}
	}

	/// <summary>Days chosen on the calendar, 'Dodaj harmonogram', the hours 07:00-15:00 added: a row a day, then the
	/// calendar shows the hours and the planned time.</summary>
	[Fact]
	public void HarmonogramDodanyNaWybraneDni() {
		lock (Zalozone) {
			BezHarmonogramu();
			var p = KalendarzPracownika();
			var teraz = DateTime.Now;
			string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", "tKal" + teraz.Year + "_" + mies + "ctl2|tKal" + teraz.Year + "_" + mies + "ctl3",
				"btnDodajHarmonogram", "Dodaj harmonogram");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
			p.Otworz("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ");
			Assert.True(p.Kod == 200, p.Strona);
			// The range label starts from the 2nd in yyyy-MM-dd and counts the two chosen days.
			Assert.Contains(new DateTime(teraz.Year, teraz.Month, 2).ToString("yyyy-MM-dd"), p.Tekst("lblPrzedzialy"));
			Assert.Contains("2 dni", p.Tekst("lblPrzedzialy"));
			p.Odeslij("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ", "ddlGodzinaOd", "07", "ddlMinutyOd", "00", "ddlGodzinyDo", "15", "ddlMinutyDo", "00", "btnDodaj", "Dodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			// One row per chosen day: two rows, both 07:00 to 15:00.
			Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND TIME(GODZINA_ROZPOCZECIA) = '07:00:00' AND TIME(GODZINA_ZAKONCZENIA) = '15:00:00'", Pracownik)));
			// Reopened after the save so the calendar renders the new rows; 07:00 to 15:00 is 8
			// hours, written 08:00.
			p.Otworz("KOLKaP/HarmHarmonogram.aspx");
			Assert.Contains("08:00", p.Strona);           // the day's hours on the calendar
		}
	}

	/// <summary>The check's rules: the end not after the start blocks ('Dodaj pomimo' not offered, nothing saved); a day
	/// that has a schedule may be saved despite the message, which is kept with it.</summary>
	[Fact]
	public void SprawdzenieHarmonogramu_KoniecPrzedPoczatkiem_IstniejacyDzien() {
		lock (Zalozone) {
			BezHarmonogramu();
			var p = KalendarzPracownika();
			var teraz = DateTime.Now;
			string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
			// The 4th alone is used for every save here, so the second save lands on the day
			// stored by the first.
			string dzien = "tKal" + teraz.Year + "_" + mies + "ctl4";
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", dzien, "btnDodajHarmonogram", "Dodaj harmonogram");
			p.Otworz("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ");
			// 16:00 to 08:00 ends before it starts; the page comes back with the message and
			// nothing is stored, as the zero count shows.
			p.Odeslij("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ", "ddlGodzinaOd", "16", "ddlMinutyOd", "00", "ddlGodzinyDo", "08", "ddlMinutyDo", "00", "btnDodaj", "Dodaj");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Godzina zakończenia pracy musi być późniejsza niż godzina rozpoczęcia", p.Strona);
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik)));

			// the day saved once, then again: the message about the day's schedule, saved despite it
			p.Odeslij("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ", "ddlGodzinaOd", "08", "ddlMinutyOd", "00", "ddlGodzinyDo", "16", "ddlMinutyDo", "00", "btnDodaj", "Dodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			p.Otworz("KOLKaP/HarmHarmonogram.aspx");
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", dzien, "btnDodajHarmonogram", "Dodaj harmonogram");
			p.Otworz("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ");
			// 10:00-18:00 on a day that already holds 08:00-16:00 is only a warning, so the page
			// names the existing hours and offers 'Dodaj pomimo'.
			p.Odeslij("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ", "ddlGodzinaOd", "10", "ddlMinutyOd", "00", "ddlGodzinyDo", "18", "ddlMinutyDo", "00", "btnDodaj", "Dodaj");
			Assert.Equal(200, p.Kod);
			Assert.Contains("ma już harmonogram 08:00-16:00", p.Strona);
			Assert.Contains("id=\"btnDodajPomimo\"", p.Strona);
			p.Odeslij("KOLKaP/HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ", "ddlGodzinaOd", "10", "ddlMinutyOd", "00", "ddlGodzinyDo", "18", "ddlMinutyDo", "00", "btnDodajPomimo", "Dodaj pomimo");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			// The row saved despite the warning is found by its 10:00 start and carries POMIMO =
			// 'T'.
			Assert.Equal("T", Wartosc("SELECT POMIMO FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND TIME(GODZINA_ROZPOCZECIA) = '10:00:00'", Pracownik));
		}
	}

	/// <summary>The errors kept for the employee's month printed on screen (HarmBledyWydruk, the realisation's 'Drukuj').</summary>
	[Fact]
	public void BledyHarmonogramuWydruk() {
		lock (Zalozone) {
			BezHarmonogramu();
			// An error row is stored directly in a fixed month; the print shows it for that month
			// and not for the next, so the print selects by ROK and MIESIAC.
			Sql("INSERT INTO HARM_BLEDY (ID_PRACOWNIKA, DATA, OPIS) VALUES (@P0, '2030-03-05', 'Brak harmonogramu w dniu roboczym')", Pracownik);
			// KalendarzPracownika is called only to have the employee chosen; the print takes the
			// chosen employee, not an id in its query.
			var p = KalendarzPracownika();
			p.Otworz("KOLKaP/HarmBledyWydruk.aspx?ROK=2030&MIESIAC=3");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.Contains("Brak harmonogramu w dniu roboczym", p.Strona);
			Assert.Contains("Grafikowy", p.Strona);
			p.Otworz("KOLKaP/HarmBledyWydruk.aspx?ROK=2030&MIESIAC=4");
			Assert.DoesNotContain("Brak harmonogramu w dniu roboczym", p.Strona);
		}
	}

	[Fact]
	public void BezWybranegoPracownikaStronyMowiaBrakPracownika() {
		// No employee is chosen in this session, so each page that needs one answers with its
		// message instead of data; the collective card gives the plural message in the page body.
		var p = Zalogowany();
		p.Otworz("KOLKaP/HarmBledyWydruk.aspx?ROK=2030&MIESIAC=3");
		Assert.Contains("Brak pracownika.", p.Tekst("lblError"));
		p.Otworz("KOLKaP/HarmHarmonogram.aspx");
		Assert.Contains("Brak pracownika.", p.Tekst("lblError"));
		p.Otworz("KOLKaP/HarmRealizuj.aspx?ROK=2030&MIESIAC=3");
		Assert.Contains("Brak pracownika.", p.Tekst("lblError"));
		// the collective export without employees chosen on its picker
		p.Otworz("KOLKaP/HarmRealizujZbiorczo.aspx?ROK=2030&MIESIAC=3");
		Assert.Contains("Brak pracownika.", p.Tekst("lblError"));
		p.Otworz("KOLKaP/HarmKartaEwidencjiZbiorczoWydruk2.aspx?ROK=2030&MIESIAC=3");
		Assert.Contains("Brak pracowników.", p.Strona);
	}

	const string Karta = "46c00000-0000-4000-8000-000000000040";
	const string KartaInnego = "46c00000-0000-4000-8000-000000000041";

	/// <summary>
	/// Turns on the electronic cards option and replaces the company's cards with two: Pracownik's
	/// for March 2030 in status WPR and Inny's for April 2030 in status ZAM. Deleting by company
	/// first means these are the only cards the list can show.
	/// </summary>
	static void Karty() {
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE', 'T')", Firma);
		Sql("DELETE FROM KARTY_EWIDENCJI_OBECNOSCI WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO KARTY_EWIDENCJI_OBECNOSCI (ID_KARTY, ID_FIRMY, ID_PRACOWNIKA, ROK, MIESIAC, STATUS) VALUES (@P0, @P1, @P2, 2030, 3, 'WPR')", Karta, Firma, Pracownik);
		Sql("INSERT INTO KARTY_EWIDENCJI_OBECNOSCI (ID_KARTY, ID_FIRMY, ID_PRACOWNIKA, ROK, MIESIAC, STATUS) VALUES (@P0, @P1, @P2, 2030, 4, 'ZAM')", KartaInnego, Firma, Inny);
	}

	/// <summary>The menu's attendance cards: the company's cards for a user with the schedules' right, by surname and by
	/// status; the card's link opens it.</summary>
	[Fact]
	public void KartyEwidencjiObecnosciListaFiltrowana() {
		lock (Zalozone) {
			Karty();
			var p = Zalogowany();
			p.Otworz("KOLKaP/Menu2.aspx");
			// The menu item is always in the page; its div's style reading display:block is what
			// the test takes as the item being visible.
			Assert.Matches("id=\"divKartyEwidencjiObecnosci\"[^>]*display:block", p.Strona);
			p.Otworz("KOLKaP/KartyEwidencjiObecnosci.aspx");
			Assert.True(p.Kod == 200, p.Strona);
			// The list is filled by a postback of btnOdswiez; the first post has no filter, so
			// both cards show.
			p.Odeslij("KOLKaP/KartyEwidencjiObecnosci.aspx", "__EVENTTARGET", "btnOdswiez");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("Grafikowy", p.Strona);
			Assert.Contains("Zmianowa", p.Strona);
			p.Odeslij("KOLKaP/KartyEwidencjiObecnosci.aspx", "__EVENTTARGET", "btnOdswiez", "tbNazwisko", "Graf");
			Assert.Contains("Grafikowy", p.Strona);
			Assert.DoesNotContain("Zmianowa", p.Strona);
			// The surname filter is sent empty to clear the earlier one; with status ZAM only
			// Inny's card remains, and its link carries that card's ID_KARTY.
			p.Odeslij("KOLKaP/KartyEwidencjiObecnosci.aspx", "__EVENTTARGET", "btnOdswiez", "tbNazwisko", "", "ddlStatus", "ZAM");
			Assert.Contains("Zmianowa", p.Strona);
			Assert.DoesNotContain("Grafikowy", p.Strona);
			Assert.Contains("ID_KARTY=" + KartaInnego, p.Strona, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>The card opened: its print on screen; the employee closes his card, then it is approved.</summary>
	[Fact]
	public void KartaEwidencjiZamknietaIZatwierdzona() {
		lock (Zalozone) {
			Karty();
			var p = Zalogowany();
			// The card page is opened directly by id, without choosing an employee first.
			string strona = "KOLKaP/KartyEwidencjiObecnosciKartaWydruk.aspx?ID_KARTY=" + Karta;
			p.Otworz(strona);
			Assert.True(p.Kod == 200, p.Kod + p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.Contains("Karta ewidencji czasu pracy", p.Strona);
			Assert.Contains("Grafikowy", p.Strona);
			// With the card in WPR the page has btnZamknij but no btnZatwierdz; after the close
			// the status is ZAM and btnZatwierdz is present, and pressing it sets ZAT.
			Assert.Contains("id=\"btnZamknij\"", p.Strona);
			Assert.DoesNotContain("id=\"btnZatwierdz\"", p.Strona);
			p.Odeslij(strona, "__EVENTTARGET", "btnZamknij");
			Assert.Equal("ZAM", Wartosc("SELECT STATUS FROM KARTY_EWIDENCJI_OBECNOSCI WHERE ID_KARTY = @P0", Karta));
			Assert.Contains("id=\"btnZatwierdz\"", p.Strona);
			p.Odeslij(strona, "__EVENTTARGET", "btnZatwierdz");
			Assert.Equal("ZAT", Wartosc("SELECT STATUS FROM KARTY_EWIDENCJI_OBECNOSCI WHERE ID_KARTY = @P0", Karta));
		}
	}

	/// <summary>The calendar's attendance card of the month printed on screen: the schedule's hours of a day, the absence's
	/// code of another; the next month's button leads to the next month's card.</summary>
	[Fact]
	public void KartaEwidencjiCzasuPracyWydruk() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			// The 11th gets an absence on top of its schedule, so the card shows the 10th's hours
			// as 08:00-16:00 and the code UW for the absence.
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
			var p = KalendarzPracownika();
			string strona = "KOLKaP/HarmKartaEwidencjiWydruk.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month;
			p.Otworz(strona);
			Assert.True(p.Kod == 200, p.Kod + p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.Contains("Karta ewidencji czasu pracy", p.Strona);
			Assert.Contains("Grafikowy", p.Strona);
			Assert.Contains("08:00-16:00", p.Strona);
			Assert.Contains("UW", p.Strona);
			p.Odeslij(strona, "tbRok", teraz.Year.ToString(), "tbMiesiac", teraz.Month.ToString(), "btnNastepny", ">");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			// The next month is taken from the 1st so December rolls over: December 2031 gives
			// ROK=2032&MIESIAC=1.
			var nastepny = new DateTime(teraz.Year, teraz.Month, 1).AddMonths(1);
			Assert.EndsWith("HarmKartaEwidencjiWydruk.aspx?ROK=" + nastepny.Year + "&MIESIAC=" + nastepny.Month, p.Przekierowanie);
			// a month that is no number is shown as an error; one past December is not stepped from
			p.Otworz(strona);
			p.Odeslij(strona, "tbRok", teraz.Year.ToString(), "tbMiesiac", "abc", "btnNastepny", ">");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Błąd odczytu roku/miesiąca", p.Strona);
			p.Otworz(strona);
			p.Odeslij(strona, "tbRok", teraz.Year.ToString(), "tbMiesiac", "13", "btnNastepny", ">");
			Assert.True(p.Kod == 302, p.Kod + p.Tekst("lblError"));
			Assert.EndsWith("HarmKartaEwidencjiWydruk.aspx?ROK=" + teraz.Year + "&MIESIAC=13", p.Przekierowanie);
		}
	}

	/// <summary>With ZENDERIO_URL set the calendar's card opens PdfViewer, whose frame loads the month's card as a PDF
	/// made by brineBex (PobierzPlik.aspx).</summary>
	[Fact]
	public void KartaEwidencjiCzasuPracyPdf() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var p = KalendarzPracownika();
			// The calendar links the PDF viewer with PobierzPlik.aspx as its file; the viewer page
			// embeds that address as its frame's src.
			Assert.Contains("PdfViewer.aspx?file=PobierzPlik.aspx", p.Strona);
			p.Otworz("KOLKaP/PdfViewer.aspx?file=PobierzPlik.aspx&ZAPISANA=N");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("src=\"PobierzPlik.aspx\"", p.Strona);
			p.Otworz("KOLKaP/PobierzPlik.aspx");
			// A PDF starts with the characters %PDF, so the response body is the document itself;
			// on failure the body is printed instead.
			Assert.True(p.Strona.StartsWith("%PDF"), p.Strona);
		}
	}

	/// <summary>The menu's attendance list of last month: all employees for a user with the right, his own only when
	/// chosen; a day confirmed as worked at the workplace, then it is no longer offered.</summary>
	[Fact]
	public void ListaObecnosciDzienPotwierdzony() {
		lock (Zalozone) {
			BezHarmonogramu();
			// Attendance rows of both employees are deleted and the option turned on; the button
			// counts below need a month with no day confirmed yet.
			Sql("DELETE FROM LISTA_OBECNOSCI WHERE ID_PRACOWNIKA IN (@P0, @P1)", Pracownik, Inny);
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'LISTA_OBECNOSCI_WWW', 'T')", Firma);
			var p = Zalogowany();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Matches("id=\"divListaObecnosci\"[^>]*display:block", p.Strona);
			// The list is read for last month, from AddMonths(-1), so in January it is December of
			// the year before.
			var miesiac = DateTime.Now.AddMonths(-1);
			p.Otworz("KOLKaP/ListaObecnosci.aspx");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.DoesNotContain("przeznaczona jest dla osób zatrudnionych na umowę o pracę", p.Strona);
			// The filter is kept as pairs and joined by Polacz to each post's own fields, so every
			// post asks for the same month.
			string[] filtr = { "ddlRok", miesiac.Year.ToString(), "ddlMiesiac", miesiac.Month.ToString() };
			p.Odeslij("KOLKaP/ListaObecnosci.aspx", Polacz(filtr, "__EVENTTARGET", "btnOdswiez"));
			Assert.Contains("Grafikowy", p.Strona);
			Assert.Contains("Zmianowa", p.Strona);
			p.Odeslij("KOLKaP/ListaObecnosci.aspx", Polacz(filtr, "__EVENTTARGET", "btnOdswiez", "cbTylkoWlasne", "on"));
			Assert.DoesNotContain("Zmianowa", p.Strona);
			Assert.Contains("Wykorzystano 0 z 24 dni pracy zdalnej okazjonalnej", p.Strona);
			Assert.DoesNotContain("lbPracaZdalnaGrid", p.Strona);        // no remote work request
			// Counts the stationary buttons before the click: the pattern matches each row's
			// control id ending in lbPracaStacjonarnaGrid followed by the encoded quote. After one
			// day is confirmed, exactly one fewer is expected, e.g. 22 before gives 21 after.
			int przyciski = Regex.Matches(p.Strona, "\\$lbPracaStacjonarnaGrid&#39;").Count;
			// Takes the first matching row's button id, such as
			// gvListy$ctl02$lbPracaStacjonarnaGrid, and posts it as __EVENTTARGET with the same
			// filter and the own-rows box.
			var m = Regex.Match(p.Strona, "__doPostBack\\(&#39;(gvListy\\$ctl\\d+\\$lbPracaStacjonarnaGrid)&#39;");
			Assert.True(m.Success, "brak przycisku Stacjonarnie");
			p.Odeslij("KOLKaP/ListaObecnosci.aspx", Polacz(filtr, "__EVENTTARGET", m.Groups[1].Value, "cbTylkoWlasne", "on"));
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			// One stored row of kind 'S' for Pracownik is what the page shows as 'stacjonarnie'.
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM LISTA_OBECNOSCI WHERE ID_PRACOWNIKA = @P0 AND RODZAJ_PRACY = 'S'", Pracownik)));
			Assert.Contains("stacjonarnie", p.Strona);
			Assert.Equal(przyciski - 1, Regex.Matches(p.Strona, "\\$lbPracaStacjonarnaGrid&#39;").Count);
		}
	}

	/// <summary>The attendance list's rules: occasional remote work 24 days a year at most (the button gone with the 24th),
	/// no confirmation on a day of absence nor on another employee's day.</summary>
	[Fact]
	public void ListaObecnosciZasady() {
		lock (Zalozone) {
			BezHarmonogramu();
			Sql("DELETE FROM LISTA_OBECNOSCI WHERE ID_PRACOWNIKA IN (@P0, @P1)", Pracownik, Inny);
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'LISTA_OBECNOSCI_WWW', 'T')", Firma);
			var miesiac = DateTime.Now.AddMonths(-1);
			// The 24 remote days are written for Inny from 1 January of last month's year, January
			// 1 to 24, which uses up his yearly limit.
			var poczatek = new DateTime(miesiac.Year, 1, 1);
			for (int d = 0; d < 24; d++)
				Sql("INSERT INTO LISTA_OBECNOSCI (ID_OBECNOSCI, ID_PRACOWNIKA, DZIEN, RODZAJ_PRACY) VALUES (UUID(), @P0, @P1, 'ZO')", Inny, poczatek.AddDays(d));
			// An absence on the 1st of last month is seeded for Pracownik so that confirming that
			// day through the procedure must fail.
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(miesiac.Year, miesiac.Month, 1));
			var p = Zalogowany();
			p.Otworz("KOLKaP/ListaObecnosci.aspx");
			// With only his own rows shown, Pracownik has used 0 of 24 days, so his occasional
			// remote-work button is offered.
			p.Odeslij("KOLKaP/ListaObecnosci.aspx", "ddlRok", miesiac.Year.ToString(), "ddlMiesiac", miesiac.Month.ToString(), "__EVENTTARGET", "btnOdswiez",
				"cbTylkoWlasne", "on", "cbDniWolne", "on");
			Assert.Contains("Wykorzystano 0 z 24", p.Strona);
			Assert.Contains("lbPracaZdalnaOkazjonalnaGrid", p.Strona);
			// Calls the insert procedure directly, outside the page, to assert on the error each
			// refused call raises: first Pracownik on his absence day, then the same call with
			// Inny's id.
			using (var db = new MySqlConnection(Kadry)) {
				db.Open();
				var cmd = new MySqlCommand("CALL LISTA_OBECNOSCI_BATCH(UUID(), @P0, @P1, 'S', 'INSERT')", db);
				cmd.Parameters.AddWithValue("@P0", Pracownik);
				cmd.Parameters.AddWithValue("@P1", new DateTime(miesiac.Year, miesiac.Month, 1));
				var e = Assert.Throws<MySqlException>(() => cmd.ExecuteNonQuery());
				Assert.Contains("absencję", e.Message);
				// Only the employee parameter changes; the command is reused with the same date.
				cmd.Parameters["@P0"].Value = Inny;
				e = Assert.Throws<MySqlException>(() => cmd.ExecuteNonQuery());
				Assert.Contains("tylko sam pracownik", e.Message);
			}
			// Neither refused call stored anything: Inny still has only his 24 seeded rows.
			Assert.Equal(24L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM LISTA_OBECNOSCI WHERE ID_PRACOWNIKA = @P0", Inny)));
			// the other employee, seen by the user with the right, has used his 24 days
			p.Odeslij("KOLKaP/ListaObecnosci.aspx", "ddlRok", miesiac.Year.ToString(), "ddlMiesiac", miesiac.Month.ToString(), "__EVENTTARGET", "btnOdswiez",
				"tbNazwisko", "Zmian");
			// Without the own-rows box and with a surname filter the list shows Inny, whose 24
			// used days leave him no occasional remote-work button.
			Assert.Contains("Zmianowa", p.Strona);
			Assert.DoesNotContain("lbPracaZdalnaOkazjonalnaGrid", p.Strona);
		}
	}

	/// <summary>
	/// Joins two field lists into a new array, the first list in front: Polacz({a,1},{b,2}) gives
	/// {a,1,b,2}. The pairs stay aligned only because each part holds whole name/value pairs.
	/// </summary>
	static string[] Polacz(string[] a, params string[] b) {
		var w = new string[a.Length + b.Length];
		a.CopyTo(w, 0);
		b.CopyTo(w, a.Length);
		return w;
	}

	const string Wykonawca = "46c00000-0000-4000-8000-000000000012";

	/// <summary>The menu's list of services provided (ListaObecnosciCP) of a person with a civil law contract (the user is
	/// him for this test): last month's day confirmed at the company's seat, then cancelled by the user with the right,
	/// the reason required.</summary>
	[Fact]
	public void ListaObecnosciCPPotwierdzonaIAnulowana() {
		lock (Zalozone) {
			BezHarmonogramu();
			// The civil-law list needs its option on and a third employee with a ZLECENIE contract
			// in the same unit; his contract and list rows are rebuilt on each run.
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'LISTA_OBECNOSCI_CP_WWW', 'T')", Firma);
			Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI) VALUES (@P0, @P1, 'Adam', 'Zleceniowy', '82030312345', 'H-3')", Wykonawca, Firma);
			Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA = @P0", Wykonawca);
			Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_MPZ) VALUES (UUID(), @P0, 'ZLECENIE', '2020-01-01', @P1)", Wykonawca, Jednostka);
			Sql("DELETE FROM LISTA_OBECNOSCI_CP WHERE ID_PRACOWNIKA = @P0", Wykonawca);
			// The user's link in this company is moved to the contractor for this test; the
			// finally block moves it back to Pracownik, on whom the own-rows views of the other
			// tests rely.
			Sql("UPDATE UZYTKOWNICY_FIRMY SET ID_KONTRAHENTA_PRACOWNIKA = @P0 WHERE ID_FIRMY = @P1", Wykonawca, Firma);
			try {
				var p = Zalogowany();
				p.Otworz("KOLKaP/Menu2.aspx");
				Assert.Matches("id=\"divListaObecnosciCP\"[^>]*display:block", p.Strona);
				p.Otworz("KOLKaP/ListaObecnosciCP.aspx");
				Assert.True(p.Kod == 200, p.Strona);
				Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
				Assert.DoesNotContain("Wykaz świadczenia usług przeznaczony", p.Strona);
				var miesiac = DateTime.Now.AddMonths(-1);
				// Here the own-rows box is part of every post's filter, so only the contractor's
				// days appear.
				string[] filtr = { "ddlRok", miesiac.Year.ToString(), "ddlMiesiac", miesiac.Month.ToString(), "cbTylkoWlasne", "on" };
				p.Odeslij("KOLKaP/ListaObecnosciCP.aspx", Polacz(filtr, "__EVENTTARGET", "btnOdswiez"));
				Assert.Contains("Zleceniowy", p.Strona);
				Assert.DoesNotContain("Grafikowy", p.Strona);
				var m = Regex.Match(p.Strona, "__doPostBack\\(&#39;(gvListy\\$ctl\\d+\\$lbPracaStacjonarnaGrid)&#39;");
				Assert.True(m.Success, "brak przycisku W siedzibie");
				p.Odeslij("KOLKaP/ListaObecnosciCP.aspx", Polacz(filtr, "__EVENTTARGET", m.Groups[1].Value));
				Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
				Assert.Contains("w siedzibie firmy", p.Strona);
				// The confirmed row is read back for its id and day, which the cancel form needs;
				// the page must expose the same id in the call that opens the reason dialog.
				string id = Wartosc("SELECT ID_OBECNOSCI FROM LISTA_OBECNOSCI_CP WHERE ID_PRACOWNIKA = @P0 AND RODZAJ_PRACY = 'S' AND ANULOWANA = 'N'", Wykonawca).ToString();
				string dzien = Convert.ToDateTime(Wartosc("SELECT DZIEN FROM LISTA_OBECNOSCI_CP WHERE ID_OBECNOSCI = @P0", id)).ToString("yyyy-MM-dd");
				Assert.Contains("OtworzOkienkoPowodAnulowania(&#39;" + id, p.Strona, StringComparison.OrdinalIgnoreCase);
				// The cancel is posted as the dialog's form would send it: the row id, the person,
				// the day as yyyy-MM-dd and the reason. An empty reason is refused with a message;
				// a given reason cancels the row, which is kept with ANULOWANA = 'T' and shown
				// with its reason.
				p.Odeslij("KOLKaP/ListaObecnosciCP.aspx", Polacz(filtr, "__EVENTTARGET", "btnAnulujTak", "tbIdObecnosci", id, "tbIdPForm", Wykonawca, "tbDataForm", dzien, "tbPowodAnulowania", ""));
				Assert.Contains("Nie uzupełniono powodu anulowania.", p.Tekst("lblError"));
				p.Odeslij("KOLKaP/ListaObecnosciCP.aspx", Polacz(filtr, "__EVENTTARGET", "btnAnulujTak", "tbIdObecnosci", id, "tbIdPForm", Wykonawca, "tbDataForm", dzien, "tbPowodAnulowania", "pomyłka"));
				Assert.Equal("T", Wartosc("SELECT ANULOWANA FROM LISTA_OBECNOSCI_CP WHERE ID_OBECNOSCI = @P0", id));
				Assert.Contains("anulowane: pomyłka", p.Strona);
			} finally {
				Sql("UPDATE UZYTKOWNICY_FIRMY SET ID_KONTRAHENTA_PRACOWNIKA = @P0 WHERE ID_FIRMY = @P1", Pracownik, Firma);
			}
		}
	}

	/// <summary>The calendar's 'Eksportuj': the month realised for the employee (HarmRealizuj): the schedule's days passed on,
	/// a working day with neither a schedule nor an absence reported and kept as an error for the errors' print, the month's
	/// work time counted (a day of absence not worked, the hours as overtime).</summary>
	[Fact]
	public void MiesiacZrealizowanyZBledamiICzasemPracy() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			// Earlier month totals of the employee are deleted so the single row read at the end
			// is the one this export writes.
			Sql("DELETE FROM CZAS_PRACY_MIESIAC WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, new DateTime(teraz.Year, teraz.Month, 10, 16, 0, 0), new DateTime(teraz.Year, teraz.Month, 10, 18, 0, 0));
			// The start is taken from the database clock rather than DateTime.Now, so it compares
			// against KIEDY on the same clock.
			var poczatek = Convert.ToDateTime(Wartosc("SELECT NOW()"));
			var p = KalendarzPracownika();
			// 'Eksportuj' on the calendar only redirects to HarmRealizuj for the calendar's year
			// and month; nothing is exported until btnRealizuj is posted there with both boxes
			// ticked.
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "btnExportuj", "Eksportuj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			string strona = "KOLKaP/HarmRealizuj.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month;
			// Substring(7) drops the seven characters of 'KOLKaP/', since the redirect is compared
			// without that prefix.
			Assert.EndsWith(strona.Substring(7), p.Przekierowanie);
			p.Otworz(strona);
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("Grafikowy", p.Tekst("lblPracownik"));
			p.Odeslij(strona, "btnRealizuj", "Eksportuj", "cbKartoteka", "on", "cbCzasPracy", "on");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			// Two schedule days (the 10th and 11th), one absence (the 11th) and one hours row (the
			// 10th, 16:00-18:00) are passed on.
			Assert.Contains("Wyeksportowano dni harmonogramu: 2.", p.Strona);
			Assert.Contains("Wyeksportowano absencje: 1.", p.Strona);
			Assert.Contains("Wyeksportowano godziny: 1.", p.Strona);
			// Finds the month's first weekday: the 1st unless it falls on a weekend, so a month
			// starting on a Saturday gives the 3rd. That day has no schedule and no absence, so
			// the export must report it.
			var roboczy = new DateTime(teraz.Year, teraz.Month, 1);
			while (roboczy.DayOfWeek == DayOfWeek.Saturday || roboczy.DayOfWeek == DayOfWeek.Sunday || roboczy.Day == 10 || roboczy.Day == 11) roboczy = roboczy.AddDays(1);
			string blad = "Brak harmonogramu w dniu roboczym " + roboczy.ToString("yyyy-MM-dd");
			Assert.Contains(blad, p.Strona);
			Assert.Equal("T", Wartosc("SELECT ZREALIZOWANY FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND DZIEN = @P1", Pracownik, new DateTime(teraz.Year, teraz.Month, 10)));
			// Expected totals: one day worked, the 10th, since the 11th is absence; 8.00 hours
			// from 08:00-16:00; 2.00 overtime from 16:00-18:00; one day of absence.
			Assert.Equal("1|8.00|2.00|1", Wartosc("SELECT CONCAT(DNI_PRZEPRACOWANE, '|', GODZINY_PRZEPRACOWANE, '|', GODZINY_NADLICZBOWE, '|', DNI_ABSENCJI) FROM CZAS_PRACY_MIESIAC WHERE ID_PRACOWNIKA = @P0 AND ROK = @P1 AND MIESIAC = @P2",
				Pracownik, teraz.Year, teraz.Month));
			// The export logs an HR_END row for the employee's month at or after the start read
			// above; exactly one means a single log row for this export.
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM ZWOLNIENIA_LEK_WYPLATY_LOG WHERE ID_PRACOWNIKA = @P0 AND ROK = @P1 AND MIESIAC = @P2 AND RODZAJ = 'HR_END' AND KIEDY >= @P3",
				Pracownik, teraz.Year, teraz.Month, poczatek)));
			// the errors kept with the month are printed
			p.Otworz("KOLKaP/HarmBledyWydruk.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month);
			Assert.Contains("Brak harmonogramu w dniu roboczym", p.Strona);
			Assert.Contains(roboczy.ToString("yyyy-MM-dd") + ".", p.Strona);
		}
	}

	/// <summary>The sick leave's payer: the employer for the first 33 days of sick leave in the year, ZUS after them.</summary>
	[Fact]
	public void ZwolnieniaLekarskie33DniPracodawcy() {
		lock (Zalozone) {
			BezHarmonogramu();
			const string L4 = "46c00000-0000-4000-8000-000000000032";
			Sql("REPLACE INTO S_ABSENCJI (ID_ABSENCJI, ID_FIRMY, KOD, NAZWA, ZWOLNIENIE_LEK) VALUES (@P0, @P1, 'L4', 'Zwolnienie lekarskie', 'T')", L4, Firma);
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES ('46c00000-0000-4000-8000-000000000050', @P0, @P1, '2031-01-20', '2031-01-31')", Pracownik, L4);
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES ('46c00000-0000-4000-8000-000000000051', @P0, @P1, '2031-02-01', '2031-02-28')", Pracownik, L4);
			// January's leave, the 20th to the 31st, is 12 days, all the employer's. February's 28
			// days would bring the year to 40, so the employer pays 21 more to reach 33 and ZUS
			// the remaining 7.
			Sql("CALL ZWOLNIENIA_LEK_WYPLATY_GENERUJ(@P0, @P1, 2031, 1)", Pracownik, Firma);
			Sql("CALL ZWOLNIENIA_LEK_WYPLATY_GENERUJ(@P0, @P1, 2031, 2)", Pracownik, Firma);
			Assert.Equal("12|0", Wartosc("SELECT CONCAT(DNI_PRACODAWCA, '|', DNI_ZUS) FROM ZWOLNIENIA_LEK_WYPLATY WHERE ID_ABSENCJI = '46c00000-0000-4000-8000-000000000050'"));
			Assert.Equal("21|7", Wartosc("SELECT CONCAT(DNI_PRACODAWCA, '|', DNI_ZUS) FROM ZWOLNIENIA_LEK_WYPLATY WHERE ID_ABSENCJI = '46c00000-0000-4000-8000-000000000051'"));
			// The generated payer rows are deleted here, as BezHarmonogramu does not clear that
			// table; the absences are left for BezHarmonogramu.
			Sql("DELETE FROM ZWOLNIENIA_LEK_WYPLATY WHERE ID_ABSENCJI IN ('46c00000-0000-4000-8000-000000000050', '46c00000-0000-4000-8000-000000000051')");
		}
	}

	/// <summary>The chosen days' details on the calendar ('Pokaż szczegóły'): the absence of the days listed; its 'Edytuj'
	/// changes its kind, its 'Usuń' deletes it.</summary>
	[Fact]
	public void AbsencjaZmienionaIUsunietaZeSzczegolowDni() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			const string Opieka = "46c00000-0000-4000-8000-000000000033";
			// A second kind is added so the edit has another kind to switch the absence to.
			Sql("REPLACE INTO S_ABSENCJI (ID_ABSENCJI, ID_FIRMY, KOD, NAZWA, POKAZ_WWW) VALUES (@P0, @P1, 'OP', 'Opieka nad dzieckiem', 'T')", Opieka, Firma);
			var teraz = DateTime.Now;
			string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
			var p = KalendarzPracownika();
			// The selection of the 10th and 11th is kept as a pair and reposted with each calendar
			// click, so each click acts on the same days.
			string[] dni = { "__WYBRANE", "tKal" + teraz.Year + "_" + mies + "ctl10|tKal" + teraz.Year + "_" + mies + "ctl11" };
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", Polacz(dni, "btnPokazSzczegoly", "Pokaż szczegóły"));
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.Contains("Urlop wypoczynkowy", p.Strona);
			// The pattern ends at the link's caption, so the 'Edytuj' and 'Usuń' links of the same
			// row are told apart by their text, whatever their ctl numbers.
			var edytuj = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgAbsencje\\$ctl\\d+\\$ctl\\d+)&#39;,&#39;&#39;\\)\">Edytuj<");
			Assert.True(edytuj.Success, "brak przycisku Edytuj");
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", Polacz(dni, "__EVENTTARGET", edytuj.Groups[1].Value));
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("HarmAbsencjeSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
			p.Otworz("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=EDYTUJ");
			// The edited absence covers only the 11th, so its range reads '1 dzień'.
			Assert.Contains("1 dzień", p.Tekst("lblPrzedzialy"));
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=EDYTUJ", "ddlAbsencje", Opieka, "btnZapisz", "Zapisz");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			// The employee has one absence, so the single value read is the edited row's kind.
			Assert.Equal(Opieka, Wartosc("SELECT ID_ABSENCJI_SLOWNIK FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik).ToString());

			p.Otworz("KOLKaP/HarmHarmonogram.aspx");
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", Polacz(dni, "btnPokazSzczegoly", "Pokaż szczegóły"));
			Assert.Contains("Opieka nad dzieckiem", p.Strona);
			var usun = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgAbsencje\\$ctl\\d+\\$ctl\\d+)&#39;,&#39;&#39;\\)\">Usuń<");
			Assert.True(usun.Success, "brak przycisku Usuń");
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", Polacz(dni, "__EVENTTARGET", usun.Groups[1].Value));
			Assert.EndsWith("HarmAbsencjeSzczegoly.aspx?AKCJA=USUN", p.Przekierowanie);
			// Deleting goes through the details page in USUN mode, which shows btnUsun; posting it
			// removes the only absence.
			p.Otworz("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=USUN");
			Assert.Contains("id=\"btnUsun\"", p.Strona);
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=USUN", "btnUsun", "Usuń");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik)));
		}
	}

	/// <summary>The calendar's 'Sprawdź': the month's working days with neither a schedule nor an absence, and hours on a day of
	/// absence, shown in the message box.</summary>
	[Fact]
	public void SprawdzenieMiesiacaNaKalendarzu() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
			// The 11th gets both an absence and hours, which the check reports as an error. The
			// 10th has a schedule, so it must not be reported as missing one, while the weekdays
			// without one are.
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, new DateTime(teraz.Year, teraz.Month, 11, 16, 0, 0), new DateTime(teraz.Year, teraz.Month, 11, 18, 0, 0));
			var p = KalendarzPracownika();
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "btnSprawdz", "Sprawdź");
			Assert.True(p.Kod == 200, p.Strona);
			// 'Sprawdź' answers 200 with its messages in the page; the error names the day and the
			// hours' code N50.
			Assert.Contains("Błąd: " + new DateTime(teraz.Year, teraz.Month, 11).ToString("yyyy-MM-dd") + " - Godziny N50 w dniu absencji.", p.Strona);
			Assert.Contains("Brak harmonogramu w dniu roboczym.", p.Strona);
			Assert.DoesNotContain(new DateTime(teraz.Year, teraz.Month, 10).ToString("yyyy-MM-dd") + " - Brak harmonogramu", p.Strona);
		}
	}

	/// <summary>Hours changed from the chosen days' details: the new time saved; an end before the start is refused.</summary>
	[Fact]
	public void GodzinyZmienioneZeSzczegolowDni() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
			// The 16:00-18:00 row is the only hours row in the 10th's details, so the first
			// 'Edytuj' link of that grid opens it.
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, new DateTime(teraz.Year, teraz.Month, 10, 16, 0, 0), new DateTime(teraz.Year, teraz.Month, 10, 18, 0, 0));
			var p = KalendarzPracownika();
			string[] dni = { "__WYBRANE", "tKal" + teraz.Year + "_" + mies + "ctl10" };
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", Polacz(dni, "btnPokazSzczegoly", "Pokaż szczegóły"));
			Assert.Contains("Nadgodziny 50%", p.Strona);
			var edytuj = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgGodziny\\$ctl\\d+\\$ctl\\d+)&#39;,&#39;&#39;\\)\">Edytuj<");
			Assert.True(edytuj.Success, "brak przycisku Edytuj");
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", Polacz(dni, "__EVENTTARGET", edytuj.Groups[1].Value));
			Assert.EndsWith("HarmGodzinySzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
			p.Otworz("KOLKaP/HarmGodzinySzczegoly.aspx?AKCJA=EDYTUJ");
			Assert.True(p.Kod == 200, p.Strona);
			// 16:00 to 18:00 is shown as '2h 0min'.
			Assert.Contains("2h 0min", p.Tekst("lblPrzedzialy"));
			// 19:00 to 17:00 is refused and the page sent back; 17:00 to 20:00 is then saved and
			// read back as HH:mm.
			p.Odeslij("KOLKaP/HarmGodzinySzczegoly.aspx?AKCJA=EDYTUJ", "ddlGodziny", Nadgodziny, "ddlGodzinaOd", "19", "ddlMinutyOd", "00", "ddlGodzinyDo", "17", "ddlMinutyDo", "00", "btnZapisz", "Zapisz");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Godzina zakończenia musi być późniejsza niż godzina rozpoczęcia", p.Strona);
			p.Odeslij("KOLKaP/HarmGodzinySzczegoly.aspx?AKCJA=EDYTUJ", "ddlGodziny", Nadgodziny, "ddlGodzinaOd", "17", "ddlMinutyOd", "00", "ddlGodzinyDo", "20", "ddlMinutyDo", "00", "btnZapisz", "Zapisz");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			Assert.Equal("17:00-20:00", Wartosc("SELECT CONCAT(DATE_FORMAT(DATA_OD, '%H:%i'), '-', DATE_FORMAT(DATA_DO, '%H:%i')) FROM GODZINY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik));
		}
	}

	/// <summary>A sick leave added with its certificate: the certificate's fields kept with the absence.</summary>
	[Fact]
	public void ZwolnienieLekarskieZDanymiZaswiadczenia() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			const string L4 = "46c00000-0000-4000-8000-000000000032";
			Sql("REPLACE INTO S_ABSENCJI (ID_ABSENCJI, ID_FIRMY, KOD, NAZWA, ZWOLNIENIE_LEK) VALUES (@P0, @P1, 'L4', 'Zwolnienie lekarskie', 'T')", L4, Firma);
			var p = KalendarzPracownika();
			WybraneDni(p, "btnDodajAbsencje", "Dodaj absencję", "HarmAbsencjeSzczegoly.aspx", 10, 11);
			// Posting the dropdown's own name as __EVENTTARGET stands for its change event; with
			// the sick-leave kind chosen the page then offers btnZwolnienie for the certificate's
			// fields.
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ", "ddlAbsencje", L4, "__EVENTTARGET", "ddlAbsencje");
			Assert.Contains("id=\"btnZwolnienie\"", p.Strona);
			// The certificate's fields travel with the save. The read-back joins them in this
			// order: series, number, ZAKLAD from ddlZwlUbezpieczony, LICZBA_DNI from
			// tbNiezdolnosc, WSKAZANIA_1, the doctor's surname and the issue date. The doctor's
			// first name is sent but not checked.
			p.Odeslij("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ", "ddlAbsencje", L4, "tbSeria", "ZA", "tbNumer", "1234567", "ddlZwlUbezpieczony", "1",
				"tbNiezdolnosc", "2", "ddlZwlWskazaniaLekarskie", "2", "tbImieLek", "Jan", "tbNazwiskoLek", "Lekarski", "tbDataWystawienia", "2026-01-05", "btnDodaj", "Dodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError") + p.Tekst("lblWynik"));
			Assert.Equal("ZA|1234567|1|2|2|Lekarski|2026-01-05", Wartosc("SELECT CONCAT(SERIA_ZWOLNIENIA, '|', NR_ZWOLNIENIA, '|', ZAKLAD, '|', LICZBA_DNI, '|', WSKAZANIA_1, '|', NAZWISKO_LEK, '|', DATE(DATA_WYSTAWIENIA)) FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik));
		}
	}

	/// <summary>The menu's link (collective export or card) followed, the two employees ticked on the picker
	/// (HarmRealizujZbiorczoPracownicyWybierz) and 'Dalej' pressed: the page it leads to, opened. Nothing ticked shows its
	/// message.</summary>
	static void WybraniPracownicy(GardaRiaPrzegladarka p, string link, string cel) {
		var teraz = DateTime.Now;
		p.Otworz("KOLKaP/Menu2.aspx");
		// Finds the menu link by its id and takes its href, which must lead to the picker;
		// HtmlDecode turns &amp; in the query back into & before the page is opened.
		var m = Regex.Match(p.Strona, "id=\"" + link + "\"[^>]*href=\"(HarmRealizujZbiorczoPracownicyWybierz\\.aspx[^\"]*)\"");
		Assert.True(m.Success, "brak linku " + link);
		string strona = "KOLKaP/" + System.Net.WebUtility.HtmlDecode(m.Groups[1].Value);
		p.Otworz(strona);
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
		// 'Dalej' with nothing ticked must keep the user on the picker with its message.
		p.Odeslij(strona, "btnWybierz", "Dalej");
		Assert.Contains("Nie wybrano pracowników.", p.Tekst("lblError"));
		var pola = new System.Collections.Generic.List<string>();
		foreach (var nazwisko in new[] { "Grafikowy", "Zmianowa" }) {
			// Finds each employee's checkbox by its row: under Singleline the part (?:(?!</tr>).)*
			// may cross newlines but never a row's end, so the captured name belongs to the row
			// whose cell holds that surname.
			var w = Regex.Match(p.Strona, "name=\"(dgPracownicy\\$ctl\\d+\\$cbWybrany)\"(?:(?!</tr>).)*<td>" + nazwisko + "</td>", RegexOptions.Singleline);
			Assert.True(w.Success, "brak pracownika " + nazwisko);
			// Each checkbox name is followed by 'on', the value a ticked box posts.
			pola.Add(w.Groups[1].Value);
			pola.Add("on");
		}
		pola.Add("btnWybierz");
		pola.Add("Dalej");
		p.Odeslij(strona, pola.ToArray());
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// The redirect carries the current year and month; the target page is then opened with
		// them.
		Assert.EndsWith(cel + "?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month, p.Przekierowanie);
		p.Otworz("KOLKaP/" + cel + "?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month);
		Assert.True(p.Kod == 200, p.Strona);
	}

	/// <summary>The two employees' schedules of this month: days 10 and 11 (an absence on the 11th) and day 10 07:00-13:30.</summary>
	static void DwaHarmonogramy() {
		BezHarmonogramu();
		// Clears five tables for both employees, month totals included, so rows from earlier
		// exports do not remain; the table names come only from this fixed list, while the ids
		// stay parameters.
		foreach (var t in new[] { "HARMONOGRAMY_PRACOWNIKOW", "HARM_BLEDY", "ABSENCJE_PRACOWNIKOW", "GODZINY_PRACOWNIKOW", "CZAS_PRACY_MIESIAC" })
			Sql("DELETE FROM " + t + " WHERE ID_PRACOWNIKA IN (@P0, @P1)", Pracownik, Inny);
		SlownikiIHarmonogram();
		var teraz = DateTime.Now;
		Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
			Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
		// Inny's single day runs 07:00-13:30, which counts as 6.50 hours, or 6:30 on the cards.
		Sql("INSERT INTO HARMONOGRAMY_PRACOWNIKOW (ID_POZYCJI, ID_PRACOWNIKA, DZIEN, GODZINA_ROZPOCZECIA, GODZINA_ZAKONCZENIA) VALUES (UUID(), @P0, @P1, @P2, @P3)",
			Inny, new DateTime(teraz.Year, teraz.Month, 10), new DateTime(teraz.Year, teraz.Month, 10, 7, 0, 0), new DateTime(teraz.Year, teraz.Month, 10, 13, 30, 0));
	}

	/// <summary>The menu's collective export: the employees chosen on the picker, their month realised by the rules of
	/// HarmRealizuj for each (the schedule's days passed on, a working day without a schedule an error kept for the print, the
	/// work time counted).</summary>
	[Fact]
	public void EksportZbiorczyWybranychPracownikow() {
		lock (Zalozone) {
			DwaHarmonogramy();
			var teraz = DateTime.Now;
			var p = Zalogowany();
			WybraniPracownicy(p, "hlHarmonogramEksportZbiorczo", "HarmRealizujZbiorczo.aspx");
			Assert.Contains("Grafikowy Tomasz", p.Tekst("lblNazwiska"));
			Assert.Contains("Zmianowa Ewa", p.Strona);
			// Both boxes are ticked as on HarmRealizuj; the result page lists each employee with
			// his own counts: 2 schedule days for Pracownik, 1 for Inny.
			p.Odeslij("KOLKaP/HarmRealizujZbiorczo.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month, "btnRealizuj", "Eksportuj", "cbKartoteka", "on", "cbCzasPracy", "on");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			Assert.Contains("Pracownik: Grafikowy Tomasz", p.Strona);
			Assert.Contains("Pracownik: Zmianowa Ewa", p.Strona);
			Assert.Contains("Wyeksportowano dni harmonogramu: 2.", p.Strona);
			Assert.Contains("Wyeksportowano dni harmonogramu: 1.", p.Strona);
			// Pracownik: the 10th worked for 8.00 hours, no hours rows so 0.00 overtime, and the
			// 11th as one absence day. Inny: one day of 6.50 hours with no absence.
			Assert.Equal("1|8.00|0.00|1", Wartosc("SELECT CONCAT(DNI_PRZEPRACOWANE, '|', GODZINY_PRZEPRACOWANE, '|', GODZINY_NADLICZBOWE, '|', DNI_ABSENCJI) FROM CZAS_PRACY_MIESIAC WHERE ID_PRACOWNIKA = @P0 AND ROK = @P1 AND MIESIAC = @P2",
				Pracownik, teraz.Year, teraz.Month));
			Assert.Equal("1|6.50|0.00|0", Wartosc("SELECT CONCAT(DNI_PRZEPRACOWANE, '|', GODZINY_PRZEPRACOWANE, '|', GODZINY_NADLICZBOWE, '|', DNI_ABSENCJI) FROM CZAS_PRACY_MIESIAC WHERE ID_PRACOWNIKA = @P0 AND ROK = @P1 AND MIESIAC = @P2",
				Inny, teraz.Year, teraz.Month));
			Assert.Equal("T", Wartosc("SELECT ZREALIZOWANY FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Inny));
			// Inny has a schedule only on the 10th, so at least one other weekday of the month is
			// stored as a missing-schedule error.
			Assert.True(Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM HARM_BLEDY WHERE ID_PRACOWNIKA = @P0 AND OPIS LIKE 'Brak harmonogramu w dniu roboczym%'", Inny)) > 0);
			// the errors kept for the chosen employees printed together: as PDF through brineBex ('Drukuj błędy'), and on screen
			p.Odeslij("KOLKaP/HarmRealizujZbiorczo.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month, "btnDrukuj", "Drukuj błędy");
			Assert.True(p.Kod == 200, p.Strona);
			// 'Drukuj błędy' answers with the PDF itself in the same response; the on-screen print
			// is a separate page.
			Assert.True(p.Strona.StartsWith("%PDF"), p.Tekst("lblError"));
			p.Otworz("KOLKaP/HarmBledyZbiorczoWydruk.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month);
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("Brak harmonogramu w dniu roboczym", p.Strona);
			Assert.Contains("Zmianowa", p.Strona);
			Assert.Contains("Grafikowy", p.Strona);
		}
	}

	/// <summary>The menu's collective attendance card: a card for each employee chosen with the month's figures: from the
	/// schedule as entered (marked as not realised), then, the month realised, from what was passed on.</summary>
	[Fact]
	public void KartaEwidencjiZbiorczoWybranychPracownikow() {
		lock (Zalozone) {
			DwaHarmonogramy();
			var teraz = DateTime.Now;
			var p = Zalogowany();
			WybraniPracownicy(p, "hlHarmonogramKartaZbiorczo", "HarmKartaEwidencjiZbiorczoWydruk2.aspx");
			Assert.DoesNotContain("Błąd", p.Strona);
			// One card per chosen employee: the heading appears twice, and both cards carry the
			// mark that the data were not exported yet.
			Assert.Equal(2, Regex.Matches(p.Strona, "Miesięczna karta ewidencji czasu pracy").Count);
			Assert.Contains("Grafikowy<br />Tomasz", p.Strona);
			Assert.Contains("Zmianowa<br />Ewa", p.Strona);
			Assert.Contains("H-2", p.Strona);
			Assert.Equal(2, Regex.Matches(p.Strona, "wydruk z danych nie wyeksportowanych").Count);
			// hours worked: 8:00 on the 10th (the 11th is a day of leave), 6:30 of the other employee; the leave's code and its day
			Assert.Contains("<div class='WydrukSuma'><br />8:00</div>", p.Strona);
			Assert.Contains("<div class='WydrukSuma'><br />6:30</div>", p.Strona);
			Assert.Contains("<div class='WydrukAbsencjeKod'>UW</div><div class='WydrukAbsencjeNazwa'>Urlop wypoczynkowy</div><div class='WydrukAbsencjeDni'>1", p.Strona);

			// the month realised: the card read from what was passed on, no longer marked
			foreach (var id in new[] { Pracownik, Inny }) {
				var od = new DateTime(teraz.Year, teraz.Month, 1);
				// The realisation runs directly for each employee over the whole month:
				// od.AddMonths(1).AddDays(-1) is the month's last day, 28 February 2031 for
				// February or 31 March for March. The cards then read the exported data, lose the
				// mark and keep the same totals.
				Sql("CALL HARM_HARMONOGRAM_REALIZUJ(@P0, @P1, @P2)", id, od, od.AddMonths(1).AddDays(-1));
				Sql("CALL HARM_ABSENCJE_REALIZUJ(@P0, @P1, @P2)", id, od, od.AddMonths(1).AddDays(-1));
				Sql("CALL CZAS_PRACY_OBLICZ(@P0, @P1, @P2, @P3)", id, Firma, teraz.Year, teraz.Month);
			}
			p.Otworz("KOLKaP/HarmKartaEwidencjiZbiorczoWydruk2.aspx?ROK=" + teraz.Year + "&MIESIAC=" + teraz.Month);
			Assert.DoesNotContain("wydruk z danych nie wyeksportowanych", p.Strona);
			Assert.Contains("<div class='WydrukSuma'><br />8:00</div>", p.Strona);
			Assert.Contains("<div class='WydrukSuma'><br />6:30</div>", p.Strona);
			Assert.Contains("<div class='WydrukAbsencjeKod'>UW</div>", p.Strona);
		}
	}

	/// <summary>The chosen days' details (HarmSzczegoly, opened with the days chosen on the calendar): the schedule, the
	/// absences and the hours of the days; an absence's 'Edytuj' opens it for editing.</summary>
	[Fact]
	public void SzczegolyWybranychDni() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 11));
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, new DateTime(teraz.Year, teraz.Month, 10, 16, 0, 0), new DateTime(teraz.Year, teraz.Month, 10, 18, 0, 0));
			var p = KalendarzPracownika();
			// The days are chosen through the add-schedule button only to store the selection; the
			// add page is left unused and HarmSzczegoly opened with the same days.
			WybraneDni(p, "btnDodajHarmonogram", "Dodaj harmonogram", "HarmHarmonogramSzczegoly.aspx", 10, 11);
			p.Otworz("KOLKaP/HarmSzczegoly.aspx");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Contains("<span id=\"lblError\"></span>", p.Strona);
			// 'Harmonogram (2)' counts the two seeded days; the 10th's row shows its date followed
			// by 08:00.
			Assert.Contains("Harmonogram (2)", p.Strona);
			Assert.Contains(new DateTime(teraz.Year, teraz.Month, 10).ToString("yyyy-MM-dd") + " 08:00", p.Strona);
			Assert.Contains("Urlop wypoczynkowy", p.Strona);
			Assert.Contains("Nadgodziny 50%", p.Strona);
			var edytuj = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgAbsencje\\$ctl\\d+\\$ctl\\d+)&#39;,&#39;&#39;\\)\">Edytuj<");
			Assert.True(edytuj.Success, "brak przycisku Edytuj");
			p.Odeslij("KOLKaP/HarmSzczegoly.aspx", "__EVENTTARGET", edytuj.Groups[1].Value);
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("HarmAbsencjeSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
			p.Otworz("KOLKaP/HarmAbsencjeSzczegoly.aspx?AKCJA=EDYTUJ");
			Assert.Contains("1 dzień", p.Tekst("lblPrzedzialy"));
		}
	}

	/// <summary>The rows of a statement (a procedure's result set), a row a line with its columns joined by '|'.</summary>
	static string Wiersze(string sql, params object[] wartosci) {
		// Allow User Variables=true lets a statement use session variables such as @k that are not
		// command parameters; without it MySqlConnector refuses them.
		using (var db = new MySqlConnection(Kadry + ";Allow User Variables=true")) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			// Values bind by position: the first is @P0, the next @P1.
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@P" + i, wartosci[i]);
			var w = new System.Text.StringBuilder();
			using (var r = cmd.ExecuteReader())
				while (r.Read()) {
					// Columns are joined by '|', NULL becomes empty and values are formatted with
					// the invariant culture, so decimals use a dot: a row 2031, 3, NULL gives
					// '2031|3|'. Every row ends with a newline, and a statement returning no rows
					// gives an empty string, which tests compare with "".
					for (int k = 0; k < r.FieldCount; k++) w.Append(k == 0 ? "" : "|").Append(r.IsDBNull(k) ? "" : Convert.ToString(r.GetValue(k), System.Globalization.CultureInfo.InvariantCulture));
					w.Append('\n');
				}
			return w.ToString();
		}
	}

	/// <summary>
	/// Monday, Tuesday and Wednesday of the first full week of March 2031, at midnight; hours are
	/// added to them for times.
	/// </summary>
	static readonly DateTime Pon = new DateTime(2031, 3, 3), Wt = new DateTime(2031, 3, 4), Sr = new DateTime(2031, 3, 5);

	/// <summary>A schedule of 8 hours on Monday to Wednesday of March 2031.</summary>
	static void HarmonogramMarzec2031() {
		BezHarmonogramu();
		SlownikiIHarmonogram();
		// SlownikiIHarmonogram also adds the current month's 10th and 11th; deleting the schedule
		// again leaves only the three March days below.
		Sql("DELETE FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik);
		foreach (var d in new[] { Pon, Wt, Sr })
			Sql("INSERT INTO HARMONOGRAMY_PRACOWNIKOW (ID_POZYCJI, ID_PRACOWNIKA, DZIEN, GODZINA_ROZPOCZECIA, GODZINA_ZAKONCZENIA) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, d, d.AddHours(8), d.AddHours(16));
	}

	/// <summary>The month's work time: nominal 8 h a working day; planned the schedule's days; worked the planned days less the
	/// days of absence, with the hours worked; the hours to settle are the worked hours.</summary>
	[Fact]
	public void WymiarPracy_NominalnyPlanowanyPrzepracowany() {
		lock (Zalozone) {
			HarmonogramMarzec2031();
			// With Tuesday's absence and Wednesday's 16:00-18:00 overtime the expected row
			// follows: March 2031 has 21 weekdays, so 168.00 nominal hours; three 8-hour days give
			// 24.00 planned; less Tuesday, 2 days worked, 16 hours plus 2 overtime make 18.00.
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P2)", Pracownik, Urlop, Wt);
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, Sr.AddHours(16), Sr.AddHours(18));
			// ROK|MIESIAC|DNI_NOM|GODZINY_NOM|DNI_PLAN|GODZINY_PLAN|DNI_PRAC|GODZINY_PRAC|GODZINY_ROZLICZONE|GODZINY_DO_ROZLICZENIA
			Assert.StartsWith("2031|3|21|168.00|3|24.00|2|18.00|0.00|2.00|", Wiersze("CALL HARM_WYMIAR_PRACY(@P0, 2031, 3, 'N')", Pracownik));
		}
	}

	/// <summary>The checks before saving: a schedule over 13 hours a day and hours overlapping the day's hours are warnings
	/// (OSTRZ, may be saved despite); an absence ending before it starts blocks; an absence on a working day without a schedule
	/// is a warning.</summary>
	[Fact]
	public void Sprawdzenia_13Godzin_NakladajaceSieGodziny_Absencje() {
		lock (Zalozone) {
			HarmonogramMarzec2031();
			// 06:00-20:00 is 14 hours, over 13, so the check returns a row ending HG_13H|OSTRZ;
			// 06:00-19:00 is exactly 13 and returns no rows.
			Assert.Contains("|HG_13H|OSTRZ", Wiersze("CALL HARM_HARMONOGRAM_SPRAWDZ(NULL, @P0, @P1, @P1, @P2, @P3, 'N', 'N', NULL)",
				Pracownik, new DateTime(2031, 3, 10), new DateTime(2031, 3, 10, 6, 0, 0), new DateTime(2031, 3, 10, 20, 0, 0)));
			Assert.Equal("", Wiersze("CALL HARM_HARMONOGRAM_SPRAWDZ(NULL, @P0, @P1, @P1, @P2, @P3, 'N', 'N', NULL)",
				Pracownik, new DateTime(2031, 3, 10), new DateTime(2031, 3, 10, 6, 0, 0), new DateTime(2031, 3, 10, 19, 0, 0)));

			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, Pon.AddHours(16), Pon.AddHours(18));
			// 17:00-19:00 overlaps Monday's 16:00-18:00 and gives the HG_GISTN warning quoting
			// them; 18:00-19:00 starts where they end and passes.
			Assert.Matches("ma już godziny 16:00-18:00\\.\\|[^|]*\\|HG_GISTN\\|OSTRZ", Wiersze("CALL HARM_GODZINY_SPRAWDZ(NULL, @P0, @P1, NULL, NULL, @P2, @P3, NULL)",
				Nadgodziny, Pracownik, Pon.AddHours(17), Pon.AddHours(19)));
			Assert.Equal("", Wiersze("CALL HARM_GODZINY_SPRAWDZ(NULL, @P0, @P1, NULL, NULL, @P2, @P3, NULL)", Nadgodziny, Pracownik, Pon.AddHours(18), Pon.AddHours(19)));

			// An absence from Tuesday to Monday ends before it starts: HA_KON with BLOK, a row
			// that cannot be saved despite.
			Assert.Contains("|HA_KON|BLOK", Wiersze("CALL HARM_ABSENCJE_SPRAWDZ(NULL, @P0, @P1, @P2, @P3, NULL)", Urlop, Pracownik, Wt, Pon));
			// Wednesday to Thursday: Wednesday has a schedule and Thursday the 6th has none, so
			// only the 6th is named in the HA_HARM warning.
			string bezHarmonogramu = Wiersze("CALL HARM_ABSENCJE_SPRAWDZ(NULL, @P0, @P1, @P2, @P3, NULL)", Urlop, Pracownik, Sr, new DateTime(2031, 3, 6));
			Assert.Matches("Dzień 2031-03-06 nie ma harmonogramu\\.\\|[^|]*\\|HA_HARM\\|OSTRZ", bezHarmonogramu);
			Assert.DoesNotContain("2031-03-05 nie ma", bezHarmonogramu);
		}
	}

	/// <summary>The realisation's errors: an absence on a free day of the schedule and hours on a day of absence; the remote work
	/// days of the attendance list copied to the records (not when only shown).</summary>
	[Fact]
	public void Realizacja_AbsencjaWDniuWolnym_GodzinyWDniuAbsencji_ZdalnePrzepisane() {
		lock (Zalozone) {
			HarmonogramMarzec2031();
			// Monday becomes a free day of the schedule, so the Monday-Tuesday absence is exported
			// once but reported for Monday, and Tuesday's hours fall on a day of absence.
			Sql("UPDATE HARMONOGRAMY_PRACOWNIKOW SET DZIEN_WOLNY = 'T' WHERE ID_PRACOWNIKA = @P0 AND DZIEN = @P1", Pracownik, Pon);
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)", Pracownik, Urlop, Pon, Wt);
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, Wt.AddHours(16), Wt.AddHours(18));
			var od = new DateTime(2031, 3, 1);
			var koniec = new DateTime(2031, 3, 31);
			// Each realisation returns a summary row flagged N and then an error row flagged T.
			Assert.Equal("N|Wyeksportowano absencje: 1.\nT|Absencja UW w dniu wolnym 2031-03-03.\n", Wiersze("CALL HARM_ABSENCJE_REALIZUJ(@P0, @P1, @P2)", Pracownik, od, koniec));
			Assert.Equal("N|Wyeksportowano godziny: 1.\nT|Godziny N50 w dniu absencji 2031-03-04.\n", Wiersze("CALL HARM_GODZINY_REALIZUJ(@P0, @P1, @P2)", Pracownik, od, koniec));
			Assert.Equal("T", Wartosc("SELECT ZREALIZOWANA FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik));

			Sql("DELETE FROM LISTA_OBECNOSCI WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Sql("DELETE FROM PRACA_ZDALNA_DNI WHERE ID_PRACOWNIKA = @P0", Pracownik);
			// A ZO Wednesday and an S Thursday: with 'T' nothing reaches PRACA_ZDALNA_DNI, with
			// 'N' only the ZO day is copied; @k is a session variable passed to the procedure.
			Sql("INSERT INTO LISTA_OBECNOSCI (ID_OBECNOSCI, ID_PRACOWNIKA, DZIEN, RODZAJ_PRACY) VALUES (UUID(), @P0, @P1, 'ZO')", Pracownik, Sr);
			Sql("INSERT INTO LISTA_OBECNOSCI (ID_OBECNOSCI, ID_PRACOWNIKA, DZIEN, RODZAJ_PRACY) VALUES (UUID(), @P0, @P1, 'S')", Pracownik, new DateTime(2031, 3, 6));
			Wiersze("CALL LISTA_OBECNOSCI_PRZEPISZ_ZDALNE(@P0, @P1, @P2, 'T', @P3, @k)", Firma, od, koniec, Pracownik);
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM PRACA_ZDALNA_DNI WHERE ID_PRACOWNIKA = @P0", Pracownik)));
			Wiersze("CALL LISTA_OBECNOSCI_PRZEPISZ_ZDALNE(@P0, @P1, @P2, 'N', @P3, @k)", Firma, od, koniec, Pracownik);
			Assert.Equal("2031-03-05|ZO\n", Wiersze("SELECT DATE_FORMAT(DZIEN, '%Y-%m-%d'), RODZAJ_PRACY FROM PRACA_ZDALNA_DNI WHERE ID_PRACOWNIKA = @P0", Pracownik));
			// The list rows are deleted at the end; the copied day stays until this test deletes
			// it on its next run.
			Sql("DELETE FROM LISTA_OBECNOSCI WHERE ID_PRACOWNIKA = @P0", Pracownik);
		}
	}

	/// <summary>The waiting period (marked on the collective export): an employee whose first contract began less than 30 days
	/// before the month's end is named by the check; one employed for years is not named.</summary>
	[Fact]
	public void OkresWyczekiwania30Dni() {
		lock (Zalozone) {
			const string Nowy = "46c00000-0000-4000-8000-000000000013";
			Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI) VALUES (@P0, @P1, 'Jan', 'Nowozatrudniony', '90010112345', 'H-4')", Nowy, Firma);
			Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA = @P0", Nowy);
			// The new employee's only contract starts on 10 March 2031: at March's end that is 21
			// days, under 30, so he is named; at April's end it is 51 days and he is not.
			// Pracownik's contract is years older, so he is named in neither month.
			Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_MPZ) VALUES (UUID(), @P0, 'PRACA', '2031-03-10', @P1)", Nowy, Jednostka);
			try {
				// The employees to check are passed as an XML list of ID_PRACOWNIKA elements.
				string xml = "<Pracownicy><ID_PRACOWNIKA>" + Nowy + "</ID_PRACOWNIKA><ID_PRACOWNIKA>" + Pracownik + "</ID_PRACOWNIKA></Pracownicy>";
				Assert.Equal(Nowy + "\n", Wiersze("CALL OKRES_WYCZEKIWANIA_SPRAWDZ(@P0, @P1, 2031, 3)", xml, Firma));
				Assert.Equal("", Wiersze("CALL OKRES_WYCZEKIWANIA_SPRAWDZ(@P0, @P1, 2031, 4)", xml, Firma));
			} finally {
				Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA = @P0", Nowy);
				Sql("DELETE FROM PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Nowy);
			}
		}
	}

	/// <summary>A substitute chosen for a new substitution: the substitution's details lead to the picker, the employee ticked
	/// there comes back in the substitution's list of substitutes.</summary>
	[Fact]
	public void ZastepcaWybranyDlaZastepstwa() {
		lock (Zalozone) {
			var p = Zalogowany();
			// The substitution form opens in add mode; btnPracownicy leads to the shared picker
			// with ZRODLO naming the form to return to.
			p.Otworz("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=DODAJ");
			Assert.True(p.Kod == 200, p.Strona);
			p.Odeslij("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=DODAJ", "__EVENTTARGET", "btnPracownicy");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("HarmRealizujZbiorczoPracownicyWybierz.aspx?ZRODLO=ZastepstwaSzczegoly.aspx", p.Przekierowanie);
			string strona = "KOLKaP/HarmRealizujZbiorczoPracownicyWybierz.aspx?ZRODLO=ZastepstwaSzczegoly.aspx";
			p.Otworz(strona);
			var w = Regex.Match(p.Strona, "name=\"(dgPracownicy\\$ctl\\d+\\$cbWybrany)\"(?:(?!</tr>).)*<td>Zmianowa</td>", RegexOptions.Singleline);
			Assert.True(w.Success, p.Strona);
			// Ticking only Inny and pressing 'Dalej' returns to the form in ODSWIEZ mode, where he
			// is offered as an option under his id.
			p.Odeslij(strona, w.Groups[1].Value, "on", "btnWybierz", "Dalej");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("ZastepstwaSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
			p.Otworz("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=ODSWIEZ");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Matches("<option value=\"" + Inny + "\">Zmianowa Ewa</option>", p.Strona);
		}
	}

	/// <summary>The schedule of the days chosen on the calendar deleted: 'Usuń harmonogram' asks to confirm with the days' hours
	/// (the hidden confirm button pressed by the page's script), the confirmation deletes them; a realised day is kept.</summary>
	[Fact]
	public void HarmonogramUsunietyZWybranychDni() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
			var p = KalendarzPracownika();
			// The first press deletes nothing: it answers 200 with the day's hours and a script
			// call that would press the hidden confirm button.
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", "tKal" + teraz.Year + "_" + mies + "ctl10", "btnUsunHarmonigram", "Usuń harmonogram");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.True(p.Strona.Contains("<span id=\"lblError\"></span>"), p.Tekst("lblError"));
			Assert.Contains("usunConfirmClick('btnUsunHarmonogramConfirm')", p.Strona);
			Assert.Contains("function usunConfirmClick(", p.Strona);
			Assert.Matches("10 08:00 - [0-9-]+ 16:00", p.Strona);
			// The test posts the confirm button itself, as the script would; only the 10th goes,
			// leaving the 11th.
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "btnUsunHarmonogramConfirm", "Usuń");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik)));
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM HARMONOGRAMY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0 AND DAY(DZIEN) = 10", Pracownik)));
			// a day the month's realisation passed on is not deleted
			Sql("UPDATE HARMONOGRAMY_PRACOWNIKOW SET ZREALIZOWANY = 'T' WHERE ID_PRACOWNIKA = @P0", Pracownik);
			// With every row marked ZREALIZOWANY the 11th cannot be deleted, so the page gives its
			// message and no confirmation script.
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", "tKal" + teraz.Year + "_" + mies + "ctl11", "btnUsunHarmonigram", "Usuń harmonogram");
			Assert.Contains("Brak harmonogramów do usunięcia. (Miesiąc może być wyeksportowany)", p.Tekst("lblError"));
			Assert.DoesNotContain("usunConfirmClick('btnUsunHarmonogramConfirm')", p.Strona);
		}
	}

	/// <summary>The absences and the hours of the days chosen on the calendar deleted after the confirmation; a realised absence
	/// is kept.</summary>
	[Fact]
	public void AbsencjeIGodzinyUsunieteZWybranychDni() {
		lock (Zalozone) {
			BezHarmonogramu();
			SlownikiIHarmonogram();
			var teraz = DateTime.Now;
			string mies = (teraz.Month < 10 ? "0" : "") + teraz.Month;
			// The absence on the 10th is stored as realised, so the first delete finds none to
			// remove; once ZREALIZOWANA is set back to 'N', the same selection asks to confirm and
			// names the absence.
			Sql("INSERT INTO ABSENCJE_PRACOWNIKOW (ID_ABSENCJI, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, DATA_OD, DATA_DO, ZREALIZOWANA) VALUES (UUID(), @P0, @P1, @P2, @P2, 'T')",
				Pracownik, Urlop, new DateTime(teraz.Year, teraz.Month, 10));
			Sql("INSERT INTO GODZINY_PRACOWNIKOW (ID_GODZINY, ID_PRACOWNIKA, ID_GODZINY_SLOWNIK, DATA_OD, DATA_DO) VALUES (UUID(), @P0, @P1, @P2, @P3)",
				Pracownik, Nadgodziny, new DateTime(teraz.Year, teraz.Month, 10, 16, 0, 0), new DateTime(teraz.Year, teraz.Month, 10, 18, 0, 0));
			string dni = "tKal" + teraz.Year + "_" + mies + "ctl10|tKal" + teraz.Year + "_" + mies + "ctl11";
			var p = KalendarzPracownika();
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", dni, "btnUsunAbsencje", "Usuń absencje");
			Assert.Contains("absencji do usunięcia. (Miesiąc może być wyeksportowany)", p.Tekst("lblError"));
			Sql("UPDATE ABSENCJE_PRACOWNIKOW SET ZREALIZOWANA = 'N' WHERE ID_PRACOWNIKA = @P0", Pracownik);
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", dni, "btnUsunAbsencje", "Usuń absencje");
			Assert.Contains("usunConfirmClick('btnUsunAbsencjeConfirm')", p.Strona);
			Assert.Contains("Urlop wypoczynkowy", p.Strona);
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "btnUsunAbsencjeConfirm", "Usuń");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM ABSENCJE_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik)));
			// Hours follow the same two steps: the selection with btnUsunGodziny, then the confirm
			// button, which leaves the employee no hours.
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "__WYBRANE", dni, "btnUsunGodziny", "Usuń godziny");
			Assert.Contains("usunConfirmClick('btnUsunGodzinyConfirm')", p.Strona);
			p.Odeslij("KOLKaP/HarmHarmonogram.aspx", "btnUsunGodzinyConfirm", "Usuń");
			Assert.True(p.Kod == 200, p.Strona);
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM GODZINY_PRACOWNIKOW WHERE ID_PRACOWNIKA = @P0", Pracownik)));
		}
	}
}
