// Stand-in for the SYNORIX web service (namespace http://SYNORIX.WebService/, Uslugi.asmx), the outside
// register of employees, contractors, rights and dictionaries that 002 and 004 call through the Uslugi proxy.
// Wykonaj(metodaXml, daneXml) runs the method that a Metoda XML names, with the body XML, and answers
// RezultatMetody (Blad, Dane = the result object as XML, Bledy = the Bledy XML); WykonajZapiszPlik does the
// same with a file. Every method reads and writes the SYNORIX_* tables of the database KADRY (db/30_uslugi.sql).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using MySqlConnector;
using SYNORIX.Klient.WebService.ObiektyXml.Bledy;
using SYNORIX.Klient.WebService.ObiektyXml.Metoda;

namespace Synorix
{
	/// <summary>The answer of every method.</summary>
	[XmlType(Namespace = "http://SYNORIX.WebService/")]
	public class RezultatMetody
	{
		public bool Blad;
		public string Dane;
		public string Bledy;
	}

	/// <summary>An error that the method reports to the caller (numer, komunikat).</summary>
	public class BladMetody : Exception
	{
		public int Numer;
		public BladMetody(int numer, string komunikat) : base(komunikat) { Numer = numer; }
	}

	[WebService(Namespace = "http://SYNORIX.WebService/")]
	[WebServiceBinding(Name = "UslugiSoap", Namespace = "http://SYNORIX.WebService/")]
	public class Uslugi : WebService
	{
		// The fields of the Pracownik object (IPracownik), each kept in the column of the same name
		// written in capitals with underscores (IuPracownika: IU_PRACOWNIKA).
		static readonly string[] PolaPracownika = {
			"IuPracownika", "IdKontrahenta", "Imie", "Nazwisko", "Pesel", "DataUrodz", "Login", "Email", "CzyAktywny",
			"NazwaSkrocona", "NazwaPelna", "NazwaPelna2", "Regon", "Nip", "CzyWspolpracownik", "CzyPracownik",
			"CzyOdbiorca", "CzyDostawca", "CzyWydawca", "CzyFilia", "Typ", "IuModyfikowal", "DataModyfikacji", "IuFirmy" };

		[WebMethod]
		public RezultatMetody Wykonaj(string metodaXml, string daneXml)
		{
			return Uruchom(metodaXml, daneXml, null);
		}

		[WebMethod]
		public RezultatMetody WykonajZapiszPlik(string metodaXml, byte[] plik)
		{
			return Uruchom(metodaXml, null, plik);
		}

		RezultatMetody Uruchom(string metodaXml, string daneXml, byte[] plik)
		{
			string nazwa = "";
			try
			{
				Metoda metoda = (Metoda)new XmlSerializer(typeof(Metoda), "").Deserialize(new StringReader(metodaXml));
				nazwa = (metoda.Nazwa ?? "").Trim();
				var p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (Parametr par in metoda.Parametry)
					p[par.Nazwa] = par.Wartosc ?? "";
				XElement dane = string.IsNullOrWhiteSpace(daneXml) ? null : XElement.Parse(daneXml);
				using (var db = new MySqlConnection(ConfigurationManager.AppSettings["KADRY"]))
				{
					db.Open();
					return new RezultatMetody { Blad = false, Dane = WykonajMetode(db, nazwa, p, dane, plik)?.ToString() ?? "", Bledy = "" };
				}
			}
			catch (BladMetody b)
			{
				return Blad(b.Numer, nazwa, b.Message);
			}
			catch (Exception e)
			{
				return Blad(1, nazwa, e.Message);
			}
		}

		static RezultatMetody Blad(int numer, string obiekt, string komunikat)
		{
			var bledy = new Bledy();
			bledy.Add(new Blad { numer = numer.ToString(), obiekt = obiekt, komunikat = komunikat });
			var sb = new StringBuilder();
			using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				var ns = new XmlSerializerNamespaces();
				ns.Add("", "");
				new XmlSerializer(typeof(Bledy), "").Serialize(w, bledy, ns);
			}
			return new RezultatMetody { Blad = true, Dane = "", Bledy = sb.ToString() };
		}

