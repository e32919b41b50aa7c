/*
 * Drives the web pages for requests to add a position, as a logged-in user through an HTTP client,
 * with rows prepared in the database through Baza's Sql and Wartosc. The constructor seeds the
 * company, user, rights and functions once per run, then clears the user's LDAP log before every
 * test. Wniosek resets one request to the entered state under a fixed id. Zalogowany, OtworzListe,
 * Cel and OtworzWniosek chain the login, company choice, filter page, list row and details page,
 * and each step asserts the HTTP status it expects. The tests follow a request through editing,
 * sending, opinion, rejection, board acceptance, duties and pay-grade choice, then check the
 * stored columns with Pole.
 */
using System;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), requests for a new position: the list (Menu2's 'Wnioski o dodatkowe stanowisko', filtered on
/// AdmZatrudnienieFiltry), the request's details with its workflow, its duties and the pay grade picker, used from the
/// login page as a user would (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login) in a company of its
/// own made here, with the right KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_DOD_STAN and the functions AP (opinion) and ZA
/// (board).
/// </summary>
public class StanowiskaTests {
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	/// <summary>
	/// The company's fixed id keeps every row this class writes under one company, which ZalozDane
	/// replaces on each run.
	/// </summary>
	const string Firma = "f5100000-0000-4000-8000-000000000001";
	const string KthAltFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	const string Lista = "KOLKaP/AdmStanowiskaLista.aspx";
	const string Szczegoly = "KOLKaP/AdmStanowiskaSzczegoly.aspx";
	/// <summary>
	/// xUnit builds a new instance for every test, so the static flag makes the seeding run once.
	/// The lock makes the check and the set one step if constructors run on several threads.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;
	static string email;

	public StanowiskaTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		// The user's LDAP authorisation log is emptied before every test, so each login starts
		// without entries from earlier tests.
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	/// <summary>
	/// Builds a fixed Guid from a number padded to twelve digits. For example, Id(49) ends in
	/// 000000000049, and Wniosek(50)'s duty, Id(550), ends in 000000000550.
	/// </summary>
	static string Id(int n) { return "51000000-0000-4000-8000-" + n.ToString("000000000000"); }

	/// <summary>The LDAP entry of HR_TEST, the company with its right and functions, a unit and a pay grade.</summary>
	static void ZalozDane() {
		Baza.KontoLdap(Login, HasloLdap);

		// The user row is inserted only if missing, and an email is set only when it is empty. The
		// stored email is then read back, because the mail-queue checks count rows addressed to
		// it.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		Sql("UPDATE UZYTKOWNICY SET EMAIL = 'hr.test@hr.local' WHERE LOGIN = @P0 AND IFNULL(EMAIL, '') = ''", Login);
		email = Wartosc("SELECT EMAIL FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Stanowiska')", Firma, KthAltFirmy);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		// Links the user to the company with Id(49) as its employee contractor id.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Id(49));
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_DOD_STAN', 'T', 'T')", uzytkownik, Firma);
		// Both workflow functions are given to the same user, so one login can give the opinion
		// and also accept for the board.
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'AP')", uzytkownik, Firma);
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'ZA')", uzytkownik, Firma);
		// INSERT IGNORE writes these options as N only where the company has no row yet.
		// WERSJA_OBIEGOWKI below uses REPLACE, so it is forced to 2 on every run.
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE", "PRACOWNICY_AGENCYJNI" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2')", Firma);
		// The single unit Id(1) and pay grade Id(2) are what every request and the grade picker
		// refer to.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Techniczny', 'T')", Id(1), Firma);
		Sql("REPLACE INTO GRUPY_ZASZEREGOWANIA (ID_GRUPY_ZASZEREGOWANIA, ID_FIRMY, NAZWA, KOD, KWOTA_MIN, KWOTA_MAX) VALUES (@P0, @P1, 'Grupa V', 'G5', 5000, 7000)", Id(2), Firma);
	}

	/// <summary>A request of the company entered (not sent) with the name, and one duty.</summary>
	static string Wniosek(int n, string nazwa) {
		// The duties are deleted first, so the duty insert below, under the fixed id Id(n + 500),
		// does not clash with one left by an earlier run. REPLACE deletes and re-inserts the
		// request row, which clears any sending, opinion or acceptance dates stored before.
		Sql("DELETE FROM AK_STANOWISKA_OBOWIAZKI WHERE ID_WNIOSKU = @P0", Id(n));
		Sql("REPLACE INTO AK_STANOWISKA (ID_WNIOSKU, ID_FIRMY, ID_MPZ, NAZWA, KOD, OPIS, UZASADNIENIE, DATA_POWSTANIA, WPROWADZAJACY) VALUES (@P0, @P1, @P2, @P3, 'K1', 'Opis', 'Potrzebny', '2026-01-15', @P4)",
			Id(n), Firma, Id(1), nazwa, Login);
		Sql("INSERT INTO AK_STANOWISKA_OBOWIAZKI (ID_OBOWIAZKU, ID_WNIOSKU, NAZWA, TRESC) VALUES (@P0, @P1, 'Obowiązek pierwszy', 'Treść pierwsza')", Id(n + 500), Id(n));
		return Id(n);
	}

	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		// The login and the company choice must both answer with a redirect; otherwise the page's
		// error label is shown as the failure message.
		Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
		p.WybierzFirme(Firma);
		Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
		return p;
	}

	/// <summary>The postback target of the first grid control whose row holds the text.</summary>
	static string Cel(string strona, string tekstWiersza) {
		// Scans each table row lazily with Singleline, so a row spans several lines but never runs
		// past its own </tr>. The first row containing the text that also has a __doPostBack call
		// gives the target. The quote before the target may be HTML-encoded as &#39;, and the
		// target ends at the next quote or ampersand.
		foreach (Match w in Regex.Matches(strona, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
			if (w.Value.Contains(tekstWiersza)) {
				var m = Regex.Match(w.Value, "__doPostBack\\((?:'|&#39;)([^'&]*)");
				if (m.Success) return m.Groups[1].Value;
			}
		// Assert.Fail throws, so the return below is there only to satisfy the compiler.
		Assert.Fail(tekstWiersza + " nie ma na liście");
		return null;
	}

	/// <summary>The filters of position requests with every status (and the given fields), then the list.</summary>
	static void OtworzListe(GardaRiaPrzegladarka p, params string[] pola) {
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=STANOWISKA";
		p.Otworz(filtry);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		// The array holds the status 0 (every status) first, then the caller's field pairs, then
		// the refresh button as the event target. For example, pola of ddlStatus and DO_OPN gives
		// ddlStatus, 0, ddlStatus, DO_OPN, __EVENTTARGET, btnOdswiez.
		var wszystkie = new string[pola.Length + 4];
		wszystkie[0] = "ddlStatus"; wszystkie[1] = "0";
		pola.CopyTo(wszystkie, 2);
		wszystkie[pola.Length + 2] = "__EVENTTARGET"; wszystkie[pola.Length + 3] = "btnOdswiez";
		p.Odeslij(filtry, wszystkie);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		// After refreshing, the filter page must frame the list page, and only then is the list
		// opened itself.
		Assert.Contains("src=\"AdmStanowiskaLista.aspx\"", p.Strona);
		p.Otworz(Lista);
		// If the first open is answered with a redirect, the list is opened once more; a second
		// redirect fails the status assert.
		if (p.Kod == 302) p.Otworz(Lista);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
	}

	/// <summary>The request's row chosen on the list and its details opened with the edit (or view) button.</summary>
	static void OtworzWniosek(GardaRiaPrzegladarka p, string nazwa) {
		OtworzListe(p);
		p.Odeslij(Lista, "__EVENTTARGET", Cel(p.Strona, nazwa));
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		// The edit button's caption is read from the page and posted back unchanged, because the
		// page may label it for editing or for viewing.
		string przycisk = Regex.Match(p.Strona, "name=\"btnEdytuj\" value=\"([^\"]*)\"").Groups[1].Value;
		p.Odeslij(Lista, "btnEdytuj", przycisk);
		Assert.Equal(302, p.Kod);
		// Only the last path segment of the redirect, with its query, is kept and put under
		// KOLKaP/. For example, a Location ending /AdmStanowiskaSzczegoly.aspx?AKCJA=EDYTUJ opens
		// KOLKaP/AdmStanowiskaSzczegoly.aspx?AKCJA=EDYTUJ.
		p.Otworz("KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/') + 1));
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		// The details page must show the request's name in a field, which confirms the chosen row
		// was the intended one.
		Assert.Contains("value=\"" + nazwa + "\"", p.Strona);
	}

	/// <summary>
	/// The column name is put straight into the SQL. The tests expect null once the request row is
	/// gone, and DBNull.Value when the column is empty.
	/// </summary>
	static object Pole(string kolumna, string id) { return Wartosc("SELECT " + kolumna + " FROM AK_STANOWISKA WHERE ID_WNIOSKU = @P0", id); }

	[Fact]
	public void Lista_ZMenuIFiltrowStatusuIDaty() {
		Wniosek(10, "Stanowisko listowe");
		string wyslany = Wniosek(11, "Stanowisko wysłane");
		// Request 11 is marked as sent, and its creation date is moved before the start date of
		// the date filter below. The status filter then keeps only request 11, and the date filter
		// keeps only request 10.
		Sql("UPDATE AK_STANOWISKA SET DATA_WYSLANIA = NOW(), WYSYLAJACY = @P0, DATA_POWSTANIA = '2025-03-01' WHERE ID_WNIOSKU = @P1", Login, wyslany);
		var p = Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"AdmStanowiskaLista.aspx\"", p.Strona);

		OtworzListe(p);
		Assert.Contains("Stanowisko listowe", p.Strona);
		Assert.Contains("Stanowisko wysłane", p.Strona);
		Assert.Contains("Dział Techniczny", p.Strona);
		Assert.Contains("Do opinii administratora personalnego", p.Strona);

		OtworzListe(p, "ddlStatus", "DO_OPN");
		Assert.Contains("Stanowisko wysłane", p.Strona);
		Assert.DoesNotContain("Stanowisko listowe", p.Strona);

		OtworzListe(p, "tbDataOd", "2026-01-01");
		Assert.Contains("Stanowisko listowe", p.Strona);
		Assert.DoesNotContain("Stanowisko wysłane", p.Strona);
	}

	[Fact]
	public void Dodanie_EdycjaIUsuniecieWniosku() {
		// Rows from earlier runs are removed, so the lookup by name finds exactly the request this
		// test adds.
		Sql("DELETE FROM AK_STANOWISKA WHERE ID_FIRMY = @P0 AND NAZWA LIKE 'Nowe stanowisko%'", Firma);
		var p = Zalogowany();
		OtworzListe(p);
		p.Odeslij(Lista, "btnDodaj", "Dodaj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmStanowiskaSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
		string dodaj = Szczegoly + "?AKCJA=DODAJ";
		p.Otworz(dodaj);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		p.Odeslij(dodaj, "tbNazwa", "Nowe stanowisko", "tbKod", "NS1", "tbOpis", "Opis nowego", "tbUzasadnienie", "Rozwój", "tbDataPowstania", "2026-02-01", "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		string id = Wartosc("SELECT ID_WNIOSKU FROM AK_STANOWISKA WHERE ID_FIRMY = @P0 AND NAZWA = 'Nowe stanowisko'", Firma)?.ToString();
		Assert.NotNull(id);
		Assert.Equal("NS1", Pole("KOD", id));
		Assert.Equal(new DateTime(2026, 2, 1), Pole("DATA_POWSTANIA", id));

		OtworzWniosek(p, "Nowe stanowisko");
		// An entered, unsent request offers the send-for-opinion button.
		Assert.Contains("name=\"btnDoAkceptacji\"", p.Strona);
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "tbNazwa", "Nowe stanowisko zmienione", "tbOpis", "Opis zmieniony", "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("Opis zmieniony", Pole("OPIS", id));

		OtworzListe(p);
		// The renamed request's row is chosen first, because the delete button acts on the
		// selected row.
		p.Odeslij(Lista, "__EVENTTARGET", Cel(p.Strona, "Nowe stanowisko zmienione"));
		p.Odeslij(Lista, "btnUsun", "Usuń");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AKCJA=USUN", p.Przekierowanie);
		p.Otworz(Szczegoly + "?AKCJA=USUN");
		Assert.Contains("value=\"Usuń\"", p.Strona);
		// The delete page confirms with the same save button, captioned Usuń; posting it removes
		// the row, so Pole returns null.
		p.Odeslij(Szczegoly + "?AKCJA=USUN", "btnZapisz", "Usuń");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Null(Pole("NAZWA", id));
	}

	[Fact]
	public void Obieg_WyslanieOpiniaIAkceptacjaZarzadu_DodajeStanowiskoIKolejkujeMaile() {
		string id = Wniosek(20, "Stanowisko obiegowe");
		// Positions and queued mails from earlier runs are removed, so the counts below are
		// exactly 1.
		Sql("DELETE FROM STANOWISKA WHERE ID_FIRMY = @P0 AND NAZWA = 'Stanowisko obiegowe'", Firma);
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE TRESC LIKE '%Stanowisko obiegowe%'");
		var p = Zalogowany();

		OtworzWniosek(p, "Stanowisko obiegowe");
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "btnDoAkceptacji", "Wyślij do opinii");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.NotEqual(DBNull.Value, Pole("DATA_WYSLANIA", id));
		Assert.Equal(Login, Pole("WYSYLAJACY", id));
		// The seeded user holds the opinion function, so the mail asking for an opinion is
		// addressed to the user's own email.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = @P0 AND TEMAT = 'Wniosek o utworzenie stanowiska do opinii' AND TRESC LIKE '%Stanowisko obiegowe%'", email)));

		// the personnel administrator's opinion (AP)
		OtworzWniosek(p, "Stanowisko obiegowe");
		// Once the request is sent, the send button is gone and the opinion controls take its
		// place.
		Assert.DoesNotContain("name=\"btnDoAkceptacji\"", p.Strona);
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "tbOpiniaOpn", "Opinia pozytywna", "btnAkceptuj", "Zaopiniuj pozytywnie");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("Opinia pozytywna", Pole("OPINIA", id));
		Assert.NotEqual(DBNull.Value, Pole("DATA_OPINII", id));

		// the board's acceptance (ZA): the position is added to the company's positions, the sender gets a mail
		OtworzWniosek(p, "Stanowisko obiegowe");
		Assert.Contains("name=\"btnAkceptujOstatecznie\"", p.Strona);
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "btnAkceptujOstatecznie", "Zaakceptuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.NotEqual(DBNull.Value, Pole("DATA_AKCEPTACJI", id));
		// Board acceptance creates a company position and links it to the request through
		// ID_STANOWISKA; the join checks that it carries the request's code K1.
		Assert.Equal("K1", Wartosc("SELECT s.KOD FROM STANOWISKA s JOIN AK_STANOWISKA a ON a.ID_STANOWISKA = s.ID_STANOWISKA WHERE a.ID_WNIOSKU = @P0", id));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = @P0 AND TEMAT = 'Wniosek o utworzenie stanowiska zaakceptowany' AND TRESC LIKE '%Stanowisko obiegowe%'", email)));

		// accepted: only viewed, nothing to save
		OtworzWniosek(p, "Stanowisko obiegowe");
		Assert.DoesNotContain("name=\"btnZapisz\"", p.Strona);
	}

	[Fact]
	public void Odrzucenie_BezOpiniiPokazujeKomunikat_ZOpiniaOdrzuca() {
		string id = Wniosek(30, "Stanowisko odrzucane");
		Sql("UPDATE AK_STANOWISKA SET DATA_WYSLANIA = NOW(), WYSYLAJACY = @P0 WHERE ID_WNIOSKU = @P1", Login, id);
		var p = Zalogowany();
		OtworzWniosek(p, "Stanowisko odrzucane");
		// An empty opinion with the reject button keeps the page (200) and shows the message, and
		// no rejection date is stored.
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "tbOpiniaOpn", "", "btnOdrzuc", "Odrzuć");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Podaj opinię z powodem odrzucenia.", p.Tekst("lblError"));
		Assert.Equal(DBNull.Value, Pole("DATA_ODRZUCENIA_OPN", id));

		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "tbOpiniaOpn", "Zbędne stanowisko", "btnOdrzuc", "Odrzuć");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.NotEqual(DBNull.Value, Pole("DATA_ODRZUCENIA_OPN", id));
		// The status filter OPN_ODR lists the request once the opinion has rejected it.
		OtworzListe(p, "ddlStatus", "OPN_ODR");
		Assert.Contains("Stanowisko odrzucane", p.Strona);
	}

	[Fact]
	public void Szczegoly_ZlaDataIBrakNazwyPrzyWysylce() {
		string id = Wniosek(40, "Stanowisko z datą");
		var p = Zalogowany();
		OtworzWniosek(p, "Stanowisko z datą");
		// A month of 13 and a day of 45 fail the date check, and the stored creation date stays at
		// Wniosek's value.
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "tbDataPowstania", "2026-13-45", "btnZapisz", "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Zły format daty powstania", p.Tekst("lblError"));
		Assert.Equal(new DateTime(2026, 1, 15), Pole("DATA_POWSTANIA", id));

		// The valid date is sent back with the empty name, so the name check is the one that stops
		// sending, and DATA_WYSLANIA stays empty.
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "tbDataPowstania", "2026-01-15", "tbNazwa", "", "btnDoAkceptacji", "Wyślij do opinii");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak nazwy stanowiska.", p.Tekst("lblError"));
		Assert.Equal(DBNull.Value, Pole("DATA_WYSLANIA", id));
	}

	[Fact]
	public void Obowiazki_DodanieEdycjaUsuniecieIPustaNazwa() {
		string id = Wniosek(50, "Stanowisko z obowiązkami");
		var p = Zalogowany();
		OtworzWniosek(p, "Stanowisko z obowiązkami");
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "btnObowiazki", "Obowiązki");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmStanowiskaObowiazkiLista.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		string lista = "KOLKaP/AdmStanowiskaObowiazkiLista.aspx?AKCJA=EDYTUJ";
		p.Otworz(lista);
		// The duty list may first answer with a redirect; it is then opened a second time.
		if (p.Kod == 302) p.Otworz(lista);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Contains("Obowiązek pierwszy", p.Strona);

		p.Odeslij(lista, "btnDodaj", "Dodaj");
		Assert.Equal(302, p.Kod);
		string dodaj = "KOLKaP/AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=DODAJ";
		p.Otworz(dodaj);
		// A duty with no name is refused and the page stays; the same page is then posted again
		// with a name.
		p.Odeslij(dodaj, "tbNazwa", "", "tbTresc", "Bez nazwy", "btnZapisz", "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak nazwy obowiązku.", p.Tekst("lblError"));
		p.Odeslij(dodaj, "tbNazwa", "Obowiązek drugi", "tbTresc", "Treść druga", "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("Treść druga", Wartosc("SELECT TRESC FROM AK_STANOWISKA_OBOWIAZKI WHERE ID_WNIOSKU = @P0 AND NAZWA = 'Obowiązek drugi'", id));

		p.Otworz("KOLKaP/AdmStanowiskaObowiazkiLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmStanowiskaObowiazkiLista.aspx");
		Assert.Contains("Obowiązek drugi", p.Strona);
		// Choosing the seeded duty's row before Edytuj is what makes the edit page load Treść
		// pierwsza.
		p.Odeslij("KOLKaP/AdmStanowiskaObowiazkiLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Obowiązek pierwszy"));
		p.Odeslij("KOLKaP/AdmStanowiskaObowiazkiLista.aspx", "btnEdytuj", "Edytuj");
		Assert.Equal(302, p.Kod);
		string edytuj = "KOLKaP/AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Otworz(edytuj);
		Assert.Contains("Treść pierwsza", p.Strona);
		p.Odeslij(edytuj, "tbNazwa", "Obowiązek pierwszy", "tbTresc", "Treść poprawiona", "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// Id(550) is the duty Wniosek(50) inserted, and it now holds the corrected text.
		Assert.Equal("Treść poprawiona", Wartosc("SELECT TRESC FROM AK_STANOWISKA_OBOWIAZKI WHERE ID_OBOWIAZKU = @P0", Id(550)));

		p.Otworz("KOLKaP/AdmStanowiskaObowiazkiLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmStanowiskaObowiazkiLista.aspx");
		// No row is chosen again before Usuń; the test expects the duty chosen for the edit,
		// Id(550), to be the one removed.
		p.Odeslij("KOLKaP/AdmStanowiskaObowiazkiLista.aspx", "btnUsun", "Usuń");
		Assert.Equal(302, p.Kod);
		string usun = "KOLKaP/AdmStanowiskaObowiazkiSzczegoly.aspx?AKCJA=USUN";
		p.Otworz(usun);
		p.Odeslij(usun, "btnZapisz", "Usuń");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Null(Wartosc("SELECT NAZWA FROM AK_STANOWISKA_OBOWIAZKI WHERE ID_OBOWIAZKU = @P0", Id(550)));
	}

	[Fact]
	public void GrupaZaszeregowania_WybranaZapisujeSieWeWniosku() {
		string id = Wniosek(60, "Stanowisko z grupą");
		var p = Zalogowany();
		OtworzWniosek(p, "Stanowisko z grupą");
		// The picker button redirects to the pay-grade list, with the details page named in STRONA
		// as the page to return to.
		p.Odeslij(Szczegoly + "?AKCJA=EDYTUJ", "btnGrupaZaszeregowania", "...");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmGrupyZaszeregowania.aspx?STRONA=AdmStanowiskaSzczegoly.aspx", p.Przekierowanie);
		string grupy = "KOLKaP/AdmGrupyZaszeregowania.aspx?STRONA=AdmStanowiskaSzczegoly.aspx";
		p.Otworz(grupy);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Contains("Grupa V", p.Strona);
		Assert.Contains("G5", p.Strona);
		// Choosing the grade's row sends the user back to the details page with AKCJA=ODSWIEZ,
		// which shows the chosen grade before anything is saved.
		p.Odeslij(grupy, "__EVENTTARGET", Cel(p.Strona, "Grupa V"));
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmStanowiskaSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
		string odswiez = Szczegoly + "?AKCJA=ODSWIEZ";
		p.Otworz(odswiez);
		Assert.Contains("value=\"Grupa V\"", p.Strona);
		p.Odeslij(odswiez, "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		// Only the save stores the grade, so the request's column then holds Id(2).
		Assert.Equal(Id(2), Pole("ID_GRUPY_ZASZEREGOWANIA", id).ToString());
	}

	[Fact]
	public void Procedura_WniosekZaakceptowanyNieDoZmiany() {
		string id = Wniosek(70, "Stanowisko zamknięte");
		// The request is given sending, opinion and acceptance dates directly, which puts it at
		// the final stage without using the pages.
		Sql("UPDATE AK_STANOWISKA SET DATA_WYSLANIA = NOW(), DATA_OPINII = NOW(), DATA_AKCEPTACJI = NOW() WHERE ID_WNIOSKU = @P0", id);
		// The batch procedures are called directly, so their own stage checks are tested without
		// the page; each call must raise the given message.
		var e = Assert.Throws<MySqlException>(() => Sql("CALL AK_STANOWISKA_BATCH(NULL, NULL, @P0, 'K1', 'Inna nazwa', NULL, NULL, NULL, @P1, NULL, 'UPDATE', NULL)", id, Firma));
		Assert.Contains("Wniosku na tym etapie nie możesz zmieniać.", e.Message);
		e = Assert.Throws<MySqlException>(() => Sql("CALL AK_STANOWISKA_OBOWIAZKI_BATCH(UUID(), @P0, 'Nowy', 'x', @P1, 'INSERT')", id, Firma));
		Assert.Contains("Wniosku na tym etapie nie możesz zmieniać.", e.Message);
		e = Assert.Throws<MySqlException>(() => Sql("CALL AK_STANOWISKA_BATCH(NULL, NULL, @P0, NULL, NULL, NULL, NULL, NULL, @P1, NULL, 'AKCEPT', NULL)", id, Firma));
		Assert.Contains("Wniosek nie czeka na Twoją akceptację.", e.Message);
		// After the refused update, the name is still the one Wniosek wrote.
		Assert.Equal("Stanowisko zamknięte", Pole("NAZWA", id));
	}
}
