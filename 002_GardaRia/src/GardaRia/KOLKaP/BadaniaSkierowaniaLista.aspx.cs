/*
 * Shows a filterable grid of records from sdsListy, with filters for last name, first name, unit,
 * date range and status, and lets the user send one row to print. The session supplies the
 * connection string and the company id for the unit list. On first load it also supplies either
 * redirect parameters or saved filters that seed the controls. The WYDRUK row command copies the
 * row's data keys into a brineBex.BadanieSkierowanieParametry object and runs the
 * BADANIA_SKIEROWANIA_BATCH stored procedure through ZmienStatus. It then rebinds the grid and
 * leaves the object in session under SKIEROWANIA_BADANIA_DRUKUJ_ROW, which
 * BadaniaSkierowaniaWydrukPdf reads. ZapiszFiltry writes the filter controls into the same
 * PRACOWNICY_WYBIERZ_* session keys that UstawFiltry reads back.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class BadaniaSkierowaniaLista : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without CONNECTION_STRING in session nothing else can work, because the data source,
            // OdswiezMPZ and ZmienStatus all connect with it. So the page writes the no-session
            // text and stops.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            else
            {
                // Set on every request, postbacks included, because the grid rebinds through
                // sdsListy on paging, sorting and refresh and needs the connection string each
                // time.
                sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }

            // Filters are seeded only on the first load; on postback the controls keep their
            // view-state values.
            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);
                // Must run before UstawFiltry, which selects a unit by matching ddlJednostka item
                // values. Without the bound items nothing would match and the saved unit would not
                // be restored.
                OdswiezMPZ();

                //jak przychodzi z parametrami to filtrujemy po statusie z przekierowania
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    // Redirect parameters take priority over saved filters. Only their Status is
                    // applied, and the other filters keep their markup defaults. The session key
                    // is not removed here, so every first load while it is set takes this branch.
                    ParametryPrzekierowania parametryPrzekierowania = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];

                    if (parametryPrzekierowania.Status != null && parametryPrzekierowania.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = parametryPrzekierowania.Status;
                    }
                }
                else
                {
                    UstawFiltry();
                }
            }

            // Attached on every request so the client shows a blocking wait overlay through jQuery
            // blockUI as soon as the refresh button is clicked, before the postback returns.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }//Page_Load()


        #region EVENTHANDLER
        /// <summary>
        /// Runs once per bound row. For data rows backed by a DataRowView it hides the print link
        /// when the row's STATUS is ANU. If ID_PRACOWNIKA is missing from session the check is
        /// skipped and the link keeps its markup visibility.
        /// </summary>
        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow)
            {
                if (Session["ID_PRACOWNIKA"] != null)
                {
                    if (e.Row.DataItem != null && e.Row.DataItem is System.Data.DataRowView)
                    {
                        System.Data.DataRowView drv = (System.Data.DataRowView)e.Row.DataItem;

                        object lbWydrukGrid = e.Row.FindControl("lbWydrukGrid");
                        if (lbWydrukGrid != null && lbWydrukGrid is LinkButton)
                        {
                            ((LinkButton)lbWydrukGrid).Visible = drv["STATUS"].ToString() != "ANU";
                        }
                    }
                }
            }
        }//gvListy_RowDataBound()

        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Sort commands and empty command names are left to the grid; any other command needs
            // a row number in CommandArgument.
            if (!string.IsNullOrWhiteSpace(e.CommandName) && e.CommandName != "Sort")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza ze skierowniem.");
                }
                else
                {
                    int index = -1;
                    try
                    {
                        // CommandArgument is treated as the row's position across all pages, so
                        // the current page offset is subtracted to index DataKeys, which covers
                        // only the visible page. Example: argument 23 with PageIndex 2 and
                        // PageSize 10 gives 23 - 20 = 3. A non-numeric argument lands in the catch
                        // and ends the command.
                        index = Convert.ToInt32(e.CommandArgument);
                        index = index - (gvListy.PageIndex * gvListy.PageSize);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza ze skierowniem: " + ex.Message.ToString());
                        return;
                    }

                    try
                    {
                        // Only WYDRUK is acted on; other non-Sort commands pass through with no
                        // effect.
                        if (e.CommandName == "WYDRUK")
                        {
                            // ID_STANOWISKA is checked before anything is built. DBNull fails the
                            // is-test, so a row without it gives a readable message instead of a
                            // cast exception.
                            if (gvListy.DataKeys[index].Values["ID_STANOWISKA"] == null || !(gvListy.DataKeys[index].Values["ID_STANOWISKA"] is Guid))
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Brak stanowiska, wydruk skierowania niemożliwy.");
                                return;
                            }

                            brineBex.BadanieSkierowanieParametry blp = new brineBex.BadanieSkierowanieParametry();
                            // ID_SKIEROWANIA, ID_MPZ, ID_TYPU and DATA_SKIEROWANIA are cast
                            // directly. A null or DBNull in any of them throws, and the catch
                            // below reports it in lblError. Every name read here must be one of
                            // the grid's data keys.
                            blp.IdSkierowania = (Guid)gvListy.DataKeys[index].Values["ID_SKIEROWANIA"];

                            // ID_PRACOWNIKA and ID_ZRODLA are optional: any value that is not a
                            // Guid, DBNull included, becomes null on the parameters.
                            if (gvListy.DataKeys[index].Values["ID_PRACOWNIKA"] != null && gvListy.DataKeys[index].Values["ID_PRACOWNIKA"] is Guid)
                            {
                                blp.IdPracownika = (Guid)gvListy.DataKeys[index].Values["ID_PRACOWNIKA"];
                            }
                            else { blp.IdPracownika = null; }

                            blp.IdStanowiska = (Guid)gvListy.DataKeys[index].Values["ID_STANOWISKA"];
                            blp.IdMpz = (Guid)gvListy.DataKeys[index].Values["ID_MPZ"];

                            if (gvListy.DataKeys[index].Values["ID_ZRODLA"] != null && gvListy.DataKeys[index].Values["ID_ZRODLA"] is Guid)
                            {
                                blp.IdZrodla = (Guid)gvListy.DataKeys[index].Values["ID_ZRODLA"];
                            }
                            else { blp.IdZrodla = null; }

                            blp.IdTypu = (Guid)gvListy.DataKeys[index].Values["ID_TYPU"];
                            blp.DataSkierowania = (DateTime)gvListy.DataKeys[index].Values["DATA_SKIEROWANIA"];
                            // ToString turns a DBNull into an empty string. A name missing from
                            // the data keys yields null, so ToString throws and the catch below
                            // reports it.
                            blp.Zrodlo = gvListy.DataKeys[index].Values["ZRODLO"].ToString();

                            blp.Nazwisko = gvListy.DataKeys[index].Values["NAZWISKO"].ToString();
                            blp.Imie = gvListy.DataKeys[index].Values["IMIE"].ToString();
                            blp.OznaczJakoWydrukowane = false;
                            blp.ZapiszJakNieMa = false;
                            // The row's current STATUS decides whether ZmienStatus runs an INSERT
                            // before the WYDRUK operation. The grid is then rebound so the changed
                            // status appears.
                            ZmienStatus("WYDRUK", blp, gvListy.DataKeys[index].Values["STATUS"].ToString());
                            gvListy.DataBind();
                            // Hands the parameters to the PDF page through the session; that page
                            // prints from this key and then clears it.
                            Session["SKIEROWANIA_BADANIA_DRUKUJ_ROW"] = blp;
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd przypisywania parametrów (blp): " + ex.Message.ToString());
                    }
                }
            }
        }//gvListy_RowCommand()

        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
        }//sdsListy_Selecting()

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Setting ExceptionHandled stops SqlDataSource from rethrowing, so a failed select
            // shows the message and an empty grid instead of an error page.
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy skierowań na badania: " + e.Exception.ToString());
                e.ExceptionHandled = true;
            }
            else
            {
                // For a select, AffectedRows is the number of rows returned; 42 rows display as "
                // ( 42 )" next to the list.
                divLiczbaWierszy.Style["display"] = "block";
                lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
            }
        }//sdsListy_Selected()
        #endregion


        /// <summary>
        /// Restores the last name, first name, unit and status filters from the session keys that
        /// ZapiszFiltry writes. The dates are not read back; they are always reset to a fixed
        /// window starting at the current month.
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

            DateTime dtOd;
            DateTime dtDo;

            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    // A DropDownList throws when more than one item is marked selected, so the
                    // list is cleared before the matching item is chosen. If no value matches, the
                    // existing selection stays.
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }

            // dtOd is day 1 of the current month. Adding two months and stepping back one day
            // gives the last day of the next month, so a window that starts on the 1st of January
            // ends on the 28th or 29th of February.
            dtOd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            tbDataOd.Text = dtOd.ToString("yyyy-MM-dd");

            dtDo = dtOd.AddMonths(2).AddDays(-1);
            tbDataDo.Text = dtDo.ToString("yyyy-MM-dd");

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


        }//UstawFiltry()

        /// <summary>
        /// Clears the Selected flag of every item so that selecting a single item afterwards leaves
        /// exactly one selected.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }//UnselectDdl()

        /// <summary>
        /// For each filter, the session key ends up present exactly when the control holds a
        /// non-empty value. An existing key is overwritten or removed, and a missing key is added
        /// only for a non-empty value. Dates are stored as the raw text-box strings.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "")
                {
                    Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                }
                else { Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO"); }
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
                else { Session.Remove("PRACOWNICY_WYBIERZ_IMIE"); }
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
                else { Session.Remove("PRACOWNICY_WYBIERZ_DATA_OD"); }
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
                else { Session.Remove("PRACOWNICY_WYBIERZ_DATA_DO"); }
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
                else { Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA"); }
            }
            else
            {
                if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != null)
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
                else { Session.Remove("PRACOWNICY_WYBIERZ_STATUS"); }
            }
            else
            {
                if (ddlStatus.SelectedValue != "" && ddlStatus.SelectedValue != null)
                {
                    Session.Add("PRACOWNICY_WYBIERZ_STATUS", ddlStatus.SelectedValue.ToString());
                }
            }

        }//ZapiszFiltry()


        /// <summary>
        /// Fills ddlJednostka from DataMod.Data.Mpz, with NAZWA as text and ID_MPZ as value.
        /// ID_FIRMY is unboxed straight to Guid, so a missing session value throws here. When Mpz
        /// returns false, strValid is shown and the list stays unbound.
        /// </summary>
        private void OdswiezMPZ()
        {
            string strValid = "";
            SortedList parametry = new SortedList();
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;

            System.Data.DataTable dt = new System.Data.DataTable();

            if (!DataMod.Data.Mpz(parametry, dt, ref strValid))
            {
                lblError.Text = Wspolne.FormatJQueryError(strValid);
                return;
            }

            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }//OdswiezMPZ()

        /// <summary>
        /// Runs BADANIA_SKIEROWANIA_BATCH with the values from blp. When the row's status is
        /// DO_WYDR, the same command runs twice: first with operation INSERT, then with operacja.
        /// Otherwise it runs once with operacja. Returns false after writing lblError on the first
        /// call that reports text in strValid, and true otherwise.
        /// </summary>
        private bool ZmienStatus(string operacja, brineBex.BadanieSkierowanieParametry blp, string status)
        {
            string strValid = "";

            System.Data.SqlClient.SqlCommand selectCommand = new System.Data.SqlClient.SqlCommand();
            selectCommand.CommandText = "dbo.[BADANIA_SKIEROWANIA_BATCH]";
            selectCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // Each call gets a new connection built from the session connection string. The
            // command object is reused for both executions, and only @P_OPERACJA changes between
            // them.
            selectCommand.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            selectCommand.Parameters.Add("@P_ID_SKIEROWANIA", System.Data.SqlDbType.UniqueIdentifier, 16);
            selectCommand.Parameters.Add("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16);
            selectCommand.Parameters.Add("@P_ID_ZRODLA", System.Data.SqlDbType.UniqueIdentifier, 16);
            selectCommand.Parameters.Add("@P_ID_TYPU", System.Data.SqlDbType.UniqueIdentifier, 16);
            selectCommand.Parameters.Add("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16);
            selectCommand.Parameters.Add("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16);
            selectCommand.Parameters.Add("@P_DATA_SKIEROWANIA", System.Data.SqlDbType.DateTime);
            selectCommand.Parameters.Add("@P_ZRODLO", System.Data.SqlDbType.VarChar, 25);
            selectCommand.Parameters.Add("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 50);
            selectCommand.Parameters.Add("@P_IMIE", System.Data.SqlDbType.VarChar, 50);
            // Six characters hold INSERT and WYDRUK exactly.
            selectCommand.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6);

            selectCommand.Parameters["@P_ID_SKIEROWANIA"].Value = blp.IdSkierowania;
            selectCommand.Parameters["@P_ID_PRACOWNIKA"].Value = blp.IdPracownika;
            selectCommand.Parameters["@P_ID_ZRODLA"].Value = blp.IdZrodla;
            selectCommand.Parameters["@P_ID_TYPU"].Value = blp.IdTypu;
            selectCommand.Parameters["@P_ID_STANOWISKA"].Value = blp.IdStanowiska;
            selectCommand.Parameters["@P_ID_MPZ"].Value = blp.IdMpz;
            selectCommand.Parameters["@P_DATA_SKIEROWANIA"].Value = blp.DataSkierowania;
            selectCommand.Parameters["@P_ZRODLO"].Value = blp.Zrodlo;
            selectCommand.Parameters["@P_NAZWISKO"].Value = blp.Nazwisko;
            selectCommand.Parameters["@P_IMIE"].Value = blp.Imie;

            // If the INSERT step reports an error, the method returns and the second step is not
            // run.
            if (status == "DO_WYDR")
            {
                selectCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
                DataMod.Data.WykonajCommand(selectCommand, ref strValid);
                if (strValid != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zmianu statusu skierowania na badania (INSERT):<br />" + strValid);
                    return false;
                }
            }

            selectCommand.Parameters["@P_OPERACJA"].Value = operacja;
            DataMod.Data.WykonajCommand(selectCommand, ref strValid);
            if (strValid != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zmianu statusu skierowania na badania (WYDRUK):<br />" + strValid);
                return false;
            }
            return true;
        }//ZmienStatus()

        /// <summary>
        /// Rebinding makes sdsListy run its select again with the current control values.
        /// </summary>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvListy.DataBind();
        }
    }//BadaniaSkierowaniaLista()
}//GardaRia.KOLKaP
