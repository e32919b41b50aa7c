/*
 * Shows one overtime pickup request and lets the user build its list of pickup hours from overtime
 * chosen on another page, then moves the request through its workflow. The request lives in
 * Session["NWOON_ROW"]. Its hours and the overtime rows behind them live in session as two XML
 * strings, NWOON_GODZINY_ROW and NWOON_GODZINY_NADGODZIN_ROW. Handlers parse these strings into a
 * DataSet or XmlDocument, edit them and write them back, and nothing reaches the database until
 * Zapisz sends both strings to one stored procedure. An overtime row with a blank ID_GODZINY is
 * not yet tied to an hour: adding an hour stamps such rows with the hour's id, cancelling deletes
 * them, and deleting an hour removes every row carrying its id. UstawPrzyciski chooses the visible
 * actions from the request status and the user's permission flags, while ViewState keeps the
 * request id, the selected hour and both grids' sort order between postbacks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Nadgodziny;
using System.Configuration;
using System.Xml;
using System.Dynamic;
using System.Globalization;
using System.Text;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOOdbiorNadgodzinSzczegoly : System.Web.UI.Page
    {
        #region Page_load

        /// <summary>
        /// On every request it checks for a session and for a mismatched request. On the first GET
        /// it also wires the client-side confirmations, merges overtime just picked on the
        /// selection page, fills the labels and the grid, and sets button visibility.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in session the page writes the no-session text and stops
            // before any other session entry is read.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            else
            {
                // ViewState holds the request id this page was first rendered for. If
                // Session["NWOON_ROW"] now holds a different request (opened in another tab, or
                // reached through the back button), a postback would act on the wrong request, so
                // the user is sent to the access-denied page. The ids are compared upper-cased as
                // strings.
                if (ViewState["ID_WNIOSKU"] != null && Session["NWOON_ROW"] != null && ViewState["ID_WNIOSKU"].ToString().ToUpper() != ((WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"]).ID_WNIOSKU.ToString().ToUpper())
                {
                    //AccessDenied
                    Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)! Nie można używać przycisku przeglądarki wstecz. Wyloguj się i zaloguj ponownie.'");
                    return;
                }
            }

            if ((!IsPostBack) && (Session["NWOON_ROW"] != null ))
            {
                // Stored only on the first GET, so later postbacks compare against the request the
                // page was first shown for.
                ViewState["ID_WNIOSKU"] = ((WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"]).ID_WNIOSKU;
            }
            if (!IsPostBack)
            {
                // Each OnClick script asks for confirmation. On yes it blocks the page with a wait
                // message and lets the postback run; on no it returns false, so the server click
                // never fires.
                btnDoOpinii.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnDoAkceptacji.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnZatwierdz.Attributes.Add("OnClick", "javascript:if (confirm('Zatwierdzić wniosek?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");


                //Do wyświetlania oryginalnego PDF!
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                {
                    // Without ZENDERIO_URL the print button only opens the printout page in a
                    // popup and returns false, so there is no postback. With the setting present
                    // it posts back and btnDrukuj_Click builds the PDF.
                    btnDrukuj.Attributes.Add("OnClick", "window.open('WnioskiOOdbiorNadgodzinWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');return false;");
                }

                
                // Must run before UstawPrzyciski. DodajPoWyborzeNadgodzin makes divGodzinySzczegly
                // visible, and UstawPrzyciski reads that visibility to keep btnDodaj hidden while
                // the hour panel is open.
                if (Session["NDO_GODZINY_WYBRANE"] != null)
                {
                    DodajPoWyborzeNadgodzin();
                } 

                InicjalizujPola();
                UstawPrzyciski();
  
            }
        }

        /// <summary>
        /// Fills the header labels from the session request and binds the hours grid; if the
        /// session row is missing it only shows an error.
        /// </summary>
        private void InicjalizujPola()
        {
            if (Session["NWOON_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_ROW podczas inicjalizacji pól."); 
                return;
            }

            WnioskiOOdbiorNadgodzinRow WNIOSKIOODBIORNADGODZINROW = (WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"];
            lblImie.Text = WNIOSKIOODBIORNADGODZINROW.IMIE;
            lblNazwisko.Text = WNIOSKIOODBIORNADGODZINROW.NAZWISKO;
            lblJednostka.Text = WNIOSKIOODBIORNADGODZINROW.JEDNOSTKA;
            lblStanowisko.Text = WNIOSKIOODBIORNADGODZINROW.STANOWISKO;
            lblStatus.Text = WNIOSKIOODBIORNADGODZINROW.STATUS_NAZWA;
            OdswiezGodziny();
        }

        /// <summary>
        /// Hides every action, then turns on only the set that matches the request status together
        /// with the matching permission flag on the session row. Any other combination, or a
        /// missing row, leaves every action hidden.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDoOpinii.Visible = false;
            btnDoAkceptacji.Visible = false;
            btnZatwierdz.Visible = false;
            // The two reject toggles are HTML buttons shown or hidden through their inline display
            // style, while the reject forms' confirm and cancel buttons use Visible.
            btnOdrzuc.Style["display"] = "none";
            btnOdrzucForm.Visible = false;
            btnOdrzucAnuluj.Visible = false;
            btnOdrzucOpn.Style["display"] = "none";
            btnOdrzucOpnForm.Visible = false;
            btnOdrzucOpnAnuluj.Visible = false;
            btnDodaj.Visible = false;
            btnZapisz.Visible = false;
            gvGodziny.Columns[1].Visible = false;
            btnDrukuj.Visible = false;

            if (Session["NWOON_ROW"] != null) 
            {
                WnioskiOOdbiorNadgodzinRow WNIOSKIOODBIORNADGODZINROW = (WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"];
                // Status WPR with the sending right means the request is still editable, so save,
                // send-for-opinion and the hours grid's second column appear. Add is offered only
                // while the hour panel is closed.
                if (WNIOSKIOODBIORNADGODZINROW.STATUS == "WPR" && WNIOSKIOODBIORNADGODZINROW.PRAWO_WYSYLANIA == "T")
                {
                    btnZapisz.Visible = true;
                    btnDodaj.Visible = !divGodzinySzczegly.Visible;
                    btnDoOpinii.Visible = true;
                    gvGodziny.Columns[1].Visible = true;
                }
                else if (WNIOSKIOODBIORNADGODZINROW.STATUS == "DO_OPN" && WNIOSKIOODBIORNADGODZINROW.PRAWO_OPINIOWANIA == "T")
                {
                    // Status DO_OPN with the opinion right allows passing the request on for
                    // acceptance or rejecting it with an opinion reason.
                    btnDoAkceptacji.Visible = true;
                    btnOdrzucOpn.Style["display"] = "inline";
                    btnOdrzucOpnForm.Visible = true;
                    btnOdrzucOpnAnuluj.Visible = true;
                }
                else if (WNIOSKIOODBIORNADGODZINROW.STATUS == "DO_AKC" && WNIOSKIOODBIORNADGODZINROW.PRAWO_AKCEPTACJI == "T")
                {
                    // Status DO_AKC with the acceptance right allows approving the request or
                    // rejecting it with a reason.
                    btnZatwierdz.Visible = true;
                    btnOdrzuc.Style["display"] = "inline";
                    btnOdrzucForm.Visible = true;
                    btnOdrzucAnuluj.Visible = true;
                }
                else if (WNIOSKIOODBIORNADGODZINROW.STATUS == "ZAT" || WNIOSKIOODBIORNADGODZINROW.STATUS == "ZRE")
                {
                    // ZAT and ZRE only allow printing, and no permission flag is checked for them.
                    btnDrukuj.Visible = true;
                }
            }
            
        }

      

        #endregion

        #region Inicjalizuj pola i przyciski

        /// <summary>
        /// Binds gvGodziny from the hours XML in session and optionally changes the sort; nothing
        /// is bound when the session entry is missing.
        /// </summary>
        private void OdswiezGodziny(string sortExpression = "")
        {
            if (Session["NWOON_GODZINY_ROW"] != null)
            {
                DataSet ds = new DataSet();
                // ReadXml infers the table layout from the XML itself, so a string with no row
                // elements can yield a DataSet with no tables; that is why the count is checked
                // and the grid is then bound to null.
                ds.ReadXml(System.Xml.XmlReader.Create(new StringReader(Session["NWOON_GODZINY_ROW"].ToString())));
                if (ds.Tables?.Count > 0)
                {
                    // ViewState keeps the last applied sort as "COLUMN DIRECTION". A click on the
                    // same column turns ASC into DESC and anything else into ASC, and a different
                    // column starts at ASC. Example: with "DATA_OD ASC" stored, a click on DATA_OD
                    // gives "DATA_OD DESC" and a second click gives "DATA_OD ASC". With an empty
                    // sortExpression the view stays unsorted.
                    if (ViewState["gvGodzinySortExpression"] != null && !String.IsNullOrWhiteSpace(sortExpression))
                    {
                        string[] gvSortExpression = ViewState["gvGodzinySortExpression"].ToString().Trim().Split(' ');
                        if ((sortExpression == gvSortExpression[0]))
                        {
                            if ((gvSortExpression[1] != null) && (gvSortExpression[1] == "ASC"))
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
                    // Saved on every bind, including the first unsorted one, because the toggle
                    // above runs only when an entry already exists. A fresh table's view has an
                    // empty sort, so that first bind stores an empty string.
                    ViewState["gvGodzinySortExpression"] = ds.Tables[0].DefaultView.Sort;
                    gvGodziny.DataSource = ds.Tables[0].DefaultView;
                }
                else
                {
                    gvGodziny.DataSource = null;
                }
                gvGodziny.DataBind();
            }

        }

        /// <summary>
        /// Binds gvNadgodzinyWybor with the overtime rows tied to the hour in
        /// ViewState["ID_GODZINY"] plus rows not tied to any hour. Sorting follows the same toggle
        /// as OdswiezGodziny but with its own ViewState entry.
        /// </summary>
        private void OdswiezGodzinyNadgodzin(string sortExpression = "")
        {
            if (Session["NWOON_GODZINY_NADGODZIN_ROW"] != null)
            {
                string idGodziny = "";
                // With no hour selected, idGodziny stays empty and both halves of the filter match
                // only rows whose ID_GODZINY is blank.
                if (ViewState["ID_GODZINY"] != null) { idGodziny = ViewState["ID_GODZINY"].ToString().ToLower(); }
                DataSet ds = new DataSet();
                ds.ReadXml(System.Xml.XmlReader.Create(new StringReader(Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString())));
                // The columns are added when the XML never carried them, so the filter below can
                // index them. Added columns hold DBNull, whose ToString is empty, so such rows
                // count as unassigned.
                if (ds.Tables[0].Columns["ID_GODZINY"] == null) { ds.Tables[0].Columns.Add("ID_GODZINY"); }
                if (ds.Tables[0].Columns["ID_WNIOSKU"] == null) { ds.Tables[0].Columns.Add("ID_WNIOSKU"); }
                if (ds.Tables?.Count > 0)
                {
                    // Ids are compared lower-cased, so upper-case and lower-case forms of the same
                    // Guid match.
                    var filteredDatasource = ds.Tables[0].AsEnumerable().Where(x => x["ID_GODZINY"].ToString().ToLower() == idGodziny || string.IsNullOrWhiteSpace(x["ID_GODZINY"].ToString()));
                    // CopyToDataTable gives a separate table whose DefaultView can be sorted
                    // without touching ds.
                    var myDataView = filteredDatasource.CopyToDataTable();
                    if (ViewState["gvNadgodzinySortExpression"] != null && !String.IsNullOrWhiteSpace(sortExpression))
                    {
                        string[] gvSortExpression = ViewState["gvNadgodzinySortExpression"].ToString().Trim().Split(' ');
                        if ((sortExpression == gvSortExpression[0]))
                        {
                            if ((gvSortExpression[1] != null) && (gvSortExpression[1] == "ASC"))
                            {
                                myDataView.DefaultView.Sort = sortExpression + " DESC";
                            }
                            else
                            {
                                myDataView.DefaultView.Sort = sortExpression + " ASC";
                            }
                        }
                        else
                        {
                            myDataView.DefaultView.Sort = sortExpression + " ASC";
                        }
                    }
                    ViewState["gvNadgodzinySortExpression"] = myDataView.DefaultView.Sort;
                    gvNadgodzinyWybor.DataSource = myDataView.DefaultView;
                }
                else
                {
                    gvNadgodzinyWybor.DataSource = null;
                }
                gvNadgodzinyWybor.DataBind();
            }

        }

        /// <summary>
        /// Returns true when at least one overtime row in the current hour's view (same filter as
        /// OdswiezGodzinyNadgodzin) has RODZAJ equal to CALY_DZIEN. A missing session entry gives
        /// false.
        /// </summary>
        private bool SprawdzCzyOdbiorCalyDzien()
        {
            bool result = false;

            if (Session["NWOON_GODZINY_NADGODZIN_ROW"] != null)
            {
                string idGodziny = "";
                if (ViewState["ID_GODZINY"] != null) { idGodziny = ViewState["ID_GODZINY"].ToString().ToLower(); }
                DataSet ds = new DataSet();
                ds.ReadXml(System.Xml.XmlReader.Create(new StringReader(Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString())));
                if (ds.Tables[0].Columns["ID_GODZINY"] == null) { ds.Tables[0].Columns.Add("ID_GODZINY"); }
                if (ds.Tables[0].Columns["ID_WNIOSKU"] == null) { ds.Tables[0].Columns.Add("ID_WNIOSKU"); }
                if (ds.Tables?.Count > 0)
                {
                    var filteredDatasource = ds.Tables[0].AsEnumerable().Where(x => x["ID_GODZINY"].ToString().ToLower() == idGodziny || string.IsNullOrWhiteSpace(x["ID_GODZINY"].ToString()));
                    var myDataView = filteredDatasource.CopyToDataTable();
                    if (myDataView != null)
                    {
                        if (myDataView.Rows?.Count > 0)
                        {
                            // The RODZAJ check is an exact, case-sensitive string comparison.
                            var specCalyDzien = myDataView.AsEnumerable().Where(x => x["RODZAJ"].ToString() == "CALY_DZIEN");
                            if (specCalyDzien != null)
                            {
                                if (specCalyDzien.Count() > 0)
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region przyciski

        /// <summary>
        /// Goes back to the list. Hour edits kept only in session are not sent to the database.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("WnioskiOOdbiorNadgodzin.aspx");
        }


        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            Zapisz("UPDATE");
        }

        protected void btnDoOpinii_Click(object sender, EventArgs e)
        {
            Zapisz("DO_OPN");
        }

        protected void btnDoAkceptacji_Click(object sender, EventArgs e)
        {
            Zapisz("DO_AKC");
        }

        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            Zapisz("ZAT");
        }

        /// <summary>
        /// When ZENDERIO_URL is set, builds the PDF through a web service. A parameter object
        /// holding the company id from session and the request id is serialized to XML, the service
        /// returns the PDF as base64, and the decoded bytes are streamed as a download. Without the
        /// setting the server click does nothing here.
        /// </summary>
        protected void btnDrukuj_Click(object sender, EventArgs e)
        {
            if (Session["NWOON_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak obiektu sesjii NWOON_ROW (sesja wygasła)");
                return;
            }

            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                WnioskiOOdbiorNadgodzinRow WNIOSKIOODBIORNADGODZINROW = (WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"];
                // A request whose id is the empty Guid is not sent to the service.
                if (WNIOSKIOODBIORNADGODZINROW.ID_WNIOSKU == Guid.Empty)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak id wniosku");
                    return;
                }
                string parametryXml;
                string pdfBase64;

                try
                {
                    brineBex.OdbiorNadliczbowychParametry par = new brineBex.OdbiorNadliczbowychParametry();
                    // The cast throws when ID_FIRMY is missing from session or is not a Guid, and
                    // the catch below reports that as a parameter XML error.
                    par.IdFirmy = (Guid)Session["ID_FIRMY"];
                    par.IdWniosku = WNIOSKIOODBIORNADGODZINROW.ID_WNIOSKU;
                    parametryXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.OdbiorNadliczbowychParametry), par);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                try
                {
                    
                    // The result is the PDF as base64. A null or blank result produces no message,
                    // and the page simply renders again.
                    pdfBase64 = brineBex.Pobierz.PobierzPdfWs(parametryXml, "OdbiorNadliczbowychPobierzPdf", "www");

                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }


                if (pdfBase64 != null && pdfBase64.Trim() != "")
                {
                    try
                    {
                        // FromBase64String throws FormatException on malformed content, which the
                        // catch reports.
                        Byte[] pdf = System.Convert.FromBase64String(pdfBase64);
                        // Clearing the content and headers drops the page markup already buffered,
                        // so only the PDF bytes go out. The attachment disposition makes the
                        // browser download the file under a name built from the surname and first
                        // name.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=OdbiorNadliczbowych_" + WNIOSKIOODBIORNADGODZINROW.NAZWISKO + "_" + WNIOSKIOODBIORNADGODZINROW.IMIE + ".pdf");
                        Response.AppendHeader("Content-Length", pdf.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(pdf);
                        // Response.End stops page processing, so no page HTML is appended after
                        // the PDF bytes.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        return;
                    }
                  
                }
            }
        }

        /// <summary>
        /// With ODR, PoprawneDane requires text in tbPowodOdrzucenia, and Zapisz sends it as the
        /// approver's opinion.
        /// </summary>
        protected void btnOdrzucForm_Click(object sender, EventArgs e)
        {
            Zapisz("ODR");
        }

        protected void btnOdrzucAnuluj_Click(object sender, EventArgs e)
        {
            //nie trzeba nic robić
        }

        /// <summary>
        /// With ODR_OPN, PoprawneDane requires text in tbPowodOdrzuceniaOpn, and Zapisz sends it as
        /// the opinion giver's opinion.
        /// </summary>
        protected void btnOdrzucOpnForm_Click(object sender, EventArgs e)
        {
            Zapisz("ODR_OPN");
        }

        protected void btnOdrzucOpnAnuluj_Click(object sender, EventArgs e)
        {
            //nie trzeba nic robić
        }

        /// <summary>
        /// Before leaving for the overtime selection page, checks that the request and its hours
        /// are still in session. The selection page gets this page's name as STRONA, and on the
        /// next fresh load Page_Load picks up the chosen rows from Session["NDO_GODZINY_WYBRANE"].
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            if (Session["NWOON_ROW"] == null)
            {
               lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_ROW.");
                return;
            }

            if (Session["NWOON_GODZINY_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_GODZINY_ROW.");
                return;
            }
            ViewState["ID_GODZINY"] = null;
            Response.Redirect("NadgodzinyDoOdbioru.aspx?AKCJA=WYBIERZ&STRONA=WnioskiOOdbiorNadgodzinSzczegoly.aspx");

        }

        /// <summary>
        /// Merges the overtime rows picked on the selection page into the request's overtime XML.
        /// It then opens the hour panel in add mode, shows the unassigned rows and prefills the
        /// form.
        /// </summary>
        private void DodajPoWyborzeNadgodzin()
        {
            btnDodaj.Visible = false;
            divGodzinySzczegly.Visible = true;
            btnGodzinyDodaj.Visible = true;
            btnGodzinyZapisz.Visible = false;
            bool bSprwdzCalyDzien;

            //Dodawanie dodawanych nadgodzin do listy nadgodzin i importowanie nowego elementu dodawanego
            try
            {
                DataSet dsImport = new DataSet();
                dsImport.ReadXml(System.Xml.XmlReader.Create(new StringReader( Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString())));
                if (dsImport.Tables?.Count > 0)
                { 
                    // Adding ID_GODZINY, ID_WNIOSKU and NOWY to both tables gives them matching
                    // columns for ImportRow. Rows whose XML carried no such column get blank
                    // values, which marks them as not yet tied to an hour.
                    if (dsImport.Tables[0].Columns["ID_GODZINY"] == null) { dsImport.Tables[0].Columns.Add("ID_GODZINY"); }
                    if (dsImport.Tables[0].Columns["ID_WNIOSKU"] == null) { dsImport.Tables[0].Columns.Add("ID_WNIOSKU"); }
                    if (dsImport.Tables[0].Columns["NOWY"] == null) { dsImport.Tables[0].Columns.Add("NOWY"); }

                    DataSet dsExport = new DataSet();
                    dsExport.ReadXml(System.Xml.XmlReader.Create(new StringReader(Session["NDO_GODZINY_WYBRANE"].ToString())));
                    if (dsExport.Tables[0].Columns["ID_GODZINY"] == null) { dsExport.Tables[0].Columns.Add("ID_GODZINY"); }
                    if (dsExport.Tables[0].Columns["ID_WNIOSKU"] == null) { dsExport.Tables[0].Columns.Add("ID_WNIOSKU"); }
                    if (dsExport.Tables[0].Columns["NOWY"] == null) { dsExport.Tables[0].Columns.Add("NOWY"); }

                    foreach (DataRow drExp in dsExport.Tables[0].Rows)
                    {
                        // MINUTY_STR is H:MM, with the hours unpadded and the minutes padded to
                        // two digits by prefixing "00" and keeping the last two characters. For
                        // 135, the parts are 2 and 15, giving "2:15". For 5, the parts are 0 and
                        // "005" → "05", giving "0:05".
                        drExp["MINUTY_STR"] = (Convert.ToInt32(drExp["MINUTY"]) / 60).ToString() + ":" + ("00" + (Convert.ToInt32(drExp["MINUTY"]) % 60).ToString()).Substring(("00" + (Convert.ToInt32(drExp["MINUTY"]) % 60).ToString()).Length - 2, 2);
                        dsImport.Tables[0].ImportRow(drExp);
                    }

                    // GetXml turns the merged table back into the session XML.
                    Session["NWOON_GODZINY_NADGODZIN_ROW"] = dsImport.GetXml();
                }
                else
                {
                    // When the current overtime XML gives no table, the picked XML becomes the
                    // request's overtime list unchanged.
                    Session["NWOON_GODZINY_NADGODZIN_ROW"] = Session["NDO_GODZINY_WYBRANE"].ToString();
                }
                // Cleared so that a later fresh load of this page does not merge the same rows
                // again.
                Session["NDO_GODZINY_WYBRANE"] = null;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z nowymi nadgodzinami: " + ex.Message);
                return;
            }

            // On this fresh load ViewState has no ID_GODZINY, so the grid shows only rows not yet
            // tied to an hour, which includes the rows just picked.
            OdswiezGodzinyNadgodzin();

             bSprwdzCalyDzien = SprawdzCzyOdbiorCalyDzien();

            // The day defaults to tomorrow and both times start empty.
            tbDzien.Text = DateTime.Now.Date.AddDays(1).ToString("yyyy-MM-dd");
            tbGodzinaOd.Text = "";
            tbGodzinaDo.Text = "";
            btnDodaj.Visible = false;
            // The hint appears when a whole-day row is among the unassigned rows. btnGodzinyDodaj
            // then records that kind of row's minutes instead of the entered span.
            lblPodajGodzinyCalyDzien.Visible = bSprwdzCalyDzien;
        }

        #endregion

        #region Funkcje pomocnicze

        /// <summary>
        /// Runs before every workflow save. The hours grid must show at least one row, and each
        /// reject operation needs its own reason text. gvGodziny.Rows counts only the rows of the
        /// page currently rendered.
        /// </summary>
        bool PoprawneDane(string operacja)
        {
            if (gvGodziny.Rows == null || gvGodziny.Rows.Count <= 0) { lblError.Text = Wspolne.FormatJQueryError("Brak godzin"); return false; }
            if (operacja == "ODR" && String.IsNullOrWhiteSpace(tbPowodOdrzucenia.Text)) { lblError.Text = Wspolne.FormatJQueryError("Brak powodu odrzucenia"); return false; }
            if (operacja == "ODR_OPN" && String.IsNullOrWhiteSpace(tbPowodOdrzuceniaOpn.Text)) { lblError.Text = Wspolne.FormatJQueryError("Brak powodu odrzucenia"); return false; }
            return true;
        }

        /// <summary>
        /// Validates the hour form and gathers every problem into one comma-separated message
        /// instead of stopping at the first one. Returns false when any check failed.
        /// </summary>
        bool PoprawneGodziny()
        {
            string komunikat = "";
            bool result = true;
            CultureInfo invariant = CultureInfo.InvariantCulture;

            #region Dzień
            //Dzień
            if (String.IsNullOrWhiteSpace(tbDzien.Text)) { komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Nie podano dnia"; result = false; }
            else
            {
                DateTime? dni = null;
                // Only exact yyyy-MM-dd in the invariant culture is accepted. On failure dni stays
                // null and the range checks are skipped.
                try { dni = DateTime.ParseExact(tbDzien.Text, "yyyy-MM-dd", invariant); }
                catch { komunikat += ((!String.IsNullOrWhiteSpace(komunikat)) ? ", " : "") + "Błędny format daty"; result = false; }

                if (dni.HasValue)
                {
                    string confCzyString = "";
                    string confDniString = "";
                    int? confDni = null;
                    // The days-back limit comes from an application option. A failed read adds an
                    // error, but the conversion is still attempted on whatever text came back.
                    if (!Data.OdczytajOpcje("WNIOSKI_O_NADGODZINY_POLECENIE_PRACY_DNI_WSTECZ", ref confCzyString, ref confDniString))
                    {
                        komunikat += ((!String.IsNullOrWhiteSpace(komunikat)) ? ", " : "") + "Błąd odczytu liczby dni wstecz: " + (confCzyString ?? "");
                        result = false;
                    }

                    try { confDni = Convert.ToInt32(confDniString); }
                    catch (Exception ex) { komunikat += ((!String.IsNullOrWhiteSpace(komunikat)) ? ", " : "") + "Błęd konwersji liczby dni wstecz: " + ex.Message; result = false; }

                    if (confDni.HasValue)
                    {
                        // The earliest allowed day is today minus the configured count, inclusive:
                        // with 7, a day seven days back passes and a day eight days back fails.
                        // Days in the future are not limited here.
                        if (DateTime.Now.Date.AddDays(-confDni.Value) > dni)
                        {
                            komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Godziny można dodać tylko " + confDni.Value.ToString() + " dni wstecz (" + DateTime.Now.Date.AddDays(-confDni.Value).ToString("yyyy-MM-dd") + ")";
                            result = false;
                        }
                    }
                       
                }

            }
            #endregion

            #region od godzina

            //Od
            DateTime? od = null;
            if (String.IsNullOrWhiteSpace(tbGodzinaOd.Text)) { komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Nie podano godziny rozpoczęcia"; result = false; }
            else
            {
                // Prefixing a fixed date makes ParseExact check only the HH:mm part, as a 24-hour
                // time.
                try { od = DateTime.ParseExact("2000-01-01 " + tbGodzinaOd.Text, "yyyy-MM-dd HH:mm", invariant); }
                catch { komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Błędny format godziny rozpoczęcia"; result = false; }
            }
            #endregion

            #region do godzina
            //Do
            DateTime? _do = null;
            if (String.IsNullOrWhiteSpace(tbGodzinaDo.Text)) { komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Nie podano godziny zakończenia"; result = false; }
            else
            {
                try { _do = DateTime.ParseExact("2000-01-01 " + tbGodzinaDo.Text, "yyyy-MM-dd HH:mm", invariant); }
                catch { komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Błędny format godziny zakończenia"; result = false; }
            }
            //jeżeli obie godziny poprawne to sprawdzenie czy nie są równe
            if (od == _do) { komunikat += (!String.IsNullOrWhiteSpace(komunikat) ? ", " : "") + "Godziny od do nie mogą być równe"; result = false; }
            #endregion

            if (!result) { lblError.Text = Wspolne.FormatJQueryError(komunikat); }
           
            return result;
        }

        /// <summary>
        /// Sends the whole request to dbo.WNIOSKI_O_ODBIOR_NADGODZIN_BATCH in one call: request and
        /// employee ids, the operation code, the hours XML and overtime XML from session, and at
        /// most one reject reason. An empty status from Data.WykonajCommand means success and leads
        /// back to the list; any error keeps the user on the page with a message.
        /// </summary>
        private void Zapisz(string operacja)
        {
            #region Sprawdzenie czy ustawione NWOON_ROW
            if (Session["NWOON_ROW"] == null) 
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak obiektu sesjii NWOON_ROW (sesja wygasła)");
                return; 
            }
            #endregion

            #region Sprawdznie czy poprawne dane
            if (!PoprawneDane(operacja)) { return; }
            #endregion

            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "dbo.WNIOSKI_O_ODBIOR_NADGODZIN_BATCH";
                command.CommandType = CommandType.StoredProcedure;
                // Uses the same connection string whose presence Page_Load checks on every
                // request.
                command.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                command.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                command.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                command.Parameters.Add("@P_GODZINY_XML", SqlDbType.Xml);
                command.Parameters.Add("@P_GODZINY_NADGODZIN_XML", SqlDbType.Xml);
                command.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);
                // Size -1 maps both reason parameters to varchar(max).
                command.Parameters.Add("@P_OPINIA_ZATWIERDZAJACEGO", SqlDbType.VarChar, -1);
                command.Parameters.Add("@P_OPINIA_OPINIUJACEGO", SqlDbType.VarChar, -1);

                #region Załadowanie parametrów w zależności od operacji

                WnioskiOOdbiorNadgodzinRow WNIOSKIOODBIORNADGODZINROW = (WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"];
                command.Parameters["@P_ID_WNIOSKU"].Value = WNIOSKIOODBIORNADGODZINROW.ID_WNIOSKU;
                command.Parameters["@P_ID_PRACOWNIKA"].Value = WNIOSKIOODBIORNADGODZINROW.ID_PRACOWNIKA;
                command.Parameters["@P_OPERACJA"].Value = operacja;
                // Only the reason that belongs to the current operation is sent; the other reason
                // is sent as DBNull.
                if (operacja == "ODR") { command.Parameters["@P_OPINIA_ZATWIERDZAJACEGO"].Value = tbPowodOdrzucenia.Text; }
                else { command.Parameters["@P_OPINIA_ZATWIERDZAJACEGO"].Value = DBNull.Value; }
                if (operacja == "ODR_OPN") { command.Parameters["@P_OPINIA_OPINIUJACEGO"].Value = tbPowodOdrzuceniaOpn.Text; }
                else { command.Parameters["@P_OPINIA_OPINIUJACEGO"].Value = DBNull.Value; }
                
                #endregion

                #region Załadowanie Xmla z godzinami
                // The session XML is sent as it is. Every hour and overtime edit made on this page
                // reaches the database only through these two parameters.
                command.Parameters["@P_GODZINY_XML"].Value = Session["NWOON_GODZINY_ROW"].ToString();
                #endregion

                #region Załadowanie Xmla z godzinami nadgodzin
                command.Parameters["@P_GODZINY_NADGODZIN_XML"].Value = Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString();
                #endregion

                #region wykonanie procedury zapisu wniosku
                string competitStatus = "";
                // Errors come back through the ref string instead of being thrown, and an empty
                // string means success.
                Data.WykonajCommand(command, ref competitStatus);
                
                if (competitStatus != "")
                {
                    // The message names the operation, and an empty operation code shows as "BRAK
                    // operacji".
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu (" + (string.IsNullOrEmpty(operacja) ? "BRAK operacji" : operacja) + "): " + competitStatus);
                    return;
                }

                #endregion
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przygotowywania do wysyłania: " + ex.Message);
                return;
            }
            // The redirect sits outside the try, so the ThreadAbortException that
            // Response.Redirect(string) uses to end the request is not caught and shown as an
            // error.
            Response.Redirect("WnioskiOOdbiorNadgodzin.aspx");
        
        }
        #endregion

        #region SDS
        /// <summary>
        /// Supplies the request id to the hours data source query. If the session row is missing,
        /// the parameter is left unchanged and an error is shown.
        /// </summary>
        protected void sdsGodziny_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            if (Session["NWOON_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_ROW podczas inicjalizacji pól.");
                return;
            }

            e.Command.Parameters["@P_ID_WNIOSKU"].Value = ((WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"]).ID_WNIOSKU;
        }

        protected void sdsGodziny_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
        }
        #endregion


        #region Godziny - poziome gridy, okna i funkcje - wybór z nadgodzin

        /// <summary>
        /// Adds one pickup hour to the hours XML and ties the unassigned overtime rows to it, using
        /// their minutes to cover the span. All three session entries and a valid form are
        /// required. Edits are made on local copies, and both session strings are written only at
        /// the end, so an early return leaves them unchanged.
        /// </summary>
        protected void btnGodzinyDodaj_Click(object sender, EventArgs e)
        {
            if (Session["NWOON_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_ROW.");
                return;
            }

            if (Session["NWOON_GODZINY_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_GODZINY_ROW.");
                return;
            }

            if (Session["NWOON_GODZINY_NADGODZIN_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak NWOON_GODZINY_NADGODZIN_ROW.");
                return;
            }

            if (!PoprawneGodziny()) { return; }

            XmlDocument document = new XmlDocument();
            // The new hour gets a fresh Guid. It becomes the hour's key in the hours XML and the
            // link stamped on every overtime row the hour takes.
            Guid idGodziny = Guid.NewGuid();
            double iMinuty = 0;
            double iMinutyPobierz = 0;

            //Dodawanie godzin do danych w sesji NWOON_GODZINY
            try
            {
                DateTime dtOd = DateTime.ParseExact(tbDzien.Text + " " + tbGodzinaOd.Text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                DateTime dtDo = DateTime.ParseExact(tbDzien.Text + " " + tbGodzinaDo.Text, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

                // A To time earlier than From means the span ends the next day: 22:00 to 02:00
                // becomes 240 minutes. Equal times were already rejected by PoprawneGodziny.
                if (dtDo < dtOd)
                {
                    dtDo = dtDo.AddDays(1);
                }
                iMinuty = (dtDo - dtOd).TotalMinutes;
                iMinutyPobierz = iMinuty;

                if (dtDo < dtOd)
                {
                    dtDo = dtDo.AddDays(1);
                }

                document.LoadXml(Session["NWOON_GODZINY_ROW"].ToString());
                StringBuilder sb = new StringBuilder();
                sb.Append("<Godzina>");
                sb.Append("<ID_GODZINY>" + idGodziny.ToString() + "</ID_GODZINY>");
                sb.Append("<ID_WNIOSKU>" + ((WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"]).ID_WNIOSKU.ToString() + "</ID_WNIOSKU>");
                // DATA_OD and DATA_DO use yyyy-MM-dd HH:mm, the format the PODGLAD handler parses
                // back.
                sb.Append("<DATA_OD>" + dtOd.ToString("yyyy-MM-dd HH:mm") + "</DATA_OD>");
                sb.Append("<DATA_DO>" + dtDo.ToString("yyyy-MM-dd HH:mm") + "</DATA_DO>");

                WnioskiOOdbiorNadgodzinRow WNIOSKIOODBIORNADGODZINROW = (WnioskiOOdbiorNadgodzinRow)Session["NWOON_ROW"];

                //Sprawdzenie czy jest odbiór całego dnia, sprawdzenie czy wystarczająca ilość nadgodzin do odbory, zmniejszenie nadgodzin aby były wystarczajaco do odbioru
                if (Session["NWOON_GODZINY_NADGODZIN_ROW"] != null)
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(System.Xml.XmlReader.Create(new StringReader(Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString())));
                    if (ds.Tables[0].Columns["ID_GODZINY"] == null) { ds.Tables[0].Columns.Add("ID_GODZINY"); }
                    if (ds.Tables[0].Columns["ID_WNIOSKU"] == null) { ds.Tables[0].Columns.Add("ID_WNIOSKU"); }
                    if (ds.Tables[0].Columns["NOWY"] == null) { ds.Tables[0].Columns.Add("NOWY"); }
                    if (ds.Tables?.Count > 0)
                    {
                        bool bSprwdzCalyDzien = false;
                        int iMinutyPosianoPobrano = 0;
                        // Only rows not yet tied to any hour, those with a blank ID_GODZINY, are
                        // used.
                        var filteredDatasource = ds.Tables[0].AsEnumerable().Where(x => String.IsNullOrWhiteSpace(x["ID_GODZINY"].ToString()));
                        // Each row is stamped with the new hour id, the request id and NOWY = T,
                        // and its minutes are subtracted from what is still needed. A row larger
                        // than the remainder is cut down to it. Example: 240 needed and rows of
                        // 180 and 120. The first row is taken whole, leaving 60; the second is cut
                        // to 60 ("1:00"), leaving 0. Any later row is cut to 0 minutes but still
                        // stamped.
                        foreach (DataRow dr in filteredDatasource)
                        {
                            dr["ID_GODZINY"] = idGodziny.ToString();
                            dr["ID_WNIOSKU"] = WNIOSKIOODBIORNADGODZINROW.ID_WNIOSKU.ToString();
                            dr["NOWY"] = "T";
                            
                            if (dr["RODZAJ"].ToString() == "CALY_DZIEN") { bSprwdzCalyDzien = true; }
                            // Holds the row's minutes read before any cut. After the loop it
                            // therefore holds the value of the last unassigned row.
                            iMinutyPosianoPobrano = Convert.ToInt32(dr["MINUTY"]);

                            if (iMinutyPobierz >= iMinutyPosianoPobrano) {   iMinutyPobierz -= iMinutyPosianoPobrano;  }
                                else
                            {   dr["MINUTY"] = iMinutyPobierz;
                                dr["MINUTY_STR"] = (Convert.ToInt32(iMinutyPobierz) / 60).ToString() + ":" + ("00" + (iMinutyPobierz % 60).ToString()).Substring(("00" + (iMinutyPobierz % 60).ToString()).Length -2, 2);
                                iMinutyPobierz = 0;
                            }
                        }
                        // Without a whole-day row, the overtime must cover the whole span. This
                        // return leaves session untouched, because ds and document are local
                        // copies.
                        if (iMinutyPobierz > 0 && !bSprwdzCalyDzien)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brakuje nadgodzin (" + Convert.ToInt32(iMinutyPobierz).ToString() + " minut) aby dodać odbiór w podanym czasie");
                            return;
                        }

                        // A whole-day pickup records the minutes of the last row used, not the
                        // entered span. Otherwise the computed span is recorded, with empty RODZAJ
                        // fields.
                        if (bSprwdzCalyDzien)
                        {
                            sb.Append("<RODZAJ>CALY_DZIEN</RODZAJ>");
                            sb.Append("<RODZAJ_NAZWA>Odbiór cały dzień</RODZAJ_NAZWA>");
                            sb.Append("<MINUTY>" + iMinutyPosianoPobrano.ToString() + "</MINUTY>");
                            sb.Append("<MINUTY_STR>" + (Convert.ToInt32(iMinutyPosianoPobrano) / 60).ToString() + ":" + ("00" + (iMinutyPosianoPobrano % 60).ToString()).Substring(("00" + (iMinutyPosianoPobrano % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");
                        }
                        else
                        {
                            sb.Append("<RODZAJ></RODZAJ>");
                            sb.Append("<RODZAJ_NAZWA></RODZAJ_NAZWA>");
                            sb.Append("<MINUTY>" + iMinuty.ToString() + "</MINUTY>");
                            // iMinuty is a double, and a whole number formats without decimals, so
                            // 240 gives 240 % 60 = 0 → "000" → "00", that is "4:00".
                            sb.Append("<MINUTY_STR>" + (Convert.ToInt32(iMinuty) / 60).ToString() + ":" + ("00" + (iMinuty % 60).ToString()).Substring(("00" + (iMinuty % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");
                        }
                        sb.Append("</Godzina>");

                        // The new element is parsed as a fragment and appended under the root of
                        // the hours document.
                        XmlDocumentFragment fragment = document.CreateDocumentFragment();
                        fragment.InnerXml = sb.ToString();
                        document.DocumentElement.AppendChild(fragment);
                        // Both session strings are written together, only after everything above
                        // succeeded.
                        Session["NWOON_GODZINY_NADGODZIN_ROW"] = ds.GetXml();
                        Session["NWOON_GODZINY_ROW"] = document.InnerXml;
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml: " + ex.Message);
                return;
            }

            OdswiezGodziny();

            // Closing the panel and showing btnDodaj again lets the user pick overtime for another
            // hour.
            divGodzinySzczegly.Visible = false;
            btnGodzinyDodaj.Visible = false;
            btnDodaj.Visible = true;

        }

        protected void btnGodzinyZapisz_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Closes the hour panel. Overtime rows picked but never tied to an hour are deleted from
        /// the session XML, so the next added hour does not take them.
        /// </summary>
        protected void btnGodzinyAnuluj_Click(object sender, EventArgs e)
        {
            //Usuwanie niedodanych nadgodzin z danych w sesji NWOON_GODZINY_NADGODZIN
            try
            {

                #region Usuwanie nowo wybranych nadgodzin z listy nadgodzin
                if (Session["NWOON_GODZINY_NADGODZIN_ROW"] != null)
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(System.Xml.XmlReader.Create(new StringReader(Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString())));
                    if (ds.Tables[0].Columns["ID_GODZINY"] == null) { ds.Tables[0].Columns.Add("ID_GODZINY"); }
                    if (ds.Tables[0].Columns["ID_WNIOSKU"] == null) { ds.Tables[0].Columns.Add("ID_WNIOSKU"); }
                    if (ds.Tables[0].Columns["NOWY"] == null) { ds.Tables[0].Columns.Add("NOWY"); }
                    if (ds.Tables?.Count > 0)
                    {
                        var filteredDatasource = ds.Tables[0].AsEnumerable().Where(x => String.IsNullOrWhiteSpace(x["ID_GODZINY"].ToString()));
                        // ToList takes a snapshot, so deleting rows does not change the sequence
                        // being enumerated. Rows marked deleted are left out of GetXml's output.
                        foreach (DataRow dr in filteredDatasource.ToList())
                        {
                            dr.Delete();
                        }
                        Session["NWOON_GODZINY_NADGODZIN_ROW"] = ds.GetXml();
                    }
                    
                }
                #endregion  

            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania nie dodanych nadgodzin xml: " + ex.Message);
                return;
            }

            divGodzinySzczegly.Visible = false;

            // Visibility is recomputed now that the panel is hidden, which brings btnDodaj back
            // for editable requests.
            UstawPrzyciski();

        }


        /// <summary>
        /// Handles preview and delete of an hour row. CommandArgument becomes an index into
        /// DataKeys by subtracting the rows of earlier pages: an argument of 13 with PageIndex 1
        /// and PageSize 10 gives 3.
        /// </summary>
        protected void gvGodziny_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null)
            {
                if (e.CommandName == "PODGLAD" || e.CommandName == "USUN")
                {
                    if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z godzinami.");
                        return;
                    }
                    int index = -1;
                    try
                    {
                        index = Convert.ToInt32(e.CommandArgument);
                        index = index - (gvGodziny.PageIndex * gvGodziny.PageSize);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z godzinami: " + ex.Message.ToString());
                        return;
                    }

                    if (e.CommandName == "PODGLAD")
                    {
                        #region Uzupełnienie pól podglądu godzin
                        try
                        {
                            // Selecting the hour makes OdswiezGodzinyNadgodzin show that hour's
                            // overtime rows together with any still unassigned ones.
                            ViewState["ID_GODZINY"] = gvGodziny.DataKeys[index].Values["ID_GODZINY"];
                            OdswiezGodzinyNadgodzin();
                            CultureInfo invariant = CultureInfo.InvariantCulture;
                            divGodzinySzczegly.Visible = true;
                            btnGodzinyDodaj.Visible = false;
                            btnGodzinyZapisz.Visible = false;
                            // Preview is read-only. The add and save buttons are hidden, the
                            // cancel button reads "Zamknij", and the date and time inputs with
                            // their time pickers are disabled.
                            btnGodzinyAnuluj.Text = "Zamknij";
                            // DATA_OD and DATA_DO are split back into a day and two times using
                            // the same yyyy-MM-dd HH:mm format that btnGodzinyDodaj wrote.
                            tbDzien.Text = DateTime.ParseExact(gvGodziny.DataKeys[index].Values["DATA_OD"].ToString(), "yyyy-MM-dd HH:mm", invariant).ToString("yyyy-MM-dd");
                            tbGodzinaOd.Text = DateTime.ParseExact(gvGodziny.DataKeys[index].Values["DATA_OD"].ToString(), "yyyy-MM-dd HH:mm", invariant).ToString("HH:mm");
                            tbGodzinaDo.Text = DateTime.ParseExact(gvGodziny.DataKeys[index].Values["DATA_DO"].ToString(), "yyyy-MM-dd HH:mm", invariant).ToString("HH:mm");
                            btnDodaj.Visible = false;

                            tbDzien.Enabled = false;
                            tbGodzinaOd.Enabled = false;
                            btnTimepickerButtonOd.Style["display"] = "none";
                            tbGodzinaDo.Enabled = false;
                            btnTimepickerButtonDo.Style["display"] = "none";
                         
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania pól z godzinami: " + ex.Message.ToString());
                        }
                        #endregion
                    }
                    else if (e.CommandName == "USUN")
                    {
                        #region Usuwanie godzin z xml'a i zapis do sesji NWOON_GODZINY_ROW
                        try
                        {
                            // Finds the first ID_GODZINY element that matches case-insensitively
                            // and removes its parent, which is the hour record.
                            XmlDocument document = new XmlDocument();
                            document.LoadXml(Session["NWOON_GODZINY_ROW"].ToString());

                            XmlNode KEIdName = null;
                            foreach (XmlNode XmlKEnode in document.GetElementsByTagName("ID_GODZINY"))
                            {
                                if (XmlKEnode.InnerText.ToLower() == gvGodziny.DataKeys[index].Values["ID_GODZINY"].ToString().ToLower())
                                {
                                    KEIdName = XmlKEnode.ParentNode;
                                    break;
                                }
                            }
                            if (KEIdName == null) 
                            { 
                                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono usuwanych godzin.");
                                return;
                            }
                            KEIdName.ParentNode.RemoveChild(KEIdName);
                            Session["NWOON_GODZINY_ROW"] = document.InnerXml;

                            //zapamiętanie usuniętch godzin (potrzebne tylko dla usuniętychg godzin pobranych z bazy danych
                            List<string> idsUsuniete = new List<string>();
                            // The deleted id is kept lower-cased and at most once in a session
                            // list. The list is written back so session holds it even when it was
                            // newly created here.
                            if (Session["NWOON_GODZINY_USUNIETE"] != null) { idsUsuniete = (List<string>)Session["NWOON_GODZINY_USUNIETE"]; }
                            if (!idsUsuniete.Contains(gvGodziny.DataKeys[index].Values["ID_GODZINY"].ToString().ToLower())) 
                            { idsUsuniete.Add(gvGodziny.DataKeys[index].Values["ID_GODZINY"].ToString().ToLower()); }
                            Session["NWOON_GODZINY_USUNIETE"] = idsUsuniete;

                            
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania pól z godzinami: " + ex.Message.ToString());
                            return;
                        }
                        #endregion

                        #region Usuwanie nadgodzin z xml'a i zapis do sesji NWOON_GODZINY_NADGODZIN_ROW
                        // The overtime rows are removed by the same hour id. When an hour has
                        // several overtime rows, all matches are removed.
                        try
                        {
                            XmlDocument document = new XmlDocument();
                            document.LoadXml(Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString());

                            // Matches are collected first and removed afterwards, because
                            // GetElementsByTagName returns a live list that removing nodes inside
                            // the loop would change.
                            List<XmlNode> KEIdNames = new List<XmlNode>();
                            foreach (XmlNode XmlKEnode in document.GetElementsByTagName("ID_GODZINY"))
                            {
                                if (XmlKEnode.InnerText.ToLower() == gvGodziny.DataKeys[index].Values["ID_GODZINY"].ToString().ToLower())
                                {
                                    KEIdNames.Add(XmlKEnode.ParentNode);
                                }
                            }
                            // An hour with no overtime rows is reported as an error here, after
                            // the hour itself was already removed from session in the step above.
                            if (KEIdNames.Count == 0)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono usuwanych godzin nadgodzin.");
                                return;
                            }
                            foreach (XmlNode KEIdName in KEIdNames)
                            {
                                KEIdName.ParentNode.RemoveChild(KEIdName);
                            }
                            Session["NWOON_GODZINY_NADGODZIN_ROW"] = document.InnerXml;


                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania pól z godzinami nadgodzin: " + ex.Message.ToString());
                            return;
                        }
                        #endregion

                        // After a delete the panel is closed, the buttons are recomputed and the
                        // grid is rebound from the updated XML.
                        divGodzinySzczegly.Visible = false;

                        UstawPrzyciski();

                        OdswiezGodziny();

                    }

                }
            }
        }

        /// <summary>
        /// Gives each row's delete link a confirm dialog naming the hour span. Declining the dialog
        /// returns false and cancels the postback.
        /// </summary>
        protected void gvGodziny_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.FindControl("lbUsunGrid") != null)
                {

                    //--Ustawienie napisu na przyciskach delete
                    try
                    {
                        string godzinaOd = gvGodziny.DataKeys[e.Row.RowIndex].Values["DATA_OD"].ToString();
                        string godzinaDo = gvGodziny.DataKeys[e.Row.RowIndex].Values["DATA_DO"].ToString();

                        ((LinkButton)e.Row.FindControl("lbUsunGrid")).Attributes.Add("OnClick", "javascript: return confirm('Usunąć godziny: " + godzinaOd + " - " + godzinaDo + " ?');");
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania pytania przycisku usuń: " + ex.Message.ToString());
                    }
                }
            }
        }


        /// <summary>
        /// Each sort click rebuilds the view from the session XML; the direction toggle lives in
        /// OdswiezGodziny.
        /// </summary>
        protected void gvGodziny_Sorting(object sender, GridViewSortEventArgs e)
        {
            OdswiezGodziny(e.SortExpression);
        }

        #endregion

        /// <summary>
        /// The overtime grid re-sorts with the same hour filter, because ViewState["ID_GODZINY"] is
        /// left unchanged.
        /// </summary>
        protected void gvNadgodzinyWybor_Sorting(object sender, GridViewSortEventArgs e)
        {
            OdswiezGodzinyNadgodzin(e.SortExpression);

        }
    }
}
