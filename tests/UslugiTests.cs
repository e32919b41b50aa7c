/*
 * Tests the outside service clients end to end: each test seeds rows in the KADRY database with
 * Sql, calls a service over HTTP through the project's own client classes, and checks the answer,
 * sometimes reading back with Wartosc what the service wrote. Pracownik recreates a register
 * employee by login, so every test works on its own fixed login. Synorix and Podpisz turn a method
 * call into a serialized request object and post it to the local ports 8091 and 8093.
 */
using System;
using System.Text;
using GalleLio.KOLKaP.Slowniki.ClassEDok;
using MySqlConnector;
using SYNORIX.Klient.WebService;
using SYNORIX.Klient.WebService.ObiektyXml.Bledy;
using SYNORIX.Klient.WebService.ObiektyXml.Metoda;
using Xunit;

/// <summary>
/// The outside services as the project's own clients call them (the Uslugi proxy of SYNORIX, the eDok client),
/// answered by the stand-ins that ./start.sh services serves, with data put in the database here.
/// </summary>
public class UslugiTests
{
	const string Kadry = "Server=127.0.0.1;Port=3306;Database=KADRY;User ID=HR_TEST;Password=Test.1234;SslMode=None;CharSet=utf8mb4";

	static void Sql(string sql, params object[] arg)
	{
		using (var db = new MySqlConnection(Kadry))
		{
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i + 1 < arg.Length; i += 2)
				cmd.Parameters.AddWithValue((string)arg[i], arg[i + 1]);
			cmd.ExecuteNonQuery();
		}
	}

	/// <summary>
	/// Same name/value pairing as Sql, but returns the first column of the first row, or null when
	/// no row matches.
	/// </summary>
	static object Wartosc(string sql, params object[] arg)
	{
		using (var db = new MySqlConnection(Kadry))
		{
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i + 1 < arg.Length; i += 2)
				cmd.Parameters.AddWithValue((string)arg[i], arg[i + 1]);
			return cmd.ExecuteScalar();
		}
	}

	// An employee of the SYNORIX register with a CBU password; a fresh one per test.
	static string Pracownik(string login, string haslo, string aktywny = "T")
	{
		string iu = Guid.NewGuid().ToString();
		// Deleting by login first lets a test rerun on a database that kept an earlier row, since
		// the login is fixed per test while the key is new.
		Sql("DELETE FROM SYNORIX_PRACOWNICY WHERE LOGIN = @l", "@l", login);
		// SHA2(@h, 256) hashes the plain password inside MySQL, so the test passes the same plain
		// text it later sends; aktywny fills CZY_AKTYWNY, 'T' by default.
		Sql("INSERT INTO SYNORIX_PRACOWNICY (IU_PRACOWNIKA, IMIE, NAZWISKO, PESEL, LOGIN, EMAIL, CZY_AKTYWNY, HASLO) VALUES (@iu, 'Anna', 'Nowak', '85010112345', @l, 'anna.nowak@hr.local', @a, SHA2(@h, 256))",
			"@iu", iu, "@l", login, "@a", aktywny, "@h", haslo);
		return iu;
	}

	/// <summary>
	/// Alternating name/value strings become Parametr entries, e.g. ("Login", "test.cbu", "Haslo",
	/// "Haslo.123") gives two; the result carries Blad, error XML in Bledy and data XML in Dane.
	/// </summary>
	static Uslugi.RezultatMetody Synorix(string nazwa, params string[] parametry)
	{
		var metoda = new Metoda { Nazwa = nazwa, IuProgramu = "00000000-0000-0000-0000-000000000000" };
		for (int i = 0; i + 1 < parametry.Length; i += 2)
			metoda.Parametry.Add(new Parametr { Nazwa = parametry[i], Wartosc = parametry[i + 1] });
		var u = new Uslugi.Uslugi { Url = "http://127.0.0.1:8091/Uslugi.asmx" };
		return u.Wykonaj(Uzytki.ObiektDoXml(metoda.GetType(), metoda), string.Empty);
	}

	[Fact]
	public void SynorixAuthorizesTheUserWithThePasswordOfTheDatabase()
	{
		Pracownik("test.cbu", "Haslo.123");
		var dobre = Synorix("CBU.AutoryzujUzytkownika", "Login", "test.cbu", "Haslo", "Haslo.123");
		// Bledy as the assert message shows the service's error XML when authorization fails
		// unexpectedly.
		Assert.False(dobre.Blad, dobre.Bledy);

		var zle = Synorix("CBU.AutoryzujUzytkownika", "Login", "test.cbu", "Haslo", "inne");
		Assert.True(zle.Blad);
		// Errors come back as XML text and are deserialized into the Bledy list to read the first
		// message.
		var bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), zle.Bledy);
		Assert.Equal("Niepoprawny login lub hasło", bledy[0].komunikat);
	}

	[Fact]
	public void SynorixRefusesAnInactiveUser()
	{
		// Seeded with 'N', so the correct password is refused only for the inactive flag.
		Pracownik("test.nieaktywny", "Haslo.123", "N");
		var r = Synorix("CBU.AutoryzujUzytkownika", "Login", "test.nieaktywny", "Haslo", "Haslo.123");
		Assert.True(r.Blad);
		Assert.Contains("nieaktywne", ((Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), r.Bledy))[0].komunikat);
	}

	[Fact]
	public void SynorixReturnsTheEmployeeAndItsApplicationRights()
	{
		string iu = Pracownik("test.prawa", "x");
		string firma = Guid.NewGuid().ToString();
		// DATA_OD set and DATA_DO empty gives a right with a start and no end; the company key is
		// a new GUID that must be passed back as IuFirmy.
		Sql("INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC, DATA_OD, DATA_DO) VALUES (@iu, @f, 'APLIKACJA', 'APP-1', '2024-01-01', '')",
			"@iu", iu, "@f", firma);

		var pracownik = Synorix("Pracownik.PobierzDoEdycji", "IuPracownika", iu);
		Assert.False(pracownik.Blad);
		Assert.Contains("<Nazwisko>Nowak</Nazwisko>", pracownik.Dane);
		Assert.Contains("<Login>test.prawa</Login>", pracownik.Dane);

		var prawa = Synorix("AplikacjaPracownik.Pobierz", "IuPracownika", iu, "IuFirmy", firma);
		var lista = (SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji)Uzytki.XmlDoObiekt(
			typeof(SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji), prawa.Dane);
		Assert.Equal(1, lista.Count);
		Assert.Equal("APP-1", lista[0].IuAplikacji);
		Assert.Equal("2024-01-01", lista[0].DataOd);

		// An unknown employee key must yield an error, not empty data.
		Assert.True(Synorix("Pracownik.PobierzDoEdycji", "IuPracownika", Guid.NewGuid().ToString()).Blad);
	}

	static bool Podpisz(string login, string haslo, string dokument, out string odp, out string blad)
	{
		// The document text is UTF-8 encoded and then Base64 encoded before it goes into the
		// request object.
		var msd = new Method_SignDocument
		{
			Document = Convert.ToBase64String(Encoding.UTF8.GetBytes(dokument)),
			Key = Convert.ToBase64String(Encoding.UTF8.GetBytes("<RSAKeyValue><Modulus>AQAB</Modulus></RSAKeyValue>"))
		};
		var da = new eDokWS_Public { Url = "http://127.0.0.1:8093/eDokWS_Public.asmx" };
		string s = Uzytki.ObiektDoXmlWithEncoding(msd.GetType(), msd, Encoding.UTF8);
		// Execute returns success, with the answer XML in odp or the error text in blad.
		return da.Execute(login, haslo, "SignDocument", s, out odp, out blad);
	}

	[Fact]
	public void EDokSignsTheDocumentAndRecordsTheSignature()
	{
		Pracownik("test.edok", "Podpis.1");
		string odp, blad;
		Assert.True(Podpisz("test.edok", "Podpis.1", "<ListaPlac><Pozycja>1</Pozycja></ListaPlac>", out odp, out blad), blad);

		var wynik = (Method_SignDocument_Result)Uzytki.XmlDoObiekt(typeof(Method_SignDocument_Result), odp);
		// Decoding the Base64 result gives the original XML with a PodpisEDok element added before
		// the root's closing tag.
		string podpisany = Encoding.UTF8.GetString(Convert.FromBase64String(wynik.SignedDocument));
		Assert.StartsWith("<ListaPlac><Pozycja>1</Pozycja><PodpisEDok ", podpisany);
		Assert.Contains("Podpisal=\"test.edok\"", podpisany);
		Assert.Contains("nie podpis kwalifikowany", podpisany);
		// The signature id cut from IdPodpisu must match a row the service wrote in EDOK_PODPISY
		// with the signer's login.
		string id = System.Text.RegularExpressions.Regex.Match(podpisany, "IdPodpisu=\"([^\"]+)\"").Groups[1].Value;
		Assert.Equal("test.edok", Wartosc("SELECT LOGIN FROM EDOK_PODPISY WHERE ID_PODPISU = @id", "@id", id));
	}

	[Fact]
	public void EDokRefusesAWrongPassword()
	{
		Pracownik("test.edok2", "Podpis.1");
		string odp, blad;
		Assert.False(Podpisz("test.edok2", "zle", "<ListaPlac/>", out odp, out blad));
		Assert.Contains("Niepoprawny login lub hasło", blad);
	}
}
