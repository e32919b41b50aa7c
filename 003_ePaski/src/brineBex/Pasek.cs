/*
 * Represents one payslip entry and wraps two ZENDERIO service calls that act on a single document.
 * Paski.PobierzWs fills instances from reply XML. PobierzPdfWs and WyslijWs each build a fresh
 * parameter list from the decrypted application password, session state and their own arguments,
 * serialize it to XML and run it through a new LDAPWebService client. Neither method reads or
 * changes the instance it is called on. PobierzPdfWs returns the service's reply string as it is,
 * while WyslijWs discards the reply and only returns true or throws.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// The properties are plain get/set pairs with no validation. Any string, including null, is
    /// accepted for the text fields, and the four bool fields start as false.
    /// </summary>
    public class Pasek
    {
        private string idDokumentu;
        private string idPracownika;
        private string numerListy;
        private string rok;
        private string miesiac;
        private string jednostka;
        private string wysylajacy;
        private string podpisujacy;
        /// <summary>
        /// These four flags are independent. Nothing in this class ties the Zaznacz flags to the
        /// Enabled flags, or either pair to the Hidden arguments of the service methods.
        /// </summary>
        private bool pasekZaznacz;
        private bool zaswiadczenieZaznacz;
        private bool pasekEnabled;
        private bool zaswiadczenieEnabled;
        private string email;

        public string IdDokumentu
        {
            get
            {
                return idDokumentu;
            }
            set
            {
                idDokumentu = value;
            }
        }

        public string IdPracownika
        {
            get
            {
                return idPracownika;
            }
            set
            {
                idPracownika = value;
            }
        }

        public string NumerListy
        {
            get
            {
                return numerListy;
            }
            set
            {
                numerListy = value;
            }
        }

        public string Rok
        {
            get
            {
                return rok;
            }
            set
            {
                rok = value;
            }
        }

        public string Miesiac
        {
            get
            {
                return miesiac;
            }
            set
            {
                miesiac = value;
            }
        }

        public string Jednostka
        {
            get
            {
                return jednostka;
            }
            set
            {
                jednostka = value;
            }
        }

        public string Wysylajacy
        {
            get
            {
                return wysylajacy;
            }
            set
            {
                wysylajacy = value;
            }
        }

        public string Podpisujacy
        {
            get
            {
                return podpisujacy;
            }
            set
            {
                podpisujacy = value;
            }
        }

        public bool PasekZaznacz
        {
            get
            {
                return pasekZaznacz;
            }
            set
            {
                pasekZaznacz = value;
            }
        }

        public bool ZaswiadczenieZaznacz
        {
            get
            {
                return zaswiadczenieZaznacz;
            }
            set
            {
                zaswiadczenieZaznacz = value;
            }
        }

        public bool PasekEnabled
        {
            get
            {
                return pasekEnabled;
            }
            set
            {
                pasekEnabled = value;
            }
        }

        public bool ZaswiadczenieEnabled
        {
            get
            {
                return zaswiadczenieEnabled;
            }
            set
            {
                zaswiadczenieEnabled = value;
            }
        }

        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
            }
        }

        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs to create instances. It
        /// leaves every string null and every flag false.
        /// </summary>
        public Pasek()
        {

        }

        /// <summary>
        /// Fetches one document's PDF for the given employee. The idPracownika argument is sent as
        /// given; the session's ID_PRACOWNIKA is not used here. pasekHidden and zaswiadczenieHidden
        /// are sent as flaga1 and flaga2 in the text form bool.ToString() produces, "True" or
        /// "False".
        /// </summary>
        public string PobierzPdfWs(string idPracownika, string idDokumentu, bool pasekHidden, bool zaswiadczenieHidden)
        {
            // A missing service address fails here, before the password is decrypted or session
            // state is touched.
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

            // idDokumentu is sent under the parameter name idElementu. The list keeps the order of
            // the Add calls when it is serialized.
            parametryMetody.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            parametryMetody.Add(new ParametrMetody("haslo", psByte));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "PasekPobierzPdf"));
            // This call needs session keys ID_KTH_ALT_FIRMY, LOGIN and ID_SESJI. Each one is read
            // with ToString(), so an absent key throws NullReferenceException.
            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idElementu", idDokumentu));
            parametryMetody.Add(new ParametrMetody("idPracownika", idPracownika));
            parametryMetody.Add(new ParametrMetody("flaga1", pasekHidden.ToString()));
            parametryMetody.Add(new ParametrMetody("flaga2", zaswiadczenieHidden.ToString()));
            parametryMetody.Add(new ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

            // Serializes the name/value list into the single XML string that Wykonaj takes.
            string parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametryMetody.GetType(), parametryMetody);

            brineBex.Pasek pasek = new brineBex.Pasek();
            #endregion

            brineBex.LDAPWebService ws = new LDAPWebService();
            // The client is created per call, so these settings do not carry over to other
            // requests.
            ws.Timeout = 60000;
            ws.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString(); ;
            string xmlOut = "";
            string blad = "";

            #region webservice
            try
            {
                // The int that Wykonaj returns is not kept. Success is judged only from blad and
                // xmlOut.
                ws.Wykonaj(parametry, null, out xmlOut, out blad);
            }

            catch (Exception e)
            {
                // Only the message of the underlying exception is kept in the rethrown one.
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }

            // A non-empty blad throws even if a reply came back.
            if (blad != "")
            {
                throw new Exception("Błąd zendeRio: " + blad);
            }

            #region pdf
            // A null, empty or whitespace-only reply means no PDF and throws. Any other string is
            // returned unchanged with no decoding here, so the caller must handle the form in
            // which the service delivers it.
            if (xmlOut == null || xmlOut.Trim() == "")
            {
                throw new Exception("Metoda zendeRio nie zwróciła pdf");
            }
            #endregion

            #endregion

            return xmlOut;
        }

        /// <summary>
        /// Sends one document through the service with nazwaMetody set to PasekWyslij, using the
        /// same flaga1 and flaga2 encoding as PobierzPdfWs. It adds no idSesji, so ID_SESJI need
        /// not be set for this call, but ID_KTH_ALT_FIRMY and LOGIN must be. It returns true or
        /// throws.
        /// </summary>
        public bool WyslijWs(string idPracownika, string idDokumentu, bool pasekHidden, bool zaswiadczenieHidden)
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
            // The operation name is the only parameter that differs in kind from the PDF request;
            // the document and employee ids go in the same way.
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "PasekWyslij"));
            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            parametryMetody.Add(new ParametrMetody("idElementu", idDokumentu));
            parametryMetody.Add(new ParametrMetody("idPracownika", idPracownika));
            parametryMetody.Add(new ParametrMetody("flaga1", pasekHidden.ToString()));
            parametryMetody.Add(new ParametrMetody("flaga2", zaswiadczenieHidden.ToString()));

            string parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametryMetody.GetType(), parametryMetody);

            brineBex.Pasek pasek = new brineBex.Pasek();
            #endregion

            brineBex.LDAPWebService ws = new LDAPWebService();
            ws.Timeout = 60000;
            ws.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString(); ;
            string xmlOut = "";
            string blad = "";
            
            #region webservice
            try
            {
                // xmlOut is filled but never read, so whatever the service returns is discarded.
                ws.Wykonaj(parametry, null, out xmlOut, out blad);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }

            // Only blad decides failure here; an empty reply still counts as success.
            if (blad != "")
            {
                throw new Exception("Błąd zendeRio: " + blad);
            }
            #endregion

            // Reached only when no exception was thrown above.
            return true;
        }
    }
}
