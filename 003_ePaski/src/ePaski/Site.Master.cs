/*
 * Master page that runs on every page using it. It sends a user with no LOGIN in session through
 * logout to Login.aspx. Otherwise it shows the company and user from session. The password-change
 * link is visible only when ID_KTH_ALT_FIRMY is in session and the RODZAJ_AUTORYZACJI setting does
 * not contain LDAP. The other links go to company selection or log out.
 */
namespace ePaski
{
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Security;

    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["LOGIN"] == null)
            {
                this.Wyloguj();
                return;
            }

            if (Session["NAZWA_FIRMY"] != null)
            {
                this.lblFirma.Text = Session["NAZWA_FIRMY"].ToString();
            }

            if (Session["LOGIN"] != null)
            {
                this.lblUzytkownik.Text = Session["LOGIN"].ToString();
            }

            string rodzajAutoryzacji = "";
            if (System.Configuration.ConfigurationManager.AppSettings != null && System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"] != null)
            {
                // The value is uppercased and trimmed so that " ldap" also matches the Contains
                // test below. A missing setting counts as LDAP here.
                rodzajAutoryzacji = System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"].ToUpper().Trim();
            }
            else
            {
                rodzajAutoryzacji = "LDAP";
            }

            // The link needs a chosen company, since WyborFirmy stores ID_KTH_ALT_FIRMY, and a
            // non-LDAP mode.
            this.lbZmianaHasla.Visible = HttpContext.Current.Session["ID_KTH_ALT_FIRMY"] != null && !rodzajAutoryzacji.Contains("LDAP");
        }

        /// <summary>
        /// Exposes the body element so content pages can reach it through their Master property.
        /// </summary>
        public HtmlGenericControl Body
        {
            get
            {
                return body;
            }
        }

        protected void lbWyloguj_Click(object sender, EventArgs e)
        {
            this.Wyloguj();
        }

        protected void lbZmien_Click(object sender, EventArgs e)
        {
            Response.Redirect("WyborFirmy.aspx");
        }

        protected void lbZmianaHasla_Click(object sender, EventArgs e)
        {
            Response.Redirect("ZmianaHaslaZENDERIO.aspx");
        }

        private void Wyloguj()
        {
            // The forms cookie is dropped from the outgoing cookies, then the sign-out takes
            // place. The session is cleared before the redirect, because the redirect with true
            // ends the response.
            this.Response.Cookies.Remove(FormsAuthentication.FormsCookieName);
            FormsAuthentication.SignOut();
            this.Session.Clear();
            this.Response.Redirect("Login.aspx", true);
        }
    }
}
