/*
 * Checks the web services of a locally started server over plain HTTP, with no client proxies.
 * Pobierz fetches a service's WSDL with a GET request, and the tests look for the operations they
 * expect in it. Soap hand-builds a SOAP 1.1 envelope, posts it and returns the answer as text,
 * fault bodies included, so tests can match both results and error messages. Parametry turns
 * name–value pairs into the escaped parameter list that the LDAP service's Wykonaj method takes as
 * a string.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

/// <summary>The brineBex web services (004) as served by ./start.sh brinebex on port 8084.</summary>
public class BrineBexTests {
	/// <summary>
	/// Base address for every request; each helper appends the service path (and ?wsdl for
	/// descriptions) to it.
	/// </summary>
	const string Adres = "http://127.0.0.1:8084/";

	static string Pobierz(string sciezka) {
		var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
		// Two minutes, because the first call to a service can be slow to answer.
		zadanie.Timeout = 120000;
		// GetResponse throws a WebException for an HTTP error status, and this helper does not
		// catch it, so a missing WSDL fails the test at this point.
		using (var odpowiedz = (HttpWebResponse)zadanie.GetResponse())
		using (var czytnik = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8))
			return czytnik.ReadToEnd();
	}

	/// <summary>A SOAP 1.1 call of a method of the service; the answer's envelope as text.</summary>
	static string Soap(string sciezka, string przestrzen, string metoda, string parametry) {
		// The method element carries the service namespace as its default namespace, and parametry
		// is inserted raw, so callers must pass well-formed XML for the method's arguments.
		string koperta = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
			"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
			"<" + metoda + " xmlns=\"" + przestrzen + "\">" + parametry + "</" + metoda + ">" +
			"</soap:Body></soap:Envelope>";
		var zadanie = (HttpWebRequest)WebRequest.Create(Adres + sciezka);
		zadanie.Method = "POST";
		zadanie.Timeout = 120000;
		zadanie.ContentType = "text/xml; charset=utf-8";
		// The SOAPAction joins the namespace and the method name with a slash unless the namespace
		// already ends in one. For example, "LDAP_WS" and "TestPolaczenia" give
		// "LDAP_WS/TestPolaczenia".
		zadanie.Headers.Add("SOAPAction", "\"" + przestrzen + (przestrzen.EndsWith("/") ? "" : "/") + metoda + "\"");
		byte[] tresc = Encoding.UTF8.GetBytes(koperta);
		using (var strumien = zadanie.GetRequestStream())
			strumien.Write(tresc, 0, tresc.Length);
		try {
			using (var odpowiedz = (HttpWebResponse)zadanie.GetResponse())
			using (var czytnik = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8))
				return czytnik.ReadToEnd();
		} catch (WebException e) when (e.Response != null) {
			using (var czytnik = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
				return czytnik.ReadToEnd();
		}
	}

	[Fact]
	public void ZenderioCyrolorWsdlPodajeDanePracownikow() {
		string wsdl = Pobierz("ZENDERIOCyrolorWebService.asmx?wsdl");
		Assert.Contains("wsdl:definitions", wsdl);
		Assert.Contains("name=\"DanePracownikow\"", wsdl);
	}

	[Fact]
	public void DanePracownikowBezFirmyOdmawia() {
		string odpowiedz = Soap("ZENDERIOCyrolorWebService.asmx", "urn:ZENDERIOCyrolorWebService", "DanePracownikow",
			"<idAplikacji>00000000-0000-0000-0000-000000000001</idAplikacji><hasloAplikacji>x</hasloAplikacji><idFirmy></idFirmy>");
		// A result code of 1 together with the message shows the call was refused because idFirmy
		// was empty.
		Assert.Contains("<DanePracownikowResult>1</DanePracownikowResult>", odpowiedz);
		Assert.Contains("Nie podano idFirmy", odpowiedz);
	}
	[Fact]
	public void IkpEZadaniaWsdlPodajeListeZadan() {
		string wsdl = Pobierz("IKPeZadaniaWebService.asmx?wsdl");
		Assert.Contains("wsdl:definitions", wsdl);
		Assert.Contains("name=\"eZadaniaListaZadan\"", wsdl);
	}

	[Fact]
	public void ListaZadanBezNaglowkaSoapOdmawia() {
		// The envelope carries no soap:Header, and the service answers with a client fault rather
		// than a result.
		string odpowiedz = Soap("IKPeZadaniaWebService.asmx", "urn:IKPeZadaniaWebService", "eZadaniaListaZadan", "<Parametry></Parametry>");
		Assert.Contains("soap:Client", odpowiedz);
		Assert.Contains("Brak nagłówka SOAP", odpowiedz);
	}
	[Fact]
	public void LdapWebServiceWsdlPodajeWykonajITestPolaczenia() {
		string wsdl = Pobierz("LDAP_WS/LDAP_WebService.asmx?wsdl");
		Assert.Contains("name=\"Wykonaj\"", wsdl);
		Assert.Contains("name=\"TestPolaczenia\"", wsdl);
	}

	[Fact]
	public void TestPolaczeniaZwracaPodanyTekst() {
		// Polish diacritics check that UTF-8 survives both directions of the round trip.
		string odpowiedz = Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "TestPolaczenia", "<text>Zażółć gęślą jaźń 42</text>");
		Assert.Contains("<TestPolaczeniaResult>Zażółć gęślą jaźń 42</TestPolaczeniaResult>", odpowiedz);
	}

	/// <summary>Parametry metody Wykonaj jako lista par nazwa - wartość (ParametryMetody).</summary>
	static string Parametry(params string[] pary) {
		// Entries are read in pairs, name then value. An odd count makes pary[i + 1] throw
		// IndexOutOfRangeException.
		var xml = new StringBuilder("<ParametryMetody>");
		for (int i = 0; i < pary.Length; i += 2)
			xml.Append("<ParametrMetody><Nazwa>" + pary[i] + "</Nazwa><Wartosc>" + pary[i + 1] + "</Wartosc></ParametrMetody>");
		// SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities, so the whole
		// list travels as the text of the parametry element rather than as nested XML.
		return System.Security.SecurityElement.Escape(xml.Append("</ParametryMetody>").ToString());
	}

	[Fact]
	public void WykonajDlaFirmyBezKonfiguracjiOdmawia() {
		string odpowiedz = Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "Wykonaj",
			"<parametry>" + Parametry("idAplikacji", "11111111-2222-3333-4444-555555555555", "haslo", "x", "nazwaMetody", "ZaswiadczenieOUbezpieczeniu",
				"idFirmy", "99999999-9999-9999-9999-999999999999", "idPracownika", "88888888-8888-8888-8888-888888888888") + "</parametry><deneWejscioweXml></deneWejscioweXml>");
		Assert.Contains("<WykonajResult>1</WykonajResult>", odpowiedz);
		Assert.Contains("Nie odnaleziono konfiguracji dla firmy o id: 99999999-9999-9999-9999-999999999999", odpowiedz);
	}

	[Fact]
	public void WykonajBezNazwyMetodyOdmawia() {
		string odpowiedz = Soap("LDAP_WS/LDAP_WebService.asmx", "LDAP_WS", "Wykonaj",
			"<parametry>" + Parametry("idAplikacji", "11111111-2222-3333-4444-555555555555", "haslo", "x") + "</parametry>");
		// No nazwaMetody is sent, so the call fails in parameter validation before any method
		// runs.
		Assert.Contains("<WykonajResult>1</WykonajResult>", odpowiedz);
		Assert.Contains("Błąd podczas sprawdznia poprawności parametrów", odpowiedz);
	}
}
