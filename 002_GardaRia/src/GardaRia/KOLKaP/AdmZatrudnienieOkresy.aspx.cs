/*
 * Shows a list in a modal window, loaded by sdsListy for the key in the ID request value, along
 * with its row count, and hands the chosen row back to the page that opened the window. sdsListy
 * gets its connection string from session in Page_Load and its @P_ID_UMOWY_SLOWNIK value in
 * sdsListy_Selecting. Choosing a row with WYBIERZ reads its DataKey, stores the new period in the
 * WSP_ROW session row when STRONA is AdmWspSzczegoly.aspx, and redirects to STRONA.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using GardaRia.KOLKaP.Class;
    using GardaRia.DataMod;
    using System.Data.SqlClient;

    /// <summary>
    /// Ujednolicenie celem weryfikacji poprawnosci.
    /// Strona uruchamiana jest w oknie modalnym
    /// </summary>
    public class AdmZatrudnienieOkresy : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblKomunikat;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected System.Web.UI.WebControls.GridView gvListy;
        protected System.Web.UI.WebControls.SqlDataSource sdsListy;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Set on every request, so each select run by sdsListy uses the session connection.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();
        }

        protected void sdsListy_Selecting(object sender, System.Web.UI.WebControls.SqlDataSourceSelectingEventArgs e)
        {
            e.Command.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = Request["ID"];
        }

        protected void sdsListy_Selected(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e)
        {
            // A failed select is shown in lblError and marked handled, so the data source does not
            // rethrow it; the row count stays hidden.
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            // AffectedRows is the number of rows returned; for 12 rows the label reads " ( 12 )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void gvListy_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "WYBIERZ")
            {
                // A missing or blank argument stops the selection before any conversion.
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania.");
                    return;
                }

                int RowIndex = -1;
                try
                {
                    RowIndex = Convert.ToInt32(e.CommandArgument);
                    // The argument is treated as an index over all rows and made page-relative for
                    // DataKeys. Example: PageIndex 2 with PageSize 10 turns argument 23 into 3.
                    RowIndex = RowIndex - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (System.Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania: " + ex.Message.ToString());
                    return;
                }

                // DataKeys holds only the rows of the current page, so the index must be
                // page-relative; an index outside that range throws here.
                DataKey dataKey = gvListy.DataKeys[RowIndex];

                if(Request["STRONA"] == "AdmWspSzczegoly.aspx")
                {
                    Class.Wspolpraca.WspolpracaRow dsWspRow = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                    this.ViewState["ID_OKRESU_UMOWY"] = Request["ID"];
                    // ID_OKRESU_UMOWY and NAZWA must be among the grid's key fields, and the cast
                    // requires ID_OKRESU_UMOWY to be a Guid.
                    dsWspRow.ID_OKRESU_UMOWY_NEW = (Guid)dataKey.Values["ID_OKRESU_UMOWY"];
                    dsWspRow.OKRES_UMOWY_NEW = dataKey.Values["NAZWA"].ToString();
                }

                // przekierowanie do nadrzednej strony ktora otworzyla obecne okno modalne
                // uruchomienie jej funkcji javaskryptowej w celu zamkniecia okna modalnego
                // oraz wykonania ponowego requesta do niej.
                if (JestAdresemLokalnym(Request["STRONA"]))
                    Response.Redirect(Request["STRONA"].ToString() + "?AKCJA=ODSWIEZ", true);
            }
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            string strona = Request["STRONA"];
            if (string.IsNullOrEmpty(strona) || JestAdresemLokalnym(strona))
                Response.Redirect(strona + "?AKCJA=ODSWIEZ");
        }

        /// <summary>
        /// This is the same local-address test as in AdmZatrudnienieMiasta: it refuses empty
        /// values, the "//", "/\" and "\" prefixes, and anything Uri.TryCreate does not accept as a
        /// relative URI.
        /// </summary>
        private static bool JestAdresemLokalnym(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            string u = url.Trim();
            if (u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\"))
                return false;
            Uri uri;
            return Uri.TryCreate(u, UriKind.Relative, out uri);
        }
    }
}
