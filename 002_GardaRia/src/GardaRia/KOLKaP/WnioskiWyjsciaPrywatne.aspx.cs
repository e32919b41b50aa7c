/*
 * Lists the logged-in employee's private-exit requests in a grid, shows their remaining exit-time
 * balance, and sends the user to the details page to open or add a request. On first load it fills
 * the unit list, restores filters from session, removes the opinion status when that option is
 * off, checks the employment contract, and reads the balance. Session holds the connection string,
 * employee and company IDs, the PRACOWNICY_WYBIERZ_* filter keys, and the WWP_ROW/WWP_AKCJA pair
 * for the details page. OdswiezMPZ must run before UstawFiltry, because restoring the unit filter
 * searches the already bound ddlJednostka items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;


namespace GardaRia.KOLKaP
{
    public partial class WnioskiWyjsciaPrywatne : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in session the page writes only the shared no-session
            // text and stops, so no control is configured or bound.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            // Assigned on every request, postbacks included, so the connection string is set
            // before any binding of gvListy runs a select through sdsListy.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            // Filters, lists, messages and the balance are set only on first load; on postbacks
            // the controls keep their posted and view-state values.
            if (!IsPostBack)
            {
                Class.Wspolne.PageSize(ref gvListy);
                // Binding the unit list first gives UstawFiltry items to match the saved unit
                // value against.
                OdswiezMPZ();

                // When redirect parameters are present, only their status is applied; saved
                // filters such as name, unit and dates are then not restored at all.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    Class.ParametryPrzekierowania pp = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

                    //odczytanie przekazanego filtra i ustawienie filtra
                    if (pp.Status != null && pp.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = pp.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }

                string err = "", opn = "";
                // If the read fails, opn stays "" and the error is shown, so the DO_OPN status is
                // removed below as if the option were off.
                if (!DataMod.Data.OdczytajOpcje("WNIOSKI_O_URLOP_OPINIUJACY", ref err, ref opn))
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_O_URLOP_OPINIUJACY: " + err);
                }

                // Only the exact value "T" keeps DO_OPN in the status list; null, an empty value
                // or any other text removes it.
                if (opn == null || opn.ToString() != "T")
                {
                    ListItem li = ddlStatus.Items.FindByValue("DO_OPN");
                    if (li != null) { ddlStatus.Items.Remove(li); }
                }

                // Can hide btnDodaj and show a message when the employee has no employment
                // contract.
                SprawdzCzyPraca();

                //odświeżenie godzin wyjść z pracy prywatnych
                OdswiezBilansGodzin();
            }

            // Added on every request so clicking refresh shows a blocking "please wait" overlay in
            // the browser until the postback returns.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Copies saved filter values from session into the filter controls; any key that is absent
        /// leaves its control unchanged. For the two dropdowns, a value is applied only when an
        /// item with that exact value exists.
        /// </summary>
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

            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        // Clears the previous selection first; otherwise two items could both be
                        // marked Selected, which a DropDownList does not allow.
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                tbDataOd.Text = Session["PRACOWNICY_WYBIERZ_DATA_OD"].ToString();
            }

            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                tbDataDo.Text = Session["PRACOWNICY_WYBIERZ_DATA_DO"].ToString();
            }

            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                for (int i = 0; i < ddlStatus.Items.Count; i++)
                {
                    if (ddlStatus.Items[i].Value == Session["PRACOWNICY_WYBIERZ_STATUS"].ToString())
                    {
                        UnselectDdl(ddlStatus);
                        ddlStatus.Items[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets Selected to false on every item, so the next item marked Selected is the only one.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Mirrors UstawFiltry. For each filter, a non-empty control value is stored under its
        /// session key and an empty one removes the key. For example, clearing tbNazwisko deletes
        /// PRACOWNICY_WYBIERZ_NAZWISKO, so the name field comes back empty on the next first load.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
                }
            }
            else
            {
                if (tbNazwisko.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                if (tbImie.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
                }
            }
            else
            {
                if (tbImie.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_DATA_OD"] != null)
            {
                if (tbDataOd.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_DATA_OD"] = tbDataOd.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_DATA_OD");
                }
            }
            else
            {
                if (tbDataOd.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_DATA_OD", tbDataOd.Text);
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_DATA_DO"] != null)
            {
                if (tbDataDo.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_DATA_DO"] = tbDataDo.Text;
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_DATA_DO");
                }
            }
            else
            {
                if (tbDataDo.Text != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_DATA_DO", tbDataDo.Text);
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
                {
                    Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
                }
            }
            else
            {
                // Both tests compare with ""; a DropDownList's SelectedValue is "" when nothing is
                // selected, so no key is added then.
                if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
                }
            }

            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue != "")
                {
                    Session["PRACOWNICY_WYBIERZ_STATUS"] = ddlStatus.SelectedValue.ToString();
                }
                else
                {
                    Session.Remove("PRACOWNICY_WYBIERZ_STATUS");
                }
            }
            else
            {
                if (ddlStatus.SelectedValue != "" && ddlStatus.SelectedValue != "")
                {
                    Session.Add("PRACOWNICY_WYBIERZ_STATUS", ddlStatus.SelectedValue.ToString());
                }
            }
        }

        /// <summary>
        /// Calls dbo.WYJSCIA_PRYWATNE_BILANS for the session employee, reads the remaining minutes
        /// from its output parameter, and writes them into lblPozostalo as hours and minutes. Any
        /// error goes to lblError and leaves lblPozostalo unchanged.
        /// </summary>
        private void OdswiezBilansGodzin()
        {
            try
            {
                //odczyt pozostałego bilansu
                SqlCommand pozostaloCommand = new SqlCommand();
                pozostaloCommand.CommandText = "dbo.WYJSCIA_PRYWATNE_BILANS";
                pozostaloCommand.CommandType = CommandType.StoredProcedure;
                pozostaloCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                pozostaloCommand.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                pozostaloCommand.Parameters.Add("@P_MINUTY_POZOSTALE", SqlDbType.Int);
                pozostaloCommand.Parameters["@P_MINUTY_POZOSTALE"].Direction = ParameterDirection.Output;

                pozostaloCommand.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];

                string err = "";

                // Errors are reported through err rather than thrown, so err is checked before the
                // output parameter is read.
                DataMod.Data.WykonajCommand(pozostaloCommand, ref err);

                if (err != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania pozostałej liczby godzin: " + err);
                    return;
                }

                // A database NULL comes back as DBNull, which fails the int test and gives the
                // "not read" message instead of a balance.
                if (pozostaloCommand.Parameters["@P_MINUTY_POZOSTALE"].Value != null && pozostaloCommand.Parameters["@P_MINUTY_POZOSTALE"].Value is int)
                {
                    int minutyPozostalo = (int)pozostaloCommand.Parameters["@P_MINUTY_POZOSTALE"].Value;
                    // The sign is printed separately and both parts use the absolute value: -95
                    // gives "Pozostało - 1h 35min", and 125 gives "Pozostało 2h 5min".
                    string kom = "Pozostało " + (minutyPozostalo < 0 ? "- " : "") + (Math.Abs(minutyPozostalo) / 60).ToString() + "h " + (Math.Abs(minutyPozostalo) - (Math.Abs(minutyPozostalo) / 60) * 60).ToString() + "min";
                    // Zero or a negative balance turns the label red and asks the user to file a
                    // leave request; a positive balance shows in blue.
                    if (minutyPozostalo <= 0)
                    {
                        kom += ", złóż wniosek o urlop na wyjścia prywatne";
                        lblPozostalo.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lblPozostalo.ForeColor = System.Drawing.Color.Blue;
                    }
                    lblPozostalo.Text = kom;
                }
                else
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Nie odczytano pozostałej liczby godzin.");
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas obsługi sprawdzania pozostałej liczby godzin: " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Binds ddlJednostka to the unit table returned by DataMod.Data.Mpz for the session
        /// company, with NAZWA as text and ID_MPZ as value. On failure the list stays unbound and
        /// only the error is shown.
        /// </summary>
        private void OdswiezMPZ()
        {
            string err = "";

            SortedList par = new SortedList();
            // Session ID_FIRMY must hold a Guid; the unboxing cast has no guard here.
            par["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            par["P_WSZYSTKIE"] = 1;

            DataTable dt = new DataTable();

            if (!DataMod.Data.Mpz(par, dt, ref err))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(err);
                return;
            }

            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Handles only the OTWORZ command: it saves the filters, stores the chosen row's keys as
        /// WWP_ROW with action EDYTUJ, and redirects to the details page.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }
                else
                {
                    Int32 CommandArgument = -1;
                    try
                    {
                        CommandArgument = Convert.ToInt32(e.CommandArgument);
                        // The argument is treated as the row's index across all pages and
                        // converted to an index into the current page's DataKeys. For example,
                        // argument 45 with PageIndex 2 and PageSize 20 gives 45 - 40 = 5.
                        CommandArgument -= gvListy.PageIndex * gvListy.PageSize;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                        return;
                    }

                    // Saving filters before leaving lets UstawFiltry restore them when the list is
                    // loaded again without redirect parameters.
                    ZapiszFiltry();
                    // Each named value must be one of the grid's data keys; the Guid and DateTime
                    // casts also require those keys to be non-null.
                    Session["WWP_ROW"] = new Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow(
                        (Guid)gvListy.DataKeys[CommandArgument].Values["ID_WNIOSKU"],
                        (Guid)gvListy.DataKeys[CommandArgument].Values["ID_PRACOWNIKA"],
                        (Guid)gvListy.DataKeys[CommandArgument].Values["ID_UMOWY"],
                        gvListy.DataKeys[CommandArgument].Values["STATUS"].ToString(),
                        gvListy.DataKeys[CommandArgument].Values["IMIE"].ToString(),
                        gvListy.DataKeys[CommandArgument].Values["NAZWISKO"].ToString(),
                        gvListy.DataKeys[CommandArgument].Values["JEDNOSTKA"].ToString(),
                        gvListy.DataKeys[CommandArgument].Values["STANOWISKO"].ToString(),
                        (DateTime)gvListy.DataKeys[CommandArgument].Values["DATA_OD"],
                        (DateTime)gvListy.DataKeys[CommandArgument].Values["DATA_DO"],
                        gvListy.DataKeys[CommandArgument].Values["STATUS_NAZWA"].ToString(),
                        gvListy.DataKeys[CommandArgument].Values["PRAWO_AKCEPTACJI"].ToString(),
                        gvListy.DataKeys[CommandArgument].Values["PRAWO_OPINIOWANIA"].ToString()
                    );
                    Session["WWP_AKCJA"] = "EDYTUJ";

                    // Response.Redirect ends this response here, so nothing after it runs.
                    Response.Redirect("WnioskiWyjsciaPrywatneSzczegoly.aspx");
                }
            }
        }

        /// <summary>
        /// Runs after sdsListy's select; on failure it shows the full exception text in lblError
        /// and marks it handled so the page still renders.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy wniosków: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }

            // The row counter is revealed only after a successful select, with AffectedRows as the
            // number of rows the select returned.
            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes gvListy re-run the sdsListy select with the current filter controls.
            gvListy.DataBind();
        }

        /// <summary>
        /// Prepares a new request from the employee's main contract read through
        /// dbo.UMOWA_GLOWNA_LIST and stores it as WWP_ROW with action DODAJ. Any failure shows an
        /// error and stays on the list.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                // The Guid columns are declared up front so those values load typed for the casts
                // below; IMIE, NAZWISKO, JEDNOSTKA and STANOWISKO must come from the procedure's
                // result.
                DataTable dtUmowa = new DataTable();
                dtUmowa.Columns.Add("ID_PRACOWNIKA", typeof(Guid));
                dtUmowa.Columns.Add("ID_UMOWY", typeof(Guid));
                dtUmowa.Columns.Add("ID_MPZ", typeof(Guid));
                dtUmowa.Columns.Add("ID_STANOWISKA", typeof(Guid));
                dtUmowa.Columns.Add("ID_UMOWY_SLOWNIK", typeof(Guid));
                dtUmowa.Columns.Add("ID_TYPU", typeof(Guid));
                dtUmowa.Columns.Add("ID_KTH_ALT", typeof(Guid));

                SqlCommand selectUmowa = new SqlCommand
                {
                    CommandText = @"dbo.UMOWA_GLOWNA_LIST",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters =
                    {                        
                        {new SqlParameter("@P_ID_PRACOWNIKA",System.Data.SqlDbType.UniqueIdentifier)},
                    }
                };

                selectUmowa.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];                

                string err = "";

                DataMod.Data.GetTable(selectUmowa, dtUmowa, ref err);

                if (err != "")
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania głównej umowy: " + err);
                    return;
                }

                // Uses only the first row; when the procedure returns none, Rows[0] throws, the
                // catch shows the error, and no redirect happens.
                Session["WWP_ROW"] = new Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow(
                        Guid.NewGuid(),
                        (Guid)dtUmowa.Rows[0]["ID_PRACOWNIKA"],
                        (Guid)dtUmowa.Rows[0]["ID_UMOWY"],
                        "WPR",
                        dtUmowa.Rows[0]["IMIE"].ToString(),
                        dtUmowa.Rows[0]["NAZWISKO"].ToString(),
                        dtUmowa.Rows[0]["JEDNOSTKA"].ToString(),
                        dtUmowa.Rows[0]["STANOWISKO"].ToString(),
                        DateTime.Now.Date,
                        DateTime.Now.Date,
                        "Wprowadzanie",
                        "N",
                        "N"
                    );
                Session["WWP_AKCJA"] = "DODAJ";
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas obsługi pobierania głównej umowy: " + ex.Message);
                return;
            }

            // Kept outside the try block, where catch (Exception) would otherwise intercept the
            // ThreadAbortException that Response.Redirect raises when it ends the response.
            Response.Redirect("WnioskiWyjsciaPrywatneSzczegoly.aspx");
        }

        /// <summary>
        /// Sprawdza czy pracownik jest zatrudniony na umowy o pracę (/a nie np.kontrakt menadżerski)
        /// jeżeli nie, wyświetla komunikat i blokuje dodawanie wniosków
        /// </summary>
        private void SprawdzCzyPraca()
        {
            // Asks dbo.UMOWY_TYPY_LIST for the employee's contracts with P_PRACA set to T and
            // P_MENADZERSKA and P_KONS set to N; only the number of returned rows is used.
            SqlCommand CheckNotEmpty = new SqlCommand
            {
                CommandText = (@"dbo.UMOWY_TYPY_LIST"),
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters =
                    {
                        {new SqlParameter("@P_ID_PRACOWNIKA",System.Data.SqlDbType.UniqueIdentifier)},
                        {new SqlParameter("@P_PRACA",System.Data.SqlDbType.VarChar,1)},
                        {new SqlParameter("@P_MENADZERSKA",System.Data.SqlDbType.VarChar,1)},
                        {new SqlParameter("@P_KONS",System.Data.SqlDbType.VarChar,1)}
                    }
            };

            // Session ID_PRACOWNIKA must hold a Guid; this unboxing cast is not inside any try
            // block.
            CheckNotEmpty.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];
            CheckNotEmpty.Parameters["@P_PRACA"].Value = "T";
            CheckNotEmpty.Parameters["@P_MENADZERSKA"].Value = "N";
            CheckNotEmpty.Parameters["@P_KONS"].Value = "N";

            DataTable dt = new DataTable();
            DataColumn d1 = new DataColumn("DATA_OD");
            DataColumn d2 = new DataColumn("DATA_DO");
            // The columns are only pre-declared, and their order does not matter, since only the
            // row count is tested below.
            dt.Columns.Add(d2);
            dt.Columns.Add(d1);

            string err = "";

            DataMod.Data.GetTable(CheckNotEmpty, dt, ref err);

            // On a query error the method returns early, so btnDodaj stays visible and only the
            // error is shown.
            if (!string.IsNullOrWhiteSpace(err))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Bład podczas sprawdania umowy o pracę: " + err);
                return;
            }

            // No matching contract hides btnDodaj and explains that requests are for employees
            // hired on an employment contract.
            if (dt.Rows == null || dt.Rows.Count <= 0)
            {
                lblKomunikat.Text = Class.Wspolne.FormatJQueryKomunikat("Wnioski przeznaczone są dla osób zatrudnionych na umowę o pracę");
                btnDodaj.Visible = false;
            }
        }
    }
}
