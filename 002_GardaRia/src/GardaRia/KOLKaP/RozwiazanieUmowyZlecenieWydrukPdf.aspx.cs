/*
 * Serves a PDF built by a remote service for a row that another page left in the session under
 * ROZW_ZL_DRUKUJ_ROW. On the first request Page_Load calls Drukuj and then clears the key, so a
 * reload finds nothing and produces no file. Drukuj puts the row's ID_ROZWIAZANIA into a
 * parameters object with OznaczJakoWydrukowana set and serialises it. It then asks
 * brineBex.Pobierz.PobierzPdfWs for RozwiazanieUmowyZleceniePdf and streams the decoded base64
 * reply as an attachment.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SYNORIX.Klient.WebService;
using brineBex;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public partial class RozwiazanieUmowyZlecenieWydrukPdf : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["ROZW_ZL_DRUKUJ_ROW"] != null)
                {
                    Drukuj();
                    // Drukuj returns on every path, success or error, so the key is cleared each
                    // time and a stored row is printed at most once.
                    Session["ROZW_ZL_DRUKUJ_ROW"] = null;
                }
            }
        }
        /// <summary>
        /// Does nothing when ZENDERIO_URL is not configured; only the service path produces this
        /// document.
        /// </summary>
        protected void Drukuj()
        {
            RozwiazaniaZleceniaRow row;
            string rowString;
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                if (Session["ROZW_ZL_DRUKUJ_ROW"] == null)
                { return; }
                // The session value must be a RozwiazaniaZleceniaRow, because any other type makes
                // this cast throw outside the try blocks.
                row = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_DRUKUJ_ROW"];
                try
                {
                    brineBex.RozwiazanieUmowyZlecenieParametry blp = new brineBex.RozwiazanieUmowyZlecenieParametry();
                    blp.IdRozwiazania = row.ID_ROZWIAZANIA;
                    blp.OznaczJakoWydrukowana = true;
                    rowString = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.RozwiazanieUmowyZlecenieParametry), blp);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }
                string rap;
                try
                {
                    rap = brineBex.Pobierz.PobierzPdfWs(rowString, "RozwiazanieUmowyZleceniePdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }
                // A null or blank reply ends the request with no file and no message.
                if (rap != null && rap.Trim() != "")
                {
                    try
                    {
                        // Invalid base64 throws here, before the response is cleared, so the error
                        // label can still render.
                        Byte[] bajty = Convert.FromBase64String(rap);
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The name is built from NAZWISKO and then IMIE; surname "A" and first
                        // name "B" give RozwiazanieUmowyZlecenie_A_B.pdf.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=RozwiazanieUmowyZlecenie_" + row.NAZWISKO + "_" + row.IMIE + ".pdf");
                        Response.AppendHeader("Content-Length", bajty.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bajty);
                        // Flush sends the file, and SuppressContent drops the page markup rendered
                        // afterwards. CompleteRequest then skips to the end of the pipeline
                        // without the thread abort that Response.End raises on the settlement
                        // filters page.
                        Response.Flush();
                        Response.SuppressContent = true;
                        Context.ApplicationInstance.CompleteRequest();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
            }
        }
    }
}
