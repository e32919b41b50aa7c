/*
 * Lists the signed-in employee's applications for social benefits and starts new ones, handing the
 * chosen or newly created application to the details page through session. Every request needs
 * CONNECTION_STRING in session. Page_Load points sdsListy at that connection so gvListy can bind,
 * and on the first request it fills the benefit dropdown and restores filters. The filters are
 * restored either from redirect parameters or from values that ZapiszFiltry saved earlier. Opening
 * a grid row and adding a new application both end the same way: they fill an
 * OswiadczeniePracownika object, store it under OSWIADCZENIE_PARAMETRY, and redirect to
 * WnioskiOSwiadczeniaSocjalneSzczegoly.aspx.
 */
using GardaRia.KOLKaP.Class;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
    public class WnioskiOSwiadczeniaSocjalne : System.Web.UI.Page
    {
        protected HtmlGenericControl body;
        protected HtmlForm form1;
        protected Label lblError;
        protected Label lblKomunikat;
        protected Label lblNaglowek;
        protected TextBox tbDataOd;
        protected TextBox tbDataDo;
        protected DropDownList ddlStatus;
        protected LinkButton btnOdswiez;
        protected HtmlAnchor btnDodaj;
        protected HtmlGenericControl divLiczbaWierszy;
        protected Label lblLiczbaWierszy;
        protected GridView gvListy;
        /// <summary>
        /// Gets its connection string from session on every request in Page_Load;
        /// sdsListy_Selecting supplies the employee id each time it queries.
        /// </summary>
        protected SqlDataSource sdsListy;
        protected DropDownList ddlSwiadczenieForm;
        protected LinkButton btnSwiadczenieFormDodaj;
        protected LinkButton btnSwiadczenieFormAnuluj;
        /// <summary>
        /// Holds the id of the benefit picked for a new application. btnSwiadczenieFormDodaj_Click
        /// reads the id from this box, not from ddlSwiadczenieForm, and parses it as a Guid, so
        /// text that is not a Guid throws and is reported by that handler's outer catch.
        /// </summary>
        protected TextBox tbIdForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The session check comes first because the code below calls ToString on
            // CONNECTION_STRING; without it, only the noSession text is written and binding setup
            // is skipped.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            // Page size, the benefit dropdown and the filters are set only on the first request;
            // on postbacks the controls keep their values through view state.
            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);

                OdswiezSwiadczeniaDodajPracownik();

                // Redirect parameters take precedence: only their Status is applied, and only when
                // it is not blank, while the saved date filters are not restored in that case.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania par = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (par.Status != null && par.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = par.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }
            }

            // dodanie wyszarzania przycisku

            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            // The add button only runs client script; the server-side add happens when
            // btnSwiadczenieFormDodaj posts back.
            btnDodaj.Attributes.Add("onclick", "javascript:OtworzOkienkoSwiadczenie(); ");
        }

        // Metody dotyczące filtrów

        private void UstawFiltry()
        {
            // Reads the session keys written by ZapiszFiltry; a missing key leaves the control as
            // rendered by the markup.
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
                // Each item's value is compared with the saved status; on a match all selections
                // are cleared first, so exactly one item ends up selected. If nothing matches, the
                // current selection stays.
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
        /// Clears Selected on every item, because a DropDownList with two items marked Selected
        /// throws when it renders.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// For each filter, a non-empty value creates or overwrites its session key and an empty
        /// value removes it, so session holds only non-empty filters. For example, clearing
        /// tbDataDo removes PRACOWNICY_WYBIERZ_DATA_DO, and UstawFiltry later leaves that box
        /// untouched.
        /// </summary>
        private void ZapiszFiltry()
        {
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
            else if (tbDataOd.Text != "")
            {
                Session.Add("PRACOWNICY_WYBIERZ_DATA_OD", tbDataOd.Text);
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
            else if (tbDataDo.Text != "")
            {
                Session.Add("PRACOWNICY_WYBIERZ_DATA_DO", tbDataDo.Text);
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
            else if (ddlStatus.SelectedValue != "" && ddlStatus.SelectedValue != "")
            {
                Session.Add("PRACOWNICY_WYBIERZ_STATUS", ddlStatus.SelectedValue.ToString());
            }
        }

        // zwrócenie listy wniosków do dodania przez pracownika

        /// <summary>
        /// Zwrócenie i uzupełnienie świadczeń, które mogą być dodawane przez pracownika
        /// </summary>
        private void OdswiezSwiadczeniaDodajPracownik()
        {
            // Loads the benefits offered to the employee for the dropdown. Fixed flag values are
            // passed to OSWIADCZENIA_LIST, and the result is read into a typed table.
            SqlCommand cmdD = new SqlCommand
            {
                CommandText = "dbo.OSWIADCZENIA_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters = 
                {
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_WSZYSTKIE_LINE", SqlDbType.VarChar, 1),
                    new SqlParameter("@P_RODZAJ", SqlDbType.VarChar, 1),
                    new SqlParameter("@P_DATA_OD", SqlDbType.DateTime),
                    new SqlParameter("@P_DATA_DO", SqlDbType.DateTime),
                    new SqlParameter("@P_DODAJE_PRACOWNIK", SqlDbType.VarChar, 1),
                }
            };

            cmdD.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmdD.Parameters["@P_WSZYSTKIE_LINE"].Value = "N";
            cmdD.Parameters["@P_RODZAJ"].Value = "S";
            // Both ends of the range are today's date with the time cut off, so the query covers a
            // single day.
            cmdD.Parameters["@P_DATA_OD"].Value = DateTime.Now.Date;
            cmdD.Parameters["@P_DATA_DO"].Value = DateTime.Now.Date;
            cmdD.Parameters["@P_DODAJE_PRACOWNIK"].Value = "T";

            DsOswiadczenia.OSWIADCZENIA_LISTDataTable dtD = new DsOswiadczenia.OSWIADCZENIA_LISTDataTable();

            string error = "";

            // GetTable reports failure through its return value and the ref error text; on failure
            // the dropdown is left unbound.
            if (!DataMod.Data.GetTable(cmdD, dtD, ref error))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wniosków dodawanych przez pracownika: " + error);
                return;
            }

            // Item text comes from NAZWA and the value from ID_OSWIADCZENIA; binding happens only
            // on the first request.
            ddlSwiadczenieForm.DataSource = dtD;
            ddlSwiadczenieForm.DataTextField = "NAZWA";
            ddlSwiadczenieForm.DataValueField = "ID_OSWIADCZENIA";
            ddlSwiadczenieForm.DataBind();
        }

        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the OTWORZ command is handled; any other command name does nothing.
            if (e.CommandName != null && e.CommandName == "OTWORZ")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z wnioskiem.");
                    return;
                }

                int id = -1;

                try
                {
                    // Convert.ToInt32 throws on a non-numeric argument, which the catch below
                    // reports. A worked case: with PageSize 10 on PageIndex 2, argument 23 gives
                    // 23 - 20 = 3, the fourth key on the current page.
                    id = Convert.ToInt32(e.CommandArgument);

                    // id especjalnie odejmujemy, gdyż jest to wartosc wiersza od początku pierwszej strony
                    id = id - (gvListy.PageIndex * gvListy.PageSize);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z wnioskiem: " + ex.Message.ToString());
                    return;
                }

                // Filters are saved before leaving, so returning to this list without redirect
                // parameters restores them through UstawFiltry.
                ZapiszFiltry();

                try
                {
                    brineBex.OswiadczeniePracownika oswiadczeniePracownika = new brineBex.OswiadczeniePracownika();
                    // Every key read here must be listed in gvListy's DataKeyNames. An index
                    // outside the current page or a null key value throws, and the catch turns
                    // that into an error message.
                    oswiadczeniePracownika.IdOswiadczenia = gvListy.DataKeys[id].Values["ID_OSWIADCZENIA"].ToString();
                    oswiadczeniePracownika.IdOswiadczeniaPracownika = gvListy.DataKeys[id].Values["ID_OSWIADCZENIA_PRACOWNIKA"].ToString();
                    oswiadczeniePracownika.IdPracownika = gvListy.DataKeys[id].Values["ID_PRACOWNIKA"].ToString();
                    oswiadczeniePracownika.NazwaOswiadczenia = gvListy.DataKeys[id].Values["NAZWA_OSWIADCZENIA"].ToString();
                    oswiadczeniePracownika.Status = gvListy.DataKeys[id].Values["STATUS"].ToString();
                    oswiadczeniePracownika.StatusNazwa = gvListy.DataKeys[id].Values["STATUS_NAZWA"].ToString();
                    oswiadczeniePracownika.Edycja = gvListy.DataKeys[id].Values["EDYCJA"].ToString();
                    oswiadczeniePracownika.Zapis = gvListy.DataKeys[id].Values["ZAPIS"].ToString();
                    oswiadczeniePracownika.Anulowanie = gvListy.DataKeys[id].Values["ANULOWANIE"].ToString();
                    oswiadczeniePracownika.Wydruk = gvListy.DataKeys[id].Values["WYDRUK"].ToString();

                    // The object is stored only after every field has been read, so a failed read
                    // never leaves a half-filled object in session.
                    Session["OSWIADCZENIE_PARAMETRY"] = oswiadczeniePracownika;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów wniosku o świadczenia: " + ex.Message.ToString());
                    return;
                }

                // Response.Redirect(string) ends the current response, so nothing after it runs in
                // this request.
                Response.Redirect("WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
            }
        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // The full exception text is shown, and marking it handled stops the data source from
            // rethrowing and failing the page.
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy wniosków: " + e.Exception.ToString());

                e.ExceptionHandled = true;
                return;
            }

            // The row-count panel is shown only after a successful select; AffectedRows is the
            // number of rows returned.
            divLiczbaWierszy.Style["display"] = "block";
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding re-runs the select through sdsListy_Selecting and sdsListy_Selected; the
            // client-side blockUI overlay added in Page_Load covers the page meanwhile.
            gvListy.DataBind();
        }

        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            // @P_ID_PRACOWNIKA must be declared among sdsListy's select parameters, or this
            // indexer throws. With no employee in session, an empty Guid is passed.
            if (Session["ID_PRACOWNIKA"] != null)
            {
                e.Command.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];
            }
            else
            {
                e.Command.Parameters["@P_ID_PRACOWNIKA"].Value = new Guid();
            }
        }

        /// <summary>
        /// Generates an application for the current employee, reads back the created record by its
        /// new id, and stores it for the details page. The outer catch also covers a non-Guid
        /// tbIdForm and a missing ID_PRACOWNIKA in session.
        /// </summary>
        protected void btnSwiadczenieFormDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_GENERUJ";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_ID_OSWIADCZENIA", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_DATA", SqlDbType.DateTime);
                cmd.Parameters.Add("@P_DATA_NADAL_MA_UMOWE", SqlDbType.DateTime);
                cmd.Parameters.Add("@P_UMOWY_XML", SqlDbType.Xml);
                cmd.Parameters.Add("@P_JEDNOSTKI_XML", SqlDbType.Xml);
                cmd.Parameters.Add("@P_PRACOWNICY_XML", SqlDbType.Xml);
                cmd.Parameters.Add("@P_SELECT_PRACOWNICY", SqlDbType.VarChar, 1);
                cmd.Parameters.Add("@P_GENERUJ", SqlDbType.VarChar, 1);
                cmd.Parameters.Add("@P_SPRAWDZ_OGRANICZENIA", SqlDbType.VarChar, 1);

                // A size of -1 makes this a varchar(max) output parameter; it is read only after
                // GetTable returns.
                cmd.Parameters.Add("@P_KOMUNIKATY", SqlDbType.VarChar, -1);
                cmd.Parameters["@P_KOMUNIKATY"].Direction = ParameterDirection.Output;

                cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmd.Parameters["@P_ID_OSWIADCZENIA"].Value = new Guid(tbIdForm.Text);
                cmd.Parameters["@P_DATA"].Value = DateTime.Now.Date;
                cmd.Parameters["@P_DATA_NADAL_MA_UMOWE"].Value = DBNull.Value;
                cmd.Parameters["@P_UMOWY_XML"].Value = DBNull.Value;
                cmd.Parameters["@P_JEDNOSTKI_XML"].Value = DBNull.Value;
                // The XML names one employee, the one in session, so only that employee's
                // application is generated.
                cmd.Parameters["@P_PRACOWNICY_XML"].Value = "<pracownicy><idPracownika>" + Session["ID_PRACOWNIKA"].ToString() + "</idPracownika></pracownicy>";
                cmd.Parameters["@P_SELECT_PRACOWNICY"].Value = "T";
                cmd.Parameters["@P_GENERUJ"].Value = "T";
                cmd.Parameters["@P_SPRAWDZ_OGRANICZENIA"].Value = "T";

                string error = "";

                DsOswiadczenia.OSWIADCZENIA_PRACOWNICY_GENERUJDataTable dt = new DsOswiadczenia.OSWIADCZENIA_PRACOWNICY_GENERUJDataTable();

                if (!DataMod.Data.GetTable(cmd, dt, ref error))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania wniosku: " + error);
                    return;
                }

                // With no rows returned, a non-blank output message is shown as information. A
                // DBNull output converts to an empty string and falls to the error branch instead.
                if (dt.Rows.Count <= 0)
                {
                    if (!String.IsNullOrWhiteSpace(cmd.Parameters["@P_KOMUNIKATY"].Value.ToString()))
                    {
                        lblKomunikat.Text = Wspolne.FormatJQueryKomunikat(cmd.Parameters["@P_KOMUNIKATY"].Value.ToString());
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd, nie zwrócono wniosku podczas dodawania.");
                    }

                    return;
                }

                // The status filter is switched to NRO before the fetch, so it stays switched even
                // if a later step fails and the page is shown again.
                ddlStatus.SelectedValue = "NRO";

                // pobranie wniosku i uzupełnienie parametrów

                SqlCommand cmdP = new SqlCommand
                {
                    CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = 
                {
                    {"@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier},
                    {"@P_ID_OSWIADCZENIA_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier},
                    {"@P_RODZAJ", System.Data.SqlDbType.VarChar, 1}
                }
                };

                cmdP.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                // Only the first generated row is used to look up the full record.
                cmdP.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = dt[0]["ID_OSWIADCZENIA_PRACOWNIKA"];
                cmdP.Parameters["@P_RODZAJ"].Value = DBNull.Value;

                error = "";

                DsOswiadczenia.OSWIADCZENIA_PRACOWNICY_LISTDataTable dtP = new DsOswiadczenia.OSWIADCZENIA_PRACOWNICY_LISTDataTable();
                if (!DataMod.Data.GetTable(cmdP, dtP, ref error))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania wniosku: " + error);
                    return;
                }

                // The generate call succeeded, so an empty result here is reported as an error
                // instead of silently continuing.
                if (dtP.Rows.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd, brak wniosku po dodaniu.");
                    return;
                }

                try
                {
                    // Unlike the row-open path, IdPracownika is not filled here.
                    brineBex.OswiadczeniePracownika oswiadczeniePracownika = new brineBex.OswiadczeniePracownika();
                    oswiadczeniePracownika.IdOswiadczenia = dtP[0]["ID_OSWIADCZENIA"].ToString();
                    oswiadczeniePracownika.IdOswiadczeniaPracownika = dtP[0]["ID_OSWIADCZENIA_PRACOWNIKA"].ToString();
                    oswiadczeniePracownika.NazwaOswiadczenia = dtP[0]["NAZWA_OSWIADCZENIA"].ToString();
                    oswiadczeniePracownika.Status = dtP[0]["STATUS"].ToString();
                    oswiadczeniePracownika.StatusNazwa = dtP[0]["STATUS_NAZWA"].ToString();
                    oswiadczeniePracownika.Edycja = dtP[0]["EDYCJA"].ToString();
                    oswiadczeniePracownika.Zapis = dtP[0]["ZAPIS"].ToString();
                    oswiadczeniePracownika.Anulowanie = dtP[0]["ANULOWANIE"].ToString();
                    oswiadczeniePracownika.Wydruk = dtP[0]["WYDRUK"].ToString();

                    Session["OSWIADCZENIE_PARAMETRY"] = oswiadczeniePracownika;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów wniosku po dodaniu: " + ex.Message.ToString());
                    return;
                }

                Response.Redirect("WnioskiOSwiadczeniaSocjalneSzczegoly.aspx");
            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the inner try blocks, such as the Guid parse or
                // a missing session value, and shows it as an error.
                lblError.Text = Wspolne.FormatJQueryError("Błąd dodawania wniosku: " + ex.Message.ToString());
            }
        }

        protected void btnSwiadczenieFormAnuluj_Click(object sender, EventArgs e)
        {
        }
    }
}
