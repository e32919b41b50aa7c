/*
 * Renders one payroll list as HTML for preview. Page_Load validates the ID_LISTY and PODPISANA
 * request values, then Inicjuj builds the list's XML document and runs it through the XSLT
 * stylesheet one folder up, putting the output into a literal. Any failure shows a formatted
 * message in lblError and leaves the output empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml.Xsl;
using GardaRia.KOLKaP.Class;
using GalleLio.KOLKaP.Place.Forms;
using System.Text;

namespace GardaRia.KOLKaP
{
    public partial class ListyPlacPaskiWydruk2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            dsListaPlacWydruk = new DsListaPlacWydruk();

            // Request[] looks in the query string, the form, cookies and server variables, in that
            // order.
            if (Request["ID_LISTY"] == null || Request["ID_LISTY"] == "")
            {
                lblError.Text = Wspolne.FormatError("Brak identyfikatora listy płac.");
                return;
            }
            if (Request["PODPISANA"] == null || Request["PODPISANA"] == "")
            {
                lblError.Text = Wspolne.FormatError("Brak informacji czy lista podpisana.");
                return;
            }

            bool blPodpisana = false;
            try
            {
                // Convert.ToBoolean accepts only "true" or "false", case-insensitive. A value such
                // as "1" fails.
                blPodpisana = Convert.ToBoolean(Request["PODPISANA"]);
            }
            catch (Exception)
            {
                lblError.Text = Wspolne.FormatError("Błędne oznaczenie listy jako podpisana.");
                return;
            }

            Guid gdIDListy;
            try
            {
                // The Guid constructor accepts the id with or without braces.
                gdIDListy = new Guid(Request["ID_LISTY"]);
            }
            catch(Exception)
            {
                lblError.Text = Wspolne.FormatError("Błędny identyfikator listy płac.");
                return;
            }
            Inicjuj(gdIDListy, blPodpisana);
        }

        /// <summary>
        /// The podpisana flag goes to the document constructor, which builds the list in the
        /// variant for that flag.
        /// </summary>
        private void Inicjuj(Guid idListy, bool podpisana)
        {
            ListaPlacPaskiDokumentXml lppd;
            try
            {
                lppd = new ListaPlacPaskiDokumentXml(idListy, podpisana);
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas budowania dokumentu listy:<br />" + exc.ToString());
                return;
            }

            try
            {
                // The stylesheet path is resolved relative to this page's folder.
                string strXslPath = Server.MapPath("../ListyPlacPaskiWydruk.xslt");

                XslCompiledTransform xslt = new XslCompiledTransform();

                try
                {
                    // The inner catch reports stylesheet load errors separately from transform
                    // errors.
                    xslt.Load(strXslPath);
                }
                catch(Exception exc)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas ładowania transformacji xsl:<br />" + exc.ToString());
                    return;
                }

                XsltArgumentList xslArgList = new XsltArgumentList();
                StringBuilder htmlStringBuilder = new StringBuilder();
                StringWriter htmlStringWriter = new StringWriter(htmlStringBuilder);
                xslt.Transform(lppd.ListaPlac, xslArgList, htmlStringWriter);

                // The HTML produced by the transform is written into the literal as is.
                literal.Text = htmlStringBuilder.ToString();
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas transformacji listy:<br />" + exc.ToString());
            }
        }
    }
}
