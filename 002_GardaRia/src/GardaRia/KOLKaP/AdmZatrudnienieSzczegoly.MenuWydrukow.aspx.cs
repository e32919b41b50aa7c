/*
 * Builds the print menu and the pay-derivative widgets of the employment details page. It loads
 * dictionaries and per-application data through stored procedures, keeps them in session, binds
 * them to a drop-down list and a grid, and injects a client script that copies the chosen
 * derivative's value into a text box. Document templates are listed into several HTML tables as
 * LinkButtons whose IDs carry the template GUID. Clicking one produces a PDF, either from a web
 * service when the ZENDERIO_URL setting exists or locally from a DevExpress report fed by four
 * stored procedures. The session keys CONNECTION_STRING, ZATRUDNIENIE_ROW and ID_FIRMY must be set
 * before these methods run, and OdswiezPochodnePlacySlownik must run before
 * DodajPochodnePlacyChangedScript, because the script is built from the table the former stores in
 * session.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using System.Text;
using SYNORIX.Klient.WebService;
using brineBex;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Slowniki.Forms;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {

        /// <summary>
        /// Odświeżenie słownika pochodnych płacy
        /// </summary>
        private void OdswiezPochodnePlacySlownik()
        {
            // Without a connection string the method returns silently, leaving the drop-down
            // unbound and showing no error.
            if (Session["CONNECTION_STRING"] != null)
            {
                try
                {
                    // The result fills the typed table in dsZatrudnienie; GetTable reports failure
                    // through its return value and puts the reason in the blad text.
                    SqlCommand cmd = new SqlCommand()
                    {
                        CommandText = "dbo.S_POCHODNYCH_PLACY_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                        Parameters = { { "@P_POKAZ_WWW", SqlDbType.Char, 1 }},
                    };

                    cmd.Parameters["@P_POKAZ_WWW"].Value = 'T';

                    string blad = "";
                    // On failure the message from GetTable is shown and nothing new is stored in
                    // session.
                    if (!Data.GetTable(cmd, dsZatrudnienie.S_POCHODNYCH_PLACY_LIST, ref blad))
                    {
                        lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(blad);
                        return;
                    }

                    // A placeholder row with Guid.Empty, an empty code, the " - wybierz -" label
                    // and value 0 is appended only when the procedure returned at least one row;
                    // an empty dictionary is reported as an error instead and is neither stored
                    // nor bound.
                    if (dsZatrudnienie.S_POCHODNYCH_PLACY_LIST.Rows.Count > 0)
                    {
                        DsZatrudnienie.S_POCHODNYCH_PLACY_LISTRow row = dsZatrudnienie.S_POCHODNYCH_PLACY_LIST.NewS_POCHODNYCH_PLACY_LISTRow();

                        row.ID_POCHODNEJ = Guid.Empty;
                        row.KOD = "";
                        row.NAZWA = " - wybierz -";
                        row.WARTOSC = 0;

                        dsZatrudnienie.S_POCHODNYCH_PLACY_LIST.Rows.Add(row);

                        // The table, placeholder included, is kept in session so
                        // DodajPochodnePlacyChangedScript can build its client-side lookup from it
                        // on later requests.
                        Session["S_POCHODNYCH_PLACY"] = dsZatrudnienie.S_POCHODNYCH_PLACY_LIST;

                        ddlPochodnePlacy.DataBind();

                        // The check avoids assigning a value the bound list lacks, which a
                        // DropDownList rejects with an exception.
                        if (Data.DdlZawieraWartosc(ddlPochodnePlacy, Guid.Empty))
                            ddlPochodnePlacy.SelectedValue = Guid.Empty.ToString();
                    }
                    else
                        lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Nie znaleziono w słowniku pochodnych płacy");
                }
                catch (Exception ex)
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odświeżania słownika pochodnych: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Dodanie skryptu pobierającego wartość wybranej pochodnej z listy rozwijalnej
        /// </summary>
        private void DodajPochodnePlacyChangedScript()
        {
            // Does nothing until OdswiezPochodnePlacySlownik has stored the dictionary in session.
            if (Session["S_POCHODNYCH_PLACY"] != null)
            {
                try
                {
                    DsZatrudnienie.S_POCHODNYCH_PLACY_LISTDataTable tab = (DsZatrudnienie.S_POCHODNYCH_PLACY_LISTDataTable)Session["S_POCHODNYCH_PLACY"];

                    // The generated function is a chain of independent if statements, one per
                    // dictionary row. Each compares the drop-down's current value with a row ID
                    // and, on a match, writes that row's WARTOSC into tbPochodneWartosc, so the
                    // placeholder row writes 0.
                    StringBuilder script = new StringBuilder(
                    "<script language = JavaScript > " +
                    "function PochodnePlacyChanged() {");

                    foreach (DsZatrudnienie.S_POCHODNYCH_PLACY_LISTRow row in tab)
                        script.AppendLine("if ($(\"#ddlPochodnePlacy\").val() == '" + row.ID_POCHODNEJ.ToString() + "') $(\"#tbPochodneWartosc\").val(" + row.WARTOSC.ToString().Replace(",", ".") + "); ");

                    script.AppendLine("}");
                    script.AppendLine("</script>");

                    // The key keeps the function from being registered twice within one request.
                    if (!ClientScript.IsStartupScriptRegistered("PochodnePlacyChanged"))
                        ClientScript.RegisterStartupScript(this.GetType(), "PochodnePlacyChanged",
                            script.ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas dodwania skryptu pochodnych: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Odświeżenie/załadowanie pochodnych płacy
        /// </summary>
        private void OdswiezPochodnePlacy()
        {
            // Needs both the connection string and the employment row in session; otherwise it
            // returns without a message.
            if (Session["CONNECTION_STRING"] != null && Session["ZATRUDNIENIE_ROW"] != null)
            {
                try
                {
                    Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                    // The database is queried only when no copy exists in session. After that,
                    // every call rebinds the session copy, so changes held in that table persist
                    // across postbacks, and the query runs again only once that session key is
                    // null.
                    if (Session["AK_ZATRUDNIENIE_POCHODNE"] == null)
                    {
                        SqlCommand cmd = new SqlCommand()
                        {
                            CommandText = "dbo.AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST",
                            CommandType = CommandType.StoredProcedure,
                            Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                            Parameters = { { "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier }},
                        };

                        // Rows are selected by the ID_WNIOSKU of the employment row kept in
                        // session.
                        cmd.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;

                        string blad = "";
                        if (!Data.GetTable(cmd, dsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST, ref blad))
                        {
                            lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(blad);
                            return;
                        }

                        Session["AK_ZATRUDNIENIE_POCHODNE"] = dsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST;

                        // Here the grid binds to the whole dataset and picks the table by name
                        // through DataMember.
                        gvPochodnePlacy.DataSource = dsZatrudnienie;
                        gvPochodnePlacy.DataMember = "AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST";

                        gvPochodnePlacy.DataBind();
                    }
                    else
                    {
                        DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable tab = (DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)Session["AK_ZATRUDNIENIE_POCHODNE"];

                        // The session copy is itself a DataTable, so DataMember is reset to empty
                        // and the grid binds to the table directly instead of looking up a named
                        // member.
                        gvPochodnePlacy.DataSource = tab;
                        gvPochodnePlacy.DataMember = "";

                        gvPochodnePlacy.DataBind();
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odświeżania pochodnych: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Tworzy elementy menu z wzorami dokumentow
        /// </summary>
        private void WzoryDokumentowMenu()
        {
            // Unlike the methods above, this one reports a missing connection string.
            if (Session["CONNECTION_STRING"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd odczytu połączenia");
                return;
            }
            try
            {
                // A missing ZATRUDNIENIE_ROW yields null, so the property access below throws and
                // the catch at the end reports it as a menu error.
                Zatrudnienie.ZatrudnienieRow ZatrudnienieRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // Templates are listed only for an employment record that already has a contract;
                // with Guid.Empty no menu items are added.
                if (ZatrudnienieRow.ID_UMOWY != Guid.Empty)
                {
                    // One command is reused for three queries that differ only in @P_KOD; the
                    // company comes from the ID_FIRMY session value.
                    SqlCommand cmdWzorDokumentuLista = new SqlCommand();
                    cmdWzorDokumentuLista.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    cmdWzorDokumentuLista.CommandText = "DBO.[S_WZOROW_DOKUMENTOW_LIST]";
                    cmdWzorDokumentuLista.CommandType = CommandType.StoredProcedure;
                    cmdWzorDokumentuLista.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
                    cmdWzorDokumentuLista.Parameters.Add("@P_KOD", SqlDbType.VarChar, 10);
                    cmdWzorDokumentuLista.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmdWzorDokumentuLista.Parameters["@P_KOD"].Value = "UZW";

                    System.Data.DataTable dtWzorDokumentuLista = new System.Data.DataTable();
                    string blad = "";

                    // Errors are detected from the blad text rather than from the return value of
                    // GetTable, which is why blad is reset to "" before each later call.
                    Data.GetTable(cmdWzorDokumentuLista, dtWzorDokumentuLista, ref blad);

                    if (blad != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + blad);
                        return;
                    }

                    for (int i = 0; i < dtWzorDokumentuLista.Rows.Count; i++)
                    {
                        // Each item ID is "hl" followed by the template's ID_WZORU. That never
                        // equals one of the fixed "ID_" names in DodajElementButtonMenu, so these
                        // items are handled by Lb_Click, which strips the prefix again.
                        DodajElementButtonMenu(tableMenuzlecenie1, "", dtWzorDokumentuLista.Rows[i]["NAZWA"].ToString(), "hl" + dtWzorDokumentuLista.Rows[i]["ID_WZORU"].ToString());
                    }

                    // Templates coded UZW went to tableMenuzlecenie1; those coded UOPW go to
                    // tableMenuPraca1.
                    cmdWzorDokumentuLista.Parameters["@P_KOD"].Value = "UOPW";

                    // Rows are cleared so the next result replaces the previous one instead of
                    // extending it; the columns created by the first fill stay.
                    dtWzorDokumentuLista.Rows.Clear();
                    blad = "";

                    Data.GetTable(cmdWzorDokumentuLista, dtWzorDokumentuLista, ref blad);

                    if (blad != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + blad);
                        return;
                    }

                    for (int i = 0; i < dtWzorDokumentuLista.Rows.Count; i++)
                    {
                        DodajElementButtonMenu(tableMenuPraca1, "", dtWzorDokumentuLista.Rows[i]["NAZWA"].ToString(), "hl" + dtWzorDokumentuLista.Rows[i]["ID_WZORU"].ToString());
                    }

                    cmdWzorDokumentuLista.Parameters["@P_KOD"].Value = "WUA";

                    dtWzorDokumentuLista.Rows.Clear();
                    blad = "";

                    Data.GetTable(cmdWzorDokumentuLista, dtWzorDokumentuLista, ref blad);

                    if (blad != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + blad);
                        return;
                    }

                    // WUA templates all go to one table, chosen by the record's flags checked in
                    // the order PRACA, ZLECENIE, FAKTURA. A record with both PRACA and ZLECENIE
                    // set to "T" gets them in tableMenuPraca1, and one with none of the three set
                    // to "T" gets them in tableMenuStaz1.
                    for (int i = 0; i < dtWzorDokumentuLista.Rows.Count; i++)
                    {
                        if (ZatrudnienieRow.PRACA == "T")
                        {
                            DodajElementButtonMenu(tableMenuPraca1, "", dtWzorDokumentuLista.Rows[i]["NAZWA"].ToString(), "hl" + dtWzorDokumentuLista.Rows[i]["ID_WZORU"].ToString());
                        }
                        else if (ZatrudnienieRow.ZLECENIE == "T")
                        {
                            DodajElementButtonMenu(tableMenuzlecenie1, "", dtWzorDokumentuLista.Rows[i]["NAZWA"].ToString(), "hl" + dtWzorDokumentuLista.Rows[i]["ID_WZORU"].ToString());
                        }
                        else if (ZatrudnienieRow.FAKTURA == "T")
                        {
                            DodajElementButtonMenu(tableMenuKonsulting1, "", dtWzorDokumentuLista.Rows[i]["NAZWA"].ToString(), "hl" + dtWzorDokumentuLista.Rows[i]["ID_WZORU"].ToString());
                        }
                        else
                        {
                            DodajElementButtonMenu(tableMenuStaz1, "", dtWzorDokumentuLista.Rows[i]["NAZWA"].ToString(), "hl" + dtWzorDokumentuLista.Rows[i]["ID_WZORU"].ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas dodawania elementów menu drukuj: " + e.Message);
            }
        }

        /// <summary>
        /// Dodaj element menu
        /// </summary>
        private void DodajElementMenu(HtmlTable table, string link, string nazwa, string id)
        {
            // Builds a plain navigating hyperlink in its own single-cell row, whereas
            // DodajElementButtonMenu creates an item that posts back.
            HyperLink hyperLink = new HyperLink();
            hyperLink.NavigateUrl = link;
            hyperLink.ID = id;
            hyperLink.Text = nazwa;
            hyperLink.Style["font-size"] = "small";

            HtmlTableCell cell = new HtmlTableCell();
            cell.Controls.Add(hyperLink);

            HtmlTableRow row = new HtmlTableRow();
            row.Cells.Add(cell);

            table.Rows.Add(row);
        }

        /// <summary>
        /// Dodaj element button menu
        /// </summary>
        private void DodajElementButtonMenu(HtmlTable table, string link, string nazwa, string id)
        {
            // Each item is a LinkButton in its own single-cell row appended to the given table.
            // For Click to fire after a postback, the button must be recreated with the same ID
            // before events are handled.
            LinkButton linkButton = new LinkButton();
            linkButton.ID = id;
            linkButton.Text = nazwa;
            linkButton.Style["font-size"] = "small";
            // Fixed IDs route to the dedicated contract handlers, and any other ID, such as the
            // "hl"-prefixed template IDs, goes to Lb_Click. The comparisons are exact and
            // case-sensitive.
            if (id == "ID_umowa_o_podnoszeniu_kwalifikacji")
                linkButton.Click += new System.EventHandler(Lb_ClickUOPK);
            else if (id == "ID_umowa_o_prace")
                linkButton.Click += new System.EventHandler(Lb_ClickUOP);
            else if (id == "ID_umowa_zlecenie")
                linkButton.Click += new System.EventHandler(Lb_ClickZlecenie);
            else if (id == "ID_Rejestr_godzin_realizacji_zlecenia")
                linkButton.Click += new System.EventHandler(Lb_ClickRejestrGodzin);
            else 
                linkButton.Click += new System.EventHandler(Lb_Click);

            HtmlTableCell cell = new HtmlTableCell();
            cell.Controls.Add(linkButton);

            HtmlTableRow row = new HtmlTableRow();
            row.Cells.Add(cell);

            table.Rows.Add(row);
        }

        /// <summary>
        /// Generic template print: the clicked button's ID carries the template GUID, and the PDF
        /// comes from the web service when ZENDERIO_URL is configured or from a locally built
        /// report otherwise. The bytes are sent as a download named after the button text; on any
        /// failure an error is shown in lblError or written to the response, and nothing is
        /// downloaded.
        /// </summary>
        private void Lb_Click(object sender, System.EventArgs e)
        {
            // Without the employment row, the error is written straight into the response stream
            // rather than into lblError.
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                Response.Write(Class.Wspolne.FormatJQueryError("Brak ZATRUDNIENIE_ROW"));
                return;
            }

            Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            if (sender != null && sender is LinkButton)
            {
                var lb = (LinkButton)sender;
                byte[] pdfBytes = null; 
                try
                {
                    // An ID shorter than ten characters cannot hold the prefix plus a GUID. A
                    // valid one is "hl" plus a 36-character GUID, 38 characters in all, and
                    // Substring(2) leaves only the GUID text, which new Guid parses below and
                    // rejects with an exception if it is malformed.
                    if (lb.ID == null || lb.ID.ToString() == "" || lb.ID.Length < 10)
                    {
                        Response.Write(Class.Wspolne.FormatJQueryError("Nie przekazano ID_WZORU"));
                        return;
                    }
                    string res = lb.ID.Substring(2);
                    //ustawienie wysyłki dokumentu do serwisu zendeRio do utworzenia pdf
                    if (ConfigurationManager.AppSettings.Get("ZENDERIO_URL") != null)
                    {
                        string parametry = "";
                        string pdfb64 = "";
                        //utworzymy obiekt parametry
                        try
                        {
                            // The service receives only the contract ID, the template ID and
                            // ZamianaSpacjiIPolskichZnakow set to true, serialised to XML and sent
                            // under the name WzorDokumentuPdf.
                            brineBex.WzorDokumentuParametry wzorDok = new brineBex.WzorDokumentuParametry();
                            wzorDok.IdUmowy = (Guid)zatrudnienieRow.ID_UMOWY;
                            wzorDok.IdWzoru = new Guid(res);
                            wzorDok.ZamianaSpacjiIPolskichZnakow = true;
                            //tworzymy xml na podstawie powyższych parametrów
                            parametry = Uzytki.ObiektDoXml(typeof(brineBex.WzorDokumentuParametry), wzorDok);
                        }
                        catch (Exception exp)
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + exp.Message.ToString());
                            return;
                        }
                        //utworzymy pdf na podstawie parametrów
                        try{
                            pdfb64 = brineBex.Pobierz.PobierzPdfWs(parametry, "WzorDokumentuPdf", "www");
                        }
                        catch (Exception exp)
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + exp.Message.ToString());
                            return;
                        }
                        // The service returns the PDF as Base64 text. A null or blank answer
                        // leaves pdfBytes null, so nothing is downloaded and no error is shown.
                        if (pdfb64 != null && pdfb64.Trim() != "")
                        {
                            //pobranie pdfa w postaci tablicy bytów
                            try
                            {
                                pdfBytes = Convert.FromBase64String(pdfb64);
                            }
                            catch (Exception exp)
                            {
                                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu pdf: " + exp.Message.ToString());
                                return;
                            }
                        }
                    }
                    //wersja poprzednia raport bezpośrednio z bazy
                    else
                    {
                        //jeżeli brak definicji ścieżki 'ZENDERIO_URL', wówczas raport generowany jest bezpośrednio z bazy
                        try
                        {
                            string blad = "";
                            // Local path: four stored procedures fill four tables of a
                            // DsWzoryDokumentow dataset, which then feeds RptWzorDokumentu.
                            SqlCommand cmdWzorDok = new SqlCommand();
                            cmdWzorDok.CommandText = "dbo.[RAP_WZOR_DOKUMENTU]";
                            cmdWzorDok.CommandType = CommandType.StoredProcedure;
                            cmdWzorDok.Connection = conn;
                            cmdWzorDok.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                            SqlCommand cmdFirmaWWW = new SqlCommand();
                            cmdFirmaWWW.CommandText = "dbo.[RAP_DOKUMENT_WWW]";
                            cmdFirmaWWW.CommandType = CommandType.StoredProcedure;
                            cmdFirmaWWW.Connection = conn;
                            cmdFirmaWWW.Parameters.Add(new SqlParameter(
                            "@RETURN_VALUE", System.Data.SqlDbType.Int, 4,
                            System.Data.ParameterDirection.ReturnValue, false,
                            ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                            cmdFirmaWWW.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
                            SqlCommand cmdFirmaUMOWA = new SqlCommand();
                            cmdFirmaUMOWA.CommandText = "dbo.[RAP_DOKUMENT_UMOWA]";
                            cmdFirmaUMOWA.CommandType = CommandType.StoredProcedure;
                            cmdFirmaUMOWA.Connection = conn;
                            cmdFirmaUMOWA.Parameters.Add(new SqlParameter(
                            "@RETURN_VALUE", System.Data.SqlDbType.Int, 4,
                            System.Data.ParameterDirection.ReturnValue, false,
                            ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                            cmdFirmaUMOWA.Parameters.Add("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16);
                            cmdFirmaUMOWA.Parameters.Add("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16);
                            SqlCommand cmdDaneFirmyUrz = new SqlCommand();
                            cmdDaneFirmyUrz.CommandText = "dbo.[S_WZOROW_DOKUMENTOW_KONFIG_LIST]";
                            cmdDaneFirmyUrz.CommandType = CommandType.StoredProcedure;
                            cmdDaneFirmyUrz.Connection = conn;
                            cmdDaneFirmyUrz.Parameters.Add(new SqlParameter(
                            "@RETURN_VALUE", System.Data.SqlDbType.Int, 4,
                            System.Data.ParameterDirection.ReturnValue, false,
                            ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                            cmdDaneFirmyUrz.Parameters.Add("@P_ID_TYPU", System.Data.SqlDbType.UniqueIdentifier, 16);
                            cmdDaneFirmyUrz.Parameters.Add("@P_ID_WZORU", System.Data.SqlDbType.UniqueIdentifier, 16);

                            cmdWzorDok.Parameters.Add("@P_ID_WZORU", System.Data.SqlDbType.UniqueIdentifier, 16);
                            cmdWzorDok.Parameters["@P_ID_WZORU"].Value = new Guid(res);
                            cmdFirmaWWW.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                            cmdDaneFirmyUrz.Parameters["@P_ID_WZORU"].Value = new Guid(res);

                            // Guid.Empty marks a missing ID on the employment row and is passed to
                            // the procedure as SQL NULL.
                            if (zatrudnienieRow.ID_UMOWY != Guid.Empty)
                            {
                                cmdFirmaUMOWA.Parameters["@P_ID_UMOWY"].Value = zatrudnienieRow.ID_UMOWY;
                            }
                            else
                            {
                                cmdFirmaUMOWA.Parameters["@P_ID_UMOWY"].Value = System.DBNull.Value;
                            }
                            if (zatrudnienieRow.ID_WNIOSKU != Guid.Empty)
                            {
                                cmdFirmaUMOWA.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;
                            }
                            else
                            {
                                cmdFirmaUMOWA.Parameters["@P_ID_WNIOSKU"].Value = System.DBNull.Value;
                            }

                            // The dataset is freshly created, so these Clear calls only confirm
                            // that the tables start empty.
                            DsWzoryDokumentow ds = new DsWzoryDokumentow();
                            ds.RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Clear();
                            ds.RAP_DOKMENT_WWW.Rows.Clear();
                            ds.RAP_DOKUMENT_UMOWA.Rows.Clear();
                            ds.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows.Clear();
                            cmdWzorDok.Connection = conn;
                            cmdFirmaWWW.Connection = conn;

                            blad = "";
                            Data.GetTable(cmdWzorDok, ds.RAP_WZOR_DOKUMENTU_SEKCJE, ref blad);

                            if (blad != "")
                            {
                                Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + blad));
                                return;
                            }

                            // Only one of the two sources is loaded: RAP_DOKUMENT_UMOWA when the
                            // row has a contract, otherwise RAP_DOKMENT_WWW by company, and the
                            // other table stays empty in the report data. blad is still "" here,
                            // because any earlier error has already returned.
                            if (zatrudnienieRow.ID_UMOWY != Guid.Empty)
                            {
                                Data.GetTable(cmdFirmaUMOWA, ds.RAP_DOKUMENT_UMOWA, ref blad);
                                if (blad != "")
                                {
                                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKUMENT_UMOWA): " + blad));
                                    return;
                                }

                            }
                            else
                            {
                                Data.GetTable(cmdFirmaWWW, ds.RAP_DOKMENT_WWW, ref blad);
                                if (blad != "")
                                {
                                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKMENT_WWW): " + blad));
                                    return;
                                }
                            }

                            Data.GetTable(cmdDaneFirmyUrz, ds.S_WZOROW_DOKUMENTOW_KONFIG_LIST, ref blad);
                            if (blad != "")
                            {
                                Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + blad));
                                return;
                            }

                            // UsunZnaczniki receives the filled dataset by reference, together
                            // with the contract ID, before the report binds to it.
                            UsunZnaczniki(ref ds, zatrudnienieRow.ID_UMOWY);
                            var rpt = new RptWzorDokumentu();
                            rpt.DataSource = ds;
                            // The report is rendered to PDF in memory, and the buffer becomes the
                            // download body.
                            System.IO.MemoryStream ms = new System.IO.MemoryStream();

                            rpt.ExportToPdf(ms);

                            pdfBytes = ms.ToArray(); 
                        }
                        catch (Exception exp)
                        {
                            // A failure here is shown with the full exception text and leaves
                            // pdfBytes null, so the method ends without a download.
                            lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia raportu: " + exp.ToString());
                        } 
                    }
                }
                catch (Exception exp)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf wzoru dokumentu: " + exp.Message.ToString());
                    return;
                }
                
                // The page output is cleared and replaced by the PDF, and Response.End stops
                // further page processing so no HTML follows the file bytes.
                if (pdfBytes != null)
                {
                    try
                    {
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The file name is the button text, which for template items is the
                        // template's NAZWA, with .pdf appended.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + lb.Text + ".pdf");
                        Response.AppendHeader("Content-Length", pdfBytes.Length.ToString());
                        Response.ContentType = "application/pdf";

                        Response.BinaryWrite(pdfBytes);
                        Response.End();
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf wzoru dokumentu: " + exp.Message.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// When ZENDERIO_URL is not configured, this handler does nothing at all, because there is no
        /// local fallback for this document.
        /// </summary>
        private void Lb_ClickUOPK(object sender, System.EventArgs e)
        {
            //ustawienie wysyłki dokumentu do serwisu zendeRio do utworzenia pdf
            if (ConfigurationManager.AppSettings.Get("ZENDERIO_URL") != null)
            {
                // Only the contract ID of the session row is sent to the service, and the download
                // name is built from the record's NAZWISKO and IMIE.
                if (Session["ZATRUDNIENIE_ROW"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                string parametry = "";
                string pdfb64 = "";
                //utworzymy obiekt parametry
                try
                {
                    brineBex.UmowaOPodnoszeniuKwalifikacjiParametry uopk = new brineBex.UmowaOPodnoszeniuKwalifikacjiParametry();
                    uopk.IdUmowy = (Guid)zatrudnienieRow.ID_UMOWY;
                    //tworzymy xml na podstawie powyższych parametrów
                    parametry = Uzytki.ObiektDoXml(typeof(brineBex.UmowaOPodnoszeniuKwalifikacjiParametry), uopk);
                }
                catch (Exception exp)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + exp.Message.ToString());
                    return;
                }
                //utworzymy pdf na podstawie parametrów
                try{
                    // The service name UmowaOPodnoszeniuKwalifikacjiPdf is passed with the
                    // serialised parameters, and the answer is Base64 text.
                    pdfb64 = brineBex.Pobierz.PobierzPdfWs(parametry, "UmowaOPodnoszeniuKwalifikacjiPdf", "www");
                }
                catch (Exception exp)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + exp.Message.ToString());
                    return;
                }
                string nazwa = "UmowaOPK_" + zatrudnienieRow.NAZWISKO+"_"+zatrudnienieRow.IMIE;
                // As in Lb_Click, a null or blank service answer ends the handler without a
                // download or a message.
                if (pdfb64 != null && pdfb64.Trim() != "")
                {
                    try
                    {
                        //pobranie pdfa w postaci tablicy bytów
                        byte[] pdfBytes = Convert.FromBase64String(pdfb64);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwa + ".pdf");
                        Response.AppendHeader("Content-Length", pdfBytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        //wyświetlenie 
                        Response.BinaryWrite(pdfBytes);
                        Response.End();
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + exp.Message.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Prints the employment contract through the web service only, so without ZENDERIO_URL it
        /// does nothing. Unlike the other handlers, it first reads a configuration option and calls
        /// Wydrukowana after the service call.
        /// </summary>
        private void Lb_ClickUOP(object sender, System.EventArgs e)
        {
            //ustawienie wysyłki dokumentu do serwisu zendeRio do utworzenia pdf

            if (ConfigurationManager.AppSettings.Get("ZENDERIO_URL") != null)
            {
                if (Session["ZATRUDNIENIE_ROW"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                string wartosc = "";
                bool pochodneNaUmowie = false;

                string blad = "";
                // The option POCHODNE_PLACY_NA_UMOWIE sets PochodneNaUmowie: only the exact value
                // "WYNAGRODZENIE" makes it true, an empty or any other value leaves it false, and
                // a failed read stops the print.
                if (!Data.OdczytajOpcje("POCHODNE_PLACY_NA_UMOWIE", ref blad, ref wartosc))
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu rodzaju obsługi pochodnych płacy: " + blad);
                    return;
                }

                if (!String.IsNullOrEmpty(wartosc))
                {
                    if (wartosc == "WYNAGRODZENIE")
                        pochodneNaUmowie = true;
                }

                string parametry = "";
                string pdfb64 = "";
                //utworzymy obiekt parametry
                try
                {
                    brineBex.UmowaOPraceParametry uop = new brineBex.UmowaOPraceParametry();
                    uop.IdUmowy = (Guid)zatrudnienieRow.ID_UMOWY;
                    // Oswiadczenie is always sent as true for this document.
                    uop.Oswiadczenie = true;
                    uop.PochodneNaUmowie = pochodneNaUmowie;
                    //tworzymy xml na podstawie powyższych parametrów
                    parametry = Uzytki.ObiektDoXml(typeof(brineBex.UmowaOPraceParametry), uop);
                }
                catch (Exception exp)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + exp.Message.ToString());
                    return;
                }
                //utworzymy pdf na podstawie parametrów
                try
                {
                    pdfb64 = brineBex.Pobierz.PobierzPdfWs(parametry, "UmowaOPracePdf", "www");
                }
                catch (Exception exp)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + exp.Message.ToString());
                    return;
                }
                // Wydrukowana runs as soon as the service call returns without an exception,
                // before the answer is checked, so it also runs when the returned PDF is blank and
                // no file is sent.
                Wydrukowana();
                // The download name joins the fixed prefix, the surname and the first name with
                // underscores, and .pdf is added below.
                string nazwa = "UmowaOPrace_" + zatrudnienieRow.NAZWISKO + "_" + zatrudnienieRow.IMIE;
                if (pdfb64 != null && pdfb64.Trim() != "")
                {
                    try
                    {
                        //pobranie pdfa w postaci tablicy bytów
                        byte[] pdfBytes = Convert.FromBase64String(pdfb64);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwa + ".pdf");
                        Response.AppendHeader("Content-Length", pdfBytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        //wyświetlenie 
                        Response.BinaryWrite(pdfBytes);
                        Response.End();
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + exp.Message.ToString());
                    }
                }
            }
        }
    }
}
