using System;
using System.Linq;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), terminations of commission contracts (AdmWypowiedzenieRozwiazanieZlecenieSzczegoly, its printout on
/// screen and as PDF through brineBex's Wykonaj, the clearance card), used from the login page as a user would
/// (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login, db/00_konta.sql), the unit manager (KJ) of a
/// company of its own made here; each test ends a commission contract of its own.
/// </summary>
public class RozwiazaniaTests {
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	const string Firma = "49b00000-0000-4000-8000-000000000001";
	// the company's key in brineBex's Web.config (README), so that its ZENDERIO calls (the PDF) find their connection
	const string FirmaKthAlt = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	const string Jednostka = "49b00000-0000-4000-8000-000000000020";
	const string Stanowisko = "49b00000-0000-4000-8000-000000000030";
	static readonly object Zalozone = new object();
	static bool zalozone;

	public RozwiazaniaTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
	}

	/// <summary>The LDAP entry of HR_TEST; the company with its options; HR_TEST as its unit manager (KJ); the unit and
	/// the position of the contracts.</summary>
	static void ZalozDane() {
		Baza.KontoLdap(Login, HasloLdap);

		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Rozwiązania')", Firma, FirmaKthAlt);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", FirmaKthAlt);
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, '49b00000-0000-4000-8000-000000000010')", uzytkownik, Firma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES ('49b00000-0000-4000-8000-000000000010', @P0, 'Tomasz', 'Testowy', 'hr.test@hr.local')", Firma);
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'KJ')", uzytkownik, Firma);
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Magazyn zleceń', 'T')", Jednostka, Firma);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Pakowacz')", Stanowisko, Firma);
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '1'), (@P0, 'OBSLUGA_LDAP', 'N'), " +
			"(@P0, 'SYNORIX_URL', 'http://127.0.0.1:8091/Uslugi.asmx'), (@P0, 'SYNORIX_ID_FIRMY', '49b00000-0000-4000-8000-000000000002'), (@P0, 'SYNORIX_ID_PROGRAMU', '49b00000-0000-4000-8000-000000000003')", Firma);
	}

	/// <summary>An employee of the company with a commission contract (its id from the number given), without terminations.</summary>
	static string Umowa(int nr, string nazwisko) {
		string pracownik = "49b00000-0000-4000-8000-0000000001" + nr.ToString("00");
		string umowa = "49b00000-0000-4000-8000-0000000002" + nr.ToString("00");
		Sql("DELETE FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, 'Celina', @P2, 'celina@hr.local')", pracownik, Firma, nazwisko);
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ, NAZWA_UMOWY) VALUES (@P0, @P1, 'ZLECENIE', '2024-01-01', '2030-12-31', @P2, @P3, 'UZ/1')",
			umowa, pracownik, Stanowisko, Jednostka);
		return umowa;
	}

	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
		p.WybierzFirme(Firma);
		Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
		return p;
	}

	const string Szczegoly = "KOLKaP/AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx";

	/// <summary>A new termination of the contract opened as the cooperation's contract list leads to it.</summary>
	static void Dodaj(GardaRiaPrzegladarka p, string umowa, string nazwisko) {
		p.Otworz(Szczegoly + "?AKCJA=DODAJ&ID_UMOWY=" + umowa + "&IMIE=Celina&NAZWISKO=" + Uri.EscapeDataString(nazwisko));
		Assert.Equal(200, p.Kod);
		Assert.Contains("Magazyn zleceń", p.Strona);
		Assert.Contains("Pakowacz", p.Strona);
	}

	static string[] Pola(string dataRozwiazania, string przycisk) {
		return new[] { "tbDataRozwiazania", dataRozwiazania, "tbDataBlokProgram", "2030-07-01", "tbPrzyczyna", "Koniec zlecenia",
			"ddlBlokadaemail", "BLOKADA", "tbDataBlokEMail", "2030-07-01", "__EVENTTARGET", przycisk };
	}

	[Fact]
	public void DodanieRozwiazaniaUmowyZlecenia() {
		string umowa = Umowa(1, "Dodawana");
		var p = Zalogowany();
		Dodaj(p, umowa, "Dodawana");
		p.Odeslij(Szczegoly, Pola("2030-06-30", "btnZapisz"));
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.EndsWith("AdmWypowiedzenieRozwiazanieZlecenieLista.aspx", p.Przekierowanie);
		Assert.Equal("Koniec zlecenia", Wartosc("SELECT PRZYCZYNA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0 AND ID_FIRMY = @P1", umowa, Firma));
		Assert.Equal(new DateTime(2030, 6, 30), Convert.ToDateTime(Wartosc("SELECT DATA_ROZWIAZANIA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa)));
		// the list the details return to shows it
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieZlecenieLista.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Dodawana", p.Strona);
		Assert.Contains("Wprowadzony", p.Strona);
	}

	[Fact]
	public void BrakDatyRozwiazaniaIDrugiWniosekOdrzucone() {
		string umowa = Umowa(2, "Sprawdzana");
		var p = Zalogowany();
		Dodaj(p, umowa, "Sprawdzana");
		p.Odeslij(Szczegoly, Pola("", "btnZapisz"));
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak daty roziązania umowy", p.Strona);
		p.Odeslij(Szczegoly, Pola("2030-06-30", "btnZapisz"));
		Assert.Equal(302, p.Kod);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa)));

		// a second termination of the same contract is refused with the procedure's message
		Dodaj(p, umowa, "Sprawdzana");
		p.Odeslij(Szczegoly, Pola("2030-06-30", "btnZapisz"));
		Assert.Equal(200, p.Kod);
		Assert.Contains("istnieje już wniosek o rozwiązanie", p.Strona);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa)));
	}

	[Fact]
	public void WydrukPdfNaEkranieIKartaObiegowa() {
		string umowa = Umowa(3, "Drukowana");
		var p = Zalogowany();
		Dodaj(p, umowa, "Drukowana");
		// print: saved first, then the page's frame fetches the PDF through brineBex's Wykonaj
		p.Odeslij(Szczegoly, Pola("2030-06-30", "btnWydruk"));
		Assert.Equal(200, p.Kod);
		Assert.Contains("RozwiazanieUmowyZlecenieWydrukPdf.aspx", p.Strona);
		Assert.NotNull(Wartosc("SELECT DATA_WPROWADZENIA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa));
		p.Otworz("KOLKaP/RozwiazanieUmowyZlecenieWydrukPdf.aspx");
		Assert.True(p.Strona.StartsWith("%PDF"), p.Tekst("lblError"));
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa));
		// the frame's second load prints nothing again
		p.Otworz("KOLKaP/RozwiazanieUmowyZlecenieWydrukPdf.aspx");
		Assert.False(p.Strona.StartsWith("%PDF"));

		// the printout on screen
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieZlecenieWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Drukowana", p.Strona);

		// the clearance card of the contract, marked as printed
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieObiegowkaWydruk.aspx?UMOWA=ZL");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Karta obiegowa wsp", p.Strona);
		Assert.Contains("Drukowana", p.Strona);
		Assert.Contains("Magazyn zleceń", p.Strona);
		// the day the termination ends the contract, not the contract's own end
		Assert.Contains("DATA_ROZWIAZANIA: 30.06.2030", p.Strona);
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA_OBIEGOWKI FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa));
	}

	/// <summary>An employment contract of its own (its id from the number given), without terminations.</summary>
	static string UmowaOPrace(int nr, string nazwisko) {
		string pracownik = "49b00000-0000-4000-8000-0000000003" + nr.ToString("00");
		string umowa = "49b00000-0000-4000-8000-0000000004" + nr.ToString("00");
		Sql("DELETE FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, 'Daniel', @P2, 'daniel@hr.local')", pracownik, Firma, nazwisko);
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ, NAZWA_UMOWY) VALUES (@P0, @P1, 'PRACA', '2024-01-01', NULL, @P2, @P3, 'UOP/1')",
			umowa, pracownik, Stanowisko, Jednostka);
		return umowa;
	}

	const string SzczegolyUop = "KOLKaP/AdmWypowiedzenieRozwiazanieSzczegoly.aspx";

	[Fact]
	public void WypowiedzenieUmowyOPraceDodaneIBrakDaty() {
		string umowa = UmowaOPrace(1, "Porozumiany");
		var p = Zalogowany();
		p.Otworz(SzczegolyUop + "?AKCJA=DODAJ&ID_UMOWY=" + umowa + "&IMIE=Daniel&NAZWISKO=Porozumiany");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Magazyn zleceń", p.Strona);
		Assert.Contains("Pakowacz", p.Strona);
		string[] pola = { "ddlStronaWypowiadajaca", "POROZUMIENIE", "tbDataZmiany", "", "tbDataRozwiazania", "2030-05-31", "tbDataBlokProgram", "2030-06-01",
			"tbPowod", "Porozumienie stron", "tbPrzyczyna", "", "ddlBlokadaemail", "BLOKADA", "tbDataBlokEMail", "2030-06-01", "__EVENTTARGET", "btnZapisz" };
		// the day of the agreement is required
		p.Odeslij(SzczegolyUop, pola);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak daty złożenia wypowiedzenia", p.Strona);
		pola[3] = "2030-05-15";
		p.Odeslij(SzczegolyUop, pola);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.EndsWith("AdmWypowiedzenieRozwiazanieLista2.aspx", p.Przekierowanie);
		Assert.Equal("POROZUMIENIE", Wartosc("SELECT SPOSOB FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0 AND ID_FIRMY = @P1", umowa, Firma));
		Assert.Equal(new DateTime(2030, 5, 31), Convert.ToDateTime(Wartosc("SELECT DATA_ROZWIAZANIA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa)));
		// the list from the menu starts on those to print; the entered ones chosen on the filters
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieLista2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("Porozumiany", p.Strona);
		p.Odeslij("KOLKaP/AdmWypowiedzenieRozwiazanieLista2.aspx", "ctl00$ddlStatus", "WPR", "ctl00$cbAktualneUmowy", "on", "__EVENTTARGET", "ctl00$btnOdswiez");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Porozumiany", p.Strona);
		Assert.Contains("Wprowadzony", p.Strona);
	}

	[Fact]
	public void WypowiedzenieUmowyOPraceWydruk() {
		string umowa = UmowaOPrace(2, "Drukowany");
		Sql("UPDATE FIRMY SET ADRES = 'Długa 1', MIEJSCOWOSC = 'Gdańsk', REGON = '123456785' WHERE ID_FIRMY = @P0", Firma);
		var p = Zalogowany();
		p.Otworz(SzczegolyUop + "?AKCJA=DODAJ&ID_UMOWY=" + umowa + "&IMIE=Daniel&NAZWISKO=Drukowany");
		Assert.Equal(200, p.Kod);
		// print: saved first, then the letter opens in its own window
		p.Odeslij(SzczegolyUop, "ddlStronaWypowiadajaca", "POROZUMIENIE", "tbDataZmiany", "2030-05-15", "tbDataRozwiazania", "2030-05-31", "tbDataBlokProgram", "2030-06-01",
			"tbPowod", "Porozumienie stron", "tbPrzyczyna", "", "ddlBlokadaemail", "BLOKADA", "tbDataBlokEMail", "2030-06-01", "__EVENTTARGET", "btnWydruk");
		Assert.Equal(200, p.Kod);
		Assert.Contains("AdmWypowiedzenieRozwiazanieWydruk2.aspx", p.Strona);
		Assert.NotNull(Wartosc("SELECT DATA_WPROWADZENIA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
		p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieWydruk2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Daniel Drukowany", p.Strona);
		Assert.Contains("Firma Rozwi", p.Strona);
		Assert.Contains("Gdańsk dnia", p.Strona);
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
	}

	/// <summary>The employment contracts' list filtered on the surname and status, its first notice opened for editing.</summary>
	static void WybierzWypowiedzenie(GardaRiaPrzegladarka p, string nazwisko, string status) {
		string lista = "KOLKaP/AdmWypowiedzenieRozwiazanieLista2.aspx";
		p.Otworz(lista);
		p.Odeslij(lista, "ctl00$tbNazwisko", nazwisko, "ctl00$ddlStatus", status, "ctl00$cbAktualneUmowy", "on", "__EVENTTARGET", "ctl00$btnOdswiez");
		Assert.Contains(nazwisko, p.Strona);
		p.Odeslij(lista, "ctl00$tbNazwisko", nazwisko, "ctl00$ddlStatus", status, "ctl00$cbAktualneUmowy", "on", "__EVENTTARGET", "ctl00$cphNaglowek$btnEdytuj");
		Assert.True(p.Kod == 302, p.Tekst("ctl00_cphPodstrona_lblError"));
		Assert.EndsWith("AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(SzczegolyUop + "?AKCJA=EDYTUJ");
		Assert.Equal(200, p.Kod);
	}

	/// <summary>An employer's notice of an employment contract sent by the unit manager to the lawyer (DO_PRW) from the
	/// details' "Do prawnika"; the lawyer (PRW), who finds it on the list, sends it on to printing; its letter printed, it is
	/// signed and the employee mailed.</summary>
	[Fact]
	public void WypowiedzeniePracodawcyDoPrawnikaIDoWydruku() {
		string umowa = UmowaOPrace(3, "Wypowiadany");
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'PRW')", uzytkownik, Firma);
		try {
			var p = Zalogowany();
			p.Otworz(SzczegolyUop + "?AKCJA=DODAJ&ID_UMOWY=" + umowa + "&IMIE=Daniel&NAZWISKO=Wypowiadany");
			Assert.Equal(200, p.Kod);
			string[] pola = { "ddlStronaWypowiadajaca", "PRACODAWCA", "tbDataZmiany", "2030-04-30", "tbDataRozwiazania", "2030-05-31", "tbDataBlokProgram", "2030-06-01",
				"tbPowod", "Likwidacja stanowiska", "tbPrzyczyna", "Reorganizacja", "ddlBlokadaemail", "BLOKADA", "tbDataBlokEMail", "2030-06-01", "__EVENTTARGET", "btnZapisz" };
			p.Odeslij(SzczegolyUop, pola);
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("PRACODAWCA", Wartosc("SELECT SPOSOB FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			// to the lawyer
			WybierzWypowiedzenie(p, "Wypowiadany", "WPR");
			Assert.Contains("id=\"btnDoPrawnika\"", p.Strona);
			pola[pola.Length - 1] = "btnDoPrawnika";
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", pola);
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYSLANIA_DO_PRW FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			// the lawyer sends it on to printing
			WybierzWypowiedzenie(p, "Wypowiadany", "0");
			Assert.Contains("id=\"btnDoWydruku\"", p.Strona);
			pola[pola.Length - 1] = "btnDoWydruku";
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", pola);
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_AKCEPTACJI_PRW FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			// the letter printed, then signed: the employee mailed the day the contract ends
			const string iu = "49b00000-0000-4000-8000-000000000603";
			Sql("UPDATE PRACOWNICY SET EMAIL = 'wypowiadany@hr.local', ID_KTH_ALT = @P0 WHERE ID_PRACOWNIKA = '49b00000-0000-4000-8000-000000000303'", iu);
			Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO) VALUES (@P0, 'Daniel', 'Wypowiadany')", iu);
			Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'wypowiadany@hr.local'");
			Sql("DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0", iu);
			Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC, DATA_OD, DATA_DO) VALUES (@P0, '49b00000-0000-4000-8000-000000000002', 'MPZ', 'MPZ-WYP', '2020-01-01 00:00:00', '')", iu);
			// and an application right that ends later than the blocking, in the afternoon
			Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC, DATA_OD, DATA_DO) VALUES (@P0, '49b00000-0000-4000-8000-000000000002', 'APLIKACJA', 'APL-WYP', '2020-01-01 00:00:00', '2031-01-01 15:00:00')", iu);
			WybierzWypowiedzenie(p, "Wypowiadany", "0");
			pola[pola.Length - 1] = "btnWydruk";
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", pola);
			Assert.Contains("AdmWypowiedzenieRozwiazanieWydruk2.aspx", p.Strona);
			p.Otworz("KOLKaP/AdmWypowiedzenieRozwiazanieWydruk2.aspx");
			Assert.Contains("Daniel Wypowiadany", p.Strona);
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			WybierzWypowiedzenie(p, "Wypowiadany", "0");
			Assert.Contains("id=\"btnPodpisano\"", p.Strona);
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", "__EVENTTARGET", "btnPodpisano");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_PODPISANIA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			Assert.Contains("2030-05-31", Wartosc("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'wypowiadany@hr.local'").ToString());
			// the unit's right that SYNORIX holds without an end is cut to the day of the blocking
			Assert.Equal("2030-06-01 00:00:00", Wartosc("SELECT IFNULL(DATA_DO, '') FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'MPZ' AND WARTOSC = 'MPZ-WYP'", iu).ToString());
			// and so is the application's right that ended later, at 15:00
			Assert.Equal("2030-06-01 00:00:00", Wartosc("SELECT IFNULL(DATA_DO, '') FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'APLIKACJA' AND WARTOSC = 'APL-WYP'", iu).ToString());
		} finally {
			Sql("DELETE FROM AK_FUNKCJE_UZYTKOWNIKA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1 AND KOD = 'PRW'", uzytkownik, Firma);
		}
	}

	/// <summary>An employer's notice of a contract whose kind the company sends to the board after the unit manager and the
	/// lawyer (S_UMOW.DO_OPINII_ZARZ_PO_KJ): the lawyer sends it with a board member chosen ('Do zarządu'), not without the
	/// reason; the board accepts it.</summary>
	[Fact]
	public void WypowiedzeniePracodawcyPoPrawnikuDoZarzadu() {
		string umowa = UmowaOPrace(4, "Opiniowany");
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("UPDATE UZYTKOWNICY SET EMAIL = 'hr.test@hr.local' WHERE LOGIN = @P0 AND IFNULL(EMAIL, '') = ''", Login);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, PRACA, DO_OPINII_ZARZ_PO_KJ) VALUES ('49b00000-0000-4000-8000-0000000000a0', @P0, 'PRACA_ZA', 'Umowa o pracę z opinią zarządu', 'T', 'T')", Firma);
		Sql("UPDATE UMOWY SET RODZAJ_UMOWY = 'PRACA_ZA' WHERE ID_UMOWY = @P0", umowa);
		Sql("INSERT INTO AK_ROZWIAZANIA_UMOWY (ID_ROZWIAZANIA, ID_FIRMY, ID_UMOWY, SPOSOB, DATA_ZLOZENIA_WYPOWIEDZENIA, DATA_ROZWIAZANIA, POWOD, PRZYCZYNA, DATA_WPROWADZENIA, DATA_WYSLANIA_DO_PRW) " +
			"VALUES (UUID(), @P0, @P1, 'PRACODAWCA', '2030-04-30', '2030-05-31', 'Likwidacja stanowiska', 'Reorganizacja', NOW(), NOW())", Firma, umowa);
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'PRW'), (@P0, @P1, 'ZA')", uzytkownik, Firma);
		try {
			var p = Zalogowany();
			string[] pola = { "ddlStronaWypowiadajaca", "PRACODAWCA", "tbDataZmiany", "2030-04-30", "tbDataRozwiazania", "2030-05-31", "tbDataBlokProgram", "2030-06-01",
				"tbPowod", "Likwidacja stanowiska", "tbPrzyczyna", "Reorganizacja", "ddlBlokadaemail", "BLOKADA", "tbDataBlokEMail", "2030-06-01", "__EVENTTARGET", "btnDoZarzadu" };
			// the lawyer is offered the board instead of printing, with its members as addressees
			WybierzWypowiedzenie(p, "Opiniowany", "DO_PRW");
			Assert.Contains("id=\"btnDoZarzadu\"", p.Strona);
			Assert.DoesNotContain("id=\"btnDoWydruku\"", p.Strona);
			// with the reason emptied and no member ticked, the lawyer's own checks refuse it and the reason stays
			var bezPrzyczyny = (string[])pola.Clone();
			bezPrzyczyny[Array.IndexOf(pola, "tbPrzyczyna") + 1] = "";
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", bezPrzyczyny);
			Assert.Contains("nie uzupełniono przyczyny", p.Strona);
			Assert.Equal("Reorganizacja", Wartosc("SELECT PRZYCZYNA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", pola.Concat(new[] { "cblZarz$0", uzytkownik }).ToArray());
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYSLANIA_DO_ZA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
			// the board accepts it
			WybierzWypowiedzenie(p, "Opiniowany", "DO_ZA");
			Assert.Contains("id=\"btnZarzadAkceptuj\"", p.Strona);
			pola[pola.Length - 1] = "btnZarzadAkceptuj";
			p.Odeslij(SzczegolyUop + "?AKCJA=EDYTUJ", pola);
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_AKCEPTACJI_ZA FROM AK_ROZWIAZANIA_UMOWY WHERE ID_UMOWY = @P0", umowa));
		} finally {
			Sql("DELETE FROM AK_FUNKCJE_UZYTKOWNIKA WHERE ID_UZYTKOWNIKA = @P0 AND ID_FIRMY = @P1 AND KOD IN ('PRW', 'ZA')", uzytkownik, Firma);
		}
	}

	const string ListaZlecen = "KOLKaP/AdmWypowiedzenieRozwiazanieZlecenieLista.aspx";

	/// <summary>The commission contracts' list filtered on the surname and status, its first row chosen and a button pressed.</summary>
	static void WybierzZListy(GardaRiaPrzegladarka p, string nazwisko, string przycisk, string status = "WPR") {
		p.Otworz(ListaZlecen);
		p.Odeslij(ListaZlecen, "ctl00$tbNazwisko", nazwisko, "ctl00$ddlStatus", status, "ctl00$cbAktualneUmowy", "on", "__EVENTTARGET", "ctl00$btnOdswiez");
		Assert.Contains(nazwisko, p.Strona);
		p.Odeslij(ListaZlecen, "ctl00$tbNazwisko", nazwisko, "ctl00$ddlStatus", status, "ctl00$cbAktualneUmowy", "on", "__EVENTTARGET", "ctl00$cphPodstrona$gvRozwiazania", "__EVENTARGUMENT", "Select$0");
		Assert.Equal(200, p.Kod);
		p.Odeslij(ListaZlecen, "ctl00$tbNazwisko", nazwisko, "ctl00$ddlStatus", status, "ctl00$cbAktualneUmowy", "on", "__EVENTTARGET", "ctl00$cphNaglowek$" + przycisk);
		Assert.True(p.Kod == 302, p.Tekst("ctl00_cphPodstrona_lblError"));
	}

	[Fact]
	public void RozwiazanieZleceniaZmienioneIUsuniete() {
		string umowa = Umowa(4, "Usuwana");
		var p = Zalogowany();
		Dodaj(p, umowa, "Usuwana");
		p.Odeslij(Szczegoly, Pola("2030-06-30", "btnZapisz"));
		Assert.Equal(302, p.Kod);

		// edit: chosen on the list, the reason changed
		WybierzZListy(p, "Usuwana", "btnEdytuj");
		Assert.EndsWith("AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(Szczegoly + "?AKCJA=EDYTUJ");
		Assert.Contains("Koniec zlecenia", p.Strona);
		Assert.Contains("id=\"btnZapisz\"", p.Strona);
		Assert.Contains("value=\"2030-06-30\"", p.Strona);
		var pola = Pola("2030-06-29", "btnZapisz");
		pola[3] = "2030-06-30";
		pola[5] = "Zakończenie projektu";
		p.Odeslij(Szczegoly, pola);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("Zakończenie projektu", Wartosc("SELECT PRZYCZYNA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa));
		Assert.Equal(new DateTime(2030, 6, 29), Convert.ToDateTime(Wartosc("SELECT DATA_ROZWIAZANIA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa)));

		// delete: chosen on the list, confirmed on the details
		WybierzZListy(p, "Usuwana", "btnUsun");
		Assert.EndsWith("AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx?AKCJA=USUN", p.Przekierowanie);
		p.Otworz(Szczegoly + "?AKCJA=USUN");
		Assert.Contains("Usuwana", p.Strona);
		Assert.Contains(">Usuń</a>", p.Strona);
		// the application block may not start later than the day after the end
		p.Odeslij(Szczegoly, Pola("2030-06-29", "btnZapisz"));
		Assert.Equal(200, p.Kod);
		Assert.Contains("data odebrania praw do aplikacji nie może być późniejsza", p.Strona);
		var usun = Pola("2030-06-29", "btnZapisz");
		usun[3] = "2030-06-30";
		p.Odeslij(Szczegoly, usun);
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa)));
	}

	[Fact]
	public void RozwiazanieZleceniaPodpisaneZPoczta() {
		string umowa = Umowa(5, "Podpisywana");
		const string iu = "49b00000-0000-4000-8000-000000000505";
		Sql("UPDATE PRACOWNICY SET EMAIL = 'podpisywana@hr.local', ID_KTH_ALT = @P0 WHERE ID_PRACOWNIKA = '49b00000-0000-4000-8000-000000000105'", iu);
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO) VALUES (@P0, 'Celina', 'Podpisywana')", iu);
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'podpisywana@hr.local'");
		var p = Zalogowany();
		Dodaj(p, umowa, "Podpisywana");
		p.Odeslij(Szczegoly, Pola("2030-06-30", "btnWydruk"));
		Assert.Equal(200, p.Kod);
		// before the printout is made there is nothing to sign
		WybierzZListy(p, "Podpisywana", "btnEdytuj");
		p.Otworz(Szczegoly + "?AKCJA=EDYTUJ");
		Assert.DoesNotContain("id=\"btnPodpisano\"", p.Strona);
		p.Otworz("KOLKaP/RozwiazanieUmowyZlecenieWydrukPdf.aspx");
		Assert.StartsWith("%PDF", p.Strona);
		// printed: signed, the employee's mail queued
		WybierzZListy(p, "Podpisywana", "btnEdytuj", "WYD");
		p.Otworz(Szczegoly + "?AKCJA=EDYTUJ");
		Assert.Contains("id=\"btnPodpisano\"", p.Strona);
		p.Odeslij(Szczegoly, "__EVENTTARGET", "btnPodpisano");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_PODPISANIA FROM AK_ROZWIAZANIA_UMOWY_ZLECENIE WHERE ID_UMOWY = @P0", umowa));
		Assert.Contains("2030-06-30", Wartosc("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'podpisywana@hr.local'").ToString());
	}
}
