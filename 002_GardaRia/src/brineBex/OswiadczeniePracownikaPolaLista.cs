/*
 * Holds a sequence of statement field records, exchanges that sequence as XML with the service at
 * the ZENDERIO_URL setting, and renders it as HTML or ASP.NET controls. PobierzWs reads the fields
 * and returns them sorted by Sekwencja; ConvertFromIEnumerable turns that result back into a list
 * so the instance methods can run on it. ZapiszWs, UsunWs, UsunAllWs and ZatwierdzWs serialize the
 * whole list as the payload and take the record identifier from the first element. Every service
 * call builds the same parameter set from configuration and from HttpContext session keys, so it
 * needs a live request whose session has those keys. GenerujPolaHtml walks the fields in list
 * order, and GenerujHtml wraps its output in a standalone page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// When XmlSerializer handles this list, the root element is named
    /// OswiadczeniePracownikaPolaLista and each OswiadczeniePracownikaPola becomes a child element.
    /// The XmlDoObiekt call in PobierzWs reads responses back into this type.
    /// </summary>
    [XmlRoot("OswiadczeniePracownikaPolaLista")]
    public class OswiadczeniePracownikaPolaLista : List<OswiadczeniePracownikaPola>
    {
        #region webservice

        /// <summary>
        /// Sends no payload and gets the field records of one statement. idOswiadczeniaPracownika
        /// goes out as idUniwersalne and rodzaj goes out as poleSprawdzajace, with "ePaski" as the
        /// default. The result is a lazily ordered sequence, not an
        /// OswiadczeniePracownikaPolaLista, so pass it through ConvertFromIEnumerable before
        /// calling any instance method.
        /// </summary>
        public static IEnumerable<OswiadczeniePracownikaPola> PobierzWs(string idOswiadczeniaPracownika, string rodzaj="ePaski")
        {
            //sprawdz adress ws
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                // Without the URL setting no call can be made, so this fails before the password
                // is decrypted or the session is read.
                Exception ex = new Exception("Nie odnaleziono adresu webservice ZENDERIO");
                throw ex;
            }

            //czytanie parametrow z Web.config                
            string idAplikacji = "";
            string haslo = "";
            
            try
            {
                // The same fixed application identifier appears in each of the six service methods
                // here, so changing it means editing every copy.
                idAplikacji = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";

                // The ZENDERIO_PS setting holds the password in encrypted form, and
                // SzyfrowanieHasel.DeszyfrujHaslo turns it into the value that is sent. Any
                // failure, including a missing setting, is rethrown as a plain Exception that
                // carries only the original message text, so callers lose the original exception
                // type.
                haslo = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            // The parameter list tells the service which operation to run (nazwaMetody) and whose
            // data it concerns (firm, login, employee, session).
            ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", idAplikacji));
            parametryMetody.Add(new ParametrMetody("haslo", haslo));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPola"));

            // Each session value is read with ToString(). A missing key, or a call made outside a
            // request where HttpContext.Current is null, throws a NullReferenceException here.
            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));                
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));

            // The statement identifier is sent under the generic name idUniwersalne.
            parametryMetody.Add(new ParametrMetody("idUniwersalne", idOswiadczeniaPracownika));

            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            // rodzaj is passed through unchanged as poleSprawdzajace. The default "ePaski" applies
            // only when the caller omits the argument.
            parametryMetody.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            // The parameter list is serialized to one XML string, which becomes the first argument
            // of Wykonaj.
            string parametryMetodyXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), parametryMetody);

            OswiadczeniePracownikaPolaLista ret = new OswiadczeniePracownikaPolaLista();
            LDAPWebService zenderio = new LDAPWebService();
            // The same Timeout value of 60000 is set on the client in every method here.
            zenderio.Timeout = 60000;
            zenderio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
            string odpXML = "";
            string blad = "";
            try
            {
              // The second argument is the data payload. Reads pass null, while the write methods
              // pass the serialized list.
              zenderio.Wykonaj(parametryMetodyXml, null, out odpXML, out blad); // wykonanie metody
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            // Only an empty string counts as success. A null blad also differs from "", so it
            // raises "Błąd zendeRio: " with no further text.
            if (blad != "")
            {                
                throw new Exception("Błąd zendeRio: " + blad);
            }          
            try
            {
              // The response XML must have the root element declared on this class, or the
              // conversion fails and is reported with the message prefix used here.
              ret = (OswiadczeniePracownikaPolaLista)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(OswiadczeniePracownikaPolaLista), odpXML);
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + ex.Message.ToString());
            }
            // OrderBy is deferred, so sorting happens when the caller first enumerates the result.
            // It is a stable sort, so fields with equal Sekwencja keep their response order; for
            // example, Sekwencja 3, 1, 2 comes back as 1, 2, 3.
            return ret.OrderBy(o => o.Sekwencja);
        }

        /// <summary>
        /// Sends the whole list, serialized, under the operation name
        /// OswiadczeniePracownikaPolaZapisz. The list must hold at least one element because
        /// idUniwersalne is read from this[0]; an empty list throws ArgumentOutOfRangeException
        /// after the password has already been decrypted. Success returns true and every failure is
        /// an exception, so false is never returned.
        /// </summary>
        public bool ZapiszWs(string rodzaj="ePaski")
        {
            //sprawdz adress ws
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                Exception ex = new Exception("Nie odnaleziono adresu webservice ZENDERIO");
                throw ex;
            }
            
            //czytanie parametrow z Web.config                
            string idAplikacji = "";
            string haslo = "";

            try
            {
                idAplikacji = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";

                haslo = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {               
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            //czystka BOM i XML-a
            string xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            // Only the text from the first "<?" through the first "?>" that follows the check is
            // removed; anything before "<?" is kept. Worked example: for "<?a?><x/>", "<?" is at 0
            // and "?>" at 3, so the count is 3 - 0 + 2 = 5, which removes "<?a?>" and leaves
            // "<x/>".
            if (xml != null && xml.IndexOf("<?") >= 0 && xml.IndexOf("?>") > 0)
            {   // xml.IndexOf("?>") > 0 - czysci pierwszy tag <?xml>. Jak ma <?xml2> to nie czysci
                //deserializacja ginie jak w xml jest hedear (<?xml version="1.0" encoding="UTF-8"?>)
                //bez tego <?xml version="1.0" i encoding="UTF-8"?> wywala błąd podczas wywolania webserwisu zenderio "1. Znak '?' jest nieprawidłowy. Wiersz 1, pozycja 2. "
                xml = xml.Remove(xml.IndexOf("<?"), xml.IndexOf("?>") - xml.IndexOf("<?") + 2);
            }



            // The parameters match PobierzWs except for the operation name. The statement
            // identifier comes from the list itself rather than from an argument.
            ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", idAplikacji));
            parametryMetody.Add(new ParametrMetody("haslo", haslo));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPolaZapisz"));

            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));                
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));

            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            // Only the first element's IdOswiadczeniaPracownika is sent, so all elements are
            // assumed to belong to the same statement.
            parametryMetody.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            parametryMetody.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string parametryMetodyXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), parametryMetody);

            OswiadczeniePracownikaPolaLista ret = new OswiadczeniePracownikaPolaLista();
            LDAPWebService zenderio = new LDAPWebService();
            zenderio.Timeout = 60000;
            zenderio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
            string odpXML = "";
            string blad = "";
            try
            {
              // Unlike PobierzWs, this passes the cleaned list XML as the payload. The response
              // XML is not read; only blad decides success.
              zenderio.Wykonaj(parametryMetodyXml, xml, out odpXML, out blad); // wykonanie metody
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            if (blad != "")
            {               
                throw new Exception("Błąd zendeRio: " + blad);
            }

            // Reaching this line means blad was an empty string.
            return true;
        }

        /// <summary>
        /// Same flow as ZapiszWs, including the non-empty list requirement and the header
        /// stripping, but the service is asked to run OswiadczeniePracownikaPolaUsun with the whole
        /// list as payload.
        /// </summary>
        public bool UsunWs(string rodzaj="ePaski")
        {
            //sprawdz adress ws
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                Exception ex = new Exception("Nie odnaleziono adresu webservice ZENDERIO");
                throw ex;
            }

            //czytanie parametrow z Web.config                
            string idAplikacji = "";
            string haslo = "";

            try
            {
                idAplikacji = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";

                haslo = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {               
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            //czystka BOM i XML-a
            string xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            if (xml != null && xml.IndexOf("<?") >= 0 && xml.IndexOf("?>") > 0)
            {   // xml.IndexOf("?>") > 0 - czysci pierwszy tag <?xml>. Jak ma <?xml2> to nie czysci
                //deserializacja ginie jak w xml jest hedear (<?xml version="1.0" encoding="UTF-8"?>)
                //bez tego <?xml version="1.0" i encoding="UTF-8"?> wywala błąd podczas wywolania webserwisu zenderio "1. Znak '?' jest nieprawidłowy. Wiersz 1, pozycja 2. "
                xml = xml.Remove(xml.IndexOf("<?"), xml.IndexOf("?>") - xml.IndexOf("<?") + 2);
            }

            ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", idAplikacji));
            parametryMetody.Add(new ParametrMetody("haslo", haslo));
            // This operation name is the only difference from the request built in ZapiszWs.
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPolaUsun"));

            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));                
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));

            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            parametryMetody.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            parametryMetody.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string parametryMetodyXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), parametryMetody);

            OswiadczeniePracownikaPolaLista ret = new OswiadczeniePracownikaPolaLista();
            LDAPWebService zenderio = new LDAPWebService();
            zenderio.Timeout = 60000;
            zenderio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
            string odpXML = "";
            string blad = "";
            try
            {
              zenderio.Wykonaj(parametryMetodyXml, xml, out odpXML, out blad); // wykonanie metody
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            if (blad != "")
            {                
                throw new Exception("Błąd zendeRio: " + blad);
            }

            return true;
        }

        /// <summary>
        /// Same flow as UsunWs, but the operation name is OswiadczeniePracownikaUsun. The full list
        /// is still serialized and sent, and its first element supplies the identifier.
        /// </summary>
        public bool UsunAllWs(string rodzaj="ePaski")
        {
            //sprawdz adress ws
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                Exception ex = new Exception("Nie odnaleziono adresu webservice ZENDERIO");
                throw ex;
            }

            //czytanie parametrow z Web.config                
            string idAplikacji = "";
            string haslo = "";

            try
            {
                idAplikacji = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";

                haslo = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {               
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            //czystka BOM i XML-a
            string xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            if (xml != null && xml.IndexOf("<?") >= 0 && xml.IndexOf("?>") > 0)
            {   // xml.IndexOf("?>") > 0 - czysci pierwszy tag <?xml>. Jak ma <?xml2> to nie czysci
                //deserializacja ginie jak w xml jest hedear (<?xml version="1.0" encoding="UTF-8"?>)
                //bez tego <?xml version="1.0" i encoding="UTF-8"?> wywala błąd podczas wywolania webserwisu zenderio "1. Znak '?' jest nieprawidłowy. Wiersz 1, pozycja 2. "
                xml = xml.Remove(xml.IndexOf("<?"), xml.IndexOf("?>") - xml.IndexOf("<?") + 2);
            }


            ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", idAplikacji));
            parametryMetody.Add(new ParametrMetody("haslo", haslo));
            // This operation name lacks "Pola", unlike the one in UsunWs.
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaUsun"));

            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));                
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));

            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            parametryMetody.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            parametryMetody.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string parametryMetodyXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), parametryMetody);

            OswiadczeniePracownikaPolaLista ret = new OswiadczeniePracownikaPolaLista();
            LDAPWebService zenderio = new LDAPWebService();
            zenderio.Timeout = 60000;
            zenderio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
            string odpXML = "";
            string blad = "";
            try
            {
              zenderio.Wykonaj(parametryMetodyXml, xml, out odpXML, out blad); // wykonanie metody
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            if (blad != "")
            {                
                throw new Exception("Błąd zendeRio: " + blad);
            }

            return true;
        }

        /// <summary>
        /// Same flow as the other write methods, with the operation name
        /// OswiadczeniePracownikaZatwierdz. It returns true only when the service reports no error
        /// text.
        /// </summary>
        public bool ZatwierdzWs(string rodzaj="ePaski")
        {
            //sprawdz adress ws
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                Exception ex = new Exception("Nie odnaleziono adresu webservice ZENDERIO");
                throw ex;
            }

            //czytanie parametrow z Web.config                
            string idAplikacji = "";
            string haslo = "";

            try
            {
                idAplikacji = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";

                haslo = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            //czystka BOM i XML-a
            string xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), this, Encoding.UTF8);
            if (xml != null && xml.IndexOf("<?") >= 0 && xml.IndexOf("?>") > 0)
            {   // xml.IndexOf("?>") > 0 - czysci pierwszy tag <?xml>. Jak ma <?xml2> to nie czysci
                //deserializacja ginie jak w xml jest hedear (<?xml version="1.0" encoding="UTF-8"?>)
                //bez tego <?xml version="1.0" i encoding="UTF-8"?> wywala błąd podczas wywolania webserwisu zenderio "1. Znak '?' jest nieprawidłowy. Wiersz 1, pozycja 2. "
                xml = xml.Remove(xml.IndexOf("<?"), xml.IndexOf("?>") - xml.IndexOf("<?") + 2);
            }

            ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", idAplikacji));
            parametryMetody.Add(new ParametrMetody("haslo", haslo));
            // The list payload is sent with this operation as with the others, and the response
            // XML is ignored.
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaZatwierdz"));

            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));                
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));

            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            parametryMetody.Add(new ParametrMetody("idUniwersalne", this[0].IdOswiadczeniaPracownika));
            parametryMetody.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string parametryMetodyXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), parametryMetody);

            OswiadczeniePracownikaPolaLista ret = new OswiadczeniePracownikaPolaLista();
            LDAPWebService zenderio = new LDAPWebService();
            zenderio.Timeout = 60000;
            zenderio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
            string odpXML = "";
            string blad = "";
            try
            {
              zenderio.Wykonaj(parametryMetodyXml, xml, out odpXML, out blad); // wykonanie metody
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            if (blad != "")
            {               
                throw new Exception("Błąd zendeRio: " + blad);
            }

            return true;
        }

        #endregion webservice
        #region metody

        /// <summary>
        /// Builds a standalone XHTML page around the field markup. The jQuery, jQuery UI,
        /// corner-plugin and site CSS texts are embedded inline as given, not linked. wydruk
        /// centres the title and drops the orange border, and edycja and podgladSzablonu only pass
        /// through to GenerujPolaHtml.
        /// </summary>
        public string GenerujHtml(string jqueryTekst, string jqueryUiTekst, string jqueryUiCssTekst, string cornerTekst, string siteCssTekst, string nazwa, bool wydruk, bool edycja, bool podgladSzablonu)
        {
            PlaceHolder ph = null;
            // A null placeholder makes GenerujPolaHtml render its controls into a string.
            // addRadioList false makes radio fields plain input markup instead of a
            // RadioButtonList.
            string t = this.GenerujPolaHtml(ref ph, wydruk, false, edycja, podgladSzablonu);

            // The inline ready handler rounds the divWniosek corners and adds jQuery UI button
            // icons to elements whose id ends in btnPowrot, btnZapisz, btnOsobaAnuluj or
            // btnOsobaZapisz, and to the btnDodajOsobe and btnUsunOsobe classes. It also prepares
            // the closed modal dialog-form, sized 400 by 140.
            return "<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\"><html xmlns = \"http://www.w3.org/1999/xhtml\" xml: lang = \"en\" ><head runat = \"server\"><title></title><style type=\"text/css\">"
                    + siteCssTekst
                    + "</style><style type=\"text/css\">"
                    + jqueryUiCssTekst
                    + "</style><script type = \"text/javascript\">"
                    + jqueryTekst
                    + "</script><script type = \"text/javascript\" >"
                    + jqueryUiTekst
                    + "</script><script type = \"text/javascript\">"
                    + cornerTekst
                    + "</script><script type=\"text/javascript\">$(function() {"
                    + "$(\"#divWniosek\").corner(\"8px\");"
                    + "$(\"[id$=btnPowrot]\").button({ icons: { primary: 'ui-icon-arrowreturnthick-1-w' } });"
                    + "$(\"[id$=btnZapisz]\").button({ icons: { primary: 'ui-icon-check' } });"
                    + "$(\"[id$=btnOsobaAnuluj]\").button({ icons: { primary: 'ui-icon-cancel' } }); "
                    + "$(\"[id$=btnOsobaZapisz]\").button({ icons: { primary: 'ui-icon-check' } });"
                    + "$(\".btnDodajOsobe\").button({ icons: { primary: 'ui-icon-person' } });"
                    + "$(\".btnUsunOsobe\").button({ icons: { primary: 'ui-icon-trash' }, text: false, label: \"Usuń osobę\" });"
                    + "$(\"#dialog-form\").dialog({"
                    + "autoOpen: false,"
                    + "height: 140,"
                    + "width: 400,"
                    + "modal: true,"
                    + "position: \"center\""
                    + "});"
                    + "});</script><style type=\"text/css\">"
                    + (wydruk ? ".spanWniosekTitle {font-size: 12pt;font-weight: bold;position: relative;z-index: 100;text-align: center;display: block;background-color: white;}" :
                            ".spanWniosekTitle {font-size: 12pt;font-weight: bold;position: relative;z-index: 100;margin-left: 30px;background-color: white;padding-left: 10px;padding-right: 10px;}")
                    + "#divWniosek {"
                    + (wydruk ? "" : "border-width: 2px;")
                    + (wydruk ? "" : "border-color: orange;")
                    + (wydruk ? "" : "border-style: solid;")
                    + "padding: 10px;position: relative;top:-10px;}div#wrap_login {width: 600px;padding-left: 0px;padding-right: 0px;margin-left: auto;margin-right: auto;margin-top: 30px;margin-bottom: 0px;}.btnUsunOsobe {margin-left: 10px;font-size: 10px;}</style></head><body runat = \"server\" id = \"body\"><div style=\"clear: both;\"><span id=\"spanWniosekTitle\" class =\"spanWniosekTitle\"> "
                    + nazwa + " </span><div>&nbsp;</div><div id = \"divWniosek\"><div id = \"wrap_login\">" + t + "</div></div></div></body></html>";
        }

        /// <summary>
        /// Builds one table row per field in list order. Static markup goes into a StringBuilder,
        /// and each time a server control is added the buffer is first flushed into a Literal, so
        /// markup and controls appear in the placeholder in the right sequence. rbl and cntr carry
        /// the current radio group and list container from one field to the next, so grouping
        /// depends on grouped fields being adjacent in the list.
        /// </summary>
        public string GenerujPolaHtml(ref PlaceHolder ph, bool wydruk, bool addRadioList, bool edycja, bool podgladSzablonu)
        {
            // When the caller supplies a placeholder, controls go straight into it and the method
            // returns an empty string. Otherwise a private placeholder is rendered to HTML at the
            // end.
            PlaceHolder phElem = new PlaceHolder();
            if (ph != null)
            {
                phElem = ph;
            }

            StringBuilder lit = new StringBuilder();

            lit.AppendLine("<div>");
            lit.AppendLine("<table class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");

            RadioButtonList rbl = null;
            HtmlGenericControl cntr = null;

            // lastRodzaj lets the loop close the shared row once a run of radio fields ends.
            string lastRodzaj = "";
            foreach (OswiadczeniePracownikaPola o in this)
            {
                // On a printout unselected radio options are skipped entirely, so they do not
                // change lastRodzaj or open rows. A null or empty Wartosc counts as "N", so for
                // example Wartosc null is skipped and only "T" is printed.
                if (wydruk == true && o.RodzajKontrolki == "RADIOBUTTON")
                { // w wyszarodzie przeciążeń na wydruku będą wydrukowane tylko wybrane tresci lub komentarze
                    if (((string.IsNullOrEmpty(o.Wartosc) ? "N" : o.Wartosc) == "T") == false)
                    {
                        continue;
                    }
                }

                // Radio fields of one group share a single open cell, which is closed here,
                // followed by a spacer row, when the first non-radio field arrives.
                if (lastRodzaj == "RADIOBUTTON" && o.RodzajKontrolki != "RADIOBUTTON")
                { // po 'wypisaniu' radio buttonow
                    lit.AppendLine("</td></tr>");
                    lit.AppendLine("<tr><td>&nbsp;</td></tr>");
                }
                lastRodzaj = o.RodzajKontrolki;

                // List entries with a ContainerItemNumber live inside a container and get no row
                // of their own. A radio field opens a row only when it starts a new group, because
                // rbl.ID already matches for later options of the same group.
                if (string.IsNullOrEmpty(o.ContainerItemNumber))
                { //'wypisuj' tylko te, które nie mają numeru elementu listy
                    if (!(o.RodzajKontrolki == "RADIOBUTTON" && rbl != null && rbl.ID == ("rbl" + o.Grupa)))
                    {
                        lit.AppendLine("  <tr><td>");
                    }
                }
                string css = "";
                // A trailing semicolon is added only when missing. For example, FontSize "10pt"
                // and FontWeight "bold;" give "font-size:10pt;font-weight:bold;".
                css += string.IsNullOrWhiteSpace(o.FontSize) ? "" : "font-size:" + o.FontSize + (o.FontSize.EndsWith(";") ? "" : ";");
                css += string.IsNullOrWhiteSpace(o.FontWeight) ? "" : "font-weight:" + o.FontWeight + (o.FontWeight.EndsWith(";") ? "" : ";");

                // Multi-line text boxes stretch to the full width and numeric boxes are fixed at
                // 50px. Only the single-line TEXTBOX keeps its natural width.
                if (o.RodzajKontrolki == "TEXTBOX" && o.LiczbaLinii > 1)
                {
                    css += "width:100%;";
                }
                else if (o.RodzajKontrolki == "NUMERICBOX")
                {
                    css += "width:50px;";
                }

                // With no CSS at all the style attribute is left out, rather than being emitted
                // empty.
                string style = string.IsNullOrWhiteSpace(css) ? "" : "style=\"" + css + "\"";

                if (o.RodzajKontrolki == "LABEL")
                {
                    lit.AppendLine("<span " + style + " >");
                    lit.AppendLine(string.IsNullOrEmpty(o.Nazwa) ? "" : o.Nazwa);
                    lit.AppendLine("</span>");
                }
                else if (o.RodzajKontrolki == "RADIOBUTTON")
                {
                    // In this mode each group becomes one RadioButtonList with ID "rbl" + Grupa.
                    // For example, Grupa 2 gives "rbl2". A new list is started whenever the group
                    // differs from the previous radio's group.
                    if (addRadioList == true)
                    {
                        bool dodajRadioList = false;
                        if (rbl == null || rbl.ID != ("rbl" + o.Grupa))
                        {
                            rbl = new RadioButtonList();
                            rbl.ID = "rbl" + o.Grupa;
                            rbl.Attributes["style"] = css;
                            dodajRadioList = true;
                        }
                        // GrupaItemValue is shown as the text and Opis is the submitted value.
                        ListItem li = new ListItem(o.GrupaItemValue, o.Opis);
                        li.Attributes["style"] = css;
                        // == binds tighter than &, so the option is enabled only when Enabled is
                        // "T" and edycja is true.
                        li.Enabled = o.Enabled == "T" & edycja ? true : false;
                        li.Selected = (string.IsNullOrEmpty(o.Wartosc) ? "N" : o.Wartosc) == "T" ? true : false;
                        // ListItem equality compares text and value, so a second option with the
                        // same text and value is not added again.
                        if (!rbl.Items.Contains(li))
                        {
                            rbl.Items.Add(li);
                        }

                        // A new list is placed after the markup gathered so far and is followed by
                        // a spacer row. Options added later land in this same list object, which
                        // is already in the placeholder.
                        if (dodajRadioList)
                        {
                            Literal lt1 = new Literal();
                            lt1.Text = lit.ToString();
                            lit.Clear();
                            phElem.Controls.Add(lt1);

                            phElem.Controls.Add(rbl);

                            lit.AppendLine("  <tr><td>&nbsp;</td></tr>");// przerwa
                            Literal lt2 = new Literal();
                            lt2.Text = lit.ToString();
                            lit.Clear();
                            phElem.Controls.Add(lt2);
                        }
                    }
                    else
                    {
                        // Here rbl only tracks the current group for the row logic above and
                        // below. It is never added to the placeholder.
                        if (rbl == null || rbl.ID != ("rbl" + o.Grupa))
                        {
                            rbl = new RadioButtonList();
                            rbl.ID = "rbl" + o.Grupa;
                        }

                        Literal li = new Literal();
                        if (wydruk)
                        {
                            // Selected options print as a bullet line with the field's Nazwa.
                            if ((string.IsNullOrEmpty(o.Wartosc) ? "N" : o.Wartosc) == "T")
                            {
                                li.Text = "<span style=\"" + css + "\"> • " + o.Nazwa + "</span>";
                            }
                        }
                        else
                        {
                            // In screen mode each option becomes a raw radio input whose id and
                            // name are its IdPola. It is checked when Wartosc is "T" and disabled
                            // unless edycja is set.
                            li.Text = "<tr><td><span class=\"aspNetDisabled\" style=\"" + css + "\"><input id=\"" + o.IdPola + "\" type=\"radio\" name=\"" + o.IdPola + "\" value=\"" + o.Opis + ".\" " + ((string.IsNullOrEmpty(o.Wartosc) ? "N" : o.Wartosc) == "T" ? "checked=\"checked\" " : "") + (edycja ? "" : "disabled=\"disabled\"") + " /><label for=\"MainContent_rbl1_0\">" + o.Nazwa + "</label></span></td></tr>";
                        }

                        // Flushing only a non-empty buffer avoids adding empty Literals between
                        // consecutive radio options.
                        if (lit.Length > 0)
                        {
                            Literal lt1 = new Literal();
                            lt1.Text = lit.ToString();
                            lit.Clear();
                            phElem.Controls.Add(lt1);
                        }

                        phElem.Controls.Add(li);
                    }
                }
                else if (o.RodzajKontrolki == "LISTBUTTON")
                {
                    // A list button adds entries to a list: an anchor "btnBL" + Grupa followed by
                    // a container "divBL" + Grupa that later LISTCONTAINER entries attach to. The
                    // onclick handler is set only in edit mode.
                    HtmlAnchor btnDodajIt = new HtmlAnchor();
                    btnDodajIt.InnerText = o.Nazwa;
                    btnDodajIt.ID = "btnBL" + o.Grupa;

                    if (edycja == true)
                    {
                        btnDodajIt.Attributes["onclick"] = "showDialog();";
                    }
                    // The anchor is disabled when Enabled is not "T" or when neither edycja nor
                    // podgladSzablonu is set. For example, Enabled "T", edycja false and
                    // podgladSzablonu true leaves it enabled.
                    btnDodajIt.Disabled = !(o.Enabled == "T") || !(edycja | podgladSzablonu);

                    btnDodajIt.Attributes["style"] = css;
                    btnDodajIt.Attributes["class"] = "btnDodajOsobe";

                    // A parameterless HtmlGenericControl renders as a span. Storing it in cntr
                    // makes it the target for the following list entries.
                    HtmlGenericControl cnt = new HtmlGenericControl();
                    cnt.ID = "divBL" + o.Grupa;
                    cnt.Attributes["style"] = css;
                    cntr = cnt;

                    Literal lt1 = new Literal();
                    lt1.Text = lit.ToString();
                    lit.Clear();
                    phElem.Controls.Add(lt1);

                    // Outside edit and template preview the button is omitted, but the container
                    // is still added so existing entries can be shown.
                    if (edycja | podgladSzablonu) { phElem.Controls.Add(btnDodajIt); }

                    // The button's cell is closed and a new one opened, so the container sits in
                    // its own row.
                    lit.AppendLine("  </td></tr>");
                    lit.AppendLine("  <tr><td>");

                    Literal lt2 = new Literal();
                    lt2.Text = lit.ToString();
                    lit.Clear();
                    phElem.Controls.Add(lt2);

                    phElem.Controls.Add(cnt);
                }
                else if (o.RodzajKontrolki == "LISTCONTAINER")
                {
                    // A LISTCONTAINER without an item number is a header entry. It creates the
                    // container only when no container for the same group is current, for example
                    // when no LISTBUTTON came before it.
                    if (string.IsNullOrEmpty(o.ContainerItemNumber))
                    {
                        if (cntr == null || cntr.ID != ("divBL" + o.Grupa))
                        {
                            cntr = new HtmlGenericControl() { ID = "divBL" + o.Grupa, Attributes = { ["style"] = css } };

                            Literal lt1 = new Literal();
                            lt1.Text = lit.ToString();
                            lit.Clear();

                            phElem.Controls.Add(lt1);

                            phElem.Controls.Add(cntr);
                        }
                    }
                    else
                    {
                        // An entry with an item number becomes a div whose text is HTML-encoded,
                        // for example "2. abc". The div is appended to whichever container was
                        // created last, so such entries must follow a LISTBUTTON or header
                        // LISTCONTAINER, otherwise cntr is null and this throws.
                        HtmlGenericControl div = new HtmlGenericControl();
                        div.TagName = "div";
                        LiteralControl lit2 = new LiteralControl(HttpUtility.HtmlEncode(o.ContainerItemNumber + ". " + o.Wartosc));
                        div.Controls.Add(lit2);
                        if (edycja)
                        {
                            // In edit mode each entry gets a removal LinkButton whose ID combines
                            // group and item number, for example "btnUsunListItem3_2".
                            LinkButton btnUsunOsobe = new LinkButton();
                            btnUsunOsobe.ID = "btnUsunListItem" + o.Grupa + "_" + o.ContainerItemNumber;
                            btnUsunOsobe.Attributes["class"] = "btnUsunOsobe";
                            div.Controls.Add(btnUsunOsobe);
                        }

                        cntr.Controls.Add(div);
                    }
                }
                else if (o.RodzajKontrolki == "CHECKBOX")
                {
                    // A checkbox is enabled only when Enabled is "T" and edycja is set, and it is
                    // checked only when Wartosc is "T". Its ID is "cb" + IdPola.
                    CheckBox cb = new CheckBox();
                    cb.Text = o.Nazwa;
                    cb.Enabled = o.Enabled == "T" & edycja ? true : false;
                    cb.ID = "cb" + o.IdPola;
                    cb.Attributes["style"] = css;
                    cb.Checked = (string.IsNullOrEmpty(o.Wartosc) ? "N" : o.Wartosc) == "T" ? true : false;

                    Literal lt1 = new Literal();
                    lt1.Text = lit.ToString();
                    lit.Clear();
                    phElem.Controls.Add(lt1);

                    phElem.Controls.Add(cb);
                }
                else if (o.RodzajKontrolki == "TEXTBOX" || o.RodzajKontrolki == "NUMERICBOX")
                {
                    //przed textboxem dodawaj literał,
                    Literal lt1 = new Literal();
                    lt1.Text = lit.ToString();
                    lit.Clear();
                    phElem.Controls.Add(lt1);

                    if (wydruk)
                    {
                        // On a printout a Label replaces the input. An empty Wartosc falls back to
                        // Nazwa as shown text, while a present Wartosc is HTML-encoded.
                        Label tb = new Label();
                        tb.Text = (string.IsNullOrEmpty(o.Wartosc) ? o.Nazwa : HttpUtility.HtmlEncode(o.Wartosc));
                        tb.ID = "tb" + o.IdPola;
                        tb.Attributes["style"] = css;
                        phElem.Controls.Add(tb);
                    }
                    else
                    {
                        TextBox tb = new TextBox();
                        // With no stored value, Nazwa becomes the box's initial text.
                        tb.Text = (string.IsNullOrEmpty(o.Wartosc) ? o.Nazwa : o.Wartosc);
                        tb.Enabled = o.Enabled == "T" & edycja ? true : false;
                        tb.ID = "tb" + o.IdPola;
                        tb.Attributes["style"] = css;
                        if (o.LiczbaLinii > 1)
                        {
                            tb.TextMode = TextBoxMode.MultiLine;
                            tb.Rows = o.LiczbaLinii;
                        }
                        // This runs after the multi-line setting, so a NUMERICBOX with LiczbaLinii
                        // 3 keeps Rows 3 but ends in Number mode.
                        if (o.RodzajKontrolki == "NUMERICBOX")
                        {   // textbox z wymuszeniem wpisywania liczby
                            tb.TextMode = TextBoxMode.Number;
                        }
                        phElem.Controls.Add(tb);
                    }
                }

                // Closes the row with the same condition that opened it, so radio options of a
                // still-current group keep their shared cell open.
                if (string.IsNullOrEmpty(o.ContainerItemNumber))
                { //'wypisuj' tylko te, które nie mają numeru elementu listy
                    if (!(o.RodzajKontrolki == "RADIOBUTTON" && rbl != null && rbl.ID == ("rbl" + o.Grupa)))
                    {
                        lit.AppendLine("  </td></tr>");
                        lit.AppendLine("<tr><td>&nbsp;</td></tr>");
                    }
                }
            }
            // The remaining buffer, including the table end, always becomes the final Literal.
            lit.AppendLine("</table>");
            lit.AppendLine("</div>");

            Literal lt = new Literal();
            lt.Text = lit.ToString();
            phElem.Controls.Add(lt);

            if (ph == null)
            { // jak nie było placeholder to wyświetl jako html
                // Rendering the private placeholder produces the Literals' text and the server
                // controls' markup in the order they were added.
                System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter writer = new System.Web.UI.HtmlTextWriter(stringWriter);
                phElem.RenderControl(writer);
                return stringWriter.ToString();
            }

            // When the caller passed a placeholder, the result lives in its Controls collection
            // instead of the return value.
            return string.Empty;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the list during
        /// deserialization.
        /// </summary>
        public OswiadczeniePracownikaPolaLista()
        {
        }

        /// <summary>
        /// Enumerating pola once here runs any deferred work, such as the sort in PobierzWs, and
        /// copies the elements in that order. A null argument makes AddRange throw.
        /// </summary>
        public static OswiadczeniePracownikaPolaLista ConvertFromIEnumerable(IEnumerable<OswiadczeniePracownikaPola> pola)
        {
            OswiadczeniePracownikaPolaLista o = new OswiadczeniePracownikaPolaLista();
            o.AddRange(pola);
            return o;
        }

        /// <summary>
        /// Unlike PobierzWs, the employee identifier is an argument rather than a session value,
        /// the firm is also sent as idFirmyZENDERIO from the ID_FIRMY session key, and rodzaj has
        /// no default. The response string is returned as is, without conversion to objects.
        /// </summary>
        public static string PobierzPdfWs(string idOswiadczeniaPracownika, string idPracownika, string rodzaj)
        {
            //sprawdz adress ws
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                Exception ex = new Exception("Nie odnaleziono adresu webservice ZENDERIO");
                throw ex;
            }

            //czytanie parametrow z Web.config                
            string idAplikacji = "";
            string haslo = "";

            try
            {
                idAplikacji = "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13";

                haslo = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", idAplikacji));
            parametryMetody.Add(new ParametrMetody("haslo", haslo));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "OswiadczeniePracownikaPobierzPdf"));

            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            // This is the only method here that reads the ID_FIRMY session key, in addition to
            // ID_KTH_ALT_FIRMY.
            parametryMetody.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idPracownika", idPracownika));

            parametryMetody.Add(new ParametrMetody("idUniwersalne", idOswiadczeniaPracownika));

            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            parametryMetody.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

            string parametryMetodyXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), parametryMetody);

            OswiadczeniePracownikaPolaLista ret = new OswiadczeniePracownikaPolaLista();
            LDAPWebService zenderio = new LDAPWebService();
            zenderio.Timeout = 60000;
            zenderio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
            string odpXML = "";
            string blad = "";
            try
            {
                zenderio.Wykonaj(parametryMetodyXml, null, out odpXML, out blad); // wykonanie metody
            }
            catch (Exception ex)
            {                
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            if (blad != "")
            {                
                throw new Exception("Błąd zendeRio: " + blad);
            }

            // A null, empty or whitespace-only response counts as failure even when blad is empty,
            // so callers never receive an empty result.
            if (odpXML == null || odpXML.Trim() == "")
            {
                throw new Exception("Metoda zendeRio nie zwróciła pdf");
            }

            return odpXML;
        }

        #endregion metody
    }    
}
