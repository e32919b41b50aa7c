/*
 * Fetches OswiadczeniePracownika records from the ZENDERIO web service and returns them in the
 * order a grid asks for. PobierzWs checks ZENDERIO_URL, decrypts ZENDERIO_PS, sends a
 * ParametryMetody request through LDAPWebService.Wykonaj, deserializes the XML into this list type
 * and then applies the sort. Each failure is thrown as an Exception with a Polish prefix.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Serialization;

using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService;
using System.Web.UI.WebControls;

namespace brineBex
{
    /// <summary>
    /// The response root element must be OswiadczeniaPracownika for deserialization into this
    /// class.
    /// </summary>
    [XmlRoot("OswiadczeniaPracownika")]
    public class OswiadczeniaPracownika : List<OswiadczeniePracownika>
    {

        public static IEnumerable<OswiadczeniePracownika> PobierzWs(string idFirmy, string idPracownika, string status, string sort)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

            string hasloAplikacji = "";

            try
            {
                hasloAplikacji = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + e.Message.ToString());
            }

            //parametry metody
            ParametryMetody pm = new ParametryMetody();
            pm.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            pm.Add(new ParametrMetody("haslo", hasloAplikacji));
            pm.Add(new ParametrMetody("nazwaMetody", "OswiadczeniaPracownika"));
            // Needs ID_KTH_ALT_FIRMY, LOGIN, ID_PRACOWNIKA and ID_SESJI in the session; any
            // missing key throws NullReferenceException while the request is built. idFirmy goes
            // out as idFirmyZENDERIO, as in DaneDoPit.
            pm.Add(new ParametrMetody("idFirmy", System.Web.HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            pm.Add(new ParametrMetody("loginUzytkownika", System.Web.HttpContext.Current.Session["LOGIN"].ToString()));
            pm.Add(new ParametrMetody("idPracownika", System.Web.HttpContext.Current.Session["ID_PRACOWNIKA"].ToString()));
            pm.Add(new ParametrMetody("idFirmyZENDERIO", idFirmy));
            pm.Add(new ParametrMetody("status", status));
            pm.Add(new ParametrMetody("idSesji", System.Web.HttpContext.Current.Session["ID_SESJI"].ToString()));
            //Serializacja do obiektu xml
            String zapytanieExe = Uzytki.ObiektDoXml(typeof(ParametryMetody), pm);

            //Zwracane OswiadczeniaPracownika
            OswiadczeniaPracownika oswiadczeniaPracownika = new OswiadczeniaPracownika();

            LDAPWebService ldapWS = new LDAPWebService();
            ldapWS.Timeout = 60000;
            ldapWS.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string zwrocAppXml = "";
            string Error = "";
            try
            {
                ldapWS.Wykonaj(zapytanieExe, null, out zwrocAppXml, out Error); 
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }
            if (Error != "")
            {
                throw new Exception("Błąd zendeRio: " + Error);
            }
            //Zamiana xml na obiekt
            try
            {
                oswiadczeniaPracownika = (OswiadczeniaPracownika)Uzytki.XmlDoObiekt(typeof(OswiadczeniaPracownika), zwrocAppXml);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            // sort is a column name, optionally followed by ASC or DESC; multiplier is the
            // position of DESC or -1, and a position above 1 means descending. Example: "Status
            // DESC" gives 7, so descending by Status; "Status" or "Status ASC" gives -1, so
            // ascending. A null sort throws here.
            int multiplier = sort.IndexOf("DESC");
            
            // With ASC and DESC removed only the column remains; an unknown or empty column
            // returns the list in service order.
            String column = sort.Replace("DESC", "").Replace("ASC", "").Trim();

            switch (multiplier <= 1)
            {
                case true:
                    switch (column)
                    {
                        // OrderBy and OrderByDescending are stable and deferred: the sort runs
                        // when the caller enumerates the result, over the list already fetched.
                        case "NazwaOswiadczenia": return oswiadczeniaPracownika.OrderBy(o => o.NazwaOswiadczenia);
                        case "Status": return oswiadczeniaPracownika.OrderBy(o => o.Status);
                        // DataAktywnosciDo is DateTime?, and null sorts before any date, so
                        // records without it come first ascending and last descending.
                        case "DataAktywnosciOd": return oswiadczeniaPracownika.OrderBy(o => o.DataAktywnosciOd);
                        case "DataAktywnosciDo": return oswiadczeniaPracownika.OrderBy(o => o.DataAktywnosciDo);
                        default: return oswiadczeniaPracownika;
                    }
                case false:
                    switch (column)
                    {
                        case "NazwaOswiadczenia": return oswiadczeniaPracownika.OrderByDescending(o => o.NazwaOswiadczenia);
                        case "Status": return oswiadczeniaPracownika.OrderByDescending(o => o.Status);
                        case "DataAktywnosciOd": return oswiadczeniaPracownika.OrderByDescending(o => o.DataAktywnosciOd);
                        case "DataAktywnosciDo": return oswiadczeniaPracownika.OrderByDescending(o => o.DataAktywnosciDo);
                        default: return oswiadczeniaPracownika;
                    }
                default: return oswiadczeniaPracownika;
            }
        }
    }
}
