/*
 * Drives an attendance list page. A grid of employee days comes from a SqlDataSource and can be
 * filtered by unit, by year and month or by a single day, by name and by checkboxes, and a user
 * can record a day's work mode or an absence from it. Every handler relies on session values: the
 * connection string, the company id and the logged-in employee id. The first request fills the
 * dropdowns, restores the name filters, sets the date mode and checks the employee's contract,
 * while later postbacks only rebind the grid. Grid commands S, Z and ZO write a work record
 * through a stored procedure. Absences come in through form text boxes and are saved by the
 * confirm button.
 */
using GardaRia.KOLKaP.Class;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class ListaObecnosci : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string no data source or command can be built, so the page
            // writes only the no-session message and skips everything else, including the button
            // scripts below.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // Assigned on every request, postbacks included, so the grid's data source has a
            // connection before any rebind triggered by the event handlers.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            // Runs only on the first request; on postbacks the dropdowns, text boxes and
            // checkboxes keep the user's choices, and rerunning this would reset year, month and
            // date.
            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);
                OdswiezJednostki();
                OdswiezAbsencje();
                OdswiezLata();
                UstawFiltry();
                UstawNaDzien();
                SprawdzCzyPraca();
            }
            // Each of the three buttons shows the jQuery blockUI waiting overlay on click,
            // covering the page while the postback runs.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnAbsencjaFormZatwierdz.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnAbsencjaFormAnuluj.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }
        /// <summary>
        /// Fills the year list from 2020 up to the current year, so in 2024 it holds 2020 to 2024.
        /// The Contains check compares text and value, so repeated calls add no duplicates. The
        /// month list must already have items whose values are unpadded month numbers, such as "3"
        /// for March, or setting SelectedValue throws.
        /// </summary>
        private void OdswiezLata()
        {
            int iRokCurr = System.DateTime.Now.Year;
            int iMscCurr = System.DateTime.Now.Month;

            for (int iRok = 2020; iRok <= iRokCurr; iRok++)
            {
                if (!ddlRok.Items.Contains(new ListItem(iRok.ToString(), iRok.ToString()))) { ddlRok.Items.Add(new ListItem(iRok.ToString(), iRok.ToString())); }
            }
            ddlRok.SelectedValue = iRokCurr.ToString();
            ddlMiesiac.SelectedValue = iMscCurr.ToString();
        }
        /// <summary>
        /// Loads the company's units into the unit dropdown; Session["ID_FIRMY"] must hold a Guid
        /// or the cast throws, and on a reported error the message is shown and the list is left
        /// unbound.
        /// </summary>
        private void OdswiezJednostki()
        {
            string err = "";

            SortedList slist = new SortedList();
            slist["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            slist["P_WSZYSTKIE"] = 1;
            slist["P_AKTYWNE"] = "T";

            DataTable dt = new DataTable();
            if (!Data.Mpz(slist, dt, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                return;
            }
            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }
        /// <summary>
        /// Loads absence types for the absence form dropdown, passing the company id and the flag
        /// "T" for the list parameter; the text shown is NAZWA and the item value is ID_ABSENCJI.
        /// </summary>
        private void OdswiezAbsencje()
        {
            SqlCommand cmd = new SqlCommand("dbo.S_ABSENCJI_LIST");

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_LISTA_OBECNOSCI", SqlDbType.VarChar, 1);

            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_LISTA_OBECNOSCI"].Value = "T";

            DsHarmonogram.S_ABSENCJI_LISTDataTable dt = new DsHarmonogram.S_ABSENCJI_LISTDataTable();

            string err = "";
            if (!Data.GetTable(cmd, dt, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu absencji: " + err);
                return;
            }
            ddlAbsencjeForm.DataSource = dt;
            ddlAbsencjeForm.DataTextField = "NAZWA";
            ddlAbsencjeForm.DataValueField = "ID_ABSENCJI";
            ddlAbsencjeForm.DataBind();
        }
        /// <summary>
        /// Copies the last surname and first name filters stored in session into the filter text
        /// boxes; a missing key leaves that box as it is.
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
        }
        /// <summary>
        /// Handles the grid's row buttons. Sort commands return at once and are left to the grid's
        /// own sorting. LO_ROW is cleared before any other work, so a failed or different command
        /// never leaves an earlier selection behind.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName?.ToLower() == "sort")
            {
                return;
            }
            Session["LO_ROW"] = null;
            if (e.CommandName != null)
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z pracą.");
                    return;
                }
                int row = -1;
                try
                {
                    // Example: with a page size of 20 on the third page (PageIndex 2), an argument
                    // of 45 becomes 45 - 40 = 5, the position within DataKeys, which holds only
                    // the rows of the current page.
                    row = Convert.ToInt32(e.CommandArgument);
                    row -= (gvListy.PageIndex * gvListy.PageSize);//to jest niezbyt wygodne ale należy odjąć indeks aktualnie wybranej strony
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z pracą: " + ex.Message.ToString());
                    return;
                }
                try
                {
                    // The grid's DataKeyNames must include ID_PRACOWNIKA, DZIEN, NAZWISKO and IMIE
                    // with matching types; a wrong index or a failed cast is caught below and
                    // shown as an error.
                    Guid idP = (Guid)gvListy.DataKeys[row]["ID_PRACOWNIKA"];
                    DateTime dzien = (DateTime)gvListy.DataKeys[row]["DZIEN"];

                    // The command name itself is sent as the work kind. Any command other than S,
                    // Z, ZO or A does nothing after the row is read.
                    if (e.CommandName == "S" || e.CommandName == "Z" || e.CommandName == "ZO")
                    {
                        if (UstawPrace(e.CommandName, idP, dzien))
                        {
                            gvListy.DataBind();
                        }//jeżeli nie odbindowana lista odpowiada za wyświetlenie komunikatu o błędzie
                    }
                    else if (e.CommandName == "A")
                    {
                        // The A command only stores the employee, day and names in session under
                        // LO_ROW, with the last argument null; nothing is written to the database
                        // here.
                        Session["LO_ROW"] = new Class.ListaObecnosci.ListaObecnosciRow(idP, dzien, gvListy.DataKeys[row]["NAZWISKO"].ToString(), gvListy.DataKeys[row]["IMIE"].ToString(), null);
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów pracy: " + ex.Message.ToString());
                    return;
                }
            }
        }
        /// <summary>
        /// Configures each data row as it binds. For the logged-in employee's own row, a non-empty
        /// occasional-days message is copied into the label; a later matching row with a non-empty
        /// message replaces it. The row's flags then decide which action links appear.
        /// </summary>
        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow && Session["ID_PRACOWNIKA"] != null)
            {
                if (e.Row.DataItem != null && e.Row.DataItem is DataRowView)
                {
                    DataRowView drw = (DataRowView)e.Row.DataItem;

                    // The ids are compared as upper-cased text, so the match does not depend on
                    // letter case in the Guid string.
                    if (drw["ID_PRACOWNIKA"].ToString().ToUpper() == Session["ID_PRACOWNIKA"].ToString().ToUpper())//pokaż informację tylko dla zalogowanego pracownika
                    {
                        if (!string.IsNullOrWhiteSpace(drw["DNI_OKAZJONALNEJ_KOMUNIKAT"].ToString()))
                        {
                            lblDniPracyZdalnej.Text = drw["DNI_OKAZJONALNEJ_KOMUNIKAT"].ToString();
                        }
                    }

                    // Each flag counts as true only for the exact value "T"; "N", any other text
                    // and DBNull (which gives an empty string) all mean false.
                    bool edycja = drw["EDYCJA"].ToString() == "T";
                    bool absencja = drw["ABSENCJA"].ToString() == "T";

                    bool zdalna = drw["ZDALNA"].ToString() == "T";
                    bool zdalna_okazjonalna = drw["ZDALNA_OKAZJONALNA"].ToString() == "T";
                    bool stacjonarna = drw["STACJONARNA"].ToString() == "T";

                    // Each work-mode link asks for confirmation with the day in yyyy-MM-dd form;
                    // cancelling the dialog returns false and stops the postback. A link is shown
                    // only when the row is editable and that mode is allowed.
                    object stc = e.Row.FindControl("lbPracaStacjonarnaGrid");
                    if (stc != null && stc is LinkButton)
                    {
                        ((LinkButton)stc).Attributes.Add("OnClick", "javascript: return confirm(\"Potwierdzam, że w dniu " + ((DateTime)drw["DZIEN"]).ToString("yyyy-MM-dd") + " pracuję stacjonarnie.\"); ");
                        ((LinkButton)stc).Visible = (edycja && stacjonarna);
                    }

                    object zdn = e.Row.FindControl("lbPracaZdalnaGrid");
                    if (zdn != null && zdn is LinkButton)
                    {
                        ((LinkButton)zdn).Attributes.Add("OnClick", "javascript: return confirm(\"Potwierdzam, że w dniu " + ((DateTime)drw["DZIEN"]).ToString("yyyy-MM-dd") + " pracuję zdalnie.\"); ");
                        ((LinkButton)zdn).Visible = (edycja && zdalna);
                    }

                    object zdo = e.Row.FindControl("lbPracaZdalnaOkazjonalnaGrid");
                    if (zdo != null && zdo is LinkButton)
                    {
                        ((LinkButton)zdo).Attributes.Add("OnClick", "javascript: return confirm(\"Potwierdzam, że w dniu " + ((DateTime)drw["DZIEN"]).ToString("yyyy-MM-dd") + " pracuję zdalnie okazjonalnie.\"); ");
                        ((LinkButton)zdo).Visible = (edycja && zdalna_okazjonalna);
                    }

                    // The absence anchor calls OtworzOkienkoAbsencja with a title, the employee id
                    // and the date. Names are JavaScript-encoded because they sit inside a
                    // single-quoted literal. The Guid text and the fixed-format date cannot
                    // contain quotes. Visibility depends on the absence flag alone, not on the
                    // edit flag.
                    object abs = e.Row.FindControl("lbAbsencjaGrid");
                    if (abs != null && abs is HtmlAnchor)
                    {
                        ((HtmlAnchor)abs).Attributes.Add("OnClick", "OtworzOkienkoAbsencja('Absencja na dzień " + ((DateTime)drw["DZIEN"]).ToString("yyyy-MM-dd") + " dla " + HttpUtility.JavaScriptStringEncode(drw["NAZWISKO"].ToString()) + " " + HttpUtility.JavaScriptStringEncode(drw["IMIE"].ToString()) + "','" + drw["ID_PRACOWNIKA"].ToString() + "','" + ((DateTime)drw["DZIEN"]).ToString("yyyy-MM-dd") + "'); ");
                        ((HtmlAnchor)abs).Visible = absencja;
                    }
                }
            }
        }
        private string ZmienCyfryNaBold(string text)
        {
            return text.Replace("1", "𝟭").Replace("2", "𝟮").Replace("3", "𝟯").Replace("4", "𝟰").Replace("5", "𝟱").Replace("6", "𝟲").Replace("7", "𝟳").Replace("8", "𝟴").Replace("9", "𝟵").Replace("0", "𝟬");
        }
        /// <summary>
        /// Rebinding makes the data source run its select again with the current filter values and
        /// checkbox parameters.
        /// </summary>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvListy.DataBind();
        }
        /// <summary>
        /// On a select error the exception is marked handled, so the page still renders with the
        /// message. The row count box is shown only after a successful select, with AffectedRows as
        /// the number of rows returned.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy obecności: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }
        /// <summary>
        /// Inserts one attendance record for the employee and day with the given work kind and the
        /// operation INSERT. On an error reported by the helper, or on an exception, it sets
        /// lblError and returns false; otherwise it returns true. The caller rebinds the grid only
        /// on true.
        /// </summary>
        private bool UstawPrace(string rodzajPracy, Guid idPracownika, DateTime dzien)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.LISTA_OBECNOSCI_BATCH");

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_OBECNOSCI", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_DZIEN", SqlDbType.DateTime, 8);
                cmd.Parameters.Add("@P_RODZAJ_PRACY", SqlDbType.VarChar, 10);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);
                // A new id is generated on each call, so two clicks on the same row send two
                // different record ids.
                cmd.Parameters["@P_ID_OBECNOSCI"].Value = Guid.NewGuid();
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                cmd.Parameters["@P_DZIEN"].Value = dzien;
                cmd.Parameters["@P_RODZAJ_PRACY"].Value = rodzajPracy;
                cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
                string err = "";
                if (!Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Follows the same pattern as UstawPrace. The chosen absence type goes to
        /// P_ID_ABSENCJI_SLOWNIK, while P_ID_ABSENCJI gets a freshly generated id.
        /// </summary>
        private bool UstawAbsencje(Guid idAbsencji, Guid idPracownika, DateTime dzien)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("dbo.LISTA_OBECNOSCI_ABSENCJE_BATCH");

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_ABSENCJI", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_DZIEN", SqlDbType.DateTime, 8);
                cmd.Parameters.Add("@P_ID_ABSENCJI_SLOWNIK", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);

                cmd.Parameters["@P_ID_ABSENCJI"].Value = Guid.NewGuid();
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                cmd.Parameters["@P_DZIEN"].Value = dzien;
                cmd.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = idAbsencji;
                cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
                string err = "";
                if (!Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu absencji: " + ex.Message);
                return false;
            }
            return true;
        }
        protected void cbNaDzien_CheckedChanged(object sender, EventArgs e)
        {
            UstawNaDzien();
        }
        /// <summary>
        /// Switches between single-day and month filtering. Checked puts today's date into the date
        /// box and disables year and month; unchecked clears and disables the date box and enables
        /// year and month again.
        /// </summary>
        private void UstawNaDzien()
        {
            if (cbNaDzien.Checked)
            {
                tbData.Text = DateTime.Now.ToString("yyyy-MM-dd");
                tbData.Enabled = true;
                ddlRok.Enabled = false;
                ddlMiesiac.Enabled = false;
            }
            else
            {
                tbData.Text = "";
                tbData.Enabled = false;
                ddlRok.Enabled = true;
                ddlMiesiac.Enabled = true;
            }
        }
        /// <summary>
        /// Runs before every select of the grid's data source and turns the two checkboxes into "T"
        /// or "N". Both parameters must be declared on the data source, or the lookup by name
        /// fails.
        /// </summary>
        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            e.Command.Parameters["@P_TYLKO_WLASNE"].Value = cbTylkoWlasne.Checked ? "T" : "N";
            e.Command.Parameters["@P_DNI_WOLNE"].Value = cbDniWolne.Checked ? "T" : "N";
        }
        /// <summary>
        /// Saves an absence from the form's text boxes. The checks run in order, so only the first
        /// missing value is reported. Malformed Guid text or a date not exactly in yyyy-MM-dd form,
        /// such as 2024-03-05, throws and is caught below.
        /// </summary>
        protected void btnAbsencjaFormZatwierdz_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbIdAForm.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak id absencji podczas dodawania absencji.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbIdPForm.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak id pracownika podczas dodawania absencji.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbDataForm.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak daty podczas dodawania absencji.");
                return;
            }
            try
            {
                Guid idAbsencji = new Guid(tbIdAForm.Text);
                Guid idPracownika = new Guid(tbIdPForm.Text);
                // This is the same format that RowDataBound uses for the date passed to the
                // absence form.
                DateTime dzien = DateTime.ParseExact(tbDataForm.Text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                if (UstawAbsencje(idAbsencji, idPracownika, dzien))
                {
                    gvListy.DataBind();
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania absencji: " + ex.Message);
                return;
            }
        }
        protected void btnAbsencjaFormAnuluj_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Checks whether the logged-in employee has a contract of the employment type, with
        /// P_PRACA set to "T" and the other kinds set to "N". An empty result shows an
        /// informational message instead of blocking the page. An error is detected from the err
        /// text rather than from the helper's return value.
        /// </summary>
        private void SprawdzCzyPraca()
        {
            SqlCommand cmd = new SqlCommand("dbo.UMOWY_TYPY_LIST");
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_PRACA", SqlDbType.VarChar, 1);
            cmd.Parameters.Add("@P_MENADZERSKA", SqlDbType.VarChar, 1);
            cmd.Parameters.Add("@P_KONS", SqlDbType.VarChar, 1);
            cmd.Parameters.Add("@P_ZLECENIE", SqlDbType.VarChar, 1);
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];
            cmd.Parameters["@P_PRACA"].Value = "T";
            cmd.Parameters["@P_ZLECENIE"].Value = "N";
            cmd.Parameters["@P_MENADZERSKA"].Value = "N";
            cmd.Parameters["@P_KONS"].Value = "N";

            DataTable dt = new DataTable();
            DataColumn dc1 = new DataColumn("DATA_OD");
            DataColumn dc2 = new DataColumn("DATA_DO");
            // The columns are added before loading, in the order DATA_DO then DATA_OD; only the
            // row count is used afterwards.
            dt.Columns.Add(dc2); dt.Columns.Add(dc1);

            string err = "";
            Data.GetTable(cmd, dt, ref err);
            if (!String.IsNullOrWhiteSpace(err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Bład podczas sprawdania umowy o pracę: " + err);
                return;
            }
            // Zero rows means no matching employment contract was found for this employee.
            if (dt.Rows == null || (dt.Rows != null && dt.Rows.Count <= 0))
            {
                lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Lista obecności przeznaczona jest dla osób zatrudnionych na umowę o pracę");
            }
        }
    }
}
