/*
 * Generic form of the remote output request, in which the caller supplies both the remote method
 * name and a ready procedure XML string. That string is passed straight through as
 * parametryProceduryXml, with no local parameter object or inner serialisation. The rest matches
 * the other brineBex callers. They check configuration, decode ZENDERIO_PS and add session
 * identity values. They serialise the ParametryMetody list once, call Wykonaj with a 60000 ms
 * timeout, and reject error text or a blank result.
 */
using System;
using System.Configuration;
using System.Web;

namespace brineBex
{
   public class Pobierz
   {
      public static String PobierzPdfWs(String blpString, String nazwaMetody, String rodzaj)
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
         p.Add(new ParametrMetody("nazwaMetody", nazwaMetody));
         p.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
         p.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
         p.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
         p.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
         // blpString is sent as-is; nothing here checks that it is well-formed XML or suits
         // nazwaMetody.
         p.Add(new ParametrMetody("parametryProceduryXml", blpString));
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

         // The message names a pdf whatever nazwaMetody was called.
         if ((wynik == null) || (wynik.Trim() == "")) throw (new Exception("Metoda zendeRio nie zwróciła pdf"));


         return wynik;
      }
   }
}
