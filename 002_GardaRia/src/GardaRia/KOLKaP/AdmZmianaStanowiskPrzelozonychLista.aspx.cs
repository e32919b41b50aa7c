/*
 * Shows a filterable grid of change requests loaded by the sdsZmianaStanowiskPrzelozonych data
 * source and sends the user to a detail page in add, edit, view or delete mode. Every request
 * first binds the data source to the connection string kept in session. On first load the page
 * sets the status filter and the Add button from the current user's function codes and fills the
 * unit dropdown. Grid binding and row selection drive which action buttons are visible, based on
 * per-row flags and the row's status. Edit, view and delete store the selected row's keys in
 * Session["ZSP_ROW"] before redirecting.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
    public partial class AdmZmianaStanowiskPrzelozonychLista : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no connection string in session the page writes a message and returns, so no
            // binding or filter setup runs; otherwise the data source gets the string on every
            // request, postbacks included, before any select can run.
            if (Session["CONNECTION_STRING"] == null) { Response.Write(Class.Wspolne.noSession);  return; }
            else { this.sdsZmianaStanowiskPrzelozonych.ConnectionString = Session["CONNECTION_STRING"].ToString(); }

            // Filters and the Add button are set only on the first load; on postbacks the
            // dropdowns keep the values the user posted.
            if (!IsPostBack)
            {

                UstawStatus();
                UstawPrzyciskDodaj();
                OdswiezMPZ();
            }
        }


        private void UstawStatus()
        {
            string b_msg = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable zdt = DataMod.Data.OdswiezFunkcjeUzytkownika(ref b_msg);
            // A non-empty b_msg is the error signal here; the status filter then keeps its markup
            // default.
            if (b_msg != "") { lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu funkcji: " + b_msg); return; }

            // Later matches overwrite earlier ones, so precedence is ZA over PZ over KJ over the
            // WPR default; a user holding both KJ and ZA gets DO_ZA.
            ddlStatus.SelectedValue = "WPR";

            if (zdt != null && zdt.Rows.Count > 0)
            {
                DataRow[] zzdr = zdt.Select("KOD = 'KJ'"); if (zzdr != null && zzdr.Length != 0) { ddlStatus.SelectedValue = "DO_KJ"; }
                zzdr = zdt.Select("KOD = 'PZ'"); if (zzdr != null && zzdr.Length != 0) { ddlStatus.SelectedValue = "DO_PZ"; }
                zzdr = zdt.Select("KOD = 'ZA'"); if (zzdr != null && zzdr.Length != 0) { ddlStatus.SelectedValue = "DO_ZA"; }
            }
        }

        private void OdswiezMPZ()
        {
            string msg_b = "";
            SortedList parametry = new SortedList();
            // Requires Session["ID_FIRMY"] to hold a Guid; the unboxing cast fails otherwise.
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;
            System.Data.DataTable dt = new System.Data.DataTable();

            // On failure the unit dropdown is left unbound and only the error is shown.
            if (!DataMod.Data.MpzFunkce(parametry, dt, ref msg_b)) { lblError.Text = Class.Wspolne.FormatError(msg_b); return; }

            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding re-runs the data source select, which raises the Selected handler and then
            // DataBound.
            gvZmianaStanowiskPrzelozonych.DataBind();
        }

        protected void sdsZmianaStanowiskPrzelozonych_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Marking the exception handled lets the page render the error text instead of failing
            // the request.
            if (e.Exception != null) { lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania wniosków o zmianę przełożonych: " + e.Exception.ToString()); e.ExceptionHandled = true; }

            divLiczbaWierszy.Style["display"] = "block"; lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";

            // Picks the first row when rows came back and none is selected, so DataBound has a row
            // to set buttons from.
            if (e.AffectedRows > 0 && gvZmianaStanowiskPrzelozonych.SelectedIndex < 0) { gvZmianaStanowiskPrzelozonych.SelectedIndex = 0; }
        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // Adding goes through AdmZatrudnienieJednostki.aspx, passing the detail page as STRONA
            // and this list as the return page.
            Response.Redirect("AdmZatrudnienieJednostki.aspx?STRONA=AdmZmianaStanowiskPrzelozonychSzczegoly.aspx&STRONA_POWROT=AdmZmianaStanowiskPrzelozonychLista.aspx&AKCJA=DODAJ");
        }

        protected void btnEdytuj_Click(object sender, EventArgs e)
        {
            // SelectedRow is null when no row is selected, so building the row object throws and
            // the catch shows the error instead of redirecting; DataItemIndex picks the matching
            // entry in DataKeys.
            try { Session["ZSP_ROW"] = new Class.Wspolpraca.ZmianaStanowiskPrzelozonychRow(gvZmianaStanowiskPrzelozonych.DataKeys, gvZmianaStanowiskPrzelozonych.SelectedRow.DataItemIndex); }
            catch (Exception ex) { lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu ID_ZMIANY (btnEdytuj_Click): " + ex.ToString()); return; }

            // AKCJA passes the mode to the detail page; the same page serves edit, view and
            // delete.
            Response.Redirect("AdmZmianaStanowiskPrzelozonychSzczegoly.aspx?STRONA_POWROT=AdmZmianaStanowiskPrzelozonychLista.aspx&AKCJA=EDYTUJ");
        }

        protected void btnPrzegladaj_Click(object sender, EventArgs e)
        {
            // Same capture as in btnEdytuj_Click, differing only in the AKCJA value.
            try { Session["ZSP_ROW"] = new Class.Wspolpraca.ZmianaStanowiskPrzelozonychRow(gvZmianaStanowiskPrzelozonych.DataKeys, gvZmianaStanowiskPrzelozonych.SelectedRow.DataItemIndex); }
            catch (Exception ex) { lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu ID_ZMIANY (btnPrzegladaj_Click): " + ex.ToString()); return; }

            Response.Redirect("AdmZmianaStanowiskPrzelozonychSzczegoly.aspx?STRONA_POWROT=AdmZmianaStanowiskPrzelozonychLista.aspx&AKCJA=PRZEGLADAJ");
        }

        protected void btnUsun_Click(object sender, EventArgs e)
        {
            // Same capture as in btnEdytuj_Click; deletion itself is not done on this page.
            try { Session["ZSP_ROW"] = new Class.Wspolpraca.ZmianaStanowiskPrzelozonychRow(gvZmianaStanowiskPrzelozonych.DataKeys, gvZmianaStanowiskPrzelozonych.SelectedRow.DataItemIndex); }
            catch (Exception ex) { lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu ID_ZMIANY (btnUsun_Click): " + ex.ToString()); return; }

            Response.Redirect("AdmZmianaStanowiskPrzelozonychSzczegoly.aspx?STRONA_POWROT=AdmZmianaStanowiskPrzelozonychLista.aspx&AKCJA=USUN");
        }

        protected void gvZmianaStanowiskPrzelozonych_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows get no hover or click behaviour.
            if (e.Row.RowType == DataControlRowType.DataRow) { UstawWiersz(e.Row); }
        }

        protected void gvZmianaStanowiskPrzelozonych_DataBound(object sender, EventArgs e)
        {
            // With rows but no selection, SelectedRow is null and all row buttons stay hidden.
            if (gvZmianaStanowiskPrzelozonych.Rows.Count > 0) { UstawPrzyciski(gvZmianaStanowiskPrzelozonych.SelectedRow); }
            else { UstawPrzyciski(null); }
        }

        protected void gvZmianaStanowiskPrzelozonych_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every row is re-decorated because selection changes each row's RowState and so its
            // hover colours.
            for (int i = 0; i < gvZmianaStanowiskPrzelozonych.Rows.Count; i++) { UstawWiersz(gvZmianaStanowiskPrzelozonych.Rows[i]); }

            UstawPrzyciski(gvZmianaStanowiskPrzelozonych.SelectedRow);
        }

        private void UstawPrzyciskDodaj()
        {
            // Hidden by default, so an error reading the functions leaves Add unavailable.
            btnDodaj.Visible = false;

            string b_msg = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable zdt = DataMod.Data.OdswiezFunkcjeUzytkownika(ref b_msg);
            if (b_msg != "") { lblError.Text = Class.Wspolne.FormatError("Błąd podczas funkcji (UstawPrzyciski): " + b_msg); return; }

            if (zdt != null && zdt.Rows.Count > 0)
            {
                // PAK or KJ is enough to show Add; the return just skips the KJ check.
                DataRow[] zzdr = zdt.Select("KOD = 'PAK'"); if (zzdr != null && zzdr.Length != 0) { btnDodaj.Visible = true; return; }
                zzdr = zdt.Select("KOD = 'KJ'"); if (zzdr != null && zzdr.Length != 0) { btnDodaj.Visible = true; }
            }
        }

        private void UstawPrzyciski(GridViewRow gvr)
        {
            // Every button is hidden first so each call starts from the same state and a null row
            // leaves them all hidden.
            btnPrzegladaj.Visible = false;
            btnEdytuj.Visible = false;
            btnUsun.Visible = false;

            if (gvr != null)
            {
                // Each flag is true only when the key value is "T" in any case. The grid's
                // DataKeyNames must include PAK, KJ, PZ, ZARZAD and STATUS, or these lookups fail.
                bool b_z = gvZmianaStanowiskPrzelozonych.DataKeys[gvr.DataItemIndex].Values["PAK"].ToString().ToUpper() == "T";
                bool b_kj = gvZmianaStanowiskPrzelozonych.DataKeys[gvr.DataItemIndex].Values["KJ"].ToString().ToUpper() == "T";
                bool b_pz = gvZmianaStanowiskPrzelozonych.DataKeys[gvr.DataItemIndex].Values["PZ"].ToString().ToUpper() == "T";
                bool b_za = gvZmianaStanowiskPrzelozonych.DataKeys[gvr.DataItemIndex].Values["ZARZAD"].ToString().ToUpper() == "T";
                string status = gvZmianaStanowiskPrzelozonych.DataKeys[gvr.DataItemIndex].Values["STATUS"].ToString();

                // Status is compared exactly. Example: status DO_PZ with PZ = "t" shows only Edit;
                // DO_PZ without PZ falls through to view-only.
                if (status == "WPR" && (b_z || b_kj)) { btnEdytuj.Visible = true; btnUsun.Visible = true; }
                else if (status == "DO_KJ" && b_kj) { btnEdytuj.Visible = true; btnUsun.Visible = true; }
                else if (status == "DO_PZ" && b_pz) { btnEdytuj.Visible = true; }
                else if (status == "DO_ZA" && b_za) { btnEdytuj.Visible = true; }
                else if (status == "AKC_ZA") { btnPrzegladaj.Visible = true; }
                else { btnPrzegladaj.Visible = true; }
            }
        }

        private void UstawWiersz(GridViewRow gvr)
        {
            if (gvr.RowType == DataControlRowType.DataRow)
            {
                // RowState is a flag set, so a selected alternate row carries both Alternate and
                // Selected and is matched by the second test.
                if (gvr.RowState == DataControlRowState.Selected || gvr.RowState == (DataControlRowState.Alternate | DataControlRowState.Selected))
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='Orange';";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='Gray';";
                }
                else if (gvr.RowState == DataControlRowState.Alternate)
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='#DCDCDC'";
                }
                else
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='#F5F5F5'";
                }

                // Clicking anywhere on a row posts back a Select$ command with its index, which
                // selects the row and raises SelectedIndexChanged.
                gvr.Attributes["onclick"] = Page.ClientScript.GetPostBackClientHyperlink(this.gvZmianaStanowiskPrzelozonych, "Select$" + gvr.RowIndex.ToString());
            }
        }
    }
}
