using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The ePaski portal (003) as served by ./start.sh epaski on port 8083.</summary>
public class EPaskiTests {
	const string Adres = "http://127.0.0.1:8083/";

	/// <summary>One browser: keeps the cookies (session, forms ticket) and the last page's hidden fields.</summary>
	class Przegladarka {
		readonly CookieContainer ciasteczka = new CookieContainer();
		public string Strona = "";
		public int Kod;
		public string Przekierowanie;

		public string Pobierz(string sciezka) {
			return Wyslij(sciezka, null);
		}

		/// <summary>Posts the page's form back with the given fields on top of its hidden ones.</summary>
		public string Odeslij(string sciezka, IDictionary<string, string> pola) {
			var wszystkie = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Strona, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				wszystkie[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			foreach (var p in pola)
				wszystkie[p.Key] = p.Value;
			var tresc = new StringBuilder();
			foreach (var p in wszystkie)
				tresc.Append(tresc.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value));
			return Wyslij(sciezka, tresc.ToString());
		}

		string Wyslij(string sciezka, string tresc) {
			var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
			zadanie.CookieContainer = ciasteczka;
			zadanie.AllowAutoRedirect = false;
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
			}
			return Strona;
		}
	}

	static string BladLogowania(string login, string haslo) {
		var b = new Przegladarka();
		b.Pobierz("Login.aspx");
		b.Odeslij("Login.aspx", new Dictionary<string, string> { { "tbLogin", login }, { "tbPasswd", haslo }, { "btnLogin.x", "5" }, { "btnLogin.y", "5" } });
		Assert.Equal(200, b.Kod);
		var m = Regex.Match(b.Strona, "<span id=\"lblError\">(.*?)</span>\\s*$", RegexOptions.Singleline | RegexOptions.Multiline);
		Assert.True(m.Success, b.Strona);
		return m.Groups[1].Value;
	}

	[Fact]
	public void LoginPageRenders() {
		var b = new Przegladarka();
		var strona = b.Pobierz("Login.aspx");
		Assert.Equal(200, b.Kod);
		Assert.Contains("name=\"tbLogin\"", strona);
		Assert.Contains("type=\"password\" name=\"tbPasswd\"", strona);
		Assert.Contains("name=\"btnLogin\"", strona);
	}

	[Fact]
	public void StartPageLeadsToLogin() {
		var b = new Przegladarka();
		b.Pobierz("Default.aspx");
		Assert.Equal(302, b.Kod);
		Assert.EndsWith("/Login.aspx", b.Przekierowanie);
	}

	[Fact]
	public void EmptyLoginIsRefused() {
		Assert.Contains("Nie wprowadziłeś nazwy użytkownika", BladLogowania("", ""));
	}

	[Fact]
	public void EmptyPasswordIsRefused() {
		Assert.Contains("Nie wprowadziłeś hasła", BladLogowania("jan.kowalski", ""));
	}

	[Fact]
	public void ForgottenPasswordShowsWhereToChangeIt() {
		var b = new Przegladarka();
		b.Pobierz("Login.aspx");
		b.Odeslij("Login.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lbZapomnialesHaslo" }, { "__EVENTARGUMENT", "" } });
		Assert.Equal(200, b.Kod);
		Assert.Contains("Aby odzyskać lub zmienić hasło należy wejść na stronę", b.Strona);
	}

	[Theory]
	[InlineData("Paski.aspx")]
	[InlineData("Pity.aspx")]
	[InlineData("DaneDoPit.aspx")]
	[InlineData("Oswiadczenia.aspx")]
	[InlineData("ZmianaHaslaZENDERIO.aspx")]
	public void PagesAskForLoginFirst(string strona) {
		var b = new Przegladarka();
		b.Pobierz(strona);
		Assert.Equal(302, b.Kod);
		Assert.Contains("Login.aspx", b.Przekierowanie);
	}
}
