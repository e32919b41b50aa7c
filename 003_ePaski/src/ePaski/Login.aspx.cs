/*
 * Runs the login page: it checks credentials, then routes the user by how many companies they may
 * access. After authentication succeeds, the company list is read from
 * Session["FIRMY_UZYTKOWNIKA"]. For a single company, its data is copied into separate session
 * keys, the temporary-password flag is set and the employee id is fetched, and only then does the
 * page redirect. Errors are shown in lblError through Wspolne.FormatJQueryError rather than
 * thrown.
 */
using System;

using System.Configuration;

using System.Linq;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using GardaRia;
using GardaRia.KOLKaP.Class;

namespace ePaski
{
    public class Login : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox tbLogin;
        protected TextBox tbPasswd;
        protected ImageButton btnLogin;
        protected LinkButton lbZapomnialesHaslo;
        protected HtmlAnchor zasadyBezpieczenstwaLinkid;
        protected Label lblError;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The links are shown by default; only a non-blank ZMIANA_HASLA_INFO other than "T"
            // (compared case-insensitively) hides them.
            string pokazLinki = "T";

            if (!String.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ZMIANA_HASLA_INFO"]))
            {
                pokazLinki = ConfigurationManager.AppSettings["ZMIANA_HASLA_INFO"];
            }

            if (pokazLinki.ToUpper() != "T")
            {
                lbZapomnialesHaslo.Visible = false;
                zasadyBezpieczenstwaLinkid.Visible = false;
            }
        }

        protected void btnLogin_Click(object sender, ImageClickEventArgs e)
        {
            string blad = "";


            // When this returns false, the message left in blad is shown to the user.
            if (GardaRia.DataMod.UserDB.UserAuthenticate(tbLogin.Text, tbPasswd.Text, true, ref blad))
            {
                brineBex.FirmyUzytkownika firmy = null;
                if (Session["FIRMY_UZYTKOWNIKA"] != null)
                {
                    firmy = (brineBex.FirmyUzytkownika)Session["FIRMY_UZYTKOWNIKA"];
                    // Zero companies stops the login with an error, and exactly one continues
                    // here. More than one sends the user to WyborFirmy.aspx to choose.
                    if (firmy.Count <= 0)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Użytkownik nie posiada prawa do żadnej firmy.");
                        return;
                    }
                    else if (firmy.Count == 1)
                    {
                        Session["ID_KTH_ALT_FIRMY"] = firmy[0].IdKthAlt;
                        Session["ID_FIRMY"] = firmy[0].IdFirmy;
                        Session["NAZWA_FIRMY"] = firmy[0].Nazwa;
                        Session["ID_SESJI"] = firmy[0].IdSesji;

                        string rodzajAutoryzacji = "";
                        // RODZAJ_AUTORYZACJI is upper-cased and trimmed, so "ldap" or " Ldap "
                        // also count as LDAP; a missing setting leaves an empty string, which
                        // takes the else branch.
                        if (System.Configuration.ConfigurationManager.AppSettings != null && System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"] != null)
                        {
                            rodzajAutoryzacji = System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"].ToUpper().Trim();
                        }

                        if (rodzajAutoryzacji.Contains("LDAP"))
                        {
                            // With LDAP authorization a temporary password is never flagged, so
                            // the user is not sent to the password-change page.
                            Session["HASLO_TYMCZASOWE"] = false;
                        }
                        else
                        {
                            //na karcie firmy użytkownika jest tylko jeden rekord
                            //haslo tymczasowe odczytywane wraz z firmami
                            Session["HASLO_TYMCZASOWE"] = firmy[0].HasloTymczasowe;
                        }

                        // This runs before any redirect; if it throws, the error is shown and the
                        // user stays on the login page even though authentication succeeded.
                        try
                        {
                            //pobieranie Id pracownika i zapisywanie do zmiennej sesyjnej
                            brineBex.IdPracownikaUzytkownika.PobierzIdPracownika();
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania pracownika:" + ex.Message.ToString());
                            return;
                        }

                        // The null check guards the unboxing cast; a true flag sends the user to
                        // the password change instead of Paski.aspx.
                        if (Session["HASLO_TYMCZASOWE"]!=null && (bool)Session["HASLO_TYMCZASOWE"])
                        {
                            Response.Redirect("ZmianaHaslaZENDERIO.aspx");
                        }
                        else
                        {
                            Response.Redirect("Paski.aspx", true);
                        }
                    }
                    else
                    {
                        Response.Redirect("WyborFirmy.aspx", true);
                    }
                }
                else
                {
                    // Reached when authentication succeeds but no company list is stored in the
                    // session.
                    lblError.Text = Wspolne.FormatJQueryError("Brak firm użytkownika.");
                    return;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError(blad);
            }
        }

        protected void lbZapomnialesHaslo_Click(object sender, EventArgs e)
        {
            string pokazLinki = "T";

            if (!String.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ZMIANA_HASLA_INFO"]))
            {
                pokazLinki = ConfigurationManager.AppSettings["ZMIANA_HASLA_INFO"];
            }

            // This comparison is exact, unlike the one in Page_Load, so the message is written
            // only when the setting is absent, blank or exactly "T".
            if (pokazLinki == "T")
            {
                lblError.Text = "<div style=\"margin-top:10px; margin-left:20px;\"><span style=\"color:black;\">Aby odzyskać lub zmienić hasło należy wejść na stronę:</span><br />" +
                    "<span style=\"color:blue;\"><a href=https://www.zmiana-hasla.example>https://www.zmiana-hasla.example</a></span><br /><span style=\"color:black;\">Strona do zmiany hasła dostępna wyłącznie z sieci wewnętrznej GK.</span></div>";
            }
        }
    }
}
