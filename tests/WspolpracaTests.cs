using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

/// <summary>
/// GardaRia (002), cooperation: requests for rewards (AdmWspFiltry?WNIOSEK=KARA with AdmWspKaryNagrodyLista in its
/// frame, AdmWspKaryNagrodySzczegoly, AdmWspNagrodaWydruk), used from the login page as a user would
/// (./start.sh gardaria, port 8082). The user is HR_TEST (LDAP login, db/00_konta.sql) in a company of its own made
/// here, with every function of the path (KJ, AP, ZA, PAK), so he takes a request through all its stages.
/// </summary>
public class WspolpracaTests {
	const string Kadry = "Server=127.0.0.1;Port=3306;Database=KADRY;User ID=HR_TEST;Password=Test.1234;SslMode=None;CharSet=utf8mb4;AllowUserVariables=True";
	const string Login = "HR_TEST";
	const string HasloLdap = "Ldap.Haslo1";
	// after the other companies of brineBex's configured key, so their ZENDERIO calls still find theirs first
	const string Firma = "fa500000-0000-4000-8000-000000000001";
	const string KthAltFirmy = "5D8B2C34-0A5E-4F3B-9C61-2E7A1B4D9F10";
	const string Filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=KARA";
	const string Lista = "KOLKaP/AdmWspKaryNagrodyLista.aspx";
	const string Szczegoly = "KOLKaP/AdmWspKaryNagrodySzczegoly.aspx";
	static readonly object Zalozone = new object();
	static bool zalozone;
	static string uzytkownik;

	public WspolpracaTests() {
		lock (Zalozone) {
			if (!zalozone) { ZalozDane(); zalozone = true; }
		}
		Sql("DELETE FROM LOG_AUTORYZACJI_LDAP WHERE LOGIN = @P0", Login);
	}

