/*
 * Lists trainings in a GridView fed by a SqlDataSource, filtered by name, organisational unit,
 * status and an own-trainings-only checkbox. On the first load it sizes the grid and fills the
 * unit dropdown. It then restores the filters either from redirect parameters or from the session
 * keys that ZapiszFiltry writes and UstawFiltry reads. Per row, the rights columns decide which
 * open, confirm and print buttons are shown. A row command converts the clicked index into a
 * page-relative DataKeys index and calls ZmienStatus, which runs SZKOLENIA_BATCH with an operation
 * code before the grid is rebound. Printing puts the training row into session for either the
 * report viewer page or the PDF page, depending on the ZENDERIO_URL setting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Configuration;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public class SzkoleniaLista : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl body;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblKomunikat;
        protected System.Web.UI.WebControls.Label lblNaglowek;
        protected System.Web.UI.WebControls.Label lblNazwisko;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.Label lblImie;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected System.Web.UI.WebControls.DropDownList ddlStatus;
        protected System.Web.UI.WebControls.CheckBox cbTylkoWlasne;
        protected System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLiczbaWierszy;
        protected System.Web.UI.WebControls.Label lblLiczbaWierszy;
        protected System.Web.UI.WebControls.GridView gvListy;
        protected System.Web.UI.WebControls.SqlDataSource sdsListy;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Panel;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string only the no-session message is written, and the data
            // source stays unconfigured.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }
            // Set on every request, postbacks included, so any later binding of the grid uses the
            // session database.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                // Grid sizing, unit list and filter restore happen only on the first load. On
                // postbacks the controls keep their state through view state.
                Wspolne.PageSize(ref gvListy);
                OdswiezMPZ();

                // With redirect parameters present, only the status dropdown is taken from them
                // and the session filters are skipped. A null or blank status leaves the default
                // selection.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)       // przekierowanie z menu podane jako parametry
                {
                    Class.ParametryPrzekierowania par = (Class.ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (par.Status != null && par.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = par.Status;
                    }
                }
                else                                                    // przekierowanie z menu standardowe  
                {
                    // UstawFiltry runs after OdswiezMPZ because matching a stored unit needs the
                    // dropdown items to exist already.
                    UstawFiltry();
                }
            }

            // Added on every request. It shows a jQuery blockUI "please wait" overlay while the
            // refresh postback runs.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        /// <summary>
        /// Restores the filters from session. Text boxes take the stored strings directly.
        /// Dropdowns select the item whose value equals the stored one, and if nothing matches the
        /// current selection stays.
        /// </summary>
        private void UstawFiltry()
        {

            // personalia
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();

            // MPZ
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    // On a match, all items are deselected first, because a DropDownList with two
                    // selected items fails when rendered. The loop does not stop, so with
                    // duplicate values the last match stays selected.
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }

            // kategorie statusow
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
        /// Clears the Selected flag on every item, so exactly one item can be selected afterwards.
        /// </summary>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }

        /// <summary>
        /// Mirrors UstawFiltry by writing each filter to its session key. A non-empty value adds or
        /// overwrites the key, and an empty value removes an existing key. For example, clearing
        /// tbNazwisko removes PRACOWNICY_WYBIERZ_NAZWISKO, so the next first load leaves the box
        /// empty.
        /// </summary>
        private void ZapiszFiltry()
        {
            // personalia
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "")
                    Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
            }
            else
            {
                if (tbNazwisko.Text != "")
                    Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
            }
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                if (tbImie.Text != "")
                    Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
            }
            else
            {
                if (tbImie.Text != "")
                    Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);
            }

            // MPZ
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "")
                    Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
            }
            else
            {
                if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
                    Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
            }

            // kategorie status
            if (Session["PRACOWNICY_WYBIERZ_STATUS"] != null)
            {
                if (ddlStatus.SelectedValue != null && ddlStatus.SelectedValue != "")
                    Session["PRACOWNICY_WYBIERZ_STATUS"] = ddlStatus.SelectedValue.ToString();
                else
                    Session.Remove("PRACOWNICY_WYBIERZ_STATUS");
            }
            else
            {
                if (ddlStatus.SelectedValue != "" && ddlStatus.SelectedValue != "")
                    Session.Add("PRACOWNICY_WYBIERZ_STATUS", ddlStatus.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Loads units through DataMod.Data.Mpz for the session firm, with P_WSZYSTKIE set to 1.
        /// NAZWA is shown and ID_MPZ is the value. On failure the error label is set and the
        /// dropdown is not bound.
        /// </summary>
        private void OdswiezMPZ()
        {
            string strEr = "";

            System.Collections.SortedList parametry = new System.Collections.SortedList();
            // Session ID_FIRMY must hold a boxed Guid for this cast.
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;
            DataTable dt = new DataTable();
            if (!DataMod.Data.Mpz(parametry,dt, ref strEr))
            {
                lblError.Text = Wspolne.FormatJQueryError(strEr);
                return;
            }

            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Only data rows are handled, and only while an employee ID is in session. Each rights
        /// column counts as granted only when its text is exactly T. The controls are looked up by
        /// ID in the row template, and a missing one is skipped.
        /// </summary>
        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow) 
            {
                if (Session["ID_PRACOWNIKA"] != null
                    && e.Row.DataItem != null && e.Row.DataItem is DataRowView)
                {
                    DataRowView drv = (DataRowView)e.Row.DataItem;
                    string link = drv["URL"].ToString();
                    string status = drv["STATUS"].ToString();
                    bool prawoOtworz = drv["PRAWO_SZKOLENIE"].ToString() == "T";
                    bool prawoPotwierdz = drv["PRAWO_POTWIERDZENIE"].ToString() == "T";
                    bool prawoWydruk = drv["PRAWO_WYDRUK"].ToString() == "T";
                   
                    // otwórz link
                    object lb = e.Row.FindControl("lbOtworzGrid");
                    if (lb != null && lb is LinkButton)
                    {
                        // The script opens the row URL in a new window but does not cancel the
                        // click, so the button's postback still follows. Without the right, the
                        // button is hidden.
                        if (prawoOtworz)
                            ((LinkButton)lb).Attributes.Add("OnClick", "javascript: window.open('" + link + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=700,height=600,left=0,top=0');; ");
                        ((LinkButton)lb).Visible = prawoOtworz;
                        ((LinkButton)lb).Text = drv["NAZWA_SZKOLENIA"].ToString();
                    }
                    // jeżeli nie mamy takiego prawa to daj label z samą nazwą
                    if (!prawoOtworz)
                    {
                        // Without the open right, the training name goes to the plain label
                        // instead of the hidden button.
                        object lbl = e.Row.FindControl("lblSzkolenie");
                        if (lbl != null && lbl is Label)
                        {
                            ((Label)lbl).Text = drv["NAZWA_SZKOLENIA"].ToString();
                        }
                    }

                    // potwierdź odbycie szkolenia
                    object lbPotwierdz = e.Row.FindControl("lbPotwierdzGrid");
                    // The confirm result is returned, so cancelling the dialog stops the postback.
                    if (lbPotwierdz != null && lbPotwierdz is LinkButton)
                    {
                        ((LinkButton)lbPotwierdz).Attributes.Add("OnClick", "javascript: return confirm(\"Potwierdzam odbycie szkolenia.\"); ");
                        ((LinkButton)lbPotwierdz).Visible = prawoPotwierdz;
                    }

                    // drukuj oświadczenie
                    object lbDrukuj = e.Row.FindControl("lbWydrukGrid");
                    if (lbDrukuj != null && lbDrukuj is LinkButton)
                    {
                        ((LinkButton)lbDrukuj).Visible = prawoWydruk;
                    }
                    
                }
            }
        }
        /// <summary>
        /// Handles any non-blank command name. CommandArgument must hold a row number, and unknown
        /// command names fall through without effect.
        /// </summary>
        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            if (!String.IsNullOrWhiteSpace(e.CommandName))
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza ze szkoleniem.");
                    return;
                }
                int wiersz = -1;
                try
                {         
                    wiersz = Convert.ToInt32(e.CommandArgument);
                    // The argument is treated as an index across all pages, while DataKeys holds
                    // only the current page. For example, argument 23 with PageSize 10 on
                    // PageIndex 2 gives 23 - 20 = 3.
                    wiersz -= gvListy.PageIndex * gvListy.PageSize;
                }
                catch (Exception exc)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza ze szkoleniem: " + exc.Message.ToString());
                    return;
                }

                try
                {
                    // OTWORZ and POTWIERDZ differ only in the operation code, RO or SZK. The grid
                    // is rebound only when ZmienStatus reports success. The contract ID stays an
                    // object because it may be DBNull.
                    if (e.CommandName == "OTWORZ")
                    {
                        if (ZmienStatus("RO"
                            , (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA"]
                            , (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA_SLOWNIK"]
                            , (Guid)gvListy.DataKeys[wiersz].Values["ID_PRACOWNIKA"]
                            , gvListy.DataKeys[wiersz].Values["ID_UMOWY_SZKOLENIA"]))
                            gvListy.DataBind();
                    }
                    else if (e.CommandName == "POTWIERDZ")
                    {
                        if (ZmienStatus("SZK"
                           , (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA"]
                           , (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA_SLOWNIK"]
                           , (Guid)gvListy.DataKeys[wiersz].Values["ID_PRACOWNIKA"]
                           , gvListy.DataKeys[wiersz].Values["ID_UMOWY_SZKOLENIA"]))
                            gvListy.DataBind();
                    }
                    else if (e.CommandName == "WYDRUK")
                    {  
                        // stwórz obiekt szkolenia do wydruku
                        Guid idSzkolenia = (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA"];
                        // The as cast yields null for DBNull or any non-DateTime value, so a
                        // missing statement date passes as null.
                        DateTime? dataOswiadczenia = gvListy.DataKeys[wiersz].Values["DATA_OSWIADCZENIA"] as DateTime?;
                        // A DBNull BHP value becomes an empty string here, which later reports
                        // treat as non-BHP.
                        Class.Szkolenia.SzkoleniaRow row = new Class.Szkolenia.SzkoleniaRow(idSzkolenia, dataOswiadczenia, gvListy.DataKeys[wiersz].Values["BHP"].ToString());

                        // Stored before the status change so the viewer page finds it when it
                        // opens.
                        Session["SZKOLENIA_ROW"] = row;

                        // zmień status
                        ZmienStatus("WYD"
                                , (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA"]
                                , (Guid)gvListy.DataKeys[wiersz].Values["ID_SZKOLENIA_SLOWNIK"]
                                , (Guid)gvListy.DataKeys[wiersz].Values["ID_PRACOWNIKA"]
                                , gvListy.DataKeys[wiersz].Values["ID_UMOWY_SZKOLENIA"]);
                        // The WYD status result is not checked here. The grid is rebound and
                        // printing proceeds even when ZmienStatus has set an error.
                        gvListy.DataBind();

                        // Without the ZENDERIO_URL setting the report is opened in a viewer window on
                        // page load; with it the row is passed on for the PDF page instead.
                        if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                        {
                            // Defines OtworzRaport, which opens the viewer page that reads
                            // SZKOLENIA_ROW. The body onLoad attribute calls it once the postback
                            // response has loaded.
                            string Script = "<script language=JavaScript> function OtworzRaport() { window.open('SzkoleniaOswiadczenieWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0'); }</script>";
                            Type cstype = this.GetType();
                            // The fixed key keeps the script from being registered twice in one
                            // response.
                            if (!ClientScript.IsStartupScriptRegistered("OtworzRaport"))
                            {
                                ClientScript.RegisterStartupScript(cstype, "OtworzRaport", Script);
                            }
                            body.Attributes.Add("onLoad", "OtworzRaport();");
                        }
                        else
                        {
                            // The row is copied under the key the PDF page reads. This handler
                            // opens no window in this case.
                            Session["SZKOLENIA_DRUKUJ_ROW"] = Session["SZKOLENIA_ROW"];
                        }       
                    }
                }
                catch (Exception exc)
                {
                    // Failed casts of DataKeys values, an out-of-range index and any other
                    // exception from the branches above all end up in the error label.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wykonania zmiany statusu: " + exc.Message.ToString());
                }
            }
        }

        private bool ZmienStatus(string status, Guid idSzkolenia, Guid idSzkoleniaSlownik, Guid idPracownika, object idUmowy)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.SZKOLENIA_BATCH";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_SZKOLENIA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_SZKOLENIA_SLOWNIK", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);

            cmd.Parameters["@P_ID_SZKOLENIA"].Value = idSzkolenia;
            cmd.Parameters["@P_ID_SZKOLENIA_SLOWNIK"].Value = idSzkoleniaSlownik;
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            // Only a Guid is sent. Null, DBNull or any other type is sent as DBNull.
            cmd.Parameters["@P_ID_UMOWY"].Value = (idUmowy != null && idUmowy is Guid ? idUmowy : DBNull.Value);
            cmd.Parameters["@P_OPERACJA"].Value = status;

            string strEr = "";
            DataMod.Data.WykonajCommand(cmd, ref strEr);
            if (strEr != "")
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas zmianu statusu szkolenia:<br />" + strEr);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs before each grid select. The employee filter is applied only when the checkbox is
        /// ticked and an employee ID is in session, and otherwise DBNull is sent.
        /// </summary>
        protected void sdsListy_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            if (cbTylkoWlasne.Checked && Session["ID_PRACOWNIKA"] != null)
            {
                e.Command.Parameters["@P_ID_PRACOWNIKA"].Value = Session["ID_PRACOWNIKA"];
            }
            else
            {
                e.Command.Parameters["@P_ID_PRACOWNIKA"].Value = DBNull.Value;
            }
        }

        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // Marking the exception handled lets the page render with the error label instead of
            // failing, and the row count stays hidden.
            if (e.Exception != null)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy szkoleń: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            // AffectedRows is the number of rows the select returned, shown for example as " ( 12
            // )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding fires sdsListy_Selecting again, so the current checkbox state takes
            // effect.
            gvListy.DataBind();
        }
   }
}
