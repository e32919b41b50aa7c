/*
 * Lists PPK declaration requests for the session's company in a filterable grid, and sends the
 * user to a details page to open an existing row or add a new one. Page_Load needs
 * CONNECTION_STRING in session. On first load it fills the unit list, restores the filters, and
 * hides the add button when a stored procedure reports that adding is not allowed. ZapiszFiltry
 * writes the filters to PRACOWNICY_WYBIERZ_* session keys, which UstawFiltry later reads back.
 * Both the open and add paths pass their data through the PPK_WNIOSKI_ROW session entry and then
 * redirect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class PPKWnioski : System.Web.UI.Page
    {
        /// <summary>
        /// Order matters on first load: OdswiezMPZ must bind ddlJednostka before UstawFiltry
        /// searches its items; otherwise a saved unit finds no item to match and stays unselected.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string nothing can be queried, so the page writes the
            // no-session text and skips all remaining setup, including the print scripts.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // Set on every request, postbacks included, so it is in place whenever gvListy binds
            // through sdsListy.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                // Drops any row left from an earlier visit; a new one is stored only by the open
                // or add handlers below.
                Session["PPK_WNIOSKI_ROW"] = null;
                Wspolne.PageSize(ref gvListy);
                OdswiezMPZ();

                // When redirect parameters exist, only their Status is applied and the saved
                // session filters are not restored at all; a null or blank Status leaves ddlStatus
                // at its default item.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania selectedRow = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

                    if (selectedRow.Status != null && selectedRow.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = selectedRow.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }

                // This check runs once, on first load, and both hides and disables the add button
                // when it returns false.
                if (!SprawdzMozliwoscDodaniaWniosku())
                {
                    btnDodaj.Visible = false;
                    btnDodaj.Enabled = false;
                }
            }

            // Added on every request; clicking refresh shows a blocking wait overlay on the client
            // until the postback returns.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

            // The notice is shown only within a fixed calendar window; outside it lblKomunikat
            // keeps the text it already has.
            if(DateTime.Now.Date >= new DateTime(2023,2,14))
            {
                if(DateTime.Now.Date <= new DateTime(2023, 2, 28))
                { 
                    lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("UWAGA! Deklaracje rezygnacji złożone przed 2023-03-01 będą obowiązywały tylko do dnia 2023-02-28. <br />Deklaracje rezygnacji na nowy okres proszę składać od dnia 2023-03-01.");
                }
            }

            // Print scripts are registered only on a first load and only when no ZENDERIO_URL setting
            // exists. Each branch needs the PPK_DRUKUJ_ROW session entry and an exact AKCJA value.
            if (!IsPostBack && ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                // Every branch registers under the same "Startup" key and defines a function of
                // the same name, so at most one script is emitted per response and the first
                // matching AKCJA wins. The script only defines the function; nothing here calls
                // it.
                if (Session["PPK_DRUKUJ_ROW"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "WYDRUK_REZYGNACJI")
                {
                    Type mytype = GetType();

                    if (!ClientScript.IsStartupScriptRegistered("Startup"))
                    {
                        ClientScript.RegisterStartupScript(mytype, "Startup", "<script language=JavaScript> function WydrukRezygnacji() {window.open('PPKDeklaracjaRezygnacjiWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');}</script>");
                    }
                }

                // Same function name as the rezygnacja branch, but it opens the wznowienie print
                // page instead.
                if (Session["PPK_DRUKUJ_ROW"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "WYDRUK_WZNOWIENIE")
                {
                    Type mytype = GetType();

                    if (!ClientScript.IsStartupScriptRegistered("Startup"))
                    {
                        ClientScript.RegisterStartupScript(mytype, "Startup", "<script language=JavaScript> function WydrukRezygnacji() {window.open('PPKDeklaracjeWznowienieWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');}</script>");
                    }
                }

                // Opens the same print page as the after-term branch below, without the query
                // parameter.
                if (Session["PPK_DRUKUJ_ROW"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "WYDRUK_PRZYSTAPIENIE_5570")
                {
                    Type mytype = GetType();

                    if (!ClientScript.IsStartupScriptRegistered("Startup"))
                    {
                        ClientScript.RegisterStartupScript(mytype, "Startup", "<script language=JavaScript> function WydrukRezygnacji() {window.open('PPKDeklaracjaOPrzystapieniu5570Wydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');}</script>");
                    }
                }

                // Differs from the previous branch only by adding PO_TERMINIE=T to the print page
                // query.
                if (Session["PPK_DRUKUJ_ROW"] != null && Request["AKCJA"] != null && Request["AKCJA"] == "WYDRUK_PRZYSTAPIENIE_PO_TERMINIE")
                {
                    Type mytype = GetType();

                    if (!ClientScript.IsStartupScriptRegistered("Startup"))
                    {
                        ClientScript.RegisterStartupScript(mytype, "Startup", "<script language=JavaScript> function WydrukRezygnacji() {window.open('PPKDeklaracjaOPrzystapieniu5570Wydruk.aspx?PO_TERMINIE=T',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');}</script>");
                    }
                }
            }
        }

        /// <summary>
        /// Restores the filter controls from the session keys written by ZapiszFiltry; a missing
        /// key leaves its control unchanged. For the dropdowns, the first item whose value matches
        /// gets selected; with no match the current selection is kept.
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
                        // Previous selections are cleared first because a DropDownList with two
                        // selected items throws when it renders.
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
        /// Clears Selected on every item so that the single item marked afterwards is the only
        /// selection.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Each filter follows the same rule: a non-empty value adds or overwrites its key, and an
        /// empty value removes an existing key. An empty value with no key does nothing, so the
        /// session only ever holds non-empty filters. For example, emptying tbImie removes
        /// PRACOWNICY_WYBIERZ_IMIE on the next call, and UstawFiltry then leaves tbImie as it is.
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

            // Dates are stored as the raw typed text, not parsed, and UstawFiltry restores them
            // verbatim.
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

            // The stored value is ID_MPZ, the DataValueField bound in OdswiezMPZ, which is what
            // UstawFiltry compares item values against.
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")  // jeżeli na liście jest pusta pozycja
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
                if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue != "")  // jeżeli na liście jest pusta pozycja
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
        /// Binds ddlJednostka to the units returned by Data.Mpz for the session company, with
        /// P_WSZYSTKIE passed as 1. Each item shows NAZWA and carries ID_MPZ as its value.
        /// </summary>
        private void OdswiezMPZ()
        {
            string errorString = "";
            System.Collections.SortedList sortedListParams = new System.Collections.SortedList();
            // Unboxing to Guid throws if ID_FIRMY is absent from the session or holds another
            // type.
            sortedListParams["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            sortedListParams["P_WSZYSTKIE"] = 1;

            DataTable dtMpz = new DataTable();

            // On failure the error is shown and the list is left unbound, so filters that rely on
            // a unit value cannot be restored.
            if (!Data.Mpz(sortedListParams, dtMpz, ref errorString))
            {
                lblError.Text = Wspolne.FormatJQueryError(errorString);
                return;
            }

            ddlJednostka.DataSource = dtMpz;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding re-runs the sdsListy select, which in turn raises sdsListy_Selected to
            // update the row count or show an error.
            gvListy.DataBind();
        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Marking the exception handled lets the page render with the message instead of
            // failing the request; the row-count div is left unchanged in this case.
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy deklaracji PPK: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }

            divLiczbaWierszy.Style["display"] = "block";
            // Formats the select's AffectedRows, e.g. 42 becomes " ( 42 )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the OTWORZ command is handled; any other command name falls through with no
            // effect.
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z deklaracją.");
                    return;
                }

                int index = -1;

                try
                {
                    index = Convert.ToInt32(e.CommandArgument);
                    // Turns the argument into a position within the current page's DataKeys: an
                    // argument of 45 on PageIndex 2 with PageSize 20 gives 45 − 20 × 2 = 5, the
                    // sixth key on the page.
                    index = index - gvListy.PageIndex * gvListy.PageSize;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z deklaracją: " + ex.Message.ToString());
                    return;
                }

                // Saved before leaving so that UstawFiltry can restore the filters when the list
                // is later loaded without redirect parameters.
                ZapiszFiltry();

                DateTime dataUtworzenia = (DateTime)gvListy.DataKeys[index].Values["DATA_UTWORZENIA"];

                // Every key read here must be listed in the grid's DataKeyNames. The Guid casts
                // throw on a null or DBNull value, ToString turns DBNull into an empty string, and
                // PROCENT_SKLADKI becomes null whenever it is not a decimal.
                Session["PPK_WNIOSKI_ROW"] = new PPKWnioskiRow((Guid)gvListy.DataKeys[index].Values["ID_WNIOSKU"],
                                                               gvListy.DataKeys[index].Values["STATUS"].ToString(),
                                                               gvListy.DataKeys[index].Values["PRACOWNIK"].ToString(),
                                                               gvListy.DataKeys[index].Values["JEDNOSTKA"].ToString(),
                                                               gvListy.DataKeys[index].Values["STANOWISKO"].ToString(),
                                                               gvListy.DataKeys[index].Values["STATUS_NAZWA"].ToString(),
                                                               (Guid)gvListy.DataKeys[index].Values["ID_DEKLARACJI_SLOWNIK"],
                                                               gvListy.DataKeys[index].Values["PROCENT_SKLADKI"] is decimal ? (decimal?)gvListy.DataKeys[index].Values["PROCENT_SKLADKI"] : null,
                                                               gvListy.DataKeys[index].Values["NAZWA_INSTYTUCJI_POPRZEDNIEGO_PPK"].ToString(),
                                                               gvListy.DataKeys[index].Values["KOD_DEKLARACJI"].ToString(),
                                                               (Guid)gvListy.DataKeys[index].Values["ID_PRACOWNIKA"],
                                                               dataUtworzenia,
                                                               gvListy.DataKeys[index].Values["EMAIL"].ToString(),
                                                               gvListy.DataKeys[index].Values["TEL"].ToString());

                Response.Redirect("PPKWnioskiSzczegoly.aspx");
            }
        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // A null result means PobierzDanePracownika has already put its message in lblError,
            // so the page simply stays where it is.
            PPKWnioskiRow row = PobierzDanePracownika();

            if (row != null)
            {
                Session["PPK_WNIOSKI_ROW"] = row;

                // Unlike opening a row, the add path adds AKCJA=DODAJ to the query and stores a
                // freshly built row rather than one from the grid.
                Response.Redirect("PPKWnioskiSzczegoly.aspx?AKCJA=DODAJ");
            }
        }

        /// <summary>
        /// Looks up the current employee's main contract through dbo.UMOWA_GLOWNA_LIST for the
        /// session ID_PRACOWNIKA and builds a new row from the first result. The seven pre-declared
        /// columns are typed as Guid.
        /// </summary>
        private PPKWnioskiRow PobierzDanePracownika()
        {
            DataTable dtUmowaGlowna = new DataTable();
            dtUmowaGlowna.Columns.Add("ID_PRACOWNIKA", typeof(Guid));
            dtUmowaGlowna.Columns.Add("ID_UMOWY", typeof(Guid));
            dtUmowaGlowna.Columns.Add("ID_MPZ", typeof(Guid));
            dtUmowaGlowna.Columns.Add("ID_STANOWISKA", typeof(Guid));
            dtUmowaGlowna.Columns.Add("ID_UMOWY_SLOWNIK", typeof(Guid));
            dtUmowaGlowna.Columns.Add("ID_TYPU", typeof(Guid));
            dtUmowaGlowna.Columns.Add("ID_KTH_ALT", typeof(Guid));

            SqlCommand cmdUmowaGlowna = new SqlCommand();
            cmdUmowaGlowna.CommandText = "dbo.UMOWA_GLOWNA_LIST";
            cmdUmowaGlowna.CommandType = CommandType.StoredProcedure;
            cmdUmowaGlowna.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdUmowaGlowna.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmdUmowaGlowna.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];

            string error = "";

            // The call's return value is ignored; failure is judged only by whether the error text
            // comes back non-empty.
            Data.GetTable(cmdUmowaGlowna, dtUmowaGlowna, ref error);

            if (error != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aktualnej umowy pracownika: " + error);
                return null;
            }

            // With no current contract there is nothing to prefill, so the method returns null and
            // the add action stops.
            if (dtUmowaGlowna.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie znaleziono aktualnej umowy pracownika");
                return null;
            }

            // The new row gets a fresh Guid, status code WPR with name Wprowadzanie, and the
            // display name surname then first name joined by one space, e.g. NAZWISKO "A" and IMIE
            // "B" give "A B". Only the first contract row is used.
            return new PPKWnioskiRow(Guid.NewGuid(), "WPR", dtUmowaGlowna.Rows[0]["NAZWISKO"].ToString() + " " + dtUmowaGlowna.Rows[0]["IMIE"].ToString(), dtUmowaGlowna.Rows[0]["JEDNOSTKA"].ToString(), dtUmowaGlowna.Rows[0]["STANOWISKO"].ToString(), "Wprowadzanie", (Guid)Session["ID_PRACOWNIKA"]);
        }

        private bool SprawdzMozliwoscDodaniaWniosku()
        {
            SqlCommand cmdMoznaDodac = new SqlCommand();
            cmdMoznaDodac.CommandText = "dbo.PPK_PRACOWNICY_POWYZEJ_70_LIST";
            cmdMoznaDodac.CommandType = CommandType.StoredProcedure;
            cmdMoznaDodac.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdMoznaDodac.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            cmdMoznaDodac.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            SqlParameter pCzyMoze = cmdMoznaDodac.Parameters.Add("@P_CZY_MOZE", SqlDbType.Int);
            pCzyMoze.Direction = ParameterDirection.Output;
            cmdMoznaDodac.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdMoznaDodac.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];

            // The output parameter is only filled once the command has executed, so it is read
            // after the connection has been closed.
            cmdMoznaDodac.Connection.Open();
            cmdMoznaDodac.ExecuteNonQuery();
            cmdMoznaDodac.Connection.Close();

            if ((int)cmdMoznaDodac.Parameters["@P_CZY_MOZE"].Value == 0)
            {
                return false;
            }

            return true;
        }
    }
}