		static XElement WykonajMetode(MySqlConnection db, string nazwa, Dictionary<string, string> p, XElement dane, byte[] plik)
		{
			switch (nazwa)
			{
				case "CBU.AutoryzujUzytkownika": AutoryzujUzytkownika(db, p); return null;
				case "Pracownik.Wyszukaj": return PracownikWyszukaj(db, p);
				case "Pracownik.PobierzDoEdycji": return PracownikPobierz(db, Wymagany(p, "IuPracownika"));
				case "Pracownik.SprawdzPrzedDodaniem": return PracownikSprawdzPrzedDodaniem(db, p);
				case "Pracownik.Dodaj": return PracownikDodaj(db, p, Wymagane(dane));
				case "Pracownik.Edytuj": return PracownikEdytuj(db, p, Wymagane(dane));
				case "Pracownik.PobierzPrawa": return PrawaPobierz(db, ListaPrawa, Wymagany(p, "IuPracownika"), "");
				case "Pracownik.EdytujPrawa":
					return PrawaZapisz(db, ListaPrawa, Wymagany(Wymagane(dane).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value), "IuPracownika"), "", dane);
				case "AplikacjaPracownik.Pobierz": return PrawaPobierz(db, ListaAplikacji, Wymagany(p, "IuPracownika"), Wartosc(p, "IuFirmy"));
				case "AplikacjaPracownik.Dodaj": return PrawaZapisz(db, ListaAplikacji, Wymagany(p, "IuPracownika"), Wartosc(p, "IuFirmy"), Wymagane(dane));
				case "MpzPrawa.Pobierz": return PrawaPobierz(db, ListaMpz, Wymagany(p, "IuPracownika"), Wartosc(p, "IuFirmy"));
				case "MpzPrawa.Dodaj": return PrawaZapisz(db, ListaMpz, Wymagany(p, "IuPracownika"), Wartosc(p, "IuFirmy"), Wymagane(dane));
				case "GrupyUprawnienPracownik.Pobierz": return PrawaPobierz(db, ListaGrup, Wymagany(p, "IuPracownika"), Wartosc(p, "IuFirmy"));
				case "GrupyUprawnienPracownik.Dodaj": return PrawaZapisz(db, ListaGrup, Wymagany(p, "IuPracownika"), Wartosc(p, "IuFirmy"), Wymagane(dane));
				case "Slowniki.PobierzProgramy":
					return Lista("Programy", "Program", Tabela(db, "SELECT p.IU_PROGRAMU, p.NAZWA FROM SYNORIX_PROGRAMY p ORDER BY p.NAZWA"));
				case "Slowniki.WyszukajMiastaPoczty": return MiastaWyszukaj(db, p);
				case "Slowniki.WyszukajMiastaPocztyUlice": return MiastaUliceWyszukaj(db, p);
				case "Pbi.PobierzSzkolenie": return SzkoleniePobierz(db, Wymagany(p, "Login"));
				case "Kontrahent.PotwierdzModyfikacje": return PotwierdzModyfikacje(db, p, plik);
			}
			throw new BladMetody(1, "Nieznana metoda: " + nazwa);
		}

		// CBU: the login must belong to an active employee and the password must match its SHA-256.
		static void AutoryzujUzytkownika(MySqlConnection db, Dictionary<string, string> p)
		{
			DataTable t = Tabela(db, "SELECT p.CZY_AKTYWNY, p.HASLO = SHA2(@haslo, 256) AS ZGODNE FROM SYNORIX_PRACOWNICY p WHERE p.LOGIN = @login",
				"@login", Wymagany(p, "Login"), "@haslo", Wartosc(p, "Haslo"));
			if (t.Rows.Count == 0 || t.Rows[0]["ZGODNE"] == DBNull.Value || Convert.ToInt32(t.Rows[0]["ZGODNE"]) != 1)
				throw new BladMetody(10, "Niepoprawny login lub hasło");
			if (t.Rows[0]["CZY_AKTYWNY"].ToString() != "T")
				throw new BladMetody(11, "Konto użytkownika jest nieaktywne");
		}

		static XElement PracownikWyszukaj(MySqlConnection db, Dictionary<string, string> p)
		{
			var warunki = new List<string>();
			var arg = new List<object>();
			foreach (var f in new[] { "Nazwisko", "Imie", "Pesel", "Nip", "NazwaSkrocona", "NazwaPelna", "NrDokTozsamosci" })
			{
				if (Wartosc(p, f).Trim() == "") continue;
				warunki.Add("p." + Kolumna(f) + " LIKE @" + f);
				arg.Add("@" + f); arg.Add(Wartosc(p, f).Trim() + "%");
			}
			if (Wartosc(p, "CzyPracownicyAgencyjni") == "T" || Wartosc(p, "CzyPracownicyAgencyjni").ToLower() == "true")
				warunki.Add("p.CZY_AGENCYJNY = 'T'");
			int max;
			if (!int.TryParse(Wartosc(p, "MaxIloscRekordow"), out max) || max <= 0) max = 1000;
			return Pracownicy(Tabela(db, "SELECT * FROM SYNORIX_PRACOWNICY p" + (warunki.Count > 0 ? " WHERE " + string.Join(" AND ", warunki) : "")
				+ " ORDER BY p.NAZWISKO, p.IMIE LIMIT " + max, arg.ToArray()));
		}

		static XElement PracownikPobierz(MySqlConnection db, string iuPracownika)
		{
			DataTable t = Tabela(db, "SELECT * FROM SYNORIX_PRACOWNICY p WHERE p.IU_PRACOWNIKA = @iu", "@iu", iuPracownika);
			if (t.Rows.Count == 0)
				throw new BladMetody(2, "Nie znaleziono pracownika " + iuPracownika);
			return Pracownik(t.Rows[0]);
		}

		// The employees that already carry the PESEL, NIP, login or e-mail of the one to be added.
		static XElement PracownikSprawdzPrzedDodaniem(MySqlConnection db, Dictionary<string, string> p)
		{
			var warunki = new List<string>();
			var arg = new List<object>();
			foreach (var f in new[] { "Pesel", "Nip", "Login", "Email" })
			{
				if (Wartosc(p, f).Trim() == "") continue;
				warunki.Add("p." + Kolumna(f) + " = @" + f);
				arg.Add("@" + f); arg.Add(Wartosc(p, f).Trim());
			}
			if (warunki.Count == 0)
				throw new BladMetody(3, "Nie podano danych do sprawdzenia");
			return Pracownicy(Tabela(db, "SELECT * FROM SYNORIX_PRACOWNICY p WHERE " + string.Join(" OR ", warunki), arg.ToArray()));
		}

		static XElement PracownikDodaj(MySqlConnection db, Dictionary<string, string> p, XElement dane)
		{
			var pola = PolaZXml(dane);
			foreach (var f in new[] { "Pesel", "Login" })
			{
				string v;
				if (pola.TryGetValue(f, out v) && v.Trim() != ""
					&& Tabela(db, "SELECT 1 FROM SYNORIX_PRACOWNICY p WHERE p." + Kolumna(f) + " = @v", "@v", v.Trim()).Rows.Count > 0)
					throw new BladMetody(4, "Pracownik o tym polu " + f + " już istnieje: " + v);
			}
			if (!pola.ContainsKey("Nazwisko") || pola["Nazwisko"].Trim() == "")
				throw new BladMetody(3, "Nie podano nazwiska");
			string iu = pola.ContainsKey("IuPracownika") && pola["IuPracownika"].Trim() != "" ? pola["IuPracownika"].Trim() : Guid.NewGuid().ToString();
			pola["IuPracownika"] = iu;
			pola["IdKontrahenta"] = Tabela(db, "SELECT COALESCE(MAX(CAST(p.ID_KONTRAHENTA AS UNSIGNED)), 0) + 1 FROM SYNORIX_PRACOWNICY p").Rows[0][0].ToString();
			if (!pola.ContainsKey("CzyAktywny") || pola["CzyAktywny"] == "") pola["CzyAktywny"] = "T";
			pola["DataModyfikacji"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			pola["RodzajKontrahenta"] = Wartosc(p, "RodzajKontrahenta");
			if (Wartosc(p, "TypKontrahenta") != "") pola["Typ"] = Wartosc(p, "TypKontrahenta");
			var kol = pola.Keys.ToList();
			Zapisz(db, "INSERT INTO SYNORIX_PRACOWNICY (" + string.Join(", ", kol.Select(Kolumna)) + ") VALUES ("
				+ string.Join(", ", kol.Select(k => "@" + k)) + ")", kol.SelectMany(k => new object[] { "@" + k, pola[k] }).ToArray());
			return PracownikPobierz(db, iu);
		}

		static XElement PracownikEdytuj(MySqlConnection db, Dictionary<string, string> p, XElement dane)
		{
			var pola = PolaZXml(dane);
			string iu = Wymagany(pola, "IuPracownika");
			PracownikPobierz(db, iu);
			pola.Remove("IuPracownika");
			pola.Remove("IdKontrahenta");
			pola["DataModyfikacji"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (Wartosc(p, "RodzajKontrahenta") != "") pola["RodzajKontrahenta"] = Wartosc(p, "RodzajKontrahenta");
			if (Wartosc(p, "TypKontrahenta") != "") pola["Typ"] = Wartosc(p, "TypKontrahenta");
			var kol = pola.Keys.ToList();
			Zapisz(db, "UPDATE SYNORIX_PRACOWNICY p SET " + string.Join(", ", kol.Select(k => "p." + Kolumna(k) + " = @" + k))
				+ " WHERE p.IU_PRACOWNIKA = @iu", kol.SelectMany(k => new object[] { "@" + k, pola[k] }).Concat(new object[] { "@iu", iu }).ToArray());
			return PracownikPobierz(db, iu);
		}

		// The known fields of a Pracownik XML (other elements, e.g. addresses, are not kept).
		static Dictionary<string, string> PolaZXml(XElement dane)
		{
			var pola = new Dictionary<string, string>();
			foreach (var e in dane.Elements())
				if (PolaPracownika.Contains(e.Name.LocalName) || e.Name.LocalName == "NrDokTozsamosci")
					pola[e.Name.LocalName] = e.Value;
			return pola;
		}

		static XElement Pracownicy(DataTable t)
		{
			return new XElement("Pracownicy", t.Rows.Cast<DataRow>().Select(Pracownik));
		}

		static XElement Pracownik(DataRow r)
		{
			return new XElement("Pracownik", PolaPracownika.Select(f => new XElement(f, Tekst(r[Kolumna(f)]))));
		}

		// A list of rights: its root and item elements, the kind kept in SYNORIX_PRAWA and the item's
		// element that holds the value.
		class RodzajListy { public string Korzen, Pozycja, Rodzaj, Pole; public bool Daty, Dostep; }
		static readonly RodzajListy ListaAplikacji = new RodzajListy { Korzen = "ListaPrawDoAplikacji", Pozycja = "PrawoDoAplikacji", Rodzaj = "APLIKACJA", Pole = "IuAplikacji", Daty = true };
		static readonly RodzajListy ListaMpz = new RodzajListy { Korzen = "ListaPrawMpz", Pozycja = "PrawoMpz", Rodzaj = "MPZ", Pole = "Mpz", Daty = true };
		static readonly RodzajListy ListaGrup = new RodzajListy { Korzen = "ListaGrupUprawnienPracownika", Pozycja = "GrupaUprawnienPracownika", Rodzaj = "GRUPA", Pole = "IuGrupyUprawnien", Daty = true };
		static readonly RodzajListy ListaPrawa = new RodzajListy { Korzen = "PrawaPracownika", Pozycja = "Prawo", Rodzaj = "PROGRAM", Pole = "IuProgramu", Dostep = true };

		static XElement PrawaPobierz(MySqlConnection db, RodzajListy l, string iuPracownika, string iuFirmy)
		{
			PracownikPobierz(db, iuPracownika);
			DataTable t = Tabela(db, "SELECT p.WARTOSC, p.DOSTEP, p.DATA_OD, p.DATA_DO FROM SYNORIX_PRAWA p WHERE p.IU_PRACOWNIKA = @iu AND p.IU_FIRMY = @firma AND p.RODZAJ = @rodzaj ORDER BY p.ID",
				"@iu", iuPracownika, "@firma", iuFirmy, "@rodzaj", l.Rodzaj);
			var korzen = new XElement(l.Korzen);
			if (l.Dostep) korzen.Add(new XElement("IuPracownika", iuPracownika));
			foreach (DataRow r in t.Rows)
			{
				var e = new XElement(l.Pozycja, new XElement(l.Pole, Tekst(r["WARTOSC"])));
				if (l.Dostep) e.Add(new XElement("Dostep", Tekst(r["DOSTEP"])));
				if (l.Daty) e.Add(new XElement("DataOd", Tekst(r["DATA_OD"])), new XElement("DataDo", Tekst(r["DATA_DO"])));
				korzen.Add(e);
			}
			return korzen;
		}

		// Saving a list replaces the employee's rights of that kind in that company with the list's items.
		static XElement PrawaZapisz(MySqlConnection db, RodzajListy l, string iuPracownika, string iuFirmy, XElement dane)
		{
			PracownikPobierz(db, iuPracownika);
			using (var tr = db.BeginTransaction())
			{
				Zapisz(db, tr, "DELETE FROM SYNORIX_PRAWA WHERE IU_PRACOWNIKA = @iu AND IU_FIRMY = @firma AND RODZAJ = @rodzaj",
					"@iu", iuPracownika, "@firma", iuFirmy, "@rodzaj", l.Rodzaj);
				foreach (var e in dane.Elements().Where(e => e.Element(l.Pole) != null))
				{
					if (e.Element(l.Pole).Value.Trim() == "")
						throw new BladMetody(3, "Pozycja listy " + l.Korzen + " bez " + l.Pole);
					Zapisz(db, tr, "INSERT INTO SYNORIX_PRAWA (IU_PRACOWNIKA, IU_FIRMY, RODZAJ, WARTOSC, DOSTEP, DATA_OD, DATA_DO) VALUES (@iu, @firma, @rodzaj, @wartosc, @dostep, @od, @do)",
						"@iu", iuPracownika, "@firma", iuFirmy, "@rodzaj", l.Rodzaj, "@wartosc", e.Element(l.Pole).Value.Trim(),
						"@dostep", (string)e.Element("Dostep"), "@od", (string)e.Element("DataOd"), "@do", (string)e.Element("DataDo"));
				}
				tr.Commit();
			}
			return null;
		}

		static XElement MiastaWyszukaj(MySqlConnection db, Dictionary<string, string> p)
		{
			return Lista("Miasta", "Miasto", Tabela(db, "SELECT m.IU_MIASTA, m.NAZWA_MIASTA, m.KOD_POCZTOWY, m.NAZWA_POCZTY, m.IU_GMINY, m.NAZWA_GMINY, m.NAZWA_POWIATU, m.NAZWA_WOJEWODZTWA FROM SYNORIX_MIASTA m"
				+ " WHERE (@kod = '' OR m.KOD_POCZTOWY = @kod) AND (@miasto = '' OR m.NAZWA_MIASTA LIKE CONCAT(@miasto, '%')) AND (@woj = '' OR m.NAZWA_WOJEWODZTWA = @woj) ORDER BY m.NAZWA_MIASTA",
				"@kod", Wartosc(p, "KodPocztowy").Trim(), "@miasto", Wartosc(p, "NazwaMiasta").Trim(), "@woj", Wartosc(p, "NazwaWojewodztwa").Trim()));
		}

		static XElement MiastaUliceWyszukaj(MySqlConnection db, Dictionary<string, string> p)
		{
			return Lista("MiastaLista", "MiastoUlica", Tabela(db, "SELECT m.IU_MIASTA, m.NAZWA_MIASTA, COALESCE(u.KOD_POCZTOWY, m.KOD_POCZTOWY) AS KOD_POCZTOWY, m.NAZWA_POCZTY, m.IU_GMINY, m.NAZWA_GMINY, m.NAZWA_POWIATU, m.NAZWA_WOJEWODZTWA, u.IU_ULICY, u.NAZWA_ULICY"
				+ " FROM SYNORIX_MIASTA m LEFT JOIN SYNORIX_ULICE u ON u.IU_MIASTA = m.IU_MIASTA"
				+ " WHERE (@kod = '' OR COALESCE(u.KOD_POCZTOWY, m.KOD_POCZTOWY) = @kod) AND (@miasto = '' OR m.NAZWA_MIASTA LIKE CONCAT(@miasto, '%'))"
				+ " AND (@gmina = '' OR m.NAZWA_GMINY = @gmina) AND (@powiat = '' OR m.NAZWA_POWIATU = @powiat) AND (@woj = '' OR m.NAZWA_WOJEWODZTWA = @woj)"
				+ " AND (@ulica = '' OR u.NAZWA_ULICY LIKE CONCAT(@ulica, '%')) ORDER BY m.NAZWA_MIASTA, u.NAZWA_ULICY",
				"@kod", Wartosc(p, "KodPocztowy").Trim(), "@miasto", Wartosc(p, "NazwaMiasta").Trim(), "@gmina", Wartosc(p, "NazwaGminy").Trim(),
				"@powiat", Wartosc(p, "NazwaPowiatu").Trim(), "@woj", Wartosc(p, "NazwaWojewodztwa").Trim(), "@ulica", Wartosc(p, "NazwaUlicy").Trim()));
		}

		static XElement SzkoleniePobierz(MySqlConnection db, string login)
		{
			DataTable t = Tabela(db, "SELECT s.IU_FIRMY, s.KOMUNIKAT FROM SYNORIX_SZKOLENIA_PBI s WHERE s.LOGIN = @login ORDER BY s.IU_FIRMY", "@login", login);
			return new XElement("Szkolenie", new XElement("Login", login), Lista("Firmy", "Firma", t));
		}

		// The file is kept only when its CRC32 matches the one the caller computed.
		static XElement PotwierdzModyfikacje(MySqlConnection db, Dictionary<string, string> p, byte[] plik)
		{
			string iuHist = Wymagany(p, "IuHistKth");
			if (plik == null || plik.Length == 0)
				throw new BladMetody(3, "Nie przesłano pliku");
			string crc = Crc32(plik);
			if (!string.Equals(crc, Wartosc(p, "Crc32").Trim(), StringComparison.OrdinalIgnoreCase))
				throw new BladMetody(5, "Suma kontrolna pliku (" + crc + ") nie zgadza się z podaną (" + Wartosc(p, "Crc32") + ")");
			string iu = Guid.NewGuid().ToString();
			Zapisz(db, "INSERT INTO SYNORIX_PLIKI (IU_PLIKU, IU_HIST_KTH, NAZWA_PLIKU, CRC32, PLIK) VALUES (@iu, @hist, @nazwa, @crc, @plik)",
				"@iu", iu, "@hist", iuHist, "@nazwa", Wartosc(p, "NazwaPliku"), "@crc", crc, "@plik", plik);
			return new XElement("PlikInfo", new XElement("IuPlikuSynorix", iu), new XElement("NazwaPliku", Wartosc(p, "NazwaPliku")), new XElement("Crc32", crc));
		}

		static string Crc32(byte[] dane)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in dane)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (~crc).ToString("X8");
		}

		// A list of rows as XML: each column becomes an element named in the object's way (IU_MIASTA: IuMiasta).
		static XElement Lista(string korzen, string pozycja, DataTable t)
		{
			return new XElement(korzen, t.Rows.Cast<DataRow>().Select(r =>
				new XElement(pozycja, t.Columns.Cast<DataColumn>().Select(c => new XElement(Pole(c.ColumnName), Tekst(r[c]))))));
		}

		static string Kolumna(string pole)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < pole.Length; i++)
			{
				if (i > 0 && char.IsUpper(pole[i])) sb.Append('_');
				sb.Append(char.ToUpperInvariant(pole[i]));
			}
			return sb.ToString();
		}

		static string Pole(string kolumna)
		{
			return string.Concat(kolumna.Split('_').Select(s => s.Length == 0 ? "" : s.Substring(0, 1) + s.Substring(1).ToLowerInvariant()));
		}

		static string Tekst(object v)
		{
			return v == null || v == DBNull.Value ? "" : v.ToString();
		}

		static string Wartosc(Dictionary<string, string> p, string nazwa)
		{
			string v;
			return p.TryGetValue(nazwa, out v) && v != null ? v : "";
		}

		static string Wymagany(Dictionary<string, string> p, string nazwa)
		{
			if (Wartosc(p, nazwa).Trim() == "")
				throw new BladMetody(3, "Brak parametru " + nazwa);
			return Wartosc(p, nazwa).Trim();
		}

		static XElement Wymagane(XElement dane)
		{
			if (dane == null)
				throw new BladMetody(3, "Brak danych metody");
			return dane;
		}

		static MySqlCommand Polecenie(MySqlConnection db, MySqlTransaction tr, string sql, object[] arg)
		{
			var cmd = new MySqlCommand(sql, db, tr);
			for (int i = 0; i + 1 < arg.Length; i += 2)
				cmd.Parameters.AddWithValue((string)arg[i], arg[i + 1] ?? DBNull.Value);
			return cmd;
		}

		static DataTable Tabela(MySqlConnection db, string sql, params object[] arg)
		{
			var t = new DataTable();
			using (var r = Polecenie(db, null, sql, arg).ExecuteReader())
				t.Load(r);
			return t;
		}

		static void Zapisz(MySqlConnection db, string sql, params object[] arg)
		{
			Polecenie(db, null, sql, arg).ExecuteNonQuery();
		}

		static void Zapisz(MySqlConnection db, MySqlTransaction tr, string sql, params object[] arg)
		{
			Polecenie(db, tr, sql, arg).ExecuteNonQuery();
		}
	}
}
