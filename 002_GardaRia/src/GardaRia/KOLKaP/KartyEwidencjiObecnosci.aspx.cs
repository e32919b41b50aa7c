/*
 * Lists attendance cards in a grid backed by the SqlDataSource sdsListy, with filters for surname,
 * first name, unit, status and an optional single month. On the first request, Page_Load fills the
 * year and unit lists, selects a default month, and then takes the status filter either from
 * stored redirect parameters or from filter values kept in session. ZapiszFiltry and UstawFiltry
 * keep those filters under shared "PRACOWNICY_WYBIERZ_*" session keys, so the values move between
 * pages that use the same keys. Each grid select passes through sdsListy_Selecting, which sets the
 * month and year bounds from the checkbox and dropdowns. gvListy_RowDataBound gives each row's
 * link a client-side script that opens the card in a new window, either as a PDF viewer or as the
 * print page.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Data;
using System.Web.Configuration;

using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class KartyEwidencjiObecnosci : System.Web.UI.Page
    {
        /// <summary>
        /// The connection string is assigned on every request, postbacks included, because the data
        /// source is rebuilt with each page and must have it before the grid binds.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                // Order matters here: the year list must be filled before UstawDate selects from
                // it, and the unit list must be bound before UstawFiltry searches its items.
                Wspolne.PageSize(ref gvListy);

                UstawDate();
                OdswiezMPZ();

                // Redirect parameters take priority over saved filters; when they are present,
                // only the status is applied, and only if it is non-blank.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania pp = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (pp.Status != null && pp.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = pp.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }
            }

            // Added on every load; the client-side handler covers the page with a "please wait"
            // overlay from the jQuery blockUI plugin while the refresh postback runs.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// The date ten days ago is used, so in the first days of a month the previous month is
        /// preselected. For example, on day 5 of January, December and the previous year are
        /// chosen.
        /// </summary>
        private void UstawDate()
        {
            WypelnijLata();

            ddlRok.SelectedValue = DateTime.Now.AddDays(-10).Year.ToString();
            ddlMiesiac.SelectedValue = DateTime.Now.AddDays(-10).Month.ToString();
        }

        /// <summary>
        /// Adds ten years, from five before the current year up to four after it; the upper bound
        /// is exclusive. For a current year Y, the items run from Y-5 to Y+4.
        /// </summary>
        private void WypelnijLata()
        {
            int rok = DateTime.Now.Year - 5;
            while (rok < (DateTime.Now.Year + 5))
            {
                ddlRok.Items.Add(rok.ToString());
                rok++;
            }
        }

        /// <summary>
        /// Restores filters from session. A stored unit or status that matches no list item leaves
        /// the current selection unchanged.
        /// </summary>
        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    if (ddlJednostka.Items[i].Value.ToString() == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        // The current selection is cleared first because a DropDownList throws
                        // when more than one item is marked as selected at render time.
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }
            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                for (int i = 0; i < ddlStatus.Items.Count; i++)
                {
                    if (ddlStatus.Items[i].Value.ToString() == Session["PRACOWNICY_WYBIERZ_STATUS"].ToString())
                    {
                        UnselectDdl(ddlStatus);
                        ddlStatus.Items[i].Selected = true;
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
        /// Writes each filter back to session: a non-empty value is stored, and an empty one
        /// removes the key so that UstawFiltry later leaves that control at its default.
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
            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue != "")
                {
                    Session["PRACOWNICY_WYBIERZ_STATUS"] = ddlStatus.SelectedValue.ToString();
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_STATUS");
                }
            }
            else
            {
                if (ddlStatus.SelectedValue != "" && ddlStatus.SelectedValue != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_STATUS", ddlStatus.SelectedValue.ToString());
                }
            }
        }

        /// <summary>
        /// Fills the unit dropdown for the session company. P_WSZYSTKIE is set to 1, and each item
        /// shows NAZWA with ID_MPZ as its value. The unboxing cast requires ID_FIRMY to hold a
        /// Guid.
        /// </summary>
        private void OdswiezMPZ()
        {
            string err = "";
            SortedList param1 = new SortedList();
            param1["P_ID_FIRMY"] = (System.Guid)Session["ID_FIRMY"];
            param1["P_WSZYSTKIE"] = 1;

            DataTable tabTmp = new DataTable();
            // On failure, the dropdown is left unbound and UstawFiltry will find no unit items to
            // match.
            if (!Data.Mpz(param1, tabTmp, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }
            else
            {
                ddlJednostka.DataSource = tabTmp;
                ddlJednostka.DataTextField = "NAZWA";
                ddlJednostka.DataValueField = "ID_MPZ";
                ddlJednostka.DataBind();
            }
        }

        /// <summary>
        /// Runs before every select of sdsListy. With the checkbox on, the "from" and "to" bounds
        /// get the same month and year, so the range is exactly one month; with it off, all four
        /// bounds are sent as database nulls.
        /// </summary>
        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            if (cbWybranyMiesiac.Checked)
            {
                // The values are the dropdown strings, for example "3" and the year text, and they
                // are converted to the parameter types on the database side.
                e.Command.Parameters["@P_MIESIAC"].Value = ddlMiesiac.SelectedValue;
                e.Command.Parameters["@P_ROK"].Value = ddlRok.SelectedValue;
                e.Command.Parameters["@P_MIESIAC_DO"].Value = ddlMiesiac.SelectedValue;
                e.Command.Parameters["@P_ROK_DO"].Value = ddlRok.SelectedValue;
            }
            else
            {
                e.Command.Parameters["@P_MIESIAC"].Value = DBNull.Value;
                e.Command.Parameters["@P_ROK"].Value = DBNull.Value;
                e.Command.Parameters["@P_MIESIAC_DO"].Value = DBNull.Value;
                e.Command.Parameters["@P_ROK_DO"].Value = DBNull.Value;
            }
        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
        }

        /// <summary>
        /// Rebinding makes sdsListy select again, which calls sdsListy_Selecting with the current
        /// filter values.
        /// </summary>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvListy.DataBind();
        }

        /// <summary>
        /// Only data rows get a handler, and only while an employee id is in session; otherwise the
        /// row link keeps its default server-side behaviour.
        /// </summary>
        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow && Session["ID_PRACOWNIKA"]!=null)
            {
                if (e.Row.DataItem != null && e.Row.DataItem is DataRowView)
                {
                    string id_karty = ((DataRowView)e.Row.DataItem)["ID_KARTY"].ToString();

                    Object lb = e.Row.FindControl("lbOtworzGrid");
                    if (lb != null && lb is LinkButton)
                    {
                        // Only whether the ZENDERIO_URL setting exists matters here; its value is
                        // never read.
                        if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                        {
                            string zapisana = "T";
                            // For a card id G, this gives
                            // "PdfViewer.aspx?file=PobierzPlik.aspx&ID_KARTY=G&ZAPISANA=T"; the
                            // trailing "return false" stops the link from also posting back.
                            string urlDokumentu = "PdfViewer.aspx?file=PobierzPlik.aspx&ID_KARTY=" + id_karty + "&ZAPISANA=" + zapisana;
                            ((LinkButton)lb).Attributes.Add("OnClick", "javascript: window.open('" + urlDokumentu + "', '_blank', 'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=1000,height=800,left=0,top=0'); return false;");
                        }
                        else
                        {
                            ((LinkButton)lb).Attributes.Add("OnClick", "javascript: window.open('KartyEwidencjiObecnosciKartaWydruk.aspx?ID_KARTY=" + id_karty + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=1000,height=800,left=0,top=0');; ");
                        }
                    }
                }
            }
        }

        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        }

        /// <summary>
        /// No work is done on these changes; the checkbox and month are read only when sdsListy
        /// next selects.
        /// </summary>
        protected void cbWybranyMiesiac_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected void ddlMiesiac_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
