/*
 * Drives two groups of pages as a logged-in user over HTTP: the agency-worker list with its
 * details page, and the filter page and on-screen printout of contracts that are ending. The
 * constructor seeds the company, its workers, units, contract kinds and employee contracts once
 * per run, then restores the full agency-worker rights before every test. The nested Przegladarka
 * keeps cookies and the last page it received, and it posts that page's hidden fields and ticked
 * check boxes back with the fields a test overrides, so each post depends on which page is in
 * Strona. Helpers reach the details page, the empty add page and the filter page; the tests then
 * assert on page text, redirects and database rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), agency workers (PracownicyAgencyjniLista) and the printout of contracts that are ending
/// (UmowyKonczaceSieWydrukFiltry, UmowyKonczaceSieWydruk), used from the login page as a user would
/// (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login, db/00_konta.sql) in a company of its own
/// made here, with the rights KA#PRACOWNICY_AGENCYJNI and KA#UMOWY_KONCZ_WWW.
/// </summary>
public class UmowyKonczaceSieTests {
	const string Adres = "http://127.0.0.1:8082/";
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	// after the other companies of the same key, so FN_ID_FIRMY_KTH still finds theirs first
	const string Firma = "f40a0000-0000-4000-8000-000000000001";
	// the company's key in brineBex's Web.config (README), so that its ZENDERIO calls find their connection
	const string KthAltFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// The company of the one worker that must never appear on this company's list.
	/// </summary>
	const string Inna = "40a00000-0000-4000-8000-000000000002";
	/// <summary>
	/// The query ends with the employees-with-more-recent-data flag and no value, so each test
	/// appends True or False.
	/// </summary>
	const string Wydruk = "KOLKaP/UmowyKonczaceSieWydruk.aspx?tbDataOd=2024-03-01&tbDataDo=2024-03-31&cbPracowniyZAltualnaUmowa=False&ddSortowanie1=NAZWISKO&ddSortowanie2=IMIE&cbPracownicyZBardziejAktualnymiDanymi=";
	static readonly object Zalozone = new object();
	static bool zalozone;
	static string uzytkownik;

	public UmowyKonczaceSieTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		// The rights are reset to T and T before every test, because the no-rights test lowers
		// them and the seeding runs only once.
		Prawa("T", "T");
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	/// <summary>
	/// Builds a fixed Guid with a twelve-digit padded number. For example, Id(20) ends in
	/// 000000000020, and all of them share the 40a00000- prefix that ZalozDane deletes by.
	/// </summary>
	static string Id(int n) { return "40a00000-0000-4000-8000-" + n.ToString("000000000000"); }

	/// <summary>The rights to change and add agency workers (reading them and the printout stay).</summary>
	static void Prawa(string zmiana, string dodawanie) {
		// REPLACE rewrites the user's whole agency-worker right, with reading always T and the
		// change and add flags as given.
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, ZMIANA, DODAWANIE) VALUES (@P0, @P1, 'KA#PRACOWNICY_AGENCYJNI', 'T', @P2, @P3)",
			uzytkownik, Firma, zmiana, dodawanie);
	}

	/// <summary>The LDAP entry of HR_TEST, the company with its agency workers (two active, one not, one added by the
	/// user) and a worker of another company; units, kinds of contract and the employees' contracts.</summary>
	static void ZalozDane() {
		Baza.KontoLdap(Login, HasloLdap);

		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		// The user's id is kept in a static field, because Prawa and the added-by checks use it in
		// later tests.
		uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Umowy Kończące')", Firma, KthAltFirmy);
		// GardaRia's application for brineBex's Wykonaj (as GardaRiaTests makes it) with its right in the company
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		// The application row and its right for the company's key are inserted only if missing, so
		// reruns keep the existing ones.
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Id(4));
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, 'KA#UMOWY_KONCZ_WWW', 'T')", uzytkownik, Firma);
		// the options the company choice and the menu read
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2')", Firma);
		// Turns on the company's agency-worker option, which the other options above set to N
		// leave untouched.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'PRACOWNICY_AGENCYJNI', 'T')", Firma);

		Sql("REPLACE INTO AGENCJE_PRACY (ID_AGENCJI, ID_FIRMY, NAZWA, NIP) VALUES (@P0, @P1, 'Agencja Pracy Tymczasowej', '5250000001')", Id(10), Firma);
		Sql("REPLACE INTO SCHEMATY_UPRAWNIEN (ID_SCHEMATU, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Magazyn')", Id(11), Firma);
		// Workers are inserted with plain INSERT below, so every row under the id prefix is
		// deleted first to let reruns succeed.
		Sql("DELETE FROM PRACOWNICY_AGENCYJNI WHERE ID_PRACOWNIKA LIKE '40a00000-%'");
		string dodaj = "INSERT INTO PRACOWNICY_AGENCYJNI (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, ID_KONTRAHENTA, NAZWISKO, IMIE, ID_TYPU_IDENTYFIKATORA, " +
			"NR_DOK_TOZSAMOSCI, LOGIN, EMAIL, ID_AGENCJI, ID_SCHEMATU, AKTYWNY, ID_UTWORZYL) VALUES (@P0, @P1, UUID(), '9001', @P2, @P3, " +
			"'6b0f3c1e-2d4a-4b8e-9f10-000000000001', @P4, NULL, NULL, @P5, @P6, @P7, @P8)";
		// The identifier-type id in the insert equals Dowod. The four workers are: Id(20), active
		// and added by no one; Id(21), active and added by the user; Id(22), inactive; and Id(23),
		// active but in the other company.
		Sql(dodaj, Id(20), Firma, "Agencyjny", "Adam", "ABC100001", Id(10), Id(11), "T", DBNull.Value);
		Sql(dodaj, Id(21), Firma, "Bąk", "Barbara", "ABC100002", Id(10), Id(11), "T", uzytkownik);
		Sql(dodaj, Id(22), Firma, "Nieaktywny", "Cezary", "ABC100003", Id(10), Id(11), "N", DBNull.Value);
		Sql(dodaj, Id(23), Inna, "Obcy", "Damian", "ABC100004", Id(10), Id(11), "T", DBNull.Value);

		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Umów', 'T')", Id(30), Firma);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, PRACA) VALUES (@P0, @P1, 'PRACA', 'Umowa o pracę', 'T', 'T')", Id(31), Firma);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, ZLECENIE) VALUES (@P0, @P1, 'ZLECENIE', 'Umowa zlecenie', 'N', 'T')", Id(32), Firma);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Magazynier')", Id(33), Firma);
		// Kowalczyk's contract ends in March; Nowicki's in May; Zieliński's (a commission) in March; Lis's in March,
		// but a new one follows it
		string pracownik = "REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO) VALUES (@P0, @P1, @P2, @P3)";
		string umowa = "REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6)";
		Sql(pracownik, Id(40), Firma, "Anna", "Kowalczyk");
		// Id(40)'s employment contract ends inside the month the printout asks for, so it becomes
		// row 1.
		Sql(umowa, Id(50), Id(40), "PRACA", "2023-03-16", "2024-03-15", Id(33), Id(30));
		Sql(pracownik, Id(41), Firma, "Piotr", "Nowicki");
		// Id(41)'s contract ends two months after that month, so the printout leaves it out.
		Sql(umowa, Id(51), Id(41), "PRACA", "2023-06-01", "2024-05-31", Id(33), Id(30));
		Sql(pracownik, Id(42), Firma, "Jan", "Zieliński");
		// Id(42)'s contract ends inside the month but is a commission, which the default selection
		// of contract kinds does not tick.
		Sql(umowa, Id(52), Id(42), "ZLECENIE", "2024-01-01", "2024-03-20", Id(33), Id(30));
		Sql(pracownik, Id(43), Firma, "Marek", "Lis");
		// Id(43)'s contract ends inside the month, and the next contract starts the following day
		// with no end date. This is the employee with more recent data that the False flag drops.
		Sql(umowa, Id(53), Id(43), "PRACA", "2023-03-11", "2024-03-10", Id(33), Id(30));
		Sql(umowa, Id(54), Id(43), "PRACA", "2024-03-11", DBNull.Value, Id(33), Id(30));
	}

	/// <summary>A browser: keeps the cookies and the last page, posts the page's form back with its hidden fields and
	/// the check boxes as they are ticked on the page.</summary>
	class Przegladarka {
		readonly CookieContainer ciasteczka = new CookieContainer();
		public string Strona = "";
		public int Kod;
		public string Przekierowanie;
		public string Typ;

		/// <summary>
		/// A GET is a send with no body.
		/// </summary>
		public string Otworz(string sciezka) { return Wyslij(sciezka, null); }

		/// <summary>Posts the form back; a field given with the value null is left out (an unticked check box).</summary>
		public string Odeslij(string sciezka, params string[] pola) {
			var dane = new Dictionary<string, string>();
			// This regex finds a hidden input only when its attributes come in the order type,
			// name, id, value; values are HTML-decoded, so view state is posted back as the page
			// held it.
			foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				dane[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			// Only ticked check boxes are sent, with the value on; unticked ones are left out, as
			// a browser leaves them out.
			foreach (Match m in Regex.Matches(Strona, "<input[^>]*type=\"checkbox\"[^>]*>"))
				if (m.Value.Contains("checked=\"checked\""))
					dane[Regex.Match(m.Value, "name=\"([^\"]+)\"").Groups[1].Value] = "on";
			// The caller's pairs are applied last, so they override page values. A null value
			// removes the field, and a trailing name with no value is ignored.
			for (int i = 0; i + 1 < pola.Length; i += 2)
				if (pola[i + 1] == null) dane.Remove(pola[i]); else dane[pola[i]] = pola[i + 1];
			var tresc = new StringBuilder();
			// Each name and value is percent-encoded as UTF-8. For example, tbNazwisko with Bą is
			// sent as tbNazwisko=B%C4%85.
			foreach (var p in dane)
				tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
			return Wyslij(sciezka, tresc.ToString());
		}

		string Wyslij(string sciezka, string tresc) {
			var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
			zadanie.CookieContainer = ciasteczka;
			// Redirects are not followed, so a test can read the 302 and its Location and then
			// decide what to open.
			zadanie.AllowAutoRedirect = false;
			zadanie.Timeout = 120000;
			if (tresc != null) {
				zadanie.Method = "POST";
				zadanie.ContentType = "application/x-www-form-urlencoded";
				var bajty = Encoding.UTF8.GetBytes(tresc);
				using (var s = zadanie.GetRequestStream()) s.Write(bajty, 0, bajty.Length);
			}
			HttpWebResponse odpowiedz;
			// Error statuses arrive as a WebException that carries the response, which is read
			// like any other, so Kod can hold 500. A failure with no response, such as a timeout,
			// is thrown to the test.
			try {
				odpowiedz = (HttpWebResponse)zadanie.GetResponse();
			} catch (WebException e) when (e.Response != null) {
				odpowiedz = (HttpWebResponse)e.Response;
			}
			using (odpowiedz)
			using (var r = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8)) {
				Kod = (int)odpowiedz.StatusCode;
				Przekierowanie = odpowiedz.Headers["Location"];
				Typ = odpowiedz.ContentType;
				Strona = r.ReadToEnd();
				return Strona;
			}
		}

		/// <summary>Login page, then the company on WyborFirmy.</summary>
		public static Przegladarka Zalogowany() {
			var p = new Przegladarka();
			// The login page is fetched first so that its hidden fields are posted with the
			// credentials.
			p.Otworz("Login.aspx");
			p.Odeslij("Login.aspx", "tbLogin", Login, "tbHaslo", HasloLdap, "btnZaloguj", "Zaloguj");
			Assert.True(p.Kod == 302, "logowanie: " + Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/WyborFirmy.aspx");
			// The first post fires the company list's own postback to select the company. The
			// second post clicks the image button, which sends the click's x and y as btnDalej.x
			// and btnDalej.y. Each post carries the hidden fields of the page returned by the one
			// before it.
			p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "__EVENTTARGET", "ddlFirma");
			p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "btnDalej.x", "5", "btnDalej.y", "5");
			Assert.True(p.Kod == 302, "wybór firmy: " + Tekst(p.Strona, "lbError"));
			return p;
		}

		/// <summary>The name of the first control whose name ends so (a control inside a grid's row).</summary>
		public string Nazwa(string koniec) {
			// The pattern matches the first postback target whose name ends with the suffix, such
			// as a grid row's generated name ending in lbOtworzGrid. If nothing matches, the test
			// fails with the suffix in the message.
			var m = Regex.Match(Strona, "__doPostBack\\((?:'|&#39;)([^'&]*" + Regex.Escape(koniec) + ")");
			Assert.True(m.Success, koniec + " nie ma na stronie");
			return m.Groups[1].Value;
		}
	}

	/// <summary>The text of the element with the id (for messages).</summary>
	static string Tekst(string strona, string id) {
		// The search is for the literal id attribute, and up to 600 characters from there are kept
		// with tags turned into spaces, for failure messages. A missing id gives an empty string.
		int i = strona.IndexOf("id=\"" + id + "\"");
		return i < 0 ? "" : Regex.Replace(strona.Substring(i, Math.Min(600, strona.Length - i)), "<[^>]*>", " ");
	}

	[Fact]
	public void PracownicyAgencyjni_ZMenuListaIFiltry() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("<a id=\"hlPracownicyAgencyjni\" href=\"PracownicyAgencyjniLista.aspx\" target=\"KOLKaP\">", p.Strona);

		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
		Assert.Contains("Agencyjny", p.Strona);
		Assert.Contains("Bąk", p.Strona);
		Assert.Contains("Agencja Pracy Tymczasowej", p.Strona);
		// The inactive worker and the other company's worker are absent by default.
		Assert.DoesNotContain("Nieaktywny", p.Strona);
		Assert.DoesNotContain("Obcy", p.Strona);
		Assert.Contains("id=\"btnDodaj\"", p.Strona);

		// the surname filter
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "tbNazwisko", "Bą", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Bąk", p.Strona);
		Assert.DoesNotContain("Agencyjny", p.Strona);

		// all, the inactive ones too
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "tbNazwisko", "", "cbAktywni", null, "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Nieaktywny", p.Strona);
		Assert.Contains("Agencyjny", p.Strona);

		// only those the user added
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "cbTylkoDodaniPrzezUzytkownika", "on", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Bąk", p.Strona);
		Assert.DoesNotContain("Agencyjny", p.Strona);
		Assert.DoesNotContain("Nieaktywny", p.Strona);
	}

	[Fact]
	public void PracownicyAgencyjni_EdycjaIDodanieProwadzaDoSzczegolow() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		// Clicking the first row's edit link must redirect to the details page in edit mode.
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "__EVENTTARGET", p.Nazwa("lbOtworzGrid"));
		Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
		Assert.EndsWith("PracownicyAgencyjniSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);

		// The list is reopened before each post, so the form posted is a fresh list page rather
		// than the page the redirect returned.
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "__EVENTTARGET", p.Nazwa("lbPodgladGrid"));
		Assert.EndsWith("PracownicyAgencyjniSzczegoly.aspx?AKCJA=PRZEGLADAJ", p.Przekierowanie);

		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "__EVENTTARGET", "btnDodaj");
		Assert.EndsWith("PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
	}

	[Fact]
	public void PracownicyAgencyjni_BezPrawZmianyIDodawaniaTylkoPodglad() {
		Prawa("N", "N");
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		Assert.Contains("Agencyjny", p.Strona);
		Assert.Contains("lbPodgladGrid", p.Strona);
		// Without the change and add rights, the rows keep only the preview link, and the add
		// button is gone.
		Assert.DoesNotContain("lbOtworzGrid", p.Strona);
		Assert.DoesNotContain("id=\"btnDodaj\"", p.Strona);
	}

	[Fact]
	public void PracownicyAgencyjni_BezSesjiStronaBrakSesji() {
		// A new browser has no cookies, so the page redirects to the login page.
		var p = new Przegladarka();
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		Assert.Equal(302, p.Kod);
		Assert.Contains("Login.aspx", p.Przekierowanie);
	}

	/// <summary>
	/// Identifier-type ids: Dowod is the one the seeded workers carry, and Paszport is the one the
	/// tests switch to.
	/// </summary>
	const string Dowod = "6b0f3c1e-2d4a-4b8e-9f10-000000000001";
	const string Paszport = "6b0f3c1e-2d4a-4b8e-9f10-000000000002";

	/// <summary>The list filtered by the surname, then the row's link (lbOtworzGrid: Edytuj, lbPodgladGrid: Podgląd)
	/// followed to the details page.</summary>
	static Przegladarka Szczegoly(string nazwisko, string link, string akcja) {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		// The surname filter is posted with the active-only box removed, so an inactive worker can
		// also be found.
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "tbNazwisko", nazwisko, "cbAktywni", null, "__EVENTTARGET", "btnOdswiez");
		Assert.Contains(nazwisko, p.Strona);
		// The filter fields are sent again with the link as the event target, so the postback acts
		// on the filtered rows.
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "tbNazwisko", nazwisko, "cbAktywni", null, "__EVENTTARGET", p.Nazwa(link));
		Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
		Assert.EndsWith("PracownicyAgencyjniSzczegoly.aspx?AKCJA=" + akcja, p.Przekierowanie);
		p.Otworz("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=" + akcja);
		Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
		return p;
	}

	/// <summary>The list's 'Dodaj' followed to the empty details page.</summary>
	static Przegladarka Dodawanie() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "__EVENTTARGET", "btnDodaj");
		Assert.EndsWith("PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
		p.Otworz("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ");
		Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
		return p;
	}

	[Fact]
	public void PracownicyAgencyjniSzczegoly_DodanyZListy() {
		// A worker added by an earlier run is deleted, so the row checked below is the one added
		// now.
		Sql("DELETE FROM PRACOWNICY_AGENCYJNI WHERE ID_FIRMY = @P0 AND NAZWISKO = 'Dodawany'", Firma);
		var p = Dodawanie();
		Assert.Contains("Agencja Pracy Tymczasowej", p.Strona);
		Assert.Contains("Paszport", p.Strona);
		p.Odeslij("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ", "tbNazwisko", "Dodawany", "tbImie", "Edward", "ddlTypIdentyfikatora", Paszport,
			"tbNrDokTozsamosci", "PA1234567", "tbLogin", "edodawany", "tbEmail", "e.dodawany@hr.local", "ddlAgencja", Id(10), "ddlSchemat", Id(11),
			"btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
		Assert.EndsWith("PracownicyAgencyjniLista.aspx", p.Przekierowanie);

		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		Assert.Contains("Dodawany", p.Strona);
		Assert.Contains("PA1234567", p.Strona);
		// CONCAT_WS joins the saved columns into one string. ID_UTWORZYL must equal the logged-in
		// user's id, because the user added the worker.
		Assert.Equal("Edward|" + Paszport + "|edodawany|e.dodawany@hr.local|T|" + uzytkownik,
			Wartosc("SELECT CONCAT_WS('|', IMIE, ID_TYPU_IDENTYFIKATORA, LOGIN, EMAIL, AKTYWNY, ID_UTWORZYL) FROM PRACOWNICY_AGENCYJNI WHERE ID_FIRMY = @P0 AND NAZWISKO = 'Dodawany'", Firma));
	}

	[Fact]
	public void PracownicyAgencyjniSzczegoly_EdycjaZapisana() {
		// A worker of its own, with a known contractor number and alternate key and no creator, is
		// written directly so the edit can be checked against those columns.
		Sql("REPLACE INTO PRACOWNICY_AGENCYJNI (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, ID_KONTRAHENTA, NAZWISKO, IMIE, ID_TYPU_IDENTYFIKATORA, " +
			"NR_DOK_TOZSAMOSCI, LOGIN, EMAIL, ID_AGENCJI, ID_SCHEMATU, AKTYWNY) VALUES (@P0, @P1, @P2, '9002', 'Edytowalny', 'Felicja', @P3, 'ABC100005', " +
			"'fedytowalna', NULL, @P4, @P5, 'T')", Id(24), Firma, Id(25), Dowod, Id(10), Id(11));
		Sql("REPLACE INTO AGENCJE_PRACY (ID_AGENCJI, ID_FIRMY, NAZWA, NIP) VALUES (@P0, @P1, 'Druga Agencja', '5250000002')", Id(12), Firma);
		var p = Szczegoly("Edytowalny", "lbOtworzGrid", "EDYTUJ");
		// the row's values in the fields, the agency's NIP beside it
		Assert.Contains("value=\"Edytowalny\"", p.Strona);
		Assert.Contains("value=\"fedytowalna\"", p.Strona);
		// The id is used as a regular expression; it holds only hex digits and dashes, so it
		// matches as plain text.
		Assert.Matches("selected=\"selected\" value=\"" + Id(10) + "\"", p.Strona);
		Assert.Contains("5250000001", p.Strona);
		Assert.Contains("id=\"btnZapisz\"", p.Strona);

		p.Odeslij("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=EDYTUJ", "tbNazwisko", "Edytowalny", "tbImie", "Felicja", "ddlTypIdentyfikatora", Paszport,
			"tbNrDokTozsamosci", "PA7654321", "tbLogin", "fedytowalna", "tbEmail", "f.edytowalna@hr.local", "ddlAgencja", Id(12), "ddlSchemat", Id(11),
			"cbAktywny", null, "btnZapisz", "Zapisz");
		Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
		Assert.EndsWith("PracownicyAgencyjniLista.aspx", p.Przekierowanie);
		// saved on the same worker, his SYNORIX id and who added him kept
		Assert.Equal("PA7654321|" + Paszport + "|f.edytowalna@hr.local|" + Id(12) + "|N|9002|" + Id(25) + "|-",
			Wartosc("SELECT CONCAT_WS('|', NR_DOK_TOZSAMOSCI, ID_TYPU_IDENTYFIKATORA, EMAIL, ID_AGENCJI, AKTYWNY, ID_KONTRAHENTA, ID_KTH_ALT, COALESCE(ID_UTWORZYL, '-')) FROM PRACOWNICY_AGENCYJNI WHERE ID_PRACOWNIKA = @P0", Id(24)));
		// Exactly one row with this surname shows that the edit updated the worker rather than
		// adding another.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM PRACOWNICY_AGENCYJNI WHERE NAZWISKO = 'Edytowalny'")));
		p.Otworz("KOLKaP/PracownicyAgencyjniLista.aspx");
		p.Odeslij("KOLKaP/PracownicyAgencyjniLista.aspx", "tbNazwisko", "Edytowalny", "cbAktywni", null, "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Druga Agencja", p.Strona);
	}

	[Fact]
	public void PracownicyAgencyjniSzczegoly_PodgladBezZapisu() {
		var p = Szczegoly("Agencyjny", "lbPodgladGrid", "PRZEGLADAJ");
		Assert.Contains("value=\"Agencyjny\"", p.Strona);
		Assert.Contains("value=\"ABC100001\"", p.Strona);
		Assert.Contains("5250000001", p.Strona);
		// In preview the surname input is rendered disabled, and no save button exists.
		Assert.Contains("disabled=\"disabled\"", Regex.Match(p.Strona, "<input[^>]*name=\"tbNazwisko\"[^>]*>").Value);
		Assert.DoesNotContain("btnZapisz", p.Strona);
		// back to the list
		p.Odeslij("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=PRZEGLADAJ", "btnPowrot", "Powrót");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("PracownicyAgencyjniLista.aspx", p.Przekierowanie);
	}

	[Fact]
	public void PracownicyAgencyjniSzczegoly_PolaSprawdzane() {
		var p = Dodawanie();
		// The blank add page is kept, and Strona is set back to it before each later post, so
		// every attempt posts the fresh form's hidden fields instead of the error page's.
		string pusta = p.Strona;
		// A surname of a single space counts as empty.
		p.Odeslij("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ", "tbNazwisko", " ", "tbImie", "Grzegorz", "ddlTypIdentyfikatora", Dowod,
			"tbNrDokTozsamosci", "ABC100009", "ddlAgencja", Id(10), "ddlSchemat", Id(11), "btnZapisz", "Zapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("ui-state-error", p.Strona);
		Assert.Contains("Nazwisko nie może być puste.", p.Strona);
		p.Strona = pusta;
		p.Odeslij("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ", "tbNazwisko", "Sprawdzany", "tbImie", "Grzegorz", "ddlTypIdentyfikatora", Dowod,
			"tbNrDokTozsamosci", "", "ddlAgencja", Id(10), "ddlSchemat", Id(11), "btnZapisz", "Zapisz");
		Assert.Contains("Numer dokumentu tożsamości nie może być pusty.", p.Strona);
		p.Strona = pusta;
		p.Odeslij("KOLKaP/PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ", "tbNazwisko", "Sprawdzany", "tbImie", "Grzegorz", "ddlTypIdentyfikatora", Dowod,
			"tbNrDokTozsamosci", "ABC100009", "ddlAgencja", "", "ddlSchemat", Id(11), "btnZapisz", "Zapisz");
		Assert.Contains("Nie wybrano agencji.", p.Strona);
		// None of the three refused attempts stored a worker.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM PRACOWNICY_AGENCYJNI WHERE ID_FIRMY = @P0 AND NR_DOK_TOZSAMOSCI = 'ABC100009'", Firma)));
	}

	/// <summary>The filter page as it opens, with its units and kinds of contract ticked as the page ticks them.</summary>
	static Przegladarka Filtry() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/UmowyKonczaceSieWydrukFiltry.aspx");
		Assert.True(p.Kod == 200, Tekst(p.Strona, "lblError"));
		return p;
	}

	/// <summary>The printout's text as the viewer shows it (its line breaks as spaces).</summary>
	static string Wydrukowany(string strona) {
		// Line breaks are turned into spaces before decoding, so only real break tags become
		// spaces and encoded text stays as text.
		return WebUtility.HtmlDecode(strona.Replace("<br/>", " "));
	}

	static bool Zaznaczony(string strona, string tekst) {
		// The pattern matches one table row containing the text without running past its own
		// </tr>, and the row counts as ticked if it holds a checked input. The assert fails if no
		// such row exists.
		var wiersz = Regex.Match(strona, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(tekst) + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
		Assert.True(wiersz.Success, tekst);
		return wiersz.Value.Contains("checked=\"checked\"");
	}

	[Fact]
	public void UmowyKonczaceSie_ZMenuFiltryIWydrukNaEkranie() {
		var p = Filtry();
		string filtry = p.Strona;
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("<a id=\"hlKonczaceSieUmowy\" href=\"UmowyKonczaceSieWydrukFiltry.aspx\" target=\"KOLKaP\">", p.Strona);
		// Opening the menu replaced Strona, so the filter page is put back; later reads and posts
		// then use its fields.
		p.Strona = filtry;
		// the units all ticked, of the kinds of contract the default one
		Assert.True(Zaznaczony(p.Strona, "Dział Umów"));
		Assert.True(Zaznaczony(p.Strona, "Umowa o pracę"));
		Assert.False(Zaznaczony(p.Strona, "Umowa zlecenie"));
		Assert.Contains("value=\"DATA_ROZWIAZANIA\"", p.Strona);

		// Choosing the range on the filter page stores the choice, and the printout page reads it.
		// A printout opened without that choice gets the no-parameters message, as the last test
		// shows.
		p.Odeslij("KOLKaP/UmowyKonczaceSieWydrukFiltry.aspx", "tbDataOd", "2024-03-01", "tbDataDo", "2024-03-31", "__EVENTTARGET", "btnWybierz");
		Assert.Equal(200, p.Kod);

		// the printout on screen, with what was chosen
		p.Otworz(Wydruk + "True");
		Assert.True(p.Kod == 200, p.Strona);
		string w = Wydrukowany(p.Strona);
		Assert.Contains("Wykaz umów kończących się w okresie od 01.03.2024 do 31.03.2024", w);
		// Row 1 holds the contract of Id(40), with its unit, position, kind and end date. The
		// contract ending outside the month and the unticked commission are both absent.
		Assert.Contains("<span>1</span> <span>Kowalczyk</span> <span>Anna</span> <span>Dział Umów</span> <span>Magazynier</span> <span>Umowa o pracę</span> <span>2024-03-15</span>", w);
		Assert.Contains("<span>2</span> <span>Lis</span>", w);
		Assert.DoesNotContain("Nowicki", w);
		Assert.DoesNotContain("Zieliński", w);
		// employees with more recent data (Lis's new contract) left out
		p.Otworz(Wydruk + "False");
		w = Wydrukowany(p.Strona);
		Assert.Contains("Kowalczyk", w);
		Assert.DoesNotContain("Lis", w);
	}

	[Fact]
	public void UmowyKonczaceSie_InnyRodzajUmowyWWydruku() {
		var p = Filtry();
		// the commission ticked too, the employment contract not
		string zlecenie = Regex.Match(p.Strona, "<tr[^>]*>(?:(?!</tr>).)*Umowa zlecenie", RegexOptions.Singleline).Value;
		string praca = Regex.Match(p.Strona, "<tr[^>]*>(?:(?!</tr>).)*Umowa o pracę", RegexOptions.Singleline).Value;
		string nazwaZlecenie = Regex.Match(zlecenie, "name=\"([^\"]+)\"").Groups[1].Value;
		string nazwaPraca = Regex.Match(praca, "name=\"([^\"]+)\"").Groups[1].Value;
		// The commission box is sent as on and the employment box is removed, so only commissions
		// are printed: Id(42) appears and Id(40) does not.
		p.Odeslij("KOLKaP/UmowyKonczaceSieWydrukFiltry.aspx", "tbDataOd", "2024-03-01", "tbDataDo", "2024-03-31", nazwaZlecenie, "on", nazwaPraca, null, "__EVENTTARGET", "btnWybierz");
		p.Otworz(Wydruk + "True");
		string w = Wydrukowany(p.Strona);
		Assert.Contains("<span>Zieliński</span> <span>Jan</span> <span>Dział Umów</span> <span>Magazynier</span> <span>Umowa zlecenie</span> <span>2024-03-20</span>", w);
		Assert.DoesNotContain("Kowalczyk", w);
	}

	[Fact]
	public void UmowyKonczaceSie_PolaSprawdzane() {
		var p = Filtry();
		string filtry = p.Strona;
		p.Odeslij("KOLKaP/UmowyKonczaceSieWydrukFiltry.aspx", "tbDataOd", "2024-04-01", "tbDataDo", "2024-03-01", "__EVENTTARGET", "btnWybierz");
		Assert.Contains("Data do nie może być mniejsza od daty od.", p.Strona);
		p.Strona = filtry;
		p.Odeslij("KOLKaP/UmowyKonczaceSieWydrukFiltry.aspx", "tbDataOd", "zła data", "__EVENTTARGET", "btnWybierz");
		Assert.Contains("Nieprawidłowy format pola: Data od.", p.Strona);

		// nothing ticked: the kinds of contract and the units asked for
		var pola = new List<string> { "tbDataOd", "2024-03-01", "tbDataDo", "2024-03-31", "__EVENTTARGET", "btnWybierz" };
		// Every check box whose name ends in cbWybrana, both units and contract kinds, is added
		// with a null value, which removes it from the post.
		foreach (Match m in Regex.Matches(filtry, "<input[^>]*type=\"checkbox\"[^>]*name=\"([^\"]*cbWybrana)\""))
			pola.AddRange(new[] { m.Groups[1].Value, null });
		p.Strona = filtry;
		p.Odeslij("KOLKaP/UmowyKonczaceSieWydrukFiltry.aspx", pola.ToArray());
		Assert.Contains("Nie wybrano żadnego typu umowy, ani jednostki", p.Strona);
	}

	[Fact]
	public void UmowyKonczaceSie_WydrukBezWyboruIBezFlagOdmowiony() {
		var p = Przegladarka.Zalogowany();
		// A session that never posted the filter page gets the no-parameters message from the
		// printout.
		p.Otworz(Wydruk + "True");
		Assert.Contains("Brak parametrów.", p.Strona);
		// With only a start date in the query and no flag, the page names the missing
		// more-recent-data flag.
		p.Otworz("KOLKaP/UmowyKonczaceSieWydruk.aspx?tbDataOd=2024-03-01");
		Assert.Contains("Nie przekazano czy uwzględniać pracowników z bardziej aktualnymi danymi.", p.Strona);
	}
}
