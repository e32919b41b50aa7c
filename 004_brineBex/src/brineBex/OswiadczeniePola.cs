/*
 * Builds, stores and prints the field list of an employee statement. Field rows are loaded from a
 * stored procedure into field objects. GenerujPolaHtml walks them in list order and emits an HTML
 * table mixed with ASP.NET controls. It buffers markup in a StringBuilder and flushes it into
 * Literal controls whenever a real control must be inserted, so the placeholder's children keep
 * document order. GenerujHtml wraps that markup in a full page with inlined scripts and styles.
 * PobierzPdf loads the data, builds the page in print mode, strips it to plain text and exports it
 * as a PDF. Static methods send XML batches to stored procedures with an operation code, and one
 * of them returns a result with validation messages.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.UI;
using System.IO;

using System.Net.Http;
using System.Text.RegularExpressions;

namespace brineBex
{
    /// <summary>
    /// List of statement fields whose order drives the layout: radio groups and list containers are
    /// recognised by adjacent items sharing a Grupa value.
    /// </summary>
    [XmlRoot("OswiadczeniePracownikaPolaLista")]
    public class OswiadczeniePracownikaPolaLista : List<OswiadczeniePracownikaPola>
    {
        #region Metody

        /// <summary>
        /// Generuj plik html.
        /// </summary>
        public string GenerujHtml(string jqueryTekst, string jqueryUiTekst, string jqueryUiCssTekst, string cornerTekst, string siteCssTekst, string nazwa, bool wydruk, bool edycja, bool podgladSzablonu)
        {
            // A null placeholder makes GenerujPolaHtml render into its own placeholder and return
            // the markup as a string. With addRadioList false, radio buttons become raw input tags
            // instead of a RadioButtonList.
            PlaceHolder phContent = null;
            var strContent = this.GenerujPolaHtml(ref phContent, wydruk, false, edycja, podgladSzablonu);

            // Asset texts are inlined inside style and script tags rather than linked, so the page
            // needs no further requests. In print mode (wydruk) the title is centred and the
            // orange border around divWniosek is dropped. The ready handler rounds divWniosek and
            // styles buttons matched by id suffix or class.
            string htmlStr = @"<!DOCTYPE html PUBLIC "" -//W3C//DTD XHTML 1.0 Strict//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd""><html xmlns = ""http://www.w3.org/1999/xhtml"" xml: lang = ""en"" ><head runat = ""server""><title></title><style type=""text/css"">" + siteCssTekst + @"</style><style type=""text/css"">" + jqueryUiCssTekst + @"</style><script type = ""text/javascript"">" + jqueryTekst + "</script>"
                              + @"<script type = ""text/javascript"" >" + jqueryUiTekst + "</script><script type = \"text/javascript\">" + cornerTekst + "</script><script type=\"text/javascript\">$(function() {$(\"#divWniosek\").corner(\"8px\");$(\"[id$=btnPowrot]\").button({ icons: { primary: 'ui-icon-arrowreturnthick-1-w' } });"
                              + "$(\"[id$=btnZapisz]\").button({ icons: { primary: 'ui-icon-check' } });$(\"[id$=btnOsobaAnuluj]\").button({ icons: { primary: 'ui-icon-cancel' } }); $(\"[id$=btnOsobaZapisz]\").button({ icons: { primary: 'ui-icon-check' } });$(\".btnDodajOsobe\").button({ icons: { primary: 'ui-icon-person' } });$(\".btnUsunOsobe\").button({ icons: { primary: 'ui-icon-trash' }, text: false, label: \"Usuń osobę\" });$(\"#dialog-form\").dialog({autoOpen: false,height: 140,width: 400,modal: true,position: \"center\"});});</script>"
                              + @"<style type=""text/css"">" + (wydruk ? ".spanWniosekTitle {font-size: 12pt;font-weight: bold;position: relative;z-index: 100;text-align: center;display: block;background-color: white;}" : ".spanWniosekTitle {font-size: 12pt;font-weight: bold;position: relative;z-index: 100;margin-left: 30px;background-color: white;padding-left: 10px;padding-right: 10px;}") + "#divWniosek {" + (wydruk ? "" : "border-width: 2px;") + (wydruk ? "" : "border-color: orange;") + (wydruk ? "" : "border-style: solid;") + "padding: 10px;position: relative;top:-10px;}"
                              + @"div#wrap_login {width: 600px;padding-left: 0px;padding-right: 0px;margin-left: auto;margin-right: auto;margin-top: 30px;margin-bottom: 0px;}"
                              + @".btnUsunOsobe {margin-left: 10px;font-size: 10px;}</style></head><body runat = ""server"" id = ""body""><div style=""clear: both;""><span id=""spanWniosekTitle"" class =""spanWniosekTitle""> " + nazwa + @" </span><div>&nbsp;</div><div id = ""divWniosek""><div id = ""wrap_login"">" + strContent + "</div></div></div></body></html>";

            return htmlStr;
        }

        /// <summary>
        /// Generuj kontrolki aspx na podstawie listy pól.
        /// </summary>
        public string GenerujPolaHtml(ref PlaceHolder ph, bool wydruk, bool addRadioList, bool edycja, bool podgladSzablonu)
        {
            // If the caller passes a placeholder, controls are added to it and the method returns
            // an empty string. Otherwise a fresh placeholder is rendered and its markup returned.
            var phContent = new PlaceHolder();

            if (ph != null)
            {
                phContent = ph;
            }

            StringBuilder strContent = new StringBuilder();

            strContent.AppendLine("<div>");
            strContent.AppendLine("<table class=\"tableObiegowka\" cellspacing=\"0\" cellpadding=\"0\">");

            // rbl is the radio group currently open, identified by ID "rbl" + Grupa, and divBL is
            // the last list container, into which later numbered list items are appended.
            // lastRodzajKontrolki detects the end of a run of radio buttons.
            RadioButtonList rbl = null;
            HtmlGenericControl divBL = null;
            string lastRodzajKontrolki = "";

            foreach (OswiadczeniePracownikaPola pole in this)
            {
                // In print mode only selected radios are shown, with null or empty Wartosc treated
                // as "N". Skipped radios do not update lastRodzajKontrolki because the loop
                // continues before it is set.
                if (wydruk && pole.RodzajKontrolki == "RADIOBUTTON" && (string.IsNullOrEmpty(pole.Wartosc) ? "N" : pole.Wartosc) != "T")
                {
                    continue;
                }

                // Rows of a radio group are left open, so the row is closed when the first
                // non-radio field follows.
                if (lastRodzajKontrolki == "RADIOBUTTON" && pole.RodzajKontrolki != "RADIOBUTTON")
                {
                    strContent.AppendLine("</td></tr>");
                    strContent.AppendLine("<tr><td>&nbsp;</td></tr>");
                }

                lastRodzajKontrolki = pole.RodzajKontrolki;

                // Początek wiersza tylko jeśli nie jest dodatkowym elementem listy.
                if (string.IsNullOrEmpty(pole.ContainerItemNumber))
                {
                    // Pomijaj wiersz dla przycisków radiowych z tej samej grupy.
                    if (pole.RodzajKontrolki != "RADIOBUTTON" || rbl == null || rbl.ID != "rbl" + pole.Grupa)
                    {
                        // A row opens for every non-radio field and for a radio only when its
                        // group differs from the open one. For groups A, A, B a row opens for the
                        // first A and for B.
                        strContent.AppendLine("  <tr><td>");
                    }
                }


                // Style zdefiniowane dla pola.
                string style = "";

                // Example: FontSize "12px" gives "font-size:12px;", and "12px;" keeps a single
                // semicolon. FontWeight "bold" gives "font-weight:bold;".
                style += String.IsNullOrWhiteSpace(pole.FontSize) ? "" : "font-size:" + pole.FontSize + (pole.FontSize.EndsWith(";") ? "" : ";");
                style += String.IsNullOrWhiteSpace(pole.FontWeight) ? "" : "font-weight:" + pole.FontWeight + (pole.FontWeight.EndsWith(";") ? "" : ";");

                // Styl domyślnie uzależniony od kontroli.
                if ((pole.RodzajKontrolki == "TEXTBOX") && (pole.LiczbaLinii > 1))
                {
                    style += "width:100%;";
                }
                else if (pole.RodzajKontrolki == "NUMERICBOX")
                {
                    style += "width:50px;";
                }

                // With no style, no empty style attribute is written.
                var styleAttribute = String.IsNullOrWhiteSpace(style) ? "" : "style=\"" + style + "\"";

                // A label writes Nazwa as raw text inside a span, or nothing when Nazwa is null or
                // empty.
                if (pole.RodzajKontrolki == "LABEL")
                {
                    strContent.AppendLine("<span " + styleAttribute + " >");
                    strContent.AppendLine(string.IsNullOrEmpty(pole.Nazwa) ? "" : pole.Nazwa);
                    strContent.AppendLine("</span>");
                }
                else if (pole.RodzajKontrolki == "RADIOBUTTON")
                {
                    // Here each group becomes a real RadioButtonList, so its selection can be read
                    // back on postback.
                    if (addRadioList)
                    {
                        bool rblBylNull = false;

                        // A new list is created only when the group changes; later radios of the
                        // same group become extra items of that list.
                        if (rbl == null || rbl.ID != "rbl" + pole.Grupa)
                        {
                            rbl = new RadioButtonList();
                            rbl.ID = "rbl" + pole.Grupa;
                            rbl.Attributes["style"] = style;

                            rblBylNull = true;
                        }

                        // ListItem(text, value) shows GrupaItemValue and posts Opis. An item is
                        // enabled only when Enabled is "T" and edycja is true; the
                        // non-short-circuit & gives the same result on bools.
                        ListItem li = new ListItem(pole.GrupaItemValue, pole.Opis);
                        li.Attributes["style"] = style;
                        li.Enabled = pole.Enabled == "T" & edycja;
                        li.Selected = (string.IsNullOrEmpty(pole.Wartosc) ? "N" : pole.Wartosc) == "T";

                        // ListItem equality compares text and value, so a repeated pair within one
                        // group is added once.
                        if (!rbl.Items.Contains(li))
                        {
                            rbl.Items.Add(li);
                        }

                        // When a group's list is first created, the buffered markup is flushed
                        // before it, then the list and a spacer row are added. Later items of the
                        // same group go into the list object already placed in the placeholder, so
                        // they render inside it.
                        if (rblBylNull)
                        {
                            // Tekst w literalu przed radiobtonem.
                            Literal litRBLPrev = new Literal();
                            litRBLPrev.Text = strContent.ToString();
                            strContent.Clear();
                            phContent.Controls.Add(litRBLPrev);

                            phContent.Controls.Add(rbl);

                            strContent.AppendLine("  <tr><td>&nbsp;</td></tr>");

                            // Tekst w literalu po radiobtonie.
                            Literal litRBLNext = new Literal();
                            litRBLNext.Text = strContent.ToString();
                            strContent.Clear();
                            phContent.Controls.Add(litRBLNext);
                        }
                    }
                    else
                    {
                        // Without a RadioButtonList, rbl only supplies the shared name attribute
                        // so inputs of one group are mutually exclusive in the browser.
                        if (rbl == null || rbl.ID != "rbl" + pole.Grupa)
                        {
                            rbl = new RadioButtonList();
                            rbl.ID = "rbl" + pole.Grupa;
                        }

                        // Tekst w literalu przed radiobtonem.
                        Literal litRB = new Literal();
                        // In print mode a selected radio becomes a bullet followed by Nazwa. The
                        // check repeats the filter at the loop start, so unselected radios never
                        // reach this point.
                        if (wydruk)
                        {
                            if ((string.IsNullOrEmpty(pole.Wartosc) ? "N" : pole.Wartosc) == "T")
                            {
                                litRB.Text = "<span style=\"" + style + "\"> • " + pole.Nazwa + "</span>";
                            }
                        }
                        else
                        {
                            // Outside print mode a raw radio input is written, named after the
                            // group, with value Opis plus a trailing period. It is checked when
                            // Wartosc is "T" and disabled when edycja is false.
                            litRB.Text = "<tr><td>" +
                                            "<span class=\"aspNetDisabled\" style=\"" + style + "\">" +
                                                "<input id=\"" + pole.IdPola + "\" type=\"radio\" name=\"" + rbl.ID + "\" value=\"" + pole.Opis + ".\" " + ((string.IsNullOrEmpty(pole.Wartosc) ? "N" : pole.Wartosc) == "T" ? "checked=\"checked\" " : "") + (edycja ? "" : "disabled=\"disabled\"") + " />" +
                                                "<label for=\"" + pole.IdPola + "\">" + pole.Nazwa + "</label>" +
                                            "</span>" +
                                         "</td></tr>";
                        }

                        // Markup is flushed only when something is buffered, so consecutive radios
                        // add no empty literals.
                        if (strContent.Length > 0)
                        {
                            Literal litRBPrev = new Literal();
                            litRBPrev.Text = strContent.ToString();
                            strContent.Clear();
                            phContent.Controls.Add(litRBPrev);
                        }

                        phContent.Controls.Add(litRB);
                    }
                }
                else if (pole.RodzajKontrolki == "LISTBUTTON")
                {
                    // The anchor opens the dialog only in edit mode. It is disabled unless Enabled
                    // is "T" and either edycja or podgladSzablonu is true. Example: Enabled "T",
                    // edycja false, podgladSzablonu true gives a visible, enabled button with no
                    // onclick.
                    HtmlAnchor btnBL = new HtmlAnchor();
                    btnBL.InnerText = pole.Nazwa;
                    btnBL.ID = "btnBL" + pole.Grupa;
                    if (edycja)
                    {
                        btnBL.Attributes["onclick"] = "showDialog();";
                    }
                    btnBL.Disabled = (pole.Enabled == "T") && (edycja || podgladSzablonu) ? false : true;
                    btnBL.Attributes["style"] = style;
                    btnBL.Attributes["class"] = "btnDodajOsobe";

                    // The container gets ID "divBL" + Grupa and is kept in divBL, so a following
                    // LISTCONTAINER of the same group reuses it instead of creating a second one.
                    HtmlGenericControl divBL2 = new HtmlGenericControl();
                    divBL2.ID = "divBL" + pole.Grupa;
                    divBL2.Attributes["style"] = style;
                    divBL = divBL2;

                    // Tekst w literalu przed przyciskiem.
                    Literal litBL = new Literal();
                    litBL.Text = strContent.ToString();
                    strContent.Clear();
                    phContent.Controls.Add(litBL);

                    
                    // The button is added only when editing or previewing a template; in print
                    // mode the row holds just the container.
                    if (edycja || podgladSzablonu)
                    {
                        phContent.Controls.Add(btnBL);
                    }

                    // The row with the button is closed and a new row is opened so the container
                    // sits on its own row. That row is closed by the end-of-row step below.
                    strContent.AppendLine("  </td></tr>");
                    strContent.AppendLine("  <tr><td>");

                    Literal litBL2 = new Literal();
                    litBL2.Text = strContent.ToString();
                    strContent.Clear();
                    phContent.Controls.Add(litBL2);

                    phContent.Controls.Add(divBL2);
                }
                else if (pole.RodzajKontrolki == "LISTCONTAINER")
                {
                    // Without an item number the field is the container itself, created only if no
                    // container of this group exists yet, for example from a preceding LISTBUTTON.
                    // With a number it is one entry of the list.
                    if (string.IsNullOrEmpty(pole.ContainerItemNumber))
                    {
                        // Kontener dla listy.
                        if (divBL == null || divBL.ID != "divBL" + pole.Grupa)
                        {
                            divBL = new HtmlGenericControl()
                            {
                                ID = "divBL" + pole.Grupa,
                                Attributes = { ["style"] = style }
                            };
                            // Tekst w literalu przed kontenerem.
                            Literal litBL = new Literal();
                            litBL.Text = strContent.ToString();
                            strContent.Clear();
                            phContent.Controls.Add(litBL);

                            phContent.Controls.Add(divBL);
                        }
                    }
                    else
                    {
                        // Each entry is a div with the HTML-encoded text "number. value"; for
                        // example, ContainerItemNumber "2" and Wartosc "Jan" give "2. Jan". The
                        // entry goes into the last container seen, so it must come after a
                        // LISTBUTTON or LISTCONTAINER row, otherwise divBL is null.
                        var tempDiv = new HtmlGenericControl();
                        tempDiv.TagName = "div";

                        var litTempDiv = new LiteralControl(System.Web.HttpUtility.HtmlEncode(pole.ContainerItemNumber + ". " + pole.Wartosc));
                        tempDiv.Controls.Add(litTempDiv);

                        if (edycja)
                        {
                            // In edit mode a remove button is added with an ID unique per group
                            // and item number, for example "btnUsunListItemA_2".
                            LinkButton tempBtn = new LinkButton();
                            tempBtn.ID = "btnUsunListItem" + pole.Grupa + "_" + pole.ContainerItemNumber;
                            tempBtn.Attributes["class"] = "btnUsunOsobe";

                            tempDiv.Controls.Add(tempBtn);
                        }

                        divBL.Controls.Add(tempDiv);
                    }
                }
                else if (pole.RodzajKontrolki == "CHECKBOX")
                {
                    // The check box is checked when Wartosc is "T" and enabled only when Enabled
                    // is "T" and edycja is true. Its ID is "cb" + IdPola.
                    CheckBox cb = new CheckBox();
                    cb.Text = pole.Nazwa;
                    cb.Enabled = pole.Enabled == "T" & edycja;
                    cb.ID = "cb" + pole.IdPola;
                    cb.Attributes["style"] = style;
                    cb.Checked = (string.IsNullOrEmpty(pole.Wartosc) ? "N" : pole.Wartosc) == "T";

                    // Tekst w literalu przed CheckBoxem.
                    var litCB = new Literal();
                    litCB.Text = strContent.ToString();
                    strContent.Clear();
                    phContent.Controls.Add(litCB);

                    phContent.Controls.Add(cb);
                }
                else if (pole.RodzajKontrolki == "TEXTBOX" || pole.RodzajKontrolki == "NUMERICBOX")
                {
                    // Tekst w literalu przed TextBoxem.
                    var litCB = new Literal();
                    litCB.Text = strContent.ToString();
                    strContent.Clear();
                    phContent.Controls.Add(litCB);

                    // In print mode a Label shows the encoded value, falling back to Nazwa when
                    // the value is empty. It reuses the "tb" ID prefix of the text box, so both
                    // modes produce the same control ID.
                    if (wydruk)
                    {
                        Label lbl = new Label();
                        lbl.Text = System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(pole.Wartosc) ? pole.Nazwa : pole.Wartosc);
                        lbl.ID = "tb" + pole.IdPola;
                        lbl.Attributes["style"] = style;

                        phContent.Controls.Add(lbl);
                    }
                    else
                    {
                        // An empty value pre-fills the box with Nazwa, so Nazwa serves as default
                        // text.
                        TextBox tb = new TextBox();
                        tb.Text = string.IsNullOrEmpty(pole.Wartosc) ? pole.Nazwa : pole.Wartosc;
                        tb.Enabled = pole.Enabled == "T" & edycja;
                        tb.ID = "tb" + pole.IdPola;
                        tb.Attributes["style"] = style;

                        // Number mode is set after MultiLine, so a NUMERICBOX with LiczbaLinii 3
                        // ends up as a number input, with Rows still set to 3.
                        if ((pole.LiczbaLinii > 1))
                        {
                            tb.TextMode = TextBoxMode.MultiLine;
                            tb.Rows = pole.LiczbaLinii;
                        }
                        if (pole.RodzajKontrolki == "NUMERICBOX")
                        {
                            tb.TextMode = TextBoxMode.Number;
                        }

                        phContent.Controls.Add(tb);
                    }
                }

                // Koniec wiesza tylko jeśli nie jest dodatkowym elementem listy.
                if (string.IsNullOrEmpty(pole.ContainerItemNumber))
                {
                    // For a radio, rbl now holds this field's group, so its row is never closed
                    // here; closing waits for the next non-radio field. List entries have no row
                    // of their own because they live inside the container.
                    if (pole.RodzajKontrolki != "RADIOBUTTON" || rbl == null || rbl.ID != "rbl" + pole.Grupa)
                    {
                        strContent.AppendLine("  </td></tr>");
                        strContent.AppendLine("<tr><td>&nbsp;</td></tr>");
                    }
                }
            }

            strContent.AppendLine("</table>");
            strContent.AppendLine("</div>");

            // Tekst w literalu po ostatniej kontrolce.
            Literal lit = new Literal();
            lit.Text = strContent.ToString();
            phContent.Controls.Add(lit);

            if (ph == null)
            {
                // The method's own placeholder is rendered to a string writer; a caller-supplied
                // placeholder is left for the caller to render.
                StringWriter stringWriter = new StringWriter();
                var writer = new HtmlTextWriter(stringWriter);

                phContent.RenderControl(writer);

                return stringWriter.ToString();
            }

            return String.Empty;
        }

        /// <summary>
        /// Loads the statement header and its fields, builds the print-mode page and exports its
        /// text as a PDF into pdf. Pobierz appends, so fields already in the list are kept
        /// alongside the new ones. The method needs HttpContext.Current and at least one loaded
        /// statement, because it reads op[0]. It returns true whenever no exception is thrown.
        /// </summary>
        public bool PobierzPdf(string connString, Guid idPracownika, Guid idFirmy, Guid idOswiadczeniaPracownika, Guid? idOswiadczeniaSlownik, ref byte[] pdf)
        {
            OswiadczeniaPracownika op = new OswiadczeniaPracownika();
            op.Pobierz(connString, idPracownika, idFirmy, "0", idOswiadczeniaPracownika, null);

            this.Pobierz(connString, idOswiadczeniaPracownika, idOswiadczeniaSlownik);

            // Absolute URI of the application root, derived from the current request; the asset
            // paths below are appended to it.
            string curentUrl = new Uri(System.Web.HttpContext.Current.Request.Url, System.Web.VirtualPathUtility.ToAbsolute("~/")).AbsoluteUri;

            string jqueryJs = curentUrl + "Scripts/jquery-1.8.3.min.js";
            string jqueryUiJs = curentUrl + "Scripts/jquery-ui-1.9.2.custom.min.js";
            string jqueryUiCss = curentUrl + "Styles/jquery-ui-1.9.2.custom.min.css";
            string cornerJs = curentUrl + "Scripts/jquery.corner.js";
            string siteCss = curentUrl + "Styles/Site.css";

            HttpClient hc = new HttpClient();

            // Each asset is fetched synchronously by blocking on Result; a failed request throws
            // and aborts the export.
            string jqueryTekst = hc.GetStringAsync(jqueryJs).Result;
            string jqueryUiTekst = hc.GetStringAsync(jqueryUiJs).Result;
            string jqueryUiCssTekst = hc.GetStringAsync(jqueryUiCss).Result;
            string cornerTekst = hc.GetStringAsync(cornerJs).Result;
            string siteCssTekst = hc.GetStringAsync(siteCss).Result;

            // Print mode on, editing and template preview off: unselected radios are dropped and
            // text fields become labels.
            string htm = this.GenerujHtml(jqueryTekst, jqueryUiTekst, jqueryUiCssTekst, cornerTekst, siteCssTekst, op[0].NazwaOswiadczenia, true, false, false);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Wydruk HTML jako tekst oświadczenia (bez skryptów i stylów, z wartościami pól) przez eksport PDF raportu, strona A4, marginesy 50.
                string tekst = Regex.Replace(htm, "<(head|script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                tekst = Regex.Replace(tekst, "<input[^>]*?(checked[^>]*)?value=\"([^\"]*)\"[^>]*>", m => " " + (m.Groups[1].Success ? "[x] " : "") + m.Groups[2].Value + " ", RegexOptions.IgnoreCase);
                tekst = Regex.Replace(tekst, "<br\\s*/?>|</(div|p|tr|li|table|h[1-6])>", "\n", RegexOptions.IgnoreCase);
                tekst = System.Web.HttpUtility.HtmlDecode(Regex.Replace(tekst, "<[^>]+>", " "));
                tekst = Regex.Replace(Regex.Replace(tekst, "[ \\t\\u00a0]+", " "), "\\s*\\n\\s*", "\n").Trim();
                // PageWidth 827 and PageHeight 1169 match A4 (8.27 by 11.69 inches) in the
                // report's hundredths-of-an-inch units. The label width of 727 is 827 minus the
                // two 50-unit margins.
                using (DevExpress.XtraReports.UI.XtraReport raport = new DevExpress.XtraReports.UI.XtraReport() { PaperKind = System.Drawing.Printing.PaperKind.A4, PageWidth = 827, PageHeight = 1169, Margins = new DevExpress.Drawing.DXMargins(50, 50, 50, 50) })
                {
                    DevExpress.XtraReports.UI.DetailBand pasmo = new DevExpress.XtraReports.UI.DetailBand();
                    pasmo.Controls.Add(new DevExpress.XtraReports.UI.XRLabel() { Text = tekst, Multiline = true, WidthF = 727F, HeightF = 20F, Font = new DevExpress.Drawing.DXFont("Arial", 10F) });
                    raport.Bands.Add(pasmo);
                    raport.ExportToPdf(memoryStream);
                }

                // The stream is read after the report is disposed; it already holds the exported
                // bytes.
                pdf = memoryStream.ToArray();
            }

            return true;
        }

        public OswiadczeniePracownikaPolaLista()
            : base()
        {}


        /// <summary>
        /// Wraps any sequence of fields in the list type; AddRange throws ArgumentNullException
        /// when pola is null.
        /// </summary>
        public static OswiadczeniePracownikaPolaLista ConvertFromIEnumerable(IEnumerable<OswiadczeniePracownikaPola> pola)
        {
            // Utworzenie obiektu zwracanego.
            OswiadczeniePracownikaPolaLista listaPol = new OswiadczeniePracownikaPolaLista();

            listaPol.AddRange(pola);

            return listaPol;
        }       // ConvertFromIEnumerable

        /// <summary>
        /// Załadowanie informacji
        /// </summary>
        /// <param name="idOswiadczeniaPracownika"></param>
        public void Pobierz(string connString, Guid idOswiadczeniaPracownika, Guid? idOswiadczeniaSlownik = null)
        {
            // Appends one field per row returned by the procedure without clearing the list first.
            // @P_SLOWNIKOWE is always sent as "T".
            SqlCommand dbCommand = new SqlCommand();

            dbCommand.CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_POLA_LIST";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);

            dbCommand.Parameters.Add("@P_ID_OSWIADCZENIA_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            dbCommand.Parameters.Add("@P_SLOWNIKOWE", SqlDbType.Char, 1);
            dbCommand.Parameters.Add("@P_ID_OSWIADCZENIA_SLOWNIK", SqlDbType.UniqueIdentifier);

            // The connection is created here, so it is always opened here and closed in finally
            // even if reading throws.
            bool isConnectionOpenHere = false;

            try
            {
                if (dbCommand.Connection.State != ConnectionState.Open)
                {
                    dbCommand.Connection.Open();
                    isConnectionOpenHere = true;
                }

                dbCommand.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = idOswiadczeniaPracownika;
                dbCommand.Parameters["@P_SLOWNIKOWE"].Value = "T";
                dbCommand.Parameters["@P_ID_OSWIADCZENIA_SLOWNIK"].Value = idOswiadczeniaSlownik;

                SqlDataReader dr = dbCommand.ExecuteReader();

                while (dr.Read())
                {
                    OswiadczeniePracownikaPola o = new OswiadczeniePracownikaPola();

                    // Nullable text columns map DBNull to null; the rendering code then treats
                    // null Wartosc as "N" or falls back to Nazwa.
                    o.IdPola = dr["ID_POLA"] == DBNull.Value ? null : dr["ID_POLA"].ToString();
                    o.IdPolaSlownik = dr["ID_POLA_SLOWNIK"] == DBNull.Value ? null : dr["ID_POLA_SLOWNIK"].ToString();
                    o.IdOswiadczeniaPracownika = dr["ID_OSWIADCZENIA_PRACOWNIKA"] == DBNull.Value ? null : dr["ID_OSWIADCZENIA_PRACOWNIKA"].ToString();
                    o.Wartosc = dr["WARTOSC"] == DBNull.Value ? null : dr["WARTOSC"].ToString();
                    o.Nazwa = dr["NAZWA"] == DBNull.Value ? null : dr["NAZWA"].ToString();
                    o.Rodzaj = dr["RODZAJ"] == DBNull.Value ? null : dr["RODZAJ"].ToString();
                    // SEKWENCJA is cast directly, so it must be a non-null int, otherwise the cast
                    // throws. LICZBA_LINII maps DBNull to 0, which gives a single-line box.
                    o.Sekwencja = (int)dr["SEKWENCJA"];
                    o.RodzajKontrolki = dr["RODZAJ_KONTROLKI"] == DBNull.Value ? null : dr["RODZAJ_KONTROLKI"].ToString();
                    o.Grupa = dr["GRUPA"] == DBNull.Value ? null : dr["GRUPA"].ToString();
                    o.GrupaItemValue = dr["GRUPA_ITEM_VALUE"] == DBNull.Value ? null : dr["GRUPA_ITEM_VALUE"].ToString();
                    o.Enabled = dr["ENABLED"] == DBNull.Value ? null : dr["ENABLED"].ToString();
                    o.Opis = dr["OPIS"] == DBNull.Value ? null : dr["OPIS"].ToString();
                    o.FontSize = dr["FONT_SIZE"] == DBNull.Value ? null : dr["FONT_SIZE"].ToString();
                    o.FontWeight = dr["FONT_WEIGHT"] == DBNull.Value ? null : dr["FONT_WEIGHT"].ToString();
                    o.ContainerItemNumber = dr["CONTAINER_ITEM_NUMBER"] == DBNull.Value ? null : dr["CONTAINER_ITEM_NUMBER"].ToString();
                    o.LiczbaLinii = dr["LICZBA_LINII"] == DBNull.Value ? 0 : (int)dr["LICZBA_LINII"];

                    this.Add(o);
                }
            }
            finally
            {
                if (isConnectionOpenHere)
                {
                    dbCommand.Connection.Close();
                }
            }
        }

        public static bool Zapisz(string connString, string daneXml, Guid idOswiadczeniaPracownika)
        {
            // The collection initializer calls Parameters.Add with name and type, or with name,
            // type and size. The same three parameters are built by Usun, UsunAll and Zatwierdz.
            SqlCommand dbCommand = new SqlCommand
            {
                CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_POLA_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(connString),
                Parameters = { { "@P_ID_OSWIADCZENIA_PRACOWNIKA", SqlDbType.UniqueIdentifier }, { "@P_POLA_XML", SqlDbType.Xml }, { "@P_OPERACJA", SqlDbType.VarChar, 10 } }
            };

            dbCommand.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = idOswiadczeniaPracownika;
            dbCommand.Parameters["@P_POLA_XML"].Value = daneXml;
            // "INS_UP" selects insert-or-update of the fields in the XML batch; the method returns
            // whatever WykonajCommand reports.
            dbCommand.Parameters["@P_OPERACJA"].Value = "INS_UP";

            return GalleLio.Data.WykonajCommand(dbCommand);
        }

        public static bool Usun(string connString, string daneXml, Guid idOswiadczeniaPracownika)
        {
            SqlCommand dbCommand = new SqlCommand
            {
                CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_POLA_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(connString),
                Parameters = { { "@P_ID_OSWIADCZENIA_PRACOWNIKA", SqlDbType.UniqueIdentifier }, { "@P_POLA_XML", SqlDbType.Xml }, { "@P_OPERACJA", SqlDbType.VarChar, 10 } }
            };

            dbCommand.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = idOswiadczeniaPracownika;
            dbCommand.Parameters["@P_POLA_XML"].Value = daneXml;
            // Same procedure as Zapisz; only the operation code "DELETE" differs.
            dbCommand.Parameters["@P_OPERACJA"].Value = "DELETE";

            return GalleLio.Data.WykonajCommand(dbCommand);
        }

        public static bool UsunAll(string connString, Guid idOswiadczeniaPracownika)
        {
            SqlCommand dbCommand = new SqlCommand
            {
                CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_POLA_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(connString),
                Parameters = { { "@P_ID_OSWIADCZENIA_PRACOWNIKA", SqlDbType.UniqueIdentifier }, { "@P_POLA_XML", SqlDbType.Xml }, { "@P_OPERACJA", SqlDbType.VarChar, 10 } }
            };

            dbCommand.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = idOswiadczeniaPracownika;
            // No field list is sent; the "DEL_ALL" code applies to the whole statement identified
            // by the first parameter.
            dbCommand.Parameters["@P_POLA_XML"].Value = DBNull.Value;
            dbCommand.Parameters["@P_OPERACJA"].Value = "DEL_ALL";

            return GalleLio.Data.WykonajCommand(dbCommand);
        }

        public static bool Zatwierdz(string connString, string daneXml, Guid idOswiadczeniaPracownika)
        {
            SqlCommand dbCommand = new SqlCommand
            {
                CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_POLA_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(connString),
                Parameters = { { "@P_ID_OSWIADCZENIA_PRACOWNIKA", SqlDbType.UniqueIdentifier }, { "@P_POLA_XML", SqlDbType.Xml }, { "@P_OPERACJA", SqlDbType.VarChar, 10 } }
            };

            dbCommand.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = idOswiadczeniaPracownika;
            dbCommand.Parameters["@P_POLA_XML"].Value = daneXml;
            // Same procedure and parameters as Zapisz, with operation code "ZATWIERDZ".
            dbCommand.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";

            return GalleLio.Data.WykonajCommand(dbCommand);
        }

        /// <summary>
        /// Runs the constraint check and returns its result together with any messages from the
        /// output parameter.
        /// </summary>
        public static OswiadczeniePracownikaSprawdz SprawdzOgraniczenia(string connString, string daneXml, Guid idOswiadczeniaPracownika)
        {
            SqlCommand dbCommand = new SqlCommand();

            dbCommand.CommandText = "dbo.OSWIADCZENIE_OGRANICZENIA_SPRAWDZ";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);

            dbCommand.Parameters.Add("@P_ID_OSWIADCZENIA_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            // Size -1 makes the output parameter varchar(max), so messages of any length are
            // returned.
            dbCommand.Parameters.Add("@P_KOMUNIKATY", SqlDbType.VarChar, -1);
            dbCommand.Parameters["@P_KOMUNIKATY"].Direction = ParameterDirection.Output;

            dbCommand.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = idOswiadczeniaPracownika;

            OswiadczeniePracownikaSprawdz os = new OswiadczeniePracownikaSprawdz();

            os.Wynik = GalleLio.Data.WykonajCommand(dbCommand);

            // Any non-blank message forces Wynik to false even if the command itself succeeded.
            // Example: WykonajCommand returns true and the messages are "x", so Wynik is false and
            // Komunikat is "x". A DBNull output converts to an empty string, so it counts as no
            // messages.
            if (dbCommand.Parameters["@P_KOMUNIKATY"].Value != null &&
                !string.IsNullOrWhiteSpace(dbCommand.Parameters["@P_KOMUNIKATY"].Value.ToString()))
            {
                os.Wynik = false;
                os.Komunikat = dbCommand.Parameters["@P_KOMUNIKATY"].Value.ToString();
            }

            return os;
        }       // SprawdzOgraniczenia

        #endregion Metody
    }       // OswiadczeniePracownikaPolaLista

    /// <summary>
    /// Data holder for one field row as read by Pobierz. Enabled and Wartosc use "T" for true, and
    /// identifiers are kept as strings.
    /// </summary>
    public class OswiadczeniePracownikaPola
    {
        #region Pola

        /// <summary>					
        /// Id.
        /// </summary>
        private string idPola;

        /// <summary>					
        /// Id pola w tabeli słownikowej.
        /// </summary>
        private string idPolaSlownik;

        /// <summary>					
        /// Id oświadczenia pracownika.
        /// </summary>
        private string idOswiadczeniaPracownika;

        /// <summary>					
        /// Wartość.
        /// </summary>
        private string wartosc;

        /// <summary>					
        /// Nazwa.
        /// </summary>
        private string nazwa;

        /// <summary>					
        /// Rodzaj.
        /// </summary>
        private string rodzaj;

        /// <summary>					
        /// Sekwencja.
        /// </summary>
        private int sekwencja;

        /// <summary>
        /// Rodzaj kontrolki w asp.
        /// </summary>
        private string rodzajKontrolki;

        /// <summary>
        /// Grupa.
        /// </summary>
        private string grupa;

        /// <summary>
        /// Grupa item.
        /// </summary>
        private string grupaItemValue;

        /// <summary>
        /// Czy aktywne.
        /// </summary>
        private string enabled;

        /// <summary>
        /// Opis.
        /// </summary>
        private string opis;

        /// <summary>
        /// Rozmiar fonu.
        /// </summary>
        private string fontSize;

        /// <summary>
        /// Waga fonu.
        /// </summary>
        private string fontWeight;

        /// <summary>
        /// Numer elementu listy.
        /// </summary>
        private string containerItemNumber;

        /// <summary>
        /// Liczba linii w kontrolce tekstowej.
        /// </summary>
        private int liczbaLinii;

        #endregion Pola

        #region Właściwości

        /// <summary>					
        /// Id.
        /// </summary>
        public string IdPola
        {
            get { return this.idPola; }
            set { this.idPola = value; }
        }

        /// <summary>					
        /// Id pola SŁOWNIK.
        /// </summary>
        public string IdPolaSlownik
        {
            get { return this.idPolaSlownik; }
            set { this.idPolaSlownik = value; }
        }

        /// <summary>					
        /// Id oświadczenia pracownika.
        /// </summary>
        public string IdOswiadczeniaPracownika
        {
            get { return this.idOswiadczeniaPracownika; }
            set { this.idOswiadczeniaPracownika = value; }
        }

        /// <summary>					
        /// Wartość.
        /// </summary>
        public string Wartosc
        {
            // For radio buttons and check boxes, "T" means selected and anything else, including
            // null, means not selected. For text fields it is the entered text, with Nazwa used
            // when it is empty.
            get { return this.wartosc; }
            set { this.wartosc = value; }
        }

        /// <summary>					
        /// Nazwa.
        /// </summary>
        public string Nazwa
        {
            get { return this.nazwa; }
            set { this.nazwa = value; }
        }

        /// <summary>					
        /// Rodzaj.
        /// </summary>
        public string Rodzaj
        {
            get { return this.rodzaj; }
            set { this.rodzaj = value; }
        }

        /// <summary>					
        /// Sekwencja.
        /// </summary>
        public int Sekwencja
        {
            get { return this.sekwencja; }
            set { this.sekwencja = value; }
        }

        /// <summary>
        /// Rodzaj kontrolki w asp.
        /// </summary>
        public string RodzajKontrolki
        {
            // One of LABEL, RADIOBUTTON, LISTBUTTON, LISTCONTAINER, CHECKBOX, TEXTBOX or
            // NUMERICBOX is rendered; any other value produces only table-row markup.
            get { return this.rodzajKontrolki; }
            set { this.rodzajKontrolki = value; }
        }

        /// <summary>
        /// Grupa.
        /// </summary>
        public string Grupa
        {
            // Groups radio buttons into one list and links a list button to its container through
            // the "rbl" and "divBL" ID prefixes.
            get { return this.grupa; }
            set { this.grupa = value; }
        }

        /// <summary>
        /// Grupa item.
        /// </summary>
        public string GrupaItemValue
        {
            get { return this.grupaItemValue; }
            set { this.grupaItemValue = value; }
        }

        /// <summary>
        /// Czy aktywne.
        /// </summary>
        public string Enabled
        {
            // Only "T" enables the control, and only while editing is allowed.
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// Opis.
        /// </summary>
        public string Opis
        {
            get { return this.opis; }
            set { this.opis = value; }
        }

        /// <summary>
        /// Rozmiar fonu.
        /// </summary>
        public string FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }

        /// <summary>
        /// Waga fonu.
        /// </summary>
        public string FontWeight
        {
            get { return this.fontWeight; }
            set { this.fontWeight = value; }
        }

        /// <summary>
        /// Numer elementu listy.
        /// </summary>
        public string ContainerItemNumber
        {
            // When non-empty, the field is an entry inside a list container and opens or closes no
            // table row.
            get { return this.containerItemNumber; }
            set { this.containerItemNumber = value; }
        }

        /// <summary>
        /// Liczba linii w kontrolce tekstowej.
        /// </summary>
        public int LiczbaLinii
        {
            // Values above 1 make a multi-line, full-width text box with that many rows.
            get { return this.liczbaLinii; }
            set { this.liczbaLinii = value; }
        }

        #endregion Właściwości
    }       // OswiadczeniePracownikaPola

    /// <summary>
    /// Check result: Wynik is false whenever Komunikat holds messages.
    /// </summary>
    public class OswiadczeniePracownikaSprawdz
    {
        #region Właściwości

        /// <summary>
        /// Czy wynik prawidłowy.
        /// </summary>
        public bool Wynik
        { get; set; }

        /// <summary>
        /// Komunikat.
        /// </summary>
        public string Komunikat
        { get; set; }

        #endregion Właściwości
    }       // OswiadczeniePracownikaSprawdz
}
