/*
 * Requests output from the remote service at ZENDERIO_URL and returns the text it sends back.
 * PobierzPdfWs packs the filter arguments into a BadaniaLekarskieParametry object serialised to
 * XML. It nests that XML with session identity values in a ParametryMetody list, serialises the
 * list again and sends it through LDAPWebService.Wykonaj. Any failure reaches the caller as a
 * plain Exception with a Polish message prefix.
 */
using brineBex;
using System;
using System.Configuration;
using System.Web;

namespace brineBex
{
   public class BadaniaLekarskie
   {
      public static String PobierzPdfWs(String mpzXml, String umowyXml, DateTime? dataOd, DateTime? dataDo, bool aktualne, bool uwzgledniajZAktualnymi, bool bezDanych, string[] sort, string naglowek, string rodzaj)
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
         var par = new BadaniaLekarskieParametry();
         par.MpzXml = mpzXml;
         par.UmowyXml = umowyXml;
         // A missing bound becomes a fixed far-past start or far-future end, so a null dataOd or
         // dataDo leaves that side of the range open instead of sending it empty.
         par.DataOd = dataOd == null ? new System.DateTime(1900, 1, 1) : dataOd;
         par.DataDo = dataDo == null ? new System.DateTime(9999, 12, 31) : dataDo;
         // Booleans travel as "T"/"N" text; for example, aktualne = true becomes "T".
         par.Aktualne = aktualne == true ? "T" : "N";
         par.UwzgledniajZAktualnymi = uwzgledniajZAktualnymi == true ? "T" : "N";
         par.BezDanych = bezDanych == true ? "T" : "N";
         // Rodzaj is always BADANIA here; the caller's rodzaj argument goes separately into
         // poleSprawdzajace.
         par.Rodzaj = "BADANIA";
         par.Sort = sort;
         par.Naglowek = naglowek;
         //zamiana na xml
         var xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(BadaniaLekarskieParametry), par);

         ParametryMetody p = new ParametryMetody();
         p.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
         p.Add(new ParametrMetody("haslo", PS));
         p.Add(new ParametrMetody("nazwaMetody", "BadaniaLekarskiePobierzPdf"));
         // These reads need a live HTTP request whose session holds ID_KTH_ALT_FIRMY, ID_FIRMY,
         // LOGIN and ID_SESJI; a missing key makes ToString throw NullReferenceException outside
         // any try block.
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
         // Any non-empty error text counts as failure even when wynik was filled, and it is
         // checked before the result.
         if (blad != "") throw (new Exception("Błąd zendeRio: " + blad));

         if ((wynik == null) || (wynik.Trim() == "")) throw (new Exception("Metoda zendeRio nie zwróciła pdf"));


         return wynik;
      }
   }
}
