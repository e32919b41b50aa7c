/*
 * Manages the derived-pay rows ("pochodne") and the print-template menu of the contract-extension
 * details page. The derived-pay rows live in the session table WSP_PU_POCHODNE. Adding checks each
 * new row against the dictionary table S_POCHODNYCH_PLACY and against rows already present, and
 * removing looks the row up by its grid data key. Both then call OdswiezPochodnePlacy to redraw
 * the grid. The template menu is filled from the database with LinkButtons whose IDs are "hl" plus
 * the template id. Lb_Click strips that prefix and returns the PDF, built either by a web service
 * or by a local report.
 */
using GardaRia.KOLKaP.Class;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalleLio.KOLKaP.Slowniki.Forms;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Handles grid commands; only "USUN" has an effect, and only while WSP_PU_POCHODNE is in
        /// session. The CommandArgument is the row index that gvPochodnePlacy_RowDataBound put on
        /// the delete button. That index is used to read the row's ID_POCHODNEJ data key and remove
        /// the matching row from the session table.
        /// </summary>
        protected void gvPochodnePlacy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
            {
                lblPochdnaError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z pochodną.");
                return;
            }

            // Stays -1 only until the conversion succeeds. A failed conversion returns before the
            // index is ever used.
            int rowIndeks = -1; //indeks zaznaczonego wiersza

            try
            {
                // A non-numeric argument throws here and is reported, so DataKeys is never read
                // with a bad index.
                rowIndeks = Convert.ToInt32(e.CommandArgument);
            }
            catch (Exception ex)
            {
                lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z pochodną: " + ex.Message.ToString());
                return;
            }

            if (Session["WSP_PU_POCHODNE"] != null)
            {
                if (e.CommandName == "USUN")
                {
                    try
                    {
                        DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable dtpdch = (DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable)Session["WSP_PU_POCHODNE"];
                        // The data key is cast straight to Guid. An index outside DataKeys throws
                        // and is reported by the catch below.
                        List<DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow> lpdch = dtpdch.Where(x => x.ID_POCHODNEJ == (Guid)gvPochodnePlacy.DataKeys[rowIndeks].Values["ID_POCHODNEJ"]).ToList();

                        // Exactly one match is required. Zero matches, or several rows sharing the
                        // same id, both refuse the delete.
                        if (lpdch == null || lpdch.Count != 1)
                        {
                            lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie można określic pochodnej podczas usuwania.");
                            return;
                        }

                        // Removes the row outright rather than marking it deleted, so it
                        // disappears from the session table at once.
                        dtpdch.Rows.Remove(lpdch[0]);
                        Session["WSP_PU_POCHODNE"] = dtpdch; //przypisanie zmienionych danych do zmiennej sesji wyswietlanej w gridview
                    }
                    catch (Exception ex)
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania pochodnej: " + ex.Message.ToString());
                        return;
                    }

                    // Redraws only after a successful removal. Every error path above returns
                    // before reaching this call.
                    OdswiezPochodnePlacy();
                }
            }
        }

        /// <summary>
        /// For each data row that has a delete button, adds a confirmation dialog, stores the row
        /// index as CommandArgument, and enables or disables the button. Whether the button is
        /// enabled depends on the status and flag fields of the WSP_PU_ROW session object.
        /// </summary>
        protected void gvPochodnePlacy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow && e.Row.FindControl("ibUsunPochodna") != null)
            {
                try
                {
                    // KOD_NAZWA is the "(KOD) NAZWA" text built when a row is added. Here it is
                    // shown in the confirmation prompt.
                    String name = gvPochodnePlacy.DataKeys[e.Row.RowIndex].Values["KOD_NAZWA"].ToString();
                    ImageButton ibGvUsun = (ImageButton)e.Row.FindControl("ibUsunPochodna");
                    // The client-side confirm returns false when the user cancels, which stops the
                    // postback so RowCommand never runs.
                    ibGvUsun.Attributes.Add("OnClick", "javascript: return " +
                        "confirm('Usunąć pochodną: " + name + " ?');");
                    // gvPochodnePlacy_RowCommand reads this index back to locate the row's data
                    // key.
                    ibGvUsun.CommandArgument = e.Row.RowIndex.ToString();

                    if (Session["WSP_PU_ROW"] != null)
                    {
                        // Because && binds tighter than ||, there are three separate alternatives.
                        // They are: STATUS_KOD "WPR" with PAK or KJ equal to "T"; "DO_KJ" with KJ
                        // "T"; or "DO_ZA" with ZARZAD "T". For example, status "DO_KJ" with KJ "N"
                        // matches none of them, so the button is disabled.
                        if (
                            ((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).STATUS_KOD == "WPR" &&
                            (((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).PAK == "T" || ((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).KJ == "T")
                            ||
                            (((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).STATUS_KOD == "DO_KJ" && ((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).KJ == "T")
                            || 
                            (((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).STATUS_KOD == "DO_ZA" && ((Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).ZARZAD == "T")
                            )
                        {
                            ibGvUsun.Enabled = true;
                            ibGvUsun.ImageUrl = "~/img/usun.png";
                        }
                        else
                        {
                            ibGvUsun.Enabled = false;
                            ibGvUsun.ImageUrl = "~/img/usun_disabled.png";
                        }
                    }
                    else
                    {
                        // With no extension row in session, deleting is never offered.
                        ibGvUsun.Enabled = false;
                        ibGvUsun.ImageUrl = "~/img/usun_disabled.png";
                    }
                }
                catch (Exception ex)
                {
                    // A failure here only shows a message. The row still binds, but its button may
                    // be left half configured.
                    lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania przycisku usun: " + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Validates the chosen derived-pay type and its value, then appends a new row to the
        /// session table. Nothing happens unless WSP_PU_ROW, WSP_PU_POCHODNE and S_POCHODNYCH_PLACY
        /// are all in session. Each failed check writes a message and returns without changing the
        /// table.
        /// </summary>
        protected void btnDodajPochodneSzczegoly_Click(object sender, EventArgs e)
        {
            try
            {
                // The display swap of the two buttons happens first. It therefore takes effect
                // even when a later check fails.
                btnDodajPochodneSzczegoly.Style["display"] = "none";
                btnDodajPochodne.Style["display"] = "block";

                if (Session["WSP_PU_ROW"] != null && Session["WSP_PU_POCHODNE"] != null && Session["S_POCHODNYCH_PLACY"] != null)
                {
                    Class.Wspolpraca.PrzedluzenieRow factaPrzedluzenie = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                    DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable dtpdch = (DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable)Session["WSP_PU_POCHODNE"];

                    if (String.IsNullOrWhiteSpace(ddlPochodnePlacy.SelectedValue))
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie wybrono rodzaju pochodnej.");
                        return;
                    }

                    // new Guid throws on a value that is not a Guid. That exception is caught by
                    // the outer handler at the end of the method.
                    List<DsPrzedluzenie.S_POCHODNYCH_PLACY_LISTRow> lslpdch = ((DsPrzedluzenie.S_POCHODNYCH_PLACY_LISTDataTable)Session["S_POCHODNYCH_PLACY"]).Where(x => x.ID_POCHODNEJ == new Guid(ddlPochodnePlacy.SelectedValue)).ToList();

                    if (lslpdch == null || lslpdch.Count != 1)
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie można określic danych ze słownika pochodnych.");
                        return;
                    }

                    if ((Guid)lslpdch[0]["ID_POCHODNEJ"] == Guid.Empty)
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie wybrano typu pochodnej.");
                        return;
                    }

                    // Upper-casing both sides makes the comparison case-insensitive. Guid.ToString
                    // yields lower case, while the list value may be in either case. Each
                    // dictionary type may appear at most once per extension.
                    List<DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow> vrls = dtpdch.Where(x => x.ID_POCHODNEJ_SLOWNIK.ToString().ToUpper() == ddlPochodnePlacy.SelectedValue.ToUpper()).ToList();

                    if (vrls != null && vrls.Count > 0)
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Taki typ pochodnej jest już dodany.");
                        return;
                    }

                    if (String.IsNullOrWhiteSpace(tbPochodneWartosc.Text))
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Wartość dodatkowego wynagrodzenia / pochodnej nie może być pusta.");
                        return;
                    }

                    decimal numWartosc;

                    try
                    {
                        // Both ',' and '.' are replaced with the current culture's decimal
                        // separator, so "12,50" and "12.50" both give 12.5. A value such as
                        // "1.234,50" ends up with two separators, fails to convert, and is
                        // reported as an invalid value.
                        numWartosc = Convert.ToDecimal(tbPochodneWartosc.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    }
                    catch (Exception ex)
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błędna wartość pochodnej: " + ex.Message);
                        return;
                    }

                    try
                    {
                        // Every added row gets a fresh ID_POCHODNEJ. This is the data key that
                        // removal later matches on, while ID_POCHODNEJ_SLOWNIK keeps the
                        // dictionary id used by the duplicate check.
                        DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow nrwPchd = dtpdch.NewAK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow();
                        nrwPchd.ID_POCHODNEJ = Guid.NewGuid();
                        nrwPchd.ID_POCHODNEJ_SLOWNIK = new Guid(ddlPochodnePlacy.SelectedValue);
                        nrwPchd.ID_PRZEDLUZENIA = factaPrzedluzenie.ID_PRZEDLUZENIA;
                        nrwPchd.NAZWA = lslpdch[0]["NAZWA"].ToString();
                        nrwPchd.KOD = lslpdch[0]["KOD"].ToString();
                        // Builds the display text, e.g. KOD "X1" and NAZWA "Premia" give "(X1)
                        // Premia". This text also appears in the delete confirmation prompt.
                        nrwPchd.KOD_NAZWA = "(" + lslpdch[0]["KOD"].ToString() + ") " + lslpdch[0]["NAZWA"].ToString();
                        nrwPchd.WARTOSC = numWartosc;
                        
                        // The row only exists in the session table; nothing is written to the
                        // database here.
                        dtpdch.Rows.Add(nrwPchd);
                        Session["WSP_PU_POCHODNE"] = dtpdch; //przypisanie zmienionych danych do zmiennej sesji wyswietlanej w gridview
                        OdswiezPochodnePlacy();
                    }
                    catch (Exception ex)
                    {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania pochodnej: " + ex.Message);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania pochodnej: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Cancelling restores the same button visibility as the add handler does, without touching
        /// the session table.
        /// </summary>
        protected void btnAnulujPochodneSzczegoly_Click(object sender, EventArgs e)
        {
            // anuluj
            btnDodajPochodneSzczegoly.Style["display"] = "none";
            btnDodajPochodne.Style["display"] = "block";
        }

        /// <summary>
        /// Computes two display flags by overwriting both ref arguments; their incoming values are
        /// ignored. Each flag is true when the stage itself enables it, or when the stage
        /// automatically moves to a next stage whose code matches a "T" flag on the row and whose
        /// matching *_KOLEJNEGO option is set. The two flags check different row flags: the PZ flag
        /// looks at KJ, AP and ZARZAD, and the ZA flag looks at KJ, AP and PZ.
        /// </summary>
        private void CzyMailePzZa(Class.Etap etap, Class.Wspolpraca.PrzedluzenieRow zr, ref bool mailePZPokaz, ref bool maileZAPokaz)
        {
            // Example: with MAILE_PZ false, AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO true, zr.KJ "T",
            // KOD_KOLEJNEGO "ZAT_KJ" and MAILE_PZ_KOLEJNEGO true, the second alternative holds and
            // mailePZPokaz becomes true.
            mailePZPokaz = etap.MAILE_PZ ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_PZ_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_PZ_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA" && etap.MAILE_PZ_KOLEJNEGO);

            maileZAPokaz = etap.MAILE_ZA ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_ZA_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_ZA_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ" && etap.MAILE_ZA_KOLEJNEGO);
        }

        /// <summary>
        /// Fills the print menus with one LinkButton per template returned by
        /// S_WZOROW_DOKUMENTOW_LIST for the company. It runs twice, once for each of two template
        /// codes. Clicks on these buttons go to Lb_Click. Because the buttons are created
        /// dynamically, they must be rebuilt with the same IDs before postback events are
        /// processed, or their Click will not fire.
        /// </summary>
        private void WzoryDokumentowMenu()
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd odczytu połączenia");
                return;
            }

            try
            {

                // A missing WSP_PU_ROW makes the next line throw. The catch at the end of the
                // method reports that as a menu error.
                Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                // With an empty ID_UMOWY no query runs and both menus stay empty.
                if (row.ID_UMOWY != Guid.Empty)
                {
                    // One command is reused for both lookups; only @P_KOD changes between them.
                    // The command gets its own new connection from the session connection string.
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    cmd.CommandText = "DBO.[S_WZOROW_DOKUMENTOW_LIST]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@P_KOD", SqlDbType.VarChar, 10);
                    cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

                    DataTable dt = new DataTable();
                    string strB = "";

                    //umowa o pracę
                    cmd.Parameters["@P_KOD"].Value = "UOPW";
                    // The same DataTable is reused, so it is cleared first. Otherwise the second
                    // lookup would add rows on top of the first.
                    dt.Rows.Clear();
                    DataMod.Data.GetTable(cmd, dt, ref strB);
                    // GetTable reports failure through strB rather than by throwing. A non-empty
                    // value stops the whole menu build.
                    if (strB != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strB);
                        return;
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The "hl" prefix is what Lb_Click removes with Substring(2) to get the
                        // template id back.
                        DodajElementButtonMenu(tableMenuPraca1, "", dt.Rows[i]["NAZWA"].ToString(), "hl" + dt.Rows[i]["ID_WZORU"].ToString());
                    }
                    //umowa o pracę

                    //umowa o prace tymczasową
                    cmd.Parameters["@P_KOD"].Value = "WUA";
                    // Clears the rows left over from the first lookup before the second one fills
                    // the table.
                    dt.Rows.Clear();
                    DataMod.Data.GetTable(cmd, dt, ref strB);
                    if (strB != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strB);
                        return;
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Templates from the second code go to the first menu when PRACA is "T",
                        // otherwise to the second menu when ZLECENIE is "T". When neither flag is
                        // "T" they are not added at all.
                        if (row.PRACA == "T")
                        {
                            DodajElementButtonMenu(tableMenuPraca1, "", dt.Rows[i]["NAZWA"].ToString(), "hl" + dt.Rows[i]["ID_WZORU"].ToString());
                        }
                        else if (row.ZLECENIE == "T")
                        {
                            DodajElementButtonMenu(tableMenuzlecenie1, "", dt.Rows[i]["NAZWA"].ToString(), "hl" + dt.Rows[i]["ID_WZORU"].ToString());
                        }
                    }
                    //umowa o prace tymczasową
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas dodawania elementów menu drukuj: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds one table row holding a plain HyperLink to the given URL. The hover colours are set
        /// in the browser. Unlike DodajElementButtonMenu, this causes no server event; it only
        /// navigates.
        /// </summary>
        private void DodajElementMenu(HtmlTable table, string link, string nazwa, string id)
        {
            HtmlTableCell tdDokumentWzor = new HtmlTableCell();
            tdDokumentWzor.Attributes["onmouseover"] = "this.style.backgroundColor='#EFEFEF'";
            tdDokumentWzor.Attributes["onmouseout"] = "this.style.backgroundColor='#FFFFFF'";
            tdDokumentWzor.Attributes["class"] = "komorkaMenuDrukuj";

            HyperLink hlDokumentWzor = new HyperLink();
            hlDokumentWzor.NavigateUrl = link;
            hlDokumentWzor.ID = id;
            hlDokumentWzor.Text = nazwa;
            hlDokumentWzor.Style["font-size"] = "8pt";
            tdDokumentWzor.Controls.Add(hlDokumentWzor);

            HtmlTableRow rowDokumentWzor = new HtmlTableRow();
            rowDokumentWzor.Cells.Add(tdDokumentWzor);
            table.Rows.Add(rowDokumentWzor);
        }

        /// <summary>
        /// Adds one table row holding a LinkButton and picks its Click handler by exact ID. Three
        /// fixed IDs get their own handlers, and every other ID, including the "hl" template IDs,
        /// goes to Lb_Click.
        /// </summary>
        private void DodajElementButtonMenu(HtmlTable table, string link, string nazwa, string id)
        {
            HtmlTableCell tdDokumentWzorB = new HtmlTableCell();
            tdDokumentWzorB.Attributes["onmouseover"] = "this.style.backgroundColor='#EFEFEF'";
            tdDokumentWzorB.Attributes["onmouseout"] = "this.style.backgroundColor='#FFFFFF'";
            tdDokumentWzorB.Attributes["class"] = "komorkaMenuDrukuj";

            LinkButton hlDokumentWzorB = new LinkButton();
            hlDokumentWzorB.ID = id;
            hlDokumentWzorB.Text = nazwa;
            hlDokumentWzorB.Style["font-size"] = "8pt";
            if (id == "ID_porozumienie_praca")
            {
                hlDokumentWzorB.Click += new EventHandler(BtnMenuPorozumieniePraca_Click);
            }
            else if (id == "ID_umowa_o_podnoszeniu_kwalifikacji")
            {
                hlDokumentWzorB.Click += new EventHandler(BtnMenuUmowaOPodnoszeniuKwalifikacji_Click);
            }
            else if (id == "ID_umowa_o_prace")
            {
                hlDokumentWzorB.Click += new EventHandler(BtnMenuUOP_Click);
            }
            else
            {
                hlDokumentWzorB.Click += new EventHandler(Lb_Click);
            }
            tdDokumentWzorB.Controls.Add(hlDokumentWzorB);

            HtmlTableRow rowDokumentWzorB = new HtmlTableRow();
            rowDokumentWzorB.Cells.Add(tdDokumentWzorB);
            table.Rows.Add(rowDokumentWzorB);
        }

        /// <summary>
        /// Returns the chosen template as a PDF attachment. It uses the web service when ZENDERIO_URL is
        /// configured and the local report otherwise.
        /// </summary>
        private void Lb_Click(object sender, EventArgs e)
        {
            // Without the extension row there is nothing to print. The message is written straight
            // into the response rather than to a label.
            if (Session["WSP_PU_ROW"] == null)
            {
                Response.Write(Wspolne.FormatJQueryError("Brak WSP_PU_ROW"));
                return;
            }

            Class.Wspolpraca.PrzedluzenieRow zr = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

            // Only a LinkButton sender is handled, because the template id is carried in its ID.
            if (sender != null && sender is System.Web.UI.WebControls.LinkButton)
            {
                LinkButton lb = (LinkButton)sender;

                // Stays null unless a PDF was actually produced. The download at the end is
                // skipped while it is null.
                byte[] bin = null;

                try
                {
                    // IDs shorter than 10 characters are refused before the prefix is stripped.
                    if (lb.ID == null || lb.ID.ToString() == "" || lb.ID.Length < 10)
                    {
                        Response.Write(Wspolne.FormatJQueryError("Nie przekazano ID_WZORU"));
                        return;
                    }

                    // Drops the two-character "hl" prefix added in WzoryDokumentowMenu. If the
                    // remainder is not a Guid, new Guid throws and the outer catch reports it.
                    string Id = lb.ID.Substring(2);

                    // Only the presence of the ZENDERIO_URL setting is checked; its value is not
                    // read here.
                    if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                    {
                        string sXml;

                        try
                        {
                            brineBex.WzorDokumentuParametry parametry = new brineBex.WzorDokumentuParametry();
                            parametry.IdUmowy = zr.ID_UMOWY_NEW;
                            parametry.IdWzoru = new Guid(Id);
                            parametry.ZamianaSpacjiIPolskichZnakow = true;

                            // The parameters are serialized to XML and sent to the service, which
                            // returns the PDF as a Base64 string.
                            sXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.WzorDokumentuParametry), parametry);
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                            return;
                        }

                        string strPdf;

                        try
                        {
                            strPdf = brineBex.Pobierz.PobierzPdfWs(sXml, "WzorDokumentuPdf", "www");
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                            return;
                        }

                        // A null or blank reply leaves bin null, so no file is sent and no error
                        // is shown.
                        if (strPdf != null && strPdf.Trim() != "")
                        {
                            try
                            {
                                // Decodes the Base64 reply into the raw PDF bytes.
                                bin = Convert.FromBase64String(strPdf);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pdf: " + ex.Message.ToString());
                                return;
                            }
                        }
                    }
                    else
                    {

                        // Local path: four stored-procedure commands fill the tables of a typed
                        // dataset, which is then rendered to PDF by RptWzorDokumentu.
                        try
                        {
                            string strError = "";

                            SqlCommand cmd = new SqlCommand();
                            cmd.CommandText = "dbo.[RAP_WZOR_DOKUMENTU]";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Connection = conn;
                            // Each command registers a return-value parameter, so the procedure's
                            // return code is available after execution.
                            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));

                            SqlCommand cmdDokMww = new SqlCommand();
                            cmdDokMww.CommandText = "dbo.[RAP_DOKUMENT_WWW]";
                            cmdDokMww.CommandType = CommandType.StoredProcedure;
                            cmdDokMww.Connection = conn;
                            cmdDokMww.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                            cmdDokMww.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));

                            SqlCommand cmdDok = new SqlCommand();
                            cmdDok.CommandText = "dbo.[RAP_DOKUMENT_UMOWA]";
                            cmdDok.CommandType = CommandType.StoredProcedure;
                            cmdDok.Connection = conn;
                            cmdDok.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                            cmdDok.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16));
                            cmdDok.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));

                            SqlCommand cmdDokKonfig = new SqlCommand();
                            cmdDokKonfig.CommandText = "dbo.[S_WZOROW_DOKUMENTOW_KONFIG_LIST]";
                            cmdDokKonfig.CommandType = CommandType.StoredProcedure;
                            cmdDokKonfig.Connection = conn;
                            cmdDokKonfig.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
                            cmdDokKonfig.Parameters.Add(new SqlParameter("@P_ID_TYPU", SqlDbType.UniqueIdentifier, 16));
                            cmdDokKonfig.Parameters.Add(new SqlParameter("@P_ID_WZORU", SqlDbType.UniqueIdentifier, 16));

                            cmd.Parameters.Add(new SqlParameter("@P_ID_WZORU", SqlDbType.UniqueIdentifier, 16));
                            cmd.Parameters["@P_ID_WZORU"].Value = new Guid(Id);
                            cmdDokMww.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                            cmdDokKonfig.Parameters["@P_ID_WZORU"].Value = new Guid(Id);
                            // A DBNull parameter is sent when the new contract id is empty. In
                            // that case the data comes from RAP_DOKUMENT_WWW instead of
                            // RAP_DOKUMENT_UMOWA.
                            if (zr.ID_UMOWY_NEW != Guid.Empty)
                            {
                                cmdDok.Parameters["@P_ID_UMOWY"].Value = zr.ID_UMOWY_NEW;
                            }
                            else
                            {
                                cmdDok.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                            }
                            cmdDok.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;

                            DsWzoryDokumentow prpk = new DsWzoryDokumentow();
                            // The tables of a newly created dataset are cleared before they are
                            // filled.
                            prpk.RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Clear();
                            prpk.RAP_DOKMENT_WWW.Rows.Clear();
                            prpk.RAP_DOKUMENT_UMOWA.Rows.Clear();
                            prpk.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows.Clear();

                            cmd.Connection = conn;
                            cmdDokMww.Connection = conn;

                            strError = "";
                            // Fills the template sections first. Each lookup checks strError and
                            // writes a message to the response, then returns on failure.
                            DataMod.Data.GetTable(cmd, prpk.RAP_WZOR_DOKUMENTU_SEKCJE, ref strError);
                            if (strError != "")
                            {
                                Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strError));
                                return;
                            }

                            // Only one of the two document sources is read: contract data when a
                            // new contract id exists, otherwise data for the company.
                            if (zr.ID_UMOWY_NEW != Guid.Empty)
                            {
                                DataMod.Data.GetTable(cmdDok, prpk.RAP_DOKUMENT_UMOWA, ref strError);
                                if (strError != "")
                                {
                                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKUMENT_UMOWA): " + strError));
                                    return;
                                }
                            }
                            else
                            {
                                DataMod.Data.GetTable(cmdDokMww, prpk.RAP_DOKMENT_WWW, ref strError);
                                if (strError != "")
                                {
                                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKMENT_WWW): " + strError));
                                    return;
                                }
                            }

                            DataMod.Data.GetTable(cmdDokKonfig, prpk.S_WZOROW_DOKUMENTOW_KONFIG_LIST, ref strError);
                            if (strError != "")
                            {
                                Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strError));
                                return;
                            }

                            // Runs on the filled dataset just before the report is built and
                            // passes it by ref, so the report sees the dataset as this call leaves
                            // it.
                            AdmZatrudnienieSzczegoly.UsunZnaczniki(ref prpk, zr.ID_UMOWY_NEW);

                            RptWzorDokumentu rpt = new RptWzorDokumentu();
                            rpt.DataSource = prpk;

                            // The report is exported into memory and copied to a byte array, and
                            // the stream is disposed when the using block ends.
                            using (MemoryStream ms = new MemoryStream())
                            {
                                rpt.ExportToPdf(ms);
                                bin = ms.ToArray();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Reports the full exception text but does not return. bin stays null
                            // unless the export had already finished, so normally no file is sent.
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia raportu: " + ex.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the inner handlers, such as a bad template id, and
                    // returns before anything is sent.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf wzoru dokumentu: " + ex.Message.ToString());
                    return;
                }

                // wyswietl pdf
                if (bin != null)
                {
                    try
                    {
                        // Clears any buffered page output and headers so the response holds only
                        // the PDF.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The link text becomes the download file name, so a template called
                        // "Aneks" downloads as "Aneks.pdf".
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + lb.Text + ".pdf");
                        // Content-Length is the exact size of the decoded or exported byte array.
                        Response.AppendHeader("Content-Length", bin.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bin);
                        // Ends the request at this point so no page markup is added after the PDF
                        // bytes.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf wzoru dokumentu: " + ex.Message.ToString());
                    }
                }
                // wyswietl pdf
            }
        }
    }
}
