/*
 * These tests drive the web application over HTTP as a browser would, through the login page, the
 * company choice and the clearance-form pages. They check both the returned HTML and the database
 * rows read through Baza's Sql and Wartosc. The constructor runs the fixture setup once per test
 * process. Every test holds the same lock, rebuilds the two forms with Obiegowki using the rights
 * and equipment count it needs, and logs in fresh through Przegladarka.Zalogowany. The lock makes
 * the tests run one at a time, because they all reset and change the same rows.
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
/// GardaRia (002), clearance forms of leaving employees (ObiegowkiLista, ObiegowkiSzczegoly, the report of forms not
/// approved), used from the login page as a user would (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP
/// login, db/00_konta.sql), an employee of a company of its own made here: the manager of the unit of Adam, who
/// leaves, and the approver of the IT and HR sections of the company's forms. The equipment Adam holds is in the iST
/// stand-in (IST_* tables, port 8092), which GardaRia asks with the company's ST_URL, ST_LOGIN and ST_HASLO.
/// </summary>
public class ObiegowkiTests {
	const string Adres = "http://127.0.0.1:8082/";
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	const string Firma = "44b00000-0000-4000-8000-000000000001";
	// the company's key in brineBex's Web.config (README), so that its ZENDERIO calls (the session, the PDF) find their connection
	const string FirmaKthAlt = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	const string Kierownik = "44b00000-0000-4000-8000-000000000010";
	const string Adam = "44b00000-0000-4000-8000-000000000011";
	const string AdamKthAlt = "44b00000-0000-4000-8000-000000000012";
	const string Beata = "44b00000-0000-4000-8000-000000000013";
	const string ObiegowkaAdama = "44b00000-0000-4000-8000-000000000100";
	const string SekcjaPrzelozony = "44b00000-0000-4000-8000-000000000101";
	const string SekcjaIT = "44b00000-0000-4000-8000-000000000102";
	const string SekcjaKadry = "44b00000-0000-4000-8000-000000000103";
	const string ObiegowkaBeaty = "44b00000-0000-4000-8000-000000000110";
	const string SekcjaKsiegowosc = "44b00000-0000-4000-8000-000000000111";
	const string PrawoRaportu = "KA#ADMINISTRACJA_KADROWA#OBIEGOWKI#OBIEGOWKI_PRZETERMINOWANE";
	/// <summary>
	/// This one object both guards the one-time setup and makes the tests of this class run one
	/// after another.
	/// </summary>
	static readonly object Zalozone = new object();
	/// <summary>
	/// The flag is set only after ZalozDane returns, so if setup throws, the next test's
	/// constructor tries it again.
	/// </summary>
	static bool zalozone;
	/// <summary>
	/// This holds the HR_TEST row id in UZYTKOWNICY. ZalozDane reads it, and Obiegowki uses it for
	/// rights rows, so it is valid only after setup.
	/// </summary>
	static string uzytkownik;

	/// <summary>
	/// xunit builds a new instance for every test, so the static flag is what keeps the setup to a
	/// single run.
	/// </summary>
	public ObiegowkiTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>The LDAP entry of HR_TEST; the company with its options (the menu's clearance forms, iST's address
	/// and account); HR_TEST as the manager of Adam's unit; Adam and Beata with their contracts; the kinds of
	/// sections: the manager's, IT (equipment from iST) and HR (last) approved by HR_TEST, accounting by someone else.</summary>
	static void ZalozDane() {
		Baza.KontoLdap(Login, HasloLdap);

		// UUID() is made by the server and INSERT IGNORE skips the row if it already exists, so
		// the id is read back by login on the next line instead of being kept from here.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// This second approver has a fixed id, which the accounting section's approver row below
		// refers to.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES ('44b00000-0000-4000-8000-000000000050', 'ob_ksiegowa', 'Ewa', 'Księgowa')");
		// REPLACE deletes and re-inserts a row on a key clash, so each run resets these rows to
		// the values given here.
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Obiegówki')", Firma, FirmaKthAlt);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", FirmaKthAlt);
		// This links HR_TEST to the company as the employee Kierownik. Together with the unit's
		// ID_KIEROWNIKA, this is what lets it approve the manager's section.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Kierownik);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, '44b00000-0000-4000-8000-000000000015', 'Tomasz', 'Kierownik', 'hr.test@hr.local')", Kierownik, Firma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, @P2, 'Adam', 'Odchodzący', 'adam.odchodzacy@hr.local')", Adam, Firma, AdamKthAlt);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, '44b00000-0000-4000-8000-000000000014', 'Beata', 'Zostająca', 'beata@hr.local')", Beata, Firma);
		// The leaving employee's contract is in this unit, whose manager is Kierownik. The second
		// unit has no manager.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, ID_KIEROWNIKA) VALUES ('44b00000-0000-4000-8000-000000000020', @P0, 'Magazyn', 'T', @P1)", Firma, Kierownik);
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, ID_KIEROWNIKA) VALUES ('44b00000-0000-4000-8000-000000000021', @P0, 'Biuro', 'T', NULL)", Firma);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES ('44b00000-0000-4000-8000-000000000030', @P0, 'Magazynier')", Firma);
		// The leaving employee's contract has already ended and the staying employee's has not.
		// The overdue report test depends on this.
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ) VALUES ('44b00000-0000-4000-8000-000000000040', @P0, 'PRACA', '2020-01-01', '2024-06-30', " +
			"'44b00000-0000-4000-8000-000000000030', '44b00000-0000-4000-8000-000000000020')", Adam);
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ) VALUES ('44b00000-0000-4000-8000-000000000041', @P0, 'PRACA', '2021-01-01', '2031-03-31', " +
			"NULL, '44b00000-0000-4000-8000-000000000021')", Beata);
		// The dictionary rows have order values 1, 2, 3 and 9. The flags mark the section tied to
		// equipment (IT), the manager's section and the one that must be approved last (HR).
		Sql("REPLACE INTO S_SEKCJI_OBIEGOWEK (ID_SEKCJI_SLOWNIK, ID_FIRMY, NAZWA, KOLEJNOSC, ELEMENTY_ST, PRZELOZONY, OSTATNIA) VALUES " +
			"('44b00000-0000-4000-8000-000000000201', @P0, 'Przełożony', 1, 'N', 'T', 'N'), ('44b00000-0000-4000-8000-000000000202', @P0, 'Dział IT - sprzęt', 2, 'T', 'N', 'N'), " +
			"('44b00000-0000-4000-8000-000000000203', @P0, 'Kadry', 9, 'N', 'N', 'T'), ('44b00000-0000-4000-8000-000000000204', @P0, 'Księgowość', 3, 'N', 'N', 'N')", Firma);
		// The approver rows are inserted with a plain INSERT, so every approver row of this
		// fixture's sections (all ids start 44b00000-) is deleted first to keep reruns from adding
		// duplicates.
		Sql("DELETE FROM S_SEKCJI_OBIEGOWEK_ZATWIERDZAJACY WHERE ID_SEKCJI_SLOWNIK LIKE '44b00000-%'");
		// HR_TEST approves the IT and HR sections and the second user approves accounting. The
		// manager's section gets no row here, because its approver comes from the unit's manager.
		Sql("INSERT INTO S_SEKCJI_OBIEGOWEK_ZATWIERDZAJACY (ID_SEKCJI_SLOWNIK, ID_UZYTKOWNIKA) VALUES ('44b00000-0000-4000-8000-000000000202', @P0), " +
			"('44b00000-0000-4000-8000-000000000203', @P0), ('44b00000-0000-4000-8000-000000000204', '44b00000-0000-4000-8000-000000000050')", uzytkownik);
		// the options the company choice and the menu read; the clearance forms' menu entry; iST's address and account
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// The other options above use INSERT IGNORE and keep any existing value. These four use
		// REPLACE, so the equipment service address, login and password are reset on every setup.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2'), (@P0, 'ST_URL', 'http://127.0.0.1:8092/Kadry.asmx'), " +
			"(@P0, 'ST_LOGIN', 'gardaria'), (@P0, 'ST_HASLO', 'Ist.Haslo1')", Firma);
		// This is the service-side account that ST_LOGIN and ST_HASLO must match.
		// ZleKontoIstOdrzucone changes only the option, so the two no longer agree.
		Sql("REPLACE INTO IST_KONTA (LOGIN, HASLO) VALUES ('gardaria', 'Ist.Haslo1')");
		// These are the service's user rows, keyed by the employee's alternative key together with
		// the company's alternative key.
		Sql("REPLACE INTO IST_UZYTKOWNICY (ID_KTH_ALT, ID_KTH_ALT_FIRMY, LOGIN, IMIE, NAZWISKO) VALUES (@P0, @P1, 'adam.o', 'Adam', 'Odchodzący'), " +
			"('44b00000-0000-4000-8000-000000000015', @P1, @P2, 'Tomasz', 'Kierownik')", AdamKthAlt, FirmaKthAlt, Login);
	}

	/// <summary>Adam's form (the manager's, IT and HR sections, none approved) and Beata's (accounting), the
	/// rights of HR_TEST as given, Adam's equipment in iST as given.</summary>
	static void Obiegowki(bool prawoOdczytu, bool prawoRaportu, int sprzetWIst) {
		// Comments are found only through their sections, so they must be deleted before the
		// sections they belong to.
		Sql("DELETE k FROM OBIEGOWKI_SEKCJE_KOMENTARZE k JOIN OBIEGOWKI_SEKCJE s ON s.ID_SEKCJI = k.ID_SEKCJI WHERE s.ID_OBIEGOWKI IN (@P0, @P1)", ObiegowkaAdama, ObiegowkaBeaty);
		Sql("DELETE FROM OBIEGOWKI_SEKCJE WHERE ID_OBIEGOWKI IN (@P0, @P1)", ObiegowkaAdama, ObiegowkaBeaty);
		// REPLACE re-creates each form row, so columns not listed here, such as the STATUS that an
		// approval test sets, go back to the table's defaults.
		Sql("REPLACE INTO OBIEGOWKI (ID_OBIEGOWKI, ID_FIRMY, ID_PRACOWNIKA, ID_UMOWY, DATA_ROZWIAZANIA) VALUES " +
			"(@P0, @P2, @P3, '44b00000-0000-4000-8000-000000000040', '2024-06-30'), (@P1, @P2, @P4, '44b00000-0000-4000-8000-000000000041', '2031-03-31')",
			ObiegowkaAdama, ObiegowkaBeaty, Firma, Adam, Beata);
		// There are three sections on the leaving employee's form and one (accounting) on the
		// other form. No approval date is given, so none of them starts approved.
		Sql("INSERT INTO OBIEGOWKI_SEKCJE (ID_SEKCJI, ID_OBIEGOWKI, ID_SEKCJI_SLOWNIK) VALUES (@P0, @P4, '44b00000-0000-4000-8000-000000000201'), " +
			"(@P1, @P4, '44b00000-0000-4000-8000-000000000202'), (@P2, @P4, '44b00000-0000-4000-8000-000000000203'), (@P3, @P5, '44b00000-0000-4000-8000-000000000204')",
			SekcjaPrzelozony, SekcjaIT, SekcjaKadry, SekcjaKsiegowosc, ObiegowkaAdama, ObiegowkaBeaty);
		// Rights are cleared and then granted from the flags. The read right lets the user see
		// every form of the company, and PrawoRaportu enables the overdue report.
		Sql("DELETE FROM UZYTK_PRAWA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1", uzytkownik, Firma);
		if (prawoOdczytu)
			Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#OBIEGOWKI', 'T')", uzytkownik, Firma);
		if (prawoRaportu)
			Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, @P2, 'T')", uzytkownik, Firma, PrawoRaportu);
		// Items alternate by index, starting with a fixed asset. For example, 3 items give i=0 and
		// i=2 as ELEMENT_ST and i=1 as WYPOSAZENIE, that is 2 fixed assets and 1 other item, the
		// counts SprzetZIstBlokujeZatwierdzenieSekcji expects.
		Sql("DELETE FROM IST_ELEMENTY WHERE ID_KTH_ALT = @P0", AdamKthAlt);
		for (int i = 0; i < sprzetWIst; i++)
			Sql("INSERT INTO IST_ELEMENTY (ID_KTH_ALT, ID_KTH_ALT_FIRMY, RODZAJ, NAZWA) VALUES (@P0, @P1, @P2, 'Laptop')", AdamKthAlt, FirmaKthAlt, i % 2 == 0 ? "ELEMENT_ST" : "WYPOSAZENIE");
	}

	/// <summary>A browser: keeps the cookies and the last page, posts the page's form back with its hidden fields; unlike
	/// the shared GardaRiaPrzegladarka it keeps the answer's bytes and type too, for the report's PDF.</summary>
	class Przegladarka {
		/// <summary>
		/// The container carries the session cookie from the login through every later request of
		/// this browser.
		/// </summary>
		readonly CookieContainer ciasteczka = new CookieContainer();
		public string Strona = "";
		/// <summary>
		/// Bajty, Typ, Kod and Przekierowanie describe the last response only, and each request
		/// overwrites them.
		/// </summary>
		public byte[] Bajty;
		public string Typ;
		public int Kod;
		public string Przekierowanie;

		public string Otworz(string sciezka) { return Wyslij(sciezka, null); }

		/// <summary>
		/// The form data starts from every hidden input of the last page, which is how view state
		/// and event fields get posted back. The regex needs the attribute order type, name, id,
		/// value.
		/// </summary>
		public string Odeslij(string sciezka, params string[] pola) {
			var dane = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				dane[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			// Arguments are read as name/value pairs that override or add fields. An odd trailing
			// name is ignored, so ("tbLogin", "x", "btn") posts only tbLogin=x.
			for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
			var tresc = new StringBuilder();
			foreach (var p in dane)
				tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
			return Wyslij(sciezka, tresc.ToString());
		}

		string Wyslij(string sciezka, string tresc) {
			var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
			zadanie.CookieContainer = ciasteczka;
			// Redirects are not followed, so a test can assert the 302 code and read the Location
			// header itself.
			zadanie.AllowAutoRedirect = false;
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
			using (var pamiec = new MemoryStream()) {
				// The whole body is buffered as bytes first. Strona is that body decoded as UTF-8
				// even when it is a PDF, and Bajty keeps the raw bytes.
				odpowiedz.GetResponseStream().CopyTo(pamiec);
				Kod = (int)odpowiedz.StatusCode;
				Typ = odpowiedz.ContentType;
				Przekierowanie = odpowiedz.Headers["Location"];
				Bajty = pamiec.ToArray();
				Strona = Encoding.UTF8.GetString(Bajty);
				return Strona;
			}
		}

		/// <summary>Login page, then the company on WyborFirmy.</summary>
		public static Przegladarka Zalogowany() {
			var p = new Przegladarka();
			p.Otworz("Login.aspx");
			// A successful login answers with a redirect, not a page, which is why code 302 is the
			// check.
			p.Odeslij("Login.aspx", "tbLogin", Login, "tbHaslo", HasloLdap, "btnZaloguj", "Zaloguj");
			Assert.True(p.Kod == 302, "logowanie: " + Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/WyborFirmy.aspx");
			// The first post raises the company dropdown's own postback. The second clicks the
			// image button btnDalej, which browsers send as .x and .y click coordinates.
			p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "__EVENTTARGET", "ddlFirma");
			p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "btnDalej.x", "5", "btnDalej.y", "5");
			Assert.True(p.Kod == 302, "wybór firmy: " + Tekst(p.Strona, "lbError"));
			return p;
		}

		/// <summary>The list from the menu's link; Adam's form opened.</summary>
		public void OtworzObiegowkeAdama() {
			Otworz("KOLKaP/ObiegowkiLista.aspx");
			// This finds the postback target of the grid link in the row whose next cell holds the
			// leaving employee's surname. In the href, the quotes are HTML-encoded as &#39;.
			var m = Regex.Match(Strona, "__doPostBack\\(&#39;([^&]*lbOtworzGrid)&#39;[^<]*</a>\\s*</td><td>Odchodzący");
			Assert.True(m.Success, "brak obiegówki Adama na liście: " + Tekst(Strona, "lblError"));
			// The details page is later opened by GET with no query, so the form chosen by this
			// postback is kept on the server between requests.
			Odeslij("KOLKaP/ObiegowkiLista.aspx", "__EVENTTARGET", m.Groups[1].Value);
			Assert.Equal(302, Kod);
			Assert.EndsWith("ObiegowkiSzczegoly.aspx", Przekierowanie);
			Otworz("KOLKaP/ObiegowkiSzczegoly.aspx");
			Assert.Equal(200, Kod);
		}

		/// <summary>A postback of the details page by one of its buttons (with the fields given).</summary>
		public void Kliknij(string przycisk, params string[] pola) {
			// The given fields come first and the button goes in as __EVENTTARGET, which makes the
			// page handle the postback as that button's click.
			Odeslij("KOLKaP/ObiegowkiSzczegoly.aspx", pola.Concat(new[] { "__EVENTTARGET", przycisk }).ToArray());
		}
	}

	/// <summary>
	/// This returns up to 600 characters starting at the element with the given id, with tags
	/// replaced by spaces, or "" when the id is absent. It serves only for assertion messages.
	/// </summary>
	static string Tekst(string strona, string id) {
		int i = strona.IndexOf("id=\"" + id + "\"");
		return i < 0 ? "" : Regex.Replace(strona.Substring(i, Math.Min(600, strona.Length - i)), "<[^>]*>", " ");
	}

	/// <summary>
	/// Convert.ToString turns a DBNull or null date into "", so "" means the section is not
	/// approved.
	/// </summary>
	static string Zatwierdzona(string sekcja) {
		return Convert.ToString(Wartosc("SELECT DATA_ZATWIERDZENIA FROM OBIEGOWKI_SEKCJE WHERE ID_SEKCJI = @P0", sekcja));
	}

	[Fact]
	public void ListaZMenuFiltrowanaWedlugPrawINazwiska() {
		lock (Zalozone) {
			Obiegowki(false, false, 0);
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Contains("href=\"ObiegowkiLista.aspx\"", p.Strona);
			// without the right to read all, only the forms with a section the user approves
			p.Otworz("KOLKaP/ObiegowkiLista.aspx");
			Assert.Contains("Odchodzący", p.Strona);
			Assert.Contains("Magazynier", p.Strona);
			// None of the 3 sections on the leaving employee's form is approved yet.
			Assert.Contains("0 / 3", p.Strona);
			Assert.DoesNotContain("Zostająca", p.Strona);
			Assert.DoesNotContain("Raport obiegówek niezatwierdzonych</a>", p.Strona);

			// A fresh login is made after the read right is granted.
			Obiegowki(true, false, 0);
			p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/ObiegowkiLista.aspx");
			Assert.Contains("Zostająca", p.Strona);
			// The surname filter "Zost" keeps only the staying employee.
			p.Odeslij("KOLKaP/ObiegowkiLista.aspx", "tbNazwisko", "Zost", "__EVENTTARGET", "btnOdswiez");
			Assert.Contains("Zostająca", p.Strona);
			Assert.DoesNotContain("Odchodzący", p.Strona);
			// A from-date that falls between the two forms' dates of leaving drops the leaving
			// employee's form.
			p.Odeslij("KOLKaP/ObiegowkiLista.aspx", "tbNazwisko", "", "tbDataOd", "2025-01-01", "__EVENTTARGET", "btnOdswiez");
			Assert.Contains("Zostająca", p.Strona);
			Assert.DoesNotContain("Odchodzący", p.Strona);
			// Neither form has status ZAT, so the list is empty.
			p.Odeslij("KOLKaP/ObiegowkiLista.aspx", "tbDataOd", "", "ddlStatus", "ZAT", "__EVENTTARGET", "btnOdswiez");
			Assert.Contains("Brak obiegówek", p.Strona);
		}
	}

	[Fact]
	public void SzczegolySekcjiIKomentarz() {
		lock (Zalozone) {
			Obiegowki(false, false, 0);
			var p = Przegladarka.Zalogowany();
			p.OtworzObiegowkeAdama();
			Assert.Contains("Obiegówka - Odchodzący Adam", p.Strona);
			Assert.Contains("2024-06-30", p.Strona);
			Assert.Contains("Magazyn", p.Strona);
			Assert.Contains("Przełożony", p.Strona);
			Assert.Contains("Dział IT - sprzęt", p.Strona);
			Assert.Contains("Sekcję można zatwierdzić po zatwierdzeniu pozostałych sekcji.", p.Strona);
			Assert.Contains("OtworzOkienko('0btnZatwierdz')", p.Strona);     // the manager's section

			// An empty comment is refused on the page itself. A non-empty one is saved and
			// answered with a redirect, and the count "(1)" then appears.
			p.Kliknij("btnZapisz" + SekcjaPrzelozony, "tbKomentarz" + SekcjaPrzelozony, "");
			Assert.Contains("Nie podano treści komentarza.", p.Strona);
			p.Kliknij("btnZapisz" + SekcjaPrzelozony, "tbKomentarz" + SekcjaPrzelozony, "Klucze do magazynu oddane");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/ObiegowkiSzczegoly.aspx");
			Assert.Contains("Klucze do magazynu oddane", p.Strona);
			Assert.Contains("(1)", p.Strona);

			// who approves: the manager of the unit, and the users named for the HR section
			p.Kliknij("btnAkceptujacy" + SekcjaPrzelozony);
			Assert.Contains("Osoby mogące zatwierdzić sekcję", p.Strona);
			Assert.Contains("Kierownik Tomasz", p.Strona);

			// The back button redirects to the list.
			p.Kliknij("btnPowrot");
			Assert.Equal(302, p.Kod);
			Assert.EndsWith("ObiegowkiLista.aspx", p.Przekierowanie);
		}
	}

	[Fact]
	public void SprzetZIstBlokujeZatwierdzenieSekcji() {
		lock (Zalozone) {
			Obiegowki(false, false, 3);
			var p = Przegladarka.Zalogowany();
			p.OtworzObiegowkeAdama();
			// the counts are not known until read from iST: the section cannot be approved yet
			Assert.Contains("Nie można zatwierdzić sekcji jeśli na stanie są elementy ST.", p.Strona);
			// Reading from the service stores the counts on the section and redirects with
			// AKT_IST_OK=T.
			p.Kliknij("btnIST" + SekcjaIT);
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.EndsWith("ObiegowkiSzczegoly.aspx?AKT_IST_OK=T", p.Przekierowanie);
			Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT LICZBA_SRODKOW_TRWALYCH FROM OBIEGOWKI_SEKCJE WHERE ID_SEKCJI = @P0", SekcjaIT)));
			Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT LICZBA_WYPOSAZENIA FROM OBIEGOWKI_SEKCJE WHERE ID_SEKCJI = @P0", SekcjaIT)));
			p.Otworz("KOLKaP/ObiegowkiSzczegoly.aspx?AKT_IST_OK=T");
			Assert.Contains("Liczba elementów ST: <b>2</b>", p.Strona);
			Assert.Contains("OtworzOkienkoOk();", p.Strona);

			// approving asks iST again: still held, so the counts are saved and nothing is approved
			p.Kliknij("btnZatwierdz" + SekcjaIT);
			Assert.Equal(302, p.Kod);
			Assert.EndsWith("ObiegowkiSzczegoly.aspx?AKT_IST=T", p.Przekierowanie);
			// The part of Location from "KOLKaP/" onward is cut out so it can be appended to
			// Adres.
			p.Otworz(p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/")));
			Assert.Contains("nie można oznaczyć sekcji jako rozliczona", p.Strona);
			Assert.Equal("", Zatwierdzona(SekcjaIT));

			// the equipment returned: the section is approved
			Sql("DELETE FROM IST_ELEMENTY WHERE ID_KTH_ALT = @P0", AdamKthAlt);
			p.Kliknij("btnZatwierdz" + SekcjaIT);
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			Assert.NotEqual("", Zatwierdzona(SekcjaIT));
		}
	}

	[Fact]
	public void ZleKontoIstOdrzucone() {
		lock (Zalozone) {
			Obiegowki(false, false, 1);
			// Only the option changes, not the service account, so the service refuses the login.
			// The finally block restores the option because setup never runs again for later
			// tests.
			Sql("UPDATE OPCJE SET WARTOSC = 'Zle.Haslo' WHERE ID_FIRMY = @P0 AND NAZWA = 'ST_HASLO'", Firma);
			try {
				var p = Przegladarka.Zalogowany();
				p.OtworzObiegowkeAdama();
				p.Kliknij("btnIST" + SekcjaIT);
				Assert.Contains("Błąd podczas aktualizacji danych z IST: Nieprawidłowy login lub hasło usługi iST", p.Strona);
				// The counts must not have been stored when the service refused the login.
				Assert.Null(Wartosc("SELECT LICZBA_WYPOSAZENIA FROM OBIEGOWKI_SEKCJE WHERE ID_SEKCJI = @P0", SekcjaIT) as int?);
			} finally {
				Sql("UPDATE OPCJE SET WARTOSC = 'Ist.Haslo1' WHERE ID_FIRMY = @P0 AND NAZWA = 'ST_HASLO'", Firma);
			}
		}
	}

	[Fact]
	public void PrzejscieDoKartotekiIst() {
		lock (Zalozone) {
			Obiegowki(false, false, 1);
			var p = Przegladarka.Zalogowany();
			p.OtworzObiegowkeAdama();
			p.Kliknij("lbISTLink" + SekcjaIT);
			// The token link to Kartoteka.ashx is taken from the page's window.open script.
			var m = Regex.Match(p.Strona, "window.open\\('(http://[^']*Kartoteka.ashx\\?token=[^']*)'");
			Assert.True(m.Success, Tekst(p.Strona, "lblError"));
			Assert.Contains("PrzejdzDoIST();", p.Strona);
			// The card is fetched without this browser's cookies, so the token in the link is all
			// the request carries.
			using (var k = new WebClient { Encoding = Encoding.UTF8 }) {
				string karta = k.DownloadString(m.Groups[1].Value);
				Assert.Contains("Adam Odchodzący", karta);
				Assert.Contains("Laptop", karta);
			}
		}
	}

	[Fact]
	public void ZatwierdzenieWszystkichSekcjiKolejkujeSpecyfikacje() {
		lock (Zalozone) {
			Obiegowki(false, false, 0);
			// Earlier runs' mails to these addresses are deleted, so the lookup below reads only
			// the mail from this run.
			Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT IN ('rozliczenia@hr.local', 'adam.odchodzacy@hr.local')");
			var p = Przegladarka.Zalogowany();
			p.OtworzObiegowkeAdama();
			// the last section before the others: refused by the database too
			p.Kliknij("btnZatwierdz" + SekcjaKadry);
			Assert.Contains("Sekcję można zatwierdzić po zatwierdzeniu pozostałych sekcji.", p.Strona);
			Assert.Equal("", Zatwierdzona(SekcjaKadry));

			p.Kliknij("btnZatwierdz" + SekcjaPrzelozony);
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/ObiegowkiSzczegoly.aspx");
			p.Kliknij("btnZatwierdz" + SekcjaIT);     // nothing held in iST
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));
			p.Otworz("KOLKaP/ObiegowkiSzczegoly.aspx");
			Assert.Contains("Alternatywny adres email", p.Strona);
			// "rozliczenia@" has no domain and is refused, and the section stays unapproved.
			p.Kliknij("btnZatwierdz" + SekcjaKadry, "tbEmail" + SekcjaKadry, "rozliczenia@");
			Assert.Contains("Podany adres email jest niepoprawny.", p.Strona);
			Assert.Equal("", Zatwierdzona(SekcjaKadry));
			p.Kliknij("btnZatwierdz" + SekcjaKadry, "tbEmail" + SekcjaKadry, "rozliczenia@hr.local");
			Assert.True(p.Kod == 302, Tekst(p.Strona, "lblError"));

			// Once all three sections are approved, the form gets status ZAT.
			Assert.Equal("ZAT", Wartosc("SELECT STATUS FROM OBIEGOWKI WHERE ID_OBIEGOWKI = @P0", ObiegowkaAdama));
			// The specification mail is queued to the alternative address given on the HR section.
			string mail = Convert.ToString(Wartosc("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'rozliczenia@hr.local' AND TEMAT = 'Obiegówka zatwierdzona - specyfikacja'"));
			Assert.Contains("Adam Odchodzący", mail);
			Assert.Contains("Dział IT - sprzęt", mail);
			p.Otworz("KOLKaP/ObiegowkiSzczegoly.aspx");
			Assert.Contains("rozliczenia@hr.local", p.Strona);
			// After the final approval, no approve button is left on the page.
			Assert.DoesNotContain("buttonZatwierdz", p.Strona);
		}
	}

	[Fact]
	public void BezUprawnienSekcjaNieDoZatwierdzenia() {
		lock (Zalozone) {
			Obiegowki(true, false, 0);
			var p = Przegladarka.Zalogowany();
			p.Otworz("KOLKaP/ObiegowkiLista.aspx");
			var m = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*lbOtworzGrid)&#39;[^<]*</a>\\s*</td><td>Zostająca");
			Assert.True(m.Success);
			p.Odeslij("KOLKaP/ObiegowkiLista.aspx", "__EVENTTARGET", m.Groups[1].Value);
			p.Otworz("KOLKaP/ObiegowkiSzczegoly.aspx");
			Assert.Contains("Księgowość", p.Strona);
			Assert.Contains("Brak uprawnień do zatwierdzenia sekcji.", p.Strona);
			Assert.DoesNotContain("btnZatwierdz" + SekcjaKsiegowosc, p.Strona);
			p.Kliknij("btnAkceptujacy" + SekcjaKsiegowosc);
			Assert.Contains("Księgowa Ewa", p.Strona);
		}
	}

	[Fact]
	public void RaportNiezatwierdzonychPdfIWydruk() {
		lock (Zalozone) {
			// The report needs both the read right and the report right.
			Obiegowki(true, true, 0);
			var p = Przegladarka.Zalogowany();
			// the print page without a filter chosen on the list
			p.Otworz("KOLKaP/ObiegowkiPrzeterminowaneWydruk.aspx");
			// The print page reads the filter from a session variable that only the list's report
			// action sets.
			Assert.Contains("Brak zmiennej sesji OBIEGOWKI_PRZET", p.Strona);
			p.Otworz("KOLKaP/ObiegowkiLista.aspx");
			Assert.Contains("Raport obiegówek niezatwierdzonych</a>", p.Strona);
			// only the overdue ones: Adam's contract has ended, Beata's not yet
			p.Odeslij("KOLKaP/ObiegowkiLista.aspx", "cbPrzeterminowane", "on", "__EVENTTARGET", "btnRaportWybierz");
			Assert.True(p.Typ != null && p.Typ.StartsWith("application/pdf"), Tekst(p.Strona, "lblError"));
			// PdfPig extracts the PDF text page by page, joined with spaces.
			string pdf = string.Join(" ", UglyToad.PdfPig.PdfDocument.Open(p.Bajty).GetPages().Select(s => s.Text));
			Assert.Contains("Odchodzący", pdf);
			Assert.Contains("Kierownik Tomasz", pdf);
			Assert.DoesNotContain("Zostająca", pdf);

			// the print page shows the report of the same filter on screen
			p.Otworz("KOLKaP/ObiegowkiPrzeterminowaneWydruk.aspx");
			Assert.Contains("Odchodzący", p.Strona);
			Assert.DoesNotContain("Zostająca", p.Strona);
		}
	}
}
