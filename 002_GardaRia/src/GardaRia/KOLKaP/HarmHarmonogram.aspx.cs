/*
 * Shows one employee's work calendar for one or more months as server-built HTML tables, plus
 * grids of schedule entries, absences and hour entries for the days picked on that calendar.
 * Shared state lives in the session: the employee (H_HARM_PRACOWNIK), the first month shown
 * (H_HARM_AKTUALNY_MIESIAC), the month count (H_HARM_LICZBA_MIESIECY) and the picked date ranges
 * (H_HARM_PRZEDZIALY). OdswiezKalendarz rebuilds the whole view: it sums the period totals, calls
 * DodajMiesiac once per month and then refreshes the three grids. Two posted values feed it:
 * __NASTEPNY shifts the month and __WYBRANE carries the picked cell IDs, which
 * ZwrocWybranePrzedialy turns into ranges. Each delete takes two postbacks: a visible button
 * builds a confirmation and triggers a hidden confirm button, and that button's Command handler
 * does the deleting.
 */
namespace GardaRia.KOLKaP {
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Globalization;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using GardaRia.DataMod;

    /// <summary>
    /// Code-behind for the calendar page. The month tables are added to the placeholder ph while
    /// the page runs, so every handler that should show a calendar has to call OdswiezKalendarz
    /// again on its own postback. The protected control fields are bound by name to the markup.
    /// </summary>
    public class HarmHarmonogram : System.Web.UI.Page
    {
        /// <summary>
        /// Created empty in InitializeComponent. Page_Load sets its connection string from the
        /// session on each request, and every stored-procedure command on the page uses this one
        /// connection.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Typed dataset holding the monthly working-time rows (HARM_WYMIAR_PRACY) and the absence,
        /// hour and schedule lists. The calendar fills some of these tables first, and the grid
        /// refresh methods later clear and refill them within the same request.
        /// </summary>
        protected DsHarmonogram dsHarmonogram;
        /// <summary>
        /// The three DataViews are tied to the hour, schedule and absence tables in
        /// InitializeComponent. The refresh methods set their Sort from the ViewState-backed sort
        /// properties before binding.
        /// </summary>
        protected System.Data.DataView dvGodziny;
        protected System.Data.DataView dvHarmonogram;
        protected System.Data.DataView dvAbsencje;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblNazwisko;
        protected System.Web.UI.WebControls.Label lblImie;
        protected System.Web.UI.WebControls.Label lblStanowisko;
        protected System.Web.UI.WebControls.Label lblJednostka;
        protected System.Web.UI.WebControls.Label lblOkresRozliczeniowy;
        protected System.Web.UI.WebControls.Label lblGodzinyNomOkres;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divGodzinyPlanOkres;
        protected System.Web.UI.WebControls.Label lblGodzinyPlanOkresLabel;
        protected System.Web.UI.WebControls.Label lblGodzinyPlanOkres;
        protected System.Web.UI.WebControls.Label lblGodzinyPracOkres;
        protected System.Web.UI.WebControls.Label lblGodzinyPozOkres;
        protected System.Web.UI.WebControls.Label lblGodzinyRozliczoneOkres;
        protected System.Web.UI.WebControls.Label lblGodzinyDoRozliczeniaOkres;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.CheckBox cbPokazPlanowane;
        protected System.Web.UI.WebControls.Label lblKomunikat;
        protected System.Web.UI.WebControls.PlaceHolder ph;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divSzczegolyInfo;
        protected System.Web.UI.WebControls.Label lblNaglowekHarmonogram;
        protected System.Web.UI.WebControls.DataGrid dgHarmonogram;
        protected System.Web.UI.WebControls.Label lblNaglowekAbsencje;
        protected System.Web.UI.WebControls.DataGrid dgAbsencje;
        protected System.Web.UI.WebControls.Label lblNaglowekGodziny;
        protected System.Web.UI.WebControls.DataGrid dgGodziny;
        protected System.Web.UI.HtmlControls.HtmlGenericControl msgboxpanel;

        protected System.Web.UI.WebControls.DropDownList ddlMiesiace;
        protected System.Web.UI.WebControls.Button btnPoprzedni;
        protected System.Web.UI.WebControls.Button btnNastepny;
        protected System.Web.UI.WebControls.Button btnSprawdz;
        protected System.Web.UI.WebControls.Button btnDodajHarmonogram;
        /// <summary>
        /// Each Confirm button is hidden with CSS visibility rather than Visible=false, so it is
        /// still rendered and the startup script can click it. Its Command event then runs the
        /// matching ...Confirm_Click handler that does the actual delete.
        /// </summary>
        protected System.Web.UI.WebControls.Button btnUsunHarmonogramConfirm;
        protected System.Web.UI.WebControls.Button btnUsunHarmonigram;
        protected System.Web.UI.WebControls.Button btnDodajAbsencje;
        protected System.Web.UI.WebControls.Button btnUsunAbsencjeConfirm;
        protected System.Web.UI.WebControls.Button btnUsunAbsencje;
        protected System.Web.UI.WebControls.Button btnDodajGodziny;
        protected System.Web.UI.WebControls.Button btnUsunGodzinyConfirm;
        protected System.Web.UI.WebControls.Button btnUsunGodziny;
        protected System.Web.UI.WebControls.Button btnPokazSzczegoly;
        protected System.Web.UI.WebControls.Button btnExportuj;
        protected System.Web.UI.WebControls.Button btnKartaEwidencji;
        protected System.Web.UI.WebControls.Button btnExportujZbiorczo;
        protected System.Web.UI.WebControls.Button btnKartaEwidencjiZbiorczo;

        private System.Data.DataSet parametryXML = new System.Data.DataSet("SQL_Parametry");

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Testowanie obecności Session
            if (Session["CONNECTION_STRING"] != null)
            {
                // Every database command on the page depends on this assignment. Without a session
                // connection string the page writes the no-session text and returns, so no
                // calendar, button rights or confirm handlers are set up for that request.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Class.Wspolne.noSession);

                return;
            }

            // Wyświetlanie kalendarza dla zapamiętanego w  sesji pracownika
            if (!IsPostBack)
            {
                // Restores the month count kept by ddlMiesiace_SelectedIndexChanged before
                // OdswiezKalendarz reads the dropdown. If this is skipped, a fresh visit falls
                // back to the dropdown's markup default.
                if (Session["H_HARM_LICZBA_MIESIECY"] != null)
                {
                    ddlMiesiace.SelectedValue = Session["H_HARM_LICZBA_MIESIECY"].ToString();
                }

                // Runs only on the first GET. Postback handlers call OdswiezKalendarz themselves,
                // often after changing session state first, so that the redraw reflects the
                // change.
                OdswiezKalendarz();
            }

            // Runs on every request, postbacks included, so the enabled state of the add, delete
            // and export buttons always follows the current rights read from DataMod.Prawa.
            UstawPrzyciski();
            // uklad buttonow na stronie :
            // usun - rowniez przycisk Button usunConfirm ktory "po cichu" wykonuje operacje usuwania
            btnUsunAbsencjeConfirm.Attributes.Add("style", "visibility:hidden");
            // The handlers are attached in Page_Load, which runs before postback events are
            // raised, so a click posted by a hidden confirm button still reaches its handler. The
            // visibility style keeps the button out of sight while leaving it in the form.
            btnUsunAbsencjeConfirm.Command += new System.Web.UI.WebControls.CommandEventHandler(btnUsunAbsencjeConfirm_Click);

            btnUsunHarmonogramConfirm.Attributes.Add("style", "visibility:hidden");
            btnUsunHarmonogramConfirm.Command += new System.Web.UI.WebControls.CommandEventHandler(btnUsunHarmonogramConfirm_Click);

            btnUsunGodzinyConfirm.Attributes.Add("style", "visibility:hidden");
            btnUsunGodzinyConfirm.Command += new System.Web.UI.WebControls.CommandEventHandler(btnUsunGodzinyConfirm_Click);

        }
        /// <summary>
        /// Rebuilds the whole calendar view. It checks the employee, applies the month step, loads
        /// and sums the settlement-period rows, fills the summary labels and draws each month with
        /// DodajMiesiac. It then refreshes the three grids and wires the navigation, record-card
        /// and export buttons. Several handlers depend on its side effects: it clears msgboxpanel,
        /// and the grid refreshes clear divSzczegolyInfo, so any message must be set after it runs.
        /// </summary>
        private void OdswiezKalendarz()
        {
            // Removes a message box left from an earlier response. Handlers that show a new box
            // therefore set it only after calling this method.
            if (msgboxpanel.InnerHtml != "")
            {
                msgboxpanel.InnerHtml = "";
            }
            //
            // Pobranie zapamiętanego pracownika
            //
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak pracownika.");
                return;
            }

            // The employee object is put in the session by another page. Its ID_PRACOWNIKA keys
            // every query below, and its name fields fill the header labels.
            Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

            lblImie.Text = pracownik.IMIE;
            lblNazwisko.Text = pracownik.NAZWISKO;
            lblStanowisko.Text = pracownik.STANOWISKO;
            lblJednostka.Text = pracownik.JEDNOSTKA;

            // Month step posted by the client script behind the previous/next buttons. A missing,
            // empty or non-numeric value yields 0, which leaves the stored month unchanged; for
            // example "abc" fails Convert.ToInt32 and is caught.
            string nastepny = Request.Params.Get("__NASTEPNY");
            int doNastepnego = 0;

            if (Request.Params.Get("__NASTEPNY") != null && Request.Params.Get("__NASTEPNY") != "")
            {
                try
                {
                    doNastepnego = Convert.ToInt32(nastepny);
                }
                catch (System.Exception) {
                    doNastepnego = 0;
                }
            }

            // Fallback when no month is stored yet: day 1 of the current month. Later steps depend
            // on it being the first day, because that day is the base for the AddMonths steps and
            // the month loop.
            DateTime aktualnyMiesiac = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            //sprawdzenie czy nie jest przeskakiwany miesiąc i ustawianie
            if (Session["H_HARM_AKTUALNY_MIESIAC"] != null)
            {
                // Applies the step to the stored month: a stored November with __NASTEPNY=-1
                // becomes October, and with 1 becomes December. The result is written back to the
                // session, so the export, record-card and check handlers use the same month.
                aktualnyMiesiac = (DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];
                aktualnyMiesiac = aktualnyMiesiac.AddMonths(doNastepnego);
            }
            Session["H_HARM_AKTUALNY_MIESIAC"] = aktualnyMiesiac;

            bool zaimportowano = false;
            bool sprawdzono = false;

