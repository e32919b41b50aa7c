using System;
using System.Text.RegularExpressions;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), civil contracts: the change of the terms of a civil contract (AdmWspFiltry?WNIOSEK=ZMIANA_CP with
/// AdmWspCPLista in its frame, AdmWspCPSzczegoly, AdmWspCPAneksEdycja, AdmWspCPAneksPodglad2, AdmWspCPAneksWydruk2) and the
/// termination of a civil contract (AdmWypowiedzenieRozwiazanieCPLista2, AdmWypowiedzenieRozwiazanieCPSzczegoly,
/// AdmWypowiedzenieSposobyRozwiazania, the letter's pages), used from the login page as a user would (./start.sh
/// gardaria, port 8082). The user is HR_TEST in a company of its own made here, with every function of the paths.
/// </summary>
public class WspolpracaCPTests {
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	const string Firma = "fa530000-0000-4000-8000-000000000001";
	// brineBex's configured key (its Web.config), shared with the other companies of the tests
	const string KthAltFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	const string Filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA_CP";
	const string Lista = "KOLKaP/AdmWspCPLista.aspx";
	static readonly object Zalozone = new object();
	static bool zalozone;
	static string uzytkownik;

	public WspolpracaCPTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	static string Id(int n) { return "fa530000-0000-4000-8000-" + n.ToString("000000000000"); }

	/// <summary>The LDAP entry of HR_TEST, the company with GardaRia's application, the user's functions, a unit, a
	/// position, a commission contract of an employee, the annex's sections and the clearance card's position.</summary>
	static void ZalozDane() {
		Baza.KontoLdap(Login, HasloLdap);

		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA, NAZWA_SKR) VALUES (@P0, @P1, 'Firma Umów Cywilnych', 'FUC')", Firma, KthAltFirmy);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Id(40));
		Sql("DELETE FROM AK_FUNKCJE_UZYTKOWNIKA WHERE ID_FIRMY = @P0", Firma);
		foreach (var funkcja in new[] { "KJ", "AP", "ZA", "PAK", "PRW", "AK" })
			Sql("INSERT INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, funkcja);
		Sql("REPLACE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO, EMAIL) VALUES (@P0, 'cp.zarzad', 'Zenon', 'Zarządca', 'zarzad.cp@hr.local')", Id(5));
		Sql("INSERT INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'ZA')", Id(5), Firma);
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE", "POROZUMIENIE_O_WYKORZYSTANIU_URLOPU",
			"UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW", "POCHODNE_PLACY_NA_UMOWIE", "WNIOSKI_POCHODNE_PLACY", "OBSLUGA_LDAP" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '1')", Firma);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'PRACOWNICY_AGENCYJNI', 'N')", Firma);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SYNORIX_URL', 'http://127.0.0.1:8091/Uslugi.asmx'), " +
			"(@P0, 'SYNORIX_ID_FIRMY', 'fa530000-0000-4000-8000-0000000000a1'), (@P0, 'SYNORIX_ID_PROGRAMU', 'fa530000-0000-4000-8000-0000000000a2')", Firma);

		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, KOSZTOWA) VALUES (@P0, @P1, 'Dział Zleceń', 'T', 'T')", Id(30), Firma);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, ZLECENIE) VALUES (@P0, @P1, 'ZLECENIE', 'Umowa zlecenie', 'N', 'T')", Id(32), Firma);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Konsultant')", Id(33), Firma);
		string pracownik = "REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, @P2, @P3, @P4)";
		string umowa = "REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, KWOTA, ID_STANOWISKA, ID_MPZ) VALUES (@P0, @P1, 'ZLECENIE', @P2, '2024-01-01', 3000, @P3, @P4)";
		Sql(pracownik, Id(40), Firma, "Tomasz", "Testowy", "hr.test@hr.local");
		Sql(pracownik, Id(41), Firma, "Zbigniew", "Zleceniobiorca", "zbigniew.zl@hr.local");
		Sql(umowa, Id(51), Id(41), "UZ/1/2024", Id(33), Id(30));
		Sql(pracownik, Id(42), Firma, "Rozalia", "Rozwiązywana", "rozalia.r@hr.local");
		Sql(umowa, Id(52), Id(42), "UZ/2/2024", Id(33), Id(30));
		Sql("UPDATE PRACOWNICY SET ID_KTH_ALT = @P0 WHERE ID_PRACOWNIKA = @P1", Id(141), Id(41));
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO) VALUES (@P0, 'Zbigniew', 'Zleceniobiorca')", Id(141));
		// the person as SYNORIX knows her, whose rights to applications end with the termination
		Sql("UPDATE PRACOWNICY SET ID_KTH_ALT = @P0 WHERE ID_PRACOWNIKA = @P1", Id(142), Id(42));
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO) VALUES (@P0, 'Rozalia', 'Rozwiązywana')", Id(142));
		// the annex's sections: the amount, and an ending one
		Sql("REPLACE INTO S_SEKCJI_ANEKSOW_CP (ID_SEKCJI, ID_FIRMY, NAZWA, NAZWA_NA_WYDRUKU, PARAGRAF, TRESC, SEKWENCJA, KWOTA) VALUES " +
			"(@P0, @P1, 'Wynagrodzenie', 'ANEKS DO UMOWY ZLECENIA', '1', 'Od dnia #DATA_ZMIANY# wynagrodzenie wynosi #KWOTA# zł.', 1, 'T'), " +
			"(@P2, @P1, 'Postanowienia końcowe', 'ANEKS DO UMOWY ZLECENIA', '2', 'Pozostałe warunki umowy #NUMER_UMOWY# nie ulegają zmianie.', 2, 'N')", Id(60), Firma, Id(61));
		Sql("REPLACE INTO S_POZYCJI_OBIEGOWKI_CP (ID_POZYCJI, ID_FIRMY, NAZWA, SEKWENCJA) VALUES (@P0, @P1, 'Zwrot laptopa', 1)", Id(70), Firma);
		Sql("REPLACE INTO S_SEKCJI_ROZWIAZAN_CP (ID_SEKCJI, ID_FIRMY, NAZWA, NAZWA_NA_WYDRUKU, TRESC, SEKWENCJA) VALUES " +
			"(@P0, @P1, 'Oświadczenie', 'ROZWIĄZANIE UMOWY ZLECENIA', 'Umowa #NUMER_UMOWY# z #NAZWISKO# ulega rozwiązaniu z dniem #DATA_ROZWIAZANIA#.', 1)", Id(75), Firma);
	}

	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme(Firma);
		return p;
	}

	/// <summary>The page came back (200); otherwise the message names the exception and where it was thrown.</summary>
	static void Strona200(GardaRiaPrzegladarka p) {
		Assert.True(p.Kod == 200, p.Kod + " " + Regex.Match(p.Strona, "\\[[\\w.]+Exception\\]: [^\\n]*").Value + " " + Regex.Match(p.Strona, "at (GardaRia|System.Web.UI.C)[^\\n]*").Value + " " + Regex.Match(p.Strona, "error CS\\d+: [^<\\n]*").Value);
	}

	static string StatusZmiany(int n) { return (string)Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_ZMIANY = @P0", Id(n)); }

	/// <summary>A change of the commission contract entered (its amount section chosen) and opened from the list's 'Edytuj'.</summary>
	static GardaRiaPrzegladarka OtworzZmiane(int n, string kod) {
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW_CP_SEKCJE WHERE ID_ZMIANY = @P0", Id(n));
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW_CP (ID_ZMIANY, ID_FIRMY, ID_UMOWY, DATA_ZMIANY, KWOTA, KWOTA_NEW, UZASADNIENIE, STATUS, ID_ETAPU, DATA_WPROWADZENIA) " +
			"SELECT @P0, @P1, @P2, '2026-03-01', 3000, 3500, 'Więcej zadań', e.STATUS, e.ID_ETAPU_SLOWNIK, NOW() FROM AK_SCIEZKI_ETAPY e " +
			"WHERE e.ID_WNIOSKU = '80593123-c534-442c-8c81-983b1e4b93e7' AND e.KOD = @P3", Id(n), Firma, Id(51), kod);
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW_CP_SEKCJE (ID_ZMIANY, ID_SEKCJI) VALUES (@P0, @P1)", Id(n), Id(60));
		var p = Zalogowany();
		p.Otworz(Filtry);
		p.Odeslij(Filtry, "tbNazwisko", "Zlecenio", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz(Lista);
		if (p.Kod == 302) p.Otworz(Lista);
		p.Odeslij(Lista, "__EVENTTARGET", "btnEdytuj");
		Assert.Contains("AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ");
		Strona200(p);
		return p;
	}

	/// <summary>The change opened from the list shows the person, the unit, the annex's sections with the amount's ticked
	/// and the new amount; saved with another amount.</summary>
	[Fact]
	public void ZmianaCPOtwartaIZapisana() {
		var p = OtworzZmiane(80, "WPR");
		string szczegoly = "KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ";
		Assert.Contains("Zleceniobiorca", p.Strona);
		Assert.Contains("Wynagrodzenie", p.Strona);
		Assert.Contains("3500", p.Strona);
		Assert.Matches("name=\"dlSekcje\\$ctl00\\$cbSekcja\" checked=\"checked\"", p.Strona);
		p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3700", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "btnZapisz");
		Assert.True(p.Kod == 302 || p.Kod == 200, p.Strona);
		Assert.Equal(3700m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_ZMIANY = @P0", Id(80))));
	}

	/// <summary>A change entered is sent (to the unit manager) and accepted by him (to the personnel administrator) along
	/// the WOZWCP path.</summary>
	[Fact]
	public void ZmianaCPWyslanaIZaakceptowana() {
		var p = OtworzZmiane(81, "WPR");
		string szczegoly = "KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3600", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "btnAkceptuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_KJ", StatusZmiany(81));
		p.Otworz(Lista);
		p.Odeslij(Lista, "__EVENTTARGET", "btnEdytuj");
		p.Otworz(szczegoly);
		Strona200(p);
		p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3600", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "btnAkceptuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_AP", StatusZmiany(81));
		Assert.NotNull(Wartosc("SELECT DATA_AKCEPTACJI_KJ FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_ZMIANY = @P0", Id(81)));
	}

	/// <summary>The annex's terms from the details' 'Warunki aneksu': generated from the chosen section's template, its text
	/// edited and saved, then shown by the preview and the printout with the change's amount put for its mark.</summary>
	[Fact]
	public void AneksCPWygenerowanyPodgladIWydruk() {
		var p = OtworzZmiane(82, "WPR");
		string szczegoly = "KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3800", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "btnWarunkiUmowy");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmWspCPAneksEdycja.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		string edycja = "KOLKaP/AdmWspCPAneksEdycja.aspx?AKCJA=EDYTUJ&AKCJA_POWROT=EDYTUJ";
		p.Otworz(edycja);
		Strona200(p);
		Assert.Contains("wynagrodzenie wynosi 3800,00", p.Strona);
		p.Odeslij(edycja, "__EVENTTARGET", "btnGeneruj");
		Strona200(p);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WYDRUKI_ANEKSOW_SEKCJE s JOIN WYDRUKI_ANEKSOW w ON w.ID_WYDRUKU = s.ID_WYDRUKU WHERE w.ID_ZMIANY = @P0", Id(82))));
		string pole = Regex.Match(p.Strona, "name=\"(dgSekcje\\$ctl\\d+\\$tbTresc)\"").Groups[1].Value;
		p.Odeslij(edycja, pole, "Od dnia #DATA_ZMIANY# wynagrodzenie wynosi #KWOTA# zł brutto.", "__EVENTTARGET", "btnZapisz");
		Assert.Equal(302, p.Kod);
		p.Otworz("KOLKaP/AdmWspCPAneksPodglad2.aspx?WYDRUK=N");
		Strona200(p);
		Assert.Contains("ANEKS DO UMOWY ZLECENIA", p.Strona);
		Assert.Contains("3800,00 zł brutto", p.Strona);
		p.Otworz("KOLKaP/AdmWspCPAneksWydruk2.aspx?WYDRUK=T");
		Strona200(p);
		Assert.Contains("3800,00 zł brutto", p.Strona);
	}

	const string ListaRozwiazan = "KOLKaP/AdmWypowiedzenieRozwiazanieCPLista2.aspx";
	const string SzczegolyRozwiazania = "KOLKaP/AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=EDYTUJ";

	/// <summary>A termination of the commission contract entered by notice of the contractor, listed by Menu2's list of
	/// terminations of civil contracts after its filters are used and opened from its 'Edytuj'.</summary>
	static GardaRiaPrzegladarka OtworzRozwiazanie(int n) {
		Sql("DELETE FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO AK_ROZWIAZANIA_UMOWY_CP (ID_ROZWIAZANIA, ID_FIRMY, ID_UMOWY, ID_SPOSOBU_ROZWIAZANIA, DATA_ZLOZENIA_WYPOWIEDZENIA, DATA_ROZWIAZANIA, UZASADNIENIE, STATUS, DATA_WPROWADZENIA) " +
			"VALUES (@P0, @P1, @P2, 'a53e0000-0000-4000-8000-000000000003', '2026-04-01', '2026-05-01', 'Zmiana pracy', 'WPR', NOW())", Id(n), Firma, Id(52));
		var p = Zalogowany();
		p.Otworz(ListaRozwiazan);
		Strona200(p);
		string nazwisko = Regex.Match(p.Strona, "name=\"([^\"]*tbNazwisko)\"").Groups[1].Value;
		string status = Regex.Match(p.Strona, "name=\"([^\"]*ddlStatus)\"").Groups[1].Value;
		string odswiez = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*btnOdswiez)&#39;").Groups[1].Value;
		p.Odeslij(ListaRozwiazan, nazwisko, "Rozwi", status, "0", "__EVENTTARGET", odswiez);
		Strona200(p);
		return p;
	}

	/// <summary>The list of terminations of civil contracts shows the termination with its way and status.</summary>
	[Fact]
	public void RozwiazanieCPNaLiscie() {
		var p = OtworzRozwiazanie(85);
		Assert.Contains("Rozwiązywana", p.Strona);
		Assert.Contains("Wypowiedzenie przez zleceniobiorcę", p.Strona);
		Assert.Contains("2026-05-01", p.Strona);
	}

	/// <summary>The termination opened from the list's 'Edytuj' shows the person, its way and dates; saved with a new reason.</summary>
	[Fact]
	public void RozwiazanieCPOtwarteIZapisane() {
		var p = OtworzRozwiazanie(86);
		string edytuj = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*btnEdytuj)&#39;").Groups[1].Value;
		p.Odeslij(ListaRozwiazan, "__EVENTTARGET", edytuj);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(SzczegolyRozwiazania);
		Strona200(p);
		Assert.Contains("Rozwiązywana", p.Strona);
		Assert.Contains("Wypowiedzenie przez zleceniobiorcę", p.Strona);
		string dzis = DateTime.Today.ToString("yyyy-MM-dd"), koniec = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
		Assert.Contains("Zwrot laptopa", p.Strona);
		p.Odeslij(SzczegolyRozwiazania, "tbUzasadnienie", "Przejście do konkurencji", "tbDataZmiany", dzis, "tbDataRozwiazania", koniec, "tbDataBlokProgram", koniec,
			"dlPozycjeObiegowki$ctl00$cbPozycja", "on", "__EVENTTARGET", "btnZapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("Przejście do konkurencji", Wartosc("SELECT UZASADNIENIE FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_ROZWIAZANIA = @P0", Id(86)));
		// the clearance card's position chosen
		Assert.Equal("T", Wartosc("SELECT WYBRANA FROM AK_ROZWIAZANIA_UMOWY_CP_OBIEGOWKA WHERE ID_ROZWIAZANIA = @P0 AND ID_POZYCJI = @P1", Id(86), Id(70)));
	}

	/// <summary>The letter ending the contract: its terms generated from the section's template and printed with the
	/// person's name and the end date put for their marks.</summary>
	[Fact]
	public void RozwiazanieCPWydruk() {
		var p = OtworzRozwiazanie(87);
		string edytuj = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*btnEdytuj)&#39;").Groups[1].Value;
		p.Odeslij(ListaRozwiazan, "__EVENTTARGET", edytuj);
		p.Otworz(SzczegolyRozwiazania);
		Strona200(p);
		string edycja = "KOLKaP/AdmWypowiedzenieRozwiazanieCPRozwiazanieEdycja.aspx?WYDRUK=N&AKCJA=EDYTUJ&AKCJA_POWROT=EDYTUJ";
		p.Otworz(edycja);
		Strona200(p);
		p.Odeslij(edycja, "__EVENTTARGET", "btnGeneruj");
		Strona200(p);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WYDRUKI_ROZWIAZAN WHERE ID_ROZWIAZANIA = @P0", Id(87))));
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieCPRozwiazaniePodglad2.aspx?WYDRUK=N");
		Strona200(p);
		Assert.Contains("ulega rozwiązaniu z dniem 2026-05-01", p.Strona);
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieCPRozwiazanieWydruk2.aspx?WYDRUK=T");
		Strona200(p);
		Assert.Contains("ROZWIĄZANIE UMOWY ZLECENIA", p.Strona);
		Assert.Contains("Umowa UZ/2/2024 z Rozwiązywana ulega rozwiązaniu z dniem 2026-05-01", p.Strona);
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_ROZWIAZANIA = @P0", Id(87)));
	}

	/// <summary>A new change for the commission contract chosen on AdmWspUmowyCP: the contract's amount shown, saved with its
	/// amount section ticked as entered (the question about the rights answered 'Nie' when it is asked).</summary>
	[Fact]
	public void ZmianaCPDodana() {
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_FIRMY = @P0", Firma);
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmWspUmowyCP.aspx?ZRODLO=ZMIANA_CP");
		string wybierz = Regex.Match(p.Strona, "name=\"(dgUmowy\\$ctl\\d+\\$ctl00)\" value=\"Wybierz\"(?:(?!dgUmowy).)*" + Id(51), RegexOptions.Singleline).Groups[1].Value;
		p.Odeslij("KOLKaP/AdmWspUmowyCP.aspx?ZRODLO=ZMIANA_CP", wybierz, "Wybierz");
		Assert.Equal(302, p.Kod);
		string dodaj = p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/"));
		Assert.Contains("AKCJA=DODAJ&ID_UMOWY=", dodaj);
		p.Otworz(dodaj);
		Strona200(p);
		Assert.Contains("3000,00", p.Strona);
		string[] pola = { "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3900", "tbDataZmiany", "2026-06-01", "tbUzasadnienie", "Nowy zakres", "__EVENTTARGET", "btnZapisz" };
		p.Odeslij(dodaj, pola);
		// the question about the rights answered 'Nie', the form posted with it as a browser does
		Assert.Contains("PytajOPrawa", p.Strona);
		pola[pola.Length - 2] = "btnCzyPrawaNie";
		pola[pola.Length - 1] = "Nie";
		p.Odeslij(dodaj, pola);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal(3900m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_FIRMY = @P0 AND ID_UMOWY = @P1", Firma, Id(51))));
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_FIRMY = @P0", Firma));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANA_WARUNKOW_CP_SEKCJE w JOIN AK_ZMIANA_WARUNKOW_CP z ON z.ID_ZMIANY = w.ID_ZMIANY WHERE z.ID_FIRMY = @P0", Firma)));
	}

	/// <summary>A new termination for the commission contract chosen on AdmWspUmowyCP: its way picked on
	/// AdmWypowiedzenieSposobyRozwiazania, saved with its dates as entered.</summary>
	[Fact]
	public void RozwiazanieCPDodaneZeSposobem() {
		Sql("DELETE FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_FIRMY = @P0", Firma);
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmWspUmowyCP.aspx?ZRODLO=ROZWIAZANIE_CP");
		Assert.Contains(Id(52), p.Strona);
		string wybierz = Regex.Match(p.Strona, "name=\"(dgUmowy\\$ctl\\d+\\$ctl00)\" value=\"Wybierz\"(?:(?!dgUmowy).)*" + Id(52), RegexOptions.Singleline).Groups[1].Value;
		p.Odeslij("KOLKaP/AdmWspUmowyCP.aspx?ZRODLO=ROZWIAZANIE_CP", wybierz, "Wybierz");
		Assert.Equal(302, p.Kod);
		string dodaj = p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/"));
		Assert.Contains("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=DODAJ&ID_UMOWY=" + Id(52), dodaj);
		p.Otworz(dodaj);
		Strona200(p);
		p.Odeslij(dodaj, "__EVENTTARGET", "btnStronaWypowiadajaca");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		string sposoby = p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/"));
		Assert.Contains("AdmWypowiedzenieSposobyRozwiazania.aspx", sposoby);
		p.Otworz(sposoby);
		Strona200(p);
		Assert.Contains("Za porozumieniem stron", p.Strona);
		string porozumienie = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgSposoby\\$ctl\\d+\\$ctl00)&#39;(?:(?!dgSposoby).)*Za porozumieniem", RegexOptions.Singleline).Groups[1].Value;
		p.Odeslij(sposoby, "__EVENTTARGET", porozumienie);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		string powrot = p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/"));
		Assert.Contains("AKCJA=ODSWIEZ&ID=a53e0000-0000-4000-8000-000000000001", powrot);
		p.Otworz(powrot);
		Strona200(p);
		Assert.Contains("Za porozumieniem stron", p.Strona);
		string dzis = DateTime.Today.ToString("yyyy-MM-dd"), koniec = DateTime.Today.AddDays(14).ToString("yyyy-MM-dd");
		p.Odeslij(powrot, "tbUzasadnienie", "Koniec projektu", "tbDataZmiany", dzis, "tbDataRozwiazania", koniec, "tbDataBlokProgram", koniec, "__EVENTTARGET", "btnZapisz");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("a53e0000-0000-4000-8000-000000000001", Wartosc("SELECT ID_SPOSOBU_ROZWIAZANIA FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_FIRMY = @P0 AND ID_UMOWY = @P1", Firma, Id(52)).ToString());
	}

	/// <summary>The termination opened again from the list (its row as the list reads it).</summary>
	static void ZListy(GardaRiaPrzegladarka p) {
		p.Otworz(ListaRozwiazan);
		string edytuj = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*btnEdytuj)&#39;").Groups[1].Value;
		p.Odeslij(ListaRozwiazan, "__EVENTTARGET", edytuj);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		p.Otworz(SzczegolyRozwiazania);
		Strona200(p);
	}

	static string StatusRozwiazania(int n) { return (string)Wartosc("SELECT STATUS FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_ROZWIAZANIA = @P0", Id(n)); }

	/// <summary>A termination sent to the unit manager, accepted by him (to the lawyer), by the lawyer with his opinion (to
	/// the printout) and marked signed.</summary>
	[Fact]
	public void RozwiazanieCPWyslaneZaakceptowaneIPodpisane() {
		var p = OtworzRozwiazanie(88);
		ZListy(p);
		string dzis = DateTime.Today.ToString("yyyy-MM-dd"), koniec = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
		p.Odeslij(SzczegolyRozwiazania, "tbUzasadnienie", "Zmiana pracy", "tbDataZmiany", dzis, "tbDataRozwiazania", koniec, "tbDataBlokProgram", koniec, "__EVENTTARGET", "btnDoAkceptacjiKJ");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_KJ", StatusRozwiazania(88));
		ZListy(p);
		p.Odeslij(SzczegolyRozwiazania, "tbUzasadnienie", "Zmiana pracy", "tbDataZmiany", dzis, "tbDataRozwiazania", koniec, "tbDataBlokProgram", koniec, "__EVENTTARGET", "btnAkceptujKJ");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_PRW", StatusRozwiazania(88));
		ZListy(p);
		p.Odeslij(SzczegolyRozwiazania, "tbOpiniaPrawnika", "Bez zastrzeżeń", "__EVENTTARGET", "btnAkceptujPrawnik");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_WYD", StatusRozwiazania(88));
		Assert.Equal("Bez zastrzeżeń", Wartosc("SELECT OPINIA_PRW FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_ROZWIAZANIA = @P0", Id(88)));
		ZListy(p);
		p.Odeslij(SzczegolyRozwiazania, "__EVENTTARGET", "btnPodpisano");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("PODP", StatusRozwiazania(88));
	}

	/// <summary>The change opened again from the list.</summary>
	static void ZmianaZListy(GardaRiaPrzegladarka p) {
		p.Otworz(Lista);
		p.Odeslij(Lista, "__EVENTTARGET", "btnEdytuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		p.Otworz("KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ");
		Strona200(p);
	}

	/// <summary>A change at the personnel administrator's stage accepted by him and by the board, its annex marked printed,
	/// the person mailed and the change signed.</summary>
	[Fact]
	public void ZmianaCPZaakceptowanaWydrukowanaIPodpisana() {
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zbigniew.zl@hr.local'");
		var p = OtworzZmiane(83, "ZAT_AP");
		string szczegoly = "KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3500", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "tbOpiniaAP", "Zgoda", "__EVENTTARGET", "btnAkceptuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_ZA", StatusZmiany(83));
		Assert.Equal("Zgoda", Wartosc("SELECT OPINIA_AP FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_ZMIANY = @P0", Id(83)));
		ZmianaZListy(p);
		p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3500", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "tbOpiniaZarzadu", "Akceptuję", "__EVENTTARGET", "btnAkceptuj");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("DO_WYD", StatusZmiany(83));
		ZmianaZListy(p);
		p.Odeslij(szczegoly, "__EVENTTARGET", "btnWydrukowana");
		Assert.True(p.Kod == 302 || p.Kod == 200, p.Tekst("lblError"));
		Assert.Equal("DO_POD", StatusZmiany(83));
		ZmianaZListy(p);
		p.Odeslij(szczegoly, "__EVENTTARGET", "btnMailDoPracownika");
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zbigniew.zl@hr.local'")));
		ZmianaZListy(p);
		p.Odeslij(szczegoly, "__EVENTTARGET", "btnPodpisana");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("PODP", StatusZmiany(83));
	}

	/// <summary>The board's opinion of a change waiting for it (accepted by the unit manager) saved with 'Zapisz', which
	/// stays on the details; then the board rejects it, with its opinion kept.</summary>
	[Fact]
	public void ZmianaCPOdrzuconaPrzezZarzad() {
		var p = OtworzZmiane(84, "ZAT_ZA");
		// accepted by the unit manager before: the list's row chosen again, read with that date
		Sql("UPDATE AK_ZMIANA_WARUNKOW_CP SET DATA_AKCEPTACJI_KJ = NOW() WHERE ID_ZMIANY = @P0", Id(84));
		p.Otworz(Lista);
		p.Odeslij(Lista, "__EVENTTARGET", Regex.Match(p.Strona, "onclick=\"__doPostBack\\(&#39;(dgWnioski\\$ctl\\d+\\$ctl00)&#39;").Groups[1].Value);
		ZmianaZListy(p);
		Assert.Contains("id=\"btnZapisz\"", p.Strona);
		p.Odeslij("KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ", "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3500", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań",
			"tbOpiniaZarzadu", "Do rozważenia w marcu", "__EVENTTARGET", "btnZapisz");
		Strona200(p);
		Assert.Equal("Do rozważenia w marcu", Wartosc("SELECT OPINIA_ZA FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_ZMIANY = @P0", Id(84)));
		Assert.Equal("DO_ZA", StatusZmiany(84));
		p.Odeslij("KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ", "tbOpiniaZarzadu", "Brak budżetu", "__EVENTTARGET", "btnOdrzucPZZA");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("ODRZ", StatusZmiany(84));
		Assert.Equal("Brak budżetu", Wartosc("SELECT OPINIA_ZA FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_ZMIANY = @P0", Id(84)));
	}

	const string Zenderio = "ebab1a82-4be6-46e3-8e88-3cdc98892cd0";

	/// <summary>The change's rights from the details' 'Prawa': the applications and the company's cost units listed, a
	/// unit's new right ticked; with ZENDERIO's ticked the units are read again with the other units too, the tick kept;
	/// back on the details and saved with the change.</summary>
	[Fact]
	public void ZmianaCPPrawaJednostki() {
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES (@P0, 'ZENDERIO', 0x00)", Zenderio);
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE, KOSZTOWA) VALUES (@P0, @P1, 'Pracownia Pomocnicza', 'T', 'N')", Id(31), Firma);
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW_CP_MPZ WHERE ID_ZMIANY = @P0", Id(89));
		try {
			var p = OtworzZmiane(89, "WPR");
			string szczegoly = "KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ";
			p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3500", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "", "btnPrawa", "Prawa");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Contains("AdmWspCPPrawa.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
			string prawa = "KOLKaP/AdmWspCPPrawa.aspx?AKCJA=EDYTUJ";
			p.Otworz(prawa);
			Strona200(p);
			Assert.Contains("GardaRia", p.Strona);
			Assert.Contains("Dział Zleceń", p.Strona);
			Assert.DoesNotContain("Pracownia Pomocnicza", p.Strona);
			string jednostka = Regex.Match(p.Strona, "name=\"(dgJednostki\\$ctl\\d+\\$cbPrawoJednostka)\"").Groups[1].Value;
			string zenderio = Regex.Match(p.Strona, "name=\"(dgAplikacje\\$ctl\\d+\\$cePrawoAplikacja)\"(?:(?!<tr).)*>ZENDERIO<", RegexOptions.Singleline).Groups[1].Value;
			// ZENDERIO ticked (its box posts back at once), then the unit: the units read again, the non-cost one among them
			p.Odeslij(prawa, zenderio, "on", "__EVENTTARGET", zenderio);
			Strona200(p);
			p.Odeslij(prawa, zenderio, "on", jednostka, "on", "__EVENTTARGET", jednostka);
			Strona200(p);
			Assert.Contains("Pracownia Pomocnicza", p.Strona);
			Assert.Contains("name=\"" + jednostka + "\" checked=\"checked\"", p.Strona);
			p.Odeslij(prawa, zenderio, "on", jednostka, "on", "btnPowrot", "Powrót");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			p.Otworz(p.Przekierowanie.Substring(p.Przekierowanie.IndexOf("KOLKaP/")));
			Strona200(p);
			p.Odeslij(szczegoly, "dlSekcje$ctl00$cbSekcja", "on", "tbKwotaNew", "3500", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "btnZapisz");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANA_WARUNKOW_CP_MPZ WHERE ID_ZMIANY = @P0 AND RODZAJ = 'N' AND ID_MPZ = @P1", Id(89), Id(30))));
		} finally {
			Sql("DELETE FROM AK_ZMIANA_WARUNKOW_CP_APLIKACJE WHERE ID_APLIKACJI = @P0", Zenderio);
			Sql("DELETE FROM APLIKACJE WHERE ID_APLIKACJI = @P0", Zenderio);
			Sql("DELETE FROM MPZ WHERE ID_MPZ = @P0", Id(31));
		}
	}

	/// <summary>A change saved with no section of the annex ticked is refused with its message and not changed.</summary>
	[Fact]
	public void ZmianaCPBezSekcjiOdrzucona() {
		var p = OtworzZmiane(90, "WPR");
		p.Odeslij("KOLKaP/AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ", "tbKwotaNew", "9999", "tbDataZmiany", "2026-03-01", "tbUzasadnienie", "Więcej zadań", "__EVENTTARGET", "btnZapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nie wybrano żadnej sekcji aneksu", p.Tekst("lblError"));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZMIANA_WARUNKOW_CP_SEKCJE WHERE ID_ZMIANY = @P0", Id(90))));
	}

	/// <summary>A termination already sent to the unit manager cannot be deleted from the list's 'Usuń': the procedure's
	/// message is shown and the termination stays.</summary>
	[Fact]
	public void RozwiazanieCPWyslaneNieDoUsuniecia() {
		var p = OtworzRozwiazanie(91);
		Sql("UPDATE AK_ROZWIAZANIA_UMOWY_CP SET STATUS = 'DO_KJ', DATA_WYPELNIENIA = NOW() WHERE ID_ROZWIAZANIA = @P0", Id(91));
		p.Otworz(ListaRozwiazan);
		string usun = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*btnUsun)&#39;").Groups[1].Value;
		p.Odeslij(ListaRozwiazan, "__EVENTTARGET", usun);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Contains("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=USUN", p.Przekierowanie);
		string szczegoly = "KOLKaP/AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=USUN";
		p.Otworz(szczegoly);
		Strona200(p);
		p.Odeslij(szczegoly, "__EVENTTARGET", "btnZapisz");
		Assert.Contains("Usunąć można tylko wprowadzane rozwiązanie", p.Strona);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_ROZWIAZANIA = @P0", Id(91))));
	}

	/// <summary>The clearance card of the termination as PDF from brineBex (KartaObiegowaPobierzPdf for a civil contract),
	/// marked printed.</summary>
	[Fact]
	public void RozwiazanieCPObiegowkaPdf() {
		var p = OtworzRozwiazanie(92);
		ZListy(p);
		p.Odeslij(SzczegolyRozwiazania, "__EVENTTARGET", "btnDrukujObiegowke");
		Assert.True(p.Strona.StartsWith("%PDF"), p.Tekst("lblError"));
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA_OBIEGOWKI FROM AK_ROZWIAZANIA_UMOWY_CP WHERE ID_ROZWIAZANIA = @P0", Id(92)));
	}
}
