/*
 * Tests the typed SOAP web methods on port 8084 end to end: each test seeds the KADRY database
 * (and, where needed, the LDAP directory), posts a hand-built SOAP 1.1 envelope through Soap, and
 * reads answer fields by local name with Pole and Wartosci. Organizacja builds a three-level unit
 * tree with three people, their positions, contracts and phones, all named with a random suffix so
 * tests share the database without clashing. Metoda puts an application's id and password in front
 * of every typed call, and its short overload first registers a new application allowed just that
 * method. Answers are an integer code plus daneXml text that Xml parses.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using MySqlConnector;
using Xunit;

/// <summary>
/// The typed web methods of brineBex (LDAP_WebService, ZENDERIOCyrolorWebService, IKPeZadaniaWebService) as
/// ./start.sh brinebex serves them on port 8084, called by SOAP 1.1 with data put in the database (the test
/// account of db/00_konta.sql) and in slapd; each test registers its own application with its rights.
/// </summary>
public class WebMethodsTests {
	/// <summary>
	/// Base address; Soap appends the service path, e.g. "LDAP_WS/LDAP_WebService.asmx".
	/// </summary>
	const string Adres = "http://127.0.0.1:8084/";
	const string Kadry = "Server=127.0.0.1;Port=3306;Database=KADRY;User ID=HR_TEST;Password=Test.1234;SslMode=None;CharSet=utf8mb4";
	// the company key of brineBex's Web.config (the company's ID_KTH_ALT)
	const string KthFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// Plain password of every application Aplikacja registers; Metoda sends it unless a test
	/// passes another to check refusal.
	/// </summary>
	const string HasloAplikacji = "Aplikacja.123";

	/// <summary>
	/// One helper serves writes and reads: ExecuteScalar returns null for an INSERT or UPDATE and
	/// the first column of the first row for a SELECT. Arguments alternate name and value.
	/// </summary>
	static object Sql(string sql, params object[] arg) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i + 1 < arg.Length; i += 2)
				cmd.Parameters.AddWithValue((string)arg[i], arg[i + 1]);
			return cmd.ExecuteScalar();
		}
	}

	/// <summary>
	/// Guid.ToString() gives the lowercase hyphenated form, which is why returned keys are compared
	/// with OrdinalIgnoreCase or lowercased.
	/// </summary>
	static string Nowy() { return Guid.NewGuid().ToString(); }

	/// <summary>The company of the Web.config key: the one the procedures take (the first by ID_FIRMY), made when missing.</summary>
	static string Firma() {
		// ORDER BY with LIMIT 1 picks a single company deterministically when several rows share
		// the key; null means none exists yet.
		object id = Sql("SELECT f.ID_FIRMY FROM FIRMY f WHERE f.ID_KTH_ALT = @k ORDER BY f.ID_FIRMY LIMIT 1", "@k", KthFirmy);
		if (id != null) return id.ToString();
		// The first test to run creates the company, and every later call returns that same row.
		string nowa = Nowy();
		Sql("INSERT INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA, NAZWA_SKR, NIP) VALUES (@f, @k, 'Firma Testowa SA', 'Testowa', '5250001009')", "@f", nowa, "@k", KthFirmy);
		return nowa;
	}

	/// <summary>An application of its own with its password, allowed the given methods in the company.</summary>
	static string Aplikacja(params string[] metody) {
		// Uppercased key, used both as idAplikacji and in the right rows.
		string id = Nowy().ToUpper();
		// The password is stored as SzyfrujUnicodeToByte encodes it, while calls send
		// HasloAplikacji in plain text.
		Sql("INSERT INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES (@a, 'test', @h)", "@a", id, "@h", SzyfrowanieHasel.SzyfrujUnicodeToByte(HasloAplikacji));
		// One right row per method under the company key; with no names the application exists but
		// holds no right.
		foreach (string m in metody)
			Sql("INSERT INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@k, @a, @m)", "@k", KthFirmy, "@a", id, "@m", m);
		return id;
	}

	/// <summary>
	/// A piece of the company: Centrala (an establishment) over Dział over a cost unit; the president heads
	/// Centrala, the manager Dział (its head and its supervisor position), the worker sits in the cost unit with
	/// a mandate and a newer employment contract, and has a mobile phone.
	/// </summary>
	class Organizacja {
		/// <summary>
		/// Field initializers run before the constructor body, so every key and the suffix exist
		/// when the inserts below use them; Firma() reuses or creates the shared company.
		/// </summary>
		public string Firma = WebMethodsTests.Firma(), Centrala = Nowy(), Dzial = Nowy(), Koszty = Nowy();
		public string Prezes = Nowy(), Kierownik = Nowy(), Pracownik = Nowy();
		public string KthPrezes = Nowy(), KthKierownik = Nowy(), KthPracownik = Nowy();
		/// <summary>
		/// Eight hex characters make unit, position and person names, logins and ID_KONTRAHENTA
		/// unique to this instance.
		/// </summary>
		public string Sufiks = Guid.NewGuid().ToString("N").Substring(0, 8);
		public string StPrezes = Nowy(), StKierownik = Nowy(), StSpecjalista = Nowy();

		public Organizacja() {
			// Centrala is the establishment (ZAKLAD 'T') with a municipality code; Dział hangs
			// under it by ID_MPZ_PRZODKA and the cost unit under Dział.
			Sql("INSERT INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, KOD, ZAKLAD, NIP, KOD_GMINY, GMINA) VALUES (@m, @f, @n, 'C', 'T', '5250001009', '1465011', 'Warszawa')", "@m", Centrala, "@f", Firma, "@n", "Centrala " + Sufiks);
			Sql("INSERT INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, KOD, ID_MPZ_PRZODKA) VALUES (@m, @f, @n, 'D', @p)", "@m", Dzial, "@f", Firma, "@n", "Dział " + Sufiks, "@p", Centrala);
			// KOSZTOWA 'T' and the account symbol 501-07 are what JednostkiKosztowe and the
			// Cyrolor test read back.
			Sql("INSERT INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, KOD, ID_MPZ_PRZODKA, KOSZTOWA, KONTO_SYMBOL) VALUES (@m, @f, @n, 'K', @p, 'T', '501-07')", "@m", Koszty, "@f", Firma, "@n", "Koszty " + Sufiks, "@p", Dzial);
			Stanowisko(StPrezes, "Prezes " + Sufiks);
			Stanowisko(StKierownik, "Kierownik " + Sufiks);
			Stanowisko(StSpecjalista, "Specjalista " + Sufiks);
			Osoba(Prezes, KthPrezes, "Anna", "Prezes", "PRACA", "2015-01-01", StPrezes, Centrala);
			Osoba(Kierownik, KthKierownik, "Jan", "Kierownik", "PRACA", "2016-01-01", StKierownik, Dzial);
			// The worker's first contract is a 2017 mandate in the cost unit.
			Osoba(Pracownik, KthPracownik, "Ewa", "Pracownik", "ZLECENIE", "2017-01-01", StSpecjalista, Koszty);
			// A newer 2018 employment contract for the same worker and unit, so the worker holds
			// two contracts: UmowyPracownikow must pick this one and Pracownicy filtered by
			// ZLECENIE the mandate.
			Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ) VALUES (@u, @p, 'PRACA', '2018-01-01', @s, @m)", "@u", Nowy(), "@p", Pracownik, "@s", StSpecjalista, "@m", Koszty);
			// Only Dział gets a head; the president is tied to Centrala only through the
			// supervisor position below.
			Sql("UPDATE MPZ SET ID_KIEROWNIKA = @k WHERE ID_MPZ = @m", "@k", Kierownik, "@m", Dzial);
			// Each unit's supervisor position is the one its head holds: the president's position
			// for Centrala and the manager's for Dział.
			Sql("INSERT INTO MPZ_STANOWISKA_PRZELOZONYCH (ID_MPZ, ID_STANOWISKA) VALUES (@m, @s)", "@m", Centrala, "@s", StPrezes);
			Sql("INSERT INTO MPZ_STANOWISKA_PRZELOZONYCH (ID_MPZ, ID_STANOWISKA) VALUES (@m, @s)", "@m", Dzial, "@s", StKierownik);
			// One mobile and one landline number, so TelefonKomorkowyPracownika can be checked to
			// return only the mobile.
			Sql("INSERT INTO PRACOWNICY_TELEFONY (ID_PRACOWNIKA, NUMER, RODZAJ) VALUES (@p, '600100200', 'KOMORKOWY'), (@p, '221234567', 'STACJONARNY')", "@p", Pracownik);
		}

		void Stanowisko(string id, string nazwa) {
			Sql("INSERT INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA, KOD) VALUES (@s, @f, @n, 'ST')", "@s", id, "@f", Firma, "@n", nazwa);
		}

		/// <summary>
		/// Each person gets a PRACOWNICY row with a separate kth key, the suffix as ID_KONTRAHENTA,
		/// a login and email built from the surname, and one contract in the given unit and
		/// position.
		/// </summary>
		void Osoba(string id, string kth, string imie, string nazwisko, string rodzaj, string od, string stanowisko, string mpz) {
			Sql("INSERT INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, ID_KTH_ALT, ID_KONTRAHENTA, IMIE, NAZWISKO, WWW_LOGIN, EMAIL, MIEJSCOWOSC, ULICA) VALUES (@p, @f, @k, @s, @i, @n, @l, @e, 'Łódź', 'Piotrkowska')",
				"@p", id, "@f", Firma, "@k", kth, "@s", Sufiks, "@i", imie, "@n", nazwisko, "@l", Login(nazwisko), "@e", Login(nazwisko) + "@hr.local");
			Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ) VALUES (@u, @p, @r, @od, @s, @m)",
				"@u", Nowy(), "@p", id, "@r", rodzaj, "@od", od, "@s", stanowisko, "@m", mpz);
		}

		/// <summary>
		/// Lowercased surname plus suffix, e.g. "Kierownik" gives "kierownik" followed by the eight
		/// suffix characters; tests compare returned logins with this.
		/// </summary>
		public string Login(string nazwisko) { return nazwisko.ToLower() + Sufiks; }

		/// <summary>
		/// The three kth keys in the order president, manager, worker, the input the list-based
		/// methods take.
		/// </summary>
		public string Lista() { return "<Pracownicy><IdKthAlt>" + KthPrezes + "</IdKthAlt><IdKthAlt>" + KthKierownik + "</IdKthAlt><IdKthAlt>" + KthPracownik + "</IdKthAlt></Pracownicy>"; }
	}

	/// <summary>A SOAP 1.1 call; the answer's body element (the method's response, or the fault).</summary>
	static XElement Soap(string sciezka, string przestrzen, string metoda, string parametry, string naglowek = "") {
		// Parameters are spliced in as raw XML, so nested documents must be escaped by the caller,
		// as tests do with WebUtility.HtmlEncode; a Header element appears only when naglowek is
		// not empty.
		string koperta = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
			(naglowek == "" ? "" : "<soap:Header>" + naglowek + "</soap:Header>") + "<soap:Body><" + metoda + " xmlns=\"" + przestrzen + "\">" +
			parametry + "</" + metoda + "></soap:Body></soap:Envelope>";
		var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
		zadanie.Method = "POST";
		zadanie.Timeout = 120000;
		zadanie.ContentType = "text/xml; charset=utf-8";
		// SOAPAction is the quoted namespace and method joined by a slash, e.g.
		// "LDAP_WS/TestPolaczenia".
		zadanie.Headers.Add("SOAPAction", "\"" + przestrzen + "/" + metoda + "\"");
		byte[] tresc = Encoding.UTF8.GetBytes(koperta);
		using (var s = zadanie.GetRequestStream()) s.Write(tresc, 0, tresc.Length);
		HttpWebResponse odpowiedz;
		try {
			odpowiedz = (HttpWebResponse)zadanie.GetResponse();
		} catch (WebException e) when (e.Response != null) {
			odpowiedz = (HttpWebResponse)e.Response;
		}
		using (odpowiedz)
		using (var r = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8))
			return XDocument.Parse(r.ReadToEnd()).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
	}

	/// <summary>
	/// First descendant with that local name at any depth and in any namespace; null when absent,
	/// which tests use to assert a field is missing.
	/// </summary>
	static string Pole(XElement e, string nazwa) {
		var p = e.Descendants().FirstOrDefault(x => x.Name.LocalName == nazwa);
		return p == null ? null : p.Value;
	}

	/// <summary>A typed method of LDAP_WebService called by the test's application: its result, daneXml as a document, komunikatBledu.</summary>
	static int Metoda(string metoda, string aplikacja, string parametry, out XElement dane, out string komunikat, string haslo = HasloAplikacji) {
		// Application id and password go before the method's own parameters.
		XElement o = Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", metoda,
			"<idAplikacji>" + aplikacja + "</idAplikacji><hasloAplikacji>" + haslo + "</hasloAplikacji>" + parametry);
		komunikat = Pole(o, "komunikatBledu");
		string xml = Pole(o, "daneXml");
		// daneXml is text holding an XML document, so it is parsed a second time; empty or missing
		// gives null.
		dane = string.IsNullOrEmpty(xml) ? null : Xml(xml);
		// A missing Result element fails here with the whole answer as the message, before
		// int.Parse would throw.
		Assert.True(Pole(o, metoda + "Result") != null, o.ToString());
		return int.Parse(Pole(o, metoda + "Result"));
	}

	static int Metoda(string metoda, string parametry, out XElement dane, out string komunikat) {
		// Registers a fresh application allowed only this method and prepends the company key as
		// idFirmy, so the call under test always holds its right.
		return Metoda(metoda, Aplikacja(metoda), "<idFirmy>" + KthFirmy + "</idFirmy>" + parametry, out dane, out komunikat);
	}

	/// <summary>
	/// Code 0 is success; otherwise the server's message is shown.
	/// </summary>
	static void Ok(int wynik, string komunikat) { Assert.True(wynik == 0, komunikat); }

	/// <summary>A document that a method hands back as text (it may start with the byte order mark).</summary>
	static XElement Xml(string tekst) { return XElement.Parse(tekst.TrimStart('\uFEFF')); }

	static string[] Wartosci(XElement dane, string pole) {
		// All values with that local name in document order, duplicates kept, so exact-array
		// asserts also prove nothing else came back.
		return dane.Descendants().Where(e => e.Name.LocalName == pole).Select(e => e.Value).ToArray();
	}

	/// <summary>An account of slapd (the project's own LDAP class with the admin bind).</summary>
	static string KontoLdap(string haslo, DateTime? waznosc = null) {
		// Random login "ws" plus ten hex characters, one account per test.
		string login = "ws" + Guid.NewGuid().ToString("N").Substring(0, 10);
		var admin = new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" };
		string komunikat = "";
		Assert.True(admin.DodajPracownika("K-" + login, login, "Jan", "Testowy", login + "@hr.local", haslo, false, "", "", ref komunikat), komunikat);
		// The expiry date is set only when given; the no-date test relies on an account without
		// one.
		if (waznosc.HasValue) Assert.True(admin.ZmienDateWaznosciHasla(login, waznosc.Value, ref komunikat), komunikat);
		return login;
	}

	[Fact]
	public void TestPolaczenia_OddajePodanyTekst() {
		// Polish diacritics round-trip, checking UTF-8 on the way in and out.
		XElement o = Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "TestPolaczenia", "<text>Zażółć gęślą jaźń</text>");
		Assert.Equal("Zażółć gęślą jaźń", Pole(o, "TestPolaczeniaResult"));
	}

	[Fact]
	public void LiczbaDniDoWygasnieciaHasla_DniDoDatyWaznosci_ZleHasloOdrzucone() {
		// Expiry twelve days from today, so the expected count is "12".
		string login = KontoLdap("Dobre123", DateTime.Today.AddDays(12));
		// The Result element holds XML as text, which is parsed again to read its fields.
		XElement wynik = Xml(Pole(Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "LiczbaDniDoWygasnieciaHasla",
			"<serwerLdap>127.0.0.1:389</serwerLdap><loginUzytkownika>" + login + "</loginUzytkownika><hasloUzytkownika>Dobre123</hasloUzytkownika>"), "LiczbaDniDoWygasnieciaHaslaResult"));
		Assert.Equal("12", Pole(wynik, "LiczbaDniWaznosciHasla"));
		Assert.Equal("false", Pole(wynik, "NieograniczoneHaslo"));

		// A wrong password yields a message and zero days rather than an error code.
		wynik = Xml(Pole(Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "LiczbaDniDoWygasnieciaHasla",
			"<serwerLdap>127.0.0.1:389</serwerLdap><loginUzytkownika>" + login + "</loginUzytkownika><hasloUzytkownika>Zle12345</hasloUzytkownika>"), "LiczbaDniDoWygasnieciaHaslaResult"));
		Assert.False(string.IsNullOrEmpty(Pole(wynik, "Komunikat")));
		Assert.Equal("0", Pole(wynik, "LiczbaDniWaznosciHasla"));
	}

	[Fact]
	public void LiczbaDniDoWygasnieciaHaslaBezAutoryzacji_HasloBezDatyNieograniczone() {
		string login = KontoLdap("Dobre123");
		XElement wynik = Xml(Pole(Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "LiczbaDniDoWygasnieciaHaslaBezAutoryzacji",
			"<serwerLdap>127.0.0.1:389</serwerLdap><loginUzytkownika>" + login + "</loginUzytkownika>"), "LiczbaDniDoWygasnieciaHaslaBezAutoryzacjiResult"));
		Assert.Equal("true", Pole(wynik, "NieograniczoneHaslo"));
		Assert.True(string.IsNullOrEmpty(Pole(wynik, "Komunikat")));
	}

	[Fact]
	public void SprawdzHasloZENDERIO_PodajePracownikaUzytkownika_ZleHasloOdrzucone() {
		string firma = Firma(), uzytkownik = Nowy(), pracownik = Nowy();
		string login = "zen" + Guid.NewGuid().ToString("N").Substring(0, 10);
		// The password is stored in the form HashFunkcje.getHash gives, and the plain text is sent
		// in the call.
		Sql("INSERT INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, HASLO, IMIE, NAZWISKO) VALUES (@u, @l, @h, 'Jan', 'Zenderio')",
			"@u", uzytkownik, "@l", login, "@h", GardaRia.KOLKaP.Class.HashFunkcje.getHash("Haslo.123"));
		// The employee key linked to the user in the company is what a correct password must
		// return.
		Sql("INSERT INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@u, @f, @p)", "@u", uzytkownik, "@f", firma, "@p", pracownik);

		XElement wynik = Xml(Pole(Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "SprawdzHasloZENDERIO",
			"<rodzajAutoryzacji>ZENDERIO_2</rodzajAutoryzacji><loginUzytkownika>" + login + "</loginUzytkownika><hasloUzytkownika>Haslo.123</hasloUzytkownika>"), "SprawdzHasloZENDERIOResult"));
		Assert.True(string.IsNullOrEmpty(Pole(wynik, "Komunikat")), Pole(wynik, "Komunikat"));
		Assert.Equal(pracownik, Pole(wynik, "IdKontrahentaPracownika"), StringComparer.OrdinalIgnoreCase);

		wynik = Xml(Pole(Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "SprawdzHasloZENDERIO",
			"<rodzajAutoryzacji>ZENDERIO_2</rodzajAutoryzacji><loginUzytkownika>" + login + "</loginUzytkownika><hasloUzytkownika>Inne.123</hasloUzytkownika>"), "SprawdzHasloZENDERIOResult"));
		Assert.Contains("Niepoprawna nazwa użytkownika lub hasło", Pole(wynik, "Komunikat"));
		// On a wrong password the employee key is absent, not empty.
		Assert.Null(Pole(wynik, "IdKontrahentaPracownika"));
	}

	[Fact]
	public void JednostkiKosztowe_JednostkiMpzIKosztowe() {
		var o = new Organizacja();
		// An empty login returns every unit of the company.
		Ok(Metoda("JednostkiKosztowe", "<loginUzytkownika></loginUzytkownika>", out XElement dane, out string komunikat), komunikat);
		XElement mpz = dane.Elements().First(e => e.Name.LocalName == "JednostkiMpz"), koszty = dane.Elements().First(e => e.Name.LocalName == "JednostkiKosztowe");
		Assert.Contains(o.Dzial, Wartosci(mpz, "IdMpz"), StringComparer.OrdinalIgnoreCase);
		// A cost unit appears only in JednostkiKosztowe, never among the JednostkiMpz units.
		Assert.DoesNotContain(o.Koszty, Wartosci(mpz, "IdMpz"), StringComparer.OrdinalIgnoreCase);
		XElement kosztowa = koszty.Elements().First(e => string.Equals(Pole(e, "IdMpz"), o.Koszty, StringComparison.OrdinalIgnoreCase));
		// A cost unit's IdMpzMpz is its parent, Dział here.
		Assert.Equal(o.Dzial, Pole(kosztowa, "IdMpzMpz"), StringComparer.OrdinalIgnoreCase);
		Assert.Equal("501-07", Pole(kosztowa, "Konto"));
	}

	[Fact]
	public void JednostkiKosztowe_ZLoginemTylkoJednostkiUzytkownika() {
		var o = new Organizacja();
		string uzytkownik = Nowy(), login = "mpz" + o.Sufiks;
		Sql("INSERT INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN) VALUES (@u, @l)", "@u", uzytkownik, "@l", login);
		// The user is assigned only Dział, so the answer must narrow to Dział and the cost unit
		// under it.
		Sql("INSERT INTO UZYTKOWNICY_MPZ (ID_UZYTKOWNIKA, ID_MPZ) VALUES (@u, @m)", "@u", uzytkownik, "@m", o.Dzial);
		Ok(Metoda("JednostkiKosztowe", "<loginUzytkownika>" + login + "</loginUzytkownika>", out XElement dane, out string komunikat), komunikat);
		XElement mpz = dane.Elements().First(e => e.Name.LocalName == "JednostkiMpz"), koszty = dane.Elements().First(e => e.Name.LocalName == "JednostkiKosztowe");
		// Lowercasing matches Nowy's form, and a one-item array proves no other unit is returned.
		Assert.Equal(new[] { o.Dzial }, Wartosci(mpz, "IdMpz").Select(s => s.ToLower()).ToArray());
		Assert.Equal(new[] { o.Koszty }, Wartosci(koszty, "IdMpz").Select(s => s.ToLower()).ToArray());
	}

	[Fact]
	public void JednostkiDrzewo_JednostkiZPrzodkami() {
		var o = new Organizacja();
		Ok(Metoda("JednostkiDrzewo", "", out XElement dane, out string komunikat), komunikat);
		XElement dzial = dane.Elements().First(e => string.Equals(Pole(e, "IdMpz"), o.Dzial, StringComparison.OrdinalIgnoreCase));
		// Dział reports Centrala as its parent and itself as active.
		Assert.Equal(o.Centrala, Pole(dzial, "IdMpzPrzodka"), StringComparer.OrdinalIgnoreCase);
		Assert.Equal("T", Pole(dzial, "Aktywna"));
		Assert.Equal("Dział " + o.Sufiks, Pole(dzial, "Nazwa"));
	}

	[Fact]
	public void Stanowiska_StanowiskaFirmy() {
		var o = new Organizacja();
		Ok(Metoda("Stanowiska", "", out XElement dane, out string komunikat), komunikat);
		Assert.Contains("Kierownik " + o.Sufiks, Wartosci(dane, "Nazwa"));
		Assert.Contains(o.StSpecjalista, Wartosci(dane, "IdStanowiska"), StringComparer.OrdinalIgnoreCase);
	}

	[Fact]
	public void PrzelozeniJednostki_PrzelozeniJednostkiIPodrzednych() {
		var o = new Organizacja();
		Ok(Metoda("PrzelozeniJednostki", "<idMpz>" + o.Dzial + "</idMpz>", out XElement dane, out string komunikat), komunikat);
		// Only the head of Dział comes back, with the unit name, though Centrala above it has its
		// own head position.
		Assert.Equal(new[] { o.KthKierownik }, Wartosci(dane, "IdKthAlt").Select(s => s.ToLower()).ToArray());
		Assert.Equal("Dział " + o.Sufiks, Wartosci(dane, "Jednostka").Single());
	}

	[Fact]
	public void PrzelozeniPracownika_KierownikJednostki() {
		var o = new Organizacja();
		// Making the manager head of the worker's cost unit too; the answer must still list him
		// once.
		Sql("UPDATE MPZ SET ID_KIEROWNIKA = @k WHERE ID_MPZ = @m", "@k", o.Kierownik, "@m", o.Koszty);
		Ok(Metoda("PrzelozeniPracownika", "<idKthAltPracownika>" + o.KthPracownik + "</idKthAltPracownika>", out XElement dane, out string komunikat), komunikat);
		Assert.Equal(new[] { "Kierownik" }, Wartosci(dane, "Nazwisko"));
	}

	[Fact]
	public void TelefonKomorkowyPracownika_TylkoKomorkowy() {
		var o = new Organizacja();
		Ok(Metoda("TelefonKomorkowyPracownika", "<idKthAltPracownika>" + o.KthPracownik + "</idKthAltPracownika>", out XElement dane, out string komunikat), komunikat);
		// Only the mobile number, not the landline.
		Assert.Equal(new[] { "600100200" }, Wartosci(dane, "Numer"));
	}

	/// <summary>The application's right to the supervisors in SYNORIX (the stand-in, the company's SYNORIX_URL option).</summary>
	static void PrawoSynorix(Organizacja o, string aplikacja, params string[] kthZPrawem) {
		// Points the company's SYNORIX_URL option at port 8091, overwriting any value left by an
		// earlier test.
		Sql("INSERT INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@f, 'SYNORIX_URL', 'http://127.0.0.1:8091/Uslugi.asmx') ON DUPLICATE KEY UPDATE WARTOSC = 'http://127.0.0.1:8091/Uslugi.asmx'", "@f", o.Firma);
		// INSERT IGNORE keeps a company key already stored, and the next line reads back whichever
		// is in force so the rights use it.
		Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@f, 'SYNORIX_ID_FIRMY', @s)", "@f", o.Firma, "@s", Nowy());
		string iuFirmy = Sql("SELECT o.WARTOSC FROM OPCJE o WHERE o.ID_FIRMY = @f AND o.NAZWA = 'SYNORIX_ID_FIRMY'", "@f", o.Firma).ToString();
		// All three people become register employees keyed by kth, so the service finds each of
		// them.
		foreach (string kth in new[] { o.KthPrezes, o.KthKierownik, o.KthPracownik })
			Sql("INSERT INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO, LOGIN) VALUES (@k, 'T', 'T', @k)", "@k", kth);
		// Only these people get an APLIKACJA right, from 2020 with no end.
		foreach (string kth in kthZPrawem)
			Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC, DATA_OD, DATA_DO) VALUES (@k, @f, 'APLIKACJA', @a, '2020-01-01', '')",
				"@k", kth, "@f", iuFirmy, "@a", aplikacja);
	}

	[Fact]
	public void PrzelozeniPracownikaStanowiska_PrzelozeniZPrawemDoAplikacjiWSynorix() {
		var o = new Organizacja();
		string aplikacja = Aplikacja("PrzelozeniPracownikaStanowiska");
		PrawoSynorix(o, aplikacja, o.KthKierownik);
		// The worker's supervisors are the manager and, by position, the president; the president
		// is filtered out because only the manager holds the right.
		Ok(Metoda("PrzelozeniPracownikaStanowiska", aplikacja, "<idFirmy>" + KthFirmy + "</idFirmy><loginUzytkownika>" + o.Login("Pracownik") + "</loginUzytkownika>",
			out XElement dane, out string komunikat), komunikat);
		// the president is a supervisor by his position too, but has no right to the application
		Assert.Equal(new[] { o.Login("Kierownik") }, Wartosci(dane, "Login"));
	}

	[Fact]
	public void PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji_PrzelozonyBezposredni() {
		var o = new Organizacja();
		string aplikacja = Aplikacja("PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji");
		// The same application is both caller and the one whose supervisors are listed; the answer
		// has rows per employee.
		Ok(Metoda("PrzelozeniPracownikowStanowiskaBezpBezPrawAplikacji", aplikacja,
			"<idAplikacjiPrzelozonych>" + aplikacja + "</idAplikacjiPrzelozonych><idFirmy>" + KthFirmy + "</idFirmy>", out XElement dane, out string komunikat), komunikat);
		var pracownika = dane.Elements().Where(e => string.Equals(Pole(e, "IdKthAltPracownika"), o.KthPracownik, StringComparison.OrdinalIgnoreCase)).ToArray();
		// The worker's direct supervisor is the manager, and the manager's is the president.
		Assert.Equal(new[] { o.Login("Kierownik") }, pracownika.Select(e => Pole(e, "Login")).ToArray());
		var kierownika = dane.Elements().Where(e => string.Equals(Pole(e, "IdKthAltPracownika"), o.KthKierownik, StringComparison.OrdinalIgnoreCase)).ToArray();
		Assert.Equal(new[] { o.Login("Prezes") }, kierownika.Select(e => Pole(e, "Login")).ToArray());
	}

	[Fact]
	public void PodwladniPracownikaStanowiska_PodwladniZPrawemDoAplikacjiWSynorix() {
		var o = new Organizacja();
		string aplikacja = Aplikacja("PodwladniPracownikaStanowiska");
		// From the president down, only the worker holds the right, so only the worker is listed.
		PrawoSynorix(o, aplikacja, o.KthPracownik);
		Ok(Metoda("PodwladniPracownikaStanowiska", aplikacja, "<idFirmy>" + KthFirmy + "</idFirmy><loginUzytkownika>" + o.Login("Prezes") + "</loginUzytkownika>",
			out XElement dane, out string komunikat), komunikat);
		Assert.Equal(new[] { o.Login("Pracownik") }, Wartosci(dane, "Login"));
	}

	[Fact]
	public void PodwladniPracownikaStanowiskaBezPrawAplikacji_PodwladniIZastepowani() {
		var o = new Organizacja();
		string aplikacja = Aplikacja("PodwladniPracownikaStanowiskaBezPrawAplikacji");
		string zastepowany = "zast" + o.Sufiks;
		Sql("INSERT INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (@u, @l, 'Adam', 'Zastępowany')", "@u", Nowy(), "@l", zastepowany);
		// The manager substitutes for zastepowany in this application, so that login joins the
		// subordinates.
		Sql("INSERT INTO PRACOWNICY_ZASTEPSTWA (ID_FIRMY, LOGIN, LOGIN_ZASTEPOWANEGO, ID_APLIKACJI) VALUES (@f, @l, @z, @a)", "@f", o.Firma, "@l", o.Login("Kierownik"), "@z", zastepowany, "@a", aplikacja);
		Ok(Metoda("PodwladniPracownikaStanowiskaBezPrawAplikacji", aplikacja, "<idFirmy>" + KthFirmy + "</idFirmy><loginUzytkownika>" + o.Login("Kierownik") + "</loginUzytkownika>",
			out XElement dane, out string komunikat), komunikat);
		// The order is asserted: the subordinate first, then the substituted login.
		Assert.Equal(new[] { o.Login("Pracownik"), zastepowany }, Wartosci(dane, "Login"));
	}

	[Fact]
	public void UmowyPracownikow_UmowaWiodacaPodanychPracownikow() {
		var o = new Organizacja();
		// The nested XML is HTML-encoded so it travels as the text of deneWejscioweXml.
		Ok(Metoda("UmowyPracownikow", "<deneWejscioweXml>" + WebUtility.HtmlEncode("<Pracownicy><IdKthAlt>" + o.KthPracownik + "</IdKthAlt></Pracownicy>") + "</deneWejscioweXml>",
			out XElement dane, out string komunikat), komunikat);
		// Single: one leading contract per listed employee, though the worker has two.
		XElement umowa = dane.Elements().Single();
		// the employment contract leads before the older mandate
		Assert.Equal("PRACA", Pole(umowa, "RodzajUmowy"));
		Assert.Equal("Specjalista " + o.Sufiks, Pole(umowa, "Stanowisko"));
		// IdMpzMpz is Dział, the parent of the cost unit where the contract sits.
		Assert.Equal(o.Dzial, Pole(umowa, "IdMpzMpz"), StringComparer.OrdinalIgnoreCase);
	}

	[Fact]
	public void UmowyPracownikow2_ZDanymiPracownika() {
		var o = new Organizacja();
		Ok(Metoda("UmowyPracownikow2", "<deneWejscioweXml>" + WebUtility.HtmlEncode(o.Lista()) + "</deneWejscioweXml>", out XElement dane, out string komunikat), komunikat);
		// The asserted order is alphabetical by surname, not the president-first order of the
		// input list.
		Assert.Equal(new[] { "Kierownik", "Pracownik", "Prezes" }, Wartosci(dane, "Nazwisko"));
		Assert.Contains(o.Login("Prezes") + "@hr.local", Wartosci(dane, "Email"));
	}

	[Fact]
	public void Pracownicy_TylkoUmowyPodanychRodzajow() {
		var o = new Organizacja();
		// Only ZLECENIE contracts count, so of the three people only the worker remains.
		Ok(Metoda("Pracownicy", "<idPracownikowXml>" + WebUtility.HtmlEncode(o.Lista()) + "</idPracownikowXml><rodzajeUmowXml>" +
			WebUtility.HtmlEncode("<RodzajeUmow><Rodzaj>ZLECENIE</Rodzaj></RodzajeUmow>") + "</rodzajeUmowXml>", out XElement dane, out string komunikat), komunikat);
		XElement pracownik = dane.Elements().Single();
		Assert.Equal("Ewa", Pole(pracownik, "Imie"));
		Assert.Equal("ZLECENIE", Pole(pracownik, "RodzajUmowy"));
	}

	[Fact]
	public void ZatrudnienieWJednostkachCITST_ZatrudnieniWZakladzie() {
		var o = new Organizacja();
		// The day is sent as an xsd dateTime at midnight.
		Ok(Metoda("ZatrudnienieWJednostkachCITST", "<naDzien>" + DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00</naDzien>", out XElement dane, out string komunikat), komunikat);
		XElement zaklad = dane.Descendants().First(e => e.Name.LocalName == "ZatrudnienieWJednostceCITST" && Pole(e, "NazwaJednostki") == "Centrala " + o.Sufiks);
		// The president, manager and worker all sit in units under Centrala, so it counts 3; the
		// worker's two contracts count once.
		Assert.Equal("3", Pole(zaklad, "LiczbaZatrudnionych"));
		Assert.Equal("1465011", Pole(zaklad, "KodGminy"));
		// The total only needs to be at least 3, since other tests leave their own staff in the
		// database.
		Assert.True(int.Parse(Pole(dane, "LiczbaZatrudnionychOgolem")) >= 3);
	}

	[Fact]
	public void Aplikacja_BezPrawaDoMetodyOdmowiona_ZleHasloOdrzucone() {
		string aplikacja = Aplikacja("Stanowiska");
		// An application allowed only Stanowiska gets code 1 and this exact message for
		// JednostkiDrzewo.
		Assert.Equal(1, Metoda("JednostkiDrzewo", aplikacja, "<idFirmy>" + KthFirmy + "</idFirmy>", out XElement dane, out string komunikat));
		Assert.Equal("Aplikacja nie ma prawa do wykonania metody JednostkiDrzewo.", komunikat);
		// A wrong password and then an unknown application id both fail authorization.
		Assert.Equal(1, Metoda("Stanowiska", aplikacja, "<idFirmy>" + KthFirmy + "</idFirmy>", out dane, out komunikat, "Inne.123"));
		Assert.Contains("Autoryzacja nie powiodła się", komunikat);
		Assert.Equal(1, Metoda("Stanowiska", Nowy(), "<idFirmy>" + KthFirmy + "</idFirmy>", out dane, out komunikat));
		Assert.Contains("Autoryzacja nie powiodła się", komunikat);
	}

	[Fact]
	public void DanePracownikow_PracownicyZAdresemIPrzelozonym() {
		var o = new Organizacja();
		var pracownicy = new Cyrolor.Pracownicy();
		// Cyrolor.Pracownicy is called in process with its own connection string format, not
		// through SOAP.
		pracownicy.Pobierz("data source=127.0.0.1;initial catalog=KADRY;user id=HR_TEST;password=Test.1234", KthFirmy, o.Lista());
		Assert.Equal(3, pracownicy.Count);
		Cyrolor.Pracownik ewa = pracownicy.Single(p => p.Imie == "Ewa");
		Assert.Equal("Dział " + o.Sufiks, ewa.Mpz);
		Assert.Equal("501-07", ewa.KontoKosztowe);
		Assert.Equal("Łódź", ewa.Adresy.Single().Miejscowosc);
		// The worker's supervisors are given as logins, here just the manager's.
		Assert.Equal(new[] { o.Login("Kierownik") }, ewa.Przelozeni.ToArray());
	}

	[Fact]
	public void EZadaniaListaZadan_SekcjeZWnioskamiUzytkownikaLdap_ZleHasloOdrzucone() {
		string firma = Firma(), login = KontoLdap("Dobre123"), uzytkownik = Nowy();
		Sql("INSERT INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN) VALUES (@u, @l)", "@u", uzytkownik, "@l", login);
		Sql("INSERT INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY) VALUES (@u, @f)", "@u", uzytkownik, "@f", firma);
		// Two requests in the same section, which must come back as one section with a count of 2.
		for (int i = 0; i < 2; i++)
			Sql("INSERT INTO WNIOSKI_DO_AKCEPTACJI (ID_WNIOSKU, ID_FIRMY, LOGIN_AKCEPTUJACEGO, SEKCJA, STRONA) VALUES (@w, @f, @l, 'Wnioski urlopowe', 'WnioskiUrlopowe.aspx')",
				"@w", Nowy(), "@f", firma, "@l", login);
		// {0} takes the password through string.Format, so the same header serves the good and the
		// bad call.
		string naglowek = "<eZadaniaNaglowek xmlns=\"urn:IKPeZadaniaWebService\"><Uzytkownik>" + login + "</Uzytkownik><Haslo>{0}</Haslo></eZadaniaNaglowek>";

		XElement zadania = Xml(Pole(Soap("IKPeZadaniaWebService.asmx", "urn:IKPeZadaniaWebService", "eZadaniaListaZadan", "<Parametry></Parametry>",
			string.Format(naglowek, "Dobre123")), "eZadaniaListaZadanResult"));
		// Sekcja is looked up without a namespace, so the answer's elements are unqualified.
		XElement sekcja = zadania.Descendants("Sekcja").Single();
		Assert.Equal("Wnioski urlopowe", (string)sekcja.Attribute("nazwa"));
		Assert.Equal("2", (string)sekcja.Attribute("liczbaZadan"));
		// The text after "PARAMETRY=" in the link is URL-decoded and then Base64-decoded into a
		// pipe-delimited parameter string.
		string link = Encoding.UTF8.GetString(Convert.FromBase64String(WebUtility.UrlDecode(((string)sekcja.Attribute("link")).Split(new[] { "PARAMETRY=" }, StringSplitOptions.None)[1])));
		Assert.Contains("|STRONA=WnioskiUrlopowe.aspx|LOGIN=" + login + "|", link);
		// A successful call also records an EZADANIA session for the login.
		Assert.NotNull(Sql("SELECT s.ID_SESJI FROM UZYTK_SESJE s WHERE s.LOGIN = @l AND s.RODZAJ = 'EZADANIA'", "@l", login));

		zadania = Xml(Pole(Soap("IKPeZadaniaWebService.asmx", "urn:IKPeZadaniaWebService", "eZadaniaListaZadan", "<Parametry></Parametry>",
			string.Format(naglowek, "Zle12345")), "eZadaniaListaZadanResult"));
		// A wrong password gives no sections and puts the message in Komunikaty.
		Assert.Empty(zadania.Descendants("Sekcja"));
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", (string)zadania.Element("Komunikaty"));
	}
}
