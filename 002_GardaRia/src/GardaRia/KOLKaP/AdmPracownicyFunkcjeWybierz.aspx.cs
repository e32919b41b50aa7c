/*
 * Lets the user pick a row from a GridView fed by the sdsListy SqlDataSource and hands the choice
 * back to the page named in the STRONA request value. On the first request Page_Load sets the page
 * size, then fills the unit drop-down from DataMod.Data.Mpz. After that, it restores the surname,
 * first-name and unit filters saved in the session. Each select adds the flag from cbAktywni, and
 * the Selected event shows either the row count or the error. Choosing a row saves the current
 * filters and checks that STRONA is a relative address. For WnioskiORekrutacjeSzczegoly.aspx it
 * also writes the row into Session["WOR_ROW"], then redirects.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GardaRia.KOLKaP
{
    public class AdmPracownicyFunkcjeWybierz : System.Web.UI.Page
    {
        #region DECLARATIONS
       
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected System.Web.UI.WebControls.CheckBox cbAktywni;
        protected System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected System.Web.UI.WebControls.LinkButton btnPowrot;
        protected System.Web.UI.WebControls.GridView gvListy;
        protected System.Web.UI.WebControls.SqlDataSource sdsListy;

        protected System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected System.Web.UI.WebControls.Label lblLiczbaWierszy;
        #endregion

        #region EVENTS
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing connection string stops the load: the noSession text is written and
            // nothing is bound or restored.
            if (Session["CONNECTION_STRING"] != null)
                this.sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }
            if (!IsPostBack)
            {
                GardaRia.KOLKaP.Class.Wspolne.PageSize(ref gvListy);
                // The drop-down is filled before UstawFiltry so the saved unit value has an item
                // to match.
                OdswiezMPZ();
                UstawFiltry();
                // A missing PRACOWNICY_FUNKCJE_KOD_FUNKCJI only shows an error; the page still
                // renders.
                if (Session["PRACOWNICY_FUNKCJE_KOD_FUNKCJI"] == null)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak parametru PRACOWNICY_FUNKCJE_KOD_FUNKCJI");
                }
            }


            // Added on every request, so clicking refresh shows the jQuery blockUI wait overlay
            // while the postback runs.
            btnOdswiez.Attributes.Add("OnClick", @"javascript:$.blockUI({ message: '<div style=""heigth:20px;"">&nbsp;<div><span style=""font-size:12pt;""> Proszę czekać ...</span><br /><div style=""heigth:20px;"">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Reads the session keys that ZapiszFiltry writes; if the saved unit id matches no item,
        /// the drop-down keeps its current selection.
        /// </summary>
        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        // All items are cleared first because a DropDownList throws when more than
                        // one item is selected.
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
        
        }

        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
                ddl.Items[i].Selected = false;
        }

        /// <summary>
        /// Each filter is stored while non-empty and removed once emptied, so the session mirrors
        /// the fields as they were when a row was chosen.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "")
                    Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
            }
            else if (tbNazwisko.Text != "")
                Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                if (tbImie.Text != "")
                    Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
            }
            else if (tbImie.Text != "")
                Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);

            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
                    Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
            }
            else if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
                Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());

        }

        #endregion

        #region METHODS

        private void OdswiezMPZ()
        {
            string s = "";
            SortedList parametry = new SortedList();            
            // The unboxing cast needs a Guid under ID_FIRMY; a missing value throws before Mpz is
            // called.
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;
            DataTable mpzi = new DataTable();

            // On failure Mpz leaves its message in s, and the drop-down stays unbound.
            if (!DataMod.Data.Mpz(parametry, mpzi, ref s))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(s);
                return;
            }
            
            ddlJednostka.DataSource = mpzi;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }
     

        protected void gvListy_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName.ToString() == "OTWORZ")
            {
                // An empty argument gives no row to look up, so it is rejected with a message.
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania pracownika.");
                    return;
                }
                int lNrWiersza = -1;
                try
                {
                    // The argument is treated as an index over the whole list, so rows on earlier
                    // pages are subtracted to get this page's DataKeys index: with PageSize 20 and
                    // PageIndex 2, argument 45 gives 45 - 40 = 5.
                    lNrWiersza = Convert.ToInt32(e.CommandArgument);
                    lNrWiersza = lNrWiersza - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania pracownika: " + ex.Message.ToString());
                    return;
                }

                
                // Filters are saved before the address check, so they are kept even when no
                // redirect follows.
                ZapiszFiltry();

                // Only a relative STRONA is followed; otherwise the handler returns without
                // redirecting.
                if (!CzyAdresLokalny(Request["STRONA"]))
                    return;

                // The row's DataKeys must carry ID_PRACOWNIKA, NAZWISKO and IMIE for the branch
                // below.
                DataKey key = this.gvListy.DataKeys[lNrWiersza];
                if (Request["STRONA"] == "WnioskiORekrutacjeSzczegoly.aspx")
                {
                    // The cast expects Session["WOR_ROW"] to hold the record; the Guid? cast
                    // accepts only a Guid or null key value.
                    Class.WnioskiORekrutacje.WnioskiORekrutacjeRow rekord =
                        (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                    
                        ViewState["ID_STANOWISKA"] = Request["ID"];
                        rekord.ID_PRACOWNIKA_WAKAT = (Guid?)key.Values["ID_PRACOWNIKA"];
                        rekord.PRACOWNIK_WAKAT = key.Values["NAZWISKO"].ToString() + " " + key.Values["IMIE"].ToString();
                    

                }                
               // Every accepted STRONA gets AKCJA=ODSWIEZ appended, and true ends the response
               // here.
               Response.Redirect(Request["STRONA"].ToString() + "?AKCJA=ODSWIEZ", true);
            }
        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Setting ExceptionHandled stops the data source from rethrowing, so the page shows
            // the message instead of failing.
            if (e.Exception != null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy pracowników: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            // The count block is made visible with AffectedRows, e.g. " ( 12 )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            // Runs before every select, so each bind uses the checkbox state at that moment.
            e.Command.Parameters["@P_AKTUALNE"].Value = cbAktywni.Checked ? "T" : "N"; 
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding runs the sdsListy select again, which passes through sdsListy_Selecting.
            this.gvListy.DataBind();
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Uses the same relative-address check as row selection; this return carries no AKCJA
            // parameter.
            if (!CzyAdresLokalny(Request["STRONA"]))
                return;
            Response.Redirect(Request["STRONA"].ToString(),true); // powrot 
        }

        private static bool CzyAdresLokalny(string adres)
        {
            if (string.IsNullOrEmpty(adres))
                return false;
            string a = adres.Trim();
            if (a.StartsWith("//") || a.StartsWith("\\") || a.StartsWith("/\\"))
                return false;
            Uri uri;
            return Uri.TryCreate(a, UriKind.Relative, out uri);
        }
        #endregion
    }
}
