/*
 * Shows leave requests in a filterable grid and sends the user to the details page, either to edit
 * a chosen request or to start a new one. Page_Load needs a connection string in session; it fills
 * the unit list, restores the saved filters or the status passed by a redirect, and trims the
 * status list according to options. The filters live in the session keys PRACOWNICY_WYBIERZ_*:
 * ZapiszFiltry writes them before the page leaves for the details page, and UstawFiltry reads them
 * back on a later first load. Both ways out put a request row into WOU_ROW and an action into
 * WOU_AKCJA before redirecting. SprawdzCzyPraca hides the add button when the employee has no
 * matching contract rows.
 */
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiOUrlopLista : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string nothing on the page can query the database, so the page
            // writes the no-session message and stops before any control or data source is set up.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // This is set on every request, postbacks included, so the SqlDataSource has a
            // connection whenever the grid binds, whether on a first load, on paging or after
            // btnOdswiez_Click.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);
                // The unit list has to be bound before UstawFiltry runs, because UstawFiltry picks
                // the saved unit by searching ddlJednostka.Items; on an empty list the saved unit
                // would be silently ignored.
                OdswiezMPZ();
                // When redirect parameters exist, only the status is taken from them and the other
                // saved filters are not restored on this load.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania pp = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (pp.Status != null && pp.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = pp.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }

                string error = "";
                string opcjaWartosc = "";

                // If the option read fails, the error is shown but the page goes on; opcjaWartosc
                // then keeps whatever the call left in it, and any value other than "T" removes
                // DO_OPN.
                if (!Data.OdczytajOpcje("WNIOSKI_O_URLOP_OPINIUJACY", ref error, ref opcjaWartosc))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_O_URLOP_OPINIUJACY: " + error);
                }

                if (opcjaWartosc?.ToString() != "T")
                {
                    ListItem liTMP = ddlStatus.Items.FindByValue("DO_OPN");
                    if (liTMP != null)
                    {
                        ddlStatus.Items.Remove(liTMP);
                    }
                }

                // The value is reset so the result of the previous option read cannot carry over
                // if this read fails. error is not reset, however. Leave requests go to an opinion
                // by WNIOSKI_O_URLOP_OPINIUJACY, so DO_OPN stays while that option is on.
                string opiniujacy = opcjaWartosc;
                opcjaWartosc = "";
                if (!Data.OdczytajOpcje("WNIOSKI_WYJSCIA_PRYWATNE", ref error, ref opcjaWartosc))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_WYJSCIA_PRYWATNE: " + error);
                }

                // DO_OPN is removed only when both values differ from "T". If opiniujacy is not
                // "T", the block above has already removed the item, so FindByValue here returns
                // null and nothing changes.
                if (opcjaWartosc?.ToString() != "T" && opiniujacy != "T")
                {
                    ListItem liTMP = ddlStatus.Items.FindByValue("DO_OPN");
                    if (liTMP != null)
                    {
                        ddlStatus.Items.Remove(liTMP);
                    }
                }

                // This runs only on the first load; the message and the hidden add button it may
                // set are kept by view state on later postbacks.
                SprawdzCzyPraca();
            }

            // The attribute is added on every request and runs client-side when the button is
            // clicked, blocking the UI with a wait message while the postback that rebinds the
            // grid is in progress.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Each filter is restored only when its session key exists. For the two lists, a saved
        /// value that no longer matches any item leaves the current selection as it is.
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
                        // Clearing every item first keeps only one item selected. A DropDownList
                        // with two selected items throws when it renders.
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
        /// Sets Selected to false on each item, so that the caller can then mark exactly one item.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Keeps the session in step with the controls: a non-empty value is stored or overwritten,
        /// and an empty value removes the key. A filter cleared before leaving therefore stays
        /// cleared when UstawFiltry restores the filters later.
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

            // DropDownList.SelectedValue returns an empty string when no item is selected, so an
            // unselected unit removes the key rather than storing "".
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
        /// Fills ddlJednostka with NAZWA as the text and ID_MPZ as the value from Data.Mpz for the
        /// company in Session["ID_FIRMY"], which must hold a Guid or the unboxing cast throws. If
        /// Data.Mpz fails, the error is shown and the list is left unbound.
        /// </summary>
        private void OdswiezMPZ()
        {
            string error = "";

            System.Collections.SortedList slKeys = new System.Collections.SortedList();

            slKeys["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            slKeys["P_WSZYSTKIE"] = 1;

            DataTable tblCache = new DataTable();

            if (!Data.Mpz(slKeys, tblCache, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return;
            }

            ddlJednostka.DataSource = tblCache;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Only the OTWORZ command is handled. It copies the chosen row's data keys into a request
        /// row and opens it for editing.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }

                int index = -1;
                try
                {
                    // The argument is treated as a row number counted over all pages and turned
                    // into an index within the current page, which is what DataKeys expects. For
                    // example, with PageSize 20 on PageIndex 2, argument 45 gives 45 - 40 = 5.
                    index = Convert.ToInt32(e.CommandArgument);
                    index = index - gvListy.PageIndex * gvListy.PageSize;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                    return;
                }

                // The filters are saved before the redirect so that the next first load of this
                // page can restore them through UstawFiltry.
                ZapiszFiltry();

                // A DBNull special-leave id becomes a null Guid?, while every other Guid and
                // DateTime key is cast directly and so must not be DBNull. The string keys go
                // through ToString, which turns DBNull into an empty string.
                Session["WOU_ROW"] = new Class.WnioskiOUrlop.WnioskiOUrlopRow(
                    (Guid)gvListy.DataKeys[index].Values["ID_WNIOSKU"],
                    (Guid)gvListy.DataKeys[index].Values["ID_PRACOWNIKA"],
                    (Guid)gvListy.DataKeys[index].Values["ID_UMOWY"],
                    (Guid)gvListy.DataKeys[index].Values["ID_ABSENCJI_SLOWNIK"],
                    (gvListy.DataKeys[index].Values["ID_URLOPU_OKOLICZNOSCIOWEGO"] != DBNull.Value) ? (Guid?)gvListy.DataKeys[index].Values["ID_URLOPU_OKOLICZNOSCIOWEGO"] : null,
                    gvListy.DataKeys[index].Values["STATUS"].ToString(),
                    gvListy.DataKeys[index].Values["IMIE"].ToString(),
                    gvListy.DataKeys[index].Values["NAZWISKO"].ToString(),
                    gvListy.DataKeys[index].Values["JEDNOSTKA"].ToString(),
                    gvListy.DataKeys[index].Values["STANOWISKO"].ToString(),
                    gvListy.DataKeys[index].Values["GODZINOWY"].ToString(),
                    (DateTime)gvListy.DataKeys[index].Values["DATA_OD"],
                    (DateTime)gvListy.DataKeys[index].Values["DATA_DO"],
                    gvListy.DataKeys[index].Values["ABSENCJA"].ToString(),
                    gvListy.DataKeys[index].Values["STATUS_NAZWA"].ToString(),
                    gvListy.DataKeys[index].Values["PRAWO_AKCEPTACJI"].ToString(),
                    gvListy.DataKeys[index].Values["PRAWO_OPINIOWANIA"].ToString(),
                    gvListy.DataKeys[index].Values["WYJSCIA_PRYWATNE"].ToString(),
                    gvListy.DataKeys[index].Values["URLOP_OKOLICZNOSCIOWY_RODZAJ"].ToString(),
                    gvListy.DataKeys[index].Values["UZASADNIENIE"].ToString()
                    );
                Session["WOU_AKCJA"] = "EDYTUJ";

                Response.Redirect("WnioskiOUrlopSzczegoly.aspx");
            }
        }

        /// <summary>
        /// Marking the exception as handled stops the data source from throwing it again. The error
        /// text is shown instead and the row count stays hidden.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy wniosków: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }

            // The row count is shown only after a successful select. For example, 12 rows give the
            // text " ( 12 )".
            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding makes sdsListy run its select again, which raises sdsListy_Selected and
            // updates the shown row count.
            gvListy.DataBind();
        }

        /// <summary>
        /// Builds a new request row from the employee's first main-contract row and opens the
        /// details page with the action DODAJ.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable tbpraconicy = new DataTable();
                // These Guid columns are declared before Data.GetTable runs. The casts below rely
                // on these columns holding Guid values.
                tbpraconicy.Columns.Add("ID_PRACOWNIKA", typeof(Guid));
                tbpraconicy.Columns.Add("ID_UMOWY", typeof(Guid));
                tbpraconicy.Columns.Add("ID_MPZ", typeof(Guid));
                tbpraconicy.Columns.Add("ID_STANOWISKA", typeof(Guid));
                tbpraconicy.Columns.Add("ID_UMOWY_SLOWNIK", typeof(Guid));
                tbpraconicy.Columns.Add("ID_TYPU", typeof(Guid));
                tbpraconicy.Columns.Add("ID_KTH_ALT", typeof(Guid));

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.UMOWA_GLOWNA_LIST";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];

                string error = "";
                Data.GetTable(cmd, tbpraconicy, ref error);

                // Only a non-empty error string is treated as a failure here; the return value of
                // Data.GetTable is not checked.
                if (error != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania głównej umowy: " + error);
                    return;
                }

                // If the contract query returns no rows, Rows[0] throws, and the catch below shows
                // the message instead of redirecting. The new row gets a fresh id, Guid.Empty as
                // the absence type and the status WPR. Both dates are midnight at the start of
                // tomorrow, whatever the time of day today.
                Session["WOU_ROW"] = new Class.WnioskiOUrlop.WnioskiOUrlopRow(
                    Guid.NewGuid(),
                    (Guid)tbpraconicy.Rows[0]["ID_PRACOWNIKA"],
                    (Guid)tbpraconicy.Rows[0]["ID_UMOWY"],
                    Guid.Empty,
                    null,
                    "WPR",
                    tbpraconicy.Rows[0]["IMIE"].ToString(),
                    tbpraconicy.Rows[0]["NAZWISKO"].ToString(),
                    tbpraconicy.Rows[0]["JEDNOSTKA"].ToString(),
                    tbpraconicy.Rows[0]["STANOWISKO"].ToString(),
                    "N",
                    DateTime.Now.AddDays(1).Date, //Od
                    DateTime.Now.AddDays(1).Date, //Do
                    "",
                    "Wprowadzanie",
                    "N",
                    "N",
                    "N",
                    "",
                    ""
                    );
                Session["WOU_AKCJA"] = "DODAJ";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas obsługi pobierania głównej umowy: " + ex.Message);
                return;
            }
            
            // The redirect stays outside the try because Response.Redirect(string) ends the
            // response by throwing ThreadAbortException, which the catch above would otherwise
            // intercept and report as an error.
            Response.Redirect("WnioskiOUrlopSzczegoly.aspx");
        }

        /// <summary>
        /// Queries dbo.UMOWY_TYPY_LIST for the logged-in employee with the flags P_PRACA "T",
        /// P_MENADZERSKA "N" and P_KONS "N". An empty result hides btnDodaj and shows a message, so
        /// a request can only be started by an employee who has such a contract.
        /// </summary>
        private void SprawdzCzyPraca()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.UMOWY_TYPY_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_PRACA", SqlDbType.VarChar, 1);
            cmd.Parameters.Add("@P_MENADZERSKA", SqlDbType.VarChar, 1);
            cmd.Parameters.Add("@P_KONS", SqlDbType.VarChar, 1);
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = (Guid)Session["ID_PRACOWNIKA"];
            cmd.Parameters["@P_PRACA"].Value = "T";
            cmd.Parameters["@P_MENADZERSKA"].Value = "N";
            cmd.Parameters["@P_KONS"].Value = "N";

            DataTable tabela = new DataTable();
            // The date columns are added before the query runs, so the table has this schema
            // however many rows come back.
            DataColumn kolumnaOdSql = new DataColumn("DATA_OD");
            DataColumn kolumnaDoSql = new DataColumn("DATA_DO");
            tabela.Columns.Add(kolumnaDoSql);
            tabela.Columns.Add(kolumnaOdSql);

            string error = "";
            Data.GetTable(cmd, tabela, ref error);

            // On a query error the add button stays visible and only the error is shown, because
            // the method returns before the row check.
            if (!string.IsNullOrWhiteSpace(error))
            {
                lblError.Text = Wspolne.FormatJQueryError("Bład podczas sprawdania umowy o pracę: " + error);
                return;
            }

            if (tabela.Rows == null || tabela.Rows.Count <= 0)
            {
                lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Wnioski o urlop przeznaczone są dla osób zatrudnionych na umowę o pracę");
                btnDodaj.Visible = false;
            }
        }

    }
}
