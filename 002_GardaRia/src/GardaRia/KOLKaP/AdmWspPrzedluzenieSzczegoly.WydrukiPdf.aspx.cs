/*
 * Partial page class whose three button handlers each serve an employment document as a PDF
 * download for the extension request held in session under "WSP_PU_ROW". Each handler follows the
 * same chain: build a parameters object keyed by the request's ID_UMOWY_NEW, serialize it to XML,
 * pass the XML and a document name to brineBex.Pobierz.PobierzPdfWs, then decode the Base64 reply
 * and write it to the response. A failure at any stage puts a message into lblError and stops the
 * chain, so later stages never run after an earlier one fails. The employment-contract handler
 * also reads a payroll option before serializing and calls Wydrukowana once the PDF has been
 * fetched.
 */
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {

        /// <summary>
        /// Builds the leave-use agreement for the contract in the session row. If ZENDERIO_URL is not
        /// configured or there is no session row, the handler does nothing and shows no message.
        /// </summary>
        private void BtnMenuPorozumieniePraca_Click(object sender, EventArgs e)
        {
            // Both the ZENDERIO_URL setting and the session row must be present, otherwise the
            // click is silently ignored.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null && Session["WSP_PU_ROW"] != null)
            {
                // A direct cast, so a session value of any other type would throw here rather than
                // be skipped.
                PrzedluzenieRow _wniosek = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                #region serializacja 

                string xml;
                try
                {
                    brineBex.PorozumienieOWykorzystaniuUrlopuParametry parametry = new brineBex.PorozumienieOWykorzystaniuUrlopuParametry();
                    // ID_UMOWY_NEW is the only value sent to the service for this document.
                    parametry.IdUmowy = _wniosek.ID_UMOWY_NEW;

                    xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.PorozumienieOWykorzystaniuUrlopuParametry), parametry);
                }
                catch (Exception ex)
                {
                    // Returning here keeps the web service from being called without a valid XML
                    // payload.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                #endregion

                #region Pobierze Pdf

                string pdfBase64;
                try
                {
                    // The second argument names the document the service should render; the
                    // handlers differ mainly in this name and in the parameters type.
                    pdfBase64 = brineBex.Pobierz.PobierzPdfWs(xml, "PorozumienieOWykorzystaniuUrlopuPobierzPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }
                #endregion

                #region Wyświetla Pdf

                // A null, empty or whitespace-only reply leaves the page unchanged, with no error
                // shown.
                if (pdfBase64 != null && pdfBase64.Trim() != "")
                {
                    try
                    {
                        // Invalid Base64 throws a FormatException here, which the catch below
                        // turns into a message in lblError.
                        Byte[] bytes = Convert.FromBase64String(pdfBase64);

                        // Clearing content and headers first ensures the PDF bytes are not mixed
                        // with page markup already buffered.
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The file name is built from the request's surname and first name, e.g.
                        // surname "A" and first name "B" give
                        // PorozumienieOWykorzystaniuUrlopu_A_B.pdf.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=PorozumienieOWykorzystaniuUrlopu_" + _wniosek.NAZWISKO + "_" + _wniosek.IMIE + ".pdf");
                        // The length is the decoded byte count, not the Base64 length; for example
                        // 8 Base64 characters without padding decode to 6 bytes.
                        Response.AppendHeader("Content-Length", bytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bytes);
                        // Ends the response so that nothing from the rest of the page lifecycle is
                        // appended after the PDF.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Same chain as the leave-use handler, but for the qualification-improvement agreement,
        /// and with the file name prepared in a variable before the reply is checked.
        /// </summary>
        private void BtnMenuUmowaOPodnoszeniuKwalifikacji_Click(object sender, EventArgs e)
        {
            // As with the other handlers, a missing setting or session row makes the click do
            // nothing.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null && Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow _wniosek = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                #region serializacja 

                string xml;
                try
                {
                    brineBex.UmowaOPodnoszeniuKwalifikacjiParametry parametry = new brineBex.UmowaOPodnoszeniuKwalifikacjiParametry();
                    parametry.IdUmowy = _wniosek.ID_UMOWY_NEW;

                    xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.UmowaOPodnoszeniuKwalifikacjiParametry), parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                #endregion

                #region Pobierze Pdf

                string pdfBase64;
                try
                {
                    // This document name differs in form from the leave-use one, with no "Pobierz"
                    // segment, so each name has to be matched to the service's own spelling.
                    pdfBase64 = brineBex.Pobierz.PobierzPdfWs(xml, "UmowaOPodnoszeniuKwalifikacjiPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }


                #endregion

                #region Wyświetla Pdf

                // For example, surname "A" and first name "B" give the file name UmowaOPK_A_B.pdf.
                var nazwa = "UmowaOPK_" + _wniosek.NAZWISKO + "_" + _wniosek.IMIE;

                if (pdfBase64 != null && pdfBase64.Trim() != "")
                {
                    try
                    {
                        Byte[] bytes = Convert.FromBase64String(pdfBase64);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwa + ".pdf");
                        Response.AppendHeader("Content-Length", bytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bytes);
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Serves the employment contract; unlike the other handlers it reports a missing session
        /// row and reads a payroll option that changes the request.
        /// </summary>
        private void BtnMenuUOP_Click(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                #region pobranie id wniosku o umowę o pracę

                // Here a missing session row is reported to the user instead of being silently
                // ignored.
                if (Session["WSP_PU_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak danych wniosku podczas inicjacji wydruku.");
                    return;
                }

                PrzedluzenieRow _wniosek = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                #endregion

                #region Pochodna od zasłużonego
                string infoError = "";
                bool pachodnaOdZasluzonego = false;
                
                string infoParametr = "";
                

                // The option value comes back through infoParametr; when the read fails, infoError
                // holds the reason shown to the user.
                if (!DataMod.Data.OdczytajOpcje("POCHODNE_PLACY_NA_UMOWIE", ref infoError,ref infoParametr))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu rodzaju obsługi pochodnych płacy: " + infoError);
                    return;
                }

                // The comparison is exact and case-sensitive, so only "WYNAGRODZENIE" sets the
                // flag; for example "wynagrodzenie" or an empty value leaves it false.
                pachodnaOdZasluzonego = !string.IsNullOrEmpty(infoParametr) && infoParametr=="WYNAGRODZENIE";
                #endregion

                #region serializacja 

                string xml;
                try
                {
                    brineBex.UmowaOPraceParametry parametry = new brineBex.UmowaOPraceParametry();
                    parametry.IdUmowy = _wniosek.ID_UMOWY_NEW;
                    // The statement flag is always requested for this document, whatever the
                    // option value.
                    parametry.Oswiadczenie = true;
                    parametry.PochodneNaUmowie = pachodnaOdZasluzonego;

                    xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.UmowaOPraceParametry), parametry);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }

                #endregion

                #region Pobierze Pdf

                string pdfBase64;
                try
                {
                    pdfBase64 = brineBex.Pobierz.PobierzPdfWs(xml, "UmowaOPracePdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // Runs only after PobierzPdfWs returned without throwing, and before the reply is
                // checked, so it also runs when the reply is null or blank.
                Wydrukowana();
               
                #endregion

                #region Wyświetla Pdf

                // For example, surname "A" and first name "B" give UmowaOPrace_A_B.pdf.
                var nazwa = "UmowaOPrace_" + _wniosek.NAZWISKO + "_" + _wniosek.IMIE;


                // An empty reply skips the download, with no message shown.
                if (pdfBase64 != null && pdfBase64.Trim() != "")
                {
                    try
                    {
                        Byte[] bytes = Convert.FromBase64String(pdfBase64);
                        
                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwa + ".pdf");
                        Response.AppendHeader("Content-Length", bytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bytes);
                        // Ends the response right after the bytes are written, so only the PDF
                        // reaches the client.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
                #endregion
            }
        }
    }
}
