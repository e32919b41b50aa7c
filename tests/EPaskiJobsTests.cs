/*
 * Runs end-to-end tests of the Wykonaj jobs over SOAP against a running service, the KADRY MariaDB
 * database and an LDAP directory. The static constructor creates the directory account once if it
 * is missing. The instance constructor, which xUnit runs before each test, resets that account's
 * password, deletes rows keyed by the constant GUIDs and inserts them again, so each test starts
 * from the same data. Tests call Dobrze or Zle, which wrap Wykonaj. Wykonaj builds the parameter
 * list, posts the envelope and uses regexes to pull out the result code, daneXml and
 * komunikatBledu. Employee jobs first open a session through Pracownika.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using UglyToad.PdfPig;
using Xunit;

/// <summary>
/// The brineBex jobs of the ePaski portal: SOAP calls of LDAP_WebService.Wykonaj served by
/// ./start.sh brinebex (port 8084), as ePaski makes them, over data the test puts in KADRY.
/// The user hr_test_epaski has its database account in db/12_epaski.sql and its LDAP account is
/// added here with the admin bind.
/// </summary>
public class EPaskiJobsTests {
	/// <summary>
	/// Full endpoint of the LDAP web service; every job goes through the single method Wykonaj.
	/// </summary>
	internal const string Adres = "http://127.0.0.1:8084/LDAP_WS/LDAP_WebService.asmx";
	internal const string Kadry = "Server=127.0.0.1;Port=3306;Database=KADRY;User ID=HR_TEST;Password=Test.1234;SslMode=None;CharSet=utf8mb4";
	/// <summary>
	/// Application id and password that the constructor registers in APLIKACJE and that Wykonaj
	/// sends ahead of every job.
	/// </summary>
	internal const string Aplikacja = "B1A82B04-A35C-4CDF-B022-448272A1699C", HasloAplikacji = "ePaski2024";
	/// <summary>
	/// Login with one password in the directory and another, hashed, in UZYTKOWNICY; the tests use
	/// each with its own kind of login.
	/// </summary>
	internal const string Login = "hr_test_epaski", HasloLdap = "Ldap.Haslo1", HasloZenderio = "Zenderio1";
	/// <summary>
	/// Sent as idFirmy on company-bound jobs; FIRMY links it to Firma, the id that employee jobs
	/// send as idFirmyZENDERIO.
	/// </summary>
	internal const string KthAlt = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// Fixed ids let tests address and check rows directly. The constructor deletes rows with these
	/// ids before inserting them, so the inserts never collide with an earlier run.
	/// </summary>
	internal const string Firma = "e7a50001-0000-4000-8000-000000000001", Uzytkownik = "e7a50001-0000-4000-8000-000000000002",
		Pracownik = "e7a50001-0000-4000-8000-000000000003", Kierownik = "e7a50001-0000-4000-8000-000000000004",
		Mpz = "e7a50001-0000-4000-8000-000000000005", Lista = "e7a50001-0000-4000-8000-000000000006",
		Pasek = "e7a50001-0000-4000-8000-000000000007", Umowa = "e7a50001-0000-4000-8000-000000000008",
		Deklaracja = "e7a50001-0000-4000-8000-000000000009", Oswiadczenie = "e7a50001-0000-4000-8000-00000000000a",
		OswiadczeniePracownika = "e7a50001-0000-4000-8000-00000000000b", PoleDzieci = "e7a50001-0000-4000-8000-00000000000c",
		PoleOsoby = "e7a50001-0000-4000-8000-00000000000d";

	/// <summary>
	/// Runs once for the type, before the first test instance. It only adds the directory entry
	/// when CzyIstniejeLogin reports it missing, so repeated runs reuse the account.
	/// </summary>
	static EPaskiJobsTests() {
		using (var admin = new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" }) {
			string komunikat = "";
			if (!admin.CzyIstniejeLogin(Login, ref komunikat))
				Assert.True(admin.DodajPracownika("K-" + Login, Login, "Jan", "Testowski", Login + "@hr.local", HasloLdap, false, "", "", ref komunikat), komunikat);
		}
	}

	/// <summary>Puts the company, the user, the employee and his payslip, form and statement in KADRY afresh.</summary>
	public EPaskiJobsTests() {
		// Resetting the directory password first undoes changes left by the password tests, which
		// set other passwords or a temporary one.
		UstawHasloLdap(HasloLdap);
		Sql("DELETE FROM APLIKACJE WHERE ID_APLIKACJI = @a", "@a", Aplikacja);
		// The application password is stored as SzyfrowanieHasel.SzyfrujUnicodeToByte produces it,
		// not as the plain text that Wykonaj sends.
		Sql("INSERT INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES (@a, 'ePaski', @h)", "@a", Aplikacja, "@h", SzyfrowanieHasel.SzyfrujUnicodeToByte(HasloAplikacji));
		// INSERT IGNORE leaves the right from an earlier run in place instead of failing on the
		// duplicate, since this row is never deleted.
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@k, @a, 'Wykonaj')", "@k", KthAlt, "@a", Aplikacja);
		// Company-scoped tables are cleared by ID_FIRMY, and payslip detail tables by the payslip
		// id, before anything is inserted again.
		foreach (string t in new[] { "FIRMY", "OPCJE", "PRACOWNICY", "MPZ", "LISTY_PLAC", "US_DEKLARACJE", "OSWIADCZENIA", "PRZEKIEROWANIA" })
			Sql("DELETE FROM " + t + " WHERE ID_FIRMY = @f", "@f", Firma);
		foreach (string t in new[] { "LISTY_PLAC_PASKI", "LISTY_PLAC_PASKI_SKLADNIKI", "LISTY_PLAC_PASKI_SWIADCZENIA", "LISTY_PLAC_PASKI_WKLADY_POZYCZKI" })
			Sql("DELETE FROM " + t + " WHERE ID_DOKUMENTU = @d", "@d", Pasek);
		Sql("DELETE FROM US_DEKLARACJE_POZYCJE WHERE ID_DEKLARACJI = @d", "@d", Deklaracja);
		Sql("DELETE FROM OSWIADCZENIA_POLA WHERE ID_OSWIADCZENIA = @o", "@o", Oswiadczenie);
		// Field values of the employee's statement are deleted before the statement row that they
		// reference.
		Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY_POLA WHERE ID_OSWIADCZENIA_PRACOWNIKA = @o", "@o", OswiadczeniePracownika);
		Sql("DELETE FROM OSWIADCZENIA_PRACOWNICY WHERE ID_OSWIADCZENIA_PRACOWNIKA = @o", "@o", OswiadczeniePracownika);
		Sql("DELETE FROM UZYTKOWNICY_FIRMY WHERE ID_UZYTKOWNIKA = @u", "@u", Uzytkownik);
		Sql("DELETE FROM UZYTKOWNICY WHERE LOGIN = @l", "@l", Login);
		// Dropping old sessions means the session found by the LDAP login test is the one that
		// login just created.
		Sql("DELETE FROM UZYTK_SESJE WHERE LOGIN = @l", "@l", Login);
		// Earlier mails mentioning the login are removed, so the reminder tests find only their
		// own mail, or none.
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE TRESC LIKE @l", "@l", "%" + Login + "%");

		// The company row is the bridge between KthAlt and Firma, and its name is what the login
		// and certificate jobs report back.
		Sql("INSERT INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA, NIP, ADRES, MIEJSCOWOSC, REGON) VALUES (@f, @k, 'Firma Testowa ePaski', '5250000000', 'ul. Prosta 1, 00-001 Warszawa', 'Warszawa', '012345678')", "@f", Firma, "@k", KthAlt);
		// EMAIL_KADRY is read back by ParametrFirmy and DaneDoPit. ZMIANA_HASLA_POLE_SPRAWDZAJACE
		// is what DanaSprawdzajaca reports, and the space as thousands separator is what the
		// payslip PDF check expects in 6 543,21.
		Sql("INSERT INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@f, 'SEPARATOR_TYSIECZNY', ' '), (@f, 'EMAIL_KADRY', 'kadry@hr.local'), (@f, 'ZMIANA_HASLA_POLE_SPRAWDZAJACE', 'PESEL')", "@f", Firma);
		// HASLO holds HashFunkcje.getHash of the second password, which the ZENDERIO_2 login and
		// ZmienHasloZENDERIO check against.
		Sql("INSERT INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, HASLO, IMIE, NAZWISKO, EMAIL) VALUES (@u, @l, @h, 'Jan', 'Testowski', 'jan.testowski@hr.local')",
			"@u", Uzytkownik, "@l", Login, "@h", GardaRia.KOLKaP.Class.HashFunkcje.getHash(HasloZenderio));
		// Ties the user to the company and to the employee record that the ZENDERIO login returns
		// as IdKontrahentaPracownika.
		Sql("INSERT INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@u, @f, @p)", "@u", Uzytkownik, "@f", Firma, "@p", Pracownik);
		// The first row is the employee, with the PESEL and birth date that the certificate and
		// DaneDoPit tests expect. The second, mostly NULL, exists only as the manager named by
		// MPZ.
		Sql("INSERT INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, DATA_URODZENIA, PESEL, URZAD_SKARBOWY, KRAJ, WOJEWODZTWO, POWIAT, GMINA, ULICA, NR_DOMU, MIEJSCOWOSC, KOD_POCZTOWY, EMAIL, RODZAJ_DT, NUMER_DT, KOD_NFZ, NAZWA_NFZ, RODZAJ_UMOWY) " +
			"VALUES (@p, @f, 'Jan', 'Testowski', '1980-05-17', '80051712345', 'Urząd Skarbowy Warszawa-Wola', 'Polska', 'mazowieckie', 'Warszawa', 'Warszawa', 'Długa', '7', 'Warszawa', '00-238', 'jan.testowski@hr.local', 'Dowód osobisty', 'ABC123456', '07', 'Mazowiecki OW NFZ', 'umowa o pracę'), " +
			"(@k, @f, 'Anna', 'Kierownicza', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'anna.kierownicza@hr.local', NULL, NULL, NULL, NULL, NULL)", "@p", Pracownik, "@k", Kierownik, "@f", Firma);
		// The manager link here is what KierownicyJednostek returns and what PrzypomnienieHasla
		// receives as idKierownika.
		Sql("INSERT INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, ID_KIEROWNIKA) VALUES (@m, @f, 'Dział Płac', @k)", "@m", Mpz, "@f", Firma, "@k", Kierownik);
		// Month 3 of 2024 lies inside the range 1–12 that the Paski test asks for and outside the
		// range 4–12.
		Sql("INSERT INTO LISTY_PLAC (ID_LISTY, ID_FIRMY, NUMER, ROK, MIESIAC, WYSYLAJACY, PODPISUJACY, SPRAWDZIL_FORMALNIE) VALUES (@l, @f, 'LP/03/2024', 2024, 3, 'Ewa Płacowa', 'Adam Prezes', 'Ewa Płacowa')", "@l", Lista, "@f", Firma);
		// Payslip of the employee on that list; its unit and amount show up in the Pasek and PDF
		// tests.
		Sql("INSERT INTO LISTY_PLAC_PASKI (ID_DOKUMENTU, ID_LISTY, ID_PRACOWNIKA, ID_UMOWY, ID_MPZ, JEDNOSTKA, KOD_UBEZPIECZENIA, ETAT, NETTO_BEZ_POTR_DOBR) VALUES (@d, @l, @p, @u, @m, 'Dział Płac', '0110', '1/1', 4789.12)",
			"@d", Pasek, "@l", Lista, "@p", Pracownik, "@u", Umowa, "@m", Mpz);
		// 6543.21 is the gross amount that the PDF test looks for with the thousands separator
		// applied.
		Sql("INSERT INTO LISTY_PLAC_PASKI_SKLADNIKI (ID_DOKUMENTU, SEKWENCJA, GRUPA, NAZWA, KWOTA) VALUES (@d, 1, 'Przychody', 'Wynagrodzenie zasadnicze', 6543.21), (@d, 2, 'Do wypłaty', 'Przelew', 4789.12)", "@d", Pasek);
		// A leave entry gives the payslip's benefit section one row.
		Sql("INSERT INTO LISTY_PLAC_PASKI_SWIADCZENIA (ID_DOKUMENTU, KOD, NAZWA, DATA_OD, DATA_DO) VALUES (@d, 'UW', 'Urlop wypoczynkowy', '2024-03-04', '2024-03-05')", "@d", Pasek);
		// WERSJA '29' matches the status that PitPobierzPdf accepts in the tests, while 25 is
		// rejected. ROK 2024 makes the declaration appear for rokOd 2024 and not for 2023.
		Sql("INSERT INTO US_DEKLARACJE (ID_DEKLARACJI, ID_FIRMY, ID_PRACOWNIKA, ROK, WERSJA, STATUS, REF_ID) VALUES (@d, @f, @p, 2024, '29', '200', 'REF-2024-1')", "@d", Deklaracja, "@f", Firma, "@p", Pracownik);
		// Position 29 carries 65432.10, which the PIT PDF test finds as 65432.
		Sql("INSERT INTO US_DEKLARACJE_POZYCJE (ID_DEKLARACJI, NUMER, WARTOSC) VALUES (@d, 4, '2024'), (@d, 19, 'Testowski'), (@d, 20, 'Jan'), (@d, 29, '65432.10')", "@d", Deklaracja);
		// The form is active from the start of 2024, so it shows among the employee's new
		// statements.
		Sql("INSERT INTO OSWIADCZENIA (ID_OSWIADCZENIA, ID_FIRMY, NAZWA, RODZAJ, DATA_AKTYWNOSCI_OD) VALUES (@o, @f, 'Oświadczenie o dzieciach', 'O', '2024-01-01')", "@o", Oswiadczenie, "@f", Firma);
		// The required TEXTBOX keeps OswiadczeniePracownikaSprawdz false until it is filled.
		// LISTBUTTON and LISTCONTAINER share group '1', so list items saved to PoleOsoby belong to
		// that container. Only the two fields the tests address get fixed ids; the others take
		// UUID().
		Sql("INSERT INTO OSWIADCZENIA_POLA (ID_POLA_SLOWNIK, ID_OSWIADCZENIA, NAZWA, SEKWENCJA, RODZAJ_KONTROLKI, GRUPA, GRUPA_ITEM_VALUE, OPIS, LICZBA_LINII, WYMAGANE) VALUES " +
			"(UUID(), @o, 'Oświadczam, że dane są prawdziwe.', 1, 'LABEL', NULL, NULL, NULL, NULL, 'N'), (@d, @o, '', 2, 'TEXTBOX', NULL, NULL, 'Liczba dzieci', 1, 'T'), " +
			"(UUID(), @o, 'Dodaj osobę', 3, 'LISTBUTTON', '1', NULL, NULL, NULL, 'N'), (@s, @o, '', 4, 'LISTCONTAINER', '1', '0', 'Osoby', NULL, 'N')",
			"@o", Oswiadczenie, "@d", PoleDzieci, "@s", PoleOsoby);
		// The employee's copy of the form, created with no STATUS given, is the one every
		// statement test edits, confirms or deletes.
		Sql("INSERT INTO OSWIADCZENIA_PRACOWNICY (ID_OSWIADCZENIA_PRACOWNIKA, ID_OSWIADCZENIA, ID_PRACOWNIKA) VALUES (@op, @o, @p)", "@op", OswiadczeniePracownika, "@o", Oswiadczenie, "@p", Pracownik);
		// The redirect address that the Przekierowania job returns for this login.
		Sql("INSERT INTO PRZEKIEROWANIA (ID_FIRMY, LOGIN, EMAIL) VALUES (@f, @l, 'jan.przekierowany@hr.local')", "@f", Firma, "@l", Login);
	}

	/// <summary>
	/// Arguments come as name, value pairs, and a trailing unpaired entry is ignored. ExecuteScalar
	/// serves both statements and queries. It returns null when a query yields no row, which the
	/// reminder test relies on, and DBNull for a NULL value.
	/// </summary>
	internal static object Sql(string sql, params object[] arg) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i + 1 < arg.Length; i += 2)
				cmd.Parameters.AddWithValue((string)arg[i], arg[i + 1]);
			return cmd.ExecuteScalar();
		}
	}

	/// <summary>
	/// ResetHasla sets the password and HasloMusiZostacZmienione clears the must-change flag, so
	/// the account can log in with the given password at once.
	/// </summary>
	static void UstawHasloLdap(string haslo) {
		using (var admin = new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" }) {
			string komunikat = "";
			Assert.True(admin.ResetHasla(Login, haslo, ref komunikat), komunikat);
			Assert.True(admin.HasloMusiZostacZmienione(Login, false, ref komunikat), komunikat);
		}
	}

	/// <summary>Wykonaj as ePaski calls it: the application, its password and the company first, then the method's parameters (name, value, ...).</summary>
	static int Wykonaj(out string dane, out string blad, string daneWejscioweXml, params string[] pary) {
		var p = new StringBuilder("<ParametryMetody>");
		// ePaski sends no company with the login jobs and the directory password change
		int metoda = Array.IndexOf(pary, "nazwaMetody") + 1;
		bool bezFirmy = metoda > 0 && (pary[metoda].StartsWith("FirmyUzytkownika") || pary[metoda] == "ZmienHaslo");
		// The default application, password and company pairs come first, and the caller's pairs
		// follow. A caller that repeats a name, as the wrong-password test does with haslo, sends
		// it twice.
		var lista = new[] { "idAplikacji", Aplikacja, "haslo", HasloAplikacji }.Concat(bezFirmy ? new string[0] : new[] { "idFirmy", KthAlt }).Concat(pary).ToArray();
		// Values are HTML-encoded here, so they are valid inside ParametryMetody. The whole list
		// is encoded again below, so it travels as the text of parametry.
		for (int i = 0; i + 1 < lista.Length; i += 2)
			p.Append("<ParametrMetody><Nazwa>" + lista[i] + "</Nazwa><Wartosc>" + WebUtility.HtmlEncode(lista[i + 1]) + "</Wartosc></ParametrMetody>");
		p.Append("</ParametryMetody>");
		string koperta = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
			"<Wykonaj xmlns=\"LDAP_WS\"><parametry>" + WebUtility.HtmlEncode(p.ToString()) + "</parametry><deneWejscioweXml>" +
			WebUtility.HtmlEncode(daneWejscioweXml ?? "") + "</deneWejscioweXml></Wykonaj></soap:Body></soap:Envelope>";
		var zadanie = (HttpWebRequest)WebRequest.Create(Adres);
		zadanie.Method = "POST";
		// Three minutes, because PDF jobs can take long.
		zadanie.Timeout = 180000;
		zadanie.ContentType = "text/xml; charset=utf-8";
		zadanie.Headers.Add("SOAPAction", "\"LDAP_WS/Wykonaj\"");
		byte[] tresc = Encoding.UTF8.GetBytes(koperta);
		using (var s = zadanie.GetRequestStream()) s.Write(tresc, 0, tresc.Length);
		string odpowiedz;
		// Unlike the SOAP helper in the other tests, nothing catches WebException here, so a SOAP
		// fault throws instead of returning a code.
		using (var o = zadanie.GetResponse())
		using (var r = new StreamReader(o.GetResponseStream(), Encoding.UTF8))
			odpowiedz = r.ReadToEnd();
		// Groups[1].Value is empty when the element is missing, so dane and blad become "" rather
		// than null.
		dane = WebUtility.HtmlDecode(Regex.Match(odpowiedz, "<daneXml>(.*?)</daneXml>", RegexOptions.Singleline).Groups[1].Value);
		blad = WebUtility.HtmlDecode(Regex.Match(odpowiedz, "<komunikatBledu>(.*?)</komunikatBledu>", RegexOptions.Singleline).Groups[1].Value);
		// int.Parse throws when the answer has no WykonajResult, which makes the test fail
		// outright.
		return int.Parse(Regex.Match(odpowiedz, "<WykonajResult>(\\d+)</WykonajResult>").Groups[1].Value);
	}

	/// <summary>A job that must succeed; its daneXml.</summary>
	static string Dobrze(string daneWejscioweXml, params string[] pary) {
		string dane, blad;
		// blad becomes the assertion message, so a failed job shows the service's error text.
		Assert.True(Wykonaj(out dane, out blad, daneWejscioweXml, pary) == 0, blad);
		return dane;
	}

	/// <summary>A job that must fail; its message.</summary>
	static string Zle(string daneWejscioweXml, params string[] pary) {
		string dane, blad;
		Assert.Equal(1, Wykonaj(out dane, out blad, daneWejscioweXml, pary));
		return blad;
	}

	/// <summary>A new ePaski session of the user (UzytkSesjeZwroc) and the parameters every employee job sends with it.</summary>
	static string[] Pracownika(params string[] pary) {
		// Every call opens a new session, and opening one invalidates the previous one. Each job a
		// test sends through this helper therefore gets its own fresh session.
		string sesja = Dobrze(null, "nazwaMetody", "UzytkSesjeZwroc", "loginUzytkownika", Login, "poleSprawdzajace", "ePaski");
		return new[] { "loginUzytkownika", Login, "idSesji", sesja, "idPracownika", Pracownik, "idFirmyZENDERIO", Firma }.Concat(pary).ToArray();
	}

	static string PdfText(string base64) {
		// daneXml carries the PDF as Base64. Words are joined with single spaces, so assertions
		// match text regardless of the PDF's line breaks.
		using (var pdf = PdfDocument.Open(Convert.FromBase64String(base64)))
			return string.Join(" ", pdf.GetPages().SelectMany(s => s.GetWords()).Select(w => w.Text));
	}

	[Fact]
	public void LogowanieLdap_ZwracaFirmeISesje_BledneHasloOdrzucone() {
		string dane = Dobrze(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", HasloLdap);
		Assert.Contains("<IdFirmy>" + Firma + "</IdFirmy>", dane, StringComparison.OrdinalIgnoreCase);
		Assert.Contains("<Nazwa>Firma Testowa ePaski</Nazwa>", dane);
		// [^<]+ stops at the closing tag, and the value is then compared case-insensitively with
		// the stored id, since GUID text can differ in case.
		string sesja = Regex.Match(dane, "<IdSesji>([^<]+)</IdSesji>").Groups[1].Value;
		Assert.Equal(sesja, Convert.ToString(Sql("SELECT ID_SESJI FROM UZYTK_SESJE WHERE LOGIN = @l AND RODZAJ = 'ePaski'", "@l", Login)), StringComparer.OrdinalIgnoreCase);

		// The same login with a wrong password must be refused.
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", Zle(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", "Zle.Haslo1"));
	}

	[Fact]
	public void LogowanieZenderio_HaslemZBazy() {
		// This input data selects the ZENDERIO_2 authorization, under which the password is
		// checked against the hash in UZYTKOWNICY rather than against the directory.
		string parametry = "<parametryXml><rodzajAutoryzacji>ZENDERIO_2</rodzajAutoryzacji><connName>connString</connName></parametryXml>";
		string dane = Dobrze(parametry, "nazwaMetody", "FirmyUzytkownika", "loginUzytkownika", Login, "hasloUzytkownika", HasloZenderio);
		Assert.Contains("<IdKontrahentaPracownika>" + Pracownik + "</IdKontrahentaPracownika>", dane, StringComparison.OrdinalIgnoreCase);
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", Zle(parametry, "nazwaMetody", "FirmyUzytkownika", "loginUzytkownika", Login, "hasloUzytkownika", "Inne1234"));
	}

	[Fact]
	public void FirmyBezAutoryzacji() {
		string dane = Dobrze(null, "nazwaMetody", "FirmyUzytkownikaBezAutoryzacji", "loginUzytkownika", Login);
		Assert.Contains("<IdKthAlt>" + KthAlt + "</IdKthAlt>", dane, StringComparison.OrdinalIgnoreCase);
	}

	[Fact]
	public void ZleHasloAplikacjiOdrzucone() {
		string dane, blad;
		var p = Pracownika("nazwaMetody", "Paski", "rokOd", "2024", "miesiacOd", "1", "rokDo", "2024", "miesiacDo", "12");
		// The caller's wrong haslo pair is appended after the correct default one, and the service
		// must refuse the job.
		Assert.Equal(1, Wykonaj(out dane, out blad, null, new[] { "haslo", "ZleHaslo" }.Concat(p).ToArray()));
		Assert.Contains("Autoryzacja nie powiodła się", blad);
	}

	[Fact]
	public void NowaSesja_UniewaznaPoprzednia() {
		var stara = Pracownika("nazwaMetody", "IdPracownikaUzytkownika");
		Assert.Contains(Pracownik, Dobrze(null, stara), StringComparison.OrdinalIgnoreCase);
		// Called with no pairs, it only opens a new session, which makes the session in stara out
		// of date.
		Pracownika();
		Assert.Contains("identyfikator sesji nie jest aktualny", Zle(null, stara));
	}

	[Fact]
	public void ParametrFirmyIParametryHasla() {
		Assert.Contains("<Wartosc>kadry@hr.local</Wartosc>", Dobrze(null, Pracownika("nazwaMetody", "ParametrFirmy", "poleSprawdzajace", "EMAIL_KADRY")));
		// The expected minimum length of 8 is the service's answer; the constructor stores no such
		// option.
		Assert.Contains("<HasloMinDlugosc>8</HasloMinDlugosc>", Dobrze(null, Pracownika("nazwaMetody", "ParametryHasla")));
	}

	[Fact]
	public void Paski_WOkresie_IPozaNim() {
		string dane = Dobrze(null, Pracownika("nazwaMetody", "Paski", "rokOd", "2024", "miesiacOd", "1", "rokDo", "2024", "miesiacDo", "12"));
		Assert.Contains("<NumerListy>LP/03/2024</NumerListy>", dane);
		Assert.Contains("<IdDokumentu>" + Pasek + "</IdDokumentu>", dane, StringComparison.OrdinalIgnoreCase);
		dane = Dobrze(null, Pracownika("nazwaMetody", "Paski", "rokOd", "2024", "miesiacOd", "4", "rokDo", "2024", "miesiacDo", "12"));
		// With the range moved past March, the list must hold no payslip.
		Assert.DoesNotContain("<Pasek>", dane);
	}

	[Fact]
	public void Pasek_IWysylkaNiewspierana() {
		string dane = Dobrze(null, Pracownika("nazwaMetody", "Pasek", "idElementu", Pasek));
		Assert.Contains("<Jednostka>Dział Płac</Jednostka>", dane);
		Assert.Contains("<Miesiac>3</Miesiac>", dane);
		// PasekWyslij is known to the service but refused as unsupported.
		Assert.Contains("Metoda niewspierana", Zle(null, Pracownika("nazwaMetody", "PasekWyslij", "idElementu", Pasek)));
	}

	[Fact]
	public void PasekPdf_ZNazwiskiemIKwota() {
		string tekst = PdfText(Dobrze(null, Pracownika("nazwaMetody", "PasekPobierzPdf", "idElementu", Pasek)));
		Assert.Contains("Testowski", tekst);
		// The character class accepts a dot or a comma as the decimal separator; the space comes
		// from SEPARATOR_TYSIECZNY.
		Assert.Matches("6 543[.,]21", tekst);
	}

	[Fact]
	public void ZaswiadczenieOUbezpieczeniu() {
		string dane = Dobrze(null, Pracownika("nazwaMetody", "ZaswiadczenieOUbezpieczeniu"));
		Assert.Contains("<Pesel>80051712345</Pesel>", dane);
		Assert.Contains("<NazwaFirmy>Firma Testowa ePaski</NazwaFirmy>", dane);
	}

	[Fact]
	public void Pity_PdfIPotwierdzenie() {
		string dane = Dobrze(null, Pracownika("nazwaMetody", "Pity", "rokOd", "2024"));
		Assert.Contains("<IdDeklaracji>" + Deklaracja + "</IdDeklaracji>", dane, StringComparison.OrdinalIgnoreCase);
		Assert.DoesNotContain("<Pit>", Dobrze(null, Pracownika("nazwaMetody", "Pity", "rokOd", "2023")));

		string tekst = PdfText(Dobrze(null, Pracownika("nazwaMetody", "PitPobierzPdf", "idElementu", Deklaracja, "status", "29")));
		Assert.Contains("Testowski", tekst);
		Assert.Contains("65432", tekst);
		// The as cast yields null for DBNull, so this asserts that downloading the PDF filled
		// DATA_POBRANIA.
		Assert.NotNull(Sql("SELECT DATA_POBRANIA FROM US_DEKLARACJE WHERE ID_DEKLARACJI = @d", "@d", Deklaracja) as DateTime?);
		// Status 25 names a PIT-11 version the service cannot print.
		Assert.Contains("Nie obsługiwana wersja PIT-11", Zle(null, Pracownika("nazwaMetody", "PitPobierzPdf", "idElementu", Deklaracja, "status", "25")));

		// PitPotwierdz answers with the text "True" and records the session's login as the
		// confirming user.
		Assert.Equal("True", Dobrze(null, Pracownika("nazwaMetody", "PitPotwierdz", "idElementu", Deklaracja)));
		Assert.Equal(Login, (string)Sql("SELECT POTWIERDZAJACY_POBRANIE FROM US_DEKLARACJE WHERE ID_DEKLARACJI = @d", "@d", Deklaracja));
	}

	[Fact]
	public void DaneDoPit() {
		string dane = Dobrze(null, Pracownika("nazwaMetody", "DaneDoPit"));
		Assert.Contains("<IdentyfikatorPodatkowy>80051712345</IdentyfikatorPodatkowy>", dane);
		Assert.Contains("<DataUrodzenia>1980-05-17</DataUrodzenia>", dane);
		Assert.Contains("<EmailKadry>kadry@hr.local</EmailKadry>", dane);
	}

	[Fact]
	public void Oswiadczenie_Wypelnienie_Osoba_Zatwierdzenie() {
		string lista = Dobrze(null, Pracownika("nazwaMetody", "OswiadczeniaPracownika", "status", "NOWE"));
		Assert.Contains("<NazwaOswiadczenia>Oświadczenie o dzieciach</NazwaOswiadczenia>", lista);
		// Edycja T marks the new statement as still editable.
		Assert.Contains("<Edycja>T</Edycja>", lista);

		var jego = new[] { "idUniwersalne", OswiadczeniePracownika };
		string pola = Dobrze(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPola" }).ToArray()));
		Assert.Contains("<RodzajKontrolki>TEXTBOX</RodzajKontrolki>", pola);

		string sprawdz = Dobrze(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaSprawdz" }).ToArray()));
		// The required TEXTBOX is still empty, so the check fails and names its OPIS.
		Assert.Contains("<Wynik>false</Wynik>", sprawdz);
		Assert.Contains("Nie wypełniono pola: Liczba dzieci", sprawdz);

		// A fresh IdPola makes the saved value a new list item, number 1 of the PoleOsoby
		// container.
		string osoba = Guid.NewGuid().ToString();
		Dobrze(Pola(osoba, PoleOsoby, "1", "Ola Testowska"), Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPolaZapisz" }).ToArray()));
		Assert.Contains("<Wartosc>Ola Testowska</Wartosc>", Dobrze(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPola" }).ToArray())));
		// Deleting uses the same IdPola and item number; the value element is left out.
		Dobrze(Pola(osoba, PoleOsoby, "1", null), Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPolaUsun" }).ToArray()));
		Assert.DoesNotContain("Ola Testowska", Dobrze(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPola" }).ToArray())));

		// Confirming with the TEXTBOX value 2 fills the required field, so the following check
		// passes and the status becomes ZATW.
		Dobrze(Pola(PoleDzieci, PoleDzieci, null, "2"), Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaZatwierdz" }).ToArray()));
		Assert.Contains("<Wynik>true</Wynik>", Dobrze(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaSprawdz" }).ToArray())));
		Assert.Equal("ZATW", (string)Sql("SELECT STATUS FROM OSWIADCZENIA_PRACOWNICY WHERE ID_OSWIADCZENIA_PRACOWNIKA = @o", "@o", OswiadczeniePracownika));
		// Once confirmed, the statement can no longer be deleted.
		Assert.Contains("nie podlega już edycji", Zle(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaUsun" }).ToArray())));
	}

	[Fact]
	public void OswiadczeniePdf_ZNazwaIWartosciaPola() {
		var jego = new[] { "idUniwersalne", OswiadczeniePracownika };
		Dobrze(Pola(PoleDzieci, PoleDzieci, null, "3"), Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPolaZapisz" }).ToArray()));
		string tekst = PdfText(Dobrze(null, Pracownika(jego.Concat(new[] { "nazwaMetody", "OswiadczeniePracownikaPobierzPdf", "poleSprawdzajace", "ePaski" }).ToArray())));
		Assert.Contains("Oświadczenie o dzieciach", tekst);
		// The value 3 saved for the TEXTBOX must be the last word, right after the LABEL text. A
		// second check requires that no script text leaked into the page.
		Assert.Matches("prawdziwe\\. 3$", tekst);
		Assert.DoesNotContain("jQuery", tekst);
	}

	[Fact]
	public void OswiadczenieUsuniete_ZnikaZListy() {
		// After deletion, the list without a status filter no longer shows the form.
		Dobrze(null, Pracownika("nazwaMetody", "OswiadczeniePracownikaUsun", "idUniwersalne", OswiadczeniePracownika));
		Assert.DoesNotContain("Oświadczenie o dzieciach", Dobrze(null, Pracownika("nazwaMetody", "OswiadczeniaPracownika")));
	}

	/// <summary>The OswiadczeniePracownikaPolaLista that ePaski sends with one field.</summary>
	static string Pola(string idPola, string idPolaSlownik, string numer, string wartosc) {
		// A null wartosc leaves out the Wartosc element and a null numer leaves out
		// ContainerItemNumber. This is how a delete request and a plain field differ from a list
		// item.
		return "<OswiadczeniePracownikaPolaLista><OswiadczeniePracownikaPola><IdPola>" + idPola + "</IdPola><IdPolaSlownik>" + idPolaSlownik +
			"</IdPolaSlownik><IdOswiadczeniaPracownika>" + OswiadczeniePracownika + "</IdOswiadczeniaPracownika>" +
			(wartosc == null ? "" : "<Wartosc>" + wartosc + "</Wartosc>") + "<Sekwencja>0</Sekwencja>" +
			(numer == null ? "" : "<ContainerItemNumber>" + numer + "</ContainerItemNumber>") + "<LiczbaLinii>0</LiczbaLinii></OswiadczeniePracownikaPola></OswiadczeniePracownikaPolaLista>";
	}

	[Fact]
	public void ZmianaHaslaZenderio_NoweHasloZapisane_StareISlabeOdrzucone() {
		// A short new password fails in the change job itself, and the old hash stays in place.
		Assert.Contains("Błąd w ZmianaHaslaZENDERIO", Zle(null, Pracownika("nazwaMetody", "ZmienHasloZENDERIO", "hasloUzytkownika", HasloZenderio, "hasloUzytkownikaNowe", "krotkie")));
		Assert.Contains("starego hasła", Zle(null, Pracownika("nazwaMetody", "ZmienHasloZENDERIO", "hasloUzytkownika", "Zle12345", "hasloUzytkownikaNowe", "Nowe.Haslo2")));
		Assert.Equal("True", Dobrze(null, Pracownika("nazwaMetody", "ZmienHasloZENDERIO", "hasloUzytkownika", HasloZenderio, "hasloUzytkownikaNowe", "Nowe.Haslo2")));
		// the caller sends the hash as VarChar(30)
		Assert.Equal(GardaRia.KOLKaP.Class.HashFunkcje.getHash("Nowe.Haslo2").Substring(0, 30), (string)Sql("SELECT HASLO FROM UZYTKOWNICY WHERE LOGIN = @l", "@l", Login));
		// After the change, the first password no longer counts as the old one.
		Assert.Contains("starego hasła", Zle(null, Pracownika("nazwaMetody", "ZmienHasloZENDERIO", "hasloUzytkownika", HasloZenderio, "hasloUzytkownikaNowe", "Trzecie.Haslo3")));
		Assert.Equal("True", Dobrze(null, Pracownika("nazwaMetody", "ZmienHasloZENDERIO", "hasloUzytkownika", "Nowe.Haslo2", "hasloUzytkownikaNowe", "Trzecie.Haslo3")));
		// a fresh ZENDERIO login with the changed password
		string parametry = "<parametryXml><rodzajAutoryzacji>ZENDERIO_2</rodzajAutoryzacji><connName>connString</connName></parametryXml>";
		Assert.Contains(Pracownik, Dobrze(parametry, "nazwaMetody", "FirmyUzytkownika", "loginUzytkownika", Login, "hasloUzytkownika", "Trzecie.Haslo3"), StringComparison.OrdinalIgnoreCase);
		// After two changes, the middle password must no longer log in.
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", Zle(parametry, "nazwaMetody", "FirmyUzytkownika", "loginUzytkownika", Login, "hasloUzytkownika", "Nowe.Haslo2"));
	}

	[Fact]
	public void ZmianaHaslaLdap_SlabeNoweHasloOdrzucone() {
		// ZmienHaslo goes without idFirmy (see Wykonaj). The job itself succeeds, and the
		// directory's refusal comes back in WynikLdap and KomunikatLdap.
		string dane = Dobrze(null, "nazwaMetody", "ZmienHaslo", "loginUzytkownika", Login, "hasloUzytkownika", HasloLdap, "hasloUzytkownikaNowe", "krotkie");
		Assert.Contains("<WynikLdap>false</WynikLdap>", dane);
		Assert.Contains("<KomunikatLdap>Błąd: ", dane);
	}

	[Fact]
	public void ZmianaHaslaLdap_NoweHasloWKatalogu_ZleStareOdrzucone() {
		// A wrong old password is reported inside daneXml, not as a failed job.
		string dane = Dobrze(null, "nazwaMetody", "ZmienHaslo", "loginUzytkownika", Login, "hasloUzytkownika", "Zle.Haslo9", "hasloUzytkownikaNowe", "Nowe.Ldap2");
		Assert.Contains("<WynikLdap>false</WynikLdap>", dane);
		Assert.Contains("stare hasło jest niepoprawne", dane);
		dane = Dobrze(null, "nazwaMetody", "ZmienHaslo", "loginUzytkownika", Login, "hasloUzytkownika", HasloLdap, "hasloUzytkownikaNowe", "Nowe.Ldap2");
		Assert.Contains("<WynikLdap>true</WynikLdap>", dane);
		Dobrze(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", "Nowe.Ldap2");
		// Once the directory holds the new password, the old one is refused at login.
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", Zle(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", HasloLdap));
	}

	[Fact]
	public void PrzypomnienieHasla_HasloTymczasoweWKataloguIMailu() {
		// The check value differs from the stored PESEL only by a space, and the reminder still
		// succeeds, sets a temporary password and queues a mail.
		string dane = Dobrze(null, "nazwaMetody", "PrzypomnienieHasla", "loginUzytkownika", Login, "idFirmyZENDERIO", Firma, "idKierownika", Kierownik,
			"poleSprawdzajace", "PESEL", "poleSprawdzajaceWartosc", "800517 12345", "flaga1", "true");
		Assert.Contains("<WynikLdap>true</WynikLdap>", dane);
		string tresc = (string)Sql("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE TRESC LIKE @l", "@l", "%" + Login + "%");
		// The temporary password is the token after "login: " up to the period in the mail text.
		// The ?? "" keeps Regex.Match from receiving null when no mail was found.
		string tymczasowe = Regex.Match(tresc ?? "", Login + ": (\\S+)\\.").Groups[1].Value;
		Assert.NotEqual("", tymczasowe);
		// The reminder replaced the directory password, so the original one no longer logs in.
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", Zle(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", HasloLdap));
		// the temporary password must be changed before the login
		Assert.Contains("Przed zalogowaniem należy zmienić hasło", Zle(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", tymczasowe));
		// Changing from the temporary password clears the requirement, and the next login
		// succeeds.
		Assert.Contains("<WynikLdap>true</WynikLdap>", Dobrze(null, "nazwaMetody", "ZmienHaslo", "loginUzytkownika", Login, "hasloUzytkownika", tymczasowe, "hasloUzytkownikaNowe", "Po.Przypomnieniu3"));
		Dobrze(null, "nazwaMetody", "FirmyUzytkownikaBezSprWygasniecia", "loginUzytkownika", Login, "hasloUzytkownika", "Po.Przypomnieniu3");
	}

	[Fact]
	public void DanaSprawdzajaca_Kierownicy_PrzypomnienieZBlednaDana() {
		// The field asked for comes from the company option ZMIANA_HASLA_POLE_SPRAWDZAJACE.
		Assert.Contains("<Pole>PESEL</Pole>", Dobrze(null, "nazwaMetody", "DanaSprawdzajaca", "loginUzytkownika", Login, "idFirmyZENDERIO", Firma));
		Assert.Contains("<Nazwisko>Kierownicza</Nazwisko>", Dobrze(null, "nazwaMetody", "KierownicyJednostek", "loginUzytkownika", Login, "idFirmyZENDERIO", Firma));
		string dane = Dobrze(null, "nazwaMetody", "PrzypomnienieHasla", "loginUzytkownika", Login, "idFirmyZENDERIO", Firma, "idKierownika", Kierownik,
			"poleSprawdzajace", "PESEL", "poleSprawdzajaceWartosc", "99999999999", "flaga1", "true");
		// A wrong PESEL fails the reminder inside daneXml.
		Assert.Contains("<WynikLdap>false</WynikLdap>", dane);
		Assert.Contains("jest niepoprawna", dane);
		// No mail is queued; null means the constructor's delete left no earlier mail behind
		// either.
		Assert.Null(Sql("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE TRESC LIKE @l", "@l", "%" + Login + "%"));
	}

	[Fact]
	public void Przekierowania() {
		// Przekierowania authenticates with the directory password and returns the address stored
		// for the login.
		Assert.Contains("<Email>jan.przekierowany@hr.local</Email>", Dobrze(null, "nazwaMetody", "Przekierowania", "loginUzytkownika", Login, "hasloUzytkownika", HasloLdap, "idFirmyZENDERIO", Firma));
	}
}
