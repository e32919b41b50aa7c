// Stand-in for the iST equipment register web service (namespace http://iST.WebService/Kadry/, Kadry.asmx), that
// 002 calls through its proxy STService.Kadry when a clearance form checks what equipment a leaving employee
// still holds. It answers the methods 002 calls, StanKartotekiUzytkownikaIlosc (how many fixed assets, their
// parts, pieces of equipment and protocol items a user holds) and StanKartotekiUzytkownikaLink (a link to the
// user's card, served by Kartoteka.ashx), from the IST_* tables of the database KADRY (db/30_uslugi.sql).
// Every call must carry the KadryNaglowek header with an account of IST_KONTA and the company's id.
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using MySqlConnector;

namespace IST
{
	[XmlType(Namespace = Kadry.NS)]
	[XmlRoot(Namespace = Kadry.NS, IsNullable = false)]
	public class KadryNaglowek : SoapHeader
	{
		public string login;
		public string haslo;
		public string idKthAltFirmy;
	}

	[XmlType(Namespace = Kadry.NS)]
	public class StanKartotekiUzytkownikaIloscParametry
	{
		public Guid IdKthAltUzytkownikaST;
	}

	[XmlType(Namespace = Kadry.NS)]
	public class StanKartotekiUzytkownikaIloscZENDERIO
	{
		public Guid IdKthAltFirmy;
		public int IloscSrodkowTrwalych;
		public int IloscElementowST;
		public int IloscWyposazenia;
		public int IloscElementowProtokolow;
	}

	[XmlType(Namespace = Kadry.NS)]
	public class StanKartotekiUzytkownikaIloscRezultat
	{
		public int NumerBledu;
		public string KomunikatBledu;
		public StanKartotekiUzytkownikaIloscZENDERIO[] StanKartotekiUzytkownikaIloscZENDERIOLista;
	}

	[XmlType(Namespace = Kadry.NS)]
	public class StanKartotekiUzytkownikaLinkParametry
	{
		public string LoginUzytkownikaST;
		public string IP;
		public Guid? IdKthAltPodwladnego;
	}

	[XmlType(Namespace = Kadry.NS)]
	public class ParametrStrony
	{
		public string Nazwa;
		public string Wartosc;
	}

	[XmlType(Namespace = Kadry.NS)]
	public class StanKartotekiUzytkownikaLinkRezultat
	{
		public int NumerBledu;
		public string KomunikatBledu;
		public string Strona;
		public ParametrStrony[] ParametryStrony;
	}

	[WebService(Namespace = Kadry.NS)]
	[WebServiceBinding(Name = "KadrySoap", Namespace = Kadry.NS)]
	public class Kadry : WebService
	{
		public const string NS = "http://iST.WebService/Kadry/";

		// Error numbers: 1 the account or company is wrong, 2 the user is not in the register, 3 the
		// subordinate is not in the register.
		public KadryNaglowek KadryNaglowekValue;

