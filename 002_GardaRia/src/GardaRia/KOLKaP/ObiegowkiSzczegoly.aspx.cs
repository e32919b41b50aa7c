/*
 * Renders and handles the detail page of one obiegówka, whose row is held in session as
 * OBIEGOWKI_ROW. On every request, Buduj loads the sections and comments through stored
 * procedures. It then emits a table that mixes literal HTML with buttons, text boxes and update
 * panels created in code inside placeHolder, and adds confirmation dialogs to phOkienka. Postback
 * handlers recover the section ID from the clicked control's ID suffix. They then save a comment,
 * approve a section or start settling it, refresh fixed-asset counts from STService, open the IST
 * link, or list approvers in a partial update. Writes go through the batch procedures and usually
 * redirect back here, sometimes with AKT_IST or AKT_IST_OK flags that Page_Load turns into a
 * message or dialog. Because handlers find controls by ID, Buduj must run before events fire and
 * must produce the same IDs each time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class ObiegowkiSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset created by Buduj on each request. OdswiezSekcje, OdswiezKomentarze,
        /// ZwrocKomentarzeDoSekcji and DodajOkienko all read it, so they only work after Buduj has
        /// assigned it.
        /// </summary>
        DsObiegowki dsObiegowki;

        /// <summary>
        /// Rebuilds the whole section table on every request, postbacks included. The section
        /// buttons and text boxes are created in code, so they must exist again before ASP.NET can
        /// raise their click events and restore their posted text.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no connection string nothing can be queried, so the session-expired text is
            // written and building is skipped entirely.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // The query-string flags are read only on a first GET, which is what the redirects
            // from ZapiszElementyST produce; a later postback to the same URL ignores them.
            if (!IsPostBack)
            {                
                // AKT_IST=T comes from lbZatwierdz_Click when the IST refresh found items still
                // held; the redirect ended that request, so the section was not approved.
                if (!string.IsNullOrWhiteSpace(Request["AKT_IST"]))
                {
                    lblError.Text = Wspolne.FormatJQueryKomunikat("Zaktualizowano ilość środków trwałych na stanie pracownika, nie można oznaczyć sekcji jako rozliczona jeśli na stanie są środki trwałe.");
                }
                // AKT_IST_OK=T comes from btnIST_Click after counts were stored, and leads to a
                // client-side dialog opened from the body onLoad.
                if (!string.IsNullOrWhiteSpace(Request["AKT_IST_OK"]))
                {
                    AktualizacjaIstOk();
                }
            }
            
            // Must run before the event handlers, which look up the section controls by IDs built
            // here.
            Buduj();
            // Shows a blocking "please wait" overlay in the browser while the return postback is
            // under way.
            btnPowrot.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Fills OBIEGOWKI_SEKCJE_LIST for the ID_OBIEGOWKI of the session row. A read error or an
        /// empty result only sets lblError; Buduj still carries on and then renders just the header
        /// row.
        /// </summary>
        private void OdswiezSekcje()
        {
            if (Session["OBIEGOWKI_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów obiegówki.");
                return;
            }
            SqlCommand cmdLista = new SqlCommand();
            cmdLista.CommandText = "dbo.OBIEGOWKI_SEKCJE_LIST";
            cmdLista.CommandType = CommandType.StoredProcedure;
            cmdLista.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdLista.Parameters.Add("@P_ID_OBIEGOWKI", SqlDbType.UniqueIdentifier);
            cmdLista.Parameters["@P_ID_OBIEGOWKI"].Value = ((Class.Obiegowki.ObiegowkiRow)Session["OBIEGOWKI_ROW"]).ID_OBIEGOWKI;

            string blad = "";
            // DataMod.Data.GetTable reports failure through the ref string instead of throwing; an
            // empty string means the table was filled.
            DataMod.Data.GetTable(cmdLista, dsObiegowki.OBIEGOWKI_SEKCJE_LIST, ref blad);
            if(blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu sekcji: " + blad);
                return;
            }
            // Zero sections counts as an error here, unlike zero comments in OdswiezKomentarze.
            if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie pobrano sekcji");
                return;
            }
        }

        /// <summary>
        /// Loads the comments for every section of this obiegówka in one call; an empty result is
        /// accepted, because sections may have no comments.
        /// </summary>
        private void OdswiezKomentarze()
        {
            if (Session["OBIEGOWKI_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów obiegówki.");
                return;
            }
            SqlCommand cmdLista = new SqlCommand();
            cmdLista.CommandText = "dbo.OBIEGOWKI_SEKCJE_KOMENTARZE_LIST";
            cmdLista.CommandType = CommandType.StoredProcedure;
            cmdLista.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdLista.Parameters.Add("@P_ID_OBIEGOWKI", SqlDbType.UniqueIdentifier);
            cmdLista.Parameters["@P_ID_OBIEGOWKI"].Value = ((Class.Obiegowki.ObiegowkiRow)Session["OBIEGOWKI_ROW"]).ID_OBIEGOWKI;

            string blad = "";
            // Errors only set lblError, leaving the comment table empty, so each section then
            // shows a count of zero.
            DataMod.Data.GetTable(cmdLista, dsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LIST, ref blad);
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu sekcji: " + blad);
                return;
            }
        }

        /// <summary>
        /// Returns the comments of one section, oldest first. It yields an empty list rather than
        /// null when nothing was loaded, so the caller can always use Count.
        /// </summary>
        private List<DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow> ZwrocKomentarzeDoSekcji(string idSekcji)
        {
            if (dsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LIST.Rows.Count <= 0)
            {
                return new List<DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow>();
            }
            else
            {
                // ID_SEKCJI is compared as upper-cased text because the caller passes the ID as a
                // string read from the section row; upper-casing both sides makes the case of the
                // GUID's hex digits irrelevant.
                List<DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow> lRet = (from row in dsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LIST
                                                                              where row.ID_SEKCJI.ToString().ToUpper() == idSekcji.ToUpper()
                                                                              select row).ToList();

                // Ascending DATA_UTWORZENIA order makes the rendered thread read top to bottom in
                // the order the comments were written.
                lRet.Sort(delegate(DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow p1, DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow p2) { return p1.DATA_UTWORZENIA.CompareTo(p2.DATA_UTWORZENIA); });
                return lRet;
            }
        }

        /// <summary>
        /// Fills the header labels from the session row, loads sections and comments, and writes
        /// one group of table rows per section. Markup collected in sb is flushed into a Literal
        /// just before each server control is added. That keeps literal HTML and controls
        /// interleaved in placeHolder in document order; skipping a flush would move the pending
        /// markup after the control.
        /// </summary>
        private void Buduj()
        {
            if (Session["OBIEGOWKI_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak OBIEGOWKI_ROW podczas budowania obiegówki.");
                return;
            }
            Class.Obiegowki.ObiegowkiRow row = (Class.Obiegowki.ObiegowkiRow)Session["OBIEGOWKI_ROW"];
            lblObiegowka.Text = "Obiegówka - " + row.NAZWISKO + " " + row.IMIE;
            // DATA_ROZWIAZANIA is nullable; without it the label shows a fixed "no end date" text
            // instead of a date.
            if (row.DATA_ROZWIAZANIA.HasValue)
            {
              lblDataZakonczenia.Text = row.DATA_ROZWIAZANIA.Value.ToString("yyyy-MM-dd");
            }
            else
            {
                lblDataZakonczenia.Text = "Brak daty zakończenia/rozwiązania";
            }            
            lblJednostka.Text = row.JEDNOSTKA;

            if(String.IsNullOrEmpty(row.STANOWISKO))
            {
                // A non-breaking space keeps the position cell from collapsing when STANOWISKO is
                // null or empty.
                lblStanowisko.Text = "&nbsp;";
            }
            else
            {
                lblStanowisko.Text = row.STANOWISKO;
            }
            
            // A fresh dataset on every call, so the table always reflects the database as of this
            // request, including changes made just before a redirect.
            dsObiegowki = new DsObiegowki();

            // Sections must be loaded before the loop below, and comments before
            // ZwrocKomentarzeDoSekcji is called for each section.
            OdswiezSekcje();
            OdswiezKomentarze();
            
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<div>");
            sb.AppendLine("<table class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");
            sb.AppendLine("  <tr>");
            sb.AppendLine("      <th class=\"tableHeader\" style=\" border-left-color: orange; border-left-width: 1px; border-left-style: solid; border-right-style:solid;\">Sekcja</th>");
            sb.AppendLine("      <th class=\"tableHeader\">Komentarz</th>");
            sb.AppendLine("      <th class=\"tableHeader\">Data zatwierdzenia</th>");
            sb.AppendLine("      <th class=\"tableHeader\" style=\"border-right-style:none;\">Zatwierdzający</th>");
            sb.AppendLine("      <th class=\"tableHeader\"></th>");
            sb.AppendLine("      <th class=\"tableHeader\"></th>");
            sb.AppendLine("  </tr>");

            for (int i = 0; i < dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows.Count; i++)
            {
                string styleClass = "";
                // Odd indexes get the Alt suffix, so i = 0 writes class tableRow and i = 1 writes
                // tableRowAlt, giving alternating row styles.
                if ((i % 2) != 0)
                {
                    styleClass = "Alt";
                }

                sb.AppendLine("<tr>");
                sb.AppendLine("<td class=\"tableRow" + styleClass + "\" >");
                sb.AppendLine("<b>" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["NAZWA_SEKCJI"].ToString() + "</b>");
                // ELEMENTY_ST equal to T, in any case, marks a section that tracks fixed assets;
                // only such sections show the three counts.
                if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ELEMENTY_ST"].ToString().ToUpper() == "T")
                {
                    sb.AppendLine("<br />");
                    sb.AppendLine("Liczba elementów ST: <b>" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_SRODKOW_TRWALYCH"].ToString() + "</b>");
                    sb.AppendLine("<br />");
                    sb.AppendLine("Liczba elementów wyposażenia: <b>" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_WYPOSAZENIA"].ToString() + "</b>");
                    sb.AppendLine("<br />");
                    sb.AppendLine("Liczba elementów protokołów: <b>" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_ELEMENTOW_PROTOKOLOW"].ToString() + "</b>");

                    // Only sections with IST updating enabled get the two server buttons; the
                    // pending markup is flushed first so the buttons land inside this cell.
                    if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["AKTUALIZACJA_ST_ENABLED"].ToString().ToUpper() == "T")
                    {
                        sb.AppendLine("<div style=\"clear:both;\">");
                        Literal litAkualizacjaIST = new Literal();
                        litAkualizacjaIST.Text = sb.ToString();
                        placeHolder.Controls.Add(litAkualizacjaIST);
                        sb.Clear();
                        LinkButton lbIST = new LinkButton();
                        lbIST.Text = "Aktualizuj z iST";
                        lbIST.Click += new EventHandler(btnIST_Click);
                        // The ID is btnIST plus ID_SEKCJI. btnIST_Click strips the six-character
                        // prefix to get the section back, and lbZatwierdz_Click checks whether
                        // this control exists to decide on a live count check.
                        lbIST.ID = "btnIST" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                        lbIST.CssClass = "buttonIST";
                        lbIST.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Aktualizowanie danych ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                        placeHolder.Controls.Add(lbIST);
                        Literal litIstLink = new Literal();
                        litIstLink.Text = "</div><div style=\"clear:both;\">";
                        placeHolder.Controls.Add(litIstLink);
                        LinkButton lbISTLink = new LinkButton();
                        lbISTLink.Text = "Przejdź do iST";
                        lbISTLink.Click += new EventHandler(btnISTLink_Click);
                        // btnISTLink_Click does not parse this ID; it takes the employee from the
                        // session row instead.
                        lbISTLink.ID = "lbISTLink" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                        lbISTLink.CssClass = "buttonISTLink";
                        lbISTLink.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Otwieranie strony iST ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                        placeHolder.Controls.Add(lbISTLink);
                        Literal litIstLinkEnd = new Literal();
                        litIstLinkEnd.Text = "</div>";
                        placeHolder.Controls.Add(litIstLinkEnd);
                    }
                }
                sb.AppendLine("</td>");


                // Each section's comments are picked from the single comment table loaded once by
                // OdswiezKomentarze.
                List<DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow> lst = ZwrocKomentarzeDoSekcji(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString());

                if(lst == null)
                {
                    lst = new List<DsObiegowki.OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow>();
                }
                sb.AppendLine("<td class=\"tableRow" + styleClass + "\">");            
                // The count link toggles the hidden div divKomentarz{i} rendered further down;
                // both use the loop index, so i = 2 targets divKomentarz2.
                sb.AppendLine("  <a class=\"buttonDodaj\" href=\"javascript:ZwinRozwinKomentarz('divKomentarz" + i.ToString() + "');\">(" + lst.Count().ToString() + ")</a>");                
                sb.AppendLine("</td>");
                // DATA_ZATWIERDZENIA is DBNull until the section is approved; in that case only an
                // opening cell tag is written.
                if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["DATA_ZATWIERDZENIA"] != System.DBNull.Value)
                {
                    sb.AppendLine("    <td class=\"tableRow" + styleClass + "\">" + ((DateTime)dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["DATA_ZATWIERDZENIA"]).ToString("yyyy-MM-dd HH:mm") + "</td>");
                }
                else
                {
                    sb.AppendLine("    <td class=\"tableRow" + styleClass + "\">");
                }

                sb.AppendLine("    <td class=\"tableRow" + styleClass + "\" style=\"border-right-style:none;\">" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZAJACY"].ToString() + "</td>");
  
                sb.AppendLine("<td class=\"tableRow" + styleClass + "\">");

                // Flushed here so the approvers UpdatePanel is placed inside the cell opened just
                // above.
                Literal lit = new Literal();
                lit.Text = sb.ToString();
                placeHolder.Controls.Add(lit);
                sb.Clear();

                // Each section gets its own conditional UpdatePanel holding an approvers button;
                // ChildrenAsTriggers makes a click on that button refresh only this panel.
                UpdatePanel up = new UpdatePanel();                
                up.UpdateMode = UpdatePanelUpdateMode.Conditional;
                up.ID = "up" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                up.ChildrenAsTriggers = true;
                LinkButton lb = new LinkButton();
                lb.Text = "";
                lb.Click += new EventHandler(btnAkceptujacy_Click);
                // The ID is btnAkceptujacy plus ID_SEKCJI. btnAkceptujacy_Click removes the
                // 14-character prefix, and the Literal below is named literalAkceptujacy plus this
                // whole ID, so the handler can find its pair.
                lb.ID = "btnAkceptujacy" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                lb.CssClass = "btnAkceptujacy";

                up.ContentTemplateContainer.Controls.Add(lb);
                Literal litAkceptujacy = new Literal();
                litAkceptujacy.ID = "literalAkceptujacy" + lb.ID.ToString();
                litAkceptujacy.Text = "";
                // With view state disabled, the literal's Text is not carried across postbacks, so
                // the approvers box filled by btnAkceptujacy_Click is empty again on the next
                // postback.
                litAkceptujacy.ViewStateMode = ViewStateMode.Disabled;
                up.ContentTemplateContainer.Controls.Add(litAkceptujacy);
                placeHolder.Controls.Add(up);       
         
                sb.AppendLine("</td>");
                sb.AppendLine("    <td class=\"tableRow" + styleClass + "\" Style=\"width:154px;\">");
                string komenKliszaAlert = "";

                // Prepares an explanation for asset-tracking sections where approval is enabled
                // but items remain on record.
                if ((dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_ENABLED"].ToString().ToUpper() == "T") && 
                   (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ELEMENTY_ST"].ToString().ToUpper() == "T"))
                {
                    // Counts are compared as text with "0"; a DBNull count becomes an empty string
                    // and therefore counts as non-zero.
                    if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_SRODKOW_TRWALYCH"].ToString() != "0" || 
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_WYPOSAZENIA"].ToString() != "0" || 
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_ELEMENTOW_PROTOKOLOW"].ToString() != "0")
                    {
                        komenKliszaAlert = "Nie można zatwierdzić sekcji jeśli na stanie są elementy ST.";                        
                    }
                }

                // The approve link appears when approval is enabled and either all three counts
                // are exactly "0" or the section does not track assets (ELEMENTY_ST = N). Example:
                // enabled, ELEMENTY_ST = T and counts 0/1/0 fail the test, so the else branch
                // shows the alert instead.
                if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_ENABLED"].ToString().ToUpper() == "T" &&
                    ((dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_SRODKOW_TRWALYCH"].ToString() == "0" &&
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_WYPOSAZENIA"].ToString() == "0" &&
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_ELEMENTOW_PROTOKOLOW"].ToString() == "0") ||
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ELEMENTY_ST"].ToString().ToUpper() == "N"))
                {
                    // Opens the dialog that DodajOkienko creates for the same index; i = 3 calls
                    // OtworzOkienko('3btnZatwierdz'), which matches dialog-form3btnZatwierdz.
                    sb.AppendLine("       <a class=\"buttonZatwierdz\" href=\"javascript:OtworzOkienko('"+ i.ToString() + "btnZatwierdz')\">Zatwierdź</a>");
                }
                else
                {
                    // Reasons are listed only for sections not yet approved; an approved section
                    // without the link leaves this cell empty.
                    if(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["DATA_ZATWIERDZENIA"] == System.DBNull.Value)
                    {
                        if (!string.IsNullOrEmpty(komenKliszaAlert))
                        {
                            sb.AppendLine(komenKliszaAlert);
                        }

                        // A break goes between the alert and the rights message only when both are
                        // present. ZATWIERDZENIE_KOMUNIKAT gets a break before it only when
                        // something was written earlier. Example: no alert, rights message X and
                        // message Y render as X<br />Y.
                        if (!string.IsNullOrWhiteSpace(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_PRAWA_KOMUNIKAT"].ToString()) && !string.IsNullOrEmpty(komenKliszaAlert))
                        {
                            sb.AppendLine("<br />");
                        }

                        sb.AppendLine(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_PRAWA_KOMUNIKAT"].ToString());

                        if (!string.IsNullOrWhiteSpace(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_KOMUNIKAT"].ToString()))
                        {
                            if (!string.IsNullOrWhiteSpace(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_PRAWA_KOMUNIKAT"].ToString()) || !string.IsNullOrEmpty(komenKliszaAlert))
                            {
                                sb.AppendLine("<br />");
                            }
                        }
                        sb.AppendLine(dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_KOMUNIKAT"].ToString());
                    }
                }
                sb.AppendLine("    </td>");
                sb.AppendLine("</tr>");

                #region Adres email dla specyfikacji
                // Only the last section, and only when approval is enabled and the approve link's
                // count test passes, gets a text box for an alternative address to which the
                // specification is sent.
                if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["OSTATNIA_SEKCJA"].ToString().ToUpper() == "T" && dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_ENABLED"].ToString().ToUpper() == "T")
                {
                    if ((dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_SRODKOW_TRWALYCH"].ToString() == "0" &&
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_WYPOSAZENIA"].ToString() == "0" &&
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["LICZBA_ELEMENTOW_PROTOKOLOW"].ToString() == "0") ||
                       dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ELEMENTY_ST"].ToString().ToUpper() == "N")
                    {
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<td colspan=\"8\" class=\"tableRow" + styleClass + "\">");
                        sb.AppendLine("  <span>Alternatywny adres email na który zostanie wysłana specyfikacja</span>");
                        Literal litPolecemy = new Literal();
                        litPolecemy.Text = sb.ToString();
                        placeHolder.Controls.Add(litPolecemy);
                        sb.Clear();
                        TextBox tbEmail = new TextBox();
                        // lbZatwierdz_Click finds this box as tbEmail plus ID_SEKCJI, validates
                        // it, and passes its text to the approval.
                        tbEmail.ID = "tbEmail" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                        tbEmail.Width = 270;
                        placeHolder.Controls.Add(tbEmail);

                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                    }
                }
                #endregion

                sb.AppendLine("<tr>");
                // Hidden row holding the comment thread; PokazZapisKomentarza and
                // UkryjZapisKomentarza, called with the same index, show and hide the add-comment
                // area.
                sb.AppendLine("    <td colspan=\"8\" class=\"tableRowKomentarz" + styleClass + "\" style=\"padding:0px; border-top-style:none;\">");
                sb.AppendLine("        <div id=\"divKomentarz" + i.ToString() + "\" class=\"divKomentarz\" style=\"display: none;\">");
                for (int j = 0; j < lst.Count; j++)
                {
                    sb.AppendLine("            <div class=\"divImieData\">");
                    // Author and comment text are HTML-encoded, and the pre element keeps the
                    // comment's own line breaks.
                    sb.AppendLine("                <div class=\"divImieNazwisko\">" + HttpUtility.HtmlEncode(lst[j]["UTWORZYL"].ToString()) + "</div>");
                    // A comment with no creation date gets an empty date cell instead of a cast of
                    // DBNull.
                    if (lst[j]["DATA_UTWORZENIA"] != System.DBNull.Value)
                    {
                        sb.AppendLine("                <div class=\"divData\">" + ((DateTime)lst[j]["DATA_UTWORZENIA"]).ToString("yyyy-MM-dd HH:mm") + "</div>");
                    }
                    else
                    {
                        sb.AppendLine("                <div class=\"divData\">&nbsp;</div>");
                    }
                    sb.AppendLine("            </div>");
                    sb.AppendLine("            <div class=\"divTresc\">");
                    sb.AppendLine("                 <pre class=\"preTresc\">" + HttpUtility.HtmlEncode(lst[j]["KOMENTARZ"].ToString()) + "</pre>");
                    sb.AppendLine("            </div>");
                }

                sb.AppendLine("            <div id=\"divPrzycisDodaj" + i.ToString() + "\" class=\"divPrzyciskDodaj\">");
                sb.AppendLine("                <a class=\"buttonDodaj\" href=\"javascript:PokazZapisKomentarza('" + i.ToString() + "')\">Dodaj komentarz</a>");
                sb.AppendLine("            </div>");
                sb.AppendLine("            <div id=\"divDodajKomentarz" + i.ToString() + "\" class=\"divDodajKomentarz\">");
                sb.AppendLine("                <div class=\"divTextareaWrapper\">");
                Literal lit2 = new Literal();
                lit2.Text = sb.ToString();
                placeHolder.Controls.Add(lit2);

                TextBox tb = new TextBox();
                tb.Rows = 3;
                tb.TextMode = TextBoxMode.MultiLine;
                // Named tbKomentarz plus ID_SEKCJI, which btnZapisz_Click rebuilds from its own
                // button ID to read the typed text.
                tb.ID = "tbKomentarz" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                tb.CssClass = "textareaStyle";
                placeHolder.Controls.Add(tb);
                Literal lit3 = new Literal();
                lit3.Text = "                </div>";
                placeHolder.Controls.Add(lit3);
                LinkButton lb2 = new LinkButton();
                lb2.Text = "Zapisz";
                lb2.Click += new EventHandler(btnZapisz_Click);
                // The nine-character btnZapisz prefix is removed by btnZapisz_Click to recover the
                // section.
                lb2.ID = "btnZapisz" + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ID_SEKCJI"].ToString();
                lb2.CssClass = "buttonZapisz";
                placeHolder.Controls.Add(lb2);

                sb.Clear();
                sb.AppendLine("                <a class=\"buttonAnuluj\" href=\"javascript:UkryjZapisKomentarza('" + i.ToString() + "')\">Anuluj</a>");
                sb.AppendLine("            </div>");
                sb.AppendLine("        </div>");
                sb.AppendLine("    </td>");
                sb.AppendLine("</tr>");

                #region Adres email dla specyfikacji
                // The stored address is shown once, after the last section (i + 1 equals the row
                // count), and only if the session row already holds one.
                if (!string.IsNullOrWhiteSpace(row.SPECYFIKACJA_EMAIL) && i + 1 == dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows.Count)
                {
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td colspan=\"8\" class=\"tableRow" + styleClass + "\">");
                    sb.AppendLine("  <span>Alternatywny adres email na który zostanie wysłana specyfikacja: </span>");                    
                    sb.AppendLine("  <span style=\"font-weight: bold\">" + HttpUtility.HtmlEncode(row.SPECYFIKACJA_EMAIL) + "</span>");
                    sb.AppendLine("</td>");
                    sb.AppendLine("</tr>");
                }
                #endregion

                // A confirmation dialog is created for every section with approval enabled,
                // whether or not the approve link was shown for it.
                if (dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[i]["ZATWIERDZENIE_ENABLED"].ToString().ToUpper() == "T")
                {
                    DodajOkienko(phOkienka, i, "btnZatwierdz");
                }
            }

            sb.AppendLine("</div>");

            // Flushes the markup left after the last section, including the closing div.
            Literal lit77 = new Literal();
            lit77.Text = sb.ToString();
            placeHolder.Controls.Add(lit77);
            
        }

        /// <summary>
        /// Writes a hidden confirmation dialog for section row nr into the given placeholder, with
        /// a server-side Tak button and a client-side Nie link. The dialog div is dialog-form + nr
        /// + przyciskName, and the Tak button ID is przyciskName + the section's ID_SEKCJI, which
        /// the click handlers split again by prefix length.
        /// </summary>
        private void DodajOkienko(PlaceHolder phOkienka, int nr, string przyciskName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!-- Okienko dialogu " + nr.ToString() + przyciskName + " -->");
            sb.AppendLine("<div id=\"dialog-form" + nr.ToString() + przyciskName + "\" class=\"dialog-form\" style=\"display:none;\" title=\"Pytanie\">");
            sb.AppendLine("<div style=\"width: 100%; height: 70%;\">");
            sb.AppendLine("  <div Style=\"width: 100%; height: 100%;\" class=\"text ui-widget-content ui-corner-all\">");
            // przyciskName picks both the question and the handler: btnRozpRozlicz leads to
            // lbRozpRozlicz_Click, any other value to lbZatwierdz_Click.
            if(przyciskName == "btnRozpRozlicz")
            {
                sb.AppendLine("    Zmienić status sekcji na rozpoczęto rozliczanie?");
            }
            else
            {
                sb.AppendLine("    Zmienić status sekcji na zatwierdzona?");
            }
            
            sb.AppendLine("  </div>");
            sb.AppendLine("</div>");
            sb.AppendLine("<div style=\"height: 5px;\">");
            sb.AppendLine("  &nbsp;");
            sb.AppendLine("</div>");
            sb.AppendLine("<div>");
            sb.AppendLine("  <div style=\"float: right;\">");

            Literal lit14 = new Literal();
            lit14.Text = sb.ToString();
            phOkienka.Controls.Add(lit14);
            LinkButton lb = new LinkButton();
            lb.Text = "Tak";
            if (przyciskName == "btnRozpRozlicz")
            {
                lb.Click += new EventHandler(lbRozpRozlicz_Click);
            }
            else
            {
                lb.Click += new EventHandler(lbZatwierdz_Click);
            }            
            // nr must be a valid row index of OBIEGOWKI_SEKCJE_LIST, because the section ID is
            // read from that row.
            lb.ID = przyciskName + dsObiegowki.OBIEGOWKI_SEKCJE_LIST.Rows[nr]["ID_SEKCJI"].ToString();
            lb.CssClass = "buttonTak";
            lb.Style.Add(HtmlTextWriterStyle.FontWeight, "normal");
            phOkienka.Controls.Add(lb);

            sb.Clear();
            // Nie only closes the dialog in the browser; no postback is made.
            sb.AppendLine("    <a class=\"buttonNie\" style=\"font-weight: normal;\"  href=\"javascript:ZamknijOkienko('" + nr.ToString() + przyciskName +"')\">Nie</a>");
            sb.AppendLine("  </div>");
            sb.AppendLine("</div>");
            sb.AppendLine("</div>");

            Literal lit15 = new Literal();
            lit15.Text = sb.ToString();
            phOkienka.Controls.Add(lit15);
        }

        /// <summary>
        /// Approves a section from the dialog's Tak button. For asset sections it re-checks the
        /// live counts, validates an optional email, runs operation ZAT, and reloads the page.
        /// </summary>
        private void lbZatwierdz_Click(object sender, EventArgs e)
        {
            string blad = "";
            if (sender is LinkButton)
            {
                // btnZatwierdz is 12 characters, so an ID made of btnZatwierdz followed by a GUID
                // yields just the GUID.
                string idSekcji = (sender as LinkButton).ID.Substring(12);
                if (string.IsNullOrWhiteSpace(idSekcji))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie udało się ustalić ID_SEKCJI.");
                    return;
                }

                if (Session["OBIEGOWKI_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak OBIEGOWKI_ROW podczas oznacznia sekcji jako rozliczona.");
                    return;
                }

                Class.Obiegowki.ObiegowkiRow row = (Class.Obiegowki.ObiegowkiRow)Session["OBIEGOWKI_ROW"];

                // The IST button exists only for sections with asset tracking and IST updating
                // enabled, so only those get a live count check before approval.
                if (FindControl("btnIST" + idSekcji) != null)
                {
                    STService.StanKartotekiUzytkownikaIloscZENDERIO elementyST = new STService.StanKartotekiUzytkownikaIloscZENDERIO();
                    if (!STService.STMetody.ZwrocLiczbeElementow(row.ID_KTH_ALT, ref elementyST, ref blad))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas aktualizacji danych z IST: " + blad);
                        return;
                    }

                    if (elementyST == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak informacji o środkach trwałych podczas oznacznia sekcji jako rozliczona.");
                        return;
                    }

                    // If the service reports any remaining item, the counts are stored and
                    // ZapiszElementyST redirects with AKT_IST=T; Response.Redirect ends the
                    // request, so the approval below is not reached on that path.
                    if (elementyST.IloscElementowProtokolow > 0 ||
                        elementyST.IloscElementowST > 0 ||
                        elementyST.IloscWyposazenia > 0)
                    {
                        ZapiszElementyST(elementyST, idSekcji, "?AKT_IST=T");
                    }
                }

                // The email box exists only on the last section's row; a blank value skips
                // validation and is passed on unchanged.
                Object obj = FindControl("tbEmail" + idSekcji);
                if(obj != null && obj is TextBox)
                {
                    if(!string.IsNullOrWhiteSpace((obj as TextBox).Text))
                    {
                        if(!Wspolne.PoprawnyEmail((obj as TextBox).Text))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Podany adres email jest niepoprawny.");
                            return;
                        }
                    }
                }

                try
                {
                    SqlCommand cmdBAT = new SqlCommand();
                    cmdBAT.CommandText = "dbo.OBIEGOWKI_SEKCJE_BATCH";
                    cmdBAT.CommandType = CommandType.StoredProcedure;
                    cmdBAT.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    cmdBAT.Parameters.Add("@P_ID_SEKCJI", SqlDbType.UniqueIdentifier);
                    cmdBAT.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                    cmdBAT.Parameters.Add("@P_SPECYFIKACJA_EMAIL", SqlDbType.VarChar, 256);
                    // A suffix that is not a GUID makes new Guid throw FormatException, which the
                    // catch below reports in lblError.
                    cmdBAT.Parameters["@P_ID_SEKCJI"].Value = new Guid(idSekcji);
                    cmdBAT.Parameters["@P_OPERACJA"].Value = "ZAT";
                    // Without the text box the email parameter is left with no value assigned.
                    if (obj != null && obj is TextBox)
                    {
                        cmdBAT.Parameters["@P_SPECYFIKACJA_EMAIL"].Value = (obj as TextBox).Text;
                    }

                    DataMod.Data.WykonajCommand(cmdBAT, ref blad);

                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania zapisu zatwierdzenia: " + blad);
                        return;
                    }

                    // After a successful call, the email sent is copied onto the session row, so
                    // the page reached through the redirect shows it in its final row. With no
                    // text box, the parameter value is null and the row is left as it was.
                    if(cmdBAT.Parameters["@P_SPECYFIKACJA_EMAIL"].Value != null)
                    {
                        row.SPECYFIKACJA_EMAIL = cmdBAT.Parameters["@P_SPECYFIKACJA_EMAIL"].Value.ToString();
                    }

                    // Redirecting to the same page turns the postback into a fresh GET, so the
                    // table is rebuilt with the new state and a browser refresh does not resend
                    // the approval.
                    Response.Redirect("ObiegowkiSzczegoly.aspx");
                    
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zatwierdzania: " + ex.Message.ToString()); ;
                }
            }
        }

        /// <summary>
        /// Runs operation ROZP for a section from the Tak button of a btnRozpRozlicz dialog, then
        /// reloads the page.
        /// </summary>
        private void lbRozpRozlicz_Click(object sender, EventArgs e)
        {
            if (sender is LinkButton)
            {
                // btnRozpRozlicz is 14 characters, so Substring(14) leaves only the section ID.
                string idSekcji = (sender as LinkButton).ID.Substring(14);
                if(string.IsNullOrWhiteSpace(idSekcji))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie udało się ustalić ID_SEKCJI."); ;
                    return;
                }

                try
                {
                    SqlCommand cmdBAT = new SqlCommand();
                    cmdBAT.CommandText = "dbo.OBIEGOWKI_SEKCJE_BATCH";
                    cmdBAT.CommandType = CommandType.StoredProcedure;
                    cmdBAT.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    cmdBAT.Parameters.Add("@P_ID_SEKCJI", SqlDbType.UniqueIdentifier);
                    cmdBAT.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                    cmdBAT.Parameters["@P_ID_SEKCJI"].Value = new Guid(idSekcji);
                    cmdBAT.Parameters["@P_OPERACJA"].Value = "ROZP";

                    string blad = "";
                    DataMod.Data.WykonajCommand(cmdBAT, ref blad);

                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania zapisu rozpoczęcia rozliczania: " + blad);
                        return;
                    }

                    Response.Redirect("ObiegowkiSzczegoly.aspx");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas rozpoczynania rozliczania: " +ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Saves a new comment: it finds the section's text box from the button ID, inserts the
        /// text with a freshly generated comment ID, and reloads the page.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            if (sender is LinkButton)
            {
                // btnZapisz is 9 characters, so Substring(9) leaves the section ID.
                string idSekcji = (sender as LinkButton).ID.Substring(9);
                if (string.IsNullOrWhiteSpace(idSekcji))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie udało się ustalić ID_SEKCJI.");
                    return;
                }

                if (FindControl("tbKomentarz" + idSekcji) == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie udało się odnaleść kontrolki tb" + idSekcji);
                    return;
                }
                string komentarz = "";
                // If the found control is not a TextBox, an empty comment is inserted.
                if((FindControl("tbKomentarz" + idSekcji)) is TextBox)
                {
                    komentarz = ((FindControl("tbKomentarz" + idSekcji)) as TextBox).Text;
                }

                try
                {
                    SqlCommand cmdBAT = new SqlCommand();
                    cmdBAT.CommandText = "dbo.OBIEGOWKI_SEKCJE_KOMENTARZE_BATCH";
                    cmdBAT.CommandType = CommandType.StoredProcedure;
                    cmdBAT.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    cmdBAT.Parameters.Add("@P_ID_KOMENTARZA", SqlDbType.UniqueIdentifier);
                    cmdBAT.Parameters.Add("@P_ID_SEKCJI", SqlDbType.UniqueIdentifier);
                    cmdBAT.Parameters.Add("@P_KOMENTARZ", SqlDbType.VarChar, 4000);
                    cmdBAT.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                    // The comment ID is generated here, so every save inserts a new row; nothing
                    // is updated in place.
                    cmdBAT.Parameters["@P_ID_KOMENTARZA"].Value = Guid.NewGuid();
                    cmdBAT.Parameters["@P_ID_SEKCJI"].Value = new Guid(idSekcji);
                    cmdBAT.Parameters["@P_KOMENTARZ"].Value = komentarz;
                    cmdBAT.Parameters["@P_OPERACJA"].Value = "INSERT";

                    string blad = "";
                    DataMod.Data.WykonajCommand(cmdBAT, ref blad);

                    if (blad != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania zapisu komentarza: " + blad);
                        return;
                    }                  

                    Response.Redirect("ObiegowkiSzczegoly.aspx");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu komentarza: " + ex.Message.ToString());
                }
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("ObiegowkiLista.aspx");
        }

        /// <summary>
        /// Refreshes one section's counts from the service, using ID_KTH_ALT of the session row,
        /// stores them, and reloads with AKT_IST_OK=T.
        /// </summary>
        protected void btnIST_Click(object sender, EventArgs e)
        {
            if (sender is LinkButton)
            {
                // btnIST is 6 characters, so Substring(6) leaves the section ID.
                string idSekcji = (sender as LinkButton).ID.Substring(6);
                if (string.IsNullOrWhiteSpace(idSekcji))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie udało się ustalić ID_SEKCJI.");
                    return;
                }

                if (Session["OBIEGOWKI_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak OBIEGOWKI_ROW podczas aktualizacji danych z IST.");
                    return;
                }

                Class.Obiegowki.ObiegowkiRow row = (Class.Obiegowki.ObiegowkiRow)Session["OBIEGOWKI_ROW"];

                string blad = "";
                STService.StanKartotekiUzytkownikaIloscZENDERIO elementyST = new STService.StanKartotekiUzytkownikaIloscZENDERIO();
                if (!STService.STMetody.ZwrocLiczbeElementow(row.ID_KTH_ALT, ref elementyST, ref blad))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas aktualizacji danych z IST: " + blad);
                    return;
                }

                // Only a missing result is rejected; unlike in lbZatwierdz_Click, the counts are
                // stored even when all are zero.
                if (elementyST == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak informacji o środkach trwałych podczas aktualizacji danych z IST.");
                    return;
                }

                ZapiszElementyST(elementyST, idSekcji, "?AKT_IST_OK=T");                
            }
        }

        /// <summary>
        /// Stores the three counts with operation UPDATE, then redirects to this page with param
        /// appended, so param must be a query string starting with "?". On a database error it only
        /// sets lblError and returns without redirecting.
        /// </summary>
        private void ZapiszElementyST(STService.StanKartotekiUzytkownikaIloscZENDERIO elementyST, string idSekcji, string param)
        {
            SqlCommand cmdBAT = new SqlCommand();
            cmdBAT.CommandText = "dbo.OBIEGOWKI_SEKCJE_BATCH";
            cmdBAT.CommandType = CommandType.StoredProcedure;
            cmdBAT.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdBAT.Parameters.Add("@P_ID_SEKCJI", SqlDbType.UniqueIdentifier);
            cmdBAT.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
            cmdBAT.Parameters.Add("@P_LICZBA_SRODKOW_TRWALYCH", SqlDbType.Int);
            cmdBAT.Parameters.Add("@P_LICZBA_WYPOSAZENIA", SqlDbType.Int);
            cmdBAT.Parameters.Add("@P_LICZBA_ELEMENTOW_PROTOKOLOW", SqlDbType.Int);
            cmdBAT.Parameters["@P_ID_SEKCJI"].Value = new Guid(idSekcji);
            cmdBAT.Parameters["@P_OPERACJA"].Value = "UPDATE";
            cmdBAT.Parameters["@P_LICZBA_SRODKOW_TRWALYCH"].Value = elementyST.IloscElementowST;
            cmdBAT.Parameters["@P_LICZBA_WYPOSAZENIA"].Value = elementyST.IloscWyposazenia;
            cmdBAT.Parameters["@P_LICZBA_ELEMENTOW_PROTOKOLOW"].Value = elementyST.IloscElementowProtokolow;


            string blad = "";
            DataMod.Data.WykonajCommand(cmdBAT, ref blad);

            if (blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonywania zapisu liczby środków trwałych: " + blad);
                return;
            }

                            
            // The redirect rebuilds the table, so the new counts and the approve-link test are
            // re-evaluated from the database.
            Response.Redirect("ObiegowkiSzczegoly.aspx" + param);
        }

        /// <summary>
        /// Asks the service for a link to IST and opens it in a popup window when the reloaded page
        /// finishes loading in the browser.
        /// </summary>
        protected void btnISTLink_Click(object sender, EventArgs e)
        {
            Class.Obiegowki.ObiegowkiRow row = (Class.Obiegowki.ObiegowkiRow)Session["OBIEGOWKI_ROW"];
            STService.StanKartotekiUzytkownikaIloscZENDERIO elementyST = new STService.StanKartotekiUzytkownikaIloscZENDERIO();

            string linkIST = "";
            string blad = "";
             // Starts from the employee of the session row; it is replaced by null below when it
             // is the current user's own ID.
             Nullable<Guid> idKTH = new Nullable<Guid>(row.ID_KTH_ALT);

            // The current user's ID is taken from ID_KTH_ALT_ZAST when that session key is set,
            // otherwise from ID_KTH_ALT. Both sides are compared as upper-cased text.
            if (Session["ID_KTH_ALT_ZAST"] != null)
            {
                if (idKTH.ToString().ToUpper() == Session["ID_KTH_ALT_ZAST"].ToString().ToUpper())
                {
                    idKTH = null;
                }
            }
            else
            {
                if (idKTH.ToString().ToUpper() == Session["ID_KTH_ALT"].ToString().ToUpper())
                {
                    idKTH = null;
                }
            }            

            // The client's host address is sent along with the ID; a false result or an empty link
            // is reported in lblError.
            if (!STService.STMetody.ZwrocLink(Request.UserHostAddress, idKTH, ref linkIST, ref blad))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania linku z IST: " + blad);
                return;
            }

            if (string.IsNullOrWhiteSpace(linkIST))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak informacji o linku do IST.");
                return;
            }

            // The script only defines PrzejdzDoIST; the body onLoad attribute set below calls it
            // once the page has loaded. The registration check keeps the script from being added
            // twice under the same key.
            String csname1 = "PrzejdzDoIST";
            String script = "<script language=JavaScript> function PrzejdzDoIST() { window.open('" + linkIST + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0'); }</script>";
            Type cstype = this.GetType();            
            if (!ClientScript.IsStartupScriptRegistered(csname1))
            {
                ClientScript.RegisterStartupScript(cstype, csname1, script);
            }
           
            body.Attributes.Add("onLoad", "PrzejdzDoIST();");
        }

        /// <summary>
        /// On a partial postback from a section's approvers button, fills the paired literal in
        /// that section's UpdatePanel with a box listing the people who may approve it.
        /// </summary>
        protected void btnAkceptujacy_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is LinkButton)
                {
                    LinkButton lb = (LinkButton)sender;
                    // The paired literal is found as literalAkceptujacy plus the button ID, for
                    // example literalAkceptujacybtnAkceptujacy followed by the GUID.
                    if (FindControl("literalAkceptujacy" + lb.ID.ToString()) != null)
                    {                        
                        Literal lit = ((Literal)FindControl("literalAkceptujacy" + lb.ID.ToString()));

                        // btnAkceptujacy is 14 characters, so Substring(14) leaves only the
                        // section ID.
                        string idSekcji = (sender as LinkButton).ID.Substring(14);
                        if (string.IsNullOrWhiteSpace(idSekcji))
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie udało się ustalić ID_SEKCJI.");
                            return;
                        }
                        List<string> lista = PobierzZatwierdzajacych(new Guid(idSekcji));

                        // PobierzZatwierdzajacych adds an error or "none found" entry instead of
                        // returning an empty list, so the box is rendered whenever the lookup
                        // returns.
                        if (lista.Count > 0)
                        {
                            StringBuilder sbSkreslone = new StringBuilder();
                            sbSkreslone.AppendLine("<div style=\"position:absolute; z-index:1000;\">");
                            // The wrapper is absolutely positioned, and left:-275px shifts the
                            // 300px box to the left of the button so it overlays the table.
                            sbSkreslone.AppendLine("<div id=\"dialog-form-akceptujacy" + lb.ID.ToString() + "\" style=\"position:relative; z-index:1000; left:-275px; width: 300px; height: auto; font-size: 13px\">");
                            sbSkreslone.AppendLine("<div class=\"ui-dialog-titlebar ui-widget-header ui-corner-all ui-helper-clearfix\" style=\"padding:5px;\">");
                            sbSkreslone.AppendLine("<div style=\"float:left;\">");
                            sbSkreslone.AppendLine("<span class=\"ui-dialog-title\" id=\"ui-id-1\">Osoby mogące zatwierdzić sekcję:</span>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("<div style=\"float:right;\">");
                            sbSkreslone.AppendLine("<a class=\"ui-dialog-titlebar-close ui-corner-all\" href=\"javascript:ZamknijOkienkoAkceptujacy('" + lb.ID.ToString() + "')\">");
                            sbSkreslone.AppendLine("<span class=\"ui-icon ui-icon-closethick\">close</span>");
                            sbSkreslone.AppendLine("</a>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("<div class=\"ui-dialog-content ui-widget-content\" style=\"width: auto; height: auto; min-height: 0px; padding:5px;\" scrolltop=\"0\" scrollleft=\"0\">");
                            for (int i = 0; i < lista.Count; i++)
                            {
                                // Entries are written as returned; an error entry was already
                                // formatted with FormatJQueryError by PobierzZatwierdzajacych.
                                sbSkreslone.AppendLine(lista[i]);
                                sbSkreslone.AppendLine("<br />");

                            }
                            sbSkreslone.AppendLine("<div style=\"height: 10px;\">" +
                                "&nbsp;" +
                                "</div>");
                            sbSkreslone.AppendLine("<div>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("</div>");
                            sbSkreslone.AppendLine("</div>");
                            lit.Text = sbSkreslone.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Bład podczas pokazywania zatwierdzających: " + ex.Message);
            }
        }

        /// <summary>
        /// Walks the control tree depth first and empties the Text of every LiteralControl whose ID
        /// contains literalAkceptujacy. Exceptions are shown in lblError rather than thrown.
        /// </summary>
        private void WyczyscLiteralAkceptujacy(ControlCollection controls)
        {
            try
            {
                if (controls != null)
                {
                    for (int i = 0; i < controls.Count; i++)
                    {
                        if (controls[i] is LiteralControl &&
                            !string.IsNullOrWhiteSpace(((LiteralControl)controls[i]).ID) &&
                            ((LiteralControl)controls[i]).ID.IndexOf("literalAkceptujacy") >= 0)
                        {
                            ((LiteralControl)controls[i]).Text = "";
                        }
                        if (controls[i].Controls != null)
                        {
                            WyczyscLiteralAkceptujacy(controls[i].Controls);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Bład czyszczenia zatwierdzjących: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the approvers of one section with its own SqlDataReader instead of DataMod, and
        /// returns one "NAZWISKO IMIE" string per row.
        /// </summary>
        private List<string> PobierzZatwierdzajacych(Guid idSekcji)
        {
            List<string> lista = new List<string>();
            SqlCommand cmdBAT = new SqlCommand();
            cmdBAT.CommandText = "dbo.OBIEGOWKI_SEKCJE_ZATWIERDZAJACY_LIST";
            cmdBAT.CommandType = CommandType.StoredProcedure;
            cmdBAT.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdBAT.Parameters.Add("@P_ID_SEKCJI", SqlDbType.UniqueIdentifier);

            try
            {
                cmdBAT.Parameters["@P_ID_SEKCJI"].Value = idSekcji;
                // Allows up to 120 seconds for the procedure.
                cmdBAT.CommandTimeout = 120; //w sekundach

                if (cmdBAT.Connection.State != ConnectionState.Open)
                    cmdBAT.Connection.Open();

                SqlDataReader dr = null;
                try
                {
                    // CloseConnection makes closing the reader also close the connection; the
                    // finally block below closes the connection if it is still open.
                    dr = cmdBAT.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch (Exception ex)
                {
                    // An execution error goes both to lblError and into the returned list, so the
                    // approvers box shows it too.
                    if (dr != null && !dr.IsClosed)
                        dr.Close();

                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu zatwierdzających: " + ex.Message);
                    lista.Add(Wspolne.FormatJQueryError("Błąd podczas odczytu zatwierdzających: " + ex.Message));
                    return lista;
                }

                while (dr.Read())
                {
                    string zatwierdzajacy = "";
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        if(dr.GetName(i).ToUpper() == "IMIE")
                        {
                            zatwierdzajacy = zatwierdzajacy + " " + dr[i].ToString();
                        }
                        else if (dr.GetName(i).ToUpper() == "NAZWISKO")
                        {
                            zatwierdzajacy = dr[i].ToString() + zatwierdzajacy;
                        }
                    }
                    lista.Add(zatwierdzajacy);
                }

                if (!dr.IsClosed)
                    dr.Close();
            }
            finally
            {
                // Runs even if opening or reading throws, so the connection is closed before the
                // exception reaches btnAkceptujacy_Click.
                if (cmdBAT.Connection.State == ConnectionState.Open)
                    cmdBAT.Connection.Close();
            }

            // A single explanatory entry is returned when no approvers are configured, so callers
            // never receive an empty list.
            if(lista.Count == 0)
            {
                lista.Add("Nie odnaleziono zatwierdzjących, należy uzupełnić konfigurację.");
            }

            return lista;
        }

        /// <summary>
        /// Sets the body onLoad to call OtworzOkienkoOk in the browser, which shows the
        /// confirmation after a successful IST refresh.
        /// </summary>
        private void AktualizacjaIstOk()
        {
            body.Attributes.Add("onLoad", "OtworzOkienkoOk();");
        }
    }
}
