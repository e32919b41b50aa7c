/*
 * Lists a manager's subordinates from a SQL data source into a grid. When a row's OTWORZ command
 * fires, it stores that employee in session and redirects onward. Page_Load attaches the session
 * connection string on every request. sdsListy_Selecting fills query parameters depending on the
 * ZRODLO request value, and sdsListy_Selected reports an error or the row count. The row command
 * turns its argument into a page-relative index, reads the grid's DataKeys for it, writes three
 * session keys and redirects to STRONA or a default page. The back button redirects the same way
 * using ZRODLO, and both targets must pass CzyAdresLokalny.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public partial class OcenaPodwladniPracownika : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sprawdzenie czy s¹ potrzebne dane w sesji ( czy user jest zalogowany )
            if (Session["CONNECTION_STRING"] == null)
            {
                // Without a connection string in session the method returns before the data source
                // receives one, so only the no-session message is written.
                Response.Write(Wspolne.noSession);
                return;
            }

            // Assigned on postbacks as well as the first load, so the data source has a connection
            // when the grid binds later in the request, including after the refresh button.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Gridview   ListyList     
            gvListy.DataBind();
        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // SqlDataSource - sdsListy             
            if (e.Exception != null)
            {
                // Setting ExceptionHandled stops the data source from rethrowing, so the page
                // still renders and shows the message in lblError.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy podwładnych: " + e.Exception.ToString());
                e.ExceptionHandled = true;
            }
            else
            {
                // Wyswietl liczbe wierszy                    
                divLiczbaWierszy.Style["display"] = "block";
                // For a select, AffectedRows is the number of rows returned; 12 rows give the
                // label text " ( 12 )".
                lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
            }

        }

        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // GridView - gvListy
            if ((e.CommandName != null) && (e.CommandName == "OTWORZ"))
            {
                // Uzyskaj numer wiersza zaznaczonego przez klikniecie - trzeba uwzglednic PageIndex

                if ((e.CommandArgument == null) || (e.CommandArgument.ToString().Trim() == ""))
                {
                    // An empty or whitespace-only argument cannot be a row number, so the handler
                    // stops before any session value changes.
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z przełożonym.");
                    return;
                }

                int RowIndexFull;

                try
                {
                    // Convert.ToInt32 throws on non-numeric text, which the catch reports. The
                    // subtraction treats the argument as an index over all pages: with PageSize 10
                    // on PageIndex 2, argument 23 gives row 3 of the current page's DataKeys.
                    RowIndexFull = Convert.ToInt32(e.CommandArgument);
                    RowIndexFull = RowIndexFull - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z przełożonym: " + ex.Message.ToString());
                    return;
                }

                // Zapisanie w sesji danych o wybranym przelozonym

                try
                {
                    // Zapisanie w sesji danych wybranego przelozonego
                    Session["OCENA_PRZELOZONY_ID_PRACOWNIKA"] = gvListy.DataKeys[RowIndexFull]["ID_PRACOWNIKA"];
                    // The session keys are written one after another, so if a later one throws,
                    // the earlier ones stay set. DBNull text fields become empty strings through
                    // ToString, but a null field makes ToString throw, and the catch then reports
                    // it.
                    Session["OCENA_PRZELOZONY_PRACOWNIK"] = gvListy.DataKeys[RowIndexFull]["NAZWISKO"].ToString() + " " + gvListy.DataKeys[RowIndexFull]["IMIE"].ToString();
                    // Both IDs are cast directly to Guid, so ID_PRACOWNIKA and ID_KTH_ALT must
                    // hold Guid values; DBNull in either throws into the catch.
                    Session["PRZELOZONY_WYBRANY"] = new PracownikWybierzWielu((Guid)gvListy.DataKeys[RowIndexFull]["ID_PRACOWNIKA"],
                                                                                (Guid)gvListy.DataKeys[RowIndexFull]["ID_KTH_ALT"],
                                                                                gvListy.DataKeys[RowIndexFull]["NAZWISKO"].ToString(),
                                                                                gvListy.DataKeys[RowIndexFull]["IMIE"].ToString(),
                                                                                gvListy.DataKeys[RowIndexFull]["JEDNOSTKA"].ToString(),
                                                                                gvListy.DataKeys[RowIndexFull]["STANOWISKO"].ToString(),
                                                                                gvListy.DataKeys[RowIndexFull]["ID_KONTRAHENTA"].ToString(),
                                                                                gvListy.DataKeys[RowIndexFull]["WWW_LOGIN"].ToString(),
                                                                                gvListy.DataKeys[RowIndexFull]["EMAIL"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów wybranego pracownika: " + ex.Message.ToString());
                    return;
                }

                // Jesli przekazano z jakiego ekranu wejsc na ten ekran to tam wrocimy
                if (CzyAdresLokalny(Request["STRONA"]))
                {
                    // Request["STRONA"] may come from the query string, form, cookies or server
                    // variables. Only a relative address accepted by CzyAdresLokalny is followed;
                    // anything else falls back to OcenaOceny.aspx.
                    Response.Redirect(Request["STRONA"]);
                }
                // Przejdz na strone z wprowadzaniem ocen
                else
                {
                    Response.Redirect("OcenaOceny.aspx");
                }
            }
        }

        /// <summary>
        /// Uses the same fallback page as the row command, but reads ZRODLO, the value that also
        /// steers the query parameters in sdsListy_Selecting.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Jesli przekazano z jakiego ekranu wejsc na ten ekran to tam wrocimy
            if (CzyAdresLokalny(Request["ZRODLO"]))
            {
                Response.Redirect(Request["ZRODLO"]);
            }
            // Przejdz na strone z menu
            else
            {
                Response.Redirect("OcenaOceny.aspx");
            }
        }

        // Adres powrotu musi wskazywac strone w obrebie aplikacji
        private static bool CzyAdresLokalny(string url)
        {
            // Rejects null, blank and any value with leading or trailing whitespace, then any
            // control character such as a tab or line break inside it.
            if (String.IsNullOrWhiteSpace(url) || url.Trim() != url)
                return false;
            foreach (char c in url)
            {
                if (Char.IsControl(c))
                    return false;
            }
            // Browsers read a leading "//" as another host and often treat backslashes like
            // slashes, so these prefixes are refused before parsing. For example,
            // "OcenaOceny.aspx" passes and "//x/y" fails.
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri uri;
            return Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri) && !uri.IsAbsoluteUri;
        }

        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            // SqlDataSource - sdsListy
            if (Request["ZRODLO"]?.ToString() == "WnioskiPolecenieNadgodzin.aspx") // Jesli przekazano z jakiego ekranu wejsc na ten ekran
            {
                e.Command.Parameters["@P_ID_APLIKACJI"].Value = "EBAB1A82-4BE6-46E3-8E88-3CDC98892CD0"; // WYNAGRODZENIA
                e.Command.Parameters["@P_UWZGLEDNIAJ_INDYWIDUALNYCH_OCENIAJACYCH"].Value = "N";
                e.Command.Parameters["@P_UMOWY_O_PRACE"].Value = "T";
            }
            else
            {
                e.Command.Parameters["@P_UMOWY_O_PRACE"].Value = DBNull.Value;
            }
        }

    }
}
