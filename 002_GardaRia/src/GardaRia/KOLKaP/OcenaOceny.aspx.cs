/*
 * Lists records from `sdsListy` in the `gvListy` grid, filtered by a year and month range, status,
 * surname, first name, unit and a chosen subordinate. On first load it decides whether column 5 is
 * visible, fills the year and unit lists, and then either applies a status passed in
 * `PARAMETRY_PRZEKIEROWANIA` or restores the filters that `ZapiszFiltry` saved in the session.
 * Opening a row saves the current filters and that row's data keys to the session, then moves to
 * the detail page. Returning to this page brings those filters back.
 */
using GardaRia.DataMod;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using System.Drawing;
using GardaRia.KOLKaP.Class.Ocena;
using System.Collections;

namespace GardaRia.KOLKaP
{
    public partial class OcenaOceny : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the page writes the message and stops, so no control is
            // bound.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // This runs on every request, postbacks included, because the grid's data source needs
            // the connection whenever it selects.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack == true)
            {
                Wspolne.PageSize(ref gvListy);
                
                WidocznoscKolumnyNiePomniejszona();

                // The year lists are bound here, before `UstawFiltry`, so that the saved year is
                // chosen from the years already loaded.
                OdswiezLata();
                OdswiezJednostki();

                // When redirect parameters exist with a non-blank `Status`, only the status is
                // applied and the saved filters are not restored. When they exist with a blank
                // `Status`, neither is done.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania par = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (par.Status != null && par.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = par.Status;
                        return;
                    }

                }
                else { UstawFiltry(); }

                
                
            }
        }		

        /// <summary>
        /// Reads the `OCENA_NIEPOMNIEJSZANA` option. A missing or empty value counts as "N" and
        /// hides the column; any other value leaves it visible. If the read fails, an error is
        /// shown and the column stays visible.
        /// </summary>
        private void WidocznoscKolumnyNiePomniejszona()
        {
            string blad_dodatkowe = "";
            string wartosc_opcji = "";

            if (!Data.OdczytajOpcje("OCENA_NIEPOMNIEJSZANA", ref blad_dodatkowe, ref wartosc_opcji))
            {
                lblError.Text = Wspolne.FormatError(blad_dodatkowe);
                return;
            }

            if (String.IsNullOrEmpty(wartosc_opcji))
            {
                wartosc_opcji = "N";
            }

            if (wartosc_opcji == "N")
            {
                // The column is found by position, so reordering the grid columns in markup
                // changes which column is hidden.
                this.gvListy.Columns[5].Visible = false;
            }
           

          }		
	

        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            }

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
            }

            DateTime d1;
            // Only the year and month of the stored `yyyy-MM-dd` text are used; the day is
            // dropped. The month is selected as an unpadded number, the same form `OdswiezLata`
            // uses.
            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null && DateTime.TryParseExact(Session["PRACOWNICY_WYBIERZ_DATA_OD"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d1))
            {
                ddlRokOd.SelectedValue = d1.Year.ToString();
                ddlMiesiacOd.SelectedValue = d1.Month.ToString();
            }

            DateTime d2;
            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null && DateTime.TryParseExact(Session["PRACOWNICY_WYBIERZ_DATA_DO"].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d2))
            {
                ddlRokDo.SelectedValue = d2.Year.ToString();
                ddlMiesiacDo.SelectedValue = d2.Month.ToString();
            }

            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                // Every item is cleared before the matching one is selected, so exactly one item
                // stays selected. If no item matches, the current selection is kept.
                for (int i = 0; i < ddlStatus.Items.Count; i++)
                {
                    if (ddlStatus.Items[i].Value == Session["PRACOWNICY_WYBIERZ_STATUS"].ToString())
                    {
                        UnselectDdl(ddlStatus);
                        ddlStatus.Items[i].Selected = true;
                    }
                }
            }
			
			// The subordinate's name is shown only when both the name and the ID are in the
			// session.
			if (Session["OCENA_PRZELOZONY_PRACOWNIK"] != null && Session["OCENA_PRZELOZONY_ID_PRACOWNIKA"] != null)
            {
                tbOcenyPodwladnego.Text = Session["OCENA_PRZELOZONY_PRACOWNIK"].ToString();
            }
            else
            {
                tbOcenyPodwladnego.Text = String.Empty;
            }
            
        }

        /// <summary>
        /// Each filter is either stored or removed from the session, so an emptied field does not
        /// bring back an old value next time. The unit and subordinate filters are not handled
        /// here.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (tbNazwisko.Text != "")
            {
                Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
            }
            else
            {
                if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
                }
            }


            if (tbImie.Text != "")
            {
                Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
            }
            else
            {
                if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
                }
            }

            if (!String.IsNullOrWhiteSpace(ddlRokOd.SelectedValue) && !String.IsNullOrWhiteSpace(ddlMiesiacOd.SelectedValue))
            {
                // The start of the range is stored as the first day of the chosen month.
                Session["PRACOWNICY_WYBIERZ_DATA_OD"] = new DateTime(Convert.ToInt32(ddlRokOd.SelectedValue), Convert.ToInt32(ddlMiesiacOd.SelectedValue), 1).ToString("yyyy-MM-dd");
            }
            else
            {
                if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_DATA_OD");
                }
            }

            if (!String.IsNullOrWhiteSpace(ddlRokDo.SelectedValue) && !String.IsNullOrWhiteSpace(ddlMiesiacDo.SelectedValue))
            {
                // The end of the range is stored as the last day of the chosen month. For month 2
                // of a leap year, the first of month 3 minus one day gives day 29.
                Session["PRACOWNICY_WYBIERZ_DATA_DO"] = new DateTime(Convert.ToInt32(ddlRokDo.SelectedValue), Convert.ToInt32(ddlMiesiacDo.SelectedValue), 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
            }
            else
            {
                if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_DATA_DO");
                }
            }

            if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue != "")
            {
                Session["PRACOWNICY_WYBIERZ_STATUS"] = ddlStatus.SelectedValue.ToString();
            }
            else
            {
                if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_STATUS");
                }
            }
        }

        /// <summary>
        /// A `DropDownList` with more than one selected item fails when it renders, which is why
        /// callers clear the list before selecting an item.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int a = 0; a < ddl.Items.Count; a++)
            {
                ddl.Items[a].Selected = false;
            }
        }

        /// <summary>
        /// Loads the company's periods from `OCENA_OKRESY_LIST` and reduces the rows to distinct
        /// `ROK` values. By default the range runs from last month to the current month. If last
        /// month's year is not in the list, the start becomes month 12 of the latest year. If the
        /// current year is not in the list, the end copies the start.
        /// </summary>
        private void OdswiezLata()
        {                      
            SqlCommand cmd = new SqlCommand
            {
                CommandText = "dbo.OCENA_OKRESY_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = 
                { 
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier }
                }
            };

            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            DataTable dt = new DataTable();
            string errorMsg = "";

            // On a read error the method returns before binding, so both year lists stay empty.
            Data.GetTable(cmd, dt, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu lat oceny.");
                return;
            }

            List<OcenaOkresyRok> okresyRokow = new List<OcenaOkresyRok>();

            if (dt.Rows.Count > 0)
            {
                okresyRokow = dt.AsEnumerable().GroupBy(x => x["ROK"])
                .Select(y => new OcenaOkresyRok(Convert.ToInt32(y.Key.ToString())))
                .ToList();
            }

            int rok = -1;
            int mies = -1;
            int rokDo = -1;
            int miesDo = -1;

            rok = DateTime.Now.AddMonths(-1).Year;
            mies = DateTime.Now.AddMonths(-1).Month;            
            rokDo = DateTime.Now.Year;
            miesDo = DateTime.Now.Month;

            if (okresyRokow.Count > 0)
            {

                // When the list holds only one past year, for example, the start becomes month 12
                // of that year. The current year is then missing too, so the end becomes that same
                // month 12.
                if (okresyRokow.Where(x => x.Rok == rok).ToList().Count <= 0)
                {
                    rok = okresyRokow.Max(x => x.Rok);
                    mies = 12;
                }

                if (okresyRokow.Where(x => x.Rok == rokDo).ToList().Count <= 0)
                {
                    rokDo = rok;
                    miesDo = mies;
                }


            }

            // Binding finds the year through the public `Rok` property, so that property's name
            // must match these field names.
            ddlRokOd.DataSource = okresyRokow;
            ddlRokOd.DataTextField = "Rok";
            ddlRokOd.DataValueField = "Rok";
            ddlRokOd.DataBind();
            ddlRokOd.SelectedValue = rok.ToString();
            ddlMiesiacOd.SelectedValue = mies.ToString();

            ddlRokDo.DataSource = okresyRokow;
            ddlRokDo.DataTextField = "Rok";
            ddlRokDo.DataValueField = "Rok";
            ddlRokDo.DataBind();
            ddlRokDo.SelectedValue = rokDo.ToString();
            ddlMiesiacDo.SelectedValue = miesDo.ToString();
        }
        /// <summary>
        /// Requires `Session["ID_FIRMY"]` to hold a `Guid`, because the unboxing cast throws
        /// otherwise. Passing `P_WSZYSTKIE` as 1 asks `Data.Mpz` for the list bound to
        /// `ddlJednostka` by `NAZWA` and `ID_MPZ`.
        /// </summary>
        private void OdswiezJednostki()
        {
            string errorMsg = "";                       
            SortedList args = new SortedList();            
            args["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            args["P_WSZYSTKIE"] = (int)1;

            DataTable dt = new DataTable();
            if (!Data.Mpz(args, dt, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatJQueryError(errorMsg);
                return;
            }
            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Marking the exception as handled lets the page render with the message instead of
        /// failing. The row-count box is shown only after a select that succeeds, for example as "
        /// ( 42 )".
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy ocen: " + e.Exception.ToString());
                e.ExceptionHandled = true;
            }
            else
            {
                divLiczbaWierszy.Style["display"] = "block";
                lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
            }
        }

        /// <summary>
        /// `OTWORZ` carries a row number counted across all pages. Subtracting the rows on earlier
        /// pages turns it into an index into the current page's `DataKeys`. For example, with page
        /// size 20 on page index 2, argument 45 becomes 5.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z oceną.");
                    return;
                }

                int id_dataitem = -1;
                try
                {
                    id_dataitem = Convert.ToInt32(e.CommandArgument);
                    id_dataitem -= (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z oceną: " + ex.Message.ToString());
                    return;
                }

                // Filters are saved before leaving so `UstawFiltry` can restore them when the user
                // comes back.
                ZapiszFiltry();

                try
                {
                    // An index outside the current page's keys throws here and ends up as a shown
                    // error.
                    Session["OCENA_ROW"] = new OcenaRow(gvListy.DataKeys[id_dataitem]);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów oceny: " + ex.Message.ToString());
                    return;
                }

                

                // The redirect is outside both try blocks, so those catch blocks do not intercept
                // the end of the response.
                Response.Redirect("OcenaOcenySzczegoly.aspx");

            }
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes `sdsListy` select again, which in turn raises `sdsListy_Selected`.
            gvListy.DataBind();
        }
        protected void btnPodwladnyWybierz_Click(object sender, EventArgs e)
        {
            Response.Redirect("OcenaPodwladniPracownika.aspx");
        }
        protected void btnPodwladnyWyczysc_Click(object sender, EventArgs e)
        {
            // Setting the keys to null is enough, because `UstawFiltry` treats null as absent.
            Session["OCENA_PRZELOZONY_ID_PRACOWNIKA"] = null;
            Session["OCENA_PRZELOZONY_PRACOWNIK"] = null;
            tbOcenyPodwladnego.Text = String.Empty;

        }
        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // A row is highlighted when its `ID_PRACOWNIKA` matches the session's, compared
            // without regard to case, and its `KOLORUJ` is "T".
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow && Session["ID_PRACOWNIKA"] != null && e.Row.DataItem != null && e.Row.DataItem is DataRowView)
            {

                if (((DataRowView)e.Row.DataItem)["ID_PRACOWNIKA"].ToString().ToUpper() == Session["ID_PRACOWNIKA"].ToString().ToUpper()
                        && ((DataRowView)e.Row.DataItem)["KOLORUJ"].ToString().ToUpper() == "T")
                {
                    e.Row.BackColor = ColorTranslator.FromHtml("#DCAD49");
                }

                // The open link blocks the browser page with a wait message while the postback and
                // redirect run.
                object lb = e.Row.FindControl("lbOtworzGrid");
                if (lb != null && lb is LinkButton)
                {

                    ((LinkButton)lb).Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                }
            }
        }
    }

    /// <summary>
    /// Wraps a year in a property so the year lists can bind to it by name.
    /// </summary>
    internal class OcenaOkresyRok
    {
        private int rok;
        public OcenaOkresyRok(int rok)
        {
            this.rok = rok;
        }
        public int Rok
        {
            get { return rok; }
            set { rok = value; }
        }
    }
}
