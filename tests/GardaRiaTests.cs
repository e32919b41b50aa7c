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
/// The GardaRia intranet (002) as served by ./start.sh gardaria on port 8082, used as a user would from the
/// login page. The test user is the database account HR_TEST (db/00_konta.sql; its password is GardaRia's
/// HASLO_DO_BAZY) with an LDAP entry, a SYNORIX (CBU) login and the rows of a company of its own, made here as
/// the README's 'A user who can log in' says.
/// </summary>
public class GardaRiaTests {
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	const string HasloZenderio = "Zenderio1";
	const string HasloSynorix = "Synorix.1";
	const string Firma = "7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f01";
	const string FirmaKthAlt = "7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f02";
	const string Uzytkownik = "7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f03";
	const string Zastepowany = "7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f04";
	const string Pracownik = "7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f05";
	const string Aplikacja = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";
	static readonly object Zalozony = new object();
	static bool zalozony;

	public GardaRiaTests() {
		lock (Zalozony) {
			if (!zalozony) { ZalozUzytkownika(); zalozony = true; }
		}
		// each test starts with no failed LDAP logins behind it and the ZENDERIO password known
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
		Sql("UPDATE UZYTKOWNICY SET HASLO = LOWER(MD5(CONVERT(UPPER(@P0) USING utf16le))) WHERE LOGIN = @P1", HasloZenderio, Login);
	}

