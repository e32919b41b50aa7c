/*
 * Drives the employment pages of a web application over HTTP as a logged-in user and checks both
 * the pages and the database rows they write. A static flag guarded by a lock seeds the shared
 * data only once per process (ZalozDane), while the constructor only clears the user's LDAP login
 * log. Each test logs in through Zalogowany, walks pages with the browser object's Otworz and
 * Odeslij, and uses Cel, Formularz, OtworzWniosek and Wroc to find postback targets, rebuild forms
 * and follow pickers back. Because the seeded requests are shared, tests that change one reset its
 * status and stage with SQL first, and those that create requests remove them with UsunWniosek.
 */
using System;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), employment contracts: the employee pickers (AdmPracownicyWybierz, AdmPracownicyWybierzWielu,
/// AdmPracownicyFunkcjeWybierz) that other pages send users to, and the contracts of an employee (UmowyLista, Menu2's
/// 'Umowy'), used from the login page as a user would (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP
/// login) in a company of its own made here, with the right KA#UMOWY_PRZEGLADANIE_WWW and one unit of its own.
/// </summary>
public class ZatrudnienieTests {
	/// <summary>
	/// The LDAP login and password Zalogowany signs in with. ZalozDane creates the directory entry
	/// with the same pair.
	/// </summary>
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	/// <summary>
	/// The company all seeded rows belong to. Zalogowany chooses it after login.
	/// </summary>
	const string Firma = "f4700000-0000-4000-8000-000000000001";
	/// <summary>
	/// The key under which APLIKACJE_PRAWA grants Wykonaj, the same one the print tests use.
	/// </summary>
	const string KthAltFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// Zalozone is only a lock target. zalozone records that the shared data already exist, so
	/// later instances skip ZalozDane.
	/// </summary>
	static readonly object Zalozone = new object();
	static bool zalozone;

	public ZatrudnienieTests() {
		// The lock makes check-and-seed one step, so two instances built at the same time cannot
		// both run ZalozDane.
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		// Runs before every test, so each login starts without log rows from earlier tests for
		// HR_TEST.
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	/// <summary>
	/// Fixed ids with their own prefix, zero-padded to 12 digits: Id(40) ends in 000000000040. Rows
	/// seeded here take numbers such as 1-3 for units and the post, 40-43 for employees and 190-197
	/// for stage dictionary ids.
	/// </summary>
	static string Id(int n) { return "47000000-0000-4000-8000-" + n.ToString("000000000000"); }

	/// <summary>The LDAP entry of HR_TEST; the company, two units (the user's own and another), employees with a
	/// contract in force, an ended one, none, and one in the other unit; an annex of the first contract.</summary>
	static void ZalozDane() {
		// Baza.KontoLdap receives the login and the LDAP password that Zalogowany later signs in
		// with.
		Baza.KontoLdap(Login, HasloLdap);

		// INSERT IGNORE with UUID() keeps an existing user and its id. The id is read back by
		// login, so everything below attaches to whatever id the user already has.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		// Sets the user's e-mail only when it is empty. The signing tests look for the queued
		// account mail under this address.
		Sql("UPDATE UZYTKOWNICY SET EMAIL = 'hr.test@hr.local' WHERE LOGIN = @P0 AND IFNULL(EMAIL, '') = ''", Login);
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// REPLACE renews the company with the KthAlt key on every run.
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Zatrudnienie')", Firma, KthAltFirmy);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		// Links the user to the company, with Id(49) as the user's employee contractor id there.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Id(49));
		// The right to browse contracts, needed by the contract list and the employee picker.
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#UMOWY_PRZEGLADANIE_WWW', 'T', 'T')", uzytkownik, Firma);
		// The right to employment requests, needed by AdmZatrudnienie and its pages.
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_ZATRUDNIENIE', 'T', 'T')", uzytkownik, Firma);
		// Function KJ is checked by the request tests that act at the DO_KJ stage ('Do akceptacji
		// kierownika jednostki').
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'KJ')", uzytkownik, Firma);
		// INSERT IGNORE adds each option switched off only when it is missing, so a value already
		// stored is kept.
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE", "PRACOWNICY_AGENCYJNI" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// REPLACE forces this option's value even when a row exists.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2')", Firma);
		// the company's options the request's details page reads
		foreach (var opcja in new[] { "TELEFON_DOMOWY", "POCHODNE_PLACY_NA_UMOWIE", "WNIOSKI_POCHODNE_PLACY", "UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW",
			"ZLECENIA_MIN_WYN_INFO", "ZLECENIA_RACHUNEK_BEZ_POTWIERDZEN", "ZLECENIA_REJESTR_GODZIN", "OBSLUGA_LDAP", "AD_OBSLUGA" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// Added only when missing.
		Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SYNORIX_WERSJA', '1')", Firma);
		Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'LDAP_LOGIN_PREFIX', ''), (@P0, 'LDAP_LOGIN_POSTFIX', ''), (@P0, 'LDAP_MAIL_PREFIX', ''), (@P0, 'LDAP_MAIL_POSTFIX', '')", Firma);
		// REPLACE points the service options at a local endpoint and fixed ids on every run.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SYNORIX_URL', 'http://127.0.0.1:8091/Uslugi.asmx'), (@P0, 'SYNORIX_ID_FIRMY', '47b00000-0000-4000-8000-000000000002'), (@P0, 'SYNORIX_ID_PROGRAMU', '47b00000-0000-4000-8000-000000000003')", Firma);

		// The user's own unit. Only Id(1) is linked in UZYTKOWNICY_MPZ, which the unit-rights
		// tests depend on.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Kadr', 'T')", Id(1), Firma);
		// A unit of the same company that the user has no link to.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Obcy', 'T')", Id(2), Firma);
		Sql("REPLACE INTO UZYTKOWNICY_MPZ (ID_UZYTKOWNIKA, ID_MPZ) VALUES (@P0, @P1)", uzytkownik, Id(1));
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Kadrowy')", Id(3), Firma);
		// Shared statements with eight parameters, reused for each employee and contract below.
		string pracownik = "REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL, WWW_LOGIN, EMAIL, ID_KTH_ALT) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6, @P7)";
		string umowa = "REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6, @P7)";
		// Adam: an employment contract in force plus an ended commission, and an annex on the
		// first.
		Sql(pracownik, Id(40), Firma, "Adam", "Umowny", "80010100001", "aumowny", "a.umowny@hr.local", Id(60));
		// DBNull.Value writes SQL NULL, so this contract has no end date and stays in force.
		Sql(umowa, Id(50), Id(40), "PRACA", "Umowa o pracę na czas nieokreślony", "2020-01-01", DBNull.Value, Id(3), Id(1));
		Sql(umowa, Id(55), Id(40), "ZLECENIE", "Zlecenie szkoleniowe", "2019-01-01", "2019-06-30", Id(3), Id(1));
		// Beata: her only contract ended on 2021-12-31.
		Sql(pracownik, Id(41), Firma, "Beata", "Umowna", "80010100002", "bumowna", "b.umowna@hr.local", Id(61));
		Sql(umowa, Id(51), Id(41), "PRACA", "Umowa na czas określony", "2020-01-01", "2021-12-31", Id(3), Id(1));
		// Cezary: no contract at all.
		Sql(pracownik, Id(42), Firma, "Cezary", "Umowny", "80010100003", "cumowny", "c.umowny@hr.local", Id(62));
		// Dorota: a contract in force, but in Dział Obcy, outside the user's units.
		Sql(pracownik, Id(43), Firma, "Dorota", "Umowna", "80010100004", "dumowna", "d.umowna@hr.local", Id(63));
		Sql(umowa, Id(53), Id(43), "PRACA", "Umowa w dziale obcym", "2020-01-01", DBNull.Value, Id(3), Id(2));
		// The annex the contract list must show under Adam's first contract.
		Sql("REPLACE INTO UMOWY_ANEKSY (ID_ANEKSU, ID_UMOWY, NR_ANEKSU, OPIS, DATA_OD, KWOTA) VALUES (@P0, @P1, 1, 'Podwyżka wynagrodzenia', '2022-01-01', 6500)", Id(70), Id(50));

		// requests for employment (kind WOZ): the kind of contract, the path's stages, one request waiting for the unit
		// manager and one rejected
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, PRACA) VALUES (@P0, @P1, 'PRACA', 'Umowa o pracę', 'T')", Id(81), Firma);
		// Parallel arrays: stage i gets status i and SEKWENCJA i + 1, its row id Id(90 + i) and
		// its dictionary id Id(190 + i). Example: ZAT_KJ is i = 1, so it gets status DO_KJ,
		// sequence 2 and dictionary id Id(191). Requests point their ID_ETAPU at these dictionary
		// ids.
		string[] etapy = { "WPR", "ZAT_KJ", "ZAT_AP", "ZAT_ZA", "REALIZACJA" }, statusy = { "WPR", "DO_KJ", "DO_AP", "DO_ZA", "ZA" };
		// INSERT IGNORE keeps stage rows from a former run. All of them share one fixed ID_WNIOSKU
		// value.
		for (int i = 0; i < etapy.Length; i++)
			Sql("INSERT IGNORE INTO AK_SCIEZKI_ETAPY (ID_ETAPU, ID_WNIOSKU, ID_ETAPU_SLOWNIK, KOD, SEKWENCJA, STATUS) VALUES (@P0, '69d3ea95-f523-4661-ae9a-77c34535f800', @P1, @P2, @P3, @P4)",
				Id(90 + i), Id(190 + i), etapy[i], i + 1, statusy[i]);
		// Statement for the shorter requests, with WYNAGRODZENIE fixed at 5000.
		string wniosek = "REPLACE INTO AK_ZATRUDNIENIE (ID_WNIOSKU, ID_FIRMY, IMIE, NAZWISKO, PESEL, ID_MPZ, ID_STANOWISKA, ID_UMOWY_SLOWNIK, STATUS, ID_ETAPU, DATA_WPROWADZENIA, DATA_ZATRUDNIENIA, WYNAGRODZENIE) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6, @P7, @P8, @P9, @P10, @P11, 5000)";
		// Ewa waits for the unit manager (DO_KJ at Id(191)). She lacks the contract period, sex
		// and district, which the validation test expects to be named.
		Sql(wniosek, Id(80), Firma, "Ewa", "Zatrudniana", "90010100005", Id(1), Id(3), Id(81), "DO_KJ", Id(191), "2024-05-10", "2024-06-01");
		// Ewa's address, with a fixed address-type id. The details page must find it.
		Sql("REPLACE INTO AK_ZATRUDNIENIE_ADRESY (ID_ADRESU, ID_WNIOSKU, ID_TYPU_ADRESU_PERSONEL, KRAJ, WOJEWODZTWO, MIEJSCOWOSC, KOD_POCZTOWY, POCZTA, ULICA, NR_DOMU) VALUES (@P0, @P1, '9c414c7d-c5c9-4b9c-aa00-f8fe88cfa3c3', 'Polska', 'mazowieckie', 'Warszawa', '00-001', 'Warszawa', 'Długa', '5')", Id(83), Id(80));
		// Filip, rejected at the last stage's id Id(194). The unfiltered list opens his request
		// first and only to view.
		Sql(wniosek, Id(82), Firma, "Filip", "Odrzucony", "90010100006", Id(1), Id(3), Id(81), "ODR", Id(194), "2024-02-10", "2024-03-01");

		// a request with its data complete, entered (to be saved and sent on, then accepted by the unit manager), and one
		// waiting for the unit manager (to be rejected): the length and period of the contract, the post, sex, citizenship
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA) VALUES (@P0, @P1, 'NIEOKR', 'Na czas nieokreślony')", Id(100), Id(81));
		// The contract period under length Id(100) for contract kind Id(81). Complete requests
		// refer to both Id(100) and Id(101).
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA) VALUES (@P0, @P1, 'Bezterminowo')", Id(101), Id(100));
		// Statement for complete requests: sex, citizenship, contract length and period, a post
		// id, signing date, login and e-mail.
		string pelny = "REPLACE INTO AK_ZATRUDNIENIE (ID_WNIOSKU, ID_FIRMY, IMIE, NAZWISKO, PESEL, ID_MPZ, ID_STANOWISKA, ID_UMOWY_SLOWNIK, STATUS, ID_ETAPU, DATA_WPROWADZENIA, DATA_ZATRUDNIENIA, WYNAGRODZENIE, PLEC, OBYWATELSTWO, TYP_OBYWATELSTWA, ID_OKRESU_UMOWY, ID_OKRESU, ID_ETATU, DATA_PODPISANIA_UMOWA, LOGIN, EMAIL) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6, @P7, @P8, @P9, '2024-05-12', '2024-07-01', 6000, 'M', 'polskie', 'PL', @P10, @P11, @P12, '2024-06-20', @P13, @P14)";
		string adres = "REPLACE INTO AK_ZATRUDNIENIE_ADRESY (ID_ADRESU, ID_WNIOSKU, ID_TYPU_ADRESU_PERSONEL, KRAJ, WOJEWODZTWO, POWIAT, GMINA, MIEJSCOWOSC, KOD_POCZTOWY, POCZTA, ULICA, NR_DOMU) VALUES (@P0, @P1, '9c414c7d-c5c9-4b9c-aa00-f8fe88cfa3c3', 'Polska', 'mazowieckie', 'Warszawa', 'Warszawa', 'Warszawa', '00-001', 'Warszawa', 'Krótka', '7')";
		// Henryk, entered (WPR at Id(190)), to be saved, sent on and accepted.
		Sql(pelny, Id(84), Firma, "Henryk", "Zwyczajny", "44051401359", Id(1), Id(3), Id(81), "WPR", Id(190), Id(100), Id(101), Id(102), "hzwyczajny", "h.zwyczajny@hr.local");
		Sql(adres, Id(85), Id(84));
		// Irena, waiting for the unit manager, to be rejected.
		Sql(pelny, Id(86), Firma, "Irena", "Zwrocona", "02070803628", Id(1), Id(3), Id(81), "DO_KJ", Id(191), Id(100), Id(101), Id(102), "izwrocona", "i.zwrocona@hr.local");
		Sql(adres, Id(87), Id(86));
		// a kind of contract whose unit manager's acceptance hands the employee over to SYNORIX and gives the contract
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, PRACA) VALUES (@P0, @P1, 'PRACA_SYN', 'Umowa o pracę (SYNORIX)', 'T')", Id(88), Firma);
		// Length and period for the PRACA_SYN kind Id(88).
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA) VALUES (@P0, @P1, 'NIEOKR', 'Na czas nieokreślony')", Id(106), Id(88));
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA) VALUES (@P0, @P1, 'Bezterminowo')", Id(107), Id(106));
		// The first stage of this kind's own path, carrying DODANIE_PRACOWNIKA and DODANIE_UMOWY.
		// Its acceptance is expected to add the employee and the contract.
		Sql("REPLACE INTO AK_SCIEZKI_ETAPY (ID_ETAPU, ID_WNIOSKU, ID_UMOWY_SLOWNIK, ID_ETAPU_SLOWNIK, KOD, SEKWENCJA, STATUS, DODANIE_PRACOWNIKA, DODANIE_UMOWY) VALUES (@P0, '69d3ea95-f523-4661-ae9a-77c34535f800', @P1, @P2, 'ZAT_KJ', 1, 'DO_KJ', 'T', 'T')", Id(96), Id(88), Id(196));
		// The second and last stage of the same path, whose status is ZA.
		Sql("REPLACE INTO AK_SCIEZKI_ETAPY (ID_ETAPU, ID_WNIOSKU, ID_UMOWY_SLOWNIK, ID_ETAPU_SLOWNIK, KOD, SEKWENCJA, STATUS) VALUES (@P0, '69d3ea95-f523-4661-ae9a-77c34535f800', @P1, @P2, 'REALIZACJA', 2, 'ZA')", Id(97), Id(88), Id(197));
		// Lech, waiting at the first stage of the PRACA_SYN path, with the login the directory
		// test looks for.
		Sql(pelny, Id(89), Firma, "Lech", "Zwiazany", "85030512345", Id(1), Id(3), Id(88), "DO_KJ", Id(196), Id(106), Id(107), Id(102), "lprzekazany", "l.przekazany@hr.local");
		Sql(adres, Id(108), Id(89));
		// a request for a person SYNORIX already holds under another id (the same PESEL)
		Sql(pelny, Id(111), Firma, "Marek", "Zznany", "77070711118", Id(1), Id(3), Id(81), "WPR", Id(190), Id(100), Id(101), Id(102), "mzznany", "m.zznany@hr.local");
		// Address for Marek, whose PESEL the SYNORIX test also stores in SYNORIX_PRACOWNICY under
		// another id.
		Sql(adres, Id(112), Id(111));
		// a request for a contract of mandate, entered, and the company's other terms of such contracts
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, ZLECENIE) VALUES (@P0, @P1, 'ZLEC_T', 'Umowa zlecenia', 'T')", Id(114), Firma);
		// Olga's contract-of-mandate request. DBNull.Value leaves the length, period and post
		// empty, because this kind needs none of them.
		Sql(pelny, Id(113), Firma, "Olga", "Zlecana", "02070803628", Id(1), Id(3), Id(114), "WPR", Id(190), DBNull.Value, DBNull.Value, DBNull.Value, "ozlecana", "o.zlecana@hr.local");
		// The mandate's dates and scope sit in columns the shared statement does not set.
		Sql("UPDATE AK_ZATRUDNIENIE SET DATA_OD = '2024-07-01', DATA_DO = '2024-12-31', ZAKRES_PRAC = 'Szkolenia' WHERE ID_WNIOSKU = @P0", Id(113));
		Sql(adres, Id(115), Id(113));
		// The one term the other-terms picker offers. Its TRESC is what the request must store.
		Sql("REPLACE INTO S_POSTANOWIEN (ID_POSTANOWIENIA, ID_FIRMY, NAZWA, TRESC) VALUES (@P0, @P1, 'Poufność', 'Zleceniobiorca zachowa w tajemnicy dane firmy.')", Id(116), Firma);
		// the company's rules of the passwords the directory accounts of signed employees get
		foreach (var opcja in new[] { "HASLO_MIN_DLUGOSC=10", "HASLO_LICZBA_CYFR=2", "HASLO_LICZBA_DUZYCH_LITER=1", "HASLO_LICZBA_MALYCH_LITER=2",
			"HASLO_LICZBA_ZNAKOW_SPEC=1", "HASLO_ZNAKI_SPEC_GENERUJ=!#", "HASLO_ZNAKI_ZABRONIONE=" })
			Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, @P2)", Firma, opcja.Split('=')[0], opcja.Split('=')[1]);
		// an accepted request, its contract not printed yet
		Sql(pelny, Id(121), Firma, "Piotr", "Zaakceptowany", "85030512352", Id(1), Id(3), Id(81), "ZA", Id(194), Id(100), Id(101), Id(102), "pzaakceptowany", "p.zaakceptowany@hr.local");
		// Address for Piotr's accepted request, whose contract is not printed yet.
		Sql(adres, Id(122), Id(121));
		// The tax office the picker finds by the city prefix 'Warsz'.
		Sql("REPLACE INTO S_URZEDOW_SKARBOWYCH (ID_URZEDU_SKARBOWEGO, KOD, NAZWA, MIASTO) VALUES (@P0, '1471', 'Urząd Skarbowy Warszawa-Mokotów', 'Warszawa')", Id(104));
		// The place where contracts are kept, chosen by its name in the storage picker.
		Sql("REPLACE INTO S_MIEJSC_PRZECHOWYWANIA_UMOW (ID_MIEJSCA_PRZECHOW, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Archiwum kadr')", Id(105), Firma);
	}

	/// <summary>
	/// Logs in, then chooses the test company. Both steps must answer 302. A failure shows the
	/// page's error label: lblError on the login page, lbError on the company page.
	/// </summary>
	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
		p.WybierzFirme(Firma);
		Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
		return p;
	}

	/// <summary>The postback target of the first grid control whose row holds the text (the row's link or button).</summary>
	static string Cel(string strona, string tekstWiersza) {
		// Scans the table rows in page order and returns the __doPostBack target of the first row
		// that has the text and a postback. The target may be quoted with ' or &#39;, and the
		// capture stops at the next ' or &. Example: __doPostBack(&#39;dg$ctl03$lb&#39;,'') yields
		// dg$ctl03$lb.
		foreach (Match w in Regex.Matches(strona, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
			if (w.Value.Contains(tekstWiersza)) {
				var m = Regex.Match(w.Value, "__doPostBack\\((?:'|&#39;)([^'&]*)");
				if (m.Success) return m.Groups[1].Value;
			}
		// Fails the test when no row matches. The return below only satisfies the compiler.
		Assert.Fail(tekstWiersza + " nie ma na liście");
		return null;
	}

	/// <summary>
	/// Posts the filter form with the surname fragment first, then the caller's pairs, then
	/// __EVENTTARGET=btnOdswiez. With pola {"tbImie", "Adam"} the array is tbNazwisko, Umown,
	/// tbImie, Adam, __EVENTTARGET, btnOdswiez. 'Umown' matches all four seeded surnames (Umowny,
	/// Umowna).
	/// </summary>
	static string Filtr(GardaRiaPrzegladarka p, string sciezka, params string[] pola) {
		var wszystkie = new string[pola.Length + 4];
		wszystkie[0] = "tbNazwisko"; wszystkie[1] = "Umown";
		pola.CopyTo(wszystkie, 2);
		wszystkie[pola.Length + 2] = "__EVENTTARGET"; wszystkie[pola.Length + 3] = "btnOdswiez";
		return p.Odeslij(sciezka, wszystkie);
	}

	[Fact]
	public void Umowy_ZMenuPrzezWyborPracownikaDoUmowIAneksow() {
		var p = Zalogowany();
		// The menu must link to the contract list.
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"UmowyLista.aspx\"", p.Strona);

		p.Otworz("KOLKaP/UmowyLista.aspx");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// Opened without an employee, the list sends the user to the picker, with itself as
		// STRONA.
		Assert.Contains("AdmPracownicyWybierz.aspx?STRONA=UmowyLista.aspx", p.Strona);

		string wybor = "KOLKaP/AdmPracownicyWybierz.aspx?STRONA=UmowyLista.aspx";
		p.Otworz(wybor);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The picker opened this way offers no back button.
		Assert.DoesNotContain("id=\"btnPowrot\"", p.Strona);
		// Adam's name plus the 'contract in force' box must leave exactly one employee.
		Filtr(p, wybor, "tbImie", "Adam", "ceZObowiazujacaUmowaDla", "on");
		Assert.Contains("Pracownicy (1)", p.Strona);
		Assert.Contains("Dział Kadr", p.Strona);
		// The postback in Adam's row picks him. The picker answers 302 with a redirect that names
		// the list and Adam's id.
		p.Odeslij(wybor, "__EVENTTARGET", Cel(p.Strona, "Adam"));
		Assert.Equal(302, p.Kod);
		Assert.Contains("UmowyLista.aspx?STRONA=AdmPracownicyWybierz.aspx&ID_PRACOWNIKA=" + Id(40), p.Przekierowanie);

		// the contracts of the chosen employee, the first one's annexes shown; the ended commission only among all
		p.Otworz("KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/') + 1));
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Umowny Adam", p.Strona);
		Assert.Contains("Umowa o pracę na czas nieokreślony", p.Strona);
		Assert.Contains("Podwyżka wynagrodzenia", p.Strona);
		// By default only current contracts appear, so the commission that ended in 2019 is
		// hidden.
		Assert.DoesNotContain("Zlecenie szkoleniowe", p.Strona);
		// Posting N for rblAktywne, with its second item as the event target, shows all of Adam's
		// contracts.
		p.Odeslij("KOLKaP/UmowyLista.aspx?STRONA=AdmPracownicyWybierz.aspx&ID_PRACOWNIKA=" + Id(40), "rblAktywne", "N", "__EVENTTARGET", "rblAktywne$1");
		Assert.Contains("Zlecenie szkoleniowe", p.Strona);
	}

	[Fact]
	public void WyborPracownika_FiltryRodzajowUmowIPrawaDoJednostek() {
		var p = Zalogowany();
		string wybor = "KOLKaP/AdmPracownicyWybierz.aspx?STRONA=UmowyLista.aspx";
		p.Otworz(wybor);
		// a contract in force, in the user's unit only: Dorota's unit is not the user's
		Filtr(p, wybor, "ceZObowiazujacaUmowaDla", "on");
		Assert.Contains("Adam", p.Strona);
		Assert.DoesNotContain("Beata", p.Strona);
		Assert.DoesNotContain("Cezary", p.Strona);
		Assert.DoesNotContain("Dorota", p.Strona);
		// ended contracts
		Filtr(p, wybor, "ceZakonczone", "on");
		Assert.Contains("Beata", p.Strona);
		Assert.DoesNotContain("Adam", p.Strona);
		// no contract at all
		Filtr(p, wybor, "ceBezUmowy", "on");
		Assert.Contains("Cezary", p.Strona);
		Assert.DoesNotContain("Beata", p.Strona);

		// the mail groups' picking goes without the rights to units: Dorota is there
		string grupy = "KOLKaP/AdmPracownicyWybierz.aspx?STRONA=GrupyMailoweUzytkownika.aspx";
		// Opened for the mail groups page, the picker does not filter by the user's units.
		p.Otworz(grupy);
		Filtr(p, grupy, "tbImie", "Dorota");
		Assert.Contains("Pracownicy (1)", p.Strona);
		// Picking Dorota redirects to the mail groups page in edit mode, with her id and her
		// WWW_LOGIN.
		p.Odeslij(grupy, "__EVENTTARGET", Cel(p.Strona, "Dorota"));
		Assert.Equal(302, p.Kod);
		Assert.Contains("GrupyMailoweUzytkownika.aspx?STRONA=AdmPracownicyWybierz.aspx&AKCJA=EDYTUJ&ID_PRACOWNIKA=" + Id(43), p.Przekierowanie);
		Assert.Contains("&WWW_LOGIN=dumowna", p.Przekierowanie);
	}

	[Fact]
	public void WyborWieluPracownikow_ZaznaczeniWracajaDoGrupy() {
		var p = Zalogowany();
		// The query string carries the group. The redirect below must carry ID_GRUPY, GRUPA and
		// GRUPA_LISTA on and add AKCJA=DODAJ.
		string wybor = "KOLKaP/AdmPracownicyWybierzWielu.aspx?STRONA=GrupyMailowePracownicyLista.aspx&ID_GRUPY=G1&GRUPA=Kadry&GRUPA_LISTA=G";
		p.Otworz(wybor);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// No extra fields: every employee matching 'Umown' is listed, including Dorota from the
		// other unit.
		Filtr(p, wybor);
		Assert.Contains("Adam", p.Strona);
		Assert.Contains("Dorota", p.Strona);
		// The checkbox names of the grid rows. The first two are ticked and posted with
		// btnWybierz.
		var pola = Regex.Matches(p.Strona, "name=\"([^\"]*cbWybrany)\"");
		Assert.True(pola.Count >= 2);
		p.Odeslij(wybor, pola[0].Groups[1].Value, "on", pola[1].Groups[1].Value, "on", "btnWybierz", "Wybierz");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("GrupyMailowePracownicyLista.aspx?ID_GRUPY=G1&GRUPA=Kadry&GRUPA_LISTA=G&AKCJA=DODAJ", p.Przekierowanie);
	}

	[Fact]
	public void WyborPracownikaFunkcji_BezFunkcjiKomunikat() {
		var p = Zalogowany();
		// Without the PRACOWNICY_FUNKCJE_KOD_FUNKCJI parameter the page still answers 200, showing
		// both messages.
		p.Otworz("KOLKaP/AdmPracownicyFunkcjeWybierz.aspx?STRONA=WnioskiORekrutacjeSzczegoly.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak parametru PRACOWNICY_FUNKCJE_KOD_FUNKCJI", p.Strona);
		Assert.Contains("Brak pracowników", p.Strona);
	}

	[Fact]
	public void WnioskiOZatrudnienie_ZMenuFiltryStatusowIJednostek() {
		var p = Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"AdmZatrudnienie.aspx?AKCJA=ZATRUDNIENIE\"", p.Strona);
		p.Otworz("KOLKaP/AdmZatrudnienie.aspx?AKCJA=ZATRUDNIENIE");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Wniosek o zatrudnienie", p.Strona);
		// The page frames the filters in an iframe whose address carries WNIOSEK=ZATRUDNIENIE.
		Assert.Contains("src=\"AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE\"", p.Strona);

		// the filters: the statuses of the request's stages, the unit manager's own stage chosen, the company's units
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The unit manager's stage is chosen in advance in the status list.
		Assert.Contains("<option selected=\"selected\" value=\"DO_KJ\">Do akceptacji kierownika jednostki</option>", p.Strona);
		Assert.Contains("Do akceptacji zarządu", p.Strona);
		Assert.Contains("Dział Kadr", p.Strona);
		Assert.Contains("src=\"AdmZatrudnienieLista.aspx\"", p.Strona);

		// a wrong date is refused with its message
		p.Odeslij(filtry, "tbDataOd", "2024-13", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Błędny format daty", p.Tekst("lblError"));
		p.Odeslij(filtry, "tbDataOd", "2024-01-01", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		Assert.DoesNotContain("Błędny format daty", p.Strona);
	}

	[Fact]
	public void WnioskiOZatrudnienie_ListaZFiltrowIWybranyWniosekDoEdycji() {
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		// Status 0 lists every status, as the list below shows both the rejected and the waiting
		// request.
		p.Odeslij(filtry, "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));

		// the first request (by surname) is chosen as the page reloads itself: the rejected one, only to be viewed
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Odrzucony", p.Strona);
		Assert.Contains("Zatrudniana", p.Strona);
		Assert.Contains("Do akceptacji kierownika jednostki", p.Strona);
		Assert.Contains("Dział Kadr", p.Strona);
		// The chosen rejected request can only be viewed.
		Assert.Contains(">Przeglądaj</a>", p.Strona);

		// the one waiting for the unit manager chosen: the manager may edit it
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Zatrudniana"));
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains(">Edytuj</a>", p.Strona);

		// the status filter: only the rejected request
		p.Otworz(filtry);
		// Filtering by ODR leaves only Filip's request. The list again needs two opens.
		p.Odeslij(filtry, "ddlStatus", "ODR", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.Equal(302, p.Kod);
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Odrzucony", p.Strona);
		Assert.DoesNotContain("Zatrudniana", p.Strona);
	}

	[Fact]
	public void WniosekOZatrudnienie_DodanyZListyBezJednostkiKomunikat() {
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		p.Odeslij(filtry, "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));

		// the unit manager adds a request: the details page opens empty, the default citizenship chosen
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", "btnDodaj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmZatrudnienieSzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
		string szczegoly = "KOLKaP/AdmZatrudnienieSzczegoly.aspx?AKCJA=DODAJ";
		p.Otworz(szczegoly);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// A new request starts with the default citizenship chosen.
		Assert.Contains("<option selected=\"selected\" value=\"polskie\">polskie</option>", p.Strona);
		Assert.Contains("id=\"btnZapisz\"", p.Strona);

		// saved without a unit: the page says so and nothing is written
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", "tbImie", "Gabriela", "tbNazwisko", "Nowa", "tbDataZatrudnienia", "2024-07-01",
			"__EVENTTARGET", "btnZapisz");
		// The refused save answers 200 and stays on the page instead of redirecting.
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nie wybrano jednostki", p.Tekst("lblError"));
		// Nothing was written for the surname typed.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Nowa'")));
	}

	[Fact]
	public void WniosekOZatrudnienie_OtwartyDoEdycjiPrzezKierownika() {
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		// Filtering by DO_KJ leaves Ewa's request first, which the user may edit.
		p.Odeslij(filtry, "ddlStatus", "DO_KJ", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.Contains(">Edytuj</a>", p.Strona);

		// the request waiting for the unit manager opens with its data and address, to be sent on to the next stage
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", "btnEdytuj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmZatrudnienieSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmZatrudnienieSzczegoly.aspx?AKCJA=EDYTUJ");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("value=\"Zatrudniana\"", p.Strona);
		Assert.Contains("value=\"Ewa\"", p.Strona);
		// The details name the next stage the request would go to.
		Assert.Contains("Do akceptacji administratora personalnego", p.Strona);
		// The address seeded for Ewa must be found.
		Assert.DoesNotContain("Nie znaleziono adresu", p.Strona);

		// sent on with its data incomplete: the fields the code checks are named and the request stays at its stage
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(200, p.Kod);
		string blad = p.Tekst("lblError");
		Assert.Contains("Niepoprawny numer PESEL", blad);
		Assert.Contains("Brak okresu umowy", blad);
		Assert.Contains("Brak płci", blad);
		Assert.Contains("Brak pola Powiat", blad);
		// A refused acceptance leaves the request at DO_KJ.
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(80)));
	}

	/// <summary>The fields of the last page's form as a browser posts them (text and hidden inputs, checked boxes, the
	/// chosen options, text areas), then the given name - value pairs.</summary>
	static string[] Formularz(string strona, params string[] pola) {
		// Rebuilds the last page's form as a browser would post it, then lets the caller's pairs
		// override. A Dictionary keeps one value per name, so a later tag or a caller pair with
		// the same name wins.
		var dane = new System.Collections.Generic.Dictionary<string, string>();
		foreach (Match m in Regex.Matches(strona, "<input[^>]*>")) {
			string typ = Atrybut(m.Value, "type"), nazwa = Atrybut(m.Value, "name");
			// Nameless inputs and buttons are never posted. The pressed button is passed by the
			// caller instead.
			if (nazwa == null || typ == "submit" || typ == "image" || typ == "button") continue;
			// Checkboxes and radios count only when the tag contains 'checked'. An unchecked box
			// is left out, as a browser leaves it out.
			if ((typ == "checkbox" || typ == "radio") && !m.Value.Contains("checked")) continue;
			// A checkbox without a value attribute posts 'on'. Other inputs without one post an
			// empty string. Entities are decoded back to the raw text.
			dane[nazwa] = System.Net.WebUtility.HtmlDecode(Atrybut(m.Value, "value") ?? (typ == "checkbox" ? "on" : ""));
		}
		foreach (Match m in Regex.Matches(strona, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline)) {
			// The selected option's value, or the first option's when none is marked, as a browser
			// would send it.
			var w = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
			if (!w.Success) w = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
			if (w.Success) dane[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(w.Groups[1].Value);
		}
		foreach (Match m in Regex.Matches(strona, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
			dane[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
		for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
		var wynik = new System.Collections.Generic.List<string>();
		// Flattened into name, value, name, value, the form Odeslij takes.
		foreach (var d in dane) { wynik.Add(d.Key); wynik.Add(d.Value); }
		return wynik.ToArray();
	}

	static string Atrybut(string znacznik, string nazwa) {
		// The leading whitespace keeps the name from matching the end of a longer attribute name.
		// Returns null when the attribute is absent, which Formularz uses to skip nameless inputs
		// and supply default values.
		var m = Regex.Match(znacznik, "\\s" + nazwa + "=\"([^\"]*)\"");
		return m.Success ? m.Groups[1].Value : null;
	}

	/// <summary>The requests of the status chosen on the filters, the one with the surname chosen, opened as the list opens
	/// it (to edit or only to view); the address it was opened with.</summary>
	static string OtworzWniosek(GardaRiaPrzegladarka p, string status, string nazwisko) {
		// Sets the status filter, opens the list twice (the first open answers with a
		// self-reload), picks the row by surname, and presses btnEdytuj. The redirect address is
		// returned before Wroc follows it, so callers can see EDYTUJ or PRZEGLADAJ. The surname
		// must then stand in an input value.
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		p.Odeslij(filtry, "ddlStatus", status, "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", Cel(p.Strona, nazwisko));
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", "btnEdytuj");
		string adres = p.Przekierowanie;
		Wroc(p);
		Assert.Contains("value=\"" + nazwisko + "\"", p.Strona);
		return adres;
	}

	[Fact]
	public void WniosekOZatrudnienie_ZapisanyWyslanyIZaakceptowany() {
		var p = Zalogowany();
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'WPR', ID_ETAPU = @P1, IMIE = 'Henryk' WHERE ID_WNIOSKU = @P0", Id(84), Id(190));

		// saved with a changed first name: the request keeps its stage
		OtworzWniosek(p, "WPR", "Zwyczajny");
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "tbImie", "Henryk Jan", "__EVENTTARGET", "btnZapisz"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Equal("Henryk Jan", Wartosc("SELECT IMIE FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(84)));
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(84)));

		// sent on to the unit manager
		OtworzWniosek(p, "WPR", "Zwyczajny");
		Assert.Contains("Do akceptacji kierownika jednostki", p.Strona);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError") + p.Tekst("lblInfo2"));
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(84)));

		// accepted by the unit manager: on to the personnel administrator
		OtworzWniosek(p, "DO_KJ", "Zwyczajny");
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError") + p.Tekst("lblInfo2"));
		Assert.Equal("DO_AP", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(84)));
		Assert.NotNull(Wartosc("SELECT DATA_AKCEPTACJI_KJ FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(84)) as DateTime?);
	}

	[Fact]
	public void WniosekOZatrudnienie_OdrzuconyPrzezKierownika() {
		var p = Zalogowany();
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'DO_KJ', ID_ETAPU = @P1 WHERE ID_WNIOSKU = @P0", Id(86), Id(191));
		OtworzWniosek(p, "DO_KJ", "Zwrocona");
		Assert.Contains("id=\"btnOdrzucOstatecznie\"", p.Strona);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnOdrzucOstatecznie"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Equal("ODR", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(86)));
	}

	/// <summary>The page a picker sent the browser back to, opened.</summary>
	/// <summary>The error a failed page shows (its exception's text).</summary>
	static string Blad(GardaRiaPrzegladarka p) {
		// Strips the tags and collapses whitespace, then returns up to 1500 characters from
		// 'Application Exception', or an empty string when that text is absent. Example: with 1000
		// characters of text and the phrase at index 900, 100 characters come back.
		string tekst = Regex.Replace(p.Strona, "<[^>]*>|\\s+", " ");
		int i = tekst.IndexOf("Application Exception");
		return i < 0 ? "" : tekst.Substring(i, Math.Min(1500, tekst.Length - i));
	}

	/// <summary>
	/// Follows a picker's 302 back to the page it names, keeping only the last path segment under
	/// KOLKaP/, and requires 200 there. Blad adds the server's exception text to either failure
	/// message.
	/// </summary>
	static void Wroc(GardaRiaPrzegladarka p) {
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError") + Blad(p));
		p.Otworz("KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/') + 1));
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError") + Blad(p));
	}

	[Fact]
	public void WniosekOZatrudnienie_WybranePrzezPomocniczeStronyDoZapisu() {
		var p = Zalogowany();
		// Removes the request a former run of this test saved, so the checks below find one row.
		Sql("DELETE FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'");
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		p.Odeslij(filtry, "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", "btnDodaj");
		p.Otworz("KOLKaP/AdmZatrudnienieSzczegoly.aspx?AKCJA=DODAJ");
		// The details page links to the unit picker with itself as STRONA.
		Assert.Contains("AdmZatrudnienieJednostki.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx", p.Strona);

		// the unit picker: the tree of the company's units, only the user's own unit may be chosen
		p.Otworz("KOLKaP/AdmZatrudnienieJednostki.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx&AKCJA=ODSWIEZ");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Dział Obcy", p.Strona);
		// Exactly one link must come back, and it must carry Id(1).
		var linki = Regex.Matches(p.Strona, "\"(AdmZatrudnienieSzczegoly\\.aspx\\?ID_MPZ=[^\"]*)\"");
		Assert.Equal(1, linki.Count);
		// Regex.Unescape turns backslash escapes in the captured link back into plain characters
		// before it is opened.
		string jednostka = Regex.Unescape(linki[0].Groups[1].Value);
		Assert.Contains("ID_MPZ=" + Id(1), jednostka);
		p.Otworz("KOLKaP/" + jednostka);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("value=\"Dział Kadr\"", p.Strona);

		// the kind of contract: the company's employment contract (chosen before the position, which it clears)
		Assert.Contains("AdmZatrudnienieUmowy.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx", p.Strona);
		string umowy = "KOLKaP/AdmZatrudnienieUmowy.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx";
		p.Otworz(umowy);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// Takes the row whose cell is exactly PRACA, so PRACA_SYN and PRACA_ZA rows do not match.
		// If several match, the last one is used, because the loop does not stop.
		string wiersz = "";
		foreach (Match w in Regex.Matches(p.Strona, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
			if (w.Value.Contains(">PRACA<")) wiersz = w.Value;
		// The grid's Wybierz submit button in that row is posted by its own name and value.
		var przycisk = Regex.Match(wiersz, "name=\"(dgUmowy[^\"]+)\" value=\"Wybierz\"");
		Assert.True(przycisk.Success, p.Strona);
		p.Odeslij(umowy, przycisk.Groups[1].Value, "Wybierz");
		Wroc(p);

		// the position picker: a position chosen from its grid comes back with its code
		string stanowiska = "KOLKaP/AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx";
		p.Otworz(stanowiska);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		p.Odeslij(stanowiska, "__EVENTTARGET", Cel(p.Strona, "Kadrowy"));
		// The redirect is kept only to explain a failure below.
		string powrot = p.Przekierowanie;
		Wroc(p);
		Assert.True(p.Strona.Contains("Kadrowy"), powrot + p.Tekst("lblError"));

		// the posts' picker: a half post (shown once the kind of contract is one of employment)
		string etaty = "KOLKaP/AdmZatrudnienieEtaty.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx";
		p.Otworz(etaty);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The row whose cell reads 1/2 is the half post. The ID_ETATU it stores is checked after
		// the save.
		p.Odeslij(etaty, "__EVENTTARGET", Cel(p.Strona, ">1/2<"));
		Wroc(p);

		// the tax office (found by its city) and the place the contract is kept in
		string urzedy = "KOLKaP/AdmZatrudnienieUrzedySkarbowe.aspx";
		p.Otworz(urzedy);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The city prefix is posted with the refresh button's name and value, as a submit button
		// sends them.
		p.Odeslij(urzedy, "tbMiasto", "Warsz", "btnOdswiez", "Odśwież");
		// The one office whose row contains Mokotów is chosen and carried back to the details
		// page.
		p.Odeslij(urzedy, "__EVENTTARGET", Cel(p.Strona, "Mokotów"));
		Wroc(p);
		Assert.Contains("value=\"Urząd Skarbowy Warszawa-Mokotów\"", p.Strona);
		string miejsca = "KOLKaP/AdmZatrudnienieMiejscaPrzechow.aspx";
		p.Otworz(miejsca);
		p.Odeslij(miejsca, "__EVENTTARGET", Cel(p.Strona, "Archiwum kadr"));
		Wroc(p);
		Assert.Contains("value=\"Archiwum kadr\"", p.Strona);

		// saved: the request holds the unit, the position, the post, the office and the place chosen
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "tbImie", "Jan", "tbNazwisko", "Wybierany", "tbDataZatrudnienia", "2024-08-01", "__EVENTTARGET", "btnZapisz"));
		// When the save answers 200 with a PytajOPrawa() call, the page is asking about unit
		// rights. Posting btnCzyPrawaNie answers no and finishes the save.
		if (p.Kod == 200 && p.Strona.Contains("PytajOPrawa()"))
			p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "btnCzyPrawaNie", "CzyPrawaNie"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		// ToString makes the comparison hold whatever .NET type the driver returns for the id
		// column.
		Assert.Equal(Id(1), Wartosc("SELECT ID_MPZ FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'").ToString());
		Assert.Equal(Id(3), Wartosc("SELECT ID_STANOWISKA FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'").ToString());
		Assert.Equal("e7a70000-0000-4000-8000-000000000002", Wartosc("SELECT ID_ETATU FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'").ToString());
		// The kind chosen from the PRACA row is the company's contract kind Id(81).
		Assert.Equal(Id(81), Wartosc("SELECT ID_UMOWY_SLOWNIK FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'").ToString());
		Assert.Equal(Id(104), Wartosc("SELECT ID_URZEDU_SKARBOWEGO FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'").ToString());
		Assert.Equal(Id(105), Wartosc("SELECT ID_MIEJSCA_PRZECHOW FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Wybierany'").ToString());
	}

	[Fact]
	public void WyborOkresuUmowy_CzasyUmowyRodzajuIPowrot() {
		var p = Zalogowany();
		// The periods page for contract kind Id(81), opened for another caller page given as
		// STRONA.
		string okresy = "KOLKaP/AdmZatrudnienieOkresy.aspx?STRONA=AdmWspSzczegoly.aspx&ID=" + Id(81);
		p.Otworz(okresy);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Na czas nieokreślony", p.Strona);
		// The count in parentheses must be 1, the one length seeded for this kind.
		Assert.Contains("( 1 )", p.Strona);
		// The back button redirects to the caller page, adding AKCJA=ODSWIEZ.
		p.Odeslij(okresy, "btnPowrot", "Powrót");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("AdmWspSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
	}

	/// <summary>A request added from the list, the user's unit chosen for it.</summary>
	static void NowyWniosekWJednostce(GardaRiaPrzegladarka p) {
		// Opens the list unfiltered, adds a request, then opens the details with ID_MPZ and the
		// URL-encoded name Dział Kadr, the way the unit picker's link returns. The final page must
		// answer 200.
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		p.Odeslij(filtry, "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", "btnDodaj");
		p.Otworz("KOLKaP/AdmZatrudnienieSzczegoly.aspx?AKCJA=DODAJ");
		p.Otworz("KOLKaP/AdmZatrudnienieSzczegoly.aspx?ID_MPZ=" + Id(1) + "&NAZWA=Dzia%C5%82+Kadr&AKCJA=ODSWIEZ");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
	}

	[Fact]
	public void WniosekOZatrudnienie_DodanyZapisanyZAdresem() {
		var p = Zalogowany();
		// Removes a request a former run left, so the lookup by surname below finds one row.
		Sql("DELETE FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Zadresowana'");
		NowyWniosekWJednostce(p);

		// saved with the address typed: the address is written with the request and shown when it is opened again
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "tbImie", "Zofia", "tbNazwisko", "Zadresowana", "tbUlica", "Ogrodowa",
			"tbNrDomu", "3", "tbKodPocztowy", "00-950", "tbMiejscowosc", "Warszawa", "__EVENTTARGET", "btnZapisz"));
		// A successful save redirects. A 200 would mean the page refused it.
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		string id = Wartosc("SELECT ID_WNIOSKU FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Zadresowana'").ToString();
		// The address row is written under the new request's id.
		Assert.Equal("Ogrodowa", Wartosc("SELECT ULICA FROM AK_ZATRUDNIENIE_ADRESY WHERE ID_WNIOSKU = @P0", id));
		OtworzWniosek(p, "WPR", "Zadresowana");
		Assert.Contains("value=\"Ogrodowa\"", p.Strona);
		Assert.DoesNotContain("Nie znaleziono adresu", p.Strona);
		// Removed so that other tests' lists keep only their own rows.
		UsunWniosek(id);
	}

	[Fact]
	public void WniosekOZatrudnienie_PrawaDoJednostekPrzedZapisem() {
		var p = Zalogowany();
		Sql("DELETE FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Uprawniony'");
		NowyWniosekWJednostce(p);

		// the rights' tab: the chosen unit's default right, ticked
		Assert.Contains("location.href=&#39;AdmZatrudnieniePrawa.aspx&#39;", p.Strona);
		string prawa = "KOLKaP/AdmZatrudnieniePrawa.aspx";
		p.Otworz(prawa);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Dział Kadr", p.Strona);
		// The chosen unit's right must start ticked. The box's name is kept to untick it below.
		var pole = Regex.Match(p.Strona, "<input id=\"[^\"]*\" type=\"checkbox\" name=\"(dgJednostki[^\"]*cbPrawo)\" checked=\"checked\"");
		Assert.True(pole.Success, p.Strona);

		// the right unticked, back to the request: its save asks about the rights, 'no' saves it without them
		var pola = new System.Collections.Generic.List<string>(Formularz(p.Strona, "btnPowrot", "Wniosek"));
		// Unticking means taking the box's name and its value out of the flat list, as a browser
		// leaves out an unchecked box.
		int k = pola.IndexOf(pole.Groups[1].Value);
		pola.RemoveRange(k, 2);
		// btnPowrot posts the form and goes back to the request.
		p.Odeslij(prawa, pola.ToArray());
		Wroc(p);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "tbImie", "Karol", "tbNazwisko", "Uprawniony", "__EVENTTARGET", "btnZapisz"));
		// Saving with a right unticked must ask about the rights before writing anything.
		Assert.True(p.Kod == 200 && p.Strona.Contains("PytajOPrawa()"), p.Kod + " " + p.Tekst("lblError"));
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "btnCzyPrawaNie", "CzyPrawaNie"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		// The request still holds its unit in ID_MPZ_PRAW, but no AK_WSP_PRAWA_MPZ row of kind N
		// was written.
		Assert.Equal(Id(1), Wartosc("SELECT ID_MPZ_PRAW FROM AK_ZATRUDNIENIE WHERE NAZWISKO = 'Uprawniony'").ToString());
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_WSP_PRAWA_MPZ w JOIN AK_ZATRUDNIENIE z ON z.ID_WNIOSKU = w.ID_WNIOSKU WHERE z.NAZWISKO = 'Uprawniony' AND w.RODZAJ = 'N'")));
	}

	[Fact]
	public void WniosekOZatrudnienie_ZaakceptowanyPrzekazanyDoSYNORIXZUmowaIPodpisany() {
		var p = Zalogowany();
		// Resets Lech to the first stage of the PRACA_SYN path. Employee, contractor and contract
		// ids and the print and signing dates are cleared, and a full-time post id is set for the
		// ETAT check.
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'DO_KJ', ID_ETAPU = @P1, ID_PRACOWNIKA = NULL, ID_KTH_ALT = NULL, ID_KONTRAHENTA = NULL, ID_UMOWY = NULL, ID_ETATU = 'e7a70000-0000-4000-8000-000000000001', DATA_WYDRUKOWANIA = NULL, DATA_PODPISANIA = NULL WHERE ID_WNIOSKU = @P0", Id(89), Id(196));
		// Turns directory handling on for the company, so signing creates an LDAP account.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'OBSLUGA_LDAP', 'T')", Firma);
		// A former run's account would make the login exist already.
		UsunKontoLdap("uid=lech.zwiazany");
		// Removes a former run's SYNORIX_PRACOWNICY row, so the acceptance creates a new one.
		Sql("DELETE FROM SYNORIX_PRACOWNICY WHERE PESEL = '85030512345'");
		// the address's town must be one SYNORIX knows
		Sql("REPLACE INTO SYNORIX_MIASTA (IU_MIASTA, NAZWA_MIASTA, KOD_POCZTOWY, NAZWA_POCZTY, IU_GMINY, NAZWA_GMINY, NAZWA_POWIATU, NAZWA_WOJEWODZTWA) VALUES (@P0, 'Warszawa', '00-001', 'Warszawa', @P1, 'Warszawa', 'Warszawa', 'mazowieckie')", Id(119), Id(120));
		// Contracts go first, because this delete finds them through the employee rows removed
		// next.
		Sql("DELETE u FROM UMOWY u JOIN PRACOWNICY p ON p.ID_PRACOWNIKA = u.ID_PRACOWNIKA WHERE p.PESEL = '85030512345'");
		Sql("DELETE FROM PRACOWNICY WHERE PESEL = '85030512345'");

		// the unit manager accepts: the employee is added to SYNORIX and to the company's employees, the contract given
		OtworzWniosek(p, "DO_KJ", "Zwiazany");
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError") + p.Tekst("lblInfo2"));
		// ZAT_KJ's successor on this path is REALIZACJA, whose status is ZA.
		Assert.Equal("ZA", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(89)));
		// The same IU id must tie SYNORIX_PRACOWNICY, PRACOWNICY and the request together.
		string iu = Wartosc("SELECT IU_PRACOWNIKA FROM SYNORIX_PRACOWNICY WHERE PESEL = '85030512345'").ToString();
		Assert.Equal(iu, Wartosc("SELECT ID_KTH_ALT FROM PRACOWNICY WHERE PESEL = '85030512345'").ToString());
		Assert.Equal(iu, Wartosc("SELECT ID_KTH_ALT FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(89)).ToString());
		// The new contract takes the name of the request's contract kind and belongs to the
		// employee the request now points to.
		Assert.Equal("Umowa o pracę (SYNORIX)", Wartosc("SELECT u.NAZWA_UMOWY FROM UMOWY u JOIN AK_ZATRUDNIENIE z ON z.ID_UMOWY = u.ID_UMOWY AND z.ID_PRACOWNIKA = u.ID_PRACOWNIKA WHERE z.ID_WNIOSKU = @P0", Id(89)));
		// The post id set above is stored as ETAT 1/1.
		Assert.Equal("1/1", Wartosc("SELECT u.ETAT FROM UMOWY u JOIN AK_ZATRUDNIENIE z ON z.ID_UMOWY = u.ID_UMOWY WHERE z.ID_WNIOSKU = @P0", Id(89)));

		// accepted at the end of its own path, the list opens it only to view: its contract printed, marked printed, then
		// signed; the employee's directory account kept under its SYNORIX contractor's id and mailed to the signer
		Assert.Contains("AKCJA=PRZEGLADAJ", OtworzWniosek(p, "ZA", "Zwiazany"));
		// A fully accepted request offers printing of its contract.
		Assert.Contains("id=\"btnDrukuj\"", p.Strona);
		p.Otworz("KOLKaP/AdmZatrudnienieWydruk.aspx");
		// The printout page answers 200 and carries the employee's full name.
		Assert.True(p.Kod == 200 && p.Strona.Contains("Lech Zwiazany"), p.Kod + Blad(p));
		OtworzWniosek(p, "ZA", "Zwiazany");
		// The contract is marked printed first, because the signing button only appears after
		// that.
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnWydrukowana"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		OtworzWniosek(p, "ZA", "Zwiazany");
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnPodpisana"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		// The contractor id of the SYNORIX_PRACOWNICY row must be copied to the request once it is
		// signed.
		string kontrahent = Wartosc("SELECT ID_KONTRAHENTA FROM SYNORIX_PRACOWNICY WHERE PESEL = '85030512345'").ToString();
		Assert.Equal(kontrahent, Wartosc("SELECT ID_KONTRAHENTA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0 AND DATA_PODPISANIA IS NOT NULL", Id(89)));
		// One stored LDAP password for that contractor, and a queued mail to the signing user
		// naming the new login.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM KONTRAHENCI_HASLA_LDAP WHERE ID_KONTRAHENTA = @P0", kontrahent)));
		Assert.Contains("Pracownik Lech Zwiazany otrzymał konto. Login: lech.zwiazany", Wartosc("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Konto nowego pracownika' ORDER BY ID_MAILA DESC LIMIT 1").ToString());
	}

	[Fact]
	public void WniosekOZatrudnienie_OsobaZSYNORIXWybranaPrzedWyslaniem() {
		var p = Zalogowany();
		// Resets Marek to entered, with no alternate id.
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'WPR', ID_ETAPU = @P1, ID_KTH_ALT = NULL WHERE ID_WNIOSKU = @P0", Id(111), Id(190));
		// SYNORIX_PRACOWNICY already holds Marek's PESEL under Id(110).
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, ID_KONTRAHENTA, IMIE, NAZWISKO, PESEL, LOGIN, EMAIL, CZY_AKTYWNY) VALUES (@P0, '4711', 'Marek', 'Zznany', '77070711118', 'mzznany', 'm.zznany@hr.local', 'T')", Id(110));

		// sent on: SYNORIX holds a person with the request's PESEL under another id, so it is refused and stays entered
		OtworzWniosek(p, "WPR", "Zznany");
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		// The refusal answers 200, names the existing person and leaves the status unchanged.
		Assert.Equal(200, p.Kod);
		Assert.Contains("Istnieje już kontrahent o takich danych: Marek Zznany", p.Tekst("lblError"));
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(111)));

		// the check in SYNORIX lists the person; chosen, the request takes the person's id and is sent on to the unit manager
		Assert.Contains("AdmZatrudnienieSprawdzSYNORIX.aspx", p.Strona);
		string sprawdz = "KOLKaP/AdmZatrudnienieSprawdzSYNORIX.aspx";
		p.Otworz(sprawdz);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The check page lists the one person with that PESEL.
		Assert.Contains("W SYNORIX odnaleziono 1 pracowników", p.Strona);
		// The grid's submit button carries the name the form must post to choose that person.
		var wybierz = Regex.Match(p.Strona, "<input type=\"submit\" name=\"(dg\\$[^\"]+)\" value=\"Wybierz\"");
		Assert.True(wybierz.Success);
		p.Odeslij(sprawdz, wybierz.Groups[1].Value, "Wybierz");
		Wroc(p);
		// With the person's id taken over, the same acceptance now succeeds.
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(111)));
		// The request now holds the chosen person's id.
		Assert.Equal(Id(110), Wartosc("SELECT ID_KTH_ALT FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(111)).ToString());
	}

	[Fact]
	public void WniosekOZatrudnienie_ZlecenieZInnymiPostanowieniamiWyslane() {
		var p = Zalogowany();
		// Resets Olga to entered and clears her other terms, so the stored text checked below
		// comes from this run.
		Sql("UPDATE AK_ZATRUDNIENIE SET INNE_POSTANOWIENIA = NULL, STATUS = 'WPR', ID_ETAPU = @P1 WHERE ID_WNIOSKU = @P0", Id(113), Id(190));
		OtworzWniosek(p, "WPR", "Zlecana");
		// The request's details link to the other-terms picker.
		Assert.Contains("AdmZatrudnienieInnePostanowienia.aspx", p.Strona);

		// nothing ticked: the picker says so; the term ticked comes back into the request, whose terms of mandate are
		// written as it is sent on
		string postanowienia = "KOLKaP/AdmZatrudnienieInnePostanowienia.aspx";
		p.Otworz(postanowienia);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// Posting with nothing ticked must keep the picker open with a message.
		p.Odeslij(postanowienia, "btnWybierz", "Wybierz");
		Assert.Contains("Nie wybrano", p.Strona);
		var pole = Regex.Match(p.Strona, "name=\"(dgInnePostanowienia[^\"]*cbWybrany)\"");
		Assert.True(pole.Success);
		// Ticks the only term and carries it back into the request.
		p.Odeslij(postanowienia, pole.Groups[1].Value, "on", "btnWybierz", "Wybierz");
		Wroc(p);
		Assert.Contains("Zleceniobiorca zachowa w tajemnicy dane firmy.", p.Strona);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(113)));
		// The stored text is the term's TRESC exactly.
		Assert.Equal("Zleceniobiorca zachowa w tajemnicy dane firmy.", Wartosc("SELECT INNE_POSTANOWIENIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(113)));
	}

	[Fact]
	public void WyborOkresuWypowiedzenia_WracaDoWnioskuIZapisany() {
		var p = Zalogowany();
		// Resets Olga to entered with no notice period chosen.
		Sql("UPDATE AK_ZATRUDNIENIE SET ID_ROZWIAZANIA = NULL, STATUS = 'WPR', ID_ETAPU = @P1 WHERE ID_WNIOSKU = @P0", Id(113), Id(190));
		OtworzWniosek(p, "WPR", "Zlecana");
		string okresy = "KOLKaP/AdmZatrudnienieRozwiazaniaCP.aspx?STRONA=AdmZatrudnienieSzczegoly.aspx";
		p.Otworz(okresy);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The row reading '1 miesiąc' is chosen. The saved ID_ROZWIAZANIA is checked below.
		p.Odeslij(okresy, "__EVENTTARGET", Cel(p.Strona, "1 miesiąc"));
		Wroc(p);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnZapisz"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Equal("e7a80000-0000-4000-8000-000000000002", Wartosc("SELECT ID_ROZWIAZANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(113)).ToString());
	}

	[Fact]
	public void WyborMiejscowosci_AdresWnioskuZeSlownikaSYNORIX() {
		var p = Zalogowany();
		// A town in SYNORIX_MIASTA with its post code, district and province, for the picker to
		// offer.
		Sql("REPLACE INTO SYNORIX_MIASTA (IU_MIASTA, NAZWA_MIASTA, KOD_POCZTOWY, NAZWA_POCZTY, IU_GMINY, NAZWA_GMINY, NAZWA_POWIATU, NAZWA_WOJEWODZTWA) VALUES (@P0, 'Zakopane', '34-500', 'Zakopane', @P1, 'Zakopane', 'tatrzański', 'małopolskie')", Id(117), Id(118));
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'WPR', ID_ETAPU = @P1 WHERE ID_WNIOSKU = @P0", Id(113), Id(190));
		OtworzWniosek(p, "WPR", "Zlecana");
		// The details' first address offers the town picker through its script.
		Assert.Contains("onclick=\"return WybierzMiasto(&#39;1&#39;", p.Strona);

		// the town searched by the beginning of its name, chosen: the address takes its post code, district and province
		string miasta = "KOLKaP/AdmZatrudnienieMiasta.aspx?ZRODLO=AdmZatrudnienieSzczegoly.aspx&ADRES=1&KOD=&MIASTO=Zakop&WOJEWODZTWO=";
		// The query carries the source page, address number 1, an empty code and province, and the
		// name prefix 'Zakop'.
		p.Otworz(miasta);
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The row is chosen by its post code.
		p.Odeslij(miasta, "__EVENTTARGET", Cel(p.Strona, "34-500"));
		Wroc(p);
		Assert.Contains("value=\"34-500\"", p.Strona);
		Assert.Contains("value=\"tatrzański\"", p.Strona);
		Assert.Contains("value=\"małopolskie\"", p.Strona);
	}

	[Fact]
	public void WniosekOZatrudnienie_ZaakceptowanyWydrukowanyIAnulowany() {
		var p = Zalogowany();
		// Clears the print, signing and cancellation dates, so the buttons start as for an
		// unprinted contract.
		Sql("UPDATE AK_ZATRUDNIENIE SET DATA_WYDRUKOWANIA = NULL, DATA_PODPISANIA = NULL, DATA_ANULOWANIA = NULL WHERE ID_WNIOSKU = @P0", Id(121));

		// the accepted request's contract marked printed: then it may be marked signed, no longer printed
		OtworzWniosek(p, "ZA", "Zaakceptowany");
		// Before printing only 'printed' is offered; 'signed' is not.
		Assert.Contains("id=\"btnWydrukowana\"", p.Strona);
		Assert.DoesNotContain("id=\"btnPodpisana\"", p.Strona);
		// Marking the contract printed stamps DATA_WYDRUKOWANIA.
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnWydrukowana"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(121)));
		OtworzWniosek(p, "ZA", "Zaakceptowany");
		// Once printed, the page offers signing and no longer printing.
		Assert.DoesNotContain("id=\"btnWydrukowana\"", p.Strona);
		Assert.Contains("id=\"btnPodpisana\"", p.Strona);

		// cancelled before it is signed: neither offered any more
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAnulowana"));
		// Cancelling stamps DATA_ANULOWANIA, after which the cancel button disappears.
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_ANULOWANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(121)));
		OtworzWniosek(p, "ZA", "Zaakceptowany");
		Assert.DoesNotContain("id=\"btnAnulowana\"", p.Strona);
	}

	[Fact]
	public void WniosekOZatrudnienie_PodpisanyZKontemWKatalogu() {
		var p = Zalogowany();
		// A SYNORIX_PRACOWNICY row for Piotr with contractor 4713 and an empty login and e-mail.
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, ID_KONTRAHENTA, IMIE, NAZWISKO, PESEL, LOGIN, EMAIL, CZY_AKTYWNY) VALUES (@P0, '4713', 'Piotr', 'Zaakceptowany', '85030512352', '', '', 'T')", Id(123));
		// Printed, not signed or cancelled, and linked to that row.
		Sql("UPDATE AK_ZATRUDNIENIE SET DATA_WYDRUKOWANIA = NOW(), DATA_PODPISANIA = NULL, DATA_ANULOWANIA = NULL, ID_KTH_ALT = @P1, ID_KONTRAHENTA = '4713' WHERE ID_WNIOSKU = @P0", Id(121), Id(123));
		// Removes a former run's stored LDAP password for 4713, so the count below must be exactly
		// one.
		Sql("DELETE FROM KONTRAHENCI_HASLA_LDAP WHERE ID_KONTRAHENTA = '4713'");
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'OBSLUGA_LDAP', 'T')", Firma);
		// The login and e-mail the request is signed with.
		Sql("UPDATE AK_ZATRUDNIENIE SET LOGIN = 'pzaakceptowany', EMAIL = 'p.zaakceptowany@hr.local' WHERE ID_WNIOSKU = @P0", Id(121));
		// Removes a former run's account, so the check below proves this signing created it.
		UsunKontoLdap("uid=piotr.zaakceptowany");

		// signed: the employee gets a directory account under the request's login, its password kept and mailed
		OtworzWniosek(p, "ZA", "Zaakceptowany");
		// Signing stamps DATA_PODPISANIA and creates the account.
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnPodpisana"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_PODPISANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(121)));
		// One stored LDAP password for the contractor, and a mail to the signing user naming the
		// login.
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM KONTRAHENCI_HASLA_LDAP WHERE ID_KONTRAHENTA = '4713'")));
		Assert.Contains("Login: piotr.zaakceptowany", Wartosc("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Konto nowego pracownika' ORDER BY ID_MAILA DESC LIMIT 1").ToString());
		string komunikat = "";
		// Checks the directory directly. komunikat receives the method's message, used as the
		// failure text.
		var ldap = new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" };
		Assert.True(ldap.CzyIstniejeLogin("piotr.zaakceptowany", ref komunikat), komunikat);
	}

	/// <summary>The account a former run made removed from the directory.</summary>
	static void UsunKontoLdap(string nazwa) {
		// Binds to the users container with simple authentication and removes the first child
		// whose Name equals nazwa, such as 'uid=lech.zwiazany'. If no child matches, nothing
		// changes.
		using (var konto = new System.DirectoryServices.DirectoryEntry("LDAP://127.0.0.1/ou=users,dc=hr,dc=local", "cn=admin,dc=hr,dc=local", "hr-admin", System.DirectoryServices.AuthenticationTypes.None)) {
			foreach (System.DirectoryServices.DirectoryEntry e in konto.Children)
				if (e.Name == nazwa) { konto.Children.Remove(e); break; }
		}
	}

	/// <summary>A kind of contract whose unit manager's stage chooses the board's addressees (MAILE_ZA_WYSWIETL), a
	/// board member with an address, and a complete request of that kind waiting for the unit manager.</summary>
	static void ZalozWniosekDoZarzadu() {
		// A three-stage path: the first stage, ZAT_KJ, has MAILE_ZA_WYSWIETL set to T and shows
		// the board's addressees, then ZAT_ZA and REALIZACJA. Zofia's request points its ID_ETAPU
		// at the first stage's dictionary id Id(231).
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, PRACA) VALUES (@P0, @P1, 'PRACA_ZA', 'Umowa o pracę (zarząd)', 'T')", Id(130), Firma);
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA) VALUES (@P0, @P1, 'NIEOKR', 'Na czas nieokreślony')", Id(137), Id(130));
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA) VALUES (@P0, @P1, 'Bezterminowo')", Id(138), Id(137));
		string etap = "REPLACE INTO AK_SCIEZKI_ETAPY (ID_ETAPU, ID_WNIOSKU, ID_UMOWY_SLOWNIK, ID_ETAPU_SLOWNIK, KOD, SEKWENCJA, STATUS, MAILE_ZA_WYSWIETL) VALUES (@P0, '69d3ea95-f523-4661-ae9a-77c34535f800', @P1, @P2, @P3, @P4, @P5, @P6)";
		Sql(etap, Id(131), Id(130), Id(231), "ZAT_KJ", 1, "DO_KJ", "T");
		Sql(etap, Id(132), Id(130), Id(232), "ZAT_ZA", 2, "DO_ZA", "N");
		Sql(etap, Id(133), Id(130), Id(233), "REALIZACJA", 3, "ZA", "N");
		// A board member: a user with an e-mail and function ZA in the company.
		Sql("REPLACE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO, EMAIL) VALUES (@P0, 'ZARZAD_ZATR', 'Zenon', 'Zarządca', 'zarzad.zatrudnienie@hr.local')", Id(134));
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'ZA')", Id(134), Firma);
		Sql("REPLACE INTO AK_ZATRUDNIENIE (ID_WNIOSKU, ID_FIRMY, IMIE, NAZWISKO, PESEL, ID_MPZ, ID_STANOWISKA, ID_UMOWY_SLOWNIK, STATUS, ID_ETAPU, DATA_WPROWADZENIA, DATA_ZATRUDNIENIA, WYNAGRODZENIE, PLEC, OBYWATELSTWO, TYP_OBYWATELSTWA, ID_OKRESU_UMOWY, ID_OKRESU, ID_ETATU, DATA_PODPISANIA_UMOWA, LOGIN, EMAIL) VALUES (@P0, @P1, 'Zofia', 'Zarzadowa', '02070803628', @P2, @P3, @P4, 'DO_KJ', @P5, '2024-05-12', '2024-07-01', 6000, 'K', 'polskie', 'PL', @P6, @P7, @P8, '2024-06-20', 'zzarzadowa', 'z.zarzadowa@hr.local')",
			Id(135), Firma, Id(1), Id(3), Id(130), Id(231), Id(137), Id(138), Id(102));
		Sql("REPLACE INTO AK_ZATRUDNIENIE_ADRESY (ID_ADRESU, ID_WNIOSKU, ID_TYPU_ADRESU_PERSONEL, KRAJ, WOJEWODZTWO, POWIAT, GMINA, MIEJSCOWOSC, KOD_POCZTOWY, POCZTA, ULICA, NR_DOMU) VALUES (@P0, @P1, '9c414c7d-c5c9-4b9c-aa00-f8fe88cfa3c3', 'Polska', 'mazowieckie', 'Warszawa', 'Warszawa', 'Warszawa', '00-001', 'Warszawa', 'Krótka', '7')", Id(136), Id(135));
		// Deletes earlier mails to the board member, so the exact-text and zero-count checks see
		// only this run.
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.zatrudnienie@hr.local'");
	}

	[Fact]
	public void WniosekOZatrudnienie_WyslanyDoZarzaduZMailemDoWybranego() {
		var p = Zalogowany();
		ZalozWniosekDoZarzadu();

		// the unit manager sees the board's addressees, the only one chosen, and sends the request on: the mail is queued
		OtworzWniosek(p, "DO_KJ", "Zarzadowa");
		// The details page lists the board member's address.
		Assert.Contains("zarzad.zatrudnienie@hr.local", p.Strona);
		Assert.Contains("Do akceptacji zarządu", p.Strona);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError") + p.Tekst("lblInfo2"));
		// Accepting with the addressee ticked moves the request to the board stage, DO_ZA.
		Assert.Equal("DO_ZA", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(135)));
		// The queued mail's exact text, with the applicant's first name and surname.
		Assert.Equal("Wniosek o zatrudnienie dla Zofia Zarzadowa czeka na Państwa decyzję.",
			Wartosc("SELECT TRESC FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.zatrudnienie@hr.local' AND TEMAT = 'Wniosek o zatrudnienie do akceptacji'"));
		// Removed so the other board test starts from a fresh request.
		UsunWniosek(Id(135));
	}

	/// <summary>A request this class made for one test taken away, so the lists of the other tests keep their rows.</summary>
	static void UsunWniosek(string id) {
		// The address and attachment rows keyed by the request go before the request row itself.
		Sql("DELETE FROM AK_ZATRUDNIENIE_ADRESY WHERE ID_WNIOSKU = @P0", id);
		Sql("DELETE FROM AK_ZATRUDNIENIE_ZALACZNIKI WHERE ID_WNIOSKU = @P0", id);
		Sql("DELETE FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", id);
	}

	[Fact]
	public void WniosekOZatrudnienie_DoZarzaduBezAdresataKomunikat() {
		var p = Zalogowany();
		ZalozWniosekDoZarzadu();

		// the addressee unticked: the page names the missing addressee, the request stays and nothing is queued
		OtworzWniosek(p, "DO_KJ", "Zarzadowa");
		var pola = new System.Collections.Generic.List<string>(Formularz(p.Strona, "__EVENTTARGET", "btnAkceptuj"));
		// cblZarz$0 is the first addressee box. It must be present, which means the page ticked it
		// by default.
		int i = pola.IndexOf("cblZarz$0");
		Assert.True(i >= 0, "adresat nie zaznaczony");
		// Removing the pair unticks the box, as a browser omits an unchecked one.
		pola.RemoveRange(i, 2);
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx", pola.ToArray());
		Assert.Equal(200, p.Kod);
		// The page names the missing addressee and stays at 200.
		Assert.Contains("Nie zidentyfikowano adresata (PZ/ZA).", p.Tekst("lblError"));
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(135)));
		// No mail was queued for the board member.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.zatrudnienie@hr.local'")));
		UsunWniosek(Id(135));
	}

	/// <summary>The last page's form (its hidden fields and the given pairs) posted as multipart/form-data with a file,
	/// as the browser sends a FileUpload's form; the answer becomes the last page.</summary>
	internal static void OdeslijPlik(GardaRiaPrzegladarka p, string sciezka, string pole, string nazwa, byte[] plik, params string[] pola) {
		// Collects only hidden inputs written as type, name, id and value in that order, which is
		// where the page's state travels. Then the caller's pairs are added, overriding by name.
		var dane = new System.Collections.Generic.Dictionary<string, string>();
		foreach (Match m in Regex.Matches(p.Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			dane[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(m.Groups[2].Value);
		for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
		string granica = "----granica47";
		var tresc = new System.IO.MemoryStream();
		var utf8 = System.Text.Encoding.UTF8;
		foreach (var d in dane) {
			// One part per field, each opened by --boundary and closed by CRLF.
			var b = utf8.GetBytes("--" + granica + "\r\nContent-Disposition: form-data; name=\"" + d.Key + "\"\r\n\r\n" + d.Value + "\r\n");
			tresc.Write(b, 0, b.Length);
		}
		// The file part comes last, after the fields, sent as octet-stream under the given field
		// and file name.
		var n = utf8.GetBytes("--" + granica + "\r\nContent-Disposition: form-data; name=\"" + pole + "\"; filename=\"" + nazwa + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
		tresc.Write(n, 0, n.Length);
		tresc.Write(plik, 0, plik.Length);
		// The closing boundary ends with -- as multipart/form-data requires.
		var k = utf8.GetBytes("\r\n--" + granica + "--\r\n");
		tresc.Write(k, 0, k.Length);
		var zadanie = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(GardaRiaPrzegladarka.Adres + sciezka);
		// Reuses the browser object's private cookie container, read by reflection, so the post
		// runs in the same session. GetField returns null if the field is absent, and the call
		// then throws.
		zadanie.CookieContainer = (System.Net.CookieContainer)typeof(GardaRiaPrzegladarka).GetField("ciasteczka", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);
		// Redirects are not followed, so a 302 reaches Kod as it is.
		zadanie.AllowAutoRedirect = false;
		zadanie.Method = "POST";
		zadanie.ContentType = "multipart/form-data; boundary=" + granica;
		using (var s = zadanie.GetRequestStream()) tresc.WriteTo(s);
		System.Net.HttpWebResponse odpowiedz;
		// An HTTP error status still has a body, so the WebException's response is read like a
		// normal one.
		try { odpowiedz = (System.Net.HttpWebResponse)zadanie.GetResponse(); }
		catch (System.Net.WebException e) when (e.Response != null) { odpowiedz = (System.Net.HttpWebResponse)e.Response; }
		using (odpowiedz)
		using (var r = new System.IO.StreamReader(odpowiedz.GetResponseStream(), utf8)) {
			// Only Kod and Strona are set from this answer.
			p.Kod = (int)odpowiedz.StatusCode;
			p.Strona = r.ReadToEnd();
		}
	}

	[Fact]
	public void WniosekOZatrudnienie_ZalacznikiDodanePobraneIUsuniete() {
		var p = Zalogowany();
		// A request entered in the user's unit, to hold the attachments.
		Sql("REPLACE INTO AK_ZATRUDNIENIE (ID_WNIOSKU, ID_FIRMY, IMIE, NAZWISKO, ID_MPZ, ID_UMOWY_SLOWNIK, STATUS, ID_ETAPU, DATA_WPROWADZENIA) VALUES (@P0, @P1, 'Zuzanna', 'Zalacznikowa', @P2, @P3, 'WPR', @P4, '2024-05-21')", Id(140), Firma, Id(1), Id(81), Id(190));
		Sql("DELETE FROM AK_ZATRUDNIENIE_ZALACZNIKI WHERE ID_WNIOSKU = @P0", Id(140));
		Sql("INSERT INTO AK_ZATRUDNIENIE_ZALACZNIKI (ID_ZALACZNIKA, ID_WNIOSKU, ZALACZNIK, ZALACZNIK_NAZWA, DATA_DODANIA) VALUES (@P0, @P1, 'CV kandydatki', 'cv.txt', '2024-05-21 10:00')", Id(141), Id(140));
		// The second attachment already has a SYNORIX file id, so it may not be deleted.
		Sql("INSERT INTO AK_ZATRUDNIENIE_ZALACZNIKI (ID_ZALACZNIKA, ID_WNIOSKU, ZALACZNIK, ZALACZNIK_NAZWA, DATA_DODANIA, ID_PLIKU_SYNORIX) VALUES (@P0, @P1, 'Skan', 'dyplom.pdf', '2024-05-21 11:00', @P2)", Id(142), Id(140), Id(143));

		// the request's details lead to its attachments: both listed, the one already in SYNORIX not to be deleted
		OtworzWniosek(p, "WPR", "Zalacznikowa");
		// Apostrophes are turned into &#39; first, so the link matches whichever quote the page
		// uses.
		Assert.Contains("location.href=&#39;AdmZatrudnienieZalaczniki.aspx&#39;", p.Strona.Replace("'", "&#39;"));
		p.Otworz("KOLKaP/AdmZatrudnienieZalaczniki.aspx");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError") + Blad(p));
		Assert.Contains("cv.txt", p.Strona);
		Assert.Contains("dyplom.pdf", p.Strona);
		// ctl03 is the grid's second data row, the dyplom.pdf row, whose delete button must be
		// disabled.
		Assert.Matches("name=\"gvAkZatrudnienieZalaczniki\\$ctl03\\$ibUsunZalacznik\"[^>]*disabled", p.Strona);

		// a file added: without the configured limit of its size (OGR_ZALACZNIK, absent from Web.config) any file with
		// content is too big; an empty one is added and listed
		p.Odeslij("KOLKaP/AdmZatrudnienieZalaczniki.aspx", "__EVENTTARGET", "btnDodajZalacznik");
		Assert.Contains("fuKlucz", p.Strona);
		// over the limit of Web.config's OGR_ZALACZNIK refused, a file within it added
		OdeslijPlik(p, "KOLKaP/AdmZatrudnienieZalaczniki.aspx", "fuKlucz", "duzy.txt", new byte[2097153], "__EVENTTARGET", "btnDodajZalacznikOk");
		Assert.True(p.Kod == 200, p.Kod + Blad(p));
		Assert.Contains("Plik może mieć maksymalnie 2097152 bajtów", p.Tekst("lblError"));
		Assert.DoesNotContain("duzy.txt", p.Strona);
		// A small UTF-8 file within the limit must be added and listed.
		OdeslijPlik(p, "KOLKaP/AdmZatrudnienieZalaczniki.aspx", "fuKlucz", "umowa.txt", System.Text.Encoding.UTF8.GetBytes("treść"), "__EVENTTARGET", "btnDodajZalacznikOk");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError") + Blad(p));
		Assert.Contains("umowa.txt", p.Strona);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZATRUDNIENIE_ZALACZNIKI WHERE ID_WNIOSKU = @P0 AND ZALACZNIK_NAZWA = 'umowa.txt'", Id(140))));

		// the first one fetched with its content, then deleted from the list
		p.Odeslij("KOLKaP/AdmZatrudnienieZalaczniki.aspx", "gvAkZatrudnienieZalaczniki$ctl02$ibPodgladZalacznik.x", "3", "gvAkZatrudnienieZalaczniki$ctl02$ibPodgladZalacznik.y", "3");
		Assert.Equal("CV kandydatki", p.Strona);
		// The page was replaced by the file, so the list is opened again before the delete.
		p.Otworz("KOLKaP/AdmZatrudnienieZalaczniki.aspx");
		p.Odeslij("KOLKaP/AdmZatrudnienieZalaczniki.aspx", "gvAkZatrudnienieZalaczniki$ctl02$ibUsunZalacznik.x", "3", "gvAkZatrudnienieZalaczniki$ctl02$ibUsunZalacznik.y", "3");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError") + Blad(p));
		Assert.DoesNotContain("cv.txt", p.Strona);
		Assert.Contains("dyplom.pdf", p.Strona);
		// The row for cv.txt is gone from the table, while dyplom.pdf stays listed.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZATRUDNIENIE_ZALACZNIKI WHERE ID_ZALACZNIKA = @P0", Id(141))));
		UsunWniosek(Id(140));
	}

	[Fact]
	public void WniosekOZatrudnienie_WprowadzonyUsuniety() {
		var p = Zalogowany();
		// A request entered by the user, with no address or attachments.
		Sql("REPLACE INTO AK_ZATRUDNIENIE (ID_WNIOSKU, ID_FIRMY, IMIE, NAZWISKO, ID_MPZ, ID_UMOWY_SLOWNIK, STATUS, ID_ETAPU, DATA_WPROWADZENIA) VALUES (@P0, @P1, 'Rafał', 'Zusuwany', @P2, @P3, 'WPR', @P4, '2024-05-20')", Id(124), Firma, Id(1), Id(81), Id(190));
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		p.Odeslij(filtry, "ddlStatus", "WPR", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		// Choosing the row makes it the request the list's buttons act on.
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", Cel(p.Strona, "Zusuwany"));

		// an entered request deleted from the list's 'Usuń' through its details
		p.Odeslij("KOLKaP/AdmZatrudnienieLista.aspx", "__EVENTTARGET", "btnUsun");
		// btnUsun on the list redirects to the details in USUN mode.
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("AdmZatrudnienieSzczegoly.aspx?AKCJA=USUN", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmZatrudnienieSzczegoly.aspx?AKCJA=USUN");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("id=\"btnUsun\"", p.Strona);
		// The delete is posted to the USUN address, which shows its own delete button.
		p.Odeslij("KOLKaP/AdmZatrudnienieSzczegoly.aspx?AKCJA=USUN", Formularz(p.Strona, "__EVENTTARGET", "btnUsun"));
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		// The request row is gone.
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(124))));
	}

	[Fact]
	public void WnioskiOZatrudnienie_BezAkcjiPustaRamka() {
		var p = Zalogowany();
		// Opened without AKCJA, the page shows no request header and an empty frame instead of the
		// filters.
		p.Otworz("KOLKaP/AdmZatrudnienie.aspx");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("Wniosek o zatrudnienie", p.Strona);
		Assert.Contains("src=\"Pusta.aspx\"", p.Strona);
	}
}
