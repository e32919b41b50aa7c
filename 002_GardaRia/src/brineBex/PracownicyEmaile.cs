/*
 * Fetches a list of employees with their e-mail data from the ZENDERIO service and can sort it.
 * Pobierz builds a ParametryMetody request from the decrypted password, session values and the
 * caller's already serialized parameter XML. It sends the request through LDAPWebService.Wykonaj
 * and deserializes the reply into PracownicyEmaile. It then returns a copy ordered by the column
 * named in sortExpression. PracownicyEmaile is a List of PracownikEmail rows, and its list
 * constructor lets sorted results keep that type.
 */
using SYNORIX.Klient.WebService;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// With this fixed root name, the reply XML must use PracownicyEmaile as its root element to
    /// deserialize.
    /// </summary>
    [XmlRoot("PracownicyEmaile")]
    public class PracownicyEmaile : List<PracownikEmail>
    {
        public PracownicyEmaile()
        {
        }

        /// <summary>
        /// Copies the items of lista into the new collection. Clear runs on a list that is already
        /// empty, and a null lista makes AddRange throw ArgumentNullException.
        /// </summary>
        public PracownicyEmaile(List<PracownikEmail> lista)
        {
            this.Clear();
            this.AddRange(lista);
        }

        /// <summary>
        /// blpString is sent as the value of parametryProceduryXml, nested as text inside the outer
        /// request. rodzaj is sent as poleSprawdzajace, while sortExpression is never sent and is
        /// only used locally after the reply arrives.
        /// </summary>
        public static PracownicyEmaile Pobierz(string blpString, string rodzaj, string sortExpression)
        {
            // The URL setting is checked first, so a missing setting fails before the password is
            // decrypted or any session value is read.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

            string haslo = "";
            try
            {
                // The password is decrypted for each call, and any failure is rethrown with only
                // the original message text.
                haslo = SzyfrowanieHasel.DeszyfrujHaslo(ConfigurationManager.AppSettings["ZENDERIO_PS"]);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu ZENDERIO_PS: " + ex.Message.ToString());
            }

            ParametryMetody blp = new ParametryMetody();
            blp.Add(new ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
            blp.Add(new ParametrMetody("haslo", haslo));
            blp.Add(new ParametrMetody("nazwaMetody", "PracownicyEmaile"));
            // Each Session key used here must be set, or ToString throws NullReferenceException.
            // Unlike the declaration check, this request sends both ID_KTH_ALT_FIRMY and ID_FIRMY.
            blp.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            blp.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
            blp.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            blp.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));
            blp.Add(new ParametrMetody("parametryProceduryXml", blpString));
            blp.Add(new ParametrMetody("poleSprawdzajace", rodzaj));
            
            // The whole list, including the inner XML, is serialized again, so XmlSerializer
            // escapes the inner XML as text inside its Wartosc element.
            string blpStringWs = Uzytki.ObiektDoXml(typeof(ParametryMetody), blp);

            PracownicyEmaile dsLdapswProcedury = new PracownicyEmaile();
            LDAPWebService tu = new LDAPWebService();
            // The timeout is set to 60 * 1000 = 60000 on a new proxy for each call.
            tu.Timeout = 60 * 1000;
            tu.Url = ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

            string ms = string.Empty;
            string mt = string.Empty;
            try
            {
                // On return, ms holds the reply XML that is deserialized below and mt holds the
                // text that is checked for errors.
                tu.Wykonaj(blpStringWs, null, out ms, out mt);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas wywołania metody: " + ex.Message.ToString());
            }

            // Any mt other than an empty string, null included, stops here with that text in the
            // message.
            if (mt != "")
            {
                throw new Exception("Błąd zendeRio: " + mt);
            }

            try
            {
                dsLdapswProcedury = (PracownicyEmaile)Uzytki.XmlDoObiekt(typeof(PracownicyEmaile), ms);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + ex.Message.ToString());
            }
                       
            #region sort pracowników
            // A null deserialization result skips sorting and is returned as it is.
            if (dsLdapswProcedury != null)
            {
                // An empty or whitespace sortExpression keeps the order in which the service sent
                // the rows.
                if (!String.IsNullOrWhiteSpace(sortExpression))
                {
                    bool desc = false;
                    // Descending order is detected by the text DESC anywhere in the expression,
                    // and the last five characters are then removed. For example, "Nazwisko DESC"
                    // (13 characters) becomes "Nazwisko" (8 characters), which matches the names
                    // the branches below compare against.
                    if (sortExpression.Contains("DESC"))
                    {
                        sortExpression = sortExpression.Substring(0, sortExpression.Length - 5);
                        desc = true;
                    }

                    // Column names must match exactly and are case-sensitive; a name not listed
                    // falls through, and the unsorted list is returned.
                    if (desc)
                    {
                        if (sortExpression == "Nazwisko")
                        {
                            // Each branch sorts into a new list and wraps it with the list
                            // constructor, so the result stays a PracownicyEmaile and the
                            // deserialized list is left unchanged.
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Nazwisko).ToList());
                        }
                        if (sortExpression == "Imie")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Imie).ToList());
                        }
                        if (sortExpression == "NrKartoteki")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.NrKartoteki).ToList());
                        }
                        if (sortExpression == "Stanowisko")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Stanowisko).ToList());
                        }
                        if (sortExpression == "Synorix")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Synorix).ToList());
                        }
                        if (sortExpression == "Email")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Email).ToList());
                        }
                        if (sortExpression == "Jednostka")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Jednostka).ToList());
                        }
                        if (sortExpression == "Login")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.Login).ToList());
                        }
                        if (sortExpression == "RodzajUmowy")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderByDescending(x => x.RodzajUmowy).ToList());
                        }
                    }
                    else
                    {
                        // The ascending branches mirror the descending ones. OrderBy uses the
                        // default string comparer, puts null values first and keeps rows with
                        // equal keys in the order they were received.
                        if (sortExpression == "Nazwisko")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Nazwisko).ToList());
                        }
                        if (sortExpression == "Imie")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Imie).ToList());
                        }
                        if (sortExpression == "NrKartoteki")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.NrKartoteki).ToList());
                        }
                        if (sortExpression == "Stanowisko")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Stanowisko).ToList());
                        }
                        if (sortExpression == "Synorix")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Synorix).ToList());
                        }
                        if (sortExpression == "Email")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Email).ToList());
                        }
                        if (sortExpression == "Jednostka")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Jednostka).ToList());
                        }
                        if (sortExpression == "Login")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.Login).ToList());
                        }
                        if (sortExpression == "RodzajUmowy")
                        {
                            return new PracownicyEmaile(dsLdapswProcedury.OrderBy(x => x.RodzajUmowy).ToList());
                        }
                    }
                }
            }
            #endregion

            // This is reached whenever no sort applies: a null result, a blank expression or an
            // unknown column name.
            return dsLdapswProcedury;
        }
    }

    /// <summary>
    /// One employee row from the reply. All values, identifiers included, are strings, and
    /// XmlSerializer uses the parameterless constructor to create each row.
    /// </summary>
    public class PracownikEmail
    {
        public PracownikEmail()
        {
        }

        public string IdPracownika
        {
            get; set;
        }
        public string IdKthAlt
        {
            get; set;
        }
        public string Synorix
        {
            get; set;
        }
        public string NrKartoteki
        {
            get; set;
        }
        public string Imie
        {
            get; set;
        }
        public string Nazwisko
        {
            get; set;
        }
        public string Login
        {
            get; set;
        }
        public string Email
        {
            get; set;
        }
        public string IdStanowiska
        {
            get; set;
        }
        public string Stanowisko
        {
            get; set;
        }
        public string IdMpz
        {
            get; set;
        }
        public string Jednostka
        {
            get; set;
        }
        public string IdUmowySlownik
        {
            get; set;
        }
        public string RodzajUmowy
        {
            get; set;
        }
    }
}
