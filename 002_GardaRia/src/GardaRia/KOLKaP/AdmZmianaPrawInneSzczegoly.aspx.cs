/*
 * Backs a web form for a request that changes one person's application rights and unit (MPZ)
 * rights. On first load it builds or reloads the request row in Session, fills the filter, the
 * schema dropdown and two checkbox grids, and sets which buttons work. Between this page, the list
 * page and other pages, state travels through the ZMIANA_PRAW_INNE_* session keys and through
 * ID_ZMIANY in view state. In each grid the first checkbox column is read as the old rights and
 * the second as the requested rights. Saving validates the form, copies it into Session and writes
 * the request and its checked rows as XML through stored procedures. Acceptance also merges the
 * requested applications, units and schema groups into the person's rights through SYNORIXMetody,
 * then marks the request accepted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ObslugaLDAP;
using GardaRia.DataMod;
using SYNORIX.Klient.WebService;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Globalization;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// The page keeps no data in fields between requests. Everything that must survive lives in
    /// Session (the request row, the action, the checked-id lists, the filter) or in ViewState
    /// (ID_ZMIANY). The designer-built commands are re-parameterised on each use.
    /// </summary>
    public class AdmZmianaPrawInneSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset whose AK_ZMIANA_PRAW_APLIKACJE_LIST and AK_ZMIANA_PRAW_MPZ_LIST tables are
        /// cleared and refilled on each first load. dvAplikacje and dvJednostki are views over
        /// these two tables.
        /// </summary>
        protected DsZmianaPraw dsZmianaPraw;
        protected System.Data.DataView dvAplikacje;
        /// <summary>
        /// Shared by every designer-built command. Page_Load replaces its design-time connection
        /// string with Session["CONNECTION_STRING"] when that key is set.
        /// OdswiezFunkcjeUzytkownika, UstawSchemat and the schema dropdown handler each open their
        /// own connection from the same session value instead.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.DataView dvJednostki;
        /// <summary>
        /// Like the other command fields, it gets its parameter list once in InitializeComponent,
        /// and callers only assign values. A value set in one method therefore stays on the object
        /// for later calls in the same request; AkceptacjaZP depends on this when it reuses this
        /// command after Zapisz.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdZmianaPrawInneBatch;
        protected System.Data.SqlClient.SqlCommand cmdStanowiskaSchematyUprawnienList;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawInneAplikacjeList;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawInneMpzStareBatch;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawInneAplikacjeStareBatch;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawInneAplikacjeBatch;
        protected System.Data.SqlClient.SqlCommand cmdStanowiskaAplikacjeWybraneList;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawInneMpzList;
        protected System.Data.SqlClient.SqlCommand cmdSSchematowUprawnienGrupyList;
        protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawInneMpzBatch;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbONazwisko;
        protected System.Web.UI.WebControls.TextBox tbOImie;
        protected System.Web.UI.WebControls.DropDownList ddlOStatus;
        protected System.Web.UI.WebControls.Button btnOdswiez;
        protected System.Web.UI.WebControls.Button btnAkceptujZP;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button btnZapisz;
        protected System.Web.UI.WebControls.Label lblStatus;
        protected System.Web.UI.WebControls.TextBox tbFirma;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbDataZmiany;
        protected System.Web.UI.WebControls.DropDownList ddlSchematUprawnien;
        protected System.Web.UI.WebControls.Label lblJednostki;
        /// <summary>
        /// Read by cell position throughout the page: Cells[0] holds the old-right checkbox,
        /// Cells[1] the requested-right checkbox and Cells[2] the application id as text. Only
        /// Item, AlternatingItem and SelectedItem rows are inspected, so header and footer rows are
        /// skipped.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dgAplikacje;
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// Read by position like dgAplikacje: Cells[0] holds the old-right checkbox, Cells[1] the
        /// requested one, Cells[2] the unit id and Cells[4] the unit code used for matching and in
        /// the XML.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dgJednostki;

        /// <summary>
        /// Without a connection string in Session the page writes Wspolne.noSession and stops
        /// loading. On first load it prepares the row for the AKCJA query value and then runs the
        /// refresh steps in a fixed order. On postback it only re-emits the schema description
        /// script.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The connection string must be set before any designer command runs, because conn
            // still holds the design-time value from InitializeComponent.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            String akcja = Request["AKCJA"];
            if (!IsPostBack)
            {
                // Each case sets the Zapisz button text and confirm prompt to match the action.
                // All cases except ODSWIEZ also store the action in Session, where Zapisz later
                // reads it to pick INSERT, UPDATE or DELETE.
                if (akcja != "")
                {
                    switch (akcja)
                    {
                        case "DODAJ":
                            // A new request gets its id up front, so the grids, the XML batches
                            // and the INSERT all share the same ID_ZMIANY. The copy in view state
                            // is what ZapiszDoSesji writes back into the row on save.
                            ViewState["ID_ZMIANY"] = System.Guid.NewGuid();
                            ZmianaPraw.ZmianaPrawInneRow row = new ZmianaPraw.ZmianaPrawInneRow();
                            row.ID_ZMIANY = (System.Guid)ViewState["ID_ZMIANY"];
                            // Firm name and id come from the logged-in session.
                            // Session["ID_FIRMY"] must hold a value that the Guid constructor can
                            // parse from its string form.
                            row.NAZWA_FIRMY = Session["NAZWA_FIRMY"].ToString();
                            row.ID_FIRMY = new System.Guid(Session["ID_FIRMY"].ToString());
                            // Each optional query value is copied only when it is present and
                            // non-empty, so a missing ID_KTH_ALT, IMIE, NAZWISKO, NAZWA_SKR or
                            // LOGIN leaves that field at the row's default.
                            if (Request["ID_KTH_ALT"] != "" && Request["ID_KTH_ALT"] != null)
                            {
                                row.ID_KTH_ALT = new System.Guid(Request["ID_KTH_ALT"].ToString());
                            }
                            if (Request["IMIE"] != "" && Request["IMIE"] != null)
                            {
                                row.IMIE = Request["IMIE"].ToString();
                            }
                            if (Request["NAZWISKO"] != "" && Request["NAZWISKO"] != null)
                            {
                                row.NAZWISKO = Request["NAZWISKO"].ToString();
                            }
                            if (Request["NAZWA_SKR"] != "" && Request["NAZWA_SKR"] != null)
                            {
                                row.NAZWA_SKR = Request["NAZWA_SKR"].ToString();
                            }
                            if (Request["LOGIN"] != "" && Request["LOGIN"] != null)
                            {
                                row.LOGIN = Request["LOGIN"].ToString();
                            }
                            //Sprawdzanie funkcji użytkownika, jeżeli ZP to upawnienia wyświetlane mają być inne
                            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje = OdswiezFunkcjeUzytkownika();
                            // Either function code, ZP or AU, sets the same flag. UstawPrzyciski
                            // later shows the save and accept buttons only when ZP is "T" and the
                            // request is not yet accepted. If the function query failed, the table
                            // is empty and the flag stays unset.
                            DataRow[] wyniki = funkcje.Select("KOD = 'ZP'");
                            if (wyniki != null && wyniki.Length > 0)
                            {
                                row.ZP = "T";
                            }
                            wyniki = funkcje.Select("KOD = 'AU'");
                            if (wyniki != null && wyniki.Length > 0)
                            {
                                row.ZP = "T";
                            }

                            // Formats today's date with a midnight time and parses it back through
                            // StringToDateTime, giving today at 00:00:00. UstawSchemat requires a
                            // date later than MinValue, and this date satisfies it.
                            row.DATA_ZMIANY = StringToDateTime(DateTime.Now.Date.ToString("yyyy-MM-dd 00:00:00"));
                            // The row goes into Session before the refresh methods below, since
                            // each of them reads it from there and does nothing useful without it.
                            Session["ZMIANA_PRAW_INNE_ROW"] = row;
                            btnZapisz.Text = "Zapisz";
                            // The confirm() result is returned from the client click handler, so
                            // cancelling the dialog stops the postback and btnZapisz_Click never
                            // runs.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ZMIANA_PRAW_INNE_AKCJA"] = akcja;
                            break;

                        case "ODSWIEZ":
                            if (Request["ID"] != "" && Request["ID"] != null)
                            {
                                string id = Request["ID"].ToString();
                            }
                            if (Request["KOD"] != "" && Request["KOD"] != null)
                            {
                                string kod = Request["KOD"].ToString();
                            }
                            if (Request["NAZWA"] != "" && Request["NAZWA"] != null)
                            {
                                string nazwa = Request["NAZWA"].ToString();
                            }
                            // ODSWIEZ keeps the row already in Session and leaves the stored
                            // action unchanged, so a save after this reload uses whatever action
                            // was stored earlier.
                            ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ZMIANA_PRAW_INNE_ROW"] = wiersz;
                            break;

                    
                        // EDYTUJ, USUN and PRZEGLADAJ create no row. They work on the row that
                        // another page already placed in Session["ZMIANA_PRAW_INNE_ROW"].
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ZMIANA_PRAW_INNE_AKCJA"] = akcja;
                            break;

                        case "USUN":
                            // Under USUN the same save button carries the delete: Zapisz sends
                            // DELETE and skips all grid and rights writes.
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            Session["ZMIANA_PRAW_INNE_AKCJA"] = akcja;
                            break;

                        case "PRZEGLADAJ":
                            Session["ZMIANA_PRAW_INNE_AKCJA"] = akcja;
                            break;
                    }
                }
                // Order matters. OdswiezStatus rebuilds the status list before UstawFiltr selects
                // the saved value in it. OdswiezSchematy fills the dropdown before UstawSchemat
                // picks a stored schema. The grids are loaded before the fixed-application check
                // reads PRAWO_NOWE.
                OdswiezStatus();
                UstawFiltr();
                PrzepiszZSesji();
                UstawPrzyciski();
                OdswiezSchematy();
                OdswiezAplikacje();
                // Only a new request looks up the schema already recorded for the person. An
                // edited request keeps the schema stored in its row.
                if (Request["AKCJA"] == "DODAJ")
                {
                    UstawSchemat();
                }

                bool czyPokazac = false;
                // Looks for one fixed application id in the loaded grid table. When that
                // application is requested (PRAWO_NOWE true), units are loaded without the MPZ
                // filter; otherwise OdswiezJednostki passes "T". The checkbox handler applies the
                // same rule on postback.
                DataRow []wiersze = dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Select("ID_APLIKACJI = 'ebab1a82-4be6-46e3-8e88-3cdc98892cd0'");
                if (wiersze.Length > 0 && (Boolean)(wiersze[0]["PRAWO_NOWE"]))
                {
                    czyPokazac = true;
                }
                OdswiezJednostki(czyPokazac);

                // Browse mode locks the whole form after it is filled. UstawPrzyciski may already
                // have locked it for rows that are accepted or not editable by this user.
                if (Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    UstawDoPrzegladaj();
                }
                // Acceptance asks for confirmation on the client, and returning false from the
                // dialog cancels the postback.
                btnAkceptujZP.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako zaakceptowany?');");
            }
            else
            {
                // Registered startup scripts belong to a single response, so PokazOpisSchematu is
                // written again on every postback or the schema description would stop updating.
                // The dropdown items are not rebuilt here.
                OdswiezSchematyPostback();
            }
        }

        /// <summary>
        /// Restores the last filter saved by ZapiszDoParametrow. The status is selected only when
        /// its value exists among the items, because setting SelectedValue to a missing value
        /// throws. A DBNull status, which means "no status", leaves the default selection.
        /// </summary>
        private void UstawFiltr()
        {
            if (!this.IsPostBack)
            {
                if (Session["ZMIANA_PRAW_INNE_PARAMETRY"] != null)
                {
                    ZmianaPraw.ZmianaPrawInneParametry parametry = (ZmianaPraw.ZmianaPrawInneParametry)Session["ZMIANA_PRAW_INNE_PARAMETRY"];
                    tbOImie.Text = parametry.IMIE;
                    tbONazwisko.Text = parametry.NAZWISKO;
                    if ((parametry.STATUS != DBNull.Value)
                        && (parametry.STATUS != null)
                        && (ddlOStatus.Items.FindByValue(parametry.STATUS.ToString()) != null))
                    {
                        ddlOStatus.SelectedValue = parametry.STATUS.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills the status filter with a placeholder ("0") and two status codes, then
        /// preselects AKC_ZP. UstawFiltr runs afterwards and may replace that default.
        /// </summary>
        private void OdswiezStatus()
        {
            ddlOStatus.Items.Clear();
            ListItem itemWybierz = new ListItem("-Wybierz status-", "0");
            ListItem itemWprowadzony = new ListItem("Wprowadzony", "WPR");
            ListItem itemZaakceptowany = new ListItem("Zaakceptowany", "AKC_ZP");

            ddlOStatus.Items.Add(itemWybierz);
            ddlOStatus.Items.Add(itemWprowadzony);
            ddlOStatus.Items.Add(itemZaakceptowany);

            ddlOStatus.SelectedValue = "AKC_ZP";

        }

        /// <summary>
        /// Drops the current request from Session so the list page starts clean, keeps the filter
        /// fields for it, and redirects. The true argument ends the current response at the
        /// redirect.
        /// </summary>
        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            Session.Remove("ZMIANA_PRAW_INNE_ROW");
            Session.Remove("ZMIANA_PRAW_INNE_AKCJA");
            ZapiszDoParametrow();
            Response.Redirect("AdmZmianaPrawInneLista.aspx?AKCJA=ODSWIEZ", true);
        }

        /// <summary>
        /// The placeholder value "0" is stored as DBNull.Value, meaning no status filter. Any other
        /// value is stored as the status code text.
        /// </summary>
        private void ZapiszDoParametrow()
        {
            ZmianaPraw.ZmianaPrawInneParametry parametry;
            if (ddlOStatus.SelectedValue == "0")
            {
                parametry = new ZmianaPraw.ZmianaPrawInneParametry(tbOImie.Text, tbONazwisko.Text, System.DBNull.Value);
            }
            else
            {
                parametry = new ZmianaPraw.ZmianaPrawInneParametry(tbOImie.Text, tbONazwisko.Text, ddlOStatus.SelectedValue);
            }
            Session["ZMIANA_PRAW_INNE_PARAMETRY"] = parametry;
        }

        /// <summary>
        /// Reads the logged-in user's function codes for the current firm through its own
        /// connection. On failure it shows the error and still returns the table, which may then be
        /// empty, so callers looking for codes find none.
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcje = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
            SqlCommand cmdFunkcjeUzytkownikaList = new SqlCommand();
            cmdFunkcjeUzytkownikaList.CommandType = CommandType.StoredProcedure;
            cmdFunkcjeUzytkownikaList.CommandText = @"dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]";
            cmdFunkcjeUzytkownikaList.Parameters.Add("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier);
            cmdFunkcjeUzytkownikaList.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
            cmdFunkcjeUzytkownikaList.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdFunkcjeUzytkownikaList.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            cmdFunkcjeUzytkownikaList.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string blad = "";

            if (!Data.GetTable(cmdFunkcjeUzytkownikaList, funkcje, ref blad))
            {
                lblError.Text = Wspolne.FormatError("Błąd odczytu funkcji użytkownika: "+blad);
            }

            return funkcje;
        }

        /// <summary>
        /// Fills the schema dropdown, starting with a placeholder whose value is Guid.Empty, then
        /// adds the active schemas for the firm. It also builds a client function that shows the
        /// description of the selected schema in lblSchematOpis. Without a request row in Session
        /// it only shows an error.
        /// </summary>
        private void OdswiezSchematy()
        {
            string blad = "";
            if (Session["ZMIANA_PRAW_INNE_ROW"] == null)
            {
                blad = "Brak parametru ZMIANA_PRAW_INNE_ROW zapis nie będzie możliwy.";
            }
            else
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                System.Data.DataTable schematy = new System.Data.DataTable();

                // Session["ID_FIRMY"] is unboxed straight to Guid here, unlike elsewhere where it
                // goes through ToString, so it must already be stored as a Guid.
                cmdStanowiskaSchematyUprawnienList.Parameters["@P_ID_FIRMY"].Value = (System.Guid)Session["ID_FIRMY"];
                cmdStanowiskaSchematyUprawnienList.Parameters["@P_AKTYWNE"].Value = "T";

                if (!Data.GetTable(cmdStanowiskaSchematyUprawnienList, schematy, ref blad))
                {
                    lblError.Text = Wspolne.FormatError(blad);
                    return;
                }

                String funkcjaJSSchemat = "";
                ddlSchematUprawnien.Items.Add(new ListItem("-Wybierz schemat-", System.Guid.Empty.ToString()));
                // The generated function is one chain of if-statements, one per option, each
                // comparing the upper-cased dropdown value with an upper-cased id. The placeholder
                // branch clears the description.
                funkcjaJSSchemat = funkcjaJSSchemat + " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + System.Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

                if (schematy.Rows.Count > 0)
                {
                    for (int i = 0; i < schematy.Rows.Count; i++)
                    {
                        ddlSchematUprawnien.Items.Add(new ListItem(schematy.Rows[i]["NAZWA"].ToString(), schematy.Rows[i]["ID_SCHEMATU"].ToString()));

                        // The description is HTML-encoded first so its text shows literally. Only
                        // then are line breaks turned into <br /> (\r dropped), so the tags stay
                        // real markup. The result is JavaScript-string-encoded so quotes cannot
                        // end the single-quoted literal. Example: A&B with CRLF then C becomes
                        // A&amp;B<br />C inside the script.
                        funkcjaJSSchemat = funkcjaJSSchemat + " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + schematy.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(schematy.Rows[i]["OPIS"].ToString()).Replace("\n", "<br />").Replace("\r", "")) + "';} ";
                    }
                }
                // With exactly two schemas, index 1 selects the first returned schema, since index
                // 0 is the placeholder. The stored-schema check right after can still change the
                // selection.
                if (schematy.Rows.Count == 2)
                {
                    ddlSchematUprawnien.SelectedIndex = 1;
                }
                // The row's own schema wins. When the dropdown lacks it (for instance a schema not
                // in the current list), it is added as an extra item under the row's stored name
                // and then selected, so an existing request always shows its schema.
                if (Data.DdlZawieraWartosc(ddlSchematUprawnien, wiersz.ID_SCHEMATU))
                {
                    ddlSchematUprawnien.SelectedValue = wiersz.ID_SCHEMATU.ToString();
                }
                else
                {
                    ddlSchematUprawnien.Items.Add(new ListItem(wiersz.NAZWA_SCHEMATU, wiersz.ID_SCHEMATU.ToString()));
                    ddlSchematUprawnien.SelectedValue = wiersz.ID_SCHEMATU.ToString();
                }

                // The branches are wrapped in a PokazOpisSchematu function and registered once per
                // response under that key.
                funkcjaJSSchemat = "<script language=JavaScript> function PokazOpisSchematu() {"
                      + funkcjaJSSchemat + "}</script>";

                System.Type cstype = this.GetType();

                if (!ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
                {
                    ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", funkcjaJSSchemat);
                }
            }
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError(blad);
            }
        }


        /// <summary>
        /// Postback twin of OdswiezSchematy. It runs the same query and rebuilds the same
        /// description script, but adds no items and changes no selection.
        /// </summary>
        private void OdswiezSchematyPostback()
        {
            string blad = "";
            if (Session["ZMIANA_PRAW_INNE_ROW"] == null)
            {
                blad = "Brak parametru ZMIANA_PRAW_INNE_ROW zapis nie będzie możliwy.";
            }
            else
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                System.Data.DataTable schematy = new System.Data.DataTable();

                cmdStanowiskaSchematyUprawnienList.Parameters["@P_ID_FIRMY"].Value = (System.Guid)Session["ID_FIRMY"];
                cmdStanowiskaSchematyUprawnienList.Parameters["@P_AKTYWNE"].Value = "T";

                if (!Data.GetTable(cmdStanowiskaSchematyUprawnienList, schematy, ref blad))
                {
                    lblError.Text = Wspolne.FormatError(blad);
                    return;
                }

                String funkcjaJSSchemat = "";
                funkcjaJSSchemat = funkcjaJSSchemat + " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + System.Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

                if (schematy.Rows.Count > 0)
                {
                    for (int i = 0; i < schematy.Rows.Count; i++)
                    {
                        funkcjaJSSchemat = funkcjaJSSchemat + " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + schematy.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(schematy.Rows[i]["OPIS"].ToString()).Replace("\n", "<br />").Replace("\r", "")) + "';} ";
                    }
                }

                funkcjaJSSchemat = "<script language=JavaScript> function PokazOpisSchematu() {"
                      + funkcjaJSSchemat + "}</script>";

                System.Type cstype = this.GetType();

                if (!ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
                {
                    ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", funkcjaJSSchemat);
                }
            }
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError(blad);
            }
        }

        /// <summary>
        /// For a new request with a known person (ID_KTH_ALT) and a change date, asks
        /// KONTRAHENCI_SCHEMAT_LIST which schema applies to the person on that date. The returned
        /// id is selected only when the dropdown already contains it, so it must run after
        /// OdswiezSchematy.
        /// </summary>
        private void UstawSchemat()
        {
            if (Session["ZMIANA_PRAW_INNE_ROW"] != null)
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                if (wiersz.ID_KTH_ALT != System.Guid.Empty && wiersz.DATA_ZMIANY > DateTime.MinValue)
                {
                     SqlCommand cmdSchemat = new SqlCommand();
                     cmdSchemat.CommandText = "dbo.KONTRAHENCI_SCHEMAT_LIST";
                     cmdSchemat.CommandType = CommandType.StoredProcedure;
                     cmdSchemat.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());

                     cmdSchemat.Parameters.Add("@P_DATA",System.Data.SqlDbType.DateTime);
                     cmdSchemat.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
                     cmdSchemat.Parameters.Add("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier);
                     cmdSchemat.Parameters.Add("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier);
                     // @P_ID_SCHEMATU is an output parameter. After execution it holds the stored
                     // schema id, or DBNull when none was found, and a DBNull result leaves the
                     // selection alone.
                     cmdSchemat.Parameters["@P_ID_SCHEMATU"].Direction = ParameterDirection.Output;

                     cmdSchemat.Parameters["@P_DATA"].Value = wiersz.DATA_ZMIANY;
                     cmdSchemat.Parameters["@P_ID_FIRMY"].Value = System.Web.HttpContext.Current.Session["ID_FIRMY"];
                     cmdSchemat.Parameters["@P_ID_KTH_ALT"].Value = wiersz.ID_KTH_ALT;
                     string blad = "";
                     if (!Data.WykonajCommand(cmdSchemat, ref blad))
                     {
                         lblError.Text = Wspolne.FormatError("Błąd podczas odczytu zapamietanego schematu: "+blad);
                         return;
                     }
                     if (cmdSchemat.Parameters["@P_ID_SCHEMATU"].Value != null && cmdSchemat.Parameters["@P_ID_SCHEMATU"].Value != System.DBNull.Value && Data.DdlZawieraWartosc(ddlSchematUprawnien, cmdSchemat.Parameters["@P_ID_SCHEMATU"].Value))
                     {
                         ddlSchematUprawnien.SelectedValue = cmdSchemat.Parameters["@P_ID_SCHEMATU"].Value.ToString();
                     }
                    
                }
            }
        }

        /// <summary>
        /// Creates the dataset, both views, the shared connection and every designer command with
        /// its stored procedure and typed parameters. Callers later set parameter values by name,
        /// so a renamed parameter here must be renamed at each call site too.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsZmianaPraw = new GardaRia.KOLKaP.DsZmianaPraw();
            this.dvAplikacje = new System.Data.DataView();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dvJednostki = new System.Data.DataView();
            this.cmdZmianaPrawInneBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdStanowiskaSchematyUprawnienList = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZmianaPrawInneAplikacjeList = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZmianaPrawInneMpzStareBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZmianaPrawInneAplikacjeStareBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZmianaPrawInneAplikacjeBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdStanowiskaAplikacjeWybraneList = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZmianaPrawInneMpzList = new System.Data.SqlClient.SqlCommand();
            this.cmdSSchematowUprawnienGrupyList = new System.Data.SqlClient.SqlCommand();
            this.cmdAkZmianaPrawInneMpzBatch = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAplikacje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvJednostki)).BeginInit();
            // 
            // dsZmianaPraw
            // 
            this.dsZmianaPraw.DataSetName = "DsZmianaPraw";
            this.dsZmianaPraw.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvAplikacje
            // 
            this.dvAplikacje.Table = this.dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST;
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;pers" +
    "ist security info=False;initial catalog=KOLKaP_TEST";
            // 
            // dvJednostki
            // 
            this.dvJednostki.Table = this.dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST;
            // 
            // cmdZmianaPrawInneBatch
            // 
            this.cmdZmianaPrawInneBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_BATCH]";
            this.cmdZmianaPrawInneBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdZmianaPrawInneBatch.Connection = this.conn;
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 50));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 50));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA_SKR", System.Data.SqlDbType.VarChar, 255));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGIN", System.Data.SqlDbType.VarChar, 255));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZMIANY", System.Data.SqlDbType.DateTime));
            this.cmdZmianaPrawInneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            // 
            // cmdStanowiskaSchematyUprawnienList
            // 
            this.cmdStanowiskaSchematyUprawnienList.CommandText = "dbo.[STANOWISKA_SCHEMATY_UPRAWNIEN_BRAK_LIST]";
            this.cmdStanowiskaSchematyUprawnienList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdStanowiskaSchematyUprawnienList.Connection = this.conn;
            this.cmdStanowiskaSchematyUprawnienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdStanowiskaSchematyUprawnienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdStanowiskaSchematyUprawnienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
            // 
            // cmdAkZmianaPrawInneAplikacjeList
            // 
            this.cmdAkZmianaPrawInneAplikacjeList.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_APLIKACJE_LIST]";
            this.cmdAkZmianaPrawInneAplikacjeList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaPrawInneAplikacjeList.Connection = this.conn;
            this.cmdAkZmianaPrawInneAplikacjeList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaPrawInneAplikacjeList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneAplikacjeList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdAkZmianaPrawInneMpzStareBatch
            // 
            this.cmdAkZmianaPrawInneMpzStareBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_MPZ_STARE_BATCH]";
            this.cmdAkZmianaPrawInneMpzStareBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaPrawInneMpzStareBatch.Connection = this.conn;
            this.cmdAkZmianaPrawInneMpzStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaPrawInneMpzStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneMpzStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ_XML", System.Data.SqlDbType.Text));
            // 
            // cmdAkZmianaPrawInneAplikacjeStareBatch
            // 
            this.cmdAkZmianaPrawInneAplikacjeStareBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_APLIKACJE_STARE_BATCH]";
            this.cmdAkZmianaPrawInneAplikacjeStareBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaPrawInneAplikacjeStareBatch.Connection = this.conn;
            this.cmdAkZmianaPrawInneAplikacjeStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaPrawInneAplikacjeStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneAplikacjeStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_APLIKACJE_XML", System.Data.SqlDbType.Text));
            // 
            // cmdAkZmianaPrawInneAplikacjeBatch
            // 
            this.cmdAkZmianaPrawInneAplikacjeBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_APLIKACJE_BATCH]";
            this.cmdAkZmianaPrawInneAplikacjeBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaPrawInneAplikacjeBatch.Connection = this.conn;
            this.cmdAkZmianaPrawInneAplikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaPrawInneAplikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneAplikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_APLIKACJE_XML", System.Data.SqlDbType.Text));
            // 
            // cmdStanowiskaAplikacjeWybraneList
            // 
            this.cmdStanowiskaAplikacjeWybraneList.CommandText = "dbo.[STANOWISKA_APLIKACJE_WYBRANE_LIST]";
            this.cmdStanowiskaAplikacjeWybraneList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdStanowiskaAplikacjeWybraneList.Connection = this.conn;
            this.cmdStanowiskaAplikacjeWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdStanowiskaAplikacjeWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdAkZmianaPrawInneMpzList
            // 
            this.cmdAkZmianaPrawInneMpzList.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_MPZ_LIST]";
            this.cmdAkZmianaPrawInneMpzList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaPrawInneMpzList.Connection = this.conn;
            this.cmdAkZmianaPrawInneMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaPrawInneMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdAkZmianaPrawInneMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ", System.Data.SqlDbType.VarChar, 1));
            this.cmdAkZmianaPrawInneMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FUNKCJA", System.Data.SqlDbType.VarChar, 20));
            // 
            // cmdSSchematowUprawnienGrupyList
            // 
            this.cmdSSchematowUprawnienGrupyList.CommandText = "dbo.[S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST]";
            this.cmdSSchematowUprawnienGrupyList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSSchematowUprawnienGrupyList.Connection = this.conn;
            this.cmdSSchematowUprawnienGrupyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSSchematowUprawnienGrupyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdAkZmianaPrawInneMpzBatch
            // 
            this.cmdAkZmianaPrawInneMpzBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_MPZ_BATCH]";
            this.cmdAkZmianaPrawInneMpzBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkZmianaPrawInneMpzBatch.Connection = this.conn;
            this.cmdAkZmianaPrawInneMpzBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkZmianaPrawInneMpzBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkZmianaPrawInneMpzBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ_XML", System.Data.SqlDbType.Text));
            ((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAplikacje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvJednostki)).EndInit();

        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Runs after InitializeComponent so the commands and dataset exist before Page_Load
            // and the control event handlers use them.
            base.OnInit(e);
        }

        /// <summary>
        /// Saves the form into Session first so the position page can read the current selections.
        /// It redirects there, passing this page as the return target, only when a request row
        /// exists.
        /// </summary>
        private void btnStanowisko_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (Session["ZMIANA_PRAW_INNE_ROW"] != null)
            {
                Response.Redirect("AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmZmianaPrawInneSzczegoly.aspx", true);
            }

        }

        /// <summary>
        /// Selecting a schema resets the requested-rights checkboxes: each row first copies its
        /// old-right state, then any application listed for the schema is checked too. Example: A
        /// has an old right, B does not, and the schema lists B, so both A and B end up requested.
        /// If the schema query returns no rows, the grid is left as it is.
        /// </summary>
        protected void ddlSchematUprawnien_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ddlSchematUprawnien.SelectedValue != null && ddlSchematUprawnien.SelectedValue != "")
            {
                DataTable apl = new DataTable();
                // ID_PROGRAMU is the column the matching loop reads, so the table is created with
                // it before being filled.
                DataColumn dcIdAplikacji = new DataColumn("ID_PROGRAMU");
                apl.Columns.Add(dcIdAplikacji);

                try
                {
                    SqlCommand cmdAplikacjeDlaSchematu = new SqlCommand();
                    cmdAplikacjeDlaSchematu.CommandText = "dbo.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST";
                    cmdAplikacjeDlaSchematu.CommandType = CommandType.StoredProcedure;
                    cmdAplikacjeDlaSchematu.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());

                    cmdAplikacjeDlaSchematu.Parameters.Add("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier);

                    // The dropdown value is parsed as a Guid. The placeholder parses to
                    // Guid.Empty, and a malformed value throws into the catch below, which shows
                    // the error and leaves the grid unchanged.
                    cmdAplikacjeDlaSchematu.Parameters["@P_ID_SCHEMATU"].Value = new System.Guid(ddlSchematUprawnien.SelectedValue);
                    string blad = "";

                    // The return value is not used. A failure is detected through a non-empty blad
                    // instead, which stops the method before any checkbox changes.
                    Data.GetTable(cmdAplikacjeDlaSchematu, apl, ref blad);
                    if (blad != "")
                    {
                         lblError.Text = Wspolne.FormatError("Błąd podczas odczytu aplikacji dla schematu: "+blad);
                         return;
                    } 

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytywania aplikacji dla schematu: "+ex.ToString());
                    return;
                }

                try
                {
                    if (apl.Rows.Count > 0)
                    {

                        for (int i = 0; i < dgAplikacje.Items.Count; i++)
                        {
                            if (dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem ||
                                    dgAplikacje.Items[i].ItemType == ListItemType.Item ||
                                    dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem
                                   )
                            {

                                bool dodawanie = false;
                                if (dgAplikacje.Items[i].Cells[0] != null && dgAplikacje.Items[i].Cells[0].Controls[1] != null && dgAplikacje.Items[i].Cells[0].Controls[1] is CheckBox)
                                {
                                    dodawanie = (dgAplikacje.Items[i].Cells[0].Controls[1] as CheckBox).Checked;
                                }
                                if (dgAplikacje.Items[i].Cells[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] is CheckBox)
                                {
                                    (dgAplikacje.Items[i].Cells[1].Controls[1] as CheckBox).Checked = dodawanie;

                                    for (int j = 0; j < apl.Rows.Count; j++)
                                    {
                                        // Ids are compared as upper-case text, so a difference in
                                        // letter case between the grid cell and the schema's
                                        // program id does not prevent a match.
                                        if (dgAplikacje.Items[i].Cells[2].Text.ToUpper() == apl.Rows[j]["ID_PROGRAMU"].ToString().ToUpper())
                                        {
                                            (dgAplikacje.Items[i].Cells[1].Controls[1] as CheckBox).Checked = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas ustawiania aplikacji dla schematu: "+ex.ToString());
                }
            }
         
        }




        /// <summary>
        /// Reloads the application list for the request (DBNull id when the row has an empty id)
        /// and the firm, then binds dgAplikacje. Before acceptance, PRAWO_STARE is set from the
        /// person's rights in SYNORIXMetody. For a request not yet entered, PRAWO_NOWE starts as a
        /// copy of PRAWO_STARE.
        /// </summary>
        private void OdswiezAplikacje()
        {
            string blad = "";
            if (Session["ZMIANA_PRAW_INNE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZMIANA_PRAW_INNE_ROW zapis nie będzie możliwy.");
                return;
            }
            ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
            if (wiersz.ID_ZMIANY != System.Guid.Empty)
            {
                cmdAkZmianaPrawInneAplikacjeList.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
            }
            else
            {
                cmdAkZmianaPrawInneAplikacjeList.Parameters["@P_ID_ZMIANY"].Value = System.DBNull.Value;
            }
            cmdAkZmianaPrawInneAplikacjeList.Parameters["@P_ID_FIRMY"].Value = new System.Guid(Session["ID_FIRMY"].ToString());
            // The table is cleared before the reload, so any PRAWO_NOWE marks set earlier in this
            // request are replaced by the fresh query results.
            dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Clear();

            if (!GardaRia.DataMod.Data.GetTable(cmdAkZmianaPrawInneAplikacjeList, dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST, ref blad))
            {
                lblError.Text = Wspolne.FormatError(blad);
                return;
            }
            // A DATA_AKCEPTACJI_ZP at MinValue means the request is not accepted, so the old
            // rights are taken live from the web service. After acceptance the stored values are
            // kept as loaded.
            if (wiersz.DATA_AKCEPTACJI_ZP <= System.DateTime.MinValue)
            {
                //Nie akceptowane przez ZP - odznaczam na podstawie prawa w SYNORIX
                ListaPrawDoAplikacji prawaAplikacji = new ListaPrawDoAplikacji();
                if (SYNORIXMetody.AplikacjaPracownikPobierz(ref prawaAplikacji, wiersz.ID_KTH_ALT.ToString(), ref blad))
                {
                    for (int i = 0; i < prawaAplikacji.Count; i++)
                    {
                        System.DateTime dataOd = System.DateTime.MinValue;
                        System.DateTime dataDo = System.DateTime.MinValue;
                        // An empty or unparsable DataOd or DataDo stays at MinValue. An empty
                        // start counts as already started, and an empty end as open-ended.
                        if (prawaAplikacji[i].DataOd != "")
                        {
                            try
                            {
                                dataOd = StringToDateTime(prawaAplikacji[i].DataOd);
                            }
                            catch { }
                        }
                        if (prawaAplikacji[i].DataDo != "")
                        {
                            try
                            {
                                dataDo = StringToDateTime(prawaAplikacji[i].DataDo);
                            }
                            catch { }
                        }
                        // A right counts only when it is active now: it started at or before now,
                        // and it either has no end or ends at or after now. Example: a right with
                        // a past start and an empty DataDo is active, and one whose DataDo is in
                        // the past is not.
                        if (dataOd <= System.DateTime.Now && ((dataDo != System.DateTime.MinValue && dataDo >= System.DateTime.Now) || dataDo == System.DateTime.MinValue))
                        {
                            for (int j = 0; j < dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows.Count; j++)
                            {
                                // Matching is exact string equality between the row's ID_APLIKACJI
                                // text and the service's IuAplikacji, so letter case must agree.
                                if (dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[j]["ID_APLIKACJI"].ToString() == prawaAplikacji[i].IuAplikacji)
                                {
                                    dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[j]["PRAWO_STARE"] = 1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatError(blad);
                    return;
                }
            }
            // A DATA_WPROWADZENIA at MinValue marks a request not yet entered, so its requested
            // rights start equal to the current ones and the user edits from there.
            if (wiersz.DATA_WPROWADZENIA <= System.DateTime.MinValue)
            {
                //Nowy wniosek dodany aplikacje bez zmian
                for (int j = 0; j < dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows.Count; j++)
                {
                    dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[j]["PRAWO_NOWE"] = dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[j]["PRAWO_STARE"];
                }
            }
            dgAplikacje.DataBind();
        }

        /// <summary>
        /// Parses only the exact pattern yyyy-MM-dd HH:mm:ss in the invariant culture and returns
        /// DateTime.MinValue on any failure, including null or a date without a time part. It never
        /// throws, and callers treat MinValue as "no date".
        /// </summary>
        private DateTime StringToDateTime(string tekst)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            System.DateTime result = System.DateTime.MinValue;

            try
            {
                result = DateTime.ParseExact(tekst, "yyyy-MM-dd HH:mm:ss", ci);
            }
            catch { }

            return result;
        }

        private void OdswiezJednostki(bool kolkap)
        {
            string blad = "";
            if (Session["ZMIANA_PRAW_INNE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZMIANA_PRAW_INNE_ROW zapis nie będzie możliwy.");
                return;
            }
            ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
            if (wiersz.ID_ZMIANY != System.Guid.Empty)
            {
                cmdAkZmianaPrawInneMpzList.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
            }
            else
            {
                cmdAkZmianaPrawInneMpzList.Parameters["@P_ID_ZMIANY"].Value = System.DBNull.Value;
            }
            cmdAkZmianaPrawInneMpzList.Parameters["@P_ID_FIRMY"].Value = new System.Guid(Session["ID_FIRMY"].ToString());
            // @P_AKTYWNE is always DBNull here, so the activity flag never narrows the unit list.
            cmdAkZmianaPrawInneMpzList.Parameters["@P_AKTYWNE"].Value = System.DBNull.Value;
            if (kolkap)
            {
                cmdAkZmianaPrawInneMpzList.Parameters["@P_MPZ"].Value = System.DBNull.Value;
            }
            else
            {
                cmdAkZmianaPrawInneMpzList.Parameters["@P_MPZ"].Value = "T";
            }
            cmdAkZmianaPrawInneMpzList.Parameters["@P_FUNKCJA"].Value = "AU";
            dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Clear();

            if (!GardaRia.DataMod.Data.GetTable(cmdAkZmianaPrawInneMpzList, dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST, ref blad))
            {
                lblError.Text = Wspolne.FormatError(blad);
                return;
            }
            if (wiersz.DATA_AKCEPTACJI_ZP <= System.DateTime.MinValue)
            {
                //Nie akceptowane przez ZP - odznaczam na podstawie prawa w SYNORIX
                ListaPrawMpz prawaMpz = new ListaPrawMpz();
                if (SYNORIXMetody.MpzPrawaPobierz(ref prawaMpz, wiersz.ID_KTH_ALT.ToString(), ref blad))
                {
                    for (int i = 0; i < prawaMpz.Count; i++)
                    {
                        System.DateTime dataOd = System.DateTime.MinValue;
                        System.DateTime dataDo = System.DateTime.MinValue;
                        if (prawaMpz[i].DataOd != "")
                        {
                            try
                            {
                                dataOd = StringToDateTime(prawaMpz[i].DataOd);
                            }
                            catch { }
                        }
                        if (prawaMpz[i].DataDo != "")
                        {
                            try
                            {
                                dataDo = StringToDateTime(prawaMpz[i].DataDo);
                            }
                            catch { }
                        }
                        // Uses the same active-now test as the application rights: started at or
                        // before now, and no end or an end at or after now.
                        if (dataOd <= System.DateTime.Now && ((dataDo != System.DateTime.MinValue && dataDo >= System.DateTime.Now) || dataDo == System.DateTime.MinValue))
                        {
                            for (int j = 0; j < dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows.Count; j++)
                            {
                                if (dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[j]["KOD_UZYJ"].ToString() == prawaMpz[i].Mpz)
                                {
                                    dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[j]["PRAWO_STARE"] = 1;
                                }

                            }
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatError(blad);
                    return;
                }
            }
            if (wiersz.DATA_WPROWADZENIA <= System.DateTime.MinValue)
            {
                //Nowy wniosek dodany aplikacje bez zmian
                for (int j = 0; j < dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows.Count; j++)
                {
                    dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[j]["PRAWO_NOWE"] = dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[j]["PRAWO_STARE"];
                }
            }
            dgJednostki.DataBind();
        }

        /// <summary>
        /// Attached to the application checkboxes. Only the row whose id cell equals the fixed
        /// application id reloads the unit list, passing that checkbox's state as the kolkap flag.
        /// The reload clears unit checkboxes already ticked on the page.
        /// </summary>
        public void AdmZmianaPrawInneSzczegoly_CheckedChanged(Object sender, System.EventArgs e)
        {
            // The sender's parent cell and that cell's parent grid item are cast directly. A
            // checkbox wired to this handler outside a DataGrid row would fail here.
            if ((((sender as CheckBox).Parent as TableCell).Parent as DataGridItem).Cells[2].Text == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0")
            {
                OdswiezJednostki((sender as CheckBox).Checked);
            }
        }

        /// <summary>
        /// Copies the session row into the form and the view state id. It then marks PRAWO_NOWE for
        /// every application id and unit code saved by ZapiszDoSesji (the SortedList keys) and
        /// rebinds the affected grid.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZMIANA_PRAW_INNE_ROW"] != null)
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = new ZmianaPraw.ZmianaPrawInneRow();
                wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                ViewState["ID_ZMIANY"] = wiersz.ID_ZMIANY;
                tbImie.Text = wiersz.IMIE;
                tbNazwisko.Text = wiersz.NAZWISKO;
                tbFirma.Text = wiersz.NAZWA_FIRMY;
                if (wiersz.DATA_ZMIANY != DateTime.MinValue)
                {
                    // The date is shown as yyyy-MM-dd, and PoprawneDane and ZapiszDoSesji parse it
                    // back with Convert.ToDateTime.
                    tbDataZmiany.Text = wiersz.DATA_ZMIANY.ToString("yyyy-MM-dd");
                }
                lblStatus.Text = wiersz.STATUS;
                // The schema is selected before OdswiezSchematy adds the dropdown items, and
                // OdswiezSchematy then sets the selection again from the row.
                ddlSchematUprawnien.SelectedValue = wiersz.ID_SCHEMATU.ToString();
            }

            if (Session["ZMIANA_PRAW_INNE_APLIKACJE"] != null)
            {
                for (int i = 0; i < (Session["ZMIANA_PRAW_INNE_APLIKACJE"] as SortedList).Count; i++)
                {
                    for (int j = 0; j < dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows.Count; j++)
                    {
                        // Application ids are matched as exact text, and unit codes below as exact
                        // KOD_UZYJ text, so letter case must match the saved keys.
                        if (dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[j]["ID_APLIKACJI"].ToString() == (Session["ZMIANA_PRAW_INNE_APLIKACJE"] as SortedList).GetKey(i).ToString())
                        {
                            dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[j]["PRAWO_NOWE"] = 1;
                        }
                    }
                }
                dgAplikacje.DataBind();
            }

            if (Session["ZMIANA_PRAW_INNE_JEDNOSTKI"] != null)
            {
                for (int i = 0; i < (Session["ZMIANA_PRAW_INNE_JEDNOSTKI"] as SortedList).Count; i++)
                {
                    for (int j = 0; j < dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows.Count; j++)
                    {
                        if (dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[j]["KOD_UZYJ"].ToString() == (Session["ZMIANA_PRAW_INNE_JEDNOSTKI"] as SortedList).GetKey(i).ToString())
                        {
                            dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[j]["PRAWO_NOWE"] = 1;
                        }
                    }
                }
                dgJednostki.DataBind();
            }
        }

        /// <summary>
        /// Copies the form back into the session row: the id from view state, the schema and the
        /// change date (a bad date keeps the old value). The ids of checked requested-right rows go
        /// into SortedLists under ZMIANA_PRAW_INNE_APLIKACJE and ZMIANA_PRAW_INNE_JEDNOSTKI.
        /// </summary>
        private void ZapiszDoSesji()
        {
            ZmianaPraw.ZmianaPrawInneRow wiersz = new ZmianaPraw.ZmianaPrawInneRow();
            if (Session["ZMIANA_PRAW_INNE_ROW"] != null)
            {
                wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
            }

            wiersz.ID_ZMIANY = new System.Guid(ViewState["ID_ZMIANY"].ToString());
            if (ddlSchematUprawnien.SelectedValue != null && ddlSchematUprawnien.SelectedValue != "")
            {
                wiersz.ID_SCHEMATU = new System.Guid(ddlSchematUprawnien.SelectedValue);
            }
            if (tbDataZmiany.Text != "")
            {
                try
                {
                    wiersz.DATA_ZMIANY = Convert.ToDateTime(tbDataZmiany.Text);
                }
                catch { }
            }
            // SortedList keys must be unique and Add throws on a repeated key. The application
            // loop has no duplicate check, while the unit loop checks Contains before adding.
            SortedList listaApl = new SortedList();
            for (int j = 0; j < dgAplikacje.Items.Count; j++)
            {
                if (dgAplikacje.Items[j].ItemType == ListItemType.AlternatingItem ||
                        dgAplikacje.Items[j].ItemType == ListItemType.Item ||
                        dgAplikacje.Items[j].ItemType == ListItemType.SelectedItem
                       )
                {

                    if (dgAplikacje.Items[j].Cells[1] != null && dgAplikacje.Items[j].Cells[1].Controls[1] != null && dgAplikacje.Items[j].Cells[1].Controls[1] is CheckBox &&
                       (dgAplikacje.Items[j].Cells[1].Controls[1] as CheckBox).Checked && (dgAplikacje.Items[j].Cells[1].Controls[1] as CheckBox).Checked && dgAplikacje.Items[j].Cells[1] != null)
                    {
                        listaApl.Add(dgAplikacje.Items[j].Cells[2].Text, "");
                    }

                }
            }
            // A list replaces the stored one only when at least one row is checked. If nothing is
            // checked, any earlier list remains in Session.
            if (listaApl.Count > 0)
            {
                if (Session["ZMIANA_PRAW_INNE_APLIKACJE"] != null)
                {
                    Session.Remove("ZMIANA_PRAW_INNE_APLIKACJE");
                }
                Session.Add("ZMIANA_PRAW_INNE_APLIKACJE", listaApl);
            }
            SortedList listaJed = new SortedList();
            for (int j = 0; j < dgJednostki.Items.Count; j++)
            {
                // Unit codes from Cells[4] are collected once each. The Contains test runs before
                // the row-type and checkbox tests, so a second row with the same code is skipped.
                if (!(listaJed.Contains(dgJednostki.Items[j].Cells[4].Text))) {
                    if (dgJednostki.Items[j].ItemType == ListItemType.AlternatingItem ||
                            dgJednostki.Items[j].ItemType == ListItemType.Item ||
                            dgJednostki.Items[j].ItemType == ListItemType.SelectedItem
                           )
                    {

                        if (dgJednostki.Items[j].Cells[1] != null && dgJednostki.Items[j].Cells[1].Controls[1] != null && dgJednostki.Items[j].Cells[1].Controls[1] is CheckBox &&
                           (dgJednostki.Items[j].Cells[1].Controls[1] as CheckBox).Checked && (dgJednostki.Items[j].Cells[1].Controls[1] as CheckBox).Checked && dgJednostki.Items[j].Cells[1] != null)
                        {
                            listaJed.Add(dgJednostki.Items[j].Cells[4].Text, "");
                        }

                    }
                }
            }
            if (listaJed.Count > 0)
            {
                if (Session["ZMIANA_PRAW_INNE_JEDNOSTKI"] != null)
                {
                    Session.Remove("ZMIANA_PRAW_INNE_JEDNOSTKI");
                }
                Session.Add("ZMIANA_PRAW_INNE_JEDNOSTKI", listaJed);
            }
        }

        /// <summary>
        /// Checks that a request row exists, that the change date is present and parses with
        /// Convert.ToDateTime, and that the row's LOGIN is not the empty string. Messages are
        /// joined with commas into one error. Example: with no date and an empty login it shows "
        /// Brak daty zmiany, Brak loginu. Wniosek nie może zostać zapisany." and returns false.
        /// </summary>
        private bool PoprawneDane(string akcja)
        {
            bool poprawne = true;
            string blad = "";
            if (Session["ZMIANA_PRAW_INNE_ROW"] == null)
            {
                blad = "Brak parametru ZMIANA_PRAW_INNE_ROW zapis nie będzie możliwy";
                poprawne = false;
            }
            else
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                if (tbDataZmiany.Text != "")
                {
                    try
                    {
                        // The parsed value is discarded. The parse only decides whether the date
                        // text is acceptable.
                        DateTime dataZmiany = Convert.ToDateTime(tbDataZmiany.Text);
                    }
                    catch
                    {
                        if (blad != "")
                        {
                            blad = blad + ",";
                        }
                        blad = blad + " Zły format daty zmiany";
                        poprawne = false;
                    }
                }
                else
                {
                    if (blad != "")
                    {
                        blad = blad + ",";
                    }
                    blad = blad + " Brak daty zmiany";
                    poprawne = false;
                }
                if (wiersz.LOGIN == "")
                {
                    if (blad != "")
                    {
                        blad = blad + ",";
                    }
                    blad = blad + " Brak loginu. Wniosek nie może zostać zapisany.";
                    poprawne = false;
                }
            }

            if (blad != "")
            {
                lblError.Text = Wspolne.FormatError(blad);
            }
            return poprawne;
        }

        /// <summary>
        /// Writes the request in stages and returns false at the first failing step, leaving the
        /// error in lblError. Steps that already ran are not undone by this method. For any action
        /// but USUN it also writes the checked rows as XML. When etap is AKC_ZP it also stores the
        /// old rows and merges the new rights into SYNORIXMetody.
        /// </summary>
        private bool Zapisz(string etap)
        {

            if (Session["ZMIANA_PRAW_INNE_AKCJA"] != null && Session["ZMIANA_PRAW_INNE_ROW"] != null)
            {
                string blad = "";
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                //ustalanie rodzaju operacji na bazie danych: 
                if (Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "DODAJ")
                {
                    cmdZmianaPrawInneBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdZmianaPrawInneBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "USUN")
                {
                    cmdZmianaPrawInneBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }
                //przypisywanie parametrów 
                try
                {
                    // Empty Guids and a MinValue date go to the procedure as DBNull.Value, so the
                    // database receives NULL rather than an all-zero id or the minimum date.
                    if (wiersz.ID_ZMIANY != System.Guid.Empty)
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
                    }
                    else
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_ZMIANY"].Value = System.DBNull.Value;
                    }
                    if (wiersz.ID_KTH_ALT != System.Guid.Empty)
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_KTH_ALT"].Value = wiersz.ID_KTH_ALT;
                    }
                    else
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_KTH_ALT"].Value = System.DBNull.Value;
                    }
                    if (wiersz.ID_FIRMY != System.Guid.Empty)
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_FIRMY"].Value = wiersz.ID_FIRMY;
                    }
                    else
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_FIRMY"].Value = System.DBNull.Value;
                    }

                    if (wiersz.ID_SCHEMATU != System.Guid.Empty)
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_SCHEMATU"].Value = wiersz.ID_SCHEMATU;
                    }
                    else
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_ID_SCHEMATU"].Value = System.DBNull.Value;
                    }
                    cmdZmianaPrawInneBatch.Parameters["@P_IMIE"].Value = wiersz.IMIE;
                    cmdZmianaPrawInneBatch.Parameters["@P_NAZWISKO"].Value = wiersz.NAZWISKO;
                    cmdZmianaPrawInneBatch.Parameters["@P_NAZWA_SKR"].Value = wiersz.NAZWA_SKR;
                    cmdZmianaPrawInneBatch.Parameters["@P_LOGIN"].Value = wiersz.LOGIN;
                    if (wiersz.DATA_ZMIANY != DateTime.MinValue)
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_DATA_ZMIANY"].Value = wiersz.DATA_ZMIANY;
                    }
                    else
                    {
                        cmdZmianaPrawInneBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
                    }
                }
                catch (Exception e)
                {
                    lblError.Text =Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + e.Message);
                    return false;
                }
                if (!GardaRia.DataMod.Data.WykonajCommand(cmdZmianaPrawInneBatch, ref blad))
                {
                    lblError.Text = Wspolne.FormatError(blad);
                    return false;
                }

                //if INSERT or UPDATE
                if (Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() != "USUN")
                {
                    // The schema's permission groups are loaded before the grid writes but used
                    // only at the end, when groups are merged on acceptance. When no real schema
                    // is selected the table stays empty.
                    System.Data.DataTable listaSchGrup = new System.Data.DataTable();

                    if (ddlSchematUprawnien.SelectedValue != null && ddlSchematUprawnien.SelectedValue != "" && ddlSchematUprawnien.SelectedValue.ToString() != System.Guid.Empty.ToString())
                    {
                        cmdSSchematowUprawnienGrupyList.Parameters["@P_ID_SCHEMATU"].Value = new System.Guid(ddlSchematUprawnien.SelectedValue.ToString());

                        if (!GardaRia.DataMod.Data.GetTable(cmdSSchematowUprawnienGrupyList, listaSchGrup, ref blad))
                        {
                            lblError.Text = Wspolne.FormatError(blad);
                            return false;
                        }
                    }
                    System.Object prawaDoAplikacjiXml;
                    System.Object starePrawaDoAplikacjiXML;
                    // Both XML documents are built from the grids as they were posted. Column 1 is
                    // used for the requested rights saved now, and column 0 for the old rights,
                    // which are saved only on acceptance.
                    ZwrocXml(out prawaDoAplikacjiXml, out starePrawaDoAplikacjiXML);
                    
                    cmdAkZmianaPrawInneAplikacjeBatch.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
                    cmdAkZmianaPrawInneAplikacjeBatch.Parameters["@P_APLIKACJE_XML"].Value = prawaDoAplikacjiXml;
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkZmianaPrawInneAplikacjeBatch, ref blad))
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return false;
                    }

                    System.Object prawaDoJednostekXml;
                    System.Object starePrawaDoJednostekXML;
                    ZwrocJednostkiXml(out prawaDoJednostekXml, out starePrawaDoJednostekXML);
                    
                    cmdAkZmianaPrawInneMpzBatch.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
                    cmdAkZmianaPrawInneMpzBatch.Parameters["@P_MPZ_XML"].Value = prawaDoJednostekXml;
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkZmianaPrawInneMpzBatch, ref blad))
                    {
                        lblError.Text = Wspolne.FormatError(blad);
                        return false;
                    }

                    //if ETAP == zaakceptowano to dodać również dane do tabel:
                    //AK_ZMIANA_PRAW_INNE_APLIKACJE - dane dodawane do SYNORIX
                    //AK_ZMIANA_PRAW_INNE_MPZ - dane dodawane do SYNORIX
                    //AK_ZMIANA_PRAW_INNE_APLIKACJE_STARE - dane dodawane do SYNORIX
                    //AK_ZMIANA_PRAW_INNE_MPZ_STARE - dane dodawane do SYNORIX 
                    if (etap == "AKC_ZP")
                    {
                        cmdAkZmianaPrawInneAplikacjeStareBatch.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
                        cmdAkZmianaPrawInneAplikacjeStareBatch.Parameters["@P_APLIKACJE_XML"].Value = starePrawaDoAplikacjiXML;
                        if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkZmianaPrawInneAplikacjeStareBatch, ref blad))
                        {
                            lblError.Text = Wspolne.FormatError(blad);
                            return false;
                        }
                        cmdAkZmianaPrawInneMpzStareBatch.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
                        cmdAkZmianaPrawInneMpzStareBatch.Parameters["@P_MPZ_XML"].Value = starePrawaDoJednostekXML;
                        if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkZmianaPrawInneMpzStareBatch, ref blad))
                        {
                            lblError.Text = Wspolne.FormatError(blad);
                            return false;
                        }

                        //Dodawanie prawa do aplikacji
                        ListaPrawDoAplikacji prawaAplikacji = new ListaPrawDoAplikacji();

                        // The person's current application rights are fetched so that
                        // ScalPrawaDoAplikacji can combine them with the checked ids as of
                        // DATA_ZMIANY. The merged list is sent back with AplikacjaPracownikDodaj.
                        if (SYNORIXMetody.AplikacjaPracownikPobierz(ref prawaAplikacji, wiersz.ID_KTH_ALT.ToString(), ref blad))
                        {
                            System.Collections.ArrayList aplikacje = new System.Collections.ArrayList();

                            for (int i = 0; i < dgAplikacje.Items.Count; i++)
                            {
                                if (dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem ||
                                    dgAplikacje.Items[i].ItemType == ListItemType.Item ||
                                    dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem
                                   )
                                {

                                    // Only rows whose requested-right checkbox is ticked count,
                                    // and ids are upper-cased and added once each before merging.
                                    if (dgAplikacje.Items[i].Cells[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] is CheckBox &&
                                       (dgAplikacje.Items[i].Cells[1].Controls[1] as CheckBox).Checked && dgAplikacje.Items[i].Cells[1] != null && !aplikacje.Contains(dgAplikacje.Items[i].Cells[2].Text.ToUpper()))
                                    {
                                            aplikacje.Add(dgAplikacje.Items[i].Cells[2].Text.ToUpper());
                                    }
                                }
                            }

                            // The merge reports errors only through blad, so a non-empty blad
                            // stops the save before anything is sent to the service.
                            ListaPrawDoAplikacji prawa = ZmianaPraw.ScalPrawaDoAplikacji(aplikacje, prawaAplikacji, wiersz.DATA_ZMIANY, ref blad);
                            if (blad != "") 
                            {
                                lblError.Text = Wspolne.FormatError(blad);
                                return false;
                            }
                            if (!SYNORIXMetody.AplikacjaPracownikDodaj(prawa, wiersz.ID_KTH_ALT.ToString(), ref blad))
                            {
                                lblError.Text = Wspolne.FormatError(blad);
                                return false;
                            }
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatError(blad);
                            return false;
                        }
                        //dodawanie prawa do Jednosek / CC

                        ListaPrawMpz prawaJednostki = new ListaPrawMpz();
                        // blad is cleared before the unit stage. The later checks test it for
                        // emptiness and must not see text left over from the application stage.
                        blad = "";

                        if (SYNORIXMetody.MpzPrawaPobierz(ref prawaJednostki, wiersz.ID_KTH_ALT.ToString(), ref blad))
                        {
                            System.Collections.ArrayList jednostki = new System.Collections.ArrayList();

                            for (int i = 0; i < dgJednostki.Items.Count; i++)
                            {
                                if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem ||
                                        dgJednostki.Items[i].ItemType == ListItemType.Item ||
                                        dgJednostki.Items[i].ItemType == ListItemType.SelectedItem
                                       )
                                {

                                    if (dgJednostki.Items[i].Cells[1] != null && dgJednostki.Items[i].Cells[1].Controls[1] != null && dgJednostki.Items[i].Cells[1].Controls[1] is CheckBox &&
                                       (dgJednostki.Items[i].Cells[1].Controls[1] as CheckBox).Checked && dgJednostki.Items[i].Cells[1] != null)
                                    {
                                        // An empty DataGrid cell renders as &nbsp;, so the entity
                                        // and its fragments are stripped. Example: a cell holding
                                        // &nbsp; becomes "" and is skipped by the Trim test, while
                                        // "K1" is added as "K1" upper-cased.
                                        string j = dgJednostki.Items[i].Cells[4].Text.Replace("&nbsp;", "").Replace("nbsp;", "").Replace("nbsp", "");
                                        if (j.Trim() != "" && !jednostki.Contains(j.ToUpper()))
                                        {
                                            jednostki.Add(j.ToUpper());
                                        }
                                    }
                                }
                            }
                            ListaPrawMpz prawa = ZmianaPraw.ScalPrawaDoMpz(jednostki, prawaJednostki, wiersz.DATA_ZMIANY, ref blad);
                            if (blad != "") {
                                lblError.Text = Wspolne.FormatError(blad);
                                return false;
                            }
                            if (!SYNORIXMetody.MpzPrawaDodaj(prawa, wiersz.ID_KTH_ALT.ToString(), ref blad))
                            {
                                lblError.Text = Wspolne.FormatError(blad);
                                return false;
                            }
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatError(blad);
                            return false;
                        }

                        //Dodawanie grup z schematu
                        if (wiersz.ID_SCHEMATU != System.Guid.Empty)
                        {
                            ListaGrupUprawnienPracownika grupyPracownika = new ListaGrupUprawnienPracownika();
                            System.Collections.ArrayList grupy = new System.Collections.ArrayList();
                            try
                            {
                                if (!SYNORIXMetody.GrupyUprawnienPracownikPobierz(ref grupyPracownika, wiersz.ID_KTH_ALT.ToString(), ref blad))
                                {
                                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu grup uprawnień pracownika z SYNORIX: "+blad);
                                    return false;
                                }

                            }
                            catch (System.Exception ex)
                            {
                                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu grup z SYNORIX: "+ex.ToString());
                                return false;
                            }
                            try
                            {
                                for (int i = 0; i < listaSchGrup.Rows.Count; i++)
                                {
                                    if (listaSchGrup.Rows[i]["ID_GRUPY_UPRAWNIEN"] != System.DBNull.Value && !grupy.Contains(listaSchGrup.Rows[i]["ID_GRUPY_UPRAWNIEN"].ToString().ToUpper()))
                                    {
                                        grupy.Add(listaSchGrup.Rows[i]["ID_GRUPY_UPRAWNIEN"].ToString().ToUpper());
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                lblError.Text = Wspolne.FormatError("Błąd podczas przepisywania grup do listy: "+ex.ToString());
                                return false;
                            }
                            // ScalPrawaDoGrup combines the schema's groups with the person's
                            // current groups as of DATA_ZMIANY. A non-empty blad aborts before
                            // GrupyUprawnienPracownikDodaj is called.
                            ListaGrupUprawnienPracownika prawaDoGrupDoDodania = ZmianaPraw.ScalPrawaDoGrup(grupy, grupyPracownika, wiersz.DATA_ZMIANY, ref blad);
                            if (blad != "")
                            {
                                lblError.Text = Wspolne.FormatError(blad);
                                return false;
                            }
                            try
                            {
                                if (!SYNORIXMetody.GrupyUprawnienPracownikDodaj(prawaDoGrupDoDodania, wiersz.ID_KTH_ALT.ToString(), ref blad))
                                {
                                    lblError.Text = Wspolne.FormatError("Błąd podczas zapisu grup uprawnień pracownika do SYNORIX: "+blad);
                                    return false;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                lblError.Text = Wspolne.FormatError("Błąd podczas zapisu praw (grup) do SYNORIX: "+ex.ToString());
                                return false;
                            }
                            //Zapisać w tabeli drzewa kontrahent schemat data id_schematu jeżeli schemat nie był pusty
                            if (wiersz.ID_SCHEMATU != System.Guid.Empty)
                            {
                                // Records for the person and firm which schema applies from the
                                // change date (date part only) through KONTRAHENCI_SCHEMATY_BATCH
                                // with INSERT. This is the record that UstawSchemat reads through
                                // KONTRAHENCI_SCHEMAT_LIST on the next new request.
                                SqlCommand cmdKontrahentSchematBatch = new SqlCommand();
                                cmdKontrahentSchematBatch.CommandText = "dbo.KONTRAHENCI_SCHEMATY_BATCH";
                                cmdKontrahentSchematBatch.CommandType = CommandType.StoredProcedure;
                                cmdKontrahentSchematBatch.Connection = conn;

                                cmdKontrahentSchematBatch.Parameters.Add("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier);
                                cmdKontrahentSchematBatch.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
                                cmdKontrahentSchematBatch.Parameters.Add("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier);
                                cmdKontrahentSchematBatch.Parameters.Add("@P_DATA_OD", System.Data.SqlDbType.DateTime);
                                cmdKontrahentSchematBatch.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 6);

                                cmdKontrahentSchematBatch.Parameters["@P_ID_KTH_ALT"].Value = wiersz.ID_KTH_ALT;
                                cmdKontrahentSchematBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                                cmdKontrahentSchematBatch.Parameters["@P_ID_SCHEMATU"].Value = wiersz.ID_SCHEMATU;
                                cmdKontrahentSchematBatch.Parameters["@P_DATA_OD"].Value = wiersz.DATA_ZMIANY.Date;
                                cmdKontrahentSchematBatch.Parameters["@P_OPERACJA"].Value = "INSERT";

                                string msg = "";
                                GardaRia.DataMod.Data.WykonajCommand(cmdKontrahentSchematBatch, ref msg);
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Brak parametru AKCJA ");
                return false;
            }
        }

        /// <summary>
        /// Serialises the checked application ids as DataSet XML, one document per checkbox column.
        /// Example: one requested id gives
        /// &lt;DS&gt;&lt;APLIKACJE&gt;&lt;ID_APLIKACJI&gt;id&lt;/ID_APLIKACJI&gt;&lt;/APLIKACJE&gt;&lt;/DS&gt;.
        /// The element names come from the DataSet, table and column names, so they must stay
        /// aligned with what the batch procedures read.
        /// </summary>
        private void ZwrocXml(out object prawaDoAplikacjiXml, out object starePrawaDoAplikacjiXML)
        {
            DataSet dsPrawaDoAplikacji = new DataSet("DS");
            DataTable dtPrawaDoAplikacji = new DataTable("APLIKACJE");
            DataColumn dcIdAplikacji = new DataColumn("ID_APLIKACJI", typeof(System.Guid));

            dtPrawaDoAplikacji.Columns.Add(dcIdAplikacji);
            dsPrawaDoAplikacji.Tables.Add(dtPrawaDoAplikacji);
            dsPrawaDoAplikacji.Tables["APLIKACJE"].Rows.Clear();

            for (int j = 0; j < dgAplikacje.Items.Count; j++)
            {
                if (dgAplikacje.Items[j].ItemType == ListItemType.AlternatingItem ||
                        dgAplikacje.Items[j].ItemType == ListItemType.Item ||
                        dgAplikacje.Items[j].ItemType == ListItemType.SelectedItem
                       )
                {

                    if (dgAplikacje.Items[j].Cells[1] != null && dgAplikacje.Items[j].Cells[1].Controls[1] != null && dgAplikacje.Items[j].Cells[1].Controls[1] is CheckBox &&
                       (dgAplikacje.Items[j].Cells[1].Controls[1] as CheckBox).Checked && dgAplikacje.Items[j].Cells[1] != null)
                    {
                        DataRow wiersz = dsPrawaDoAplikacji.Tables["APLIKACJE"].NewRow();
                        // The cell text must be a Guid string. Any other text throws
                        // FormatException from the Guid constructor, and that exception is not
                        // caught in this method or in Zapisz.
                        wiersz["ID_APLIKACJI"] = new System.Guid(dgAplikacje.Items[j].Cells[2].Text);
                        dsPrawaDoAplikacji.Tables["APLIKACJE"].Rows.Add(wiersz);
                    }

                }

            }

            //Zapisanie starych pozycji aplikacji
            DataSet dsStarePrawaDoAplikacji = new DataSet("DS");
            DataTable dtStarePrawaDoAplikacji = new DataTable("APLIKACJE");
            DataColumn dcStareIdAplikacji = new DataColumn("ID_APLIKACJI", typeof(System.Guid));

            dtStarePrawaDoAplikacji.Columns.Add(dcStareIdAplikacji);
            dsStarePrawaDoAplikacji.Tables.Add(dtStarePrawaDoAplikacji);
            dsStarePrawaDoAplikacji.Tables["APLIKACJE"].Rows.Clear();

            for (int j = 0; j < dgAplikacje.Items.Count; j++)
            {
                if (dgAplikacje.Items[j].ItemType == ListItemType.AlternatingItem ||
                        dgAplikacje.Items[j].ItemType == ListItemType.Item ||
                        dgAplikacje.Items[j].ItemType == ListItemType.SelectedItem
                       )
                {

                    // The old-rights document reads the first checkbox column (Cells[0]), unlike
                    // the requested document, which reads Cells[1].
                    if (dgAplikacje.Items[j].Cells[0] != null && dgAplikacje.Items[j].Cells[0].Controls[1] != null && dgAplikacje.Items[j].Cells[0].Controls[1] is CheckBox &&
                       (dgAplikacje.Items[j].Cells[0].Controls[1] as CheckBox).Checked && dgAplikacje.Items[j].Cells[0] != null)
                    {
                        DataRow wiersz = dsStarePrawaDoAplikacji.Tables["APLIKACJE"].NewRow();
                        wiersz["ID_APLIKACJI"] = new System.Guid(dgAplikacje.Items[j].Cells[2].Text);
                        dsStarePrawaDoAplikacji.Tables["APLIKACJE"].Rows.Add(wiersz);
                    }

                }

            }

            prawaDoAplikacjiXml = System.DBNull.Value;
            starePrawaDoAplikacjiXML = System.DBNull.Value;
            // The DBNull assignments above are always replaced here. Each out value ends up as the
            // XML string, even when no row was checked.
            prawaDoAplikacjiXml = dsPrawaDoAplikacji.GetXml();
            starePrawaDoAplikacjiXML = dsStarePrawaDoAplikacji.GetXml();
        }

        /// <summary>
        /// Builds two unit XML documents. The requested one has an MPZ element per checked row with
        /// ID_MPZ from Cells[2] and KOD_MPZ from Cells[4]. The old one has KOD_MPZ only, for rows
        /// checked in Cells[0], each code once.
        /// </summary>
        private void ZwrocJednostkiXml(out object prawaDoJednostekXml, out object starePrawaDoJednostekXML)
        {

            DataSet dsPrawaDoMpz = new DataSet("DS");
            DataTable dtPrawaDoMpz = new DataTable("MPZ");
            DataColumn dcIdMpz = new DataColumn("ID_MPZ", typeof(System.Guid));
            DataColumn dcKodMpz = new DataColumn("KOD_MPZ", typeof(System.String));

            dtPrawaDoMpz.Columns.Add(dcIdMpz);
            dtPrawaDoMpz.Columns.Add(dcKodMpz);
            dsPrawaDoMpz.Tables.Add(dtPrawaDoMpz);
            dsPrawaDoMpz.Tables["MPZ"].Rows.Clear();

            for (int j = 0; j < dgJednostki.Items.Count; j++)
            {
                if (dgJednostki.Items[j].ItemType == ListItemType.AlternatingItem ||
                        dgJednostki.Items[j].ItemType == ListItemType.Item ||
                        dgJednostki.Items[j].ItemType == ListItemType.SelectedItem
                       )
                {

                    if (dgJednostki.Items[j].Cells[1] != null && dgJednostki.Items[j].Cells[1].Controls[1] != null && dgJednostki.Items[j].Cells[1].Controls[1] is CheckBox &&
                       (dgJednostki.Items[j].Cells[1].Controls[1] as CheckBox).Checked && dgJednostki.Items[j].Cells[1] != null)
                    {
                        DataRow wiersz = dsPrawaDoMpz.Tables["MPZ"].NewRow();
                        wiersz["ID_MPZ"] = new System.Guid(dgJednostki.Items[j].Cells[2].Text);
                        wiersz["KOD_MPZ"] = dgJednostki.Items[j].Cells[4].Text;
                        dsPrawaDoMpz.Tables["MPZ"].Rows.Add(wiersz);
                    }

                }
            }
            //Zapis starych przed zmianami na stronie
            DataSet dsStarePrawaDoMpz = new DataSet("DS");
            DataTable dtStarePrawaDoMpz = new DataTable("MPZ");

            DataColumn dcStareKodMpz = new DataColumn("KOD_MPZ", typeof(System.String));
            
            dtStarePrawaDoMpz.Columns.Add(dcStareKodMpz);
            dsStarePrawaDoMpz.Tables.Add(dtStarePrawaDoMpz);
            dsStarePrawaDoMpz.Tables["MPZ"].Rows.Clear();

            for (int j = 0; j < dgJednostki.Items.Count; j++)
            {
                if (dgJednostki.Items[j].ItemType == ListItemType.AlternatingItem ||
                        dgJednostki.Items[j].ItemType == ListItemType.Item ||
                        dgJednostki.Items[j].ItemType == ListItemType.SelectedItem
                       )
                {

                    if (dgJednostki.Items[j].Cells[0] != null && dgJednostki.Items[j].Cells[0].Controls[1] != null && dgJednostki.Items[j].Cells[0].Controls[1] is CheckBox &&
                       (dgJednostki.Items[j].Cells[0].Controls[1] as CheckBox).Checked && (dgJednostki.Items[j].Cells[0].Controls[1] as CheckBox).Checked && dgJednostki.Items[j].Cells[0] != null)
                    {
                        // The unit code is placed inside a DataTable.Select filter, so single
                        // quotes are doubled to keep the literal valid. Example: O'K becomes
                        // KOD_MPZ = 'O''K'.
                        if (dsStarePrawaDoMpz.Tables["MPZ"].Select("KOD_MPZ = '" + dgJednostki.Items[j].Cells[4].Text.Replace("'", "''") + "'").Length == 0)
                        {
                            DataRow wiersz = dsStarePrawaDoMpz.Tables["MPZ"].NewRow();
                            wiersz["KOD_MPZ"] = dgJednostki.Items[j].Cells[4].Text;
                            dsStarePrawaDoMpz.Tables["MPZ"].Rows.Add(wiersz);
                        }
                    }
                }
            }

            prawaDoJednostekXml = System.DBNull.Value;
            starePrawaDoJednostekXML = System.DBNull.Value;
            prawaDoJednostekXml = dsPrawaDoMpz.GetXml();
            starePrawaDoJednostekXML = dsStarePrawaDoMpz.GetXml();
        }

        /// <summary>
        /// Marks the request accepted by running the main batch command again with operation
        /// AKC_ZP, the row's id, schema and change date. The other parameters still hold the values
        /// Zapisz assigned earlier in the same request, so it must run after Zapisz.
        /// </summary>
        private bool AkceptacjaZP()
        {
            try
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];

                cmdZmianaPrawInneBatch.Parameters["@P_OPERACJA"].Value = "AKC_ZP";
                cmdZmianaPrawInneBatch.Parameters["@P_ID_ZMIANY"].Value = wiersz.ID_ZMIANY;
                // ID_SCHEMATU is passed as it is, with no conversion of Guid.Empty to
                // DBNull.Value, unlike in Zapisz.
                cmdZmianaPrawInneBatch.Parameters["@P_ID_SCHEMATU"].Value = wiersz.ID_SCHEMATU;
                if (wiersz.DATA_ZMIANY != DateTime.MinValue)
                {
                    cmdZmianaPrawInneBatch.Parameters["@P_DATA_ZMIANY"].Value = wiersz.DATA_ZMIANY;
                }
                else
                {
                    cmdZmianaPrawInneBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów (Zaakceprowano()): "+e.Message);
                return false;
            }
            string blad_ = "";
            if (!GardaRia.DataMod.Data.WykonajCommand(cmdZmianaPrawInneBatch, ref blad_))
            {
                lblError.Text = Wspolne.FormatError(blad_);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the form read-only. Date and schema are disabled, the save button is hidden, and
        /// both grids are passed to Wspolne.UstawGridDoPrzegladaj.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            tbDataZmiany.Enabled = false;
            btnZapisz.Visible = false;
            ddlSchematUprawnien.Enabled = false;
            Wspolne.UstawGridDoPrzegladaj(dgAplikacje);
            Wspolne.UstawGridDoPrzegladaj(dgJednostki);
        }

        /// <summary>
        /// Both action buttons start hidden and disabled. They appear only when the row's ZP flag
        /// is "T" (any letter case) and the request is not yet accepted; any other row makes the
        /// form read-only. Without a row, the form is read-only unless the stored action is DODAJ.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnZapisz.Visible = false;
            btnZapisz.Enabled = false;
            btnAkceptujZP.Visible = false;
            btnAkceptujZP.Enabled = false;

            if (Session["ZMIANA_PRAW_INNE_ROW"] != null)
            {
                ZmianaPraw.ZmianaPrawInneRow wiersz = (ZmianaPraw.ZmianaPrawInneRow)Session["ZMIANA_PRAW_INNE_ROW"];
                bool dodanoUprawniniaDlaZP = false;
                if (wiersz.ZP.ToString().ToUpper() == "T")
                {
                    dodanoUprawniniaDlaZP = true;
                }
                if ((wiersz.DATA_AKCEPTACJI_ZP <= System.DateTime.MinValue) && dodanoUprawniniaDlaZP)
                {
                    btnAkceptujZP.Visible = true;
                    btnAkceptujZP.Enabled = true;
                    btnZapisz.Visible = true;
                    btnZapisz.Enabled = true;
                }
                else
                {
                    UstawDoPrzegladaj();
                }
            }
            else if (Session["ZMIANA_PRAW_INNE_AKCJA"] != null && Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() != "DODAJ")
            {
                UstawDoPrzegladaj();
            }
        }

        /// <summary>
        /// Returns to the list without saving. Session keeps the row and action, which
        /// btnOdswiez_Click would remove.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmZmianaPrawInneLista.aspx", true);
        }

        /// <summary>
        /// Validates the form, copies it into Session and saves without acceptance. After a
        /// successful DODAJ or USUN the row and action are removed from Session so the next visit
        /// starts fresh, while after EDYTUJ they are kept. On failure the page stays with the error
        /// shown.
        /// </summary>
        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
            if (PoprawneDane(""))
            {
                ZapiszDoSesji();
                if (Zapisz(""))
                {
                    if (Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "DODAJ" || Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "USUN")
                    {
                        Session["ZMIANA_PRAW_INNE_AKCJA"] = null;
                        Session["ZMIANA_PRAW_INNE_ROW"] = null;
                    }
                    Response.Redirect("AdmZmianaPrawInneLista.aspx", true);
                }
            }

        }

        /// <summary>
        /// Saves with the AKC_ZP stage and, only if that succeeds, marks the request accepted; the
        /// &amp;&amp; short-circuit stops AkceptacjaZP from running after a failed save. On success
        /// both session entries are removed before returning to the list.
        /// </summary>
        protected void btnAkceptujZP_Click(object sender, System.EventArgs e)
        {
            if (PoprawneDane("AKC_ZP"))
            {
                ZapiszDoSesji();
                if (Zapisz("AKC_ZP") && AkceptacjaZP())
                {
                    Session["ZMIANA_PRAW_INNE_AKCJA"] = null;
                    Session["ZMIANA_PRAW_INNE_ROW"] = null;
                    Response.Redirect("AdmZmianaPrawInneLista.aspx", true);
                }
            }
        }

    }
}
