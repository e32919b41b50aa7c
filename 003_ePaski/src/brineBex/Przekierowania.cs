/*
 * Reads the logged-in user's forwarding e-mail addresses from the ZENDERIO service. Przekierowania
 * is a list of Przekierowanie items, each holding one Email, and its static PobierzWs fills the
 * list by deserializing the service reply. The request combines the decrypted application password
 * with two company ids, the login, and the user's own password decrypted from session key HASLO.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// XmlRoot names the root element Przekierowania, which the service reply must use to
    /// deserialize into this list.
    /// </summary>
    [XmlRoot("Przekierowania")]
    public class Przekierowania : List<brineBex.Przekierowanie>
    {
        public Przekierowania()
        {

        }

        /// <summary>
        /// Reads the forwarding addresses for the logged-in user. Unlike the other calls, it sends
        /// idFirmyZENDERIO and the user's own password, and it sends no idSesji. It needs the session
        /// keys ID_KTH_ALT_FIRMY, ID_FIRMY, LOGIN and HASLO.
        /// </summary>
        public static Przekierowania PobierzWs()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                throw new Exception("Nie odnaleziono adresu webservice ZENDERIO");
            }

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

            // Same request layout as the other calls, except for the parameters noted in the
            // summary above.
            parametryMetody.Add(new ParametrMetody("idAplikacji", "B1A82B04-A35C-4CDF-B022-448272A1699C"));
            parametryMetody.Add(new ParametrMetody("haslo", psByte));
            parametryMetody.Add(new ParametrMetody("nazwaMetody", "Przekierowania"));
            parametryMetody.Add(new ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
            parametryMetody.Add(new ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
            // HASLO must hold a byte[]; the cast throws InvalidCastException for any other type.
            // It is decrypted with OdszyfrujByteToUnicode, a different routine from the
            // OdszyfrujUTF8 used for the application password.
            parametryMetody.Add(new ParametrMetody("hasloUzytkownika", SzyfrowanieHasel.OdszyfrujByteToUnicode((byte[])HttpContext.Current.Session["HASLO"])));

            string parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametryMetody.GetType(), parametryMetody);

            brineBex.Przekierowania przekierowania = new brineBex.Przekierowania();

            brineBex.LDAPWebService ws = new LDAPWebService();
            ws.Timeout = 60000;
            ws.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString(); ;
            string xmlOut = "";
            string blad = "";

            #region webservice
            try
            {
                // Exceptions from the call are rewrapped with only their message; errors reported
                // by the service come back in blad.
                ws.Wykonaj(parametry, null, out xmlOut, out blad);
            }

            catch (Exception e)
            {
                throw new Exception("Błąd podczas wywołania metody: " + e.Message.ToString());
            }

            // A non-empty blad throws even if a reply arrived.
            if (blad != "")
            {
                throw new Exception("Błąd zendeRio: " + blad);
            }
            #endregion

            try
            {
                // The reply replaces the empty list created above; its root element must be
                // Przekierowania.
                przekierowania = (brineBex.Przekierowania)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(brineBex.Przekierowania), xmlOut);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zamiany xml na obiekt: " + e.Message.ToString());
            }

            return przekierowania;
        }
    }

    /// <summary>
    /// Holds a single forwarding address. The parameterless constructor leaves Email null, and the
    /// other constructor sets it from its argument.
    /// </summary>
    public class Przekierowanie
    {
        private string email;

        public Przekierowanie()
        {

        }

        public Przekierowanie(string email)
        {
            this.email = email;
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
    }
}
