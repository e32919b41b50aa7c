/*
 * Code-behind for a page that shows one employee declaration, kept in session under
 * OSWIADCZENIE_PARAMETRY, as dynamically generated field controls, and lets the user save, submit,
 * delete, print it and add or remove person entries. Page_Load calls Buduj on every request,
 * postbacks included, which fetches the field list into listaPol and rebuilds the controls in
 * phOswiadczenie. The button handlers run later in the same request and rely on both. PoprawneDane
 * validates the posted values and Zapis copies them back into listaPol and stores them. Each web
 * service call passes "www", and each failure is written to lblError and stops the action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOSwiadczeniaSocjalneSzczegoly : System.Web.UI.Page
    {
        // Lista pól oświadczenia
        IEnumerable<brineBex.OswiadczeniePracownikaPola> listaPol;

        /// <summary>
        /// Runs before any click handler or OnPreRender, so the field list and dynamic controls
        /// that those methods read are already rebuilt when they run.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without declaration parameters Buduj is skipped, so listaPol stays null and the
            // save, submit and delete actions stop with their missing-field-list messages.
            if (Session["OSWIADCZENIE_PARAMETRY"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak parametrów oświadczenia");
                return;
            }

            Buduj();

            // The browser asks for confirmation before the postback; if the user declines, confirm
            // returns false and the click is not posted.
            btnZatwierdz.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek?');");
            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
            btnAnuluj.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
        }

        /// <summary>
        /// Only calls the base implementation; no controls are created here, since Buduj rebuilds
        /// them in Page_Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// Person-removal buttons are generated with the fields and have no wired handler, so the
        /// postback target is read from the request by its postEventSourceID parameter and any id
        /// starting with btnUsunListItem is dispatched by hand. This runs after Page_Load, so
        /// listaPol and the controls already exist.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (IsPostBack && !String.IsNullOrWhiteSpace(this.Page.Request.Params[postEventSourceID]))
            {
                string id = this.Page.Request.Params[postEventSourceID];
                if (id.StartsWith("btnUsunListItem"))
                {
                    btnUsunOsobe_Click(id);
                }
            }
            base.OnPreRender(e);
        }

        // Buduje zawartość widoku
        private void Buduj()
        {
            try
            {
                // The session object is cast without a null check; Page_Load has already returned
                // early when it is missing.
                brineBex.OswiadczeniePracownika oswiadczenie = (brineBex.OswiadczeniePracownika)Session["OSWIADCZENIE_PARAMETRY"];

                // The flags are compared to "T", so any other value, including null, hides the
                // button. Delete needs both the edit and the cancel flag.
                btnZatwierdz.Visible = (oswiadczenie.Edycja == "T");
                btnAnuluj.Visible = (oswiadczenie.Edycja == "T" && oswiadczenie.Anulowanie == "T");
                btnDrukuj.Visible = (oswiadczenie.Wydruk == "T");

                // Ładuję moje wybrane pola oświadczenia do listaPol
                listaPol = null;
                try
                {
                    // On a fetch error the method returns with listaPol still null, which later
                    // handlers treat as a missing field list.
                    listaPol = brineBex.OswiadczeniePracownikaPolaLista.PobierzWs(oswiadczenie.IdOswiadczeniaPracownika, "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu pól oświadczenia: " + ex.Message);
                    return;
                }

                // Tworzenie kolekcji na podstawie danych z ListaPol
                var pola = new brineBex.OswiadczeniePracownikaPolaLista();
                // The fetched fields are copied into a new list object because GenerujPolaHtml is
                // called on that collection type; the fourth argument enables editing only when
                // Edycja is "T".
                foreach (var p in listaPol)
                {
                    pola.Add(p);
                }

                spanWniosekTitle.Text = oswiadczenie.NazwaOswiadczenia;
                pola.GenerujPolaHtml(ref phOswiadczenie, false, true, (oswiadczenie.Edycja == "T"), false);
            }
            catch (Exception ex)
            {
                // Any other failure while building, such as a null field in the session object, is
                // shown as an error instead of breaking the page.
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd budowania oświadczenia: " + ex.Message);
            }
        }

        // Sprawdza czy użytkownik poprawnie wypełnił pola oświadczenia
        private bool PoprawneDane()
        {
            // Every problem found appends its sentence, so one call can report several; the method
            // returns true only when nothing was appended.
            String errorMsg = "";
            if (listaPol == null)
            {
                errorMsg += "Brak listy pól podczas sprawdzania poprawności danych. ";
            }

            var rblList = new List<String>();

            if (listaPol != null)
            {
                // Radio fields share one RadioButtonList per group, so the group names are
                // collected once each and checked after the loop; numeric fields are checked in
                // place.
                foreach (var pol in listaPol)
                {
                    if (pol.RodzajKontrolki == "RADIOBUTTON")
                    {
                        if (!rblList.Contains("rbl" + pol.Grupa))
                        {
                            rblList.Add("rbl" + pol.Grupa);
                        }
                    }
                    else if (pol.RodzajKontrolki == "NUMERICBOX")
                    {
                        Control myControl = this.FindControl("tb" + pol.IdPola);
                        if (myControl != null && myControl is TextBox)
                        {
                            try
                            {
                                // Only whole numbers pass: with text "12" the parse succeeds,
                                // while an empty box or "1,5" throws and adds the numeric-field
                                // message. A NUMERICBOX without a matching TextBox is skipped.
                                var number = int.Parse(((TextBox)myControl).Text);
                            }
                            catch
                            {
                                errorMsg += "Pole liczbowe nie zawiera prawidłowej wartości. ";
                            }
                        }
                    }
                }
            }

            foreach (var rblName in rblList)
            {
                Control myControl = this.FindControl(rblName);
                if (myControl == null)
                {
                    errorMsg += "Nie odnaleziono RadioButtonList. ";
                    continue;
                }
                if (!(myControl is RadioButtonList))
                {
                    errorMsg += "Nie odnaleziono RadioButtonList control. ";
                    continue;
                }

                // A group with no selected option fails, so every radio group must have an answer
                // before save or submit.
                if (((RadioButtonList)myControl).SelectedItem == null)
                {
                    errorMsg += "Nie wybrano opcji. ";
                }
            }

            if (!String.IsNullOrEmpty(errorMsg))
            {
                // Validation messages go through FormatJQueryKomunikat rather than the error
                // formatter used for failures elsewhere.
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryKomunikat(errorMsg);
            }

            return String.IsNullOrEmpty(errorMsg);
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("WnioskiOSwiadczeniaSocjalne.aspx");
        }

        protected void btnDrukuj_Click(object sender, EventArgs e)
        {
            // The declaration id and employee id from the session object select which PDF is
            // generated.
            brineBex.OswiadczeniePracownika oswiadczenie = (brineBex.OswiadczeniePracownika)Session["OSWIADCZENIE_PARAMETRY"];

            var ret = "";
            try
            {
                ret = brineBex.OswiadczeniePracownikaPolaLista.PobierzPdfWs(oswiadczenie.IdOswiadczeniaPracownika, oswiadczenie.IdPracownika, "www");
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                return;
            }

            // A null or blank result from the service produces no download and no message.
            if (ret != null && ret.Trim() != "")
            {
                try
                {
                    // The service returns the PDF as Base64 text; an invalid string throws
                    // FormatException, which the catch below shows as an error.
                    Byte[] buffer = Convert.FromBase64String(ret);

                    // Headers and content already buffered for the page are cleared so the
                    // response holds only the PDF, sent as an attachment named after the
                    // declaration.
                    Response.ClearContent();
                    Response.ClearHeaders();
                    Response.AppendHeader("Content-Disposition", "attachment;filename=Wniosek_" + oswiadczenie.NazwaOswiadczenia + ".pdf");
                    Response.AppendHeader("Content-Length", buffer.Length.ToString());
                    Response.ContentType = "application/pdf";
                    Response.BinaryWrite(buffer);
                    Response.End();
                }
                catch (System.Exception exmgs)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + exmgs.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Steps run in a fixed order: validate, store the values, run the server-side limit check,
        /// submit, then return to the list page. Any failing step stops the rest.
        /// </summary>
        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane())
                return;

            if (listaPol == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak listy pól podczas zatwierdzania. ");
                return;
            }

            brineBex.OswiadczeniePracownika oswiadczenie = (brineBex.OswiadczeniePracownika)Session["OSWIADCZENIE_PARAMETRY"];

            // Zapis wartości pól wniosku przed zatwierdzeniem
            if (!Zapis())
                return;

            // Sprawdzenie uprawnień i/lub limitów
            try
            {
                brineBex.OswiadczeniePracownikaSprawdz op = brineBex.OswiadczeniePracownikaSprawdz.SprawdzWs(oswiadczenie.IdOswiadczeniaPracownika, "www");
                // A failed check with a message shows that message; a failed check without one
                // shows a generic notice.
                if (!op.Wynik && !String.IsNullOrWhiteSpace(op.Komunikat))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryKomunikat(op.Komunikat);
                    return;
                }
                else if (!op.Wynik)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryKomunikat("Sprawdzenie ograniczeń zakończone niepowodzeniem");
                    return;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania ograniczeń dla wniosku: " + ex.Message);
                return;
            }

            // Zatwierdzenie oświadczenia
            try
            {
                // Submits the field list, whose values Zapis has just filled from the controls.
                brineBex.OswiadczeniePracownikaPolaLista.ConvertFromIEnumerable(listaPol).ZatwierdzWs("www");
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zatwierdzania wartości pól: " + ex.Message);
                return;
            }

            Response.Redirect("WnioskiOSwiadczeniaSocjalne.aspx");
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane())
                return;

            if (!Zapis())
                return;

            Response.Redirect("WnioskiOSwiadczeniaSocjalne.aspx");
        }

        /// <summary>
        /// Deletes all fields of the declaration through UsunAllWs without validating or saving the
        /// form first.
        /// </summary>
        protected void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Usunięcie oświadczenia
            if (listaPol == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak listy pól podczas usuwania. ");
                return;
            }

            try
            {
                brineBex.OswiadczeniePracownikaPolaLista.ConvertFromIEnumerable(listaPol).UsunAllWs("www");
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas usuwania: " + ex.Message);
                return;
            }

            Response.Redirect("WnioskiOSwiadczeniaSocjalne.aspx");
        }

        // Zapisuje oświadczenie
        // zwraca wartość true gdy oświadczenie zapisane
        // a false w przypadku błędu
        private bool Zapis()
        {
            // Shared by save, submit and person removal; returns false after writing the reason to
            // lblError, and callers then stop.
            if (listaPol == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak listy pól podczas zapisu danych. ");
                return false;
            }

            try
            {
                foreach (brineBex.OswiadczeniePracownikaPola pole in listaPol)
                {
                    // Przepisanie wartość znalezionej kontrolki do pola pola
                    if (pole.RodzajKontrolki == "RADIOBUTTON")
                    {
                        // Each radio field stands for one option: the group's list is searched by
                        // option text equal to GrupaItemValue and the field stores "T" when that
                        // option is selected, otherwise "N". A missing control makes the cast or
                        // Items access throw, which the outer catch reports.
                        ListItem myListItem = ((RadioButtonList)this.FindControl("rbl" + pole.Grupa)).Items.FindByText(pole.GrupaItemValue);
                        if (myListItem == null)
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie odnaleziono ListItem " + (String.IsNullOrEmpty(pole.GrupaItemValue) ? "" : pole.GrupaItemValue));
                            return false;
                        }
                        pole.Wartosc = (myListItem.Selected ? "T" : "N");
                    }
                    else if (pole.RodzajKontrolki == "TEXTBOX")
                    {
                        // TEXTBOX and NUMERICBOX both look up "tb" plus the field id and store the
                        // raw text; numbers were checked earlier by PoprawneDane.
                        Control myControl = this.FindControl("tb" + pole.IdPola);
                        pole.Wartosc = ((TextBox)myControl).Text;
                    }
                    else if (pole.RodzajKontrolki == "NUMERICBOX")
                    {
                        Control myControl = this.FindControl("tb" + pole.IdPola);
                        pole.Wartosc = ((TextBox)myControl).Text;
                    }
                    else if (pole.RodzajKontrolki == "CHECKBOX")
                    {
                        // Checkbox fields store "T" or "N"; kinds not listed here, such as
                        // LISTCONTAINER, keep their current value.
                        pole.Wartosc = (((CheckBox)this.FindControl("cb" + pole.IdPola)).Checked ? "T" : "N");
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas aktualizacji wartości pól: " + ex.Message);
                return false;
            }

            try
            {
                // The whole field list is sent in one call, so every field is stored again, not
                // only the changed ones.
                brineBex.OswiadczeniePracownikaPolaLista.ConvertFromIEnumerable(listaPol).ZapiszWs("www");
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu wartości pól: " + ex.Message);
                return false;
            }

            return true;
        }

        // Dodaje osobę do listy
        protected void btnOsobaZapisz_Click(object sender, EventArgs e)
        {
            // Adds a person entry; it repeats the control-to-field copy from Zapis so edits in
            // other fields are stored together with the new entry, but it does not run
            // PoprawneDane.
            if (listaPol == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak listy pól podczas zapisu danych. ");
                return;
            }

            try
            {
                foreach (brineBex.OswiadczeniePracownikaPola pole in listaPol)
                {
                    // Przepisanie wartość znalezionej kontrolki do pola pola
                    if (pole.RodzajKontrolki == "RADIOBUTTON")
                    {
                        ListItem myListItem = ((RadioButtonList)this.FindControl("rbl" + pole.Grupa)).Items.FindByText(pole.GrupaItemValue);
                        if (myListItem == null)
                        {
                            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie odnaleziono ListItem " + (String.IsNullOrEmpty(pole.GrupaItemValue) ? "" : pole.GrupaItemValue));
                            return;
                        }
                        pole.Wartosc = (myListItem.Selected ? "T" : "N");
                    }
                    else if (pole.RodzajKontrolki == "TEXTBOX")
                    {
                        Control myControl = this.FindControl("tb" + pole.IdPola);
                        pole.Wartosc = ((TextBox)myControl).Text;
                    }
                    else if (pole.RodzajKontrolki == "NUMERICBOX")
                    {
                        Control myControl = this.FindControl("tb" + pole.IdPola);
                        pole.Wartosc = ((TextBox)myControl).Text;
                    }
                    else if (pole.RodzajKontrolki == "CHECKBOX")
                    {
                        pole.Wartosc = (((CheckBox)this.FindControl("cb" + pole.IdPola)).Checked ? "T" : "N");
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas aktualizacji wartości pól: " + ex.Message);
                return;
            }

            // Przygotowanie listy pól do wysyłki
            brineBex.OswiadczeniePracownikaPolaLista lista = brineBex.OswiadczeniePracownikaPolaLista.ConvertFromIEnumerable(listaPol);

            // Przygotowanie nowego pola
            brineBex.OswiadczeniePracownikaPola nowy = new brineBex.OswiadczeniePracownikaPola();
            try
            {
                // Existing group "1" LISTCONTAINER fields with GrupaItemValue "0" serve as the
                // template for the declaration id and dictionary id; if there are none,
                // ToArray()[0] throws and the catch below reports it.
                var polaLista = listaPol.Where(x => x.Grupa == "1" && x.RodzajKontrolki == "LISTCONTAINER" && x.GrupaItemValue == "0");

                // Wyznaczenie najwyższego numeru container na liście, aby uzyskać poprawny numer container.
                // Dzięki temu zabiegowi nie trzeba będzie poszukiwać dodatkowo poprzez grupę i grupa item value
                int maxContainer = 0;
                var list = listaPol.Where(x => x.Grupa == "1" && x.RodzajKontrolki == "LISTCONTAINER");
                // ContainerItemNumber is a string, so entries are ordered by its numeric value:
                // "10" ranks above "9". With no LISTCONTAINER fields in group 1, LastOrDefault on
                // an empty sequence returns null, and maxContainer stays 0.
                var containerS = list.Where(y => !string.IsNullOrEmpty(y.ContainerItemNumber)).OrderBy(y => Convert.ToInt32(y.ContainerItemNumber)).Select(y => y.ContainerItemNumber).LastOrDefault();
                if (!string.IsNullOrEmpty(containerS))
                {
                    maxContainer = Convert.ToInt32(containerS);
                }

                nowy.IdOswiadczeniaPracownika = polaLista.ToArray()[0].IdOswiadczeniaPracownika;
                nowy.IdPola = Guid.NewGuid().ToString();
                nowy.IdPolaSlownik = polaLista.ToArray()[0].IdPolaSlownik;
                // The new entry takes the next container number: with containers "1" and "3" the
                // maximum is 3 and the new one gets "4"; with no containers it gets "1". Its
                // IdPola is a fresh Guid.
                nowy.ContainerItemNumber = (maxContainer + 1).ToString();
                nowy.Wartosc = this.tbOsoba.Text;

                lista.Add(nowy);

                // The input box is cleared only after the new entry has been added to the list.
                tbOsoba.Text = "";
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia listy pól do zapisu: " + ex.Message);
                return;
            }

            try
            {
                // Saves the existing fields together with the new entry in one call.
                lista.ZapiszWs("www");
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu wartości pól: " + ex.Message);
                return;
            }

            // Redirecting to this same page loads it again from scratch, so Buduj fetches the list
            // including the new person.
            Response.Redirect("WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
        }

        // Usuwa osobę z listy
        private void btnUsunOsobe_Click(String nazwa)
        {
            // Current form values are stored before the removal, so edits made before clicking
            // remove are kept.
            if (!Zapis())
                return;

            // Przygotowanie listy pól do wysyłki
            brineBex.OswiadczeniePracownikaPolaLista lista = new brineBex.OswiadczeniePracownikaPolaLista();
            // Przygotowanie pola
            brineBex.OswiadczeniePracownikaPola nowy = new brineBex.OswiadczeniePracownikaPola();

            try
            {
                // The id carries group and container after the prefix: "btnUsunListItem1_3" has
                // its first "_" at index 16, giving group "1" (from index 15, length 1) and
                // container "3". An id without "_" makes Substring throw, which the catch reports.
                var separator = nazwa.IndexOf("_");
                var myGrupa = nazwa.Substring("btnUsunListItem".Length, separator - "btnUsunListItem".Length);
                var myContainer = nazwa.Substring(separator + 1);

                // Only the first LISTCONTAINER field matching the group and container is used; if
                // none matches, ToArray()[0] throws and the removal is reported as failed.
                var polaLista = listaPol.Where(x => x.Grupa == myGrupa && x.RodzajKontrolki == "LISTCONTAINER" && x.ContainerItemNumber == myContainer);

                nowy.IdOswiadczeniaPracownika = polaLista.ToArray()[0].IdOswiadczeniaPracownika; ;
                nowy.IdPola = polaLista.ToArray()[0].IdPola;
                nowy.IdPolaSlownik = polaLista.ToArray()[0].IdPolaSlownik;
                nowy.ContainerItemNumber = myContainer;

                // The list sent for removal holds just this one field, built from the ids of the
                // matched entry, so other fields are not affected.
                lista.Add(nowy);

                tbOsoba.Text = "";
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia listy pól do usuniecia: " + ex.Message);
                return;
            }

            try
            {
                lista.UsunWs("www");
            }
            catch (Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu wartości pól: " + ex.Message);
                return;
            }

            // Reloads this page so the list is rebuilt without the removed person.
            Response.Redirect("WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
        }
    }
}