            //Dodanie miesięcy do kalendarza
            if (ddlMiesiace.SelectedValue != null && ddlMiesiace.SelectedValue != "")
            {
                // Number of months to draw, taken from the dropdown. With no selected value the
                // whole summary and calendar block is skipped, and only the grids and buttons are
                // refreshed.
                int iloscMiesiecyDodac = Convert.ToInt32(ddlMiesiace.SelectedValue);
                // aktMies advances one month per drawn table. WymiarPracyPobierz, called next,
                // loads HARM_WYMIAR_PRACY for the first month; the loop after it treats every
                // returned row as part of the settlement period.
                System.DateTime aktMies = aktualnyMiesiac;

                // pobranie wymiaru z ustalonego miesiaca
                WymiarPracyPobierz(aktualnyMiesiac.Year, aktualnyMiesiac.Month, pracownik.ID_PRACOWNIKA);

                decimal godzinyNom = 0;
                decimal godzinyPrac = 0;
                decimal godzinyPlan = 0;
                decimal godzinyPoz = 0;
                decimal godzinyRozliczone = 0;
                decimal godzinyDoRozliczenia = 0;
                decimal minutyRozliczone = 0;
                decimal minutyDoRozliczenia = 0;
                int dniNom = 0;
                int dniPrac = 0;
                int dniPlan = 0;
                int dniPoz = 0;

                string komunikat = "";

                int miesiacP = aktualnyMiesiac.Month;
                int rokP = aktualnyMiesiac.Year;

                // Months are compared as year*12+month, so December of a year (Y*12+12) sorts just
                // before January of the next (Y*12+13). Both bounds start at the displayed month
                // and widen to the earliest and latest row found.
                int wyswietlJakoRok = aktualnyMiesiac.Year * 12 + aktualnyMiesiac.Month;
                int wyswietlJakoDo = aktualnyMiesiac.Year * 12 + aktualnyMiesiac.Month;

                string okres = aktualnyMiesiac.Year.ToString() + "." + aktualnyMiesiac.Month.ToString("00");
                string okresDo = aktualnyMiesiac.Year.ToString() + "." + aktualnyMiesiac.Month.ToString("00");

                //wyliczanie sum dla okresu rozliczeniowego
                for (int i = 0; i < dsHarmonogram.HARM_WYMIAR_PRACY.Rows.Count; i++)
                {
                    //sprawdzanie czy nie ma wykraczania poza typ int lub decimal i dodawanie do sumy
                    try
                    {
                        // If a cast in this block throws, the remaining sums for that row are
                        // skipped and the error goes to lblError, but the loop goes on. miesiacP
                        // and rokP then keep the previous row's values, or the displayed month for
                        // the first row. Each column is cast directly, so it must hold exactly
                        // decimal or int.
                        miesiacP = (int)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["MIESIAC"];
                        rokP = (int)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["ROK"];

                        // A DBNull column is skipped, so it counts as zero. By contrast,
                        // DodajMiesiac casts the same columns without this check and stops on a
                        // null.
                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_NOM"] != System.DBNull.Value)
                        {
                            godzinyNom += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_NOM"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_PRAC"] != System.DBNull.Value)
                        {
                            godzinyPrac += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_PRAC"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_PLAN"] != System.DBNull.Value)
                        {
                            godzinyPlan += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_PLAN"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_ROZLICZONE"] != System.DBNull.Value)
                        {
                            godzinyRozliczone += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_ROZLICZONE"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_DO_ROZLICZENIA"] != System.DBNull.Value)
                        {
                            godzinyDoRozliczenia += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["GODZINY_DO_ROZLICZENIA"];
                        }
                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["MINUTY_ROZLICZONE"] != System.DBNull.Value)
                        {
                            minutyRozliczone += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["MINUTY_ROZLICZONE"];
                        }
                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["MINUTY_DO_ROZLICZENIA"] != System.DBNull.Value)
                        {
                            minutyDoRozliczenia += (decimal)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["MINUTY_DO_ROZLICZENIA"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["DNI_NOM"] != System.DBNull.Value)
                        {
                            dniNom += (int)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["DNI_NOM"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["DNI_PRAC"] != System.DBNull.Value)
                        {
                            dniPrac += (int)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["DNI_PRAC"];
                        }

                        if (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["DNI_PLAN"] != System.DBNull.Value)
                        {
                            dniPlan += (int)dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["DNI_PLAN"];
                        }
                    }
                    catch (System.Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas konwersji wymiaru pracy(okres): " + ex.ToString());
                    }

                    //okres rozliczeniowy
                    if ((miesiacP + rokP * 12) < wyswietlJakoRok)
                    {
                        // Tracks the earliest month as the "from" part of the period label in the
                        // form yyyy.MM. For example, rows for months 1 to 3 of a year give "Y.01"
                        // here and "Y.03" from the branch below, shown as "Y.01-Y.03".
                        wyswietlJakoRok = (miesiacP + rokP * 12);
                        okres = rokP.ToString() + "." + miesiacP.ToString("00");
                    }
                    if ((miesiacP + rokP * 12) > wyswietlJakoDo)
                    {
                        wyswietlJakoDo = (miesiacP + rokP * 12);
                        okresDo = rokP.ToString() + "." + miesiacP.ToString("00");
                    }

                    // The imported and checked flags come only from the displayed month's row,
                    // with "T" compared after upper-casing and trimming. They decide later how the
                    // export button behaves.
                    if (miesiacP == aktualnyMiesiac.Month && rokP == aktualnyMiesiac.Year)
                    {
                        zaimportowano = dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["ZAIMPORTOWANO"].ToString().ToUpper().Trim() == "T";
                        sprawdzono = dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["SPRAWDZONO"].ToString().ToUpper().Trim() == "T";
                    }

                    // The last non-empty KOMUNIKAT among rows for the displayed month wins. An
                    // empty message never overwrites a value already found.
                    if (miesiacP == aktualnyMiesiac.Month && rokP == aktualnyMiesiac.Year && dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["KOMUNIKAT"].ToString() != "")
                    {
                        komunikat = dsHarmonogram.HARM_WYMIAR_PRACY.Rows[i]["KOMUNIKAT"].ToString();
                    }
                }

                // komorki wyliczone dla tabelek
                godzinyPoz = godzinyNom - godzinyPlan;
                // The remaining figures are nominal minus planned. For example, nominal 20 days
                // and 168 h with planned 18 days and 150 h give 2 days and 18 h; the result goes
                // negative when more is planned than nominal.
                dniPoz = dniNom - dniPlan;

                // The planned total and its label are shown only while the checkbox is ticked.
                // DodajMiesiac applies the same rule to the fourth row of its summary column.
                if (cbPokazPlanowane.Checked)
                {
                    divGodzinyPlanOkres.Visible = true;
                    lblGodzinyPlanOkresLabel.Visible = true;
                    lblGodzinyPlanOkres.Visible = true;
                    lblGodzinyPlanOkres.Text = dniPlan.ToString() + " dni (" + godzinyPlan.ToString() + " h)";
                }
                else
                {
                    divGodzinyPlanOkres.Visible = false;
                    lblGodzinyPlanOkresLabel.Visible = false;
                    lblGodzinyPlanOkres.Visible = false;
                }

                // Labels use the form "N dni (H h)". Decimal ToString follows the current culture
                // and keeps the stored scale, so a value of 8.50 prints with its trailing zero.
                lblGodzinyNomOkres.Text = dniNom.ToString() + " dni (" + godzinyNom.ToString() + " h)";
                lblGodzinyPracOkres.Text = dniPrac.ToString() + " dni (" + godzinyPrac.ToString() + " h)";
                lblGodzinyPozOkres.Text = dniPoz.ToString() + " dni (" + godzinyPoz.ToString() + " h)";
                lblGodzinyRozliczoneOkres.Text = godzinyRozliczone.ToString() + " h (" + minutyRozliczone.ToString() + " min)";
                lblGodzinyDoRozliczeniaOkres.Text = godzinyDoRozliczenia.ToString() + " h (" + minutyDoRozliczenia.ToString() + " min)";
                lblOkresRozliczeniowy.Text = okres + "-" + okresDo;
                lblKomunikat.Text = komunikat;

                //dodawanie kolejnych miesiecy do wyswietlenia w kalendarzu
                for (int i = 0; i < iloscMiesiecyDodac; i++)
                {
                    // Only the first table gets the weekday header row. For example, a count of 3
                    // draws the stored month and the next two, each as its own table under ph.
                    if (i == 0)
                    {
                        DodajMiesiac(aktMies.Year, aktMies.Month, true);
                    }
                    else
                    {
                        DodajMiesiac(aktMies.Year, aktMies.Month, false);
                    }
                    aktMies = aktMies.AddMonths(1);
                }
            }
            // Odświeżanie datagridów
            OdswiezHarmonogram();
            // The grids are refreshed after the month tables because DodajMiesiac reads the
            // absence and hour tables that OdswiezAbsencje and OdswiezGodziny then clear and
            // reload for the selected ranges. Reversing the order would make the calendar use grid
            // data.
            OdswiezAbsencje();
            OdswiezGodziny();


            // Przyciski do nawigacji
            btnPoprzedni.Attributes.Add("onClick", "javascript:poprzedniNastepny(-1)");
            // The buttons call the client function with -1 or +1. On the server the step arrives
            // only as the __NASTEPNY value read at the start of this method.
            btnNastepny.Attributes.Add("onClick", "javascript:poprzedniNastepny(1)");

            //karta ewidencji czasu pracy
            if (Session["H_HARM_AKTUALNY_MIESIAC"] != null)
            {
                // Re-reads the month just stored so that the print page receives the same year and
                // month as the calendar shown.
                System.DateTime miesiac = (System.DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];

    			// When this app setting exists, the button opens a PDF viewer window and returns
    			// false, which cancels the postback. Otherwise it opens
    			// HarmKartaEwidencjiWydruk.aspx with the shown year and month, and the button
    			// still posts back to btnKartaEwidencji_Click.
    			if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
				{	
									string zap = "N";

									string link = "PdfViewer.aspx?file=PobierzPlik.aspx&ZAPISANA=" + zap;
									btnKartaEwidencji.Attributes.Add("OnClick", "javascript: window.open('"+ link +"', '_blank', 'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=1000,height=800,left=0,top=0'); return false;");
								}
				else
				{
                //po zmianie wydruków 11.05.2015
					btnKartaEwidencji.Attributes.Add("onClick", "window.open('HarmKartaEwidencjiWydruk.aspx?ROK=" + miesiac.Year.ToString() +
                                                                                            "&MIESIAC=" + miesiac.Month.ToString() + 
							                                                                "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=1000,height=600,left=0,top=0');");
				}

                // Chooses the export behaviour. An exported month gets an alert and is cancelled,
                // a checked month posts back to btnExportuj_Click, and any other month gets a "not
                // checked" alert and is cancelled. Imported takes precedence over checked.
                if (zaimportowano)
                {
                    btnExportuj.Attributes.Add("onClick", "javascript:alert('Miesiąc został wyeksportowany.');return false;");
                }
                else if (sprawdzono)
                {
                    // Attributes set on an earlier request are kept in view state. The alert must
                    // therefore be removed explicitly, or a month that has since been checked
                    // would still be blocked.
                    btnExportuj.Attributes.Remove("onClick");
                }
                else
                {
                    btnExportuj.Attributes.Add("onClick", "javascript:alert('Miesiąc nie został sprawdzony.');return false;");
                }
            }

        }

        /// <summary>
        /// Reads the add right for the schedule module on each access. Any error text from
        /// DataMod.Prawa.Odczytaj is shown in lblError and returns false, so a failed lookup
        /// disables the buttons that use this right.
        /// </summary>
        private bool PrawoEwidencjaObecnosciDodaj
        {
            get
            {
                string blad = "";
                bool wynik = false;
                wynik = DataMod.Prawa.Odczytaj("KA#HARMONOGRAM_WWW", DataMod.Prawa.Rodzaj.PRAWO_DODAWANIE, ref blad);
                if (blad != "")
                {
                    lblError.Text = Class.Wspolne.FormatError(blad);
                    return false;
                }

                return wynik;
            }
        }
        /// <summary>
        /// Same pattern for the delete right. UstawPrzyciski reads it six times per request, and
        /// each read is a separate Prawa.Odczytaj call.
        /// </summary>
        private bool PrawoEwidencjaObecnosciUsun
        {
            get
            {
                string blad = "";
                bool wynik = false;
                wynik = DataMod.Prawa.Odczytaj("KA#HARMONOGRAM_WWW", DataMod.Prawa.Rodzaj.PRAWO_USUWANIE, ref blad);
                if (blad != "")
                {
                    lblError.Text = Class.Wspolne.FormatError(blad);
                    return false;
                }


                return wynik;
            }
        }

        /// <summary>
        /// Execute right on the separate import key; it governs both export buttons. As with the
        /// other two rights, an error string yields false.
        /// </summary>
        private bool PrawoEwidencjaObecnosciImportuj
        {
            get
            {
                string blad = "";
                bool wynik = false;
                wynik = DataMod.Prawa.Odczytaj("KA#HARMONOGRAM_WWW#IMPORT", DataMod.Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
                if (blad != "")
                {
                    lblError.Text = Class.Wspolne.FormatError(blad);
                    return false;
                }


                return wynik;
            }
        }

        /// <summary>
        /// Builds one month as a Table added to ph. The rows are an optional weekday header plus
        /// one row per week. Each week row holds a month-name column, seven day cells, and two
        /// summary columns filled for rows 0 to 3. Day cells combine the day calendar, absences and
        /// hour codes, and get a CSS class and tooltip from the POMIMO flags. Any failed load
        /// reports to lblError and returns, and from the communiqué fetch onward the partly built
        /// table is already in ph.
        /// </summary>
        private void DodajMiesiac(int rok, int miesiac, bool pokazDni)
        {
            DateTime dzienL;
            bool wolny = false;

            decimal godzinyNom = 0;
            decimal godzinyPrac = 0;
            decimal godzinyPlan = 0;
            decimal godzinyPoz = 0;
            decimal godzinyRozliczone = 0;
            decimal godzinyDoRozliczenia = 0;
            decimal minutyRozliczone = 0;
            decimal minutyDoRozliczenia = 0;
            int dniNom = 0;
            int dniPrac = 0;
            int dniPlan = 0;
            int dniPoz = 0;

            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }

            Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

            // Uses the month's HARM_WYMIAR_PRACY row if OdswiezKalendarz already loaded it. It
            // only asks the database when this month is missing, which happens for the second and
            // later months outside the loaded period.
            DataRow[] wiersze = dsHarmonogram.HARM_WYMIAR_PRACY.Select("ROK=" + rok.ToString() + " AND MIESIAC=" + miesiac.ToString());

            if (wiersze == null || wiersze.Length == 0)
            {
                WymiarPracyPobierz(rok, miesiac, pracownik.ID_PRACOWNIKA);
            }

            DataRow[] wierszeWymiar = dsHarmonogram.HARM_WYMIAR_PRACY.Select("ROK=" + rok.ToString() + " AND MIESIAC=" + miesiac.ToString());

            // Unlike the period loop, these direct casts throw on any DBNull. One null column
            // makes the method report a conversion error and draw nothing for this month.
            if (wierszeWymiar != null && wierszeWymiar.Length != 0)
            {
                try
                {
                    godzinyNom = (decimal)wierszeWymiar[0]["GODZINY_NOM"];
                    godzinyPrac = (decimal)wierszeWymiar[0]["GODZINY_PRAC"];
                    godzinyPlan = (decimal)wierszeWymiar[0]["GODZINY_PLAN"];
                    godzinyRozliczone = (decimal)wierszeWymiar[0]["GODZINY_ROZLICZONE"];
                    godzinyDoRozliczenia = (decimal)wierszeWymiar[0]["GODZINY_DO_ROZLICZENIA"];
                    minutyRozliczone = (decimal)wierszeWymiar[0]["MINUTY_ROZLICZONE"];
                    minutyDoRozliczenia = (decimal)wierszeWymiar[0]["MINUTY_DO_ROZLICZENIA"];
                    dniNom = (int)wierszeWymiar[0]["DNI_NOM"];
                    dniPrac = (int)wierszeWymiar[0]["DNI_PRAC"];
                    dniPlan = (int)wierszeWymiar[0]["DNI_PLAN"];
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas konwersji wymiaru pracy: " + ex.ToString());

                    return;
                }
                godzinyPoz = godzinyNom - godzinyPlan;
                dniPoz = dniNom - dniPlan;
            }


            //godzina wyswietlana od-do w kalendarzu 
            string parametr = "";
            string wartosc = "";
            // Reads option HARM_GODZINY_RZ. parametr receives error text and wartosc the value.
            // "T" shows each day's start–end times, and anything else, including a null treated as
            // "N", shows the daily hours. The same value is sent to the day-list procedure.
            bool status = DataMod.Data.OdczytajOpcje("HARM_GODZINY_RZ", ref parametr, ref wartosc);

            if (parametr != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu czy wyswietlać godzinę rozpoczęcia i zakończenia: " + parametr);
                return;
            }

            if (!status)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odczytu czy wyswietlać godzinę rozpoczęcia i zakończenia (brak komunikatu). ");
                return;
            }

            if (wartosc == null)
            {
                wartosc = "N";
            }

            //
            // Pobranie listy dni danego miesiąca
            //
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // Day list for the month. The DATA column is declared as DateTime in advance so the
            // cast in the day loop works. The POMIMO, SWIETO, DZIEN_WOLNY, KOD_DNIA_WOLNEGO and
            // GODZINY_PRACY(_RZ) columns read later must come with the result.
            cmd.CommandText = "dbo.[HARM_PRACOWNIK_KALENDARZE_DNI_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4,
                System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            // parametr dla godzin - ustawienie RZ (rozpoczecie/zakonczenie)
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_GODZINY_PRACY", System.Data.SqlDbType.Char, 1));

            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_DATA_OD"].Value = new System.DateTime(rok, miesiac, 1);
            // The last day of the month is the first of the next month minus one day. For February
            // of a leap year, the first of March minus one gives the 29th, and the same expression
            // bounds all four month queries.
            cmd.Parameters["@P_DATA_DO"].Value = new System.DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1);
            cmd.Parameters["@P_GODZINY_PRACY"].Value = wartosc;

            DataTable dniWolne = new DataTable();
            DataColumn kolumnaData = new DataColumn("DATA", typeof(System.DateTime));
            dniWolne.Columns.Add(kolumnaData);

            // parametr is reused as the error output of each GetTable call. It is still empty here
            // because a non-empty value made the method return above.
            DataMod.Data.GetTable(cmd, dniWolne, ref parametr);

            if (parametr != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania kalendarza: " + parametr);
                return;
            }

            //
            // Pobranie listy absencji w danym miesiącu
            // 
            System.Data.SqlClient.SqlCommand cmdAbs = new System.Data.SqlClient.SqlCommand();
            cmdAbs.CommandText = "dbo.[HARM_PRACOWNIK_ABSENCJE_LIST]";
            cmdAbs.CommandType = System.Data.CommandType.StoredProcedure;
            cmdAbs.Connection = conn;

            cmdAbs.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdAbs.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAbs.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            cmdAbs.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

            cmdAbs.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            cmdAbs.Parameters["@P_DATA_OD"].Value = new System.DateTime(rok, miesiac, 1);
            cmdAbs.Parameters["@P_DATA_DO"].Value = new System.DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1);

            // This fills the shared absence table for this month only. The day loop reads it
            // before OdswiezAbsencje clears it for the grid, and each DodajMiesiac call refills it
            // for its own month.
            DataMod.Data.GetTable(cmdAbs, dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST, ref parametr);

            if (parametr != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania absencji: " + parametr);
                return;
            }

            //
            // Pobranie informacji kto płaci zwolnienie 
            // 
            System.Data.SqlClient.SqlCommand cmdAbsPrac = new System.Data.SqlClient.SqlCommand();
            cmdAbsPrac.CommandText = "dbo.[PRACOWNIK_ABSENCJE_ZLW_LIST]";
            cmdAbsPrac.CommandType = System.Data.CommandType.StoredProcedure;
            cmdAbsPrac.Connection = conn;

            cmdAbsPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdAbsPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdAbsPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            cmdAbsPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

            cmdAbsPrac.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            cmdAbsPrac.Parameters["@P_DATA_OD"].Value = new System.DateTime(rok, miesiac, 1);
            cmdAbsPrac.Parameters["@P_DATA_DO"].Value = new System.DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1);

            // Sick-leave payer rows. For each absence ID and date span, PRACODAWCA tells the day
            // loop which CSS class to give the absence code.
            DataMod.Data.GetTable(cmdAbsPrac, dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_ZLW_LIST, ref parametr);

            if (parametr != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania absencji-zwolnień: " + parametr);
                return;
            }

            // Pobranie listy godzin w danym miesiącu
            // 
            System.Data.SqlClient.SqlCommand cmdGod = new System.Data.SqlClient.SqlCommand();
            cmdGod.CommandText = "dbo.[HARM_PRACOWNIK_GODZINY_LIST]";
            cmdGod.CommandType = System.Data.CommandType.StoredProcedure;
            cmdGod.Connection = conn;

            cmdGod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdGod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdGod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            cmdGod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

            cmdGod.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            cmdGod.Parameters["@P_DATA_OD"].Value = new System.DateTime(rok, miesiac, 1);
            cmdGod.Parameters["@P_DATA_DO"].Value = new System.DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1);

            // Hour entries for the month. Like the absence table, they are read by the day loop
            // here and replaced later by OdswiezGodziny.
            DataMod.Data.GetTable(cmdGod, dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST, ref parametr);

            if (parametr != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania godzin: " + parametr);
                return;
            }

            //
            // Przygotowanie komórek dla komunikatów
            //
            System.Data.SqlClient.SqlCommand cmdKom = new System.Data.SqlClient.SqlCommand();
            // Communiqué command built once per month. Only @P_DATA changes per day, and it is
            // executed only for days whose cell gets a single-source POMIMO class.
            cmdKom.CommandText = "dbo.[HARM_KOMUNIKATY_LIST]";
            cmdKom.CommandType = System.Data.CommandType.StoredProcedure;
            cmdKom.Connection = conn;

            cmdKom.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdKom.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdKom.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA", System.Data.SqlDbType.DateTime, 8));

            cmdKom.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;


            //
            // Dodanie wiersza tabeli, w którym będzie nazwa miesiąca
            //
            Table tabela = new Table();
            ph.Controls.Add(tabela);

            // Weekday abbreviations start on Monday, which matches the blank-cell count derived
            // from the first day's DayOfWeek below.
            string[] dniTygodnia = new string[] { "Pn", "Wt", "Sr", "Cz", "Pt", "So", "Nd" };

            if (pokazDni)
            {
                // The header is one empty cell above the month-name column, seven weekday cells,
                // and two empty cells so it lines up with the two summary columns.
                TableRow wiersz = new TableRow();

                TableCell komorka = new TableCell();
                wiersz.Cells.Add(komorka);

                for (int i = 0; i < dniTygodnia.Length; i++)
                {
                    TableCell komorkaDzien = new TableCell();
                    komorkaDzien.Text = dniTygodnia[i];
                    komorkaDzien.CssClass = "dzienTygodnia";
                    wiersz.Cells.Add(komorkaDzien);
                }
                TableCell komorkaNom = new TableCell();
                TableCell komorkaPoz = new TableCell();
                wiersz.Cells.Add(komorkaNom);
                wiersz.Cells.Add(komorkaPoz);

                tabela.Rows.Add(wiersz);
            }


            //            
            // Podział miesiąca na tygodnie
            // 
            int dzien = 1;
            // liczbaWolnych counts the blank cells before day 1 in a Monday-first week: 0 for
            // Monday up to 6 for Sunday.
            int liczbaDniMie = System.DateTime.DaysInMonth(rok, miesiac);
            int liczbaWolnych = 0;

            DateTime piedrwszyDzienTygodnia = new DateTime(rok, miesiac, 1);
            if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Monday)
                liczbaWolnych = 0;
            else if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Tuesday)
                liczbaWolnych = 1;
            else if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Wednesday)
                liczbaWolnych = 2;
            else if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Thursday)
                liczbaWolnych = 3;
            else if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Friday)
                liczbaWolnych = 4;
            else if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Saturday)
                liczbaWolnych = 5;
            else if (piedrwszyDzienTygodnia.DayOfWeek == DayOfWeek.Sunday)
                liczbaWolnych = 6;

            int tygodni = 0;
            // Week rows are the ceiling of (days + blanks) / 7. For example, a 31-day month
            // starting on Sunday gives 31+6=37, 37/7=5 with remainder, so 6 rows; a 28-day month
            // starting on Monday gives exactly 4.
            tygodni = (liczbaDniMie + liczbaWolnych) / 7;
            if (tygodni * 7 < (liczbaDniMie + liczbaWolnych))
            {
                tygodni++;
            }

            // These hold the dates flagged POMIMO by the day calendar, the absences and the hour
            // entries. They build up over the whole month, and each cell checks its own date
            // against all three to pick its class.
            ArrayList powtorzeniaAbs = new ArrayList();
            ArrayList powtorzeniaGodz = new ArrayList();
            ArrayList powtorzeniaHar = new ArrayList();

            for (int i = 0; i < tygodni; i++)
            {
                TableRow wiersz = new TableRow();
                wiersz.EnableViewState = true;
                tabela.Rows.Add(wiersz);

                // Columns per week row: 0 is the month name, 1 to 7 are days, 8 holds nominal,
                // entered, remaining and planned, and 9 holds settled, to-settle and the over-24h
                // note.
                for (int j = 0; j < 10; j++)
                {
                    // Once the last day is placed, the rest of that row, including any summary
                    // cells not yet added, is not created. Summary columns therefore appear only
                    // in rows that still had days left when those columns came up.
                    if (dzien > liczbaDniMie)
                    {
                        break;
                    }

                    if (j == 0)
                    {
                        TableCell komorkaMiesiacNazwa = new TableCell();
                        komorkaMiesiacNazwa.CssClass = "miesiacNazwa";
                        // The Roman month number appears only in the third week row; the other
                        // rows leave the name cell empty.
                        if (i == 2) // w trzecim wierszu
                        {
                            komorkaMiesiacNazwa.Text = (MiesiadzRzymski(miesiac));
                        }
                        wiersz.Cells.Add(komorkaMiesiacNazwa);
                    }
                    else if (j >= 1 && j <= 7)// j>0
                    {
                        TableCell komorkaDzien = new TableCell();

                        // Blank lead-in cells consume liczbaWolnych and do not advance dzien, so
                        // day 1 lands under its weekday.
                        if (liczbaWolnych > 0)
                        {
                            komorkaDzien.CssClass = "komorkaKalendarzaPusta";
                            liczbaWolnych--;
                        }
                        else
                        {
                            //dzień - podstawowa zawartość komórki

                            komorkaDzien.CssClass = "komorkaKalendarza";
                            komorkaDzien.Text = "<span class=dzien>" + dzien.ToString() + "</span>";
                            // wolny is reset per day and set only by a holiday or free-day match.
                            // The absence step reads it to hide working-day-only absences on such
                            // days.
                            wolny = false;

                            // Kalendarz
                            for (int i_h = 0; dniWolne.Rows.Count > i_h; i_h++)
                            {
                                // Only the first day-list row matching this date is used, because
                                // of the break at the end of the match. A row whose DATA cannot be
                                // cast is skipped.
                                System.DateTime dzienKal;

                                try
                                {
                                    dzienKal = (DateTime)dniWolne.Rows[i_h]["DATA"];
                                }
                                catch (System.Exception)
                                {
                                    continue;
                                }

                                if (dzienKal.Year == rok && dzienKal.Month == miesiac && dzienKal.Day == dzien)
                                {
                                    if (dniWolne.Rows[i_h]["POMIMO"].ToString().ToUpper().Trim() == "T")
                                    {
                                        if (!powtorzeniaHar.Contains(dzienKal))
                                        {
                                            powtorzeniaHar.Add(dzienKal);
                                        }
                                    }

                                    //sprawdzenie czy dniem świątecznym
                                    if (dniWolne.Rows[i_h]["SWIETO"].ToString() == "T")
                                    {
                                        // A holiday takes precedence over a free day: SWIETO is
                                        // tested first, and DZIEN_WOLNY only in the else branch.
                                        // Either one replaces the plain day number with a styled
                                        // one and may add the free-day code below it.
                                        komorkaDzien.Text = "<span class=dzienSwieto>" + dzien.ToString() + "</span>";
                                        if (dniWolne.Rows[i_h]["KOD_DNIA_WOLNEGO"].ToString() != "")
                                        {
                                            komorkaDzien.Text += "<br /><span class=dzienSwieto>" + dniWolne.Rows[i_h]["KOD_DNIA_WOLNEGO"].ToString() + "</span>";
                                        }
                                        wolny = true;
                                    }
                                    //sprawdzenie czy dniem wolnym
                                    else if (dniWolne.Rows[i_h]["DZIEN_WOLNY"].ToString() == "T")
                                    {
                                        komorkaDzien.Text = "<span class=dzienWolny>" + dzien.ToString() + "</span>";
                                        if (dniWolne.Rows[i_h]["KOD_DNIA_WOLNEGO"].ToString() != "")
                                        {
                                            komorkaDzien.Text += "<br /><span class=dzienWolny>" + dniWolne.Rows[i_h]["KOD_DNIA_WOLNEGO"].ToString() + "</span>";
                                        }
                                        wolny = true;
                                    }

                                    //sprawdzenie czy wyświetlana tylko godzina rozpoczęcia i zakończenia pracy
                                    //sprawdzenie czy nie ma pustych godzin - chodzi o to aby nie wyświetlało 00:00-00:00
                                    if (wartosc == "T")
                                    {
                                        // In start–end mode an empty GODZINY_PRACY_RZ adds
                                        // nothing. In hours mode the text "00:00" is suppressed,
                                        // so days without work show no 00:00 line.
                                        if (dniWolne.Rows[i_h]["GODZINY_PRACY_RZ"].ToString() != "")
                                        {
                                            komorkaDzien.Text += "<br />" +
                                                                       "<span class=dzienGodziny>" +
                                                                            dniWolne.Rows[i_h]["GODZINY_PRACY_RZ"].ToString() +
                                                                       "</span>";
                                        }
                                    }
                                    else
                                    {
                                        if (dniWolne.Rows[i_h]["GODZINY_PRACY"].ToString() != "00:00")
                                        {
                                            komorkaDzien.Text += "<br />" +
                                                                        "<span class=dzienGodziny>" +
                                                                            dniWolne.Rows[i_h]["GODZINY_PRACY"].ToString() +
                                                                        "</span>";
                                        }
                                    }
                                    break;
                                }
                            }

                            // Absencje
                            dzienL = new DateTime(rok, miesiac, dzien);
                            // Only absences whose ANULOWANA value equals the string "N" are shown,
                            // and Equals on the boxed value needs exactly that string. A row with
                            // an unreadable DATA_OD or DATA_DO is skipped.
                            for (int i_h = 0; dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Count > i_h; i_h++)
                            {
                                if (dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["ANULOWANA"].Equals("N"))
                                {
                                    System.DateTime dataOd;
                                    System.DateTime dataDo;

                                    try
                                    {
                                        dataOd = (DateTime)dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["DATA_OD"];
                                        dataDo = (DateTime)dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["DATA_DO"];
                                    }
                                    catch (System.Exception)
                                    {
                                        continue;
                                    }
                                    
                                    // Both bounds are inclusive and compared with the day at
                                    // midnight. A one-day absence with DATA_OD equal to DATA_DO at
                                    // midnight therefore matches its day.
                                    if (dataOd <= dzienL && dataDo >= dzienL)
                                    {
                                        // The code is left off when the absence is marked ROBOCZE
                                        // "T" and the day is a holiday or free day. For example, a
                                        // ROBOCZE leave spanning a weekend shows only on the
                                        // weekdays the day calendar did not mark free.
                                        if (!((dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["ROBOCZE"] != System.DBNull.Value &&
                                             dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["ROBOCZE"].ToString().ToUpper().Equals("T")) & wolny))
                                        {
                                            if (dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["POMIMO"].ToString().ToUpper().Trim() == "T")
                                            {
                                                if (!powtorzeniaAbs.Contains(dzienL))
                                                {
                                                    powtorzeniaAbs.Add(dzienL);
                                                }
                                            }

                                            string absencje = "<br /><span class=dzienAbs>";
                                            string kto = "";

                                            // Payer lookup: it finds the payer row for this
                                            // absence ID whose span covers the day. PRACODAWCA "T"
                                            // gives class dzienAbsPrac, "N" gives dzienAbsZus, and
                                            // no match keeps dzienAbs. A failure only sets an
                                            // error message and keeps the default class.
                                            if (dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_ZLW_LIST.Rows.Count > 0)
                                            {
                                                try
                                                {
                                                    // The #yyyy-MM-dd# literals are DataTable expression
                                                    // date constants. The formatted day is compared
                                                    // against the payer row's DATA_OD and DATA_DO
                                                    // bounds, both inclusive.
                                                    DataRow[] znalezioneRow = dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_ZLW_LIST.Select("ID_ABSENCJI = '" + dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["ID_ABSENCJI"].ToString() + "' AND #" + dzienL.ToString("yyyy-MM-dd") + "# >= DATA_OD AND #" + dzienL.ToString("yyyy-MM-dd") + "# <= DATA_DO");

                                                    if (znalezioneRow != null && znalezioneRow.Length != 0)
                                                    {
                                                        kto = znalezioneRow[0]["PRACODAWCA"].ToString().ToUpper();
                                                    }
                                                }
                                                catch (System.Exception)
                                                {
                                                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas sprawdzania czy pracodawca (data:" + dataOd.ToShortDateString() + ")");
                                                }
                                            }



                                            if (kto == "T")
                                            {
                                                absencje = "<br /><span class=dzienAbsPrac>";
                                            }
                                            else if (kto == "N")
                                            {
                                                absencje = "<br /><span class=dzienAbsZus>";
                                            }

                                            komorkaDzien.Text += absencje +
                                                                        dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows[i_h]["KOD"].ToString() +
                                                                 "</span>";
                                        }
                                    }
                                }
                            }

                            // Godziny
                            for (int i_g = 0; i_g < dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows.Count; i_g++)
                            {
                                // An hour entry is matched on the date of its DATA_OD only, so an
                                // entry that ends on a later day is marked just on its start day.
                                System.DateTime godzinyOd;
                                System.DateTime godzinyDo;
                                System.DateTime dzienGodz;

                                try
                                {
                                    godzinyOd = (DateTime)dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["DATA_OD"];
                                    godzinyDo = (DateTime)dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["DATA_DO"];
                                    dzienGodz = new DateTime(rok, miesiac, dzien);
                                }
                                catch (System.Exception)
                                {
                                    continue;
                                }

                                if (godzinyOd.Date == dzienGodz)
                                {
                                    if (dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["POMIMO"].ToString().ToUpper().Trim() == "T")
                                    {
                                        if (!powtorzeniaGodz.Contains(dzienGodz))
                                        {
                                            powtorzeniaGodz.Add(dzienGodz);
                                        }
                                    }

                                    // The code is padded so Substring(0, 3) cannot throw. For
                                    // example, "N" becomes "N   " and shows as "N  ". The padded
                                    // value is written back into the dataset row.
                                    if (dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["KOD"].ToString().Length < 3)
                                    {
                                        dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["KOD"] = dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["KOD"].ToString() + "   ";
                                    }

                                    string kodGodzin = dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["KOD"].ToString().Substring(0, 3);
                                    string znacznik;
                                    // Worked entries (PRZEPRACOWANE "T") and unworked ones get
                                    // different classes. The full span including the class becomes
                                    // the marker text checked below.
                                    if (dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows[i_g]["PRZEPRACOWANE"].ToString() == "T")
                                    {
                                        znacznik = "<br /><span class=dzienGodzinyPrzepr>" + kodGodzin + "</span>";
                                    }
                                    else
                                    {
                                        znacznik = "<br /><span class=dzienGodzinyNiePrzepr>" + kodGodzin + "</span>";
                                    }

                                    // Identical markers are added once. Two entries with the same
                                    // first three code characters and the same worked flag on one
                                    // day show a single code.
                                    if (komorkaDzien.Text.IndexOf(znacznik) == -1)
                                    {
                                        komorkaDzien.Text += znacznik;
                                    }
                                }
                            }

                            // The ID is "tKal" + year + "_" + two-digit month + "ctl" + day. Day 7
                            // of month 3 gives tKal…_03ctl7 with year digits at index 4, month at
                            // 9 and day from 14, which is the fixed layout ZwrocWybranePrzedialy
                            // parses; changing it breaks selection.
                            if (miesiac.ToString().Length < 2)
                            {
                                komorkaDzien.ID = "tKal" + rok.ToString() + "_0" + miesiac.ToString() + "ctl" + dzien.ToString();
                            }
                            else
                            {
                                komorkaDzien.ID = "tKal" + rok.ToString() + "_" + miesiac.ToString() + "ctl" + dzien.ToString();
                            }
                            komorkaDzien.Attributes.Add("onmouseover", "javascript:style.cursor='hand'");
                            // The mouse down/up handlers pass the cell's UniqueID to the client
                            // selection functions. Blank lead-in cells get no handlers, so they
                            // cannot be picked.
                            komorkaDzien.Attributes.Add("onmousedown", "javascript:LewyDown('" + komorkaDzien.UniqueID + "')");
                            komorkaDzien.Attributes.Add("onmouseup", "javascript:LewyUp('" + komorkaDzien.UniqueID + "')");

                            // The class is chosen by which sources flagged this day POMIMO: all
                            // three, a pair (HG, HA, GA), or a single source. Only the
                            // single-source branches fetch communiqués for a tooltip.
                            if (powtorzeniaHar.Contains(dzienL) && powtorzeniaGodz.Contains(dzienL) && powtorzeniaAbs.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimo";
                            }
                            else if (powtorzeniaHar.Contains(dzienL) && powtorzeniaGodz.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimoHG";
                            }
                            else if (powtorzeniaHar.Contains(dzienL) && powtorzeniaAbs.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimoHA";
                            }
                            else if (powtorzeniaGodz.Contains(dzienL) && powtorzeniaAbs.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimoGA";
                            }
                            else if (powtorzeniaHar.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimoH";
                                // Holds the communiqué rows for this day. The DATA, KOMUNIKAT and
                                // KOD columns are declared untyped so the procedure's values
                                // arrive as text.
                                DataTable tabela_XXX = new DataTable("KOMUNIKATY");
                                DataColumn kol_1 = new DataColumn("DATA");
                                DataColumn kol_2 = new DataColumn("KOMUNIKAT");
                                DataColumn kol_3 = new DataColumn("KOD");

                                tabela_XXX.Columns.Add(kol_1);
                                tabela_XXX.Columns.Add(kol_2);
                                tabela_XXX.Columns.Add(kol_3);

                                cmdKom.Parameters["@P_DATA"].Value = dzienL;
                                // A fetch error stops the whole month. The table already in ph
                                // keeps the rows drawn so far, and the summary cells of later rows
                                // are never added.
                                DataMod.Data.GetTable(cmdKom, tabela_XXX, ref parametr);
                                if (parametr != "")
                                {
                                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania komunikatów: " + parametr);
                                    return;
                                }

                                //przygotowanie ToolTipa
                                string tips = "";
                                // Each line is "KOD - KOMUNIKAT" with both parts HTML-encoded,
                                // joined by <BR>. CR-LF pairs are removed and the result is
                                // escaped by TekstDoSkryptu, because the text sits inside a
                                // single-quoted JavaScript string.
                                for (int kom = 0; kom < tabela_XXX.Rows.Count; kom++)
                                {
                                    if (kom != 0)
                                    {
                                        tips += "<BR>";
                                    }
                                    tips += HttpUtility.HtmlEncode(tabela_XXX.Rows[kom]["KOD"].ToString()) + " - " +
                                            HttpUtility.HtmlEncode(tabela_XXX.Rows[kom]["KOMUNIKAT"].ToString());
                                }

                                if (tips != "")
                                {
                                    // Adding onmouseover again replaces the plain cursor handler
                                    // set earlier, so the tooltip version keeps the cursor change
                                    // and adds Tip. onmouseout hides the tooltip.
                                    komorkaDzien.Attributes.Add("onmouseover", "javascript:style.cursor='hand';Tip('" + TekstDoSkryptu(tips.Replace("\r\n", "")) + "');");
                                    komorkaDzien.Attributes.Add("onmouseout", "javascript:UnTip();");
                                }
                            }
                            else if (powtorzeniaGodz.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimoG";
                                DataTable tabela_XXX = new DataTable("KOMUNIKATY");
                                DataColumn kol_1 = new DataColumn("DATA");
                                DataColumn kol_2 = new DataColumn("KOMUNIKAT");
                                DataColumn kol_3 = new DataColumn("KOD");

                                tabela_XXX.Columns.Add(kol_1);
                                tabela_XXX.Columns.Add(kol_2);
                                tabela_XXX.Columns.Add(kol_3);

                                cmdKom.Parameters["@P_DATA"].Value = dzienL;
                                DataMod.Data.GetTable(cmdKom, tabela_XXX, ref parametr);
                                if (parametr != "")
                                {
                                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania komunikatów: " + parametr);
                                    return;
                                }

                                //przygotowanie ToolTipa
                                string tips = "";
                                for (int kom = 0; kom < tabela_XXX.Rows.Count; kom++)
                                {
                                    if (kom != 0)
                                    {
                                        tips += "<BR>";
                                    }
                                    tips += HttpUtility.HtmlEncode(tabela_XXX.Rows[kom]["KOD"].ToString()) + " - " +
                                            HttpUtility.HtmlEncode(tabela_XXX.Rows[kom]["KOMUNIKAT"].ToString());
                                }

                                if (tips != "")
                                {
                                    komorkaDzien.Attributes.Add("onmouseover", "javascript:style.cursor='hand';Tip('" + TekstDoSkryptu(tips.Replace("\r\n", "")) + "');");
                                    komorkaDzien.Attributes.Add("onmouseout", "javascript:UnTip();");
                                }
                            }
                            else if (powtorzeniaAbs.Contains(dzienL))
                            {
                                komorkaDzien.CssClass = "komorkaKalendarzaPomimoA";
                                DataTable tabela_XXX = new DataTable("KOMUNIKATY");
                                DataColumn kol_1 = new DataColumn("DATA");
                                DataColumn kol_2 = new DataColumn("KOMUNIKAT");
                                DataColumn kol_3 = new DataColumn("KOD");

                                tabela_XXX.Columns.Add(kol_1);
                                tabela_XXX.Columns.Add(kol_2);
                                tabela_XXX.Columns.Add(kol_3);

                                cmdKom.Parameters["@P_DATA"].Value = dzienL;
                                DataMod.Data.GetTable(cmdKom, tabela_XXX, ref parametr);
                                if (parametr != "")
                                {
                                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania komunikatów: " + parametr);
                                    return;
                                }

                                //przygotowanie ToolTipa
                                string tips = "";
                                for (int kom = 0; kom < tabela_XXX.Rows.Count; kom++)
                                {
                                    if (kom != 0)
                                    {
                                        tips += "<BR>";
                                    }
                                    tips += HttpUtility.HtmlEncode(tabela_XXX.Rows[kom]["KOD"].ToString()) + " - " +
                                            HttpUtility.HtmlEncode(tabela_XXX.Rows[kom]["KOMUNIKAT"].ToString());
                                }

                                if (tips != "")
                                {
                                    komorkaDzien.Attributes.Add("onmouseover", "javascript:style.cursor='hand';Tip('" + TekstDoSkryptu(tips.Replace("\r\n", "")) + "');");
                                    komorkaDzien.Attributes.Add("onmouseout", "javascript:UnTip();");
                                }
                            }

                            // The day counter advances only on real day cells. Blank lead-in cells
                            // and the non-day columns leave it unchanged.
                            dzien++;

                        }

                        wiersz.Cells.Add(komorkaDzien);
                    }
                    else if (j == 8)
                    {
                        // The text depends on the week row: row 0 nominal, row 1 entered, row 2
                        // remaining, and row 3 planned only while the checkbox is ticked. Later
                        // rows get an empty cell.
                        TableCell komorkaPoz = new TableCell();
                        if (i == 0)
                        {
                            komorkaPoz.Text = "Nominalne<br>" + dniNom + " dni<br>" + godzinyNom + " h";
                        }
                        if (i == 1)
                        {
                            komorkaPoz.Text = "Wprowadz.<br>" + dniPrac + " dni<br>" + godzinyPrac + " h";
                        }
                        if (i == 2)
                        {
                            komorkaPoz.Text = "Pozostałe<br>" + dniPoz + " dni<br>" + godzinyPoz + " h";
                        }
                        //po zmianie 20.01.2015
                        if (i == 3 && cbPokazPlanowane.Checked)
                        {
                            komorkaPoz.Text = "Planowane<br>" + dniPlan + " dni<br>" + godzinyPlan + " h";
                        }
                        wiersz.Cells.Add(komorkaPoz);
                    }
                    else if (j == 9)
                    {
                        // Row 0 shows settled hours and minutes and row 1 shows hours and minutes
                        // still to settle. Row 2 may show the over-24h note found below.
                        TableCell komorkaMinRoz = new TableCell();
                        if (i == 0)
                        {
                            komorkaMinRoz.Text = "Rozliczone<br>" + godzinyRozliczone + " h<br>" + minutyRozliczone + " min";
                        }
                        if (i == 1)
                        {
                            komorkaMinRoz.Text = "Do rozlicz.<br>" + godzinyDoRozliczenia + " h<br>" + minutyDoRozliczenia + " min";
                        }
                        if (i == 2 && dsHarmonogram.HARM_WYMIAR_PRACY.Rows.Count > 0)
                        {
                            for (int iWiersz = 0; iWiersz < dsHarmonogram.HARM_WYMIAR_PRACY.Rows.Count; iWiersz++)
                            {
                                // GODZINY_24 counts as non-zero when removing dots, commas, zeros
                                // and spaces leaves something. For example, "0.00" is skipped,
                                // while "1,50" leaves "15" and is shown with class dni24.
                                if ((dsHarmonogram.HARM_WYMIAR_PRACY.Rows[iWiersz]["ROK"].ToString() == rok.ToString()) &&
                                (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[iWiersz]["MIESIAC"].ToString() == miesiac.ToString()) &&
                                (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[iWiersz]["GODZINY_24"].ToString() != "") &&
                                (dsHarmonogram.HARM_WYMIAR_PRACY.Rows[iWiersz]["GODZINY_24"].ToString().Replace(".", "").Replace(",", "").Replace("0", "").Trim() != ""))
                                {
                                    komorkaMinRoz.CssClass = "dni24";
                                    komorkaMinRoz.Text = "Przek. dobę<br /> pracowniczą<br />" + dsHarmonogram.HARM_WYMIAR_PRACY.Rows[iWiersz]["GODZINY_24"].ToString() + " h";
                                    break;
                                }
                            }
                        }
                        wiersz.Cells.Add(komorkaMinRoz);
                    }
                }

            }

        }

        /// <summary>
        /// Maps 1–12 to Roman numerals for the month-name cell; any other value returns "?".
        /// </summary>
        private string MiesiadzRzymski(int miesiac)
        {
            if (miesiac == 1)
            {
                return "I";
            }

            if (miesiac == 2)
            {
                return "II";
            }

            if (miesiac == 3)
            {
                return "III";
            }

            if (miesiac == 4)
            {
                return "IV";
            }

            if (miesiac == 5)
            {
                return "V";
            }

            if (miesiac == 6)
            {
                return "VI";
            }

            if (miesiac == 7)
            {
                return "VII";
            }

            if (miesiac == 8)
            {
                return "VIII";
            }

            if (miesiac == 9)
            {
                return "IX";
            }

            if (miesiac == 10)
            {
                return "X";
            }

            if (miesiac == 11)
            {
                return "XI";
            }

            if (miesiac == 12)
            {
                return "XII";
            }

            return "?";
        }

        private static string TekstDoSkryptu(string tekst)
        {
            // Backslashes are doubled first so that the backslashes added by the later
            // replacements are not doubled again. For example, a'b becomes a\'b, and a CR becomes
            // the two characters \r, which keeps the text inside a single-quoted script literal.
            return tekst.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Loads working-time rows for one employee and month into HARM_WYMIAR_PRACY. The
        /// overtime-request flag is always sent as "T". Errors only set lblError, and the callers
        /// go on with whatever rows the table holds.
        /// </summary>
        private void WymiarPracyPobierz(int rok, int miesiac, Guid idPracownika)
        {
            //Odswiezenie stanu wymiaru pracy
            System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
            cmdGet.CommandText = "dbo.[HARM_WYMIAR_PRACY]";
            cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
            cmdGet.Connection = conn;

            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4,
                System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Int, 4));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Int, 4));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UWZGLEDNIJ_WNIOSKI_O_NADGODZINY", System.Data.SqlDbType.VarChar, 1));

            cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            cmdGet.Parameters["@P_ROK"].Value = rok;
            cmdGet.Parameters["@P_MIESIAC"].Value = miesiac;
            //po zmianie 20.01.2015
            cmdGet.Parameters["@P_UWZGLEDNIJ_WNIOSKI_O_NADGODZINY"].Value = "T";

            // result stays empty on success. Any text put into it by GetTable is treated as the
            // error message.
            string result = "";
            DataMod.Data.GetTable(cmdGet, dsHarmonogram.HARM_WYMIAR_PRACY, ref result);

            if (result != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania wymiaru pracy: " + result);
                return;
            }
        }

        protected void btnNastepny_Click(object sender, System.EventArgs e)
        {
            // Clearing the details text and the selected ranges before the redraw hides all three
            // grids. Ranges picked on the old month do not carry over to the new one.
            divSzczegolyInfo.InnerHtml = "";
            Session["H_HARM_PRZEDZIALY"] = null;
            OdswiezKalendarz();
        }

        protected void btnPoprzedni_Click(object sender, System.EventArgs e)
        {
            divSzczegolyInfo.InnerHtml = "";
            Session["H_HARM_PRZEDZIALY"] = null;
            OdswiezKalendarz();
        }

        private void UstawPrzyciski()
        {
            // Each assignment reads the right afresh. Confirm buttons follow the delete right too,
            // so a user without it cannot trigger deletion even through the hidden button.
            btnDodajAbsencje.Enabled = PrawoEwidencjaObecnosciDodaj;
            btnDodajGodziny.Enabled = PrawoEwidencjaObecnosciDodaj;
            btnDodajHarmonogram.Enabled = PrawoEwidencjaObecnosciDodaj;

            btnUsunHarmonigram.Enabled = PrawoEwidencjaObecnosciUsun;
            btnUsunHarmonogramConfirm.Enabled = PrawoEwidencjaObecnosciUsun;
            btnUsunAbsencje.Enabled = PrawoEwidencjaObecnosciUsun;
            btnUsunAbsencjeConfirm.Enabled = PrawoEwidencjaObecnosciUsun;
            btnUsunGodziny.Enabled = PrawoEwidencjaObecnosciUsun;
            btnUsunGodzinyConfirm.Enabled = PrawoEwidencjaObecnosciUsun;

            btnExportuj.Enabled = PrawoEwidencjaObecnosciImportuj;
            btnExportujZbiorczo.Enabled = PrawoEwidencjaObecnosciImportuj;
        }

        protected void btnDodaj_Click(object sender, System.EventArgs e)
        {
            // The calendar is redrawn before the selection check, so the page still shows the
            // calendar when nothing was picked and no redirect happens.
            OdswiezKalendarz();

            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                Session["H_HARM_PRZEDZIALY"] = przedzialy;
                // The ranges are handed to the details page through the session. Response.Redirect
                // ends the current response, so the calendar drawn above is not sent.
                Response.Redirect("HarmHarmonogramSzczegoly.aspx?AKCJA=DODAJ");
            }
        }

        /// <summary>
        /// First step of deleting schedule entries. It loads the entries in the picked ranges,
        /// lists those whose USUWANIE allows deletion in a confirmation text, attaches that text as
        /// a confirm() to the hidden button and registers a startup script that clicks it. No
        /// deletion happens here.
        /// </summary>
        protected void btnUsunHarmonigram_Click(object sender, System.EventArgs e)
        {
            // Nie wszystkie wiersze mają prawo być usunięte!!
            DsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable tabela = new DsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable();

            OdswiezKalendarz();
            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                // The ranges are kept in the session for btnUsunHarmonogramConfirm_Click, which
                // reads them on the next postback. Every exit that ends the process clears them
                // again.
                Session["H_HARM_PRZEDZIALY"] = przedzialy;

                // Pobranie wybranych harmonogramów
                if (Session["H_HARM_PRACOWNIK"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                    Session["H_HARM_PRZEDZIALY"] = null;
                    return;
                }

                Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

                try
                {
                    System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
                    cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_HARMONOGRAM_LIST]";
                    cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdGet.Connection = conn;

                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

                    cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

                    string result = "";
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                        cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                        // GetTable is called once per range into the same local table, which is
                        // used only to build the confirmation text.
                        DataMod.Data.GetTable(cmdGet, tabela, ref result, true);

                        if (result != "")
                        {
                            lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania harmonogramu pracownika: " + result);
                            return;
                        }
                    }

                    //Prawo do usuwania 
                    string opis = "Czy na pewno chcesz usunąć harmonogramy: ";
                    if (tabela.Rows.Count > 0)
                    {
                        int iloscGood = 0;
                        for (int i = 0; i < tabela.Rows.Count; i++)
                        {
                            // Convert.ToBoolean accepts only "True" or "False" text,
                            // case-insensitively. Other text throws and is reported by the outer
                            // catch, so no confirmation is set up.
                            if (Convert.ToBoolean(tabela[i]["USUWANIE"].ToString()))
                            {
                                iloscGood++;
                                DateTime dataOd = Convert.ToDateTime(tabela[i]["GODZINA_ROZPOCZECIA"].ToString());
                                string godzOd = dataOd.Year.ToString() + "-" + dataOd.Month.ToString() + "-" + dataOd.Day.ToString() + " "
                                                + dataOd.Hour.ToString("00") + ":" + dataOd.Minute.ToString("00");

                                DateTime dataDo = Convert.ToDateTime(tabela[i]["GODZINA_ZAKONCZENIA"].ToString());
                                string godzDo = dataDo.Year.ToString() + "-" + dataDo.Month.ToString() + "-" + dataDo.Day.ToString() + " "
                                                + dataDo.Hour.ToString("00") + ":" + dataDo.Minute.ToString("00");

                                opis += "\\r\\Godziny: " + godzOd + " - " + godzDo + " Dzień wolny: ";
                                if (tabela[i]["DZIEN_WOLNY"].ToString() == "T")
                                {
                                    opis += "TAK";
                                }
                                else
                                {
                                    opis += "NIE";
                                }
                                opis += " Święto: ";
                                if (tabela[i]["SWIETO"].ToString() == "T")
                                {
                                    opis += "TAK";
                                }
                                else
                                {
                                    opis += "NIE";
                                }
                            }
                        }

                        // When rows exist but none may be deleted, the user gets an information
                        // message and the selection is dropped. The message hints that the month
                        // may be exported.
                        if (iloscGood == 0)
                        {
                            lblError.Text = Class.Wspolne.FormatKomunikat("Brak harmonogramów do usunięcia. (Miesiąc może być wyeksportowany)");
                            Session["H_HARM_PRZEDZIALY"] = null;
                            return;
                        }
                    }

                    // The text is placed inside a single-quoted confirm() call. Its pieces here
                    // are digits, fixed words and TAK/NIE, so it needs no TekstDoSkryptu escaping.
                    btnUsunHarmonogramConfirm.Attributes.Add("OnClick", "javascript:return confirm('" +
                                                                         opis +
                                                                         "')");

                    // The script calls the client function with the hidden button's ID; the three
                    // delete handlers share the "skrypt" key. When the user confirms, the button
                    // posts back and its Command handler performs the delete.
                    string script = "<script language=JavaScript>usunConfirmClick('btnUsunHarmonogramConfirm')</script>";
                    Type t = this.GetType();
                    this.ClientScript.RegisterStartupScript(t, "skrypt", script);
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania harmonogramów: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Second step: deletes all schedule entries in each stored range with operation DELETEALL.
        /// It collects the procedure's BLAD/DZIEN/KOMUNIKAT rows into a message, clears the ranges,
        /// redraws and shows any message in a message box.
        /// </summary>
        private void btnUsunHarmonogramConfirm_Click(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            DsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable tabela = new DsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable();

            // A postback with no stored ranges ends with an error and a redraw, so nothing is
            // deleted.
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak przedziału");
                Session["H_HARM_PRZEDZIALY"] = null;
                OdswiezKalendarz();
                return;
            }

            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika.");
                Session["H_HARM_PRZEDZIALY"] = null;
                OdswiezKalendarz();
                return;
            }

            Class.HarmPrzedzialy przedzialy = (Class.HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

            System.Data.SqlClient.SqlCommand cmdDel = new System.Data.SqlClient.SqlCommand();
            cmdDel.Connection = conn;
            cmdDel.CommandType = System.Data.CommandType.StoredProcedure;
            cmdDel.CommandText = "dbo.[HARM_HARMONOGRAM_BATCH]";
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime));
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime));
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));

            string result = "";

            // The operation and employee parameters are set once; only the date bounds change per
            // range.
            cmdDel.Parameters["@P_OPERACJA"].Value = "DELETEALL";
            cmdDel.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            string komunikat = "";

            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                cmdDel.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                cmdDel.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                // A new result table per range, so each pass reads only its own range's messages.
                System.Data.DataTable results = new System.Data.DataTable();
                DataMod.Data.GetTable(cmdDel, results, ref result);

                if (result != "")
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas usuwania harmonogramów: " + result);
                    Session["H_HARM_PRZEDZIALY"] = null;
                    OdswiezKalendarz();
                    return;
                }

                // The message is rebuilt per range, and the loop stops at the first range that
                // returns any row. For example, with three ranges where the second reports a
                // message, the third is not processed and only the second's messages are shown.
                komunikat = "";
                for (int ki = 0; ki < results.Rows.Count; ki++)
                {
                    if (results.Rows[ki]["BLAD"].ToString() == "T")
                    {
                        komunikat = komunikat + "<br /> Błąd: " + results.Rows[ki]["DZIEN"].ToString() + " - " + results.Rows[ki]["KOMUNIKAT"].ToString();
                    }
                    else
                    {
                        komunikat = komunikat + "<br /> Komunikat: " + results.Rows[ki]["DZIEN"].ToString() + " - " + results.Rows[ki]["KOMUNIKAT"].ToString();
                    }
                }

                if (komunikat != "")
                {
                    break;
                }
            }
            // The ranges are cleared before the redraw, so the grids are hidden afterwards.
            Session["H_HARM_PRZEDZIALY"] = null;
            OdswiezKalendarz();

            if (komunikat != "")
            {
                // The message box is built after OdswiezKalendarz because that method clears
                // msgboxpanel; doing it earlier would lose the box.
                Class.MessageBox msg = new Class.MessageBox();
                msg.SetTitle("Komunikat");
                //przygotowanie dla wyswietlania w oknie message boxa
                msg.SetMessage(komunikat);
                msg.SetOKButton("msg_button_class");
                msgboxpanel.InnerHtml = msg.ReturnObject();
                return;
            }
        }

        /// <summary>
        /// Same flow as btnDodaj_Click, but for absences: redraw, then if anything is picked store
        /// the ranges and go to the absence details page.
        /// </summary>
        protected void btnDodajAbsencje_Click(object sender, System.EventArgs e)
        {
            OdswiezKalendarz();

            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                Session["H_HARM_PRZEDZIALY"] = przedzialy;
                Response.Redirect("HarmAbsencjeSzczegoly.aspx?AKCJA=DODAJ");
            }
        }

        /// <summary>
        /// First step of deleting absences. It works like the schedule version, except that an
        /// empty result set gives a "no absences" message instead of a confirmation, and the
        /// absence type is escaped with TekstDoSkryptu because it is free text inside the script
        /// string.
        /// </summary>
        protected void btnUsunAbsencje_Click(object sender, System.EventArgs e)
        {
            // Nie wszystkie wiersze mają prawo być usunięte!!!
            DsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LISTDataTable tabela = new DsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LISTDataTable();

            OdswiezKalendarz();
            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                Session["H_HARM_PRZEDZIALY"] = przedzialy;

                // Pobranie wybranych absencji
                if (Session["H_HARM_PRACOWNIK"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                    Session["H_HARM_PRZEDZIALY"] = null;
                    return;
                }

                Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];
                {
                    System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
                    cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_ABSENCJE_LIST]";
                    cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdGet.Connection = conn;

                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

                    cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

                    string result = "";
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                        cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                        // The absence list is loaded one range at a time. An error drops the
                        // stored ranges so the confirm step cannot run on a stale selection.
                        DataMod.Data.GetTable(cmdGet, tabela, ref result, true);

                        if (result != "")
                        {
                            lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania absencji pracownika: " + result);
                            Session["H_HARM_PRZEDZIALY"] = null;
                            return;
                        }
                    }

                    string opis = "Czy na pewno chcesz usunąć absencje: ";

                    if (tabela.Rows.Count > 0)
                    {
                        int iloscGood = 0;
                        for (int i = 0; i < tabela.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(tabela[i]["USUWANIE"].ToString()))
                            {
                                iloscGood++;
                                DateTime dataOd = Convert.ToDateTime(tabela[i]["DATA_OD"].ToString());
                                string godzOd = dataOd.Year.ToString() + "-" + dataOd.Month.ToString() + "-" + dataOd.Day.ToString();

                                DateTime dataDo = Convert.ToDateTime(tabela[i]["DATA_DO"].ToString());
                                string godzDo = dataDo.Year.ToString() + "-" + dataDo.Month.ToString() + "-" + dataDo.Day.ToString();

                                // Each deletable absence adds a line with its start and end dates
                                // as year-month-day without zero padding, plus its escaped type.
                                opis += "\\r\\nOkres: " + godzOd + " - " + godzDo + " Rodziaj absencji: " + TekstDoSkryptu(tabela[i]["RODZAJ_ABSENCJI"].ToString());
                            }
                        }

                        if (iloscGood == 0)
                        {
                            lblError.Text = Class.Wspolne.FormatKomunikat("Bak absencji do usunięcia. (Miesiąc może być wyeksportowany)");
                            Session["H_HARM_PRZEDZIALY"] = null;
                            return;
                        }

                        btnUsunAbsencjeConfirm.Attributes.Add("OnClick", "javascript:return confirm('" + opis + "')");

                        string script = "<script language=JavaScript>usunConfirmClick('btnUsunAbsencjeConfirm')</script>";
                        Type t = this.GetType();
                        this.ClientScript.RegisterStartupScript(t, "skrypt", script);
                    }
                    else
                    {
                        lblError.Text = Class.Wspolne.FormatKomunikat("W wybranym okresie nie ma żadnych absencji.");
                        Session["H_HARM_PRZEDZIALY"] = null;
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Second step for absences. It loads the absences in the stored ranges again instead of
        /// relying on the first step's list. It then deletes each row whose USUWANIE is true, one
        /// by one by ID, through HARM_ABSENCJE_BATCH with DELETE, and stops at the first error.
        /// </summary>
        private void btnUsunAbsencjeConfirm_Click(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            DsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LISTDataTable tabela = new DsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LISTDataTable();

            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak przedziału");
                Session["H_HARM_PRZEDZIALY"] = null;
                return;
            }

            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika.");
                Session["H_HARM_PRZEDZIALY"] = null;
                return;
            }

            // Both session objects are known to be present here; the two checks above return
            // otherwise.
            Class.HarmPrzedzialy przedzialy = (Class.HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

            // Pobranie wybranych absencji
            System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
            cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_ABSENCJE_LIST]";
            cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
            cmdGet.Connection = conn;

            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

            cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            string result = "";
            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                // GetTable is called once per range into the same local table, and the deletes
                // then work from that table.
                DataMod.Data.GetTable(cmdGet, tabela, ref result, true);

                if (result != "")
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania absencji pracownika: " + result);
                    Session["H_HARM_PRZEDZIALY"] = null;
                    return;
                }
            }

            System.Data.SqlClient.SqlCommand cmdDel = new System.Data.SqlClient.SqlCommand();
            cmdDel.Connection = conn;
            cmdDel.CommandType = System.Data.CommandType.StoredProcedure;
            cmdDel.CommandText = "dbo.[HARM_ABSENCJE_BATCH]";
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
            cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI", System.Data.SqlDbType.UniqueIdentifier, 16));

            if (tabela.Rows.Count > 0)
            {
                for (int i = 0; i < tabela.Rows.Count; i++)
                {
                    // Rows not marked deletable are skipped without a message, so they stay even
                    // though they lie in the picked range.
                    if (!Convert.ToBoolean(tabela[i]["USUWANIE"].ToString()))
                    {
                        continue;
                    }

                    cmdDel.Parameters["@P_OPERACJA"].Value = "DELETE";
                    cmdDel.Parameters["@P_ID_ABSENCJI"].Value = tabela.Rows[i]["ID_ABSENCJI"];

                    // WykonajCommand reports failure through result. The first failure returns
                    // with the ranges cleared and no redraw, and rows deleted before it stay
                    // deleted.
                    DataMod.Data.WykonajCommand(cmdDel, ref result);

                    if (result != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas usuwania przedziału: " + result);
                        Session["H_HARM_PRZEDZIALY"] = null;
                        return;
                    }
                }
            }
            // After a full pass, the selection is cleared and the calendar is redrawn so the
            // deleted absences disappear from the day cells.
            Session["H_HARM_PRZEDZIALY"] = null;
            OdswiezKalendarz();
        }

        /// <summary>
        /// Same flow as the other add handlers: redraw, then store the picked ranges and redirect
        /// to the hour details page.
        /// </summary>
        protected void btnDodajGodziny_Click(object sender, System.EventArgs e)
        {
            OdswiezKalendarz();

            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                Session["H_HARM_PRZEDZIALY"] = przedzialy;
                Response.Redirect("HarmGodzinySzczegoly.aspx?AKCJA=DODAJ");
            }
        }

        /// <summary>
        /// First step of deleting hour entries. It mirrors the schedule version, and escapes the
        /// free-text KOD and NAZWA with TekstDoSkryptu for the confirm() string.
        /// </summary>
        protected void btnUsunGodziny_Click(object sender, System.EventArgs e)
        {
            // Nie wszystkie wiersze mają prawo być usunięte !!!
            DsHarmonogram.HARM_PRACOWNIK_GODZINY_LISTDataTable tabela = new DsHarmonogram.HARM_PRACOWNIK_GODZINY_LISTDataTable();

            OdswiezKalendarz();
            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                Session["H_HARM_PRZEDZIALY"] = przedzialy;

                // Pobranie wybranych godzin
                if (Session["H_HARM_PRACOWNIK"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                    Session["H_HARM_PRZEDZIALY"] = null;
                    return;
                }

                Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

                try
                {
                    System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
                    cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_GODZINY_LIST]";
                    cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdGet.Connection = conn;

                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

                    cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

                    string result = "";
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                        cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                        DataMod.Data.GetTable(cmdGet, tabela, ref result, true);

                        if (result != "")
                        {
                            lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania godzin pracownika: " + result);
                            return;
                        }
                    }

                    string opis = "Czy na pewno chcesz usunąć godziny: ";

                    if (tabela.Rows.Count > 0)
                    {
                        int iloscGood = 0;
                        for (int i = 0; i < tabela.Rows.Count; i++)
                        {
                            // Only rows with USUWANIE true count toward iloscGood and appear in
                            // the confirmation.
                            if (Convert.ToBoolean(tabela[i]["USUWANIE"].ToString()))
                            {
                                iloscGood++;
                                DateTime dataOd = Convert.ToDateTime(tabela[i]["DATA_OD"].ToString());
                                string godzOd = dataOd.Year.ToString() + "-" + dataOd.Month.ToString() + "-" + dataOd.Day.ToString() + " "
                                                + dataOd.Hour.ToString("00") + ":" + dataOd.Minute.ToString("00");

                                DateTime dataDo = Convert.ToDateTime(tabela[i]["DATA_DO"].ToString());
                                string godzDo = dataDo.Year.ToString() + "-" + dataDo.Month.ToString() + "-" + dataDo.Day.ToString() + " "
                                                + dataDo.Hour.ToString("00") + ":" + dataDo.Minute.ToString("00");

                                opis += "\\r\\nOkres: " + godzOd + " - " + godzDo + " Kod: " + TekstDoSkryptu(tabela[i]["KOD"].ToString()) +
                                        " Nazwa: " + TekstDoSkryptu(tabela[i]["NAZWA"].ToString());
                            }
                        }
                        if (iloscGood == 0)
                        {
                            lblError.Text = Class.Wspolne.FormatKomunikat("Brak godzin do usunięcia. (Miesiąc może być wyeksportowany)");
                            Session["H_HARM_PRZEDZIALY"] = null;
                            return;
                        }
                    }

                    // The confirmation is attached even when the range holds no hour entries at
                    // all, in which case the text holds only the opening question.
                    btnUsunGodzinyConfirm.Attributes.Add("OnClick", "javascript:return confirm('" + opis + "')");

                    string script = "<script language=JavaScript>usunConfirmClick('btnUsunGodzinyConfirm')</script>";
                    Type t = this.GetType();
                    this.ClientScript.RegisterStartupScript(t, "skrypt", script);
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania harmonogramów: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Second step for hours: loads the entries in the stored ranges again, then deletes each
        /// deletable one by ID through HARM_GODZINY_BATCH with DELETE, stopping at the first error.
        /// </summary>
        private void btnUsunGodzinyConfirm_Click(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            DsHarmonogram.HARM_PRACOWNIK_GODZINY_LISTDataTable tabela = new DsHarmonogram.HARM_PRACOWNIK_GODZINY_LISTDataTable();

            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak przedziału");
                Session["H_HARM_PRZEDZIALY"] = null;
                return;
            }

            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika.");
                Session["H_HARM_PRZEDZIALY"] = null;
                return;
            }

            Class.HarmPrzedzialy przedzialy = (Class.HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

            // Pobranie wybranych godzin
            System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
            cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_GODZINY_LIST]";
            cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
            cmdGet.Connection = conn;

            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

            cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            string result = "";
            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                DataMod.Data.GetTable(cmdGet, tabela, ref result, true);

                if (result != "")
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania godzin pracownika: " + result);
                    return;
                }
            }

            {
                // The delete command is built once, and only its operation and ID parameters
                // change per row.
                System.Data.SqlClient.SqlCommand cmdDel = new System.Data.SqlClient.SqlCommand();
                cmdDel.Connection = conn;
                cmdDel.CommandType = System.Data.CommandType.StoredProcedure;
                cmdDel.CommandText = "dbo.[HARM_GODZINY_BATCH]";
                cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
                cmdDel.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_GODZINY", System.Data.SqlDbType.UniqueIdentifier, 16));

                if (tabela.Rows.Count > 0)
                {
                    for (int i = 0; i < tabela.Rows.Count; i++)
                    {
                        if (!Convert.ToBoolean(tabela[i]["USUWANIE"].ToString()))
                        {
                            continue;
                        }

                        cmdDel.Parameters["@P_OPERACJA"].Value = "DELETE";
                        cmdDel.Parameters["@P_ID_GODZINY"].Value = tabela.Rows[i]["ID_GODZINY"];

                        DataMod.Data.WykonajCommand(cmdDel, ref result);

                        if (result != "")
                        {
                            lblError.Text = Class.Wspolne.FormatError("Błąd podczas usuwania godzin: " + result);
                            Session["H_HARM_PRZEDZIALY"] = null;
                            return;
                        }
                    }
                }
            }
            // This is reached only when every deletable entry was removed; the calendar is then
            // redrawn without the stored ranges.
            Session["H_HARM_PRZEDZIALY"] = null;
            OdswiezKalendarz();
        }

        protected void btnPokazSzczegoly_Click(object sender, System.EventArgs e)
        {
            // Stays empty when nothing is picked, so the details area is then cleared.
            string wynik = "";

            Class.HarmPrzedzialy przedzialy = ZwrocWybranePrzedialy();
            if (przedzialy != null && przedzialy.ListaPrzedzialow != null && przedzialy.ListaPrzedzialow.Length != 0)
            {
                // Storing the ranges makes the OdswiezKalendarz call below load and show all three
                // grids for them.
                Session["H_HARM_PRZEDZIALY"] = przedzialy;
                // Wyświetlanie informacji
                wynik = "<br />Szczegóły dla okresów:<br />";

                for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                {
                    // Three ranges per line: a break goes before the 4th, 7th and later multiples,
                    // and each range shows as (yyyy-MM-dd - yyyy-MM-dd).
                    if (i % 3 == 0 && i != 0)
                    {
                        wynik += "<br />";
                    }
                    wynik += "(" + przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyy-MM-dd") + " - " +
                        przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyy-MM-dd") + ")";
                }
            }

            // The redraw comes before the text is set because the grid refreshes clear
            // divSzczegolyInfo when ranges are stored; setting it earlier would lose it.
            OdswiezKalendarz();

            divSzczegolyInfo.InnerHtml = wynik;
        }

        /// <summary>
        /// The button's client handler opens the record card. This postback, when it happens, only
        /// redraws the calendar.
        /// </summary>
        protected void btnKartaEwidencji_Click(object sender, System.EventArgs e)
        {
            OdswiezKalendarz();
        }

        protected void btnKartaEwidencjiZbiorczo_Click(object sender, System.EventArgs e)
        {
            if (Session["H_HARM_AKTUALNY_MIESIAC"] != null)
            {
                DateTime miesiac = (DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];

                // Redirects to the bulk employee selection page for the shown month. The ZRODLO
                // value tells that page which button started it.
                Response.Redirect("HarmRealizujZbiorczoPracownicyWybierz.aspx?ROK=" + miesiac.Year.ToString() + "&MIESIAC=" + miesiac.Month.ToString() + "&ZRODLO=" + "btnKartaEwidencjiZbiorczo");
            }
        }

        protected void btnExportuj_Click(object sender, System.EventArgs e)
        {
            if (Session["H_HARM_AKTUALNY_MIESIAC"] != null)
            {
                DateTime miesiac = (DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];

                // This handler runs only when the client handler did not cancel, that is, when
                // OdswiezKalendarz found the month checked and not yet exported.
                Response.Redirect("HarmRealizuj.aspx?ROK=" + miesiac.Year.ToString() + "&MIESIAC=" + miesiac.Month.ToString());
            }
        }

        protected void btnExportujZbiorczo_Click(object sender, System.EventArgs e)
        {
            if (Session["H_HARM_AKTUALNY_MIESIAC"] != null)
            {
                DateTime miesiac = (DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];

                Response.Redirect("HarmRealizujZbiorczoPracownicyWybierz.aspx?ROK=" + miesiac.Year.ToString() + "&MIESIAC=" + miesiac.Month.ToString());
            }
        }

        /// <summary>
        /// Runs the HARM_SPRAWDZ check for the shown month. It then redraws, so any flag changes
        /// appear, and lists the returned errors and notices in a message box.
        /// </summary>
        protected void btnSprawdz_Click(object sender, System.EventArgs e)
        {
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                OdswiezKalendarz();
                return;
            }

            Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];

            string nastepny = Request.Params.Get("__NASTEPNY");
            int doNastepnego = 0;

            if (Request.Params.Get("__NASTEPNY") != null && Request.Params.Get("__NASTEPNY") != "")
            {
                try
                {
                    doNastepnego = Convert.ToInt32(nastepny);
                }
                catch (System.Exception)
                {
                    doNastepnego = 0;
                }
            }

            DateTime aktualnyMiesiac = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            //sprawdzenie czy nie jest przeskakiwany miesiąc i ustawianie
            if (Session["H_HARM_AKTUALNY_MIESIAC"] != null)
            {
                aktualnyMiesiac = (DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];
                aktualnyMiesiac = aktualnyMiesiac.AddMonths(doNastepnego);
            }

            //odświezenie kalendarza 
            Session["H_HARM_AKTUALNY_MIESIAC"] = aktualnyMiesiac;

            System.Data.SqlClient.SqlCommand CustomersCmd = new System.Data.SqlClient.SqlCommand();
            CustomersCmd.CommandText = "dbo.[HARM_SPRAWDZ]";
            CustomersCmd.CommandType = System.Data.CommandType.StoredProcedure;
            CustomersCmd.Connection = conn;

            CustomersCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4,
                System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)),
                "", System.Data.DataRowVersion.Current, null));
            CustomersCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            CustomersCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime));
            CustomersCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime));

            CustomersCmd.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            pracownik.ID_PRACOWNIKA.ToString();
            // The check covers the whole shown month, from day 1 to the last day computed as next
            // month's first minus one.
            CustomersCmd.Parameters["@P_DATA_OD"].Value = new System.DateTime(aktualnyMiesiac.Year, aktualnyMiesiac.Month, 1);
            CustomersCmd.Parameters["@P_DATA_DO"].Value = new System.DateTime(aktualnyMiesiac.Year, aktualnyMiesiac.Month, 1).AddMonths(1).AddDays(-1);

            string result = "";
            DataTable wiad = new DataTable("SPRAWDZ_KOMUNIKATY");
            DataMod.Data.GetTable(CustomersCmd, wiad, ref result);
            if (result != "")
            {
                this.lblError.Text = Class.Wspolne.FormatError("Błąd podczas sprawdzania: " + result);
                OdswiezKalendarz();
                return;
            }

            // Odswiezenie kalendarza
            OdswiezKalendarz();

            // Rows with BLAD "T" are listed as errors and all others as notices, each as "DZIEN -
            // KOMUNIKAT" on its own line.
            string komunikat = "";
            for (int i = 0; i < wiad.Rows.Count; i++)
            {
                if (wiad.Rows[i]["BLAD"].ToString() == "T")
                {
                    komunikat = komunikat + "<br /> Błąd: " + wiad.Rows[i]["DZIEN"].ToString() + " - " + wiad.Rows[i]["KOMUNIKAT"].ToString();
                }
                else
                {
                    komunikat = komunikat + "<br /> Komunikat: " + wiad.Rows[i]["DZIEN"].ToString() + " - " + wiad.Rows[i]["KOMUNIKAT"].ToString();
                }
            }
            // The box is set after the redraw above, because OdswiezKalendarz clears msgboxpanel.
            if (komunikat != "")
            {
                Class.MessageBox msg = new Class.MessageBox();
                msg.SetTitle("Komunikat");
                //przygotowanie dla wyswietlania w oknie message boxa
                msg.SetMessage(komunikat);
                msg.SetOKButton("msg_button_class");
                msgboxpanel.InnerHtml = msg.ReturnObject();
            }
        }

        /// <summary>
        /// The second argument ends the response straight after the redirect, so nothing else runs
        /// for this request.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("HarmPracownicy.aspx", true);
        }

        //Przenoszenie wybranych komórek kalendarza na przedziały dat
        private Class.HarmPrzedzialy ZwrocWybranePrzedialy()
        {
            // __WYBRANE holds the picked cell IDs separated by "|". With no value, null is
            // returned, and every caller then treats it as "nothing picked".
            string wynik = Request.Params.Get("__WYBRANE");

            if (wynik == null || wynik == "")
            {
                return null;
            }

            Class.HarmPrzedzialy przedzialy = new Class.HarmPrzedzialy();

            string[] przedzialyTab = wynik.Split('|');

            for (int i = 0; i < przedzialyTab.Length; i++)
            {
                try
                {
                    // The parsing relies on the cell ID layout set in DodajMiesiac: the year at
                    // index 4 (four digits), the month at index 9 (two digits), and the day from
                    // index 14.
                    int rokDay = Convert.ToInt32(przedzialyTab[i].Substring(4, 4));
                    int miesiacDay = Convert.ToInt32(przedzialyTab[i].Substring(9, 2));
                    int dzienDay;
                    // IDs of 16 or more characters have a two-digit day. For example, …ctl17 gives
                    // 17, while …ctl7 is 15 characters long and gives 7.
                    if (przedzialyTab[i].Length >= 16)
                    {
                        dzienDay = Convert.ToInt32(przedzialyTab[i].Substring(14, 2));
                    }
                    else
                    {
                        dzienDay = Convert.ToInt32(przedzialyTab[i].Substring(14, 1));
                    }
                    DateTime data = new DateTime(rokDay, miesiacDay, dzienDay);
                    string errInfo = "";
                    // Each day goes to HarmPrzedzialy.Add. A refusal shows its error text, but
                    // parsing continues with the next ID.
                    if (!przedzialy.Add(data, ref errInfo))
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas dodawania przedziału: " + errInfo);
                    }
                }
                catch (System.Exception)
                {
                    // Any unparsable piece, such as an ID with a different layout, aborts the
                    // whole selection. Null is returned and the callers do nothing.
                    lblError.Text = Class.Wspolne.FormatError("Bląd odczytu daty: " + przedzialyTab[i]);
                    return null;
                }

            }

            return przedzialy;
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so the connection, dataset and views
            // exist before Page_Load and the event handlers use them.
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the connection and typed dataset and sets the dataset's locale to en-US. It also
        /// binds each DataView to its dataset table. The BeginInit/EndInit calls bracket the setup
        /// so the components treat it as one initialisation.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsHarmonogram = new DsHarmonogram();
            this.dvGodziny = new System.Data.DataView();
            this.dvHarmonogram = new System.Data.DataView();
            this.dvAbsencje = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvGodziny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvHarmonogram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAbsencje)).BeginInit();
            // 
            // dsHarmonogram
            // 
            this.dsHarmonogram.DataSetName = "DsHarmonogram";
            this.dsHarmonogram.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvGodziny
            // 
            this.dvGodziny.Table = this.dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST;
            // 
            // dvHarmonogram
            // 
            this.dvHarmonogram.Table = this.dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST;
            // 
            // dvAbsencje
            // 
            this.dvAbsencje.Table = this.dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvGodziny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvHarmonogram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAbsencje)).EndInit();

        }

        protected void ddlMiesiace_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The posted dropdown value is already applied, so the redraw uses the new month
            // count. The value is then stored so Page_Load can restore it on a later fresh visit.
            OdswiezKalendarz();
            if (Session["H_HARM_LICZBA_MIESIECY"] != null)
            {
                Session["H_HARM_LICZBA_MIESIECY"] = ddlMiesiace.SelectedValue.ToString();
            }
            else
            {
                Session.Add("H_HARM_LICZBA_MIESIECY", ddlMiesiace.SelectedValue.ToString());
            }

        }

        /// <summary>
        /// Only a redraw is needed: OdswiezKalendarz and DodajMiesiac read the checkbox to show or
        /// hide the planned figures.
        /// </summary>
        protected void cbPokazPlanowane_CheckedChanged(object sender, System.EventArgs e)
        {
            OdswiezKalendarz();
        }


        //HARMONOGRAM
        private string SortingColHarmonogram
        {
            get
            {
                // The sort column for the schedule grid is kept in ViewState across postbacks. It
                // defaults to GODZINA_ROZPOCZECIA, and the column and direction are joined as
                // "COLUMN DIR" for DataView.Sort.
                if (ViewState["SortingColHarmonogram"] != null)
                {
                    return ViewState["SortingColHarmonogram"].ToString();
                }
                else
                {
                    return "GODZINA_ROZPOCZECIA";
                }
            }

            set
            {
                ViewState["SortingColHarmonogram"] = value;
            }
        }

        /// <summary>
        /// Sort direction for the schedule grid, "ASC" unless ViewState says otherwise. The sort
        /// handler only ever stores "ASC" or "DESC".
        /// </summary>
        public string SortingDirHarmonogram
        {
            get
            {
                if (ViewState["SortingDirHarmonogram"] != null)
                {
                    return ViewState["SortingDirHarmonogram"].ToString();
                }
                else
                {
                    return "ASC";
                }
            }
            set
            {
                ViewState["SortingDirHarmonogram"] = value;
            }
        }

        // ABSENCJE


        private string SortingColAbsencje
        {
            get
            {
                // The absence grid sorts by DATA_OD until a header click changes it.
                if (ViewState["SortingColAbsencje"] != null)
                {
                    return ViewState["SortingColAbsencje"].ToString();
                }
                else
                {
                    return "DATA_OD";
                }
            }
            set
            {
                ViewState["SortingColAbsencje"] = value;
            }
        }
        /// <summary>
        /// The absence sort direction also lives in ViewState and defaults to "ASC".
        /// </summary>
        public string SortingDirAbsencje
        {
            get
            {
                if (ViewState["SortingDirAbsencje"] != null)
                {
                    return ViewState["SortingDirAbsencje"].ToString();
                }
                else
                {
                    return "ASC";
                }
            }
            set
            {
                ViewState["SortingDirAbsencje"] = value;
            }
        }

        // GODZINY
        private string SortingColGodziny
        {
            get
            {
                // The hour grid sorts by DATA_OD until a header click changes it.
                if (ViewState["SortingColGodziny"] != null)
                {
                    return ViewState["SortingColGodziny"].ToString();
                }
                else
                {
                    return "DATA_OD";
                }
            }
            set
            {
                ViewState["SortingColGodziny"] = value;
            }
        }
        /// <summary>
        /// Hour sort direction, "ASC" by default and toggled by dgGodziny_SortCommand.
        /// </summary>
        public string SortingDirGodziny
        {
            get
            {
                if (ViewState["SortingDirGodziny"] != null)
                {
                    return ViewState["SortingDirGodziny"].ToString();
                }
                else
                {
                    return "ASC";
                }
            }
            set
            {
                ViewState["SortingDirGodziny"] = value;
            }

        }

        //GODZINY - metody
        private void OdswiezGodziny()
        {

            // The hour grid refresh stops with an error when no employee is in the session, so the
            // grid keeps its earlier binding.
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }

            // The table is emptied first, because DodajMiesiac filled it with calendar-month rows.
            // With no stored ranges it stays empty and the grid is hidden.
            dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows.Clear();
            if (Session["H_HARM_PRZEDZIALY"] != null)
            {
                Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];
                Class.HarmPrzedzialy przedzialy = (Class.HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

                try
                {
                    System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
                    cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_GODZINY_LIST]";
                    cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdGet.Connection = conn;

                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

                    cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

                    string result = "";
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                        cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                        // GetTable is called once per range into the grid table. An error message
                        // stops the loop, and the grid is then bound with the rows loaded so far.
                        DataMod.Data.GetTable(cmdGet, dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST, ref result, true);

                        if (result != "")
                        {
                            lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania godzin pracownika: " + result);
                            return;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania godzin: " + ex.ToString());
                }

                // With ranges stored, the header is shown and the details text is cleared.
                // Handlers that show details set it after this runs.
                lblNaglowekGodziny.Visible = true;
                divSzczegolyInfo.InnerHtml = "";
            }
            else
            {
                lblNaglowekGodziny.Visible = false;
            }

            try
            {
                // The sort string is built from the two ViewState properties, for example "DATA_OD
                // DESC". An unknown column name would throw here and be reported by the catch.
                dvGodziny.Sort = SortingColGodziny + " " + SortingDirGodziny;
                dgGodziny.DataSource = dvGodziny;
                dgGodziny.DataBind();

                // The header shows the row count, for example "Godziny (5)", and the grid is
                // hidden when there are no rows.
                lblNaglowekGodziny.Text = "Godziny (" + dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows.Count.ToString() + ")";

                if (dsHarmonogram.HARM_PRACOWNIK_GODZINY_LIST.Rows.Count <= 0)
                {
                    dgGodziny.Visible = false;
                }
                else
                {
                    dgGodziny.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania godzin: " + ex.ToString());
            }
        }

        protected void dgGodziny_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Ustawienie danych w sesji i przejście do edycji (potwierdzenia usuwania)
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                // The clicked row's cells are wrapped in a GodzinyRow and stored in the session
                // for the details page. The command name picks the action sent to it, and only
                // data rows (item, alternating, selected) are handled.
                Session["H_GODZ_ROW"] = new Class.Harmonogram.GodzinyRow(e.Item.Cells);

                if (e.CommandName == "UPDATE")
                {
                    Response.Redirect("HarmGodzinySzczegoly.aspx?AKCJA=EDYTUJ");
                }
                else if (e.CommandName == "DELETE")
                {
                    Response.Redirect("HarmGodzinySzczegoly.aspx?AKCJA=USUN");
                }
                else if (e.CommandName == "VIEW")
                {
                    Response.Redirect("HarmGodzinySzczegoly.aspx?AKCJA=PRZEGLADAJ");
                }
            }
        }

        protected void dgGodziny_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // A header click on a new column sorts ascending, and a repeated click flips the
            // direction. For example, DATA_OD ASC becomes DATA_OD DESC, and a click on KOD then
            // gives KOD ASC.
            if (e.SortExpression != SortingColGodziny)
            {
                SortingColGodziny = e.SortExpression;
                SortingDirGodziny = "ASC";
            }
            else if (SortingDirGodziny == "ASC")
            {
                SortingDirGodziny = "DESC";
            }
            else
            {
                SortingDirGodziny = "ASC";
            }
            dgGodziny.SelectedIndex = -1;

            ZaznaczKolumneGodziny();

            // The hour grid rebuilds the whole page via OdswiezKalendarz, which also rebinds this
            // grid through OdswiezGodziny.
            OdswiezKalendarz();
        }

        /// <summary>
        /// Gives the sorted column a silver background and resets every other column, so exactly
        /// the columns whose SortExpression matches the current sort column are highlighted.
        /// </summary>
        private void ZaznaczKolumneGodziny()
        {
            for (int i = 0; i < dgGodziny.Columns.Count; i++)
            {
                if (dgGodziny.Columns[i].SortExpression == SortingColGodziny)
                {
                    dgGodziny.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgGodziny.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        //ABSENCJE - metody
        private void OdswiezAbsencje()
        {
            // Refreshes the absence grid. Unlike the hour and schedule grids, it sends all picked
            // ranges in one call as an XML document instead of one call per range.
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }

            // The table is emptied first because DodajMiesiac filled it with the calendar month's
            // absences.
            dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows.Clear();
            if (Session["H_HARM_PRZEDZIALY"] != null)
            {
                Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];
                Class.HarmPrzedzialy przedzialy = (Class.HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

                // Lista przedziałów
                System.Data.DataSet parametryXML = new System.Data.DataSet("Ds");
                // Builds a DataSet "Ds" with table PARAMETRY holding DATA_OD and DATA_DO as
                // yyyyMMdd text. GetXml turns it into elements such as
                // <Ds><PARAMETRY><DATA_OD>…</DATA_OD>…</PARAMETRY></Ds>, one PARAMETRY element per
                // range.
                System.Data.DataTable parametryTabela = new System.Data.DataTable("PARAMETRY");
                System.Data.DataColumn parametryColumn_1 = new System.Data.DataColumn("DATA_OD", typeof(System.String));
                System.Data.DataColumn parametryColumn_2 = new System.Data.DataColumn("DATA_DO", typeof(System.String));

                parametryTabela.Columns.AddRange(new DataColumn[] { parametryColumn_1, parametryColumn_2 });
                parametryXML.Tables.Add(parametryTabela);

                try
                {
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        DataRow wiersz = parametryTabela.NewRow();
                        wiersz["DATA_OD"] = przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyyMMdd");
                        wiersz["DATA_DO"] = przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyyMMdd");
                        parametryTabela.Rows.Add(wiersz);
                    }
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas budowania przedziałów przy odświeżaniu absencji: " + ex.ToString());
                }

                try
                {
                    System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
                    cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_ABSENCJE_LIST]";
                    cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdGet.Connection = conn;

                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRZEDZIALY_XML", System.Data.SqlDbType.Text));

                    cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
                    // The whole range list goes into @P_PRZEDZIALY_XML as text, so the procedure
                    // reads every range in one call.
                    cmdGet.Parameters["@P_PRZEDZIALY_XML"].Value = parametryXML.GetXml();

                    string result = "";

                    DataMod.Data.GetTable(cmdGet, dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST, ref result, true);

                    if (result != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania absencji pracownika: " + result);
                        return;
                    }
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania absencji: " + ex.ToString());
                }

                lblNaglowekAbsencje.Visible = true;
                divSzczegolyInfo.InnerHtml = "";
            }
            else
            {
                lblNaglowekAbsencje.Visible = false;
            }

            try
            {
                // Only the sort is set here before DataBind; the grid's data source is not
                // assigned in this method.
                dvAbsencje.Sort = SortingColAbsencje + " " + SortingDirAbsencje;
                dgAbsencje.DataBind();

                lblNaglowekAbsencje.Text = "Absencje (" + dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows.Count.ToString() + ")";

                if (dsHarmonogram.HARM_PRACOWNIK_ABSENCJE_LIST.Rows.Count <= 0)
                {
                    dgAbsencje.Visible = false;
                }
                else
                {
                    dgAbsencje.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas bindowania absencji: " + ex.ToString());
            }
        }

        /// <summary>
        /// Stores the clicked absence row in the session as an AbsencjeRow and redirects to the
        /// absence details page with the action given by the command name.
        /// </summary>
        protected void dgAbsencje_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Ustawienie danych w sesji i przejście do edycji (potwierdzenia usuwania)
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                Session["H_ABS_ROW"] = new Class.Harmonogram.AbsencjeRow(e.Item.Cells);

                if (e.CommandName == "UPDATE")
                {
                    Response.Redirect("HarmAbsencjeSzczegoly.aspx?AKCJA=EDYTUJ");
                }
                else if (e.CommandName == "DELETE")
                {
                    Response.Redirect("HarmAbsencjeSzczegoly.aspx?AKCJA=USUN");
                }
                else if (e.CommandName == "VIEW")
                {
                    Response.Redirect("HarmAbsencjeSzczegoly.aspx?AKCJA=PRZEGLADAJ");
                }
            }
        }

        /// <summary>
        /// Same toggle as the hour grid, but it rebinds only the absence grid via OdswiezAbsencje.
        /// </summary>
        protected void dgAbsencje_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingColAbsencje)
            {
                SortingColAbsencje = e.SortExpression;
                SortingDirAbsencje = "ASC";
            }
            else if (SortingDirAbsencje == "ASC")
            {
                SortingDirAbsencje = "DESC";
            }
            else
            {
                SortingDirAbsencje = "ASC";
            }
            dgAbsencje.SelectedIndex = -1;

            ZaznaczKolumneAbsencje();

            OdswiezAbsencje();
        }

        /// <summary>
        /// Highlights the sorted absence column in silver and clears the background of every other
        /// column.
        /// </summary>
        private void ZaznaczKolumneAbsencje()
        {
            for (int i = 0; i < dgAbsencje.Columns.Count; i++)
            {
                if (dgAbsencje.Columns[i].SortExpression == SortingColAbsencje)
                {
                    dgAbsencje.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgAbsencje.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        //HARMONOGRAM - metody
        private void OdswiezHarmonogram()
        {
            // Refreshes the schedule grid the same way as the hour grid, querying once per picked
            // range.
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Brak ID pracownika");
                return;
            }

            // Cleared first so rows from an earlier binding do not remain when no ranges are
            // stored.
            dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST.Rows.Clear();
            if (Session["H_HARM_PRZEDZIALY"] != null)
            {
                Class.HarmPracownik pracownik = (Class.HarmPracownik)Session["H_HARM_PRACOWNIK"];
                Class.HarmPrzedzialy przedzialy = (Class.HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];

                try
                {
                    System.Data.SqlClient.SqlCommand cmdGet = new System.Data.SqlClient.SqlCommand();
                    cmdGet.CommandText = "dbo.[HARM_PRACOWNIK_HARMONOGRAM_LIST]";
                    cmdGet.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdGet.Connection = conn;

                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
                    cmdGet.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

                    cmdGet.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

                    string result = "";
                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        cmdGet.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                        cmdGet.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                        // GetTable is called once per range into the grid's table. An error stops
                        // at that range and the grid is bound with what was loaded.
                        DataMod.Data.GetTable(cmdGet, dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST, ref result, true);

                        if (result != "")
                        {
                            lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania harmonogramu pracownika: " + result);
                            return;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania harmonogramu: " + ex.ToString());
                }

                lblNaglowekHarmonogram.Visible = true;
                divSzczegolyInfo.InnerHtml = "";
            }
            else
            {
                lblNaglowekHarmonogram.Visible = false;
            }

            try
            {
                // Sorts by the ViewState column and direction, for example "GODZINA_ROZPOCZECIA
                // ASC", before DataBind.
                dvHarmonogram.Sort = SortingColHarmonogram + " " + SortingDirHarmonogram;
                dgHarmonogram.DataBind();

                lblNaglowekHarmonogram.Text = "Harmonogram (" + dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST.Rows.Count.ToString() + ")";

                if (dsHarmonogram.HARM_PRACOWNIK_HARMONOGRAM_LIST.Rows.Count <= 0)
                {
                    dgHarmonogram.Visible = false;
                }
                else
                {
                    dgHarmonogram.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas bindowania harmonogramów: " + ex.ToString());
            }
        }

        /// <summary>
        /// Stores the clicked schedule row in the session as a HarmonogramRow and redirects to the
        /// schedule details page with the action given by the command name.
        /// </summary>
        protected void dgHarmonogram_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Ustawienie danych w sesji i przejście do edycji (potwierdzenia usuwania)
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                Session["H_HARM_ROW"] = new Class.Harmonogram.HarmonogramRow(e.Item.Cells);

                if (e.CommandName == "UPDATE")
                {
                    Response.Redirect("HarmHarmonogramSzczegoly.aspx?AKCJA=EDYTUJ");
                }
                else if (e.CommandName == "DELETE")
                {
                    Response.Redirect("HarmHarmonogramSzczegoly.aspx?AKCJA=USUN");
                }
                else if (e.CommandName == "VIEW")
                {
                    Response.Redirect("HarmHarmonogramSzczegoly.aspx?AKCJA=PRZEGLADAJ");
                }
            }
        }

        /// <summary>
        /// New column sorts ascending and a repeated click flips the direction; only the schedule
        /// grid is then rebound.
        /// </summary>
        protected void dgHarmonogram_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingColHarmonogram)
            {
                SortingColHarmonogram = e.SortExpression;
                SortingDirHarmonogram = "ASC";
            }
            else if (SortingDirHarmonogram == "ASC")
            {
                SortingDirHarmonogram = "DESC";
            }
            else
            {
                SortingDirHarmonogram = "ASC";
            }
            dgHarmonogram.SelectedIndex = -1;

            ZaznaczKolumneHarmonogram();

            OdswiezHarmonogram();
        }

        /// <summary>
        /// Highlights the schedule grid column that matches the current sort column and clears the
        /// background of all others.
        /// </summary>
        private void ZaznaczKolumneHarmonogram()
        {
            for (int i = 0; i < dgHarmonogram.Columns.Count; i++)
            {
                if (dgHarmonogram.Columns[i].SortExpression == SortingColHarmonogram)
                {
                    dgHarmonogram.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgHarmonogram.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }
    }
}
