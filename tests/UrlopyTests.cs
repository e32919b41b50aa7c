/*
 * Drives the leave, overtime and substitution pages end to end through the GardaRiaPrzegladarka
 * browser helper and checks each step against the database, the queued mails and the downloaded
 * PDF and XLSX files. The constructor seeds a shared company, two employees, a unit, contracts and
 * balances once per process; every test then resets only the rows it depends on and logs in afresh
 * through Zalogowany. Helpers such as OtworzPierwszy, Link and NaLiscie find grid postback targets
 * in the page HTML and replay them. Plik posts or gets a page with the browser's own cookies so
 * file answers can be read as bytes. Every test body runs under the same lock as the seeding, so
 * tests from this class never overlap one another.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), leave, overtime and substitutions, used from the login page as a user would (./start.sh gardaria,
/// port 8082): leave balances with their printout, leave requests, overtime orders (sent, accepted), overtime to pick
/// up, a pickup request (chosen overtime, sent, given an opinion, accepted, printed) and substitutions. The user is HR_TEST (LDAP login, db/00_konta.sql) as the employee of a company of its own made here,
/// who is also the manager of his unit.
/// </summary>
public class UrlopyTests {
	/// <summary>
	/// Constants shared by seeding and assertions; the fixed GUIDs let tests delete and recreate
	/// the same rows on every run.
	/// </summary>
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	const string Firma = "20c00000-0000-4000-8000-000000000001";
	const string KthAltFirmy = "7A3E1C20-5B4D-4E6F-9A80-1B2C3D4E5F02";   // brineBex's second company key: no class picks its company by it
	const string Pracownik = "20c00000-0000-4000-8000-000000000010";
	const string Zastepca = "20c00000-0000-4000-8000-000000000011";
	const string Jednostka = "20c00000-0000-4000-8000-000000000020";
	const string Stanowisko = "20c00000-0000-4000-8000-000000000030";
	const string Polecenie = "20c00000-0000-4000-8000-000000000100";
	const string Aplikacja = "20c00000-0000-4000-8000-000000000200";
	/// <summary>
	/// Lock object used both to seed once and to run each test body on its own; zalozone records
	/// that seeding has already happened in this process.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;

	/// <summary>
	/// Each xUnit test gets a new instance, so without the static flag the whole seed would run
	/// before every test; the lock keeps two instances from seeding at once.
	/// </summary>
	public UrlopyTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>The LDAP entry of HR_TEST, the company with its options and kinds of contract, the employee (manager of
	/// his unit) with his contract and leave balance, a colleague, an application to hand over, and the right to print
	/// leave use.</summary>
	static void ZalozDane() {
		// Creates the LDAP account first, because Zalogowany signs in with Login and HasloLdap
		// against it.
		Baza.KontoLdap(Login, HasloLdap);

		// INSERT IGNORE keeps an existing user row on a rerun, so its generated id is read back
		// instead of being assumed.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// the company's ID_KTH_ALT names brineBex's connection (004's Web.config), where the company choice asks for the
		// user's session (ID_SESJI, UzytkSesjeZwroc) that the printouts through Wykonaj send
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Urlopy')", Firma, KthAltFirmy);
		// INSERT IGNORE with a fixed application id, so later runs leave the row as it is; the
		// next line grants that application the 'Wykonaj' method for the company's alternative
		// key.
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		// Company options are written with REPLACE, so a rerun overwrites the value instead of
		// failing on the existing key.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SPRAWDZAJ_SZKOLENIE_PBI', 'N')", Firma);
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Pracownik);
		// Rights are deleted and then inserted, so the user ends up with exactly this one right
		// (printing leave use) in the company, whatever earlier runs left behind.
		Sql("DELETE FROM UZYTK_PRAWA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1", uzytkownik, Firma);
		Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, 'KA#KARTOTEKA_URLOPOWA_WWW#WYK_URLOPOW', 'T')", uzytkownik, Firma);
		// Only this employee has an e-mail address, and Maile counts rows sent to that address, so
		// the mail checks depend on this value.
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI, EMAIL) VALUES " +
			"(@P0, @P1, '20c00000-0000-4000-8000-000000000012', 'Tomasz', 'Urlopowy', '80010112345', 'K-201', 'hr.test@hr.local')", Pracownik, Firma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI) VALUES " +
			"(@P0, @P1, '20c00000-0000-4000-8000-000000000013', 'Zofia', 'Zastępcza', '81020212345', 'K-202')", Zastepca, Firma);
		// Making the employee the manager of his own unit lets the same logged-in user send, give
		// an opinion on and accept his own requests.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, ID_KIEROWNIKA) VALUES (@P0, @P1, 'Dział Urlopów', 'T', @P2)", Jednostka, Firma, Pracownik);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Referent')", Stanowisko, Firma);
		// Contracts get UUID() ids, so REPLACE could not remove old ones; they are deleted per
		// employee before one contract is inserted for each of them.
		Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA IN (@P0, @P1)", Pracownik, Zastepca);
		foreach (var p in new[] { Pracownik, Zastepca })
			Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ) VALUES (UUID(), @P0, 'PRACA', '2020-01-01', @P1, @P2)", p, Stanowisko, Jednostka);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, PRACA) VALUES ('20c00000-0000-4000-8000-000000000040', @P0, 'PRACA', 'Umowa o pracę', 'T', 'T')", Firma);
		// Balances for 2030: 26 current plus 4 overdue minus 10 used leaves 20 days, and the
		// colleague's 20 minus 5 leaves 15; the list and printout tests assert these numbers.
		Sql("REPLACE INTO URLOPY_STANY (ID_PRACOWNIKA, ROK, DNI_BIEZACY, GODZINY_BIEZACY, DNI_ZALEGLY, GODZINY_ZALEGLY, DNI_WYK, GODZINY_WYK, SKROCONA_NORMA) " +
			"VALUES (@P0, 2030, 26, 208, 4, 32, 10, 80, 'T')", Pracownik);
		Sql("REPLACE INTO URLOPY_STANY (ID_PRACOWNIKA, ROK, DNI_BIEZACY, GODZINY_BIEZACY, DNI_WYK, GODZINY_WYK) VALUES (@P0, 2030, 20, 160, 5, 40)", Zastepca);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WNIOSKI_O_NADGODZINY_POLECENIE_PRACY_DNI_WSTECZ', '30')", Firma);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WNIOSKI_O_URLOP_OPINIUJACY', 'T')", Firma);
		// The application marked with ZASTEPSTWA 'T' is the one the substitution pages list and
		// tick.
		Sql("REPLACE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO, ZASTEPSTWA) VALUES (@P0, 'Aplikacja Urlopów', 0x00, 'T')", Aplikacja);
		// The leave kind with WNIOSEK_O_URLOP 'T' is the one chosen in ddlAbsencja by its fixed id
		// in the request tests.
		Sql("REPLACE INTO S_ABSENCJI (ID_ABSENCJI, ID_FIRMY, KOD, NAZWA, WNIOSEK_O_URLOP) VALUES ('20c00000-0000-4000-8000-000000000050', @P0, 'UW', 'Urlop wypoczynkowy', 'T')", Firma);
	}

	/// <summary>
	/// Returns a browser that is logged in and has the company chosen; each step must answer with a
	/// 302 redirect, and on failure the page's error label is put into the assertion message.
	/// </summary>
	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
		p.WybierzFirme(Firma);
		// The company choice page shows its error in lbError, not lblError as the login page does.
		Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
		return p;
	}

	/// <summary>
	/// Reads a request's STATUS from the given table; a null result (no row) comes back as the
	/// empty string.
	/// </summary>
	static string Status(string tabela, string idWniosku) {
		return (Wartosc("SELECT STATUS FROM " + tabela + " WHERE ID_WNIOSKU = @P0", idWniosku) ?? "").ToString();
	}

	static long Maile(string temat) {
		// Counts mails queued in the last five minutes to the seeded employee with the exact
		// subject, so a run several minutes later does not count older mails.
		return Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = @P0 AND DATA >= NOW() - INTERVAL 5 MINUTE", temat));
	}

	/// <summary>A list page: the first row's 'Otwórz' posted back, then the details page it leads to.</summary>
	static void OtworzPierwszy(GardaRiaPrzegladarka p, string lista, string szczegoly) {
		// Finds the first row's 'Otwórz' link in the HTML-encoded __doPostBack call, replays it as
		// __EVENTTARGET, expects the redirect, and then loads the details page that the session
		// now points to.
		p.Otworz("KOLKaP/" + lista);
		var m = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*lbOtworzGrid)&#39;");
		Assert.True(m.Success, "brak wiersza na liście " + lista + ": " + p.Tekst("lblError"));
		p.Odeslij("KOLKaP/" + lista, "__EVENTTARGET", m.Groups[1].Value);
		Assert.True(p.Kod == 302, lista + ": " + p.Tekst("lblError"));
		p.Otworz("KOLKaP/" + szczegoly);
		Assert.Equal(200, p.Kod);
	}

	/// <summary>An order of overtime of the employee put in the database with the status and hours given.</summary>
	static void PolecenieWBazie(string status, params string[] godziny) {
		// Hour rows are deleted before their orders, and all of the employee's orders are removed,
		// so the fixed Polecenie id can be inserted again.
		Sql("DELETE FROM WNIOSKI_POLECENIE_NADGODZIN_GODZINY WHERE ID_WNIOSKU IN (SELECT ID_WNIOSKU FROM WNIOSKI_POLECENIE_NADGODZIN WHERE ID_PRACOWNIKA = @P0)", Pracownik);
		Sql("DELETE FROM WNIOSKI_POLECENIE_NADGODZIN WHERE ID_PRACOWNIKA = @P0", Pracownik);
		// The employee is also stored as the one who entered the order.
		Sql("INSERT INTO WNIOSKI_POLECENIE_NADGODZIN (ID_WNIOSKU, ID_PRACOWNIKA, ID_WPROWADZAJACEGO, STATUS) VALUES (@P0, @P1, @P1, @P2)", Polecenie, Pracownik, status);
		// Hours come in triples (from, to, kind); a trailing group of one or two strings is
		// ignored; MINUTY is worked out by SQL, for example 16:00 to 19:30 gives 210.
		for (int i = 0; i + 2 < godziny.Length; i += 3)
			Sql("INSERT INTO WNIOSKI_POLECENIE_NADGODZIN_GODZINY (ID_GODZINY, ID_WNIOSKU, DATA_OD, DATA_DO, RODZAJ, UZASADNIENIE, MINUTY) " +
				"VALUES (UUID(), @P0, @P1, @P2, @P3, 'Awaria', TIMESTAMPDIFF(MINUTE, @P1, @P2))", Polecenie, godziny[i], godziny[i + 1], godziny[i + 2]);
	}

	/// <summary>The last page's form posted back as GardaRiaPrzegladarka.Odeslij does, with the browser's cookies, the
	/// answer read as bytes (a file the page writes).</summary>
	static byte[] Plik(GardaRiaPrzegladarka p, string sciezka, out string typ, params string[] pola) {
		// POST form: hidden fields such as the view state come from the last page, and the pairs
		// passed in override them.
		return Plik(p, sciezka, true, out typ, pola);
	}

	/// <summary>A file the page gives to a plain request (GET), read as bytes.</summary>
	static byte[] PlikGet(GardaRiaPrzegladarka p, string sciezka, out string typ) {
		// GET without a body; the form fields of the last page are still gathered but never sent.
		return Plik(p, sciezka, false, out typ);
	}

	static byte[] Plik(GardaRiaPrzegladarka p, string sciezka, bool post, out string typ, params string[] pola) {
		// A dictionary, so a pair passed in replaces a hidden field of the same name rather than
		// sending it twice.
		var dane = new System.Collections.Generic.Dictionary<string, string>();
		// The pattern expects the attributes in the order type, name, id, value, and values are
		// HTML-decoded before being sent.
		foreach (Match m in Regex.Matches(p.Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			dane[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
		// Pairs are name then value; an odd last element is ignored.
		for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
		var tresc = string.Join("&", dane.Select(d => Uri.EscapeDataString(d.Key) + "=" + Uri.EscapeDataString(d.Value)));
		var zadanie = (HttpWebRequest)WebRequest.Create(GardaRiaPrzegladarka.Adres + sciezka);
		// Reads the browser's private cookie container by reflection, so the request goes out in
		// the same logged-in session with the same company chosen.
		zadanie.CookieContainer = (CookieContainer)typeof(GardaRiaPrzegladarka).GetField("ciasteczka", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
		// Redirects are not followed, so a 302 comes back as a response instead of the target
		// page.
		zadanie.AllowAutoRedirect = false;
		// Two minutes, since the printouts are made while the request waits.
		zadanie.Timeout = 120000;
		if (post) {
			zadanie.Method = "POST";
			zadanie.ContentType = "application/x-www-form-urlencoded";
			var bajty = Encoding.UTF8.GetBytes(tresc);
			using (var s = zadanie.GetRequestStream()) s.Write(bajty, 0, bajty.Length);
		}
		HttpWebResponse odpowiedz;
		try {
			odpowiedz = (HttpWebResponse)zadanie.GetResponse();
		} catch (WebException e) when (e.Response != null) {
			odpowiedz = (HttpWebResponse)e.Response;
		}
		using (odpowiedz)
		using (var wynik = new MemoryStream()) {
			odpowiedz.GetResponseStream().CopyTo(wynik);
			// The content type lets callers tell a PDF from an HTML page that shows an error.
			typ = odpowiedz.ContentType;
			return wynik.ToArray();
		}
	}

	/// <summary>The page's error when a file was expected.</summary>
	static string Blad(byte[] strona) {
		// Used when a file was expected but HTML came back: it returns up to 800 characters from
		// the error label onward with tags turned into spaces, or an empty string when there is no
		// label.
		string tekst = Encoding.UTF8.GetString(strona);
		int i = tekst.IndexOf("id=\"lblError\"");
		// Math.Min keeps Substring inside the text, for example a label at index 450 of 500
		// characters yields 50 characters.
		return i < 0 ? "" : Regex.Replace(tekst.Substring(i, Math.Min(800, tekst.Length - i)), "<[^>]*>", " ");
	}

	static void BezOdbiorow() {
		// Both kinds of hour rows are removed before the requests themselves, so earlier pickups
		// don't use up the overtime that the tests expect to choose.
		Sql("DELETE FROM WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN WHERE ID_WNIOSKU IN (SELECT ID_WNIOSKU FROM WNIOSKI_O_ODBIOR_NADGODZIN WHERE ID_PRACOWNIKA = @P0)", Pracownik);
		Sql("DELETE FROM WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY WHERE ID_WNIOSKU IN (SELECT ID_WNIOSKU FROM WNIOSKI_O_ODBIOR_NADGODZIN WHERE ID_PRACOWNIKA = @P0)", Pracownik);
		Sql("DELETE FROM WNIOSKI_O_ODBIOR_NADGODZIN WHERE ID_PRACOWNIKA = @P0", Pracownik);
	}

	[Fact]
	public void UrlopyListaPokazujeStanUrlopuPracownikow() {
		// Empty name filter with year 2030 should list both the employee and the colleague of the
		// unit he manages.
		lock (Zalozone) {
			var p = Zalogowany();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Contains("UrlopyLista.aspx", p.Strona);
			p.Otworz("KOLKaP/UrlopyLista.aspx");
			Assert.Equal(200, p.Kod);
			p.Odeslij("KOLKaP/UrlopyLista.aspx", "tbRokOd", "2030", "tbNazwisko", "", "__EVENTTARGET", "btnOdswiez");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("Urlopowy", p.Strona);
			Assert.Contains("Zastępcza", p.Strona);      // an employee of the unit he manages
			Assert.Contains(">20*<", p.Strona);           // 26 + 4 - 10 days left, by a shortened norm
			Assert.Contains("lblSkroconaNormaInfo", p.Strona);

			// The name filter 'Zast' keeps only the colleague.
			p.Odeslij("KOLKaP/UrlopyLista.aspx", "tbRokOd", "2030", "tbNazwisko", "Zast", "__EVENTTARGET", "btnOdswiez");
			Assert.Contains("Zastępcza", p.Strona);
			Assert.DoesNotContain("Urlopowy", p.Strona);
		}
	}

	[Fact]
	public void UrlopyListaBlednyRokPokazujeKomunikat() {
		lock (Zalozone) {
			var p = Zalogowany();
			p.Otworz("KOLKaP/UrlopyLista.aspx");
			p.Odeslij("KOLKaP/UrlopyLista.aspx", "tbRokOd", "dwa", "__EVENTTARGET", "btnOdswiez");
			// Apostrophes are turned into &#39; so the message matches whether or not the page
			// encodes them.
			Assert.Contains("Nieprawidłowa wartość w polu: &#39;Rok od&#39;", p.Strona.Replace("'", "&#39;"));
		}
	}

	[Fact]
	public void UrlopyWydrukPokazujeWykorzystanieUrlopow() {
		lock (Zalozone) {
			var p = Zalogowany();
			p.Otworz("KOLKaP/UrlopyWydrukFiltry.aspx?STRONA=UrlopyLista.aspx");
			Assert.Contains("Umowa o pracę", p.Strona);
			Assert.Contains("Dział Urlopów", p.Strona);
			// The unit and contract checkboxes are found by their generated names, since their
			// grid prefixes depend on the row.
			var jednostka = Regex.Match(p.Strona, "name=\"(dgJednostki[^\"]*cbWybrana)\"");
			Assert.True(jednostka.Success, "brak jednostki do zaznaczenia");
			var umowa = Regex.Match(p.Strona, "name=\"(dgSUmow[^\"]*cbWybrana)\"");
			p.Odeslij("KOLKaP/UrlopyWydrukFiltry.aspx?STRONA=UrlopyLista.aspx", "tbRok", "2030", "ceBiezacy", "on", "ceZalegly", "on",
				"ceWykorzystany", "on", "cePozostaly", "on", "ceAktualniPracownicy", "on", jednostka.Groups[1].Value, "on", umowa.Groups[1].Value, "on",
				"__EVENTTARGET", "btnWybierz");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			// with ZENDERIO_URL set: the waiting window, then the file that brineBex's WykorzystanieUrlopowPobierzPdf makes
			Assert.Contains("window.open('PobierzPlikOknoOczekiwania.aspx?rodzaj=WykorzystanieUrlopowPobierzPdf'", p.Strona);
			string typ;
			// The file is fetched with GET in the same session, as the waiting window would do.
			byte[] pdf = PlikGet(p, "KOLKaP/PobierzPlik.aspx?rodzaj=WykorzystanieUrlopowPobierzPdf", out typ);
			Assert.True(typ == "application/pdf", typ + " " + Encoding.UTF8.GetString(pdf));
			using (var d = UglyToad.PdfPig.PdfDocument.Open(pdf)) {
				string tekst = string.Join(" ", d.GetPages().Select(s => s.Text));
				Assert.Contains("Urlopowy", tekst);
				Assert.Contains("Zastępcza", tekst);
			}
			p.Odeslij("KOLKaP/UrlopyWydrukFiltry.aspx?STRONA=UrlopyLista.aspx", "tbRok", "2030", "ceBiezacy", "on", "ceZalegly", "on",
				"ceWykorzystany", "on", "cePozostaly", "on", "ceAktualniPracownicy", "on", jednostka.Groups[1].Value, "on", umowa.Groups[1].Value, "on",
				"__EVENTTARGET", "btnPobierzXlsx");
			Assert.Contains("rodzaj=WykorzystanieUrlopowPobierzXlsx", p.Strona);
			byte[] xlsx = PlikGet(p, "KOLKaP/PobierzPlik.aspx?rodzaj=WykorzystanieUrlopowPobierzXlsx", out typ);
			// An XLSX file is a ZIP archive, so its first two bytes must be 'P' and 'K'; otherwise
			// the bytes are shown as text to expose the page's error.
			Assert.True(xlsx.Length > 2 && xlsx[0] == 'P' && xlsx[1] == 'K', typ + " " + Encoding.UTF8.GetString(xlsx));
			using (var zip = new ZipArchive(new MemoryStream(xlsx)))
			using (var r = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
				Assert.Contains("Urlopowy", r.ReadToEnd());
			// on screen (the page taken when ZENDERIO_URL is not set)
			p.Otworz("KOLKaP/UrlopyWydruk.aspx?tbRok=2030&ceWyswietlGodziny=True&ceBiezacy=True&ceZalegly=True&ceWykorzystany=True&ceEkwiwalent=False" +
				"&cePozostaly=True&ceAktualniPracownicy=True&ceZdrowotny=False&ceOpiekaNadDzieckiem=False");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Zestawienie wykorzystania", p.Strona);
			Assert.Contains("Firma Urlopy", p.Strona);
			// the rows (Mono writes the letters outside ASCII as entities: the text is decoded)
			var wydruk = System.Net.WebUtility.HtmlDecode(Regex.Replace(p.Strona, "<[^>]*>", " "));
			// Columns are current, overdue, used and remaining: 26 + 4 - 10 = 20.
			Assert.Contains("Dział Urlopów   Urlopowy Tomasz   26,00   4,00   10,00   20,00", wydruk);
			// The colleague has no overdue days: 20 + 0 - 5 = 15.
			Assert.Contains("Zastępcza Zofia   20,00   0,00   5,00   15,00", wydruk);
		}
	}

	[Fact]
	public void UrlopyWydrukBezKolumnIParametrowPokazujeKomunikaty() {
		lock (Zalozone) {
			var p = Zalogowany();
			p.Otworz("KOLKaP/UrlopyWydrukFiltry.aspx");
			// No column ticked gives the first message; a ticked column with an empty year gives
			// the second; the printout page opened without a year gives the third.
			p.Odeslij("KOLKaP/UrlopyWydrukFiltry.aspx", "tbRok", "2030", "__EVENTTARGET", "btnWybierz");
			Assert.Contains("Wybierz przynajmniej jedną wyświetlaną kolumnę", p.Strona);
			p.Odeslij("KOLKaP/UrlopyWydrukFiltry.aspx", "tbRok", "", "ceBiezacy", "on", "__EVENTTARGET", "btnWybierz");
			Assert.Contains("Pole ROK nie może być puste.", p.Strona);
			p.Otworz("KOLKaP/UrlopyWydruk.aspx");
			Assert.Contains("Nie przekazano Roku", p.Strona);
		}
	}

	[Fact]
	public void WnioskiOUrlopListaPokazujeWnioskiPracownika() {
		lock (Zalozone) {
			// One request to be accepted in July 2030 is set up, so the list has exactly one row
			// for the employee.
			Sql("DELETE FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Sql("INSERT INTO WNIOSKI_O_URLOP (ID_WNIOSKU, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, STATUS, DATA_OD, DATA_DO) VALUES " +
				"(UUID(), @P0, '20c00000-0000-4000-8000-000000000050', 'DO_AKC', '2030-07-01', '2030-07-12')", Pracownik);
			var p = Zalogowany();
			p.Otworz("KOLKaP/WnioskiOUrlopLista.aspx");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("value=\"DO_OPN\"", p.Strona);     // WNIOSKI_O_URLOP_OPINIUJACY 'T', no private exits
			Assert.Contains("Urlop wypoczynkowy", p.Strona);
			Assert.Contains("2030-07-01", p.Strona);
			Assert.Contains("Do akceptacji", p.Strona);
			// Filtering by 'ZAT' must hide the 'DO_AKC' request.
			p.Odeslij("KOLKaP/WnioskiOUrlopLista.aspx", "ddlStatus", "ZAT", "__EVENTTARGET", "btnOdswiez");
			Assert.DoesNotContain("2030-07-01", p.Strona);
		}
	}

	/// <summary>The list's first request opened on WnioskiOUrlopSzczegoly (the page the list leads to).</summary>
	static void OtworzWniosekOUrlop(GardaRiaPrzegladarka p) {
		// Used after each status change, since the details page is left by a redirect.
		OtworzPierwszy(p, "WnioskiOUrlopLista.aspx", "WnioskiOUrlopSzczegoly.aspx");
		Assert.Contains("Urlopowy", p.Strona);
	}

	[Fact]
	public void WniosekOUrlopDodanyWyslanyDoOpiniiZaopiniowanyIZatwierdzony() {
		lock (Zalozone) {
			// Clears earlier requests so that the single-row queries by employee below are
			// unambiguous.
			Sql("DELETE FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Zalogowany();
			p.Otworz("KOLKaP/WnioskiOUrlopLista.aspx");
			// btnDodaj redirects to the details page of a new, empty request.
			p.Odeslij("KOLKaP/WnioskiOUrlopLista.aspx", "__EVENTTARGET", "btnDodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("WnioskiOUrlopSzczegoly.aspx", p.Przekierowanie);
			p.Otworz("KOLKaP/WnioskiOUrlopSzczegoly.aspx");
			Assert.True(p.Kod == 200 && p.Strona.Contains("Urlopowy"), p.Tekst("lblError"));
			Assert.Contains("Urlop wypoczynkowy", p.Strona);
			Assert.Contains("btnDoOpinii", p.Strona);     // WNIOSKI_O_URLOP_OPINIUJACY 'T'
			// Sending it for an opinion both saves the fields and sets DO_OPN.
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "ddlAbsencja", "20c00000-0000-4000-8000-000000000050", "tbDataOd", "2030-08-03",
				"tbDataDo", "2030-08-07", "tbUzasadnienie", "Wypoczynek", "__EVENTTARGET", "btnDoOpinii");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("DO_OPN", Wartosc("SELECT STATUS FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik));
			Assert.Equal("Wypoczynek", Wartosc("SELECT UZASADNIENIE FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik));
			Assert.True(Maile("Urlop: wniosek do opinii") > 0);

			// the manager of his unit: his opinion sends it on to the acceptance, then he accepts it
			OtworzWniosekOUrlop(p);
			Assert.Contains("Do opinii", p.Strona);
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("DO_AKC", Wartosc("SELECT STATUS FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik));
			OtworzWniosekOUrlop(p);
			// After the opinion step moved it to DO_AKC, the same user accepts it as the unit's
			// manager.
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "__EVENTTARGET", "btnZatwierdz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("ZAT", Wartosc("SELECT STATUS FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik));
			Assert.True(Maile("Urlop: wniosek zatwierdzony") > 0);
			// The stored end date is compared by calendar day only.
			Assert.Equal("2030-08-07", Convert.ToDateTime(Wartosc("SELECT DATA_DO FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik)).ToString("yyyy-MM-dd"));
		}
	}

	[Fact]
	public void WniosekOUrlopOdrzucenieWymagaPowoduAZlaDataINiewybranyRodzajNieWysylaja() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik);
			// An hourly request, 08:00 to 12:00 on one day, so the details page must show the
			// start time.
			Sql("INSERT INTO WNIOSKI_O_URLOP (ID_WNIOSKU, ID_PRACOWNIKA, ID_ABSENCJI_SLOWNIK, STATUS, GODZINOWY, DATA_OD, DATA_DO) VALUES " +
				"(UUID(), @P0, '20c00000-0000-4000-8000-000000000050', 'DO_AKC', 'T', '2030-09-02 08:00', '2030-09-02 12:00')", Pracownik);
			var p = Zalogowany();
			OtworzWniosekOUrlop(p);
			Assert.Contains("08:00", p.Strona);
			// Rejecting without a reason must show the message and leave the request unchanged.
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "__EVENTTARGET", "btnOdrzucForm");
			Assert.Contains("Nie podano powodu podczas odrzucania wniosku.", p.Strona);
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "tbPowodOdrzucenia", "Termin zajęty", "__EVENTTARGET", "btnOdrzucForm");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("ODR", Wartosc("SELECT STATUS FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik));
			Assert.Equal("Termin zajęty", Wartosc("SELECT POWOD_ODRZUCENIA FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik));

			// a new request: no kind of leave, then a wrong date, then the end before the start
			p.Otworz("KOLKaP/WnioskiOUrlopLista.aspx");
			p.Odeslij("KOLKaP/WnioskiOUrlopLista.aspx", "__EVENTTARGET", "btnDodaj");
			p.Otworz("KOLKaP/WnioskiOUrlopSzczegoly.aspx");
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "ddlAbsencja", "", "tbDataOd", "2030-08-03", "tbDataDo", "2030-08-07", "__EVENTTARGET", "btnDoOpinii");
			Assert.Contains("Nie wybrano rodzaju urlopu.", p.Strona);
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "ddlAbsencja", "20c00000-0000-4000-8000-000000000050", "tbDataOd", "2030-13-45", "tbDataDo", "2030-08-07", "__EVENTTARGET", "btnDoOpinii");
			Assert.Contains("Błędna data od.", p.Strona);
			p.Odeslij("KOLKaP/WnioskiOUrlopSzczegoly.aspx", "ddlAbsencja", "20c00000-0000-4000-8000-000000000050", "tbDataOd", "2030-08-09", "tbDataDo", "2030-08-07", "__EVENTTARGET", "btnDoOpinii");
			Assert.Contains("Data od nie może byc większa od daty do.", p.Strona);
			// Only the rejected request exists: none of the three invalid new requests was stored.
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WNIOSKI_O_URLOP WHERE ID_PRACOWNIKA = @P0", Pracownik)));
		}
	}

	[Fact]
	public void PolecenieNadgodzinUzupelnioneWyslaneIZatwierdzone() {
		lock (Zalozone) {
			// The hour is dated two days before today rather than in 2030.
			PolecenieWBazie("WPR", DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd") + " 16:00", DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd") + " 18:00", "NAD");
			var p = Zalogowany();
			OtworzPierwszy(p, "WnioskiPolecenieNadgodzin.aspx", "WnioskiPolecenieNadgodzinSzczegoly.aspx");
			Assert.Contains("Urlopowy", p.Strona);
			Assert.Contains("Nadgodziny płatne", p.Strona);
			// btnDodaj opens the fields for a new hour on the same page.
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnDodaj");
			Assert.Contains("tbDzien", p.Strona);
			// the fields the hours need
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "ddlRodzaj", "DO_ODB", "tbDzien", "2030-01-05", "tbGodzinaOd", "",
				"tbGodzinaDo", "", "tbUzasadnienie", "", "__EVENTTARGET", "btnGodzinyDodaj");
			Assert.Contains("Nie podano godziny rozpoczęcia", p.Strona);
			Assert.Contains("Nie podano przyczyny powstania nadgodzin", p.Strona);
			// 08:00 to 12:00 of a pickup kind, shown under 'Godziny do odebrania'.
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "ddlRodzaj", "DO_ODB", "tbDzien", "2030-01-05", "tbGodzinaOd", "08:00",
				"tbGodzinaDo", "12:00", "tbUzasadnienie", "Inwentaryzacja", "__EVENTTARGET", "btnGodzinyDodaj");
			Assert.Contains("Godziny do odebrania", p.Strona);
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("DO_AKC", Status("WNIOSKI_POLECENIE_NADGODZIN", Polecenie));
			// Two hours: the seeded one plus the one just added.
			Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WNIOSKI_POLECENIE_NADGODZIN_GODZINY WHERE ID_WNIOSKU = @P0", Polecenie)));
			Assert.True(Maile("Polecenie pracy w nadgodzinach do akceptacji") > 0, "mail do przełożonego");

			OtworzPierwszy(p, "WnioskiPolecenieNadgodzin.aspx", "WnioskiPolecenieNadgodzinSzczegoly.aspx");
			Assert.Contains("Do akceptacji", p.Strona);
			// The employee manages his own unit, so he can also accept the order he sent.
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnZatwierdz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("ZAT", Status("WNIOSKI_POLECENIE_NADGODZIN", Polecenie));
			Assert.True(Maile("Polecenie pracy w nadgodzinach zatwierdzone") > 0, "mail do pracownika");
		}
	}

	[Fact]
	public void PolecenieNadgodzinOdrzucenieWymagaPowodu() {
		lock (Zalozone) {
			PolecenieWBazie("DO_AKC", "2030-01-07 16:00", "2030-01-07 18:00", "NAD");
			var p = Zalogowany();
			OtworzPierwszy(p, "WnioskiPolecenieNadgodzin.aspx", "WnioskiPolecenieNadgodzinSzczegoly.aspx");
			// An empty reason must leave the status at DO_AKC, as checked below.
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "tbPowodOdrzucenia", "", "__EVENTTARGET", "btnOdrzucForm");
			Assert.Contains("Brak powodu odrzucenia", p.Strona);
			Assert.Equal("DO_AKC", Status("WNIOSKI_POLECENIE_NADGODZIN", Polecenie));
			p.Odeslij("KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx", "tbPowodOdrzucenia", "Brak budżetu", "__EVENTTARGET", "btnOdrzucForm");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("ODR", Status("WNIOSKI_POLECENIE_NADGODZIN", Polecenie));
		}
	}

	[Fact]
	public void NadgodzinyDoOdbioruPokazujeGodzinyZatwierdzonychPolecen() {
		lock (Zalozone) {
			BezOdbiorow();
			// 16:00 to 19:30 is 3:30 to pick up; the next day's hour is of the paid kind.
			PolecenieWBazie("ZAT", "2030-01-08 16:00", "2030-01-08 19:30", "DO_ODB", "2030-01-09 16:00", "2030-01-09 17:00", "NAD");
			var p = Zalogowany();
			p.Otworz("KOLKaP/NadgodzinyDoOdbioru.aspx");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("2030-01-08", p.Strona);
			Assert.Contains("3:30", p.Strona);
			Assert.DoesNotContain("2030-01-09", p.Strona);   // paid overtime is not picked up
		}
	}

	[Fact]
	public void OdbiorNadgodzinWybranyWyslanyZaopiniowanyZatwierdzonyIWydrukowany() {
		lock (Zalozone) {
			BezOdbiorow();
			// One approved order with three hours (180 minutes) to pick up.
			PolecenieWBazie("ZAT", "2030-01-08 16:00", "2030-01-08 19:00", "DO_ODB");
			var p = Zalogowany();
			p.Otworz("KOLKaP/WnioskiOOdbiorNadgodzin.aspx");
			// The first btnDodaj creates the pickup request; the second, on its details page, goes
			// to choosing overtime.
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzin.aspx", "__EVENTTARGET", "btnDodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			p.Otworz("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnDodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Contains("NadgodzinyDoOdbioru.aspx?AKCJA=WYBIERZ", p.Przekierowanie);
			p.Otworz("KOLKaP/NadgodzinyDoOdbioru.aspx?AKCJA=WYBIERZ&STRONA=WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			// The checkbox of the first overtime row in the picker grid.
			var wybor = Regex.Match(p.Strona, "name=\"(gvListy[^\"]*cbWybierz)\"");
			Assert.True(wybor.Success, "brak nadgodzin do wyboru: " + p.Tekst("lblError"));
			p.Odeslij("KOLKaP/NadgodzinyDoOdbioru.aspx?AKCJA=WYBIERZ&STRONA=WnioskiOOdbiorNadgodzinSzczegoly.aspx", wybor.Groups[1].Value, "on", "__EVENTTARGET", "btnWybierz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			p.Otworz("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			Assert.Contains("3:00", p.Strona);
			// more time off than the overtime chosen
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", "tbDzien", "2030-01-14", "tbGodzinaOd", "08:00", "tbGodzinaDo", "12:00", "__EVENTTARGET", "btnGodzinyDodaj");
			Assert.Contains("Brakuje nadgodzin (60 minut)", p.Strona);
			// 08:00 to 10:00 is 120 minutes, within the 180 chosen.
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", "tbDzien", "2030-01-14", "tbGodzinaOd", "08:00", "tbGodzinaDo", "10:00", "__EVENTTARGET", "btnGodzinyDodaj");
			Assert.Contains("2030-01-14 08:00", p.Strona);
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnDoOpinii");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			string wniosek = Wartosc("SELECT ID_WNIOSKU FROM WNIOSKI_O_ODBIOR_NADGODZIN WHERE ID_PRACOWNIKA = @P0", Pracownik).ToString();
			Assert.Equal("DO_OPN", Status("WNIOSKI_O_ODBIOR_NADGODZIN", wniosek));
			// The minutes taken from the chosen overtime equal the 120 of time off.
			Assert.Equal(120L, Convert.ToInt64(Wartosc("SELECT SUM(MINUTY) FROM WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN WHERE ID_WNIOSKU = @P0", wniosek)));
			Assert.True(Maile("Wniosek o odbiór nadgodzin do akceptacji") > 0, "mail do przełożonego");

			// Opinion and then acceptance, each from the list's first row, since the employee is
			// his own manager.
			OtworzPierwszy(p, "WnioskiOOdbiorNadgodzin.aspx", "WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("DO_AKC", Status("WNIOSKI_O_ODBIOR_NADGODZIN", wniosek));
			OtworzPierwszy(p, "WnioskiOOdbiorNadgodzin.aspx", "WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", "__EVENTTARGET", "btnZatwierdz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("ZAT", Status("WNIOSKI_O_ODBIOR_NADGODZIN", wniosek));
			Assert.True(Maile("Wniosek o odbiór nadgodzin zatwierdzony") > 0, "mail do pracownika");

			// an hour of overtime is left to pick up
			p.Otworz("KOLKaP/NadgodzinyDoOdbioru.aspx");
			Assert.Contains("1:00", p.Strona);
			OtworzPierwszy(p, "WnioskiOOdbiorNadgodzin.aspx", "WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			// 'Drukuj' with ZENDERIO_URL set: the PDF made by brineBex's OdbiorNadliczbowychPobierzPdf
			string typ;
			// Posting btnDrukuj answers with the file itself, so Plik reads it as bytes rather
			// than following a page.
			byte[] pdf = Plik(p, "KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx", out typ, "__EVENTTARGET", "btnDrukuj");
			Assert.True(typ == "application/pdf", typ + " " + Blad(pdf));
			using (var d = UglyToad.PdfPig.PdfDocument.Open(pdf))
				Assert.Contains("Urlopowy", string.Join(" ", d.GetPages().Select(s => s.Text)));
			// on screen (the page taken when ZENDERIO_URL is not set)
			p.Otworz("KOLKaP/WnioskiOOdbiorNadgodzinWydruk.aspx");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Wniosek o odbi", p.Strona);
			Assert.Contains("Urlopowy", p.Strona);
			Assert.Contains("Dział Urlopów", System.Net.WebUtility.HtmlDecode(p.Strona));
			// The hour line of the on-screen printout, 08:00 to 10:00 giving 2:00.
			Assert.Contains("DATA_OD: 14.01.2030 08:00:00; DATA_DO: 14.01.2030 10:00:00; GODZINY: 2:00", p.Strona);   // the hour line
		}
	}

	[Fact]
	public void ZastepstwaListaPokazujeZastepstwaZAplikacjami() {
		lock (Zalozone) {
			// Application links are removed before their substitutions, and then one substitution
			// with one application is set up.
			Sql("DELETE FROM ZASTEPSTWA_APLIKACJE WHERE ID_ZASTEPSTWA IN (SELECT ID_ZASTEPSTWA FROM ZASTEPSTWA WHERE ID_PRACOWNIKA = @P0)", Pracownik);
			Sql("DELETE FROM ZASTEPSTWA WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Sql("INSERT INTO ZASTEPSTWA (ID_ZASTEPSTWA, ID_PRACOWNIKA, ID_PRACOWNIKA_ZASTEPUJACEGO, DATA_OD, DATA_DO) VALUES ('20c00000-0000-4000-8000-000000000300', @P0, @P1, '2030-08-01', '2030-08-14')", Pracownik, Zastepca);
			Sql("INSERT INTO ZASTEPSTWA_APLIKACJE (ID_ZASTEPSTWA, ID_APLIKACJI) VALUES ('20c00000-0000-4000-8000-000000000300', @P0)", Aplikacja);
			var p = Zalogowany();
			p.Otworz("KOLKaP/ZastepstwaLista.aspx");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("Zastępcza Zofia", p.Strona);
			Assert.Contains("2030-08-14", p.Strona);
			Assert.Contains("Aplikacja Urlop", p.Strona);
			// Spaces are removed, so "color: green" also matches.
			Assert.Contains("color:green", p.Strona.Replace(" ", ""));
		}
	}

	[Fact]
	public void ZastepstwoZZastepcaWybranymNaLiscieHarmonogramuZapisane() {
		lock (Zalozone) {
			Sql("DELETE FROM ZASTEPSTWA_APLIKACJE WHERE ID_ZASTEPSTWA IN (SELECT ID_ZASTEPSTWA FROM ZASTEPSTWA WHERE ID_PRACOWNIKA = @P0)", Pracownik);
			Sql("DELETE FROM ZASTEPSTWA WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Zalogowany();
			p.Otworz("KOLKaP/ZastepstwaLista.aspx");
			p.Odeslij("KOLKaP/ZastepstwaLista.aspx", "__EVENTTARGET", "btnDodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			const string Szczegoly = "KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=DODAJ";
			p.Otworz(Szczegoly);
			// The application checkbox name is reused in every post so the application stays
			// ticked.
			string aplikacja = Regex.Match(p.Strona, "name=\"(gvAplikacje[^\"]*cbWybrana)\"").Groups[1].Value;
			Assert.NotEqual("", aplikacja);
			// 'Wybierz pracowników': the schedules' picker of employees, the substitute ticked there and handed back
			p.Odeslij(Szczegoly, "tbDataOd", "2030-10-01", "tbDataDo", "2030-10-05", aplikacja, "on", "__EVENTTARGET", "btnPracownicy");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("HarmRealizujZbiorczoPracownicyWybierz.aspx?ZRODLO=ZastepstwaSzczegoly.aspx", p.Przekierowanie);
			const string Wybor = "KOLKaP/HarmRealizujZbiorczoPracownicyWybierz.aspx?ZRODLO=ZastepstwaSzczegoly.aspx";
			p.Otworz(Wybor);
			// Matches the checkbox whose table row, without crossing a </tr>, goes on to the
			// colleague's surname, written plainly or as an entity.
			var wiersz = Regex.Match(p.Strona, "name=\"([^\"]*cbWybrany)\"[^<]*(?:<(?!/tr)[^<]*)*Zast(?:ę|&#281;)pcza");
			Assert.True(wiersz.Success, "brak zastępcy na liście: " + p.Tekst("lblError"));
			// The picker's button is posted as a named field with its caption, not through
			// __EVENTTARGET.
			p.Odeslij(Wybor, wiersz.Groups[1].Value, "on", "btnWybierz", "Dalej");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.EndsWith("ZastepstwaSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
			p.Otworz("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=ODSWIEZ");
			Assert.Contains("Zastępcza Zofia", WebUtility.HtmlDecode(p.Strona));
			Assert.Contains("2030-10-05", p.Strona);
			// Saving needs the dates and the application again; both the substitute and the
			// application are then checked in the database.
			p.Odeslij("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=ODSWIEZ", "tbDataOd", "2030-10-01", "tbDataDo", "2030-10-05", aplikacja, "on", "__EVENTTARGET", "btnZapisz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal(Zastepca, Wartosc("SELECT ID_PRACOWNIKA_ZASTEPUJACEGO FROM ZASTEPSTWA WHERE ID_PRACOWNIKA = @P0", Pracownik).ToString());
			Assert.Equal(Aplikacja, Wartosc("SELECT za.ID_APLIKACJI FROM ZASTEPSTWA_APLIKACJE za JOIN ZASTEPSTWA z ON z.ID_ZASTEPSTWA = za.ID_ZASTEPSTWA WHERE z.ID_PRACOWNIKA = @P0", Pracownik).ToString());
			p.Otworz("KOLKaP/ZastepstwaLista.aspx");
			Assert.Contains("Zastępcza Zofia", WebUtility.HtmlDecode(p.Strona));
		}
	}

	[Fact]
	public void ZastepstwoBezDatyIPracownikowNieZapisane() {
		lock (Zalozone) {
			var p = Zalogowany();
			p.Otworz("KOLKaP/ZastepstwaLista.aspx");
			p.Odeslij("KOLKaP/ZastepstwaLista.aspx", "__EVENTTARGET", "btnDodaj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			p.Otworz("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=DODAJ");
			Assert.Contains("Aplikacja Urlop", p.Strona);
			// Empty dates and no employee give both messages at once; then an end before the start
			// gives its own message.
			p.Odeslij("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=DODAJ", "tbDataOd", "", "tbDataDo", "", "__EVENTTARGET", "btnZapisz");
			Assert.Contains("Brak daty od", p.Strona);
			Assert.Contains("Brak pracowników", p.Strona);
			p.Odeslij("KOLKaP/ZastepstwaSzczegoly.aspx?AKCJA=DODAJ", "tbDataOd", "2030-09-10", "tbDataDo", "2030-09-01", "__EVENTTARGET", "btnZapisz");
			Assert.Contains("Data do musi być większa od daty od", p.Strona);
		}
	}
	/// <summary>A list filtered by the status: whether a request is shown.</summary>
	static bool NaLiscie(GardaRiaPrzegladarka p, string lista, string status) {
		// Opens the list, filters it by status, and reports whether any 'Otwórz' link remains,
		// that is whether at least one request is listed.
		p.Otworz("KOLKaP/" + lista);
		p.Odeslij("KOLKaP/" + lista, "ddlStatus", status, "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		return p.Strona.Contains("lbOtworzGrid");
	}

	/// <summary>The postback name of a grid's row link (the n-th one of the name).</summary>
	static string Link(GardaRiaPrzegladarka p, string nazwa, int n) {
		// n counts from zero; the assertion fails when fewer than n + 1 links of that name exist.
		var m = Regex.Matches(p.Strona, "__doPostBack\\(&#39;([^&]*" + nazwa + ")&#39;");
		Assert.True(m.Count > n, "brak " + nazwa + ": " + p.Tekst("lblError"));
		return m[n].Groups[1].Value;
	}

	[Fact]
	public void PolecenieNadgodzinGodzinyZmienioneUsunieteIZapisane() {
		lock (Zalozone) {
			BezOdbiorow();
			// Two hours: 02-04 of a pickup kind (60 minutes) and 02-05 paid (120 minutes).
			PolecenieWBazie("WPR", "2030-02-04 16:00", "2030-02-04 17:00", "DO_ODB", "2030-02-05 16:00", "2030-02-05 18:00", "NAD");
			var p = Zalogowany();
			// The order is listed under 'WPR' and not under 'ZAT'.
			Assert.True(NaLiscie(p, "WnioskiPolecenieNadgodzin.aspx", "WPR"));
			Assert.False(NaLiscie(p, "WnioskiPolecenieNadgodzin.aspx", "ZAT"));
			OtworzPierwszy(p, "WnioskiPolecenieNadgodzin.aspx", "WnioskiPolecenieNadgodzinSzczegoly.aspx");
			const string Strona = "KOLKaP/WnioskiPolecenieNadgodzinSzczegoly.aspx";
			// 'Edytuj' of an hour fills its fields; changed and saved
			p.Odeslij(Strona, "__EVENTTARGET", Link(p, "lbEdytujGrid", 0));
			string dzien = Regex.Match(p.Strona, "value=\"([^\"]*)\" name=\"tbDzien\"").Groups[1].Value;
			Assert.True(dzien == "2030-02-04" || dzien == "2030-02-05", p.Tekst("lblError"));
			// Keeps the edited hour's own kind: 02-04 was DO_ODB and 02-05 was NAD.
			string rodzaj = dzien == "2030-02-04" ? "DO_ODB" : "NAD";
			p.Odeslij(Strona, "ddlRodzaj", rodzaj, "tbDzien", dzien, "tbGodzinaOd", "16:00", "tbGodzinaDo", "20:00", "tbUzasadnienie", "Awaria sieci", "__EVENTTARGET", "btnGodzinyZapisz");
			Assert.Contains("Awaria sieci", p.Strona);
			// 'Usuń' of the other one, then 'Zapisz'
			var inny = Regex.Match(p.Strona, "<tr(?:(?!</tr>).)*?__doPostBack\\(&#39;([^&]*lbUsunGrid)&#39;(?:(?!</tr>).)*?</tr>", RegexOptions.Singleline);
			while (inny.Success && inny.Value.Contains("Awaria sieci")) inny = inny.NextMatch();
			Assert.True(inny.Success, "brak drugiej godziny");
			p.Odeslij(Strona, "__EVENTTARGET", inny.Groups[1].Value);
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			// Saving keeps the status at WPR and stores the single hour left.
			p.Odeslij(Strona, "__EVENTTARGET", "btnZapisz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("WPR", Status("WNIOSKI_POLECENIE_NADGODZIN", Polecenie));
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WNIOSKI_POLECENIE_NADGODZIN_GODZINY WHERE ID_WNIOSKU = @P0", Polecenie)));
			Assert.Equal("Awaria sieci", Wartosc("SELECT UZASADNIENIE FROM WNIOSKI_POLECENIE_NADGODZIN_GODZINY WHERE ID_WNIOSKU = @P0", Polecenie));
			// 16:00 to 20:00 is 240 minutes.
			Assert.Equal(240L, Convert.ToInt64(Wartosc("SELECT MINUTY FROM WNIOSKI_POLECENIE_NADGODZIN_GODZINY WHERE ID_WNIOSKU = @P0", Polecenie)));
		}
	}

	[Fact]
	public void OdbiorNadgodzinZapisanyIOdrzuconyPrzezOpiniujacegoZPowodem() {
		lock (Zalozone) {
			BezOdbiorow();
			PolecenieWBazie("ZAT", "2030-01-08 16:00", "2030-01-08 19:00", "DO_ODB");
			var p = Zalogowany();
			p.Otworz("KOLKaP/WnioskiOOdbiorNadgodzin.aspx");
			p.Odeslij("KOLKaP/WnioskiOOdbiorNadgodzin.aspx", "__EVENTTARGET", "btnDodaj");
			const string Strona = "KOLKaP/WnioskiOOdbiorNadgodzinSzczegoly.aspx";
			p.Otworz(Strona);
			p.Odeslij(Strona, "__EVENTTARGET", "btnDodaj");
			const string Wybor = "KOLKaP/NadgodzinyDoOdbioru.aspx?AKCJA=WYBIERZ&STRONA=WnioskiOOdbiorNadgodzinSzczegoly.aspx";
			p.Otworz(Wybor);
			// Ticks the first overtime row and hands it back to the details page.
			p.Odeslij(Wybor, Regex.Match(p.Strona, "name=\"(gvListy[^\"]*cbWybierz)\"").Groups[1].Value, "on", "__EVENTTARGET", "btnWybierz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			p.Otworz(Strona);
			p.Odeslij(Strona, "tbDzien", "2030-01-15", "tbGodzinaOd", "08:00", "tbGodzinaDo", "09:00", "__EVENTTARGET", "btnGodzinyDodaj");
			Assert.Contains("2030-01-15 08:00", p.Strona);
			// 'Usuń' of the hour; the overtime chosen again for another one
			p.Odeslij(Strona, "__EVENTTARGET", Link(p, "lbUsunGrid", 0));
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.DoesNotContain("2030-01-15 08:00", p.Strona);
			p.Odeslij(Strona, "__EVENTTARGET", "btnDodaj");
			p.Otworz(Wybor);
			p.Odeslij(Wybor, Regex.Match(p.Strona, "name=\"(gvListy[^\"]*cbWybierz)\"").Groups[1].Value, "on", "__EVENTTARGET", "btnWybierz");
			p.Otworz(Strona);
			p.Odeslij(Strona, "tbDzien", "2030-01-16", "tbGodzinaOd", "08:00", "tbGodzinaDo", "10:00", "__EVENTTARGET", "btnGodzinyDodaj");
			Assert.Contains("2030-01-16 08:00", p.Strona);
			// 'Zapisz': entered, not sent
			p.Odeslij(Strona, "__EVENTTARGET", "btnZapisz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			string wniosek = Wartosc("SELECT ID_WNIOSKU FROM WNIOSKI_O_ODBIOR_NADGODZIN WHERE ID_PRACOWNIKA = @P0", Pracownik).ToString();
			Assert.Equal("WPR", Status("WNIOSKI_O_ODBIOR_NADGODZIN", wniosek));
			// 08:00 to 10:00 on 2030-01-16, the only hour left after the removal.
			Assert.Equal(120L, Convert.ToInt64(Wartosc("SELECT SUM(MINUTY) FROM WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY WHERE ID_WNIOSKU = @P0", wniosek)));
			Assert.True(NaLiscie(p, "WnioskiOOdbiorNadgodzin.aspx", "WPR"));
			OtworzPierwszy(p, "WnioskiOOdbiorNadgodzin.aspx", "WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			p.Odeslij(Strona, "__EVENTTARGET", "btnDoOpinii");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("DO_OPN", Status("WNIOSKI_O_ODBIOR_NADGODZIN", wniosek));
			// the opinion's rejection needs its reason
			OtworzPierwszy(p, "WnioskiOOdbiorNadgodzin.aspx", "WnioskiOOdbiorNadgodzinSzczegoly.aspx");
			// Rejecting the opinion without a reason must show the message and keep the request
			// unchanged.
			p.Odeslij(Strona, "tbPowodOdrzuceniaOpn", "", "__EVENTTARGET", "btnOdrzucOpnForm");
			Assert.Contains("Brak powodu odrzucenia", p.Strona);
			p.Odeslij(Strona, "tbPowodOdrzuceniaOpn", "Zbyt wielu nieobecnych", "__EVENTTARGET", "btnOdrzucOpnForm");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("ODR", Status("WNIOSKI_O_ODBIOR_NADGODZIN", wniosek));
			// The opinion's rejection reason is stored in OPINIA_OPINIUJACEGO, and the request
			// never reaches 'ZAT'.
			Assert.Equal("Zbyt wielu nieobecnych", Wartosc("SELECT OPINIA_OPINIUJACEGO FROM WNIOSKI_O_ODBIOR_NADGODZIN WHERE ID_WNIOSKU = @P0", wniosek));
			Assert.False(NaLiscie(p, "WnioskiOOdbiorNadgodzin.aspx", "ZAT"));
		}
	}

	[Fact]
	public void RozliczenieNadgodzinFiltryIWydruk() {
		lock (Zalozone) {
			BezOdbiorow();
			// Three pickup hours (16:00 to 19:00) and one and a half paid hours (16:00 to 17:30)
			// in January 2030.
			PolecenieWBazie("ZAT", "2030-01-08 16:00", "2030-01-08 19:00", "DO_ODB", "2030-01-09 16:00", "2030-01-09 17:30", "NAD");
			var p = Zalogowany();
			p.Otworz("KOLKaP/RozliczenieNadgodzinFiltry.aspx");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("Dział Urlopów", System.Net.WebUtility.HtmlDecode(p.Strona));
			Assert.Contains("Referent", p.Strona);
			// With no unit ticked, then with a unit but no position, the page shows its messages
			// instead of a file.
			p.Odeslij("KOLKaP/RozliczenieNadgodzinFiltry.aspx", "ddlRok", "2030", "ddlMiesiac", "1", "__EVENTTARGET", "btnWybierz");
			Assert.Contains("Nie zaznaczono żadnej jednostki", p.Strona);
			// The checkbox in the unit's row and the one in the position's row, each matched
			// without crossing a </tr>.
			var jednostka = Regex.Match(p.Strona, "name=\"(gvJednostki[^\"]*cbZaznacz)\"[^<]*(?:<(?!/tr)[^<]*)*Dzia(?:ł|&#322;) Urlop");
			var stanowisko = Regex.Match(p.Strona, "name=\"(gvStanowiska[^\"]*cbZaznacz)\"[^<]*(?:<(?!/tr)[^<]*)*Referent");
			Assert.True(jednostka.Success && stanowisko.Success, "brak jednostek lub stanowisk do zaznaczenia");
			p.Odeslij("KOLKaP/RozliczenieNadgodzinFiltry.aspx", "ddlRok", "2030", "ddlMiesiac", "1", jednostka.Groups[1].Value, "on", "__EVENTTARGET", "btnWybierz");
			Assert.Contains("Nie zaznaczono żadnego stanowiska", p.Strona);
			// 'Wybierz' and 'Eksport do Excela' with ZENDERIO_URL set: the PDF and the workbook made by brineBex's
			// RozliczenieNadgodzinPdf / RozliczenieNadgodzinXlsx (sent with the session's ID_SESJI)
			string typ;
			// With a unit and a position ticked, the post answers with the PDF itself.
			byte[] pdf = Plik(p, "KOLKaP/RozliczenieNadgodzinFiltry.aspx", out typ, "ddlRok", "2030", "ddlMiesiac", "1", jednostka.Groups[1].Value, "on",
				stanowisko.Groups[1].Value, "on", "__EVENTTARGET", "btnWybierz");
			Assert.True(typ == "application/pdf", typ + " " + Blad(pdf));
			string tekst;
			using (var d = UglyToad.PdfPig.PdfDocument.Open(pdf))
				tekst = string.Join(" ", d.GetPages().Select(s => s.Text));
			Assert.Contains("Liczba nadgodzin na koniec: 2030.01", tekst);
			Assert.Contains("Urlopowy", tekst);
			// Commas are turned into points so either decimal separator matches: 90 minutes are
			// 1.50 hours and 180 minutes are 3.00 hours.
			Assert.Contains("NADGODZINY_PLATNE: 1.50", tekst.Replace(",", "."));
			Assert.Contains("NADGODZINY_DO_ODBIORU: 3.00", tekst.Replace(",", "."));
			byte[] xlsx = Plik(p, "KOLKaP/RozliczenieNadgodzinFiltry.aspx", out typ, "ddlRok", "2030", "ddlMiesiac", "1", jednostka.Groups[1].Value, "on",
				stanowisko.Groups[1].Value, "on", "__EVENTTARGET", "btnEksportExcel");
			// XLSX files start with the ZIP signature 'PK'; otherwise the page's error is shown.
			Assert.True(xlsx.Length > 2 && xlsx[0] == 'P' && xlsx[1] == 'K', typ + " " + Blad(xlsx));
			using (var zip = new ZipArchive(new MemoryStream(xlsx)))
			using (var r = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open())) {
				string arkusz = r.ReadToEnd();
				Assert.Contains("Liczba nadgodzin na koniec: 2030.01", arkusz);
				Assert.Contains("Urlopowy", arkusz);
				Assert.Contains("NADGODZINY_PLATNE: 1.50", arkusz.Replace(",", "."));
			}

			// the printout on screen, from the same choice kept in the session
			p.Otworz("KOLKaP/RozliczenieNadgodzinWydruk.aspx");
			// The page posts itself back through DoClick(); the test posts btnPostBack directly to
			// get the filled printout.
			Assert.Contains("DoClick()", p.Strona);
			p.Odeslij("KOLKaP/RozliczenieNadgodzinWydruk.aspx", "btnPostBack", "Odśwież");
			Assert.True(p.Kod == 200, p.Tekst("lblError"));
			Assert.Contains("Rozliczenie nadgodzin", p.Strona);
			Assert.Contains("Liczba nadgodzin na koniec: 2030.01", p.Strona);
			Assert.Contains("Urlopowy", p.Strona);
			// The 90 paid minutes appear as 1.5 hours.
			Assert.Contains("1.5", p.Strona.Replace(",", "."));   // paid overtime, in hours
		}
	}
}
