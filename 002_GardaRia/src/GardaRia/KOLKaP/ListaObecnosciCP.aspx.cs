/*
 * Runs a page that lists attendance and work-mode entries in the gvListy grid, which is fed by the
 * sdsListy data source. On first load it fills the unit, absence-type, year and month lists,
 * restores name filters from the session and sets the date-range mode. It also checks whether the
 * logged-in employee has a qualifying contract. Each grid row shows actions whose visibility comes
 * from the row's EDYCJA, ABSENCJA and ANULOWANIE flags. Stationary and remote choices post back
 * through RowCommand, while absence and cancellation go through client-side dialogs and then the
 * confirm buttons. Each write calls a stored procedure and, on success, rebinds the grid; errors
 * go to lblError as formatted messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using System.Data.SqlClient;
using System.Data;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class ListaObecnosciCP : System.Web.UI.Page
    {   
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in the session the page writes the no-session message
            // and stops before configuring anything. Every later database call reads this same
            // session value again.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // Set on every request, postbacks included, so the rebinds triggered later in event
            // handlers query through the session's connection string.
            this.sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            // Runs only on first load. On postback these steps would overwrite the user's choices:
            // OdswiezLata resets the year and month to the current ones, and UstawNaDzien rewrites
            // the date boxes.
            if (!IsPostBack)
            {
                // ustaw PageSize gridview
                GardaRia.KOLKaP.Class.Wspolne.PageSize(ref gvListy);
                // --
                OdswiezJednostki();
                OdswiezAbsencje();
                OdswiezLata();
                UstawFiltry();
                // Runs after the year and month are selected, then enables either the year/month
                // lists or the date-range boxes depending on cbNaDzien.
                this.UstawNaDzien();
                // Only sets a notice when no matching contract is found; the grid is still
                // available either way.
                this.SprawdzCzyPraca();
            }
            // ladowanie -- jquery java script
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            // Each of these buttons shows a jQuery blockUI wait overlay before its postback. The
            // attribute is added on every request so it is present after each postback too.
            btnAbsencjaFormZatwierdz.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnAbsencjaFormAnuluj.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnAnulujTak.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnAnulujNie.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

        }       
        /// <summary>
        /// Adds one item per year from 2020 up to the current year, so with a current year of 2022
        /// the list holds 2020, 2021 and 2022. The Contains check compares both text and value,
        /// which keeps a year from being added twice if it is already listed.
        /// </summary>
        private void OdswiezLata()
        {
            int thisYear = DateTime.Now.Year;
            int thisMonth = DateTime.Now.Month;
            int i;
            for (i = 2020; i <= thisYear; i++)
            {
                if (!this.ddlRok.Items.Contains(new ListItem(i.ToString(), i.ToString())))
                {
                    this.ddlRok.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
            }
            this.ddlRok.SelectedValue = thisYear.ToString();
            // The month is selected by its plain number, without a leading zero (for example "3",
            // not "03"), so the month items need values in that form to match.
            this.ddlMiesiac.SelectedValue = thisMonth.ToString();
        }
        /// <summary>
        /// Fills the unit dropdown with names and ID_MPZ values from Data.Mpz for the session's
        /// company, asking for active units with the "all" flag set to 1.
        /// </summary>
        private void OdswiezJednostki()
        {
            string retErrMsg = "";
            DataTable myTable = new DataTable();
            SortedList Parametry = new SortedList();
            // The unboxing cast requires ID_FIRMY in the session to hold a Guid; otherwise it
            // throws, and Page_Load has no catch around it.
            Parametry["P_ID_FIRMY"] = (System.Guid)Session["ID_FIRMY"];
            Parametry["P_WSZYSTKIE"] = 1;
            Parametry["P_AKTYWNE"] = "T";            
            // If the call fails, the error is shown and the dropdown is left unbound.
            if (!Data.Mpz(Parametry, myTable, ref retErrMsg))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(retErrMsg);
                return;
            }
            ddlJednostka.DataSource = myTable;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }
        /// <summary>
        /// Loads the absence types from a parameterless stored procedure into a typed table, then
        /// binds it to the absence form's dropdown (NAZWA as text, ID_ABSENCJI as value).
        /// </summary>
        private void OdswiezAbsencje()
        {
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = "dbo.S_ABSENCJI_CP_LIST";
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            DsHarmonogram.S_ABSENCJI_LISTDataTable myTable = new DsHarmonogram.S_ABSENCJI_LISTDataTable();
            string retErrMsg = "";

            if (!Data.GetTable(myCommand, myTable, ref retErrMsg))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu absencji: " + retErrMsg);
                return;
            }
            this.ddlAbsencjeForm.DataSource = myTable;
            this.ddlAbsencjeForm.DataTextField = "NAZWA";
            this.ddlAbsencjeForm.DataValueField = "ID_ABSENCJI";
            this.ddlAbsencjeForm.DataBind();
        }
        /// <summary>
        /// Copies the name filters from the session into the text boxes; when a key is missing,
        /// that box keeps its current text.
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
        /// Handles the row buttons. "S" and "Z" insert a work-mode entry for the row's employee and
        /// day, and "A" stores the row in the session. Any other command name does nothing beyond
        /// clearing LO_ROW.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Sort commands are left to the grid's own sorting and do not touch LO_ROW.
            if (e.CommandName?.ToLower() == "sort")
            {
                return;
            }

            // Cleared before any checks, so a row stored by an earlier "A" command never survives
            // a later command, even a failing one.
            Session["LO_ROW"] = null;
            if (e.CommandName == null)
            {
                return;
            }


            if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z pracą.");
                return;
            }
            int Row = -1;
            try
            {
                Row = Convert.ToInt32(e.CommandArgument);
                // The argument is treated as an index across all pages and converted to a
                // page-local DataKeys index. For example, with PageSize 20 on the second page
                // (PageIndex 1), an argument of 25 becomes row 5.
                Row = Row - (gvListy.PageIndex * gvListy.PageSize);
            }
            catch (Exception ex)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z pracą: " + ex.Message.ToString());
                return;
            }

            try
            {
                // The grid's DataKeys must include ID_PRACOWNIKA, DZIEN, NAZWISKO and IMIE. A
                // wrong type or an out-of-range row throws and is reported by the catch below.
                Guid idPracownika = (Guid)gvListy.DataKeys[Row]["ID_PRACOWNIKA"];
                DateTime dzien = (DateTime)gvListy.DataKeys[Row]["DZIEN"];

                if (e.CommandName == "S" || e.CommandName == "Z")
                {
                    // The grid is rebound only after a successful insert; on failure it keeps its
                    // rows and the error message is shown.
                    if (UstawPrace(e.CommandName, idPracownika, dzien))
                    {
                        this.gvListy.DataBind();
                    }
                }
                else if (e.CommandName == "A") 
                {
                    // Stores the employee, day, surname and first name, with null as the last
                    // argument.
                    Session["LO_ROW"] = new KOLKaP.Class.ListaObecnosci.ListaObecnosciRow(idPracownika, dzien, gvListy.DataKeys[Row]["NAZWISKO"].ToString(), gvListy.DataKeys[Row]["IMIE"].ToString(), null);
                }
            }
            catch (Exception ex)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów pracy: " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Sets up each data row's action controls: confirm prompts and dialog calls, with
        /// visibility driven by the row's "T"/"N" flags. If there is no ID_PRACOWNIKA in the
        /// session, or the item is not a DataRowView, the controls keep their markup defaults.
        /// </summary>
        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // aktywacja odpowiednich przycisków

                    if (Session["ID_PRACOWNIKA"] == null)
                    {
                        return;
                    }
                    if (e.Row.DataItem == null)
                    {
                        return;
                    }

                    if (!(e.Row.DataItem is DataRowView))
                    {
                        return;
                    }

                    DataRowView dr = (DataRowView)e.Row.DataItem;

                    // Each flag is true only for the exact text "T"; any other value, including
                    // DBNull, hides the matching control.
                    bool EDYCJA = (dr["EDYCJA"].ToString() == "T");
                    bool ABSENCJA = (dr["ABSENCJA"].ToString() == "T");
                    bool ANULOWANIE = (dr["ANULOWANIE"].ToString() == "T");
                    // A DBNull attendance id becomes an empty string. btnAnulujTak treats that
                    // empty id as DBNull, relying on the employee id and date instead.
                    string ID_OBECNOSCI = dr["ID_OBECNOSCI"].ToString();

                    // Ustawianie pracy stacjonarnej                                      
                    object lbS = e.Row.FindControl("lbPracaStacjonarnaGrid"); if (lbS != null && lbS is LinkButton)
                    {
                        LinkButton lein = (LinkButton)lbS;
                        // The confirm's result is returned from the click handler, so choosing
                        // Cancel stops the postback and no entry is written.
                        lein.Attributes.Add("OnClick", "javascript: return confirm(\"Potwierdzam, że w dniu " + ((DateTime)dr["DZIEN"]).ToString("yyyy-MM-dd") + " świadczę usługi w siedzibie firmy.\"); ");
                        lein.Visible = EDYCJA;
                    }
                    // Ustawianie pracy zdalnej
                    object lbZ = e.Row.FindControl("lbPracaZdalnaGrid"); if (lbZ != null && lbZ is LinkButton)
                    {
                        LinkButton lein = (LinkButton)lbZ;
                        lein.Attributes.Add("OnClick", "javascript: return confirm(\"Potwierdzam, że w dniu " + ((DateTime)dr["DZIEN"]).ToString("yyyy-MM-dd") + " świadczę usługi poza siedzibą firmy.\"); ");
                        lein.Visible = EDYCJA;
                    }
                    // Ustawianie absencji
                    object lbA = e.Row.FindControl("lbAbsencjaGrid"); if (lbA != null && lbA is HtmlAnchor)
                    {
                        HtmlAnchor lein = (HtmlAnchor)lbA;
                        // The names are JavaScript-string encoded because they sit inside
                        // single-quoted literals. The other arguments are a Guid's text and a date
                        // in yyyy-MM-dd format.
                        lein.Attributes.Add("OnClick", "OtworzOkienkoAbsencja('Na dzień " + ((DateTime)dr["DZIEN"]).ToString("yyyy-MM-dd") + " dla " + HttpUtility.JavaScriptStringEncode(dr["NAZWISKO"].ToString()) + " " + HttpUtility.JavaScriptStringEncode(dr["IMIE"].ToString()) + "','" + dr["ID_PRACOWNIKA"].ToString() + "','" + ((DateTime)dr["DZIEN"]).ToString("yyyy-MM-dd") + "'); ");
                        lein.Visible = ABSENCJA;
                    }
                    // Ustawianie anulowania
                    object lbAq = e.Row.FindControl("lbAnulowanieGrid"); if (lbAq != null && lbAq is HtmlAnchor)
                    {
                        HtmlAnchor lein = (HtmlAnchor)lbAq;
                        // Passes the attendance id, the employee id and the day to the client-side
                        // cancel dialog; the cancel is then submitted through btnAnulujTak.
                        lein.Attributes.Add("OnClick", "OtworzOkienkoPowodAnulowania('" + ID_OBECNOSCI + "','" + dr["ID_PRACOWNIKA"].ToString() + "','" + ((DateTime)dr["DZIEN"]).ToString("yyyy-MM-dd") + "'); ");
                        lein.Visible = ANULOWANIE;
                    }
                }
            }
        }
        /// <summary>
        /// Replaces each ASCII digit with its mathematical bold counterpart. The replacements
        /// contain no ASCII digits, so the order of the calls does not matter. Each bold digit
        /// takes two UTF-16 chars, so "2024" grows from 4 to 8 chars.
        /// </summary>
        private string ZmienCyfryNaBold(string text)
        {
            return text.Replace("1", "𝟭").Replace("2", "𝟮").Replace("3", "𝟯").Replace("4", "𝟰").Replace("5", "𝟱").Replace("6", "𝟲").Replace("7", "𝟳").Replace("8", "𝟴").Replace("9", "𝟵").Replace("0", "𝟬");
        }
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes sdsListy run its select again with the current filter values.
            this.gvListy.DataBind();
        }
        /// <summary>
        /// Runs after every grid select. On a failure it shows the full exception text and marks it
        /// handled so the page still renders; otherwise it shows the row count the data source
        /// reported.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy obecności: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            // Pokazanie liczby wierszy
            this.divLiczbaWierszy.Style["display"] = "block";
            this.lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
            // --
        }
        /// <summary>
        /// Inserts a work-mode entry through LISTA_OBECNOSCI_CP_BATCH, using a fresh Guid as the
        /// attendance id and the command name ("S" or "Z") as the work kind. It returns true only
        /// when Data.WykonajCommand succeeds; every failure sets lblError and returns false.
        /// </summary>
        private bool UstawPrace(string rodzajPracy, Guid idPracownika, DateTime dzien)
        {
            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "dbo.LISTA_OBECNOSCI_CP_BATCH";
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                myCommand.Parameters.Add(new SqlParameter("@P_ID_OBECNOSCI", SqlDbType.UniqueIdentifier));
                myCommand.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier));
                myCommand.Parameters.Add(new SqlParameter("@P_DZIEN", SqlDbType.DateTime));
                myCommand.Parameters.Add(new SqlParameter("@P_RODZAJ_PRACY", SqlDbType.VarChar, 10));
                myCommand.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));

                myCommand.Parameters["@P_ID_OBECNOSCI"].Value = System.Guid.NewGuid();
                myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                myCommand.Parameters["@P_DZIEN"].Value = dzien;
                myCommand.Parameters["@P_RODZAJ_PRACY"].Value = rodzajPracy;
                myCommand.Parameters["@P_OPERACJA"].Value = "INSERT";

                string retError = "";
                if (!Data.WykonajCommand(myCommand, ref retError))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(retError);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same pattern as UstawPrace, but it records an absence. A fresh Guid becomes the absence
        /// record id, and the caller's id is passed as the dictionary absence type.
        /// </summary>
        private bool UstawAbsencje(Guid idAbsencji, Guid idPracownika, DateTime dzien)
        {
            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "dbo.LISTA_OBECNOSCI_CP_ABSENCJE_BATCH";
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                myCommand.Parameters.Add(new SqlParameter("@P_ID_ABSENCJI", SqlDbType.UniqueIdentifier));
                myCommand.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier));
                myCommand.Parameters.Add(new SqlParameter("@P_DZIEN", SqlDbType.DateTime));
                myCommand.Parameters.Add(new SqlParameter("@P_ID_ABSENCJI_SLOWNIK", SqlDbType.UniqueIdentifier));
                myCommand.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));

                myCommand.Parameters["@P_ID_ABSENCJI"].Value = System.Guid.NewGuid();
                myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                myCommand.Parameters["@P_DZIEN"].Value = dzien;
                myCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = idAbsencji;
                myCommand.Parameters["@P_OPERACJA"].Value = "INSERT";


                string retError = "";
                if (!Data.WykonajCommand(myCommand, ref retError))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(retError);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu absencji: " + ex.Message);
                return false;
            }
        }
        protected void cbNaDzien_CheckedChanged(object sender, EventArgs e)
        {
            this.UstawNaDzien();
        }
        /// <summary>
        /// Checked: the date boxes get the current week's first and last day and are enabled, while
        /// the year and month lists are disabled. Unchecked: the dates are cleared and the year and
        /// month lists are used instead. Each toggle discards any dates the user typed.
        /// </summary>
        private void UstawNaDzien()
        {
            if (this.cbNaDzien.Checked == true)
            {
                this.tbDataOd.Text = FirstDayOfWeek(DateTime.Now).ToString("yyyy-MM-dd");
                this.tbDataOd.Enabled = true;
                this.tbDataDo.Text = LastDayOfWeek(DateTime.Now).ToString("yyyy-MM-dd");
                this.tbDataDo.Enabled = true;
                this.ddlRok.Enabled = false;
                this.ddlMiesiac.Enabled = false;
            }
            else
            {
                this.tbDataOd.Text = "";
                this.tbDataOd.Enabled = false;
                this.tbDataDo.Text = "";
                this.tbDataDo.Enabled = false;
                this.ddlRok.Enabled = true;
                this.ddlMiesiac.Enabled = true;
            }
        }
        public static DateTime FirstDayOfWeek(DateTime date)
        {
            // Adding 7 before the modulo keeps the difference from going negative. With a Monday
            // start, a Wednesday gives (7+2)%7=2 and steps back to Monday, while a Sunday gives
            // (7-1)%7=6 and steps back to the previous Monday. The time of day is kept.
            int diff = (7 + (date.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)) % 7;
            return date.AddDays(-diff);
        }
        public static DateTime LastDayOfWeek(DateTime date)
        {
            // Six days after the culture's first day, so the range covers seven days including
            // both ends.
            return FirstDayOfWeek(date).AddDays(6);
        }
        /// <summary>
        /// Sends the two checkbox states as "T"/"N". Both parameters must be declared in the data
        /// source's select command, or the name indexer throws.
        /// </summary>
        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            e.Command.Parameters["@P_TYLKO_WLASNE"].Value = (this.cbTylkoWlasne.Checked ? "T" : "N");
            e.Command.Parameters["@P_DNI_WOLNE"].Value = (this.cbDniWolne.Checked ? "T" : "N");
        }
        /// <summary>
        /// Checks that all three form values are present, then parses the two Guids and the date.
        /// The date must match yyyy-MM-dd exactly. Malformed input throws FormatException, which is
        /// shown by the catch and skips the write.
        /// </summary>
        protected void btnAbsencjaFormZatwierdz_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbIdAForm.Text))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak id absencji podczas dodawania absencji.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbIdPForm.Text))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak id pracownika podczas dodawania absencji.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbDataForm.Text))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak daty podczas dodawania absencji.");
                return;
            }

            try
            {
                Guid idAbsencji = new Guid(tbIdAForm.Text);
                Guid idPracownika = new Guid(tbIdPForm.Text);
                DateTime dzien = DateTime.ParseExact(tbDataForm.Text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                // The grid is rebound only after the absence is saved.
                if (this.UstawAbsencje(idAbsencji, idPracownika, dzien))
                {
                    this.gvListy.DataBind();
                }

            }
            catch(Exception ex)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas ustawiania absencji: " + ex.Message);
            }            
        }
        protected void btnAbsencjaFormAnuluj_Click(object sender, EventArgs e)
        {
            // nieużywane
        }
        /// <summary>
        /// Cancels an entry through LISTA_OBECNOSCI_CP_BATCH with operation ANULUJ. It needs an
        /// attendance id or an employee id, plus a reason and a date; the date and employee id come
        /// from the same form boxes the absence form uses.
        /// </summary>
        protected void btnAnulujTak_Click(object sender, EventArgs e)
        {

            // Stops only when both ids are blank; a single blank id is sent as DBNull further
            // down.
            if (string.IsNullOrWhiteSpace(tbIdObecnosci.Text) && string.IsNullOrWhiteSpace(tbIdPForm.Text))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak id obecności oraz id pracownika podczas anulowania.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbPowodAnulowania.Text))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nie uzupełniono powodu anulowania.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbDataForm.Text))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Brak daty podczas anulowania.");
                return;
            }
            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "dbo.LISTA_OBECNOSCI_CP_BATCH";
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                myCommand.Parameters.Add("@P_ID_OBECNOSCI", SqlDbType.UniqueIdentifier);
                myCommand.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                myCommand.Parameters.Add("@P_DZIEN", SqlDbType.DateTime);
                myCommand.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);
                myCommand.Parameters.Add("@P_POWOD_ANULOWANIA", SqlDbType.VarChar, 256);
                // Parsed before any parameter values are set, so a badly formatted date throws
                // into the catch and nothing is executed.
                DateTime dzienX = DateTime.ParseExact(tbDataForm.Text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                if (string.IsNullOrWhiteSpace(this.tbIdObecnosci.Text))
                {
                    myCommand.Parameters["@P_ID_OBECNOSCI"].Value = DBNull.Value;
                }
                else
                {
                    myCommand.Parameters["@P_ID_OBECNOSCI"].Value = new Guid(tbIdObecnosci.Text);
                }
                if (string.IsNullOrWhiteSpace(this.tbIdPForm.Text))
                {
                    myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = DBNull.Value;
                }
                else
                {
                    myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = new Guid(this.tbIdPForm.Text);
                }

                myCommand.Parameters["@P_DZIEN"].Value = dzienX;
                myCommand.Parameters["@P_OPERACJA"].Value = "ANULUJ";
                myCommand.Parameters["@P_POWOD_ANULOWANIA"].Value = this.tbPowodAnulowania.Text;
                string retError = "";
                if (!Data.WykonajCommand(myCommand, ref retError))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(retError);
                    return;
                }
                // Reached only on success, so the grid shows the cancelled state only after the
                // procedure accepted it.
                this.gvListy.DataBind();

            }
            catch (Exception ex)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu: " + ex.Message);
                return;
            }
        }
        protected void btnAnulujNie_Click(object sender, EventArgs e)
        {
            // nieużwyane
        }
        /// <summary>
        /// Asks UMOWY_TYPY_LIST for the logged-in employee's contracts, with P_PRACA set to "N" and
        /// the other three type flags set to "T". If no rows come back, it shows an informational
        /// notice; the page stays usable.
        /// </summary>
        private void SprawdzCzyPraca()
        {
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = "dbo.UMOWY_TYPY_LIST";
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            myCommand.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            myCommand.Parameters.Add("@P_PRACA", SqlDbType.VarChar, 1);
            myCommand.Parameters.Add("@P_MENADZERSKA", SqlDbType.VarChar, 1);
            myCommand.Parameters.Add("@P_KONS", SqlDbType.VarChar, 1);
            myCommand.Parameters.Add("@P_ZLECENIE", SqlDbType.VarChar, 1);
            
            // The unboxing cast requires ID_PRACOWNIKA in the session as a Guid; without it this
            // throws during first load.
            myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];
            myCommand.Parameters["@P_PRACA"].Value = "N";
            myCommand.Parameters["@P_ZLECENIE"].Value = "T";
            myCommand.Parameters["@P_MENADZERSKA"].Value = "T";
            myCommand.Parameters["@P_KONS"].Value = "T";

            DataTable myTable = new DataTable();
            DataColumn DATA_OD = new DataColumn("DATA_OD");
            DataColumn DATA_DO = new DataColumn("DATA_DO");

            // The table is given DATA_DO and DATA_OD columns up front; afterwards only its row
            // count is used.
            myTable.Columns.Add(DATA_DO);
            myTable.Columns.Add(DATA_OD);
            string retErrMsg = "";
            // The return value is ignored; a failure is detected only through a non-empty error
            // message.
            Data.GetTable(myCommand, myTable, ref retErrMsg);
            if (!string.IsNullOrWhiteSpace(retErrMsg))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Bład podczas sprawdania umowy o pracę: " + retErrMsg);
                return;
            }
            if (myTable.Rows == null || myTable.Rows.Count <= 0)
            {
                lblKomunikat.Text = KOLKaP.Class.Wspolne.FormatJQueryKomunikat("Wykaz świadczenia usług przeznaczony jest dla osób będących na umowach menadżerskich i konsultingowych oraz zlecenie");
            }
        }
    }
}
