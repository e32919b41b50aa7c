/*
 * Code-behind for a page that lists requests in gvListy through sdsListy, lets the user filter
 * them, and passes a chosen or new request to WnioskiOZZSUSzczegoly.aspx. On first load it binds
 * the unit drop-down, then restores filters either from redirect parameters or from session keys,
 * and may drop the DO_OPN status depending on a stored option. Opening a row saves the filters,
 * builds a row object from the grid's data keys into Session["WOZZSU_ROW"] and sets
 * Session["WOZZSU_AKCJA"] to EDYTUJ. Adding builds the row from the employee's main contract
 * instead, with action DODAJ. The two pages share state only through these session keys.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOZZSU : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the page writes a message and returns before any
            // binding, so sdsListy never runs without a connection.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }
            // Set on every request, postbacks included, before any grid binding can run a select.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);
                // Must run before the filters are restored, because UstawFiltry selects a unit by
                // matching items that only exist after this binding.
                OdswiezMPZ();
                // Redirect parameters take precedence: when present only the status is applied and
                // the saved session filters are not restored.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania pp = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (pp.Status != null && pp.Status.Trim() != "")
                    {
                        // This selection happens before the DO_OPN item may be removed below.
                        ddlStatus.SelectedValue = pp.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }
                
                // sprawdz czy opinuiacy widza wnioski o urlop
                string err = "";
                string priv = "";
                // A failed read shows an error but does not stop the load; priv then decides the
                // status list as usual.
                if (!Data.OdczytajOpcje("WNIOSKI_O_URLOP_OPINIUJACY", ref err, ref priv))
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_O_URLOP_OPINIUJACY: " + err);
                }
                // Only the value "T" keeps DO_OPN; anything else, including an empty or unchanged
                // value, removes it.
                if (priv == null || priv.ToString() != "T")
                {
                    // FindByValue returns null when the item is absent, so removal is skipped
                    // rather than failing.
                    ListItem li = ddlStatus.Items.FindByValue("DO_OPN");
                    if (li != null)
                    {
                        ddlStatus.Items.Remove(li);
                    }
                }
            }
            // Po klikniciu na przyciski ustawiamy okno waitingu.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Restores filter controls from the session keys written by ZapiszFiltry; a missing key
        /// leaves that control at its markup default.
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
                // Every item is scanned; clearing before marking leaves at most one item selected,
                // and with no match the current selection stays.
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }
            // Dates are kept and restored as raw text, never parsed.
            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                tbDataOd.Text = Session["PRACOWNICY_WYBIERZ_DATA_OD"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                tbDataDo.Text = Session["PRACOWNICY_WYBIERZ_DATA_DO"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                for (int i = 0; i < ddlStatus.Items.Count; i++)
                {
                    if (ddlStatus.Items[i].Value == Session["PRACOWNICY_WYBIERZ_STATUS"].ToString())
                    {
                        UnselectDdl(ddlStatus);
                        ddlStatus.Items[i].Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// Needed because setting one item's Selected to true does not clear another, and a
        /// DropDownList with two selected items fails when it renders.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }
        /// <summary>
        /// Mirrors the visible filters into session: a non-empty value adds or overwrites its key,
        /// an empty one removes it. For example, typing "abc" as the surname stores "abc"; clearing
        /// the box later removes the key, so UstawFiltry then leaves the box empty.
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
            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                if (tbDataOd.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_DATA_OD"] = tbDataOd.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_DATA_OD");
                }
            }
            else
            {
                if (tbDataOd.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_DATA_OD", tbDataOd.Text);
                }
            }
            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                if (tbDataDo.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_DATA_DO"] = tbDataDo.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_DATA_DO");
                }
            }
            else
            {
                if (tbDataDo.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_DATA_DO", tbDataDo.Text);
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
        private void OdswiezMPZ()
        {
            string err = "";
            SortedList dict = new System.Collections.SortedList();
            // The cast requires Session["ID_FIRMY"] to hold a Guid; a missing key makes it throw.
            dict["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            dict["P_WSZYSTKIE"] = 1;
            DataTable dt = new DataTable();
            // On failure the error is shown and the list stays unbound; Page_Load still continues.
            if (!Data.Mpz(dict, dt, ref err))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(err);
                return;
            }
            ddlJednostka.DataSource = dt;
            // Items show NAZWA and carry ID_MPZ, the value UstawFiltry and ZapiszFiltry compare
            // and store.
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the OTWORZ command is handled; others fall through silently.
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                // cid - row_index
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }
                int row_index = -1;
                try
                {
                    row_index = Convert.ToInt32(e.CommandArgument);
                    // DataKeys holds only the rows of the current page, so the absolute index is
                    // made relative. Example: argument 23, page index 2, page size 10 gives 23 -
                    // 20 = 3.
                    row_index = row_index - gvListy.PageIndex * gvListy.PageSize; // przelicz odpowiedni row_index na wzgledny dla danej strony
                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                    return;
                }
                // Saving before leaving lets the filters come back when the page is reopened
                // without redirect parameters.
                ZapiszFiltry();
                // Every named key must be listed in the grid's data keys, and the Guid and
                // DateTime casts need non-null values or the cast throws.
                Session["WOZZSU_ROW"] = new Class.WnioskiOZZSU.WnioskiOZZSURow(
                    (Guid)gvListy.DataKeys[row_index].Values["ID_WNIOSKU"],
                    (Guid)gvListy.DataKeys[row_index].Values["ID_PRACOWNIKA"],
                    (Guid)gvListy.DataKeys[row_index].Values["ID_ABSENCJI_SLOWNIK"],
                    gvListy.DataKeys[row_index].Values["STATUS"].ToString(),
                    gvListy.DataKeys[row_index].Values["IMIE"].ToString(),
                    gvListy.DataKeys[row_index].Values["NAZWISKO"].ToString(),
                    gvListy.DataKeys[row_index].Values["JEDNOSTKA"].ToString(),
                    gvListy.DataKeys[row_index].Values["STANOWISKO"].ToString(),
                    gvListy.DataKeys[row_index].Values["GODZINOWY"].ToString(),
                    (DateTime)gvListy.DataKeys[row_index].Values["DATA_OD"],
                    (DateTime)gvListy.DataKeys[row_index].Values["DATA_DO"],
                    gvListy.DataKeys[row_index].Values["STATUS_NAZWA"].ToString(),
                    gvListy.DataKeys[row_index].Values["PRAWO_AKCEPTACJI"].ToString(),
                    gvListy.DataKeys[row_index].Values["PRAWO_OPINIOWANIA"].ToString());
                Session["WOZZSU_AKCJA"] = "EDYTUJ";
                // Redirect with a URL alone ends the current response, so nothing after it runs.
                Response.Redirect("WnioskiOZZSUSzczegoly.aspx");
            }
        }

        /// <summary>
        /// Runs after each select of sdsListy. On error the full exception text is shown and marked
        /// handled, so the page renders instead of the error page; otherwise the counter is
        /// revealed with the row count.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy wniosków: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes sdsListy run its select again, which also refreshes the counter
            // through sdsListy_Selected.
            gvListy.DataBind();
        }

        /// <summary>
        /// Prefills a new request from the logged-in employee's main contract and opens the details
        /// page in add mode.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Guid columns are declared here; the name, unit and position columns read
                // below are not among them and must arrive with the result.
                System.Data.DataTable dt = new DataTable();
                dt.Columns.Add("ID_PRACOWNIKA", typeof(Guid));
                dt.Columns.Add("ID_UMOWY", typeof(Guid));
                dt.Columns.Add("ID_MPZ", typeof(Guid));
                dt.Columns.Add("ID_STANOWISKA", typeof(Guid));
                dt.Columns.Add("ID_UMOWY_SLOWNIK", typeof(Guid));
                dt.Columns.Add("ID_TYPU", typeof(Guid));
                dt.Columns.Add("ID_KTH_ALT", typeof(Guid));
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "dbo.UMOWA_GLOWNA_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters =
                    {
                        new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier),
                    }
                };
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];

                string err = "";
                // Failure is judged by a non-empty err, not by a return value.
                Data.GetTable(cmd, dt, ref err);
                if (err != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania głównej umowy: " + err);
                    return;
                }

                // An empty result makes Rows[0] throw; the catch below shows it instead. The new
                // row gets a fresh id, Guid.Empty for the absence type, status WPR and both dates
                // at tomorrow's midnight, so a click at 15:00 on any day gives the next day 00:00
                // for both.
                Session["WOZZSU_ROW"] = new Class.WnioskiOZZSU.WnioskiOZZSURow(
                        Guid.NewGuid(),
                        (Guid)dt.Rows[0]["ID_PRACOWNIKA"],
                        Guid.Empty,
                        "WPR",
                        dt.Rows[0]["IMIE"].ToString(),
                        dt.Rows[0]["NAZWISKO"].ToString(),
                        dt.Rows[0]["JEDNOSTKA"].ToString(),
                        dt.Rows[0]["STANOWISKO"].ToString(),
                        "N",
                        DateTime.Now.AddDays(1).Date, // data_od - jutrzejsza data
                        DateTime.Now.AddDays(1).Date, // data_do - jutrzejsza data
                        "Wprowadzanie",
                        "N",
                        "N"
                        );
                // Marks the row as new, where EDYTUJ marks one opened from the grid.
                Session["WOZZSU_AKCJA"] = "DODAJ";
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas obsługi pobierania głównej umowy: " + ex.Message);
                return;
            }
            // Kept outside the try so the end-of-response exception thrown by the redirect is not
            // caught and shown as an error.
            Response.Redirect("WnioskiOZZSUSzczegoly.aspx");
        }
    }
}
