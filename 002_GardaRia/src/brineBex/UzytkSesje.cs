/*
 * Obtains a session identifier by calling the remote UzytkSesjeZwroc method with the application
 * id, the decoded ZENDERIO_PS value, and the company id and login from the ASP.NET session. The
 * reply is parsed as a Guid and returned in its standard hyphenated lowercase form.
 */
using System;
using System.Configuration;
using System.Web;

namespace brineBex
{
   public class UzytkSesje
   {
      /// <summary>
      /// Asks the service for a session id for the current login and company. Unlike the printout
      /// calls, it sends no idFirmyZENDERIO, idSesji or procedure XML.
      /// </summary>
      public static String Zwroc()
      {
         if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null) throw (new Exception("Nie odnaleziono adresu webservice ZENDERIO"));

         String PS = "";
         try
         {
            PS = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
         }
         catch (Exception ex)
         {
            throw (new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString()));
         }

         ParametryMetody p = new ParametryMetody();
         p.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
         p.Add(new ParametrMetody("haslo", PS));
         p.Add(new ParametrMetody("nazwaMetody", "UzytkSesjeZwroc"));
         p.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
         p.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
         // This check field is fixed here, whereas the other brineBex calls take it from their
         // caller.
         p.Add(new ParametrMetody("poleSprawdzajace", "www"));

         String pXml;
         pXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), p);

         LDAPWebService ws = new LDAPWebService();
         ws.Timeout = 60000;
         ws.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
         String wynik;
         String blad;

         try
         {
            ws.Wykonaj(pXml, null, out wynik, out blad);
         }
         catch (Exception ex)
         {
            throw (new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString()));
         }
         if (blad != "") throw (new Exception("Błąd zendeRio: " + blad));

         String Id = null;

         try
         {
            // Parsing normalises the reply, for example "{AB12CD34-0000-1111-2222-333344445555}"
            // becomes "ab12cd34-0000-1111-2222-333344445555". A null, empty or malformed reply
            // makes the Guid constructor throw, and the catch below rewraps that. Because blad is
            // checked first, a service error is reported before any parse error.
            Id = new Guid(wynik).ToString();
         }
         catch (Exception ex)
         {
            throw (new Exception("Błąd podczas zamiany xml na idSesji: " + ex.Message.ToString()));
         }

         return Id;
      }
   }
}
