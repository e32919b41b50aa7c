/*
 * Lists records in a paged grid fed by a SQL data source whose connection string comes from the
 * session. On the first request it binds the unit drop-down through DataMod.Data.Mpz and then
 * restores the name, first-name and unit filters saved in the session. Each grid query gets its
 * parameters from the active checkbox and the server's current year and month, and the row count
 * or any query error is shown afterwards. The refresh button rebinds the grid.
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
using System.Collections.Generic;

namespace GardaRia.KOLKaP
{
    public partial class WyjsciaPrywatne : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session connection string only the message is written and the method
            // returns, so nothing is bound and the refresh button gets no client script.
            if (Session["CONNECTION_STRING"] == null) { Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession); return; }
            // The connection string is set on every request, postbacks included, because any
            // rebind of the grid runs the query again.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();
            if (!IsPostBack ) 
            {
                KOLKaP.Class.Wspolne.PageSize(ref gvListy); 
                // The drop-down must be bound before UstawFiltry runs, since restoring the unit
                // filter can only select among items already loaded.
                OdswiezMPZ();
                UstawFiltry();
            }

            // On click, jQuery blockUI shows a blocking "please wait" overlay in the browser while
            // the postback runs.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div>" +
                                                 "<span style=\"font-size:12pt;\"> Proszę czekać ...</span><br />" +
                                                 "<div style=\"heigth:20px;\">&nbsp;<div>' }); ");


        }

        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null) { tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString(); }
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null) { tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString(); }
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    // Each item's value is compared with the saved unit id; items are cleared
                    // first because a DropDownList throws when more than one item is selected.
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }
        }

        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Each filter follows the same rule: a non-empty value is written to the session and an
        /// empty one removes its key, so a cleared name box drops PRACOWNICY_WYBIERZ_NAZWISKO.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
                }
            }
            else
            {
                if (tbNazwisko.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                if (tbImie.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
                }
            }
            else
            {
                if (tbImie.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
                {
                    Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
                }
            }
            else
            {
                if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
                }
            }
        }

        private void OdswiezMPZ()
        {
            string blad = "";
            SortedList parametry = new SortedList();
            // Unboxing requires the session to hold a Guid under ID_FIRMY; a missing value throws
            // here.
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;
            DataTable dt = new DataTable();
            // On failure the error goes to lblError and the drop-down stays empty, so no saved
            // unit can be selected.
            if (!DataMod.Data.Mpz(parametry, dt, ref blad))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(blad);
            }
            else
            {
                ddlJednostka.DataSource = dt;
                ddlJednostka.DataTextField = "NAZWA";
                ddlJednostka.DataValueField = "ID_MPZ";
                ddlJednostka.DataBind();
            }

        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                // Marking the exception handled lets the page render with the message instead of
                // an error page; the row-count panel stays in its existing state.
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            // For a query returning 25 rows this shows " ( 25 )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding runs the query again, firing Selecting and then Selected with the current
            // filter values.
            gvListy.DataBind();
        }

        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            // Checked maps to "T" and unchecked to "N"; year and month come from the server clock
            // at query time, not from any control.
            e.Command.Parameters["@P_AKTUALNE"].Value = cbAktywne.Checked ? "T" : "N";
            e.Command.Parameters["@P_ROK"].Value = DateTime.Now.Year;
            e.Command.Parameters["@P_MIESIAC"].Value = DateTime.Now.Month;
        }
    }

}
