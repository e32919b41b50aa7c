// Stand-in for the eDok (eDokumenty) public web service (namespace http://eDok.WebService/Public/,
// eDokWS_Public.asmx) that 002 calls to sign payroll lists. Execute(login, haslo, metoda, parametryXml) checks
// the user against the central user base (SYNORIX_PRACOWNICY: active, password as SHA-256) and runs the one
// method the code calls, SignDocument. It signs in the plainest way, and says so: it is no qualified
// electronic signature. It records the signer, the SHA-256 of the document and of the key in EDOK_PODPISY and
// returns the document with a PodpisEDok element that carries that record.
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using MySqlConnector;

namespace EDok
{
	public class Method_SignDocument
	{
		public string Document { get; set; }
		public string Key { get; set; }
	}

	public class Method_SignDocument_Result
	{
		public string SignedDocument { get; set; }
	}

	[WebService(Namespace = "http://eDok.WebService/Public/")]
	[WebServiceBinding(Name = "eDokWS_PublicSoap", Namespace = "http://eDok.WebService/Public/")]
	public class eDokWS_Public : WebService
	{
		public const string RodzajPodpisu = "podpis zwykły zastępczej usługi eDok (zapis w EDOK_PODPISY), nie podpis kwalifikowany";

		[WebMethod]
		public bool Execute(string login, string haslo, string metoda, string parametryXml, out string wynikXml, out string bladXml)
		{
			wynikXml = "";
			bladXml = "";
			try
			{
				using (var db = new MySqlConnection(ConfigurationManager.AppSettings["KADRY"]))
				{
					db.Open();
					var cmd = new MySqlCommand("SELECT p.CZY_AKTYWNY FROM SYNORIX_PRACOWNICY p WHERE p.LOGIN = @l AND p.HASLO = SHA2(@h, 256)", db);
					cmd.Parameters.AddWithValue("@l", login ?? "");
					cmd.Parameters.AddWithValue("@h", haslo ?? "");
					object aktywny = cmd.ExecuteScalar();
					if (aktywny == null || aktywny.ToString() != "T")
						return Blad(out bladXml, 1, aktywny == null ? "Niepoprawny login lub hasło" : "Konto użytkownika jest nieaktywne");
					if (metoda != "SignDocument")
						return Blad(out bladXml, 2, "Nieznana metoda: " + metoda);

					var m = (Method_SignDocument)new XmlSerializer(typeof(Method_SignDocument), "").Deserialize(new StringReader(parametryXml ?? ""));
					if (string.IsNullOrEmpty(m.Document))
						return Blad(out bladXml, 3, "Brak dokumentu do podpisania");
					if (string.IsNullOrEmpty(m.Key))
						return Blad(out bladXml, 3, "Brak klucza do podpisu");
					byte[] dokument = Convert.FromBase64String(m.Document);
					byte[] klucz = Convert.FromBase64String(m.Key);

					string idPodpisu = Guid.NewGuid().ToString();
					string skrot = Sha256(dokument);
					DateTime data = DateTime.Now;
					cmd = new MySqlCommand("INSERT INTO EDOK_PODPISY (ID_PODPISU, LOGIN, SKROT_DOKUMENTU, SKROT_KLUCZA, DATA_PODPISU) VALUES (@id, @l, @s, @k, @d)", db);
					cmd.Parameters.AddWithValue("@id", idPodpisu);
					cmd.Parameters.AddWithValue("@l", login);
					cmd.Parameters.AddWithValue("@s", skrot);
					cmd.Parameters.AddWithValue("@k", Sha256(klucz));
					cmd.Parameters.AddWithValue("@d", data);
					cmd.ExecuteNonQuery();

					var podpis = new XElement("PodpisEDok",
						new XAttribute("IdPodpisu", idPodpisu),
						new XAttribute("Podpisal", login),
						new XAttribute("Data", data.ToString("yyyy-MM-ddTHH:mm:ss")),
						new XAttribute("SkrotSHA256", skrot),
						new XAttribute("Rodzaj", RodzajPodpisu));
					string tekst = Encoding.UTF8.GetString(dokument);
					string podpisany;
					try
					{
						// A whole XML document gets the signature inside its root; anything else (a fragment, text) after its end.
						XDocument x = XDocument.Parse(tekst, LoadOptions.PreserveWhitespace);
						x.Root.Add(podpis);
						podpisany = x.Declaration != null ? x.Declaration + x.ToString(SaveOptions.DisableFormatting) : x.ToString(SaveOptions.DisableFormatting);
					}
					catch (XmlException)
					{
						podpisany = tekst + podpis.ToString(SaveOptions.DisableFormatting);
					}
					wynikXml = DoXml(new Method_SignDocument_Result { SignedDocument = Convert.ToBase64String(Encoding.UTF8.GetBytes(podpisany)) });
					return true;
				}
			}
			catch (Exception e)
			{
				return Blad(out bladXml, 9, e.Message);
			}
		}

		static bool Blad(out string bladXml, int kod, string opis)
		{
			bladXml = new XElement("Blad", new XElement("Kod", kod), new XElement("Opis", opis)).ToString(SaveOptions.DisableFormatting);
			return false;
		}

		static string Sha256(byte[] dane)
		{
			using (var sha = SHA256.Create())
				return BitConverter.ToString(sha.ComputeHash(dane)).Replace("-", "").ToLowerInvariant();
		}

		static string DoXml(object o)
		{
			var sb = new StringBuilder();
			using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				var ns = new XmlSerializerNamespaces();
				ns.Add("", "");
				new XmlSerializer(o.GetType(), "").Serialize(w, o, ns);
			}
			return sb.ToString();
		}
	}
}