		[WebMethod]
		[SoapHeader("KadryNaglowekValue")]
		public StanKartotekiUzytkownikaIloscRezultat StanKartotekiUzytkownikaIlosc(StanKartotekiUzytkownikaIloscParametry parametry)
		{
			var rezultat = new StanKartotekiUzytkownikaIloscRezultat { KomunikatBledu = "" };
			using (var db = Polacz())
			{
				Guid firma;
				if (!Autoryzuj(db, out firma, out rezultat.KomunikatBledu))
				{
					rezultat.NumerBledu = 1;
					return rezultat;
				}
				if (Tabela(db, "SELECT 1 FROM IST_UZYTKOWNICY u WHERE u.ID_KTH_ALT = @u AND u.ID_KTH_ALT_FIRMY = @f",
					"@u", parametry.IdKthAltUzytkownikaST.ToString(), "@f", firma.ToString()).Rows.Count == 0)
				{
					rezultat.NumerBledu = 2;
					rezultat.KomunikatBledu = "Nie znaleziono użytkownika " + parametry.IdKthAltUzytkownikaST + " w iST";
					return rezultat;
				}
				DataTable t = Tabela(db, "SELECT e.RODZAJ, COUNT(*) AS ILE FROM IST_ELEMENTY e WHERE e.ID_KTH_ALT = @u AND e.ID_KTH_ALT_FIRMY = @f GROUP BY e.RODZAJ",
					"@u", parametry.IdKthAltUzytkownikaST.ToString(), "@f", firma.ToString());
				Func<string, int> ile = r => t.Rows.Cast<DataRow>().Where(w => w["RODZAJ"].ToString() == r).Select(w => Convert.ToInt32(w["ILE"])).Sum();
				rezultat.StanKartotekiUzytkownikaIloscZENDERIOLista = new[] { new StanKartotekiUzytkownikaIloscZENDERIO {
					IdKthAltFirmy = firma,
					IloscSrodkowTrwalych = ile("SRODEK_TRWALY"),
					IloscElementowST = ile("ELEMENT_ST"),
					IloscWyposazenia = ile("WYPOSAZENIE"),
					IloscElementowProtokolow = ile("ELEMENT_PROTOKOLU") } };
			}
			return rezultat;
		}

		// The link is recorded in IST_LINKI under a new token; Kartoteka.ashx shows the card for that token.
		[WebMethod]
		[SoapHeader("KadryNaglowekValue")]
		public StanKartotekiUzytkownikaLinkRezultat StanKartotekiUzytkownikaLink(StanKartotekiUzytkownikaLinkParametry parametry)
		{
			var rezultat = new StanKartotekiUzytkownikaLinkRezultat { KomunikatBledu = "" };
			using (var db = Polacz())
			{
				Guid firma;
				if (!Autoryzuj(db, out firma, out rezultat.KomunikatBledu))
				{
					rezultat.NumerBledu = 1;
					return rezultat;
				}
				if (Tabela(db, "SELECT 1 FROM IST_UZYTKOWNICY u WHERE u.LOGIN = @l AND u.ID_KTH_ALT_FIRMY = @f",
					"@l", parametry.LoginUzytkownikaST ?? "", "@f", firma.ToString()).Rows.Count == 0)
				{
					rezultat.NumerBledu = 2;
					rezultat.KomunikatBledu = "Nie znaleziono użytkownika " + parametry.LoginUzytkownikaST + " w iST";
					return rezultat;
				}
				if (parametry.IdKthAltPodwladnego.HasValue && Tabela(db, "SELECT 1 FROM IST_UZYTKOWNICY u WHERE u.ID_KTH_ALT = @u AND u.ID_KTH_ALT_FIRMY = @f",
					"@u", parametry.IdKthAltPodwladnego.Value.ToString(), "@f", firma.ToString()).Rows.Count == 0)
				{
					rezultat.NumerBledu = 3;
					rezultat.KomunikatBledu = "Nie znaleziono podwładnego " + parametry.IdKthAltPodwladnego + " w iST";
					return rezultat;
				}
				string token = Guid.NewGuid().ToString();
				Tabela(db, "INSERT INTO IST_LINKI (TOKEN, LOGIN, ID_KTH_ALT_FIRMY, ID_KTH_ALT_PODWLADNEGO, IP) VALUES (@t, @l, @f, @p, @ip)",
					"@t", token, "@l", parametry.LoginUzytkownikaST, "@f", firma.ToString(),
					"@p", parametry.IdKthAltPodwladnego.HasValue ? parametry.IdKthAltPodwladnego.Value.ToString() : null, "@ip", parametry.IP);
				HttpRequest r = HttpContext.Current.Request;
				rezultat.Strona = "http://" + r.Url.Host + ":" + (r.ServerVariables["SERVER_PORT"] ?? r.Url.Port.ToString()) + r.ApplicationPath.TrimEnd('/') + "/Kartoteka.ashx";
				rezultat.ParametryStrony = new[] { new ParametrStrony { Nazwa = "token", Wartosc = token } };
			}
			return rezultat;
		}

