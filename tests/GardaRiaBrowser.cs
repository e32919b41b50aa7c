using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// A browser for the GardaRia intranet (./start.sh gardaria, http://127.0.0.1:8082/): keeps the cookies and the
/// last page, posts the page's form back with its hidden fields, logs in on the login page and chooses a company
/// on KOLKaP/WyborFirmy.aspx as a user would. For the tests of every GardaRia area.
/// </summary>
public class GardaRiaPrzegladarka {
	public const string Adres = "http://127.0.0.1:8082/";
	readonly CookieContainer ciasteczka = new CookieContainer();
	public string Strona = "";
	public int Kod;
	public string Przekierowanie;

	public string Otworz(string sciezka) { return Wyslij(sciezka, null); }

	/// <summary>The last page's form posted to the path: its hidden fields, then the given name - value pairs.</summary>
	public string Odeslij(string sciezka, params string[] pola) {
		var dane = new Dictionary<string, string>();
		foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			dane[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
		for (int i = 0; i + 1 < pola.Length; i += 2) dane[pola[i]] = pola[i + 1];
		var tresc = new StringBuilder();
		foreach (var p in dane)
			tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
		return Wyslij(sciezka, tresc.ToString());
	}

	/// <summary>Sends once more when Mono's runtime fails the request with its own thread-abort fault (a page that
	/// neither ends nor redirects answers 500 'Unable to reset abort'), which is not the program's.</summary>
	string Wyslij(string sciezka, string tresc) {
		string strona = WyslijRaz(sciezka, tresc);
		return Kod == 500 && strona.Contains("Unable to reset abort because no abort was requested") ? WyslijRaz(sciezka, tresc) : strona;
	}

	string WyslijRaz(string sciezka, string tresc) {
		var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
		zadanie.CookieContainer = ciasteczka;
		zadanie.AllowAutoRedirect = false;
		zadanie.Timeout = 120000;
		if (tresc != null) {
			zadanie.Method = "POST";
			zadanie.ContentType = "application/x-www-form-urlencoded";
			var bajty = Encoding.UTF8.GetBytes(tresc);
			using (var s = zadanie.GetRequestStream()) s.Write(bajty, 0, bajty.Length);
		}
		HttpWebResponse odpowiedz;
		try {
			odpowiedz = (HttpWebResponse)zadanie.GetResponse();
		} catch (WebException e) when (e.Response != null) {
			odpowiedz = (HttpWebResponse)e.Response;
		}
		using (odpowiedz)
		using (var r = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8)) {
			Kod = (int)odpowiedz.StatusCode;
			Przekierowanie = odpowiedz.Headers["Location"];
			Strona = r.ReadToEnd();
			return Strona;
		}
	}

	/// <summary>The session cookie emptied while the login's stays, as a restart of the program loses the session.</summary>
	public void BezSesji() { ciasteczka.Add(new Uri(Adres), new Cookie("ASP.NET_SessionId", "")); }

	/// <summary>Login page: login and password posted back (302 to the company choice when they are right).</summary>
	public string Zaloguj(string login, string haslo) {
		Otworz("Login.aspx");
		return Odeslij("Login.aspx", "tbLogin", login, "tbHaslo", haslo, "btnZaloguj", "Zaloguj");
	}

	/// <summary>Logged in: the company chosen on WyborFirmy and 'Dalej' pressed (302 to the frames when it goes through).</summary>
	public void WybierzFirme(string firma) {
		Otworz("KOLKaP/WyborFirmy.aspx");
		Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", firma, "__EVENTTARGET", "ddlFirma");
		Odeslij("KOLKaP/WyborFirmy.aspx", "ddlFirma", firma, "btnDalej.x", "5", "btnDalej.y", "5");
	}

	/// <summary>The text of the last page's element with the id (for messages).</summary>
	public string Tekst(string id) {
		int i = Strona.IndexOf("id=\"" + id + "\"");
		return i < 0 ? "" : Regex.Replace(Strona.Substring(i, Math.Min(600, Strona.Length - i)), "<[^>]*>", " ");
	}
}
