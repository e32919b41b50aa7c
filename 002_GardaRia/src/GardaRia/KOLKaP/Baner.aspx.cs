/*
 * Fills a header strip with the company name, the server and database named in the session
 * connection string, and the current user. It also has two warning blocks. After setting the
 * labels, Page_Load calls SprawdzWersjeMin. That method compares the version text in lblWersja
 * with the WERSJA_WWW_MIN value from KONFIGURACJA_PERSONEL_LIST, using WersjaToInt64 to turn both
 * into numbers. It shows the update warning when the required version is higher.
 * SprawdzWersjeWebservice asks the service at ZENDERIO_URL for its version through
 * brineBex.LDAPWebService and writes the answer or the error into lblWersjaWymagana.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class Baner : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // The version text from the markup label is stored in the session under WERSJA.
            Session["WERSJA"] = lblWersja.Text;

            if (Session["ID_FIRMY"] != null && Session["ID_FIRMY"].ToString() != "")
            {
                // Only the part before the first "(" is shown, so "ABC (XYZ)" becomes "ABC " with
                // its trailing space. A "(" at position 0, or none at all, leaves the name whole.
                // NAZWA_FIRMY is read whenever ID_FIRMY is set, so it must be present too.
                string nazwa = Session["NAZWA_FIRMY"].ToString();
                //obcinamy to co w nawiasach
                int indexNawias = nazwa.IndexOf("(");
                if(indexNawias>0)
                {
                    nazwa=nazwa.Substring(0,indexNawias);
                }
                lbFirma.Text = nazwa;
            }

            string Serwer = Wspolne.ZwrocWartosc(Session["CONNECTION_STRING"].ToString(), "data source=");
            string Baza = Wspolne.ZwrocWartosc(Session["CONNECTION_STRING"].ToString(), "initial catalog=");
            string Uzytkownik = this.Context.User.Identity.Name;
            // When LOGIN and LOGIN_ZAST both exist and differ ignoring case, the user shows as
            // "LOGIN_ZAST (LOGIN)". Otherwise the request identity name is used.
            if (Session["LOGIN"] != null && Session["LOGIN_ZAST"] != null && Session["LOGIN"].ToString().ToUpper() != Session["LOGIN_ZAST"].ToString().ToUpper())
            {
                Uzytkownik = Session["LOGIN_ZAST"].ToString() + " (" + Session["LOGIN"].ToString() + ")";
            }

            lblSerwer.Text = Serwer + "." + Baza;
            // Puts a line break before each backslash, so SRV\INST.DB shows SRV on one line and
            // \INST.DB on the next.
            lblSerwer.Text = lblSerwer.Text.Replace("\\", "<br />\\");

            lbUzytkownik.Text = Uzytkownik;

            SprawdzWersjeMin();

            // The web-service warning is shown only when ZENDERIO_URL is missing from the
            // configuration.
            divWebserviceWymagany.Style[HtmlTextWriterStyle.Display] = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null ? "block" : "none";
        }

        private void SprawdzWersjeMin()
        {
            // The warning starts hidden, and every early return below leaves it hidden. That
            // covers an unparsable page version, a failed query, no rows, and a null or unparsable
            // stored value.
            divWymaganaAktualizacja.Style[HtmlTextWriterStyle.Display] = "none";

            string wersja = lblWersja.Text;
            Int64? wersjaInt64 = WersjaToInt64(wersja);
            if (wersjaInt64 == null)
            {
                return;
            }

            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand()
            {
                CommandText = "dbo.KONFIGURACJA_PERSONEL_LIST",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = 
				{ 
					{"@P_WERSJE", System.Data.SqlDbType.Char, 1}, 
					{"@P_NAZWA", System.Data.SqlDbType.VarChar, 100} 
				}
            };
            command.Parameters["@P_WERSJE"].Value = "N";
            command.Parameters["@P_NAZWA"].Value = "WERSJA_WWW_MIN";

            DsUzytkownicy.KONFIGURACJA_PERSONEL_LISTDataTable tabela = new DsUzytkownicy.KONFIGURACJA_PERSONEL_LISTDataTable();

            string strValid = "";
            if (!DataMod.Data.GetTable(command, tabela, ref strValid))
            {
                return;
            }
            if (tabela.Rows.Count <= 0)
            {
                return;
            }
            
            if (tabela.Rows[0]["WARTOSC_VARCHAR"] == null)
            {
                return;
            }

            string wersjaWymagana = tabela.Rows[0]["WARTOSC_VARCHAR"].ToString();

            Int64? wersjaWymaganaInt64 = WersjaToInt64(wersjaWymagana);
            if (wersjaWymaganaInt64 == null)
            {
                return;
            }

			// The numbers compare part by part because every part after the first takes exactly
			// two digits. For example, page 1.2.10 gives 1021001 and required 1.3.0 gives 1030001,
			// so the warning appears.
			if (wersjaWymaganaInt64 > wersjaInt64)
			{
				lblWersjaWymagana.Text = "Wymagana aktualizacja strony do wersji " + wersjaWymagana + " lub nowszej ";
				divWymaganaAktualizacja.Style[HtmlTextWriterStyle.Display] = "block";
			}
        }//SprawdzWersjeMin()

        /// <summary>
        /// Needs ZENDERIO_URL and ZENDERIO_PS in configuration, and ID_KTH_ALT_FIRMY, ID_FIRMY,
        /// LOGIN and ID_SESJI in session. A missing session value throws NullReferenceException
        /// from ToString. A failed decryption of ZENDERIO_PS is rethrown with the key name added to
        /// the message.
        /// </summary>
        private void SprawdzWersjeWebservice()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                string psl = "";
                try { psl = SzyfrowanieHasel.DeszyfrujHaslo(System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_PS"]); }
                catch (Exception e1) { throw new Exception("Błąd odczytu ZENDERIO_PS: " + e1.Message.ToString()); }

                brineBex.ParametryMetody pm = new brineBex.ParametryMetody();
                pm.Add(new brineBex.ParametrMetody("idAplikacji", "3C9E5A71-8B2D-4F60-A1D4-7E2B9C0F5A13"));
                pm.Add(new brineBex.ParametrMetody("haslo", psl));
                pm.Add(new brineBex.ParametrMetody("nazwaMetody", "WersjaWebservice"));
                pm.Add(new brineBex.ParametrMetody("idFirmy", HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()));
                pm.Add(new brineBex.ParametrMetody("idFirmyZENDERIO", HttpContext.Current.Session["ID_FIRMY"].ToString()));
                pm.Add(new brineBex.ParametrMetody("loginUzytkownika", HttpContext.Current.Session["LOGIN"].ToString()));
                pm.Add(new brineBex.ParametrMetody("idSesji", HttpContext.Current.Session["ID_SESJI"].ToString()));

                string strParametryXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.ParametryMetody), pm);

                brineBex.LDAPWebService zendeRio = new brineBex.LDAPWebService();
                zendeRio.Timeout = 60000; //60 sek.
                zendeRio.Url = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"].ToString();

                string strWynik = "";
                string strBlad = "";
                try
                {
                    // A thrown exception, a non-empty strBlad and an empty result each write their
                    // own text to lblWersjaWymagana and return. A successful call writes the
                    // returned version there.
                    zendeRio.Wykonaj(strParametryXml, null, out strWynik, out strBlad);
                }
                catch (Exception e1)
                {
                    lblWersjaWymagana.Text = "Błąd podczas wywołania metody do sprawdzenia wersji webservice: " + e1.Message.ToString();
                    return;
                }

                if (strBlad != "")
                {
                    lblWersjaWymagana.Text = "Błąd zendeRio: " + strBlad;
                    return;
                }

                if (strWynik == null || strWynik.Trim() == "")
                {
                    lblWersjaWymagana.Text = "Metoda zendeRio nie zwróciła wersji webservice";
                    return;
                }

                lblWersjaWymagana.Text = strWynik;
            }
        }//SprawdzWersjeWebservice()

        private Int64? WersjaToInt64(string wersjaStr)
        {
            if (wersjaStr == null)
            {
                return null;
            }
            string[] wersja = wersjaStr.Split(".".ToCharArray());
            if (wersja == null || wersja.Length < 3)
            {
                return null;
            }
            string wersjaInt64 = wersja[0] + ("0" + wersja[1]).Substring(("0" + wersja[1]).Length - 2) + ("0" + wersja[2]).Substring(("0" + wersja[2]).Length - 2);
            if (wersja.Length >= 4)
            {
                wersjaInt64 = wersjaInt64 + ("0" + wersja[3]).Substring(("0" + wersja[3]).Length - 2);
            }
            else
            {
                wersjaInt64 = wersjaInt64 + "01";
            }
            return Convert.ToInt64(wersjaInt64);
        }//WersjaToInt64()

    }

}