		bool Autoryzuj(MySqlConnection db, out Guid firma, out string blad)
		{
			firma = Guid.Empty;
			blad = "";
			if (KadryNaglowekValue == null || Tabela(db, "SELECT 1 FROM IST_KONTA k WHERE k.LOGIN = @l AND k.HASLO = @h",
				"@l", KadryNaglowekValue.login ?? "", "@h", KadryNaglowekValue.haslo ?? "").Rows.Count == 0)
				blad = "Nieprawidłowy login lub hasło usługi iST";
			else if (!Guid.TryParse(KadryNaglowekValue.idKthAltFirmy, out firma))
				blad = "Nieprawidłowy identyfikator firmy: " + KadryNaglowekValue.idKthAltFirmy;
			return blad == "";
		}

		public static MySqlConnection Polacz()
		{
			var db = new MySqlConnection(ConfigurationManager.AppSettings["KADRY"]);
			db.Open();
			return db;
		}

		public static DataTable Tabela(MySqlConnection db, string sql, params object[] arg)
		{
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i + 1 < arg.Length; i += 2)
				cmd.Parameters.AddWithValue((string)arg[i], arg[i + 1] ?? DBNull.Value);
			var t = new DataTable();
			using (var r = cmd.ExecuteReader())
				t.Load(r);
			return t;
		}
	}

	/// <summary>
	/// The user's card that a link from StanKartotekiUzytkownikaLink opens: the equipment held by the user
	/// (or by the subordinate the link was asked for), as a plain HTML table.
	/// </summary>
	public class Kartoteka : IHttpHandler
	{
		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext context)
		{
			using (var db = Kadry.Polacz())
			{
				DataTable link = Kadry.Tabela(db, "SELECT l.LOGIN, l.ID_KTH_ALT_FIRMY, l.ID_KTH_ALT_PODWLADNEGO FROM IST_LINKI l WHERE l.TOKEN = @t",
					"@t", context.Request.QueryString["token"] ?? "");
				if (link.Rows.Count == 0)
				{
					context.Response.StatusCode = 404;
					context.Response.Write("Nieznany link do kartoteki iST");
					return;
				}
				DataRow l = link.Rows[0];
				DataTable u = Kadry.Tabela(db, "SELECT u.ID_KTH_ALT, u.IMIE, u.NAZWISKO FROM IST_UZYTKOWNICY u WHERE u.ID_KTH_ALT_FIRMY = @f AND "
					+ (l["ID_KTH_ALT_PODWLADNEGO"] == DBNull.Value ? "u.LOGIN = @k" : "u.ID_KTH_ALT = @k"),
					"@f", l["ID_KTH_ALT_FIRMY"], "@k", l["ID_KTH_ALT_PODWLADNEGO"] == DBNull.Value ? l["LOGIN"] : l["ID_KTH_ALT_PODWLADNEGO"]);
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.Write("<html><body><h1>Kartoteka iST: " + HttpUtility.HtmlEncode(u.Rows[0]["IMIE"] + " " + u.Rows[0]["NAZWISKO"]) + "</h1>");
				context.Response.Write("<table border=\"1\"><tr><th>Rodzaj</th><th>Nazwa</th><th>Lokalizacja</th><th>Symbol</th><th>Numer</th><th>Data wydania</th></tr>");
				foreach (DataRow e in Kadry.Tabela(db, "SELECT e.RODZAJ, e.NAZWA, e.LOKALIZACJA, e.SYMBOL, e.NUMER, e.DATA_WYDANIA FROM IST_ELEMENTY e WHERE e.ID_KTH_ALT = @u AND e.ID_KTH_ALT_FIRMY = @f ORDER BY e.RODZAJ, e.NAZWA",
					"@u", u.Rows[0]["ID_KTH_ALT"], "@f", l["ID_KTH_ALT_FIRMY"]).Rows)
					context.Response.Write("<tr>" + string.Concat(e.ItemArray.Select(v => "<td>" + HttpUtility.HtmlEncode(Convert.ToString(v)) + "</td>")) + "</tr>");
				context.Response.Write("</table></body></html>");
			}
		}
	}
}