	static void Sql(string sql, params object[] wartosci) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@P" + i, wartosci[i]);
			cmd.ExecuteNonQuery();
		}
	}

	static object Wartosc(string sql, params object[] wartosci) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@P" + i, wartosci[i]);
			return cmd.ExecuteScalar();
		}
	}

	static string Id(int n) { return "fa500000-0000-4000-8000-" + n.ToString("000000000000"); }

	/// <summary>The LDAP entry of HR_TEST, the company with GardaRia's right to brineBex's Wykonaj, the user's
	/// functions, a unit, a position, a kind of contract and three employees with their contracts.</summary>
	static void ZalozDane() {
		Baza.KontoLdap(Login, HasloLdap);

		Sql("INSERT IGNORE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO) VALUES (UUID(), @P0, 'Tomasz', 'Testowy')", Login);
		uzytkownik = Wartosc("SELECT ID_UZYTKOWNIKA FROM UZYTKOWNICY WHERE LOGIN = @P0", Login).ToString();
		Sql("REPLACE INTO FIRMY (ID_FIRMY, ID_KTH_ALT, NAZWA) VALUES (@P0, @P1, 'Firma Współpraca')", Firma, KthAltFirmy);
		Sql("INSERT IGNORE INTO APLIKACJE (ID_APLIKACJI, NAZWA, HASLO) VALUES ('3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'GardaRia', 0xB0BED6355D3569BB7BF28D131C1DA23C3969D244EB4E8232)");
		Sql("INSERT IGNORE INTO APLIKACJE_PRAWA (ID_KTH_ALT_FIRMY, ID_APLIKACJI, METODA) VALUES (@P0, '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13', 'Wykonaj')", KthAltFirmy);
		Sql("REPLACE INTO UZYTKOWNICY_FIRMY (ID_UZYTKOWNIKA, ID_FIRMY, ID_KONTRAHENTA_PRACOWNIKA) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, Id(40));
		Sql("DELETE FROM AK_FUNKCJE_UZYTKOWNIKA WHERE ID_FIRMY = @P0", Firma);
		foreach (var funkcja in new[] { "KJ", "AP", "ZA", "PAK" })
			Sql("INSERT INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, @P2)", uzytkownik, Firma, funkcja);
		// the board member the personnel administrator mails
		Sql("REPLACE INTO UZYTKOWNICY (ID_UZYTKOWNIKA, LOGIN, IMIE, NAZWISKO, EMAIL) VALUES (@P0, 'wsp.zarzad', 'Zofia', 'Zarządzająca', 'zarzad.wsp@hr.local')", Id(5));
		Sql("INSERT INTO AK_FUNKCJE_UZYTKOWNIKA (ID_UZYTKOWNIKA, ID_FIRMY, KOD) VALUES (@P0, @P1, 'ZA')", Id(5), Firma);
		// the cooperation menu with rewards and extensions, not the changes of terms
		Sql("DELETE FROM UZYTK_PRAWA WHERE ID_FIRMY = @P0", Firma);
		foreach (var klucz in new[] { "KA#ADMINISTRACJA_KADROWA", "KA#ADMINISTRACJA_KADROWA#WSPOLPRACA", "KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#KARY_NAGRODY",
			"KA#ADMINISTRACJA_KADROWA#WSPOLPRACA#PRZEDLUZENIE" })
			Sql("INSERT INTO UZYTK_PRAWA (ID_UZYTKOWNIKA, ID_FIRMY, KLUCZ, WYKONANIE) VALUES (@P0, @P1, @P2, 'T')", uzytkownik, Firma, klucz);
		foreach (var opcja in new[] { "SPRAWDZAJ_SZKOLENIE_PBI", "SZKOLENIA", "KARTY_EWIDENCJI_OBECNOSCI_ELEKTRONICZNE", "OBSLUGA_OCENY",
			"LISTA_OBECNOSCI_WWW", "LISTA_OBECNOSCI_CP_WWW", "WNIOSKI_O_URLOP", "WNIOSKI_O_NADGODZINY", "WNIOSKI_O_ZZSU",
			"WNIOSKI_O_REKRUTACJE", "WNIOSKI_O_PRACE_ZDALNA", "WNIOSKI_WYJSCIA_PRYWATNE", "SKIEROWANIA_NA_BADANIA",
			"WWW_WZORY_DOK_GLOWNE", "WWW_PPK", "WNIOSKI_O_SWIADCZENIA_SOCJALNE", "POROZUMIENIE_O_WYKORZYSTANIU_URLOPU",
			"UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW", "POCHODNE_PLACY_NA_UMOWIE", "WNIOSKI_POCHODNE_PLACY" })
			Sql("INSERT IGNORE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, @P1, 'N')", Firma, opcja);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'WERSJA_OBIEGOWKI', '2')", Firma);
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'PRACOWNICY_AGENCYJNI', 'N')", Firma);

		Sql("REPLACE INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Dział Nagród', 'T')", Id(30), Firma);
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, PRACA) VALUES (@P0, @P1, 'PRACA', 'Umowa o pracę', 'T', 'T')", Id(31), Firma);
		Sql("REPLACE INTO STANOWISKA (ID_STANOWISKA, ID_FIRMY, NAZWA) VALUES (@P0, @P1, 'Handlowiec')", Id(33), Firma);
		string pracownik = "REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, @P2, @P3, @P4)";
		string umowa = "REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ) VALUES (@P0, @P1, 'PRACA', '2022-01-01', @P2, @P3)";
		Sql(pracownik, Id(40), Firma, "Tomasz", "Testowy", "hr.test@hr.local");
		Sql(umowa, Id(50), Id(40), Id(33), Id(30));
		Sql(pracownik, Id(41), Firma, "Adam", "Nagradzany", "adam.nagradzany@hr.local");
		Sql(umowa, Id(51), Id(41), Id(33), Id(30));
		Sql(pracownik, Id(42), Firma, "Beata", "Dodawana", "beata.dodawana@hr.local");
		Sql(umowa, Id(52), Id(42), Id(33), Id(30));
		Sql(pracownik, Id(43), Firma, "Cezary", "Usuwany", "cezary.usuwany@hr.local");
		Sql(umowa, Id(53), Id(43), Id(33), Id(30));
		// Usuwany's commission contract
		Sql("REPLACE INTO S_UMOW (ID_UMOWY, ID_FIRMY, KOD, NAZWA, DOMYSLNA, ZLECENIE) VALUES (@P0, @P1, 'ZLECENIE', 'Umowa zlecenie', 'N', 'T')", Id(32), Firma);
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ) VALUES (@P0, @P1, 'ZLECENIE', '2023-01-01', @P2, @P3)", Id(54), Id(43), Id(33), Id(30));
	}

	/// <summary>A reward for the contract, at the stage of the path with the status.</summary>
	static void Nagroda(int n, int umowa, string kod, decimal kwota) {
		Sql("DELETE FROM AK_KARY_NAGRODY WHERE ID_UMOWY = @P0", Id(umowa));
		Sql("INSERT INTO AK_KARY_NAGRODY (ID_KARY_NAGRODY, ID_FIRMY, ID_PRACOWNIKA, ID_UMOWY, RODZAJ, KWOTA, UZASADNIENIE, DATA, STATUS, ID_ETAPU, DATA_WPROWADZENIA) " +
			"SELECT @P0, @P1, u.ID_PRACOWNIKA, u.ID_UMOWY, 'NAGR', @P3, 'Za wyniki sprzedaży', CURDATE(), e.STATUS, e.ID_ETAPU_SLOWNIK, NOW() " +
			"FROM UMOWY u, AK_SCIEZKI_ETAPY e WHERE u.ID_UMOWY = @P2 AND e.ID_WNIOSKU = 'add422d5-d059-4b08-8837-b60228fa88ad' AND e.KOD = @P4",
			Id(n), Firma, Id(umowa), kwota, kod);
	}

	static string Status(int n) { return (string)Wartosc("SELECT STATUS FROM AK_KARY_NAGRODY WHERE ID_KARY_NAGRODY = @P0", Id(n)); }

	static GardaRiaPrzegladarka Zalogowany() {
		var p = new GardaRiaPrzegladarka();
		p.Zaloguj(Login, HasloLdap);
		p.WybierzFirme(Firma);
		return p;
	}

	/// <summary>The filters for rewards with the surname and every status, refreshed; then the list in their frame
	/// (its first row chosen by itself).</summary>
	static void Filtruj(GardaRiaPrzegladarka p, string nazwisko) {
		p.Otworz(Filtry);
		Assert.Equal(200, p.Kod);
		p.Odeslij(Filtry, "tbNazwisko", nazwisko, "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		Assert.Equal(200, p.Kod);
		p.Otworz(Lista);
		if (p.Kod == 302) p.Otworz(Lista);
		Assert.Equal(200, p.Kod);
	}

	/// <summary>The menu's cooperation links by the user's rights: rewards and extensions to the filters of their kind
	/// (which frame its list), the changes of terms (no right) disabled; the rewards' link shows the company's request
	/// waiting for the user.</summary>
	[Fact]
	public void MenuWspolpracy() {
		Nagroda(68, 52, "ZAT_ZA", 700m);
		var p = Zalogowany();
		p.Otworz("KOLKaP/Menu2.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("<a id=\"hlAdmKaraNagroda\" href=\"AdmWspFiltry.aspx?WNIOSEK=KARA\" target=\"KOLKaP\">", p.Strona);
		Assert.Contains("<a id=\"hlAdmPrzedluzenie\" href=\"AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE\" target=\"KOLKaP\">", p.Strona);
		Assert.Contains("<a id=\"hlAdmZmianaWarunkow\" class=\"aspNetDisabled\">", p.Strona);
		Assert.Contains("<a id=\"hlAdmZmianaWarunkowCP\" class=\"aspNetDisabled\">", p.Strona);
		p.Otworz(Filtry);
		Assert.Matches("<iframe[^>]*AdmWspKaryNagrodyLista.aspx", p.Strona);
		p.Otworz(Lista);
		if (p.Kod == 302) p.Otworz(Lista);
		Assert.Contains("Dodawana", p.Strona);
		Assert.Contains("id=\"btnDodaj\" href", p.Strona);
		Sql("DELETE FROM AK_KARY_NAGRODY WHERE ID_KARY_NAGRODY = @P0", Id(68));
	}

	/// <summary>From the filters (as the employment page opens them) to the list of rewards in their frame: the
	/// status chosen by the user's functions, the list with the employee found by name, the request chosen and
	/// its buttons by its stage.</summary>
	[Fact]
	public void ListaNagrodZFiltrami() {
		Nagroda(61, 51, "WPR", 1500m);
		var p = Zalogowany();
		p.Otworz(Filtry);
		Assert.Contains("Wnioski o nagrodę", p.Strona);
		Assert.Matches("<iframe[^>]*AdmWspKaryNagrodyLista.aspx", p.Strona);
		// the board's status, the last of the user's functions
		Assert.Matches("<option selected=\"selected\" value=\"DO_ZA\">", p.Strona);
		Filtruj(p, "Nagradz");
		Assert.Contains("Nagradzany", p.Strona);
		Assert.Contains("Wprowadzanie", p.Strona);
		Assert.DoesNotContain("Dodawana", p.Strona);
		// the unit manager edits an entered request and may delete it
		Assert.Contains(">Edytuj<", p.Strona);
		Assert.Matches("id=\"btnUsun\"[^>]*href", p.Strona);
		p.Otworz(Szczegoly + "?AKCJA=EDYTUJ");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nagradzany Adam", p.Strona);
		Assert.Contains("Do akceptacji kierownika jednostki", p.Strona);
	}

	/// <summary>The requests for a change of terms (AdmWspFiltry?WNIOSEK=ZMIANA with AdmWspLista in its frame): the
	/// employee found by name with his old and new unit, position and amount, the request chosen with the buttons of
	/// its stage (the unit manager edits an entered one), its edit leading to the request's details.</summary>
	[Fact]
	public void ListaZmianWarunkow() {
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW (ID_ZMIANY, ID_FIRMY, ID_UMOWY, ID_MPZ_NEW, ID_STANOWISKA_NEW, KWOTA, KWOTA_NEW, DATA_ZMIANY, UZASADNIENIE, STATUS, ID_ETAPU, DATA_WPROWADZENIA) " +
			"VALUES (@P0, @P1, @P2, @P3, @P4, 4000, 4500, '2026-01-01', 'Awans', 'WPR', 'a50e0000-0000-4000-8000-000000000111', NOW())", Id(71), Firma, Id(51), Id(30), Id(33));
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW (ID_ZMIANY, ID_FIRMY, ID_UMOWY, KWOTA, KWOTA_NEW, DATA_ZMIANY, STATUS, ID_ETAPU, DATA_WPROWADZENIA) " +
			"VALUES (@P0, @P1, @P2, 3000, 3300, '2026-02-01', 'DO_AP', 'a50e0000-0000-4000-8000-000000000113', NOW())", Id(72), Firma, Id(52));
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA";
		p.Otworz(filtry);
		Assert.Contains("Wnioski o zmianę warunków zatrudnienia", p.Strona);
		Assert.Matches("<iframe[^>]*AdmWspLista.aspx", p.Strona);
		p.Odeslij(filtry, "tbNazwisko", "Nagradz", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmWspLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmWspLista.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nagradzany", p.Strona);
		Assert.Contains("4500,0000", p.Strona);
		Assert.Contains("Wprowadzanie", p.Strona);
		Assert.DoesNotContain("Dodawana", p.Strona);
		Assert.Contains(">Edytuj<", p.Strona);
		p.Odeslij("KOLKaP/AdmWspLista.aspx", "__EVENTTARGET", "btnEdytuj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		// a request at the personnel administrator's stage, by its status
		p.Otworz(filtry);
		p.Odeslij(filtry, "tbNazwisko", "", "ddlStatus", "DO_AP", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmWspLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmWspLista.aspx");
		Assert.Contains("Dodawana", p.Strona);
		Assert.DoesNotContain("Nagradzany", p.Strona);
	}

	/// <summary>The requests for the extension of a contract (AdmWspFiltry?WNIOSEK=PRZEDLUZENIE with
	/// AdmWspPrzedluzenieLista in its frame): the employee found by name with the new end and amount, the request
	/// chosen with the buttons of its stage, its edit leading to the request's details; 'Dodaj' to the choice of a
	/// contract.</summary>
	[Fact]
	public void ListaPrzedluzen() {
		Sql("DELETE FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO AK_PRZEDLUZENIE_UMOWY (ID_PRZEDLUZENIA, ID_FIRMY, ID_UMOWY, DATA_PRZEDLUZENIA, KWOTA, KWOTA_NEW, NAZWA_OKRESU, STATUS, ID_ETAPU, DATA_WYPELNIENIA) " +
			"VALUES (@P0, @P1, @P2, '2027-12-31', 4000, 4200, 'Na czas określony', 'WPR', 'a50e0000-0000-4000-8000-000000000121', NOW())", Id(81), Firma, Id(51));
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE";
		string lista = "KOLKaP/AdmWspPrzedluzenieLista.aspx";
		p.Otworz(filtry);
		Assert.Contains("Wnioski o przedłużenie umowy o pracę", p.Strona);
		Assert.Matches("<iframe[^>]*AdmWspPrzedluzenieLista.aspx", p.Strona);
		p.Odeslij(filtry, "tbNazwisko", "Nagradz", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz(lista);
		if (p.Kod == 302) p.Otworz(lista);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nagradzany", p.Strona);
		Assert.Contains("31.12.2027", p.Strona);
		Assert.Contains("4200,0000", p.Strona);
		Assert.Contains("Na czas określony", p.Strona);
		Assert.Contains(">Edytuj<", p.Strona);
		p.Odeslij(lista, "__EVENTTARGET", "btnEdytuj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(lista);
		p.Odeslij(lista, "__EVENTTARGET", "btnDodaj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspUmowy.aspx?ZRODLO=PRZEDLUZENIE", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmWspUmowy.aspx?ZRODLO=PRZEDLUZENIE");
		Assert.Contains("Nagradzany", p.Strona);
	}

	/// <summary>The extension's details (AdmWspPrzedluzenieSzczegoly) from the list's 'Edytuj': the employee, the contract's
	/// present terms beside the new ones; saved with a wrong amount refused with its message, then sent on by the unit
	/// manager with a new amount to the board's acceptance, the board member picked mailed.</summary>
	[Fact]
	public void SzczegolyPrzedluzenia() {
		Sql("DELETE FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_FIRMY = @P0", Firma);
		// the employment contract's length (fixed term) and its period
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA, PROBNY) VALUES (@P0, @P1, 'OKR', 'Na czas określony', 'N')", Id(34), Id(31));
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Drugi okres', 'T')", Id(35), Id(34));
		Sql("INSERT INTO AK_PRZEDLUZENIE_UMOWY (ID_PRZEDLUZENIA, ID_FIRMY, ID_UMOWY, ID_MPZ_NEW, ID_STANOWISKA_NEW, DATA_PRZEDLUZENIA, KWOTA, KWOTA_NEW, NAZWA_OKRESU, " +
			"ID_OKRESU_UMOWY, ID_OKRESU, STATUS, ID_ETAPU, DATA_WYPELNIENIA) VALUES (@P0, @P1, @P2, @P3, @P4, '2027-12-31', 4000, 4200, 'Drugi okres', @P5, @P6, 'DO_KJ', " +
			"'a50e0000-0000-4000-8000-000000000122', NOW())", Id(82), Firma, Id(51), Id(30), Id(33), Id(34), Id(35));
		var p = Zalogowany();
		string lista = "KOLKaP/AdmWspPrzedluzenieLista.aspx";
		string szczegoly = "KOLKaP/AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Otworz("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE");
		p.Odeslij("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE", "tbNazwisko", "Nagradz", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz(lista);
		if (p.Kod == 302) p.Otworz(lista);
		p.Odeslij(lista, "__EVENTTARGET", "btnEdytuj");
		Assert.Contains("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nagradzany", p.Strona);
		Assert.Contains("Dział Nagród", p.Strona);
		Assert.Contains("4200", p.Strona);

		p.Odeslij(szczegoly, "tbKwotaNew", "cztery", "tbDataRozpoczecia", "31.12.2027", "__EVENTTARGET", "btnZapisz");
		Assert.Contains("Zły format kwoty", p.Strona);
		Assert.Equal(4200m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(82))));

		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.wsp@hr.local'");
		p.Otworz(szczegoly);
		string zarzad = Regex.Match(p.Strona, "name=\"(cblZarz\\$\\d+)\"[^>]*value=\"" + Id(5) + "\"").Groups[1].Value;
		Assert.NotEqual("", zarzad);
		p.Odeslij(szczegoly, "tbKwotaNew", "4500", "tbDataRozpoczecia", "31.12.2027", "ddlOkresyUmow", Id(34), "ddlOkresy", Id(35),
			zarzad, Id(5), "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspPrzedluzenieLista.aspx", p.Przekierowanie);
		Assert.Equal("DO_ZA", Wartosc("SELECT STATUS FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(82)));
		Assert.Equal(4500m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(82))));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.wsp@hr.local' AND TEMAT LIKE 'Wniosek o przedłużenie%'")));
	}

	/// <summary>The change of terms' details (AdmWspSzczegoly) from the list's 'Edytuj': the employee, the present and new
	/// unit and amount; saved with a wrong amount refused with its message, then sent with a new amount to the unit
	/// manager's acceptance.</summary>
	[Fact]
	public void SzczegolyZmianyWarunkow() {
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW (ID_ZMIANY, ID_FIRMY, ID_UMOWY, ID_MPZ_NEW, ID_STANOWISKA_NEW, KWOTA, KWOTA_NEW, DATA_ZMIANY, UZASADNIENIE, STATUS, ID_ETAPU, DATA_WPROWADZENIA) " +
			"VALUES (@P0, @P1, @P2, @P3, @P4, 4000, 4500, '2026-01-01', 'Awans', 'WPR', 'a50e0000-0000-4000-8000-000000000111', NOW())", Id(73), Firma, Id(51), Id(30), Id(33));
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA, PROBNY) VALUES (@P0, @P1, 'OKR', 'Na czas określony', 'N')", Id(34), Id(31));
		Sql("UPDATE AK_ZMIANA_WARUNKOW SET ID_OKRESU_UMOWY_NEW = @P0 WHERE ID_ZMIANY = @P1", Id(34), Id(73));
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA";
		string szczegoly = "KOLKaP/AdmWspSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Otworz(filtry);
		p.Odeslij(filtry, "tbNazwisko", "Nagradz", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmWspLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmWspLista.aspx");
		p.Odeslij("KOLKaP/AdmWspLista.aspx", "__EVENTTARGET", "btnEdytuj");
		Assert.Contains("AdmWspSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nagradzany", p.Strona);
		Assert.Contains("Dział Nagród", p.Strona);
		Assert.Contains("4500", p.Strona);
		p.Odeslij(szczegoly, "tbKwotaNew", "cztery", "tbDataZmiany", "01.01.2026", "__EVENTTARGET", "btnZapisz");
		Assert.Contains("Zły format kwoty", p.Strona);
		p.Otworz(szczegoly);
		p.Odeslij(szczegoly, "tbKwotaNew", "4700", "tbDataZmiany", "01.01.2026", "tbUzasadnienie", "Awans", "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(302, p.Kod);
		Assert.Equal("DO_KJ", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", Id(73)));
		Assert.Equal(4700m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", Id(73))));
	}

	/// <summary>The requests for a change of a civil contract (AdmWspFiltry?WNIOSEK=ZMIANA_CP with AdmWspCPLista in its
	/// frame): the employee's commission contract with the old and new amount, the request chosen with the buttons of
	/// its stage, its edit leading to the request's details and 'Dodaj' to the choice of a civil contract (AdmWspUmowyCP), which
	/// leads to a new request for the contract chosen.</summary>
	[Fact]
	public void ListaZmianWarunkowCP() {
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW_CP WHERE ID_FIRMY = @P0", Firma);
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW_CP (ID_ZMIANY, ID_FIRMY, ID_UMOWY, DATA_ZMIANY, KWOTA, KWOTA_NEW, STATUS, ID_ETAPU, DATA_WPROWADZENIA) " +
			"VALUES (@P0, @P1, @P2, '2026-03-01', 2000, 2500, 'WPR', 'a50e0000-0000-4000-8000-000000000131', NOW())", Id(91), Firma, Id(54));
		var p = Zalogowany();
		string filtry = "KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA_CP";
		string lista = "KOLKaP/AdmWspCPLista.aspx";
		p.Otworz(filtry);
		Assert.Contains("Wnioski o zmianę warunków zatrudnienia dla umów CP", p.Strona);
		Assert.Matches("<iframe[^>]*AdmWspCPLista.aspx", p.Strona);
		p.Odeslij(filtry, "tbNazwisko", "Usuw", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz(lista);
		if (p.Kod == 302) p.Otworz(lista);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Usuwany", p.Strona);
		Assert.Contains("Umowa zlecenie", p.Strona);
		Assert.Contains("2500,0000", p.Strona);
		Assert.Contains(">Edytuj<", p.Strona);
		p.Odeslij(lista, "__EVENTTARGET", "btnEdytuj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		p.Otworz(lista);
		p.Odeslij(lista, "__EVENTTARGET", "btnDodaj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspUmowyCP.aspx?ZRODLO=ZMIANA_CP", p.Przekierowanie);
		// the civil contracts only: Usuwany's commission contract, not his employment contract
		p.Otworz("KOLKaP/AdmWspUmowyCP.aspx?ZRODLO=ZMIANA_CP");
		Assert.Contains(Id(54), p.Strona);
		Assert.DoesNotContain(Id(53), p.Strona);
		string wybierz = Regex.Match(p.Strona, "name=\"(dgUmowy\\$ctl\\d+\\$ctl00)\" value=\"Wybierz\"").Groups[1].Value;
		p.Odeslij("KOLKaP/AdmWspUmowyCP.aspx?ZRODLO=ZMIANA_CP", wybierz, "Wybierz");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspCPSzczegoly.aspx?AKCJA=DODAJ&ID_UMOWY=" + Id(54) + "&NAZWISKO=Usuwany&IMIE=Cezary", p.Przekierowanie);
	}

	/// <summary>A new request from the list's 'Dodaj' through the choice of the employee's contract: unit and position
	/// read from the contract, the amount checked, saved as entered.</summary>
	[Fact]
	public void DodanieNagrody() {
		Sql("DELETE FROM AK_KARY_NAGRODY WHERE ID_UMOWY = @P0", Id(52));
		var p = Zalogowany();
		// 'Dodaj' of the list: the employees' contracts to choose from (by the filters), the contract chosen
		Filtruj(p, "Dodawana");
		p.Odeslij(Lista, "__EVENTTARGET", "btnDodaj");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspUmowy.aspx?ZRODLO=KARA", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmWspUmowy.aspx?ZRODLO=KARA");
		Assert.Contains("Dodawana", p.Strona);
		Assert.DoesNotContain("Nagradzany", p.Strona);
		string wybierz = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Wybierz").Groups[1].Value;
		p.Odeslij("KOLKaP/AdmWspUmowy.aspx?ZRODLO=KARA", "__EVENTTARGET", wybierz);
		Assert.Equal(302, p.Kod);
		string dodaj = p.Przekierowanie.TrimStart('/');
		Assert.StartsWith(Szczegoly + "?AKCJA=DODAJ&ID_UMOWY=" + Id(52), dodaj);
		Assert.Contains("&ID_UMOWY_SLOWNIK=" + Id(31) + "&ID_MPZ=" + Id(30), dodaj);
		p.Otworz(dodaj);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Dział Nagród", p.Strona);
		Assert.Contains("Handlowiec", p.Strona);
		Assert.Contains("Dodawana Beata", p.Strona);
		// a wrong amount is refused with its message
		p.Odeslij(dodaj, "tbKwota", "dużo", "tbUzasadnienie", "Za wdrożenie", "__EVENTTARGET", "btnZapisz");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Niepoprawny zapis kwoty", p.Strona);
		Assert.Equal(0L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_KARY_NAGRODY WHERE ID_UMOWY = @P0", Id(52))));
		p.Odeslij(dodaj, "tbKwota", "750", "tbUzasadnienie", "Za wdrożenie", "__EVENTTARGET", "btnZapisz");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspKaryNagrodyLista.aspx", p.Przekierowanie);
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_KARY_NAGRODY WHERE ID_UMOWY = @P0", Id(52)));
		Assert.Equal(750m, Convert.ToDecimal(Wartosc("SELECT KWOTA FROM AK_KARY_NAGRODY WHERE ID_UMOWY = @P0", Id(52))));
		Filtruj(p, "Dodawana");
		Assert.Contains("Za wdrożenie", p.Strona);
	}

	/// <summary>An entered request deleted from the list's 'Usuń'.</summary>
	[Fact]
	public void UsuniecieNagrody() {
		Nagroda(63, 53, "WPR", 300m);
		var p = Zalogowany();
		Filtruj(p, "Usuwany");
		p.Odeslij(Lista, "__EVENTTARGET", "btnUsun");
		Assert.Equal(302, p.Kod);
		Assert.Contains("AKCJA=USUN", p.Przekierowanie);
		p.Otworz(Szczegoly + "?AKCJA=USUN");
		Assert.Contains(">Usuń<", p.Strona);
		p.Odeslij(Szczegoly + "?AKCJA=USUN", "tbKwota", "300", "__EVENTTARGET", "btnZapisz");
		Assert.Equal(302, p.Kod);
		Assert.Null(Status(63));
	}

	/// <summary>The path of a request: sent to the unit manager, who needs a reason; the personnel administrator
	/// gives an opinion and mails the board (the mail queued); the board accepts; the printout on screen marks it
	/// printed; signed, and the employee mailed.</summary>
	[Fact]
	public void SciezkaNagrody() {
		Nagroda(64, 50, "WPR", 1000m);
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT IN ('zarzad.wsp@hr.local', 'hr.test@hr.local')");
		var p = Zalogowany();
		string edytuj = Szczegoly + "?AKCJA=EDYTUJ";

		Filtruj(p, "Testowy");
		p.Otworz(edytuj);
		p.Odeslij(edytuj, "tbKwota", "1000", "tbUzasadnienie", "Za wyniki sprzedaży", "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(302, p.Kod);
		Assert.Equal("DO_KJ", Status(64));

		// the unit manager's stage needs a reason
		Filtruj(p, "Testowy");
		p.Otworz(edytuj);
		Assert.Contains("Do opinii administratora personalnego", p.Strona);
		p.Odeslij(edytuj, "tbKwota", "1000", "tbUzasadnienie", "", "__EVENTTARGET", "btnAkceptuj");
		Assert.Contains("Brak uzasadnienia", p.Strona);
		Assert.Equal("DO_KJ", Status(64));
		p.Otworz(edytuj);
		p.Odeslij(edytuj, "tbKwota", "1200", "tbUzasadnienie", "Za wyniki sprzedaży", "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(302, p.Kod);
		Assert.Equal("DO_AP", Status(64));

		// the personnel administrator: his opinion and the board's addressees (each one mailed)
		Filtruj(p, "Testowy");
		p.Otworz(edytuj);
		Assert.Contains("zarzad.wsp@hr.local", p.Strona);
		string zarzad = Regex.Match(p.Strona, "name=\"(cblZarz\\$\\d+)\"[^>]*value=\"" + Id(5) + "\"").Groups[1].Value;
		p.Odeslij(edytuj, "tbKwota", "1200", "tbUzasadnienie", "Za wyniki sprzedaży", "tbOpiniaZP", "", zarzad, Id(5), "__EVENTTARGET", "btnAkceptuj");
		Assert.Contains("Brak opini AP", p.Strona);
		p.Otworz(edytuj);
		p.Odeslij(edytuj, "tbKwota", "1200", "tbUzasadnienie", "Za wyniki sprzedaży", "tbOpiniaZP", "Popieram", zarzad, Id(5), "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(302, p.Kod);
		Assert.Equal("DO_ZA", Status(64));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.wsp@hr.local'")));

		// the board
		Filtruj(p, "Testowy");
		p.Otworz(edytuj);
		Assert.Contains("id=\"btnZarzOdrzucPopUp\"", p.Strona);
		p.Odeslij(edytuj, "tbKwota", "1200", "tbOpiniaZARZ", "Akceptuję", "__EVENTTARGET", "btnAkceptuj");
		Assert.Equal(302, p.Kod);
		Assert.Equal("DO_WYD", Status(64));

		// printed on screen, then marked as printed and signed
		Filtruj(p, "Testowy");
		p.Otworz(Szczegoly + "?AKCJA=PRZEGLADAJ");
		Assert.Contains("id=\"btnDrukuj\"", p.Strona);
		Assert.Contains("id=\"btnWydrukowana\"", p.Strona);
		p.Otworz("KOLKaP/AdmWspNagrodaWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Testowy", p.Strona);
		Assert.Contains("1200", p.Strona);
		Assert.NotNull(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_KARY_NAGRODY WHERE ID_KARY_NAGRODY = @P0", Id(64)));
		Assert.Equal("DO_POD", Status(64));
		Filtruj(p, "Testowy");
		p.Otworz(Szczegoly + "?AKCJA=PRZEGLADAJ");
		p.Odeslij(Szczegoly + "?AKCJA=PRZEGLADAJ", "__EVENTTARGET", "btnPodpisana");
		Assert.Equal(302, p.Kod);
		Assert.Equal("PODP", Status(64));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'hr.test@hr.local' AND TEMAT = 'Nagroda'")));
	}

	/// <summary>A request at the print stage printed as PDF through brineBex's Wykonaj (NagrodaPobierzPdf, as GardaRia's
	/// ZENDERIO_URL is set), which marks it printed: it waits for the signature then.</summary>
	[Fact]
	public void WydrukNagrodyPdf() {
		Nagroda(67, 51, "WYDRUK", 800m);
		var p = Zalogowany();
		Filtruj(p, "Nagradzany");
		string przegladaj = Szczegoly + "?AKCJA=PRZEGLADAJ";
		p.Otworz(przegladaj);
		Assert.Contains("id=\"btnDrukuj\"", p.Strona);
		p.Odeslij(przegladaj, "__EVENTTARGET", "btnDrukuj");
		Assert.Equal(200, p.Kod);
		Assert.StartsWith("%PDF", p.Strona);
		Assert.Equal("DO_POD", Status(67));
		Assert.NotNull(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_KARY_NAGRODY WHERE ID_KARY_NAGRODY = @P0", Id(67)));
	}

	/// <summary>The board refuses with its reason: the request ends refused.</summary>
	[Fact]
	public void OdrzucenieNagrodyPrzezZarzad() {
		Nagroda(65, 51, "ZAT_ZA", 900m);
		var p = Zalogowany();
		Filtruj(p, "Nagradzany");
		string edytuj = Szczegoly + "?AKCJA=EDYTUJ";
		p.Otworz(edytuj);
		p.Odeslij(edytuj, "tbKwota", "900", "tbOpiniaOdrzuc", "Brak budżetu", "btnOpiniaOdrzucZapisz", "Odrzuć");
		Assert.Equal(302, p.Kod);
		Assert.Equal("ODRZ", Status(65));
		Assert.Equal("Brak budżetu", Wartosc("SELECT OPINIA_ZARZ FROM AK_KARY_NAGRODY WHERE ID_KARY_NAGRODY = @P0", Id(65)));
	}

	/// <summary>A change of terms added from the choice of a contract (AdmWspSzczegoly?AKCJA=DODAJ): the employee's present
	/// rights read from SYNORIX, saved with the request (old and new, AK_ZMIANA_WARUNKOW_APLIKACJE_/MPZ_BATCH), then sent
	/// and accepted along the WOZW path: by the unit manager, the personnel administrator to the board, the board, whose
	/// acceptance makes the contract with the new terms; its annex printed on screen (AdmWspAneksUOPWydruk) marks it printed.</summary>
	[Fact]
	public void ZmianaWarunkowDodanaWyslanaIZaakceptowana() {
		const string SynorixFirma = "fa500000-0000-4000-8000-0000000000a1";
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SYNORIX_URL', 'http://127.0.0.1:8091/Uslugi.asmx'), (@P0, 'SYNORIX_ID_FIRMY', @P1), " +
			"(@P0, 'SYNORIX_ID_PROGRAMU', 'fa500000-0000-4000-8000-0000000000a2'), (@P0, 'AK_ZMIANA_WARUNKOW_EDYCJA_DATY', 'T'), (@P0, 'ANEKS_NAGLOWEK', 'Aneks do umowy o pracę'), " +
			"(@P0, 'ANEKS_DODATKOWA_INFORMACJA', 'N'), (@P0, 'ANEKS_JEDNOSTKA_W_NAGLOWKU', 'T')", Firma, SynorixFirma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL, ID_KTH_ALT) VALUES (@P0, @P1, 'Ewa', 'Zmieniana', 'ewa.zmieniana@hr.local', @P2)", Id(44), Firma, Id(46));
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, ID_STANOWISKA, ID_MPZ, KWOTA) VALUES (@P0, @P1, 'PRACA', '2022-01-01', @P2, @P3, 5000)", Id(55), Id(44), Id(33), Id(30));
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW WHERE ID_UMOWY = @P0", Id(55));
		Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA = @P0 AND ID_UMOWY <> @P1", Id(44), Id(55));
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA, PROBNY) VALUES (@P0, @P1, 'NIEOKR', 'Na czas nieokreślony', 'N')", Id(36), Id(31));
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO) VALUES (@P0, 'Ewa', 'Zmieniana')", Id(46));
		Sql("DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0", Id(46));
		Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC) VALUES (@P0, @P1, 'APLIKACJA', '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13'), (@P0, @P1, 'MPZ', @P2)",
			Id(46), SynorixFirma, Id(30));
		var p = Zalogowany();
		string dodaj = "KOLKaP/AdmWspSzczegoly.aspx?AKCJA=DODAJ&ID_UMOWY=" + Id(55) + "&NAZWISKO=Zmieniana&IMIE=Ewa&ID_UMOWY_SLOWNIK=" + Id(31) + "&ID_MPZ=" + Id(30);
		p.Otworz(dodaj);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Zmieniana", p.Strona);
		Assert.Contains("5000", p.Strona);
		Assert.DoesNotContain("Błąd", p.Strona);
		// the rights' page (AdmWspPrawa): the application she has ticked as old and new; the unit's right given, back to the request
		p.Odeslij(dodaj, "tbKwotaNew", "5600", "tbDataZmiany", "01.03.2026", "tbUzasadnienie", "Nowe obowiązki", "btnPrawa", "Prawa");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("AdmWspPrawa.aspx?AKCJA=DODAJ", p.Przekierowanie);
		p.Otworz("KOLKaP/AdmWspPrawa.aspx?AKCJA=DODAJ");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Dział Nagród", p.Strona);
		var prawa = new System.Collections.Generic.List<string> { "btnPowrot", "Dane ogólne" };
		foreach (Match m in Regex.Matches(p.Strona, "name=\"(dgAplikacje\\$\\w+\\$cePrawoAplikacja)\"[^>]*checked"))
			prawa.AddRange(new[] { m.Groups[1].Value, "on" });
		Assert.Equal(4, prawa.Count);
		foreach (Match m in Regex.Matches(p.Strona, "name=\"(dgJednostki\\$\\w+\\$cbPrawoJednostka)\""))
			prawa.AddRange(new[] { m.Groups[1].Value, "on" });
		Assert.Equal(6, prawa.Count);
		p.Odeslij("KOLKaP/AdmWspPrawa.aspx?AKCJA=DODAJ", prawa.ToArray());
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("AdmWspSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
		dodaj = "KOLKaP/AdmWspSzczegoly.aspx?AKCJA=ODSWIEZ";
		p.Otworz(dodaj);
		Assert.Contains("Zmieniana", p.Strona);
		p.Odeslij(dodaj, "tbKwotaNew", "5600", "tbDataZmiany", "01.03.2026", "tbUzasadnienie", "Nowe obowiązki", "__EVENTTARGET", "btnZapisz");
		// asked whether to go to the rights first (not every unit's right is given): no, saved as it is
		if (p.Kod == 200 && p.Strona.Contains("PytajOPrawa();"))
			p.Odeslij(dodaj, "tbKwotaNew", "5600", "tbDataZmiany", "01.03.2026", "tbUzasadnienie", "Nowe obowiązki", "btnCzyPrawaNie", "Nie");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		string zmiana = Wartosc("SELECT ID_ZMIANY FROM AK_ZMIANA_WARUNKOW WHERE ID_UMOWY = @P0", Id(55)).ToString();
		Assert.Equal("WPR", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		Assert.Equal(5600m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana)));
		// the application the employee had a right to, kept as old and, unchanged, as new
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_WSP_PRAWA_APLIKACJE WHERE ID_WNIOSKU = @P0 AND ID_APLIKACJI = '3c9e5a71-8b2d-4f60-a1d4-7e2b9c0f5a13'", zmiana)));
		Assert.Equal(Id(33), Wartosc("SELECT ID_STANOWISKA_APLIKACJI FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana).ToString());
		Assert.Equal(Id(30), Wartosc("SELECT ID_MPZ FROM AK_WSP_PRAWA_MPZ WHERE ID_WNIOSKU = @P0 AND RODZAJ = 'N'", zmiana).ToString());

		// sent on and accepted stage by stage through the list's Edytuj, the board member picked mailed
		Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.wsp@hr.local'");
		string szczegoly = "KOLKaP/AdmWspSzczegoly.aspx?AKCJA=EDYTUJ";
		Action<string> otworz = akcja => {
			p.Otworz("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA");
			p.Odeslij("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA", "tbNazwisko", "Zmieniana", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
			p.Otworz("KOLKaP/AdmWspLista.aspx");
			if (p.Kod == 302) p.Otworz("KOLKaP/AdmWspLista.aspx");
			p.Odeslij("KOLKaP/AdmWspLista.aspx", "__EVENTTARGET", "btnEdytuj");
			Assert.True(p.Przekierowanie != null && p.Przekierowanie.EndsWith("AKCJA=" + akcja), p.Przekierowanie + p.Tekst("lblError"));
			p.Otworz("KOLKaP/AdmWspSzczegoly.aspx?AKCJA=" + akcja);
		};
		foreach (var status in new[] { "DO_KJ", "DO_AP", "DO_ZA", "DO_WYD" }) {
			otworz("EDYTUJ");
			Assert.Equal(200, p.Kod);
			var pola = new System.Collections.Generic.List<string> { "tbKwotaNew", "5600", "tbDataZmiany", "01.03.2026", "tbUzasadnienie", "Nowe obowiązki", "tbOpinia", "Opinia pozytywna", "__EVENTTARGET", "btnAkceptuj" };
			string zarzad = Regex.Match(p.Strona, "name=\"(cblZarz\\$\\d+)\"[^>]*value=\"" + Id(5) + "\"").Groups[1].Value;
			if (zarzad != "") { pola.Add(zarzad); pola.Add(Id(5)); }
			p.Odeslij(szczegoly, pola.ToArray());
			Assert.True(p.Kod == 302, status + ": " + p.Tekst("lblError"));
			Assert.Equal(status, Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		}
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'zarzad.wsp@hr.local' AND TEMAT LIKE 'Wniosek o zmianę warunków%'")));
		Assert.Equal("Opinia pozytywna", Wartosc("SELECT OPINIA_ZP FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		Assert.Equal(5600m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana)));
		// accepted by the board: the contract with the new amount from the day of the change, whose annex is printed
		string nowa = Wartosc("SELECT ID_UMOWY_NEW FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana).ToString();
		Assert.Equal(5600m, Convert.ToDecimal(Wartosc("SELECT KWOTA FROM UMOWY WHERE ID_UMOWY = @P0 AND ID_PRACOWNIKA = @P1 AND DATA_OD = '2026-03-01'", nowa, Id(44))));
		// with a pay derivative the annex prints (RAP_ANGAZ_POCHODNE)
		Sql("REPLACE INTO S_POCHODNYCH_PLACY (ID_POCHODNEJ, KOD, NAZWA, WARTOSC, POKAZ_WWW) VALUES (@P0, 'DS', 'Dodatek stażowy', 0, 'N')", Id(39));
		Sql("REPLACE INTO AK_ZMIANA_WARUNKOW_POCHODNE (ID_POCHODNEJ, ID_ZMIANY, ID_POCHODNEJ_SLOWNIK, WARTOSC) VALUES (@P0, @P1, @P2, 250)", Id(45), zmiana, Id(39));
		// opened to be printed (viewed at the stage of printing): the annex from the print menu as PDF through brineBex's Wykonaj
		// (ZmianaWarunkowPobierzPdf, the new contract's terms from RAP_ANGAZ, which of them changed from UMOWY_ZMIANY), which
		// marks it printed; and on screen with the new amount and the pay derivative
		otworz("PRZEGLADAJ");
		p.Odeslij("KOLKaP/AdmWspSzczegoly.aspx?AKCJA=PRZEGLADAJ", "__EVENTTARGET", "btnAneksUOP");
		Assert.True(p.Strona.StartsWith("%PDF"), p.Tekst("lblError"));
		Assert.Equal("WYD", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		p.Otworz("KOLKaP/AdmWspAneksUOPWydruk.aspx");
		Assert.Equal(200, p.Kod);
		Assert.Contains("Aneks do umowy o pracę", p.Strona);
		Assert.Contains("Zmieniana", p.Strona);
		Assert.Contains("Handlowiec", p.Strona);
		Assert.Contains("KWOTA: 5600,0000", p.Strona);
		Assert.Contains("NAZWA: Dodatek stażowy; WARTOSC: 250,0000", p.Strona);
		Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		Assert.Equal("WYD", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		// signed: the rights the request gives written to SYNORIX (the application she kept, the unit given)
		Sql("DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'MPZ'", Id(46));
		otworz("PRZEGLADAJ");
		Assert.Contains("id=\"btnPodpisana\"", p.Strona);
		p.Odeslij("KOLKaP/AdmWspSzczegoly.aspx?AKCJA=PRZEGLADAJ", "__EVENTTARGET", "btnPodpisana");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.Equal("PODP", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", zmiana));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'MPZ' AND UPPER(WARTOSC) = UPPER(@P1)", Id(46), Id(30))));
		Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0 AND RODZAJ = 'APLIKACJA' AND UPPER(WARTOSC) = '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13'", Id(46))));
	}

	/// <summary>The annex's comparison of a contract with its previous one (UMOWY_ZMIANY, called as AdmWspAneksUOPWydruk's
	/// cmdUmowyZmiany): a change that gives the new contract a pay derivative changes them ('T'), the next one that keeps
	/// it does not ('N').</summary>
	[Fact]
	public void AneksPorownujePochodnePlacy() {
		Sql("REPLACE INTO S_POCHODNYCH_PLACY (ID_POCHODNEJ, KOD, NAZWA, WARTOSC, POKAZ_WWW) VALUES (@P0, 'DS', 'Dodatek stażowy', 0, 'N')", Id(39));
		foreach (int n in new[] { 92, 93, 94 })
			Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, KWOTA) VALUES (@P0, @P1, 'PRACA', '2024-01-01', 5000)", Id(n), Id(99));
		foreach (int n in new[] { 95, 96 }) {
			Sql("REPLACE INTO AK_ZMIANA_WARUNKOW (ID_ZMIANY, ID_FIRMY, ID_UMOWY, ID_UMOWY_NEW, STATUS) VALUES (@P0, @P1, @P2, @P3, 'PODP')", Id(n), Firma, Id(n - 3), Id(n - 2));
			Sql("REPLACE INTO AK_ZMIANA_WARUNKOW_POCHODNE (ID_POCHODNEJ, ID_ZMIANY, ID_POCHODNEJ_SLOWNIK, WARTOSC) VALUES (@P0, @P1, @P2, 250)", Id(n + 2), Id(n), Id(39));
		}
		Func<int, int, string> pochodne = (poprzednia, nowa) => {
			var cmd = new SqlCommand("dbo.[UMOWY_ZMIANY]", new SqlConnection("data source=127.0.0.1;initial catalog=KADRY;user id=HR_TEST;password=Test.1234")) { CommandType = CommandType.StoredProcedure };
			cmd.Parameters.Add(new SqlParameter("@P_ID_UMOWY_POPRZEDNIEJ", SqlDbType.UniqueIdentifier, 16)).Value = new Guid(Id(poprzednia));
			cmd.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16)).Value = new Guid(Id(nowa));
			foreach (var wyjscie in new[] { "@P_PLACA", "@P_STANOWISKO", "@P_ETAT", "@P_MIEJSCE_WYKONYWANIA", "@P_POCHODNE_PLACY", "@P_OKRES" })
				cmd.Parameters.Add(new SqlParameter(wyjscie, SqlDbType.VarChar, 1) { Direction = ParameterDirection.Output });
			string blad = "";
			Assert.True(GardaRia.DataMod.Data.WykonajCommand(cmd, ref blad), blad);
			return cmd.Parameters["@P_POCHODNE_PLACY"].Value.ToString();
		};
		Assert.Equal("T", pochodne(92, 93));
		Assert.Equal("N", pochodne(93, 94));
	}

	/// <summary>An extension at the board's stage rejected from its details with the board's opinion: rejected (ODRZ),
	/// the opinion kept, no contract made.</summary>
	[Fact]
	public void OdrzuceniePrzedluzeniaPrzezZarzad() {
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA, PROBNY) VALUES (@P0, @P1, 'OKR', 'Na czas określony', 'N')", Id(34), Id(31));
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Drugi okres', 'T')", Id(35), Id(34));
		Sql("DELETE FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_UMOWY = @P0", Id(53));
		Sql("INSERT INTO AK_PRZEDLUZENIE_UMOWY (ID_PRZEDLUZENIA, ID_FIRMY, ID_UMOWY, ID_MPZ_NEW, ID_STANOWISKA_NEW, DATA_PRZEDLUZENIA, KWOTA, KWOTA_NEW, NAZWA_OKRESU, " +
			"ID_OKRESU_UMOWY, ID_OKRESU, STATUS, ID_ETAPU, DATA_WYPELNIENIA) VALUES (@P0, @P1, @P2, @P3, @P4, '2027-12-31', 4000, 4100, 'Drugi okres', @P5, @P6, 'DO_ZA', " +
			"'a50e0000-0000-4000-8000-000000000124', NOW())", Id(85), Firma, Id(53), Id(30), Id(33), Id(34), Id(35));
		var p = Zalogowany();
		string lista = "KOLKaP/AdmWspPrzedluzenieLista.aspx";
		p.Otworz("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE");
		p.Odeslij("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE", "tbNazwisko", "Usuwany", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz(lista);
		if (p.Kod == 302) p.Otworz(lista);
		p.Odeslij(lista, "__EVENTTARGET", "btnEdytuj");
		Assert.Contains("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		string szczegoly = "KOLKaP/AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		p.Odeslij(szczegoly, "tbKwotaNew", "4100", "tbDataRozpoczecia", "31.12.2027", "ddlOkresyUmow", Id(34), "ddlOkresy", Id(35), "tbOpiniaZA", "Bez przedłużenia",
			"__EVENTTARGET", "btnOdrzuc");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.EndsWith("AdmWspPrzedluzenieLista.aspx", p.Przekierowanie);
		Assert.Equal("ODRZ", Wartosc("SELECT STATUS FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(85)));
		Assert.Equal("Bez przedłużenia", Wartosc("SELECT OPINIA_ZA FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(85)));
		Assert.IsType<DBNull>(Wartosc("SELECT ID_UMOWY_NEW FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(85)));
	}

	/// <summary>A change of terms at the board's stage rejected on its details with the reason given in the rejection's
	/// window: rejected (ODRZ), the reason kept as the board's opinion.</summary>
	[Fact]
	public void OdrzucenieZmianyPrzezZarzad() {
		Sql("DELETE FROM AK_ZMIANA_WARUNKOW WHERE ID_UMOWY = @P0", Id(53));
		Sql("INSERT INTO AK_ZMIANA_WARUNKOW (ID_ZMIANY, ID_FIRMY, ID_UMOWY, ID_MPZ_NEW, ID_STANOWISKA_NEW, KWOTA, KWOTA_NEW, DATA_ZMIANY, UZASADNIENIE, OPINIA_ZP, " +
			"STATUS, ID_ETAPU, DATA_WPROWADZENIA) VALUES (@P0, @P1, @P2, @P3, @P4, 4000, 6000, '2026-04-01', 'Awans', 'Za wysoko', 'DO_ZA', " +
			"'a50e0000-0000-4000-8000-000000000114', NOW())", Id(74), Firma, Id(53), Id(30), Id(33));
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA");
		p.Odeslij("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=ZMIANA", "tbNazwisko", "Usuwany", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		p.Otworz("KOLKaP/AdmWspLista.aspx");
		if (p.Kod == 302) p.Otworz("KOLKaP/AdmWspLista.aspx");
		p.Odeslij("KOLKaP/AdmWspLista.aspx", "__EVENTTARGET", "btnEdytuj");
		Assert.Contains("AdmWspSzczegoly.aspx?AKCJA=EDYTUJ", p.Przekierowanie);
		string szczegoly = "KOLKaP/AdmWspSzczegoly.aspx?AKCJA=EDYTUJ";
		p.Otworz(szczegoly);
		Assert.Equal(200, p.Kod);
		p.Odeslij(szczegoly, "tbKwotaNew", "6000", "tbDataZmiany", "01.04.2026", "tbUzasadnienie", "Awans", "tbOpiniaOdrzuc", "Brak budżetu", "btnOpiniaOdrzucZapisz", "Odrzuć");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.EndsWith("AdmWspLista.aspx", p.Przekierowanie);
		Assert.Equal("ODRZ", Wartosc("SELECT STATUS FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", Id(74)));
		Assert.Equal("Brak budżetu", Wartosc("SELECT OPINIA_ZA FROM AK_ZMIANA_WARUNKOW WHERE ID_ZMIANY = @P0", Id(74)));
	}

	/// <summary>An extension added from the choice of a contract (AdmWspPrzedluzenieSzczegoly?AKCJA=DODAJ): its rights'
	/// page (AdmWspPrzedluzeniePrawa) shows the application the employee has in SYNORIX and the company's unit, whose right
	/// is given there; saved with the request (AK_PRZEDLUZENIE_UMOWY_APLIKACJE_/MPZ_BATCH).</summary>
	[Fact]
	public void PrzedluzenieZPrawami() {
		const string SynorixFirma = "fa500000-0000-4000-8000-0000000000a1";
		Sql("REPLACE INTO OPCJE (ID_FIRMY, NAZWA, WARTOSC) VALUES (@P0, 'SYNORIX_URL', 'http://127.0.0.1:8091/Uslugi.asmx'), (@P0, 'SYNORIX_ID_FIRMY', @P1), " +
			"(@P0, 'SYNORIX_ID_PROGRAMU', 'fa500000-0000-4000-8000-0000000000a2')", Firma, SynorixFirma);
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL, ID_KTH_ALT) VALUES (@P0, @P1, 'Igor', 'Przedłużany', 'igor@hr.local', @P2)", Id(47), Firma, Id(48));
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ, KWOTA) VALUES (@P0, @P1, 'PRACA', '2024-01-01', '2026-12-31', @P2, @P3, 4000)", Id(57), Id(47), Id(33), Id(30));
		Sql("DELETE FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_UMOWY = @P0", Id(57));
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA, PROBNY) VALUES (@P0, @P1, 'OKR', 'Na czas określony', 'N')", Id(34), Id(31));
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Drugi okres', 'T')", Id(35), Id(34));
		Sql("REPLACE INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO) VALUES (@P0, 'Igor', 'Przedłużany')", Id(48));
		Sql("DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @P0", Id(48));
		Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC) VALUES (@P0, @P1, 'APLIKACJA', '3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13')", Id(48), SynorixFirma);
		var p = Zalogowany();
		string dodaj = "KOLKaP/AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=DODAJ&ID_UMOWY=" + Id(57) + "&NAZWISKO=Przed%C5%82u%C5%BCany&IMIE=Igor&ID_UMOWY_SLOWNIK=" + Id(31) + "&ID_MPZ=" + Id(30);
		p.Otworz(dodaj);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Przedłużany", p.Strona);
		p.Odeslij(dodaj, "tbKwotaNew", "4300", "tbDataRozpoczecia", "31.12.2027", "ddlOkresyUmow", Id(34), "ddlOkresy", Id(35), "btnPrawa", "Prawa");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		Assert.EndsWith("AdmWspPrzedluzeniePrawa.aspx?AKCJA=DODAJ", p.Przekierowanie);
		string prawaStrona = "KOLKaP/AdmWspPrzedluzeniePrawa.aspx?AKCJA=DODAJ";
		p.Otworz(prawaStrona);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Dział Nagród", p.Strona);
		Assert.Contains("GardaRia", p.Strona);
		var prawa = new System.Collections.Generic.List<string> { "btnPowrot", "Dane ogólne" };
		foreach (Match m in Regex.Matches(p.Strona, "name=\"(dgAplikacje\\$\\w+\\$cePrawoAplikacja)\"[^>]*checked"))
			prawa.AddRange(new[] { m.Groups[1].Value, "on" });
		Assert.Equal(4, prawa.Count);
		foreach (Match m in Regex.Matches(p.Strona, "name=\"(dgJednostki\\$\\w+\\$cbPrawoJednostka)\""))
			prawa.AddRange(new[] { m.Groups[1].Value, "on" });
		p.Odeslij(prawaStrona, prawa.ToArray());
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=ODSWIEZ", p.Przekierowanie);
		string szczegoly = "KOLKaP/AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=ODSWIEZ";
		p.Otworz(szczegoly);
		p.Odeslij(szczegoly, "tbKwotaNew", "4300", "tbDataRozpoczecia", "31.12.2027", "ddlOkresyUmow", Id(34), "ddlOkresy", Id(35), "__EVENTTARGET", "btnZapisz");
		if (p.Kod == 200 && p.Strona.Contains("PytajOPrawa();"))
			p.Odeslij(szczegoly, "tbKwotaNew", "4300", "tbDataRozpoczecia", "31.12.2027", "ddlOkresyUmow", Id(34), "ddlOkresy", Id(35), "btnCzyPrawaNie", "Nie");
		Assert.True(p.Kod == 302, p.Tekst("lblError"));
		string przedluzenie = Wartosc("SELECT ID_PRZEDLUZENIA FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_UMOWY = @P0", Id(57)).ToString();
		Assert.Equal(4300m, Convert.ToDecimal(Wartosc("SELECT KWOTA_NEW FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", przedluzenie)));
		Assert.Equal(2L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM AK_WSP_PRAWA_APLIKACJE WHERE ID_WNIOSKU = @P0 AND ID_APLIKACJI = '3c9e5a71-8b2d-4f60-a1d4-7e2b9c0f5a13'", przedluzenie)));
		Assert.Equal(Id(30), Wartosc("SELECT ID_MPZ FROM AK_WSP_PRAWA_MPZ WHERE ID_WNIOSKU = @P0 AND RODZAJ = 'N'", przedluzenie).ToString());
	}

	/// <summary>A new extension (AdmWspPrzedluzenieSzczegoly?AKCJA=DODAJ) opens with the period following the one of the
	/// contract (AK_OKRESY_UMOW's SEKWENCJA, UMOWY.ID_OKRESU_AK) chosen.</summary>
	[Fact]
	public void PrzedluzenieZNastepnymOkresem() {
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA, SEKWENCJA) VALUES (@P0, @P2, 'Pierwszy okres', 1), (@P1, @P2, 'Kolejny okres', 2)", Id(37), Id(38), Id(34));
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, 'Olga', 'Okresowa', 'olga@hr.local')", Id(56), Firma);
		Sql("REPLACE INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ, KWOTA, ID_OKRESU_AK) VALUES (@P0, @P1, 'PRACA', '2024-01-01', '2026-12-31', @P2, @P3, 4000, @P4)", Id(59), Id(56), Id(33), Id(30), Id(37));
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=DODAJ&ID_UMOWY=" + Id(59) + "&NAZWISKO=Okresowa&IMIE=Olga");
		Assert.Equal(200, p.Kod);
		Assert.DoesNotContain("aktualnego okresu", p.Strona);
		Assert.Matches("<option selected=\"selected\" value=\"" + Id(38) + "\">Kolejny okres</option>", p.Strona);
	}

	/// <summary>An extension accepted by the board makes the contract continuing the extended one (to the new end, with the
	/// new amount); the details' print menu's 'Umowę' prints it as PDF through brineBex's Wykonaj (UmowaOPracePdf) and marks
	/// the extension printed, and with the company's options its agreements on leave and on raising qualifications; printed,
	/// it is signed and the employee mailed.</summary>
	[Fact]
	public void WydrukUmowyPrzedluzenia() {
		Sql("REPLACE INTO PRACOWNICY (ID_PRACOWNIKA, ID_FIRMY, IMIE, NAZWISKO, EMAIL) VALUES (@P0, @P1, 'Kamil', 'Wydłużony', 'kamil@hr.local')", Id(49), Firma);
		Sql("DELETE FROM UMOWY WHERE ID_PRACOWNIKA = @P0", Id(49));
		Sql("INSERT INTO UMOWY (ID_UMOWY, ID_PRACOWNIKA, RODZAJ_UMOWY, DATA_OD, DATA_DO, ID_STANOWISKA, ID_MPZ, KWOTA) VALUES (@P0, @P1, 'PRACA', '2024-01-01', '2026-12-31', @P2, @P3, 4000)", Id(58), Id(49), Id(33), Id(30));
		Sql("REPLACE INTO S_CZASOW_UMOW (ID_OKRESU_UMOWY, ID_UMOWY_SLOWNIK, KOD, NAZWA, PROBNY) VALUES (@P0, @P1, 'OKR', 'Na czas określony', 'N')", Id(34), Id(31));
		Sql("REPLACE INTO S_OKRESOW_UMOW (ID_OKRESU, ID_OKRESU_UMOWY, NAZWA, AKTYWNE) VALUES (@P0, @P1, 'Drugi okres', 'T')", Id(35), Id(34));
		Sql("DELETE FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_UMOWY = @P0", Id(58));
		Sql("INSERT INTO AK_PRZEDLUZENIE_UMOWY (ID_PRZEDLUZENIA, ID_FIRMY, ID_UMOWY, ID_MPZ_NEW, ID_STANOWISKA_NEW, DATA_PRZEDLUZENIA, KWOTA, KWOTA_NEW, NAZWA_OKRESU, " +
			"ID_OKRESU_UMOWY, ID_OKRESU, STATUS, ID_ETAPU, DATA_WYPELNIENIA) VALUES (@P0, @P1, @P2, @P3, @P4, '2027-12-31', 4000, 4400, 'Drugi okres', @P5, @P6, 'DO_ZA', " +
			"'a50e0000-0000-4000-8000-000000000124', NOW())", Id(84), Firma, Id(58), Id(30), Id(33), Id(34), Id(35));
		Sql("UPDATE OPCJE SET WARTOSC = 'T' WHERE ID_FIRMY = @P0 AND NAZWA IN ('POROZUMIENIE_O_WYKORZYSTANIU_URLOPU', 'UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW')", Firma);
		var p = Zalogowany();
		try {
			string lista = "KOLKaP/AdmWspPrzedluzenieLista.aspx";
			string strona = "";
			Action otworz = () => {
				p.Otworz("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE");
				p.Odeslij("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=PRZEDLUZENIE", "tbNazwisko", "Wydłużony", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
				p.Otworz(lista);
				if (p.Kod == 302) p.Otworz(lista);
				Assert.Contains("Wydłużony", p.Strona);
				p.Odeslij(lista, "__EVENTTARGET", "btnEdytuj");
				Assert.True(p.Przekierowanie != null && p.Przekierowanie.Contains("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA="), p.Tekst("lblError"));
				strona = "KOLKaP/" + p.Przekierowanie.Substring(p.Przekierowanie.LastIndexOf('/') + 1);
				p.Otworz(strona);
				Assert.Equal(200, p.Kod);
			};
			// accepted by the board
			otworz();
			p.Odeslij(strona, "tbKwotaNew", "4400", "tbDataRozpoczecia", "31.12.2027", "ddlOkresyUmow", Id(34), "ddlOkresy", Id(35),
				"__EVENTTARGET", "btnAkceptuj");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("DO_WYD", Wartosc("SELECT STATUS FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(84)));
			string nowa = Wartosc("SELECT ID_UMOWY_NEW FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(84)).ToString();
			Assert.Equal(4400m, Convert.ToDecimal(Wartosc("SELECT KWOTA FROM UMOWY WHERE ID_UMOWY = @P0 AND DATA_OD = '2027-01-01' AND DATA_DO = '2027-12-31'", nowa)));
			// the contract printed from the print menu
			otworz();
			string umowa = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*ID_umowa_o_prace)&#39;").Groups[1].Value;
			Assert.NotEqual("", umowa);
			p.Odeslij(strona, "__EVENTTARGET", umowa);
			Assert.True(p.Strona.StartsWith("%PDF"), p.Tekst("lblError"));
			Assert.IsType<DateTime>(Wartosc("SELECT DATA_WYDRUKOWANIA FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(84)));
			// with the company's options (read once a session) the menu also prints the agreements on the use of leave and on raising
			// qualifications
			foreach (var dokument in new[] { "ID_porozumienie_praca", "ID_umowa_o_podnoszeniu_kwalifikacji" }) {
				otworz();
				string link = Regex.Match(p.Strona, "__doPostBack\\(&#39;([^&]*" + dokument + ")&#39;").Groups[1].Value;
				Assert.NotEqual("", link);
				p.Odeslij(strona, "__EVENTTARGET", link);
				Assert.True(p.Strona.StartsWith("%PDF"), dokument + ": " + p.Tekst("lblError"));
			}
			// printed: signed, the employee mailed
			Assert.Equal("WYD", Wartosc("SELECT STATUS FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(84)));
			Sql("DELETE FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'kamil@hr.local'");
			otworz();
			Assert.Contains("id=\"btnPodpisana\"", p.Strona);
			p.Odeslij(strona, "__EVENTTARGET", "btnPodpisana");
			Assert.True(p.Kod == 302, p.Tekst("lblError"));
			Assert.Equal("PODP", Wartosc("SELECT STATUS FROM AK_PRZEDLUZENIE_UMOWY WHERE ID_PRZEDLUZENIA = @P0", Id(84)));
			Assert.Equal(1L, Convert.ToInt64(Wartosc("SELECT COUNT(*) FROM MAILE_DO_WYSLANIA WHERE ADRESAT = 'kamil@hr.local' AND TEMAT = 'Przedłużenie umowy'")));
		} finally {
			Sql("UPDATE OPCJE SET WARTOSC = 'N' WHERE ID_FIRMY = @P0 AND NAZWA IN ('POROZUMIENIE_O_WYKORZYSTANIU_URLOPU', 'UMOWA_PODNOSZENIE_KWALIFIKACJI_WWW')", Firma);
		}
	}

	/// <summary>The cooperation's employee picker (AdmWspPracownicy, which no page links to): the company's employees with a
	/// contract in force found by the filters' surname; one chosen leads to the page asked for with the employee, 'Powrót' to
	/// the page it came from.</summary>
	[Fact]
	public void WyborPracownika() {
		var p = Zalogowany();
		p.Otworz("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=KARA");
		p.Odeslij("KOLKaP/AdmWspFiltry.aspx?WNIOSEK=KARA", "tbNazwisko", "Nagradz", "ddlStatus", "0", "__EVENTTARGET", "btnOdswiez");
		string strona = "KOLKaP/AdmWspPracownicy.aspx?STRONA=AdmWspKaryNagrodySzczegoly.aspx&ZRODLO=AdmWspKaryNagrodyLista.aspx";
		p.Otworz(strona);
		Assert.Equal(200, p.Kod);
		Assert.Contains("Nagradzany", p.Strona);
		Assert.DoesNotContain("Dodawana", p.Strona);
		string wybierz = Regex.Match(p.Strona, "__doPostBack\\(&#39;(dgPracownicy\\$[^&]+)&#39;").Groups[1].Value;
		Assert.NotEqual("", wybierz);
		p.Odeslij(strona, "__EVENTTARGET", wybierz);
		Assert.Equal(302, p.Kod);
		Assert.Contains("AdmWspKaryNagrodySzczegoly.aspx?AKCJA=DODAJ", p.Przekierowanie);
		Assert.Contains("ID_PRACOWNIKA=" + Id(41), p.Przekierowanie);
		p.Otworz(strona);
		p.Odeslij(strona, "btnPowrot", "Powrót");
		Assert.Equal(302, p.Kod);
		Assert.EndsWith("AdmWspKaryNagrodyLista.aspx", p.Przekierowanie);
	}

	/// <summary>The rules of the steps: only an entered request is deleted, a request not at the board is not
	/// refused, an amount must be above zero.</summary>
	[Fact]
	public void RegulyKrokow() {
		Nagroda(66, 53, "ZAT_AP", 400m);
		var blad = Assert.Throws<MySqlException>(() => Sql("CALL AK_KARY_NAGRODY_BATCH('DELETE', @P0, @P1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, @rv)", Firma, Id(66)));
		Assert.Contains("tylko wprowadzany", blad.Message);
		blad = Assert.Throws<MySqlException>(() => Sql("CALL AK_KARY_NAGRODY_BATCH('ODRZUC_OST', @P0, @P1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, @rv)", Firma, Id(66)));
		Assert.Contains("zarząd", blad.Message);
		blad = Assert.Throws<MySqlException>(() => Sql("CALL AK_KARY_NAGRODY_BATCH('UPDATE', @P0, @P1, NULL, 0, 'NAGR', NULL, NULL, NULL, NULL, NULL, NULL, NULL, @rv)", Firma, Id(66)));
		Assert.Contains("większa od zera", blad.Message);
		Assert.Equal("DO_AP", Status(66));
	}
}
