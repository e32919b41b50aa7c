/*
 * Lets a logged-in user pick one of their companies and then go on to the pay slips or to a
 * password change. The list comes from session FIRMY_UZYTKOWNIKA. Choosing a company stores its
 * details in session, sets HASLO_TYMCZASOWE, and enables the Dalej button only when the employee
 * lookup returns true. btnDalej_Click then redirects according to that flag.
 */
namespace ePaski
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public partial class WyborFirmy : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Clearing both cached values means pages read later do not reuse values from an
                // earlier company choice. WebForm2 reads PARAMETRY_HASLA.
                Session["PARAMETRY_FIRMY"] = null;
                Session["PARAMETRY_HASLA"] = null;
                
                // Without FIRMY_UZYTKOWNIKA in session the list stays empty, and the drop-down
                // shows only the placeholder.
                brineBex.FirmyUzytkownika firmyUzytkownika = new brineBex.FirmyUzytkownika();
                if (Session["FIRMY_UZYTKOWNIKA"] != null)
                {
                    firmyUzytkownika = (brineBex.FirmyUzytkownika)Session["FIRMY_UZYTKOWNIKA"];
                }

                
                
                List<brineBex.FirmaUzytkownika> listaFirm = firmyUzytkownika.OrderBy(x => x.Nazwa).ToList<brineBex.FirmaUzytkownika>();
                brineBex.FirmaUzytkownika firma = new brineBex.FirmaUzytkownika();
                firma.IdFirmy = "";
                firma.Nazwa = "- wybierz firmę -";
                // The placeholder is added after sorting, so it comes last. Its empty id is
                // selected, and the change handler rejects it.
                listaFirm.Add(firma);
                this.ddlFirma.DataSource = listaFirm;
                this.ddlFirma.DataMember = "";
                this.ddlFirma.DataTextField = "Nazwa";
                this.ddlFirma.DataValueField = "IdFirmy";
                this.ddlFirma.DataBind();
                this.ddlFirma.SelectedValue = "";
            }
        }

        protected void ddlFirma_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Disabling the button first means every early return below leaves it disabled.
            this.btnDalej.Enabled = false;
            if (this.ddlFirma.SelectedValue == null || this.ddlFirma.SelectedValue == "")
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nie wybrano firmy.");
                return;
            }

            brineBex.FirmyUzytkownika firmyUzytkownika = new brineBex.FirmyUzytkownika();
            if (Session["FIRMY_UZYTKOWNIKA"] != null)
            {
                firmyUzytkownika = (brineBex.FirmyUzytkownika)Session["FIRMY_UZYTKOWNIKA"];
            }

            // The id match ignores case. The query is deferred, so each ToList below runs it
            // again.
            var firma = from firmaUzytkownika in firmyUzytkownika
                        where firmaUzytkownika.IdFirmy.ToString().ToUpper() == this.ddlFirma.SelectedValue.ToString().ToUpper()
                        select firmaUzytkownika;
            // No match, or two companies with the same id, stops here with nothing stored in
            // session.
            if (firma.ToList().Count != 1)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nie można jednoznacznie określić firmy.");
                return;
            }

            Session["ID_FIRMY"] = firma.ToList()[0].IdFirmy;
            Session["ID_KTH_ALT_FIRMY"] = firma.ToList()[0].IdKthAlt;

            Session["NAZWA_FIRMY"] = firma.ToList()[0].Nazwa;
            Session["ID_SESJI"] = firma.ToList()[0].IdSesji;

            //logowanie LDAP i na hasło tymczasowe
            string rodzajAutoryzacji = "";
            // Unlike in the master page, a missing setting stays "" here. It is not treated as
            // LDAP, so the company's HasloTymczasowe flag is used.
            if (System.Configuration.ConfigurationManager.AppSettings != null && System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"] != null)
            {
                rodzajAutoryzacji = System.Configuration.ConfigurationManager.AppSettings["RODZAJ_AUTORYZACJI"].ToUpper().Trim();
            }
            
            if (rodzajAutoryzacji.Contains("LDAP"))
            {
                Session["HASLO_TYMCZASOWE"] = false;
            }
            else
            {
                Session["HASLO_TYMCZASOWE"] = firma.ToList()[0].HasloTymczasowe;
            }


            bool pracownikIstnieje = false;



            try
            {
                // The call takes no arguments. An exception stops the handler, and Dalej stays
                // disabled.
                pracownikIstnieje = brineBex.IdPracownikaUzytkownika.PobierzIdPracownika();
            }
            catch (Exception ex)
            {                                
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania pracownika:" + ex.Message.ToString());
                return;
            }

            if (pracownikIstnieje)
            {
                this.btnDalej.Enabled = true;
            }
        }

        protected void btnDalej_Click(object sender, ImageClickEventArgs e)
        {
            // A missing flag counts as false and leads to Paski.aspx.
            if (Session["HASLO_TYMCZASOWE"] != null && (bool)Session["HASLO_TYMCZASOWE"])
            {
                Response.Redirect("ZmianaHaslaZENDERIO.aspx");
            }
            else
            {
                Response.Redirect("Paski.aspx");
            }
        }
    }
}
