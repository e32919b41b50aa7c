/*
 * Fetches the payslip list for a date range from the ZENDERIO service and returns it ordered by a
 * chosen column. PobierzWs builds the request from the decrypted application password, session
 * state and the range bounds, and runs it through LDAPWebService.Wykonaj. It deserializes the
 * reply into this List<Pasek> subclass, then applies an ascending or descending LINQ ordering
 * parsed from sort. The employee id it sends is read from session key ID_PRACOWNIKA, which
 * IdPracownikaUzytkownika.PobierzIdPracownika sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;

namespace brineBex
{
	/// <summary>
	/// XmlRoot names the root element Paski, so the reply must use that root to deserialize into
	/// this type.
	/// </summary>
	[XmlRoot("Paski")]
	public class Paski : List<Pasek>
	{
		public Paski()
		{

		}

        /// <summary>
        /// sort must not be null, because IndexOf is called on it. The list is fully fetched before
        /// returning, but the OrderBy and OrderByDescending results are evaluated only when the
        /// caller enumerates them.
        /// </summary>
        public static IEnumerable<Pasek> PobierzWs(string idPracownika, string rokOd, string miesiacOd, string rokDo, string miesiacDo, string sort)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

        #region parametry metody
            string psByte = "";
            try
            {
                psByte = SzyfrowanieHasel.OdszyfrujUTF8(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            brineBex.ParametryMetody parametryMetody = new ParametryMetody();

            parametryMetody.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            parametryMetody.Add(new ParametrMetody("haslo", psByte));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "Paski"));
            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            // The employee id sent here comes from session key ID_PRACOWNIKA, which must already
            // be set.
            parametryMetody.Add(new ParametrMetody("idPracownika", HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            // The range bounds are sent as given strings; this method does not parse or check the
            // years or months.
            parametryMetody.Add(new ParametrMetody("rokOd", rokOd));
            parametryMetody.Add(new ParametrMetody("rokDo", rokDo));
            parametryMetody.Add(new ParametrMetody("miesiacOd", miesiacOd));
            parametryMetody.Add(new ParametrMetody("miesiacDo", miesiacDo));
            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

            string parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametryMetody.GetType(), parametryMetody);

            brineBex.Paski paski = new brineBex.Paski();
        #endregion

            brineBex.LDAPWebService ws = new LDAPWebService();
            ws.Timeout = 60000;
            ws.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString(); ;
            string xmlOut = "";
            string blad = "";

        #region webservice
            try
            {
                ws.Wykonaj(parametry, null, out xmlOut, out blad);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }

            if (blad != "")
            {
                throw new Exception("Błąd zendeRio: " + blad);
            }
            #endregion

            try
            {
                // The deserialized list replaces the empty one created earlier; a reply that does
                // not fit the Paski shape throws here.
                paski = (brineBex.Paski)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(brineBex.Paski), xmlOut);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }


            // The direction depends on where DESC appears: pos > 1 gives descending. For "Rok
            // DESC", pos is 4 and _sort is "Rok", so the list is sorted descending by Rok. "Rok
            // ASC" and plain "Rok" give pos -1, so the sort is ascending. A bare "DESC" gives pos
            // 0 and _sort "", so it takes the ascending branch and the list comes back unsorted.
            int pos = sort.IndexOf("DESC");
            string _sort = sort.Replace("DESC", "").Replace("ASC", "").Trim();
            if (pos > 1)
            {
                // Column names must match exactly, including case; any other name returns the list
                // in reply order. The keys are strings, so the ordering is textual: a Miesiac of
                // "10" sorts before "2".
                if (_sort == "NumerListy")
                    return paski.OrderByDescending(o => o.NumerListy);
                else if (_sort == "Rok")
                    return paski.OrderByDescending(o => o.Rok);
                else if (_sort == "Miesiac")
                    return paski.OrderByDescending(o => o.Miesiac);
                else if (_sort == "Jednostka")
                    return paski.OrderByDescending(o => o.Jednostka);
                else
                    return paski;
            }
            else
            {
                // The ascending branch matches the same four column names.
                if (_sort == "NumerListy")
                    return paski.OrderBy(o => o.NumerListy);
                else if (_sort == "Rok")
                    return paski.OrderBy(o => o.Rok);
                else if (_sort == "Miesiac")
                    return paski.OrderBy(o => o.Miesiac);
                else if (_sort == "Jednostka")
                    return paski.OrderBy(o => o.Jednostka);
                else
                    return paski;
            }
        }

	}
}
