/*
 * Serves a PPK declaration as a downloadable PDF. The declaration row comes from the
 * PPK_DRUKUJ_ROW session entry, and the work is done only on the first GET and only when the
 * ZENDERIO_URL app setting exists. Page_Load maps the row's declaration code to a report kind and
 * calls Drukuj. Drukuj then builds a parameter object, serializes it to XML, asks the PDF service
 * for a Base64 string and writes the decoded bytes to the response. Every failure is shown in
 * lblError rather than thrown.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using DevExpress.XtraReports.UI;

using GardaRia.KOLKaP.Class;
using System.Drawing.Printing;


namespace GardaRia.KOLKaP
{
    public partial class PPKWnioskiWydrukPdf : System.Web.UI.Page
    {
        /// <summary>
        /// Drukuj reads the row from session on its own, so the session entry must still be set
        /// when it is called here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && ConfigurationManager.AppSettings["ZENDERIO_URL"] != null && Session["PPK_DRUKUJ_ROW"] != null)
            {
                PPKWnioskiRow row = (PPKWnioskiRow)Session["PPK_DRUKUJ_ROW"];
                
                // A code that matches none of the four branches produces no PDF and no error
                // message, but the session row is still cleared below.
                if (row.KOD_DEKLARACJI == "DEKLARACJA_REZYGNACJA")
                {
                    Drukuj(brineBex.PPKWydrukiRodzaj.RptPPKDeklaracjaRezygnacji);
                }
                else if (row.KOD_DEKLARACJI == "DEKLARACJA_WZNOWIENIE")
                {
                    Drukuj(brineBex.PPKWydrukiRodzaj.RptPPKWniosekOWznowienie);
                }
                else if (row.KOD_DEKLARACJI == "DEKLARACJA_REJESTRACJA")
                {
                    Drukuj(brineBex.PPKWydrukiRodzaj.RptPPKWniosekOPrzystapienie5570);
                }
                else if (row.KOD_DEKLARACJI == "DEKLARACJA_REJESTRACJA_PO_TERMINIE")
                {
                    Drukuj(brineBex.PPKWydrukiRodzaj.RptPPKWniosekOPrzystapienie5570PoTerminie);
                }

                // The row is cleared only after Drukuj has run, so a refresh of the page does not
                // print again. Moving this line earlier would make Drukuj stop at its missing-data
                // check.
                Session["PPK_DRUKUJ_ROW"] = null;
            }
        }

        /// <summary>
        /// Runs in three stages: serialize the parameters, fetch the PDF, stream it. Each stage has
        /// its own try/catch, so the error text shows which stage failed, and the method returns at
        /// the first failure.
        /// </summary>
        protected void Drukuj(brineBex.PPKWydrukiRodzaj rodzaj)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["PPK_DRUKUJ_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                else
                {
                    PPKWnioskiRow row = (PPKWnioskiRow)Session["PPK_DRUKUJ_ROW"];

                    string parametry;
                    string plik;
                    
                    try
                    {
                        brineBex.PPKWydrukiParametry p = new brineBex.PPKWydrukiParametry();
                        p.IdPracownika = row.ID_PRACOWNIKA;
                        p.IdWniosku = row.ID_WNIOSKU;
                        // The request asks for the declaration to be flagged as printed.
                        p.OznaczJakoWydrukowana = true;
                        p.Rodzaj = rodzaj;

                        // Only the resignation report is given the row's creation date.
                        if (rodzaj == brineBex.PPKWydrukiRodzaj.RptPPKDeklaracjaRezygnacji)
                        {
                            p.Data = row.DATA_UTWORZENIA;
                        }

                        parametry = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.PPKWydrukiParametry), p);
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + exp.Message.ToString());
                        return;
                    }

                    try
                    {
                        plik = brineBex.Pobierz.PobierzPdfWs(parametry, "PPKWydrukiPdf", "www");
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + exp.Message.ToString());
                        return;
                    }

                    // A null or whitespace-only result writes nothing and shows no message, so the
                    // page is left with an empty label.
                    if (plik != null && plik.Trim() != "")
                    {
                        try
                        {
                            // A string that is not valid Base64 throws FormatException, which the
                            // catch below reports.
                            byte[] bytesInFile = Convert.FromBase64String(plik);

                            Response.ClearContent();
                            Response.ClearHeaders();
                            // The file name drops every "Rpt" from the enum name. For example,
                            // RptPPKDeklaracjaRezygnacji with PRACOWNIK "X" gives
                            // PPKDeklaracjaRezygnacji_X.pdf.
                            Response.AppendHeader("Content-Disposition", "attachment;filename=" + rodzaj.ToString().Replace("Rpt", "")+
                                "_" +  row.PRACOWNIK + ".pdf");
                            Response.AppendHeader("Content-Length", bytesInFile.Length.ToString());
                            Response.ContentType = "application/pdf";
                            Response.BinaryWrite(bytesInFile);
                            Response.Flush();
                            // SuppressContent keeps the page's own markup from being appended
                            // after the PDF bytes. CompleteRequest skips the rest of the pipeline
                            // without the thread abort that Response.End causes.
                            Response.SuppressContent = true;
                            Context.ApplicationInstance.CompleteRequest();
                        }
                        catch (Exception exp)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + exp.Message.ToString());
                            return;
                        }
                    }
                }
            }
        }
    }
}
