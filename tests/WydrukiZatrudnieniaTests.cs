/*
 * Drives the web application over HTTP with a browser helper, as a user logged in through LDAP, to
 * check template prints, downloadable files, mandate bills and contract prints from employment
 * requests. A one-time fixture in ZalozDane seeds the database under fixed ids built by Id, so
 * reruns overwrite rows instead of adding new ones. Each test logs in through Zalogowany. Some
 * tests first reach a state through helpers that go through list pages: RachunkiMiesiaca for
 * bills, WniosekWybrany for requests. The print pages then read the row selected in that session.
 * Assertions check both the returned HTML and the database rows the pages write. Tests that change
 * shared rows or options put them back in finally blocks, because the fixture is written only once
 * per process.
 */
using System;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;
using static Baza;

/// <summary>
/// GardaRia (002), employment printouts and document templates: a company's template printed on screen
/// (AdmWzoryDokumentowWydruk, the menu's template link) with its marks filled, and the files to download in their
/// groups (WzoryDokumentowDoPobrania, Menu2's 'Wzory dokumentów do pobrania'), used from the login page as a user would
/// (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login) in a company of its own made here, with the
/// rights KA#DOK_DO_POBRANIA and KA#RACHUNKI_ZLECENIA; the monthly bills of contracts of mandate (ZleceniaRachunki, Menu2's 'Rozliczanie umów
/// zleceń') with the bill printed on screen (AdmZatrudnienieUmowaZlecenieRachunekWydruk).
/// </summary>
public class WydrukiZatrudnieniaTests {
	/// <summary>
	/// User name for both the LDAP entry and the UZYTKOWNICY row; every login in this class uses
	/// it, and the constructor clears its LDAP log rows.
	/// </summary>
	const string Login = "HR_TEST";
	/// <summary>
	/// Password given to the LDAP entry at setup and sent at each login; the two must match for
	/// Zalogowany's 302 check to pass.
	/// </summary>
	const string HasloLdap = "Ldap.Haslo1";
	/// <summary>
	/// Fixed company id, so repeated runs hit the same rows; the REPLACE statements overwrite the
	/// company instead of duplicating it.
	/// </summary>
	const string Firma = "f5200000-0000-4000-8000-000000000001";
	/// <summary>
	/// Alternate key of the company, stored in FIRMY and used as the owner of the application right
	/// row.
	/// </summary>
	const string KthAltFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	/// <summary>
	/// Relative URL of the downloadable-files page; the file tests send their postbacks back to
	/// this same address.
	/// </summary>
	const string Strona = "KOLKaP/WzoryDokumentowDoPobrania.aspx";
	/// <summary>
	/// Lock object guarding the one-time setup flag below.
	/// </summary>
	static readonly object Zalozone = new object();
	/// <summary>
	/// Set once the fixture has been written; it is static, so it survives xUnit creating a fresh
	/// instance of the class for every test.
	/// </summary>
	static bool zalozone;

