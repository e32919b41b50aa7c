/*
 * Builds a form at runtime from the field definitions of the OswiadczeniePracownika held in
 * session under OSWIADCZENIE_PARAMETRY, and writes the entered values back. On every request
 * Page_Load calls Buduj, which walks the fields in order and collects table markup in a
 * StringBuilder. Each time Buduj adds a server control it first moves that markup into a Literal,
 * so markup and controls keep their order in the placeholder. Buduj also fills listaPol, which the
 * click handlers use later in the same request. Saving checks radio groups with PoprawneDane,
 * copies control values into listaPol by control ID and submits the whole list. Adding or removing
 * a list entry sends a one-field list to the service, then redirects back here so Buduj rebuilds
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using brineBex;
using GardaRia.KOLKaP.Class;
using System.Text;

namespace ePaski
{
    /// <summary>
    /// Klasa strony definiującej wyświetlanie oświadczenia
    /// </summary>
    public partial class Oswiadczenie : System.Web.UI.Page
    {
        /// <summary>
        /// Lista pól bieżącego oświadczenia
        /// </summary>
        private IEnumerable<OswiadczeniePracownikaPola> listaPol;

        /// <summary>
        /// Obsługa zdarzenia załadowania strony
        /// </summary>
        /// <param name="sender">
        /// Kontroka występująca w polu "obsługuje" metody
        /// na zdarzenia wywoływanie przez kontrolkę serwera
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the session object nothing is built, so listaPol stays null and no dynamic
            // controls exist for the click handlers.
            if (Session["OSWIADCZENIE_PARAMETRY"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów oświadczenia");
                return;
            }

            // Buduj also runs on postbacks because dynamic controls must exist again with the same
            // IDs before posted values are applied and their click events raised; otherwise
            // FindControl in btnZapisz_Click returns null and the remove links lose their handler.
            Buduj();

            // When the client function returns false, the save button's postback is cancelled;
            // Buduj generates the function body.
            btnZapisz.Attributes.Add("OnClick", "javascript: return PytaniePrzedZatwierdzeniem();");
        }

        /// <summary>
        /// Buduje interfejs użytkownika na podstawie dostarczonych parametrów
        /// </summary>
        private void Buduj()
        {
            try
            {
                OswiadczeniePracownika o = (OswiadczeniePracownika)Session["OSWIADCZENIE_PARAMETRY"];
                // Edycja "T" means editable; any other value hides the save button, and below it
                // disables or leaves out the input controls.
                btnZapisz.Visible = o.Edycja == "T";

                listaPol = null;

                try
                {
                    // If the fetch fails, listaPol stays null and the method returns before any
                    // markup is built, so only the error label shows.
                    listaPol = OswiadczeniePracownikaPolaLista.PobierzWs(o.IdOswiadczeniaPracownika, "ePaski");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pól oświadczenia: " + ex.Message);
                    return;
                }

                string skrypt = "";
                spanWniosekTitle.Text = o.NazwaOswiadczenia;

                // Static HTML collects here and is moved into a Literal before each server control
                // is added, giving literal, control, literal and so on in field order; the rest is
                // flushed after the loop.
                StringBuilder skladaczStringa = new StringBuilder();
                skladaczStringa.AppendLine("<div>");
                skladaczStringa.AppendLine("<table class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");

                // Holds the current radio group: consecutive RADIOBUTTON fields with the same
                // Grupa share one RadioButtonList with ID "rbl" + Grupa. After the loop it holds
                // the last group created.
                RadioButtonList bazaRadio = null;
                // Holds the current list container div, ID "divBL" + Grupa, which numbered
                // LISTCONTAINER fields fill with entries.
                HtmlGenericControl kontenerList = null;

                foreach (OswiadczeniePracownikaPola p in listaPol)
                {
                    // Fields with a ContainerItemNumber are entries placed inside the container
                    // div, so they get no table row of their own.
                    if (string.IsNullOrEmpty(p.ContainerItemNumber))
                    {
                        // A radio field that continues the current group (a second field with
                        // Grupa "2" while bazaRadio.ID is "rbl2") opens no new row; the first
                        // field of a group does, because bazaRadio is then null or belongs to
                        // another group.
                        if (!(p.RodzajKontrolki == "RADIOBUTTON" && bazaRadio != null && bazaRadio.ID == "rbl" + p.Grupa))
                        {
                            skladaczStringa.AppendLine("  <tr><td>");
                        }
                    }

                    string stylePola = "";
                    // The style text comes only from FontSize and FontWeight; when both are blank,
                    // no style attribute is written.
                    stylePola += string.IsNullOrWhiteSpace(p.FontSize) ? "" : "font-size:" + p.FontSize;                    
                    stylePola += string.IsNullOrWhiteSpace(p.FontWeight) ? "" : "font-weight:" + p.FontWeight;

                    string stylePolaAtrybut = string.IsNullOrWhiteSpace(stylePola) ? "" : "style=\"" + stylePola + "\"";

                    if (p.RodzajKontrolki == "LABEL")
                    {
                        skladaczStringa.AppendLine("<span " + stylePolaAtrybut + " >");
                        skladaczStringa.AppendLine(string.IsNullOrEmpty(p.Nazwa) ? "" : p.Nazwa);
                        skladaczStringa.AppendLine("</span>");
                    }
                    else if (p.RodzajKontrolki == "RADIOBUTTON")
                    {
                        bool nowaBaza = false;
                        // A new list starts only when the group ID changes, so the fields of one
                        // group have to come one after another.
                        if (bazaRadio == null || bazaRadio.ID != "rbl" + p.Grupa)
                        {
                            bazaRadio = new RadioButtonList();
                            bazaRadio.ID = "rbl" + p.Grupa;
                            bazaRadio.Attributes["style"] = stylePola;
                            nowaBaza = true;
                        }

                        // The displayed text is GrupaItemValue and the value is Opis;
                        // btnZapisz_Click finds the item by this text, and the client confirm
                        // shows the checked item's value.
                        ListItem newItem = new ListItem(p.GrupaItemValue, p.Opis);
                        newItem.Attributes["style"] = stylePola;
                        // An item can be clicked only when both the field's Enabled and the form's
                        // Edycja are "T".
                        newItem.Enabled = p.Enabled == "T" && o.Edycja == "T";
                        // A null Wartosc leaves the item unselected; otherwise the item is
                        // selected only for "T".
                        newItem.Selected = p.Wartosc == null ? "N" == "T" : p.Wartosc == "T";

                        // An equal item already in the list is not added a second time.
                        if (!bazaRadio.Items.Contains(newItem))
                        {
                            bazaRadio.Items.Add(newItem);
                        }

                        // Only the field that created the list flushes the markup and places the
                        // list; later fields of the group just join its Items.
                        if (nowaBaza)
                        {
                            //Kończymy komórkę tabelki i dodajemy
                            Literal litRBprefix = new Literal();
                            litRBprefix.Text = skladaczStringa.ToString();
                            skladaczStringa.Clear();
                            phOswiadczenie.Controls.Add(litRBprefix);
                            //lista w bierzącej komórce tabelki
                            phOswiadczenie.Controls.Add(bazaRadio);

                            // A spacer row follows the list directly, because the row-closing step
                            // at the end of the loop is always skipped for radio fields.
                            skladaczStringa.AppendLine("  <tr><td>&nbsp;</td></tr>");                            
                            Literal litRBsufix = new Literal();
                            litRBsufix.Text = skladaczStringa.ToString();
                            skladaczStringa.Clear();
                            phOswiadczenie.Controls.Add(litRBsufix);
                        }
                    }
                    else if (p.RodzajKontrolki == "LISTBUTTON")
                    {//przycisk dodawania pozycji do listy                        
                        // The link only runs the client showDialog function; btnOsobaZapisz_Click
                        // saves the entry that the dialog collects.
                        HtmlAnchor bAddItem = new HtmlAnchor();

                        bAddItem.InnerText = p.Nazwa;
                        bAddItem.ID = "btnBL" + p.Grupa;
                        bAddItem.Attributes["onclick"] = "showDialog();";
                        // The link is disabled unless both flags are "T"; in read-only mode it is
                        // not added at all.
                        bAddItem.Disabled = p.Enabled != "T" || o.Edycja != "T";
                        bAddItem.Attributes["style"] = stylePola;
                        bAddItem.Attributes["class"] = "btnDodajOsobe";
                        
                        // The container for this Grupa is created here so that the numbered
                        // LISTCONTAINER fields after it add their entries into it, and an
                        // unnumbered LISTCONTAINER of the same Grupa reuses it.
                        kontenerList = new HtmlGenericControl();
                        kontenerList.ID = "divBL" + p.Grupa;
                        kontenerList.Attributes["style"] = stylePola;

                        Literal litLBprefix = new Literal();
                        litLBprefix.Text = skladaczStringa.ToString();
                        skladaczStringa.Clear();
                        phOswiadczenie.Controls.Add(litLBprefix);
                        
                        if (o.Edycja == "T")
                        {
                            //kotrolka dodawania
                            phOswiadczenie.Controls.Add(bAddItem);
                        }
                        // This closes the link's cell and opens a new row for the container; the
                        // end-of-loop step closes that row.
                        skladaczStringa.AppendLine("  </td></tr>");
                        skladaczStringa.AppendLine("  <tr><td>");
                        Literal litLBsufix = new Literal();
                        litLBsufix.Text = skladaczStringa.ToString();
                        skladaczStringa.Clear();
                        phOswiadczenie.Controls.Add(litLBsufix);
                        //kontener
                        phOswiadczenie.Controls.Add(kontenerList);
                    }
                    else if (p.RodzajKontrolki == "LISTCONTAINER")
                    {
                        // An unnumbered LISTCONTAINER field declares the container; numbered ones
                        // are its entries.
                        if (string.IsNullOrEmpty(p.ContainerItemNumber))
                        {
                            // A container already made for this Grupa by a preceding LISTBUTTON is
                            // kept; otherwise one is created and placed after the flushed markup.
                            if (!(kontenerList != null && kontenerList.ID == "divBL" + p.Grupa))
                            {
                                kontenerList = new HtmlGenericControl();
                                kontenerList.ID = "divBL" + p.Grupa;
                                kontenerList.Attributes["style"] = stylePola;
                                Literal litLCsufix = new Literal();
                                litLCsufix.Text = skladaczStringa.ToString();
                                skladaczStringa.Clear();
                                phOswiadczenie.Controls.Add(litLCsufix);                                
                                phOswiadczenie.Controls.Add(kontenerList);
                            }
                        }
                        else
                        {
                            //tworzenie pozycji do listy
                            HtmlGenericControl listItem = new HtmlGenericControl();
                            listItem.TagName = "div";
                            //treść wartości
                            LiteralControl lbl = new LiteralControl(p.ContainerItemNumber + ". " + HttpUtility.HtmlEncode(p.Wartosc));                            
                            // The entry shows "number. value" with Wartosc HTML-encoded, e.g.
                            // ContainerItemNumber "3" and Wartosc "A & B" give "3. A &amp; B".
                            listItem.Controls.Add(lbl);

                            if (o.Edycja == "T")
                            {
                                //przycisk usuwania z klasą css                                
                                LinkButton usuniecie = new LinkButton();
                                // The ID carries the Grupa and the entry number, e.g.
                                // "btnUsunListItem1_3", and btnUsunOsobe_Click parses it back to
                                // find the field.
                                usuniecie.ID = "btnUsunListItem" + p.Grupa + "_" + p.ContainerItemNumber;
                                usuniecie.Attributes["class"] = "btnUsunOsobe";
                                // The handler is attached on every build, which lets this link's
                                // postback reach the private btnUsunOsobe_Click.
                                usuniecie.Click += new EventHandler(btnUsunOsobe_Click);
                                listItem.Controls.Add(usuniecie);
                            }

                            // Entries go into the current container, so they have to follow their
                            // group's LISTBUTTON or unnumbered LISTCONTAINER field.
                            kontenerList.Controls.Add(listItem);
                        }
                    }
                    else if (p.RodzajKontrolki == "CHECKBOX")
                    {
                        CheckBox cb = new CheckBox();
                        cb.Text = p.Nazwa;
                        cb.Enabled = p.Enabled == "T" && o.Edycja == "T";
                        // "cb" + IdPola is the key btnZapisz_Click uses to read the box back; text
                        // boxes use "tb" + IdPola in the same way.
                        cb.ID = "cb" + p.IdPola;
                        cb.Attributes["style"] = stylePola;
                        // Same rule as for radio items: the box is checked only when Wartosc is
                        // "T".
                        cb.Checked = p.Wartosc == null ? "N" == "T" : p.Wartosc == "T";

                        Literal litCB = new Literal();
                        litCB.Text = skladaczStringa.ToString();
                        skladaczStringa.Clear();
                        phOswiadczenie.Controls.Add(litCB);
                        phOswiadczenie.Controls.Add(cb);
                    }
                    else if (p.RodzajKontrolki == "TEXTBOX")
                    {                        
                        TextBox tb = new TextBox();
                        // A null Wartosc shows as an empty box.
                        tb.Text = p.Wartosc == null ? "" : p.Wartosc;//wybieramy wartość                        
                        tb.Enabled = p.Enabled == "T" && o.Edycja == "T";
                        tb.ID = "tb" + p.IdPola;
                        tb.Attributes["style"] = stylePola;

                        Literal litTB = new Literal();
                        litTB.Text = skladaczStringa.ToString();
                        skladaczStringa.Clear();
                        phOswiadczenie.Controls.Add(litTB);
                        phOswiadczenie.Controls.Add(tb);
                    }

                    // Each unnumbered field other than a radio closes its row here and adds an
                    // empty spacer row.
                    if (string.IsNullOrEmpty(p.ContainerItemNumber))
                    {
                        if (!(p.RodzajKontrolki == "RADIOBUTTON" && bazaRadio != null && bazaRadio.ID == "rbl" + p.Grupa))
                        {
                            skladaczStringa.AppendLine("  </td></tr>");
                            skladaczStringa.AppendLine("<tr><td>&nbsp;</td></tr>");
                        }
                    }
                }

                // The table is closed and the markup left after the last control is flushed.
                skladaczStringa.AppendLine("</table>");
                skladaczStringa.AppendLine("</div>");

                Literal litInnerTableTail = new Literal();
                litInnerTableTail.Text = skladaczStringa.ToString();                
                phOswiadczenie.Controls.Add(litInnerTableTail);

                // The script is built only when at least one radio group exists, and it checks
                // only the last group created.
                if (bazaRadio != null)
                {
                    // The jQuery selector matches inputs whose name ends with the list ID, since
                    // ASP.NET adds naming-container prefixes to names.
                    skrypt += " var myRadio1 = $(\"[name$=" + bazaRadio.ID + "]\"); ";
                    skrypt += " var value1 = myRadio1.filter(':checked').val(); ";

                    // When an item is checked, the user confirms its value (the field's Opis);
                    // cancelling returns false and stops the save postback. When nothing is
                    // checked, the save goes on to server validation.
                    skrypt += " if (value1) "; //Selected value
                    skrypt += " { ";
                    skrypt += " return confirm(value1);";
                    skrypt += " } ";
                    skrypt += " else return true; ";
                }

                // With no radio group the function body is empty, so the onclick returns undefined
                // and the postback goes ahead.
                skrypt = "<script type=\"text/javascript\"> \n"
                            + "function PytaniePrzedZatwierdzeniem(){\n" + skrypt + "}\n</script>\n";
                Type cstype = this.GetType();

                // The key check stops the same script from being registered twice in one request.
                if (!this.ClientScript.IsStartupScriptRegistered("PytaniePrzedZatwierdzeniem"))
                {
                    this.ClientScript.RegisterStartupScript(cstype, "PytaniePrzedZatwierdzeniem", skrypt);
                }
            }
            catch (Exception ex)
            {
                // Any error while building leaves the controls added so far in the placeholder and
                // shows the message.
                lblError.Text = Wspolne.FormatJQueryError("Błąd budowania oświadczenia: " + ex.Message);
                return;
            }

        }

        /// <summary>
        /// Sprawdza czy dane w formatce są poprawne
        /// </summary>
        /// <returns>Czy dane w formatce są poprawne</returns>
        private Boolean PoprawneDane()
        {
            string komunikat = "";

            // A null list is reported and treated as empty, so the loop below still runs.
            if (listaPol == null)
            {
                komunikat += "Brak listy pól podczas sprawdzania poprawności danych. ";
            }

            List<string> radioGrupy = new List<string>();
            // Each radio group ID is collected once; fields with Grupa "1", "1", "2" give "rbl1"
            // and "rbl2".
            foreach (OswiadczeniePracownikaPola p in listaPol ?? Enumerable.Empty<OswiadczeniePracownikaPola>())
            {
                if (p.RodzajKontrolki == "RADIOBUTTON" && !radioGrupy.Contains("rbl" + p.Grupa))
                {
                    radioGrupy.Add("rbl" + p.Grupa);
                }
            }

            // The dynamic controls sit inside the master page's MainContent naming container, so
            // lookups go through it.
            if (Master == null || Master.FindControl("MainContent") == null)
            {
                komunikat += "Nie odnaleziono MainContent. ";
            }

            // Every group needs a selected item, and each failing group adds one message, so two
            // unanswered groups give "Nie wybrano opcji. " twice.
            foreach (string rblStr in radioGrupy)
            {
                Control rbl = Master.FindControl("MainContent").FindControl(rblStr);

                if (rbl == null)
                {
                    komunikat += "Nie odnaleziono RadioButtonList. ";
                }
                else if (!(rbl is RadioButtonList))
                {
                    komunikat += "Nie odnaleziono RadioButtonList control. ";
                }
                else if (((RadioButtonList)rbl).SelectedItem == null)
                {
                    komunikat += "Nie wybrano opcji. ";
                }                
            }

            if (!string.IsNullOrEmpty(komunikat))
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat(komunikat);
            }

            // The data counts as valid only when no message was collected; messages are shown with
            // FormatJQueryKomunikat, not the error formatter.
            return string.IsNullOrEmpty(komunikat);
        }

        /// <summary>
        /// Powrót do oświadczeń, bez zapisywania.		
        /// </summary>
        /// <param name="sender">
        /// Kontrola występująca w bloku źródłowym kodu strony używa tej procedury
        /// jako zdarzenia (event handler), event handler deklaruje parametry
        /// zdarzeń dla takich zdarzeń jak OnClick i OnSelectedIndexChanged.
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so values typed on this page are discarded.
            Response.Redirect("Oswiadczenia.aspx");
        }

        /// <summary>
        /// Zapisz oświadczenie		
        /// </summary>
        /// <param name="sender">
        /// Kontrola występująca w bloku źródłowym kodu strony używa tej procedury
        /// jako zdarzenia (event handler), event handler deklaruje parametry
        /// zdarzeń dla takich zdarzeń jak OnClick i OnSelectedIndexChanged.
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            // PoprawneDane has already shown its own message, so the handler just stops.
            if (!PoprawneDane()) return;

            if (listaPol == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak listy pól podczas sprawdzania poprawności danych. ");
                return;
            }

            if (Master == null || Master.FindControl("MainContent") == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono MainContent. ");
                return;
            }

            // Only RADIOBUTTON, TEXTBOX and CHECKBOX fields get new values; other kinds are
            // submitted with the Wartosc they were loaded with. A missing control makes the cast
            // or property access throw, and the error is reported before anything is saved.
            try
            {
                //Aktualizuj pola
                foreach (OswiadczeniePracownikaPola oswiadczeniePraconwikaPola in listaPol)
                {
                    // Each radio field finds its own item in its group's list by text, so a group
                    // of three fields stores "T" on the checked one and "N" on the other two.
                    if (oswiadczeniePraconwikaPola.RodzajKontrolki == "RADIOBUTTON")
                    {
                        RadioButtonList rbl = (RadioButtonList)Master.FindControl("MainContent").FindControl("rbl" + oswiadczeniePraconwikaPola.Grupa);
                        ListItem li = rbl.Items.FindByText(oswiadczeniePraconwikaPola.GrupaItemValue);
                        if (li == null)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono ListItem " + (string.IsNullOrEmpty(oswiadczeniePraconwikaPola.GrupaItemValue) ? "" : oswiadczeniePraconwikaPola.GrupaItemValue));
                            return;
                        }
                        oswiadczeniePraconwikaPola.Wartosc = li.Selected ? "T" : "N";
                    }
                    else if (oswiadczeniePraconwikaPola.RodzajKontrolki == "TEXTBOX")
                    {
                        Control cntrl = (Control)Master.FindControl("MainContent").FindControl("tb" + oswiadczeniePraconwikaPola.IdPola);
                        TextBox tb = (TextBox)cntrl;
                        // The text is stored as typed, including an empty string.
                        oswiadczeniePraconwikaPola.Wartosc = tb.Text;
                    }
                    else if (oswiadczeniePraconwikaPola.RodzajKontrolki == "CHECKBOX")
                    {
                        CheckBox cb = (CheckBox)Master.FindControl("MainContent").FindControl("cb" + oswiadczeniePraconwikaPola.IdPola);
                        oswiadczeniePraconwikaPola.Wartosc = cb.Checked ? "T" : "N";
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas aktualizacji wartości pól: " + ex.Message);
                return;
            }

            try
            {
                // The whole list, unchanged fields included, goes to ZatwierdzWs in one call after
                // all values have been copied.
                OswiadczeniePracownikaPolaLista.ConvertFromIEnumerable(listaPol).ZatwierdzWs("ePaski");
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu wartości pól: " + ex.Message);
                return;
            }

            // The redirect happens only after a successful submit; on any error the user stays on
            // the form and sees the message.
            Response.Redirect("Oswiadczenia.aspx");
        }

        /// <summary>
        /// Zapisz nową osobę do bazy		
        /// </summary>
        /// <param name="sender">
        /// Kontrola występująca w bloku źródłowym kodu strony używa tej procedury
        /// jako zdarzenia (event handler), event handler deklaruje parametry
        /// zdarzeń dla takich zdarzeń jak OnClick i OnSelectedIndexChanged.
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        protected void btnOsobaZapisz_Click(object sender, EventArgs e)
        {
            // The list holds only the new entry, so ZapiszWs receives a single field.
            OswiadczeniePracownikaPolaLista oswiadczeniePracownikaPolaLista = new OswiadczeniePracownikaPolaLista();
            OswiadczeniePracownikaPola oswiadczeniePracownikaPola = new OswiadczeniePracownikaPola();

            try
            {
                HtmlGenericControl container = (HtmlGenericControl)Master.FindControl("MainContent").FindControl("divBL1");
                // Grupa "1" is fixed here; the new entry copies its statement and dictionary IDs
                // from the LISTCONTAINER row whose GrupaItemValue is "0".
                var onlyGroupRows = listaPol.Where(x => x.Grupa == "1" && x.RodzajKontrolki == "LISTCONTAINER" && x.GrupaItemValue == "0");

                int itemNumber = 0;
                // The next number is the largest ContainerItemNumber in group 1 plus one, compared
                // as integers. Entries "1", "2", "10" give 10, so the new entry gets "11". When
                // there are only unnumbered rows, the value is empty and the new entry gets "1". A
                // non-numeric number throws and the error is shown.
                string maxItem = listaPol.Where(x => x.Grupa == "1" && x.RodzajKontrolki == "LISTCONTAINER").OrderBy(y => string.IsNullOrEmpty(y.ContainerItemNumber) ? 0 : Convert.ToInt32(y.ContainerItemNumber)).Select(y => y.ContainerItemNumber).LastOrDefault();
                if (!string.IsNullOrEmpty(maxItem))
                {
                    itemNumber = Convert.ToInt32(maxItem);
                }

                // If group 1 has no template row, [0] throws, and the catch shows the message
                // without calling the service.
                oswiadczeniePracownikaPola.IdOswiadczeniaPracownika = onlyGroupRows.ToArray()[0].IdOswiadczeniaPracownika;
                // A new GUID string becomes the entry's field ID.
                oswiadczeniePracownikaPola.IdPola = Guid.NewGuid().ToString();
                oswiadczeniePracownikaPola.IdPolaSlownik = onlyGroupRows.ToArray()[0].IdPolaSlownik;
                oswiadczeniePracownikaPola.ContainerItemNumber = (itemNumber + 1).ToString();
                oswiadczeniePracownikaPola.Wartosc = tbOsoba.Text;


                oswiadczeniePracownikaPolaLista.Add(oswiadczeniePracownikaPola);

                // The dialog's text box is cleared only after the entry has been built.
                tbOsoba.Text = "";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia listy pól do zapisu: " + ex.Message);
                return;
            }

            try
            {
                oswiadczeniePracownikaPolaLista.ZapiszWs("ePaski");
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu wartości pól: " + ex.Message);
                return;
            }

            // The redirect reloads this page with a fresh GET, so Buduj fetches the list again,
            // now including the new entry.
            Response.Redirect("Oswiadczenie.aspx");


        }

        /// <summary>
        /// Usuń kolejną osobę z tabeli
        /// </summary>
        /// <param name="sender">
        /// Kontrola występująca w bloku źródłowym kodu strony używa tej procedury
        /// jako zdarzenia (event handler), event handler deklaruje parametry
        /// zdarzeń dla takich zdarzeń jak OnClick i OnSelectedIndexChanged.
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        private void btnUsunOsobe_Click(object sender, EventArgs e)
        {
            // Only the remove links built in Buduj raise this, and their IDs carry the group and
            // the entry number.
            if (sender != null && sender is LinkButton)
            {
                OswiadczeniePracownikaPolaLista oswiadczeniePracownikaPolaLista = new OswiadczeniePracownikaPolaLista();
                OswiadczeniePracownikaPola oswiadczeniePracownikaPola = new OswiadczeniePracownikaPola();

                try
                {
                    string nazwaKontrolki = ((LinkButton)sender).ID;
                    // The ID is split at the first underscore: in "btnUsunListItem1_3" it sits at
                    // index 16, so the group is the one character after the 15-character prefix,
                    // "1", and the entry number is "3". An ID without an underscore throws and is
                    // reported.
                    int separator = nazwaKontrolki.IndexOf("_");

                    string grupaNumber = nazwaKontrolki.Substring(("btnUsunListItem").Length, separator - ("btnUsunListItem").Length);
                    string containerItemNumber = nazwaKontrolki.Substring(separator + 1);

                    // The entry is found by group and number; the first match supplies the IDs,
                    // and no match throws on [0].
                    var onlyGroupRows = listaPol.Where(x => x.Grupa == grupaNumber
                        && x.RodzajKontrolki == "LISTCONTAINER"
                        && x.ContainerItemNumber == containerItemNumber
                    );

                    oswiadczeniePracownikaPola.IdOswiadczeniaPracownika = onlyGroupRows.ToArray()[0].IdOswiadczeniaPracownika;
                    oswiadczeniePracownikaPola.IdPola = onlyGroupRows.ToArray()[0].IdPola;
                    oswiadczeniePracownikaPola.IdPolaSlownik = onlyGroupRows.ToArray()[0].IdPolaSlownik;
                    // Only the identifying fields are set here; no Wartosc is given.
                    oswiadczeniePracownikaPola.ContainerItemNumber = containerItemNumber;

                    oswiadczeniePracownikaPolaLista.Add(oswiadczeniePracownikaPola);

                    tbOsoba.Text = "";
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia listy pól do usuniecia: " + ex.Message);
                    return;
                }

                try
                {
                    oswiadczeniePracownikaPolaLista.UsunWs("ePaski");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu wartości pól: " + ex.Message);
                    return;
                }

                // The reload rebuilds the form without the removed entry.
                Response.Redirect("Oswiadczenie.aspx");
            }
        }
    }
}
