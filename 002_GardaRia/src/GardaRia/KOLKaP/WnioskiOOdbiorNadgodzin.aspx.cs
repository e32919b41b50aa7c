/*
 * Serves a filtered list page of requests with their hour entries, and hands one request over to
 * WnioskiOOdbiorNadgodzinSzczegoly.aspx either for editing or as a new draft. Page_Load needs the
 * session connection string, points sdsListy at it and, on the first request only, fills the unit
 * drop-down and restores the filter controls. Filter values pass between visits through
 * PRACOWNICY_WYBIERZ_* session keys: ZapiszFiltry writes them before leaving, and UstawFiltry
 * reads them back. The hand-over to the details page uses only the session: NWOON_AKCJA,
 * NWOON_ROW, two XML strings of hours under NWOON_GODZINY_ROW and NWOON_GODZINY_NADGODZIN_ROW, and
 * a cleared NWOON_GODZINY_USUNIETE, all set before Response.Redirect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using DevExpress.Web;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOOdbiorNadgodzin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the request ends here with a message, so sdsListy, the
            // filters and the button script are never set up for this response.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();
            // Filter restoring and unit binding run only on the first GET; on postbacks the
            // controls keep their values from view state, so filling them again would overwrite
            // what the user changed.
            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);
                OdswiezMPZ();

                // Redirect parameters take precedence over the saved filters: only their Status is
                // applied, and the other session filters are not restored in that case.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania parametry = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (parametry.Status != null)
                    {
                        if (parametry.Status.Trim() != "")
                        {
                            ddlStatus.SelectedValue = parametry.Status;
                        }
                    }
                }
                else
                {
                    // Restores the filters saved by ZapiszFiltry on the last row opening.
                    // OdswiezMPZ has to run before this, or ddlJednostka would have no items to
                    // match.
                    UstawFiltry();
                }
            }
            // animacja oczekiwania na zakończenie akcji
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Ustawia informacje odnośnie filtrów na podstawie danych z sesji
        /// </summary>
        private void UstawFiltry()
        {
            // nazwisko
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            }
            // imie
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
            }
            // jednostka
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                // The loop matches by item value. When the saved value is not among the items, the
                // current selection is left alone.
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        // A DropDownList may not have more than one item with Selected set, so
                        // every item is cleared before the matching one is marked.
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }
            // data od
            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                tbDataOd.Text = Session["PRACOWNICY_WYBIERZ_DATA_OD"].ToString();
            }
            // data do
            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                tbDataDo.Text = Session["PRACOWNICY_WYBIERZ_DATA_DO"].ToString();
            }
            // status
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
        /// Clears Selected on each item. Used before marking one item directly, so the list never
        /// holds two selected items.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Zapisuje filtry do sesji
        /// </summary>
        private void ZapiszFiltry()
        {
            //nazwisko
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                // Each filter follows the same rule: after the call its session key exists only
                // when the control holds a non-empty value. An emptied text box removes an earlier
                // key and does not store an empty string.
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
            //imie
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
            // data od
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
            // data do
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
            // jednostka
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                // For the drop-downs, SelectedValue is empty when nothing is selected, so the key
                // is removed just as for an empty text box.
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
            //status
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
        /// Odświeża listę mpz użytych do filtrowania
        /// </summary>
        private void OdswiezMPZ()
        {
            string error = "";
            SortedList sl = new SortedList();
            // The company id is unboxed directly from the session, so ID_FIRMY has to hold a Guid
            // by the time this runs.
            sl["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            sl["P_WSZYSTKIE"] = 1;
            sl["P_AKTYWNE"] = "T";
            DataTable dt = new DataTable();
            // When Data.Mpz reports failure, the error is shown and ddlJednostka stays unbound, so
            // the unit filter has no items.
            if (!Data.Mpz(sl, dt, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return;
            }
            // Each item shows the unit's NAZWA and carries its ID_MPZ as the value, which is what
            // UstawFiltry and ZapiszFiltry compare and store.
            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Przekierowuje do szczegółów wybranego wniosku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the OTWORZ command is handled; any other command from the grid does nothing
            // here.
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError(
                        "Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }
                Int32 index = -1;
                try
                {
                    // CommandArgument is taken as a row number counted over all pages, so the
                    // offset of the current page is subtracted to index DataKeys, which holds only
                    // the visible page. Example: argument 23 on PageIndex 2 with PageSize 10 gives
                    // 23 - 20 = 3, the fourth row shown.
                    index = Convert.ToInt32(e.CommandArgument);
                    index = index - gvListy.PageIndex * gvListy.PageSize;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(
                        "Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                    return;
                }
                // Filters are saved before leaving so that a later visit to this page without
                // redirect parameters can restore them through UstawFiltry.
                ZapiszFiltry();

                var dataKey = gvListy.DataKeys[index];

                string godzinyXml = "";
                string godzinyNadgodzinXml = "";
                // On failure GodzinyPobierz has already put the message in lblError, so this only
                // stops, and the user stays on the list.
                if (!GodzinyPobierz((Guid)dataKey.Values["ID_WNIOSKU"], ref godzinyXml, ref godzinyNadgodzinXml))
                {
                    return;
                }

                // Every value is read from the selected row's data keys by column name, so each of
                // these names has to be among the grid's data key names. The constructor takes
                // them by position, in the same order that btnDodaj_Click uses for a new request.
                Session["NWOON_ROW"] = new Class.Nadgodziny.WnioskiOOdbiorNadgodzinRow(
                    (Guid)dataKey.Values["ID_WNIOSKU"],
                    (Guid)dataKey.Values["ID_PRACOWNIKA"],
                    dataKey.Values["STATUS"].ToString(),
                    dataKey.Values["IMIE"].ToString(),
                    dataKey.Values["NAZWISKO"].ToString(),
                    dataKey.Values["JEDNOSTKA"].ToString(),
                    dataKey.Values["STANOWISKO"].ToString(),
                    dataKey.Values["STATUS_NAZWA"].ToString(),
                    dataKey.Values["PRAWO_AKCEPTACJI"].ToString(),
                    dataKey.Values["PRAWO_OPINIOWANIA"].ToString(),
                    dataKey.Values["PRAWO_WYSYLANIA"].ToString());
                    
                Session["NWOON_AKCJA"] = "EDYTUJ";
                Session["NWOON_GODZINY_ROW"] = godzinyXml;
                Session["NWOON_GODZINY_NADGODZIN_ROW"] = godzinyNadgodzinXml;
                // Clearing this key keeps a list of removed hours left by an earlier request out
                // of the one now being opened.
                Session["NWOON_GODZINY_USUNIETE"] = null;

                Response.Redirect("WnioskiOOdbiorNadgodzinSzczegoly.aspx");
            }
        }

        /// <summary>
        /// Pobiera listę godzin dla wniosku.
        /// Zwraca elementy w postaci xml
        /// </summary>
        /// <param name="idWniosku">Id wniosku</param>
        /// <param name="godzinyXml">Godziny wniosku w postaci xml (string)</param>
        /// <param name="godzinyNadgodzinXml">Godziny nadgodzin wniosku w postaci xml (string)</param>
        /// <returns>Powodzenie</returns>
        private bool GodzinyPobierz(Guid idWniosku, ref string godzinyXml, ref string godzinyNadgodzinXml)
        {
            // Any exception, including a failed cast of a column, is caught at the end and
            // reported in lblError with a false result. The out strings may then hold old values.
            try
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "dbo.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = { { "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier } }
                };
                cmd.Parameters["@P_ID_WNIOSKU"].Value = idWniosku;

                string error = "";
                DsNadgodziny.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTDataTable godzinyTable = new DsNadgodziny.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTDataTable();
                DsNadgodziny.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTDataTable godzinyNadgodzinTable = new DsNadgodziny.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTDataTable();
                // Get2Table fills the first result set into godzinyTable and the second into
                // godzinyNadgodzinTable. Failure shows up only through the error string, which is
                // checked right after.
                Data.Get2Table(cmd, godzinyTable, godzinyNadgodzinTable, ref error);

                if (error != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania godzin: " + error);
                    return false;
                }

                // A request with no rows in the first table counts as a failure and cannot be
                // opened. An empty second table is accepted and gives an empty
                // <Godziny></Godziny>.
                if (godzinyTable.Rows == null || godzinyTable.Rows.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie pobrano godzin");
                    return false;
                }

                // Both results use the same <Godziny> root with one <Godzina> per row, the shape
                // btnDodaj_Click also stores as an empty list. The text is built by plain
                // concatenation, with dates as yyyy-MM-dd HH:mm.
                StringBuilder sb = new StringBuilder("<Godziny>");
                foreach (DsNadgodziny.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTRow godzinyRow in godzinyTable)
                {
                    sb.Append("<Godzina>");
                    sb.Append("<ID_GODZINY>" + godzinyRow.ID_GODZINY.ToString() + "</ID_GODZINY>");
                    sb.Append("<ID_WNIOSKU>" + godzinyRow.ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                    sb.Append("<DATA_OD>" + godzinyRow.DATA_OD.ToString("yyyy-MM-dd HH:mm") + "</DATA_OD>");
                    sb.Append("<DATA_DO>" + godzinyRow.DATA_DO.ToString("yyyy-MM-dd HH:mm") + "</DATA_DO>");
                    sb.Append("<RODZAJ>" + godzinyRow.RODZAJ.ToString() + "</RODZAJ>");
                    sb.Append("<RODZAJ_NAZWA>" + godzinyRow["RODZAJ_NAZWA"].ToString() + "</RODZAJ_NAZWA>");
                    sb.Append("<MINUTY>" + godzinyRow["MINUTY"].ToString() + "</MINUTY>");
                    // MINUTY_STR turns the minute count into hours:minutes. The minutes are padded
                    // by prefixing "00" and keeping the last two characters. Example: 125 gives
                    // 125 / 60 = 2 and 125 % 60 = 5, "005" becomes "05", result "2:05"; 600 gives
                    // "10:00".
                    sb.Append("<MINUTY_STR>" + ((Int32)godzinyRow["MINUTY"] / 60).ToString() + ":" + ("00" + ((Int32)godzinyRow["MINUTY"] % 60).ToString()).Substring(("00" + ((Int32)godzinyRow["MINUTY"] % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");
                    sb.Append("</Godzina>");
                }
                sb.Append("</Godziny>");
                godzinyXml = sb.ToString();

                StringBuilder sbNadgodziny = new StringBuilder("<Godziny>");
                foreach (DsNadgodziny.WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTRow godzinyNadgodzinRow in godzinyNadgodzinTable)
                {
                    sbNadgodziny.Append("<Godzina>");
                    sbNadgodziny.Append("<ID_GODZINY>" + godzinyNadgodzinRow.ID_GODZINY.ToString() + "</ID_GODZINY>");
                    sbNadgodziny.Append("<ID_WNIOSKU>" + godzinyNadgodzinRow.ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                    sbNadgodziny.Append("<ID_GODZINY_NADGODZIN>" + godzinyNadgodzinRow.ID_GODZINY_NADGODZIN.ToString() + "</ID_GODZINY_NADGODZIN>");
                    sbNadgodziny.Append("<RODZAJ>" + godzinyNadgodzinRow.RODZAJ.ToString() + "</RODZAJ>");
                    sbNadgodziny.Append("<RODZAJ_NAZWA>" + godzinyNadgodzinRow["RODZAJ_NAZWA"].ToString() + "</RODZAJ_NAZWA>");
                    sbNadgodziny.Append("<MINUTY>" + godzinyNadgodzinRow["MINUTY"].ToString() + "</MINUTY>");
                    sbNadgodziny.Append("<MINUTY_STR>" + ((Int32)godzinyNadgodzinRow["MINUTY"] / 60).ToString() + ":" + ("00" + ((Int32)godzinyNadgodzinRow["MINUTY"] % 60).ToString()).Substring(("00" + ((Int32)godzinyNadgodzinRow["MINUTY"] % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");
                    // DATA_OD may be missing here: a null value prints as empty, so the element is
                    // written empty, and otherwise only the date part is kept, without the time
                    // used in the first list.
                    sbNadgodziny.Append("<DATA_OD>" + (String.IsNullOrWhiteSpace(godzinyNadgodzinRow["DATA_OD"].ToString()) ? "" : ((DateTime)godzinyNadgodzinRow["DATA_OD"]).ToString("yyyy-MM-dd")) + "</DATA_OD>");
                    sbNadgodziny.Append("</Godzina>");
                }
                sbNadgodziny.Append("</Godziny>");
                godzinyNadgodzinXml = sbNadgodziny.ToString();
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd pobierania godzin: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs after the list query. A failed query is marked as handled so the page still renders
        /// with the message, and the row counter stays hidden.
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
            // AffectedRows is the number of rows the query returned, shown as for example " ( 12
            // )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        /// <summary>
        /// Odświeżanie listy wniosków
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes the grid query its data source again with the current filter values.
            // The blockUI overlay added to this button in Page_Load covers the page until the
            // postback reloads it.
            gvListy.DataBind();
        }

        /// <summary>
        /// Przekierowuje do okna dodawania wniosku.
        /// Wcześniej zabezpiecza wartości używane podczas tworzenia nowego wniosku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                // pobierz dane z umowy głównej
                DataTable dtUmowaGlowna = new DataTable();
                // Only these seven Guid columns are declared ahead of time. The text columns read
                // below (IMIE, NAZWISKO, JEDNOSTKA, STANOWISKO) are not declared here, so they
                // have to come from the query result itself.
                dtUmowaGlowna.Columns.Add("ID_PRACOWNIKA", typeof(Guid));
                dtUmowaGlowna.Columns.Add("ID_UMOWY", typeof(Guid));
                dtUmowaGlowna.Columns.Add("ID_MPZ", typeof(Guid));
                dtUmowaGlowna.Columns.Add("ID_STANOWISKA", typeof(Guid));
                dtUmowaGlowna.Columns.Add("ID_UMOWY_SLOWNIK", typeof(Guid));
                dtUmowaGlowna.Columns.Add("ID_TYPU", typeof(Guid));
                dtUmowaGlowna.Columns.Add("ID_KTH_ALT", typeof(Guid));
                SqlCommand cmdUmowaGlowna = new SqlCommand
                {
                    CommandText = "dbo.UMOWA_GLOWNA_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters =
                    { 
                        { "@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier },
                    }
                };
                // The main contract is looked up for the employee stored in the session, so a new
                // request is always created for that employee.
                cmdUmowaGlowna.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];
                string errorUmowaGlowna = "";
                // Only the first returned row is used. With no rows, Rows[0] throws
                // IndexOutOfRangeException, which the catch below shows in lblError.
                Data.GetTable(cmdUmowaGlowna, dtUmowaGlowna, ref errorUmowaGlowna);
                if (errorUmowaGlowna != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania głównej umowy: " + errorUmowaGlowna);
                    return;
                }

                // szykuj dla okna ze szczegółami wniosku
                Session["NWOON_AKCJA"] = "DODAJ";
                // A new request gets a fresh id and status WPR ("Wprowadzanie"). By position the
                // last three flags are the acceptance, opinion and sending rights, set to "N", "N"
                // and "T". Filters are not saved on this path, unlike in gvListy_RowCommand.
                Session["NWOON_ROW"] = new Class.Nadgodziny.WnioskiOOdbiorNadgodzinRow(
                    Guid.NewGuid(),
                    (Guid)dtUmowaGlowna.Rows[0]["ID_PRACOWNIKA"],
                    "WPR",
                    dtUmowaGlowna.Rows[0]["IMIE"].ToString(),
                    dtUmowaGlowna.Rows[0]["NAZWISKO"].ToString(),
                    dtUmowaGlowna.Rows[0]["JEDNOSTKA"].ToString(),
                    dtUmowaGlowna.Rows[0]["STANOWISKO"].ToString(),
                    "Wprowadzanie",
                    "N",
                    "N",
                    "T");
                // Both hour lists start as an empty <Godziny> root, the same shape GodzinyPobierz
                // produces, so the details page reads new and existing requests in the same way.
                Session["NWOON_GODZINY_ROW"] = "<Godziny></Godziny>";
                Session["NWOON_GODZINY_NADGODZIN_ROW"] = "<Godziny></Godziny>";
                // The chosen supervisor and the removed hours are cleared so that values from an
                // earlier request do not carry over into the new one.
                Session["PRZELOZONY_WYBRANY"] = null;
                Session["NWOON_GODZINY_USUNIETE"] = null;
                Response.Redirect("WnioskiOOdbiorNadgodzinSzczegoly.aspx");
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas obsługi pobierania głównej umowy: " + exc.Message);
                return;
            }
        }
    }
}
