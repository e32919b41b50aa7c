/*
 * Runs end-to-end tests against the web application over HTTP, behaving as a browser would, and
 * checks the outcome in the MySQL database through the static Baza helpers (Sql, Wartosc,
 * KontoLdap). The constructor seeds a shared test company, employee, unit and benefit once per
 * process. Each test then takes the same lock, and most clear their own request rows first. A test
 * logs in through Przegladarka.Zalogowany, moves through list and details pages with Dodaj,
 * OtworzPierwszy and Odeslij, and asserts on HTTP codes, page text, status columns and queued
 * mails. Przegladarka posts WebForms pages back by copying the hidden fields of the last page it
 * loaded and overlaying the fields a test names, so a page must be opened before it is posted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), other employee requests: remote work, private exits, ZZSU and social benefits, used from the
/// login page as a user would (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login, db/00_konta.sql)
/// as the employee of a company of its own made here, who is also the manager of his unit, so he sends a request
/// and then accepts it.
/// </summary>
public class WnioskiInneTests {
	/// <summary>
	/// Every request path is appended to this base, so the paths passed to Otworz and Odeslij start
	/// without a slash, for example "KOLKaP/WyborFirmy.aspx".
	/// </summary>
	const string Adres = "http://127.0.0.1:8082/";
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	/// <summary>
	/// Fixed ids let the REPLACE statements in ZalozDane overwrite the same rows on every run, so
	/// repeated runs do not pile up companies, units or statements.
	/// </summary>
	const string Firma = "21a00000-0000-4000-8000-000000000001";
	const string Pracownik = "21a00000-0000-4000-8000-000000000010";
	/// <summary>
	/// Id of the seeded social benefit; tests post it as tbIdForm and insert employee statements
	/// that point to it.
	/// </summary>
	const string Swiadczenie = "21a00000-0000-4000-8000-000000000060";
	/// <summary>
	/// Id of the benefit's number field in the dictionary; tests use it to read the saved income
	/// value straight from OSWIADCZENIA_PRACOWNICY_POLA.
	/// </summary>
	const string PoleDochodu = "21a00000-0000-4000-8000-000000000062";
	/// <summary>
	/// One lock for two jobs: guarding the one-time seeding and running the tests one at a time,
	/// because they all share one employee, one company and its options.
	/// </summary>
	static readonly object Zalozone = new object();
	/// <summary>
	/// Static, so it survives across test instances; it is set only after ZalozDane returns, so a
	/// seeding that throws is tried again by the next test.
	/// </summary>
	static bool zalozone;

	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one; the flag keeps the
	/// database seeding down to the first instance.
	/// </summary>
	public WnioskiInneTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>The LDAP entry of HR_TEST, the company with its options, the employee with his contract, unit
	/// (he manages it), position and address, a kind of absence ZZSU and a social benefit he may ask for.</summary>
	static void ZalozDane() {
		// Creates the directory account whose password Zalogowany posts on the login page.
		Baza.KontoLdap(Login, HasloLdap);

		// INSERT IGNORE keeps an existing user row and its generated UUID, so the id read on the
		// next line is the same on every run and matches rows from earlier runs.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// the company's ID_KTH_ALT names brineBex's connection (004's Web.config): the company choice asks it for the
		// user's session (ID_SESJI), which the statement's fields and printout through Wykonaj send
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, '7A3E1C20-5B4D-4E6F-9A80-1B2C3D4E5F02', 'Firma Wnioski Inne')", Firma);
		// The application row and its right to the method Wykonaj for the company's ID_KTH_ALT
		// value; INSERT IGNORE leaves rows that already exist untouched.
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES ('7A3E1C20-5B4D-4E6F-9A80-1B2C3D4E5F02', '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')");
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SPRAWDZAJ_SZKOLENIE_PBI', 'N')", Firma);
		// Links the login to this company and to the employee record; this is how the pages know
		// whose requests HR_TEST sends.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Pracownik);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, '21a00000-0000-4000-8000-000000000011', 'Tomasz', 'Wnioskujący', 'hr.test@hr.local')", Pracownik, Firma);
		// The unit's ID_KIEROWNIKA is the employee himself, so the same login that sends a request
		// also sees it as the manager and can accept or reject it.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, ID_KIEROWNIKA) VALUES ('21a00000-0000-4000-8000-000000000020', @P0, 'Dział Wniosków', 'T', @P1)", Firma, Pracownik);
		// PRACA_ZDALNA is 'T' on the position; its name 'Specjalista' is what the remote work
		// details page shows and the tests look for.
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA, PRACA_ZDALNA) VALUES ('21a00000-0000-4000-8000-000000000030', @P0, 'Specjalista', 'T')", Firma);
		// A work contract from 2020 with no end date, tying the employee to the position and unit
		// above.
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ) VALUES ('21a00000-0000-4000-8000-000000000040', @P0, 'PRACA', '2020-01-01', " +
			"'21a00000-0000-4000-8000-000000000030', '21a00000-0000-4000-8000-000000000020')", Pracownik);
		// Address rows have no fixed key here, so they are deleted and inserted again rather than
		// replaced; the 'Z' address gives the "Polna 5" the remote work page fills in.
		Sql("DELETE FROM PRACOWNICY_ADRESY WHERE ID_PRACOWNIKA = @P0", Pracownik);
		Sql("INSERT INTO PRACOWNICY_ADRESY (ID_PRACOWNIKA, RODZAJ, ULICA, NR_DOMU, KOD_POCZTOWY, MIEJSCOWOSC) VALUES (@P0, 'Z', 'Polna', '5', '00-001', 'Warszawa')", Pracownik);
		// The absence kind flagged ZZSU = 'T'; ZzsuWyslanyZatwierdzonyIKolizjaOdrzucona asserts
		// that a sent request stores this id.
		Sql("REPLACE INTO S_ABSENCJI (ID_ABSENCJI, ID_FIRMY, KOD, NAZWA, ZZSU) VALUES ('21a00000-0000-4000-8000-000000000050', @P0, 'ZZSU', 'Zwolnienie ze świadczenia usług', 'T')", Firma);
		// DODAJE_PRACOWNIK = 'T' and an activity date in the past are what make the benefit appear
		// in the employee's add dialog.
		Sql("REPLACE INTO OSWIADCZENIA (ID_OSWIADCZENIA, ID_FIRMY, NAZWA, RODZAJ, DATA_AKTYWNOSCI_OD, DODAJE_PRACOWNIK) VALUES (@P0, @P1, 'Dofinansowanie wypoczynku', 'S', '2020-01-01', 'T')", Swiadczenie, Firma);
		// its statement: a text and the income per person, a number that must be given
		Sql("DELETE FROM OSWIADCZENIA_POLA WHERE ID_OSWIADCZENIA = @P0", Swiadczenie);
		// The label has a random id, but the required NUMERICBOX gets PoleDochodu, so its saved
		// value can be queried by a known id.
		Sql("INSERT INTO OSWIADCZENIA_POLA (ID_POLA_SLOWNIK, ID_OSWIADCZENIA, NAZWA, SEKWENCJA, RODZAJ_KONTROLKI, OPIS, LICZBA_LINII, WYMAGANE) VALUES " +
			"(UUID(), @P0, 'Oświadczam, że dochód na osobę w rodzinie wynosi:', 1, 'LABEL', NULL, NULL, 'N'), (@P1, @P0, '', 2, 'NUMERICBOX', 'Dochód na osobę', 1, 'T')",
			Swiadczenie, PoleDochodu);
		// and the members of the family, a list the employee adds persons to
		Sql("INSERT INTO OSWIADCZENIA_POLA (ID_POLA_SLOWNIK, ID_OSWIADCZENIA, NAZWA, SEKWENCJA, RODZAJ_KONTROLKI, GRUPA, GRUPA_ITEM_VALUE, OPIS, WYMAGANE) VALUES " +
			"(UUID(), @P0, 'Dodaj osobę', 3, 'LISTBUTTON', '1', NULL, NULL, 'N'), (UUID(), @P0, '', 4, 'LISTCONTAINER', '1', '0', 'Członkowie rodziny', 'N')", Swiadczenie);
		// Field values go first because the subquery finds them through the employee's statement
		// rows, which the loop at the end deletes; in the other order the values would be left
		// behind.
		Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_OSWIADCZENIA_PRACOWNIKA IN (SELECT op.ID_OSWIADCZENIA_PRACOWNIKA FROM OSWIADCZENIA_PRACOWNICY op WHERE op.ID_PRACOWNIKA = @P0)", Pracownik);
		// Turns on the four request kinds the tests use for this company.
		foreach (var opcja in new[] { "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_O_ZZSU", "WNIOSKI_WYJSCIA_PRYWATNE", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'T')", Firma, opcja);
		// The opinion step is off by default; tests that need it call Opiniujacy("T") and switch
		// it back in a finally block.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WNIOSKI_O_URLOP_OPINIUJACY', 'N')", Firma);
		// Table names are concatenated into the SQL; they come only from this fixed array.
		foreach (var tabela in new[] { "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "WNIOSKI_O_ZZSU", "OSWIADCZENIA_PRACOWNICY" })
			Sql("DELETE FROM " + tabela + " WHERE ID_PRACOWNIKA = @P0", Pracownik);
	}

	/// <summary>
	/// Kind and reason ids posted as dropdown values by Rekrutacja and written directly by
	/// RekrutacjaOdrzuconaPrzezZarzadZPowodem.
	/// </summary>
	const string RodzajRekrutacji = "a41e0000-0000-4000-8000-000000000302";
	const string Przyczyna = "a41e0000-0000-4000-8000-000000000201";

	/// <summary>The functions HR_TEST has in the company (PAK, KJ, AP, PZ, ZA, HR), the right to recruitment
	/// requests and their option; his recruitment requests removed.</summary>
	static void Funkcje(params string[] kody) {
		// Replaces every function code the user has in the company with the given ones, so each
		// call switches his role: Funkcje("KJ") leaves him only the unit manager's function, and a
		// call with no codes leaves none.
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("UPDATE UZYTKOWNICY SET EMAIL = 'hr.test@hr.local' WHERE LOGIN = @P0 AND IFNULL(EMAIL, '') = ''", Login);
		Sql("DELETE FROM AK_FUNKCJE_UZYTKOWNIKA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1", uzytkownik, Firma);
		foreach (var kod in kody)
			Sql("INSERT INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, kod);
		// Delete, then insert, keeps exactly one row for the recruitment right however many times
		// this runs.
		Sql("DELETE FROM UZYTK_PRAWA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1 AND KLUCZ = 'KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_REKRUTACJE'", uzytkownik, Firma);
		Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_REKRUTACJE', 'T')", uzytkownik, Firma);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WNIOSKI_O_REKRUTACJE', 'T')", Firma);
	}

	/// <summary>The fields of a recruitment request as the details page posts them.</summary>
	static string[] Rekrutacja(string od, string doKwoty, string uzasadnienie, params string[] dalej) {
		// Name and value pairs in posting order; the extra pairs in dalej come last, and because
		// Odeslij applies pairs in order, a repeated name there overrides the earlier value.
		// Example: Rekrutacja("9000", "8000", "") posts a salary from above the salary to, which
		// the page rejects.
		return Z(new[] { "ddlPrzyczyna", Przyczyna, "ddlRodzajRekrutacji", RodzajRekrutacji, "tbWynagrodzenieOd", od, "tbWynagrodzenieDo", doKwoty,
			"tbLiczbaWakatow", "2", "tbDataZatrudnienia", "2030-03-01", "tbUzasadnienieRekrutacji", "Rynek", "tbUzasadnienie", uzasadnienie }, dalej);
	}

	/// <summary>A browser: keeps the cookies and the last page, posts the page's form back with its hidden fields.</summary>
	class Przegladarka {
		/// <summary>
		/// One cookie container per instance, so every Zalogowany call starts a separate session;
		/// tests that change functions log in again to get a fresh one.
		/// </summary>
		readonly CookieContainer ciasteczka = new CookieContainer();
		/// <summary>
		/// Body of the last response decoded as UTF-8; Odeslij reads its hidden fields, and the
		/// tests search it for messages and controls.
		/// </summary>
		public string Strona = "";
		public int Kod;
		/// <summary>
		/// Location header of the last response, or null when there is none.
		/// </summary>
		public string Przekierowanie;
		/// <summary>
		/// Raw body bytes, needed for PDFs, since Strona is only their UTF-8 decoding.
		/// </summary>
		public byte[] Bajty;
		public string Typ;

		/// <summary>
		/// A null body makes Wyslij send a GET.
		/// </summary>
		public string Otworz(string sciezka) { return Wyslij(sciezka, null); }

		/// <summary>
		/// Builds the form of a WebForms postback: the hidden inputs of the page last loaded (view
		/// state, event fields and the like) plus the given name and value pairs. The body is sent
		/// as application/x-www-form-urlencoded.
		/// </summary>
		public string Odeslij(string sciezka, params string[] pola) {
			var dane = new Dictionary<string, string>();
			// The pattern expects exactly type, name, id and value in this order with double
			// quotes; a hidden input written in any other way is not copied into the post.
			foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				dane[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			// Later pairs override hidden fields and earlier pairs with the same name; a trailing
			// name without a value is ignored, since i + 1 must stay below the length.
			for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
			var tresc = new StringBuilder();
			foreach (var p in dane)
				tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
			return Wyslij(sciezka, tresc.ToString());
		}

		/// <summary>
		/// Sends a GET, or a POST when tresc is given, and stores the status, Location, content
		/// type and body of the answer in the fields above.
		/// </summary>
		string Wyslij(string sciezka, string tresc) {
			var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
			zadanie.CookieContainer = ciasteczka;
			// Redirects are not followed so that tests can assert 302 and read Location; the next
			// page is then opened by hand.
			zadanie.AllowAutoRedirect = false;
			// Two minutes, for slow pages such as PDF generation.
			zadanie.Timeout = 120000;
			if (tresc != null) {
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
			using (var r = new MemoryStream()) {
				odpowiedz.GetResponseStream().CopyTo(r);
				// All result fields come from the same response, so Kod, Typ and Strona always
				// describe the same request.
				Kod = (int)odpowiedz.StatusCode;
				Przekierowanie = odpowiedz.Headers["Location"];
				Typ = odpowiedz.ContentType;
				Bajty = r.ToArray();
				Strona = Encoding.UTF8.GetString(Bajty);
				return Strona;
			}
		}

		/// <summary>Login page, then the company on WyborFirmy.</summary>
		public static Przegladarka Zalogowany() {
			// Logs in and picks the test company; the returned browser holds the session cookies
			// every later page needs.
			var p = new Przegladarka();
			// The GET comes first, so the login post carries the page's hidden fields.
			p.Otworz("Login.aspx");
			p.Odeslij("Login.aspx", "tbLogin", Login, "tbHaslo", HasloLdap, "btnZaloguj", "Zaloguj");
			// A successful login answers with a redirect; on failure the assertion message shows
			// the text near lblError.
			Assert.True(p.Kod == 302, "logowanie: " + Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/WyborFirmy.aspx");
			// The first post is the dropdown's automatic postback (__EVENTTARGET ddlFirma). The
			// second presses the image button btnDalej, which browsers post as .x and .y click
			// coordinates.
			p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "__EVENTTARGET", "ddlFirma");
			p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "btnDalej.x", "5", "btnDalej.y", "5");
			Assert.True(p.Kod == 302, "wybór firmy: " + Tekst(p.Strona, "lbError"));
			return p;
		}

		/// <summary>A list page: the add button, then the details page it leads to.</summary>
		public void Dodaj(string lista, string szczegoly) {
			// Opens the list, posts the btnDodaj event, expects a redirect, then opens the details
			// page by the given name rather than by Przekierowanie.
			Otworz("KOLKaP/" + lista);
			Odeslij("KOLKaP/" + lista, "__EVENTTARGET", "btnDodaj");
			Assert.True(Kod == 302, "dodawanie: " + Tekst(Strona, "lblError"));
			Otworz("KOLKaP/" + szczegoly);
			Assert.Equal(200, Kod);
		}

		/// <summary>A list page: the first row opened, then the details page it leads to.</summary>
		public void OtworzPierwszy(string lista, string szczegoly) {
			Otworz("KOLKaP/" + lista);
			// Finds the first row's open link inside the HTML-encoded __doPostBack call (quotes
			// written as &#39;) and takes the control id; the first match in the page is the first
			// row shown.
			var m = Regex.Match(Strona, "__doPostBack\\(&#39;([^&]*lbOtworzGrid)&#39;");
			Assert.True(m.Success, "brak wniosku na liście " + lista);
			Odeslij("KOLKaP/" + lista, "__EVENTTARGET", m.Groups[1].Value);
			Assert.Equal(302, Kod);
			Otworz("KOLKaP/" + szczegoly);
		}
	}

	/// <summary>
	/// Returns up to 600 characters from the element with the given id attribute, with tags turned
	/// into spaces, or "" when the id is absent; it is used only for assertion messages. Example: a
	/// 100-character page with the id at index 80 gives the last 20 characters.
	/// </summary>
	static string Tekst(string strona, string id) {
		int i = strona.IndexOf("id=\"" + id + "\"");
		return i < 0 ? "" : Regex.Replace(strona.Substring(i, Math.Min(600, strona.Length - i)), "<[^>]*>", " ");
	}

	static string Status(string tabela) {
		// Status of the employee's newest row by DATA_WPROWADZENIA; with no row, the null becomes
		// "" so Assert.Equal fails with a readable value.
		return (Wartosc("SELECT STATUS FROM " + tabela + " WHERE ID_PRACOWNIKA = @P0 ORDER BY DATA_WPROWADZENIA DESC LIMIT 1", Pracownik) ?? "").ToString();
	}

	/// <summary>
	/// Remote work fields with the two radio groups posted as No: the group name is the field and
	/// the chosen button's id is the value; the checkbox posts "on" as browsers do for a checked
	/// box.
	/// </summary>
	static string[] PracaZdalna(string rodzaj, string od, string doDnia) {
		return new[] { "ddlRodzajWniosku", rodzaj, "tbDataOd", od, "tbDataDo", doDnia, "tbAdres", "Polna 5", "cbAdresZamieszkania", "on",
			"Uprawniona", "rbUprawnionaNie", "ZgloszenieIT", "rbZgloszenieITNie" };
	}

	/// <summary>
	/// Concatenates two pair arrays, pola first, so the pairs in dalej win in Odeslij.
	/// </summary>
	static string[] Z(string[] pola, params string[] dalej) {
		var wynik = new List<string>(pola);
		wynik.AddRange(dalej);
		return wynik.ToArray();
	}

	[Fact]
	public void PracaZdalnaWyslanaIZatwierdzonaPrzezPrzelozonego() {
		lock (Zalozone) {
			// Clearing the employee's remote work requests makes Status and OtworzPierwszy see
			// only the request this test makes.
			Sql("DELETE FROM WNIOSKI_O_PRACE_ZDALNA WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Przegladarka.Zalogowany();
			p.Dodaj("WnioskiOPraceZdalna.aspx", "WnioskiOPraceZdalnaSzczegoly.aspx");
			Assert.Contains("Polna 5", p.Strona);              // the home address taken in
			Assert.Contains("Specjalista", p.Strona);
			// With the opinion option at 'N', btnDoOpinii skips the opinion step and sends the
			// request to the manager, status DO_PRZE.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(PracaZdalna("CALKOWITA", "2030-01-07", "2030-01-31"), "__EVENTTARGET", "btnDoOpinii"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_PRZE", Status("WNIOSKI_O_PRACE_ZDALNA"));
			// Only mails queued in the last five minutes count, which excludes most older runs'
			// mails to the same address.
			Assert.True(Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Wniosek o pracę zdalną do akceptacji' " +
				"AND DATA >= NOW() - INTERVAL 5 MINUTE")) > 0, "mail do przełożonego");

			// The same login opens the request again, now as the unit's manager.
			p.OtworzPierwszy("WnioskiOPraceZdalna.aspx", "WnioskiOPraceZdalnaSzczegoly.aspx");
			Assert.Contains("Do przełożonego", p.Strona);
			// The form fields are posted again, because the details page is posted back as a
			// whole.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(PracaZdalna("CALKOWITA", "2030-01-07", "2030-01-31"), "__EVENTTARGET", "btnZatwierdz"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ZAT", Status("WNIOSKI_O_PRACE_ZDALNA"));
		}
	}

	/// <summary>A list filtered by the status: whether a request is shown.</summary>
	static bool NaLiscie(Przegladarka p, string lista, string status) {
		// Filters the list with ddlStatus and the btnOdswiez event; the answer must be the page
		// itself (200), and any row link counts as a shown request.
		p.Otworz("KOLKaP/" + lista);
		p.Odeslij("KOLKaP/" + lista, "ddlStatus", status, "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
		return p.Strona.Contains("lbOtworzGrid");
	}

	/// <summary>The statement's number field on its details page ("tb" and the field's id: the dictionary's until its
	/// values are saved, then the employee's).</summary>
	static string PoleLiczby(Przegladarka p) {
		// Takes the first input whose name is "tb" followed by a GUID (8 hex digits, then 27 hex
		// digits and hyphens); with one number field in the statement, that is its field.
		var m = Regex.Match(p.Strona, "name=\"(tb[0-9a-f]{8}-[0-9a-f-]{27})\"");
		Assert.True(m.Success, "brak pola oświadczenia: " + Tekst(p.Strona, "lblError"));
		return m.Groups[1].Value;
	}

	/// <summary>The company's option of the opinion step of the requests (WNIOSKI_O_URLOP_OPINIUJACY).</summary>
	static void Opiniujacy(string wartosc) {
		// REPLACE keeps a single row for the option, so calls with "T" and "N" simply switch it.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WNIOSKI_O_URLOP_OPINIUJACY', @P1)", Firma, wartosc);
	}

	[Fact]
	public void PracaZdalnaZapisanaWyslanaIOdrzuconaZPowodem() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_O_PRACE_ZDALNA WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Przegladarka.Zalogowany();
			p.Dodaj("WnioskiOPraceZdalna.aspx", "WnioskiOPraceZdalnaSzczegoly.aspx");
			// 'Tak' (entitled) posts back and opens the kinds of entitlement
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(PracaZdalna("CALKOWITA", "2030-04-01", "2030-04-30"), "Uprawniona", "rbUprawniona", "__EVENTTARGET", "rbUprawniona"));
			// The entitlement kind is sent with Tak chosen, for every later post of this request.
			var pola = Z(PracaZdalna("CALKOWITA", "2030-04-01", "2030-04-30"), "Uprawniona", "rbUprawniona", "ddlRodzajeUprawnien", "DZIECKO4");
			// 'Zapisz': entered, not sent
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(pola, "__EVENTTARGET", "btnZapisz"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("WPR", Status("WNIOSKI_O_PRACE_ZDALNA"));
			// Filtering by status shows the saved request under WPR and hides it under ZAT.
			Assert.True(NaLiscie(p, "WnioskiOPraceZdalna.aspx", "WPR"));
			Assert.False(NaLiscie(p, "WnioskiOPraceZdalna.aspx", "ZAT"));
			p.OtworzPierwszy("WnioskiOPraceZdalna.aspx", "WnioskiOPraceZdalnaSzczegoly.aspx");
			Assert.Contains("2030-04-30", p.Strona);
			// The saved request is sent with the same fields; the opinion option is 'N', so it
			// goes to DO_PRZE.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(pola, "__EVENTTARGET", "btnDoOpinii"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_PRZE", Status("WNIOSKI_O_PRACE_ZDALNA"));
			// the manager's rejection of an entitled employee's request needs a reason
			p.OtworzPierwszy("WnioskiOPraceZdalna.aspx", "WnioskiOPraceZdalnaSzczegoly.aspx");
			// An empty reason leaves the page in place with an error, so the next Odeslij reuses
			// that page's hidden fields.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(pola, "ddlPowodOdrzucenia", "", "__EVENTTARGET", "btnOdrzucForm"));
			Assert.Contains("Brak powodu odrzucenia.", p.Strona);
			// The stored POWOD_ODRZUCENIA is the reason's text, not the posted id, as the
			// assertion below checks.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(pola, "ddlPowodOdrzucenia", "8a0e2f34-5d1b-4c7e-9f60-1b2c3d4e5f01", "__EVENTTARGET", "btnOdrzucForm"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ODR", Status("WNIOSKI_O_PRACE_ZDALNA"));
			Assert.Equal("Niemożliwa ze względu na organizację pracy", Wartosc("SELECT POWOD_ODRZUCENIA FROM WNIOSKI_O_PRACE_ZDALNA WHERE ID_PRACOWNIKA = @P0", Pracownik));
			Assert.True(NaLiscie(p, "WnioskiOPraceZdalna.aspx", "ODR"));
		}
	}

	[Fact]
	public void WyjscieZaopiniowaneIZatwierdzone() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_WYJSCIA_PRYWATNE WHERE ID_PRACOWNIKA = @P0", Pracownik);
			// The opinion step is turned on, and the finally block switches it back even when an
			// assertion fails, so later tests see the default 'N'.
			Opiniujacy("T");
			try {
				var p = Przegladarka.Zalogowany();
				p.Dodaj("WnioskiWyjsciaPrywatne.aspx", "WnioskiWyjsciaPrywatneSzczegoly.aspx");
				// Today's date, formatted as the page's date field takes it.
				string dzien = DateTime.Now.ToString("yyyy-MM-dd");
				// With the opinion option on, btnDoOpinii gives DO_OPN rather than DO_PRZE.
				p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "tbDataOd", dzien, "tbGodzinaOd", "13:00", "tbGodzinaDo", "14:00", "__EVENTTARGET", "btnDoOpinii");
				Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
				Assert.Equal("DO_OPN", Status("WNIOSKI_WYJSCIA_PRYWATNE"));
				p.OtworzPierwszy("WnioskiWyjsciaPrywatne.aspx", "WnioskiWyjsciaPrywatneSzczegoly.aspx");
				// The same login, as opinion giver, passes the request on for acceptance (DO_AKC),
				// then as manager approves it (ZAT).
				p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "__EVENTTARGET", "btnDoAkceptacji");
				Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
				Assert.Equal("DO_AKC", Status("WNIOSKI_WYJSCIA_PRYWATNE"));
				p.OtworzPierwszy("WnioskiWyjsciaPrywatne.aspx", "WnioskiWyjsciaPrywatneSzczegoly.aspx");
				p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "__EVENTTARGET", "btnZatwierdz");
				Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
				Assert.Equal("ZAT", Status("WNIOSKI_WYJSCIA_PRYWATNE"));
				Assert.True(NaLiscie(p, "WnioskiWyjsciaPrywatne.aspx", "ZAT"));
				Assert.False(NaLiscie(p, "WnioskiWyjsciaPrywatne.aspx", "ODR"));
			} finally {
				Opiniujacy("N");
			}
		}
	}

	[Fact]
	public void ZzsuWyslanyDoOpiniiIOdrzuconyPrzezOpiniujacegoZPowodem() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_O_ZZSU WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Opiniujacy("T");
			try {
				var p = Przegladarka.Zalogowany();
				p.Dodaj("WnioskiOZZSU.aspx", "WnioskiOZZSUSzczegoly.aspx");
				p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbDataOd", "2030-05-06", "tbDataDo", "2030-05-07", "__EVENTTARGET", "btnDoOpinii");
				Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
				Assert.Equal("DO_OPN", Status("WNIOSKI_O_ZZSU"));
				p.OtworzPierwszy("WnioskiOZZSU.aspx", "WnioskiOZZSUSzczegoly.aspx");
				// The opinion giver's rejection needs its own reason field and control, separate
				// from the manager's.
				p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbPowodOdrzuceniaOpn", "", "__EVENTTARGET", "btnOdrzucOpnForm");
				Assert.Contains("Nie podano powodu podczas odrzucania wniosku przez opiniującego.", p.Strona);
				p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbPowodOdrzuceniaOpn", "Inwentaryzacja", "__EVENTTARGET", "btnOdrzucOpnForm");
				Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
				Assert.Equal("ODR", Status("WNIOSKI_O_ZZSU"));
				// The opinion giver's reason is kept in POWOD_ODRZUCENIA_OPN.
				Assert.Equal("Inwentaryzacja", Wartosc("SELECT POWOD_ODRZUCENIA_OPN FROM WNIOSKI_O_ZZSU WHERE ID_PRACOWNIKA = @P0", Pracownik));
				Assert.True(NaLiscie(p, "WnioskiOZZSU.aspx", "ODR"));
				Assert.False(NaLiscie(p, "WnioskiOZZSU.aspx", "ZAT"));
			} finally {
				Opiniujacy("N");
			}
		}
	}

	[Fact]
	public void SwiadczenieSocjalneZapisaneIUsuniete() {
		lock (Zalozone) {
			// Field values go before the statements, since the subquery finds them through the
			// statement rows.
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_OSWIADCZENIA_PRACOWNIKA IN (SELECT op.ID_OSWIADCZENIA_PRACOWNIKA FROM OSWIADCZENIA_PRACOWNICY op WHERE op.ID_PRACOWNIKA = @P0)", Pracownik);
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik);
			// The statement is inserted directly as NOWE, as if given to the employee; the list
			// shows it under the filter code NRO, not under NOWE.
			Sql("INSERT INTO OSWIADCZENIA_PRACOWNICY (ID_OSWIADCZENIA_PRACOWNIKA, ID_OSWIADCZENIA, ID_PRACOWNIKA, STATUS) VALUES (UUID(), @P0, @P1, 'NOWE')", Swiadczenie, Pracownik);
			var p = Przegladarka.Zalogowany();
			Assert.True(NaLiscie(p, "WnioskiOSwiadczeniaSocjalne.aspx", "NRO"));
			Assert.False(NaLiscie(p, "WnioskiOSwiadczeniaSocjalne.aspx", "ZATW"));
			// 'Zapisz': the value kept by brineBex, the statement still to fill
			p.OtworzPierwszy("WnioskiOSwiadczeniaSocjalne.aspx", "WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
			// The field name is read from the details page just opened, then posted with 980 and
			// the btnZapisz event.
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", PoleLiczby(p), "980", "__EVENTTARGET", "btnZapisz");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			// Saving keeps the statement at NOWE; only sending changes it.
			Assert.Equal("NOWE", Status("OSWIADCZENIA_PRACOWNICY"));
			p.OtworzPierwszy("WnioskiOSwiadczeniaSocjalne.aspx", "WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
			Assert.Equal("980", Wartosc("SELECT pp.WARTOSC FROM OSWIADCZENIA_PRACOWNICY_POLA pp JOIN OSWIADCZENIA_PRACOWNICY op ON op.ID_OSWIADCZENIA_PRACOWNIKA = pp.ID_OSWIADCZENIA_PRACOWNIKA " +
				"WHERE op.ID_PRACOWNIKA = @P0 AND pp.ID_POLA_SLOWNIK = @P1", Pracownik, PoleDochodu));
			// 'Usuń'
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", PoleLiczby(p), "980", "__EVENTTARGET", "btnAnuluj");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			// No NOWE statement remains for the employee, and the list no longer shows one under
			// NRO.
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0 AND STATUS = 'NOWE'", Pracownik)));
			Assert.False(NaLiscie(p, "WnioskiOSwiadczeniaSocjalne.aspx", "NRO"));
		}
	}

	[Fact]
	public void PracaZdalnaBezRodzajuIZBlednaDataNieZapisana() {
		lock (Zalozone) {
			var p = Przegladarka.Zalogowany();
			p.Dodaj("WnioskiOPraceZdalna.aspx", "WnioskiOPraceZdalnaSzczegoly.aspx");
			// Three invalid posts on the same details page; each gives an error message and no
			// redirect, so none is saved.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(PracaZdalna("", "2030-01-07", "2030-01-31"), "__EVENTTARGET", "btnZapisz"));
			Assert.Contains("Nie wybrano rodzaju wniosku.", p.Strona);
			// An impossible, malformed date from.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(PracaZdalna("CALKOWITA", "2030-02-31x", "2030-01-31"), "__EVENTTARGET", "btnZapisz"));
			Assert.Contains("Błędna data od.", p.Strona);
			// A date from that is later than the date to.
			p.Odeslij("KOLKaP/WnioskiOPraceZdalnaSzczegoly.aspx", Z(PracaZdalna("CALKOWITA", "2030-02-10", "2030-02-01"), "__EVENTTARGET", "btnZapisz"));
			Assert.Contains("Data od nie może byc większa od daty do.", p.Strona);
		}
	}

	[Fact]
	public void WyjscieBilansWyslanieIOdrzucenieZPowodem() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_WYJSCIA_PRYWATNE WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/WnioskiWyjsciaPrywatne.aspx");
			// The balance before any exit this year; after the 10:00 to 11:30 request it drops by
			// 1h30 to 6h 30min.
			Assert.Contains("Pozostało 8h 0min", p.Strona);
			p.Dodaj("WnioskiWyjsciaPrywatne.aspx", "WnioskiWyjsciaPrywatneSzczegoly.aspx");
			string dzien = DateTime.Now.ToString("yyyy-MM-dd");
			// the hours are given to the half hour
			p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "tbDataOd", dzien, "tbGodzinaOd", "10:15", "tbGodzinaDo", "11:00", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.Contains("Godzinę od należy podać z dokładnością do 30 minut", p.Strona);
			// With the opinion option at 'N', btnDoAkceptacji sends the request straight to
			// DO_AKC.
			p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "tbDataOd", dzien, "tbGodzinaOd", "10:00", "tbGodzinaDo", "11:30", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_AKC", Status("WNIOSKI_WYJSCIA_PRYWATNE"));
			p.Otworz("KOLKaP/WnioskiWyjsciaPrywatne.aspx");
			Assert.Contains("Pozostało 6h 30min", p.Strona);

			p.OtworzPierwszy("WnioskiWyjsciaPrywatne.aspx", "WnioskiWyjsciaPrywatneSzczegoly.aspx");
			// An empty reason gives the error; a given one is stored in POWOD_ODRZUCENIA with
			// status ODR.
			p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "tbPowodOdrzucenia", "", "__EVENTTARGET", "btnOdrzucForm");
			Assert.Contains("Nie podano powodu podczas odrzucania wniosku.", p.Strona);
			p.Odeslij("KOLKaP/WnioskiWyjsciaPrywatneSzczegoly.aspx", "tbPowodOdrzucenia", "Termin spotkania", "__EVENTTARGET", "btnOdrzucForm");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ODR", Status("WNIOSKI_WYJSCIA_PRYWATNE"));
			Assert.Equal("Termin spotkania", Wartosc("SELECT POWOD_ODRZUCENIA FROM WNIOSKI_WYJSCIA_PRYWATNE WHERE ID_PRACOWNIKA = @P0", Pracownik));
		}
	}

	[Fact]
	public void ZzsuWyslanyZatwierdzonyIKolizjaOdrzucona() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_O_ZZSU WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Przegladarka.Zalogowany();
			p.Dodaj("WnioskiOZZSU.aspx", "WnioskiOZZSUSzczegoly.aspx");
			// A date from after the date to is refused before anything is sent.
			p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbDataOd", "2030-03-04", "tbDataDo", "2030-03-01", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.Contains("Data od nie może byc większa od daty do.", p.Strona);
			// 4 to 6 March is valid and goes straight to DO_AKC.
			p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbDataOd", "2030-03-04", "tbDataDo", "2030-03-06", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_AKC", Status("WNIOSKI_O_ZZSU"));
			// The sent request is linked to the seeded ZZSU absence kind.
			Assert.Equal("21a00000-0000-4000-8000-000000000050", Wartosc("SELECT ID_ABSENCJI_SLOWNIK FROM WNIOSKI_O_ZZSU WHERE ID_PRACOWNIKA = @P0", Pracownik).ToString());

			// a second request over the same days is stopped by the check of absences
			p.Dodaj("WnioskiOZZSU.aspx", "WnioskiOZZSUSzczegoly.aspx");
			// 5 March lies inside the 4 to 6 March request already sent.
			p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbDataOd", "2030-03-05", "tbDataDo", "2030-03-05", "__EVENTTARGET", "btnDoAkceptacji");
			Assert.Contains("W tym okresie jest już wniosek o zwolnienie ze świadczenia usług.", p.Strona);

			p.OtworzPierwszy("WnioskiOZZSU.aspx", "WnioskiOZZSUSzczegoly.aspx");
			// The first row is opened and the manager approves it; the dates are posted again with
			// the page.
			p.Odeslij("KOLKaP/WnioskiOZZSUSzczegoly.aspx", "tbDataOd", "2030-03-04", "tbDataDo", "2030-03-06", "__EVENTTARGET", "btnZatwierdz");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ZAT", Status("WNIOSKI_O_ZZSU"));
		}
	}

	[Fact]
	public void SwiadczenieSocjalneDodanePrzezPracownikaRazDoWypelnienia() {
		lock (Zalozone) {
			// Clearing the employee's statements makes the count below refer only to what this
			// test adds.
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik);
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/WnioskiOSwiadczeniaSocjalne.aspx");
			Assert.Contains("Dofinansowanie wypoczynku", p.Strona);     // offered in the add dialog
			// tbIdForm carries the chosen benefit's id; adding it creates a NOWE statement and
			// redirects to its details page.
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalne.aspx", "tbIdForm", Swiadczenie, "__EVENTTARGET", "btnSwiadczenieFormDodaj");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.EndsWith("WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", p.Przekierowanie);
			Assert.Equal("NOWE", Wartosc("SELECT STATUS FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik));

			p.Otworz("KOLKaP/WnioskiOSwiadczeniaSocjalne.aspx");
			Assert.Contains("Do wypełnienia", p.Strona);                // the list shows it
			// Adding the same benefit again while one waits to be filled is refused with a
			// message, and the count stays at 1.
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalne.aspx", "tbIdForm", Swiadczenie, "__EVENTTARGET", "btnSwiadczenieFormDodaj");
			Assert.Contains("czeka już na wypełnienie", p.Strona);
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik)));
		}
	}
	[Fact]
	public void SwiadczenieSocjalneOsobaDodanaIUsunieta() {
		lock (Zalozone) {
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_OSWIADCZENIA_PRACOWNIKA IN (SELECT op.ID_OSWIADCZENIA_PRACOWNIKA FROM OSWIADCZENIA_PRACOWNICY op WHERE op.ID_PRACOWNIKA = @P0)", Pracownik);
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Sql("INSERT INTO OSWIADCZENIA_PRACOWNICY (ID_OSWIADCZENIA_PRACOWNIKA, ID_OSWIADCZENIA, ID_PRACOWNIKA, STATUS) VALUES (UUID(), @P0, @P1, 'NOWE')", Swiadczenie, Pracownik);
			// Counts the employee's field values equal to the person's name, that is the persons
			// on the family list.
			const string Osoby = "SELECT COUNT(*) FROM OSWIADCZENIA_PRACOWNICY_POLA pp JOIN OSWIADCZENIA_PRACOWNICY op ON op.ID_OSWIADCZENIA_PRACOWNIKA = pp.ID_OSWIADCZENIA_PRACOWNIKA " +
				"WHERE op.ID_PRACOWNIKA = @P0 AND pp.WARTOSC = 'Ola Testowa'";
			var p = Przegladarka.Zalogowany();
			p.OtworzPierwszy("WnioskiOSwiadczeniaSocjalne.aspx", "WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
			// 'Dodaj osobę': the person saved by brineBex as the list's first item
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", PoleLiczby(p), "700", "tbOsoba", "Ola Testowa", "__EVENTTARGET", "btnOsobaZapisz");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal(1L, Convert.ToInt64(Wartosc(Osoby, Pracownik)));
			p.Otworz("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
			Assert.Contains("1. Ola Testowa", p.Strona);
			// its remove link
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", PoleLiczby(p), "700", "__EVENTTARGET", "btnUsunListItem1_1");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal(0L, Convert.ToInt64(Wartosc(Osoby, Pracownik)));
		}
	}

	[Fact]
	public void SwiadczenieSocjalneWypelnioneWyslaneIWydrukowaneZBrineBex() {
		lock (Zalozone) {
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_OSWIADCZENIA_PRACOWNIKA IN (SELECT op.ID_OSWIADCZENIA_PRACOWNIKA FROM OSWIADCZENIA_PRACOWNICY op WHERE op.ID_PRACOWNIKA = @P0)", Pracownik);
			Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY WHERE ID_PRACOWNIKA = @P0", Pracownik);
			Sql("INSERT INTO OSWIADCZENIA_PRACOWNICY (ID_OSWIADCZENIA_PRACOWNIKA, ID_OSWIADCZENIA, ID_PRACOWNIKA, STATUS) VALUES (UUID(), @P0, @P1, 'NOWE')", Swiadczenie, Pracownik);
			var p = Przegladarka.Zalogowany();
			// opened from the list: its fields come from brineBex (OswiadczeniePracownikaPola)
			p.OtworzPierwszy("WnioskiOSwiadczeniaSocjalne.aspx", "WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
			Assert.True(p.Strona.Contains("dochód na osobę w rodzinie"), Tekst(p.Strona, "lblError"));
			Assert.DoesNotContain("btnDrukuj", p.Strona);      // printed once sent
			// 'Wyślij': a number is checked, then the statement is checked and approved by brineBex
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", PoleLiczby(p), "dużo", "__EVENTTARGET", "btnZatwierdz");
			Assert.Contains("Pole liczbowe nie zawiera prawidłowej wartości.", p.Strona);
			Assert.Equal("NOWE", Status("OSWIADCZENIA_PRACOWNICY"));
			// A valid number sends the statement, which ends as ZATW.
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", PoleLiczby(p), "1250", "__EVENTTARGET", "btnZatwierdz");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ZATW", Status("OSWIADCZENIA_PRACOWNICY"));
			// 'Drukuj': the statement's PDF made by brineBex's OswiadczeniePracownikaPobierzPdf
			p.OtworzPierwszy("WnioskiOSwiadczeniaSocjalne.aspx", "WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
			// Printing answers with the PDF itself, not a page, so Typ and Bajty are checked
			// rather than Strona.
			p.Odeslij("KOLKaP/WnioskiOSwiadczeniaSocjalneSzczegoly.aspx", "__EVENTTARGET", "btnDrukuj");
			Assert.True(p.Typ == "application/pdf", p.Typ + " " + Tekst(p.Strona, "lblError"));
			string tekst;
			// PdfPig reads the text of each page; the benefit's name and the income 1250 must
			// appear in it.
			using (var d = UglyToad.PdfPig.PdfDocument.Open(p.Bajty))
				tekst = string.Join(" ", d.GetPages().Select(s => s.Text));
			Assert.Contains("Dofinansowanie wypoczynku", tekst);
			Assert.Contains("1250", tekst);
		}
	}

	[Fact]
	public void RekrutacjaDodanaWyslanaIZaakceptowanaNaKolejnychEtapach() {
		lock (Zalozone) {
			// Recruitment requests are cleared by company, since they are not tied to the
			// employee.
			Sql("DELETE FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma);
			// As PAK and KJ the user can enter a request; the menu then links to the recruitment
			// list.
			Funkcje("PAK", "KJ");
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Contains("WnioskiORekrutacje.aspx", p.Strona);
			p.Dodaj("WnioskiORekrutacje.aspx", "WnioskiORekrutacjeSzczegoly.aspx");
			Assert.Contains("Nowy etat", p.Strona);
			// the position and the unit come back from their choice pages
			p.Otworz("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx?AKCJA=ODSWIEZ&ID=21a00000-0000-4000-8000-000000000030&NAZWA=Specjalista");
			p.Otworz("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx?AKCJA=ODSWIEZ&ID_MPZ=21a00000-0000-4000-8000-000000000020&NAZWA=Dzia%C5%82%20Wniosk%C3%B3w");
			Assert.Contains("Dział Wniosków", p.Strona);
			// A missing salary from is refused.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("", "8000", "", "__EVENTTARGET", "btnAkceptuj"));
			Assert.Contains("Brak kwoty wynagrodzenia od", p.Strona);
			// A salary from of 9000 above a salary to of 8000 is refused.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("9000", "8000", "", "__EVENTTARGET", "btnAkceptuj"));
			Assert.Contains("Wynagrodzenie od nie może być większe od wynagrodzenia do", p.Strona);
			// A valid request goes to the unit manager as DO_KJ; the justification may still be
			// empty at this stage.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("6000", "8000", "", "__EVENTTARGET", "btnAkceptuj"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));
			Assert.True(Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Wniosek o rekrutację do akceptacji' " +
				"AND DATA >= NOW() - INTERVAL 5 MINUTE")) > 0, "mail do kierownika");

			// the unit manager: the justification is needed
			Funkcje("KJ");
			p = Przegladarka.Zalogowany();
			p.OtworzPierwszy("WnioskiORekrutacje.aspx", "WnioskiORekrutacjeSzczegoly.aspx");
			Assert.Contains("Do akceptacji kierownika jednostki", p.Strona);
			// At the KJ stage, an empty justification is refused, and "Nowy klient" moves the
			// request to DO_AP.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("6000", "8000", "", "__EVENTTARGET", "btnAkceptuj"));
			Assert.Contains("Brak uzasadnienia", p.Strona);
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("6000", "8000", "Nowy klient", "__EVENTTARGET", "btnAkceptuj"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_AP", Wartosc("SELECT STATUS FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));

			// the personnel administrator's opinion, then the board
			Funkcje("AP");
			p = Przegladarka.Zalogowany();
			p.OtworzPierwszy("WnioskiORekrutacje.aspx", "WnioskiORekrutacjeSzczegoly.aspx");
			// The personnel administrator's opinion goes in tbOpiniaAP and moves the request to
			// the board, DO_ZA.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("6000", "8000", "Nowy klient", "tbOpiniaAP", "Zasadny", "__EVENTTARGET", "btnAkceptuj"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("DO_ZA", Wartosc("SELECT STATUS FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));
			Funkcje("ZA");
			p = Przegladarka.Zalogowany();
			p.OtworzPierwszy("WnioskiORekrutacje.aspx", "WnioskiORekrutacjeSzczegoly.aspx");
			// The board sees the administrator's opinion, then approves the request, which ends as
			// ZAT with the salary from stored as 6000.
			Assert.Contains("Zasadny", p.Strona);
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("6000", "8000", "Nowy klient", "tbOpiniaZA", "Zgoda", "__EVENTTARGET", "btnAkceptuj"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ZAT", Wartosc("SELECT STATUS FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));
			Assert.Equal(6000m, Convert.ToDecimal(Wartosc("SELECT WYNAGRODZENIE_OD FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma)));
			// On approval, a mail goes to the user who entered the request.
			Assert.True(Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Wniosek o rekrutację zaakceptowany' " +
				"AND DATA >= NOW() - INTERVAL 5 MINUTE")) > 0, "mail do wprowadzającego");
		}
	}

	[Fact]
	public void RekrutacjaZapisanaIUsunieta() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma);
			Funkcje("PAK", "KJ");
			var p = Przegladarka.Zalogowany();
			p.Dodaj("WnioskiORekrutacje.aspx", "WnioskiORekrutacjeSzczegoly.aspx");
			p.Otworz("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx?AKCJA=ODSWIEZ&ID=21a00000-0000-4000-8000-000000000030&NAZWA=Specjalista");
			p.Otworz("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx?AKCJA=ODSWIEZ&ID_MPZ=21a00000-0000-4000-8000-000000000020&NAZWA=Dzia%C5%82%20Wniosk%C3%B3w");
			// 'Zapisz': entered, not sent
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", Rekrutacja("6000", "8000", "", "__EVENTTARGET", "btnZapisz"));
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma)));
			Assert.NotEqual("DO_KJ", Wartosc("SELECT STATUS FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));
			// the list shows the unit manager's stage first: filtered to the entered ones, opened and 'Usuń'
			Assert.False(NaLiscie(p, "WnioskiORekrutacje.aspx", "DO_KJ"));
			Assert.True(NaLiscie(p, "WnioskiORekrutacje.aspx", "WPR"));
			// Re-posting ddlStatus WPR keeps the filter while the first filtered row's open link
			// is posted.
			p.Odeslij("KOLKaP/WnioskiORekrutacje.aspx", "ddlStatus", "WPR", "__EVENTTARGET", Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*lbOtworzGrid)&#39;").Groups[1].Value);
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx");
			Assert.Contains("Specjalista", p.Strona);
			// btnUsun deletes the saved request, leaving no row for the company.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", "__EVENTTARGET", "btnUsun");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma)));
		}
	}

	[Fact]
	public void RekrutacjaOdrzuconaPrzezZarzadZPowodem() {
		lock (Zalozone) {
			// Only the board function is given, and the request is inserted already at the board's
			// stage. The INSERT ... SELECT takes the entering user from the login, so it inserts
			// nothing if that user is absent.
			Funkcje("ZA");
			Sql("DELETE FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma);
			Sql("INSERT INTO WNIOSKI_O_REKRUTACJE (ID_WNIOSKU, ID_FIRMY, ID_MPZ, ID_STANOWISKA, ID_PRZYCZYNY, LICZBA_WAKATOW, WYNAGRODZENIE_OD, WYNAGRODZENIE_DO, " +
				"DATA_ZATRUDNIENIA, ID_RODZAJU_REKRUTACJI, UZASADNIENIE, OPINIA_AP, STATUS, ID_ETAPU, ID_WPROWADZAJACEGO) SELECT UUID(), @P0, '21a00000-0000-4000-8000-000000000020', " +
				"'21a00000-0000-4000-8000-000000000030', @P1, 1, 5000, 7000, '2030-04-01', @P2, 'Nowy klient', 'Zasadny', 'DO_ZA', 'a41e0000-0000-4000-8000-000000000104', " +
				"u.ID_UZYTKOWNIKA FROM UZYTKOWNICY u WHERE u.LOGIN = @P3", Firma, Przyczyna, RodzajRekrutacji, Login);
			var p = Przegladarka.Zalogowany();
			p.OtworzPierwszy("WnioskiORekrutacje.aspx", "WnioskiORekrutacjeSzczegoly.aspx");
			Assert.Contains("Do akceptacji zarządu", p.Strona);
			// The board's rejection with an empty reason is refused; with a reason it ends as ODR,
			// the reason is stored in OPINIA_ZA, and a rejection mail is queued.
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", "tbPowodOdrzucenia", "", "__EVENTTARGET", "btnOdrzucZAForm");
			Assert.Contains("Nie podano powodu odrzucenia wniosku", p.Strona);
			p.Odeslij("KOLKaP/WnioskiORekrutacjeSzczegoly.aspx", "tbPowodOdrzucenia", "Brak budżetu", "__EVENTTARGET", "btnOdrzucZAForm");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.Equal("ODR", Wartosc("SELECT STATUS FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));
			Assert.Equal("Brak budżetu", Wartosc("SELECT OPINIA_ZA FROM WNIOSKI_O_REKRUTACJE WHERE ID_FIRMY = @P0", Firma));
			Assert.True(Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Wniosek o rekrutację odrzucony' " +
				"AND DATA >= NOW() - INTERVAL 5 MINUTE")) > 0, "mail o odrzuceniu");
		}
	}
	[Fact]
	public void ZzsuListaPokazujeStanPoZatwierdzonychWnioskach() {
		lock (Zalozone) {
			Sql("DELETE FROM WNIOSKI_O_ZZSU WHERE ID_PRACOWNIKA = @P0", Pracownik);
			// The 2030 balance: 10 days and 80 hours current plus 1 day and 8 hours overdue.
			Sql("REPLACE INTO ZZSU_STANY (ID_PRACOWNIKA, ROK, DNI_BIEZACY, GODZINY_BIEZACY, DNI_ZALEGLY, GODZINY_ZALEGLY) VALUES (@P0, 2030, 10, 80, 1, 8)", Pracownik);
			// An approved request for 4 to 6 May (3 days, 24 hours) that reduces the balance, and
			// a rejected one in June that does not.
			Sql("INSERT INTO WNIOSKI_O_ZZSU (ID_WNIOSKU, ID_PRACOWNIKA, STATUS, DATA_OD, DATA_DO) VALUES (UUID(), @P0, 'ZAT', '2030-05-04', '2030-05-06')", Pracownik);
			Sql("INSERT INTO WNIOSKI_O_ZZSU (ID_WNIOSKU, ID_PRACOWNIKA, STATUS, DATA_OD, DATA_DO) VALUES (UUID(), @P0, 'ODR', '2030-06-04', '2030-06-06')", Pracownik);
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Contains("ZZSU_LISTA.aspx", p.Strona);
			p.Otworz("KOLKaP/ZZSU_LISTA.aspx");
			Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
			// btnOdswiez is posted as a plain submit button (name and value), not through
			// __EVENTTARGET.
			p.Odeslij("KOLKaP/ZZSU_LISTA.aspx", "tbRokOd", "2030", "btnOdswiez", "Odśwież");
			Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
			Assert.Contains("Wnioskujący", p.Strona);
			Assert.Contains("Współpracownik", p.Strona);
			Assert.Contains(">8<", p.Strona);       // 10 + 1 - 3 days left (the rejected request not counted)
			Assert.Contains(">64<", p.Strona);      // 80 + 8 - 24 hours
			// A year that is not a number is refused with a message on the same page.
			p.Odeslij("KOLKaP/ZZSU_LISTA.aspx", "tbRokOd", "20x0", "btnOdswiez", "Odśwież");
			Assert.Contains("Nieprawidłowa wartość w polu", p.Strona);
		}
	}
}
