/*
 * Changes the user's password. The first load shows the login from session and calls
 * UstawObjasnienie, which fetches the password rules, caches them in PARAMETRY_HASLA and describes
 * them in lblInfo. On submit, SprawdzPoprawnoscDanych checks the entries against that cached copy
 * before the change call runs. While HASLO_TYMCZASOWE is true the back button is hidden and
 * btnPowrot_Click refuses to leave. A successful change clears the flag.
 */
namespace ePaski
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using ePaski.Class;

    public partial class WebForm2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
                // A missing or empty login still lets the page load. It only shows an error.
                if (Session["LOGIN"] != null && Session["LOGIN"].ToString() != "")
                {
                    this.tbLogin.Text = Session["LOGIN"].ToString();
                }
                else
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak loginu");
                }
                UstawObjasnienie();
                
            }
            // This runs on every request, so the button follows the current session flag.
            this.btnPowrot.Visible = !(Session["HASLO_TYMCZASOWE"] != null && (bool)Session["HASLO_TYMCZASOWE"]);

            SetFocus(this.tbHaslo);
        }    

        protected void btnZmienHaslo_Click(object sender, EventArgs e)
        {
            if (SprawdzPoprawnoscDanych())
            {
                try
                {
                    brineBex.ZmianaHaslaZENDERIO zmianaHasla = new brineBex.ZmianaHaslaZENDERIO();
                    // Only the old and new password are passed. The login is not sent.
                    zmianaHasla.ZmienHasloWs(tbHaslo.Text, tbNoweHaslo.Text);
                }
                catch (Exception ex)
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zmiany hasła: " + ex.Message.ToString());                    
                    return;
                }
                // The flag is cleared only when the call returned without an exception, and the
                // back button is shown again at once.
                Session["HASLO_TYMCZASOWE"] = false;
                this.btnPowrot.Visible = !(Session["HASLO_TYMCZASOWE"] != null && (bool)Session["HASLO_TYMCZASOWE"]);
                this.lblKomunikat.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryKomunikat("Hasło zmienione.");
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            if (Session["HASLO_TYMCZASOWE"] != null && (bool)Session["HASLO_TYMCZASOWE"])
            {
                this.lblKomunikat.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryKomunikat("Aby korzystać ze strony należy zmienić hasło tymczasowe na własne.");
            }
            else
            {
                Response.Redirect("Paski.aspx");
            }

        }
        

        private void UstawObjasnienie()
        {
            brineBex.ParametryHasla parHaslo = null;
            try
            {
                // On failure PARAMETRY_HASLA is not set by this call, so later validation stops
                // with "Brak parametrów hasła."
                parHaslo = brineBex.ParametryHasla.PobierzWs();
            }
            catch (Exception ex)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametrów hasła: " + ex.Message.ToString());
                return;
            }
            // The rules are cached because this method runs only on the first load, while
            // validation runs on postbacks.
            Session["PARAMETRY_HASLA"] = parHaslo;
            // A count is plural only when above 1. HasloMinDlugosc 8 gives "8 znaków", while 1 and
            // 0 give the singular form "znaku".
            string informacjaHaslo = "Hasło musi składać się z co najmniej " + parHaslo.HasloMinDlugosc.ToString() +
                (parHaslo.HasloMinDlugosc > 1 ? " znaków" : " znaku") + ", <br />zawierających przynajmniej " +
                parHaslo.HasloLiczbaCyfr.ToString() + (parHaslo.HasloLiczbaCyfr > 1 ? " cyfry" : " cyfrę") + ", <br />" +
                parHaslo.HasloLiczbaDuzychLiter.ToString() + (parHaslo.HasloLiczbaDuzychLiter > 1 ? " duże litery" : " dużą literę") + ", <br />" +
                parHaslo.HasloLiczbaMalychLiter.ToString() + (parHaslo.HasloLiczbaMalychLiter > 1 ? " małe litery" : " małą literę");
            // The special-character sentence appears only for a positive count and lists the
            // allowed set.
            if (parHaslo.HasloLiczbaZnakowSpecjalnych > 0)
            {
                informacjaHaslo = informacjaHaslo + " <br />" + "oraz " + parHaslo.HasloLiczbaZnakowSpecjalnych.ToString() +
                    (parHaslo.HasloLiczbaZnakowSpecjalnych > 1 ? " znaki specjalne" : " znak specjalny") +
                    " (" + parHaslo.HasloZnakiSpecjalne + ").";
            }
            else
            {
                informacjaHaslo = informacjaHaslo + ".";
            }

            // IsNullOrWhiteSpace already excludes empty strings. A set made only of spaces is not
            // shown.
            if (!String.IsNullOrWhiteSpace(parHaslo.HasloZnakiZabronione) && parHaslo.HasloZnakiZabronione.Length > 0)
            {
                informacjaHaslo = informacjaHaslo + " <br />" + "Nie można stosować znaków (" + parHaslo.HasloZnakiZabronione.ToString() + ").";
            }

            this.lblInfo.Text = informacjaHaslo;
        }

        private bool SprawdzPoprawnoscDanych()
        {
            //sprawdzanie parametrów haseł

            if (Session["PARAMETRY_HASLA"] == null)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak parametrów hasła.");
                return false;
            }

            brineBex.ParametryHasla parHaslo = (brineBex.ParametryHasla)Session["PARAMETRY_HASLA"];
            // The old password is only checked for being non-blank here. The change call decides
            // whether it is correct.
            if (tbHaslo.Text == null || tbHaslo.Text.Trim() == "")
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie podano strego hasła.");
                return false;
            }

            if (tbNoweHaslo.Text == null || tbNoweHaslo.Text.Trim() == "")
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nowe hasło nie może być puste.");
                return false;
            }

            // The comparison is exact and case-sensitive. It runs before the rule checks, so a
            // mismatch is reported first.
            if (tbNoweHaslo.Text != tbPowtorzHaslo.Text)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Powtórzone hasło różni się od nowego hasła.");
                return false;
            }

            // Length counts UTF-16 code units, so the minimum is checked in code units, not on
            // trimmed text.
            if (tbNoweHaslo.Text.Length < parHaslo.HasloMinDlugosc)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Hasło musi mieć co najmniej " + parHaslo.HasloMinDlugosc.ToString() + " znaków.");
                return false;
            }

            // Char.IsDigit counts all Unicode decimal digits. IsLower and IsUpper below count
            // letters such as ą and Ą.
            if (tbNoweHaslo.Text.Where(x => Char.IsDigit(x)).Count() < parHaslo.HasloLiczbaCyfr)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Hasło musi zawierać " + parHaslo.HasloLiczbaCyfr.ToString() + (parHaslo.HasloLiczbaCyfr > 1 ? " cyfry." : " cyfrę."));
                return false;
            }

            if (tbNoweHaslo.Text.Where(x => Char.IsLower(x)).Count() < parHaslo.HasloLiczbaMalychLiter)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Hasło musi zawierać " + parHaslo.HasloLiczbaMalychLiter.ToString() + (parHaslo.HasloLiczbaMalychLiter > 1 ? " małe litery." : " małą literę."));
                return false;
            }

            if (tbNoweHaslo.Text.Where(x => Char.IsUpper(x)).Count() < parHaslo.HasloLiczbaDuzychLiter)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Hasło musi zawierać " + parHaslo.HasloLiczbaDuzychLiter.ToString() + (parHaslo.HasloLiczbaDuzychLiter > 1 ? " duże litery." : " dużą literę."));
                return false;
            }

            //czy hasło zawiera znaki zabronione
            if (!String.IsNullOrWhiteSpace(parHaslo.HasloZnakiZabronione))
            {
                // Any one occurrence of any forbidden character fails the check. The message lists
                // the whole forbidden set.
                for (int i = 0; i < tbNoweHaslo.Text.Length; i++)
                {
                    for (int j = 0; j < parHaslo.HasloZnakiZabronione.Length; j++)
                    {
                        if (tbNoweHaslo.Text[i] == parHaslo.HasloZnakiZabronione[j])
                        {
                            this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Hasło zawiera znaki zabronione. " + parHaslo.HasloZnakiZabronione.ToString());
                            return false;
                        }
                    }
                }

            }

            //czy jeżeli wymagane to ma zawierać znaki specjalne
            if (parHaslo.HasloLiczbaZnakowSpecjalnych > 0 && !String.IsNullOrWhiteSpace(parHaslo.HasloZnakiSpecjalne))
            {
                // Every matching occurrence is counted. With set "!@" and a required count of 2,
                // "a!b!" counts 2 and passes. The check is skipped when the set is blank, even if
                // a count is required.
                int liczbaZnakowZakresu = 0;
                for (int x = 0; x < tbNoweHaslo.Text.Length; x++)
                {
                    for (int j = 0; j < parHaslo.HasloZnakiSpecjalne.Length; j++)
                    {
                        if (tbNoweHaslo.Text[x] == parHaslo.HasloZnakiSpecjalne[j])
                        {
                            liczbaZnakowZakresu += 1;
                        }
                    }
                }

                if (liczbaZnakowZakresu < parHaslo.HasloLiczbaZnakowSpecjalnych)
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak wymaganej liczby znaków specjalnych " + parHaslo.HasloLiczbaZnakowSpecjalnych.ToString() + " " + parHaslo.HasloZnakiSpecjalne);
                    return false;
                }


            }

            // Reached only when every check above passed. Each failure sets lblError and returns
            // false.
            return true;

        }

    }
}
