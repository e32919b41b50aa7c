/*
 * Backs the employee statements list page, where the grid gvLista is filled by the
 * ObjectDataSource odsLista. The handlers report load errors, show the row count, keep a row
 * selected and open the chosen statement. Opening a statement builds a
 * brineBex.OswiadczeniePracownika from the row's data keys, stores it in
 * Session["OSWIADCZENIE_PARAMETRY"] and redirects to Oswiadczenie.aspx. The company parameter
 * WWW_PIT_EPASKI decides whether two extra tabs are visible.
 */
using System;
using System.Linq;


using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using GardaRia.KOLKaP.Class;

namespace ePaski
{
    public class Oswiadczenia : System.Web.UI.Page
    {
        protected HtmlGenericControl divPityZakladka;
        protected HtmlGenericControl divDaneDoPitZakladka;
        protected Label lblError;
        protected DropDownList ddlStatus;
        protected Button btnOdswiez;
        protected Label lblLiczbaWierszy;
        protected GridView gvLista;
        protected ObjectDataSource odsLista;

        protected void Page_Load(object sender, EventArgs e)
        {
            brineBex.ParametrFirmy parametr = null;

            try
            {
                // If this read fails, parametr stays null, and the null-conditional checks below
                // hide both tabs.
                parametr = brineBex.ParametrFirmy.PobierzWs("WWW_PIT_EPASKI");
            }
            catch ( Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu parameru firmy WWW_PIT_EPASKI: " + ex.Message.ToString());
            }

            divPityZakladka.Visible = (parametr?.Wartosc?.ToString() == "T");
            divDaneDoPitZakladka.Visible = (parametr?.Wartosc?.ToString() == "T");
        }

        protected void odsLista_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                // Appends the inner exception's message when there is one.
                if (e.Exception.InnerException != null && e.Exception.InnerException.Message != null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy oświadczeń: " + e.Exception.Message.ToString() + " " + e.Exception.InnerException.Message);
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy oświadczeń: " + e.Exception.Message.ToString());
                }
                // Marking the exception handled stops the data source from rethrowing it, so the
                // page still renders with the message.
                e.ExceptionHandled = true;
            }

            // The "no statements" text is the default and is replaced only when a recognised
            // return type has at least one row; any other type counts as zero.
            lblLiczbaWierszy.Text = "Brak oświadczeń w wybranym statusie.";
            if (e.ReturnValue != null)
            {
                int ileWierszy = 0;

                if (e.ReturnValue is brineBex.OswiadczeniaPracownika)
                {
                    ileWierszy = ((brineBex.OswiadczeniaPracownika)e.ReturnValue).Count;
                }
                else if (e.ReturnValue is System.Linq.IOrderedEnumerable<brineBex.OswiadczeniePracownika>)
                { 
                    ileWierszy = ((System.Linq.IOrderedEnumerable<brineBex.OswiadczeniePracownika>)e.ReturnValue).Count();
                }


                if (ileWierszy > 0)
                {
                    lblLiczbaWierszy.Text = " ( " + ileWierszy.ToString() + " )";
                }
            }
        }
        protected void gvLista_DataBound(object sender, EventArgs e)
        {
            // Selects the first row when nothing is selected, so a non-empty list always has a
            // selection after binding; an existing selection is kept.
            if (gvLista.SelectedIndex < 0 && gvLista.Rows.Count > 0)
            {
                gvLista.SelectedIndex = 0;
            }
        }

        protected void gvLista_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                int indx = -1;

                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z oświadczeniem.");
                    return;
                }

                try
                {
                    // CommandArgument is taken as a row position in the whole data set, and
                    // subtracting the rows on earlier pages gives the DataKeys index. For example,
                    // argument 23 on page index 2 with page size 10 gives 3.
                    indx = Convert.ToInt32(e.CommandArgument);
                    //uwzględnianie stronicowania względem pozycji w zbiorze danych
                    indx -= gvLista.PageIndex * gvLista.PageSize;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z oświadczeniem: " + ex.Message.ToString());
                    return;
                }

                try
                {
                    // An index outside DataKeys throws here and is reported like any other
                    // failure, with no redirect.
                    Session["OSWIADCZENIE_PARAMETRY"] = new brineBex.OswiadczeniePracownika(gvLista.DataKeys[indx]);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów oświadczenia: " + ex.Message.ToString());
                    return;
                }

                Response.Redirect("Oswiadczenie.aspx");
            }
        }

        /// <summary>
        /// Rebinding makes odsLista select again, so odsLista_Selected and gvLista_DataBound run
        /// once more.
        /// </summary>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvLista.DataBind();
        }
    }
}
