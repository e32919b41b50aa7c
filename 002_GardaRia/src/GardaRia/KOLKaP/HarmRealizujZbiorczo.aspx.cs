/*
 * Runs a batch "realize schedule" job for one month over a list of employees kept in session, and
 * shows the outcome as HTML. On the first load it reads ROK and MIESIAC from the request, shows
 * the period, and lists the employees by name. Employees returned by the waiting-period procedure
 * are flagged in that list. The realize button walks the employees in order: start log, schedule,
 * absences, hours, optional remote-work copy, two recalculations, end log. Each step appends its
 * messages to lblWynik. All procedures except the log share the conn field, whose connection
 * string Page_Load sets from session. The prev/next/back/print buttons navigate, or produce a PDF.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using System.Web.UI;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using brineBex;


namespace GardaRia.KOLKaP
{
    public class HarmRealizujZbiorczo : System.Web.UI.Page
    {
        /// <summary>
        /// Created in InitializeComponent during OnInit, so it exists before Page_Load gives it the
        /// session connection string. Every stored procedure except the batch log runs through this
        /// object.
        /// </summary>
        protected SqlConnection conn;
        /// <summary>
        /// Employees taken from session. Values are read with pracownicy[i] for i from 0 to
        /// Count-1, so the list must be keyed by those integers. Each value must be an object[]
        /// holding the employee id (a boxed Guid, since HarmonogramRealizuj unboxes it), then two
        /// name parts.
        /// </summary>
        protected SortedList pracownicy;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Button btnPoprzedni;
        protected System.Web.UI.WebControls.Label lblPrzedzialy;
        protected System.Web.UI.WebControls.Button btnNastepny;
        protected System.Web.UI.WebControls.Label lblPracownik;
        protected System.Web.UI.WebControls.Label lblNazwiska;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divCheckboxy;
        protected System.Web.UI.WebControls.CheckBox cbKartoteka;
        protected System.Web.UI.WebControls.CheckBox cbCzasPracy;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button btnDrukuj;
        protected System.Web.UI.WebControls.Button btnRealizuj;
        protected System.Web.UI.WebControls.Label lblWynik;

       

        //-------------------------------------------------------------------------

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in session, the page writes the no-session message and
            // skips all further setup in this method.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            //podstawienie zmiennych z session
            if (Session["EXPORT_ZBIORCZY_PRACOWNICY"] == null)
            {
                // Stops here, so the period and name labels stay unset when no employee list was
                // stored by the selection page.
                lblError.Text = Wspolne.FormatError("Brak pracownika.");

                return;
            }

            // The "as" cast gives null if the session value is not a SortedList.
            pracownicy = Session["EXPORT_ZBIORCZY_PRACOWNICY"] as SortedList;

            //--------
            if (!IsPostBack)
            {
                // Both values stay -1 when either parameter is missing, and keep whatever was
                // parsed before a conversion failure.
                int rok = -1;
                int miesiac = -1;

                //odczyt parametrów

                if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
                {
                    try
                    {
                        // Convert.ToInt32 throws on text that is not a number. The catch below
                        // shows the exception text and leaves setup running.
                        rok = Convert.ToInt32(Request.Params["ROK"]);
                        miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());
                    }

                    // The popup print link is wired only when ZENDERIO_URL is not configured. When it
                    // is configured, the button posts back to btnDrukuj_Click instead, which
                    // returns at once if ZENDERIO_URL is absent. So exactly one of the two print paths
                    // is active.
                    if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                    {
                        // Both values pass through Uri.EscapeDataString, so the popup URL keeps
                        // them as single query values.
                        btnDrukuj.Attributes.Add("onClick", "window.open('HarmBledyZbiorczoWydruk.aspx?ROK=" + Uri.EscapeDataString(Request.Params["ROK"]) + "&MIESIAC=" + Uri.EscapeDataString(Request.Params["MIESIAC"]) + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
                    }
                        
                }

                 // Both checkboxes start ticked, and their container is shown only on the first
                 // load.
                 cbCzasPracy.Checked = true;
                 cbKartoteka.Checked = true;

                 divCheckboxy.Visible = true; 

                //--------------

                string dodatek = "";

                // Pads one-digit months so the label reads year, dot, two-digit month. For
                // example, month 3 shows as 03 and month 11 stays 11.
                if (miesiac < 10)
                {
                    dodatek = "0";
                }



                lblPrzedzialy.Text =  "<span class='daty'>" + rok.ToString() + "." + dodatek + miesiac.ToString() + "</span><span class='daty'>";

                lblPracownik.Text = "<span class='normalny'> dla pracowników: </span>";
                lblNazwiska.Text = "";

                // Builds the XML the waiting-period procedure takes. With two employees it becomes
                // <Pracownicy> with two <ID_PRACOWNIKA> elements, in the list's key order.
                StringBuilder pracownicyXml = new StringBuilder("<Pracownicy>");
                for (int i = 0; i < pracownicy.Count; i++)
                {
                    pracownicyXml.Append("<ID_PRACOWNIKA>" + ((object[])(pracownicy[i]))[0].ToString() + "</ID_PRACOWNIKA>");
                }
                pracownicyXml.Append("</Pracownicy>");

                // Returns ids in upper case. Guid.ToString yields lower-case hex, so the
                // comparison below upper-cases the id too; without that no employee would ever
                // match.
                List<string> okresWyczekiwania = OkresWyczekiwaniaSprawdz(pracownicyXml.ToString(), rok, miesiac);

                for (int i = 0; i < pracownicy.Count; i++)
                {
                    if (okresWyczekiwania.Contains(((object[])(pracownicy[i]))[0].ToString().ToUpper()))
                    {
                        // Flagged employees get a red "okres wyczekiwania" marker after their two
                        // name parts. Every name ends with a line break, so lblNazwiska shows one
                        // employee per line.
                        lblNazwiska.Text = lblNazwiska.Text + ((object[])(pracownicy[i]))[1].ToString() + " " + ((object[])(pracownicy[i]))[2].ToString() + " <span style=\"color:Red;\">okres wyczekiwania</span><br />";
                    }
                    else
                    {
                        lblNazwiska.Text = lblNazwiska.Text + ((object[])(pracownicy[i]))[1].ToString() + " " + ((object[])(pracownicy[i]))[2].ToString() + "<br />";
                    }
                }
            }

            // Added on every request, postbacks included. When the button is clicked, the blockUI
            // overlay with a "please wait" message covers the page while the long batch postback
            // runs.
            btnRealizuj.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        //-------------------------------------------------------------------------

        private List<string> OkresWyczekiwaniaSprawdz(string pracXml, int rok, int miesiac)
        {
            // Returns the distinct upper-cased ids from the procedure's result. On a procedure
            // error it sets lblError and returns an empty list, so no employee gets flagged.
            List<string> lista = new List<string>();

            // The procedure gets the employee XML, the company id from session, and the year and
            // month. Parameters are added by type only and filled in below.
            SqlCommand command = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[OKRES_WYCZEKIWANIA_SPRAWDZ]",
                Parameters = { { "@P_PRACOWNICY_XML", SqlDbType.Xml }, { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier }, { "@P_ROK", SqlDbType.Int }, { "@P_MIESIAC", SqlDbType.Int } }
            };

            command.Parameters["@P_PRACOWNICY_XML"].Value = pracXml;
            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            command.Parameters["@P_ROK"].Value = rok;
            command.Parameters["@P_MIESIAC"].Value = miesiac;

            string komunikat = "";

            DataTable dt = new DataTable();
            DataColumn col = new DataColumn("ID_PRACOWNKA");
            dt.Columns.Add(col);

            // GetTableTransaction fills dt and reports failure through komunikat. Any non-empty
            // text is treated as an error, and the rows are then ignored.
            DataMod.Data.GetTableTransaction(command, dt, ref komunikat);
            if (komunikat != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania okresu wyczekiwania: " + komunikat);
                return lista;
            }

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Rows are read from the ID_PRACOWNIKA column. Duplicate ids are skipped, so
                    // each id appears once in the list.
                    if (!lista.Contains(row["ID_PRACOWNIKA"].ToString().ToUpper()))
                    {
                        lista.Add(row["ID_PRACOWNIKA"].ToString().ToUpper());
                    }
                }
            }

            return lista;
        }

        //-------------------------------------------------------------------------

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Passes the period back to the selection page only when both parameters are present
            // and non-empty; otherwise it redirects without any query string.
            if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" &&  Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
            {
                // With endResponse set to true, Response.Redirect ends the response here, so the
                // second redirect below is not reached.
                Response.Redirect("HarmRealizujZbiorczoPracownicyWybierz.aspx?ROK=" + Request.Params["ROK"] + "&MIESIAC=" + Request.Params["MIESIAC"], true);
                return;
            }
            
            Response.Redirect("HarmRealizujZbiorczoPracownicyWybierz.aspx", true);
        }

        //-------------------------------------------------------------------------

        protected void btnRealizuj_Click(object sender, EventArgs e)
        {
            // The bool result is discarded. The user sees the outcome only through lblError and
            // lblWynik.
            HarmonogramRealizuj();
        }

        //-------------------------------------------------------------------------

        protected void btnNastepny_Click(object sender, EventArgs e)
        {
            int rok = -1;
            int miesiac = -1;
            // With no period in the request, the shift starts from today's date.
            DateTime data = DateTime.Now.Date;

            //odczyt parametrów

            if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
            {
                try
                {
                    rok = Convert.ToInt32(Request.Params["ROK"]);
                    miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                    // A month outside 1 to 12 makes the DateTime constructor throw. The catch
                    // shows the error and returns before any redirect.
                    data = new DateTime(rok, miesiac, 1);

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());

                    return;
                }
            }


            // AddMonths carries the year. For example, ROK=r and MIESIAC=12 lead to ROK=r+1,
            // MIESIAC=1.
            data = data.AddMonths(1);

            // The new month is written without a leading zero, and the page reloads as a fresh
            // GET, so Page_Load rebuilds the labels for the new period.
            Response.Redirect("HarmRealizujZbiorczo.aspx?ROK=" + data.Year.ToString() + "&MIESIAC=" + data.Month.ToString());

        }

        //-------------------------------------------------------------------------

        protected void btnPoprzedni_Click(object sender, EventArgs e)
        {
            int rok = -1;
            int miesiac = -1;
            DateTime data = DateTime.Now.Date;

            //odczyt parametrów

            if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
            {
                try
                {
                    rok = Convert.ToInt32(Request.Params["ROK"]);
                    miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                    data = new DateTime(rok, miesiac, 1);

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());

                    return;
                }
            }


            // Moving back from MIESIAC=1 gives MIESIAC=12 of year r-1, through AddMonths.
            data = data.AddMonths(-1);

            Response.Redirect("HarmRealizujZbiorczo.aspx?ROK=" + data.Year.ToString() + "&MIESIAC=" + data.Month.ToString());
        }


        //-------------------------------------------------------------------------

        private bool HarmonogramRealizuj()
        {
            // Checked here because Page_Load only stops itself on a missing list. Event handlers
            // still run on a postback after Page_Load has returned.
            if (pracownicy == null || pracownicy.Count == 0)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika.");
                return false;
            }

            int rok = -1;
            int miesiac = -1;

            if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" && Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
            {
                try
                {
                    rok = Convert.ToInt32(Request.Params["ROK"]);
                    miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());

                    return false;
                }
            }
            
            // The log command gets its own SqlConnection, built from the same session connection
            // string. Log writes therefore do not go through the conn object that the procedures
            // use.
            SqlCommand command_log;
            command_log = new SqlCommand();
            command_log.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            command_log.CommandType = CommandType.StoredProcedure;
            command_log.CommandText = "dbo.[ZWOLNIENIA_LEK_WYPLATY_LOG_BATCH]";
            // Every command here declares a return-value parameter. The shown code never reads it.
            command_log.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null));
            command_log.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            command_log.Parameters.Add(new SqlParameter("@P_MIESIAC", SqlDbType.Int));
            command_log.Parameters.Add(new SqlParameter("@P_ROK", SqlDbType.Int));
            command_log.Parameters.Add(new SqlParameter("@P_PARAMETRY", SqlDbType.VarChar));
            command_log.Parameters.Add(new SqlParameter("@P_RODZAJ", SqlDbType.VarChar));

            SqlCommand command;
            command = new SqlCommand();
            command.Connection = conn;
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "dbo.[HARM_HARMONOGRAM_REALIZUJ]";
            command.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null));
            command.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            command.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8));
            command.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8));

            string komunikat = "";

            // The period covers the whole month: first day through the day before the next month's
            // first. For example, April gives the 1st to the 30th, and February in a non-leap year
            // gives the 1st to the 28th.
            DateTime dataOd = new DateTime(rok, miesiac, 1);

            command.Parameters["@P_DATA_OD"].Value = dataOd;
            command.Parameters["@P_DATA_DO"].Value = dataOd.AddMonths(1).AddDays(-1);

            DataTable dt = new DataTable();

            // Employees are processed in key order. The first call failure (log, schedule,
            // absences, hours, remote copy) returns false at once. Later employees are then
            // skipped, while earlier ones stay processed.
            for (int i = 0; i < pracownicy.Count; i++)
            {
                string stringWynik = "";
                string stringBlad = "";
                string stringKomunikat = "";
                bool blad = false;

                //logowanie START
                command_log.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)((object[])(pracownicy[i]))[0];
                command_log.Parameters["@P_MIESIAC"].Value = miesiac;
                command_log.Parameters["@P_ROK"].Value = rok;
                command_log.Parameters["@P_PARAMETRY"].Value = "ROK:" + rok.ToString() + ", MIESIAC:" + miesiac.ToString() ;
                command_log.Parameters["@P_RODZAJ"].Value = "HRZ_START";

                
                // A START log row is written before any work for the employee. If the log write
                // fails, the whole batch stops.
                DataMod.Data.WykonajCommand(command_log, ref komunikat);
                if (!String.IsNullOrEmpty(komunikat))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas zapisu logu: " + komunikat);
                    return false;
                }
                //logowanie END


                command.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)((object[])(pracownicy[i]))[0];
                // Rows come back with a BLAD flag and a KOMUNIKAT text. A call failure, as opposed
                // to error rows, stops the batch.
                DataMod.Data.GetTableTransaction(command, dt, ref komunikat);
                if (komunikat != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas dodawania harmonogramu: " + komunikat);
                    return false;
                }

                // The first flag marks that the informational frame div has been opened, the
                // second that the error frame div has been opened. Each frame is opened at most
                // once.
                bool otwarty1 = false;
                bool otwarty2 = false;

                if (dt.Rows.Count > 0)
                {

                    stringWynik = stringWynik + "<div class='duzyPogrubiony'><br />Pracownik: " + ((object[])(pracownicy[i]))[1].ToString() + " " + ((object[])(pracownicy[i]))[2].ToString() + "</div>";
                    stringWynik = stringWynik + "<div class='duzy'>Exportowanie harmonogramu - komunikaty:</div>";


                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // "T" in any letter case marks an error row. Every other value counts as
                        // informational.
                        if (dt.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                        {
                            if (otwarty2 == false)
                            {
                                stringBlad = stringBlad + "<div class='ramkaBledu'>";
                                otwarty2 = true;
                            }

                            // Error texts are also joined with newlines into stringKomunikat,
                            // which is later stored with the employee's error record.
                            blad = true;
                            stringBlad = stringBlad + "<span>" + dt.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                            stringKomunikat = stringKomunikat + dt.Rows[j]["KOMUNIKAT"].ToString() + "\n";
                        }
                        else
                        {
                            if (otwarty1 == false)
                            {
                                stringWynik = stringWynik + "<div class='ramkaKomunikatu'>";
                                otwarty1 = true;
                            }

                            stringWynik = stringWynik + "<span>" + dt.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                        }
                    }
                    // Frames are closed in a fixed order. The info frame is closed here only when
                    // errors follow, the error frame is then appended, and the final </div> closes
                    // whichever frame is last. Example: one info row, then one error row gives
                    // header, info frame, </div>, error frame, </div>.
                    if (blad == true)
                    {
                        if (otwarty1 == true)
                        {
                            stringWynik = stringWynik + "</div>";
                        }


                        stringWynik = stringWynik + stringBlad;

                        // Error rows are stored under code "H_H" with the method name, the
                        // employee, and the period.
                        Data.ZapiszBladHarmonogramu("H_H", "HarmRealizujZbiorczo.HarmonogramRealizuj()", stringKomunikat, (Guid)((object[])(pracownicy[i]))[0], rok, miesiac);
                    
                    }

                    // Closes the error frame if errors occurred, otherwise the info frame. Only
                    // when neither was opened does it close nothing the code opened.
                    stringWynik = stringWynik + "</div>";
                }

                // Appended even when the procedure returned no rows; in that case the string is
                // empty and nothing visible is added.
                lblWynik.Text = lblWynik.Text + stringWynik;

                //------------

                bool bladAbsencje = false;
                bool bladGodziny = false;
                bool bladZdalne = false;

                // Absences and hours return false only when their procedure call fails. Error rows
                // just set the ref flag, and the batch goes on.
                if (!AbsencjeRealizuj((Guid)((object[])(pracownicy[i]))[0], rok, miesiac, ref bladAbsencje))
                {
                    return false;
                }

                if (!GodzinyRealizuj((Guid)((object[])(pracownicy[i]))[0], rok, miesiac, ref bladGodziny))
                {
                    return false;
                }

                // The remote-work copy runs only when the schedule step returned no error rows.
                // Absence and hour errors do not block it.
                if (!blad)
                {
                    if (!ZdalnePrzepiszZListyObecnosci((Guid)((object[])(pracownicy[i]))[0], rok, miesiac, ref bladZdalne))
                    {
                        return false;
                    }
                }

                //-------------

                lblWynik.Text = lblWynik.Text + "<div class='duzy'>Przeliczanie:</div>";


                // Both recalculations run for every employee who reached this point. Their
                // failures are only shown and logged in the END row; they never stop the batch.
                bool kartotekaWynik = KartotekaSwiadczenPrzerwPrzelicz((Guid)(((object[])(pracownicy[i]))[0]), rok, miesiac);
                bool czasPracyWynik = CzasPracyPrzelicz((Guid)((object[])(pracownicy[i]))[0], rok, miesiac);

                //logowanie END
                command_log.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)((object[])(pracownicy[i]))[0];
                command_log.Parameters["@P_MIESIAC"].Value = miesiac;
                command_log.Parameters["@P_ROK"].Value = rok;
                // Records the step outcomes as text. Booleans print as True or False, for example
                // "ROK:r, MIESIAC:m, bladAbsencje:False, bladGodziny:True, ...".
                command_log.Parameters["@P_PARAMETRY"].Value = "ROK:" + rok.ToString() + ", MIESIAC:" + miesiac.ToString() + ", bladAbsencje:" + bladAbsencje.ToString()
                    + ", bladGodziny:" + bladGodziny.ToString() + ", bladZdalne:" + bladZdalne.ToString() + ", kartotekaWynik:" + kartotekaWynik.ToString() + ", czasPracyWynik:" + czasPracyWynik.ToString();
                command_log.Parameters["@P_RODZAJ"].Value = "HRZ_END";
                DataMod.Data.WykonajCommand(command_log, ref komunikat);
                if (!String.IsNullOrEmpty(komunikat))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas zapisu logu: " + komunikat);
                    return false;
                }
                //logowanie END
            }

            // Reached only after every employee passed each call without a call failure. Error
            // rows alone do not prevent it.
            return true;
        }

        //------------------

        private bool AbsencjeRealizuj(Guid idPracownika, int rok, int miesiac, ref bool blad)
        {

            // Same month range and row handling as the schedule step, but for absences. Error rows
            // are stored under code "H_A".
            SqlCommand command = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[HARM_ABSENCJE_REALIZUJ]",
                Parameters = { new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null), new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8), new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8) }
            };

            string komunikat = "";

            DateTime dataOd = new DateTime(rok, miesiac, 1);

            command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            command.Parameters["@P_DATA_OD"].Value = dataOd;
            command.Parameters["@P_DATA_DO"].Value = dataOd.AddMonths(1).AddDays(-1);

            DataTable dt = new DataTable();

            DataMod.Data.GetTableTransaction(command, dt, ref komunikat);
            if (komunikat != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas dodawania absencji: " + komunikat);
                return false;
            }

            //------

            string stringWynik = "";
            string stringBlad = "";
            string stringKomunikat = "";


            // Reset first, so the caller's flag reflects only this call's rows.
            blad = false;
            bool otwarty1 = false;
            bool otwarty2 = false;

            if (dt.Rows.Count > 0)
            {



                // The header and frames are built only when rows exist, so an empty result adds
                // nothing to lblWynik.
                stringWynik = stringWynik + "<div class='duzy'>Exportowanie absencji - komunikaty:</div>";


                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                    {
                        if (otwarty2 == false)
                        {
                            stringBlad = stringBlad + "<div class='ramkaBledu'>";
                            otwarty2 = true;
                        }

                        blad = true;
                        stringBlad = stringBlad + "<span>" + dt.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                        stringKomunikat = stringKomunikat + dt.Rows[j]["KOMUNIKAT"].ToString() + "\n";
                    }
                    else
                    {
                        if (otwarty1 == false)
                        {
                            stringWynik = stringWynik + "<div class='ramkaKomunikatu'>";
                            otwarty1 = true;
                        }

                        stringWynik = stringWynik + "<span>" + dt.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                    }
                }
                if (blad == true)
                {
                    if (otwarty1 == true)
                    {
                        stringWynik = stringWynik + "</div>";
                    }


                    stringWynik = stringWynik + stringBlad;

                    Data.ZapiszBladHarmonogramu("H_A", "HarmRealizujZbiorczo.AbsencjeRealizuj()", stringKomunikat, idPracownika, rok, miesiac);

                }

                // Closes the error frame when errors occurred, otherwise the info frame, as in the
                // schedule step.
                stringWynik = stringWynik + "</div>";
            }

            lblWynik.Text = lblWynik.Text + stringWynik;



            // True even when error rows were returned. Those are reported through blad and the
            // stored error record.
            return true;
        }

        //-----------------

        private bool GodzinyRealizuj(Guid idPracownika, int rok, int miesiac, ref bool blad)
        {

            // Mirrors AbsencjeRealizuj for hours, with its own header text. Error rows are stored
            // under code "H_G".
            SqlCommand command = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[HARM_GODZINY_REALIZUJ]",
                Parameters = { new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null), new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8), new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8) }
            };

            string komunikat = "";

            DateTime dataOd = new DateTime(rok, miesiac, 1);

            command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            command.Parameters["@P_DATA_OD"].Value = dataOd;
            command.Parameters["@P_DATA_DO"].Value = dataOd.AddMonths(1).AddDays(-1);

            DataTable dt = new DataTable();

            DataMod.Data.GetTableTransaction(command, dt, ref komunikat);
            if (komunikat != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas dodawania godzin: " + komunikat);
                return false;
            }

            //------

            string stringWynik = "";
            string stringBlad = "";
            string stringKomunikat = "";


            // Reset first, so the caller's flag reflects only this call's rows.
            blad = false;
            bool otwarty1 = false;
            bool otwarty2 = false;

            if (dt.Rows.Count > 0)
            {



                stringWynik = stringWynik + "<div class='duzy'>Exportowanie godzin - komunikaty:</div>";


                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                    {
                        if (otwarty2 == false)
                        {
                            stringBlad = stringBlad + "<div class='ramkaBledu'>";
                            otwarty2 = true;
                        }

                        blad = true;
                        stringBlad = stringBlad + "<span>" + dt.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                        stringKomunikat = stringKomunikat + dt.Rows[j]["KOMUNIKAT"].ToString() + "\n";
                    }
                    else
                    {
                        if (otwarty1 == false)
                        {
                            stringWynik = stringWynik + "<div class='ramkaKomunikatu'>";
                            otwarty1 = true;
                        }

                        stringWynik = stringWynik + "<span>" + dt.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                    }
                }
                if (blad == true)
                {
                    if (otwarty1 == true)
                    {
                        stringWynik = stringWynik + "</div>";
                    }


                    stringWynik = stringWynik + stringBlad;

                    Data.ZapiszBladHarmonogramu("H_G", "HarmRealizujZbiorczo.GodzinyRealizuj()", stringKomunikat, idPracownika, rok, miesiac);

                }

                stringWynik = stringWynik + "</div>";
            }

            lblWynik.Text = lblWynik.Text + stringWynik;


            // False comes only from the failed call above; error rows still return true.
            return true;
        }

        //---------------------

        private bool KartotekaSwiadczenPrzerwPrzelicz(Guid idPracownika, int rok, int miesiac)
        {
            // Runs a recalculation for the employee, the company from session, and the period. It
            // expects no result set, only the error text.
            SqlCommand command = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[ZWOLNIENIA_LEK_WYPLATY_GENERUJ]",
                Parameters = { new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null), new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_ROK", SqlDbType.Int), new SqlParameter("@P_MIESIAC", SqlDbType.Int) }
            };

            command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            command.Parameters["@P_ROK"].Value = rok;
            command.Parameters["@P_MIESIAC"].Value = miesiac;

            string komunikat = "";
            DataMod.Data.WykonajCommand(command, ref komunikat);
            // A failure goes to lblWynik rather than lblError. It is stored under code "H_K" and
            // returns false, which the caller records but does not act on.
            if (komunikat != "")
            {
                string stringWynik = "";

                stringWynik = stringWynik + "<div class='ramkaBledu'>Błąd podczas przelicznia kartoteki świadczeń / przerw: " + komunikat + "</div>";

                lblWynik.Text = lblWynik.Text + stringWynik;

                Data.ZapiszBladHarmonogramu("H_K", "HarmRealizujZbiorczo.KartotekaSwiadczenPrzerwPrzelicz()", komunikat, idPracownika, rok, miesiac);

                return false;
            }
            else
            {
                string stringWynik = "";

                stringWynik = stringWynik + "<div class='ramkaKomunikatu'>Przeliczono kartotekę świadczeń / przerw</div>";

                lblWynik.Text = lblWynik.Text + stringWynik;
            }

            return true;
        }

        //------------------

        private bool CzasPracyPrzelicz(Guid idPracownika, int rok, int miesiac)
        {
            // Same pattern as KartotekaSwiadczenPrzerwPrzelicz, with a different procedure.
            // Failures are stored under code "H_C".
            SqlCommand command = new SqlCommand
            {
                Connection = conn,
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[CZAS_PRACY_OBLICZ]",
                Parameters = { new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", DataRowVersion.Current, null), new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_ROK", SqlDbType.Int), new SqlParameter("@P_MIESIAC", SqlDbType.Int) }
            };

            command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            command.Parameters["@P_ROK"].Value = rok;
            command.Parameters["@P_MIESIAC"].Value = miesiac;

            string komunikat = "";
            DataMod.Data.WykonajCommand(command, ref komunikat);
            if (komunikat != "")
            {
                string stringWynik = "";

                stringWynik = stringWynik + "<div class='ramkaBledu'>Błąd podczas przelicznia czasu pracy / przerw: " + komunikat + "</div>";

                lblWynik.Text = lblWynik.Text + stringWynik;

                Data.ZapiszBladHarmonogramu("H_C", "HarmRealizujZbiorczo.CzasPracyPrzelicz()", komunikat, idPracownika, rok, miesiac);

                return false;
            }
            else
            {
                string stringWynik = "";

                stringWynik = stringWynik + "<div class='ramkaKomunikatu'>Przeliczono czas pracy</div>";

                lblWynik.Text = lblWynik.Text + stringWynik;
            }

            return true;
        }

        //---------------------------

        private bool ZdalnePrzepiszZListyObecnosci(Guid idPracownika, int rok, int miesiac, ref bool blad)
        {
            string wynik2 = "";
            string listaObecnosciWWW = "";

            // Reads the LISTA_OBECNOSCI_WWW option. A false return means the read itself failed,
            // with the reason in wynik2, and that stops the batch.
            if (!DataMod.Data.OdczytajOpcje("LISTA_OBECNOSCI_WWW", ref wynik2, ref listaObecnosciWWW))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LISTA_OBECNOSCI_WWW: " + wynik2);
                return false;
            }

            // Only the exact value "N" skips the copy. Any other value, empty included, lets it
            // run.
            if (listaObecnosciWWW == "N")
            {
                return true;
            }


            SqlCommand command3 = new SqlCommand
            {
                Connection = conn,
                CommandType = System.Data.CommandType.StoredProcedure,
                CommandText = "dbo.[LISTA_OBECNOSCI_PRZEPISZ_ZDALNE]",
                Parameters = { new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null), new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8), new SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8), new SqlParameter("@P_PODGLAD", System.Data.SqlDbType.VarChar, 1), new SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_KOMUNIKAT", System.Data.SqlDbType.VarChar, -1) }
            };
            command3.Parameters["@P_KOMUNIKAT"].Direction = System.Data.ParameterDirection.Output;

            DateTime dataOd = new DateTime(rok, miesiac, 1);

            command3.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            command3.Parameters["@P_DATA_OD"].Value = dataOd;
            command3.Parameters["@P_DATA_DO"].Value = dataOd.AddMonths(1).AddDays(-1);
            command3.Parameters["@P_PODGLAD"].Value = "N";
            command3.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;

            //------
            string stringWynik = "";
            string stringBlad = "";

            blad = false;

            // The info frame is opened before the call, unlike the other steps, so this section
            // always appears when the copy runs.
            stringWynik = stringWynik + "<div class='duzy'>Przepisywanie zdalnej - komunikaty:</div>";
            stringWynik = stringWynik + "<div class='ramkaKomunikatu'>";

            stringBlad = stringBlad + "<div class='ramkaBledu'>";

            string komunikat3 = wynik2;

            DataTable dt3 = new DataTable();

            // On success, the number of rows returned is shown as the count of copied remote
            // entries; zero rows shows 0.
            DataMod.Data.GetTableTransaction(command3, dt3, ref komunikat3);
            // A non-empty komunikat3 after the call is treated as the copy's error text.
            if (komunikat3 != "")
            {
                blad = true;
                stringBlad = stringBlad + "<span>" + komunikat3 + "</span><br />";
            }
            else
            {
                int przepisaneZdalne = 0;

                if (dt3.Rows != null)
                {
                    przepisaneZdalne = dt3.Rows.Count;
                }

                stringWynik = stringWynik + "<span>Przepisane zdalne: " + przepisaneZdalne.ToString() + "</span><br />";
            }


            // On error, the info frame is closed and the error frame appended. The closing div
            // below then closes the error frame, or the info frame when there was no error.
            if (blad == true)
            {
                stringWynik = stringWynik + "</div>";
                stringWynik = stringWynik + stringBlad;
            }
            stringWynik = stringWynik + "</div>";


            lblWynik.Text = lblWynik.Text + stringWynik;


            // Returns true even when the copy failed. The failure shows up only through blad and
            // the output, so the batch continues.
            return true;
        }

//---------------------------

        protected void btnDrukuj_Click(object sender, EventArgs e)
        {
            // Used only when the print setting exists. Otherwise the button works through the
            // popup script set in Page_Load.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                return;
            }

            //podstawienie zmiennych z session
            if (Session["EXPORT_ZBIORCZY_PRACOWNICY"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru EXPORT_ZBIORCZY_PRACOWNICY");
                return;
            }

            SortedList pracownicyLocal = Session["EXPORT_ZBIORCZY_PRACOWNICY"] as SortedList;

            string pracownicyXml = null;
            try
            {
                // DataSet.GetXml on this set gives <Ds> with one <PRACOWNICY> element per
                // employee, each holding an <ID_PRACOWNIKA>.
                DataSet ds = new DataSet("Ds");

                DataTable dtPracownicy1 = new DataTable("PRACOWNICY");
                DataColumn col1 = new DataColumn("ID_PRACOWNIKA", typeof(Guid));
                dtPracownicy1.Columns.Add(col1);
                ds.Tables.Add(dtPracownicy1);


                ds.Tables["PRACOWNICY"].Rows.Clear();
                for (int i = 0; i < pracownicyLocal.Count; i++)
                {
                    DataRow wrow = ds.Tables["PRACOWNICY"].NewRow();
                    // Each id is parsed from its text form. Text that is not a GUID throws, and
                    // the catch below reports it.
                    wrow["ID_PRACOWNIKA"] = new Guid(((object[])(pracownicyLocal[i]))[0].ToString());
                    ds.Tables["PRACOWNICY"].Rows.Add(wrow);
                }

                // With an empty employee list, pracownicyXml stays null and is passed on as null.
                if (ds.Tables["PRACOWNICY"].Rows.Count > 0)
                {
                    pracownicyXml = ds.GetXml();
                }

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z pracownikami: " + ex.Message.ToString());

                return;
            }

            int rok;
            int miesiac;

            string xmlZParametrami;
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so missing parameters give year and
                // month 0 rather than an exception.
                rok = Convert.ToInt32(Request.Params["ROK"]);
                miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                
                HarmBledyZbiorczoParametry hbz = new HarmBledyZbiorczoParametry();
                hbz.PracownicyXml = pracownicyXml;
                hbz.Rok = rok;
                hbz.Miesiac = miesiac;
                // The parameters object is serialized to XML for the remote PDF request.
                xmlZParametrami = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(HarmBledyZbiorczoParametry), hbz);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());

                return;
            }


            //---------

            string pdfBase64 = "";

            try
            {
                // The PDF comes back from a remote service call as a base64 string. Any exception
                // is shown in lblError.
                pdfBase64 = brineBex.Pobierz.PobierzPdfWs(xmlZParametrami, "HarmBledyZbiorczoPobierzPdf", "www");
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());

                return;
            }

            // A null or blank result sends nothing and shows no error; the page simply renders
            // again.
            if (pdfBase64 != null && pdfBase64.Trim() != "")
            {
                try
                {
                    // Convert.FromBase64String throws on malformed base64, and the catch reports
                    // it.
                    var pdfStreamm = Convert.FromBase64String(pdfBase64);

                    Response.ClearContent();
                    Response.ClearHeaders();
                    // Served as a download with a filename like HarmBledy_r_m.pdf. The month has
                    // no leading zero here.
                    Response.AppendHeader("Content-Disposition", "attachment;filename=HarmBledy_" + rok.ToString() + "_" + miesiac.ToString() + ".pdf");
                    Response.AppendHeader("Content-Length", pdfStreamm.Length.ToString());
                    Response.ContentType = "application/pdf";
                    Response.BinaryWrite(pdfStreamm);
                    // Response.End stops page processing, so only the PDF bytes go to the client.
                    Response.End();
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());

                    return;
                }
            }
        }

        //------------------

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so conn exists before the Load event
            // reaches Page_Load.
            InitializeComponent();
            base.OnInit(e);
        }

        //------------------

        private void InitializeComponent()
        {
            conn = new System.Data.SqlClient.SqlConnection();
        }
    }
}
