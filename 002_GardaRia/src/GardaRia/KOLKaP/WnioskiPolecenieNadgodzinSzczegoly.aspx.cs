/*
 * Code-behind for a page that shows one request with its list of hour entries, lets the user add,
 * edit and delete entries, and submits the request to the database. The request header is kept in
 * Session["NPN_ROW"] and the entries are kept as an XML string in Session["NPN_GODZINY_ROW"].
 * Every add, edit or delete loads that XML, changes it and writes the whole string back, after
 * which OdswiezGodziny parses it into a DataSet and rebinds gvGodziny. The request id is copied
 * into ViewState on first load, so later postbacks can detect that the session header was
 * replaced. The header's status and rights flags decide which buttons are shown, and every submit
 * button goes through Zapisz, which validates and calls dbo.WNIOSKI_POLECENIE_NADGODZIN_BATCH with
 * an operation code.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using System.Globalization;



namespace GardaRia.KOLKaP
{
    public partial class WnioskiPolecenieNadgodzinSzczegoly : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                // With no connection string in session, nothing else can work, so the page only
                // writes the shared message and skips all initialisation.
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // ViewState keeps the request id from this page's first load, while the session holds
            // whatever header was loaded last. If another tab or a browser Back opened a different
            // request, the two ids differ, and continuing would save this page's edits against the
            // wrong request, so the user is redirected. Both ids are compared upper-cased so that
            // letter case in the GUID text does not matter.
            if(this.ViewState["ID_WNIOSKU"] != null && Session["NPN_ROW"] != null &&
                this.ViewState["ID_WNIOSKU"].ToString().ToUpper() != ((GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"]).ID_WNIOSKU.ToString().ToUpper())
            {
                Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)! Nie można używać przycisku przeglądarki wstecz. Wyloguj się i zaloguj ponownie.'");
                return;
            }

            if (!this.IsPostBack)
            {
                if(Session["NPN_ROW"] != null)
                {
                    // Pins the id used by the tab-consistency check above. It is set only on the
                    // first GET, so postbacks keep comparing against it.
                    this.ViewState["ID_WNIOSKU"] = ((GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"]).ID_WNIOSKU;
                }
            }

            if (!IsPostBack)
            {
                // The client-side confirm decides whether the postback happens: returning false
                // cancels it, and on OK a blockUI overlay covers the page until the server
                // response arrives.
                btnDoAkceptacji.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnZatwierdz.Attributes.Add("OnClick", "javascript:if (confirm('Zatwierdzić wniosek?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");

                // The "DODAJ" action means a new request is being created. Its header is built
                // here from the employee chosen earlier, instead of being read from an existing
                // session row.
                if (Session["NPN_AKCJA"]?.ToString() == "DODAJ")
                {
                    if(Session["PRZELOZONY_WYBRANY"] == null)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie wybrano pracownika.");
                        return;
                    }
                    GardaRia.KOLKaP.Class.PracownikWybierzWielu pracownik = (GardaRia.KOLKaP.Class.PracownikWybierzWielu)Session["PRZELOZONY_WYBRANY"];

                    // Creates the new header with a fresh Guid as the request id and status code
                    // "WPR", which UstawPrzyciski treats as the editable state when
                    // PRAWO_WYSYLANIA is "T". Nothing reaches the database until Zapisz runs.
                    Session["NPN_ROW"] = new GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow(
                                                Guid.NewGuid(),
                                                pracownik.IdPracownika,
                                                "WPR",
                                                pracownik.Imie,
                                                pracownik.Nazwisko,
                                                pracownik.Jednostka,
                                                pracownik.Stanowisko,
                                                "Wprowadznie",
                                                "N",
                                                "T"
                                                );
                }

                // Order matters: the kind list must be filled before any entry is edited, and
                // InicjalizujPola binds the grid before UstawPrzyciski changes its column
                // visibility.
                OdswiezRodzaje();
                InicjalizujPola();
                UstawPrzyciski();
            }
        }

        private void OdswiezRodzaje()
        {
            ddlRodzaj.Items.Clear();
            // The values "NAD" and "DO_ODB" are what gets written into each entry's RODZAJ
            // element. NadgodzinySobotaInfo looks specifically for "NAD".
            ddlRodzaj.Items.Add(new ListItem("Nadgodziny płatne", "NAD"));
            ddlRodzaj.Items.Add(new ListItem("Godziny do odebrania", "DO_ODB"));
        }

        private void InicjalizujPola()
        {
            if(Session["NPN_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_ROW podczas inicjalizacji pól.");
                return;
            }
            GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow npnRow = (GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"];

            lblImie.Text = npnRow.IMIE;
            lblNazwisko.Text = npnRow.NAZWISKO;
            lblJednostka.Text = npnRow.JEDNOSTKA;
            lblStanowisko.Text = npnRow.STANOWISKO;
            lblStatus.Text = npnRow.STATUS_NAZWA;

            // Binding the grid here also runs the Saturday check, because OdswiezGodziny calls
            // NadgodzinySobotaInfo after each bind.
            OdswiezGodziny();
        }

        private void UstawPrzyciski()
        {
            // Everything is hidden first and then shown only for the one matching state, so a
            // header that matches neither case gets a read-only page.
            btnDoAkceptacji.Visible = false;
            btnZatwierdz.Visible = false;
            // This button is hidden through CSS instead of Visible, so it is still rendered into
            // the page, unlike the other buttons reset here.
            btnOdrzuc.Style["display"] = "none";
            btnOdrzucForm.Visible = false;
            btnOdrzucAnuluj.Visible = false;
            btnDodaj.Visible = false;
            btnZapisz.Visible = false;
            // The first two grid columns are shown only while the request is editable by its
            // sender.
            gvGodziny.Columns[0].Visible = false;
            gvGodziny.Columns[1].Visible = false;

            if (Session["NPN_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow npnRow = (GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"];

                // Editable state: status "WPR" with sending right "T" allows changing entries and
                // sending the request for acceptance. The second branch, status "DO_AKC" with
                // acceptance right "T", allows saving, approving or rejecting, but not changing
                // the entry columns.
                if(npnRow.STATUS == "WPR" && npnRow.PRAWO_WYSYLANIA == "T")
                {
                    btnZapisz.Visible = true;
                    btnDodaj.Visible = true;
                    btnDoAkceptacji.Visible = true;
                    gvGodziny.Columns[0].Visible = true;
                    gvGodziny.Columns[1].Visible = true;
                }
                else if(npnRow.STATUS == "DO_AKC" && npnRow.PRAWO_AKCEPTACJI == "T")
                {
                    btnZapisz.Visible = true;
                    btnZatwierdz.Visible = true;
                    btnOdrzuc.Style["display"] = "inline";
                    btnOdrzucForm.Visible = true;
                    btnOdrzucAnuluj.Visible = true;
                }
            }
        }

        private void OdswiezGodziny(string sortExpression = "")
        {
            // With no XML in session the grid is left as it was. The Saturday check is also
            // skipped.
            if (Session["NPN_GODZINY_ROW"] != null)
            {
                DataSet ds = new DataSet();
                // ReadXml infers the schema from the XML, so Tables[0] holds one row per entry
                // element. A root element with no entries can produce no tables, which the branch
                // below handles by binding nothing.
                ds.ReadXml(XmlReader.Create(new StringReader(Session["NPN_GODZINY_ROW"].ToString())));
                if (ds.Tables?.Count > 0)
                {
                    // Sort toggling: ViewState holds the last applied sort, for example "DATA_OD
                    // ASC". Clicking the same column flips it ("DATA_OD ASC" becomes "DATA_OD
                    // DESC"), and a different column always starts ascending.
                    if(this.ViewState["gvGodzinySortExpression"] != null && !String.IsNullOrWhiteSpace(sortExpression))
                    {
                        string[] ss = this.ViewState["gvGodzinySortExpression"].ToString().Trim().Split(' ');
                        if(sortExpression == ss[0])
                        {
                            if(ss[1] != null && ss[1] == "ASC")
                            {
                                ds.Tables[0].DefaultView.Sort = sortExpression + " DESC";
                            }
                            else
                            {
                                ds.Tables[0].DefaultView.Sort = sortExpression + " ASC";
                            }
                        }
                        else
                        {
                            ds.Tables[0].DefaultView.Sort = sortExpression + " ASC";
                        }
                    }
                    // The DataSet is new on every call, so when no sort expression is passed its
                    // view has an empty sort. That resets the stored sort to "", and the next
                    // header click starts ascending again.
                    this.ViewState["gvGodzinySortExpression"] = ds.Tables[0].DefaultView.Sort;
                    gvGodziny.DataSource = ds.Tables[0].DefaultView;
                }
                else
                {
                    gvGodziny.DataSource = null;
                }

                gvGodziny.DataBind();

                // Runs on every rebind so the Saturday notice matches the current entries.
                NadgodzinySobotaInfo();
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("WnioskiPolecenieNadgodzin.aspx");
        }

        /// <summary>
        /// Each submit button differs only in the operation code that Zapisz passes to the stored
        /// procedure: "UPDATE", "DO_AKC", "ZAT" or "ODR".
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            Zapisz(operacja: "UPDATE");
        }

        protected void btnDoAkceptacji_Click(object sender, EventArgs e)
        {
            Zapisz(operacja: "DO_AKC");
        }

        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            Zapisz(operacja: "ZAT");
        }

        protected void btnOdrzucForm_Click(object sender, EventArgs e)
        {
            // "ODR" is the only operation that PoprawneDane checks for a rejection reason, and the
            // only one that sends tbPowodOdrzucenia to the database.
            Zapisz(operacja: "ODR");
        }

        protected void btnOdrzucAnuluj_Click(object sender, EventArgs e)
        {

        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            if(Session["NPN_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_ROW.");
                return;
            }
            if (Session["NPN_GODZINY_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_GODZINY_ROW.");
                return;
            }

            // Opens the entry panel in add mode. Add and save-edit are mutually exclusive buttons,
            // and btnGodzinyDodaj_Click later consumes these fields.
            divGodzinySzczegly.Visible = true;
            btnGodzinyDodaj.Visible = true;
            btnGodzinyZapisz.Visible = false;

            tbUzasadnienie.Text = "";

            // Finds the latest start day among existing entries so that the day field can be
            // prefilled with the following day. A start that is not later than the current maximum
            // is skipped, so duplicates and earlier days leave the maximum unchanged.
            DateTime? ostatniaDataOd = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(Session["NPN_GODZINY_ROW"].ToString());
                foreach (XmlNode item in xmlDoc.GetElementsByTagName("DATA_OD"))
                {
                    // Each DATA_OD must be exactly "yyyy-MM-dd HH:mm", the format written by the
                    // add and edit handlers. Any other text throws, and the catch below then
                    // aborts the prefill.
                    DateTime dataOd = DateTime.ParseExact(item.InnerText, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                    if (ostatniaDataOd != null)
                    {
                        if (dataOd.Date <= (DateTime)ostatniaDataOd)
                        {
                            continue;
                        }
                    }
                    ostatniaDataOd = dataOd.Date;
                }
            }
            catch
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas wyszukiwania najpóźniejszego dnia z godzin.");
                return;
            }

            if (ostatniaDataOd == null)
            {
                // With no entries yet, the base is today, so the prefilled day becomes tomorrow.
                // If the latest entry starts on a Monday, the field shows that Tuesday.
                ostatniaDataOd = DateTime.Now.Date;
            }
            tbDzien.Text = ((DateTime)ostatniaDataOd).AddDays(1).ToString("yyyy-MM-dd");

            tbGodzinaOd.Text = "";
            tbGodzinaDo.Text = "";

            btnDodaj.Visible = false;
        }

        /// <summary>
        /// Checks only request-level rules before any submit. gvGodziny.Rows holds the rows of the
        /// current grid page as restored on postback, so an empty grid blocks every operation. A
        /// rejection also needs a non-blank reason.
        /// </summary>
        private bool PoprawneDane(string operacja)
        {
            if(gvGodziny.Rows == null || gvGodziny.Rows.Count <= 0)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak godzin");
                return false;
            }

            if (operacja == "ODR" && String.IsNullOrWhiteSpace(tbPowodOdrzucenia.Text))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak powodu odrzucenia");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows a notice when any "NAD" entry starts on a Saturday. It only informs the user and
        /// never blocks saving. A parse or read failure is reported in lblError instead.
        /// </summary>
        private void NadgodzinySobotaInfo()
        {
            try
            {
                lblNadgodzinySobota.Text = "";

                DataSet ds = new DataSet();
                ds.ReadXml(XmlReader.Create(new StringReader(Session["NPN_GODZINY_ROW"].ToString())));
                if (ds.Tables?.Count > 0)
                {
                    if(ds.Tables[0].Rows?.Count > 0)
                    {
                        // The day of week is taken from DATA_OD, the entry's start, so an entry
                        // starting Friday evening and ending Saturday does not count.
                        var maSobote = ds.Tables[0].AsEnumerable().Where(x => x["RODZAJ"].ToString() == "NAD" &&
                                                                        DateTime.ParseExact(x["DATA_OD"].ToString(), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture).DayOfWeek == DayOfWeek.Saturday);
                        if(maSobote != null)
                        {
                            if(maSobote.Count() > 0)
                            {
                                lblNadgodzinySobota.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryKomunikat("W sobotę zamiast nadgodzin płatnych należy wprowadzić godziny do odbioru");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania soboty: " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Validates the entry panel and collects every failed rule into one message shown in
        /// lblError. It returns false if any rule failed.
        /// </summary>
        private bool PoprawneGodziny()
        {
            string blad = "";
            bool wszystkoPoprawne = true;
            if (ddlRodzaj.SelectedValue == null)
            {
                blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Nie wybrano rodzaju godzin";
                wszystkoPoprawne = false;
            }
            CultureInfo culture = CultureInfo.InvariantCulture;
            if (String.IsNullOrWhiteSpace(tbDzien.Text))
            {
                blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Nie podano dnia";
                wszystkoPoprawne = false;
            }
            else
            {
                DateTime? dzien = null;
                try
                {
                    dzien = DateTime.ParseExact(tbDzien.Text, "yyyy-MM-dd", culture);
                }
                catch
                {
                    blad += !String.IsNullOrWhiteSpace(blad) ? ", " : "Błędny format daty";
                    wszystkoPoprawne = false;
                }
                if(dzien != null)
                {
                    string tabela = "";
                    string dniWstecz = "";
                    int? dniWsteczInt = null;
                    // The number of days back comes from a stored option read by name. Both a
                    // failed read and a non-numeric value mark the input invalid.
                    if (!GardaRia.DataMod.Data.OdczytajOpcje(("WNIOSKI_O_NADGODZINY_POLECENIE_PRACY_DNI_WSTECZ"), ref tabela, ref dniWstecz))
                    {
                        blad += !String.IsNullOrWhiteSpace(blad) ? ", " : "Błąd odczytu liczby dni wstecz: " + tabela;
                        wszystkoPoprawne = false;
                    }
                    try
                    {
                        dniWsteczInt = Convert.ToInt32(dniWstecz);
                    }catch(Exception ex)
                    {
                        blad += !String.IsNullOrWhiteSpace(blad) ? ", " : "Błęd konwersji liczby dni wstecz: " + ex.Message;
                        wszystkoPoprawne = false;
                    }
                    if (dniWsteczInt != null)
                    {
                        // The earliest allowed day is today minus the option value, and that day
                        // itself is accepted. With a value of 7, a day 8 days ago is rejected and
                        // one 7 days ago passes.
                        if (DateTime.Now.Date.AddDays(-(int)dniWsteczInt) > dzien)
                        {
                            blad += !String.IsNullOrWhiteSpace(blad) ? ", " : "Godziny można dodać tylko " + (int)dniWsteczInt + " dni wstecz (" + DateTime.Now.Date.AddDays(-(int)dniWsteczInt).ToString("yyyy-MM-dd") + ")";
                            wszystkoPoprawne = false;
                        }
                    }
                }
            }
            DateTime? godzinaOd = null;
            if (String.IsNullOrWhiteSpace(tbGodzinaOd.Text))
            {
                blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Nie podano godziny rozpoczęcia";
                wszystkoPoprawne = false;
            }
            else
            {
                try
                {
                    // Only the time text is user input. It is parsed against a fixed dummy date,
                    // just to check the "HH:mm" format and to compare it with the end time.
                    godzinaOd = DateTime.ParseExact("2000-01-01 " + tbGodzinaOd.Text, "yyyy-MM-dd HH:mm", culture);
                }
                catch
                {
                    blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Błędny format godziny rozpoczęcia";
                    wszystkoPoprawne = false;
                }
            }
            DateTime? godzinaDo = null;
            if (String.IsNullOrWhiteSpace(tbGodzinaDo.Text))
            {
                blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Nie podano godziny zakończenia";
                wszystkoPoprawne = false;
            }
            else
            {
                try
                {
                    godzinaDo = DateTime.ParseExact("2000-01-01 " + tbGodzinaDo.Text, "yyyy-MM-dd HH:mm", culture);
                }
                catch
                {
                    blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Błędny format godziny zakończenia";
                    wszystkoPoprawne = false;
                }
            }
            // When both times are missing or unparseable, both values are null and compare equal,
            // so this message is added as well.
            if (godzinaOd == godzinaDo)
            {
                blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Godziny od do nie mogą być równe";
                wszystkoPoprawne = false;
            }

            if (String.IsNullOrWhiteSpace(tbUzasadnienie.Text))
            {
                blad += (!String.IsNullOrWhiteSpace(blad) ? ", " : "") + "Nie podano przyczyny powstania nadgodzin";
                wszystkoPoprawne = false;
            }

            if(!wszystkoPoprawne)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(blad);
            }
            return wszystkoPoprawne;
        }

        /// <summary>
        /// Common submit path. It needs the header in session and passing PoprawneDane, then sends
        /// the header ids, the operation code, the optional rejection reason and the whole entry
        /// XML in one stored procedure call. It redirects to the list only on success; every
        /// failure stays on the page with a message in lblError.
        /// </summary>
        private void Zapisz(string operacja)
        {
            if(Session["NPN_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak obiektu sesjii NPN_ROW (sesja wygasła)");
                return;
            }
            
            if(!PoprawneDane(operacja))
            {
                return;
            }

            try
            {
                GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow npnRow = (GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"];
                SqlCommand cm = new SqlCommand();
                cm.CommandText = "dbo.WNIOSKI_POLECENIE_NADGODZIN_BATCH";
                cm.CommandType = CommandType.StoredProcedure;
                cm.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                cm.Parameters.Add("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier);
                cm.Parameters.Add("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier);
                cm.Parameters.Add("@P_GODZINY_XML", System.Data.SqlDbType.Xml);
                cm.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10);
                // A size of -1 maps to varchar(max), so the rejection reason has no length limit
                // on this side.
                cm.Parameters.Add("@P_OPINIA_ZATWIERDZAJACEGO", System.Data.SqlDbType.VarChar, -1);

                cm.Parameters["@P_ID_WNIOSKU"].Value = npnRow.ID_WNIOSKU;
                cm.Parameters["@P_ID_PRACOWNIKA"].Value = npnRow.ID_PRACOWNIKA;
                cm.Parameters["@P_OPERACJA"].Value = operacja;
                if (operacja == "ODR")
                {
                    cm.Parameters["@P_OPINIA_ZATWIERDZAJACEGO"].Value = tbPowodOdrzucenia.Text;
                }
                else
                {
                    // Only rejection carries an opinion. Every other operation sends SQL NULL.
                    cm.Parameters["@P_OPINIA_ZATWIERDZAJACEGO"].Value = DBNull.Value;
                }
                // The stored procedure receives every entry at once as XML, so adds, edits and
                // deletes made in session take effect only here.
                cm.Parameters["@P_GODZINY_XML"].Value = Session["NPN_GODZINY_ROW"].ToString();

                string blad = "";
                // Errors from the call come back through the ref string, not as an exception. A
                // non-empty value means the save failed.
                GardaRia.DataMod.Data.WykonajCommand(cm, ref blad);
                if (blad != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu (" + (String.IsNullOrEmpty(operacja) ? "BRAK operacji" : operacja) + "): " + blad);
                    return;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przygotowywania do wysyłania: " + ex.Message);
                return;
            }

            // Reached only when no error occurred above. Response.Redirect ends this request, so
            // the edited session state is left as it is.
            Response.Redirect("WnioskiPolecenieNadgodzin.aspx");
        }

        /// <summary>
        /// Supplies the data source's select parameter from the session header. Without a header it
        /// reports the error and leaves the parameter unset.
        /// </summary>
        protected void sdsGodziny_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            if (Session["NPN_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_ROW podczas inicjalizacji pól.");
                return;
            }
            GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow npnRow = (GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"];
            e.Command.Parameters["@P_ID_WNIOSKU"].Value = npnRow.ID_WNIOSKU;
        }

        protected void sdsGodziny_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            
        }

        /// <summary>
        /// Adds a new entry. It validates the panel, builds an entry element, appends it to the
        /// session XML, then rebinds and closes the panel. If building the XML fails, the method
        /// returns early, so the session keeps its previous XML and the panel stays open.
        /// </summary>
        protected void btnGodzinyDodaj_Click(object sender, EventArgs e)
        {
            if (Session["NPN_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_ROW.");
                return;
            }
            if (Session["NPN_GODZINY_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_GODZINY_ROW.");
                return;
            }
            if (!PoprawneGodziny())
            {
                return;
            }

            GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow npnRow = (GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"];

            try
            {
                DateTime dataOd = DateTime.ParseExact(tbDzien.Text + " " + tbGodzinaOd.Text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                DateTime dataDo = DateTime.ParseExact(tbDzien.Text + " " + tbGodzinaDo.Text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                // An end time earlier than the start means the entry crosses midnight, so the end
                // moves to the next day. 22:00 to 02:00 becomes 240 minutes instead of a negative
                // span.
                if(dataDo < dataOd)
                {
                    dataDo = dataDo.AddDays(1);
                }
                double minuty = (dataDo - dataOd).TotalMinutes;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(Session["NPN_GODZINY_ROW"].ToString());

                StringBuilder sbxml = new StringBuilder();
                sbxml.Append("<Godzina>");
                sbxml.Append("<ID_GODZINY>" + Guid.NewGuid().ToString() + "</ID_GODZINY>");
                sbxml.Append("<ID_WNIOSKU>" + npnRow.ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                sbxml.Append("<DATA_OD>" + dataOd.ToString("yyyy-MM-dd HH:mm") + "</DATA_OD>");
                sbxml.Append("<DATA_DO>" + dataDo.ToString("yyyy-MM-dd HH:mm") + "</DATA_DO>");
                sbxml.Append("<RODZAJ>" + ddlRodzaj.SelectedItem.Value + "</RODZAJ>");
                // The justification is free text and is escaped so characters such as < and &
                // cannot break the fragment. The kind name comes from the fixed list in
                // OdswiezRodzaje.
                sbxml.Append("<UZASADNIENIE>" + System.Security.SecurityElement.Escape(tbUzasadnienie.Text) + "</UZASADNIENIE>");
                sbxml.Append("<RODZAJ_NAZWA>" + ddlRodzaj.SelectedItem.Text + "</RODZAJ_NAZWA>");
                sbxml.Append("<MINUTY>" + minuty.ToString() + "</MINUTY>");
                // Formats minutes as hours and two-digit minutes by padding with "00" and keeping
                // the last two characters. 90 minutes gives 1 and "0030", then "30", so "1:30". 5
                // minutes gives "0:05".
                sbxml.Append("<MINUTY_STR>" + (Convert.ToInt32(minuty) / 60).ToString() + ":" + ("00" + (minuty % 60).ToString()).Substring(("00" + (minuty % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");
                sbxml.Append("</Godzina>");
                XmlDocumentFragment xmlfragment = xmlDoc.CreateDocumentFragment();
                xmlfragment.InnerXml = sbxml.ToString();
                // New entries are appended at the end of the root element, so the unsorted grid
                // lists them in the order they were added.
                xmlDoc.DocumentElement.AppendChild(xmlfragment);

                Session["NPN_GODZINY_ROW"] = xmlDoc.InnerXml;
            }
            catch(Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml: " + ex.Message);
                return;
            }

            OdswiezGodziny();

            divGodzinySzczegly.Visible = false;
            btnGodzinyDodaj.Visible = false;
            btnDodaj.Visible = true;
        }

        /// <summary>
        /// Saves an edited entry by removing the original element and appending a freshly built
        /// one. The edited entry therefore gets a new ID_GODZINY and moves to the end of the XML.
        /// The id of the entry being edited comes from ViewState, set by the EDYTUJ branch of
        /// gvGodziny_RowCommand.
        /// </summary>
        protected void btnGodzinyZapisz_Click(object sender, EventArgs e)
        {
            if (Session["NPN_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_ROW.");
                return;
            }
            if (Session["NPN_GODZINY_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak NPN_GODZINY_ROW.");
                return;
            }
            if (!PoprawneGodziny())
            {
                return;
            }
            GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow npnRow = (GardaRia.KOLKaP.Class.Nadgodziny.PolecenieNadgodzinRow)Session["NPN_ROW"];

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(Session["NPN_GODZINY_ROW"].ToString());

            XmlNode xmlNodeUsun = null;
            foreach (XmlNode item in xmlDoc.GetElementsByTagName("ID_GODZINY"))
            {
                if(item.InnerText.ToLower() == this.ViewState["ID_GODZINY"].ToString().ToLower())
                {
                    xmlNodeUsun = item.ParentNode;
                    break;
                }
            }
            if(xmlNodeUsun == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie odnaleziono edytowanych godzin.");
                return;
            }
            // Session is overwritten only after the new element is appended, so a failure inside
            // this block leaves the stored XML unchanged. The grid is rebound and the panel closed
            // in either case.
            try
            {
                xmlNodeUsun.ParentNode.RemoveChild(xmlNodeUsun);

                DateTime dataOd = DateTime.ParseExact(tbDzien.Text + " " + tbGodzinaOd.Text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                DateTime dataDo = DateTime.ParseExact(tbDzien.Text + " " + tbGodzinaDo.Text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                if(dataDo < dataOd)
                {
                    dataDo = dataDo.AddDays(1);
                }
                double minuty = (dataDo - dataOd).TotalMinutes;

                StringBuilder sbxml = new StringBuilder();
                sbxml.Append("<Godzina>");
                sbxml.Append("<ID_GODZINY>" + Guid.NewGuid().ToString() + "</ID_GODZINY>");
                sbxml.Append("<ID_WNIOSKU>" + npnRow.ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                sbxml.Append("<DATA_OD>" + dataOd.ToString("yyyy-MM-dd HH:mm") + "</DATA_OD>");
                sbxml.Append("<DATA_DO>" + dataDo.ToString("yyyy-MM-dd HH:mm") + "</DATA_DO>");
                sbxml.Append("<RODZAJ>" + ddlRodzaj.SelectedItem.Value + "</RODZAJ>");
                sbxml.Append("<UZASADNIENIE>" + System.Security.SecurityElement.Escape(tbUzasadnienie.Text) + "</UZASADNIENIE>");
                sbxml.Append("<RODZAJ_NAZWA>" + ddlRodzaj.SelectedItem.Text + "</RODZAJ_NAZWA>");
                sbxml.Append("<MINUTY>" + minuty.ToString() + "</MINUTY>");
                sbxml.Append("<MINUTY_STR>" + (Convert.ToInt32(minuty) / 60).ToString() + ":" + ("00" + (minuty % 60).ToString()).Substring(("00" + (minuty % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");
                sbxml.Append("</Godzina>");
                XmlDocumentFragment xmlfragment = xmlDoc.CreateDocumentFragment();
                xmlfragment.InnerXml = sbxml.ToString();
                xmlDoc.DocumentElement.AppendChild(xmlfragment);

                Session["NPN_GODZINY_ROW"] = xmlDoc.InnerXml;
            }
            catch(Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd edycji xml: " + ex.Message);
            }

            OdswiezGodziny();

            divGodzinySzczegly.Visible = false;
            btnGodzinyZapisz.Visible = false;
            btnDodaj.Visible = true;
        }

        /// <summary>
        /// Closes the entry panel without touching the session XML, so any changes typed into the
        /// fields are discarded.
        /// </summary>
        protected void btnGodzinyAnuluj_Click(object sender, EventArgs e)
        {
            divGodzinySzczegly.Visible = false;
            btnDodaj.Visible = true;
        }

        /// <summary>
        /// Handles the grid's edit and delete commands. Both look up the row's DataKeys, which must
        /// include ID_GODZINY, RODZAJ, UZASADNIENIE, DATA_OD and DATA_DO.
        /// </summary>
        protected void gvGodziny_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null)
            {
                if (e.CommandName == "EDYTUJ" || e.CommandName == "USUN")
                {
                    if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z godzinami.");
                        return;
                    }
                    int index = -1;
                    try
                    {
                        index = Convert.ToInt32(e.CommandArgument);
                        // The command argument is treated as a row number across all pages and
                        // converted to an index on the current page. With PageSize 10 on the
                        // second page (PageIndex 1), argument 13 becomes index 3.
                        index = index - (gvGodziny.PageIndex * gvGodziny.PageSize);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z godzinami: " + ex.Message.ToString());
                        return;
                    }

                    if (e.CommandName == "EDYTUJ")
                    {
                        try
                        {
                            CultureInfo culture = CultureInfo.InvariantCulture;
                            divGodzinySzczegly.Visible = true;
                            btnGodzinyDodaj.Visible = false;
                            btnGodzinyZapisz.Visible = true;
                            // Remembers which entry is being edited so btnGodzinyZapisz_Click can
                            // find and replace its element in the session XML.
                            this.ViewState["ID_GODZINY"] = gvGodziny.DataKeys[index].Values["ID_GODZINY"];
                            ddlRodzaj.SelectedValue = gvGodziny.DataKeys[index].Values["RODZAJ"].ToString();
                            tbUzasadnienie.Text = gvGodziny.DataKeys[index].Values["UZASADNIENIE"].ToString();
                            // The stored start is split back into the day field and the time
                            // field. The end keeps only its time, so an entry that crosses
                            // midnight is rebuilt through the next-day rule when saved again.
                            tbDzien.Text = DateTime.ParseExact(gvGodziny.DataKeys[index].Values["DATA_OD"].ToString(), "yyyy-MM-dd HH:mm", culture).ToString("yyyy-MM-dd");
                            tbGodzinaOd.Text = DateTime.ParseExact(gvGodziny.DataKeys[index].Values["DATA_OD"].ToString(), "yyyy-MM-dd HH:mm", culture).ToString("HH:mm");
                            tbGodzinaDo.Text = DateTime.ParseExact(gvGodziny.DataKeys[index].Values["DATA_DO"].ToString(), "yyyy-MM-dd HH:mm", culture).ToString("HH:mm");
                            btnDodaj.Visible = false;
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas uzupełniania pól z godzinami: " + ex.Message.ToString());
                        }
                    }
                    else if(e.CommandName == "USUN")
                    {
                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(Session["NPN_GODZINY_ROW"].ToString());

                            XmlNode xmlNodeUsun = null;
                            foreach(XmlNode item in xmlDoc.GetElementsByTagName("ID_GODZINY"))
                            {
                                // The entry is matched by id, compared in lower case, and only the
                                // first match is removed. The grid is rebound afterwards only if
                                // the removal succeeded.
                                if(item.InnerText.ToLower() == gvGodziny.DataKeys[index].Values["ID_GODZINY"].ToString().ToLower())
                                {
                                    xmlNodeUsun = item.ParentNode;
                                    break;
                                }
                            }
                            if(xmlNodeUsun == null)
                            {
                                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie odnaleziono usuwanych godzin.");
                                return;
                            }
                            xmlNodeUsun.ParentNode.RemoveChild(xmlNodeUsun);
                            Session["NPN_GODZINY_ROW"] = xmlDoc.InnerXml;
                        }
                        catch(Exception ex)
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas usuwania pól z godzinami: " + ex.Message.ToString());
                            return;
                        }
                        OdswiezGodziny();
                    }
                }
            }
        }

        protected void gvGodziny_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.FindControl("lbUsunGrid") != null)
                {
                    try
                    {
                        // Puts the entry's start and end into the delete link's confirm dialog;
                        // cancelling the dialog stops the postback.
                        string dataOd = gvGodziny.DataKeys[e.Row.RowIndex].Values["DATA_OD"].ToString();
                        string dataDo = gvGodziny.DataKeys[e.Row.RowIndex].Values["DATA_DO"].ToString();
                        ((LinkButton)e.Row.FindControl("lbUsunGrid")).Attributes.Add("OnClick", "javascript: return confirm('Usunąć godziny: " + dataOd + " - " + dataDo + " ?');");
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas ustawiania pytania przycisku usuń: " + ex.Message.ToString());
                    }
                }
            }
        }

        protected void gvGodziny_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Passing the clicked column makes OdswiezGodziny flip or start the sort using the
            // sort kept in ViewState.
            OdswiezGodziny(e.SortExpression);
        }
    }
}
