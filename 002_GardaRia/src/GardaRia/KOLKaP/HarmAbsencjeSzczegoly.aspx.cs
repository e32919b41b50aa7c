/*
 * Runs a web form that adds, edits, deletes or shows an employee's absence intervals together with
 * their sick-leave certificate fields. State travels in session: H_HARM_PRZEDZIALY holds intervals
 * to add, H_HARM_PRACOWNIK the employee, H_ABS_ROW an existing absence, H_ABS_ZWL absence-type IDs
 * and H_ABS_POMIMO conflict days. Page_Load picks the mode from the AKCJA request value, fills the
 * form and binds the type list. Adding or editing first runs HARM_ABSENCJE_SPRAWDZ; with no
 * conflicts it writes through HARM_ABSENCJE_BATCH at once, otherwise a second 'Pomimo' button
 * writes with the conflict days attached. A successful write clears session keys and redirects to
 * HarmHarmonogram.aspx.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// The protected control fields are bound by the Web Forms runtime to the page's controls of
    /// the same ID. dsHarmonogram and conn are created in InitializeComponent instead, which OnInit
    /// runs before any load or click handler.
    /// </summary>
    public class HarmAbsencjeSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Typed DataSet whose S_ABSENCJI_LIST table OdswiezAbsencje refills from the database and
        /// extends with extra rows before rebinding ddlAbsencje.
        /// </summary>
        protected DsHarmonogram dsHarmonogram;
        /// <summary>
        /// Created without a connection string in InitializeComponent. Page_Load copies the string
        /// from session on every request, and every stored procedure call on this page goes through
        /// this one object.
        /// </summary>
        protected SqlConnection conn;
        protected HtmlForm Form1;
        /// <summary>
        /// Shows messages formatted by Wspolne.FormatError. Several methods write here, and the
        /// last write in a request is the one displayed.
        /// </summary>
        protected Label lblError;
        /// <summary>
        /// Receives the HTML summary of the interval or intervals being handled, built in Page_Load
        /// on the first request.
        /// </summary>
        protected Label lblPrzedzialy;
        /// <summary>
        /// Item values are absence-type IDs as Guid strings. The Guid.Empty entry labelled
        /// '-Wybierz-' counts as no selection everywhere in this page.
        /// </summary>
        protected DropDownList ddlAbsencje;
        protected DropDownList ddlSwiadczeniaPrzerwy;
        protected Button btnPowrot;
        /// <summary>
        /// Shown only when the selected absence type is in the H_ABS_ZWL list (see
        /// UstawZwolnienie). Its click runs the client script PokazUkryjZwolnienie, whose return
        /// value decides whether a postback follows.
        /// </summary>
        protected Button btnZwolnienie;
        protected Button btnZapisz;
        protected Button btnDodaj;
        /// <summary>
        /// Stays hidden until a check reports conflicts and none of them is a blocking alert. Its
        /// click writes without repeating the check.
        /// </summary>
        protected Button btnDodajPomimo;
        protected Button btnZapiszPomimo;
        protected Button btnUsun;
        /// <summary>
        /// Receives the HTML block of messages from the check procedures or from failed inserts,
        /// wrapped in an error frame.
        /// </summary>
        protected Label lblWynik;
        protected TextBox tbSeria;
        protected TextBox tbNumer;
        protected TextBox tbPesel;
        protected TextBox tbImie;
        protected TextBox tbNazwisko;
        protected DropDownList ddlZwlUbezpieczony;
        protected DropDownList ddlZwlInnyNumer;
        protected TextBox tbNip;
        protected TextBox tbNiezdolnoscOd;
        protected TextBox tbNiezdolnoscDo;
        protected TextBox tbNiezdolnosc;
        protected TextBox tbPobytWSzpitalu;
        protected TextBox tbDataUrodzenia;
        protected DropDownList ddlZwlWskazaniaLekarskie;
        protected TextBox tbWskazania2;
        protected TextBox tbWskazania3;
        protected TextBox tbWskazania4;
        protected TextBox tbWskazania5;
        protected TextBox tbNumerStatystycznyChoroby;
        protected DropDownList ddlZwlKodPokrewienstwa;
        protected TextBox tbDataUrodzeniOsobyPodOpieka;
        protected TextBox tbImieLek;
        protected TextBox tbNazwiskoLek;
        protected TextBox tbIdentyfikatorLek;
        protected TextBox tbDataWystawienia;
        protected TextBox tbNipZOZ;
        protected Button btnUkryjZwolnienie;

        /// <summary>
        /// The page object is rebuilt on each request, so the connection string must be restored
        /// before any handler touches the database. Form filling and button setup happen only on
        /// the first, non-postback request; after that, control values survive through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //nie potrzeba weryfikować uprawnienia, bo obejrzeć tylko harmonogram można za pomocą HarmHarmonogram.aspx
            //ewentualne zmiany mogą być albo w danych harmonogramu (wtedy odświeży) albo do ustawień
            if (Session["CONNECTION_STRING"] != null)
            {
                //getConnectionStr
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else//wywalamy z błędem
            {
                // Without a connection string nothing below can reach the database. The page
                // therefore writes only the Wspolne.noSession text and skips all setup.
                Response.Write(Wspolne.noSession);
                return;
            }
            //ustawienia startowe
            if (!IsPostBack)
            {
                // Adding takes priority. When intervals are waiting in session and AKCJA is DODAJ,
                // this branch runs even if an H_ABS_ROW is also present.
                if (Session["H_HARM_PRZEDZIALY"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "DODAJ")
                {
                    //dodawanie wielu - z listy wybrać przedziały
                    //przepisać do lblPrzedziały
                    //pobrać dane pracownika
                    HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
                    // Accumulates one HTML line per interval for lblPrzedzialy.
                    String przedzialyTxt = "";

                    for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
                    {
                        String slowoDni = "dni";
                        // Only a count of exactly 1 takes the singular word; 0 or any larger count
                        // keeps 'dni'.
                        if (przedzialy.ListaPrzedzialow[i].LiczbaDni == 1)
                        {
                            slowoDni = "dzień";
                        }
                        // Dates are shown as yyyy-MM-dd, the same format the date boxes on this
                        // page use.
                        przedzialyTxt += "<span class='datyOdDo'>od </span><span class='daty'>" + przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyy-MM-dd") + "</span><span class='datyOdDo'> do </span><span class='daty'>" + przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyy-MM-dd") + "</span><span class='datyOdDo'> - " + przedzialy.ListaPrzedzialow[i].LiczbaDni.ToString() + " " + slowoDni + "</span><br />";
                        //wstawić do pól formularza - jak jeden przedział i dane pracownika
                        tbNiezdolnoscOd.Text = przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyy-MM-dd");
                        tbNiezdolnoscDo.Text = przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyy-MM-dd");
                    }
                    lblPrzedzialy.Text = przedzialyTxt;

                    // Only the employee part is filled here, since no stored absence row applies
                    // when adding.
                    PrzepiszZSesjiPracownika();
                    btnDodaj.Visible = true;
                    // The browser confirm dialog returns false on Cancel, which stops the
                    // postback, so btnDodaj_Click never runs.
                    btnDodaj.Attributes.Add("onClick", "javascript: return confirm('Dodać wybrane przedziały?');");
                    // Adding and editing let the user pick the type. The delete and view modes
                    // disable the list through UstawDoPrzegladaj.
                    ddlAbsencje.Enabled = true;
                }
                else if (Session["H_ABS_ROW"] != null && Request["AKCJA"] != null)
                {
                    // Edit, delete and view all start from the same session row. Any other AKCJA
                    // value leaves the form empty apart from the type list bound below.
                    if (Request["AKCJA"] == "EDYTUJ" || Request["AKCJA"] == "USUN" || Request["AKCJA"] == "PRZEGLADAJ")
                    {
                        //przepisać z sesji
                        Harmonogram.AbsencjeRow absRow = (Harmonogram.AbsencjeRow)Session["H_ABS_ROW"];
                        //zazadrzanie do kontrolkowej właściwości
                        ViewState["ID_ABSENCJI"] = absRow.ID_ABSENCJI;
                        // View state ties the absence ID stored on the line above to this page
                        // instance. Zapisz and Usun later compare it with whatever H_ABS_ROW holds
                        // at that moment and refuse to act if another window has replaced the
                        // session row.
                        ViewState["ID_ABSENCJI_SLOWNIK"] = absRow.ID_ABSENCJI_SLOWNIK;
                        ViewState["ID_ZWOLNIENIA"] = absRow.ID_ZWOLNIENIA;

                        //przepisać wszystko z sesji
                        PrzepiszZSesji();

                        //i wywietlić w komunikacie zakres dat edytowanego zakresu
                        String przedzialyTxt = "";
                        String slowoDni = "dni";
                        // Counts days inclusively from whole OLE Automation day numbers of the two
                        // dates. For example, day numbers 45000 to 45002 give 45002 - 45000 + 1 =
                        // 3, and a single-day absence gives 1.
                        int iloscDni = Convert.ToInt32(absRow.DATA_DO.Date.ToOADate()) - Convert.ToInt32(absRow.DATA_OD.Date.ToOADate()) + 1;
                        if (iloscDni == 1)
                        {
                            slowoDni = "dzień";
                        }
                        // The count is folded into the same variable, so it now reads for example
                        // '3 dni' or '1 dzień'.
                        slowoDni = iloscDni.ToString() + " " + slowoDni;
                        przedzialyTxt += "<span class='datyOdDo'>od </span><span class='daty'>" + absRow.DATA_OD.ToString("yyyy-MM-dd") + "</span><span class='datyOdDo'> do </span><span class='daty'>" + absRow.DATA_DO.ToString("yyyy-MM-dd") + "</span><span class='datyOdDo'> - " + slowoDni + "</span><br />";

                        lblPrzedzialy.Text = przedzialyTxt;

                        if (Request["AKCJA"] == "EDYTUJ")
                        {
                            // Editing shows the save button with its own confirm dialog, and the
                            // fields stay editable.
                            btnZapisz.Visible = true;
                            btnZapisz.Attributes.Add("onClick", "javascript: return confirm('Zapisać zmiany?');");
                            ddlAbsencje.Enabled = true;
                        }
                        else if (Request["AKCJA"] == "USUN")
                        {
                            // Deleting shows a read-only form, so the user sees what will be
                            // removed but cannot change it.
                            btnUsun.Visible = true;
                            btnUsun.Attributes.Add("onClick", "javascript: return confirm('Usunąć przedział?');");
                            UstawDoPrzegladaj();
                        }
                        else if (Request["AKCJA"] == "PRZEGLADAJ")
                        {
                            // View mode gets no action button, only the read-only form.
                            UstawDoPrzegladaj();
                        }
                    }
                }
                // Runs on every first request, whichever branch matched, so the type list is
                // always bound and the certificate button is always set.
                OdswiezAbsencje();
                // Both buttons call the same client toggle. Returning its result lets the script
                // cancel the postback.
                btnZwolnienie.Attributes.Add("onClick", "javascript: return PokazUkryjZwolnienie();");
                btnUkryjZwolnienie.Attributes.Add("onClick", "javascript: return PokazUkryjZwolnienie();");
            }
        }
        //pobranie listy absencji i ustawienie przycisku 'zwolnienie'
        private void OdswiezAbsencje()
        {
            // Asks S_ABSENCJI_LIST for the absence types of the company stored under ID_FIRMY in
            // session, with @P_POKAZ_WWW set to 'T'.
            SqlCommand fillCommand = new System.Data.SqlClient.SqlCommand
            {
                CommandText = "dbo.[S_ABSENCJI_LIST]",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = conn,
                Parameters = {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
            new SqlParameter("@P_POKAZ_WWW", System.Data.SqlDbType.Char, 1)}
            };
            fillCommand.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            fillCommand.Parameters["@P_POKAZ_WWW"].Value = "T";

            string error = "";
            // On failure the error is shown and the method stops before touching the session lists
            // or the drop-down. Both therefore keep their previous state.
            if (!DataMod.Data.GetTable(fillCommand, dsHarmonogram.S_ABSENCJI_LIST, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return;
            }

            //jeśli ostanie pobranie absencji się powiodło,
            //odświeżyć listę ab z zwolnieniami ze zus, oraz z zwolnieniami Z LEKARZA
            Session["H_ABS_ZUS"] = null;
            Session["H_ABS_ZWL"] = null;

            // Both lists were reset just above and are rebuilt only from the rows just read, so
            // types no longer returned by the procedure drop out.
            ArrayList absZus = new ArrayList();
            ArrayList absZwl = new ArrayList();

            for (int i = 0; i < dsHarmonogram.S_ABSENCJI_LIST.Rows.Count; i++)
            {
                // IDs are stored upper-cased so that UstawZwolnienie, which upper-cases
                // SelectedValue, matches regardless of how the Guid string is cased. The Contains
                // test keeps each ID once even if the result repeats it.
                if (dsHarmonogram.S_ABSENCJI_LIST.Rows[i]["ZUS_EDYCJA"].ToString().ToUpper() == "T")
                {
                    if (!absZus.Contains(dsHarmonogram.S_ABSENCJI_LIST.Rows[i]["ID_ABSENCJI"].ToString().ToUpper()))
                    {
                        absZus.Add(dsHarmonogram.S_ABSENCJI_LIST.Rows[i]["ID_ABSENCJI"].ToString().ToUpper());
                    }
                }
                // The same ID lands in both lists when a type has both flags set to 'T'.
                if (dsHarmonogram.S_ABSENCJI_LIST.Rows[i]["ZWOLNIENIE_LEK"].ToString().ToUpper() == "T")
                {
                    if (!absZwl.Contains(dsHarmonogram.S_ABSENCJI_LIST.Rows[i]["ID_ABSENCJI"].ToString().ToUpper()))
                    {
                        absZwl.Add(dsHarmonogram.S_ABSENCJI_LIST.Rows[i]["ID_ABSENCJI"].ToString().ToUpper());
                    }
                }
            }
            Session["H_ABS_ZUS"] = absZus;
            Session["H_ABS_ZWL"] = absZwl;

            //wstawić na 0-ej pozycji - Wybierz
            DsHarmonogram.S_ABSENCJI_LISTRow tmpRow = dsHarmonogram.S_ABSENCJI_LIST.NewS_ABSENCJI_LISTRow();
            tmpRow["ID_ABSENCJI"] = Guid.Empty;
            tmpRow["NAZWA"] = "-Wybierz-";
            tmpRow["KOD"] = "";
            tmpRow["KOD_NAZWA"] = "-Wybierz-";
            tmpRow["ZUS_EDYCJA"] = "N";
            tmpRow["ZWOLNIENIE_LEK"] = "N";
            tmpRow["POKAZ_WWW"] = "T";
            tmpRow["SEKWENCJA"] = 0;
            tmpRow["WOLNY_ODEBRANY"] = "N";
            tmpRow["POKAZ_KARTA_EWIDENCJI"] = "T";
            tmpRow["WNIOSEK_O_URLOP"] = "N";
            DataMod.Data.UzupelnijNieNulloweKolumny(tmpRow);
            dsHarmonogram.S_ABSENCJI_LIST.AddS_ABSENCJI_LISTRow(tmpRow);
            // Rebinding after adding the row is what makes the placeholder appear in the list.
            ddlAbsencje.DataBind();

            if (Session["H_ABS_ROW"] != null)
            {
                Harmonogram.AbsencjeRow absRow = (Harmonogram.AbsencjeRow)Session["H_ABS_ROW"];
                // A DropDownList throws if SelectedValue is set to a value it does not contain. So
                // when the saved type is missing from the list, a 'Brak!' row with that ID is
                // added and the list rebound before selecting it.
                if (DataMod.Data.DdlZawieraWartosc(ddlAbsencje, absRow.ID_ABSENCJI_SLOWNIK))
                {
                    //zostawiam
                    ddlAbsencje.SelectedValue = absRow.ID_ABSENCJI_SLOWNIK.ToString();
                }
                else
                {
                    //usuwam na liście i wstawiam na 0-ej pozycji dodatkowy wpis
                    DsHarmonogram.S_ABSENCJI_LISTRow tmpRow2 = dsHarmonogram.S_ABSENCJI_LIST.NewS_ABSENCJI_LISTRow();
                    tmpRow2["ID_ABSENCJI"] = absRow.ID_ABSENCJI_SLOWNIK;
                    tmpRow2["NAZWA"] = "Brak!";
                    tmpRow2["KOD"] = "";
                    tmpRow2["KOD_NAZWA"] = "Brak!";
                    tmpRow2["ZUS_EDYCJA"] = "N";
                    tmpRow2["ZWOLNIENIE_LEK"] = "N";
                    tmpRow2["POKAZ_WWW"] = "T";
                    // The 'Brak!' row is added after H_ABS_ZWL was built, so it is never in that
                    // list, and the certificate button stays hidden for it.
                    tmpRow2["SEKWENCJA"] = -1;
                    tmpRow2["WOLNY_ODEBRANY"] = "N";
                    tmpRow2["POKAZ_KARTA_EWIDENCJI"] = "T";
                    tmpRow2["WNIOSEK_O_URLOP"] = "N";
                    DataMod.Data.UzupelnijNieNulloweKolumny(tmpRow2);
                    dsHarmonogram.S_ABSENCJI_LIST.AddS_ABSENCJI_LISTRow(tmpRow2);
                    ddlAbsencje.DataBind();
                    // After the rebind the saved type can be selected, and the user sees 'Brak!'
                    // as its label.
                    ddlAbsencje.SelectedValue = absRow.ID_ABSENCJI_SLOWNIK.ToString();
                }
            }
            else
            {
                // With no absence row in session the placeholder is selected, so adding starts
                // with no type chosen.
                ddlAbsencje.SelectedValue = Guid.Empty.ToString();
            }

            //i ustawić by przycisk 'Zwolnienie' był wybierony gdy jest to absencja z ZUSu
            UstawZwolnienie();
        }

        /// <summary>
        /// ustawia buttony na 'ReadOnly' wypelnione danymi z sesji - gdy z przyciusk edytuj
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            //absencje
            ddlAbsencje.Enabled = false;
            // Disabled drop-downs get black text and read-only boxes a gray background, so the
            // data stays readable while plainly locked. The employee boxes (PESEL, names, birth
            // date) are not touched here.
            ddlAbsencje.ForeColor = System.Drawing.Color.Black;
            //numer
            tbNumer.ReadOnly = true;
            // A read-only TextBox ignores whatever value the browser posts back. These boxes
            // therefore keep the values loaded from session across postbacks in delete and view
            // mode.
            tbNumer.BackColor = System.Drawing.Color.Gainsboro;
            //ubezp
            ddlZwlUbezpieczony.Enabled = false;
            ddlZwlUbezpieczony.ForeColor = System.Drawing.Color.Black;
            //inny numer
            ddlZwlInnyNumer.Enabled = false;
            ddlZwlInnyNumer.ForeColor = System.Drawing.Color.Black;
            //nip
            tbNip.ReadOnly = true;
            tbNip.BackColor = System.Drawing.Color.Gainsboro;
            //dni
            tbNiezdolnoscOd.ReadOnly = true;
            tbNiezdolnoscOd.BackColor = System.Drawing.Color.Gainsboro;
            tbNiezdolnoscDo.ReadOnly = true;
            tbNiezdolnoscDo.BackColor = System.Drawing.Color.Gainsboro;
            tbNiezdolnosc.ReadOnly = true;
            tbNiezdolnosc.BackColor = System.Drawing.Color.Gainsboro;
            tbPobytWSzpitalu.ReadOnly = true;
            tbPobytWSzpitalu.BackColor = System.Drawing.Color.Gainsboro;
            //wskazania lekarskie
            ddlZwlWskazaniaLekarskie.Enabled = false;
            ddlZwlWskazaniaLekarskie.ForeColor = System.Drawing.Color.Black;
            tbWskazania2.ReadOnly = true;
            tbWskazania2.BackColor = System.Drawing.Color.Gainsboro;
            tbWskazania3.ReadOnly = true;
            tbWskazania3.BackColor = System.Drawing.Color.Gainsboro;
            tbWskazania4.ReadOnly = true;
            tbWskazania4.BackColor = System.Drawing.Color.Gainsboro;
            tbWskazania5.ReadOnly = true;
            tbWskazania5.BackColor = System.Drawing.Color.Gainsboro;
            tbNumerStatystycznyChoroby.ReadOnly = true;
            tbNumerStatystycznyChoroby.BackColor = System.Drawing.Color.Gainsboro;
            //opieka
            ddlZwlKodPokrewienstwa.Enabled = false;
            ddlZwlKodPokrewienstwa.ForeColor = System.Drawing.Color.Black;
            tbDataUrodzeniOsobyPodOpieka.ReadOnly = true;
            tbDataUrodzeniOsobyPodOpieka.BackColor = System.Drawing.Color.Gainsboro;
            //lekarz
            tbImieLek.ReadOnly = true;
            tbImieLek.BackColor = System.Drawing.Color.Gainsboro;
            tbNazwiskoLek.ReadOnly = true;
            tbNazwiskoLek.BackColor = System.Drawing.Color.Gainsboro;
            tbIdentyfikatorLek.ReadOnly = true;
            tbIdentyfikatorLek.BackColor = System.Drawing.Color.Gainsboro;
            tbNipZOZ.ReadOnly = true;
            tbNipZOZ.BackColor = System.Drawing.Color.Gainsboro;
            //inne
            tbSeria.ReadOnly = true;
            tbSeria.BackColor = System.Drawing.Color.Gainsboro;
            tbDataWystawienia.ReadOnly = true;
            tbDataWystawienia.BackColor = System.Drawing.Color.Gainsboro;
        }

        /// <summary>
        /// uzupełnia dane pracownika oraz dane o zwolnieniu wartościami z Sesji
        /// nie zmienia czy ogląda czy edytuje (to robią inne metody)
        /// </summary>
        private void PrzepiszZSesji()
        {
            //pracownik
            PrzepiszZSesjiPracownika();

            //zwolnienie
            if (Session["H_ABS_ROW"] != null)
            {
                Harmonogram.AbsencjeRow absRow = (Harmonogram.AbsencjeRow)Session["H_ABS_ROW"];
                tbNumer.Text = absRow.NR_ZWOLNIENIA;
                // SelectedValue is set straight from the row, so the stored code must be one of
                // the list's items.
                ddlZwlUbezpieczony.SelectedValue = absRow.ZAKLAD;
                ddlZwlInnyNumer.SelectedValue = absRow.RODZAJ_NUMERU_ID;
                // This overwrites the employee NIP that PrzepiszZSesjiPracownika has just put into
                // the same box. For an existing absence, the stored NUMER_ID wins.
                tbNip.Text = absRow.NUMER_ID;
                // Dates not later than DateTime.MinValue are shown as empty boxes rather than as a
                // formatted minimum date. The same rule applies to the other date fields below.
                if (absRow.DATA_OD_ZWL > DateTime.MinValue)
                {
                    tbNiezdolnoscOd.Text = absRow.DATA_OD_ZWL.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbNiezdolnoscOd.Text = "";
                }
                if (absRow.DATA_DO_ZWL > DateTime.MinValue)
                {
                    tbNiezdolnoscDo.Text = absRow.DATA_DO_ZWL.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbNiezdolnoscDo.Text = "";
                }
                // A count of 0 or less shows as blank. For example, LICZBA_DNI 0 gives '' while 7
                // gives '7'.
                if (absRow.LICZBA_DNI > 0)
                {
                    tbNiezdolnosc.Text = absRow.LICZBA_DNI.ToString();
                }
                else
                {
                    tbNiezdolnosc.Text = "";
                }
                if (absRow.LICZBA_DNI_SZPITAL > 0)
                {
                    tbPobytWSzpitalu.Text = absRow.LICZBA_DNI_SZPITAL.ToString();
                }
                else
                {
                    tbPobytWSzpitalu.Text = "";
                }
                ddlZwlWskazaniaLekarskie.SelectedValue = absRow.WSKAZANIA_1;
                tbWskazania2.Text = absRow.WSKAZANIA_2;
                tbWskazania3.Text = absRow.WSKAZANIA_3;
                tbWskazania4.Text = absRow.WSKAZANIA_4;
                tbWskazania5.Text = absRow.WSKAZANIA_5;
                tbNumerStatystycznyChoroby.Text = absRow.NR_STATYSTYCZNY;
                ddlZwlKodPokrewienstwa.SelectedValue = absRow.POKREWIENSTWO;
                if (absRow.DATA_UR_PODOP > DateTime.MinValue)
                {
                    tbDataUrodzeniOsobyPodOpieka.Text = absRow.DATA_UR_PODOP.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataUrodzeniOsobyPodOpieka.Text = "";
                }
                tbImieLek.Text = absRow.IMIE_LEK;
                tbNazwiskoLek.Text = absRow.NAZWISKO_LEK;
                tbIdentyfikatorLek.Text = absRow.ID_LEK;
                tbNipZOZ.Text = absRow.NIP_ZOZ;
                tbSeria.Text = absRow.SERIA_ZWOLNIENIA;
                if (absRow.DATA_WYSTAWIENIA > DateTime.MinValue)
                {
                    tbDataWystawienia.Text = absRow.DATA_WYSTAWIENIA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataWystawienia.Text = "";
                }
            }
        }

        /// <summary>
        /// przepisuje dane pracownika z sesji do formularza
        /// </summary>
        private void PrzepiszZSesjiPracownika()
        {
            //pracownik - PESEL, imie, nazwisko
            if (Session["H_HARM_PRACOWNIK"] != null)
            {
                // Without an employee in session, the boxes are left untouched.
                HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
                tbImie.Text = pracownik.IMIE;
                tbNazwisko.Text = pracownik.NAZWISKO;
                tbPesel.Text = pracownik.PESEL;
                // Dodaj and Zapisz send this same box as @P_NUMER_ID. When adding, the employee
                // NIP therefore becomes the certificate's ID number unless the user changes it.
                tbNip.Text = pracownik.NIP;
                // A birth date of DateTime.MinValue or earlier counts as unknown and leaves the
                // box empty.
                if (pracownik.DATA_URODZENIA > DateTime.MinValue)
                {
                    tbDataUrodzenia.Text = pracownik.DATA_URODZENIA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataUrodzenia.Text = "";
                }

            }
        }

        #region przyciski
        /// <summary>
        /// powrót bez wykonywania zmian w bazie, kasuje dane z sesji absencji
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Leaves without writing anything. Response.Redirect ends the current response, so
            // nothing after it runs.
            Session["H_HARM_PRZEDZIALY"] = null;
            Session["H_ABS_ROW"] = null;
            Session["H_ABS_ZUS"] = null;
            Response.Redirect("HarmHarmonogram.aspx");
        }

        /// <summary>
        /// dodaj absencje w szczególności nowe dodane absencje
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // Adding is two-step. SprawdzDodaj checks the intervals first and inserts straight
            // away only when the check reports no conflicts; otherwise it shows the messages and
            // possibly btnDodajPomimo.
            if (PoprawneDane())
            {
                SprawdzDodaj();
            }
        }

        /// <summary>
        /// dodaje absencje - powoduje kontynuowanie pomimo komunikatów o sprzecznych przedziałach
        /// </summary>
        protected void btnDodajPomimo_Click(object sender, EventArgs e)
        {
            // Writes without repeating the check. Dodaj marks each interval that contains a day
            // recorded in H_ABS_POMIMO by the earlier check.
            if (PoprawneDane())
            {
                if (Dodaj())
                {
                    // Session keys are cleared only after every insert came back without error
                    // text, so a failed attempt can be retried from this page.
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_ABS_ROW"] = null;
                    Session["H_ABS_ZUS"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }
        }

        /// <summary>
        /// zapisuje zmienętony przedział - edycja nieposzczególnych przedziałów
        /// </summary>
        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
            // Same two-step flow as adding, applied to the single interval in H_ABS_ROW.
            if (PoprawneDane())
            {
                SprawdzZapisz();
            }
        }

        /// <summary>
        /// edytuje absencje - powoduje kontynuowanie pomimo komunikatów o sprzecznych przedziałach
        /// </summary>
        protected void btnZapiszPomimo_Click(object sender, EventArgs e)
        {
            if (PoprawneDane())
            {
                // Zapisz repeats its own session and window checks before the update.
                if (Zapisz())
                {
                    Session["H_HARM_PRZEDZIALY"] = null;
                    Session["H_ABS_ROW"] = null;
                    Session["H_ABS_ZUS"] = null;
                    Response.Redirect("HarmHarmonogram.aspx", true);
                }
            }
        }

        /// <summary>
        /// usuwa dany przedział z bazy
        /// </summary>
        protected void btnUsun_Click(object sender, EventArgs e)
        {
            // Deleting goes to the database after the browser confirmation set in Page_Load; like
            // saving, it first checks that the session row is the absence shown on the page.
            if (Usun())
            {
                // Clearing the keys before redirecting keeps the next visit to this page from
                // reusing the deleted row.
                Session["H_HARM_PRZEDZIALY"] = null;
                Session["H_ABS_ROW"] = null;
                Session["H_ABS_ZUS"] = null;
                Response.Redirect("HarmHarmonogram.aspx", true);
            }
        }
        #endregion przyciski


        /// <summary>
        /// ustawia odpowiednią widoczność przycisku 'Zwolnienie'
        /// czyli czy wybrana absencja jest z ZUSu
        /// </summary>
        protected void ddlAbsencje_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the type re-evaluates the certificate button and, through
            // UstawPrzyciskiDodajZapisz, brings back the normal add or save button. A type chosen
            // after a conflicting check must therefore go through the check again.
            UstawZwolnienie();
            UstawPrzyciskiDodajZapisz();
        }
        //ustawienie widocznosci przycisku 'zwolnienie'
        private void UstawZwolnienie()
        {
            // The button is hidden when nothing is selected, when the placeholder Guid.Empty is
            // selected, or when the list was never built. Otherwise it is visible only if the
            // upper-cased ID is in H_ABS_ZWL.
            if (ddlAbsencje.SelectedValue != null && ddlAbsencje.SelectedValue != Guid.Empty.ToString() &&
                Session["H_ABS_ZWL"] != null)
            {
                if (((ArrayList)Session["H_ABS_ZWL"]).Contains(ddlAbsencje.SelectedValue.ToUpper()))
                {
                    btnZwolnienie.Visible = true;
                }
                else
                {
                    btnZwolnienie.Visible = false;
                }
            }
            else
            {
                btnZwolnienie.Visible = false;
            }
        }

        #region metody - czynności na DB
        /// <summary>
        /// sprawdza czy podczas wykonania jest wszystko co potrzebne (nie sprawdza wprowadzonych danych)
        /// </summary>
        private bool PoprawneDane()
        {
            // Checks only session state and the type choice, not the certificate fields, and
            // gathers every problem into one message. With no intervals and no type the text
            // becomes ' Brak przedziałów podczas zapisu, Nie wybrano rodzaju absencji'.
            string error = "";
            bool wynik = true;

            // Saving an edit also passes through this method, so it too needs H_HARM_PRZEDZIALY in
            // session, although Zapisz itself works from H_ABS_ROW.
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                if (error != "") { error += ","; }
                error += " Brak przedziałów podczas zapisu";
                wynik = false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                if (error != "") { error += ","; }
                error += " Brak pracownika podczas zapisu";
                wynik = false;
            }
            if (ddlAbsencje.SelectedValue == null || ddlAbsencje.SelectedValue == Guid.Empty.ToString())
            {
                if (error != "") { error += ","; }
                error += " Nie wybrano rodzaju absencji";
                wynik = false;
            }

            // The label is written only on failure, so a passing call leaves any earlier message
            // in place.
            if (!wynik) { lblError.Text = Wspolne.FormatError(error); }

            return wynik;
        }

        /// <summary>
        /// dodaje przedziały absencji
        /// </summary>
        /// <returns>zwraca wynik - udało się czy nie</returns>
        private bool Dodaj()
        {
            //sprawdzenie czy podczas wykonywania wszysktie dane potrzebne są w sesji
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                // Both keys are checked again right before the insert, because the session may
                // have expired between rendering the page and the click.
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            // The command is built once and reused for every interval; only parameter values
            // change between calls.
            SqlCommand updCommand = new System.Data.SqlClient.SqlCommand();
            updCommand.Connection = conn;
            updCommand.CommandType = System.Data.CommandType.StoredProcedure;
            updCommand.CommandText = "dbo.[HARM_ABSENCJE_BATCH]";
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SWIADCZENIA_PRZERWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            //absencje z ZUSu
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_ZWOLNIENIA", System.Data.SqlDbType.VarChar, 20));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZAKLAD", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RODZAJ_NUMERU_ID", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NUMER_ID", System.Data.SqlDbType.VarChar, 35));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD_ZWL", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO_ZWL", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_DNI", System.Data.SqlDbType.Int, 4));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_DNI_SZPITAL", System.Data.SqlDbType.Int, 4));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_1", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_2", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_3", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_4", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_5", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_STATYSTYCZNY", System.Data.SqlDbType.VarChar, 3));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POKREWIENSTWO", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_UR_PODOP", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE_LEK", System.Data.SqlDbType.VarChar, 20));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_LEK", System.Data.SqlDbType.VarChar, 30));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_LEK", System.Data.SqlDbType.VarChar, 10));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIP_ZOZ", System.Data.SqlDbType.VarChar, 13));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SERIA_ZWOLNIENIA", System.Data.SqlDbType.VarChar, 3));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYSTAWIENIA", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POMIMO", System.Data.SqlDbType.Char, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOMUNIKATY_XML", System.Data.SqlDbType.NText));

            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            string error = "";

            // Operation and employee are the same for every interval, so they are set outside the
            // loop.
            updCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
            updCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            string komunikaty = "";
            bool komunikatWyswietlony = false;

            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                // Each interval is sent as a separate insert with its own newly generated absence
                // ID.
                updCommand.Parameters["@P_ID_ABSENCJI"].Value = Guid.NewGuid();

                if (ddlAbsencje.SelectedValue != null && ddlAbsencje.SelectedValue != Guid.Empty.ToString())
                {
                    updCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = new Guid(ddlAbsencje.SelectedValue);
                }
                else
                {
                    updCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = DBNull.Value;
                }
                updCommand.Parameters["@P_ID_SWIADCZENIA_PRZERWY"].Value = DBNull.Value;

                updCommand.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                updCommand.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;
                // Reset to 'N' for each interval, so only intervals containing a conflict day
                // recorded by the check are sent with 'T'.
                updCommand.Parameters["@P_POMIMO"].Value = "N";

                // A fresh DataSet per interval holds the conflict days that fall inside it. Its
                // XML goes to @P_KOMUNIKATY_XML even when the table is empty.
                DataSet ds = new DataSet("Ds");
                DataTable dt = new DataTable("KOMUNIKATY");
                DataColumn dc = new DataColumn("DZIEN", typeof(string));
                DataColumn dc2 = new DataColumn("KOMUNIKAT", typeof(string));
                DataColumn dc3 = new DataColumn("KOD", typeof(string));
                dt.Columns.AddRange(new DataColumn[] { dc, dc2, dc3 });
                ds.Tables.Add(dt);
                if (Session["H_ABS_POMIMO"] != null)
                {
                    ArrayList abs = (ArrayList)Session["H_ABS_POMIMO"];
                    for (int p = 0; p < abs.Count; p++)
                    {
                        // The range test compares dates only and is inclusive at both ends. A
                        // conflict on the first or last day of the interval counts; one a day
                        // outside it does not.
                        if (((HarmKomunikat)abs[p]).Data.Date >= przedzialy.ListaPrzedzialow[i].DataOd.Date && ((HarmKomunikat)abs[p]).Data.Date <= przedzialy.ListaPrzedzialow[i].DataDo.Date)
                        {
                            updCommand.Parameters["@P_POMIMO"].Value = "T";
                            DataRow row = dt.NewRow();
                            // Days are written as yyyyMMdd text, the same format SprawdzDodaj uses
                            // for the interval list.
                            row["DZIEN"] = ((HarmKomunikat)abs[p]).Data.Date.ToString("yyyyMMdd");
                            row["KOMUNIKAT"] = ((HarmKomunikat)abs[p]).Komunikat;
                            row["KOD"] = ((HarmKomunikat)abs[p]).Kod;
                            dt.Rows.Add(row);
                        }
                    }
                }
                // GetXml serialises the DataSet named Ds with its KOMUNIKATY table, one element
                // per recorded day carrying DZIEN, KOMUNIKAT and KOD.
                updCommand.Parameters["@P_KOMUNIKATY_XML"].Value = ds.GetXml();

                //absencje z ZUSu
                updCommand.Parameters["@P_NR_ZWOLNIENIA"].Value = tbNumer.Text;
                // An empty drop-down value is sent as NULL. Text boxes, by contrast, are sent as
                // typed, so a blank one arrives as an empty string.
                if (ddlZwlUbezpieczony.SelectedValue != null && ddlZwlUbezpieczony.SelectedValue != "")
                {
                    updCommand.Parameters["@P_ZAKLAD"].Value = ddlZwlUbezpieczony.SelectedValue;
                }
                else
                {
                    updCommand.Parameters["@P_ZAKLAD"].Value = DBNull.Value;
                }
                if (ddlZwlInnyNumer.SelectedValue != null && ddlZwlInnyNumer.SelectedValue != "")
                {
                    updCommand.Parameters["@P_RODZAJ_NUMERU_ID"].Value = ddlZwlInnyNumer.SelectedValue;
                }
                else
                {
                    updCommand.Parameters["@P_RODZAJ_NUMERU_ID"].Value = DBNull.Value;
                }
                updCommand.Parameters["@P_NUMER_ID"].Value = tbNip.Text;

                // Unlike Zapisz, which parses tbNiezdolnoscOd and tbNiezdolnoscDo, adding takes
                // the certificate dates from the interval itself. Text typed into those two boxes
                // is therefore not sent.
                updCommand.Parameters["@P_DATA_OD_ZWL"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                updCommand.Parameters["@P_DATA_DO_ZWL"].Value = przedzialy.ListaPrzedzialow[i].DataDo;
                // Convert.ToInt32 throws on empty or non-numeric text, and the catch turns that
                // into NULL. For example, '5' is sent as 5, while '' or 'abc' is sent as NULL.
                object liczbaDni = DBNull.Value;
                try
                {
                    liczbaDni = Convert.ToInt32(tbNiezdolnosc.Text);
                }
                catch (Exception)
                {
                    liczbaDni = DBNull.Value;
                }
                updCommand.Parameters["@P_LICZBA_DNI"].Value = liczbaDni;

                object liczbaDniSzpital = DBNull.Value;
                try
                {
                    liczbaDniSzpital = Convert.ToInt32(tbPobytWSzpitalu.Text);
                }
                catch (Exception)
                {
                    liczbaDniSzpital = DBNull.Value;
                }
                updCommand.Parameters["@P_LICZBA_DNI_SZPITAL"].Value = liczbaDniSzpital;

                if (ddlZwlWskazaniaLekarskie.SelectedValue != null && ddlZwlWskazaniaLekarskie.SelectedValue != "")
                {
                    updCommand.Parameters["@P_WSKAZANIA_1"].Value = ddlZwlWskazaniaLekarskie.SelectedValue;
                }
                else
                {
                    updCommand.Parameters["@P_WSKAZANIA_1"].Value = DBNull.Value;
                }
                updCommand.Parameters["@P_WSKAZANIA_2"].Value = tbWskazania2.Text;
                updCommand.Parameters["@P_WSKAZANIA_3"].Value = tbWskazania3.Text;
                updCommand.Parameters["@P_WSKAZANIA_4"].Value = tbWskazania4.Text;
                updCommand.Parameters["@P_WSKAZANIA_5"].Value = tbWskazania5.Text;
                updCommand.Parameters["@P_NR_STATYSTYCZNY"].Value = tbNumerStatystycznyChoroby.Text;
                if (ddlZwlKodPokrewienstwa.SelectedValue != null && ddlZwlKodPokrewienstwa.SelectedValue != "")
                {
                    updCommand.Parameters["@P_POKREWIENSTWO"].Value = ddlZwlKodPokrewienstwa.SelectedValue;
                }
                else
                {
                    updCommand.Parameters["@P_POKREWIENSTWO"].Value = DBNull.Value;
                }
                // Convert.ToDateTime parses with the server's current culture. An empty or
                // unparsable box throws and is sent as NULL.
                object dataUrPodop = DBNull.Value;
                try
                {
                    dataUrPodop = Convert.ToDateTime(tbDataUrodzeniOsobyPodOpieka.Text);
                }
                catch (Exception)
                {
                    dataUrPodop = DBNull.Value;
                }
                updCommand.Parameters["@P_DATA_UR_PODOP"].Value = dataUrPodop;
                updCommand.Parameters["@P_IMIE_LEK"].Value = tbImieLek.Text;
                updCommand.Parameters["@P_NAZWISKO_LEK"].Value = tbNazwiskoLek.Text;
                updCommand.Parameters["@P_ID_LEK"].Value = tbIdentyfikatorLek.Text;
                updCommand.Parameters["@P_NIP_ZOZ"].Value = tbNipZOZ.Text;
                updCommand.Parameters["@P_SERIA_ZWOLNIENIA"].Value = tbSeria.Text;
                object dataWystawienia = DBNull.Value;
                try
                {
                    dataWystawienia = Convert.ToDateTime(tbDataWystawienia.Text);
                }
                catch (Exception)
                {
                    dataWystawienia = DBNull.Value;
                }
                updCommand.Parameters["@P_DATA_WYSTAWIENIA"].Value = dataWystawienia;

                // A failure does not stop the loop; later intervals are still sent. komunikaty
                // keeps only the text of the most recent non-empty error.
                DataMod.Data.WykonajCommand(updCommand, ref error);
                if (error != "")
                {
                    komunikaty = error;
                    komunikatWyswietlony = true;
                }
            }

            // Returning false keeps the user on the page with the messages. Intervals sent before
            // a failure are not reversed by this method.
            if (komunikatWyswietlony)
            {
                //wyświetl ramkę z opisem błędu
                komunikaty = "<div class='ramkaBledu'>" + komunikaty + "</div>";
                lblWynik.Text = "<div class='duzy'>Dodawanie absencji - komunikaty:</div>" + komunikaty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// zapisz zmiany edytowanej absencji
        /// </summary>
        /// <returns>wynik - zwraca obsługę wystąpienia jakielś bardziej krytycznych błędów - CATCHów</returns>
        private bool Zapisz()
        {
            if (Session["H_ABS_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }

            Harmonogram.AbsencjeRow absRow = (Harmonogram.AbsencjeRow)Session["H_ABS_ROW"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            string error = "";
            //sprawdza czy podczas wykonywania aplikacja posiada odpowiedni ID absencji
            if (absRow.ID_ABSENCJI.ToString().ToUpper() != ViewState["ID_ABSENCJI"].ToString().ToUpper())
            {
                // Reached when another window sharing the session loaded a different absence into
                // H_ABS_ROW after this page was opened. The upper-cased IDs differ, and nothing is
                // written.
                lblError.Text = Wspolne.FormatError("Błąd podczas zapisu - jednocześnie można edytować tylko jedną absencję (jedna zakładka/okienko)");
                return false;
            }

            //zapisanie 1 przedziału
            SqlCommand updCommand = new System.Data.SqlClient.SqlCommand();
            // Same parameter set as Dodaj, but a single call for the one interval being edited.
            updCommand.Connection = conn;
            updCommand.CommandType = System.Data.CommandType.StoredProcedure;
            updCommand.CommandText = "dbo.[HARM_ABSENCJE_BATCH]";
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SWIADCZENIA_PRZERWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            //absencje z ZUSu
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_ZWOLNIENIA", System.Data.SqlDbType.VarChar, 20));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZAKLAD", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RODZAJ_NUMERU_ID", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NUMER_ID", System.Data.SqlDbType.VarChar, 35));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD_ZWL", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO_ZWL", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_DNI", System.Data.SqlDbType.Int, 4));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_DNI_SZPITAL", System.Data.SqlDbType.Int, 4));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_1", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_2", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_3", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_4", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSKAZANIA_5", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_STATYSTYCZNY", System.Data.SqlDbType.VarChar, 3));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POKREWIENSTWO", System.Data.SqlDbType.VarChar, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_UR_PODOP", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE_LEK", System.Data.SqlDbType.VarChar, 20));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO_LEK", System.Data.SqlDbType.VarChar, 30));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_LEK", System.Data.SqlDbType.VarChar, 10));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIP_ZOZ", System.Data.SqlDbType.VarChar, 13));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SERIA_ZWOLNIENIA", System.Data.SqlDbType.VarChar, 3));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYSTAWIENIA", System.Data.SqlDbType.DateTime, 8));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POMIMO", System.Data.SqlDbType.Char, 1));
            updCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOMUNIKATY_XML", System.Data.SqlDbType.NText));

            updCommand.Parameters["@P_OPERACJA"].Value = "UPDATE";
            updCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            // The UPDATE targets the stored absence ID taken from the session row, which the guard
            // above matched against view state.
            updCommand.Parameters["@P_ID_ABSENCJI"].Value = absRow.ID_ABSENCJI;

            if (ddlAbsencje.SelectedValue != null && ddlAbsencje.SelectedValue != Guid.Empty.ToString())
            {
                updCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = new Guid(ddlAbsencje.SelectedValue);
            }
            else
            {
                updCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = DBNull.Value;
            }
            updCommand.Parameters["@P_ID_SWIADCZENIA_PRZERWY"].Value = DBNull.Value;

            // The interval dates come from the stored row, not from the form. Editing can change
            // the type and certificate data but not the interval itself.
            updCommand.Parameters["@P_DATA_OD"].Value = absRow.DATA_OD;
            updCommand.Parameters["@P_DATA_DO"].Value = absRow.DATA_DO;
            updCommand.Parameters["@P_POMIMO"].Value = "N";

            DataSet ds = new DataSet("Ds");
            DataTable dt = new DataTable("KOMUNIKATY");
            DataColumn dc = new DataColumn("DZIEN", typeof(string));
            DataColumn dc2 = new DataColumn("KOMUNIKAT", typeof(string));
            DataColumn dc3 = new DataColumn("KOD", typeof(string));
            dt.Columns.AddRange(new DataColumn[] { dc, dc2, dc3 });
            ds.Tables.Add(dt);
            // Conflict days recorded by SprawdzZapisz are attached when they fall within the
            // stored interval, inclusive at both ends. Any such day switches @P_POMIMO to 'T'.
            if (Session["H_ABS_POMIMO"] != null)
            {
                ArrayList abs = (ArrayList)Session["H_ABS_POMIMO"];
                for (int p = 0; p < abs.Count; p++)
                {
                    if (((HarmKomunikat)abs[p]).Data.Date >= absRow.DATA_OD.Date && ((HarmKomunikat)abs[p]).Data.Date <= absRow.DATA_DO.Date)
                    {
                        updCommand.Parameters["@P_POMIMO"].Value = "T";
                        DataRow row = dt.NewRow();
                        row["DZIEN"] = ((HarmKomunikat)abs[p]).Data.Date.ToString("yyyyMMdd");
                        row["KOMUNIKAT"] = ((HarmKomunikat)abs[p]).Komunikat;
                        row["KOD"] = ((HarmKomunikat)abs[p]).Kod;
                        dt.Rows.Add(row);
                    }
                }
            }
            updCommand.Parameters["@P_KOMUNIKATY_XML"].Value = ds.GetXml();

            //absencje z ZUSu
            updCommand.Parameters["@P_NR_ZWOLNIENIA"].Value = tbNumer.Text;
            if (ddlZwlUbezpieczony.SelectedValue != null && ddlZwlUbezpieczony.SelectedValue != "")
            {
                updCommand.Parameters["@P_ZAKLAD"].Value = ddlZwlUbezpieczony.SelectedValue;
            }
            else
            {
                updCommand.Parameters["@P_ZAKLAD"].Value = DBNull.Value;
            }
            if (ddlZwlInnyNumer.SelectedValue != null && ddlZwlInnyNumer.SelectedValue != "")
            {
                updCommand.Parameters["@P_RODZAJ_NUMERU_ID"].Value = ddlZwlInnyNumer.SelectedValue;
            }
            else
            {
                updCommand.Parameters["@P_RODZAJ_NUMERU_ID"].Value = DBNull.Value;
            }
            updCommand.Parameters["@P_NUMER_ID"].Value = tbNip.Text;
            // Here the certificate dates are parsed from the boxes; blank or unparsable text
            // becomes NULL.
            object niezOd = DBNull.Value;
            try
            {
                niezOd = Convert.ToDateTime(tbNiezdolnoscOd.Text);
            }
            catch (Exception)
            {
                niezOd = DBNull.Value;
            }
            updCommand.Parameters["@P_DATA_OD_ZWL"].Value = niezOd;
            object niezDo = DBNull.Value;
            try
            {
                niezDo = Convert.ToDateTime(tbNiezdolnoscDo.Text);
            }
            catch (Exception)
            {
                niezDo = DBNull.Value;
            }
            updCommand.Parameters["@P_DATA_DO_ZWL"].Value = niezDo;
            object liczbaDni = DBNull.Value;
            try
            {
                liczbaDni = Convert.ToInt32(tbNiezdolnosc.Text);
            }
            catch (Exception)
            {
                liczbaDni = DBNull.Value;
            }
            updCommand.Parameters["@P_LICZBA_DNI"].Value = liczbaDni;
            object liczbaDniSzpital = DBNull.Value;
            try
            {
                liczbaDniSzpital = Convert.ToInt32(tbPobytWSzpitalu.Text);
            }
            catch (Exception)
            {
                liczbaDniSzpital = DBNull.Value;
            }
            updCommand.Parameters["@P_LICZBA_DNI_SZPITAL"].Value = liczbaDniSzpital;

            if (ddlZwlWskazaniaLekarskie.SelectedValue != null && ddlZwlWskazaniaLekarskie.SelectedValue != "")
            {
                updCommand.Parameters["@P_WSKAZANIA_1"].Value = ddlZwlWskazaniaLekarskie.SelectedValue;
            }
            else
            {
                updCommand.Parameters["@P_WSKAZANIA_1"].Value = DBNull.Value;
            }
            updCommand.Parameters["@P_WSKAZANIA_2"].Value = tbWskazania2.Text;
            updCommand.Parameters["@P_WSKAZANIA_3"].Value = tbWskazania3.Text;
            updCommand.Parameters["@P_WSKAZANIA_4"].Value = tbWskazania4.Text;
            updCommand.Parameters["@P_WSKAZANIA_5"].Value = tbWskazania5.Text;
            updCommand.Parameters["@P_NR_STATYSTYCZNY"].Value = tbNumerStatystycznyChoroby.Text;
            if (ddlZwlKodPokrewienstwa.SelectedValue != null && ddlZwlKodPokrewienstwa.SelectedValue != "")
            {
                updCommand.Parameters["@P_POKREWIENSTWO"].Value = ddlZwlKodPokrewienstwa.SelectedValue;
            }
            else
            {
                updCommand.Parameters["@P_POKREWIENSTWO"].Value = DBNull.Value;
            }
            object dataUrPodop = DBNull.Value;
            try
            {
                dataUrPodop = Convert.ToDateTime(tbDataUrodzeniOsobyPodOpieka.Text);
            }
            catch (Exception)
            {
                dataUrPodop = DBNull.Value;
            }
            updCommand.Parameters["@P_DATA_UR_PODOP"].Value = dataUrPodop;
            updCommand.Parameters["@P_IMIE_LEK"].Value = tbImieLek.Text;
            updCommand.Parameters["@P_NAZWISKO_LEK"].Value = tbNazwiskoLek.Text;
            updCommand.Parameters["@P_ID_LEK"].Value = tbIdentyfikatorLek.Text;
            updCommand.Parameters["@P_NIP_ZOZ"].Value = tbNipZOZ.Text;
            updCommand.Parameters["@P_SERIA_ZWOLNIENIA"].Value = tbSeria.Text;
            object dataWystawienia = DBNull.Value;
            try
            {
                dataWystawienia = Convert.ToDateTime(tbDataWystawienia.Text);
            }
            catch (Exception)
            {
                dataWystawienia = DBNull.Value;
            }
            updCommand.Parameters["@P_DATA_WYSTAWIENIA"].Value = dataWystawienia;

            // Any error text from the helper counts as failure and is shown with a prefix, keeping
            // the user on the page.
            DataMod.Data.WykonajCommand(updCommand, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas edycji przedziału: " + error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// usuwa przedział
        /// </summary>
        /// <returns>zwraca wynik - udało się czy nie</returns>
        private bool Usun()
        {
            //sprawdzenie czy podczas wykonywania wszysktie dane potrzebne są w sesji
            if (Session["H_ABS_ROW"] == null)
            {
                // Needs both the row and the employee in session, although only the row's ID is
                // sent.
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas usuwania.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas usuwania.");
                return false;
            }

            //usunięcie 1 przedziału
            SqlCommand updCommand = new System.Data.SqlClient.SqlCommand
            {
                Connection = conn,
                CommandType = System.Data.CommandType.StoredProcedure,
                CommandText = "dbo.[HARM_ABSENCJE_BATCH]",
                Parameters = {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10),
            new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI", System.Data.SqlDbType.UniqueIdentifier, 16)}
            };

            Harmonogram.AbsencjeRow absRow = (Harmonogram.AbsencjeRow)Session["H_ABS_ROW"];

            string error = "";
            //sprawdza czy podczas wykonywania aplikacja posiada odpowiedni ID absencji
            if (absRow.ID_ABSENCJI.ToString().ToUpper() != ViewState["ID_ABSENCJI"].ToString().ToUpper())
            {
                // Same cross-window guard as Zapisz. The session row must still be the absence
                // this page was opened for.
                lblError.Text = Wspolne.FormatError("Błąd podczas usuwania - jednocześnie można usuwać tylko jedną absencję (jedna zakładka/okienko)");
                return false;
            }

            // Deletion sends only the operation and the absence ID, and no check procedure runs
            // before it.
            updCommand.Parameters["@P_OPERACJA"].Value = "DELETE";
            updCommand.Parameters["@P_ID_ABSENCJI"].Value = absRow.ID_ABSENCJI;

            DataMod.Data.WykonajCommand(updCommand, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas usuwania przedziału: " + error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// sprawdza w bazie wszystkie przedziały przed dodaniem
        /// </summary>
        private bool SprawdzDodaj()
        {
            //sprawdzenie czy podczas wykonywania wszysktie dane potrzebne są w sesji
            if (Session["H_HARM_PRZEDZIALY"] == null)
            {
                // Repeats the conditions of PoprawneDane, but returns at the first failed one with
                // its own message.
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }
            if (ddlAbsencje.SelectedValue == null || ddlAbsencje.SelectedValue == Guid.Empty.ToString())
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano rodzaju absencji.");
                return false;
            }

            SqlCommand checkCommand = new System.Data.SqlClient.SqlCommand();
            checkCommand.Connection = conn;
            checkCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // The check procedure is called once per interval. Its result rows describe conflicts,
            // each possibly tied to a day.
            checkCommand.CommandText = "dbo.[HARM_ABSENCJE_SPRAWDZ]";
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            // Every call also receives the whole batch as XML, so the procedure sees all intervals
            // being added, not only the one in @P_DATA_OD and @P_DATA_DO.
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ABSENCJE_DODAWANE_XML", System.Data.SqlDbType.Text));

            HarmPrzedzialy przedzialy = (HarmPrzedzialy)Session["H_HARM_PRZEDZIALY"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            string error = "";

            checkCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;

            if (ddlAbsencje.SelectedValue != null && ddlAbsencje.SelectedValue != Guid.Empty.ToString())
            {
                checkCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = new Guid(ddlAbsencje.SelectedValue);
            }
            else
            {
                checkCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = DBNull.Value;
            }

            // The batch XML holds one ABSENCJE row per interval, with DATA_OD and DATA_DO as
            // yyyyMMdd strings. It is built once and reused for all calls.
            DataSet ds = new DataSet("Ds");
            DataTable dt = new DataTable("ABSENCJE");
            DataColumn dc = new DataColumn("DATA_OD", typeof(string));
            DataColumn dc2 = new DataColumn("DATA_DO", typeof(string));
            dt.Columns.AddRange(new DataColumn[] { dc, dc2 });
            ds.Tables.Add(dt);
            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                DataRow row = dt.NewRow();
                row["DATA_OD"] = przedzialy.ListaPrzedzialow[i].DataOd.ToString("yyyyMMdd");
                row["DATA_DO"] = przedzialy.ListaPrzedzialow[i].DataDo.ToString("yyyyMMdd");
                dt.Rows.Add(row);
            }
            checkCommand.Parameters["@P_ABSENCJE_DODAWANE_XML"].Value = ds.GetXml();

            string komunikaty = "";
            bool blad = false;
            bool zablokowane = false;
            // Cleared before checking, so conflict days from an earlier check are not carried into
            // the next insert.
            Session["H_ABS_POMIMO"] = null;
            //do każdego z przedziałów - sprawdź dodaj
            for (int i = 0; i < przedzialy.ListaPrzedzialow.Length; i++)
            {
                checkCommand.Parameters["@P_DATA_OD"].Value = przedzialy.ListaPrzedzialow[i].DataOd;
                checkCommand.Parameters["@P_DATA_DO"].Value = przedzialy.ListaPrzedzialow[i].DataDo;

                // A new table is created for each call, with DZIEN declared up front as DateTime.
                // The loop below also reads BLAD, KOMUNIKAT, KOD and RODZAJ_ALERTU, so the result
                // must supply those columns.
                DataTable tabela = new DataTable();
                DataColumn dc3 = new DataColumn("DZIEN", typeof(DateTime));
                tabela.Columns.Add(dc3);

                // The boolean result is ignored; failure is detected through the error text. It
                // stops the whole check at the first failing interval.
                DataMod.Data.GetTable(checkCommand, tabela, ref error);
                if (error != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania przedziałów: " + error);
                    return false;
                }
                if (tabela.Rows.Count > 0)
                {
                    for (int j = 0; j < tabela.Rows.Count; j++)
                    {
                        // Only rows with BLAD 'T' add a message. Of those, only rows with a real
                        // date in DZIEN are remembered in H_ABS_POMIMO for the later 'Pomimo'
                        // insert.
                        if (tabela.Rows[j]["BLAD"].ToString().ToUpper() == "T")
                        {
                            blad = true;
                            komunikaty += "<span>" + tabela.Rows[j]["KOMUNIKAT"].ToString() + "</span><br />";
                            if (tabela.Rows[j]["DZIEN"] != DBNull.Value && tabela.Rows[j]["DZIEN"] is DateTime)
                            {
                                DateTime dzien = (DateTime)tabela.Rows[j]["DZIEN"];
                                if (dzien > DateTime.MinValue)
                                {
                                    // The list is read back from session each time and stored
                                    // again, so it grows across all rows and intervals of this
                                    // check.
                                    ArrayList abs = new ArrayList();
                                    if (Session["H_ABS_POMIMO"] != null)
                                    {
                                        abs = (ArrayList)Session["H_ABS_POMIMO"];
                                    }
                                    HarmKomunikat komunikat = new HarmKomunikat(dzien, tabela.Rows[j]["KOMUNIKAT"].ToString(), tabela.Rows[j]["KOD"].ToString());
                                    abs.Add(komunikat);
                                    Session["H_ABS_POMIMO"] = abs;
                                }
                            }
                        }
                        // A BLOK alert is noted on any row, but it only matters when some row also
                        // has BLAD 'T'. Without BLAD, the batch is inserted anyway.
                        if (tabela.Rows[j]["RODZAJ_ALERTU"].ToString().ToUpper().Trim() == "BLOK")
                        {
                            zablokowane = true;
                        }
                    }
                }
            }

            // Rows with BLAD 'T' but no BLOK alert show the messages, hide btnDodaj and offer
            // btnDodajPomimo. If any row is BLOK, neither add button remains, leaving a type
            // change, which restores btnDodaj, or going back.
            if (blad)
            {
                //jeśli wykryto sprzeczne przedziały - TRZEBA potwierdzić dodawanie 'Pomimo'
                // i WYŚWIETLIĆ komunikaty z informacją o sprzecznych przedziałach
                lblWynik.Text = "<div class='duzy'>Sprawdzanie absencji - komunikaty:</div><div class='ramkaBledu'>" + komunikaty + "</div>";
                //wyświetlić przycisk dodaj POMIMO
                btnDodaj.Visible = false;
                if (!zablokowane)
                {
                    btnDodajPomimo.Visible = true;
                }
            }
            else
            {
                //jeśli wszystko ok - to po prostu dodać
                lblWynik.Text = "";
                // PoprawneDane runs again before the insert, and on success H_ABS_POMIMO is
                // cleared along with the other keys.
                if (PoprawneDane())
                {
                    if (Dodaj())
                    {
                        Session["H_HARM_PRZEDZIALY"] = null;
                        Session["H_ABS_ROW"] = null;
                        Session["H_ABS_ZUS"] = null;
                        Session["H_ABS_POMIMO"] = null;
                        Response.Redirect("HarmHarmonogram.aspx", true);
                    }
                }
            }

            // Returns true whenever the check itself ran, with conflicts or without;
            // btnDodaj_Click ignores the value.
            return true;
        }

        /// <summary>
        /// sprawdza w bazie wszystkie przedziały przed zapisem
        /// </summary>
        private bool SprawdzZapisz()
        {
            //sprawdzenie czy podczas wykonywania wszysktie dane potrzebne są w sesji
            if (Session["H_ABS_ROW"] == null)
            {
                // Same guards as SprawdzDodaj, but for the single stored interval in H_ABS_ROW.
                lblError.Text = Wspolne.FormatError("Brak przedziałów podczas zapisu.");
                return false;
            }
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika podczas zapisu.");
                return false;
            }
            if (ddlAbsencje.SelectedValue == null || ddlAbsencje.SelectedValue == Guid.Empty.ToString())
            {
                lblError.Text = Wspolne.FormatError("Nie wybrano rodzaju absencji.");
                return false;
            }

            // Unlike the add check, this one passes the absence's own ID and no batch XML, and a
            // single call covers the stored interval.
            SqlCommand checkCommand = new System.Data.SqlClient.SqlCommand();
            checkCommand.Connection = conn;
            checkCommand.CommandType = System.Data.CommandType.StoredProcedure;
            checkCommand.CommandText = "dbo.[HARM_ABSENCJE_SPRAWDZ]";
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ABSENCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            checkCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));

            Harmonogram.AbsencjeRow absRow = (Harmonogram.AbsencjeRow)Session["H_ABS_ROW"];
            HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            string error = "";

            checkCommand.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
            checkCommand.Parameters["@P_ID_ABSENCJI"].Value = absRow.ID_ABSENCJI;

            if (ddlAbsencje.SelectedValue != null && ddlAbsencje.SelectedValue != Guid.Empty.ToString())
            {
                checkCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = new Guid(ddlAbsencje.SelectedValue);
            }
            else
            {
                checkCommand.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = DBNull.Value;
            }
            // The stored interval dates are checked, matching the dates Zapisz will write.
            checkCommand.Parameters["@P_DATA_OD"].Value = absRow.DATA_OD;
            checkCommand.Parameters["@P_DATA_DO"].Value = absRow.DATA_DO;

            //sprawdzenie
            DataTable tabela = new DataTable();
            // As in SprawdzDodaj, DZIEN is declared as DateTime, and the other columns read below
            // must come from the result.
            DataColumn dc3 = new DataColumn("DZIEN", typeof(DateTime));
            tabela.Columns.Add(dc3);

            DataMod.Data.GetTable(checkCommand, tabela, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania przedziałów: " + error);
                return false;
            }

            string komunikaty = "";
            bool blad = false;
            bool zablokowane = false;
            // Cleared after the check call succeeds and before its rows are read, so only this
            // check's conflict days are kept.
            Session["H_ABS_POMIMO"] = null;
            if (tabela.Rows.Count > 0)
            {
                for (int i = 0; i < tabela.Rows.Count; i++)
                {
                    // Same rules as in SprawdzDodaj: rows with BLAD 'T' give messages and, when
                    // they carry a real DZIEN date, conflict days. Any BLOK row withholds
                    // btnZapiszPomimo.
                    if (tabela.Rows[i]["BLAD"].ToString().ToUpper() == "T")
                    {
                        blad = true;
                        komunikaty += "<span>" + tabela.Rows[i]["KOMUNIKAT"].ToString() + "</span><br />";
                        if (tabela.Rows[i]["DZIEN"] != DBNull.Value && tabela.Rows[i]["DZIEN"] is DateTime)
                        {
                            DateTime dzien = (DateTime)tabela.Rows[i]["DZIEN"];
                            if (dzien > DateTime.MinValue)
                            {
                                ArrayList abs = new ArrayList();
                                if (Session["H_ABS_POMIMO"] != null)
                                {
                                    abs = (ArrayList)Session["H_ABS_POMIMO"];
                                }
                                HarmKomunikat komunikat = new HarmKomunikat(dzien, tabela.Rows[i]["KOMUNIKAT"].ToString(), tabela.Rows[i]["KOD"].ToString());
                                abs.Add(komunikat);
                                Session["H_ABS_POMIMO"] = abs;
                            }
                        }
                    }
                    if (tabela.Rows[i]["RODZAJ_ALERTU"].ToString().ToUpper().Trim() == "BLOK")
                    {
                        zablokowane = true;
                    }
                }
            }

            if (blad)
            {
                //jeśli wykryto sprzeczne przedziały TRZEBA potwierdzić - POMIMO
                // i WYŚWIETLIĆ komunikaty z informacją o sprzecznych przedziałach
                lblWynik.Text = "<div class='duzy'>Sprawdzanie absencji - komunikaty:</div><div class='ramkaBledu'>" + komunikaty + "</div>";
                //wyświetlić przycisk edytuj POMIMO
                btnZapisz.Visible = false;
                if (!zablokowane)
                {
                    btnZapiszPomimo.Visible = true;
                }
            }
            else
            {
                //jeśli wszystko ok - zapisać
                lblWynik.Text = "";
                // With no conflicts the update runs at once. The session keys, including
                // H_ABS_POMIMO, are cleared only if it succeeds.
                if (PoprawneDane())
                {
                    if (Zapisz())
                    {
                        Session["H_HARM_PRZEDZIALY"] = null;
                        Session["H_ABS_ROW"] = null;
                        Session["H_ABS_ZUS"] = null;
                        Session["H_ABS_POMIMO"] = null;
                        Response.Redirect("HarmHarmonogram.aspx", true);
                    }
                }
            }

            // Returns true whenever the check ran; btnZapisz_Click ignores the value.
            return true;
        }

        /// <summary>
        /// Relies on AKCJA still being in the request on postback, which holds when the form posts
        /// back to its own URL with the query string. In view and delete modes nothing changes.
        /// </summary>
        private void UstawPrzyciskiDodajZapisz()
        {
            // For example, after a conflicting add check btnDodaj is hidden and btnDodajPomimo
            // shown. A type change flips them back, so the new type is checked before writing.
            if (!(btnDodaj.Visible) && Request["AKCJA"] == "DODAJ")
            {
                btnDodaj.Visible = true;
                btnDodajPomimo.Visible = false;
            }
            else if (!(btnZapisz.Visible) && Request["AKCJA"] == "EDYTUJ")
            {
                btnZapisz.Visible = true;
                btnZapiszPomimo.Visible = false;
            }
        }
        #endregion metody - czynności na DB

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the dataset and connection exist before
        /// Page_Load and the event handlers use them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// The typed dataset is set up between BeginInit and EndInit and given the en-US locale,
        /// which governs its string comparisons. The connection stays without a string until
        /// Page_Load sets it.
        /// </summary>
        private void InitializeComponent()
        {
            dsHarmonogram = new DsHarmonogram();
            conn = new SqlConnection();
            ((ISupportInitialize)dsHarmonogram).BeginInit();
            dsHarmonogram.DataSetName = "DsHarmonogram";
            dsHarmonogram.Locale = new System.Globalization.CultureInfo("en-US");
            ((ISupportInitialize)dsHarmonogram).EndInit();
        }
    }
}
