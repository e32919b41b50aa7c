/*
 * Calls the Wykonaj method of a local SOAP web service with the parameters a client application
 * sends, and checks the printouts, lists and refusals it returns against rows written straight
 * into the KADRY database. The constructor runs before every test, because xUnit makes a new
 * instance for each one. It registers the application and its right, renews the 'www' session,
 * deletes every row tied to the fixed company, the employee or the 14b00000- id prefix, and
 * inserts one company, employee, unit, post and contract. Each test adds its own rows with Sql,
 * runs a job through Dobrze, Zle, Pdf or Xlsx, and searches the decoded text or XML.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using UglyToad.PdfPig;
using Xunit;

/// <summary>
/// GardaRia's printouts and lists through brineBex's Wykonaj (./start.sh brinebex, port 8084), called as
/// GardaRia's brineBex.Pobierz.PobierzPdfWs calls them: its application, the company key of brineBex's Web.config,
/// the company, the login hr_test_wydruki (db/14_brinebex_wydruki.sql) with its session 'www', the procedure's parameters as XML.
/// The data is put in KADRY here as HR_TEST.
/// </summary>
public class WykonajWydrukiTests {
	/// <summary>
	/// Endpoint of the SOAP service. Wykonaj posts every envelope here with SOAPAction
	/// LDAP_WS/Wykonaj.
	/// </summary>
	const string Adres = "http://127.0.0.1:8084/LDAP_WS/LDAP_WebService.asmx";
	/// <summary>
	/// Connection string for the KADRY database. Sql opens a new connection with it for each
	/// statement, both to seed rows and to read back what a job wrote.
	/// </summary>
	const string Kadry = "Server=127.0.0.1;Port=3306;Database=KADRY;User ID=HR_TEST;Password=Test.1234;SslMode=None;CharSet=utf8mb4";
	/// <summary>
	/// Application id and its plain password, sent as idAplikacji and haslo. The constructor
	/// registers this id in APLIKACJE with the stored password value the service checks against.
	/// </summary>
	const string Aplikacja = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13", HasloAplikacji = "ePaski2024";
	/// <summary>
	/// KthAlt goes out as idFirmy and is the key under which APLIKACJE_PRAWA grants Wykonaj. Login
	/// is the user whose 'www' session row the constructor rewrites.
	/// </summary>
	const string KthAlt = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10", Login = "hr_test_wydruki";
	/// <summary>
	/// Builds fixed GUID-shaped ids under one prefix, with n zero-padded to the last 12 digits:
	/// Id(7) ends in 000000000007. The constructor's LIKE '14b00000-%' cleanup depends on every
	/// test row using this prefix.
	/// </summary>
	static string Id(int n) { return "14b00000-0000-4000-8000-" + n.ToString("D12"); }
	/// <summary>
	/// Named ids for the seeded rows and the per-test rows. Tests take further numbers for extra
	/// rows: from Id(20) upward, Id(98) as an unknown session and Id(99) as the company's alternate
	/// key.
	/// </summary>
	static readonly string Firma = Id(1), Pracownik = Id(2), Umowa = Id(3), Mpz = Id(4), Stanowisko = Id(5), Sesja = Id(6),
		Ocena = Id(7), Rozwiazanie = Id(8), Nagroda = Id(9), Szkolenie = Id(10), Karta = Id(11), Wzor = Id(12), Specyfikacja = Id(13);

	/// <summary>
	/// Makes every test start from the same rows, so tests can insert rows with fixed ids again
	/// without clashing with earlier runs or with each other.
	/// </summary>
	public WykonajWydrukiTests() {
		// INSERT IGNORE keeps a registration row that already exists, so repeated runs do not
		// rewrite it.
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES (@P0, 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)", Aplikacja);
		// Grants the application Wykonaj under KthAlt. AplikacjaBezPrawaOdmawia deletes this row
		// and puts it back in its finally block.
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, @P1, 'Wykonaj')", KthAlt, Aplikacja);
		// REPLACE makes Sesja the current 'www' session of the login.
		// WydrukBezAktualnejSesjiOdmawia sends a different id, which must be refused.
		Sql("REPLACE INTO UZYTK_SESJE (LOGIN, RODZAJ, ID_SESJI) VALUES (@P0, 'www', @P1)", Login, Sesja);
		// Tables keyed by the company are emptied by ID_FIRMY. The table name is joined into the
		// text because a query parameter cannot stand for an identifier.
		foreach (string t in new[] { "FIRMY", "PRACOWNICY", "MPZ", "STANOWISKA", "OCENA_OCENY", "AK_KARY_NAGRODY", "SZKOLENIA_PRACOWNICY", "KARTY_EWIDENCJI_OBECNOSCI", "S_WZOROW_DOKUMENTOW", "SPECYFIKACJE", "AK_ROZWIAZANIA_UMOWY_ZLECENIE", "OBIEGOWKI", "S_UMOW", "BADANIA_SKIEROWANIA" })
			Sql("DELETE FROM " + t + " WHERE ID_FIRMY = @P0", Firma);
		// Tables keyed by the employee are emptied by ID_PRACOWNIKA. This also removes the
		// contract, so changes a test made, such as the new KWOTA in UmowaODzieloPdf_KwotaSlownie,
		// do not carry over.
		foreach (string t in new[] { "UMOWY", "OCENA_ZADANIA", "HARM_BLEDY", "URLOPY_STANY", "WNIOSKI_POLECENIE_NADGODZIN", "BADANIA_LEKARSKIE", "WNIOSKI_O_ODBIOR_NADGODZIN", "PPK_WNIOSKI" })
			Sql("DELETE FROM " + t + " WHERE ID_PRACOWNIKA = @P0", Pracownik);
		// Each string holds a table and its key column, so the statement reads DELETE FROM table
		// WHERE column LIKE '14b00000-%'. This clears child rows whose parent ids come from Id.
		foreach (string t in new[] { "OCENA_OCENY_KRYTERIA WHERE ID_OCENY", "POROZUMIENIA_URLOPOWE WHERE ID_UMOWY", "UMOWY_PODNOSZENIE_KWALIFIKACJI WHERE ID_UMOWY",
			"KARTY_EWIDENCJI_OBECNOSCI_DNI WHERE ID_KARTY", "S_WZOROW_DOKUMENTOW_SEKCJE WHERE ID_WZORU", "S_WZOROW_DOKUMENTOW_KONFIG WHERE ID_WZORU",
			"SPECYFIKACJE_SKLADNIKI WHERE ID_SPECYFIKACJI", "WNIOSKI_POLECENIE_NADGODZIN_GODZINY WHERE ID_WNIOSKU", "WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY WHERE ID_WNIOSKU" })
			Sql("DELETE FROM " + t + " LIKE '14b00000-%'");

		// The company's ID_KTH_ALT is Id(99), not the KthAlt sent as idFirmy. The company's own id
		// travels as idFirmyZENDERIO. Its NIP is the buyer's NIP that the FA XML test expects in
		// Podmiot2.
		Sql("INSERT INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA, ADRES, MIEJSCOWOSC, NIP) VALUES (@P0, @P1, 'Firma Wydruków', 'ul. Krótka 2', 'Kraków', '6760000000')", Firma, Id(99));
		// The surname and e-mail are the values most printout tests and the address-book CSV look
		// for.
		Sql("INSERT INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, EMAIL) VALUES (@P0, @P1, 'Zenon', 'Wydrukowski', '75030312345', 'zenon.wydrukowski@hr.local')", Pracownik, Firma);
		Sql("INSERT INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Dział Druku')", Mpz, Firma);
		Sql("INSERT INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Drukarz')", Stanowisko, Firma);
		// The single contract: a PRACA contract that ends 2030-12-31, so
		// UmowyKonczaceSiePobierzPdf finds it in December 2030. Its KWOTA 4321.09 and PRZEDMIOT
		// are checked by the contract printouts.
		Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ, NAZWA_UMOWY, KWOTA, PRZEDMIOT) " +
			"VALUES (@P0, @P1, 'PRACA', '2023-02-01', '2030-12-31', @P2, @P3, 'Umowa o pracę 14/2023', 4321.09, 'Projekt okładki')", Umowa, Pracownik, Stanowisko, Mpz);
		// A company contract-kind entry with code PRACA, marked as the default and as employment.
		// It is removed with the other company rows by ID_FIRMY.
		Sql("INSERT INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, PRACA) VALUES (@P0, @P1, 'PRACA', 'Umowa o pracę', 'T', 'T')", Id(60), Firma);
	}

	static object Sql(string sql, params object[] arg) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i < arg.Length; i++)
				cmd.Parameters.AddWithValue("@P" + i, arg[i]);
			return cmd.ExecuteScalar();
		}
	}

	/// <summary>Wykonaj as GardaRia's Pobierz.PobierzPdfWs sends it; the other pairs (name, value) replace or add parameters.</summary>
	static int Wykonaj(out string dane, out string blad, string nazwaMetody, string parametryProceduryXml, params string[] inne) {
		// Defaults as a flat list, with names at even positions and values at odd ones.
		// poleSprawdzajace defaults to 'www'.
		var pary = new[] { "idAplikacji", Aplikacja, "haslo", HasloAplikacji, "nazwaMetody", nazwaMetody, "idFirmy", KthAlt, "idFirmyZENDERIO", Firma,
			"loginUzytkownika", Login, "idSesji", Sesja, "parametryProceduryXml", parametryProceduryXml, "poleSprawdzajace", "www" }.ToList();
		// An override whose name sits at an even index replaces that value; otherwise the pair is
		// appended. Example: inne = {"idSesji", Id(98)} finds idSesji at index 12, so index 13
		// takes Id(98). The even check stops a name that equals some value from overwriting the
		// wrong slot. A trailing odd item is ignored.
		for (int i = 0; i + 1 < inne.Length; i += 2) {
			int j = pary.IndexOf(inne[i]);
			if (j >= 0 && j % 2 == 0) pary[j + 1] = inne[i + 1]; else pary.AddRange(new[] { inne[i], inne[i + 1] });
		}
		// Builds the inner ParametryMetody XML. A null value drops the whole pair, which is how
		// Dobrze(..., null) and Zle(..., null) send no parametryProceduryXml at all. Values are
		// HTML-encoded; names are not.
		var p = new StringBuilder("<ParametryMetody>");
		for (int i = 0; i + 1 < pary.Count; i += 2)
			if (pary[i + 1] != null)
				p.Append("<ParametrMetody><Nazwa>" + pary[i] + "</Nazwa><Wartosc>" + WebUtility.HtmlEncode(pary[i + 1]) + "</Wartosc></ParametrMetody>");
		p.Append("</ParametryMetody>");
		// The inner XML is encoded once more as the text of <parametry>, so the service receives
		// it as a string and not as child elements. deneWejscioweXml is sent empty.
		string koperta = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
			"<Wykonaj xmlns=\"LDAP_WS\"><parametry>" + WebUtility.HtmlEncode(p.ToString()) + "</parametry><deneWejscioweXml></deneWejscioweXml></Wykonaj></soap:Body></soap:Envelope>";
		var zadanie = (HttpWebRequest)WebRequest.Create(Adres);
		zadanie.Method = "POST";
		// Allows up to 180 seconds before the request fails.
		zadanie.Timeout = 180000;
		zadanie.ContentType = "text/xml; charset=utf-8";
		zadanie.Headers.Add("SOAPAction", "\"LDAP_WS/Wykonaj\"");
		byte[] tresc = Encoding.UTF8.GetBytes(koperta);
		using (var s = zadanie.GetRequestStream()) s.Write(tresc, 0, tresc.Length);
		string odpowiedz;
		// GetResponse throws a WebException on an HTTP error status, so a SOAP fault ends the test
		// here and is never parsed.
		using (var o = zadanie.GetResponse())
		using (var r = new StreamReader(o.GetResponseStream(), Encoding.UTF8))
			odpowiedz = r.ReadToEnd();
		// Results are cut out of the raw response with regexes instead of an XML parser.
		// Singleline lets the lazy group span line breaks, and HtmlDecode undoes the entity
		// escaping of the element text. A missing element gives an empty string, because a failed
		// match's group value is empty.
		dane = WebUtility.HtmlDecode(Regex.Match(odpowiedz, "<daneXml>(.*?)</daneXml>", RegexOptions.Singleline).Groups[1].Value);
		blad = WebUtility.HtmlDecode(Regex.Match(odpowiedz, "<komunikatBledu>(.*?)</komunikatBledu>", RegexOptions.Singleline).Groups[1].Value);
		// The return code must be present: without WykonajResult the empty group makes int.Parse
		// throw. Callers treat 0 as success and 1 as refusal.
		return int.Parse(Regex.Match(odpowiedz, "<WykonajResult>(\\d+)</WykonajResult>").Groups[1].Value);
	}

	/// <summary>
	/// Asserts return code 0 with komunikatBledu as the failure message, and returns daneXml for
	/// the test to inspect.
	/// </summary>
	static string Dobrze(string nazwaMetody, string parametryProceduryXml, params string[] inne) {
		string dane, blad;
		Assert.True(Wykonaj(out dane, out blad, nazwaMetody, parametryProceduryXml, inne) == 0, blad);
		return dane;
	}

	/// <summary>
	/// Asserts return code exactly 1 and returns the error text, which tests search with Contains.
	/// </summary>
	static string Zle(string nazwaMetody, string parametryProceduryXml, params string[] inne) {
		string dane, blad;
		Assert.Equal(1, Wykonaj(out dane, out blad, nazwaMetody, parametryProceduryXml, inne));
		return blad;
	}

	/// <summary>The text of the PDF that a job sends back as base64.</summary>
	static string Pdf(string nazwaMetody, string parametryProceduryXml) {
		// A job returns its file in daneXml as base64. The first four bytes must be the PDF
		// signature before PdfPig opens the bytes.
		byte[] pdf = Convert.FromBase64String(Dobrze(nazwaMetody, parametryProceduryXml));
		Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
		// Words from all pages are joined with single spaces. A multiword phrase is found only
		// when PdfPig yields its words next to each other. Tests replace ',' with '.' before
		// looking for decimals, so either decimal separator passes.
		using (var dokument = PdfDocument.Open(pdf))
			return string.Join(" ", dokument.GetPages().SelectMany(s => s.GetWords()).Select(w => w.Text));
	}

	/// <summary>The text of the sheet of the XLSX file that a job sends back as base64.</summary>
	static string Xlsx(string nazwaMetody, string parametryProceduryXml) {
		byte[] plik = Convert.FromBase64String(Dobrze(nazwaMetody, parametryProceduryXml));
		// An XLSX file is a ZIP archive. The text of every .xml entry is concatenated, so a value
		// is found whether it sits in a sheet or in the shared strings part.
		using (var zip = new ZipArchive(new MemoryStream(plik)))
			return string.Join(" ", zip.Entries.Where(e => e.FullName.EndsWith(".xml")).Select(e => new StreamReader(e.Open()).ReadToEnd()));
	}

	/// <summary>
	/// Wraps pairs as &lt;klasa&gt;&lt;name&gt;value&lt;/name&gt;...&lt;/klasa&gt;, encoding values
	/// but not names and skipping an odd trailing item. Xml("P", "IdUmowy", "x") gives
	/// &lt;P&gt;&lt;IdUmowy&gt;x&lt;/IdUmowy&gt;&lt;/P&gt;.
	/// </summary>
	static string Xml(string klasa, params string[] pola) {
		var x = new StringBuilder("<" + klasa + ">");
		for (int i = 0; i + 1 < pola.Length; i += 2) x.Append("<" + pola[i] + ">" + WebUtility.HtmlEncode(pola[i + 1]) + "</" + pola[i] + ">");
		return x.Append("</" + klasa + ">").ToString();
	}

	static string DsLdap(string tabela, params string[] pola) {
		// Builds a one-row <DsLDAP><tabela>...</tabela></DsLDAP> dataset and base64-encodes its
		// UTF-8 bytes. The mail-group jobs take this form in DsLdapXml.
		return Convert.ToBase64String(Encoding.UTF8.GetBytes("<DsLDAP>" + Xml(tabela, pola) + "</DsLDAP>"));
	}

	[Fact]
	public void OcenaPobierzPdf_KryteriaIZadania() {
		Sql("INSERT INTO OCENA_OCENY (ID_OCENY, ID_FIRMY, ID_PRACOWNIKA, DATA_OCENY, OCENIAJACY) VALUES (@P0, @P1, @P2, '2024-06-28', 'Anna Oceniająca')", Ocena, Firma, Pracownik);
		Sql("INSERT INTO OCENA_OCENY_KRYTERIA (ID_KRYTERIUM, ID_OCENY, SEKWENCJA, KRYTERIUM, OCENA, UZASADNIENIE) VALUES (@P0, @P1, 1, 'Komunikatywność', 4.5, 'Sprawna współpraca')", Id(20), Ocena);
		Sql("INSERT INTO OCENA_ZADANIA (ID_ZADANIA, ID_PRACOWNIKA, ROK, MIESIAC, NAZWA, OPIS, OCENA) VALUES (@P0, @P1, 2024, 6, 'Katalog jesienny', 'Skład 48 stron', 5)", Id(21), Pracownik);
		// Rok 2024 and Miesiac 6 match the ROK and MIESIAC of the task row, so the task prints
		// next to the assessment's criterion.
		string tekst = Pdf("OcenaPobierzPdf", Xml("OcenaParametry", "IdOceny", Ocena, "IdPracownika", Pracownik, "Rok", "2024", "Miesiac", "6"));
		Assert.Contains("Komunikatywność", tekst);
		// OCENA 4.5 must appear with two decimals as 4.50.
		Assert.Contains("4.50", tekst.Replace(',', '.'));
		Assert.Contains("Katalog jesienny", tekst);
		Assert.Contains("Skład 48 stron", tekst);
	}

	[Fact]
	public void PorozumienieOWykorzystaniuUrlopuPobierzPdf() {
		// 13.5 days must print as 13.50.
		Sql("INSERT INTO POROZUMIENIA_URLOPOWE (ID_UMOWY, DATA_POROZUMIENIA, DNI_URLOPU, TERMIN_WYKORZYSTANIA) VALUES (@P0, '2024-05-06', 13.5, '2024-09-30')", Umowa);
		string tekst = Pdf("PorozumienieOWykorzystaniuUrlopuPobierzPdf", Xml("PorozumienieOWykorzystaniuUrlopuParametry", "IdUmowy", Umowa));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("13.50", tekst.Replace(',', '.'));
	}

	[Fact]
	public void UmowaOPodnoszeniuKwalifikacjiPdf() {
		Sql("INSERT INTO UMOWY_PODNOSZENIE_KWALIFIKACJI (ID_UMOWY, RODZAJ_KSZTALCENIA, KOSZT, OKRES_ODPRACOWANIA_MIESIACE) VALUES (@P0, 'Studia podyplomowe z poligrafii', 8765.43, 24)", Umowa);
		string tekst = Pdf("UmowaOPodnoszeniuKwalifikacjiPdf", Xml("UmowaOPodnoszeniuKwalifikacjiParametry", "IdUmowy", Umowa));
		Assert.Contains("Studia podyplomowe z poligrafii", tekst);
		// KOSZT 8765.43 must print in full.
		Assert.Contains("8765.43", tekst.Replace(',', '.'));
	}

	[Fact]
	public void UmowaODzieloPdf_KwotaSlownie() {
		// WydrukUmowy true and WydrukRachunku false print the contract alone. Spaces are removed
		// before looking for 4321, so a grouped amount such as '4 321' still matches.
		string tekst = Pdf("UmowaODzieloPdf", Xml("UmowaODzieloParametry", "IdUmowy", Umowa, "WydrukUmowy", "true", "WydrukRachunku", "false"));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("4321", tekst.Replace(" ", ""));
		// With KWOTA set to 1001.00, the printout must spell the amount out in words, grosze
		// included.
		Sql("UPDATE UMOWY SET KWOTA = 1001.00 WHERE ID_UMOWY = @P0", Umowa);
		tekst = Pdf("UmowaODzieloPdf", Xml("UmowaODzieloParametry", "IdUmowy", Umowa, "WydrukUmowy", "true", "WydrukRachunku", "false"));
		Assert.Contains("jeden tysiąc jeden złotych zero groszy", tekst);
	}

	[Fact]
	public void ZmianaWarunkowPobierzPdf() {
		// The post and unit names come through the contract's ID_STANOWISKA and ID_MPZ.
		string tekst = Pdf("ZmianaWarunkowPobierzPdf", Xml("ZmianaWarunkowParametry", "IdUmowy", Umowa, "Typ", "1", "AneksNaglowek", "Aneks nr 3"));
		Assert.Contains("Drukarz", tekst);
		Assert.Contains("Dział Druku", tekst);
	}

	[Fact]
	public void RozwiazanieUmowyZleceniePdf() {
		Sql("INSERT INTO AK_ROZWIAZANIA_UMOWY_ZLECENIE (ID_ROZWIAZANIA, ID_FIRMY, ID_UMOWY, DATA_ROZWIAZANIA, SPOSOB) VALUES (@P0, @P1, @P2, '2024-07-15', 'za porozumieniem stron')", Rozwiazanie, Firma, Umowa);
		// The printout is chosen by IdRozwiazania alone. The sheet must carry the way of
		// termination and its ISO date.
		string tekst = Pdf("RozwiazanieUmowyZleceniePdf", Xml("RozwiazanieUmowyZlecenieParametry", "IdRozwiazania", Rozwiazanie));
		Assert.Contains("za porozumieniem stron", tekst);
		Assert.Contains("2024-07-15", tekst);
	}

	[Fact]
	public void KartaObiegowaPobierzPdf() {
		// The constructor clears AK_ROZWIAZANIA_UMOWY_ZLECENIE, so this test has no termination
		// row for Rozwiazanie. Only data that come through the contract are checked.
		string tekst = Pdf("KartaObiegowaPobierzPdf", Xml("KartaObiegowaParametry", "IdUmowy", Umowa, "IdRozwiazania", Rozwiazanie));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("Dział Druku", tekst);
	}

	[Fact]
	public void NagrodaPobierzPdf() {
		Sql("INSERT INTO AK_KARY_NAGRODY (ID_KARY_NAGRODY, ID_FIRMY, ID_PRACOWNIKA, RODZAJ, KWOTA, UZASADNIENIE, DATA) VALUES (@P0, @P1, @P2, 'Nagroda', 1500.25, 'Terminowe wydanie katalogu', '2024-04-30')", Nagroda, Firma, Pracownik);
		string tekst = Pdf("NagrodaPobierzPdf", Xml("NagrodaParametry", "IdKaryNagrody", Nagroda));
		Assert.Contains("Terminowe wydanie katalogu", tekst);
		// KWOTA 1500.25 is compared after the decimal separator is normalized.
		Assert.Contains("1500.25", tekst.Replace(',', '.'));
	}

	[Fact]
	public void SzkoleniaWydrukiPdf_Oswiadczenie() {
		Sql("INSERT INTO SZKOLENIA_PRACOWNICY (ID_SZKOLENIA_PRACOWNIKA, ID_FIRMY, ID_PRACOWNIKA, NAZWA, STATUS, DATA_DO) VALUES (@P0, @P1, @P2, 'Szkolenie okresowe BHP', 'ZAK', '2025-03-31')", Szkolenie, Firma, Pracownik);
		// Rodzaj picks the training printout. RptSzkolenieOswiadczenie prints the statement for
		// the training row seeded above.
		string tekst = Pdf("SzkoleniaWydrukiPdf", Xml("SzkoleniaWydrukiParametry", "IdSzkolenia", Szkolenie, "Rodzaj", "RptSzkolenieOswiadczenie"));
		Assert.Contains("Szkolenie okresowe BHP", tekst);
		Assert.Contains("Wydrukowski", tekst);
	}

	[Fact]
	public void HarmBledyPobierzPdf_IZbiorczo() {
		Sql("INSERT INTO HARM_BLEDY (ID_PRACOWNIKA, DATA, OPIS) VALUES (@P0, '2024-03-11', 'Przekroczona dobowa norma czasu pracy')", Pracownik);
		string tekst = Pdf("HarmBledyPobierzPdf", Xml("HarmBledyParametry", "IdPracownika", Pracownik, "Rok", "2024", "Miesiac", "3"));
		Assert.Contains("Przekroczona dobowa norma czasu pracy", tekst);
		// The summary job takes its employees as an XML list inside PracownicyXml. Xml encodes
		// that list, so the service receives it as text to parse.
		tekst = Pdf("HarmBledyZbiorczoPobierzPdf", Xml("HarmBledyZbiorczoParametry", "PracownicyXml", "<PRACOWNICY><ID_PRACOWNIKA>" + Pracownik + "</ID_PRACOWNIKA></PRACOWNICY>", "Rok", "2024", "Miesiac", "3"));
		Assert.Contains("Przekroczona dobowa norma czasu pracy", tekst);
		Assert.Contains("Wydrukowski", tekst);
	}

	[Fact]
	public void KartaEwidencjiObecnosciPobierzPdf() {
		Sql("INSERT INTO KARTY_EWIDENCJI_OBECNOSCI (ID_KARTY, ID_FIRMY, ID_PRACOWNIKA, ROK, MIESIAC, STATUS) VALUES (@P0, @P1, @P2, 2024, 2, 'ZAT')", Karta, Firma, Pracownik);
		// Two day rows in one INSERT reuse @P0: day 1 with 7.75 hours and day 2 as an absence.
		Sql("INSERT INTO KARTY_EWIDENCJI_OBECNOSCI_DNI (ID_KARTY, DZIEN, GODZINY, ABSENCJA) VALUES (@P0, 1, 7.75, NULL), (@P0, 2, 0, 'Urlop wypoczynkowy')", Karta);
		string tekst = Pdf("KartaEwidencjiObecnosciPobierzPdf", Xml("KartaEwidencjiObecnosciParametry", "NazwaFirmy", "Firma Wydruków", "IdKarty", Karta));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("7.75", tekst.Replace(',', '.'));
		Assert.Contains("Urlop wypoczynkowy", tekst);
	}

	[Fact]
	public void WzorDokumentuPdf_ZnacznikiZUmowy() {
		Sql("INSERT INTO S_WZOROW_DOKUMENTOW (ID_WZORU, ID_FIRMY, KOD, NAZWA) VALUES (@P0, @P1, 'ZAS', 'Zaświadczenie')", Wzor, Firma);
		Sql("INSERT INTO S_WZOROW_DOKUMENTOW_SEKCJE (ID_SEKCJI, ID_WZORU, SEKWENCJA, TRESC) VALUES (@P0, @P1, 1, 'Zaświadcza się, że [NAZWISKO] pracuje jako [STANOWISKO] od [DATA_OD].')", Id(30), Wzor);
		Sql("INSERT INTO S_WZOROW_DOKUMENTOW_KONFIG (ID_WZORU, SYMBOL, POLE) VALUES (@P0, '[NAZWISKO]', 'NAZWISKO'), (@P0, '[STANOWISKO]', 'STANOWISKO'), (@P0, '[DATA_OD]', 'DATA_OD')", Wzor);
		string tekst = Pdf("WzorDokumentuPdf", Xml("WzorDokumentuParametry", "IdUmowy", Umowa, "IdWzoru", Wzor));
		// The section's bracketed markers are mapped by KONFIG to contract columns. The expected
		// sentence shows all three replaced, with DATA_OD written as yyyy-MM-dd.
		Assert.Contains("Zaświadcza się, że Wydrukowski pracuje jako Drukarz od 2023-02-01.", tekst);
	}

	[Fact]
	public void FakturyPobierzPdf_ISpecyfikacjePobierzPdf() {
		Sql("INSERT INTO SPECYFIKACJE (ID_SPECYFIKACJI, ID_FIRMY, ID_UMOWY, NUMER, DATA_WYSTAWIENIA, SPRZEDAWCA, NABYWCA) VALUES (@P0, @P1, @P2, 'FV/14/2024', '2024-08-01', 'Zenon Wydrukowski', 'Firma Wydruków')", Specyfikacja, Firma, Umowa);
		Sql("INSERT INTO SPECYFIKACJE_SKLADNIKI (ID_SPECYFIKACJI, SEKWENCJA, NAZWA, ILOSC, CENA, WARTOSC) VALUES (@P0, 1, 'Skład tekstu', 10, 120.5, 1205), (@P0, 2, 'Korekta', 2, 80, 160)", Specyfikacja);
		string tekst = Pdf("FakturyPobierzPdf", Xml("FakturyParametry", "IdSpecyfikacji", Specyfikacja, "RodzajWydruku", "FAKTURA"));
		Assert.Contains("FV/14/2024", tekst);
		// The line values 1205 + 160 give the 1365 the invoice must show.
		Assert.Contains("1365", tekst);
		tekst = Pdf("SpecyfikacjePobierzPdf", Xml("FakturyParametry", "IdSpecyfikacji", Specyfikacja, "RodzajWydruku", "SZCZEGOLOWA"));
		Assert.Contains("Skład tekstu", tekst);
		Assert.Contains("Korekta", tekst);
		// the summary prints the sums as decimals, like the detailed one
		tekst = Pdf("SpecyfikacjePobierzPdf", Xml("FakturyParametry", "IdSpecyfikacji", Specyfikacja, "RodzajWydruku", "SUMARYCZNA"));
		// The summary prints each line as name; ILOSC: n; WARTOSC: n with two decimals. \b stops
		// 1205.00 from also matching a longer number.
		Assert.Matches(@"Skład tekstu; ILOSC: 10\.00; WARTOSC: 1205\.00\b", tekst);
	}

	[Fact]
	public void FakturyPobierzFAxml_EFakturaFA3() {
		string spec = Id(71);
		// The employee is the seller here. The NIP written with dashes must come out as the ten
		// digits 5551234567 in Podmiot1.
		Sql("UPDATE PRACOWNICY SET NIP = '555-123-45-67', ULICA = 'Długa', NR_DOMU = '5', KOD_POCZTOWY = '30-001', MIEJSCOWOSC = 'Kraków' WHERE ID_PRACOWNIKA = @P0", Pracownik);
		// REPLACE, because S_STAWEK_VAT is not among the tables the constructor clears and the row
		// may survive a former run.
		Sql("REPLACE INTO S_STAWEK_VAT (ID_STAWKI, ID_FIRMY, KOD, NAZWA, STAWKA) VALUES (@P0, @P1, '23%', 'Podstawowa', 23)", Id(70), Firma);
		Sql("INSERT INTO SPECYFIKACJE (ID_SPECYFIKACJI, ID_FIRMY, ID_UMOWY, NUMER, DATA_WYSTAWIENIA, DATA_SPRZEDAZY, ID_STAWKI) VALUES (@P0, @P1, @P2, 'FV/FA/2024', '2024-09-02', '2024-08-31', @P3)", spec, Firma, Umowa, Id(70));
		Sql("INSERT INTO SPECYFIKACJE_SKLADNIKI (ID_SPECYFIKACJI, SEKWENCJA, NAZWA, ILOSC, CENA, WARTOSC) VALUES (@P0, 1, 'Skład tekstu', 10, 120.5, 1205), (@P0, 2, 'Korekta', 2, 80, 160)", spec);
		var fa = System.Xml.Linq.XDocument.Parse(Dobrze("FakturyPobierzFAxml", Xml("FakturyParametry", "IdSpecyfikacji", spec)));
		// The FA (3) schema namespace; every element lookup below is qualified with it.
		System.Xml.Linq.XNamespace ns = "http://crd.gov.pl/wzor/2025/06/25/13775/";
		// Returns the value of the first element with that local name anywhere in the document,
		// and throws if there is none.
		Func<string, string> pole = n => fa.Descendants(ns + n).First().Value;
		Assert.Equal(ns + "Faktura", fa.Root.Name);
		Assert.Equal("FA (3)", fa.Root.Element(ns + "Naglowek").Element(ns + "KodFormularza").Attribute("kodSystemowy").Value);
		Assert.Equal("FV/FA/2024", pole("P_2"));
		Assert.Equal("2024-09-02", pole("P_1"));
		Assert.Equal("5551234567", fa.Root.Element(ns + "Podmiot1").Descendants(ns + "NIP").First().Value);
		Assert.Equal("Zenon Wydrukowski", fa.Root.Element(ns + "Podmiot1").Descendants(ns + "Nazwa").First().Value);
		Assert.Equal("6760000000", fa.Root.Element(ns + "Podmiot2").Descendants(ns + "NIP").First().Value);
		// Net 1205 + 160 = 1365.00; VAT at 23% of 1365 = 313.95; gross 1365 + 313.95 = 1678.95.
		Assert.Equal("1365.00", pole("P_13_1"));
		Assert.Equal("313.95", pole("P_14_1"));
		Assert.Equal("1678.95", pole("P_15"));
		// Lines must come out in SEKWENCJA order, with the item names in P_7.
		Assert.Equal(new[] { "Skład tekstu", "Korekta" }, fa.Descendants(ns + "FaWiersz").Select(w => w.Element(ns + "P_7").Value));
		Assert.Equal("120.50", fa.Descendants(ns + "FaWiersz").First().Element(ns + "P_9A").Value);
		// Id(72) has no specification, so the job reports that no data came back. A null
		// parametryProceduryXml drops the parameter and is refused before any query runs.
		Assert.Contains("Nie zwrócono żadnych danych", Zle("FakturyPobierzFAxml", Xml("FakturyParametry", "IdSpecyfikacji", Id(72))));
		Assert.Contains("Nie podano parametryProceduryXml", Zle("FakturyPobierzFAxml", null));
	}

	[Fact]
	public void WykorzystanieUrlopowPobierzPdf_IXlsx() {
		// The expected 19 equals DNI_BIEZACY 26 plus DNI_ZALEGLY 4 minus DNI_WYK 11.
		Sql("INSERT INTO URLOPY_STANY (ID_PRACOWNIKA, ROK, DNI_BIEZACY, DNI_ZALEGLY, DNI_WYK) VALUES (@P0, 2024, 26, 4, 11)", Pracownik);
		// The same parameters serve both the PDF job and the XLSX job.
		string parametry = Xml("WykorzystanieUrlopowParametry", "RokOd", "2024", "RokDo", "2024", "IdPracownika", Pracownik, "PokazWykorzystany", "true", "NazwaFirmy", "Firma Wydruków");
		string tekst = Pdf("WykorzystanieUrlopowPobierzPdf", parametry);
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("19", tekst);
		Assert.Contains("Wydrukowski", Xlsx("WykorzystanieUrlopowPobierzXlsx", parametry));
	}

	[Fact]
	public void RozliczenieNadgodzinPdf_IXlsx() {
		Sql("INSERT INTO WNIOSKI_POLECENIE_NADGODZIN (ID_WNIOSKU, ID_PRACOWNIKA, STATUS) VALUES (@P0, @P1, 'ZAT')", Id(40), Pracownik);
		// 16:00 to 19:30 is 210 minutes, which is 3.5 hours, expected as 3.50.
		Sql("INSERT INTO WNIOSKI_POLECENIE_NADGODZIN_GODZINY (ID_GODZINY, ID_WNIOSKU, DATA_OD, DATA_DO, RODZAJ, MINUTY) VALUES (@P0, @P1, '2024-05-10 16:00', '2024-05-10 19:30', 'NAD', 210)", Id(41), Id(40));
		string parametry = Xml("RozliczenieNadgodzinParametry", "IdPracownika", Pracownik, "Rok", "2024", "Miesiac", "5");
		string tekst = Pdf("RozliczenieNadgodzinPdf", parametry);
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("3.50", tekst.Replace(',', '.'));
		Assert.Contains("Wydrukowski", Xlsx("RozliczenieNadgodzinXlsx", parametry));
	}

	[Fact]
	public void GrupyMailowePracownikaPobierzPdf_IXlsx() {
		// The group list is passed in as a one-row S_GRUP_MAILOWYCH dataset, so the database holds
		// no group rows for it.
		string parametry = Xml("GrupyMailowePracownikaParametry", "DsLdapXml", DsLdap("S_GRUP_MAILOWYCH", "NAZWA", "Drukarnia", "EMAIL", "drukarnia@hr.local"), "Nazwisko", "Wydrukowski", "Imie", "Zenon");
		string tekst = Pdf("GrupyMailowePracownikaPobierzPdf", parametry);
		// The printout writes the surname before the first name.
		Assert.Contains("Wydrukowski Zenon", tekst);
		Assert.Contains("drukarnia@hr.local", tekst);
		Assert.Contains("drukarnia@hr.local", Xlsx("GrupyMailowePracownikaPobierzXlsx", parametry));
	}

	[Fact]
	public void PracownicyWGrupieMailowejPobierzPdf_IXlsx() {
		// The employee row comes from the dataset and Grupa only names the group, so both values
		// must appear in the output.
		string parametry = Xml("PracownicyWGrupieMailowejParametry", "DsLdapXml", DsLdap("PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST", "NAZWISKO", "Wydrukowski", "IMIE", "Zenon", "JEDNOSTKA", "Dział Druku"), "Grupa", "drukarnia");
		string tekst = Pdf("PracownicyWGrupieMailowejPobierzPdf", parametry);
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("drukarnia", tekst);
		Assert.Contains("Wydrukowski", Xlsx("PracownicyWGrupieMailowejPobierzXlsx", parametry));
	}

	[Fact]
	public void KsiazkaAdresowaPobierzCsv_FrazaWybieraPracownikow() {
		// This job takes no procedure XML. The search phrase travels in poleSprawdzajace in place
		// of 'www', and 'Wydruk' is part of the seeded surname.
		string csv = Encoding.UTF8.GetString(Convert.FromBase64String(Dobrze("KsiazkaAdresowaPobierzCsv", null, "poleSprawdzajace", "Wydruk")));
		// Semicolon-separated CSV with a header row, decoded from base64 and UTF-8.
		Assert.Contains("NAZWISKO;IMIE;JEDNOSTKA;STANOWISKO;EMAIL", csv);
		Assert.Contains("Wydrukowski;Zenon;Dział Druku;Drukarz;zenon.wydrukowski@hr.local", csv);
		// A phrase matching nobody must leave the employee out.
		csv = Encoding.UTF8.GetString(Convert.FromBase64String(Dobrze("KsiazkaAdresowaPobierzCsv", null, "poleSprawdzajace", "Nikogo Takiego")));
		Assert.DoesNotContain("Wydrukowski", csv);
	}

	[Fact]
	public void ObiegowkiPrzeterminowanePobierzPdf() {
		// An open exit-sheet row (status WPR) tied to the contract, with a termination date in the
		// past.
		Sql("INSERT INTO OBIEGOWKI (ID_OBIEGOWKI, ID_FIRMY, ID_PRACOWNIKA, ID_UMOWY, DATA_ROZWIAZANIA, STATUS) VALUES (@P0, @P1, @P2, @P3, '2024-01-31', 'WPR')", Id(50), Firma, Pracownik, Umowa);
		string tekst = Pdf("ObiegowkiPrzeterminowanePobierzPdf", Xml("ObiegowkiPrzeterminowaneParametry", "idMpz", Mpz, "przeterminowane", "T"));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("2024", tekst);
	}

	[Fact]
	public void PracownicyEmaile() {
		// A self-closing root element carries the parameter class with no fields.
		string dane = Dobrze("PracownicyEmaile", "<PracownicyEmaileParametry />");
		Assert.Contains("zenon.wydrukowski@hr.local", dane);
		Assert.Contains("Drukarz", dane);
	}

	[Fact]
	public void UmowyPracownikow2() {
		// The dataset name must appear as an element in the returned XML.
		Assert.Contains("<UmowyPracownikow2", Dobrze("UmowyPracownikow2", null));
	}

	[Fact]
	public void WersjaWebservice() {
		// The version must be four dot-separated numbers and nothing else.
		Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", Dobrze("WersjaWebservice", null));
	}

	[Fact]
	public void BadaniaLekarskiePobierzPdf_KonczaceSieWOkresie() {
		// The birth date is set so the medical printout can show it next to the exam.
		Sql("UPDATE PRACOWNICY SET DATA_URODZENIA = '1975-03-03' WHERE ID_PRACOWNIKA = @P0", Pracownik);
		Sql("INSERT INTO BADANIA_LEKARSKIE (ID_BADANIA, ID_PRACOWNIKA, NAZWA, BADANIA_OD, BADANIA_DO) VALUES (@P0, @P1, 'Okresowe badanie lekarskie', '2023-02-01', '2026-01-31')", Id(61), Pracownik);
		// The period covers the exam's end date 2026-01-31. Dates travel as ISO date-times with a
		// zero time.
		string tekst = Pdf("BadaniaLekarskiePobierzPdf", Xml("BadaniaLekarskieParametry", "DataOd", "2026-01-01T00:00:00", "DataDo", "2026-12-31T00:00:00",
			"Rodzaj", "BADANIA", "UwzgledniajZAktualnymi", "T", "BezDanych", "N", "Naglowek", "Badania kończące się w 2026"));
		Assert.Contains("Okresowe", tekst);
		Assert.Contains("2026-01-31", tekst);
		Assert.Contains("1975-03-03", tekst);
	}

	[Fact]
	public void UmowyKonczaceSiePobierzPdf() {
		// The contract ends on 2030-12-31, inside the requested December 2030.
		string tekst = Pdf("UmowyKonczaceSiePobierzPdf", Xml("UmowyKonczaceSieParametry", "IdFirmy", Firma, "DataOd", "2030-12-01T00:00:00", "DataDo", "2030-12-31T00:00:00",
			"PracownicyZBardziejAktualnymiDanymi", "T", "BezDanych", "N"));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("Drukarz", tekst);
		Assert.Contains("2030-12-31", tekst);
		// the header's dates as GardaRia's culture writes them
		Assert.Contains("od 01.12.2030 do 31.12.2030", tekst);
	}

	[Fact]
	public void BadanieSkierowaniePobierzPdf_ZapisujeIOznaczaWydrukowane() {
		// BADANIA_SKIEROWANIA is cleared by ID_FIRMY in the constructor, so Id(62) does not exist
		// before the call. The test expects the job to store it and leave its STATUS as WYD.
		string tekst = Pdf("BadanieSkierowaniePobierzPdf", Xml("BadanieSkierowanieParametry", "IdSkierowania", Id(62), "IdPracownika", Pracownik,
			"IdTypu", "d4b1c8f3-43a1-4d2e-8f00-000000000001", "IdStanowiska", Stanowisko, "IdMpz", Mpz, "DataSkierowania", "2026-11-30T00:00:00",
			"Zrodlo", "BADANIA", "Nazwisko", "Wydrukowski", "Imie", "Zenon", "OznaczJakoWydrukowane", "true", "ZapiszJakNieMa", "true"));
		Assert.Contains("Okresowe", tekst);
		Assert.Contains("Drukarz", tekst);
		Assert.Contains("2026-11-30", tekst);
		Assert.Equal("WYD", Sql("SELECT STATUS FROM BADANIA_SKIEROWANIA WHERE ID_SKIEROWANIA = @P0", Id(62)));
	}

	[Fact]
	public void OdbiorNadliczbowychPobierzPdf() {
		Sql("INSERT INTO WNIOSKI_O_ODBIOR_NADGODZIN (ID_WNIOSKU, ID_PRACOWNIKA, STATUS) VALUES (@P0, @P1, 'ZAT')", Id(63), Pracownik);
		// 08:00 to 10:30 is 150 minutes, which is 2.5 hours, printed as 2.50.
		Sql("INSERT INTO WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY (ID_GODZINY, ID_WNIOSKU, DATA_OD, DATA_DO, MINUTY) VALUES (@P0, @P1, '2024-06-14 08:00', '2024-06-14 10:30', 150)", Id(64), Id(63));
		string tekst = Pdf("OdbiorNadliczbowychPobierzPdf", Xml("OdbiorNadliczbowychParametry", "IdFirmy", Firma, "IdWniosku", Id(63)));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("2.50", tekst.Replace(',', '.'));
		// Id(65) has no request row, so the job refuses.
		Assert.Contains("Nie odnaleziono wniosku", Zle("OdbiorNadliczbowychPobierzPdf", Xml("OdbiorNadliczbowychParametry", "IdFirmy", Firma, "IdWniosku", Id(65))));
	}

	[Fact]
	public void UmowaOPracePdf_ZOswiadczeniem() {
		// Oswiadczenie true adds the statement text checked below.
		string tekst = Pdf("UmowaOPracePdf", Xml("UmowaOPraceParametry", "IdUmowy", Umowa, "Oswiadczenie", "true", "PochodneNaUmowie", "false"));
		Assert.Contains("Drukarz", tekst);
		Assert.Contains("4321.09", tekst.Replace(',', '.'));
		Assert.Contains("Projekt okładki", tekst);
		Assert.Contains("Oświadczam", tekst);
		// Id(66) is not a contract, so the job refuses with its own message.
		Assert.Contains("Nie odnaleziono umowy o pracę", Zle("UmowaOPracePdf", Xml("UmowaOPraceParametry", "IdUmowy", Id(66))));
	}

	[Fact]
	public void UmowaZleceniePdf() {
		string tekst = Pdf("UmowaZleceniePdf", Xml("UmowaZlecenieParametry", "IdUmowy", Umowa, "Rachunek", "false", "Umowa", "true", "OznaczJakoWydrukowana", "false"));
		Assert.Contains("Wydrukowski", tekst);
		Assert.Contains("Projekt okładki", tekst);
		// KWOTA 4321.09 ends in nine grosze, so the amount in words ends with dziewięć groszy.
		Assert.Contains("dziewięć groszy", tekst);
		// Rachunek only: the bill is printed without the contract and without its amount in words.
		tekst = Pdf("UmowaZleceniePdf", Xml("UmowaZlecenieParametry", "IdUmowy", Umowa, "DataWyplaty", "2024-10-10T00:00:00", "Rachunek", "true", "Umowa", "false"));
		Assert.Contains("RACHUNEK", tekst);
		Assert.DoesNotContain("dziewięć groszy", tekst);
	}

	[Fact]
	public void PPKWydrukiPdf_DeklaracjaRezygnacji() {
		// A PPK request in status WPR with its own e-mail and date, under a fixed
		// declaration-dictionary id.
		Sql("INSERT INTO PPK_WNIOSKI (ID_WNIOSKU, ID_PRACOWNIKA, ID_DEKLARACJI_SLOWNIK, STATUS, EMAIL, DATA_UTWORZENIA) VALUES (@P0, @P1, 'c3a0b7e2-43a1-4d2e-8f00-000000000001', 'WPR', 'zenon.ppk@hr.local', '2024-09-02 10:00')", Id(67), Pracownik);
		string tekst = Pdf("PPKWydrukiPdf", Xml("PPKWydrukiParametry", "IdWniosku", Id(67), "IdPracownika", Pracownik, "Data", "2024-09-02T00:00:00",
			"OznaczJakoWydrukowana", "true", "Rodzaj", "RptPPKDeklaracjaRezygnacji"));
		Assert.Contains("rezygnacji", tekst);
		Assert.Contains("zenon.ppk@hr.local", tekst);
		Assert.Contains("2024-09-02", tekst);
		// OznaczJakoWydrukowana true must have stamped DATA_WYDRUKU on the request.
		Assert.Equal(1L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM PPK_WNIOSKI WHERE ID_WNIOSKU = @P0 AND DATA_WYDRUKU IS NOT NULL", Id(67))));
		// An unknown Rodzaj is refused with its own message.
		Assert.Contains("Nie wskazano rodzaju wydruku PPK", Zle("PPKWydrukiPdf", Xml("PPKWydrukiParametry", "IdWniosku", Id(67), "IdPracownika", Pracownik, "Rodzaj", "Brak")));
	}

	[Fact]
	public void WydrukBezAktualnejSesjiOdmawia() {
		// Id(98) has no session row, so the otherwise valid call is refused.
		Assert.Contains("Podany identyfikator sesji nie jest aktualny", Zle("NagrodaPobierzPdf", Xml("NagrodaParametry", "IdKaryNagrody", Nagroda), "idSesji", Id(98)));
	}

	[Fact]
	public void NieznanaMetodaOdmawia() {
		// A method name the service does not know is refused.
		Assert.Contains("Błąd podczas odczytu enumeratora nazwy metody", Zle("DrukujWszystko", null));
	}

	[Fact]
	public void ZleParametryProceduryOdmawia() {
		// A wrong root element with a non-GUID id does not fit the expected parameter class.
		Assert.Contains("Podane parametry maja niewłaściwą strukturę", Zle("OcenaPobierzPdf", "<Inne><IdOceny>nie-guid</IdOceny></Inne>"));
	}

	[Fact]
	public void AplikacjaBezPrawaOdmawia() {
		// The right is removed for this test only. The finally block restores it so a failed
		// assertion does not leave other tests without it.
		Sql("DELETE FROM APLIKACJE_PRAWA WHERE ID_KTH_ALT_FIRMY = @P0 AND ID_APLIKACJI = @P1", KthAlt, Aplikacja);
		try {
			Assert.Contains("Aplikacja nie ma prawa do wykonania metody Wykonaj(OcenaPobierzPdf)", Zle("OcenaPobierzPdf", Xml("OcenaParametry", "IdOceny", Ocena)));
		} finally {
			Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, @P1, 'Wykonaj')", KthAlt, Aplikacja);
		}
	}
}
