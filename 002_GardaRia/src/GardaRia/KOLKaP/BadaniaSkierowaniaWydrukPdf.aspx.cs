/*
 * Sends a PDF download built from the parameters that the list page left in the session under
 * SKIEROWANIA_BADANIA_DRUKUJ_ROW. Drukuj serializes the stored
 * brineBex.BadanieSkierowanieParametry to XML and asks brineBex.Pobierz.PobierzPdfWs for the
 * document as a base64 string. It then writes the decoded bytes as an attachment; each failing
 * step writes its message to lblError and stops.
 */
using DevExpress.Web;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;


namespace GardaRia.KOLKaP
{
    public partial class BadaniaSkierowaniaWydrukPdf : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Printing happens only on the first request. The session key is cleared after Drukuj
            // returns, error or not, so a reload finds no data and renders the page empty.
            if (!IsPostBack)
            {
                if (Session["SKIEROWANIA_BADANIA_DRUKUJ_ROW"] != null)
                {
                    Drukuj();
                    Session["SKIEROWANIA_BADANIA_DRUKUJ_ROW"] = null;
                }
            }
        }//Page_Load()

        protected void Drukuj()
        {
            // Printing happens only when ZENDERIO_URL is configured. Otherwise the page renders empty
            // with no error.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["SKIEROWANIA_BADANIA_DRUKUJ_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }
                else
                {
                    string strParametryXml;
                    string strWynik;
                    brineBex.BadanieSkierowanieParametry blp;

                    try
                    {
                        blp = (brineBex.BadanieSkierowanieParametry)Session["SKIEROWANIA_BADANIA_DRUKUJ_ROW"];
                        // Converting the stored parameters to XML is what the service call below
                        // receives.
                        strParametryXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.BadanieSkierowanieParametry), blp);
                    }
                    catch (Exception e1)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + e1.Message.ToString());
                        return;
                    }

                    try
                    {
                        // Asks for the document by the name BadanieSkierowaniePobierzPdf; an
                        // exception from the call is shown in lblError rather than rethrown.
                        strWynik = brineBex.Pobierz.PobierzPdfWs(strParametryXml, "BadanieSkierowaniePobierzPdf", "www");
                    }
                    catch (Exception e1)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + e1.Message.ToString());
                        return;
                    }

                    // A null or blank result writes nothing and shows no message.
                    if (strWynik != null && strWynik.Trim() != "")
                    {
                        byte[] ba;
                        try
                        {

                            // Decoding comes before any header is touched, so a FormatException
                            // from bad base64 leaves the response untouched and is reported below.
                            ba = Convert.FromBase64String(strWynik);

                            Response.ClearContent();
                            Response.ClearHeaders();
                            Response.AppendHeader("Content-Disposition", "attachment;filename=Skierowanie_na_badanie.pdf");
                            Response.AppendHeader("Content-Length", ba.Length.ToString());
                            Response.ContentType = "application/pdf";
                            Response.BinaryWrite(ba);
                            Response.Flush();
                            // After the bytes are flushed, SuppressContent and CompleteRequest
                            // keep the page markup from being appended to the PDF and end the
                            // request early.
                            Response.SuppressContent = true;
                            Context.ApplicationInstance.CompleteRequest();
                        }
                        catch (Exception e1)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + e1.Message.ToString());
                        }
                    }
                }
            }
        }//Drukuj()

    }//BadaniaSkierowaniaWydrukPdf
}//GardaRia.KOLKaP
