/*
 * Requests output for one idSpecyfikacji from the remote method SpecyfikacjePobierzPdf. It reuses
 * FakturyParametry for its procedure parameters, setting IdSpecyfikacji and RodzajWydruku exactly
 * as Faktury.PobierzPdfWs does, so the nazwaMetody value is the only difference between the two.
 * The steps are: require ZENDERIO_URL, decode ZENDERIO_PS, serialise the parameters, wrap them
 * with session identity values in a ParametryMetody list, serialise again, call Wykonaj and return
 * the non-blank result.
 */
using System;
using System.Configuration;
using System.Web;

namespace brineBex
{
   public class Specyfikacje
   {
      public static String PobierzPdfWs(Guid idSpecyfikacji, string rodzajWydruku, string rodzaj)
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
         // FakturyParametry is shared with Faktury, so changing that class changes what both
         // remote methods receive.
         par.IdSpecyfikacji = idSpecyfikacji;
         par.RodzajWydruku = rodzajWydruku;
         //zamiana na xml
         var xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(FakturyParametry), par);

         ParametryMetody p = new ParametryMetody();
         p.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
         p.Add(new ParametrMetody("haslo", PS));
         p.Add(new ParametrMetody("nazwaMetody", "SpecyfikacjePobierzPdf"));
         p.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
         p.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
         p.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
         p.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
         p.Add(new ParametrMetody("parametryProceduryXml", xml));
         // rodzaj is forwarded unchanged as poleSprawdzajace; this method does not interpret it.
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

         if ((wynik == null) || (wynik.Trim() == "")) throw (new Exception("Metoda zendeRio nie zwróciła pdf"));


         return wynik;
      }
   }
}
