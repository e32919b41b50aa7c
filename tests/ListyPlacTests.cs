/*
 * Drives the payroll-list pages, the gross-net calculator and the specification pages over HTTP
 * the way a logged-in user would, and checks the results both in the served HTML and in the
 * database. A one-time setup, guarded by a shared lock and static flags, builds a company with one
 * payroll employee, rights, options and three single-payslip lists. A second setup adds the
 * specification data the first time a specification test needs it. The nested browser class adds
 * multipart posting with a file, and the static helpers rebuild a page's form, find a list row's
 * command link or call stored procedures directly over SqlClient. Tests share these rows, so each
 * one either recreates what it needs or undoes its changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), payroll lists and the gross-net calculator, used from the login page as a user would
/// (./start.sh gardaria, port 8082; the eDok stand-in on 8093 signs). The user is HR_TEST (LDAP login) in a company
/// of its own made here, with the right to the payroll lists and the function ZA (he signs them); his eDok
/// password is his CBU password (SYNORIX_PRACOWNICY).
/// </summary>
public class ListyPlacTests {
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	const string HasloSynorix = "Synorix.1";
	/// <summary>
	/// Fixed ids keep setup repeatable: REPLACE and INSERT IGNORE on these keys update the same
	/// rows on every run instead of adding new ones.
	/// </summary>
	const string Firma = "42a00000-0000-4000-8000-000000000001";
	const string Pracownik = "42a00000-0000-4000-8000-000000000010";
	const string Mpz = "42a00000-0000-4000-8000-000000000020";
	/// <summary>
	/// The three lists get their own document rows and statuses: the first is signed by one test,
	/// the second is used for direct procedure checks, and the third must stay unsigned for the
	/// preview and failed-signing tests.
	/// </summary>
	const string ListaPodpisana = "42a00000-0000-4000-8000-000000000031";
	const string ListaDoPodpisu = "42a00000-0000-4000-8000-000000000032";
	const string ListaBledy = "42a00000-0000-4000-8000-000000000033";
	/// <summary>
	/// Lock object shared by both setup methods; the bool flags below are only read and written
	/// while it is held.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;

	/// <summary>
	/// xUnit builds a new instance for every test, so the static flag makes ZalozDane run once per
	/// test process however many tests or threads reach this constructor.
	/// </summary>
	public ListyPlacTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>The LDAP entry and CBU account of HR_TEST, the company with its options (eDok's address, the password
	/// field shown), his right and function, an employee with a unit, and three lists of one payslip each.</summary>
	static void ZalozDane() {
		// Creates the directory account the login page checks against with HasloLdap.
		Baza.KontoLdap(Login, HasloLdap);
		// The signing password is checked on the server against SYNORIX_PRACOWNICY, so a row with
		// this login and the SHA2-256 hash of HasloSynorix must exist; it is only inserted when
		// that exact pair is missing.
		if (Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM SYNORIX_PRACOWNICY WHERE LOGIN = @P0 AND HASLO = SHA2(@P1, 256)", Login, HasloSynorix)) == 0)
			Sql("INSERT INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, LOGIN, IMIE, NAZWISKO, CZY_AKTYWNY, HASLO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy', 'T', SHA2(@P1, 256))", Login, HasloSynorix);

		// INSERT IGNORE leaves an existing user row alone, so the id read on the next line is
		// whatever id the user already had.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("INSERT IGNORE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA, NIP) VALUES (@P0, '42a00000-0000-4000-8000-000000000002', 'Firma Listy Płac', '5250000000')", Firma);
		// Links the user to the company and to the employee record; REPLACE lets reruns rewrite
		// the link without a duplicate-key error.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Pracownik);
		// Read and execute rights on the payroll-list key; the calculator key on the next line is
		// what the menu test looks for when it expects the calculator link.
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#LISTY_PLAC', 'T', 'T')", uzytkownik, Firma);
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#KALK_BRUTTO_NETTO_WWW', 'T', 'T')", uzytkownik, Firma);
		// Function code ZA is what lets this user sign the lists.
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'ZA')", uzytkownik, Firma);
		// Every listed option is set to 'N' only when missing (INSERT IGNORE), so a value already
		// stored for the company is kept.
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WERSJA_OBIEGOWKI", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "PRACOWNICY_AGENCYJNI", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// REPLACE here, unlike the loop above, forces these two options each run: the address of
		// the signing web service the list page calls, and 'T' for showing the password field in
		// the sign dialog.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'EDOK_URL', 'http://127.0.0.1:8093/eDokWS_Public.asmx')", Firma);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'EDOK_LP_HASLO_POLE_POKAZ', 'T')", Firma);

		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, NR_KARTOTEKI) VALUES (@P0, @P1, 'Karol', 'Płacowy', '80010112345', '0042')", Pracownik, Firma);
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Płac', 'T')", Mpz, Firma);
		// Removing the stored documents makes all three lists unsigned again, which the signing
		// test needs because a second signature is refused with "Lista płac jest już podpisana.".
		Sql("DELETE FROM LISTY_PLAC_DOKUMENTY WHERE ID_LISTY IN (@P0, @P1, @P2)", ListaPodpisana, ListaDoPodpisu, ListaBledy);
		// The last argument picks the payslip and contract ids: 1, 2 and 3 give ids ending in
		// 041/051, 042/052 and 043/053.
		Lista(ListaPodpisana, "LP/2024/03", 3, 1);
		Lista(ListaDoPodpisu, "LP/2024/04", 4, 2);
		Lista(ListaBledy, "LP/2024/05", 5, 3);
	}

	/// <summary>
	/// Writes one list header and its single payslip with three components; called for each list,
	/// and safe to repeat because the header and payslip use REPLACE and the components are deleted
	/// first.
	/// </summary>
	static void Lista(string idListy, string numer, int miesiac, int n) {
		// Plain string concatenation: n = 2 turns the prefix ending in …00000000004 into
		// …000000000042, so n must stay a single digit for the id to keep its length.
		string pasek = "42a00000-0000-4000-8000-00000000004" + n, umowa = "42a00000-0000-4000-8000-00000000005" + n;
		Sql("REPLACE INTO LISTY_PLAC (ID_LISTY, ID_FIRMY, NUMER, ROK, MIESIAC, ID_MPZ) VALUES (@P0, @P1, @P2, 2024, @P3, @P4)", idListy, Firma, numer, miesiac, Mpz);
		// The payslip's figures are those the preview and calculator tests assert: basic pay 5000
		// and transfer 3738.19, with cash 0.
		Sql("REPLACE INTO LISTY_PLAC_PASKI (ID_DOKUMENTU, ID_LISTY, ID_PRACOWNIKA, ID_UMOWY, ID_MPZ, JEDNOSTKA, PLACA_ZASADNICZA, RACHUNEK, GOTOWKA, PRZELEW, " +
			"PODSTAWA_PODATKU, KOSZTY_UZYSKANIA, PROCENT_PODATKU, EMERYTALNA, RENTOWA, ZDROWOTNA, NFZ) VALUES (@P0, @P1, @P2, @P3, @P4, 'Dział Płac', 5000, " +
			"'12 1050 0000 0000 0000 0000 0001', 0, 3738.19, 4065, 250, 12, 488, 325, 388.31, '07R')", pasek, idListy, Pracownik, umowa, Mpz);
		// Components have no fixed key in this insert, so old rows are cleared first or a rerun
		// would double them.
		Sql("DELETE FROM LISTY_PLAC_PASKI_SKLADNIKI WHERE ID_DOKUMENTU = @P0", pasek);
		// Two income components, 4500 + 500 = 5000, match the payslip's basic pay; the third is a
		// deduction line.
		Sql("INSERT INTO LISTY_PLAC_PASKI_SKLADNIKI (ID_DOKUMENTU, SEKWENCJA, GRUPA, NAZWA, KWOTA) VALUES (@P0, 1, 'Przychody', 'Wynagrodzenie zasadnicze', 4500), " +
			"(@P0, 2, 'Przychody', 'Premia regulaminowa', 500), (@P0, 3, 'Potrącenia', 'Zaliczka na podatek', 188)", pasek);
	}

	/// <summary>The shared GardaRia browser; a form with a file is posted as multipart with the browser's cookies.</summary>
	class Przegladarka : GardaRiaPrzegladarka {
		/// <summary>
		/// Logs in, requires the 302 redirect a successful login gives (on failure the message
		/// shows the login page's error label), then selects the test company so later pages work
		/// in its context.
		/// </summary>
		public static Przegladarka Zalogowany() {
			var p = new Przegladarka();
			p.Zaloguj(Login, HasloLdap);
			Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
			p.WybierzFirme(Firma);
			return p;
		}

		/// <summary>
		/// Posts the current page's form as multipart/form-data: every hidden field of the page,
		/// then the name/value pairs in pola, then the file part when polePliku is not null. The
		/// response's status, Location header and body replace Kod, Przekierowanie and Strona like
		/// the base class's own posts, and the body is also returned.
		/// </summary>
		public string OdeslijPlik(string sciezka, string polePliku, string nazwaPliku, string trescPliku, params string[] pola) {
			// The base browser keeps its cookies in a private field, read here by reflection so
			// this request carries the same login session; a rename of that field makes GetField
			// return null and this line throw.
			var ciasteczka = (CookieContainer)typeof(GardaRiaPrzegladarka).GetField("ciasteczka", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
			// A fresh boundary per request, built from a GUID in digit-only form, so it cannot
			// appear in field values.
			string granica = "----ListyPlac" + Guid.NewGuid().ToString("N");
			var tresc = new StringBuilder();
			// Writes one form-data part: boundary line, Content-Disposition with the field name, a
			// blank line, the value and CRLF.
			Action<string, string> pole = (n, w) => tresc.Append("--").Append(granica).Append("\r\nContent-Disposition: form-data; name=\"").Append(n).Append("\"\r\n\r\n").Append(w).Append("\r\n");
			// Only hidden inputs whose attributes come in the order type, name, id, value are
			// matched, which is how the ASP.NET pages render __VIEWSTATE and its companions;
			// values are HTML-decoded back to what a browser would send.
			foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				pole(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value));
			// Pairs are read two at a time; an odd last item has no value and is skipped.
			for (int i = 0; i + 1 < pola.Length; i += 2) pole(pola[i], pola[i + 1]);
			// Passing null for the file field sends a form with no file part, which the key-less
			// signing case relies on.
			if (polePliku != null)
				tresc.Append("--").Append(granica).Append("\r\nContent-Disposition: form-data; name=\"").Append(polePliku).Append("\"; filename=\"").Append(nazwaPliku)
					.Append("\"\r\nContent-Type: text/xml\r\n\r\n").Append(trescPliku).Append("\r\n");
			// The closing boundary ends with two dashes, marking the end of the body.
			tresc.Append("--").Append(granica).Append("--\r\n");
			var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
			zadanie.CookieContainer = ciasteczka;
			// Redirects are not followed so a 302 and its Location can be asserted.
			zadanie.AllowAutoRedirect = false;
			zadanie.Timeout = 120000;
			zadanie.Method = "POST";
			zadanie.ContentType = "multipart/form-data; boundary=" + granica;
			var bajty = Encoding.UTF8.GetBytes(tresc.ToString());
			using (var s = zadanie.GetRequestStream()) s.Write(bajty, 0, bajty.Length);
			HttpWebResponse odpowiedz;
			// GetResponse throws for 4xx/5xx statuses; when a response came with the exception it
			// is used as the page so error pages can be asserted too. Without one, the exception
			// propagates.
			try {
				odpowiedz = (HttpWebResponse)zadanie.GetResponse();
			} catch (WebException e) when (e.Response != null) {
				odpowiedz = (HttpWebResponse)e.Response;
			}
			using (odpowiedz)
			using (var r = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8)) {
				Kod = (int)odpowiedz.StatusCode;
				Przekierowanie = odpowiedz.Headers["Location"];
				Strona = r.ReadToEnd();
				return Strona;
			}
		}

		/// <summary>The list page with the status filter 'all'.</summary>
		public void OtworzWszystkie() {
			// Opening first gives a fresh form state; the status dropdown is then posted as an
			// auto-postback (__EVENTTARGET ddlStatus), and finally the refresh button is pressed
			// with an empty year so lists of any year are shown.
			Otworz("KOLKaP/ListyPlacLista.aspx");
			Assert.Equal(200, Kod);
			Odeslij("KOLKaP/ListyPlacLista.aspx", "ddlStatus", "ALL", "__EVENTTARGET", "ddlStatus");
			Odeslij("KOLKaP/ListyPlacLista.aspx", "ddlStatus", "ALL", "tbRok", "", "btnOdswiez", "Odśwież");
		}

		/// <summary>The list's row check box (by the list's number) and the sign dialog opened.</summary>
		public string[] ZaznaczIPodpisz(string numer) {
			// The list's number appears as a cell's text, so ">number<" locates its row; a result
			// of 0 or -1 fails the assertion.
			int i = Strona.IndexOf(">" + numer + "<");
			Assert.True(i > 0, "brak listy " + numer);
			// Row check boxes are rendered before the number cell, so the last cbZaznacz name in
			// the text before the number is this row's box.
			var m = Regex.Matches(Strona.Substring(0, i), "name=\"([^\"]*cbZaznacz)\"");
			Assert.True(m.Count > 0);
			string cb = m[m.Count - 1].Groups[1].Value;
			// Posting the checked box with the Podpisz button opens the sign dialog, whose file
			// field fuKlucz the next assertion looks for.
			Odeslij("KOLKaP/ListyPlacLista.aspx", cb, "on", "ddlStatus", "ALL", "tbRok", "", "btnPodpisz", "Podpisz");
			Assert.Contains("fuKlucz", Strona);
			// Returns the pairs the dialog's confirm button needs; callers append the password
			// field and pass them to OdeslijPlik with or without a key file.
			return new[] { cb, "on", "ddlStatus", "ALL", "tbRok", "", "btnPodpiszOk", "Podpisz listy" };
		}
	}

	/// <summary>
	/// Decodes HTML entities and removes every whitespace character and the non-breaking space, so
	/// "5 000,00" becomes "5000,00" and "Wynagrodzenie netto&lt;/td&gt;&lt;td&gt;3738,19" becomes
	/// "Wynagrodzenienetto&lt;/td&gt;&lt;td&gt;3738,19", independent of how the page spaces its
	/// numbers and cells.
	/// </summary>
	static string Bez(string s) { return Regex.Replace(WebUtility.HtmlDecode(s), "[\\s\u00a0]", ""); }

	[Fact]
	public void MenuProwadziDoListPlacIKalkulatora() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"ListyPlacLista.aspx\"", p.Strona);
		Assert.Contains("KalkulatorBruttoNetto.aspx", p.Strona);
	}

	[Fact]
	public void ListaPokazujeListyFirmyIFiltruje() {
		var p = Przegladarka.Zalogowany();
		p.OtworzWszystkie();
		Assert.Contains("LP/2024/03", p.Strona);
		Assert.Contains("LP/2024/04", p.Strona);
		Assert.Contains("Dział Płac", p.Strona);
		// Year plus the fourth month, in the K month kind, must keep only the list of that month;
		// the next post clears the year and filters by part of the list number instead.
		p.Odeslij("KOLKaP/ListyPlacLista.aspx", "ddlStatus", "ALL", "tbRok", "2024", "ddlMiesiac", "4", "ddlRodzajMiesiaca", "K", "tbNumerListy", "", "btnOdswiez", "Odśwież");
		Assert.Contains("LP/2024/04", p.Strona);
		Assert.DoesNotContain("LP/2024/03", p.Strona);
		p.Odeslij("KOLKaP/ListyPlacLista.aspx", "ddlStatus", "ALL", "tbRok", "", "tbNumerListy", "2024/05", "btnOdswiez", "Odśwież");
		Assert.Contains("LP/2024/05", p.Strona);
		Assert.DoesNotContain("LP/2024/04", p.Strona);
	}

	[Fact]
	public void PodgladNiepodpisanejListyPokazujePaski() {
		var p = Przegladarka.Zalogowany();
		// PODPISANA=false makes the page read the payslips from the tables, not from a signed
		// document.
		p.Otworz("KOLKaP/ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + ListaBledy + "&PODPISANA=false");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Lista płac LP/2024/05", p.Strona);
		Assert.Contains("Płacowy", p.Strona);
		Assert.Contains("Premia regulaminowa", p.Strona);
		// Amounts are compared after Bez because the page may format them with spaces or
		// non-breaking spaces.
		Assert.Contains("5000,00", Bez(p.Strona));
		Assert.Contains("3738,19", Bez(p.Strona));

		// paid in cash only: no transfer on the payslips, none in the list's total
		Sql("UPDATE LISTY_PLAC_PASKI SET PRZELEW = NULL, GOTOWKA = 3738.19 WHERE ID_LISTY = @P0", ListaBledy);
		// The try/finally puts the transfer amount back even when an assertion fails, since other
		// tests read the same payslip.
		try {
			p.Otworz("KOLKaP/ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + ListaBledy + "&PODPISANA=false");
			Assert.True(p.Kod == 200 && p.Strona.Contains("Premia regulaminowa"), p.Tekst("lblError"));
			Assert.Contains("Lista płac LP/2024/05", p.Strona);
			Assert.Contains("Gotówka:3738,19", Bez(p.Strona));
		} finally {
			// Restores exactly the values Lista inserted (transfer 3738.19, cash 0).
			Sql("UPDATE LISTY_PLAC_PASKI SET PRZELEW = 3738.19, GOTOWKA = 0 WHERE ID_LISTY = @P0", ListaBledy);
		}
	}

	[Fact]
	public void PodpisanieListyPrzezEDok() {
		var p = Przegladarka.Zalogowany();
		p.OtworzWszystkie();
		// Signs the first list, the one whose document row ZalozDane deleted, so it is unsigned
		// when this test starts.
		var pola = p.ZaznaczIPodpisz("LP/2024/03");
		// The user's password for signing is the one stored as a hash in SYNORIX_PRACOWNICY, not
		// the login password.
		var lista = new System.Collections.Generic.List<string>(pola) { "tbHaslo", HasloSynorix };
		// The key file only has to be XML with an .xml name for the page to accept it; its content
		// is an arbitrary element.
		p.OdeslijPlik("KOLKaP/ListyPlacLista.aspx", "fuKlucz", "klucz.xml", "<klucz>ListyPlacTests</klucz>", lista.ToArray());
		Assert.True(p.Strona.Contains("Wybrane listy płac zostały podpisane (1)"), p.Tekst("lblError"));
		// The signed document is stored as text; the checks below look for the payslip root
		// element, the signature element and the signer's login in it.
		string dokument = Wartosc("SELECT DOKUMENT FROM LISTY_PLAC_DOKUMENTY WHERE ID_LISTY = @P0", ListaPodpisana).ToString();
		Assert.Contains("<lista_plac_paski", dokument);
		Assert.Contains("PodpisEDok", dokument);
		Assert.Contains("Podpisal=\"HR_TEST\"", dokument);
		Assert.Equal(Login, Wartosc("SELECT PODPISUJACY FROM LISTY_PLAC WHERE ID_LISTY = @P0", ListaPodpisana).ToString());

		// the signed list is read back from its document
		p.Otworz("KOLKaP/ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + ListaPodpisana + "&PODPISANA=true");
		// With PODPISANA=true the page rebuilds the printout from that stored document, including
		// the signer line.
		Assert.Contains("Lista płac LP/2024/03", p.Strona);
		Assert.Contains("Podpisał: HR_TEST", p.Strona);
		Assert.Contains("Wynagrodzenie zasadnicze", p.Strona);
	}

	[Fact]
	public void PodpisBezKluczaLubZZlymHaslemOdrzucony() {
		var p = Przegladarka.Zalogowany();
		p.OtworzWszystkie();
		var pola = p.ZaznaczIPodpisz("LP/2024/05");
		var lista = new System.Collections.Generic.List<string>(pola) { "tbHaslo", HasloSynorix };
		// No file part at all: the page must stop before calling the signing service.
		p.OdeslijPlik("KOLKaP/ListyPlacLista.aspx", null, null, null, lista.ToArray());
		Assert.Contains("Nie podano pliku z kluczem.", p.Strona);

		p.OtworzWszystkie();
		pola = p.ZaznaczIPodpisz("LP/2024/05");
		lista = new System.Collections.Generic.List<string>(pola) { "tbHaslo", "zle-haslo" };
		// A valid XML file with a wrong password: the error comes back from the password check,
		// and the page's text is decoded before comparing because it may be entity-encoded.
		p.OdeslijPlik("KOLKaP/ListyPlacLista.aspx", "fuKlucz", "klucz.xml", "<klucz />", lista.ToArray());
		Assert.Contains("Niepoprawny login lub hasło", WebUtility.HtmlDecode(p.Strona));

		p.OtworzWszystkie();
		pola = p.ZaznaczIPodpisz("LP/2024/05");
		lista = new System.Collections.Generic.List<string>(pola) { "tbHaslo", HasloSynorix };
		// A file with a .txt name is rejected as not XML before any signing.
		p.OdeslijPlik("KOLKaP/ListyPlacLista.aspx", "fuKlucz", "klucz.txt", "klucz", lista.ToArray());
		Assert.Contains("Podany plik nie jest plikiem xml.", p.Strona);
		// None of the three attempts may leave a document for the third list.
		Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM LISTY_PLAC_DOKUMENTY WHERE ID_LISTY = @P0", ListaBledy)));
	}

	[Fact]
	public void PodgladBezDanychPokazujeKomunikaty() {
		var p = Przegladarka.Zalogowany();
		// Without the PODPISANA parameter the page cannot tell which source to read and shows its
		// message.
		p.Otworz("KOLKaP/ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + ListaBledy);
		Assert.Contains("Brak informacji czy lista podpisana.", p.Strona);
		// An id that is not a GUID gives the invalid-id message instead of a server error.
		p.Otworz("KOLKaP/ListyPlacPaskiWydruk2.aspx?ID_LISTY=xyz&PODPISANA=false");
		Assert.Contains("Błędny identyfikator listy płac.", p.Strona);
		// The third list has no stored document, so asking for the signed version finds zero rows
		// and the page reports that count.
		p.Otworz("KOLKaP/ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + ListaBledy + "&PODPISANA=true");
		Assert.Contains("liczba zwróconych wierszy:0", p.Strona);
	}

	[Fact]
	public void ListaPodpisanaRazIPrzezFunkcjeZA() {
		// A document row written directly marks the second list as signed before the procedure is
		// called.
		Sql("REPLACE INTO LISTY_PLAC_DOKUMENTY (ID_LISTY, DOKUMENT, PODPISUJACY) VALUES (@P0, '<lista_plac_paski />', 'HR_TEST')", ListaDoPodpisu);
		// The procedure's error text reaches MySqlConnector as the exception message, which is
		// compared exactly.
		var e = Assert.Throws<MySqlException>(() => Sql("CALL LISTY_PLAC_DOKUMENTY_BATCH('INSERT', @P0, '<lista_plac_paski />')", ListaDoPodpisu));
		Assert.Equal("Lista płac jest już podpisana.", e.Message);
		// Removes the document again, leaving the second list unsigned for the following calls and
		// later runs.
		Sql("DELETE FROM LISTY_PLAC_DOKUMENTY WHERE ID_LISTY = @P0", ListaDoPodpisu);
		// An empty document string is rejected with its own message.
		e = Assert.Throws<MySqlException>(() => Sql("CALL LISTY_PLAC_DOKUMENTY_BATCH('INSERT', @P0, '')", ListaDoPodpisu));
		Assert.Equal("Brak dokumentu listy płac.", e.Message);
		// A random UUID matches no list, so the procedure reports the list as not found.
		e = Assert.Throws<MySqlException>(() => Sql("CALL LISTY_PLAC_DOKUMENTY_BATCH('INSERT', UUID(), '<x />')"));
		Assert.Equal("Nie odnaleziono listy płac.", e.Message);
		// The ff-ending company id is not one the user has rights in, so the list procedure
		// refuses it.
		e = Assert.Throws<MySqlException>(() => Sql("CALL LISTY_PLAC_LIST('42a00000-0000-4000-8000-0000000000ff', NULL, 'K', NULL, NULL, NULL, 'ALL')"));
		Assert.Equal("Brak prawa do list płac w firmie.", e.Message);
	}

	[Fact]
	public void KalkulatorLiczyNettoIBrutto() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/KalkulatorBruttoNetto.aspx");
		Assert.Equal(200, p.Kod);
		string strona = WebUtility.HtmlDecode(p.Strona);
		Assert.True(strona.Contains("I próg (12%)"), p.Tekst("lblError"));
		// The bracket dropdown's option values are not fixed, so the value of the option labelled
		// with the 12% first bracket is read from the page.
		string prog = Regex.Match(strona, "<option[^>]*value=\"([^\"]+)\">I próg \\(12%\\)").Groups[1].Value;
		// Shared calculator form: a date, the chosen bracket, every contribution and deduction box
		// checked and all PPK rates zero; __EVENTTARGET btnPrzelicz triggers the calculation.
		string[] pola = { "tbData", "2024-06-10", "ddlProgiPodatkowe", prog, "ceKwotaWolna", "on", "ceKosztyUzyskaniaPrzychodu", "on", "ceEmerytalne", "on", "ceRentowe", "on", "ceWypadkowe", "on",
			"ceChorobowe", "on", "ceZdrowotneOdl", "on", "ceFP", "on", "ceFGSP", "on", "tbPPKPracodawcaObowiazkowa", "0", "tbPPKPracodawcaDobrowolna", "0",
			"tbPPKPracownikObowiazkowa", "0", "tbPPKPracownikDobrowolna", "0", "__EVENTTARGET", "btnPrzelicz" };
		// From gross 5000 the expected net is 3738.19, the same pair as the seeded payslip's basic
		// pay and transfer.
		var brutto = new System.Collections.Generic.List<string>(pola) { "tbKwota", "5000", "ddlBruttoNetto", "BRUTTO" };
		p.Odeslij("KOLKaP/KalkulatorBruttoNetto.aspx", brutto.ToArray());
		Assert.True(Bez(p.Strona).Contains("Wynagrodzenienetto</td><td>3738,19"), p.Tekst("lblError"));
		// The reverse direction: net 3738,19, written with a decimal comma, must give back gross
		// 5000,00.
		var netto = new System.Collections.Generic.List<string>(pola) { "tbKwota", "3738,19", "ddlBruttoNetto", "NETTO" };
		p.Odeslij("KOLKaP/KalkulatorBruttoNetto.aspx", netto.ToArray());
		Assert.Contains("Wynagrodzeniebrutto</td><td>5000,00", Bez(p.Strona));
	}

	[Fact]
	public void KalkulatorSprawdzaKwoteIDate() {
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/KalkulatorBruttoNetto.aspx");
		// Each post sends only the pairs shown; the calculator validates the amount first, then
		// the date, then the sign of the amount.
		p.Odeslij("KOLKaP/KalkulatorBruttoNetto.aspx", "tbKwota", "abc", "__EVENTTARGET", "btnPrzelicz");
		Assert.Contains("Nieprawidłowy format kwoty.", p.Strona);
		p.Odeslij("KOLKaP/KalkulatorBruttoNetto.aspx", "tbKwota", "100", "tbData", "nie-data", "__EVENTTARGET", "btnPrzelicz");
		Assert.Contains("Nieprawidłowy format daty.", p.Strona);
		p.Odeslij("KOLKaP/KalkulatorBruttoNetto.aspx", "tbKwota", "-5", "tbData", "2024-06-10", "__EVENTTARGET", "btnPrzelicz");
		Assert.Contains("Kwota musi być większa od zera.", WebUtility.HtmlDecode(p.Strona));
		// a day with no tax bracket in force: the list of brackets is empty, the calculation says so
		p.Odeslij("KOLKaP/KalkulatorBruttoNetto.aspx", "tbKwota", "5000", "tbData", "2022-03-10", "__EVENTTARGET", "btnPrzelicz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nie wybrano progu podatkowego.", WebUtility.HtmlDecode(p.Strona));
	}

	// ------------------------------------------------------------------ specifications
	// The list (Specyfikacje.aspx, from Menu2) puts the chosen specification in the session and opens its details
	// (SpecyfikacjeSzczegoly) and printout; the procedures the pages' commands call are also run here through the SQL
	// Server stand-in as the pages' SqlClient commands run them.
	const string Polaczenie = "data source=127.0.0.1;initial catalog=KADRY;user id=HR_TEST;password=Test.1234";
	/// <summary>
	/// Ids for the specification fixture: pay period, VAT rate, contract and the contract's two
	/// invoice components, all reused by REPLACE on reruns.
	/// </summary>
	const string Okres = "42a00000-0000-4000-8000-000000000060";
	const string Stawka = "42a00000-0000-4000-8000-000000000061";
	const string UmowaSpec = "42a00000-0000-4000-8000-000000000062";
	const string SkladnikPodstawa = "42a00000-0000-4000-8000-000000000063";
	const string SkladnikPremia = "42a00000-0000-4000-8000-000000000064";
	static bool specyfikacjeZalozone;

	/// <summary>
	/// Takes the same lock as the constructor, so this setup cannot run at the same time as the
	/// payroll setup, and the flag makes it run once per process.
	/// </summary>
	static void ZalozSpecyfikacje() {
		lock (Zalozone) {
			// Returning inside the lock is enough; the flag is only set at the end, after every
			// row exists.
			if (specyfikacjeZalozone) return;
			Sql("REPLACE INTO OKRESY_PLACOWE (ID_OKRESU, ID_FIRMY, ROK, MIESIAC) VALUES (@P0, @P1, 2026, 3)", Okres, Firma);
			Sql("REPLACE INTO S_STAWEK_VAT (ID_STAWKI, ID_FIRMY, KOD, NAZWA, STAWKA) VALUES (@P0, @P1, '23%', 'Podstawowa', 23)", Stawka, Firma);
			Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_MPZ, NAZWA_UMOWY) VALUES (@P0, @P1, 'B2B', '2026-01-01', @P2, 'WSP/1')", UmowaSpec, Pracownik, Mpz);
			Sql("REPLACE INTO UMOWY_FAKTURY (ID_UMOWY, ID_STAWKI_VAT, NAZWA_POZYCJI, TERMIN_PLATNOSCI, RACHUNEK) VALUES (@P0, @P1, 'Usługi doradcze', 14, '12 1050 0000 0000 0000 0000 0009')", UmowaSpec, Stawka);
			Sql("REPLACE INTO S_SKLADNIKOW_FAKTURY (ID_SKLADNIKA, ID_UMOWY, NAZWA, KWOTA, DODATKOWY) VALUES (@P0, @P1, 'Podstawa wynagrodzenia', 5000, 'N'), (@P2, @P1, 'Premia', 500, 'N')", SkladnikPodstawa, UmowaSpec, SkladnikPremia);
			string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
			Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'PL#SPECYFIKACJE#ZATWIERDZANIE', 'T', 'T')", uzytkownik, Firma);
			foreach (var opcja in new[] { "ZLECENIA_LICZBA_GODZIN", "METODA_KSIEGOW_SPEC", "SPEC_BLOKADA_NAZWY_POZYCJI", "SPEC_SPRAWDZ_PRZED_AKCEPT",
				"SPEC_MEN_SPRAWDZ_PRZED_AKCEPT", "SPEC_SKLAD_DOD_SLOWNIK" })
				Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
			// Set last, so a failure in any insert above leaves the flag false and the next caller
			// retries.
			specyfikacjeZalozone = true;
		}
	}

	/// <summary>A stored procedure called as the page calls it; its first result set.</summary>
	static DataTable Wywolaj(string procedura, params object[] parametry) {
		// Each call opens and disposes its own connection; Fill opens it itself when it is closed.
		using (var c = new SqlConnection(Polaczenie)) {
			// The name is wrapped in brackets under the dbo schema and run as a stored procedure,
			// as the pages' commands call them.
			var cmd = new SqlCommand("dbo.[" + procedura + "]", c) { CommandType = CommandType.StoredProcedure };
			// Arguments come as name/value pairs; a null value is sent as DBNull so the procedure
			// gets SQL NULL, and an odd last item is skipped.
			for (int i = 0; i + 1 < parametry.Length; i += 2) cmd.Parameters.AddWithValue((string)parametry[i], parametry[i + 1] ?? DBNull.Value);
			var t = new DataTable();
			// Fill puts only the first result set in the table; a procedure that returns none
			// leaves it empty, and a procedure error surfaces as SqlException.
			new SqlDataAdapter(cmd).Fill(t);
			return t;
		}
	}

	/// <summary>
	/// Creates a specification through SPECYFIKACJE_BATCH INSERT with a new GUID, after making sure
	/// the fixture exists and clearing earlier specifications from other runs.
	/// </summary>
	static Guid DodajSpecyfikacje(string numer) {
		ZalozSpecyfikacje();
		// The LIKE prefix also removes renamed leftovers: for "FV/2/2026" it deletes "FV/2/2026/A"
		// from a previous run, and for "FV/W/2026" it deletes "FV/W/2026/1". The LEFT JOIN deletes
		// the components along with their specification.
		Sql("DELETE s, k FROM SPECYFIKACJE s LEFT JOIN SPECYFIKACJE_SKLADNIKI k ON k.ID_SPECYFIKACJI = s.ID_SPECYFIKACJI WHERE s.NUMER LIKE CONCAT(@P0, '%')", numer);
		var id = Guid.NewGuid();
		// Period, employee, contract and VAT rate are the fixture rows, so the new specification
		// belongs to the test company and its period.
		Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id, "@P_OPERACJA", "INSERT", "@P_ID_FIRMY", new Guid(Firma), "@P_ID_OKRESU_PLACOWEGO", new Guid(Okres),
			"@P_ID_PRACOWNIKA", new Guid(Pracownik), "@P_ID_UMOWY", new Guid(UmowaSpec), "@P_ID_STAWKI", new Guid(Stawka), "@P_NUMER", numer,
			"@P_DATA_WYSTAWIENIA", new DateTime(2026, 3, 31), "@P_NAZWA_POZYCJI", "Usługi doradcze", "@P_SPLIT_PAYMENT", "N", "@P_KSEF", "N");
		return id;
	}

	/// <summary>
	/// Thin wrapper for the component procedure; the operation string selects INSERT, UPDATE or
	/// DELETE, and kwota is an object so null can be sent for DELETE.
	/// </summary>
	static void Skladnik(string operacja, Guid idSpecyfikacji, Guid idSkladnika, object kwota, string opis) {
		Wywolaj("SPECYFIKACJE_SKLADNIKI_BATCH", "@P_ID_SKLADNIKA", idSkladnika, "@P_ID_SPECYFIKACJI", idSpecyfikacji, "@P_OPERACJA", operacja,
			"@P_KWOTA", kwota, "@P_OPIS", opis, "@P_KOSZTY_DODATKOWE", "N");
	}

	[Fact]
	public void SpecyfikacjeBezWybranejSpecyfikacjiPokazujaKomunikat() {
		var p = Przegladarka.Zalogowany();
		// Without a specification chosen in the session the components page shows a message rather
		// than failing.
		p.Otworz("KOLKaP/SpecyfikacjeSkladniki.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Musisz wybrać specyfikacje", WebUtility.HtmlDecode(p.Strona));
		// The printout page only has to answer 200 when nothing is chosen.
		p.Otworz("KOLKaP/SpecyfikacjeWydrukNew.aspx");
		Assert.Equal(200, p.Kod);
	}

	[Fact]
	public void SpecyfikacjaDodanaBierzeJednostkeISkladnikiZUmowy() {
		var id = DodajSpecyfikacje("FV/1/2026");
		// Copies the contract's invoice components into the specification.
		Wywolaj("SPECYFIKACJE_SKLADNIKI_Z_UMOWY", "@P_ID_UMOWY", new Guid(UmowaSpec), "@P_ID_SPECYFIKACJI", id);
		var skladniki = Wywolaj("SPECYFIKACJE_SKLADNIKI_LIST", "@P_ID_SPECYFIKACJI", id);
		Assert.Equal(2, skladniki.Rows.Count);
		// The two contract components, 5000 + 500, give a net sum of 5500; the gross 6765 is 5500
		// plus 23% of it, the rate of the fixture's VAT row.
		Assert.Equal(5500m, (decimal)skladniki.Rows[0]["SUMA_SKLADNIKOW"]);
		Assert.Equal(6765m, (decimal)skladniki.Rows[0]["SUMA_SKLADNIKOW_BRUTTO"]);
		var spec = Wywolaj("SPECYFIKACJE_LIST", "@P_ID_SPECYFIKACJI", id).Rows[0];
		Assert.Equal("Dział Płac", spec["NAZWA_MPZ"]);
		Assert.Equal("Płacowy Karol", spec["PRACOWNIK"]);
		Assert.Equal(6765m, (decimal)spec["KWOTA_BRUTTO"]);
		Assert.Equal("12 1050 0000 0000 0000 0000 0009", spec["RACHUNEK"]);
		Assert.Equal(new Guid(Okres), spec["ID_OKRESU_PLACOWEGO"]);
		var umowy = Wywolaj("SPECYFIKACJE_UMOWY_LIST_AKTYWNE", "@P_ROK", 2026m, "@P_MIESIAC", 3m, "@P_ID_FIRMY", new Guid(Firma), "@P_ID_PRACOWNIKA", new Guid(Pracownik), "@P_AKTYWNE", "T");
		// The active-contracts list labels each contract by its name and start date joined with a
		// space.
		Assert.Contains(umowy.Rows.Cast<DataRow>(), r => (string)r["NUMER_DATA_OD"] == "WSP/1 2026-01-01");
	}

	[Fact]
	public void SpecyfikacjaPoprawionaISkladnikiZmieniane() {
		var id = DodajSpecyfikacje("FV/2/2026");
		// UPDATE changes number, issue date, remarks and the KSEF flag; the LIST call below reads
		// them back.
		Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id, "@P_OPERACJA", "UPDATE", "@P_ID_FIRMY", new Guid(Firma), "@P_ID_OKRESU_PLACOWEGO", new Guid(Okres),
			"@P_ID_PRACOWNIKA", new Guid(Pracownik), "@P_ID_UMOWY", new Guid(UmowaSpec), "@P_ID_STAWKI", new Guid(Stawka), "@P_NUMER", "FV/2/2026/A",
			"@P_DATA_WYSTAWIENIA", new DateTime(2026, 4, 2), "@P_UWAGI", "Po poprawce", "@P_KSEF", "T");
		var spec = Wywolaj("SPECYFIKACJE_LIST", "@P_ID_SPECYFIKACJI", id).Rows[0];
		Assert.Equal("FV/2/2026/A", spec["NUMER"]);
		Assert.Equal("Po poprawce", spec["UWAGI"]);
		Assert.Equal("T", spec["KSEF"]);
		var skladnik = Guid.NewGuid();
		// Insert then update the same component id, so only one row exists with the updated amount
		// 350.
		Skladnik("INSERT", id, skladnik, 300m, "Dojazdy");
		Skladnik("UPDATE", id, skladnik, 350m, "Dojazdy");
		var skladniki = Wywolaj("SPECYFIKACJE_SKLADNIKI_LIST", "@P_ID_SPECYFIKACJI", id);
		Assert.Equal(350m, (decimal)skladniki.Rows[0]["KWOTA"]);
		Assert.Equal("Dojazdy", skladniki.Rows[0]["OPIS"]);
		// A zero amount is rejected by the procedure, and the error reaches SqlClient as a
		// SqlException.
		var blad = Assert.Throws<SqlException>(() => Skladnik("UPDATE", id, skladnik, 0m, "Dojazdy"));
		Assert.Contains("Kwota składnika musi być większa od zera.", blad.Message);
		// DELETE needs only the ids, so amount and description go as NULL.
		Skladnik("DELETE", id, skladnik, null, null);
		Assert.Equal(0, Wywolaj("SPECYFIKACJE_SKLADNIKI_LIST", "@P_ID_SPECYFIKACJI", id).Rows.Count);
	}

	[Fact]
	public void ZamknietaSpecyfikacjaNieZmieniaSieAleJestKorygowana() {
		var id = DodajSpecyfikacje("FV/3/2026");
		Skladnik("INSERT", id, Guid.NewGuid(), 1000m, "Usługa");
		// ZAMKNIJ stores the closing date; after it, component inserts and deleting the
		// specification are both refused.
		Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id, "@P_OPERACJA", "ZAMKNIJ", "@P_ID_FIRMY", new Guid(Firma),
			"@P_DATA_ZAMKNIECIA", DateTime.Now, "@P_ID_ZAMYKAJACEGO", Guid.NewGuid(), "@P_LICZBA_GODZIN", 20);
		Assert.NotEqual(DBNull.Value, Wywolaj("SPECYFIKACJE_LIST", "@P_ID_SPECYFIKACJI", id).Rows[0]["DATA_ZAMKNIECIA"]);
		Assert.Contains("Specyfikacja jest zamknięta.", Assert.Throws<SqlException>(() => Skladnik("INSERT", id, Guid.NewGuid(), 5m, "x")).Message);
		Assert.Contains("Specyfikacja jest zamknięta.", Assert.Throws<SqlException>(() =>
			Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id, "@P_OPERACJA", "DELETE", "@P_ID_FIRMY", new Guid(Firma))).Message);
		// A correction is a new specification pointing at the closed one; it may be created even
		// though the original can no longer change.
		var korekta = Guid.NewGuid();
		Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", korekta, "@P_ID_SPECYFIKACJI_KORYGOWANEJ", id, "@P_OPERACJA", "KOREKTA", "@P_ID_FIRMY", new Guid(Firma),
			"@P_ID_OKRESU_PLACOWEGO", new Guid(Okres), "@P_ID_PRACOWNIKA", new Guid(Pracownik), "@P_ID_UMOWY", new Guid(UmowaSpec), "@P_NUMER", "KOR/3/2026");
		var spec = Wywolaj("SPECYFIKACJE_LIST", "@P_ID_SPECYFIKACJI", korekta).Rows[0];
		Assert.Equal(id, spec["ID_SPECYFIKACJI_KORYGOWANEJ"]);
		// The correction's components start as a copy of the corrected one's single 1000
		// component.
		Assert.Equal(1000m, (decimal)Wywolaj("SPECYFIKACJE_SKLADNIKI_LIST", "@P_ID_SPECYFIKACJI", korekta).Rows[0]["KWOTA"]);
	}

	[Fact]
	public void SpecyfikacjaUsunietaZeSkladnikamiIZalacznikami() {
		var id = DodajSpecyfikacje("FV/4/2026");
		Skladnik("INSERT", id, Guid.NewGuid(), 200m, "Usługa");
		var zalacznik = Guid.NewGuid();
		// Attachments are stored as bytes; the UTF-8 text is read back unchanged further down.
		Wywolaj("SPECYFIKACJE_ZALACZNIKI_BATCH", "@P_ID_ZALACZNIKA", zalacznik, "@P_ID_SPECYFIKACJI", id, "@P_ZALACZNIK", Encoding.UTF8.GetBytes("faktura"),
			"@P_ZALACZNIK_NAZWA", "faktura.pdf", "@P_OPERACJA", "INSERT");
		var zalaczniki = Wywolaj("SPECYFIKACJE_ZALACZNIKI_LIST", "@P_ID_SPECYFIKACJI", id);
		Assert.Equal("faktura.pdf", zalaczniki.Rows[0]["ZALACZNIK_NAZWA"]);
		// USUN_ENABLED 'T' means the attachment may still be removed while the specification is
		// open.
		Assert.Equal("T", zalaczniki.Rows[0]["USUN_ENABLED"]);
		Assert.Equal("faktura", Encoding.UTF8.GetString((byte[])Wywolaj("SPECYFIKACJE_ZALACZNIK_LIST", "@P_ID_ZALACZNIKA", zalacznik).Rows[0]["ZALACZNIK"]));
		// Deleting the specification must also remove its components and attachments, checked
		// directly in the tables below.
		Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id, "@P_OPERACJA", "DELETE", "@P_ID_FIRMY", new Guid(Firma));
		Assert.Equal(0, Wywolaj("SPECYFIKACJE_LIST", "@P_ID_SPECYFIKACJI", id).Rows.Count);
		Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM SPECYFIKACJE_SKLADNIKI WHERE ID_SPECYFIKACJI = @P0", id.ToString())));
		Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM SPECYFIKACJE_ZALACZNIKI WHERE ID_SPECYFIKACJI = @P0", id.ToString())));
	}

	[Fact]
	public void WydrukSpecyfikacjiMaJejSkladniki() {
		// The printout has one row per component, so the two contract components give two rows.
		var id = DodajSpecyfikacje("FV/5/2026");
		Wywolaj("SPECYFIKACJE_SKLADNIKI_Z_UMOWY", "@P_ID_UMOWY", new Guid(UmowaSpec), "@P_ID_SPECYFIKACJI", id);
		var wydruk = Wywolaj("SPECYFIKACJA_WYDRUK", "@P_ID_SPECYFIKACJI", id);
		Assert.Equal(2, wydruk.Rows.Count);
		Assert.Contains(wydruk.Rows.Cast<DataRow>(), r => (string)r["NAZWA"] == "Podstawa wynagrodzenia" && (decimal)r["WARTOSC"] == 5000m);
		Assert.Equal("FV/5/2026", wydruk.Rows[0]["NUMER"]);
	}

	/// <summary>The page's form as a browser posts it (text fields, text areas, checked boxes, chosen options), then the given pairs.</summary>
	static string[] Formularz(string strona, params string[] pola) {
		// Later values overwrite earlier ones with the same name, so each field is posted once
		// even when the page renders it twice.
		var dane = new System.Collections.Generic.Dictionary<string, string>();
		// Attribute order inside the tag does not matter here, unlike the hidden-field regex in
		// OdeslijPlik, because type, name and value are each searched separately.
		foreach (Match m in Regex.Matches(strona, "<input ([^>]*)>")) {
			string a = m.Groups[1].Value, typ = Regex.Match(a, "type=\"([^\"]*)\"").Groups[1].Value, nazwa = Regex.Match(a, "name=\"([^\"]*)\"").Groups[1].Value;
			// Nameless and disabled inputs are skipped, as a browser does not post them.
			if (nazwa == "" || a.Contains("disabled=")) continue;
			// Only text and hidden inputs post their value and checked check boxes post "on";
			// buttons, passwords, radios and other types are left out, so a button is only sent
			// when passed in pola.
			if (typ == "text" || typ == "hidden") dane[WebUtility.HtmlDecode(nazwa)] = WebUtility.HtmlDecode(Regex.Match(a, "value=\"([^\"]*)\"").Groups[1].Value);
			else if (typ == "checkbox" && a.Contains("checked=")) dane[WebUtility.HtmlDecode(nazwa)] = "on";
		}
		// The newline ASP.NET writes right after an opening textarea tag is trimmed so the posted
		// value matches the stored text.
		foreach (Match m in Regex.Matches(strona, "<textarea ([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
			if (!m.Groups[1].Value.Contains("disabled="))
				dane[Regex.Match(m.Groups[1].Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
		foreach (Match m in Regex.Matches(strona, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline)) {
			if (m.Groups[1].Value.Contains("disabled=")) continue;
			// The selected option is found only when selected comes before value in the tag;
			// otherwise the first option is posted, which is what a browser sends for a dropdown
			// with no selection.
			var w = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
			if (!w.Success) w = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
			dane[Regex.Match(m.Groups[1].Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(w.Groups[1].Value);
		}
		// A stale __EVENTTARGET from the last render would make the server raise the wrong event,
		// so it is cleared and only set when the caller passes one.
		dane.Remove("__EVENTTARGET");
		for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
		// Flattened back to name, value, name, value… for the browser's post methods.
		return dane.SelectMany(p => new[] { p.Key, p.Value }).ToArray();
	}

	/// <summary>The page's error: the server's exception or the page's message.</summary>
	static string Blad(Przegladarka p) {
		// An unhandled server error renders a page containing "Application Exception"; the text
		// from there on, tags replaced by spaces and cut to 1500 characters, becomes the assertion
		// message.
		int i = p.Strona.IndexOf("Application Exception");
		if (i < 0) return p.Tekst("lblError");
		string t = Regex.Replace(p.Strona.Substring(i), "<[^>]*>", " ");
		return t.Substring(0, Math.Min(1500, t.Length));
	}

	/// <summary>The list of March 2026 and the row's command (Edytuj, Usuń, Korekta, Wydruk) of the specification with that number.</summary>
	static void Wiersz(Przegladarka p, string numer, string polecenie) {
		// Each call starts from a fresh list, filters it to the fixture's pay period and presses
		// refresh, so the row is found even after earlier navigation.
		p.Otworz("KOLKaP/Specyfikacje.aspx");
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "tbRok", "2026", "ddlMiesiac", "3", "btnOdswiez", "Odśwież"));
		// The specification's number is a cell's text, so ">number<" locates its row.
		int i = p.Strona.IndexOf(">" + numer + "<");
		Assert.True(i > 0, "brak specyfikacji " + numer);
		// The first link after the number whose text is the command; the page renders the postback
		// target between &#39; entities, and the captured id is the control to post as
		// __EVENTTARGET.
		var m = Regex.Match(p.Strona.Substring(i), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + polecenie + "<");
		Assert.True(m.Success, polecenie);
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "__EVENTTARGET", m.Groups[1].Value));
		// Row commands put the specification in the session and redirect, so the post must answer
		// 302.
		Assert.Equal(302, p.Kod);
	}

	[Fact]
	public void SpecyfikacjeZMenuListaIFiltry() {
		// The list is filtered to the fixture's period; a new specification is in the Wprowadzona
		// stage, so the ZATWIERDZONA filter and a non-matching surname must each hide it.
		DodajSpecyfikacje("FV/L1/2026");
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"Specyfikacje.aspx\"", p.Strona);
		p.Otworz("KOLKaP/Specyfikacje.aspx");
		Assert.Equal(200, p.Kod);
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "tbRok", "2026", "ddlMiesiac", "3", "btnOdswiez", "Odśwież"));
		Assert.True(p.Strona.Contains("FV/L1/2026"), p.Tekst("lblError"));
		Assert.Contains("Płacowy Karol", p.Strona);
		Assert.Contains("Wprowadzona", p.Strona);
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "tbRok", "2026", "ddlMiesiac", "3", "ddlEtap", "ZATWIERDZONA", "btnOdswiez", "Odśwież"));
		Assert.DoesNotContain("FV/L1/2026", p.Strona);
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "tbRok", "2026", "ddlMiesiac", "3", "ddlEtap", "", "tbNazwisko", "Nowak", "btnOdswiez", "Odśwież"));
		Assert.DoesNotContain("FV/L1/2026", p.Strona);
		// A non-numeric year is refused with the page's message.
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "tbRok", "abc", "btnOdswiez", "Odśwież"));
		Assert.Contains("Niepoprawny rok.", p.Strona);
	}

	[Fact]
	public void SpecyfikacjaOtwartaZListy() {
		DodajSpecyfikacje("FV/L2/2026");
		var p = Przegladarka.Zalogowany();
		Wiersz(p, "FV/L2/2026", "Edytuj");
		// Edit goes through a redirect to the details page with AKCJA=EDYTUJ; the details read the
		// chosen specification from the session set by the row command.
		Assert.Contains("SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.True(200 == p.Kod, Blad(p));
		Assert.True(p.Strona.Contains("value=\"FV/L2/2026\""), p.Tekst("lblError"));
		Assert.Contains("Dział Płac", p.Strona);
		Assert.Contains("Wprowadzona", p.Strona);
	}

	[Fact]
	public void SpecyfikacjaDodanaZListy() {
		ZalozSpecyfikacje();
		// Removes the row a previous run saved under this number, so the check on the number after
		// saving finds exactly one row.
		Sql("DELETE s, k FROM SPECYFIKACJE s LEFT JOIN SPECYFIKACJE_SKLADNIKI k ON k.ID_SPECYFIKACJI = s.ID_SPECYFIKACJI WHERE s.NUMER = 'FV/D/2026'");
		var p = Przegladarka.Zalogowany();
		p.Otworz("KOLKaP/Specyfikacje.aspx");
		// The Dodaj button redirects to the details page in DODAJ mode.
		p.Odeslij("KOLKaP/Specyfikacje.aspx", Formularz(p.Strona, "btnDodaj", "Dodaj"));
		Assert.Equal(302, p.Kod);
		Assert.Contains("SpecyfikacjeSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
		const string s = "KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=DODAJ";
		p.Otworz(s);
		Assert.True(200 == p.Kod, Blad(p));
		// Period, employee and contract are auto-postback dropdowns chosen in this order, each
		// post refreshing the choices of the next one; choosing the contract fills in its unit,
		// checked on the page.
		p.Odeslij(s, Formularz(p.Strona, "ddlOkresPlacowy", Okres, "__EVENTTARGET", "ddlOkresPlacowy"));
		Assert.True(200 == p.Kod, Blad(p));
		p.Odeslij(s, Formularz(p.Strona, "ddlPracownik", Pracownik, "__EVENTTARGET", "ddlPracownik"));
		Assert.True(200 == p.Kod, Blad(p));
		p.Odeslij(s, Formularz(p.Strona, "ddlUmowa", UmowaSpec, "__EVENTTARGET", "ddlUmowa"));
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("Dział Płac", p.Strona);
		// An empty number must be refused with a message and no redirect; the same form with a
		// number then saves and redirects to edit mode.
		var pola = Formularz(p.Strona, "tbNumer", "", "tbDataWystawienia", "2026-03-31", "tbDataSprzedazy", "2026-03-31", "tbDataPlatnosci", "2026-04-14",
			"tbDataWplyniecia", "2026-04-01", "__EVENTTARGET", "btnZapisz");
		p.Odeslij(s, pola);
		Assert.Contains("Brak numeru faktury/rachunku.", WebUtility.HtmlDecode(p.Strona));
		p.Odeslij(s, Formularz(p.Strona, "tbNumer", "FV/D/2026", "tbDataWystawienia", "2026-03-31", "tbDataSprzedazy", "2026-03-31", "tbDataPlatnosci", "2026-04-14",
			"tbDataWplyniecia", "2026-04-01", "__EVENTTARGET", "btnZapisz"));
		Assert.True(302 == p.Kod, Blad(p));
		Assert.Contains("AKCJA=EDYTUJ", p.Przekierowanie);
		// The saved row took its unit and contract from the chosen contract.
		Assert.Equal(Mpz, Wartosc("SELECT ID_MPZ FROM SPECYFIKACJE WHERE NUMER = 'FV/D/2026'").ToString());
		Assert.Equal(UmowaSpec, Wartosc("SELECT ID_UMOWY FROM SPECYFIKACJE WHERE NUMER = 'FV/D/2026'").ToString());
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("value=\"FV/D/2026\"", p.Strona);
		// worked on straight away: a component added on the same details
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.True(200 == p.Kod, Blad(p));
		// btnDodaj opens the component entry fields, and the second post saves a 250 component, so
		// the sum over the new specification is 250.
		p.Odeslij("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ", Formularz(p.Strona, "__EVENTTARGET", "btnDodaj"));
		p.Odeslij("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ", Formularz(p.Strona, "tbKwota", "250", "tbOpis", "Dojazdy", "__EVENTTARGET", "btnDodajSkladnikiSzczegoly"));
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("Dojazdy", p.Strona);
		Assert.Equal(250m, Convert.ToDecimal(Wartosc("SELECT SUM(k.KWOTA) FROM SPECYFIKACJE s JOIN SPECYFIKACJE_SKLADNIKI k ON k.ID_SPECYFIKACJI = s.ID_SPECYFIKACJI WHERE s.NUMER = 'FV/D/2026'")));
	}

	/// <summary>A link button of the details page pressed (the page's form posted with the given pairs); back to the details as it redirects.</summary>
	static void Przycisk(Przegladarka p, string akcja, string przycisk, params string[] pola) {
		// Appends the button as __EVENTTARGET after the caller's overrides, posts to the details
		// page in the given mode, expects a redirect and follows it.
		var lista = new System.Collections.Generic.List<string>(pola) { "__EVENTTARGET", przycisk };
		p.Odeslij("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=" + akcja, Formularz(p.Strona, lista.ToArray()));
		Assert.True(302 == p.Kod, przycisk + ": " + Blad(p));
		// Only the path from "KOLKaP/" on is kept, since Otworz takes a path relative to the
		// application and the Location may be absolute.
		p.Otworz(p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/")));
		Assert.True(200 == p.Kod, Blad(p));
	}

	[Fact]
	public void SpecyfikacjaZapisanaZamknietaSprawdzonaZaakceptowanaIZatwierdzona() {
		// The component is added first, before the workflow steps below.
		var id = DodajSpecyfikacje("FV/W/2026");
		Skladnik("INSERT", id, Guid.NewGuid(), 1000m, "Usługa");
		var p = Przegladarka.Zalogowany();
		Wiersz(p, "FV/W/2026", "Edytuj");
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		// Saving rewrites the number, so the cleanup in DodajSpecyfikacje relies on its prefix
		// match on the next run.
		Przycisk(p, "EDYTUJ", "btnZapisz", "tbNumer", "FV/W/2026/1", "tbUwagi", "Faktura za marzec");
		Assert.Equal("FV/W/2026/1", Wartosc("SELECT NUMER FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		Assert.Equal("Faktura za marzec", Wartosc("SELECT UWAGI FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		// Each button below belongs to the stage the previous one reached, so the order close,
		// check, accept, approve is required; the dates and stage names asserted after each step
		// show it happened.
		Przycisk(p, "EDYTUJ", "btnZamknijAsp");
		Assert.Contains("Wysłana do akceptacji", p.Strona);
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_ZAMKNIECIA FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		Przycisk(p, "EDYTUJ", "btnSprawdzone");
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_SPRAWDZENIA FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		Przycisk(p, "EDYTUJ", "btnAkceptuj");
		Assert.Contains("Zaakceptowana", p.Strona);
		Przycisk(p, "EDYTUJ", "btnZatwierdz");
		Assert.Contains("Sprawdzona formalnie", p.Strona);
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_ZATWIERDZENIA FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		// approved: opened from the list only to view, and not changed any more
		Wiersz(p, "FV/W/2026/1", "Edytuj");
		// Once approved, the row's edit command only opens the details for viewing, and the
		// procedure refuses any UPDATE.
		Assert.Contains("AKCJA=PRZEGLADAJ", p.Przekierowanie);
		Assert.Contains("Specyfikacja jest zatwierdzona.", Assert.Throws<SqlException>(() => Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id,
			"@P_OPERACJA", "UPDATE", "@P_ID_FIRMY", new Guid(Firma), "@P_NUMER", "X")).Message);
	}

	[Fact]
	public void SpecyfikacjaOdeslanaDoPoprawyZUwagami() {
		var id = DodajSpecyfikacje("FV/P/2026");
		var p = Przegladarka.Zalogowany();
		Wiersz(p, "FV/P/2026", "Edytuj");
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		// Closing sends the specification for acceptance; only then is the reject form with the
		// remarks field on the page.
		Przycisk(p, "EDYTUJ", "btnZamknijAsp");
		// Rejecting writes the remarks, clears the closing date so the specification can be
		// changed again, and stores the rejection date.
		p.Odeslij("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ", Formularz(p.Strona, "tbOpiniaOdrzuc", "Brak podpisu na fakturze", "btnOpiniaOdrzucZapisz", "Do poprawy"));
		Assert.True(302 == p.Kod, Blad(p));
		Assert.Equal("Brak podpisu na fakturze", Wartosc("SELECT UWAGI FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		Assert.Equal(DBNull.Value, Wartosc("SELECT DATA_ZAMKNIECIA FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_ODRZUCENIA_SPR FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString()));
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.Contains("Brak podpisu na fakturze", p.Strona);
	}

	[Fact]
	public void SkladnikiSpecyfikacjiZUmowyIDodane() {
		var id = DodajSpecyfikacje("FV/S/2026");
		var p = Przegladarka.Zalogowany();
		Wiersz(p, "FV/S/2026", "Edytuj");
		const string s = "KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Otworz(s);
		// Refreshing components from the contract may answer with the page or a redirect, so both
		// are accepted; the sum 5000 + 500 = 5500 is checked in the table.
		p.Odeslij(s, Formularz(p.Strona, "__EVENTTARGET", "btnOdswiezSkladniki"));
		Assert.True(p.Kod == 200 || p.Kod == 302, Blad(p));
		Assert.Equal(5500m, Convert.ToDecimal(Wartosc("SELECT SUM(KWOTA) FROM SPECYFIKACJE_SKLADNIKI WHERE ID_SPECYFIKACJI = @P0", id.ToString())));
		p.Otworz(s);
		Assert.Contains("Podstawa wynagrodzenia", p.Strona);
		p.Odeslij(s, Formularz(p.Strona, "__EVENTTARGET", "btnDodaj"));
		Assert.True(200 == p.Kod, Blad(p));
		// A negative amount is refused with the page's message, and the sum stays 5500; the 250
		// added next makes it 5750.
		p.Odeslij(s, Formularz(p.Strona, "tbKwota", "-5", "tbOpis", "Dojazdy", "__EVENTTARGET", "btnDodajSkladnikiSzczegoly"));
		Assert.True(WebUtility.HtmlDecode(p.Strona).Contains("Kwota składnika musi być większa od zera."), Blad(p));
		p.Odeslij(s, Formularz(p.Strona, "tbKwota", "250", "tbOpis", "Dojazdy", "__EVENTTARGET", "btnDodajSkladnikiSzczegoly"));
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Equal(5750m, Convert.ToDecimal(Wartosc("SELECT SUM(KWOTA) FROM SPECYFIKACJE_SKLADNIKI WHERE ID_SPECYFIKACJI = @P0", id.ToString())));
		// the components' page of the chosen specification
		p.Otworz("KOLKaP/SpecyfikacjeSkladniki.aspx?ID_SPECYFIKACJI=" + id);
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("Dojazdy", p.Strona);
		Assert.Contains("Premia", p.Strona);
		// another specification's id: back to the one the session holds
		p.Otworz("KOLKaP/SpecyfikacjeSkladniki.aspx?ID_SPECYFIKACJI=" + Guid.NewGuid());
		// An id other than the session's specification makes the page redirect to its own URL with
		// the session's id.
		Assert.EndsWith("SpecyfikacjeSkladniki.aspx?ID_SPECYFIKACJI=" + id, p.Przekierowanie);
		// a button pressed after the session was lost: the page's own message
		p.Otworz("KOLKaP/SpecyfikacjeSkladniki.aspx");
		// Drops the session before posting, so the page must answer with its own re-login message
		// instead of an exception.
		p.BezSesji();
		p.Odeslij("KOLKaP/SpecyfikacjeSkladniki.aspx", "__EVENTTARGET", "btnDodaj");
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("D. Zaloguj się ponownie.", p.Strona);
	}

	[Fact]
	public void SpecyfikacjaWydrukowanaZListy() {
		var id = DodajSpecyfikacje("FV/R/2026");
		// The printout needs components, so the contract's two are copied first; the amount is
		// checked after Bez in case it is shown as "5 000,00".
		Wywolaj("SPECYFIKACJE_SKLADNIKI_Z_UMOWY", "@P_ID_UMOWY", new Guid(UmowaSpec), "@P_ID_SPECYFIKACJI", id);
		var p = Przegladarka.Zalogowany();
		Wiersz(p, "FV/R/2026", "Wydruk");
		Assert.Contains("SpecyfikacjeWydrukNew.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/SpecyfikacjeWydrukNew.aspx");
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("FV/R/2026", p.Strona);
		Assert.Contains("Podstawa wynagrodzenia", p.Strona);
		Assert.Contains("5000", Bez(p.Strona));
	}

	[Fact]
	public void SpecyfikacjaUsunietaZListy() {
		var id = DodajSpecyfikacje("FV/U/2026");
		Skladnik("INSERT", id, Guid.NewGuid(), 100m, "Usługa");
		var p = Przegladarka.Zalogowany();
		// Delete opens the details in USUN mode; posting its save button deletes the specification
		// and redirects back to the list.
		Wiersz(p, "FV/U/2026", "Usuń");
		Assert.Contains("AKCJA=USUN", p.Przekierowanie);
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=USUN");
		p.Odeslij("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=USUN", Formularz(p.Strona, "__EVENTTARGET", "btnZapisz"));
		Assert.True(302 == p.Kod, Blad(p));
		Assert.Contains("Specyfikacje.aspx", p.Przekierowanie);
		Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM SPECYFIKACJE WHERE ID_SPECYFIKACJI = @P0", id.ToString())));
	}

	[Fact]
	public void ZamknietaSpecyfikacjaKorygowanaZListy() {
		var id = DodajSpecyfikacje("FV/K/2026");
		// Clears the correction a previous run saved, so the queries below on its number match one
		// row.
		Sql("DELETE s, k FROM SPECYFIKACJE s LEFT JOIN SPECYFIKACJE_SKLADNIKI k ON k.ID_SPECYFIKACJI = s.ID_SPECYFIKACJI WHERE s.NUMER = 'KOR/K/2026'");
		Skladnik("INSERT", id, Guid.NewGuid(), 700m, "Usługa");
		// The specification is closed directly through the procedure, so the list offers the
		// Korekta command for it.
		Wywolaj("SPECYFIKACJE_BATCH", "@P_ID_SPECYFIKACJI", id, "@P_OPERACJA", "ZAMKNIJ", "@P_ID_FIRMY", new Guid(Firma), "@P_DATA_ZAMKNIECIA", DateTime.Now);
		var p = Przegladarka.Zalogowany();
		Wiersz(p, "FV/K/2026", "Korekta");
		Assert.Contains("AKCJA=KOREKTA", p.Przekierowanie);
		p.Otworz("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=KOREKTA");
		Assert.True(200 == p.Kod, Blad(p));
		Assert.Contains("Specyfikacja (korekta)", p.Strona);
		// Saving with a new number creates the correction, which points at the closed
		// specification and copies its 700 component.
		p.Odeslij("KOLKaP/SpecyfikacjeSzczegoly.aspx?AKCJA=KOREKTA", Formularz(p.Strona, "tbNumer", "KOR/K/2026", "__EVENTTARGET", "btnZapisz"));
		Assert.True(302 == p.Kod, Blad(p));
		Assert.Equal(id.ToString(), Wartosc("SELECT ID_SPECYFIKACJI_KORYGOWANEJ FROM SPECYFIKACJE WHERE NUMER = 'KOR/K/2026'").ToString());
		Assert.Equal(700m, Convert.ToDecimal(Wartosc("SELECT SUM(k.KWOTA) FROM SPECYFIKACJE s JOIN SPECYFIKACJE_SKLADNIKI k ON k.ID_SPECYFIKACJI = s.ID_SPECYFIKACJI WHERE s.NUMER = 'KOR/K/2026'")));
	}
}
