/*
 * Lists recruitment requests in a grid and lets the user open one for editing or start a new one,
 * handing data to WnioskiORekrutacjeSzczegoly.aspx through the session. Page_Load fills the unit
 * and status dropdowns before restoring saved filters, because restoring works by finding matching
 * item values in lists that must already be filled. Filter values travel between visits in the
 * PRACOWNICY_WYBIERZ_* session keys: ZapiszFiltry writes them just before leaving for the details
 * page and UstawFiltry reads them back on the next first load. Opening or adding a request fills
 * WOR_ROW and WOR_AKCJA in the session before redirecting; opening an existing request also sets
 * WOR_ETAP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ObslugaLDAP;
using System.Resources;
using System.Collections;
using DevExpress.XtraReports.UI;
using System.Xml.Serialization;
using System.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.Scripts;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiORekrutacje : System.Web.UI.Page
    {
        #region strona

        /// <summary>
        /// Runs on every request; the grid's connection string comes from the session, so nothing
        /// else on the page can run without it. Dropdowns, filters and button rights are set only
        /// on the first load and are kept in view state across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region sprawdzenie czy jest sesja

            if (Session["CONNECTION_STRING"] == null)
            //jeżeli nie ma sesji to wypisuje komunikat i kończy
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            #endregion

            // Assigned on every request, postbacks included, so the data source has a connection
            // whenever the grid binds, for example after btnOdswiez is clicked.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                Class.Wspolne.PageSize(ref gvListy);
                OdswiezMPZ();

                OdswiezStatusy();

                // When redirect parameters are in the session, they take priority and the saved
                // filters are not restored at all; only a non-blank Status from them is applied to
                // the status list.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    Class.ParametryPrzekierowania p = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

                    if (p.Status != null && p.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = p.Status;
                    }
                }
                else
                {
                    // Must come after OdswiezMPZ and OdswiezStatusy, since it selects items by
                    // searching the lists they fill.
                    UstawFiltry();
                }

                UstawPrzyciski();
            }

            // Added on every request so the client-side handler is always present; it uses the
            // jQuery blockUI plugin to overlay a wait message while the refresh postback runs.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");           
        }
        #endregion
        #region metody

        /// <summary>
        /// Restores filters saved by ZapiszFiltry. For each dropdown the saved value is compared
        /// with every item value; a match clears the old selection first and then selects that
        /// item. If nothing matches, the current selection stays, for example the default status
        /// picked by OdswiezStatusy. Dates are copied back as the raw text that was typed.
        /// </summary>
        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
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
        /// DropDownList raises an error when it renders with more than one item selected, so every
        /// item is deselected before a new one is set through ListItem.Selected.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Mirrors UstawFiltry for all four filters. A non-empty value is stored or overwritten,
        /// and an emptied field removes its key so a cleared filter is not brought back later.
        /// Called from the row command just before leaving the page, so the list looks the same
        /// when the user returns.
        /// </summary>
        private void ZapiszFiltry()
        {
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
        /// Fills the unit dropdown from DataMod.Data.MpzFunkce for the company held in ID_FIRMY.
        /// The session value is cast to Guid directly, so that key must hold a Guid. Item values
        /// are ID_MPZ, which is what the filter methods store and match.
        /// </summary>
        private void OdswiezMPZ()
        {
            string blad = "";

            //parametry
            SortedList parametry = new SortedList();

            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;

            DataTable slo = new DataTable();

            // On failure the error is shown and the list stays unbound, so a saved unit filter
            // then finds nothing to select.
            if (!DataMod.Data.MpzFunkce(parametry, slo, ref blad))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(blad);
                return;
            }

            ddlJednostka.DataSource = slo;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Rebuilds the status list from a stored procedure and then picks a default status from
        /// the current user's functions. Items are cleared first so a repeat call does not add
        /// duplicates.
        /// </summary>
        private void OdswiezStatusy()
        {
            ddlStatus.Items.Clear();

            SqlCommand comSlo = new SqlCommand()
            {
                CommandText = "dbo.AK_S_STATUSOW_WNIOSKI_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = { { "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier } }
            };

            comSlo.Parameters["@P_ID_WNIOSKU"].Value = new Guid("9DCC8FCF-8321-4A5F-B3DB-25B5E777996F");

            // The table is given KOD and NAZWA columns up front, and those names are used below to
            // build each item's text and value.
            DataTable slo = new DataTable();
            DataColumn dc1 = new DataColumn("KOD");
            DataColumn dc2 = new DataColumn("NAZWA");

            slo.Columns.Add(dc1);
            slo.Columns.Add(dc2);

            string blad = "";

            // Errors come back through the blad string, not an exception, so the string is checked
            // right after the call.
            DataMod.Data.GetTable(comSlo, slo, ref blad);
            if (!String.IsNullOrWhiteSpace(blad))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu statusów: " + blad);
                return;
            }

            if (slo.Rows != null)
            {
                foreach (DataRow dr in slo.Rows)
                {
                    ddlStatus.Items.Add(new ListItem(dr["NAZWA"].ToString(), dr["KOD"].ToString()));
                }
            }

            //odczytanie funkcji użytkownika aby zaznaczyć domyślny status
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funObc = DataMod.Data.OdswiezFunkcjeUzytkownika(ref blad);

            if (blad != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + blad);
                return;
            }

            // Starting value, used when the user has no functions or none of the codes below
            // match.
            ddlStatus.SelectedValue = "0";

            if (funObc != null)
            {
                if (funObc.Rows.Count > 0)
                {
                    DataRow[] rows = null;

                    // The checks run in a fixed order and each match overwrites the previous one,
                    // so the last matching code wins. For example, a user with both PAK and HR
                    // ends with DO_HR, and one with PAK and KJ ends with DO_KJ.
                    rows = funObc.Select("KOD = 'PAK'");
                    if (rows != null && rows.Length > 0)
                    {
                        ddlStatus.SelectedValue = "WPR";
                    }
                    rows = funObc.Select("KOD = 'KJ'");
                    if (rows != null && rows.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_KJ";
                    }
                    rows = funObc.Select("KOD = 'AP'");
                    if (rows != null && rows.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_AP";
                    }
                    rows = funObc.Select("KOD = 'PZ'");
                    if (rows != null && rows.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_PZ";
                    }
                    rows = funObc.Select("KOD = 'ZA'");
                    if (rows != null && rows.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_ZA";
                    }
                    rows = funObc.Select("KOD = 'HR'");
                    if (rows != null && rows.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_HR";
                    }
                }
            }
        }

        #endregion
        #region listy

        /// <summary>
        /// Handles only the OTWORZ command. It turns the clicked row's data keys into a
        /// WnioskiORekrutacjeRow, stores it with its path stage in the session, and redirects to
        /// the details page. Any failure shows a message and stays on this page.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }

                int nrWiersza = -1;
                try
                {
                    // The code treats the argument as a row number across all pages, so the page
                    // offset is subtracted to index DataKeys, which holds only the current page.
                    // Example: PageSize 20, PageIndex 2, argument 45 gives 45 - 40 = 5.
                    nrWiersza = Convert.ToInt32(e.CommandArgument);
                    nrWiersza = nrWiersza - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception Ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + Ex.Message.ToString());
                    return;
                }

                // Saved before the row is built, so the filters are kept even if a later step
                // fails and the user stays here.
                ZapiszFiltry();

                try
                {
                    // Each key used below must be among the grid's data keys. Direct casts throw
                    // on DBNull or a different type, and the outer catch then reports the error.
                    DataKey dk = gvListy.DataKeys[nrWiersza];

                    Class.WnioskiORekrutacje.WnioskiORekrutacjeRow row = new Class.WnioskiORekrutacje.WnioskiORekrutacjeRow();

                    row.ID_WNIOSKU = (Guid)dk.Values["ID_WNIOSKU"];

                    row.ID_MPZ = (Guid)dk.Values["ID_MPZ"];
                    row.JEDNOSTKA = dk.Values["JEDNOSTKA"].ToString();

                    row.ID_STANOWISKA = (Guid)dk.Values["ID_STANOWISKA"];
                    row.STANOWISKO = dk.Values["STANOWISKO"].ToString();

                    row.ID_PRZYCZYNY = (Guid)dk.Values["ID_PRZYCZYNY"];
                    row.PRZYCZYNA = dk.Values["PRZYCZYNA"].ToString();

                    row.LICZBA_WAKATOW = (int)dk.Values["LICZBA_WAKATOW"];

                    // Columns that may be empty use an is-check, so DBNull becomes null and no
                    // cast fails.
                    row.ID_PRACOWNIKA_WAKAT = dk.Values["ID_PRACOWNIKA_WAKAT"] is Guid ? (Guid?)dk.Values["ID_PRACOWNIKA_WAKAT"] : null;
                    row.PRACOWNIK_WAKAT = dk.Values["PRACOWNIK_WAKAT"].ToString();

                    row.WYNAGRODZENIE_OD = (decimal)dk.Values["WYNAGRODZENIE_OD"];
                    row.WYNAGRODZENIE_DO = (decimal)dk.Values["WYNAGRODZENIE_DO"];

                    row.DATA_ZATRUDNIENIA = (DateTime)dk.Values["DATA_ZATRUDNIENIA"];

                    row.ID_RODZAJU_REKRUTACJI = (Guid)dk.Values["ID_RODZAJU_REKRUTACJI"];
                    row.RODZAJ_REKRUTACJI = dk.Values["RODZAJ_REKRUTACJI"].ToString();

                    row.UZASADNIENIE_REKRUTACJI = dk.Values["UZASADNIENIE_REKRUTACJI"].ToString();

                    row.STATUS = dk.Values["STATUS"].ToString();
                    row.STATUS_NAZWA = dk.Values["STATUS_NAZWA"].ToString();

                    row.UZASADNIENIE = dk.Values["UZASADNIENIE"].ToString();

                    row.OPINIA_AP = dk.Values["OPINIA_AP"].ToString();

                    row.OPINIA_PZ = dk.Values["OPINIA_PZ"].ToString();

                    row.OPINIA_ZA = dk.Values["OPINIA_ZA"].ToString();

                    row.ID_ETAPU = (Guid)dk.Values["ID_ETAPU"];

                    row.PAK = dk.Values["PAK"].ToString();

                    row.KJ = dk.Values["KJ"].ToString();

                    row.AP = dk.Values["AP"].ToString();

                    row.PZ = dk.Values["PZ"].ToString();

                    row.ZA = dk.Values["ZA"].ToString();

                    row.HR = dk.Values["HR"].ToString();

                    row.DATA_WYPELNIENIA = dk.Values["DATA_WYPELNIENIA"] is DateTime ? (DateTime?)dk.Values["DATA_WYPELNIENIA"] : null;

                    row.DATA_AKCEPTACJI_KJ = dk.Values["DATA_AKCEPTACJI_KJ"] is DateTime ? (DateTime?)dk.Values["DATA_AKCEPTACJI_KJ"] : null;

                    row.DATA_AKCEPTACJI_AP = dk.Values["DATA_AKCEPTACJI_AP"] is DateTime ? (DateTime?)dk.Values["DATA_AKCEPTACJI_AP"] : null;

                    row.DATA_AKCEPTACJI_PZ = dk.Values["DATA_AKCEPTACJI_PZ"] is DateTime ? (DateTime?)dk.Values["DATA_AKCEPTACJI_PZ"] : null;

                    row.DATA_AKCEPTACJI_ZA = dk.Values["DATA_AKCEPTACJI_ZA"] is DateTime ? (DateTime?)dk.Values["DATA_AKCEPTACJI_ZA"] : null;

                    row.DO_PZ_ZA = dk.Values["DO_PZ_ZA"].ToString();

                    // The stage is built from the row's ID_ETAPU with "WOR". If that fails, the
                    // method returns before WOR_ROW and WOR_AKCJA are written.
                    try
                    {
                        Class.Etap etap = new Class.Etap(row.ID_ETAPU, "WOR");
                        Session["WOR_ETAP"] = etap;
                    }
                    catch (Exception Ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: " + Ex.Message);
                        return;
                    }

                    Session["WOR_ROW"] = row;
                    // EDYTUJ marks an existing request, unlike the DODAJ value set by
                    // btnDodaj_Click.
                    Session["WOR_AKCJA"] = "EDYTUJ";
                }
                catch (Exception Ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas inicjacji wiersza do edycji: " + Ex.Message.ToString());
                    return;
                }

                // Kept outside the try blocks because Response.Redirect(string) ends the response
                // by throwing ThreadAbortException, which the catch would otherwise report as an
                // error.
                Response.Redirect("WnioskiORekrutacjeSzczegoly.aspx");
            }
        }

        /// <summary>
        /// Called after the grid's data source runs its query. A failure is shown in lblError and
        /// marked handled so it does not become an unhandled page error. On success the row-count
        /// area is shown with the count the data source reports.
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
        }
        #endregion
        #region przyciski
        /// <summary>
        /// Rebinding makes sdsListy run its query again, which raises sdsListy_Selected and updates
        /// the row count.
        /// </summary>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvListy.DataBind();
        }
        /// <summary>
        /// Starts a new request in the session with placeholder values. It gets a fresh Guid as its
        /// id, Guid.Empty for lookups not chosen yet, one vacancy, decimal.MinValue for both salary
        /// bounds, status WPR and a fixed stage id. The hire date is day 1 of the month two months
        /// ahead; for example, month 11 rolls into month 1 of the next year.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                Session["WOR_ROW"] = new Class.WnioskiORekrutacje.WnioskiORekrutacjeRow(
                    Guid.NewGuid(),
                    Guid.Empty,
                    "",
                    Guid.Empty,
                    "",
                    Guid.Empty,
                    "",
                    1,
                    new Guid?(Guid.Empty),
                    null,
                    decimal.MinValue,
                    decimal.MinValue,
                    new DateTime(DateTime.Now.AddMonths(2).Year, DateTime.Now.AddMonths(2).Month, 1),
                    Guid.Empty,
                    "",
                    null,
                    "WPR",
                    "Wprowadzanie",
                    null,
                    null,
                    null,
                    null,
                    new Guid("1CC0475D-1A27-4187-B44C-D1DB23394BCD"),
                    "T",
                    "N",
                    "N",
                    "N",
                    "N",
                    "N",
                    null,
                    null,
                    null,
                    null,
                    null,
                    null);

                Session["WOR_AKCJA"] = "DODAJ";
            }
            catch (Exception Ex)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas inicjowania nowego wniosku: " + Ex.Message);
                return;
            }

            // Outside the try for the same reason as in the row command: the redirect's thread
            // abort must not be caught and reported as an error.
            this.Response.Redirect("WnioskiORekrutacjeSzczegoly.aspx");
        }
        #endregion

        /// <summary>
        /// Enables the add button only for users whose function list contains PAK or KJ.
        /// </summary>
        private void UstawPrzyciski()
        {
            // Disabled first, so a read error, a null list or an empty list all leave the button
            // off.
            btnDodaj.Enabled = false;

            string blad = "";

            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funObc = DataMod.Data.OdswiezFunkcjeUzytkownika(ref blad);

            if (blad != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + blad);
                return;
            }

            if (funObc != null)
            {
                if (funObc.Rows.Count > 0)
                {
                    DataRow[] rows = null;

                    rows = funObc.Select("KOD = 'PAK'");
                    if (rows != null && rows.Length > 0)
                    {
                        btnDodaj.Enabled = true;
                        // Returning after the PAK match only skips the KJ check, which would give
                        // the same result.
                        return;
                    }

                    rows = funObc.Select("KOD = 'KJ'");
                    if (rows != null && rows.Length > 0)
                    {
                        btnDodaj.Enabled = true;
                    }
                }
            }

        }
    }
}
