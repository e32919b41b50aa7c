/*
 * Shows a filtered, paged list of obiegówki from sdsListy and opens a chosen one in
 * ObiegowkiSzczegoly.aspx. On first load the unit list is filled, then the filters are set either
 * from a ParametryPrzekierowania object in session (status only) or from the PRACOWNICY_WYBIERZ_*
 * session keys. ZapiszFiltry writes those keys back before the page is left for a row. Users with
 * the execute right to the overdue report also get a report form. btnRaportWybierz_Click builds
 * its parameters, stores them in session and either downloads a PDF from a web service or opens
 * the older print page in a pop-up, depending on whether ZENDERIO_URL is configured.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public partial class ObiegowkiLista : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string only the no-session message is written and the rest of
            // the page is not set up.
            if (Session["CONNECTION_STRING"] == null) { Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession); return; }
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                GardaRia.KOLKaP.Class.Wspolne.PageSize(ref gvListy);

                // Units are bound before UstawFiltry runs, because it can select a saved unit only
                // among existing items.
                OdswiezMPZ();

                //Ustawienie raportu przetermiowanych
                string blad = "";
                // A failed permission read shows its message, but the result is still used below;
                // the report stays hidden unless the right is granted.
                bool uprawnienieRaport = GardaRia.DataMod.Prawa.Odczytaj(
                        "KA#ADMINISTRACJA_KADROWA#OBIEGOWKI#OBIEGOWKI_PRZETERMINOWANE",
                        GardaRia.DataMod.Prawa.Rodzaj.PRAWO_WYKONANIE,
                        ref blad);
                if (blad != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError(blad);
                }
                if (uprawnienieRaport)
                {
                    // The report's unit list is filled only for users with the right, together
                    // with showing the report link.
                    OdswiezMPZRaport();
                    btnRaport.Visible = true;
                }

                // Redirect parameters take precedence: when present, only their non-blank status
                // is applied and the saved session filters are not restored.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    Class.ParametryPrzekierowania p = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (p.Status != null && p.Status.Trim() != "")
                        ddlStatus.SelectedValue = p.Status;
                }
                else
                {
                    UstawFiltry();
                }
            }
            #region do Blokowania strony BlockUI
            // Registered on each request; clicking refresh shows the $.blockUI wait overlay until
            // the postback returns.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span>" +
                                                 "<br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            #endregion
        }

        #region Filtry
        /// <summary>
        /// Ustawienie filtrow
        /// </summary>
        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                // A saved unit or status is selected only when it matches an item; without a match
                // the list keeps its default. Clearing first keeps a single selection, since a
                // DropDownList throws when several items are selected.
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }
            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                tbDataOd.Text = Session["PRACOWNICY_WYBIERZ_DATA_OD"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                tbDataDo.Text = Session["PRACOWNICY_WYBIERZ_DATA_DO"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                for (int i = 0; i < ddlStatus.Items.Count; i++)
                {
                    if (ddlStatus.Items[i].Value == Session["PRACOWNICY_WYBIERZ_STATUS"].ToString())
                    {
                        UnselectDdl(ddlStatus);
                        ddlStatus.Items[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Czyszczenie ddl
        /// </summary>
        /// <param name="ddl"></param>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }


        /// <summary>
        /// Each of the six filters is saved the same way: non-empty text replaces or adds its
        /// session key and an empty value removes the key, so an empty filter is not restored
        /// later.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "") Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                else Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
            }
            else
            {
                if (tbNazwisko.Text != "") Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
            }

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                if (tbImie.Text != "") Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
                else Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
            }
            else
            {
                if (tbImie.Text != "") Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);
            }

            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                if (tbDataOd.Text != "") Session["PRACOWNICY_WYBIERZ_DATA_OD"] = tbDataOd.Text;
                else Session.Remove("PRACOWNICY_WYBIERZ_DATA_OD");
            }
            else
            {
                if (tbDataOd.Text != "") Session.Add("PRACOWNICY_WYBIERZ_DATA_OD", tbDataOd.Text);
            }

            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                if (tbDataDo.Text != "") Session["PRACOWNICY_WYBIERZ_DATA_DO"] = tbDataDo.Text;
                else Session.Remove("PRACOWNICY_WYBIERZ_DATA_DO");
            }
            else
            {
                if (tbDataDo.Text != "") Session.Add("PRACOWNICY_WYBIERZ_DATA_DO", tbDataDo.Text);
            }

            // Unit and status are taken from SelectedValue; an empty value, such as a blank first
            // item, removes the key.
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "") Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
                else Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
            }
            else
            {
                if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
                    Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
            }

            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue != "") Session["PRACOWNICY_WYBIERZ_STATUS"] = ddlStatus.SelectedValue.ToString();
                else Session.Remove("PRACOWNICY_WYBIERZ_STATUS");
            }
            else
            {
                if (ddlStatus.SelectedValue != "" && ddlStatus.SelectedValue != "")
                    Session.Add("PRACOWNICY_WYBIERZ_STATUS", ddlStatus.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Odswieza jednostki w ddl.
        /// </summary>
        private void OdswiezMPZ()
        {
            string blad = "";                   // zmienna na ewentualne bledy
            System.Collections.SortedList prms = new System.Collections.SortedList();
            // Session["ID_FIRMY"] must be a Guid; the cast fails when it is missing.
            prms["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            prms["P_WSZYSTKIE"] = 1;
            DataTable dt = new DataTable();     // dla wyników
            // On failure the error is shown and the list is left unbound.
            if (!GardaRia.DataMod.Data.Mpz(prms, dt, ref blad))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(blad);
                return;
            }
            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Odswieza jednostki na wyswietlaniu raportu.
        /// </summary>
        private void OdswiezMPZRaport()
        {
            // Runs the same unit query as OdswiezMPZ but binds the report's own list, so the
            // report filter is independent of the grid filter.
            string blad = "";                   // zmienna na ewentualne bledy
            System.Collections.SortedList prms = new System.Collections.SortedList();
            prms["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            prms["P_WSZYSTKIE"] = 1;
            DataTable dt = new DataTable();     // dla wyników
            if (!GardaRia.DataMod.Data.Mpz(prms, dt, ref blad))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(blad);
                return;
            }
            ddlJednostkiRaport.DataSource = dt;
            ddlJednostkiRaport.DataTextField = "NAZWA";
            ddlJednostkiRaport.DataValueField = "ID_MPZ";
            ddlJednostkiRaport.DataBind();
        }

        #endregion

        #region SqlDataSource
        /// <summary>
        /// Odswiezanie liczby obiegowek na spodzie strony
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {

            // Handling the exception keeps the page rendering with the message shown; on success
            // the box under the grid shows the row count, e.g. " ( 7 )".
            if (e.Exception != null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy obiegówek: " + e.Exception.ToString());
                e.ExceptionHandled = true;
            }
            else
            {
                divLiczbaWierszy.Style["display"] = "block";
                lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
            }
        }
        #endregion

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding reruns the select with the current filter controls and fires
            // sdsListy_Selected again.
            gvListy.DataBind();
        }

        #region Komendy Grida
        protected void gvListy_RowCommand(Object sender, GridViewCommandEventArgs e)
        {
            
            // Only the OTWORZ command is handled; any other command does nothing.
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                // A blank argument cannot identify a row, so the user gets a message and nothing
                // is stored.
                if(e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z obiegówką.");
                    return;
                }
                int row = -1;
                try
                {
                    // The argument is treated as a row number across all pages and turned into an
                    // index on the current page, since DataKeys holds only the rows shown. With
                    // PageSize 20, PageIndex 2 and argument 45, the index is 45 − 40 = 5. A
                    // non-numeric argument is reported and the handler stops.
                    row = Convert.ToInt32(e.CommandArgument);
                    row = row - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z obiegówką: " + ex.Message.ToString());
                    return;
                }

                // Filters are saved before leaving so that coming back to the list restores them.
                ZapiszFiltry();

                // The row is read from DataKeys: ID_OBIEGOWKI and ID_KTH_ALT are cast to Guid,
                // DATA_ROZWIAZANIA is passed as the raw object, and the rest as text, so a missing
                // key or wrong type fails before the redirect.
                Session["OBIEGOWKI_ROW"] = new Class.Obiegowki.ObiegowkiRow(
                        (Guid)((IDictionary)gvListy.DataKeys[row].Values)["ID_OBIEGOWKI"],
                        ((IDictionary)gvListy.DataKeys[row].Values)["STATUS"].ToString(),
                       ((IDictionary)gvListy.DataKeys[row].Values)["IMIE"].ToString(),
                       ((IDictionary)gvListy.DataKeys[row].Values)["NAZWISKO"].ToString(),
                       ((IDictionary)gvListy.DataKeys[row].Values)["JEDNOSTKA"].ToString(),
                       ((IDictionary)gvListy.DataKeys[row].Values)["STANOWISKO"].ToString(),
                       (Guid)((IDictionary)gvListy.DataKeys[row].Values)["ID_KTH_ALT"],
                       ((IDictionary)gvListy.DataKeys[row].Values)["DATA_ROZWIAZANIA"],
                       ((IDictionary)gvListy.DataKeys[row].Values)["SPECYFIKACJA_EMAIL"].ToString()
                        );
                // Response.Redirect with one argument ends the current response, so nothing after
                // it in the handler runs.
                Response.Redirect("ObiegowkiSzczegoly.aspx");
            }
        }
        #endregion

        protected void btnRaportWybierz_Click(object sender, EventArgs e)
        {
            // An empty unit choice leaves idMpz null; otherwise the selected value is parsed as a
            // Guid.
            brineBex.ObiegowkiPrzeterminowaneParametry p = new brineBex.ObiegowkiPrzeterminowaneParametry();
            if (string.IsNullOrWhiteSpace(ddlJednostkiRaport.SelectedValue)) { p.idMpz = null; }
            else p.idMpz = new Guid(ddlJednostkiRaport.SelectedValue);

            //DATA OD
            if (string.IsNullOrWhiteSpace(tbDataOdRaport.Text)) p.dataOd = null;
            else
            {
                try
                {
                    // Convert.ToDateTime parses with the current culture of the server thread.
                    p.dataOd = Convert.ToDateTime(tbDataOdRaport.Text);
                }
                catch
                {
                    // An unreadable date shows the message and no report is produced.
                    lblError.Text = Class.Wspolne.FormatJQueryError("Nieprawidłowa data od dla raportu (yyyy-MM-dd)");
                    p.dataOd = null;
                    return;
                }
            }

            //DATA DO
            if (string.IsNullOrWhiteSpace(tbDataDoRaport.Text)) p.dataDo = null;
            else
            {
                try
                {
                    p.dataDo = Convert.ToDateTime(tbDataDoRaport.Text);
                }
                catch
                {
                    // As with the start date, an unreadable end date stops the handler with a
                    // message.
                    lblError.Text = Class.Wspolne.FormatJQueryError("Nieprawidłowa data do dla raportu (yyyy-MM-dd)");
                    p.dataDo = null;
                    return;
                }
            }
            // The overdue flag is passed as "T" or "N". Right after, the parameters are put into
            // Session["OBIEGOWKI_PRZET"] before the branch, so they are in session whichever
            // report path runs.
            if (cbPrzeterminowane.Checked) p.przeterminowane = "T"; else p.przeterminowane = "N";

            //Przekazanie parametrów do raportu
            Session["OBIEGOWKI_PRZET"] = p;

            // When ZENDERIO_URL is configured, the PDF comes from the web service. Otherwise the older
            // print page opens in a pop-up.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                // Unset values are filled before serialization: no start date becomes 1900-01-01,
                // no end date becomes 9999-12-31 and no unit becomes Guid.Empty, so every field
                // carries a value in the XML.
                if (!p.dataOd.HasValue) { p.dataOd = new DateTime(1900, 1, 1); }
                if (!p.dataDo.HasValue) { p.dataDo = new DateTime(9999, 12, 31); }
                if (!p.idMpz.HasValue) { p.idMpz = Guid.Empty; }

                string parametrXml = "";
                try
                {
                    // If serialization fails, its message is shown and nothing is sent to the
                    // service.
                    parametrXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.ObiegowkiPrzeterminowaneParametry), p);
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }
                string pdfBase64 = "";
                try
                {
                    // The service is called by the operation name
                    // "ObiegowkiPrzeterminowanePobierzPdf" and returns the PDF as Base64 text; a
                    // failure shows its message and stops.
                    pdfBase64 = brineBex.Pobierz.PobierzPdfWs(parametrXml, "ObiegowkiPrzeterminowanePobierzPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // An empty or blank reply produces neither a file nor a message.
                if (pdfBase64 != null && pdfBase64.Trim() != "")
                {
                    try
                    {
                        byte[] bytes = Convert.FromBase64String(pdfBase64);
                        // The response is cleared so only the PDF bytes go out. The attachment
                        // header makes the browser download ObiegowkiPrzeterminowane.pdf, and
                        // Response.End stops the rest of the page from rendering.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=ObiegowkiPrzeterminowane.pdf");
                        Response.AppendHeader("Content-Length", bytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bytes);
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
            }
            else
            {
                //stare raportowanie
                string szOpenPop = "<script language=JavaScript> function OtworzRaport() { window.open('ObiegowkiPrzeterminowaneWydruk.aspx',null,'toolbar=0,scrollbars=1" +
                    ",location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0'); }</script>";
                Type cstype = this.GetType();
                // The script is registered once per key. The body's onLoad then calls OtworzRaport
                // after the postback, opening ObiegowkiPrzeterminowaneWydruk.aspx in an 800 by 600
                // window.
                if (!ClientScript.IsStartupScriptRegistered("OtworzRaport"))
                {
                    ClientScript.RegisterStartupScript(cstype, "OtworzRaport", szOpenPop);
                }
                this.body.Attributes.Add("onLoad", "OtworzRaport();");
            }
        }
    }
}
