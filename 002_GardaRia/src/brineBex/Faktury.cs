/*
 * Fetches output for one idSpecyfikacji from two remote methods. PobierzPdfWs calls
 * FakturyPobierzPdf for the chosen rodzajWydruku, and PobierzFAxml calls FakturyPobierzFAxml for
 * an XML file. Both run the same steps. They require ZENDERIO_URL, decode ZENDERIO_PS, serialise a
 * FakturyParametry object and wrap it with session identity values in a ParametryMetody list. They
 * then serialise that list, call Wykonaj with a one-minute timeout, and reject error text or a
 * blank result. Each call builds its own proxy and parameter list, so calls share no state.
 */
using System;
using System.Configuration;
using System.Web;

namespace brineBex
{
   public class Faktury
   {
      public static String PobierzPdfWs(Guid idSpecyfikacji, string rodzajWydruku, string rodzaj)
      {
         // Checked first, so a missing URL fails before the password is decoded or the session is
         // read.
         if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null) throw (new Exception("Nie odnaleziono adresu webservice ZENDERIO"));

         String PS = "";
         try
         {
            // Any failure here is rethrown as a plain Exception whose message is "Błąd odczytu
            // ZENDERIO_PS: " plus the original message.
            PS = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
         }
         catch (Exception ex)
         {
            throw (new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString()));
         }

         //parametry procedury jako xml
         var par = new FakturyParametry();
         // The serialised object becomes the parametryProceduryXml entry, nested as a string value
         // inside the outer ParametryMetody XML.
         par.IdSpecyfikacji = idSpecyfikacji;
         par.RodzajWydruku = rodzajWydruku;
         //zamiana na xml
         var xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(FakturyParametry), par);

         ParametryMetody p = new ParametryMetody();
         p.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
         p.Add(new ParametrMetody("haslo", PS));
         p.Add(new ParametrMetody("nazwaMetody", "FakturyPobierzPdf"));
         // Session reads sit outside any try block, so a missing key throws NullReferenceException
         // straight to the caller.
         p.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
         p.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
         p.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
         p.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
         p.Add(new ParametrMetody("parametryProceduryXml", xml));
         p.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

         String pXml;
         pXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(ParametryMetody), p);

         LDAPWebService ws = new LDAPWebService();
         // The proxy waits at most 60000 ms, one minute, for the reply.
         ws.Timeout = 60000;
         ws.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();
         String wynik;
         String blad;

         try
         {
            // The second argument is null; exceptions from the proxy call are rewrapped with the
            // prefix "Błąd podczas wywołania metody: ".
            ws.Wykonaj(pXml, null, out wynik, out blad);
         }
         catch (Exception ex)
         {
            throw (new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString()));
         }
         if (blad != "") throw (new Exception("Błąd zendeRio: " + blad));

         // A null or whitespace-only result such as "  " is rejected; otherwise wynik is returned
         // untrimmed.
         if ((wynik == null) || (wynik.Trim() == "")) throw (new Exception("Metoda zendeRio nie zwróciła pdf"));


         return wynik;
      }

      /// <summary>
      /// Same flow as PobierzPdfWs, except that only IdSpecyfikacji is set, RodzajWydruku is left
      /// unset and the remote method is FakturyPobierzFAxml.
      /// </summary>
      public static String PobierzFAxml(Guid idSpecyfikacji, string rodzaj)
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

         //parametry procedury jako xml
         var par = new FakturyParametry();
         par.IdSpecyfikacji = idSpecyfikacji;
         //zamiana na xml
         var xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(FakturyParametry), par);

         ParametryMetody p = new ParametryMetody();
         p.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
         p.Add(new ParametrMetody("haslo", PS));
         p.Add(new ParametrMetody("nazwaMetody", "FakturyPobierzFAxml"));
         p.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
         p.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
         p.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
         p.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
         p.Add(new ParametrMetody("parametryProceduryXml", xml));
         p.Add(new ParametrMetody("poleSprawdzajace", rodzaj));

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

         // This is the only check whose message differs from PobierzPdfWs: it names an xml file
         // rather than a pdf.
         if ((wynik == null) || (wynik.Trim() == "")) throw (new Exception("Metoda zendeRio nie zwróciła pliku xml"));


         return wynik;
      }
   }
}
