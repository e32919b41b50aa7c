/*
 * Drives the detail screen of an employee's work schedule. It either adds a batch of date
 * intervals from Session["H_HARM_PRZEDZIALY"] with shared start and end hours, or shows, edits or
 * deletes one row from Session["H_HARM_ROW"]; the AKCJA request value picks the mode. Page_Load
 * fills the lists and sets which inputs and buttons are active. Saving has two steps: SprawdzDodaj
 * or SprawdzZapisz runs HARM_HARMONOGRAM_SPRAWDZ and keeps blocking messages in
 * Session["H_HARM_POMIMO"]; Dodaj or Zapisz then write through HARM_HARMONOGRAM_BATCH, sending
 * those messages back. On success the session keys are cleared and the page redirects to
 * HarmHarmonogram.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class HarmHarmonogramSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by Dodaj, Zapisz, Usun and both check methods. It is created empty in
        /// InitializeComponent during OnInit and gets the session connection string at the start of
        /// every Page_Load, so event handlers, which run after Page_Load, find it ready. The
        /// list-loading helpers open their own connections from the same session string instead.
        /// </summary>
        protected SqlConnection conn;

        /// <summary>
        /// Holds the T/N value of option HARM_RODZAJE_DNIA_WOLNEGO, read only on the first,
        /// non-postback request. Each request builds a new page object, so on postbacks this field
        /// is back to its empty default. That is why the event handlers check
        /// Session["HARM_RODZAJE_DNIA_WOLNEGO"] instead.
        /// </summary>
        private string rodzajeDniaWolnego = "";

        protected void Page_Load(object sender, EventArgs e)
        {

            // Without a connection string in the session nothing can be read or written. The page
            // prints the no-session text and skips all further setup.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Controls keep their items and states in view state across postbacks, so filling and
            // preselecting happens only on the first request. Redoing it on a postback would
            // overwrite what the user has chosen.
            if (!IsPostBack)
            {

                string minutyDokladnoscString = "";
                int minutyDokladnosc = 0;
                // A failed read or a non-numeric precision leaves the message in lblError and
                // stops the whole setup, so neither the default hours nor the interval text are
                // shown.
                if (!DokladnoscMinut(ref minutyDokladnosc, ref minutyDokladnoscString)) 
                {
                    return;
                }
                // The minute lists must be filled before the defaults below are selected, because
                // a selected value has to exist in the list. "00" is always added, so the default
                // minutes always match.
                OdswiezMinuty(minutyDokladnosc);
                // Default working hours are 08:00 to 16:00 for the add case. The edit, delete and
                // browse branches below overwrite them with the row's own times.
                ddlGodzinaOd.SelectedValue = "08";
                ddlMinutyOd.SelectedValue = "00";
                ddlGodzinyDo.SelectedValue = "16";
                ddlMinutyDo.SelectedValue = "00";

                //parametr określający czy obsługiwane są rodzaje dnia wolnego
                string blad = "";
                // Reads a T/N option. A non-empty error text and a false result each stop setup
                // with a message, and a null value counts as "N".
                bool odczytany = Data.OdczytajOpcje("HARM_RODZAJE_DNIA_WOLNEGO", ref blad, ref rodzajeDniaWolnego);
                if (blad != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługa rodzaju dnia wolnego: " + blad);
                    return;
                }
                if (!odczytany)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy obsługa rodzaju dnia wolnego (brak komunikatu). ");
                    return;
                }
                if (rodzajeDniaWolnego == null)
                {
                    rodzajeDniaWolnego = "N";
                }

                // The day-off kind list gets entries only when the option is on. The edit branch's
                // preselection of a stored kind relies on this list having been filled.
                if(rodzajeDniaWolnego == "T")
                {
                    OdswiezRodzajeDniaWolnego();
                }


                // Add mode needs both the interval batch in session and AKCJA=DODAJ. Request[]
                // looks the key up in the query string, form, cookies and server variables.
                if (Session["H_HARM_PRZEDZIALY"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "DODAJ")
                {
                    //dodawanie

                    HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

                    string tekst = "";
                    // Builds one HTML line per interval with dates in yyyy-MM-dd. For example,
                    // LiczbaDni 1 gives the singular "dzień" and LiczbaDni 3 gives "3 dni".
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        string dniStr = "dni";
                        if (przedzialy.ListaPrzedzialow[i].LiczbaDni == 1)
                        {
                            dniStr = "dzień";
                        }
                        tekst += "<span class='datyOdDo'>od </span>" +
                                 "<span class='daty'>" + przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyy-MM-dd") + "</span>" +
                                 "<span class='datyOdDo'> do </span>" +
                                 "<span class='daty'>" + przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyy-MM-dd") + "</span>" +
                                 "<span class='datyOdDo'> - " + przedzialy.ListaPrzedzialow[i].LiczbaDni.ToString() + " " + dniStr + "</span>" +
                                 "<br />";
                    }

                    lblPrzedzialy.Text = tekst;
                    // The add button is made visible only here. Its browser confirm cancels the
                    // postback when the user answers no.
                    btnDodaj.Visible = true;
                    btnDodaj.Attributes.Add("onClick", "javascript: return confirm('Dodać wybrane przedziały?');");

                    // Add mode lets the user change the hours and both flags. Delete and browse
                    // modes lock the same controls.
                    ddlGodzinaOd.Enabled = true;
                    ddlMinutyOd.Enabled = true;
                    ddlGodzinyDo.Enabled = true;
                    ddlMinutyDo.Enabled = true;
                    cbDzienWolny.Enabled = true;
                    cbSwieto.Enabled = true;

                    //parametr czy wyswietlac wzorce dni
                    string parametrWyswietlacWzorceDni = "";
                    // Day templates are an optional aid in add mode, switched by option
                    // HARM_WZORCE_DNI. The option is read and checked the same way as the day-off
                    // option, and "T" shows and fills the template panel.
                    bool parametrodczytany = Data.OdczytajOpcje("HARM_WZORCE_DNI", ref blad, ref parametrWyswietlacWzorceDni);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy wyswietlać wzorce dni: " + blad);
                        return;
                    }
                    if (!parametrodczytany)
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy wyswietlać wzorce dni (brak komunikatu). ");
                        return;
                    }
                    if (parametrWyswietlacWzorceDni == null)
                    {
                        parametrWyswietlacWzorceDni = "N";
                    }

                    if(parametrWyswietlacWzorceDni == "T")
                    {
                        divWzorceDni.Visible = true;
                        OdswiezWzorceDni();
                    }
                }
                else if (Session["H_HARM_ROW"] != null && Request["AKCJA"] != null)
                {
                    //edytuj

                    if (Request["AKCJA"] == "EDYTUJ" || Request["AKCJA"] == "USUN" || Request["AKCJA"] == "PRZEGLADAJ")
                    {
                        // Edit, delete and browse all show the single row from
                        // Session["H_HARM_ROW"]. Any other AKCJA value with a row in session
                        // leaves the 08:00–16:00 defaults and no action button set here.
                        Harmonogram.HarmonogramRow row = (Harmonogram.HarmonogramRow)Session["H_HARM_ROW"];
                        //tekst
                        string tekst = "";
                        string dniStr = "dni";
                        // Only the time of day of each end is subtracted, so the row's dates do
                        // not enter the duration. 36000000000 ticks are one hour, so removing the
                        // whole hours leaves the minutes; for example, 08:00 to 16:30 gives "8h
                        // 30min".
                        TimeSpan roznica = row.GODZINA_ZAKONCZENIA.TimeOfDay - row.GODZINA_ROZPOCZECIA.TimeOfDay;
                        dniStr = roznica.Hours.ToString() + "h " + new TimeSpan(roznica.Ticks - (roznica.Hours * 36000000000)).Minutes.ToString() + "min ";
                        tekst += "<span class='datyOdDo'>od </span>" +
                                 "<span class='daty'>" + row.GODZINA_ROZPOCZECIA.ToString("yyyy-MM-dd HH:mm") + "</span>" +
                                 "<span class='datyOdDo'> do </span>" +
                                 "<span class='daty'>" + row.GODZINA_ZAKONCZENIA.ToString("yyyy-MM-dd HH:mm") + "</span>" +
                                 "<span class='datyOdDo'> - " + dniStr + "</span>" +
                                 "<br />";

                        lblPrzedzialy.Text = tekst;

                        // Preselects the row's times as two-digit strings such as "07" or "05",
                        // the same form as the list values.
                        ddlGodzinaOd.SelectedValue = row.GODZINA_ROZPOCZECIA.Hour.ToString("00");
                        ddlMinutyOd.SelectedValue = row.GODZINA_ROZPOCZECIA.Minute.ToString("00");
                        ddlGodzinyDo.SelectedValue = row.GODZINA_ZAKONCZENIA.Hour.ToString("00");
                        ddlMinutyDo.SelectedValue = row.GODZINA_ZAKONCZENIA.Minute.ToString("00");
                        // Flags are stored as "T"/"N". Comparing after ToUpper also accepts a
                        // lower-case "t".
                        cbDzienWolny.Checked = ((row.DZIEN_WOLNY.ToUpper() == "T") ? true : false);
                        cbSwieto.Checked = ((row.SWIETO.ToUpper() == "T") ? true : false);

                        if (Session["HARM_RODZAJE_DNIA_WOLNEGO"] != null &&
                            Session["HARM_RODZAJE_DNIA_WOLNEGO"].ToString() == "T")
                        {
                            // The day-off kind panel appears only for a day-off row, and only when
                            // the option flag is in session.
                            divRodzajDniaWolnego.Visible = (cbDzienWolny.Checked == true);

                            // The kind list is filled only when the option read earlier on this
                            // request is "T".
                            ddlRodzajDniaWolnego.SelectedValue = row.ID_RODZAJU_DNIA_WOLNEGO.ToString();
                        }

                        // Edit mode shows the save button with a confirm and unlocks the inputs.
                        // Saving goes through SprawdzZapisz first.
                        if (Request["AKCJA"] == "EDYTUJ")
                        {
                            btnZapisz.Visible = true;
                            btnZapisz.Attributes.Add("onClick", "javascript: return confirm('Zapisać zmiany?');");
                        

                            ddlGodzinaOd.Enabled = true;
                            ddlMinutyOd.Enabled = true;
                            ddlGodzinyDo.Enabled = true;
                            ddlMinutyDo.Enabled = true;
                            cbDzienWolny.Enabled = true;
                            cbSwieto.Enabled = true;
                        }


                        // Delete mode shows the delete button and locks the inputs, because Usun
                        // sends only the row id and ignores the inputs.
                        if (Request["AKCJA"] == "USUN")
                        {
                            btnUsun.Visible = true;
                            btnUsun.Attributes.Add("onClick", "javascript: return confirm('Usunąć przedział?');");

                            ddlGodzinaOd.Enabled = false;
                            ddlMinutyOd.Enabled = false;
                            ddlGodzinyDo.Enabled = false;
                            ddlMinutyDo.Enabled = false;
                            cbDzienWolny.Enabled = false;
                            cbSwieto.Enabled = false;
                        }

                        // Browse mode sets no action button visible and locks every input.
                        if (Request["AKCJA"] == "PRZEGLADAJ")
                        {
                            ddlGodzinaOd.Enabled = false;
                            ddlMinutyOd.Enabled = false;
                            ddlGodzinyDo.Enabled = false;
                            ddlMinutyDo.Enabled = false;
                            cbDzienWolny.Enabled = false;
                            cbSwieto.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// conn must exist before Page_Load assigns its connection string, so it is created here
        /// during Init, ahead of the base Init handling.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            conn = new SqlConnection();
        }

        /// <summary>
        /// Reads option HARM_LICZBA_GODZIN_DOKLADNOSC, the step between the minutes offered, into
        /// both ref arguments. A false result means lblError already holds a jQuery-formatted
        /// message. A null option value converts to 0 through Convert.ToInt32, and OdswiezMinuty
        /// treats 0 as "00 only".
        /// </summary>
        private bool DokladnoscMinut(ref int minutyDokladnosc, ref string minutyDokladnoscString)
        {
            minutyDokladnoscString = "";
            minutyDokladnosc = 0;
            string blad = "";
            if (!Data.OdczytajOpcje("HARM_LICZBA_GODZIN_DOKLADNOSC", ref blad, ref minutyDokladnoscString))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru HARM_LICZBA_GODZIN_DOKLADNOSC: " + blad);
                return false;
            }
            try
            {
                // Text that is not a whole number, such as "15m", throws FormatException and makes
                // the method return false.
                minutyDokladnosc = Convert.ToInt32(minutyDokladnoscString);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd konwersji dokładności minut: " + ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Adds minute values from 0 up to below 60 in steps of minutyDokladnosc. For example, 15
        /// gives 00, 15, 30 and 45, and 7 gives 00, 07 and so on up to 56. Zero or a negative step
        /// gives just 00; with a step of 0 the loop would never end.
        /// </summary>
        private void OdswiezMinuty(int minutyDokladnosc)
        {

            if (minutyDokladnosc > 0)
            {
                for (int i = 0; i < 60; i = i + minutyDokladnosc)
                {
                    // FindByValue skips values already in the list, so entries present before the
                    // call are not duplicated.
                    if(ddlMinutyOd.Items.FindByValue(i.ToString("00")) == null)
                    {
                        ddlMinutyOd.Items.Add(i.ToString("00"));
                    }
                    if(ddlMinutyDo.Items.FindByValue(i.ToString("00")) == null)
                    {
                        ddlMinutyDo.Items.Add(i.ToString("00"));
                    }
                }
            }
            else
            {
                if(ddlMinutyOd.Items.FindByValue("00") == null)
                {
                    ddlMinutyOd.Items.Add("00");
                }
                if(ddlMinutyDo.Items.FindByValue("00") == null)
                {
                    ddlMinutyDo.Items.Add("00");
                }
            }

        }

        /// <summary>
        /// Fills the day template list for the session's company from WZORCE_DNI_LIST and appends a
        /// "- Wybierz -" row valued Guid.Empty. ddlWzorceDni_SelectedIndexChanged ignores that
        /// value, so the page starts with no template applied.
        /// </summary>
        private void OdswiezWzorceDni()
        {
            SqlCommand cmWzorce = new SqlCommand 
            {
                CommandText = "dbo.WZORCE_DNI_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters =
                {
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier)
                }
            };

            // The company id is taken from Session["ID_FIRMY"] as it is.
            cmWzorce.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            DataTable tWzorce = new DataTable();
            // ID_WZORCA is typed as string before filling, so the ids bind as text and can be
            // compared with Guid.Empty.ToString().
            DataColumn colID_WZORCA = new DataColumn("ID_WZORCA", System.Type.GetType("System.String"));
            DataColumn colNAZWA = new DataColumn("NAZWA", System.Type.GetType("System.String"));
            DataColumn colDZIEN_WOLNY = new DataColumn("DZIEN_WOLNY", System.Type.GetType("System.String"));
            DataColumn colSWIETO = new DataColumn("SWIETO", System.Type.GetType("System.String"));

            tWzorce.Columns.Add(colID_WZORCA);
            tWzorce.Columns.Add(colNAZWA);

            string blad = "";
            Data.GetTable(cmWzorce, tWzorce, ref blad);
            // On a read error the list stays unbound and the placeholder row is not added.
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania wzorców dni: " + blad);
                return;
            }

            // The placeholder row is added at the end of the table but is made the selection after
            // binding.
            DataRow rNew = tWzorce.NewRow();
            rNew["ID_WZORCA"] = Guid.Empty.ToString();
            rNew["NAZWA"] = "- Wybierz -";
            rNew["DZIEN_WOLNY"] = "N";
            rNew["SWIETO"] = "N";

            tWzorce.Rows.Add(rNew);

            ddlWzorceDni.DataSource = tWzorce;
            ddlWzorceDni.DataTextField = "NAZWA";
            ddlWzorceDni.DataValueField = "ID_WZORCA";
            ddlWzorceDni.DataBind();
            // Starting on the placeholder means the user must pick a template before any hours
            // change.
            ddlWzorceDni.SelectedValue = Guid.Empty.ToString();

        }

        /// <summary>
        /// Fills the day-off kind list from S_RODZAJE_DNIA_WOLNEGO_LIST, showing KOD_NAZWA and
        /// keyed by ID_RODZAJU, plus a "- Wybierz -" row valued Guid.Empty. Dodaj and Zapisz send
        /// NULL for that value, so leaving the placeholder stores no kind.
        /// </summary>
        private void OdswiezRodzajeDniaWolnego()
        {
            SqlCommand cmRodzajeDniaWolnego = new SqlCommand();
            cmRodzajeDniaWolnego.CommandText = "dbo.S_RODZAJE_DNIA_WOLNEGO_LIST";
            cmRodzajeDniaWolnego.CommandType = CommandType.StoredProcedure;
            cmRodzajeDniaWolnego.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
        

            DataTable tRodzajeDniaWolnego = new DataTable();
            DataColumn colID_WZORCA = new DataColumn("ID_WZORCA", System.Type.GetType("System.String"));
            DataColumn colNAZWA = new DataColumn("NAZWA", System.Type.GetType("System.String"));
            DataColumn colDZIEN_WOLNY = new DataColumn("DZIEN_WOLNY", System.Type.GetType("System.String"));
            DataColumn colSWIETO = new DataColumn("SWIETO", System.Type.GetType("System.String"));

            tRodzajeDniaWolnego.Columns.Add(colID_WZORCA);
            tRodzajeDniaWolnego.Columns.Add(colNAZWA);

            string blad = "";
            Data.GetTable(cmRodzajeDniaWolnego, tRodzajeDniaWolnego, ref blad);

            DataRow rNew = tRodzajeDniaWolnego.NewRow();
            rNew["ID_RODZAJU"] = Guid.Empty.ToString();
            rNew["KOD"] = "";
            rNew["KOD_NAZWA"] = "";
            rNew["KOD_NAZWA"] = "- Wybierz -";
            Data.UzupelnijNieNulloweKolumny(rNew);

            tRodzajeDniaWolnego.Rows.Add(rNew);

            ddlRodzajDniaWolnego.DataSource = tRodzajeDniaWolnego;
            ddlRodzajDniaWolnego.DataTextField = "KOD_NAZWA";
            ddlRodzajDniaWolnego.DataValueField = "ID_RODZAJU";
            ddlRodzajDniaWolnego.DataBind();
            // Starts on the placeholder. The edit branch of Page_Load may then select the row's
            // stored kind.
            ddlRodzajDniaWolnego.SelectedValue = Guid.Empty.ToString();

        }

        /// <summary>
        /// Runs on a checkbox postback and is also called directly after a template is applied. The
        /// order matters: hours are zeroed and locked first, then the kind panel follows the box
        /// and the session flag, then the buttons are reset because the inputs changed after any
        /// earlier check.
        /// </summary>
        protected void cbDzienWolny_CheckedChanged(object sender, EventArgs e)
        {
            UstawGodziny();

            divRodzajDniaWolnego.Visible = (cbDzienWolny.Checked == true && 
                                            Session["HARM_RODZAJE_DNIA_WOLNEGO"] != null &&
                                            Session["HARM_RODZAJE_DNIA_WOLNEGO"].ToString() == "T");

            UstawPrzyciskiDodajZapisz();

        }

        private void UstawGodziny()
        {
            // A day off is stored as 00:00 to 00:00 with the hour lists locked. Unchecking only
            // unlocks them and keeps the zeros until the user picks new values.
            if(cbDzienWolny.Checked)
            {
                ddlGodzinaOd.SelectedValue = "00";
                ddlMinutyOd.SelectedValue = "00";
                ddlGodzinyDo.SelectedValue = "00";
                ddlMinutyDo.SelectedValue = "00";

                ddlGodzinaOd.Enabled = false;
                ddlMinutyOd.Enabled = false;
                ddlGodzinyDo.Enabled = false;
                ddlMinutyDo.Enabled = false;
            }
            else
            {
                ddlGodzinaOd.Enabled = true;
                ddlMinutyOd.Enabled = true;
                ddlGodzinyDo.Enabled = true;
                ddlMinutyDo.Enabled = true;
            }
        }

        /// <summary>
        /// Leaving the page drops the batch and the row from session, so a later visit without new
        /// data shows neither.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Session["H_HARM_PRZEDZIALY"] = null;
            Session["H_HARM_ROW"] = null;
            Response.Redirect("HarmHarmonogram.aspx");
        }

        /// <summary>
        /// Saving starts with the check. SprawdzZapisz saves and redirects by itself when no
        /// blocking messages come back, so this handler needs no further step.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            SprawdzZapisz();
        }
        /// <summary>
        /// Reached only after a check has listed blocking messages. Zapisz sends the kept messages
        /// in P_KOMUNIKATY_XML with P_POMIMO set to "T".
        /// </summary>
        protected void btnZapiszPomimo_Click(object sender, EventArgs e)
        {
            if (Zapisz())
            {
                Session["H_HARM_PRZEDZIALY"] = null;
                Session["H_HARM_ROW"] = null;
                // Redirect with true ends the response at once, so nothing after it runs. On
                // failure the page stays open with its messages shown.
                Response.Redirect("HarmHarmonogram.aspx", true);
            }
        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // The check's bool result is discarded here. The outcome shows only through lblError,
            // lblWynik and which button is visible.
            SprawdzDodaj();
        }
        protected void btnDodajPomimo_Click(object sender, EventArgs e)
        {
            // Dodaj reads the messages kept in Session["H_HARM_POMIMO"] by the preceding check and
            // attaches them to the intervals they fall in.
            if (Dodaj())
            {
                Session["H_HARM_PRZEDZIALY"] = null;
                Session["H_HARM_ROW"] = null;
                Response.Redirect("HarmHarmonogram.aspx", true);
            }
        }

        protected void btnUsun_Click(object sender, EventArgs e)
        {
            // Deleting has no check step. A failure leaves the message in lblError and the page
            // open.
            if (Usun())
            {
                Session["H_HARM_PRZEDZIALY"] = null;
                Session["H_HARM_ROW"] = null;
                Response.Redirect("HarmHarmonogram.aspx", true);
            }
        }

        /// <summary>
        /// Inserts every interval of the session batch through HARM_HARMONOGRAM_BATCH with
        /// operation INSERTALL, one call per interval, all with the same hours and flags. It
        /// returns true only when no call set an error and no call returned rows. Any returned row,
        /// blocking or not, is listed in lblWynik and makes the result false, so the caller does
        /// not redirect.
        /// </summary>
        private bool Dodaj()
        {
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            // One command object is built once and reused for all intervals. Only the per-interval
            // parameter values change inside the loop.
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = conn;
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "dbo.[HARM_HARMONOGRAM_BATCH]";
            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_POZYCJI", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_GODZINA_ROZPOCZECIA", SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_GODZINA_ZAKONCZENIA", SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_DZIEN_WOLNY", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_SWIETO", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_POMIMO", System.Data.SqlDbType.Char, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_KOMUNIKATY_XML", SqlDbType.NText));

            myCommand.Parameters.Add(new SqlParameter("@P_ID_RODZAJU_DNIA_WOLNEGO", SqlDbType.UniqueIdentifier, 16));

            // The four values come from the dropdowns as text such as "08" or "30". A conversion
            // error ends the add before any database call.
            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try
            {
                godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + ex.ToString());
                return false;
            }
            try
            {
                godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + ex.ToString());
                return false;
            }
            try
            {
                minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + ex.ToString());
                return false;
            }
            try
            {
                minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + ex.ToString());
                return false;
            }

            // Both session objects were checked for null above, so these casts see real entries.
            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string blad = "";


            // Values shared by all intervals are set once, before the loop.
            myCommand.Parameters["@P_OPERACJA"].Value = "INSERTALL";
            myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            if (cbDzienWolny.Checked)
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "N";
            }
            if (cbSwieto.Checked)
            {
                myCommand.Parameters["@P_SWIETO"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_SWIETO"].Value = "N";
            }

            // The kind id defaults to NULL and is set only for a day off with a real choice. The
            // Guid.Empty placeholder and an empty value keep NULL, and a value that is not a Guid
            // ends the add with an error.
            myCommand.Parameters["@P_ID_RODZAJU_DNIA_WOLNEGO"].Value = DBNull.Value;
            if (cbDzienWolny.Checked == true &&
                string.IsNullOrWhiteSpace(ddlRodzajDniaWolnego.SelectedValue) == false)
            {
                try
                {
                    if(new Guid(ddlRodzajDniaWolnego.SelectedValue) != Guid.Empty)
                    {
                        myCommand.Parameters["@P_ID_RODZAJU_DNIA_WOLNEGO"].Value = new Guid(ddlRodzajDniaWolnego.SelectedValue);
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd odczytu id rodzaju dnia wolnego :" + ex.ToString());
                    return false;
                }
            }

            string tekst = "";
            string tekstPomimo = "";

            bool bladPomimo = false;
            bool bladZwykly = false;

            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                 

                // Each interval gets a new id. For an interval whose DataOd is midnight, with
                // hours 08:00 to 16:30, the start becomes DataOd 08:00 and the end DataOd 16:30.
                // Both times lie on the interval's first day, while P_DATA_OD and P_DATA_DO carry
                // the full range.
                myCommand.Parameters["@P_ID_POZYCJI"].Value = Guid.NewGuid();
                myCommand.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                myCommand.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;
                myCommand.Parameters["@P_GODZINA_ROZPOCZECIA"].Value = przedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaOd).AddMinutes(minutaOd);
                myCommand.Parameters["@P_GODZINA_ZAKONCZENIA"].Value = przedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaDo).AddMinutes(minutaDo);
                // Reset for each interval so that the "despite" flag of the previous interval does
                // not carry over.
                myCommand.Parameters["@P_POMIMO"].Value = "N";


                //nlu
                DataSet dsNlu = new DataSet("Ds");
                // Kept messages are sent as XML of the form <Ds><KOMUNIKATY> with DZIEN as
                // yyyyMMdd, KOMUNIKAT and KOD.
                DataTable tNlu = new DataTable("KOMUNIKATY");
                DataColumn colNluKomunikat = new DataColumn("DZIEN", System.Type.GetType("System.String"));
                DataColumn colNluTresc = new DataColumn("KOMUNIKAT", System.Type.GetType("System.String"));
                DataColumn colNluKod = new DataColumn("KOD", System.Type.GetType("System.String"));
                tNlu.Columns.AddRange(new DataColumn[] { colNluKomunikat, colNluTresc, colNluKod });
                dsNlu.Tables.Add(tNlu);

                if (Session["H_HARM_POMIMO"] != null)
                {
                    System.Collections.ArrayList ArrayListKomunikatow = (System.Collections.ArrayList)Session["H_HARM_POMIMO"];
                    for (int j = 0; j < ArrayListKomunikatow.Count; j++)
                    {
                        HarmKomunikat komunikat = (HarmKomunikat)ArrayListKomunikatow[j];

                        // Only messages dated within this interval, ends included, are attached,
                        // and any match sets P_POMIMO to "T".
                        if (komunikat.Data.Date >= przedzialy.ListaPrzedzialow[i].DataOd.Date &&
                            komunikat.Data.Date <= przedzialy.ListaPrzedzialow[i].DataDo.Date)
                        {
                            myCommand.Parameters["@P_POMIMO"].Value = "T";
                            DataRow rowNlu = tNlu.NewRow();
                            rowNlu["DZIEN"] = komunikat.Data.Date.ToString("yyyyMMdd");
                            rowNlu["KOMUNIKAT"] = komunikat.Komunikat;
                            rowNlu["KOD"] = komunikat.Kod;
                            tNlu.Rows.Add(rowNlu);
                        }
                    }
                }
                // GetXml of an empty table still gives the Ds wrapper, so an interval with no
                // messages sends an XML string with no KOMUNIKATY rows.
                myCommand.Parameters["@P_KOMUNIKATY_XML"].Value = dsNlu.GetXml();

                DataTable komTabela = new DataTable();
                // A database error aborts the loop at once, and the remaining intervals are not
                // sent. Returned message rows are only collected, and the loop goes on to the next
                // interval.
                Data.GetTableTransaction(myCommand, komTabela, ref blad);
                if (blad != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas dodawania przedziału: " + blad);
                    return false;
                }
                if (komTabela.Rows.Count > 0)
                {
                    for (int j = 0; j < komTabela.Rows.Count; j++)
                    {
                        // Rows with BLAD=T go to the error frame and all other rows to the message
                        // frame. Both kinds make the add count as failed.
                        if (komTabela.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                        {
                            bladPomimo = true;
                            tekstPomimo = tekstPomimo + "<span>" + komTabela.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                        }
                        else
                        {
                            tekst = tekst + "<span>" + komTabela.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                            bladZwykly = true;
                        }
                    }
                }
            }

            if (bladPomimo)
            {
                tekstPomimo = "<div class='ramkaBledu'>" + tekstPomimo + "</div>";
            }
            if (bladZwykly)
            {
                tekst = "<div class='ramkaKomunikatu'>" + tekst + "</div>";
            }

            // Message rows from any interval keep the user on the page with all texts gathered
            // from every interval.
            if(bladPomimo || bladZwykly )
            {
                lblWynik.Text = "<div class='duzy'>Dodawanie przedziałów - komunikaty:</div>" + tekst + tekstPomimo;
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Updates the single row from Session["H_HARM_ROW"] through HARM_HARMONOGRAM_BATCH with
        /// operation UPDATE. It returns true unless a session entry is missing, a value fails to
        /// convert, or the command reports an error.
        /// </summary>
        private bool Zapisz()
        {
            if (Session["H_HARM_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = conn;
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "dbo.[HARM_HARMONOGRAM_BATCH]";
            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_POZYCJI", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_GODZINA_ROZPOCZECIA", SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_GODZINA_ZAKONCZENIA", SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_DZIEN_WOLNY", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_SWIETO", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_POMIMO", System.Data.SqlDbType.Char, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_KOMUNIKATY_XML", SqlDbType.NText));

            myCommand.Parameters.Add(new SqlParameter("@P_ID_RODZAJU_DNIA_WOLNEGO", SqlDbType.UniqueIdentifier, 16));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try
            {
                godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + ex.ToString());
                return false;
            }
            try
            {
                godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + ex.ToString());
                return false;
            }
            try
            {
                minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + ex.ToString());
                return false;
            }
            try
            {
                minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + ex.ToString());
                return false;
            }

            // The session row provides the id and the date on which the new times are placed.
            Harmonogram.HarmonogramRow row = (Harmonogram.HarmonogramRow)Session["H_HARM_ROW"];

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string blad = "";
            myCommand.Parameters["@P_OPERACJA"].Value = "UPDATE";
            myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            if (cbDzienWolny.Checked)
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "N";
            }
            if (cbSwieto.Checked)
            {
                myCommand.Parameters["@P_SWIETO"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_SWIETO"].Value = "N";
            }

            // Same rule as in Dodaj: NULL unless a day off has a real kind chosen.
            myCommand.Parameters["@P_ID_RODZAJU_DNIA_WOLNEGO"].Value = DBNull.Value;
            if (cbDzienWolny.Checked == true &&
                string.IsNullOrWhiteSpace(ddlRodzajDniaWolnego.SelectedValue) == false)
            {
                try
                {
                    if (new Guid(ddlRodzajDniaWolnego.SelectedValue) != Guid.Empty)
                    {
                        myCommand.Parameters["@P_ID_RODZAJU_DNIA_WOLNEGO"].Value = new Guid(ddlRodzajDniaWolnego.SelectedValue);
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd odczytu id rodzaju dnia wolnego :" + ex.ToString());
                    return false;
                }
            }

            // The row id selects the record to update. The date range parameters are sent as NULL.
            myCommand.Parameters["@P_ID_POZYCJI"].Value = row.ID_POZYCJI;
            myCommand.Parameters["@P_DATA_OD"].Value = DBNull.Value;
            myCommand.Parameters["@P_DATA_DO"].Value = DBNull.Value;
            // The new times are placed on the row's original start date. For example, a row
            // starting at 07:00, edited to 09:30–17:00, is sent as that same day at 09:30 and
            // 17:00.
            myCommand.Parameters["@P_GODZINA_ROZPOCZECIA"].Value = row.GODZINA_ROZPOCZECIA.Date.AddHours(godzinaOd).AddMinutes(minutaOd);
            myCommand.Parameters["@P_GODZINA_ZAKONCZENIA"].Value = row.GODZINA_ROZPOCZECIA.Date.AddHours(godzinaDo).AddMinutes(minutaDo);


            //dane NLU
            DataSet dsNlu = new DataSet("Ds");
            DataTable tNlu = new DataTable("KOMUNIKATY");
            DataColumn colNluKomunikat = new DataColumn("DZIEN", System.Type.GetType("System.String"));
            DataColumn colNluTresc = new DataColumn("KOMUNIKAT", System.Type.GetType("System.String"));
            DataColumn colNluKod = new DataColumn("KOD", Type.GetType("System.String"));
            tNlu.Columns.AddRange(new DataColumn[] { colNluKomunikat, colNluTresc, colNluKod });
            dsNlu.Tables.Add(tNlu);

            // Kept messages whose day lies between the row's start and end dates, inclusive, go
            // into the XML and set P_POMIMO to "T". Without any, the flag stays "N".
            myCommand.Parameters["@P_POMIMO"].Value = "N";
            if (Session["H_HARM_POMIMO"] != null)
            {
                System.Collections.ArrayList ArrayListKomunikatow = (System.Collections.ArrayList)Session["H_HARM_POMIMO"];
                for (int j = 0; j < ArrayListKomunikatow.Count; j++)
                {
                    HarmKomunikat komunikat = (HarmKomunikat)ArrayListKomunikatow[j];

                    if (komunikat.Data.Date >= row.GODZINA_ROZPOCZECIA.Date &&
                        komunikat.Data.Date <= row.GODZINA_ZAKONCZENIA.Date)
                    {
                        myCommand.Parameters["@P_POMIMO"].Value = "T";
                        DataRow rowNlu = tNlu.NewRow();
                        rowNlu["DZIEN"] = komunikat.Data.Date.ToString("yyyyMMdd");
                        rowNlu["KOMUNIKAT"] = komunikat.Komunikat;
                        rowNlu["KOD"] = komunikat.Kod;
                        tNlu.Rows.Add(rowNlu);
                    }

                }
            }

            myCommand.Parameters["@P_KOMUNIKATY_XML"].Value = dsNlu.GetXml();


            // WykonajCommand runs the update without reading result rows, unlike Dodaj, so only an
            // error text decides success.
            Data.WykonajCommand(myCommand, ref blad);
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas edycji przedziału: " + blad);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the row by id with operation DELETE. The employee entry must be in session even
        /// though it is not sent.
        /// </summary>
        private bool Usun()
        {
            if (Session["H_HARM_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            SqlCommand myCommand = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[HARM_HARMONOGRAM_BATCH]",
                Parameters =
                {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
                    new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10),
                    new SqlParameter("@P_ID_POZYCJI", SqlDbType.UniqueIdentifier, 16),
                },
            };

            Harmonogram.HarmonogramRow row = (Harmonogram.HarmonogramRow)Session["H_HARM_ROW"];

            string blad = "";
            myCommand.Parameters["@P_OPERACJA"].Value = "DELETE";
            myCommand.Parameters["@P_ID_POZYCJI"].Value = row.ID_POZYCJI;

            Data.WykonajCommand(myCommand, ref blad);
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas usuwania przedziału: " + blad);
                return false;
            }

            return true;
        }

        /// <summary>
        /// First step of adding. All intervals go with the chosen hours to HARM_HARMONOGRAM_SPRAWDZ
        /// in one XML call. Rows with BLAD=T are shown, and their dated entries are kept in
        /// Session["H_HARM_POMIMO"] for a later Dodaj via the "despite" button. With no such row it
        /// calls Dodaj and redirects on success. The bool result reports only whether the check
        /// itself could run.
        /// </summary>
        private bool SprawdzDodaj()
        {
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = conn;
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "dbo.[HARM_HARMONOGRAM_SPRAWDZ]";
            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_DZIEN_WOLNY", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_SWIETO", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_PARAMETRY_XML", SqlDbType.Text));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try
            {
                godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + ex.ToString());
                return false;
            }
            try
            {
                godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + ex.ToString());
                return false;
            }
            try
            {
                minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + ex.ToString());
                return false;
            }
            try
            {
                minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + ex.ToString());
                return false;
            }

            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            string blad = "";


            myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            if (cbDzienWolny.Checked)
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "N";
            }
            if (cbSwieto.Checked)
            {
                myCommand.Parameters["@P_SWIETO"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_SWIETO"].Value = "N";
            }

            // Builds XML <Ds><PARAMETRY> rows with DATA_OD and DATA_DO as yyyyMMdd and the start
            // and end times as yyyy-MM-dd HH:mm:ss. Both times lie on the interval's first day, as
            // in Dodaj.
            DataSet ds = new DataSet("Ds");
            DataTable t = new DataTable("PARAMETRY");
            DataColumn col1 = new DataColumn("DATA_OD", Type.GetType("System.String"));
            DataColumn col2 = new DataColumn("DATA_DO", Type.GetType("System.String"));
            DataColumn colG1 = new DataColumn("GODZINA_ROZPOCZECIA", Type.GetType("System.String"));
            DataColumn colG2 = new DataColumn("GODZINA_ZAKONCZENIA", Type.GetType("System.String"));
            t.Columns.AddRange(new DataColumn[] { col1, col2, colG1, colG2 });
            ds.Tables.Add(t);

            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                DataRow row = t.NewRow();
                row["DATA_OD"] = przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyyMMdd");
                row["DATA_DO"] = przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyyMMdd");
                row["GODZINA_ROZPOCZECIA"] = przedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaOd).AddMinutes(minutaOd).ToString("yyyy-MM-dd HH:mm:ss");
                row["GODZINA_ZAKONCZENIA"] = przedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaDo).AddMinutes(minutaDo).ToString("yyyy-MM-dd HH:mm:ss");
                t.Rows.Add(row);
            }
            myCommand.Parameters["@P_PARAMETRY_XML"].Value = ds.GetXml();



            // DZIEN is declared as DateTime before filling, so the column is typed and the
            // is-DateTime test below can succeed. BLAD, KOMUNIKAT and KOD are read from the result
            // as it comes.
            DataTable tabela = new DataTable();
            DataColumn colKomunikatData = new DataColumn("DZIEN", Type.GetType("System.DateTime"));
            tabela.Columns.Add(colKomunikatData);
            Data.GetTable(myCommand, tabela, ref blad);
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania przedziałów: " + blad);
                return false;
            }
            string tekstBladPomimo = "";
            bool czyBlad = false;
            // Messages kept from an earlier check are cleared first, so messages that belonged to
            // other hours are not sent with a later add.
            Session["H_HARM_POMIMO"] = null;
            if (tabela.Rows.Count > 0)
            {
                for (int i = 0; i < tabela.Rows.Count; i++)
                {
                    // Only rows with BLAD=T count. Rows with any other flag are ignored at this
                    // step.
                    if (tabela.Rows[i]["BLAD"].ToString().ToUpper() == "T")
                    {
                        czyBlad = true;
                        tekstBladPomimo = tekstBladPomimo + "<span>" + tabela.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";

                        // A blocking message is kept only when it names a real day. Undated
                        // messages are shown but not sent back later.
                        if (tabela.Rows[i]["DZIEN"] != DBNull.Value && tabela.Rows[i]["DZIEN"] is DateTime)
                        {
                            DateTime data = (DateTime)tabela.Rows[i]["DZIEN"];
                            if (data > DateTime.MinValue)
                            {
                                System.Collections.ArrayList ArrayListKomunikatow = new System.Collections.ArrayList();
                                if (Session["H_HARM_POMIMO"] != null)
                                {
                                    ArrayListKomunikatow = (System.Collections.ArrayList)Session["H_HARM_POMIMO"];
                                }

                                HarmKomunikat komunikat = new HarmKomunikat(data, tabela.Rows[i]["KOMUNIKAT"].ToString(), tabela.Rows[i]["KOD"].ToString());
                                ArrayListKomunikatow.Add(komunikat);

                                // The list is stored back into the session after every addition,
                                // so later rows in this loop append to the same list.
                                Session["H_HARM_POMIMO"] = ArrayListKomunikatow;
                            }
                        }

                    }

                }
            }


            // When blocking messages exist, the normal add button is swapped for the "despite"
            // one. Changing the hours or the day-off box swaps them back through
            // UstawPrzyciskiDodajZapisz.
            if (czyBlad)
            {
                lblWynik.Text = "<div class='duzy'>Sprawdzanie przedziałów - komunikaty:</div>" + "<div class='ramkaBledu'>" + tekstBladPomimo + "</div>";
                btnDodaj.Visible = false;
                btnDodajPomimo.Visible = true;
            }
            else
            {
                lblWynik.Text = "";
                // With no blocking message the add runs at once. Dodaj can still fail on rows
                // returned by the insert, which then appear in lblWynik.
                if (Dodaj())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_HARM_ROW"] = null;
                    Session["H_HARM_POMIMO"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }



            return true;
        }

        /// <summary>
        /// Check step before saving an edited row. It uses the same procedure as adding, but with
        /// plain parameters for one day, the row's start date as both range ends, and the row id.
        /// The handling of the result, the kept messages and the button swap follows SprawdzDodaj,
        /// ending in Zapisz when nothing blocks.
        /// </summary>
        private bool SprawdzZapisz()
        {
            if (Session["H_HARM_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = conn;
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.CommandText = "dbo.[HARM_HARMONOGRAM_SPRAWDZ]";
            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_POZYCJI", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            myCommand.Parameters.Add(new SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_GODZINA_ROZPOCZECIA", SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_GODZINA_ZAKONCZENIA", SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@P_DZIEN_WOLNY", System.Data.SqlDbType.VarChar, 1));
            myCommand.Parameters.Add(new SqlParameter("@P_SWIETO", System.Data.SqlDbType.VarChar, 1));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try
            {
                godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + ex.ToString());
                return false;
            }
            try
            {
                godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + ex.ToString());
                return false;
            }
            try
            {
                minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + ex.ToString());
                return false;
            }
            try
            {
                minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + ex.ToString());
                return false;
            }

            Harmonogram.HarmonogramRow row = (Harmonogram.HarmonogramRow)Session["H_HARM_ROW"];

            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            string blad = "";
            myCommand.Parameters["@P_ID_POZYCJI"].Value = row.ID_POZYCJI;
            myCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            if (cbDzienWolny.Checked)
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_DZIEN_WOLNY"].Value = "N";
            }
            if (cbSwieto.Checked)
            {
                myCommand.Parameters["@P_SWIETO"].Value = "T";
            }
            else
            {
                myCommand.Parameters["@P_SWIETO"].Value = "N";
            }
            // Both range ends are the row's start date, and the times are placed on that date,
            // matching what Zapisz will send.
            myCommand.Parameters["@P_DATA_OD"].Value = row.GODZINA_ROZPOCZECIA.Date;
            myCommand.Parameters["@P_DATA_DO"].Value = row.GODZINA_ROZPOCZECIA.Date;
            myCommand.Parameters["@P_GODZINA_ROZPOCZECIA"].Value = row.GODZINA_ROZPOCZECIA.Date.AddHours(godzinaOd).AddMinutes(minutaOd);
            myCommand.Parameters["@P_GODZINA_ZAKONCZENIA"].Value = row.GODZINA_ROZPOCZECIA.Date.AddHours(godzinaDo).AddMinutes(minutaDo);



            DataTable tabela = new DataTable();
            DataColumn colKomunikatData = new DataColumn("DZIEN", Type.GetType("System.DateTime"));
            tabela.Columns.Add(colKomunikatData);
            Data.GetTable(myCommand, tabela, ref blad);
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania przedziałów: " + blad);
                return false;
            }
            string tekstBladPomimo = "";
            bool czyBlad = false;
            // As in SprawdzDodaj, old kept messages are cleared before the result is read.
            Session["H_HARM_POMIMO"] = null;
            if (tabela.Rows.Count > 0)
            {
                for (int i = 0; i < tabela.Rows.Count; i++)
                {
                    if (tabela.Rows[i]["BLAD"].ToString().ToUpper() == "T")
                    {
                        czyBlad = true;
                        tekstBladPomimo = tekstBladPomimo + "<span>" + tabela.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";

                        if (tabela.Rows[i]["DZIEN"] != DBNull.Value && tabela.Rows[i]["DZIEN"] is DateTime)
                        {
                            DateTime data = (DateTime)tabela.Rows[i]["DZIEN"];
                            if (data > DateTime.MinValue)
                            {
                                System.Collections.ArrayList ArrayListKomunikatow = new System.Collections.ArrayList();
                                if (Session["H_HARM_POMIMO"] != null)
                                {
                                    ArrayListKomunikatow = (System.Collections.ArrayList)Session["H_HARM_POMIMO"];
                                }

                                HarmKomunikat komunikat = new HarmKomunikat(data, tabela.Rows[i]["KOMUNIKAT"].ToString(), tabela.Rows[i]["KOD"].ToString());
                                ArrayListKomunikatow.Add(komunikat);

                                Session["H_HARM_POMIMO"] = ArrayListKomunikatow;
                            }
                        }

                    }

                }
            }


            if (czyBlad)
            {
                // Swaps the save button for its "despite" twin. The kept messages go with it when
                // btnZapiszPomimo is clicked.
                lblWynik.Text = "<div class='duzy'>Sprawdzanie przedziałów - komunikaty:</div>" + "<div class='ramkaBledu'>" + tekstBladPomimo + "</div>";
                btnZapisz.Visible = false;
                btnZapiszPomimo.Visible = true;
            }
            else
            {
                lblWynik.Text = "";
                if (Zapisz())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_HARM_ROW"] = null;
                    Session["H_HARM_POMIMO"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }



            return true;
        }

        /// <summary>
        /// Any change of time makes an earlier check result stale, so the normal button comes back.
        /// </summary>
        protected void ddlGodzina_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawPrzyciskiDodajZapisz();
            
        }

        /// <summary>
        /// Restores the normal add or save button and hides its "despite" twin after a check has
        /// swapped them, so the next click checks again. Add mode is tested first; the edit test
        /// runs only when the add branch does not apply.
        /// </summary>
        private void UstawPrzyciskiDodajZapisz()
        {
            if (!btnDodaj.Visible && Request["AKCJA"] == "DODAJ")
            {
                btnDodaj.Visible = true;
                btnDodajPomimo.Visible = false;
            }
            else
            {
                if(!btnZapisz.Visible && Request["AKCJA"] == "EDYTUJ")
                {
                    btnZapisz.Visible = true;
                    btnZapiszPomimo.Visible = false;
                }
            }
        }

        /// <summary>
        /// Applies a day template to the hour lists. The placeholder or an empty value changes
        /// nothing. The session check is repeated because the template query opens its own
        /// connection from the session string.
        /// </summary>
        protected void ddlWzorceDni_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!String.IsNullOrEmpty(ddlWzorceDni.SelectedValue) && ddlWzorceDni.SelectedValue != Guid.Empty.ToString())
            {
                try
                {
                    SqlCommand myCommand = new SqlCommand
                    {
                        CommandText = "dbo.WZORCE_DNI_POZYCJE_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                        Parameters =
                        {
                            new SqlParameter("@P_ID_WZORCA", SqlDbType.UniqueIdentifier)
                        }
                    };

                    // A value that is not a Guid throws here and is reported by the catch below.
                    myCommand.Parameters["@P_ID_WZORCA"].Value = new Guid(ddlWzorceDni.SelectedValue);

                    DataTable t = new DataTable();
                    DataColumn c_ID_POZYCJI = new DataColumn("ID_POZYCJI", System.Type.GetType("System.String"));
                    DataColumn c_DATA_ROZPOCZECIA = new DataColumn("DATA_ROZPOCZECIA", System.Type.GetType("System.DateTime"));
                    DataColumn c_DATA_ZAKONCZENIA = new DataColumn("DATA_ZAKONCZENIA", System.Type.GetType("System.DateTime"));

                    t.Columns.Add(c_ID_POZYCJI);
                    t.Columns.Add(c_DATA_ROZPOCZECIA);
                    t.Columns.Add(c_DATA_ZAKONCZENIA);

                    string blad = "";
                    Data.GetTable(myCommand, t, ref blad);
                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas pobierania pozycji wzorców dni: " + blad);
                        return;
                    }

                    // Only the first position is used when a template has several. Its times are
                    // formatted HH and mm, the same two-digit form as the list values, and the
                    // day-off box is cleared.
                    if (t.Rows.Count > 0)
                    {
                        ddlGodzinaOd.SelectedValue = ((DateTime)t.Rows[0]["DATA_ROZPOCZECIA"]).ToString("HH");
                        ddlMinutyOd.SelectedValue = ((DateTime)t.Rows[0]["DATA_ROZPOCZECIA"]).ToString("mm");

                        ddlGodzinyDo.SelectedValue = ((DateTime)t.Rows[0]["DATA_ZAKONCZENIA"]).ToString("HH");
                        ddlMinutyDo.SelectedValue = ((DateTime)t.Rows[0]["DATA_ZAKONCZENIA"]).ToString("mm");

                        cbDzienWolny.Checked = false;
                    }
                    else
                    {
                        // A template with no positions is treated as a day off: hours go to 00:00
                        // and the box is checked.
                        ddlGodzinaOd.SelectedValue = "00";
                        ddlMinutyOd.SelectedValue = "00";

                        ddlGodzinyDo.SelectedValue = "00";
                        ddlMinutyDo.SelectedValue = "00";

                        cbDzienWolny.Checked = true;
                    }

                    // Setting Checked in code raises no CheckedChanged event, so the handler is
                    // called directly. It locks or unlocks the hours, shows or hides the kind
                    // panel and resets the buttons.
                    cbDzienWolny_CheckedChanged(cbDzienWolny, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // Any failure ends here as a message. This includes a selected value that is
                    // not a Guid, and a template minute that is not in the minute list built from
                    // the precision option.
                    lblError.Text = Wspolne.FormatError("Błąd podczas ustawiania godzin na podstawie wzorca: " + ex.ToString());
                }
            }
        }
    }
}
