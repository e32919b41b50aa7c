/*
 * Drives the portal over HTTP as a user would, with one cookie-keeping client per test, and checks
 * status codes, redirect targets, page text, downloaded PDFs and rows written to the database. The
 * nested client stores the latest response's status, Location header, content type, bytes and
 * UTF-8 text. A postback takes its hidden fields from whatever page was fetched last, so each post
 * must follow a GET or POST of the same page. Logged-in tests call Dane and then log in.
 * BladLogowania pulls out the login error text and PdfText pulls out a PDF's words.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using UglyToad.PdfPig;
using Xunit;

/// <summary>The ePaski portal (003) as served by ./start.sh epaski on port 8083.</summary>
public class EPaskiTests {
	/// <summary>
	/// Paths are appended straight after the trailing slash, so they are written without a leading
	/// one.
	/// </summary>
	const string Adres = "http://127.0.0.1:8083/";

	/// <summary>One browser: keeps the cookies (session, forms ticket) and the last page's hidden fields.</summary>
	class Przegladarka {
		/// <summary>
		/// Each instance has its own container, so a new Przegladarka starts with no session and no
		/// forms ticket.
		/// </summary>
		readonly CookieContainer ciasteczka = new CookieContainer();
		/// <summary>
		/// Starts empty, so a post sent before any page was fetched carries only the given fields.
		/// </summary>
		public string Strona = "";
		public int Kod;
		/// <summary>
		/// Null when the response has no Location header; it is checked after a 302.
		/// </summary>
		public string Przekierowanie;
		public string Typ;
		/// <summary>
		/// The raw body, for binary answers such as PDFs, whose UTF-8 text in Strona is not
		/// meaningful.
		/// </summary>
		public byte[] Bajty;

		public string Pobierz(string sciezka) {
			return Wyslij(sciezka, null);
		}

		/// <summary>Posts the page's form back with the given fields on top of its hidden ones.</summary>
		public string Odeslij(string sciezka, IDictionary<string, string> pola) {
			var wszystkie = new Dictionary<string, string>();
			// The pattern needs the attributes in the exact order type, name, id, value, with
			// double quotes. Hidden inputs written any other way are not carried over. Values are
			// HTML-decoded here because they are percent-encoded again below.
			foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				wszystkie[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			// Given fields overwrite hidden ones of the same name, such as __EVENTTARGET or
			// __EVENTARGUMENT.
			foreach (var p in pola)
				wszystkie[p.Key] = p.Value;
			var tresc = new StringBuilder();
			// Names and values go through Uri.EscapeDataString, so the $ in control names is sent
			// as %24, and pairs are joined with &.
			foreach (var p in wszystkie)
				tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
			// A non-null body, even an empty one, makes Wyslij send a POST.
			return Wyslij(sciezka, tresc.ToString());
		}

		public string Odeslij(string sciezka, params string[] pola) {
			var d = new Dictionary<string, string>();
			// Reads the arguments as name, value pairs. With five items i takes only 0 and 2, so
			// the last, unpaired item is dropped.
			for (int i = 0; i + 1 < pola.Length; i += 2) d[pola[i]] = pola[i + 1];
			return Odeslij(sciezka, d);
		}

		string Wyslij(string sciezka, string tresc) {
			var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
			zadanie.CookieContainer = ciasteczka;
			// Redirects are not followed, so tests can assert the 302 and its Location themselves.
			zadanie.AllowAutoRedirect = false;
			zadanie.Timeout = 180000;
			// A null body means a plain GET.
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
			using (var m = new MemoryStream()) {
				// The body is copied in full before the response is disposed. Every field is
				// overwritten on each call, so they always describe only the latest response.
				odpowiedz.GetResponseStream().CopyTo(m);
				Kod = (int)odpowiedz.StatusCode;
				Przekierowanie = odpowiedz.Headers["Location"];
				Typ = odpowiedz.ContentType;
				Bajty = m.ToArray();
				// Always decoded as UTF-8, whatever charset the Content-Type names.
				Strona = Encoding.UTF8.GetString(Bajty);
			}
			return Strona;
		}
	}

	/// <summary>
	/// Fresh browser: a GET for the hidden fields, then the credentials with btnLogin.x and .y, the
	/// way an image button's click is posted. A refused login re-renders the page (200). Singleline
	/// lets the span's text cross lines, and Multiline makes $ match at the end of the span's own
	/// line.
	/// </summary>
	static string BladLogowania(string login, string haslo) {
		var b = new Przegladarka();
		b.Pobierz("Login.aspx");
		b.Odeslij("Login.aspx", new Dictionary<string, string> { { "tbLogin", login }, { "tbPasswd", haslo }, { "btnLogin.x", "5" }, { "btnLogin.y", "5" } });
		Assert.Equal(200, b.Kod);
		var m = Regex.Match(b.Strona, "<span id=\"lblError\">(.*?)</span>\\s*$", RegexOptions.Singleline | RegexOptions.Multiline);
		Assert.True(m.Success, b.Strona);
		return m.Groups[1].Value;
	}

	[Fact]
	public void LoginPageRenders() {
		var b = new Przegladarka();
		var strona = b.Pobierz("Login.aspx");
		Assert.Equal(200, b.Kod);
		Assert.Contains("name=\"tbLogin\"", strona);
		Assert.Contains("type=\"password\" name=\"tbPasswd\"", strona);
		Assert.Contains("name=\"btnLogin\"", strona);
	}

	[Fact]
	public void StartPageLeadsToLogin() {
		var b = new Przegladarka();
		b.Pobierz("Default.aspx");
		Assert.Equal(302, b.Kod);
		Assert.EndsWith("/Login.aspx", b.Przekierowanie);
	}

	[Fact]
	public void EmptyLoginIsRefused() {
		Assert.Contains("Nie wprowadziłeś nazwy użytkownika", BladLogowania("", ""));
	}

	[Fact]
	public void EmptyPasswordIsRefused() {
		Assert.Contains("Nie wprowadziłeś hasła", BladLogowania("jan.kowalski", ""));
	}

	[Fact]
	public void ForgottenPasswordShowsWhereToChangeIt() {
		var b = new Przegladarka();
		b.Pobierz("Login.aspx");
		// Raises the link button's server event by naming it in __EVENTTARGET, as __doPostBack
		// would.
		b.Odeslij("Login.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lbZapomnialesHaslo" }, { "__EVENTARGUMENT", "" } });
		Assert.Equal(200, b.Kod);
		Assert.Contains("Aby odzyskać lub zmienić hasło należy wejść na stronę", b.Strona);
	}

	[Theory]
	[InlineData("Paski.aspx")]
	[InlineData("Pity.aspx")]
	[InlineData("DaneDoPit.aspx")]
	[InlineData("Oswiadczenia.aspx")]
	[InlineData("ZmianaHaslaZENDERIO.aspx")]
	public void PagesAskForLoginFirst(string strona) {
		var b = new Przegladarka();
		b.Pobierz(strona);
		Assert.Equal(302, b.Kod);
		Assert.Contains("Login.aspx", b.Przekierowanie);
	}

	// The portal's jobs as a user runs them, over the data that EPaskiJobsTests puts in KADRY and slapd
	// (the company, the employee with his payslip, PIT-11 and statement).
	const string MC = "ctl00$MainContent$";
	/// <summary>
	/// Firma2 is only inserted by KilkaFirm_WyborFirmy; Dane deletes it, so other tests see the
	/// single company.
	/// </summary>
	const string Login = EPaskiJobsTests.Login, Firma = EPaskiJobsTests.Firma, Firma2 = "e7a50001-0000-4000-8000-0000000000f2";

	/// <summary>The user's data afresh, with the company's options that show the PIT tabs and the confirmation of receipt.</summary>
	static void Dane() {
		new EPaskiJobsTests();
		EPaskiJobsTests.Sql("DELETE FROM FIRMY WHERE ID_FIRMY = @f", "@f", Firma2);
		EPaskiJobsTests.Sql("INSERT INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@f, 'WWW_PIT_EPASKI', 'T'), (@f, 'WWW_PIT_EPASKI_POTWIERDZENIE', 'T')", "@f", Firma);
	}

	/// <summary>
	/// Makes no assertions: on success Kod is 302, on refusal 200 with lblError, and callers check
	/// which.
	/// </summary>
	static Przegladarka Logowanie(string haslo) {
		var b = new Przegladarka();
		b.Pobierz("Login.aspx");
		b.Odeslij("Login.aspx", "tbLogin", Login, "tbPasswd", haslo, "btnLogin.x", "5", "btnLogin.y", "5");
		return b;
	}

	/// <summary>Logged in with the directory password of the one company: on the payslips.</summary>
	static Przegladarka Zalogowany() {
		Dane();
		var b = Logowanie(EPaskiJobsTests.HasloLdap);
		// A 302 straight to Paski.aspx means one company; with two, login goes to WyborFirmy.aspx
		// instead.
		Assert.True(b.Kod == 302, b.Strona);
		Assert.EndsWith("Paski.aspx", b.Przekierowanie);
		return b;
	}

	/// <summary>
	/// Words of every page joined by single spaces, so line breaks and layout are lost. Numbers
	/// split into words are therefore matched with patterns such as "6 543[.,]21".
	/// </summary>
	static string PdfText(byte[] pdf) {
		using (var d = PdfDocument.Open(pdf))
			return string.Join(" ", d.GetPages().SelectMany(s => s.GetWords()).Select(w => w.Text));
	}

	[Fact]
	public void Logowanie_DoPaskow_BledneHasloOdrzucone() {
		var b = Zalogowany();
		b.Pobierz("Paski.aspx");
		Assert.Equal(200, b.Kod);
		Assert.Contains("Firma Testowa ePaski", b.Strona);
		Assert.Contains(Login, b.Strona);
		// BladLogowania uses its own browser, so the wrong password does not touch the session in
		// b.
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", BladLogowania(Login, "Zle.Haslo1"));
	}

	[Fact]
	public void SkryptyIStyleStronOdpowiadaja() {
		// every script and stylesheet that a page's or the master page's markup loads (from the web root) answers 200
		var b = Zalogowany();
		var pliki = new SortedSet<string>();
		// Only the folder's top-level .aspx and .Master files are scanned. Their src and href
		// values are requested as written, relative to the web root.
		foreach (string strona in Directory.GetFiles(Path.Combine(Root.Path, "003_ePaski/src/ePaski")).Where(f => f.EndsWith(".aspx") || f.EndsWith(".Master")))
			foreach (Match m in Regex.Matches(File.ReadAllText(strona), "<(?:script|link)\\b[^>]*\\b(?:src|href)=\"([^\"]+)\""))
				pliki.Add(m.Groups[1].Value);
		// Shows the pattern found the references at all, so the loop below is not vacuously empty.
		Assert.Contains("Scripts/jquery-1.8.3.js", pliki);
		foreach (string plik in pliki) {
			b.Pobierz(plik);
			Assert.True(b.Kod == 200, plik + ": " + b.Kod);
		}
	}

	[Fact]
	public void HasloDoZmiany_LogowanieOdsylaDoZmiany() {
		Dane();
		// Binds as the directory admin to flag the user's password as one to change; komunikat
		// receives the message shown if that fails.
		using (var admin = new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" }) {
			string komunikat = "";
			Assert.True(admin.HasloMusiZostacZmienione(Login, true, ref komunikat), komunikat);
		}
		Assert.Contains("Przed zalogowaniem należy zmienić hasło", BladLogowania(Login, EPaskiJobsTests.HasloLdap));
	}

	[Fact]
	public void KilkaFirm_WyborFirmy() {
		Dane();
		EPaskiJobsTests.Sql("INSERT INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@f, @k, 'Druga Firma ePaski')", "@f", Firma2, "@k", EPaskiJobsTests.KthAlt);
		// UUID() gives the membership a fresh employee id in the second company.
		EPaskiJobsTests.Sql("INSERT INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@u, @f, UUID())", "@u", EPaskiJobsTests.Uzytkownik, "@f", Firma2);
		var b = Logowanie(EPaskiJobsTests.HasloLdap);
		Assert.Equal(302, b.Kod);
		Assert.EndsWith("WyborFirmy.aspx", b.Przekierowanie);
		b.Pobierz("WyborFirmy.aspx");
		Assert.Contains("Druga Firma ePaski", b.Strona);
		// 'Dalej' stays disabled until a company is picked. The next post raises the dropdown's
		// own event, as its autopostback would.
		Assert.Contains("aspNetDisabled", Regex.Match(b.Strona, "<input[^>]*btnDalej[^>]*>").Value);
		b.Odeslij("WyborFirmy.aspx", MC + "ddlFirma", Firma, "__EVENTTARGET", MC + "ddlFirma");
		Assert.DoesNotContain("aspNetDisabled", Regex.Match(b.Strona, "<input[^>]*btnDalej[^>]*>").Value);
		// Image-button coordinates are what submit the choice.
		b.Odeslij("WyborFirmy.aspx", MC + "ddlFirma", Firma, MC + "btnDalej.x", "5", MC + "btnDalej.y", "5");
		Assert.Equal(302, b.Kod);
		Assert.EndsWith("Paski.aspx", b.Przekierowanie);
		b.Pobierz("Paski.aspx");
		Assert.Contains("Firma Testowa ePaski", b.Strona);
	}

	[Fact]
	public void BezFirm_Odmowa() {
		Dane();
		EPaskiJobsTests.Sql("DELETE FROM UZYTKOWNICY_FIRMY WHERE ID_UZYTKOWNIKA = @u", "@u", EPaskiJobsTests.Uzytkownik);
		Assert.Contains("Użytkownik nie posiada prawa do żadnej firmy", BladLogowania(Login, EPaskiJobsTests.HasloLdap));
	}

	[Fact]
	public void Paski_ListaWOkresie_Pdf_BrakWierszy() {
		var b = Zalogowany();
		b.Pobierz("Paski.aspx");
		Assert.Contains("Brak pasków płacowych w wybranym okresie.", b.Strona);
		// Widens the period to all of 2024. "( 1 )" is the row count the page prints.
		b.Odeslij("Paski.aspx", MC + "ddlRokOd", "2024", MC + "ddlMiesiacOd", "1", MC + "ddlRokDo", "2024", MC + "ddlMiesiacDo", "12", MC + "btnOdswiez", "Odśwież");
		Assert.Contains("LP/03/2024", b.Strona);
		Assert.Contains("( 1 )", b.Strona);
		// The grid gives row controls generated names, so the button's name is read from the page.
		string przycisk = Regex.Match(b.Strona, "name=\"([^\"]*btnWyslij)\"").Groups[1].Value;
		b.Odeslij("Paski.aspx", przycisk, "Pobierz");
		// StartsWith because the Content-Type may carry parameters after the media type.
		Assert.StartsWith("application/pdf", b.Typ);
		string tekst = PdfText(b.Bajty);
		Assert.Contains("Testowski", tekst);
		Assert.Matches("6 543[.,]21", tekst);
	}

	[Fact]
	public void Pity_Lista_Plik_PotwierdzenieOdbioru() {
		var b = Zalogowany();
		b.Pobierz("Pity.aspx");
		b.Odeslij("Pity.aspx", MC + "ddlRokOd", "2023", MC + "btnOdswiez", "Odśwież");
		Assert.Contains("Brak deklaracji PIT do pobrania w wybranym okresie.", b.Strona);
		b.Odeslij("Pity.aspx", MC + "ddlRokOd", "2024", MC + "btnOdswiez", "Odśwież");
		Assert.Contains("( 1 )", b.Strona);
		// The download link with its Base64 PARAMETRY is taken from the list and fetched as a
		// path.
		string plik = Regex.Match(b.Strona, "PitPlik\\.aspx\\?PARAMETRY=[A-Za-z0-9+/=]+").Value;
		Assert.NotEqual("", plik);
		b.Pobierz(plik);
		Assert.StartsWith("application/pdf", b.Typ);
		Assert.Contains("65432", PdfText(b.Bajty));

		b.Pobierz("Pity.aspx");
		// Receipt is confirmed by posting the declaration id in tbIdForm and raising btnOkForm.
		// The confirming login is then read back from the table.
		b.Odeslij("Pity.aspx", MC + "ddlRokOd", "2024", MC + "tbIdForm", EPaskiJobsTests.Deklaracja, "__EVENTTARGET", MC + "btnOkForm");
		Assert.Equal(Login, (string)EPaskiJobsTests.Sql("SELECT POTWIERDZAJACY_POBRANIE FROM US_DEKLARACJE WHERE ID_DEKLARACJI = @d", "@d", EPaskiJobsTests.Deklaracja));
		Assert.Contains(">" + Login + "<", b.Strona);
	}

	[Fact]
	public void DaneDoPit() {
		var b = Zalogowany();
		b.Pobierz("DaneDoPit.aspx");
		Assert.Contains("80051712345", b.Strona);
		Assert.Contains("1980-05-17", b.Strona);
		Assert.Contains("Urząd Skarbowy Warszawa-Wola", b.Strona);
		Assert.Contains("kadry@hr.local", b.Strona);
	}

	[Fact]
	public void Oswiadczenie_Otwarcie_Osoba_Zatwierdzenie() {
		var b = Zalogowany();
		// a consent checkbox after the list, stored unticked
		string zgoda = "e7a50001-0000-4000-8000-00000000000e";
		// The consent's value row reuses the field's id as its ID_POLA, so the final check can
		// find it by that id.
		EPaskiJobsTests.Sql("INSERT INTO OSWIADCZENIA_POLA (ID_POLA_SLOWNIK, ID_OSWIADCZENIA, NAZWA, SEKWENCJA, RODZAJ_KONTROLKI) VALUES (@z, @o, 'Wyrażam zgodę', 5, 'CHECKBOX')", "@z", zgoda, "@o", EPaskiJobsTests.Oswiadczenie);
		EPaskiJobsTests.Sql("INSERT INTO OSWIADCZENIA_PRACOWNICY_POLA (ID_POLA, ID_OSWIADCZENIA_PRACOWNIKA, ID_POLA_SLOWNIK, WARTOSC) VALUES (@z, @o, @z, 'N')", "@z", zgoda, "@o", EPaskiJobsTests.OswiadczeniePracownika);
		b.Pobierz("Oswiadczenia.aspx");
		Assert.Contains("Oświadczenie o dzieciach", b.Strona);
		b.Odeslij("Oswiadczenia.aspx", MC + "ddlStatus", "ZATW", MC + "btnOdswiez", "Odśwież");
		Assert.Contains("Brak oświadczeń w wybranym statusie.", b.Strona);
		// An empty status shows all statements again, which the next step needs in order to find
		// the open button.
		b.Odeslij("Oswiadczenia.aspx", MC + "ddlStatus", "", MC + "btnOdswiez", "Odśwież");
		// The open button's name comes from the __doPostBack call in the markup, where its quotes
		// are encoded as &#39;.
		b.Odeslij("Oswiadczenia.aspx", "__EVENTTARGET", Regex.Match(b.Strona, "__doPostBack\\(&#39;([^&]*btnOtworz)&#39;").Groups[1].Value);
		Assert.Equal(302, b.Kod);
		b.Pobierz("Oswiadczenie.aspx");
		Assert.Contains("Oświadczam, że dane są prawdziwe.", b.Strona);
		// A field's textbox is named "tb" plus its dictionary id.
		string pole = MC + "tb" + EPaskiJobsTests.PoleDzieci;

		b.Odeslij("Oswiadczenie.aspx", MC + "tbOsoba", "Ola Testowska", "__EVENTTARGET", MC + "btnOsobaZapisz");
		b.Pobierz("Oswiadczenie.aspx");
		Assert.Contains("1. Ola Testowska", b.Strona);
		// Deletes the first list item, the person just added.
		b.Odeslij("Oswiadczenie.aspx", "__EVENTTARGET", MC + "btnUsunListItem1_1");
		b.Pobierz("Oswiadczenie.aspx");
		Assert.DoesNotContain("Ola Testowska", b.Strona);

		// after ten persons the next one is the eleventh
		for (int n = 1; n <= 10; n++)
			EPaskiJobsTests.Sql("INSERT INTO OSWIADCZENIA_PRACOWNICY_POLA (ID_POLA, ID_OSWIADCZENIA_PRACOWNIKA, ID_POLA_SLOWNIK, WARTOSC, CONTAINER_ITEM_NUMBER) VALUES (UUID(), @o, @s, CONCAT('Osoba ', @n), @n)",
				"@o", EPaskiJobsTests.OswiadczeniePracownika, "@s", EPaskiJobsTests.PoleOsoby, "@n", n);
		b.Pobierz("Oswiadczenie.aspx");
		b.Odeslij("Oswiadczenie.aspx", MC + "tbOsoba", "Ela Testowska", "__EVENTTARGET", MC + "btnOsobaZapisz");
		b.Pobierz("Oswiadczenie.aspx");
		Assert.Contains("11. Ela Testowska", b.Strona);
		Assert.Contains("name=\"" + MC + "cb" + zgoda + "\"", b.Strona);

		// A ticked checkbox posts "on", as a browser does. The check below shows it is stored as
		// 'T', and the children field as "2".
		b.Odeslij("Oswiadczenie.aspx", pole, "2", MC + "cb" + zgoda, "on", "__EVENTTARGET", MC + "btnZapisz");
		Assert.Equal(302, b.Kod);
		Assert.EndsWith("Oswiadczenia.aspx", b.Przekierowanie);
		Assert.Equal("ZATW", (string)EPaskiJobsTests.Sql("SELECT STATUS FROM OSWIADCZENIA_PRACOWNICY WHERE ID_OSWIADCZENIA_PRACOWNIKA = @o", "@o", EPaskiJobsTests.OswiadczeniePracownika));
		Assert.Equal("2", (string)EPaskiJobsTests.Sql("SELECT WARTOSC FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_OSWIADCZENIA_PRACOWNIKA = @o AND ID_POLA_SLOWNIK = @p", "@o", EPaskiJobsTests.OswiadczeniePracownika, "@p", EPaskiJobsTests.PoleDzieci));
		Assert.Equal("T", (string)EPaskiJobsTests.Sql("SELECT WARTOSC FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_POLA = @z", "@z", zgoda));
	}

	[Fact]
	public void ZmianaHasla_ZasadySprawdzone_NoweZapisane() {
		var b = Zalogowany();
		b.Pobierz("ZmianaHaslaZENDERIO.aspx");
		Assert.Contains("Hasło musi składać się z co najmniej 8 znaków", b.Strona);
		// Reloads the page before every post, so the hidden fields come from a fresh GET and not
		// from the previous answer.
		Func<string, string, string, string> zmien = (stare, nowe, powtorz) => {
			b.Pobierz("ZmianaHaslaZENDERIO.aspx");
			b.Odeslij("ZmianaHaslaZENDERIO.aspx", MC + "tbHaslo", stare, MC + "tbNoweHaslo", nowe, MC + "tbPowtorzHaslo", powtorz, "__EVENTTARGET", MC + "btnZmienHaslo");
			return b.Strona;
		};
		Assert.Contains("Powtórzone hasło różni się od nowego hasła.", zmien(EPaskiJobsTests.HasloZenderio, "Nowe.Haslo2", "Nowe.Haslo3"));
		Assert.Contains("Hasło musi mieć co najmniej 8 znaków.", zmien(EPaskiJobsTests.HasloZenderio, "Ab1", "Ab1"));
		Assert.Contains("Hasło musi zawierać 1 cyfrę.", zmien(EPaskiJobsTests.HasloZenderio, "Bez.Cyfry", "Bez.Cyfry"));
		Assert.Contains("starego hasła", zmien("Zle.Haslo9", "Nowe.Haslo2", "Nowe.Haslo2"));
		// Runs last, so the earlier attempts all use the original password. The stored value is
		// compared with the first 30 characters of the hash.
		Assert.Contains("Hasło zmienione.", zmien(EPaskiJobsTests.HasloZenderio, "Nowe.Haslo2", "Nowe.Haslo2"));
		Assert.Equal(GardaRia.KOLKaP.Class.HashFunkcje.getHash("Nowe.Haslo2").Substring(0, 30), (string)EPaskiJobsTests.Sql("SELECT HASLO FROM UZYTKOWNICY WHERE LOGIN = @l", "@l", Login));
	}

	[Fact]
	public void Wylogowanie() {
		var b = Zalogowany();
		b.Pobierz("Paski.aspx");
		// Raises the master page's logout link. Paski.aspx then redirects again, showing the
		// session is gone.
		b.Odeslij("Paski.aspx", "__EVENTTARGET", "ctl00$lbWyloguj");
		Assert.Equal(302, b.Kod);
		Assert.Contains("Login.aspx", b.Przekierowanie);
		b.Pobierz("Paski.aspx");
		Assert.Equal(302, b.Kod);
		Assert.Contains("Login.aspx", b.Przekierowanie);
	}
}
