/*
 * Lists the user's pay slips for a chosen range of months and sends a selected slip as a PDF
 * download. The first load fills the year and month lists, preselects last month through this
 * month, and shows the PIT tabs when company parameter WWW_PIT_EPASKI is T. The grid gets its rows
 * from odsPaski, whose Selected handler reports errors and the row count. Each row's send button
 * carries its row index. RowCommand uses that index to read the document keys from DataKeys,
 * fetches a base64 PDF and writes it to the response.
 */
namespace ePaski
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;


    using ePaski.Class;

    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int i;

                // With current year Y, both year lists hold Y, Y-1 and so on down to 1991, newest
                // first.
                for (i = DateTime.Now.Year; i > 1990; i--)
                {
                    this.ddlRokOd.Items.Add(i.ToString());
                    this.ddlRokDo.Items.Add(i.ToString());
                }

                // Each list gets its own Miesiace instance. The values "1" to "12" have no leading
                // zero, so the Month.ToString() values below match them.
                this.ddlMiesiacOd.DataSource = new Miesiace();
                this.ddlMiesiacOd.DataValueField = "Numer";
                this.ddlMiesiacOd.DataTextField = "Nazwa";
                this.ddlMiesiacOd.DataBind();

                this.ddlMiesiacDo.DataSource = new Miesiace();
                this.ddlMiesiacDo.DataValueField = "Numer";
                this.ddlMiesiacDo.DataTextField = "Nazwa";
                this.ddlMiesiacDo.DataBind();

                // AddMonths(-1) moves the year back as well. In January the range starts at
                // December of the previous year and ends at January of this year.
                this.ddlRokOd.SelectedValue = DateTime.Now.AddMonths(-1).Year.ToString();
                this.ddlRokDo.SelectedValue = DateTime.Now.Year.ToString();
                this.ddlMiesiacOd.SelectedValue = DateTime.Now.AddMonths(-1).Month.ToString();
                this.ddlMiesiacDo.SelectedValue = DateTime.Now.Month.ToString();



                brineBex.ParametrFirmy par = null;
                try
                {
                    par = brineBex.ParametrFirmy.PobierzWs("WWW_PIT_EPASKI");
                }
                catch (Exception ex)
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd odczytu parameru firmy WWW_PIT_EPASKI: " + ex.Message.ToString());
                }
                // The null-conditionals hide both tabs when the fetch failed and par stayed null,
                // or when the value is null or anything but "T".
                this.divPityZakladka.Visible = par?.Wartosc?.ToString() == "T";
                this.divDaneDoPitZakladka.Visible = par?.Wartosc?.ToString() == "T";

            }
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes odsPaski run its select again and refreshes the count through
            // odsPaski_Selected.
            gvPaski.DataBind();
        }

        protected void gvPaski_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Only data rows that have a btnWyslij get an index. RowCommand reads that index
                // back from CommandArgument.
                if (e.Row.FindControl("btnWyslij") != null)
                {
                    string email = gvPaski.DataKeys[e.Row.RowIndex].Values["Email"].ToString();
                    Button btnWyslij = (Button)e.Row.FindControl("btnWyslij");
                    btnWyslij.CommandArgument = e.Row.RowIndex.ToString();
                }
            }
        }

        protected void odsPaski_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // The message includes the inner exception's text when there is one. Marking the
            // exception handled lets the page render with the message instead of failing the
            // request.
            if (e.Exception != null)
            {
                if (e.Exception.InnerException != null && e.Exception.InnerException.Message != null)
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy pasków: " + e.Exception.Message.ToString() + " " + e.Exception.InnerException.Message);
                }
                else
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy pasków: " + e.Exception.Message.ToString());
                }
                e.ExceptionHandled = true;
            }

            // The "no slips" text stays unless a nonzero count is found below. A null result, or
            // one of another type, leaves it in place.
            this.lblLiczbaWierszy.Text = "Brak pasków płacowych w wybranym okresie.";
            if (e.ReturnValue != null)
            {
                int liczbaWierszy = 0;
                // Two result shapes are counted: the Paski collection, or a sorted sequence of
                // Pasek that Count() enumerates. Any other type leaves the count at 0.
                if (e.ReturnValue is brineBex.Paski)
                {
                    liczbaWierszy = ((brineBex.Paski)e.ReturnValue).Count;
                }
                else if (e.ReturnValue is System.Linq.IOrderedEnumerable<brineBex.Pasek>)
                {
                    liczbaWierszy = ((System.Linq.IOrderedEnumerable<brineBex.Pasek>)e.ReturnValue).Count();
                }

                if (liczbaWierszy > 0)
                {
                    this.lblLiczbaWierszy.Text = " ( " + liczbaWierszy.ToString() + " )";
                }
            }

        }

        protected void gvPaski_DataBound(object sender, EventArgs e)
        {
            // Selects the first row after each bind when nothing is selected, so a non-empty list
            // always has a highlighted row.
            if (this.gvPaski.SelectedIndex < 0 && this.gvPaski.Rows.Count > 0)
            {
                this.gvPaski.SelectedIndex = 0;
            }

        }

        protected void gvPaski_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "WYSLIJ")
            {
                int nrWiersza = -1;
                try
                {
                    // The argument is the row index set in gvPaski_RowDataBound. A non-numeric
                    // value stops the command with an error.
                    nrWiersza = Convert.ToInt32(e.CommandArgument);
                }
                catch (Exception ex)
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza: " + ex.Message.ToString());
                    return;
                }

                string base64pdf = "";
                bool paskiPasekBezZaswiadczenia = false; // jezeli jest zaznaczone zaswiadczenie true
                bool paskiZaswiadczenie = false; // jezeli jest zaznaczone pasek true
                try
                {
                    // With this flag true and the other false, the check below never fires, and
                    // the response gets the name built in the second header branch.
                    paskiZaswiadczenie = true;

                    if (!paskiPasekBezZaswiadczenia && !paskiZaswiadczenie)
                    {
                        this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nie zaznaczono paska ani zaświadczenia.");
                        return;
                    }

                    brineBex.Pasek pas = new brineBex.Pasek();
                    // Both flags are passed inverted, here false and true. The employee and
                    // document ids come from the DataKeys of the clicked row.
                    base64pdf = pas.PobierzPdfWs(
                        this.gvPaski.DataKeys[nrWiersza].Values["IdPracownika"].ToString(),
                        this.gvPaski.DataKeys[nrWiersza].Values["IdDokumentu"].ToString(),
                        !paskiZaswiadczenie, !paskiPasekBezZaswiadczenia
                    );
                }
                catch (Exception ex)
                {
                    this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas tworzenia paska/zaświadczenia: " + ex.Message.ToString());
                    return;
                }

                // A null or blank result writes nothing and shows no message.
                if (base64pdf != null && base64pdf.Trim() != "")
                {
                    try
                    {
                        // Malformed base64 throws here and is reported by the catch below before
                        // any header is changed.
                        byte[] pdfbytes = Convert.FromBase64String(base64pdf);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The file name depends on the two flags. Rok R and Miesiac M give
                        // Pasek_R-M.pdf in the branch taken now.
                        if (paskiZaswiadczenie && paskiPasekBezZaswiadczenia)
                        {
                            Response.AppendHeader("Content-Disposition", "attachment;filename=" + "Pasek_" +
                                this.gvPaski.DataKeys[nrWiersza].Values["Rok"].ToString() + "-" +
                                this.gvPaski.DataKeys[nrWiersza].Values["Miesiac"].ToString() + "_zaswiadczenie.pdf"
                            );
                        }
                        else if (paskiZaswiadczenie && !paskiPasekBezZaswiadczenia)
                        {
                            Response.AppendHeader("Content-Disposition", "attachment;filename=" + "Pasek_" +
                                this.gvPaski.DataKeys[nrWiersza].Values["Rok"].ToString() + "-" +
                                this.gvPaski.DataKeys[nrWiersza].Values["Miesiac"].ToString() + ".pdf"
                            );
                        }
                        else if (!paskiZaswiadczenie && paskiPasekBezZaswiadczenia)
                        {
                            Response.AppendHeader("Content-Disposition", "attachment;filename=" + "Zaswiadczenie_" +
                                DateTime.Now.ToString("yyyy-MM-dd") + ".pdf"
                            );
                        }
                        else
                        {
                            Response.AppendHeader("Content-Disposition", "attachment;filename=" + "Raport.pdf");
                        }
                        // Content-Length is the decoded byte count, not the length of the base64
                        // text.
                        Response.AppendHeader("Content-Length", pdfbytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(pdfbytes);
                        // Ending the response keeps the page markup from being appended after the
                        // PDF bytes.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas wyswietlania paska/zaświadczenia: " + ex.Message.ToString());
                    }
                }

            }

        }
    }
}