	/// <summary>
	/// Runs before every test, since xUnit builds a new instance per test; the shared data is
	/// written only on the first pass.
	/// </summary>
	public WydrukiZatrudnieniaTests() {
		// The check and the set of the flag happen under one lock, so two constructors running at
		// once cannot both seed the database.
		lock (Zalozone) {
			// If ZalozDane throws, the flag stays false and the next test's constructor runs the
			// whole setup again.
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		// Per-test step, outside the lock: the login's rows in the LDAP authorization log are
		// removed, so no test starts with entries left by another.
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	/// <summary>
	/// Builds a GUID-shaped id from n padded to twelve digits; Id(49) gives the fixed prefix
	/// followed by 000000000049. Values from 0 to 999999999999 keep the last group at twelve
	/// digits, so each number maps to one distinct id that is reused across runs.
	/// </summary>
	static string Id(int n) { return "52000000-0000-4000-8000-" + n.ToString("000000000000"); }

	/// <summary>The LDAP entry of HR_TEST; the company with its options, a template with two sections and its marks.</summary>
	static void ZalozDane() {
		// Creates the LDAP account that the login page checks against, with the same password that
		// Zalogowany sends.
		Baza.KontoLdap(Login, HasloLdap);

		// INSERT IGNORE keeps an existing row for this login, so the user's id is not taken from
		// this statement but read back on the next line.
		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		// All the right, company and function rows below hang on this id, whichever run first
		// created the user row.
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		// REPLACE rewrites the company on every run with its name and alternate key; the name is
		// what the template's FIRMA mark is expected to print.
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Wzorow')", Firma, KthAltFirmy);
		// Registers the application row that the company's right on the next line points at;
		// IGNORE leaves an existing row untouched.
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		// Links the company's alternate key to that application with the Wykonaj method.
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		// Binds the user to the company, the pairing that the company choice after login uses;
		// Id(49) is written to ID_KONTRAHENTA_PRACOWNIKA as it stands.
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Id(49));
		// Read and execute rights on downloadable documents; one file test sets WYKONANIE to N and
		// back to check the read-only view.
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#DOK_DO_POBRANIA', 'T', 'T')", uzytkownik, Firma);
		// Rights for the mandate bills page that RachunkiMiesiaca opens.
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#RACHUNKI_ZLECENIA', 'T', 'T')", uzytkownik, Firma);
		// Each listed option is added as N only when the company has none yet: INSERT IGNORE
		// leaves stored values alone, unlike the REPLACE lines that follow, which force their
		// values.
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE", "PRACOWNICY_AGENCYJNI" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		// Forced to 2 on each run, whatever value an earlier run left.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2')", Firma);
		// Set to T with REPLACE, so the value is the same on every run.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WWW_WZORY_DOK_GLOWNE', 'T')", Firma);

		// The template that the first two tests show under Id(1); Menu2 is expected to list it by
		// this name.
		Sql("REPLACE INTO S_WZOROW_DOKUMENTOW (ID_WZORU, ID_FIRMY, KOD, NAZWA) VALUES (@P0, @P1, 'W', 'Zaświadczenie o zatrudnieniu')", Id(1), Firma);
		// Two RTF sections with sequences 1 and 2, each holding one mark; the print test expects
		// the first section's text before the second's.
		Sql("REPLACE INTO S_WZOROW_DOKUMENTOW_SEKCJE (ID_SEKCJI, ID_WZORU, SEKWENCJA, TRESC, EDYCJA) VALUES (@P0, @P1, 1, @P2, 'N')",
			Id(2), Id(1), "{\\rtf1\\ansi Pracodawca [FIRMA_WZ] zaswiadcza\\par}");
		Sql("REPLACE INTO S_WZOROW_DOKUMENTOW_SEKCJE (ID_SEKCJI, ID_WZORU, SEKWENCJA, TRESC, EDYCJA) VALUES (@P0, @P1, 2, @P2, 'N')",
			Id(3), Id(1), "{\\rtf1\\ansi NIP [NIP_WZ]\\par}");
		// Mark rows have no id to replace on, so the template's mapping is deleted and inserted
		// anew, which keeps reruns from adding duplicates.
		Sql("DELETE FROM S_WZOROW_DOKUMENTOW_KONFIG WHERE ID_WZORU = @P0", Id(1));
		// Maps each mark to a company field; the print of Id(1) is expected to show the company
		// name in place of [FIRMA_WZ] and to leave no raw mark.
		Sql("INSERT INTO S_WZOROW_DOKUMENTOW_KONFIG (ID_WZORU, SYMBOL, POLE) VALUES (@P0, '[FIRMA_WZ]', 'FIRMA'), (@P0, '[NIP_WZ]', 'NIP')", Id(1));

		// Bills page options: hours are kept with precision 0, and the hours test stores 10 and
		// reads it back as a whole number.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'ZLECENIA_LICZBA_GODZIN', 'T'), (@P0, 'ZLECENIA_LICZBA_GODZIN_DOKLADNOSC', '0')", Firma);
		// Cost centre Id(30), shared by every contract and request below.
		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Zleceń', 'T')", Id(30), Firma);
		// Employee insert reused with id, first name and PESEL. Every employee gets the same
		// surname here. Later UPDATEs change it for those used by the request tests, so
		// RachunkiMiesiaca's surname filter finds exactly the two mandate employees.
		string pracownik = "REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL) VALUES (@P0, @P1, @P2, 'Zleceniobiorca', @P3)";
		Sql(pracownik, Id(31), Firma, "Anna", "90010100001");
		Sql(pracownik, Id(32), Firma, "Bogdan", "90010100002");
		// Contract insert with parameters for id, employee, name, cost centre, amount, hourly flag
		// and hour limit.
		string umowa = "REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, ID_MPZ, KWOTA, NA_GODZINE, LICZBA_GODZIN_MAX) VALUES (@P0, @P1, 'ZLECENIE', @P2, '2020-01-01', @P3, @P4, @P5, @P6)";
		// Fixed-amount mandate (NA_GODZINE N, limit 0); its bill is entered as an amount only.
		Sql(umowa, Id(35), Id(31), "Zlecenie obsługi biura", Id(30), 3000m, "N", 0);
		// Hourly mandate with a 100-hour limit; the test that sends 110 hours expects the message
		// naming 100.
		Sql(umowa, Id(36), Id(32), "Zlecenie godzinowe", Id(30), 30m, "T", 100);

		// requests for employment whose contracts are printed: a contract of mandate and a contract with a firm (S_UMOW
		// FAKTURA T) with its print's sections and marks; the user's right to the requests and the options the prints read
		Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, 'KA#ADMINISTRACJA_KADROWA#WNIOSKI_O_ZATRUDNIENIE', 'T', 'T')", uzytkownik, Firma);
		// Function KJ for the user; the later view-only check expects this user to get disabled
		// controls once the request is past entering.
		Sql("REPLACE INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'KJ')", uzytkownik, Firma);
		// Both options are N, so the mandate print shows the payment term line; one test turns the
		// register on and then restores N.
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'ZLECENIA_REJESTR_GODZIN', 'N'), (@P0, 'ZLECENIA_MIN_WYN_INFO', 'N')", Firma);
		// Kind of contract flagged as mandate (ZLECENIE T), used by requests Id(50) and Id(71).
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, ZLECENIE) VALUES (@P0, @P1, 'ZLEC52', 'Umowa zlecenia', 'T')", Id(60), Firma);
		// Kind flagged FAKTURA T, the contract with a firm of request Id(51).
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, FAKTURA) VALUES (@P0, @P1, 'CP52', 'Umowa z firmą', 'T')", Id(61), Firma);
		Sql(pracownik, Id(33), Firma, "Celina", "90010100003");
		// Address filled in so that the mandate print can be checked for its postcode, town,
		// street and number line.
		Sql("UPDATE PRACOWNICY SET NAZWISKO = 'Drukowana', ULICA = 'Polna', NR_DOMU = '7', KOD_POCZTOWY = '00-950', MIEJSCOWOSC = 'Warszawa' WHERE ID_PRACOWNIKA = @P0", Id(33));
		// Mandate Id(37): amount 2400, not hourly, 14-day payment term; the print expects its span
		// as 91 days, with both end days counted.
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_MPZ, KWOTA, NA_GODZINE, TERMIN_PLATNOSCI) VALUES (@P0, @P1, 'ZLECENIE', 'zlecenia', '2024-01-01', '2024-03-31', @P2, 2400, 'N', 14)", Id(37), Id(33), Id(30));
		Sql(pracownik, Id(34), Firma, "Dariusz", "90010100004");
		Sql("UPDATE PRACOWNICY SET NAZWISKO = 'Firmowy' WHERE ID_PRACOWNIKA = @P0", Id(34));
		// Contract of kind CP for 12000, printed from the stored sections of request Id(51) rather
		// than from a template.
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_MPZ, KWOTA) VALUES (@P0, @P1, 'CP', 'o świadczenie usług', '2024-02-01', '2024-12-31', @P2, 12000)", Id(38), Id(34), Id(30));
		// Request insert with twelve parameters; status ZA and the entry date are fixed here, and
		// DBNull.Value gives SQL NULL for an unset column.
		string wniosek = "REPLACE INTO AK_ZATRUDNIENIE (ID_WNIOSKU, ID_FIRMY, IMIE, NAZWISKO, NAZWA_PELNA_1, NIP, REGON, ID_MPZ, ID_UMOWY_SLOWNIK, ID_UMOWY, STATUS, DATA_WPROWADZENIA, ZAKRES_PRAC, INNE_POSTANOWIENIA) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6, @P7, @P8, @P9, 'ZA', '2024-01-02', @P10, @P11)";
		// Mandate request with no firm name, NIP or REGON; the newline in its scope is expected to
		// come out on the print as a line break.
		Sql(wniosek, Id(50), Firma, "Celina", "Drukowana", DBNull.Value, DBNull.Value, DBNull.Value, Id(30), Id(60), Id(37), "Obsługa recepcji\nprowadzenie korespondencji", "Praca w siedzibie");
		// Request with a firm's full name, NIP and REGON; the name is what the
		// ZLECENIOBIORCA_NAZWA_PELNA mark prints.
		Sql(wniosek, Id(51), Firma, "Dariusz", "Firmowy", "Usługi Informatyczne Sp. z o.o.", "5250001009", "012345678", Id(30), Id(61), Id(38), DBNull.Value, DBNull.Value);
		Sql("REPLACE INTO AK_ZATRUDNIENIE_ADRESY (ID_ADRESU, ID_WNIOSKU, MIEJSCOWOSC, KOD_POCZTOWY, ULICA, NR_DOMU) VALUES (@P0, @P1, 'Kraków', '30-001', 'Rynek', '1')", Id(52), Id(51));
		// Print header of request Id(51), whose sections follow; the print is expected to show
		// this title.
		Sql("REPLACE INTO WYDRUKI_UMOW (ID_WYDRUKU, ID_WNIOSKU, NAZWA_NA_WYDRUKU) VALUES (@P0, @P1, 'UMOWA O ŚWIADCZENIE USŁUG')", Id(53), Id(51));
		// Sections are plain INSERTs, so the old ones are deleted first to keep reruns from
		// doubling them.
		Sql("DELETE FROM WYDRUKI_UMOW_SEKCJE WHERE ID_WYDRUKU = @P0", Id(53));
		string sekcja = "INSERT INTO WYDRUKI_UMOW_SEKCJE (ID_SEKCJI, ID_WYDRUKU, SEKWENCJA, TRESC, EDYCJA) VALUES (@P0, @P1, @P2, @P3, 'T')";
		// Section 2 is inserted before section 1, so the print's order has to come from SEKWENCJA
		// and not from row order; the CP print test checks this.
		Sql(sekcja, Id(55), Id(53), 2, "§ 2\nUmowa obowiązuje od dnia [U52_DATA_OD].");
		// Two numbered points, each with the #$# marker after its number; the print is expected to
		// show the number 1. in its own div and to leave no marker.
		Sql(sekcja, Id(54), Id(53), 1, "§ 1\n1.#$#Zleceniobiorca [U52_NAZWA] wykona usługi.\n2.#$#Wynagrodzenie wynosi [U52_KWOTA] zł (słownie: [U52_SLOWNIE]).");
		// Global mark mapping with no company id, where REPLACE keys on the symbol; KWOTA_SLOWNIE
		// prints the amount in words, so 12000 is expected as dwanaście tysięcy złotych.
		Sql("REPLACE INTO S_WYDRUKOW_UMOW_KONFIG (SYMBOL, POLE) VALUES ('[U52_DATA_OD]', 'DATA_OD'), ('[U52_NAZWA]', 'ZLECENIOBIORCA_NAZWA_PELNA'), ('[U52_KWOTA]', 'KWOTA'), ('[U52_SLOWNIE]', 'KWOTA_SLOWNIE')");
		// a contract for a specific work and a contract of employment with a pay derivative, each from its request
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'POCHODNE_PLACY_NA_UMOWIE', 'WYNAGRODZENIE')", Firma);
		// Kinds for a contract for a specific work and for a contract of employment, used by
		// requests Id(58) and Id(66).
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DZIELO) VALUES (@P0, @P1, 'DZIELO52', 'Umowa o dzieło', 'T')", Id(62), Firma);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, PRACA) VALUES (@P0, @P1, 'PRACA52', 'Umowa o pracę', 'T')", Id(63), Firma);
		Sql(pracownik, Id(56), Firma, "Edward", "90010100006");
		// Identity document kind and number; the work contract print is expected to show the word
		// numer followed by this number.
		Sql("UPDATE PRACOWNICY SET NAZWISKO = 'Dzielny', ULICA = 'Leśna', NR_DOMU = '3', MIEJSCOWOSC = 'Gdańsk', RODZAJ_DT = 'dowód osobisty', NUMER_DT = 'ABC123456' WHERE ID_PRACOWNIKA = @P0", Id(56));
		// Work contract of 5000 that spans one whole month, which the print is expected to show as
		// 30 days.
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_MPZ, KWOTA) VALUES (@P0, @P1, 'DZIELO', 'o dzieło', '2024-04-01', '2024-04-30', @P2, 5000)", Id(57), Id(56), Id(30));
		Sql(wniosek, Id(58), Firma, "Edward", "Dzielny", DBNull.Value, DBNull.Value, DBNull.Value, Id(30), Id(62), Id(57), "Projekt strony internetowej", DBNull.Value);
		Sql(pracownik, Id(64), Firma, "Felicja", "90010100007");
		Sql("UPDATE PRACOWNICY SET NAZWISKO = 'Etatowa' WHERE ID_PRACOWNIKA = @P0", Id(64));
		// Employment contract of 6200 at full time (1/1), for request Id(66).
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_MPZ, KWOTA, ETAT) VALUES (@P0, @P1, 'PRACA', 'Umowa o pracę na okres próbny', '2024-05-01', '2024-07-31', @P2, 6200, '1/1')", Id(65), Id(64), Id(30));
		Sql(wniosek, Id(66), Firma, "Felicja", "Etatowa", DBNull.Value, DBNull.Value, DBNull.Value, Id(30), Id(63), Id(65), DBNull.Value, DBNull.Value);
		// Derivative dictionary entry; the print is expected to show its name before the amount.
		Sql("REPLACE INTO S_POCHODNYCH_PLACY (ID_POCHODNEJ, KOD, NAZWA) VALUES (@P0, 'DOD52', 'Dodatek funkcyjny')", Id(67));
		// Derivative of 450 attached to request Id(66), expected in figures and in words.
		Sql("REPLACE INTO AK_ZATRUDNIENIE_POCHODNE (ID_POCHODNEJ, ID_WNIOSKU, ID_POCHODNEJ_SLOWNIK, WARTOSC) VALUES (@P0, @P1, @P2, 450)", Id(68), Id(66), Id(67));
		// the scope of duties of the contract of mandate and the company's amounts to print
		Sql("DELETE FROM UMOWY_ZAKRESY_OBOWIAZKOW WHERE ID_UMOWY = @P0", Id(37));
		// Two numbered lines, then one line split by a #$2/4$# marker into a label and a value;
		// the scope print is expected to give the value a 49% wide div and to leave no #$# marker.
		Sql("INSERT INTO UMOWY_ZAKRESY_OBOWIAZKOW (ID_UMOWY, SEKWENCJA, NAZWA_ZAKRESU, TRESC) VALUES (@P0, 1, 'Zakres obowiązków recepcji', @P1)", Id(37), "1.#$#Przyjmowanie gości\n2.#$#Odbieranie telefonów\nGodziny pracy#$2/4$#8.00-16.00");
		// Amount in words offered on the amounts page; choosing it there redirects back to the
		// request details.
		Sql("REPLACE INTO S_WYNAGRODZEN_SLOWNIE (ID_WYNAGRODZENIA, ID_FIRMY, NAZWA, KWOTA) VALUES (@P0, @P1, 'Premia kwartalna', 'premia kwartalna według regulaminu')", Id(69), Firma);
		// a request for a contract of mandate whose contract is not made yet
		Sql(wniosek, Id(71), Firma, "Gabriela", "Bezumowna", DBNull.Value, DBNull.Value, DBNull.Value, Id(30), Id(60), DBNull.Value, DBNull.Value, DBNull.Value);
		// a request for a contract with a firm whose print is generated from the template of its kind of contract (a section
		// that may be changed and one that may not), and one of a kind with no template; both being entered (WPR)
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, FAKTURA) VALUES (@P0, @P1, 'CP52W', 'Umowa wzorcowa', 'T')", Id(81), Firma);
		// Kind with no sections in S_SEKCJI_UMOW, used for the missing-template message.
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, FAKTURA) VALUES (@P0, @P1, 'CP52N', 'Umowa bez wzorca', 'T')", Id(82), Firma);
		// Template section 1 of kind Id(81): editable, it carries the print's title and the name
		// and amount marks.
		Sql("REPLACE INTO S_SEKCJI_UMOW (ID_SEKCJI_SLOWNIK, ID_UMOWY_SLOWNIK, NAZWA, NAZWA_NA_WYDRUKU, SEKWENCJA, TRESC, EDYCJA) VALUES (@P0, @P1, 'Przedmiot', 'UMOWA WZORCOWA', 1, @P2, 'T')",
			Id(86), Id(81), "§ 1\nZleceniobiorca [U52_NAZWA] wykona usługi za [U52_KWOTA] zł.");
		// Section 2 is not editable: after saving, its text must stay as generated even though a
		// change was posted for it.
		Sql("REPLACE INTO S_SEKCJI_UMOW (ID_SEKCJI_SLOWNIK, ID_UMOWY_SLOWNIK, NAZWA, SEKWENCJA, TRESC, EDYCJA) VALUES (@P0, @P1, 'Końcowe', 2, @P2, 'N')",
			Id(87), Id(81), "§ 2\nSpory rozstrzyga sąd właściwy.");
		Sql(pracownik, Id(83), Firma, "Henryk", "90010100008");
		Sql("UPDATE PRACOWNICY SET NAZWISKO = 'Wzorcowy' WHERE ID_PRACOWNIKA = @P0", Id(83));
		// Contract of 9000, which the generated section is expected to show as 9000,00.
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_MPZ, KWOTA) VALUES (@P0, @P1, 'CP', 'wzorcowa', '2024-06-01', '2024-12-31', @P2, 9000)", Id(84), Id(83), Id(30));
		Sql(wniosek, Id(85), Firma, "Henryk", "Wzorcowy", "Wzorcowe Usługi Sp. z o.o.", "5250001010", DBNull.Value, Id(30), Id(81), Id(84), DBNull.Value, DBNull.Value);
		// Request on the kind that has no template, and with no contract.
		Sql(wniosek, Id(88), Firma, "Irena", "Bezwzorcowa", "Bez Wzoru Sp. z o.o.", DBNull.Value, DBNull.Value, Id(30), Id(82), DBNull.Value, DBNull.Value, DBNull.Value);
		// Both requests are set to WPR after the insert, because the request insert fixes status
		// ZA.
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'WPR' WHERE ID_WNIOSKU IN (@P0, @P1)", Id(85), Id(88));
	}

	/// <summary>
	/// Logs in with a fresh browser session, then picks the company. Both steps answer with a
	/// redirect (302) on success; on failure, the error label's text becomes the assertion message.
	/// </summary>
	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		Assert.True(p.Kod == 302, "logowanie: " + p.Tekst("lblError"));
		p.WybierzFirme(Firma);
		Assert.True(p.Kod == 302, "wybór firmy: " + p.Tekst("lbError"));
		return p;
	}

	/// <summary>Groups and files of the company made anew: a group with two files and an empty group.</summary>
	static void Pliki() {
		// Files are deleted before their groups, since files reference groups; the inserts then
		// rebuild the same ids, so every test starts with the same layout.
		Sql("DELETE FROM S_WZOROW_DOKUMENTOW_PLIKI WHERE ID_FIRMY = @P0", Firma);
		Sql("DELETE FROM S_WZOROW_DOKUMENTOW_PLIKI_GRUPY WHERE ID_FIRMY = @P0", Firma);
		// Group Id(10) comes first and empty group Id(11) second, ordered by SEKWENCJA.
		Sql("INSERT INTO S_WZOROW_DOKUMENTOW_PLIKI_GRUPY (ID_GRUPY, ID_FIRMY, NAZWA, RODZAJ, SEKWENCJA) VALUES (@P0, @P1, 'Wnioski kadrowe', 'GLOWNE', 1), (@P2, @P1, 'Pusta grupa', 'GLOWNE', 2)", Id(10), Firma, Id(11));
		// Two files in group Id(10) with sequences 1 and 2; their bytes are UTF-8 text, so the
		// download can be compared as a string.
		Sql("INSERT INTO S_WZOROW_DOKUMENTOW_PLIKI (ID_PLIKU, ID_FIRMY, ID_GRUPY, NAZWA, NAZWA_PLIKU, DANE, SEKWENCJA) VALUES (@P0, @P1, @P2, 'Wniosek urlopowy', 'urlop.txt', @P3, 1), (@P4, @P1, @P2, 'Wniosek o zaliczke', 'zaliczka.txt', @P5, 2)",
			Id(20), Firma, Id(10), System.Text.Encoding.UTF8.GetBytes("tresc wniosku urlopowego"), Id(21), System.Text.Encoding.UTF8.GetBytes("zaliczka"));
	}

	/// <summary>
	/// Menu2 lists the template by name and links the files page; the printed template fills both
	/// marks from the company and keeps its sections in SEKWENCJA order.
	/// </summary>
	[Fact]
	public void WzorDokumentu_ZMenuWydrukZPolamiFirmy() {
		var p = Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("Zaświadczenie o zatrudnieniu", p.Strona);
		Assert.Contains("href=\"WzoryDokumentowDoPobrania.aspx\"", p.Strona);

		p.Otworz("KOLKaP/AdmWzoryDokumentowWydruk.aspx?ID_WZORU=" + Id(1));
		Assert.Equal(200, p.Kod);
		Assert.Contains("Pracodawca Firma Wzorow zaswiadcza", p.Strona);
		Assert.DoesNotContain("[FIRMA_WZ]", p.Strona);
		// Order check: the text of section 1 must come before the NIP text of section 2.
		Assert.True(p.Strona.IndexOf("Pracodawca") < p.Strona.IndexOf("NIP "), "sekcje w kolejności");
	}

	/// <summary>
	/// Without ID_WZORU the page answers with a message, and a browser that never logged in gets no
	/// template text.
	/// </summary>
	[Fact]
	public void WzorDokumentu_BezIdWzoruKomunikat() {
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmWzoryDokumentowWydruk.aspx");
		Assert.Contains("Nie przekazano ID_WZORU", p.Strona);
		// A new browser holds no session, so this request carries no login.
		var bezSesji = new GardaRiaPrzegladarka();
		bezSesji.Otworz("KOLKaP/AdmWzoryDokumentowWydruk.aspx?ID_WZORU=" + Id(1));
		Assert.DoesNotContain("Pracodawca", bezSesji.Strona);
	}

	/// <summary>
	/// Groups and files are listed in order, then a file is fetched by posting back its show
	/// button.
	/// </summary>
	[Fact]
	public void PlikiDoPobrania_GrupyIPlikiPobranie() {
		Pliki();
		var p = Zalogowany();
		// the templates' submenu's 'Pliki do pobrania' opens the page of the company's files
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("<a id=\"hlPlikiDoPobrania\" href=\"WzoryDokumentowDoPobrania.aspx\"", p.Strona);
		p.Otworz(Strona);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Contains("Wnioski kadrowe", p.Strona);
		Assert.Contains("Pusta grupa", p.Strona);
		Assert.True(p.Strona.IndexOf("Wniosek urlopowy") < p.Strona.IndexOf("Wniosek o zaliczke"));
		Assert.True(p.Strona.IndexOf("Wniosek o zaliczke") < p.Strona.IndexOf("Pusta grupa"), "pliki grupy przed następną grupą");

		// The postback target is the button's id joined to the file id; the response body is
		// expected to be the file's bytes alone.
		p.Odeslij(Strona, "__EVENTTARGET", "btnPokazPlik" + Id(20));
		Assert.Equal(200, p.Kod);
		Assert.Equal("tresc wniosku urlopowego", p.Strona);
	}

	/// <summary>
	/// 4194305 bytes is one byte over the 4194304 limit (4 MiB); the upload is refused with the
	/// message, and no row appears in the empty group.
	/// </summary>
	[Fact]
	public void PlikiDoPobrania_PlikPonadOgraniczenieOdrzucony() {
		Pliki();
		var p = Zalogowany();
		p.Otworz(Strona);
		// Multipart post through a helper of another test class, carrying the hidden group id, the
		// display name and the save button.
		ZatrudnienieTests.OdeslijPlik(p, Strona, "fuPlik", "duzy.txt", new byte[4194305], "tbPlikDodajIdGrupy", Id(11), "tbPlikNazwaDoWyswietlenia", "Duży", "btnPlikZapisz", "Zapisz");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("Plik może mieć maksymalnie 4194304 bajtów", p.Tekst("lblError"));
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM S_WZOROW_DOKUMENTOW_PLIKI WHERE ID_GRUPY = @P0", Id(11))));
	}

	/// <summary>
	/// A new group is nested under Id(10); then the test checks file order, file deletion and the
	/// deletion of the now-empty group.
	/// </summary>
	[Fact]
	public void PlikiDoPobrania_DodanieGrupyPrzesuniecieIUsuniecie() {
		Pliki();
		var p = Zalogowany();
		p.Otworz(Strona);
		// ddlGrupaNadrzedna names the parent group, which is stored as ID_GRUPY_PRZODKA.
		p.Odeslij(Strona, "tbNazwaGrupy", "Umowy", "ddlGrupaNadrzedna", Id(10), "btnGrupaZapisz", "Zapisz");
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Contains("Umowy", p.Strona);
		Assert.Equal(Id(10), Wartosc("SELECT ID_GRUPY_PRZODKA FROM S_WZOROW_DOKUMENTOW_PLIKI_GRUPY WHERE ID_FIRMY = @P0 AND NAZWA = 'Umowy'", Firma).ToString());

		// the second file moved up, before the first
		p.Odeslij(Strona, "__EVENTTARGET", "btnPlikUp" + Id(21));
		Assert.True(p.Strona.IndexOf("Wniosek o zaliczke") < p.Strona.IndexOf("Wniosek urlopowy"), p.Tekst("lblError"));

		// the file deleted, then the empty group
		p.Odeslij(Strona, "__EVENTTARGET", "btnUsunPlik" + Id(20));
		Assert.DoesNotContain("Wniosek urlopowy", p.Strona);
		p.Odeslij(Strona, "__EVENTTARGET", "btnUsunGrupe" + Id(11));
		Assert.DoesNotContain("Pusta grupa", p.Strona);
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM S_WZOROW_DOKUMENTOW_PLIKI_GRUPY WHERE ID_GRUPY = @P0", Id(11))));
	}

	/// <summary>
	/// Deleting a non-empty group and saving a blank group name are both refused; a user without
	/// execute rights then sees the files but no editing controls.
	/// </summary>
	[Fact]
	public void PlikiDoPobrania_GrupaZDokumentamiIPustaNazwaOdrzucone() {
		Pliki();
		var p = Zalogowany();
		p.Otworz(Strona);
		p.Odeslij(Strona, "__EVENTTARGET", "btnUsunGrupe" + Id(10));
		Assert.Contains("Grupa zawiera dokumenty", p.Strona);
		Assert.Contains("Wniosek urlopowy", p.Strona);

		p.Odeslij(Strona, "tbNazwaGrupy", " ", "btnGrupaZapisz", "Zapisz");
		Assert.Contains("Nazwa grupy nie może być pusta", p.Strona);

		// a user without the right (read at login) sees the files but no editing
		Sql("UPDATE UZYTK_PRAWA SET WYKONANIE = 'N' WHERE ID_FIRMY = @P0 AND KLUCZ = 'KA#DOK_DO_POBRANIA'", Firma);
		try {
			p = Zalogowany();
			p.Otworz(Strona);
			Assert.Contains("Wniosek urlopowy", p.Strona);
			Assert.DoesNotContain("btnUsunPlik", p.Strona);
			Assert.DoesNotContain("Dodaj dokument", p.Strona);
		} finally {
			Sql("UPDATE UZYTK_PRAWA SET WYKONANIE = 'T' WHERE ID_FIRMY = @P0 AND KLUCZ = 'KA#DOK_DO_POBRANIA'", Firma);
		}
	}

	/// <summary>
	/// Bills page URL, which is also the target of its postbacks.
	/// </summary>
	const string Rachunki = "KOLKaP/ZleceniaRachunki.aspx";

	/// <summary>The bills' list from the menu, filtered to the two contracts of mandate of this month.</summary>
	static GardaRiaPrzegladarka RachunkiMiesiaca() {
		// Bills of both contracts are removed, so each bills test starts with none for the month.
		Sql("DELETE FROM UMOWY_ZLECENIA_RACHUNKI WHERE ID_UMOWY IN (@P0, @P1)", Id(35), Id(36));
		var p = Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Contains("href=\"ZleceniaRachunki.aspx\"", p.Strona);
		p.Otworz(Rachunki);
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		// Filters to the surname that only the two mandate employees still have, with ddlStaus set
		// to 0, and refreshes; the list header is expected to count 2.
		p.Odeslij(Rachunki, "tbNazwisko", "Zleceniobiorca", "ddlStaus", "0", "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Contains("Zlecenia rachunki (2)", p.Strona);
		return p;
	}

	/// <summary>The postback target of the select link of the grid's row that holds the text.</summary>
	static string Wiersz(string strona, string tekst) {
		// Matches each table row lazily across newlines (Singleline) and takes the first row that
		// contains the text. The doPostBack target is read whether its quote is plain or
		// HTML-encoded as &#39;, and the match stops at the next quote or ampersand.
		foreach (Match w in Regex.Matches(strona, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
			if (w.Value.Contains(tekst)) {
				var m = Regex.Match(w.Value, "href=\"javascript:__doPostBack\\((?:'|&#39;)([^'&]*)");
				if (m.Success) return m.Groups[1].Value;
			}
		// Assert.Fail throws, so the return below is there only for the compiler.
		Assert.Fail(tekst + " nie ma na liście");
		return null;
	}

	/// <summary>
	/// Selects the fixed-amount contract, enters 2500,50 with a decimal comma and accepts it, which
	/// stores 2500.50; the print then marks the bill printed.
	/// </summary>
	[Fact]
	public void RachunkiZlecen_KwotaRachunkuIWydrukNaEkranie() {
		var p = RachunkiMiesiaca();
		Assert.Contains("Zlecenie obsługi biura", p.Strona);
		Assert.Contains("Bez rachunku", p.Strona);

		p.Odeslij(Rachunki, "__EVENTTARGET", Wiersz(p.Strona, "Anna"));
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		p.Odeslij(Rachunki, "tbPopUpKwota", "2500,50", "__EVENTTARGET", "btnKwotaAkceptuj");
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Equal(2500.50m, Convert.ToDecimal(Wartosc("SELECT KWOTA FROM UMOWY_ZLECENIA_RACHUNKI WHERE ID_UMOWY = @P0", Id(35))));
		Assert.Contains("Do wypłacenia", p.Strona);

		// the bill on screen, marked printed once
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieRachunekWydruk.aspx?ZRODLO=ZleceniaRachunki.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Zleceniobiorca", p.Strona);
		Assert.Contains("Anna", p.Strona);
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_WYDRUKOWANIA FROM UMOWY_ZLECENIA_RACHUNKI WHERE ID_UMOWY = @P0", Id(35)));
	}

	/// <summary>
	/// On the hourly contract, 110 hours over the 100 limit and then an amount of abc are refused.
	/// 300 for 10 hours is stored. A second bill in the same month is refused, leaving one row, and
	/// a malformed year filter is refused too.
	/// </summary>
	[Fact]
	public void RachunkiZlecen_GodzinyPonadLimitDrugiRachunekIBlednaKwotaOdrzucone() {
		var p = RachunkiMiesiaca();
		p.Odeslij(Rachunki, "__EVENTTARGET", Wiersz(p.Strona, "Bogdan"));
		p.Odeslij(Rachunki, "tbPopUpKwota", "3300", "tbPopUpLiczbaGodzin", "110", "__EVENTTARGET", "btnKwotaAkceptuj");
		Assert.Contains("Maksymalna liczba godzin to 100", p.Strona);
		p.Odeslij(Rachunki, "tbPopUpKwota", "abc", "tbPopUpLiczbaGodzin", "10", "__EVENTTARGET", "btnKwotaAkceptuj");
		Assert.Contains("Błędny format kwoty", p.Strona);
		p.Odeslij(Rachunki, "tbPopUpKwota", "300", "tbPopUpLiczbaGodzin", "10", "__EVENTTARGET", "btnKwotaAkceptuj");
		Assert.True(p.Kod == 200, p.Tekst("lblError"));
		Assert.Equal(10, Convert.ToInt32(Wartosc("SELECT LICZBA_GODZIN FROM UMOWY_ZLECENIA_RACHUNKI WHERE ID_UMOWY = @P0", Id(36))));

		p.Odeslij(Rachunki, "__EVENTTARGET", Wiersz(p.Strona, "Bogdan"));
		p.Odeslij(Rachunki, "tbPopUpKwota", "300", "tbPopUpLiczbaGodzin", "10", "__EVENTTARGET", "btnKwotaAkceptuj");
		Assert.Contains("Rachunek za ten miesiąc już istnieje", p.Strona);
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM UMOWY_ZLECENIA_RACHUNKI WHERE ID_UMOWY = @P0", Id(36))));

		p.Odeslij(Rachunki, "tbRok", "20x4", "__EVENTTARGET", "btnOdswiez");
		Assert.Contains("Nieprawidłowy format roku", p.Strona);
	}

	/// <summary>
	/// Without a selected bill the print shows no contractor. After the list is loaded, the payment
	/// date defaults to today and an impossible date is refused.
	/// </summary>
	[Fact]
	public void RachunekWydruk_BlednaDataWyplatyIBrakWiersza() {
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieRachunekWydruk.aspx?ZRODLO=ZleceniaRachunki.aspx");
		Assert.DoesNotContain("Zleceniobiorca", p.Strona);

		p = RachunkiMiesiaca();
		string wydruk = "KOLKaP/AdmZatrudnienieUmowaZlecenieRachunekWydruk.aspx?ZRODLO=ZleceniaRachunki.aspx";
		p.Otworz(wydruk);
		Assert.Contains(DateTime.Now.ToString("yyyy-MM-dd"), p.Strona);
		p.Odeslij(wydruk, "tbDataWyplaty", "2024-13-45", "__EVENTTARGET", "tbDataWyplaty");
		Assert.Contains("Niepoprawna data wypłaty", p.Strona);
	}

	/// <summary>
	/// With no request chosen in the session, the print pages answer 200 without printing their
	/// contract data; the amounts page's back button redirects to the request details with
	/// AKCJA=ODSWIEZ.
	/// </summary>
	[Fact]
	public void WydrukiUmow_BezWierszaZatrudnieniaNicNieDrukuja() {
		var p = Zalogowany();
		// the register of hours and the agreement on raising qualifications print the contract of the employment row only
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieRejestrWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("Rejestr godzin realizacji zlecenia</", p.Strona);
		p.Otworz("KOLKaP/AdmZatrudnienieUOPKWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("Umowa o podnoszeniu kwalifikacji zawodowych", p.Strona);
		p.Otworz("KOLKaP/AdmZatrudnienieOswiadczenieStazWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("PESEL", p.Strona);
		p.Otworz("KOLKaP/AdmZakresObowiazkowWydruk3.aspx?AKCJA=ZMIANA");
		Assert.Equal(200, p.Kod);
		p.Otworz("KOLKaP/AdmZatrudnienieNormaCzasuPracyWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("cbBezRegulaminu", p.Strona);
		Assert.DoesNotContain("NORMA_DOBOWA", p.Strona);
		p.Otworz("KOLKaP/AdmZatrudnienieKwotyWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("btnPowrot", p.Strona);
		p.Odeslij("KOLKaP/AdmZatrudnienieKwotyWydruk.aspx", "btnPowrot", "Powrót");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
	}

	/// <summary>The request of the surname chosen on the requests' list (the list puts it in the session as the details
	/// page has it), its print not recorded yet.</summary>
	static GardaRiaPrzegladarka WniosekWybrany(string nazwisko, string idWniosku) {
		// Print date and amount text are cleared, so assertions on DATA_WYDRUKOWANIA see what this
		// test's own print wrote.
		Sql("UPDATE AK_ZATRUDNIENIE SET DATA_WYDRUKOWANIA = NULL, KWOTA_WYDRUK = NULL WHERE ID_WNIOSKU = @P0", idWniosku);
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmZatrudnienieFiltry.aspx?WNIOSEK=ZATRUDNIENIE";
		p.Otworz(filtry);
		p.Odeslij(filtry, "tbNazwisko", nazwisko, "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		// The test expects a redirect on the first open of the list and the list itself on the
		// second.
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		p.Otworz("KOLKaP/AdmZatrudnienieLista.aspx");
		Assert.Contains(nazwisko, p.Strona);
		return p;
	}

	/// <summary>
	/// Mandate print: amount 2400,00 and in words, a span of 91 days, the scope's newline as a br
	/// tag, the 14-day term, the other provisions, and no Ponadto: line while KWOTA_WYDRUK is NULL.
	/// </summary>
	[Fact]
	public void UmowaZlecenie_WydrukNaEkranieZKwotaSlownieIOkresem() {
		var p = WniosekWybrany("Drukowana", Id(50));
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieWydruk2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("UMOWA zlecenia", p.Strona);
		Assert.Contains("Celina Drukowana PESEL 90010100003", p.Strona);
		Assert.Contains("zam. 00-950 Warszawa, Polna 7", p.Strona);
		Assert.Contains("przysługuje wynagrodzenie w wysokości 2400,00 zł brutto", p.Strona);
		Assert.Contains("dwa tysiące czterysta", p.Strona);
		Assert.Contains("w okresie od dnia 2024-01-01 do dnia 2024-03-31 tj. 91 dni", p.Strona);
		Assert.Contains("Obsługa recepcji<br />prowadzenie korespondencji", p.Strona);
		Assert.Contains("płatne w ciągu 14 dni", p.Strona);
		Assert.Contains("Praca w siedzibie", p.Strona);
		Assert.DoesNotContain("Ponadto:", p.Strona);
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(50)));
	}

	[Fact]
	public void UmowaZlecenie_KwotaDoWydrukuIRejestrGodzin() {
		var p = WniosekWybrany("Drukowana", Id(50));
		// Setting an amount text and turning on the register option bring in the Ponadto: line and
		// the register section and drop the 14-day term; finally sets the option back to N.
		Sql("UPDATE AK_ZATRUDNIENIE SET KWOTA_WYDRUK = 'premia według regulaminu' WHERE ID_WNIOSKU = @P0", Id(50));
		Sql("UPDATE OPCJE SET WARTOSC = 'T' WHERE ID_FIRMY = @P0 AND NAZWA = 'ZLECENIA_REJESTR_GODZIN'", Firma);
		try {
			p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieWydruk2.aspx");
			Assert.Equal(200, p.Kod);
			Assert.Contains("Ponadto:", p.Strona);
			Assert.Contains("premia według regulaminu", p.Strona);
			Assert.Contains("Rejestr godzin realizacji zlecenia", p.Strona);
			Assert.DoesNotContain("płatne w ciągu 14 dni", p.Strona);
		} finally {
			Sql("UPDATE OPCJE SET WARTOSC = 'N' WHERE ID_FIRMY = @P0 AND NAZWA = 'ZLECENIA_REJESTR_GODZIN'", Firma);
		}
	}

	/// <summary>
	/// CP print from stored sections: marks replaced, amount 12000,00 and in words, numbered points
	/// as divs of class WydrukKomorka1, and section 1 before section 2 even though the rows were
	/// inserted the other way.
	/// </summary>
	[Fact]
	public void UmowaCP_WydrukSekcjiZeZnacznikamiIPunktami() {
		var p = WniosekWybrany("Firmowy", Id(51));
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaCPWydruk2.aspx");
		Assert.Equal(200, p.Kod);
		string s = p.Strona;
		Assert.Contains("UMOWA O ŚWIADCZENIE USŁUG", s);
		Assert.Contains("Zleceniobiorca Usługi Informatyczne Sp. z o.o. wykona usługi.", s);
		Assert.Contains("Wynagrodzenie wynosi 12000,00 zł (słownie:", s);
		Assert.Contains("dwanaście tysięcy złotych", s);
		Assert.Contains("Umowa obowiązuje od dnia 2024-02-01.", s);
		Assert.Contains(">1.</div>", s);
		Assert.Contains("class='WydrukKomorka1'", s);
		Assert.DoesNotContain("#$#", s);
		Assert.True(s.IndexOf("wykona usługi") < s.IndexOf("Umowa obowiązuje"), "sekcje w kolejności");
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(51)));
	}

	/// <summary>
	/// The preview shows the same filled sections. A line with two #$# markers is refused with a
	/// message, and finally restores the text of section Id(55).
	/// </summary>
	[Fact]
	public void UmowaCP_PodgladIDrugiZnacznikWWierszu() {
		var p = WniosekWybrany("Firmowy", Id(51));
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaCPPodglad2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("UMOWA O ŚWIADCZENIE USŁUG", p.Strona);
		Assert.Contains("Wynagrodzenie wynosi 12000,00 zł", p.Strona);
		Assert.Contains("Umowa obowiązuje od dnia 2024-02-01.", p.Strona);

		// two points in one line are refused with the line shown
		Sql("UPDATE WYDRUKI_UMOW_SEKCJE SET TRESC = '1.#$#Pierwszy 2.#$#Drugi' WHERE ID_SEKCJI = @P0", Id(55));
		try {
			p.Otworz("KOLKaP/AdmZatrudnienieUmowaCPPodglad2.aspx");
			Assert.Contains("występuje znacznik drugiego punktu", p.Strona);
		} finally {
			Sql("UPDATE WYDRUKI_UMOW_SEKCJE SET TRESC = @P1 WHERE ID_SEKCJI = @P0", Id(55), "§ 2\nUmowa obowiązuje od dnia [U52_DATA_OD].");
		}
	}

	/// <summary>
	/// The general print of the mandate request shows the amount with four decimals (2400,0000),
	/// its words and 91 days. Ticking the bill adds RACHUNEK, and an impossible payment date is
	/// refused.
	/// </summary>
	[Fact]
	public void UmowaZWniosku_ZlecenieZRachunkiemIBlednaDataWyplaty() {
		var p = WniosekWybrany("Drukowana", Id(50));
		string strona = "KOLKaP/AdmZatrudnienieWydruk.aspx";
		p.Otworz(strona);
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("Zleceniobiorca zobowiązuje się do wykonywania", p.Strona);
		Assert.Contains("Obsługa recepcji", p.Strona);
		Assert.Contains("2400,0000 zł", p.Strona);
		Assert.Contains("dwa tysiące czterysta złotych", p.Strona);
		Assert.Contains("91 dni", p.Strona);
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ZATRUDNIENIE WHERE ID_WNIOSKU = @P0", Id(50)));

		// the bill added to the print, then a wrong day of payment refused
		p.Odeslij(strona, "cbDrukujUmowe", "on", "cbDrukujRachunek", "on", "tbDataWyplaty", DateTime.Now.ToString("yyyy-MM-dd"), "__EVENTTARGET", "cbDrukujRachunek");
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("RACHUNEK", p.Strona);
		Assert.Contains("Kwota  brutto", p.Strona);
		p.Odeslij(strona, "cbDrukujUmowe", "on", "tbDataWyplaty", "2024-13-45", "__EVENTTARGET", "tbDataWyplaty");
		Assert.Contains("Niepoprawna data wypłaty", p.Strona);
	}

	/// <summary>
	/// The same page prints a work contract with the ID number and 30 days. For the employment
	/// request it then prints the monthly pay, the derivative line and its words, with no #$KS
	/// marker left.
	/// </summary>
	[Fact]
	public void UmowaZWniosku_DzieloIUmowaOPraceZPochodnaSlownie() {
		var p = WniosekWybrany("Dzielny", Id(58));
		p.Otworz("KOLKaP/AdmZatrudnienieWydruk.aspx");
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("UMOWA O DZIEŁO", p.Strona);
		Assert.Contains("Edward Dzielny", p.Strona);
		Assert.Contains("Projekt strony internetowej", p.Strona);
		Assert.Contains("5000", p.Strona);
		Assert.Contains("pięć tysięcy", p.Strona);
		Assert.Contains("2024-04-30", p.Strona);
		Assert.Contains("30 dni", p.Strona);
		Assert.Contains("numer ABC123456", p.Strona);

		p = WniosekWybrany("Etatowa", Id(66));
		p.Otworz("KOLKaP/AdmZatrudnienieWydruk.aspx");
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("UMOWA O PRACĘ", p.Strona);
		Assert.Contains("Felicja Etatowa", p.Strona);
		Assert.Contains("zł brutto miesięcznie", p.Strona);
		Assert.Contains("sześć tysięcy dwieście", p.Strona);
		Assert.Contains("Dodatek funkcyjny: 450", p.Strona);
		Assert.Contains("czterysta pięćdziesiąt", p.Strona);
		Assert.DoesNotContain("#$KS", p.Strona);
		Assert.Contains("2024-07-31", p.Strona);
	}

	/// <summary>
	/// Prints of the length-of-service statement, the working-time norm (8 hours), the scope of
	/// duties and the hour register for the mandate request, and of the qualifications agreement
	/// for the employment request.
	/// </summary>
	[Fact]
	public void WydrukiZWniosku_StazNormaZakresObowiazkowRejestrGodzinIKwalifikacje() {
		var p = WniosekWybrany("Drukowana", Id(50));
		p.Otworz("KOLKaP/AdmZatrudnienieOswiadczenieStazWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Celina Drukowana PESEL 90010100003", p.Strona);
		Assert.Contains("Firma Wzorow", p.Strona);

		p.Otworz("KOLKaP/AdmZatrudnienieNormaCzasuPracyWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Celina Drukowana", p.Strona);
		Assert.Contains("8 godzin", p.Strona);

		p.Otworz("KOLKaP/AdmZakresObowiazkowWydruk3.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Przyjmowanie gości", p.Strona);
		Assert.Contains("Odbieranie telefon", p.Strona);
		Assert.DoesNotContain("#$#", p.Strona);
		// the line split in two columns by its marker, the fraction 2/4 taken as 1/2
		Assert.Contains(">Godziny pracy</div><div style='float:left; width:49%;'>8.00-16.00</div>", p.Strona);

		p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieRejestrWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Drukowana Celina", p.Strona);
		p = WniosekWybrany("Etatowa", Id(66));
		p.Otworz("KOLKaP/AdmZatrudnienieUOPKWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Umowa o podnoszeniu kwalifikacji zawodowych", p.Strona);
		Assert.Contains("Etatowa", p.Strona);
	}

	/// <summary>
	/// Choosing the amount-in-words row on the amounts page redirects back to the request details.
	/// </summary>
	[Fact]
	public void KwotyDoWydruku_WybranaKwotaWracaDoWniosku() {
		var p = WniosekWybrany("Drukowana", Id(50));
		string strona = "KOLKaP/AdmZatrudnienieKwotyWydruk.aspx";
		p.Otworz(strona);
		Assert.Equal(200, p.Kod);
		Assert.Contains("premia kwartalna według regulaminu", p.Strona);
		p.Odeslij(strona, "__EVENTTARGET", Wiersz(p.Strona, "Premia kwartalna"));
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
	}

	/// <summary>
	/// A request without a contract reports no data and prints no contract title; the CP print for
	/// a mandate request renders no contract table.
	/// </summary>
	[Fact]
	public void UmowaZlecenie_WniosekBezUmowyBrakDanychIUmowaCPTylkoDlaFirmy() {
		var p = WniosekWybrany("Bezumowna", Id(71));
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaZlecenieWydruk2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak danych do wydruku.", p.Strona);
		Assert.DoesNotContain("UMOWA ", p.Strona);

		// the print of a contract with a firm prints nothing for a request of another kind
		p = WniosekWybrany("Drukowana", Id(50));
		p.Otworz("KOLKaP/AdmZatrudnienieUmowaCPWydruk2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("tableUmowa", p.Strona);
	}

	/// <summary>
	/// Editor of a request's contract sections.
	/// </summary>
	const string Edycja = "KOLKaP/AdmZatrudnienieWydrukEdycja.aspx";

	/// <summary>
	/// Generating from the template of kind Id(81) writes two sections with their marks filled.
	/// Saving posts both textareas. The print then keeps the edit of the editable section, while
	/// the non-editable section keeps its template text.
	/// </summary>
	[Fact]
	public void WarunkiUmowy_GenerowanieZWzorcaEdycjaZapisIWydruk() {
		var p = WniosekWybrany("Wzorcowy", Id(85));
		// Status is set to WPR again before the editor opens, as the other template test switches
		// this request to ZA in its body.
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'WPR' WHERE ID_WNIOSKU = @P0", Id(85));
		p.Otworz(Edycja);
		Assert.Equal(200, p.Kod);
		p.Odeslij(Edycja, "__EVENTTARGET", "btnGeneruj");
		Assert.True(p.Kod == 200, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("UMOWA WZORCOWA", p.Strona);
		Assert.Contains("Zleceniobiorca Wzorcowe Usługi Sp. z o.o. wykona usługi za 9000,00 zł.", p.Strona);
		Assert.Contains("Spory rozstrzyga sąd właściwy.", p.Strona);
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM WYDRUKI_UMOW_SEKCJE s JOIN WYDRUKI_UMOW w ON w.ID_WYDRUKU = s.ID_WYDRUKU WHERE w.ID_WNIOSKU = @P0", Id(85))));

		// Textarea names come from the server, so they are read from the page in document order:
		// the first is section 1 and the second is section 2.
		var pola = Regex.Matches(p.Strona, "<textarea[^>]*name=\"([^\"]+)\"");
		Assert.Equal(2, pola.Count);
		p.Odeslij(Edycja, pola[0].Groups[1].Value, "§ 1\nZleceniobiorca wykona usługi w siedzibie.", pola[1].Groups[1].Value, "zmiana pominięta", "__EVENTTARGET", "btnZapisz");
		// A successful save redirects back to the editor.
		Assert.True(p.Kod == 302, p.Kod + " " + p.Tekst("lblError"));
		Assert.Contains("AdmZatrudnienieWydrukEdycja.aspx", p.Przekierowanie);

		p.Otworz("KOLKaP/AdmZatrudnienieUmowaCPWydruk2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("UMOWA WZORCOWA", p.Strona);
		Assert.Contains("Zleceniobiorca wykona usługi w siedzibie.", p.Strona);
		Assert.Contains("Spory rozstrzyga sąd właściwy.", p.Strona);
		Assert.DoesNotContain("zmiana pominięta", p.Strona);
		Assert.True(p.Strona.IndexOf("w siedzibie") < p.Strona.IndexOf("Spory"), "sekcje w kolejności wzorca");
	}

	/// <summary>
	/// Kind Id(82) has no template sections, so generating reports that. The request is then moved
	/// to ZA with a generated print, and this user sees its buttons and textareas disabled.
	/// </summary>
	[Fact]
	public void WarunkiUmowy_BezWzorcaKomunikatIWniosekPozaEtapemTylkoDoPrzegladania() {
		var p = WniosekWybrany("Bezwzorcowa", Id(88));
		p.Otworz(Edycja);
		p.Odeslij(Edycja, "__EVENTTARGET", "btnGeneruj");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Brak wzorca wydruku dla rodzaju umowy wniosku.", p.Strona);

		// a request past the entering (ZA), its print generated, for a user who is only KJ, without the right to generate:
		// nothing to change
		Sql("CALL WYDRUKI_UMOW_GENERUJ(UUID(), @P0)", Id(85));
		Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'ZA' WHERE ID_WNIOSKU = @P0", Id(85));
		try {
			var q = WniosekWybrany("Wzorcowy", Id(85));
			q.Otworz(Edycja);
			Assert.Equal(200, q.Kod);
			Assert.Contains("id=\"btnGeneruj\" class=\"aspNetDisabled\"", q.Strona);
			Assert.Contains("id=\"btnZapisz\" class=\"aspNetDisabled\"", q.Strona);
			Assert.Matches("<textarea[^>]*disabled", q.Strona);
		} finally {
			// Restores WPR, the state the fixture sets for this request.
			Sql("UPDATE AK_ZATRUDNIENIE SET STATUS = 'WPR' WHERE ID_WNIOSKU = @P0", Id(85));
		}
	}

	/// <summary>An extension of a contract of employment chosen on the extensions' list (it puts WSP_PU_ROW in the session, as
	/// AdmWspPrzedluzenieSzczegoly's print menu has it): the new contract printed (AdmZatrudnienieWydruk?AKCJA=PRZEDLUZENIE)
	/// and the extension marked printed; without the extension's row in the session the print shows nothing.</summary>
	[Fact]
	public void Przedluzenie_UmowaNowaWydrukowanaZListyPrzedluzen() {
		// Rights for the extensions' filters and list, added on each run with REPLACE.
		string uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		foreach (var klucz in new[] { "KA#ADMINISTRACJA_KADROWA", "KA#ADMINISTRACJA_KADROWA#WSPOLPRACA", "KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#PRZEDLUZENIE" })
			Sql("REPLACE INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, ODCZYT, WYKONANIE) VALUES (@P0, @P1, @P2, 'T', 'T')", uzytkownik, Firma, klucz);
		// Employment kind Id(90) for the contracts being extended.
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, PRACA) VALUES (@P0, @P1, 'PRACA', 'Umowa o pracę', 'T')", Id(90), Firma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, PESEL) VALUES (@P0, @P1, 'Jan', 'Przedłużony', '90010100009')", Id(91), Firma);
		string umowa = "REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, NAZWA_UMOWY, DATA_OD, DATA_DO, ID_MPZ, KWOTA, ETAT) VALUES (@P0, @P1, 'PRACA', @P2, @P3, @P4, @P5, @P6, '1/1')";
		// The old contract, then a new one starting the day after the old one ends; the print is
		// expected to show the new amount of 5600 in words.
		Sql(umowa, Id(92), Id(91), "Umowa o pracę na okres próbny", "2026-01-01", "2026-03-31", Id(30), 5000m);
		Sql(umowa, Id(93), Id(91), "Umowa o pracę na czas określony", "2026-04-01", "2027-03-31", Id(30), 5600m);
		// Extension of Id(92) into Id(93), with status DO_WYD and both amounts; its print date is
		// checked at the end of the test.
		Sql("REPLACE INTO AK_PRZEDLUZENIE_UMOWY (ID_PRZEDLUZENIA, ID_FIRMY, ID_UMOWY, ID_UMOWY_NEW, ID_MPZ_NEW, DATA_PRZEDLUZENIA, KWOTA, KWOTA_NEW, STATUS, DATA_WYPELNIENIA) " +
			"VALUES (@P0, @P1, @P2, @P3, @P4, '2027-03-31', 5000, 5600, 'DO_WYD', NOW())", Id(94), Firma, Id(92), Id(93), Id(30));

		var p = Zalogowany();
		// Before the list is visited, the session holds no extension, so the print shows nothing
		// of it.
		p.Otworz("KOLKaP/AdmZatrudnienieWydruk.aspx?AKCJA=PRZEDLUZENIE");
		Assert.DoesNotContain("Przedłużony", p.Strona);

		string filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE", lista = "KOLKaP/AdmWspPrzedluzenieLista.aspx";
		p.Otworz(filtry);
		p.Odeslij(filtry, "tbNazwisko", "Przedłużony", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz(lista);
		// The list may answer with a redirect first; in that case it is opened once more.
		if (p.Kod == 302) p.Otworz(lista);
		Assert.Contains("Przedłużony", p.Strona);

		// Now the print is expected to show the new contract with its amount in words and its end
		// date, and to set the extension's DATA_WYDRUKOWANIA.
		p.Otworz("KOLKaP/AdmZatrudnienieWydruk.aspx?AKCJA=PRZEDLUZENIE");
		Assert.True(p.Kod == 200, p.Strona);
		Assert.Contains("UMOWA O PRACĘ", p.Strona);
		Assert.Contains("Jan Przedłużony", p.Strona);
		Assert.Contains("pięć tysięcy sześćset", p.Strona);
		Assert.Contains("2027-03-31", p.Strona);
		Assert.NotEqual(DBNull.Value, Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(94)));
	}
}
