/*
 * Lists remote-work requests in the grid fed by sdsListy, and lets the user open an existing
 * request or start a new one. On first load it fills the unit dropdown and restores the filters,
 * either taking only the status from the redirect parameters or taking every filter from the
 * session keys. It then decides whether the add button is shown. Opening a row first saves the
 * filters to the session through ZapiszFiltry. Both opening and adding write an action string and
 * a WnioskiOPraceZdalnaRow into the session under WOPZ_AKCJA and WOPZ_ROW, then redirect to
 * WnioskiOPraceZdalnaSzczegoly.aspx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOPraceZdalna : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every later query builds its connection from this session value, so the page stops
            // here when it is absent.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            // This is set on every request, postbacks included, because the grid's data source
            // queries again whenever the grid rebinds.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            // The block below runs only on first load; on postback the controls keep what the user
            // posted.
            if (!IsPostBack)
            {
                Class.Wspolne.PageSize(ref gvListy);

                // This must run before UstawFiltry, which looks for the saved unit among
                // ddlJednostka's items; with an empty list no unit could be reselected.
                OdswiezMPZ();

                // When redirect parameters exist, only the status is taken from them and the
                // session filters are not restored at all.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    Class.ParametryPrzekierowania parametry = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

                    if (parametry.Status != null && parametry.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = parametry.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }

                // This runs in both branches, so the add button's visibility is decided on every
                // first load.
                SprawdzCzyZdalnaMozliwa();
            }

            // The click shows a client-side "please wait" overlay while the refresh postback runs.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }//End Page_Load

        /// <summary>
        /// Copies the values stored by ZapiszFiltry back into the filter controls. A missing key
        /// leaves that control as it is. Dropdown values are matched by exact string comparison, so
        /// a stored value that no longer exists among the items leaves the selection unchanged.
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
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        // All items are cleared before the match is selected, so a DropDownList
                        // never ends up with more than one selected item.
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
        }//End UstawFiltry

        /// <summary>
        /// Clears Selected on every item of the given list; UstawFiltry relies on this before it
        /// marks the matching item.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }//End UnselectDdl

        /// <summary>
        /// Mirrors each filter control into its session key. A non-empty value overwrites or adds
        /// the key, and an empty value removes an existing key, so a cleared filter is not restored
        /// later. For example, if tbImie is empty and PRACOWNICY_WYBIERZ_IMIE exists, the key is
        /// removed; if tbImie holds a name and the key is absent, it is added.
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
            // The two dropdowns follow the same rule, using SelectedValue in place of text.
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
        }//End ZapiszFiltry

        /// <summary>
        /// Loads the units of the firm stored in the session under ID_FIRMY, passing P_WSZYSTKIE 1
        /// and P_AKTYWNE "T". NAZWA is bound as the text and ID_MPZ as the value. Those ID_MPZ
        /// strings are what UstawFiltry matches and ZapiszFiltry stores. ID_FIRMY must be a Guid in
        /// the session, or the unboxing cast fails. On failure the message is shown and the
        /// dropdown stays unbound.
        /// </summary>
        private void OdswiezMPZ()
        {
            string Komunikat = "";
            SortedList plists = new SortedList();
            plists["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            plists["P_WSZYSTKIE"] = 1;
            plists["P_AKTYWNE"] = "T";
            DataTable dt = new DataTable();
            if (!DataMod.Data.Mpz(plists, dt, ref Komunikat))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(Komunikat);
                return;
            }
            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }//End OdswiezMPZ
        
        /// <summary>
        /// Only the OTWORZ command is handled; every other command name is ignored.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            //Wybranie wiersza z wnioskiem
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }
                Int32 Numer = -1;
                try
                {
                    Numer = Convert.ToInt32(e.CommandArgument);
                    // The argument is read as a row number counted across all pages, and the
                    // current page's starting offset is subtracted to index DataKeys. Example:
                    // with PageSize 20 on page index 2, argument 45 gives 45 - 40 = 5.
                    Numer = Numer - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                    return;
                }

                // Filters are saved before leaving, so a later first load without redirect
                // parameters restores them.
                ZapiszFiltry();

                // Every field read below must be among the grid's data keys; a missing or null
                // value makes the Guid or DateTime casts or ToString throw, and that is not caught
                // here.
                DataKey dataKey = gvListy.DataKeys[Numer];
                // LICZBA_DNI is kept only when it holds an Int32; DBNull or any other type becomes
                // null.
                int? LiczbaDni = (dataKey.Values["LICZBA_DNI"] is Int32) ? (int?)dataKey.Values["LICZBA_DNI"] : null;

                // EDYTUJ marks the row as an existing request, where btnDodaj_Click sets DODAJ.
                Session["WOPZ_AKCJA"] = "EDYTUJ";
                Session["WOPZ_ROW"] = new Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow
                    ((Guid)dataKey.Values["ID_WNIOSKU"], (Guid)dataKey.Values["ID_PRACOWNIKA"], (Guid)dataKey.Values["ID_KTH_ALT"],
                        dataKey.Values["STATUS"].ToString(), dataKey.Values["IMIE"].ToString(), dataKey.Values["NAZWISKO"].ToString(),
                        dataKey.Values["JEDNOSTKA"].ToString(), dataKey.Values["STANOWISKO"].ToString(), dataKey.Values["STATUS_NAZWA"].ToString(),
                        dataKey.Values["PRAWO_AKCEPTACJI_ZA"].ToString(), dataKey.Values["PRAWO_AKCEPTACJI"].ToString(), dataKey.Values["PRAWO_OPINIOWANIA"].ToString(),
                        dataKey.Values["PRAWO_WYSYLANIA"].ToString(), dataKey.Values["RODZAJ"].ToString(), dataKey.Values["RODZAJ_NAZWA"].ToString(),
                        dataKey.Values["ADRES_ZGODNY_Z_ZAMIESZKANIA"].ToString(), dataKey.Values["ADRES_WYKONYWANIA_PRACY"].ToString(), dataKey.Values["UPRAWNIENIE"].ToString(), dataKey.Values["IT"].ToString(),
                        (DateTime)dataKey.Values["DATA_OD"], (DateTime)dataKey.Values["DATA_DO"], LiczbaDni, dataKey.Values["DNI_STR"].ToString());

                Response.Redirect("WnioskiOPraceZdalnaSzczegoly.aspx");
            }
        }//End gvListy_RowCommand

        /// <summary>
        /// On a query error the full exception text is shown and marked as handled, so the page
        /// still renders without rows. Otherwise the row count is shown in parentheses; for
        /// example, 12 rows give " ( 12 )".
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy wniosków: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }//End sdsListy_Selected

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes sdsListy run its select again with the current control values.
            gvListy.DataBind();
        }//End btnOdswiez_Click

        /// <summary>
        /// Builds a new request for the logged-in employee from the first row of UMOWA_GLOWNA_LIST.
        /// The row gets a fresh Guid, status "WPR" named "Wprowadzanie", flags N, N, N, T, kind "-
        /// wybierz -", and start and end dates both set to tomorrow. It is stored with action DODAJ
        /// before the redirect.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Guid columns are declared up front. IMIE, NAZWISKO, JEDNOSTKA and
                // STANOWISKO are read below as well, so they must come from the fill.
                DataTable dt = new DataTable();
                dt.Columns.Add("ID_PRACOWNIKA", typeof(Guid));
                dt.Columns.Add("ID_UMOWY", typeof(Guid));
                dt.Columns.Add("ID_MPZ", typeof(Guid));
                dt.Columns.Add("ID_STANOWISKA", typeof(Guid));
                dt.Columns.Add("ID_UMOWY_SLOWNIK", typeof(Guid));
                dt.Columns.Add("ID_TYPU", typeof(Guid));
                dt.Columns.Add("ID_KTH_ALT", typeof(Guid));

                SqlCommand com = new SqlCommand
                {
                    CommandText = "dbo.UMOWA_GLOWNA_LIST",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = { { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier } }
                };
                com.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];
                string Komunikat = "";
                DataMod.Data.GetTable(com, dt, ref Komunikat);
                if (Komunikat != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania głównej umowy: " + Komunikat);
                    return;
                }

                // Taking .Date drops the time, so a click at any hour gives midnight of the
                // following day.
                DateTime DataDnia = DateTime.Now.AddDays(1);
                DataDnia = DataDnia.Date;

                Session["WOPZ_AKCJA"] = "DODAJ";
                // With no contract row, Rows[0] throws, and the catch below shows the error
                // instead of redirecting.
                Session["WOPZ_ROW"] = new Class.WnioskiOPraceZdalna.WnioskiOPraceZdalnaRow
                    (Guid.NewGuid(), (Guid)dt.Rows[0]["ID_PRACOWNIKA"], (Guid)dt.Rows[0]["ID_KTH_ALT"],
                    "WPR", dt.Rows[0]["IMIE"].ToString(), dt.Rows[0]["NAZWISKO"].ToString(), dt.Rows[0]["JEDNOSTKA"].ToString(), dt.Rows[0]["STANOWISKO"].ToString(),
                    "Wprowadzanie", "N", "N", "N", "T", "", "- wybierz -", "T", "", "", "", DataDnia, DataDnia, null, "");

                Response.Redirect("WnioskiOPraceZdalnaSzczegoly.aspx");
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas obsługi pobierania głównej umowy: " + ex.Message);
            }
        }//End btnDodaj_Click

        /// <summary>
        /// Asks UMOWY_TYPY_LIST whether the employee in the session has a contract matching P_PRACA
        /// T, P_MENADZERSKA N, P_KONS N and P_NA_DZIEN T. It returns true when at least one row
        /// comes back. A query error is shown and also yields false.
        /// </summary>
        private Boolean SprawdzCzyPraca()
        {
            SqlCommand com = new SqlCommand
            {
                CommandText = "dbo.UMOWY_TYPY_LIST",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = { { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier }, { "@P_PRACA", System.Data.SqlDbType.VarChar, 1 },
                    { "@P_MENADZERSKA", System.Data.SqlDbType.VarChar, 1 }, { "@P_KONS", System.Data.SqlDbType.VarChar, 1 },
                    { "@P_NA_DZIEN", System.Data.SqlDbType.VarChar, 1 }}
            };
            com.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];
            com.Parameters["@P_PRACA"].Value = "T";
            com.Parameters["@P_MENADZERSKA"].Value = "N";
            com.Parameters["@P_KONS"].Value = "N";
            com.Parameters["@P_NA_DZIEN"].Value = "T";

            DataTable dt = new DataTable();
            // These columns have no type given, so they are string columns; only the row count is
            // used afterwards.
            DataColumn dcOD = new DataColumn("DATA_OD");
            DataColumn dcDO = new DataColumn("DATA_DO");
            dt.Columns.Add(dcDO);
            dt.Columns.Add(dcOD);

            string Komunikat = "";
            DataMod.Data.GetTable(com, dt, ref Komunikat);
            if (!String.IsNullOrWhiteSpace(Komunikat))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Bład podczas sprawdania umowy o pracę: " + Komunikat);
                return false;
            }

            if (dt.Rows != null && dt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }//End SprawdzCzyPraca

        /// <summary>
        /// Hides btnDodaj when SprawdzCzyPraca finds no qualifying contract. It also hides the
        /// button, with a notice, when WNIOSKI_O_PRACE_ZDALNA_RODZAJE_LIST returns no rows for the
        /// employee. If that second query reports an error, the message is shown and the button
        /// stays visible.
        /// </summary>
        private void SprawdzCzyZdalnaMozliwa()
        {
            if (!SprawdzCzyPraca())
            {
                btnDodaj.Visible = false;
                return;
            }

            SqlCommand com = new SqlCommand
                {
                    CommandText = "dbo.WNIOSKI_O_PRACE_ZDALNA_RODZAJE_LIST",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = { { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier }
                    }
                };
            com.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];

            DataTable dt = new DataTable();
            string Komunikat = "";
            DataMod.Data.GetTable(com, dt, ref Komunikat);
            if (!String.IsNullOrWhiteSpace(Komunikat))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Bład podczas sprawdania możliwości dodania wniosku: " + Komunikat);
                return;
            }

            if (dt.Rows == null || dt.Rows.Count <= 0)
            {
                lblKomunikat.Text = Class.Wspolne.FormatJQueryKomunikat("Na tym stanowisku nie można wnioskować o pracę zdalną.");
                btnDodaj.Visible = false;
            }
        }//End SprawdzCzyZdalnaMozliwa

        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped, as are rows bound to anything but a
            // DataRowView, or any row when the session has no ID_PRACOWNIKA.
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow && Session["ID_PRACOWNIKA"] != null && e.Row.DataItem != null && e.Row.DataItem is DataRowView)
            {
                Object objOtworz = e.Row.FindControl("lbOtworzGrid");
                if (objOtworz != null && objOtworz is LinkButton)
                {
                    LinkButton lbOtworz = (LinkButton)objOtworz;
                    // Each row's open link gets the same "please wait" overlay as the refresh
                    // button.
                    lbOtworz.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                }
            }
        }//End gvListy_RowDataBound
    }//End class
}//End namespace
