/*
 * Serves a page for adding, editing, deleting or viewing working-hour entries of one employee. The
 * mode comes from the AKCJA request value, and the data from objects in Session: H_HARM_PRZEDZIALY
 * (ranges to add), H_HARM_PRACOWNIK (employee) and H_GODZ_ROW (one existing entry). On first load
 * it reads the minute step option, fills the minute and hour-type lists and, when adding, renders
 * the ranges grouped by the calendar's daily hours. Adding and saving first run
 * HARM_GODZINY_SPRAWDZ, keeping dated errors in Session["H_GODZ_POMIMO"], then INSERT or UPDATE
 * through HARM_GODZINY_BATCH, sending those kept errors as XML when the user proceeds anyway. A
 * successful action clears the session keys and redirects to HarmHarmonogram.aspx.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Harmonogram;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Code-behind whose state between requests lives in Session and in its controls; the button
    /// handlers read the same session keys that Page_Load used to choose the mode, so those keys
    /// must still be set on postback.
    /// </summary>
    public class HarmGodzinySzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Created empty in InitializeComponent; Page_Load sets its connection string from Session
        /// before any command on this page is built with it.
        /// </summary>
        protected SqlConnection conn;
        /// <summary>
        /// Typed data set whose S_GODZIN_LIST table OdswiezGodziny fills from the database and
        /// extends with extra rows before binding ddlGodziny.
        /// </summary>
        protected DsHarmonogram dsHarmonogram;
        protected HtmlForm Form1;
        protected Label lblError;
        protected Label lblPrzedzialy;
        /// <summary>
        /// Start hour list; its selected value is parsed as an integer and added as hours to a
        /// day's midnight when times are built for the check, insert and update.
        /// </summary>
        protected DropDownList ddlGodzinaOd;
        protected DropDownList ddlMinutyOd;
        /// <summary>
        /// End hour list, used the same way as the start hour but for the end time on the same day.
        /// </summary>
        protected DropDownList ddlGodzinyDo;
        protected DropDownList ddlMinutyDo;
        /// <summary>
        /// Hour-type list keyed by Guid strings; the Guid.Empty value stands for the '-Wybierz-'
        /// placeholder that PoprawneDane and the check methods reject.
        /// </summary>
        protected DropDownList ddlGodziny;
        protected Button btnPowrot;
        protected Button btnZapisz;
        protected Button btnDodaj;
        protected Button btnUsun;
        /// <summary>
        /// Shown only after a check reports errors; it runs Dodaj directly, so the kept warnings
        /// are sent with P_POMIMO set to T.
        /// </summary>
        protected Button btnDodajPomimo;
        /// <summary>
        /// Counterpart of btnDodajPomimo for editing; it runs Zapisz directly after a check that
        /// reported errors.
        /// </summary>
        protected Button btnZapiszPomimo;
        /// <summary>
        /// Receives HTML frames of check or insert messages; it is cleared when a check finds
        /// nothing before the action is attempted.
        /// </summary>
        protected Label lblWynik;

        /// <summary>
        /// Sets up the connection on every request and, on the first request only, fills the lists
        /// and shows the range summary or the stored entry according to AKCJA.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every request needs the connection string from Session; without it the page writes
            // Wspolne.noSession and skips all further setup.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Lists and selections are built only on the first request; postbacks reuse the values
            // the controls already hold.
            if (!IsPostBack)
            {
                string minutyDokladnoscString = "";
                int minutyDokladnosc = 0;
                // A missing or non-numeric minute step stops setup here, with lblError filled and
                // the hour-type list left unbound.
                if (!DokladnoscMinut(ref minutyDokladnosc, ref minutyDokladnoscString))
                {
                    return;
                }
                OdswiezMinuty(minutyDokladnosc);

                // Both ends default to 00:00; the entry branches below overwrite these with the
                // entry's own times.
                ddlGodzinaOd.SelectedValue = "00";
                ddlMinutyOd.SelectedValue = "00";
                ddlGodzinyDo.SelectedValue = "00";
                ddlMinutyDo.SelectedValue = "00";

                // Adding needs the ranges in Session and AKCJA=DODAJ; the ranges are summarised
                // and all lists are enabled so times and type can be chosen.
                if (Session["H_HARM_PRZEDZIALY"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "DODAJ")
                {
                    lblPrzedzialy.Text = ZwrocOpisPrzedzialow();

                    btnDodaj.Visible = true;
                    // The browser confirm returns false when declined, which cancels the postback
                    // and keeps the handler from running.
                    btnDodaj.Attributes.Add("onClick", "javascript: return confirm('Dodać wybrane przedziały?');");

                    ddlGodzinaOd.Enabled = true;
                    ddlMinutyOd.Enabled = true;
                    ddlGodzinyDo.Enabled = true;
                    ddlMinutyDo.Enabled = true;
                    ddlGodziny.Enabled = true;
                }
                else if (Session["H_GODZ_ROW"] != null && Request["AKCJA"] != null)
                {
                    // EDYTUJ, USUN and PRZEGLADAJ all display the single stored entry; they differ
                    // only in the button shown and whether the lists can be changed.
                    if (Request["AKCJA"] == "EDYTUJ" || Request["AKCJA"] == "USUN" || Request["AKCJA"] == "PRZEGLADAJ")
                    {
                        GodzinyRow godzinyRow = (GodzinyRow) Session["H_GODZ_ROW"];

                        string stringPrzedzialy = "";
                        string dni = "dni";
                        // Only the time-of-day parts are subtracted, so the shown length ignores
                        // the dates of DATA_OD and DATA_DO.
                        TimeSpan czasTrwania = godzinyRow.DATA_DO.TimeOfDay - godzinyRow.DATA_OD.TimeOfDay;
                        // A TimeSpan hour is 36,000,000,000 ticks, so removing Hours times that
                        // leaves the part under an hour, whose Minutes gives the minute count;
                        // 08:00 to 16:30 yields 8:30 and the text '8h 30min '.
                        dni = czasTrwania.Hours + "h " + new TimeSpan(czasTrwania.Ticks - (czasTrwania.Hours*36000000000)).Minutes + "min ";
                        stringPrzedzialy += "<span class='datyOdDo'>od </span><span class='daty'>" + godzinyRow.DATA_OD.ToString("yyyy-MM-dd HH:mm") + "</span><span class='datyOdDo'>" +
                            " do </span><span class='daty'>" + godzinyRow.DATA_DO.ToString("yyyy-MM-dd HH:mm") + "</span><span class='datyOdDo'>" +
                            " - " + dni + "" +
                            "</span><br />";
                        lblPrzedzialy.Text = stringPrzedzialy;

                        // The entry's hour and minute, written as two digits, have to match list
                        // items; minute items come from OdswiezMinuty, so a stored minute off the
                        // configured step has no item to select.
                        ddlGodzinaOd.SelectedValue = godzinyRow.DATA_OD.Hour.ToString("00");
                        ddlMinutyOd.SelectedValue = godzinyRow.DATA_OD.Minute.ToString("00");
                        ddlGodzinyDo.SelectedValue = godzinyRow.DATA_DO.Hour.ToString("00");
                        ddlMinutyDo.SelectedValue = godzinyRow.DATA_DO.Minute.ToString("00");

                        if (Request["AKCJA"] == "EDYTUJ")
                        {
                            // Editing shows the save button with a confirm dialog and leaves the
                            // lists enabled so the times and type can change.
                            btnZapisz.Visible = true;
                            btnZapisz.Attributes.Add("onClick", "javascript: return confirm('Zapisać zmiany?');");

                            ddlGodzinaOd.Enabled = true;
                            ddlMinutyOd.Enabled = true;
                            ddlGodzinyDo.Enabled = true;
                            ddlMinutyDo.Enabled = true;
                            ddlGodziny.Enabled = true;
                        }
                        else if (Request["AKCJA"] == "USUN")
                        {
                            // Deleting shows the entry read-only; only the delete button is
                            // offered, and no hour type is needed for it.
                            btnUsun.Visible = true;
                            btnUsun.Attributes.Add("onClick", "javascript: return confirm('Usunąć przedział?');");

                            ddlGodzinaOd.Enabled = false;
                            ddlMinutyOd.Enabled = false;
                            ddlGodzinyDo.Enabled = false;
                            ddlMinutyDo.Enabled = false;
                            ddlGodziny.Enabled = false;
                        }
                        else if (Request["AKCJA"] == "PRZEGLADAJ")
                        {
                            // Viewing offers no action button, so btnPowrot is the only way back.
                            ddlGodzinaOd.Enabled = false;
                            ddlMinutyOd.Enabled = false;
                            ddlGodzinyDo.Enabled = false;
                            ddlMinutyDo.Enabled = false;
                            ddlGodziny.Enabled = false;
                        }
                    }
                }

                // Runs on every first load that passed the minute option, whatever AKCJA is, and
                // selects the stored entry's hour type when H_GODZ_ROW is set.
                OdswiezGodziny();
            }
        }

        /// <summary>
        /// Builds HTML lines for each range in H_HARM_PRZEDZIALY, splitting a range into runs of
        /// consecutive days sharing the same calendar hours. Returns an empty string when either
        /// session object is missing, and null after writing lblError when the option or the
        /// calendar cannot be read.
        /// </summary>
        private string ZwrocOpisPrzedzialow()
        {
            string stringPrzedzialy = "";

            if (Session["H_HARM_PRZEDZIALY"] != null && Session["H_HARM_PRACOWNIK"] != null)
            {
                string opcjaWyswietlajDatyRZ_Opcja = "";
                string opcjaWyswietlajDatyRZ_Wartosc = "";
                string error = "";
                // As in DokladnoscMinut, the first ref argument receives an error text and the
                // second the option value; the value T turns on the calendar lookup.
                bool opcjaWyswietlajDatyRZ_OK = Data.OdczytajOpcje("HARM_GODZINY_RZ", ref opcjaWyswietlajDatyRZ_Opcja,
                    ref opcjaWyswietlajDatyRZ_Wartosc);
                if (opcjaWyswietlajDatyRZ_Opcja != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy wyswietlać godzinę rozpoczęcia i zakończenia: " + opcjaWyswietlajDatyRZ_Opcja);
                    return null;
                }
                if (!opcjaWyswietlajDatyRZ_OK)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu czy wyswietlać godzinę rozpoczęcia i zakończenia (brak komunikatu). ");
                    return null;
                }

                // A null option value counts as N, which leaves the calendar table empty so every
                // day gets the same empty description.
                if (opcjaWyswietlajDatyRZ_Wartosc == null)
                {
                    opcjaWyswietlajDatyRZ_Wartosc = "N";
                }
                HarmPrzedzialy harmPrzedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
                HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

                // Only DATA is declared up front, as DateTime, so the day comparison below can
                // cast it; GODZINA_ROZPOCZECIA, GODZINA_ZAKONCZENIA and GODZINY_PRACY are read
                // from the procedure's result.
                DataTable dzienGodzinyPracyTable = new DataTable();
                DataColumn colDzienGodzinyPracyDATA = new DataColumn("DATA", typeof(DateTime));
                dzienGodzinyPracyTable.Columns.Add(colDzienGodzinyPracyDATA);

                if (opcjaWyswietlajDatyRZ_Wartosc == "T")
                {
                    // One query covers every range, from the earliest DataOd to the latest DataDo;
                    // Min and Max throw on an empty sequence, so the list needs at least one range
                    // when the option is T.
                    DateTime minDataOd = harmPrzedzialy.ListaPrzedzialow.Select(a => a.DataOd).Min();
                    DateTime maxDataDo = harmPrzedzialy.ListaPrzedzialow.Select(a => a.DataDo).Max();
                    SqlCommand comm = new SqlCommand
                    {
                        CommandText = "dbo.[HARM_PRACOWNIK_KALENDARZE_DNI_GODZINY_LIST]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters =
                        {
                            new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false,
                                0, 0,
                                "", DataRowVersion.Current, null),
                            new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8),
                            new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8)
                        }
                    };
                    comm.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
                    // The company ID is passed from Session as it stands; the employee ID comes
                    // from the stored HarmPracownik.
                    comm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    comm.Parameters["@P_DATA_OD"].Value = minDataOd;
                    comm.Parameters["@P_DATA_DO"].Value = maxDataDo;
                    Data.GetTable(comm, dzienGodzinyPracyTable, ref error);
                    if (error != "")
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas pobierania godzin rozpoczęcia, zakończenia z kalendarza: " + error);
                        return null;
                    }
                }

                // Each range is walked day by day from DataOd to DataDo inclusive; stan holds the
                // description of the current run and dataOd..dataDo its first and last day.
                for (int i = 0; i < harmPrzedzialy.ListaPrzedzialow.Length; i++)
                {
                    string dni = "dni";
                    DateTime dataDzis = harmPrzedzialy.ListaPrzedzialow[i].DataOd;
                    DateTime dataOd = dataDzis;
                    DateTime dataDo = dataDzis;
                    string stan = "";
                    string nowyStan = "";

                    while (dataDzis <= harmPrzedzialy.ListaPrzedzialow[i].DataDo)
                    {
                        // Matches rows whose DATA equals dataDzis exactly, time part included;
                        // with option N the table is empty and nowyStan stays empty for every day.
                        IEnumerable<DataRow> rows = dzienGodzinyPracyTable.AsEnumerable().Where
                            (x => ((DateTime)x["DATA"]) == dataDzis);
                        nowyStan = "";
                        foreach (DataRow row in rows)
                        {
                            // Equal start and end hours mark a day off ('wolne'); otherwise
                            // start:end and the hour count are appended, one part for each
                            // matching row.
                            if (row["GODZINA_ROZPOCZECIA"].ToString() ==  row["GODZINA_ZAKONCZENIA"].ToString())
                            {
                                nowyStan += "wolne ";
                            }
                            else
                            {
                                nowyStan += row["GODZINA_ROZPOCZECIA"] + ":" + row["GODZINA_ZAKONCZENIA"] + " (" + row["GODZINY_PRACY"] + "h) ";
                            }
                            
                        }

                        // A change of description closes the current run and prints it with the
                        // old stan. The stan != "" test means a run with an empty description is
                        // merged into the next one. Days A, A, B print A for two days here and B
                        // later in the block after the loop.
                        if (stan != nowyStan && stan != "")
                        {
                            // ToOADate of a date is a whole day number, so the difference plus one
                            // is the inclusive day count: a single day gives 1 and 'dzień', three
                            // consecutive days give 3 and 'dni'.
                            if ((Convert.ToInt32(dataDo.Date.ToOADate()) - Convert.ToInt32(dataOd.Date.ToOADate()) + 1) == 1)
                            {
                                dni = "dzień";
                            }
                            else
                            {
                                dni = "dni";
                            }
                            stringPrzedzialy += "<span class='datyOdDo'>od </span><span class='daty'>" + dataOd.ToString("yyyy-MM-dd") + "</span>" +
                                "<span class='datyOdDo'> do </span><span class='daty'>" + dataDo.ToString("yyyy-MM-dd") + "</span><span class='datyOdDo'>" +
                                " - " + (Convert.ToInt32(dataDo.Date.ToOADate()) - Convert.ToInt32(dataOd.Date.ToOADate()) + 1) + " " + dni+"" +
                                "</span><span class='datyOdDo'>" +
                                " - " + stan + "" +
                                "</span><br />";
                            // The new run begins on the day whose description differed.
                            dataOd = dataDzis;
                            dataDo = dataDzis;
                        }
                        else
                        {
                            // Same description, or still the first run, so the current run just
                            // grows by one day.
                            dataDo = dataDzis;
                        }
                        stan = nowyStan;
                        // Moving one day at a time keeps dataDzis's time of day, so the exact
                        // match against DATA above depends on DataOd's time part.
                        dataDzis = dataDzis.AddDays(1);
                    }

                    // The last open run of the range is always printed after the loop, so each
                    // range yields at least one line; with option N it is the whole range with an
                    // empty description.
                    if ((Convert.ToInt32(dataDo.Date.ToOADate()) - Convert.ToInt32(dataOd.Date.ToOADate()) + 1) == 1)
                    {
                        dni = "dzień";
                    }
                    else
                    {
                        dni = "dni";
                    }
                    stringPrzedzialy += "<span class='datyOdDo'>od </span><span class='daty'>" + dataOd.ToString("yyyy-MM-dd") + "</span>" +
                        "<span class='datyOdDo'> do </span><span class='daty'>" + dataDo.ToString("yyyy-MM-dd") + "</span><span class='datyOdDo'>" +
                        " - " + (Convert.ToInt32(dataDo.Date.ToOADate()) - Convert.ToInt32(dataOd.Date.ToOADate()) + 1) + " " + dni + "" +
                        "</span><span class='datyOdDo'>" +
                        " - " + stan + "" +
                        "</span><br />";
                }
            }
            return stringPrzedzialy;
        }

        /// <summary>
        /// Reads HARM_LICZBA_GODZIN_DOKLADNOSC as text and as an integer. Returns false and fills
        /// lblError when the option can't be read or the text isn't a number; Convert.ToInt32 of a
        /// null string gives 0, while an empty string throws and is reported.
        /// </summary>
        private bool DokladnoscMinut(ref int minutyDokladnosc, ref string minutyDokladnoscString)
        {
            // Outputs are reset first, so a failure leaves 0 and an empty string in the caller's
            // variables.
            minutyDokladnoscString = "";
            minutyDokladnosc = 0;

            string error = "";
            if (!Data.OdczytajOpcje("HARM_LICZBA_GODZIN_DOKLADNOSC", ref error, ref minutyDokladnoscString))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru HARM_LICZBA_GODZIN_DOKLADNOSC: " + error);
                return false;
            }
            try
            {
                minutyDokladnosc = Convert.ToInt32(minutyDokladnoscString);
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd konwersji dokładności minut: " + exc.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds two-digit minute values from 0 up to 59 in steps of the precision to both minute
        /// lists; a step of 15 gives 00, 15, 30, 45, and a step of 7 gives 00, 07, …, 56.
        /// </summary>
        private void OdswiezMinuty(int minutyDokladnosc)
        {
            if (minutyDokladnosc > 0)
            {
                for (int i = 0; i < 60; i += minutyDokladnosc)
                {
                    // FindByValue skips values already present, so items from the markup or an
                    // earlier call are not duplicated.
                    if (ddlMinutyOd.Items.FindByValue(i.ToString("00")) == null) ddlMinutyOd.Items.Add(i.ToString("00"));
                    if (ddlMinutyDo.Items.FindByValue(i.ToString("00")) == null) ddlMinutyDo.Items.Add(i.ToString("00"));
                }
            }
            else
            {
                // A zero or negative step would never advance the loop, so only 00 is offered.
                if (ddlMinutyOd.Items.FindByValue("00") == null) ddlMinutyOd.Items.Add("00");
                if (ddlMinutyDo.Items.FindByValue("00") == null) ddlMinutyDo.Items.Add("00");
            }
        }

        /// <summary>
        /// Loads the company's hour types with POKAZ_WWW = T, adds a '-Wybierz-' row keyed by
        /// Guid.Empty, binds ddlGodziny and selects the stored entry's type or the placeholder.
        /// </summary>
        private void OdswiezGodziny()
        {
            SqlCommand comm = new SqlCommand
            {
                CommandText = "dbo.[S_GODZIN_LIST]",
                CommandType = CommandType.StoredProcedure,
                Connection = conn,
                Parameters =
                {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0,
                        "", DataRowVersion.Current, null),
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_POKAZ_WWW", SqlDbType.Char, 1)
                }
            };

            comm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            comm.Parameters["@P_POKAZ_WWW"].Value = "T";

            string error = "";
            // On failure the list stays unbound and no selection is made; lblError shows the raw
            // error text.
            if (!Data.GetTable(comm, dsHarmonogram.S_GODZIN_LIST, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return;
            }

            // The placeholder row is added to the filled table before binding, so the list shows
            // it together with the loaded types.
            DsHarmonogram.S_GODZIN_LISTRow addRow = dsHarmonogram.S_GODZIN_LIST.NewS_GODZIN_LISTRow();
            addRow["ID_GODZINY"] = Guid.Empty;
            addRow["NAZWA"] = "-Wybierz-";
            addRow["KOD"] = "";
            Data.UzupelnijNieNulloweKolumny(addRow);
            dsHarmonogram.S_GODZIN_LIST.AddS_GODZIN_LISTRow(addRow);
            ddlGodziny.DataBind();

            // An entry whose type is not among the listed ones gets an extra 'Brak!' row with its
            // own ID, and the list is bound again so SelectedValue can point at it and saving
            // keeps the old type.
            if (Session["H_GODZ_ROW"] != null)
            {
                GodzinyRow godzinyRow = (GodzinyRow) Session["H_GODZ_ROW"];

                if (Data.DdlZawieraWartosc(ddlGodziny, godzinyRow.ID_GODZINY_SLOWNIK))
                {
                    ddlGodziny.SelectedValue = godzinyRow.ID_GODZINY_SLOWNIK.ToString();
                }
                else
                {
                    DsHarmonogram.S_GODZIN_LISTRow addRow2 = dsHarmonogram.S_GODZIN_LIST.NewS_GODZIN_LISTRow();
                    addRow2["ID_GODZINY"] = godzinyRow.ID_GODZINY_SLOWNIK;
                    addRow2["NAZWA"] = "Brak!";
                    addRow2["KOD"] = "";
                    Data.UzupelnijNieNulloweKolumny(addRow2);
                    dsHarmonogram.S_GODZIN_LIST.AddS_GODZIN_LISTRow(addRow2);
                    ddlGodziny.DataBind();
                    ddlGodziny.SelectedValue = godzinyRow.ID_GODZINY_SLOWNIK.ToString();
                }
            }
            else
            {
                // With no stored entry the placeholder is selected, so adding fails validation
                // until a type is chosen.
                ddlGodziny.SelectedValue = Guid.Empty.ToString();
            }
        }

        /// <summary>
        /// Clears the range and entry keys so a later visit doesn't pick them up; H_GODZ_POMIMO is
        /// left in place, and the check methods reset it before filling it again.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Session["H_HARM_PRZEDZIALY"] = null;
            Session["H_GODZ_ROW"] = null;
            Response.Redirect("HarmHarmonogram.aspx");

        }

        /// <summary>
        /// First step of adding: validation, then SprawdzDodaj, which either lists the check's
        /// errors or inserts and redirects.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            if (PoprawneDane())
            {
                SprawdzDodaj();
            }
        }

        /// <summary>
        /// Second step after a check that reported errors: inserts with the warnings kept in
        /// H_GODZ_POMIMO and leaves the page only when Dodaj returns true.
        /// </summary>
        protected void btnDodajPomimo_Click(object sender, EventArgs e)
        {
            if (PoprawneDane())
            {
                if (Dodaj())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_GODZ_ROW"] = null;
                    // endResponse true ends this request right after the redirect, so nothing
                    // below runs.
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }
        }

        /// <summary>
        /// First step of editing, mirroring btnDodaj_Click with SprawdzZapisz.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            if (PoprawneDane())
            {
                SprawdzZapisz();
            }
        }

        /// <summary>
        /// Saves despite the check's errors; the kept warnings travel with the update through
        /// Zapisz.
        /// </summary>
        protected void btnZapiszPomimo_Click(object sender, EventArgs e)
        {
            if (PoprawneDane())
            {
                if (Zapisz())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_GODZ_ROW"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }
        }

        /// <summary>
        /// Deletion has no check step and skips PoprawneDane, so no hour type has to be selected.
        /// </summary>
        protected void btnUsun_Click(object sender, EventArgs e)
        {
            if (Usun())
            {
                Session["H_HARM_PRZEDZIALY"] = null;
                Session["H_GODZ_ROW"] = null;
                Response.Redirect("HarmHarmonogram.aspx", true);
            }
        }

        /// <summary>
        /// Collects every problem into one comma-separated message; with both missing it reads '
        /// Brak pracownika podczas zapisu, Nie wybrano rodzaju godzin'.
        /// </summary>
        private bool PoprawneDane()
        {
            string komunikaty = "";
            bool poprawne = true;

            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                if (komunikaty != "") komunikaty += ",";
                komunikaty += " Brak pracownika podczas zapisu";
                poprawne = false;
            }

            // A null value or the placeholder's Guid.Empty both count as no type chosen.
            if (ddlGodziny.SelectedValue == null || ddlGodziny.SelectedValue == Guid.Empty.ToString())
            {
                if (komunikaty != "") komunikaty += ",";
                komunikaty += " Nie wybrano rodzaju godzin";
                poprawne = false;
            }

            if (!poprawne)
            {
                lblError.Text = Wspolne.FormatError(komunikaty);
            }

            return poprawne;
        }

        /// <summary>
        /// Inserts one entry per range in H_HARM_PRZEDZIALY through HARM_GODZINY_BATCH, each under
        /// a new Guid. Returns true only when no call reports an error text and no call returns
        /// rows; any returned row, error or not, is shown in lblWynik and keeps the user on the
        /// page.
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


            // The command and its parameters are built once; their values are overwritten for each
            // range in the loop.
            SqlCommand comm = new SqlCommand {Connection = conn, CommandType = CommandType.StoredProcedure};
            comm.CommandText = "dbo.[HARM_GODZINY_BATCH]";
            comm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            comm.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY_SLOWNIK", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_CZAS_OD", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_CZAS_DO", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_POMIMO", SqlDbType.Char, 1));
            comm.Parameters.Add(new SqlParameter("@P_KOMUNIKATY_XML", SqlDbType.NText));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            // A parse failure puts the full exception text into lblError and returns before any
            // database call.
            try { godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + exc.ToString()); return false; }
            try { godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + exc.ToString()); return false; }
            try { minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + exc.ToString()); return false; }
            try { minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + exc.ToString()); return false; }

            HarmPrzedzialy harmPrzedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string error = "";
            comm.Parameters["@P_OPERACJA"].Value = "INSERT";
            comm.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            string stringKomunikatDodaj = "";
            string stringKomunikatSprawdz = "";
            bool maBledy = false;
            bool maKomunikaty = false;

            // Ranges are sent in list order, one call each.
            for (int i = 0; i < harmPrzedzialy.ListaPrzedzialow.Length; i++)
            {
                comm.Parameters["@P_ID_GODZINY"].Value = Guid.NewGuid();

                if (ddlGodziny.SelectedValue != null && ddlGodziny.SelectedValue != Guid.Empty.ToString())
                {
                    comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = new Guid(ddlGodziny.SelectedValue);
                }
                else
                {
                   comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = DBNull.Value;
                }
                comm.Parameters["@P_DATA_OD"].Value = harmPrzedzialy.ListaPrzedzialow[i].DataOd;
                comm.Parameters["@P_DATA_DO"].Value = harmPrzedzialy.ListaPrzedzialow[i].DataDo;
                // Both times are built on the range's first day: with DataOd at midnight and
                // 08:00–16:00 chosen, CZAS_OD is DataOd 08:00 and CZAS_DO DataOd 16:00, while
                // DATA_OD..DATA_DO carries the day span.
                comm.Parameters["@P_CZAS_OD"].Value = harmPrzedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaOd).AddMinutes(minutaOd);
                comm.Parameters["@P_CZAS_DO"].Value = harmPrzedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaDo).AddMinutes(minutaDo);
                // Reset to N for every range; it turns to T only when a kept warning falls inside
                // this range's days.
                comm.Parameters["@P_POMIMO"].Value = "N";

                // Warnings go as the XML of a data set named Ds with table KOMUNIKATY holding
                // DZIEN as yyyyMMdd, KOMUNIKAT and KOD; a fresh set per range means a range
                // without matching warnings sends an empty table.
                DataSet dShistoria = new DataSet("Ds");
                DataTable tComunicat = new DataTable("KOMUNIKATY");
                DataColumn dataColumn1 = new DataColumn("DZIEN", typeof(string));
                DataColumn dataColumn2 = new DataColumn("KOMUNIKAT", typeof(string));
                DataColumn dataColumn3 = new DataColumn("KOD", typeof(string));

                tComunicat.Columns.AddRange(new [] { dataColumn1, dataColumn2, dataColumn3 });
                dShistoria.Tables.Add(tComunicat);

                if (Session["H_GODZ_POMIMO"] != null)
                {
                    ArrayList komunikaty = (ArrayList)Session["H_GODZ_POMIMO"];
                    for (int j = 0; j < komunikaty.Count; j++)
                    {
                        HarmKomunikat komunikat = (HarmKomunikat)komunikaty[j];
                        // The range's DataOd..DataDo day span selects which warnings are attached
                        // to that range's insert, and they mark it with P_POMIMO = T.
                        if (komunikat.Data.Date >= harmPrzedzialy.ListaPrzedzialow[i].DataOd.Date && komunikat.Data.Date <= harmPrzedzialy.ListaPrzedzialow[i].DataDo.Date)
                        {
                            comm.Parameters["@P_POMIMO"].Value = "T";
                            DataRow row = tComunicat.NewRow();
                            row["DZIEN"] = komunikat.Data.Date.ToString("yyyyMMdd");
                            row["KOMUNIKAT"] = komunikat.Komunikat;
                            row["KOD"] = komunikat.Kod;
                            tComunicat.Rows.Add(row);
                        }
                    }
                }
                comm.Parameters["@P_KOMUNIKATY_XML"].Value = dShistoria.GetXml();

                DataTable resultTable = new DataTable();
                // An error text ends the loop at this range and returns false; calls for earlier
                // ranges have already been made.
                Data.GetTableTransaction(comm, resultTable, ref error);
                if (error != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas dodawania godzin: " + error);
                    return false;
                }

                // Rows with BLAD = T go to the error frame and the rest to the message frame; both
                // collect across all ranges before anything is shown.
                if (resultTable.Rows.Count > 0)
                {
                    for (int i2 = 0; i2 < resultTable.Rows.Count; i2++)
                    {
                        if (resultTable.Rows[i2]["BLAD"].ToString().ToUpper() == "T")
                        {
                            maBledy = true;
                            stringKomunikatDodaj += "<span>" + resultTable.Rows[i2]["KOMUNIKAT"] + "</span><br />";
                        }
                        else
                        {
                            stringKomunikatSprawdz += "<span>" + resultTable.Rows[i2]["KOMUNIKAT"] + "</span><br />";
                            maKomunikaty = true;
                        }
                    }
                 }
            }

            if(maBledy) stringKomunikatDodaj = "<div class='ramkaBledu'>" + stringKomunikatDodaj + "</div>";
            if (maKomunikaty) stringKomunikatSprawdz = "<div class='ramkaKomunikatu'>" + stringKomunikatSprawdz + "</div>";
            // Messages are shown above errors, and returning false makes the callers skip clearing
            // Session and redirecting.
            if (maBledy || maKomunikaty)
            {
                lblWynik.Text = "<div class='duzy'>Dodawanie przedziałów - komunikaty:</div>" +
                    stringKomunikatSprawdz +
                    stringKomunikatDodaj;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the entry in H_GODZ_ROW with the chosen type and times, keeping it on the day of
        /// its DATA_OD. Returns false with lblError set on missing session data, a parse failure or
        /// a command error.
        /// </summary>
        private bool Zapisz()
        {
            if (Session["H_GODZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            SqlCommand comm = new SqlCommand {Connection = conn, CommandType = CommandType.StoredProcedure};
            comm.CommandText = "dbo.[HARM_GODZINY_BATCH]";
            comm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            comm.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY_SLOWNIK", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_CZAS_OD", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_CZAS_DO", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_POMIMO", SqlDbType.Char, 1));
            comm.Parameters.Add(new SqlParameter("@P_KOMUNIKATY_XML", SqlDbType.NText));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try { godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + exc.ToString()); return false; }
            try { godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + exc.ToString()); return false; }
            try { minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + exc.ToString()); return false; }
            try { minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + exc.ToString()); return false; }

            GodzinyRow godzinyRow = (GodzinyRow)Session["H_GODZ_ROW"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string error = "";
            comm.Parameters["@P_OPERACJA"].Value = "UPDATE";
            comm.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            // The existing entry's ID selects the row to update; the operation is UPDATE rather
            // than INSERT.
            comm.Parameters["@P_ID_GODZINY"].Value = godzinyRow.ID_GODZINY;
            if (ddlGodziny.SelectedValue != null && ddlGodziny.SelectedValue != Guid.Empty.ToString())
            {
                comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = new Guid(ddlGodziny.SelectedValue);
            }
            else
            {
                comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = DBNull.Value;
            }
            comm.Parameters["@P_DATA_OD"].Value = DBNull.Value;
            comm.Parameters["@P_DATA_DO"].Value = DBNull.Value;

            // Start and end are both built from the date of DATA_OD, so an edit stays on that day:
            // an entry from day D with 07:30–15:00 chosen is sent as D 07:30 and D 15:00 in both
            // the DATA and CZAS pairs.
            DateTime fTeraz = godzinyRow.DATA_OD.Date;
            comm.Parameters["@P_DATA_OD"].Value = fTeraz.AddHours(godzinaOd).AddMinutes(minutaOd);
            comm.Parameters["@P_CZAS_OD"].Value = fTeraz.AddHours(godzinaOd).AddMinutes(minutaOd);
            fTeraz = godzinyRow.DATA_OD.Date;
            comm.Parameters["@P_DATA_DO"].Value = fTeraz.AddHours(godzinaDo).AddMinutes(minutaDo);
            comm.Parameters["@P_CZAS_DO"].Value = fTeraz.AddHours(godzinaDo).AddMinutes(minutaDo);

            // As in Dodaj, N unless a kept warning's day lies within the entry's days.
            comm.Parameters["@P_POMIMO"].Value = "N";

            DataSet dShistoria = new DataSet("Ds");
            DataTable tComunicat = new DataTable("KOMUNIKATY");
            DataColumn dataColumn1 = new DataColumn("DZIEN", typeof(string));
            DataColumn dataColumn2 = new DataColumn("KOMUNIKAT", typeof(string));
            DataColumn dataColumn3 = new DataColumn("KOD", typeof(string));

            tComunicat.Columns.AddRange(new[] { dataColumn1, dataColumn2, dataColumn3 });
            dShistoria.Tables.Add(tComunicat);

            if (Session["H_GODZ_POMIMO"] != null)
            {
                ArrayList komunikaty = (ArrayList)Session["H_GODZ_POMIMO"];
                for (int i = 0; i < komunikaty.Count; i++)
                {
                    HarmKomunikat komunikat = (HarmKomunikat)komunikaty[i];
                    // As in adding, the whole DATA_OD..DATA_DO day span of the record selects
                    // which stored warnings go with the update.
                    if (komunikat.Data.Date >= godzinyRow.DATA_OD.Date && komunikat.Data.Date <= godzinyRow.DATA_DO.Date)
                    {
                        comm.Parameters["@P_POMIMO"].Value = "T";
                        DataRow row = tComunicat.NewRow();
                        row["DZIEN"] = komunikat.Data.Date.ToString("yyyyMMdd");
                        row["KOMUNIKAT"] = komunikat.Komunikat;
                        row["KOD"] = komunikat.Kod;
                        tComunicat.Rows.Add(row);
                    }
                }
            }

            comm.Parameters["@P_KOMUNIKATY_XML"].Value = dShistoria.GetXml();

            // Unlike Dodaj, result rows are not read; only the error text decides the outcome.
            Data.WykonajCommand(comm, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas edycji przedziału: " + error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes by the stored entry's ID_GODZINY; only the operation and that ID are sent to
        /// HARM_GODZINY_BATCH.
        /// </summary>
        private bool Usun()
        {
            if (Session["H_GODZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas usuwania.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas usuwania.");
                return false;
            }

            SqlCommand comm = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[HARM_GODZINY_BATCH]",
                Parameters =
                {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0,
                        "", DataRowVersion.Current, null),
                    new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10),
                    new SqlParameter("@P_ID_GODZINY", SqlDbType.UniqueIdentifier, 16)
                }
            };

            GodzinyRow godzinyRow = (GodzinyRow)Session["H_GODZ_ROW"];

            string error = "";
            comm.Parameters["@P_OPERACJA"].Value = "DELETE";
            comm.Parameters["@P_ID_GODZINY"].Value = godzinyRow.ID_GODZINY;

            Data.WykonajCommand(comm, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas usuwania przedziału: " + error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks HARM_GODZINY_SPRAWDZ about all ranges at once, sending them as XML. With no error
        /// rows it inserts at once and redirects on success; with errors it lists them, stores the
        /// dated ones in H_GODZ_POMIMO for Dodaj and swaps btnDodaj for btnDodajPomimo unless some
        /// row is of kind BLOK.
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

            if (ddlGodziny.SelectedValue == null || ddlGodziny.SelectedValue == Guid.Empty.ToString())
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano rodzaju godzin.");
                return false;
            }

            SqlCommand comm = new SqlCommand();
            comm.Connection = conn;
            comm.CommandType = CommandType.StoredProcedure;
            comm.CommandText = "dbo.[HARM_GODZINY_SPRAWDZ]";
            comm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY_SLOWNIK", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_PARAMETRY_XML", SqlDbType.Text));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try { godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + exc.ToString()); return false; }
            try { godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + exc.ToString()); return false; }
            try { minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + exc.ToString()); return false; }
            try { minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + exc.ToString()); return false; }

            HarmPrzedzialy harmPrzedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string error = "";
            comm.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            if (ddlGodziny.SelectedValue != null && ddlGodziny.SelectedValue != Guid.Empty.ToString())
            {
                comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = new Guid(ddlGodziny.SelectedValue);
            }
            else
            {
                comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = DBNull.Value;
            }

            // Table PARAMETRY has one row per range: the day bounds as yyyyMMdd and start and end
            // as full timestamps built on DataOd, the same way Dodaj builds CZAS_OD and CZAS_DO.
            DataSet dShistoria = new DataSet("Ds");
            DataTable tComunicat = new DataTable("PARAMETRY");
            DataColumn dataColumn1 = new DataColumn("DATA_OD", typeof(string));
            DataColumn dataColumn2 = new DataColumn("DATA_DO", typeof(string));
            DataColumn dataColumn3 = new DataColumn("GODZINA_ROZPOCZECIA", typeof(string));
            DataColumn dataColumn4 = new DataColumn("GODZINA_ZAKONCZENIA", typeof(string));

            tComunicat.Columns.AddRange(new[] { dataColumn1, dataColumn2, dataColumn3, dataColumn4 });
            dShistoria.Tables.Add(tComunicat);

            for (int i = 0; i < harmPrzedzialy.ListaPrzedzialow.Length; i++)
            {
                DataRow row = tComunicat.NewRow();
                row["DATA_OD"] = harmPrzedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyyMMdd");
                row["DATA_DO"] = harmPrzedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyyMMdd");
                row["GODZINA_ROZPOCZECIA"] = harmPrzedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaOd).AddMinutes(minutaOd).ToString("yyyy-MM-dd HH:mm:ss");
                row["GODZINA_ZAKONCZENIA"] = harmPrzedzialy.ListaPrzedzialow[i].DataOd.AddHours(godzinaDo).AddMinutes(minutaDo).ToString("yyyy-MM-dd HH:mm:ss");
                tComunicat.Rows.Add(row);
            }

            comm.Parameters["@P_PARAMETRY_XML"].Value = dShistoria.GetXml();

            // DZIEN is declared as DateTime before filling so the type test below can match it.
            DataTable resultTable = new DataTable();
            DataColumn resultColumn1 = new DataColumn("DZIEN", typeof(DateTime));
            resultTable.Columns.Add(resultColumn1);
            Data.GetTable(comm, resultTable, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania przedziałów: " + error);
                return false;
            }

            string komunikaty = "";
            bool maBledy = false;
            bool blokujacy = false;
            // Warnings from any earlier check are dropped, so only this check's dated errors
            // travel with a later insert.
            Session["H_GODZ_POMIMO"] = null;
            if (resultTable.Rows.Count > 0)
            {
                for (int j = 0; j < resultTable.Rows.Count; j++)
                {
                    if (resultTable.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                    {
                        maBledy = true;
                        komunikaty += "<span>" + resultTable.Rows[j]["KOMUNIKAT"] + "</span><br />";
                        // Only error rows with a real date go into H_GODZ_POMIMO, since Dodaj
                        // attaches warnings to ranges by day; undated errors are shown but not
                        // sent.
                        if (resultTable.Rows[j]["DZIEN"] != DBNull.Value && resultTable.Rows[j]["DZIEN"] is DateTime)
                        {
                            DateTime dayTo = (DateTime)resultTable.Rows[j]["DZIEN"];
                            if (dayTo > DateTime.MinValue)
                            {
                                // The list is read back from Session, extended and stored again,
                                // so it grows by one entry for each dated error.
                                ArrayList zbiorczy = new ArrayList();
                                if (Session["H_GODZ_POMIMO"] != null)
                                {
                                    zbiorczy = (ArrayList)Session["H_GODZ_POMIMO"];
                                }
                                HarmKomunikat komunikat = new HarmKomunikat(
                                    dayTo, resultTable.Rows[j]["KOMUNIKAT"].ToString(), resultTable.Rows[j]["KOD"].ToString());
                                zbiorczy.Add(komunikat);
                                Session["H_GODZ_POMIMO"] = zbiorczy;
                            }
                        }
                    }
                    // Checked on every row, error or not; a single BLOK row is enough to withhold
                    // the proceed-anyway button.
                    if (resultTable.Rows[j]["RODZAJ_ALERTU"].ToString().ToUpper().Trim() == "BLOK")
                    {
                        blokujacy = true;
                    }
                }
            }
            if (maBledy)
            {
                lblWynik.Text = "<div class='duzy'>Sprawdzanie godzin - komunikaty:</div><div class='ramkaBledu'>" + komunikaty + "</div>";
                // Hiding btnDodaj leaves two ways on: proceed with btnDodajPomimo, or change a
                // list, which ddlGodzina_SelectedIndexChanged turns back into a fresh check.
                btnDodaj.Visible = false;
                if (!blokujacy)
                {
                    btnDodajPomimo.Visible = true;
                }
            }
            else
            {
                lblWynik.Text = "";
                // No errors: insert straight away; if Dodaj returns false, its messages stay on
                // the page and no redirect happens.
                if (Dodaj())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_GODZ_ROW"] = null;
                    Session["H_GODZ_POMIMO"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the edited entry with single parameters instead of XML, using the same
        /// day-of-DATA_OD times as Zapisz. Results are handled as in SprawdzDodaj, except that
        /// RODZAJ_ALERTU isn't read, so btnZapiszPomimo is offered for any error.
        /// </summary>
        private bool SprawdzZapisz()
        {
            if (Session["H_GODZ_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            if (ddlGodziny.SelectedValue == null || ddlGodziny.SelectedValue == Guid.Empty.ToString())
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano rodzaju godzin.");
                return false;
            }

            SqlCommand comm = new SqlCommand();
            comm.Connection = conn;
            comm.CommandType = CommandType.StoredProcedure;
            comm.CommandText = "dbo.[HARM_GODZINY_SPRAWDZ]";
            comm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_GODZINY_SLOWNIK", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            comm.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_GODZINA_ROZPOCZECIA", SqlDbType.DateTime, 8));
            comm.Parameters.Add(new SqlParameter("@P_GODZINA_ZAKONCZENIA", SqlDbType.DateTime, 8));

            int godzinaOd = 0;
            int godzinaDo = 0;
            int minutaOd = 0;
            int minutaDo = 0;
            try { godzinaOd = Convert.ToInt32(ddlGodzinaOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny od :" + exc.ToString()); return false; }
            try { godzinaDo = Convert.ToInt32(ddlGodzinyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji godziny do :" + exc.ToString()); return false; }
            try { minutaOd = Convert.ToInt32(ddlMinutyOd.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut od :" + exc.ToString()); return false; }
            try { minutaDo = Convert.ToInt32(ddlMinutyDo.SelectedValue); }
            catch (Exception exc) { lblError.Text = Wspolne.FormatError("Błąd konwersji minut do :" + exc.ToString()); return false; }

            GodzinyRow godzinyRow = (GodzinyRow)Session["H_GODZ_ROW"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string error = "";
            comm.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            comm.Parameters["@P_ID_GODZINY"].Value = godzinyRow.ID_GODZINY;
            if (ddlGodziny.SelectedValue != null && ddlGodziny.SelectedValue != Guid.Empty.ToString())
            {
                comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = new Guid(ddlGodziny.SelectedValue);
            }
            else
            {
                comm.Parameters["@P_ID_GODZINY_SLOWNIK"].Value = DBNull.Value;
            }
            comm.Parameters["@P_DATA_OD"].Value = DBNull.Value;
            comm.Parameters["@P_DATA_DO"].Value = DBNull.Value;

            // Same construction as in Zapisz, so the checked times equal the ones that would be
            // saved.
            DateTime fTeraz = godzinyRow.DATA_OD.Date;
            comm.Parameters["@P_DATA_OD"].Value = fTeraz.AddHours(godzinaOd).AddMinutes(minutaOd);
            comm.Parameters["@P_GODZINA_ROZPOCZECIA"].Value = fTeraz.AddHours(godzinaOd).AddMinutes(minutaOd);
            fTeraz = godzinyRow.DATA_OD.Date;
            comm.Parameters["@P_DATA_DO"].Value = fTeraz.AddHours(godzinaDo).AddMinutes(minutaDo);
            comm.Parameters["@P_GODZINA_ZAKONCZENIA"].Value = fTeraz.AddHours(godzinaDo).AddMinutes(minutaDo);

            DataTable resultTable = new DataTable();
            DataColumn resultColumn1 = new DataColumn("DZIEN", typeof(DateTime));
            resultTable.Columns.Add(resultColumn1);
            Data.GetTable(comm, resultTable, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania przedziałów: " + error);
                return false;
            }

            string komunikaty = "";
            bool maBledy = false;
            // Earlier warnings are discarded before this check's dated errors are collected.
            Session["H_GODZ_POMIMO"] = null;
            if (resultTable.Rows.Count > 0)
            {
                for (int j = 0; j < resultTable.Rows.Count; j++)
                {
                    if (resultTable.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                    {
                        maBledy = true;
                        komunikaty += "<span>" + resultTable.Rows[j]["KOMUNIKAT"] + "</span><br />";
                        if (resultTable.Rows[j]["DZIEN"] != DBNull.Value && resultTable.Rows[j]["DZIEN"] is DateTime)
                        {
                            DateTime dayTo = (DateTime)resultTable.Rows[j]["DZIEN"];
                            if (dayTo > DateTime.MinValue)
                            {
                                ArrayList zbiorczy = new ArrayList();
                                if (Session["H_GODZ_POMIMO"] != null)
                                {
                                    zbiorczy = (ArrayList)Session["H_GODZ_POMIMO"];
                                }
                                HarmKomunikat komunikat = new HarmKomunikat(
                                    dayTo, resultTable.Rows[j]["KOMUNIKAT"].ToString(), resultTable.Rows[j]["KOD"].ToString());
                                zbiorczy.Add(komunikat);
                                Session["H_GODZ_POMIMO"] = zbiorczy;
                            }
                        }
                    }
                }
            }
            if (maBledy)
            {
                lblWynik.Text = "<div class='duzy'>Sprawdzanie godzin - komunikaty:</div><div class='ramkaBledu'>" + komunikaty + "</div>";
                // The save button gives way to the proceed-anyway button until a list changes.
                btnZapisz.Visible = false;
                btnZapiszPomimo.Visible = true;
            }
            else
            {
                lblWynik.Text = "";
                // No errors: save at once; on success all three session keys are cleared before
                // the redirect.
                if (Zapisz())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_GODZ_ROW"] = null;
                    Session["H_GODZ_POMIMO"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }

            return true;
        }

        /// <summary>
        /// A change after a check that reported errors brings back the normal button and hides the
        /// proceed-anyway one, so the new values go through the check again; Request["AKCJA"] is
        /// read on this postback to tell adding from editing.
        /// </summary>
        protected void ddlGodzina_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!btnDodaj.Visible && Request["AKCJA"] == "DODAJ")
            {
                btnDodaj.Visible = true;
                btnDodajPomimo.Visible = false;
            }
            else if (!btnZapisz.Visible && Request["AKCJA"] == "EDYTUJ")
            {
                btnZapisz.Visible = true;
                btnZapiszPomimo.Visible = false;
            }
        }

        /// <summary>
        /// The data set and connection must exist before Page_Load, which sets the connection
        /// string and binds the hour types.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the typed data set and an empty connection; the data set's name and en-US locale
        /// are set between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            dsHarmonogram = new DsHarmonogram();
            conn = new SqlConnection();
            ((ISupportInitialize)dsHarmonogram).BeginInit();
            dsHarmonogram.DataSetName = "DsHarmonogram";
            dsHarmonogram.Locale = new CultureInfo("en-US");
            ((ISupportInitialize)dsHarmonogram).EndInit();
        }

    }
}
