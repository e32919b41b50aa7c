using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The GardaRia intranet (002) as served by ./start.sh gardaria on port 8082.</summary>
public class GardaRiaTests {
	const string Adres = "http://127.0.0.1:8082/";

	/// <summary>Posts the login form back (with its hidden fields) and returns the answer.</summary>
	static string Zaloguj(string login, string haslo, out int kod, out string przekierowanie) {
		var ciasteczka = new CookieContainer();
		string strona = Wyslij(ciasteczka, "Login.aspx", null, out kod, out przekierowanie);
		var pola = new Dictionary<string, string>();
		foreach (Match m in Regex.Matches(strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			pola[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
		pola["tbLogin"] = login;
		pola["tbHaslo"] = haslo;
		pola["btnZaloguj"] = "Zaloguj";
		var tresc = new StringBuilder();
		foreach (var p in pola)
			tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
		return Wyslij(ciasteczka, "Login.aspx", tresc.ToString(), out kod, out przekierowanie);
	}

	static string Wyslij(CookieContainer ciasteczka, string sciezka, string tresc, out int kod, out string przekierowanie) {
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
			kod = (int)odpowiedz.StatusCode;
			przekierowanie = odpowiedz.Headers["Location"];
			return r.ReadToEnd();
		}
	}

	[Fact]
	public void StronaLogowaniaSieWyswietla() {
		int kod; string przekierowanie;
		string strona = Wyslij(new CookieContainer(), "Login.aspx", null, out kod, out przekierowanie);
		Assert.Equal(200, kod);
		Assert.Contains("name=\"tbLogin\"", strona);
		Assert.Contains("name=\"tbHaslo\"", strona);
	}

	[Fact]
	public void BezZalogowaniaStronaKierujeDoLogowania() {
		int kod; string przekierowanie;
		Wyslij(new CookieContainer(), "KOLKaP/WyborFirmy.aspx", null, out kod, out przekierowanie);
		Assert.Equal(302, kod);
		Assert.Contains("Login.aspx", przekierowanie);
	}

	[Fact]
	public void PustyLoginOdrzucony() {
		int kod; string przekierowanie;
		string strona = Zaloguj("", "", out kod, out przekierowanie);
		Assert.Equal(200, kod);
		Assert.Contains("Nie wprowadziłeś nazwy użytkownika", strona);
	}

	[Fact]
	public void KontoSpozaKataloguLdapOdrzucone() {
		// HR_TEST is a database account (db/00_konta.sql) with no LDAP entry: the LDAP way refuses it
		int kod; string przekierowanie;
		string strona = Zaloguj("HR_TEST", "zle-haslo", out kod, out przekierowanie);
		Assert.Equal(200, kod);
		Assert.Null(przekierowanie);
		Assert.Contains("niepoprawna nazwa użytkownika lub hasło", strona);
	}

	[Fact]
	public void NieznanyUzytkownikBazyOdrzucony() {
		int kod; string przekierowanie;
		string strona = Zaloguj("nieznany_uzytkownik", "zle-haslo", out kod, out przekierowanie);
		Assert.Equal(200, kod);
		Assert.Null(przekierowanie);
		Assert.Contains("Błąd sprawdzenia czy użytkownik zablokowany", strona);
	}
}
