/*
 * Shows one employee's PPK declaration and adds new ones, working from the row stored in session
 * under "PPK_WNIOSKI_ROW". On first load Page_Load binds the declaration dropdown from the
 * database and copies the session row into the controls. It then either leaves the fields editable
 * for adding (AKCJA=DODAJ), or locks them for viewing and picks a print page from the row's code
 * when the status is WPR. UstawPoZmianieDeklaracji shows only the panels the selected code needs.
 * Adding runs PoprawneDane, then Dodaj, which inserts through a stored procedure, updates the
 * session row and redirects back to the list. Printing either opens a page in the browser or, when
 * ZENDERIO_URL is configured, fetches a PDF and streams it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Serialization;
using System.Configuration;
using GardaRia.DataMod;
using GalleLio.KOLKaP.Slowniki.Forms;
using System.Data.SqlTypes;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Code-behind for the declaration detail page; the protected controls below are filled by
    /// ASP.NET from the markup elements with matching IDs.
    /// </summary>
    public class PPKWnioskiSzczegoly : Page
    {
        protected HtmlForm form1;
        protected Label lblError;
        protected LinkButton btnWydruk;
        protected LinkButton btnPowrot;
        protected LinkButton btnDodaj;
        protected Label lblPracownik;
        protected Label lblStatus;
        protected Label lblJednostka;
        protected Label lblStanowisko;
        /// <summary>
        /// Item values are declaration codes (the KOD column); every branch in this class compares
        /// SelectedValue against those code strings.
        /// </summary>
        protected DropDownList ddlDeklaracje;
        /// <summary>
        /// The panels below are shown or hidden only through their inline display style, set by
        /// UstawPoZmianieDeklaracji.
        /// </summary>
        protected HtmlGenericControl divProcent;
        protected TextBox tbProcent;
        protected HtmlGenericControl divNazwaInstytucji;
        protected TextBox tbNazwaInstytucji;
        protected HtmlGenericControl divNazwaInstytucjiInfo;
        protected HtmlGenericControl divRezygnacjaInfo;
        protected HtmlGenericControl divProcentObowiazkowyInfo;
        protected HtmlGenericControl divProcentDobrowolnyInfo;
        protected HtmlGenericControl divZmianaDanychKontaktuElektornicznego;
        /// <summary>
        /// Email and phone are validated and sent only for the ZMIANA_DANYCH_KONTAKTOWYCH
        /// declaration.
        /// </summary>
        protected TextBox tbEmail;
        protected TextBox tbNrTel;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every database method here reads Session["CONNECTION_STRING"] without a null check,
            // so the page stops at this point when the session has no connection string.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            // First-request setup only; calling DataBind again on a postback would rebind the
            // dropdown and replace the user's selection.
            if(!IsPostBack)
            {
                // The list must be bound before PrzepiszZSesji runs, because that method can
                // select the row's code only if the item already exists.
                OdswiezDeklaracjeSlownik();
                PrzepiszZSesji();
                // Only AKCJA=DODAJ leaves the controls editable and shows the add button; any
                // other value, or no value, opens the page in view mode.
                if(Request["AKCJA"]!=null && Request["AKCJA"]=="DODAJ")
                {
                    btnDodaj.Visible = true;
                }
                else
                {
                    UstawDoPrzegladaj();
                    // This return leaves Page_Load, so UstawPoZmianieDeklaracji and the button
                    // script setup below are skipped for this request.
                    if(Session["PPK_WNIOSKI_ROW"]==null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak parametrów deklaracji PPK.");
                        return;
                    }
                    PPKWnioskiRow row= (PPKWnioskiRow)Session["PPK_WNIOSKI_ROW"];
                    // Printing is offered only for these four codes and only with status WPR. Each
                    // code maps to its own print page; for any other code btnWydruk keeps its
                    // state from the markup.
                    if(row.KOD_DEKLARACJI =="DEKLARACJA_REZYGNACJA" && row.STATUS=="WPR")
                    {

                        btnWydruk.Visible = true;
                        btnWydruk.Enabled = true;
                        plik = "PPKDeklaracjaRezygnacjiWydruk.aspx";
                    }
                    else if (row.KOD_DEKLARACJI == "DEKLARACJA_WZNOWIENIE" && row.STATUS == "WPR")
                    {
                        btnWydruk.Visible = true;
                        btnWydruk.Enabled = true;
                        plik = "PPKDeklaracjeWznowienieWydruk.aspx";
                    }
                    else if (row.KOD_DEKLARACJI == "DEKLARACJA_REJESTRACJA" && row.STATUS == "WPR")
                    {
                        btnWydruk.Visible = true;
                        btnWydruk.Enabled = true;
                        plik = "PPKDeklaracjaOPrzystapieniu5570Wydruk.aspx";
                    }
                    else if (row.KOD_DEKLARACJI == "DEKLARACJA_REJESTRACJA_PO_TERMINIE" && row.STATUS == "WPR")
                    {
                        btnWydruk.Visible = true;
                        btnWydruk.Enabled = true;
                        // The late-registration case reuses the registration print page and adds
                        // the PO_TERMINIE=T flag to the query string.
                        plik = "PPKDeklaracjaOPrzystapieniu5570Wydruk.aspx?PO_TERMINIE=T";
                    }
                }
                // Runs in both branches, so the visible panels match the code preselected from the
                // session row.
                UstawPoZmianieDeklaracji();
            }
            // Shows a blocking "please wait" overlay through jQuery blockUI. The script does not
            // return false, so the postback to btnPowrot_Click still happens.
            btnPowrot.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            // The result of confirm is returned, so choosing Cancel stops the postback and
            // btnDodaj_Click never runs.
            btnDodaj.Attributes.Add("OnClick", "javascript: return confirm('Dodać deklarację?')");
            // Without ZENDERIO_URL, printing opens plik client-side and the click never posts back.
            // With ZENDERIO_URL, the click posts back to btnWydruk_Click, which gets the PDF from the
            // reporting service.
            if(ConfigurationManager.AppSettings["ZENDERIO_URL"]==null)
            {
                // Returning false cancels the postback. The window opens plik, the page chosen
                // above for the row's declaration code.
                btnWydruk.Attributes.Add("onclick", "window.open('"+ plik + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');return false;");

            }
        }
        /// <summary>
        /// Copies the session row into the labels and inputs. Nullable fields left null keep the
        /// control empty, and the code is selected only when the bound list contains it; otherwise
        /// the dropdown keeps its default item.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if(Session["PPK_WNIOSKI_ROW"]==null) {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów deklaracji PPK.");
                return;
             }
            PPKWnioskiRow row= (PPKWnioskiRow)Session["PPK_WNIOSKI_ROW"];
            lblPracownik.Text = row.PRACOWNIK;
            lblJednostka.Text = row.JEDNOSTKA;
            lblStanowisko.Text = row.STANOWISKO;
            lblStatus.Text = row.STATUS_NAZWA;
            if(Data.DdlZawieraWartosc(ddlDeklaracje, row.KOD_DEKLARACJI.ToString()))
            {
                ddlDeklaracje.SelectedValue = row.KOD_DEKLARACJI.ToString();
            }
            if(row.PROCENT_SKLADKI.HasValue)
            {
                // PROCENT_SKLADKI is nullable; its ToString uses the current culture, so 1.5 shows
                // as "1,5" under a culture whose decimal separator is a comma.
                tbProcent.Text=  row.PROCENT_SKLADKI.ToString();
            }
            if (row.NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK!=null)
            {
                tbNazwaInstytucji.Text=  row.NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK;
            }
            if (row.EMAIL != null)
            {
                tbEmail.Text = row.EMAIL.ToString();
            }
            if (row.TEL != null)
            {
                tbNrTel.Text = row.TEL.ToString();
            }
        }
        /// <summary>
        /// View mode disables every editable input and hides the add button; the print button is
        /// set separately in Page_Load.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            ddlDeklaracje.Enabled = false;
            tbProcent.Enabled = false;
            tbNazwaInstytucji.Enabled = false;
            btnDodaj.Visible = false;
            tbNrTel.Enabled = false;
            tbEmail.Enabled = false;
        }
        /// <summary>
        /// Loads the declaration list into ddlDeklaracje (value KOD, text NAZWA). A read error or
        /// an empty result is shown in lblError, and the dropdown is then left unbound.
        /// </summary>
        private void OdswiezDeklaracjeSlownik()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.PPK_S_DEKLARACJI_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            // Both parameters are one-character flags, both passed as "T".
            cmd.Parameters.Add("@P_DEKLARACJE_UCZESTNIKA", SqlDbType.VarChar, 1);
            cmd.Parameters.Add("@P_WYBIERZ", SqlDbType.VarChar, 1);
            cmd.Parameters["@P_DEKLARACJE_UCZESTNIKA"].Value = "T";
            cmd.Parameters["@P_WYBIERZ"].Value = "T";
            string err = "";
            DsPPK.PPK_WNIOSKI_LISTDataTable table = new DsPPK.PPK_WNIOSKI_LISTDataTable();
            // Failure is signalled through err rather than an exception: any non-empty text counts
            // as an error.
            Data.GetTable(cmd, table, ref err);
            if (err != "")
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu słownika deklaracji: "+err);
                return;
            }
            if(table.Rows.Count<=0)
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nie pobrano słownika deklaracji");
                return;
            }
            ddlDeklaracje.DataSource = table;
            ddlDeklaracje.DataValueField = "KOD";
            ddlDeklaracje.DataTextField = "NAZWA";
            ddlDeklaracje.DataBind();
        }

        /// <summary>
        /// Goes back to the list; the session row is left in place.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("PPKWnioski.aspx");
        }

        /// <summary>
        /// Validation and insert each set lblError themselves on failure, so this method simply
        /// returns and the page re-renders with the message.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane())
            {
                return;
            }
            if(Dodaj())
            {
                // By this point Dodaj has already written the new code and creation date into the
                // session row, so the row handed over in PPK_DRUKUJ_ROW describes the declaration
                // just saved.
                if(ddlDeklaracje.SelectedValue== "DEKLARACJA_REZYGNACJA")
                {
                    Session["PPK_DRUKUJ_ROW"] = Session["PPK_WNIOSKI_ROW"];
                    Response.Redirect("PPKWnioski.aspx?AKCJA=WYDRUK_REZYGNACJI");
                }
                else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_WZNOWIENIE")
                {
                    Session["PPK_DRUKUJ_ROW"] = Session["PPK_WNIOSKI_ROW"];
                    Response.Redirect("PPKWnioski.aspx?AKCJA=WYDRUK_WZNOWIENIE");
                }
                else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_REJESTRACJA")
                {
                    Session["PPK_DRUKUJ_ROW"] = Session["PPK_WNIOSKI_ROW"];
                    Response.Redirect("PPKWnioski.aspx?AKCJA=WYDRUK_PRZYSTAPIENIE_5570");
                }
                else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_REJESTRACJA_PO_TERMINIE")
                {
                    Session["PPK_DRUKUJ_ROW"] = Session["PPK_WNIOSKI_ROW"];
                    Response.Redirect("PPKWnioski.aspx?AKCJA=WYDRUK_PRZYSTAPIENIE_PO_TERMINIE");
                }
                else
                {
                    // Codes without a print form clear PPK_DRUKUJ_ROW and return to the plain
                    // list.
                    Session["PPK_DRUKUJ_ROW"] = null;
                    Response.Redirect("PPKWnioski.aspx");
                }
            }
        }

        protected void ddlDeklaracje_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawPoZmianieDeklaracji();
        }
        /// <summary>
        /// Hides all seven panels first, then shows the ones the selected code needs; without the
        /// reset, a panel shown for an earlier selection could stay visible. For example,
        /// DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ shows divProcent and divProcentDobrowolnyInfo.
        /// Codes not listed, such as DEKLARACJA_WZNOWIENIE, leave every panel hidden.
        /// </summary>
        private void UstawPoZmianieDeklaracji()
        {
            divNazwaInstytucji.Style["display"] = "none";
            divProcent.Style["display"] = "none";
            divRezygnacjaInfo.Style["display"] = "none";
            divProcentObowiazkowyInfo.Style["display"] = "none";
            divProcentDobrowolnyInfo.Style["display"] = "none";
            divNazwaInstytucjiInfo.Style["display"] = "none";
            divZmianaDanychKontaktuElektornicznego.Style["display"] = "none";
            if (ddlDeklaracje.SelectedValue == "DEKLARACJA_WYPLATA_TRANSFEROWA")
            {
                divNazwaInstytucji.Style["display"] = "block";
                divNazwaInstytucjiInfo.Style["display"] = "block";
            }
            else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_ZMIANA_SKLADKI_PODSTAWOWEJ")
            {
                divProcent.Style["display"] = "block";
                divProcentObowiazkowyInfo.Style["display"] = "block";
            }
            else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ")
            {
                divProcent.Style["display"] = "block";
                divProcentDobrowolnyInfo.Style["display"] = "block";
            }
            else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_REZYGNACJA")
            {
                divRezygnacjaInfo.Style["display"] = "block";
            }
            else if(ddlDeklaracje.SelectedValue== "ZMIANA_DANYCH_KONTAKTOWYCH")
            {
                divZmianaDanychKontaktuElektornicznego.Style["display"] = "block";

            }
        }
        /// <summary>
        /// Collects every problem into one message, joined with line breaks, and shows it through
        /// lblError. The method returns true only when no message was added. Codes without a branch
        /// below, such as DEKLARACJA_REZYGNACJA, pass with no checks.
        /// </summary>
        private bool PoprawneDane()
        {
            // Upper bound, in percent, for the additional contribution.
            int MAX_PROCENT_SKLADKI = 2;
            bool ret = true;
            string err = "";
            if (string.IsNullOrWhiteSpace(ddlDeklaracje.SelectedValue))
            {
                KomunikatAdd(ref err, "Nie wybrano rodzaju deklaracji");
            }
            else if (ddlDeklaracje.SelectedValue == "DEKLARACJA_WYPLATA_TRANSFEROWA")
            {
                if(string.IsNullOrWhiteSpace(tbNazwaInstytucji.Text))
                {
                    KomunikatAdd(ref err, "Nie podano nazwy instytucji finansowej");
                }
            }
            else if(ddlDeklaracje.SelectedValue== "DEKLARACJA_ZMIANA_SKLADKI_PODSTAWOWEJ")
            {
                if(string.IsNullOrWhiteSpace(tbProcent.Text))
                {
                    KomunikatAdd(ref err, "Nie podano procentu składki");
                }
                else
                {
                    decimal? procent = null;
                    try
                    {
                        // Both ',' and '.' are replaced by the current culture's decimal
                        // separator, so "1,5" and "1.5" both parse as 1.5. Text that uses both
                        // characters, such as "1.000,5", ends up with two separators and fails to
                        // convert.
                        procent= Convert.ToDecimal(tbProcent.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    }
                    catch
                    {
                        // If parsing fails, procent stays null and the checks below still run;
                        // comparisons with a null decimal? are false, so no range message is
                        // added.
                        KomunikatAdd(ref err, "Podany procent nie jest liczbą");
                    }
                    string tmpErr = "";
                    // The upper limit for the basic contribution is read from the PPK
                    // configuration for today's date. A configuration error becomes a validation
                    // message, so it blocks saving the declaration.
                    string dopuszczalnyProcentMin = PobierzWartoscZKonfiguracjiPPK("PRACOWNIK_WPLATA_OB_PROCENT", ref tmpErr);
                    if(!string.IsNullOrWhiteSpace(tmpErr))
                    {
                        KomunikatAdd(ref err, "Bład podczas odczytu domyślnej wartości składki obowiązkowej pracownika: "+tmpErr);
                    }
                    string tmpErrDokladnosc = "";
                    string dopuszczalnaDokladnosc = PobierzWartoscZKonfiguracjiPPK("PRACOWIK_SKLADKA_PODST_DOKLADNOSC", ref tmpErrDokladnosc);
                    if (!string.IsNullOrWhiteSpace(tmpErrDokladnosc))
                    {
                        KomunikatAdd(ref err, "Bład podczas odczytu dokładności składki obowiązkowej pracownika: " + tmpErrDokladnosc);
                    }
                    decimal? dMinProcent = null;
                    try
                    {
                        // When the configuration read failed, dopuszczalnyProcentMin is null and
                        // Replace throws. The catch below then adds the conversion message on top
                        // of the read error.
                        dMinProcent=Convert.ToDecimal(dopuszczalnyProcentMin.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    }
                    catch
                    {
                        KomunikatAdd(ref err, "Bład konwersji na procent domyślnej wartości składki obowiązkowej pracownika");
                    }
                    if (dMinProcent.HasValue)
                    {
                        // Accepts 0.5 up to the configured value, both ends inclusive. For
                        // example, with a configured "2", entering 2.5 gives the message "0,5 -
                        // 2", with the bound shown using a comma.
                        if (procent < 0.5m || procent>dMinProcent)
                        {
                            KomunikatAdd(ref err, "Podany procent wykracza poza dopusczalny przedział 0,5 - " + dMinProcent.ToString().Replace(".", ","));
                        }
                    }
                    // When the precision value could not be read it is null, so the precision
                    // check is skipped; the read error has already been added above.
                    if (!string.IsNullOrWhiteSpace(dopuszczalnaDokladnosc))
                    {
                        int? doklad = null;
                        try
                        {
                            doklad = Convert.ToInt32(dopuszczalnaDokladnosc);
                        }
                        catch
                        {
                            KomunikatAdd(ref err, "Bład konwersji dokładności składki obowiązkowej pracownika");
                        }
                        if(doklad.HasValue && procent.HasValue)
                        {
                            // Rounding to doklad decimal places changes the value only if it has
                            // more places than that. With doklad 1, 1.25 rounds to 1.2 (Math.Round
                            // defaults to rounding half to even) and fails, while 1.5 passes.
                            if(procent != Math.Round(procent.Value,doklad.Value))
                            {
                                KomunikatAdd(ref err, "Procent musi być podany z dokładnością do "+doklad.ToString()+"miejsc po przecinku");
                            }
                        }
                    }
                }
            }
            else if(ddlDeklaracje.SelectedValue== "DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ")
            {
                // The additional contribution uses the same parsing, a fixed range of 0 to
                // MAX_PROCENT_SKLADKI, and its own precision setting.
                if (string.IsNullOrWhiteSpace(tbProcent.Text))
                {
                    KomunikatAdd(ref err, "Nie podano procentu składki");
                }
                else
                {
                    decimal? procent = null;
                    try
                    {
                        procent = Convert.ToDecimal(tbProcent.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    }
                    catch
                    {
                        KomunikatAdd(ref err, "Podany procent nie jest liczbą");
                    }
                    // With a null procent both comparisons are false, so only the "not a number"
                    // message appears.
                    if (procent < 0 || procent>MAX_PROCENT_SKLADKI)
                    {
                        KomunikatAdd(ref err, "Podany procent wykracza poza dopusczalny przedział 0 - "+MAX_PROCENT_SKLADKI);
                    }
                    string tmpErr = "";
                    string dopuszczalnaDokladnosc = PobierzWartoscZKonfiguracjiPPK("PRACOWIK_SKLADKA_DOD_DOKLADNOSC", ref tmpErr);
                    if (!string.IsNullOrWhiteSpace(tmpErr))
                    {
                        KomunikatAdd(ref err, "Bład podczas odczytu dokładności składki dodatkowej pracownika: " + tmpErr);
                    }
                    if (!string.IsNullOrWhiteSpace(dopuszczalnaDokladnosc))
                    {
                        int? doklad = null;
                        try
                        {
                            doklad = Convert.ToInt32(dopuszczalnaDokladnosc);
                        }
                        catch
                        {
                            KomunikatAdd(ref err, "Bład konwersji dokładności składki dodatkowej pracownika");
                        }
                        if (doklad.HasValue && procent.HasValue)
                        {
                            if (procent != Math.Round(procent.Value, doklad.Value))
                            {
                                KomunikatAdd(ref err, "Procent musi być podany z dokładnością do " + doklad.ToString() + "miejsc po przecinku");
                            }
                        }
                    }
                }
            }
            else if(ddlDeklaracje.SelectedValue== "ZMIANA_DANYCH_KONTAKTOWYCH")
            {
                    // The email must contain '@' and '.' and have at least 6 characters. An empty
                    // field fails here. The next check also covers entries of 1 to 5 characters.
                    if (!tbEmail.Text.Contains("@") || !tbEmail.Text.Contains(".") || tbEmail.Text.Length < 6)
                    {
                        KomunikatAdd(ref err, "Błędny adres E-mail.");
                    }
                    if (tbEmail.Text.Length >= 1 && tbEmail.Text.Length < 6)
                    {
                        KomunikatAdd(ref err, "Błędny adres E-mail.");
                    }
                    // An empty phone number passes; 1 to 8 characters are rejected. Length alone
                    // does not reject more than 9 characters.
                    if (tbNrTel.Text.Length >= 1 && tbNrTel.Text.Length < 9)
                    {
                        KomunikatAdd(ref err, "Błędny numer telefonu. Numer telefonu powinien składać się z 9 cyfr.");
                    }
                    int i;
                    // int.TryParse accepts an optional sign and surrounding whitespace, and fails
                    // above 2147483647. A 9-digit number such as "123456789" passes, while
                    // "5000000000" gets the digits-only message.
                    if (!int.TryParse(tbNrTel.Text, out i) && tbNrTel.Text.Length > 1)
                    {
                        KomunikatAdd(ref err, "Pole numer telefonu może zawierać tylko cyfry.");
                    }
                
            }
            if (!string.IsNullOrWhiteSpace(err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Appends a message and puts a "&lt;br /&gt;" separator only between messages: adding "A"
        /// and then "B" gives "A&lt;br /&gt;B".
        /// </summary>
        private void KomunikatAdd(ref string komunikat, string komunikatDodaj)
        {
            if(komunikat!="")
            {
                komunikat += "<br />";
            }
            komunikat += komunikatDodaj;
        }
        /// <summary>
        /// Reads one PPK configuration value by name for the session's ID_FIRMY and today's date.
        /// It returns the WARTOSC of the first row as text. On error, or when no row is found, it
        /// returns null and sets err; callers check err.
        /// </summary>
        private string PobierzWartoscZKonfiguracjiPPK(string nazwa, ref string err)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.PPK_KONFIGURACJA_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_NAZWA_POLA", SqlDbType.VarChar, 256);
            cmd.Parameters.Add("@P_DATA", SqlDbType.DateTime);
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_NAZWA_POLA"].Value = nazwa;
            cmd.Parameters["@P_DATA"].Value = DateTime.Now.Date;
            DsPPK.PPK_KONFIGURACJA_LISTDataTable table = new DsPPK.PPK_KONFIGURACJA_LISTDataTable();
            Data.GetTable(cmd, table, ref err);
            if (!string.IsNullOrWhiteSpace(err))
            {
                return null;
            }
            if(table.Rows.Count<=0)
            {
                // Names the missing parameter and the date, formatted yyyy-MM-dd, in the message
                // returned through err.
                err = "Nie odnaleziono parametru " + (string.IsNullOrWhiteSpace(nazwa) ? "null" : nazwa) + " na dzien " + DateTime.Now.Date.ToString("yyyy-MM-dd");
                return null;
            }
            // Only the first row is used. A DBNull value becomes "", which makes callers skip the
            // precision check or fail the percent conversion.
            return table.Rows[0]["WARTOSC"].ToString();
        }

        /// <summary>
        /// Inserts the declaration through PPK_WNIOSKI_BATCH with operation "INSERT". It uses the
        /// session row's ID_WNIOSKU and Session["ID_PRACOWNIKA"], and sends each optional field
        /// only for the code that uses it, otherwise DBNull. On success it updates the session row;
        /// on any failure it sets lblError and returns false.
        /// </summary>
        private bool Dodaj()
        {
            if (Session["PPK_WNIOSKI_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów deklaracji PPK.");
                return false;
            }
            PPKWnioskiRow row = (PPKWnioskiRow)Session["PPK_WNIOSKI_ROW"];
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.PPK_WNIOSKI_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_KOD_DEKLARACJI", SqlDbType.VarChar, 100);
            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            // Nullable decimal with precision 5 and scale 2, so values up to 999.99 fit; 1.5 is
            // sent as 1.50.
            cmd.Parameters.Add(new SqlParameter("@P_PROCENT_SKLADKI", SqlDbType.Decimal, 5, ParameterDirection.Input, true, 5, 2, (string)null, DataRowVersion.Current, null));
            cmd.Parameters.Add("@P_NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK", SqlDbType.VarChar, 50);
            cmd.Parameters.Add("@P_EMAIL", SqlDbType.VarChar, 100);
            cmd.Parameters.Add("@P_TEL", SqlDbType.VarChar, 50);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);
            // A parameter value that fails to convert here is reported as a parameter-filling
            // error, and no database call is made.
            try
            {
                cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                cmd.Parameters["@P_KOD_DEKLARACJI"].Value = ddlDeklaracje.SelectedValue;
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];
                if (ddlDeklaracje.SelectedValue=="DEKLARACJA_ZMIANA_SKLADKI_PODSTAWOWEJ" || ddlDeklaracje.SelectedValue=="DEKLARACJA_ZMIANA_SKLADKI_DODATKOWEJ")
                {
                    // Same comma and dot handling as in PoprawneDane, so the value saved matches
                    // the value that was validated.
                    cmd.Parameters["@P_PROCENT_SKLADKI"].Value = Convert.ToDecimal(tbProcent.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                }
                else
                {
                    cmd.Parameters["@P_PROCENT_SKLADKI"].Value = DBNull.Value;
                }
                if (ddlDeklaracje.SelectedValue== "DEKLARACJA_WYPLATA_TRANSFEROWA")
                {
                    cmd.Parameters["@P_NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK"].Value = tbNazwaInstytucji.Text;
                }
                else
                {
                    cmd.Parameters["@P_NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK"].Value = DBNull.Value;
                }
                if (ddlDeklaracje.SelectedValue == "ZMIANA_DANYCH_KONTAKTOWYCH")
                {
                    cmd.Parameters["@P_EMAIL"].Value = tbEmail.Text;
                }
                else
                {
                    cmd.Parameters["@P_EMAIL"].Value = DBNull.Value;
                }
                if (ddlDeklaracje.SelectedValue == "ZMIANA_DANYCH_KONTAKTOWYCH")
                {
                    cmd.Parameters["@P_TEL"].Value = tbNrTel.Text;
                }
                else
                {
                    cmd.Parameters["@P_TEL"].Value = DBNull.Value;
                }
                cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
            }
            catch(Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów: " + ex.Message);
                return false;
            }
            string err = "";
            // As with GetTable, any non-empty err text means the save failed.
            Data.WykonajCommand(cmd, ref err);
            if(!string.IsNullOrWhiteSpace(err))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu deklaracji: " + err);
                return false;
            }
            // DATA_UTWORZENIA takes the web server's local time; btnWydruk_Click later passes it
            // as the date on the resignation print.
            row.DATA_UTWORZENIA = DateTime.Now;
            row.KOD_DEKLARACJI = ddlDeklaracje.SelectedValue;
            Session["PPK_WNIOSKI_ROW"] = row;
            return true;
        }

        /// <summary>
        /// URL of the print page opened in the browser. A new page instance is created for each
        /// request, so the field holds only what Page_Load set during the current request.
        /// </summary>
        private string plik ="";
        /// <summary>
        /// Runs only when ZENDERIO_URL is configured. It maps the row's code to a report type,
        /// serializes the parameters to XML, asks the reporting web service for a base64 PDF, and
        /// writes the decoded bytes as a download. Codes not mapped below keep the value Brak.
        /// </summary>
        protected void btnWydruk_Click(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["PPK_WNIOSKI_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                PPKWnioskiRow row = (PPKWnioskiRow)Session["PPK_WNIOSKI_ROW"];
                brineBex.PPKWydrukiRodzaj rodzaj = brineBex.PPKWydrukiRodzaj.Brak;
                if (row.KOD_DEKLARACJI == "DEKLARACJA_REZYGNACJA")
                {
                    rodzaj = brineBex.PPKWydrukiRodzaj.RptPPKDeklaracjaRezygnacji;
                }
                else if (row.KOD_DEKLARACJI == "DEKLARACJA_WZNOWIENIE")
                {
                    rodzaj = brineBex.PPKWydrukiRodzaj.RptPPKWniosekOWznowienie;
                }
                else if (row.KOD_DEKLARACJI == "DEKLARACJA_REJESTRACJA")
                {
                    rodzaj = brineBex.PPKWydrukiRodzaj.RptPPKWniosekOPrzystapienie5570;
                }
                else if (row.KOD_DEKLARACJI == "DEKLARACJA_REJESTRACJA_PO_TERMINIE")
                {
                    rodzaj = brineBex.PPKWydrukiRodzaj.RptPPKWniosekOPrzystapienie5570PoTerminie;
                }
                string xml = "";
                try
                {
                    brineBex.PPKWydrukiParametry parametry = new brineBex.PPKWydrukiParametry();
                    parametry.IdPracownika = row.ID_PRACOWNIKA;
                    parametry.IdWniosku = row.ID_WNIOSKU;
                    parametry.OznaczJakoWydrukowana = true;
                    parametry.Rodzaj = rodzaj;
                    // Only the resignation report receives a date, taken from the row's
                    // DATA_UTWORZENIA.
                    if(rodzaj== brineBex.PPKWydrukiRodzaj.RptPPKDeklaracjaRezygnacji)
                    {
                        parametry.Data = row.DATA_UTWORZENIA;
                    }
                    // The parameters object is serialized to an XML string, the form PobierzPdfWs
                    // takes.
                    xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.PPKWydrukiParametry),parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }
                string wynikBase64;
                try
                {
                    wynikBase64 = brineBex.Pobierz.PobierzPdfWs(xml, "PPKWydrukiPdf", "www");
                }
                catch(Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }
                // A null or blank result writes nothing and sets no message, so the page simply
                // re-renders.
                if (wynikBase64 != null && wynikBase64.Trim() != "")
                {

                    try
                    {
                        // Convert.FromBase64String throws FormatException on text that is not
                        // valid base64; the catch below reports it.
                        byte[] bajty = Convert.FromBase64String(wynikBase64);
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The file name is the report type without "Rpt", then the employee name:
                        // RptPPKDeklaracjaRezygnacji becomes
                        // PPKDeklaracjaRezygnacji_<employee>.pdf.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + rodzaj.ToString().Replace("Rpt", "") +"_"+row.PRACOWNIK+ ".pdf");
                        Response.AppendHeader("Content-Length", bajty.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bajty);
                        // In ASP.NET on .NET Framework, Response.End ends the request by raising
                        // ThreadAbortException. The catch below also receives it, but that
                        // exception is re-raised when the catch block ends, so the PDF response is
                        // sent as written.
                        Response.End();
                    } catch (Exception ex) {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }

                }
            }
        }
    }
}
