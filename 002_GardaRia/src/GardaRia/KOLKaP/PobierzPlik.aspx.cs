using System;
using System.Web.UI;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// The file of a printout made by ZENDERIO: the kind comes in the query (rodzaj) or, from PdfViewer's frame,
    /// in the session (PobierzPlikRodzaj); the session key of that name holds the printout's parameters, which
    /// go as XML to the method of that name. A name ending in Xlsx gives a spreadsheet, any other a PDF.
    /// </summary>
    public partial class PobierzPlik : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string rodzaj = Request["rodzaj"] ?? Convert.ToString(Session["PobierzPlikRodzaj"]);
            object parametry = rodzaj == "" ? null : Session[rodzaj];
            if (parametry == null)
            {
                Response.Write("Brak parametrów wydruku.");
                return;
            }

            byte[] plik;
            try
            {
                string xml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(parametry.GetType(), parametry);
                plik = Convert.FromBase64String(brineBex.Pobierz.PobierzPdfWs(xml, rodzaj, "www"));
            }
            catch (Exception ex)
            {
                Response.Write(Server.HtmlEncode("Błąd podczas tworzenia pliku: " + ex.Message));
                return;
            }

            bool xlsx = rodzaj.EndsWith("Xlsx");
            Response.ClearContent();
            Response.ClearHeaders();
            Response.AppendHeader("Content-Disposition", (xlsx ? "attachment" : "inline") + ";filename=" + rodzaj + (xlsx ? ".xlsx" : ".pdf"));
            Response.AppendHeader("Content-Length", plik.Length.ToString());
            Response.ContentType = xlsx ? "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" : "application/pdf";
            Response.BinaryWrite(plik);
            Response.End();
        }
    }
}
