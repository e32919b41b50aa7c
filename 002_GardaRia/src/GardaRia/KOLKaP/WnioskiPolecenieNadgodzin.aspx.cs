/*
 * Lists overtime-order requests in a filtered, paged grid and passes a chosen or new request to
 * the details page through session state. On first load the unit dropdown is bound. The filters
 * are then restored either from redirect parameters or from values saved earlier in session. The
 * grid is fed by a SqlDataSource whose connection string comes from the session. Opening a row
 * saves the filters, loads that request's hours as XML and stores the row, the hours and the
 * action "EDYTUJ" in session before redirecting. Adding a request clears those keys and redirects
 * with query parameters naming this list and the details page.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Security;
using System.Text;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiPolecenieNadgodzin : System.Web.UI.Page
    {
        /// <summary>
        /// Every request needs a connection string in session. Without it, only the no-session
        /// message is written and the rest of the load is skipped.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // This is set on every request, postbacks included, so the data source can query
            // whenever the grid binds.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);
                // The unit list must be bound before UstawFiltry runs, because restoring the saved
                // unit can only select an item that already exists in the dropdown.
                OdswiezMPZ();

                // Redirect parameters take precedence: when present, only their status is applied
                // and the filters saved in session are not restored. A null or blank status leaves
                // the status dropdown at its default.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania parametryPrzekierowania = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

                    if (parametryPrzekierowania.Status != null && parametryPrzekierowania.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = parametryPrzekierowania.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }
            }

            // This is attached on every load so that the refresh button blocks the page on the
            // client with a waiting overlay until the postback returns.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Copies filter values saved by ZapiszFiltry back into the controls. A missing key leaves
        /// that control as rendered.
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
                    // Every item is cleared before the match is selected, so the dropdown never
                    // ends up with two selected items. If no item matches the stored value, the
                    // current selection stays.
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }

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
        /// Clears Selected on every item and is used before an item is selected by hand.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Mirrors UstawFiltry: each non-empty control value is written to its session key, and an
        /// empty one removes the key so a cleared filter is not restored later. For example, a
        /// blank surname field removes PRACOWNICY_WYBIERZ_NAZWISKO even if that key held a value.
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

        /// <summary>
        /// Binds the unit dropdown from Data.Mpz for the company in session, using ID_MPZ as the
        /// value and NAZWA as the text. The session must hold the company id as a Guid for the cast
        /// to succeed. If Data.Mpz reports an error, the message goes to lblError and the dropdown
        /// stays unbound.
        /// </summary>
        private void OdswiezMPZ()
        {
            string error = "";
            SortedList parametry = new SortedList();
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;
            parametry["P_AKTYWNE"] = "T";

            DataTable dt = new DataTable();

            if (!Data.Mpz(parametry, dt, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return;
            }

            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Only the OTWORZ command is handled; other commands pass through with no effect.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }

                int numerWiersza = -1;
                try
                {
                    // The argument is treated as a row number counted across all pages.
                    // Subtracting the rows of earlier pages gives an index into DataKeys, which
                    // holds only the current page; for example, argument 27 with PageSize 10 on
                    // PageIndex 2 gives 7.
                    numerWiersza = Convert.ToInt32(e.CommandArgument);
                    numerWiersza -= (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                    return;
                }

                // Filters are saved before leaving so that a later return to this page restores
                // them through UstawFiltry.
                ZapiszFiltry();

                DataKey row = gvListy.DataKeys[numerWiersza];

                string godzinyXml = "";
                // If the hours cannot be loaded, GodzinyPobierz has already written the error to
                // lblError and no redirect happens.
                if (!GodzinyPobierz((Guid)row.Values["ID_WNIOSKU"], ref godzinyXml))
                {
                    return;
                }

                // The grid's data keys must carry every field read here; ID_WNIOSKU and
                // ID_PRACOWNIKA are unboxed as Guid.
                Session["NPN_ROW"] = new Class.Nadgodziny.PolecenieNadgodzinRow((Guid)row.Values["ID_WNIOSKU"], (Guid)row.Values["ID_PRACOWNIKA"], row.Values["STATUS"].ToString(),
                    row.Values["IMIE"].ToString(), row.Values["NAZWISKO"].ToString(), row.Values["JEDNOSTKA"].ToString(), 
                    row.Values["STANOWISKO"].ToString(), row.Values["STATUS_NAZWA"].ToString(), row.Values["PRAWO_AKCEPTACJI"].ToString(), 
                    row.Values["PRAWO_WYSYLANIA"].ToString());

                // These three session keys are what is passed to the details page: the action, the
                // selected row and its hours as XML.
                Session["NPN_AKCJA"] = "EDYTUJ";
                Session["NPN_GODZINY_ROW"] = godzinyXml;

                Response.Redirect("WnioskiPolecenieNadgodzinSzczegoly.aspx");
            }
        }

        /// <summary>
        /// Loads the hours of one request with a stored procedure and returns them as a Godziny XML
        /// string, with one Godzina element per row. It returns false, with the message already in
        /// lblError, on a reported query error, on zero rows or on any exception. godzinyXml is set
        /// only on success.
        /// </summary>
        private bool GodzinyPobierz(Guid idWniosku, ref string godzinyXml)
        {
            try
            {
                SqlCommand cmdGodzinyQuery = new SqlCommand();
                cmdGodzinyQuery.CommandText = "dbo.WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LIST";
                cmdGodzinyQuery.CommandType = CommandType.StoredProcedure;
                cmdGodzinyQuery.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmdGodzinyQuery.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                cmdGodzinyQuery.Parameters["@P_ID_WNIOSKU"].Value = idWniosku;

                string error = "";
                DsNadgodziny.WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTDataTable dt = new DsNadgodziny.WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTDataTable();
                // Data.GetTable reports failure through the error string rather than its return
                // value, so the string is checked next.
                Data.GetTable(cmdGodzinyQuery, dt, ref error);

                if (error != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania godzin: " + error);
                    return false;
                }

                // A request with no hours is treated as an error, so callers never receive an
                // empty Godziny element from here.
                if (dt.Rows == null || dt.Rows.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie pobrano godzin");
                    return false;
                }

                StringBuilder xmlGodziny = new StringBuilder("<Godziny>");
                foreach (DsNadgodziny.WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTRow dtr in dt)
                {
                    xmlGodziny.Append("<Godzina>");
                    xmlGodziny.Append("<ID_GODZINY>" + dtr.ID_GODZINY.ToString() + "</ID_GODZINY>");
                    xmlGodziny.Append("<ID_WNIOSKU>" + dtr.ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                    // Dates use a fixed 24-hour "yyyy-MM-dd HH:mm" pattern so the text does not
                    // depend on how the culture orders date parts.
                    xmlGodziny.Append("<DATA_OD>" + dtr.DATA_OD.ToString("yyyy-MM-dd HH:mm") + "</DATA_OD>");
                    xmlGodziny.Append("<DATA_DO>" + dtr.DATA_DO.ToString("yyyy-MM-dd HH:mm") + "</DATA_DO>");
                    // Free-text fields are escaped with SecurityElement.Escape so characters such
                    // as < or & cannot break the XML. Ids, dates and minutes are written raw,
                    // since their formats contain no such characters.
                    xmlGodziny.Append("<RODZAJ>" + SecurityElement.Escape(dtr.RODZAJ.ToString()) + "</RODZAJ>");
                    xmlGodziny.Append("<UZASADNIENIE>" + SecurityElement.Escape(dtr["UZASADNIENIE"].ToString()) + "</UZASADNIENIE>");
                    xmlGodziny.Append("<RODZAJ_NAZWA>" + SecurityElement.Escape(dtr["RODZAJ_NAZWA"].ToString()) + "</RODZAJ_NAZWA>");
                    xmlGodziny.Append("<MINUTY>" + dtr["MINUTY"].ToString() + "</MINUTY>");
                    // Formats minutes as hours plus two-digit minutes. For 125, 125/60 = 2 and
                    // 125%60 = 5; "00"+"5" = "005", whose last two characters are "05", giving
                    // "2:05". For 600 the result is "10:00".
                    xmlGodziny.Append("<MINUTY_STR>" + (((int)dtr["MINUTY"] / 60).ToString() + ":" + ("00" + ((int)dtr["MINUTY"] % 60).ToString()).Substring(("00" + ((int)dtr["MINUTY"] % 60).ToString()).Length - 2, 2)) + "</MINUTY_STR>");
                    xmlGodziny.Append("</Godzina>");
                }
                xmlGodziny.Append("</Godziny>");

                godzinyXml = xmlGodziny.ToString();
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd pobierania godzin: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs after the data source query. Marking the exception handled keeps the page rendering
        /// with the message in lblError. On success, the row count is shown by making its container
        /// visible.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy wniosków: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }

            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        /// <summary>
        /// Rebinding re-runs the data source query with the current filter values, which in turn
        /// fires sdsListy_Selected.
        /// </summary>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvListy.DataBind();
        }

        /// <summary>
        /// Resets the session state for a new request: action DODAJ, no selected row, an empty
        /// Godziny element and a cleared PRZELOZONY_WYBRANY left from an earlier visit. It then
        /// redirects with ZRODLO and STRONA naming this list and the details page.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            Session["NPN_AKCJA"] = "DODAJ";
            Session["NPN_ROW"] = null;
            Session["NPN_GODZINY_ROW"] = "<Godziny></Godziny>";
            Session["PRZELOZONY_WYBRANY"] = null;

            Response.Redirect("OcenaPodwladniPracownika.aspx?ZRODLO=WnioskiPolecenieNadgodzin.aspx&STRONA=WnioskiPolecenieNadgodzinSzczegoly.aspx");
        }
    }
}
