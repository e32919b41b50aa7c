/*
 * Sends a training statement to the browser as a downloadable PDF. On a first load with
 * SZKOLENIA_DRUKUJ_ROW in session, Drukuj picks the BHP or regular statement kind and serializes
 * the training ID and kind to XML. It then requests the PDF from a web service as base64 text,
 * decodes it and streams it as an attachment, ending the request early. Every failure sets the
 * error label and leaves the page rendered normally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

namespace GardaRia.KOLKaP
{
    public class SzkoleniaOswiadczeniaWydrukPdf : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblError;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on a GET with the session key present. Afterwards the key is cleared, so a
            // reload renders an empty page.
            if (!IsPostBack && Session["SZKOLENIA_DRUKUJ_ROW"] != null )
            {
                Drukuj();

                // przyjmujemy że usługa rzuca wyjątek kiedy jest jakiś problem a więc usuwamy info zeby wykonać raport tylko raz
                Session["SZKOLENIA_DRUKUJ_ROW"] = null; 
            }
        }

        protected void Drukuj()
        {
            // The PDF path is used only when the ZENDERIO_URL setting exists in the configuration.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)//null nie ma w web.config znacznika
            {
                // Guards direct calls to Drukuj, which is protected, against a missing row.
                if (Session["SZKOLENIA_DRUKUJ_ROW"] == null)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }

                Class.Szkolenia.SzkoleniaRow row = (Class.Szkolenia.SzkoleniaRow)Session["SZKOLENIA_DRUKUJ_ROW"];

                brineBex.SzkoleniaWydrukiRodzaj rodzaj = brineBex.SzkoleniaWydrukiRodzaj.Brak;
                // Only the exact value T selects the BHP statement, and everything else gets the
                // regular one. The initial Brak is always overwritten.
                if (row.BHP == "T") //szkolinia BHP
                {
                    rodzaj = brineBex.SzkoleniaWydrukiRodzaj.RptSzkolenieBhpOswiadczenie;
                }
                else
                {
                    rodzaj = brineBex.SzkoleniaWydrukiRodzaj.RptSzkolenieOswiadczenie;
                }

                // przygotuj parametry
                string parametrText;
                try
                {
                    brineBex.SzkoleniaWydrukiParametry parametry = new brineBex.SzkoleniaWydrukiParametry();
                    parametry.IdSzkolenia = row.ID_SZKOLENIA;
                    parametry.Rodzaj = rodzaj;

                    // The parameters object is serialized to an XML string, which is the form the
                    // web service call below takes.
                    parametrText = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.SzkoleniaWydrukiParametry), parametry);
                }
                catch (Exception exc)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + exc.Message.ToString());
                    return;
                }
                
                // pobierz podanie w pdf z web serwisu
                string pobraneDok;
                try
                {
                    // The service result is base64 text. Any exception stops the print with the
                    // message in the label.
                    pobraneDok = brineBex.Pobierz.PobierzPdfWs(parametrText, "SzkoleniaWydrukiPdf", "www");
                }
                catch (Exception exc)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + exc.Message.ToString());
                    return;
                }

                // A null or blank result writes nothing and shows no error, so the page renders
                // empty.
                if (pobraneDok != null && pobraneDok.Trim() != "")
                {
                    try
                    {
                        // Invalid base64 throws here, before the headers are cleared, so the
                        // normal page with the error label is still sent.
                        byte[] arr = Convert.FromBase64String(pobraneDok);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=Szkolenie_oswiadczenie.pdf");
                        Response.AppendHeader("Content-Length", arr.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(arr);
                        Response.Flush();
                        // SuppressContent stops the page markup from being appended after the PDF.
                        // CompleteRequest then skips the rest of the pipeline without the thread
                        // abort that Response.End would raise.
                        Response.SuppressContent = true;
                        Context.ApplicationInstance.CompleteRequest();
                    }
                    catch (Exception exc)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + exc.Message.ToString());
                    }
                }
            }
        }

    }
}