	/// <summary>The LDAP entry (admin bind), the user's rows in his company, his rights, the company's options,
	/// a user he may substitute and his SYNORIX login.</summary>
	static void ZalozUzytkownika() {
		Baza.KontoLdap(Login, HasloLdap);

		Sql("INSERT IGNORE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Testowa GardaRia')", Firma, FirmaKthAlt);
		Sql("INSERT INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, 'Tomasz', 'Testowy', 'hr.test@hr.local') " +
			"ON DUPLICATE KEY UPDATE AKTYWNY = 'T'", Uzytkownik, Login);
		string id = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("INSERT INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2) " +
			"ON DUPLICATE KEY UPDATE ID_KONTRAHENTA_PRACOWNIKA = @P2", id, Firma, Pracownik);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO) VALUES (@P0, @P1, 'Tomasz', 'Testowy')", Pracownik, Firma);
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD) VALUES ('7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f06', @P0, 'PRACA', '2020-01-01')", Pracownik);
		// GardaRia's application for brineBex's Wykonaj (its password ePaski's, README) with its right in the company
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES (@P0, 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)", Aplikacja);
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, @P1, 'Wykonaj')", FirmaKthAlt, Aplikacja);
		Sql("INSERT IGNORE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#UMOWY_PRZEGLADANIE_WWW', 'T', 'T')", id, Firma);
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "PRACOWNICY_AGENCYJNI", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("INSERT INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2') ON DUPLICATE KEY UPDATE WARTOSC = '2'", Firma);

		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (@P0, 'gr_zastepowana', 'Anna', 'Zastępowana')", Zastepowany);
		Sql("INSERT IGNORE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, UUID())", Zastepowany, Firma);
		Sql("INSERT IGNORE INTO PRACOWNICY_ZASTEPSTWA (ID_FIRMY, LOGIN, LOGIN_ZASTEPOWANEGO, ID_APLIKACJI, DOMYSLNA) " +
			"VALUES (@P0, @P1, 'gr_zastepowana', '00000000-0000-0000-0000-000000000000', 'T')", Firma, Login);

		Sql("DELETE FROM SYNORIX_PRACOWNICY WHERE LOGIN = @P0", Login);
		Sql("INSERT INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, LOGIN, IMIE, NAZWISKO, CZY_AKTYWNY, HASLO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy', 'T', SHA2(@P1, 256))", Login, HasloSynorix);
	}

	/// <summary>The shared GardaRia browser with the choice of the test's company.</summary>
	class Przegladarka : GardaRiaPrzegladarka {
		/// <summary>Logged in: the company chosen on WyborFirmy and 'Dalej'; leads to the frames.</summary>
		public void WybierzFirme() {
			Otworz("KOLKaP/WyborFirmy.aspx");
			Assert.Contains(Firma, Strona);
			Sql("DELETE FROM UZYTK_SESJE WHERE LOGIN = @P0 AND RODZAJ = 'www'", Login);
			WybierzFirme(Firma);
			Assert.DoesNotContain("Nie jesteś pracownikiem tej firmy", Strona);
			// 'Dalej' asks brineBex (ZENDERIO_URL) for the user's session: GardaRia's application for the company's
			// key, which brineBex's Web.config names, as the login with the one database password of both
			Assert.True(Kod == 302, "wybór firmy: " + Tekst("lbError"));
			Assert.EndsWith("KOLKaP/default2.aspx", Przekierowanie);
			Assert.NotNull(Wartosc("SELECT ID_SESJI FROM UZYTK_SESJE WHERE LOGIN = @P0 AND RODZAJ = 'www'", Login));
		}
	}

	/// <summary>The text of the element with the id (for messages).</summary>
	static string Tekst(string strona, string id) {
		int i = strona.IndexOf("id=\"" + id + "\"");
		return i < 0 ? "" : Regex.Replace(strona.Substring(i, Math.Min(600, strona.Length - i)), "<[^>]*>", " ");
	}

	/// <summary>Sets AUTORYZACJA in GardaRia's Web.config (the program restarts on it) and waits until a login
	/// the given way goes through.</summary>
	static void Autoryzacja(string sposob, string haslo) {
		string plik = Path.Combine(Root.Path, "002_GardaRia/src/GardaRia/Web.config");
		string tekst = File.ReadAllText(plik);
		File.WriteAllText(plik, Regex.Replace(tekst, "<add key=\"AUTORYZACJA\" value=\"[^\"]*\" />", "<add key=\"AUTORYZACJA\" value=\"" + sposob + "\" />"));
		for (int i = 0; i < 90; i++) {
			System.Threading.Thread.Sleep(1000);
			var p = new Przegladarka();
			p.Zaloguj(Login, haslo);
			if (p.Kod == 302) break;
		}
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	[Fact]
	public void StronaLogowaniaSieWyswietla() {
		var p = new Przegladarka();
		p.Otworz("Login.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("name=\"tbLogin\"", p.Strona);
		Assert.Contains("name=\"tbHaslo\"", p.Strona);
	}

	[Fact]
	public void BezZalogowaniaStronaKierujeDoLogowania() {
		var p = new Przegladarka();
		p.Otworz("KOLKaP/default2.aspx");
		Assert.Equal(302, p.Kod);
		Assert.Contains("Login.aspx", p.Przekierowanie);
	}

	[Fact]
	public void PustyLoginOdrzucony() {
		var p = new Przegladarka();
		p.Zaloguj("", "");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nie wprowadziłeś nazwy użytkownika", p.Strona);
	}

	[Fact]
	public void LogowanieLdap_ZlymHaslemOdrzucone() {
		var p = new Przegladarka();
		p.Zaloguj(Login, "zle-haslo");
		Assert.Equal(200, p.Kod);
		Assert.Null(p.Przekierowanie);
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", p.Strona);
		Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT LICZBA_BLEDOW FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login)));
	}

	[Fact]
	public void NieznanyUzytkownikBazyOdrzucony() {
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = 'nieznany_uzytkownik'");
		var p = new Przegladarka();
		p.Zaloguj("nieznany_uzytkownik", "zle-haslo");
		Assert.Equal(200, p.Kod);
		Assert.Null(p.Przekierowanie);
		// the database may take an unknown login from this machine as its anonymous account
		// (13_uslugi_webmethods.sql); the directory has no such account either way
		Assert.True(p.Strona.Contains("Błąd sprawdzenia czy użytkownik zablokowany") || p.Strona.Contains("niepoprawna nazwa użytkownika lub hasło"), p.Tekst("lblError"));
	}

	[Fact]
	public void LogowanieLdap_WyborFirmyPokazujeFirmyUzytkownika() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("KOLKaP/WyborFirmy.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/WyborFirmy.aspx");
		Assert.Contains("<span id=\"lbUzytkownik\">" + Login + "</span>", p.Strona);
		Assert.Contains("Firma Testowa GardaRia  (KADRY)", p.Strona);
	}

	[Fact]
	public void PoWyborzeFirmyRamkiBanerIStronaGlowna() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		p.Otworz("KOLKaP/default2.aspx");
		Assert.Contains("<frame name=\"Baner\"", p.Strona);
		Assert.Contains("src=\"Menu2.aspx\"", p.Strona);
		Assert.Contains("<frame name=\"KOLKaP\" id=\"KOLKaP\" src=\"KOLKaP.aspx\"", p.Strona);

		p.Otworz("KOLKaP/Baner.aspx");
		Assert.Contains("<span id=\"lblSerwer\">127.0.0.1.KADRY</span>", p.Strona);
		Assert.Contains("<span id=\"lbUzytkownik\">" + Login + "</span>", p.Strona);
		Assert.Contains("<span id=\"lbFirma\">Firma Testowa GardaRia", p.Strona);

		p.Otworz("KOLKaP/KOLKaP.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Firma Testowa GardaRia", p.Strona);
	}

	[Fact]
	public void MenuPokazujeLinkiWedlugPraw() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		p.Otworz("KOLKaP/Menu2.aspx");
		// the 55 links of the menu, and the templates' first entry that the page adds
		Assert.Equal(55, Regex.Matches(p.Strona, "<a id=\"hl[A-Za-z]+\"").Count - Regex.Matches(p.Strona, "<a id=\"hlPlikiDoPobrania\"").Count);
		// the right KA#UMOWY_PRZEGLADANIE_WWW gives the contracts; without KA#ADMINISTRACJA_KADROWA#LISTY_PLAC no payrolls
		Assert.Contains("<a id=\"hlUmowy\" href=\"UmowyLista.aspx\" target=\"KOLKaP\">", p.Strona);
		Assert.Contains("<a id=\"hlListyPlac\" class=\"aspNetDisabled\">", p.Strona);
		Assert.Contains("<a id=\"hlZastepstwa\" href=\"ZastepstwaLista.aspx\"", p.Strona);

		// a right given later shows its link once the company is chosen again (the rights are read at the choice)
		string id = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("INSERT IGNORE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#LISTY_PLAC', 'T')", id, Firma);
		try {
			p.WybierzFirme();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Contains("<a id=\"hlListyPlac\" href=\"ListyPlacLista.aspx\"", p.Strona);
		} finally {
			Sql("DELETE FROM UZYTK_PRAWA WHERE ID_FIRMY = @P0 AND KLUCZ = 'KA#ADMINISTRACJA_KADROWA#LISTY_PLAC'", Firma);
		}
	}

	[Fact]
	public void SkryptyIStyleStronOdpowiadaja() {
		// every script and stylesheet that a page's markup loads, its path taken from the page's folder, answers 200
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		string korzen = Path.Combine(Root.Path, "002_GardaRia/src/GardaRia");
		var pliki = new SortedSet<string>();
		foreach (string strona in Directory.GetFiles(korzen, "*.aspx", SearchOption.AllDirectories)) {
			var folder = new Uri(new Uri(GardaRiaPrzegladarka.Adres), Path.GetDirectoryName(strona).Substring(korzen.Length).TrimStart('/') + "/");
			foreach (Match m in Regex.Matches(File.ReadAllText(strona), "<(?:script|link)\\b[^>]*\\b(?:src|href)=\"([^\"]+)\""))
				pliki.Add(new Uri(folder, m.Groups[1].Value).AbsoluteUri.Substring(GardaRiaPrzegladarka.Adres.Length));
		}
		Assert.Contains("Scripts/jquery.blockUI.js", pliki);
		foreach (string plik in pliki) {
			p.Otworz(plik);
			Assert.True(p.Kod == 200, plik + ": " + p.Kod);
		}
	}

	[Fact]
	public void ZmianaHasla_ZleStareOdrzucone_DobreZmienia() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		p.Otworz("KOLKaP/ZmianaHasla.aspx");
		Assert.Contains("co najmniej 8 znaków", p.Strona);
		// in LDAP mode the page hashes the password as typed
		Sql("UPDATE UZYTKOWNICY SET HASLO = LOWER(MD5(CONVERT(@P0 USING utf16le))) WHERE LOGIN = @P1", "Stare.Haslo1", Login);

		p.Odeslij("KOLKaP/ZmianaHasla.aspx", "tbHaslo", "zle", "tbNoweHaslo", "Nowe.Haslo2", "tbPowtorzHaslo", "Nowe.Haslo2", "__EVENTTARGET", "btnZmienHaslo");
		Assert.Contains("Błąd podczas sprawdzania starego hasła", p.Strona);
		p.Odeslij("KOLKaP/ZmianaHasla.aspx", "tbHaslo", "Stare.Haslo1", "tbNoweHaslo", "krotkie1", "tbPowtorzHaslo", "krotkie1", "__EVENTTARGET", "btnZmienHaslo");
		Assert.Contains("Hasło musi zawierać 1 dużą literę.", p.Strona);

		p.Odeslij("KOLKaP/ZmianaHasla.aspx", "tbHaslo", "Stare.Haslo1", "tbNoweHaslo", "Nowe.Haslo2", "tbPowtorzHaslo", "Nowe.Haslo2", "__EVENTTARGET", "btnZmienHaslo");
		Assert.True(p.Strona.Contains("<span id=\"lblKomunikat\">Hasło zmienione.</span>"), Tekst(p.Strona, "lblError"));
		Assert.Contains("alert('Hasło zmienione.');", p.Strona);
		Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM UZYTKOWNICY WHERE LOGIN = @P0 AND LEFT(HASLO, 30) = LEFT(LOWER(MD5(CONVERT(@P1 USING utf16le))), 30)", Login, "Nowe.Haslo2")));
	}

	[Fact]
	public void LogowanieWZastepstwie() {
		string przycisk = OtworzZastepstwa(out Przegladarka p);
		// choosing him: W_LOGIN_ZAST reads the substituted login from the connection's application name (U:...,Z:own)
		p.Odeslij("KOLKaP/UzytkownicyZastepowani.aspx", "ddlAplikacja", "00000000-0000-0000-0000-000000000000", przycisk, "Wybierz");
		Assert.True(p.Kod == 302, "zastępstwo: " + p.Tekst("lblError"));
		Assert.EndsWith("KOLKaP/default2.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/Baner.aspx");
		Assert.Contains("<span id=\"lbUzytkownik\">" + Login + " (gr_zastepowana)</span>", p.Strona);
		p.Otworz("KOLKaP/KOLKaP.aspx");
		Assert.Equal(200, p.Kod);

		// a user he may no longer substitute (the list was shown before) is refused by W_LOGIN_ZAST
		przycisk = OtworzZastepstwa(out p);
		Sql("DELETE FROM PRACOWNICY_ZASTEPSTWA WHERE ID_FIRMY = @P0 AND LOGIN = @P1", Firma, Login);
		try {
			p.Odeslij("KOLKaP/UzytkownicyZastepowani.aspx", "ddlAplikacja", "00000000-0000-0000-0000-000000000000", przycisk, "Wybierz");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Nie możesz zastępować tego użytkownika.", p.Strona);
		} finally {
			Sql("INSERT IGNORE INTO PRACOWNICY_ZASTEPSTWA (ID_FIRMY, LOGIN, LOGIN_ZASTEPOWANEGO, ID_APLIKACJI, DOMYSLNA) " +
				"VALUES (@P0, @P1, 'gr_zastepowana', '00000000-0000-0000-0000-000000000000', 'T')", Firma, Login);
		}
		// back to the company choice
		p.Odeslij("KOLKaP/UzytkownicyZastepowani.aspx", "ddlAplikacja", "00000000-0000-0000-0000-000000000000", "Button1", "Powrót");
		Assert.EndsWith("WyborFirmy.aspx", p.Przekierowanie);
	}

	/// <summary>Logged in, the company chosen and 'Zaloguj w zastępstwie': the list of the users he may substitute;
	/// gives the name of the choice button of the substituted user's row.</summary>
	static string OtworzZastepstwa(out Przegladarka p) {
		p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.Otworz("KOLKaP/WyborFirmy.aspx");
		p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "__EVENTTARGET", "ddlFirma");
		Assert.Contains("id=\"lbZalogujWZastepstwie\"", p.Strona);
		p.Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", Firma, "__EVENTTARGET", "lbZalogujWZastepstwie");
		Assert.EndsWith("KOLKaP/UzytkownicyZastepowani.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/UzytkownicyZastepowani.aspx");
		Assert.Contains("<td>gr_zastepowana</td><td>Anna</td><td>Zastępowana</td>", p.Strona);
		string przycisk = Regex.Match(p.Strona, "name=\"(gvZstepstwa\\$[^\"]+\\$btnWybierz)\"").Groups[1].Value;
		Assert.NotEqual("", przycisk);
		return przycisk;
	}

	[Fact]
	public void Wylogowanie() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		p.Otworz("KOLKaP/default2.aspx?Operation=Logout");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("/Login.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/Baner.aspx");
		Assert.Equal(302, p.Kod);
		Assert.Contains("Login.aspx", p.Przekierowanie);
	}

	[Fact]
	public void WyborInnejFirmyZBanera() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		p.Otworz("KOLKaP/default2.aspx?Operation=WyborFirmy");
		Assert.Contains("<frame name=\"KOLKaP\"", p.Strona);
		// no company in the session: the home frame sends to the company choice
		p.Otworz("KOLKaP/KOLKaP.aspx");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("WyborFirmy.aspx", p.Przekierowanie);
	}

	[Fact]
	public void LogowanieZenderioISynorix() {
		try {
			// ZENDERIO: the password's hash in UZYTKOWNICY (WEB_LOGIN_KOMUNIKAT)
			Autoryzacja("ZENDERIO", HasloZenderio);
			var p = new Przegladarka();
			p.Zaloguj(Login, "Zle.Haslo9");
			Assert.Contains("Niepoprawna nazwa użytkownika lub hasło.", p.Strona);
			p.Zaloguj(Login, HasloZenderio);
			Assert.Equal(302, p.Kod);
			p.WybierzFirme();
			p.Otworz("KOLKaP/Menu2.aspx");
			Assert.Contains("<a id=\"hlZmianaHasla\" href=\"ZmianaHasla.aspx\"", p.Strona);

			// SYNORIX: the CBU login of the SYNORIX stand-in
			Autoryzacja("SYNORIX", HasloSynorix);
			p = new Przegladarka();
			p.Zaloguj(Login, "Zle.Haslo9");
			Assert.Contains("Autoryzacja nie powiodła się", p.Strona);
			p.Zaloguj(Login, HasloSynorix);
			Assert.Equal(302, p.Kod);
			p.WybierzFirme();
		} finally {
			Autoryzacja("LDAP", HasloLdap);
		}
	}

	[Fact]
	public void UstawieniaZapamietujaLiczbeWierszy() {
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		// the banner's 'Ustawienia' (default2.aspx?Operation=Ustawienia) in the main frame
		p.Otworz("KOLKaP/default2.aspx?Operation=Ustawienia");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("KOLKaP/Ustawienia.aspx", p.Przekierowanie);
		p.Otworz("KOLKaP/Ustawienia.aspx");
		Assert.Contains("value=\"10\" name=\"tbIloscLinii\"", p.Strona);
		p.Odeslij("KOLKaP/Ustawienia.aspx", "tbIloscLinii", "1", "btnOK", "OK");
		Assert.Contains("window.open('Default2.aspx', '_top'", p.Strona);
		// kept in the cookie KOLKaPUstawienia, which the lists read their page size from
		p.Otworz("KOLKaP/Ustawienia.aspx");
		Assert.Contains("value=\"1\" name=\"tbIloscLinii\"", p.Strona);
		Sql("DELETE FROM WNIOSKI_WYJSCIA_PRYWATNE WHERE ID_PRACOWNIKA = @P0", Pracownik);
		for (int i = 1; i <= 2; i++)
			Sql("INSERT INTO WNIOSKI_WYJSCIA_PRYWATNE (ID_WNIOSKU, ID_PRACOWNIKA, STATUS, DATA_OD, DATA_DO) VALUES (UUID(), @P0, 'WPR', @P1, @P1)", Pracownik, new DateTime(2030, 1, i, 10, 0, 0));
		// the list of private exits shows one of the two on its page
		p.Otworz("KOLKaP/WnioskiWyjsciaPrywatne.aspx");
		Assert.Equal(1, Regex.Matches(p.Strona, "id=\"gvListy_ctl\\d+_lbOtworzGrid_").Count);
		Assert.Contains("Page$2", p.Strona);
		Sql("DELETE FROM WNIOSKI_WYJSCIA_PRYWATNE WHERE ID_PRACOWNIKA = @P0", Pracownik);
	}

	[Fact]
	public void WyjsciaPrywatneMiesiaca() {
		Sql("DELETE FROM WNIOSKI_WYJSCIA_PRYWATNE WHERE ID_PRACOWNIKA = @P0", Pracownik);
		var dzien = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 10, 0, 0);
		Sql("INSERT INTO WNIOSKI_WYJSCIA_PRYWATNE (ID_WNIOSKU, ID_PRACOWNIKA, STATUS, DATA_OD, DATA_DO) VALUES (UUID(), @P0, 'ZAT', @P1, @P2)", Pracownik, dzien, dzien.AddMinutes(30));
		Sql("INSERT INTO WNIOSKI_WYJSCIA_PRYWATNE (ID_WNIOSKU, ID_PRACOWNIKA, STATUS, DATA_OD, DATA_DO) VALUES (UUID(), @P0, 'ODR', @P1, @P2)", Pracownik, dzien.AddDays(1), dzien.AddDays(1).AddMinutes(60));
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		// the menu's 'Wyjścia prywatne': this month's exits of the employees he sees, the rejected one not counted
		p.Otworz("KOLKaP/ePracaBox.aspx");
		Assert.True(p.Strona.Contains("<td>Testowy</td><td>Tomasz</td><td>&nbsp;</td><td>1</td><td>30</td><td>450</td>"), p.Tekst("gvListy") + p.Tekst("lblError"));
		Assert.Contains("<span id=\"lblLiczbaWierszy\"> ( 1 )</span>", p.Strona);
		p.Odeslij("KOLKaP/ePracaBox.aspx", "tbNazwisko", "Inny", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Brak wyjść prywatnych", p.Strona);
	}

	[Fact]
	public void KartaEwidencjiObecnosci_ZamknieciePotemZatwierdzenie() {
		const string Karta = "7a3e1c20-5b4d-4e6f-9a80-1b2c3d4e5f07";
		Sql("REPLACE INTO KARTY_EWIDENCJI_OBECNOSCI (ID_KARTY, ID_FIRMY, ID_PRACOWNIKA, ROK, MIESIAC, STATUS) VALUES (@P0, @P1, @P2, 2026, 1, 'WPR')", Karta, Firma, Pracownik);
		var p = new Przegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme();
		string adres = "KOLKaP/PdfViewer.aspx?file=PobierzPlik.aspx&ID_KARTY=" + Karta + "&ZAPISANA=T";
		p.Otworz(adres);
		// the card's PDF in the frame; his own card being entered may be closed, not approved (no KA#HARMONOGRAM_WWW)
		Assert.Contains("<iframe id=\"ifPdf\" src=\"PobierzPlik.aspx\"", p.Strona);
		Assert.Contains("id=\"btnZamknij\"", p.Strona);
		Assert.DoesNotContain("id=\"btnZatwierdz\"", p.Strona);
		p.Odeslij(adres, "__EVENTTARGET", "btnZamknij");
		Assert.Equal("ZAM", Wartosc("SELECT STATUS FROM KARTY_EWIDENCJI_OBECNOSCI WHERE ID_KARTY = @P0", Karta));
		Assert.DoesNotContain("id=\"btnZamknij\"", p.Strona);

		// with the right KA#HARMONOGRAM_WWW the closed card is approved
		string id = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("INSERT IGNORE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, 'KA#HARMONOGRAM_WWW', 'T')", id, Firma);
		try {
			p.Otworz(adres);
			Assert.Contains("id=\"btnZatwierdz\"", p.Strona);
			p.Odeslij(adres, "__EVENTTARGET", "btnZatwierdz");
			Assert.Equal("ZAT", Wartosc("SELECT STATUS FROM KARTY_EWIDENCJI_OBECNOSCI WHERE ID_KARTY = @P0", Karta));
		} finally {
			Sql("DELETE FROM UZYTK_PRAWA WHERE ID_FIRMY = @P0 AND KLUCZ = 'KA#HARMONOGRAM_WWW'", Firma);
		}
	}
}
