/*
 * Shows and drives one request, keyed by ID_ZMIANY for an MPZ, that lists positions and, for each
 * position, the applications ticked for it. Page_Load reads AKCJA on first render and takes the
 * request row from the query string or session. It loads the application tables into a typed
 * dataset and binds a positions grid whose nested grids are filled row by row in RowDataBound.
 * UstawPrzyciski then uses the row's function flags and STATUS to decide which buttons show and
 * whether the grid is locked. Every save or workflow step calls one stored procedure with an
 * operation code, and the ZSP_ session keys carry state between this page, the list page and the
 * position picker.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Page code-behind; the protected fields are the page's server controls, and the private
    /// fields hold data that lives only for one request.
    /// </summary>
    public class AdmZmianaStanowiskPrzelozonychSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset created anew in every Page_Load. Its application tables must be filled
        /// before the positions grid binds, because RowDataBound reads them through
        /// PobierzAplikacje and PobierzStareAplikacje for each nested grid.
        /// </summary>
        DsZmianaStanowiskPrzelozonych dsZmianaStanowiskPrzelozonych;
        /// <summary>
        /// Visit counter for the recursive UstawDoPrzegladajGrid walk. UstawDoPrzegladaj resets it
        /// to zero before each walk, and at 100 the walk stops with an error message.
        /// </summary>
        private int licznik;
        protected HtmlForm form1;
        protected Button btnDoAkceptacjiKJ;
        protected Button btnDoAkceptacjiPZZA;
        protected Button btnDoAkceptacjiZA;
        protected Button btnAkceptujZA;
        protected Button btnAnulowana;
        protected Button btnPowrot;
        protected Button btnZapisz;
        protected Label lblError;
        protected Label lblKomunikat;
        protected Label lblJednostka;
        protected Label lblStatus;
        protected Label lblAdresaciZA;
        protected Label lblAdresaciPZ;
        protected CheckBoxList cblZarz;
        protected CheckBoxList cblPZ;
        protected Button btnDodajStanowisko;
        protected GridView gvZmianaStanowiskPrzelozonychStanowiska;

        /// <summary>
        /// All the loading and button setup below runs only on the first render. Postbacks rely on
        /// control state kept from that render and on the click handlers, so nothing here re-reads
        /// session data after a click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            dsZmianaStanowiskPrzelozonych = new DsZmianaStanowiskPrzelozonych();
            // With no connection string no query can run, so the page writes the no-session text
            // and stops before touching any control.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // AKCJA is null when the query string has none. Null is not equal to "", so the switch
            // still runs, matches no case and changes nothing in session.
            string akcja = Request["AKCJA"] as string;
            if (!IsPostBack)
            {
                if (akcja != "")
                {
                    switch (akcja)
                    {
                        case "DODAJ":
                            Guid idMPZ;
                            // The Guid constructor throws on a missing or badly formatted ID_MPZ.
                            // The catch shows the message and returns, so nothing is put in
                            // session for a bad request.
                            try
                            {
                                idMPZ = new Guid(Request["ID_MPZ"] as string);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatError("Błędne idMPZ: " + ex.Message);
                                return;
                            }
                            // A new request gets a fresh ID_ZMIANY here. It is copied into the
                            // row, and Zapisz later sends it with INSERT, so all later steps on
                            // this request use the same key.
                            this.ViewState["ID_ZMIANY"] = Guid.NewGuid();
                            this.ViewState["ID_MPZ"] = idMPZ;
                            ZmianaStanowiskPrzelozonychRow wr = new ZmianaStanowiskPrzelozonychRow();
                            wr.ID_ZMIANY = (Guid)this.ViewState["ID_ZMIANY"];
                            wr.ID_MPZ = (Guid)this.ViewState["ID_MPZ"];
                            // NAZWA is optional. When it is absent, JEDNOSTKA keeps the row type's
                            // own initial value.
                            if (Request["NAZWA"] != null)
                            {
                                wr.JEDNOSTKA = Request["NAZWA"] as string;
                            }
                            // New requests start in status WPR. UstawPrzyciski treats WPR as the
                            // editable state in which saving and the first send buttons can
                            // appear.
                            wr.STATUS = "WPR";
                            wr.STATUS_NAZWA = "Wprowadzanie";
                            lblJednostka.Text = wr.JEDNOSTKA.Trim();
                            lblStatus.Text = wr.STATUS_NAZWA;
                            // The function flags are set on the row before it is stored in
                            // session, so UstawPrzyciski, later in this same load, already sees
                            // PAK, KJ, PZ and ZA for the chosen MPZ.
                            UstawPrawaDodaj(wr);
                            // ZSP_ROW is the shared request state for the whole page. Every
                            // Odswiez, save and send method reads it and reports an error instead
                            // of continuing when it is null.
                            Session["ZSP_ROW"] = wr;
                            btnZapisz.Text = "Zapisz";
                            // The client confirm returns false when the user declines, which
                            // cancels the postback, so btnZapisz_Click never runs.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["ZSP_AKCJA"] = akcja;
                            break;
                        case "EDYTUJ":
                            // EDYTUJ, USUN and PRZEGLADAJ expect ZSP_ROW to be in session already.
                            // They only show its fields, set the save button text and record the
                            // action for Zapisz and UstawPrzyciski.
                            if (Session["ZSP_ROW"] == null)
                            {
                                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW");
                                return;
                            }
                            ZmianaStanowiskPrzelozonychRow wniosek = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                            lblJednostka.Text = wniosek.JEDNOSTKA;
                            lblStatus.Text = wniosek.STATUS_NAZWA;
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["ZSP_AKCJA"] = akcja;
                            break;

                        // ODSWIEZ rebuilds the grid from the ZSP_ snapshots plus the position
                        // passed in the query string, not from the database. It does not overwrite
                        // ZSP_AKCJA, so the action chosen before leaving for the picker still
                        // decides the save operation.
                        case "ODSWIEZ":

                            PrzepiszZSesji();
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");

                            break;

                        case "USUN":
                            if (Session["ZSP_ROW"] == null)
                            {
                                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW");
                                return;
                            }
                            ZmianaStanowiskPrzelozonychRow wniosekUsuwany = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                            lblJednostka.Text = wniosekUsuwany.JEDNOSTKA;
                            lblStatus.Text = wniosekUsuwany.STATUS_NAZWA;
                            // For USUN the save button becomes the delete button. Zapisz maps USUN
                            // to DELETE, and btnZapisz_Click then returns to the list.
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            Session["ZSP_AKCJA"] = akcja;
                            break;
                        case "PRZEGLADAJ":
                            if (Session["ZSP_ROW"] == null)
                            {
                                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW");
                                return;
                            }
                            ZmianaStanowiskPrzelozonychRow wniosekPrzegladany = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                            lblJednostka.Text = wniosekPrzegladany.JEDNOSTKA;
                            lblStatus.Text = wniosekPrzegladany.STATUS_NAZWA;
                            btnZapisz.Text = "Usuń";
                            // PRZEGLADAJ hides the save button outright. UstawPrzyciski also locks
                            // the grid for this action.
                            btnZapisz.Visible = false;
                            Session["ZSP_AKCJA"] = akcja;
                            break;
                    }
                }

                // ODSWIEZ is excluded because PrzepiszZSesji has already bound the grid from
                // session. Both application tables are filled before the positions grid binds,
                // because RowDataBound reads them for every nested grid.
                if (!IsPostBack && Request["AKCJA"] != "ODSWIEZ")
                {
                    OdswiezStareAplikacje();
                    OdswiezAplikacje();
                    // A new request has no saved positions, so the grid shows the MPZ's current
                    // positions. Every other action reads the positions stored under ID_ZMIANY.
                    if (Request["AKCJA"] == "DODAJ")
                    {
                        OdswiezStare();
                    }
                    else
                    {
                        OdswiezStanowiska();
                    }
                }
                // Button setup runs after binding because UstawDoPrzegladaj walks the rows that
                // are already in the grid. When ZSP_ROW or ZSP_AKCJA is missing, it only sets an
                // error.
                UstawPrzyciski();
                if (!IsPostBack)
                {
                    // Each prompt cancels its postback when declined, so the matching click
                    // handler runs only after the user confirms.
                    btnDoAkceptacjiKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji KJ?');");
                    btnDoAkceptacjiPZZA.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji przedstawiciela zarządu / zarządu?');");
                    btnDoAkceptacjiZA.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji zarządu?');");
                    btnAkceptujZA.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek? Zmiany zostaną wprowadzone do systemu.');");
                    btnAnulowana.Attributes.Add("OnClick", "javascript: return confirm('Anulować wniosek?');");
                }
            }
        }
        /// <summary>
        /// Sets the four function flags on a new row from the current user's functions for its MPZ.
        /// A flag becomes true when at least one returned row has that KOD; an empty or null table
        /// leaves all four false. On a read error it returns before the reset, so the flags keep
        /// the row type's initial values.
        /// </summary>
        private void UstawPrawaDodaj(ZmianaStanowiskPrzelozonychRow wr)
        {
            string errorMsg = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt = DataMod.Data.OdswiezFunkcjeUzytkownikaMpz(wr.ID_MPZ, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji (UstawPrzyciski): " + errorMsg);
                return;
            }
            wr.PAK = false;
            wr.KJ = false;
            wr.PZ = false;
            wr.ZA = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow[] rows = dt.Select("KOD = 'PAK'");
                if (rows != null && rows.Length > 0)
                {
                    wr.PAK = true;
                }
                rows = dt.Select("KOD = 'KJ'");
                if (rows != null && rows.Length > 0)
                {
                    wr.KJ = true;
                }
                rows = dt.Select("KOD = 'PZ'");
                if (rows != null && rows.Length > 0)
                {
                    wr.PZ = true;
                }
                rows = dt.Select("KOD = 'ZA'");
                if (rows != null && rows.Length > 0)
                {
                    wr.ZA = true;
                }
            }
        }

        /// <summary>
        /// Binds the grid to the MPZ's current positions and is used only for a new request.
        /// ID_STANOWISKA is added as a Guid column before the fill, because it is the grid's data
        /// key that the nested lookups and ZapiszDoSesji parse.
        /// </summary>
        private void OdswiezStare()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - OdswiezStare()");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            // The command owns a new SqlConnection built from the session connection string.
            // DataMod.Data.GetTable runs it and reports failure through errorMsg instead of
            // throwing.
            SqlCommand cmdSql = new SqlCommand { CommandText = "dbo.MPZ_STANOWISKA_PRZELOZONYCH_LIST", CommandType = CommandType.StoredProcedure, Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()), Parameters = { { "@P_ID_MPZ", SqlDbType.UniqueIdentifier } } };
            cmdSql.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ;
            DataTable dt = new DataTable();
            DataColumn col = new DataColumn("ID_STANOWISKA", typeof(Guid));
            dt.Columns.Add(col);
            string errorMsg = "";
            DataMod.Data.GetTable(cmdSql, dt, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odświeżania bieżących stanowisk: " + errorMsg);
                return;
            }
            gvZmianaStanowiskPrzelozonychStanowiska.DataSource = dt;
            gvZmianaStanowiskPrzelozonychStanowiska.DataBind();
        }

        /// <summary>
        /// Fills the dataset table of applications that the MPZ's positions hold now, for the
        /// company in session. It binds nothing itself; PobierzStareAplikacje later filters this
        /// table per position during RowDataBound.
        /// </summary>
        private void OdswiezStareAplikacje()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - OdswiezStareAplikacje()");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            SqlCommand cmdSql = new SqlCommand { CommandText = "dbo.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST", CommandType = CommandType.StoredProcedure, Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()), Parameters = { { "@P_ID_MPZ", SqlDbType.UniqueIdentifier }, { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier } } };
            cmdSql.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ;
            cmdSql.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string errorMsg = "";
            DataMod.Data.GetTable(cmdSql, dsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odświeżania bieżących aplikacji: " + errorMsg);
                return;
            }
        }

        /// <summary>
        /// Like OdswiezStare, but the procedure also receives the request's ID_ZMIANY, so the grid
        /// shows the positions saved with an existing request.
        /// </summary>
        private void OdswiezStanowiska()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - OdswiezStare()");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            SqlCommand cmdSql = new SqlCommand { CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST", CommandType = CommandType.StoredProcedure, Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()), Parameters = { { "@P_ID_ZMIANY", SqlDbType.UniqueIdentifier }, { "@P_ID_MPZ", SqlDbType.UniqueIdentifier } } };
            cmdSql.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            cmdSql.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ;
            DataTable dt = new DataTable();
            DataColumn col = new DataColumn("ID_STANOWISKA", typeof(Guid));
            dt.Columns.Add(col);
            string errorMsg = "";
            DataMod.Data.GetTable(cmdSql, dt, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odświeżania stanowisk: " + errorMsg);
                return;
            }
            gvZmianaStanowiskPrzelozonychStanowiska.DataSource = dt;
            gvZmianaStanowiskPrzelozonychStanowiska.DataBind();
        }

        /// <summary>
        /// Fills the request's own application table, which holds the per-position ticks saved
        /// under ID_ZMIANY. PobierzAplikacje feeds the gvAplikacje nested grids from it.
        /// </summary>
        private void OdswiezAplikacje()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - OdswiezStareAplikacje()");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            SqlCommand cmdSql = new SqlCommand { CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST", CommandType = CommandType.StoredProcedure, Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()), Parameters = { { "@P_ID_ZMIANY", SqlDbType.UniqueIdentifier }, { "@P_ID_MPZ", SqlDbType.UniqueIdentifier }, { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier } } };
            cmdSql.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            cmdSql.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ;
            cmdSql.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string errorMsg = "";
            DataMod.Data.GetTable(cmdSql, dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odświeżania aplikacji: " + errorMsg);
                return;
            }
        }

        /// <summary>
        /// Loads the company's full application list into APLIKACJE_LIST. PrzepiszZSesji uses it to
        /// give a newly picked position one ticked row per application.
        /// </summary>
        private void OdswiezAplikacjeSlownik()
        {
            SqlCommand cmdSql = new SqlCommand { CommandText = "dbo.APLIKACJE_LIST", CommandType = CommandType.StoredProcedure, Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()), Parameters = { { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier } } };
            cmdSql.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string errorMsg = "";
            DataMod.Data.GetTable(cmdSql, dsZmianaStanowiskPrzelozonych.APLIKACJE_LIST, ref errorMsg);
            if (errorMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odświeżania aplikacji słownikowych: " + errorMsg);
                return;
            }
        }
        /// <summary>
        /// Fills cblPZ with PZ recipients, shown by EMAIL and valued by ID_UZYTKOWNIKA. If
        /// ZSP_ADRESACI_PZ holds ids, only matching items are ticked. Otherwise an item is ticked
        /// when the procedure marks it WYBRANY "T" and the request was sent to PZ. The list is
        /// cleared first, so repeated calls do not duplicate items.
        /// </summary>
        private void OdswiezMailePZ()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - OdswiezMailePZ");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            string msg = "";
            bool check = true;
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[AK_ZMIANA_STANOWISK_PRZELOZONYCH_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            // When ID_MPZ equals Guid.Empty, the parameter is sent as DBNull.Value instead of the
            // Guid.
            Guid idMPZ = (Guid)wr.ID_MPZ;
            if (idMPZ == Guid.Empty)
            { cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value; }
            else
            { cmd.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ; }
            // check stays true only when DO_PZ_ZA is exactly "PZ". This stops the procedure's
            // WYBRANY preselection from ticking PZ addresses on a request that went to ZA, or that
            // has not been sent yet.
            if (wr.DO_PZ_ZA == null || wr.DO_PZ_ZA != "PZ")
            {
                check = false;
            }
            DataTable dt = new DataTable();
            if (!DataMod.Data.GetTable(cmd, dt, ref msg))
            {
                lblError.Text = Wspolne.FormatError(msg);
                return;
            }
            ArrayList adresaci = new ArrayList();
            if (Session["ZSP_ADRESACI_PZ"] != null)
            {
                adresaci = (ArrayList)Session["ZSP_ADRESACI_PZ"];
            }

            cblPZ.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem li = new ListItem(dt.Rows[i]["EMAIL"].ToString(), dt.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    // Saved session choices take precedence over WYBRANY. For example, if session
                    // holds one id, only the item with that value is ticked, even where WYBRANY is
                    // T. Both sides are upper-cased, so Guid text that differs only in letter case
                    // still matches.
                    if (adresaci.Count > 0)
                    {
                        li.Selected = false;
                        for (int j = 0; j < adresaci.Count; j++)
                        {
                            if (li.Value.ToString().ToUpper() == adresaci[j].ToString().ToUpper())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The & here is the non-short-circuit AND on two bools. The item is ticked
                        // only when WYBRANY is exactly "T" and check is true; for example, "T"
                        // with DO_PZ_ZA "ZA" gives false.
                        li.Selected = dt.Rows[i]["WYBRANY"].ToString() == "T" & check;
                    }
                    cblPZ.Items.Add(li);
                }
            }
        }
        /// <summary>
        /// Same procedure as OdswiezMailePZ, called with function code ZA. It fills cblZarz,
        /// restores ticks from ZSP_ADRESACI_ZA, and allows WYBRANY preselection only when DO_PZ_ZA
        /// is "ZA".
        /// </summary>
        private void OdswiezMaileZarz()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - OdswiezMaileZarz");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            string msg = "";
            bool check = true;
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[AK_ZMIANA_STANOWISK_PRZELOZONYCH_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            Guid idMPZ = (Guid)wr.ID_MPZ;
            if (idMPZ == Guid.Empty)
            { cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value; }
            else
            { cmd.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ; }
            if (wr.DO_PZ_ZA == null || wr.DO_PZ_ZA != "ZA")
            {
                check = false;
            }
            DataTable dt = new DataTable();
            if (!DataMod.Data.GetTable(cmd, dt, ref msg))
            {
                lblError.Text = Wspolne.FormatError(msg);
                return;
            }
            ArrayList adresaci = new ArrayList();
            if (Session["ZSP_ADRESACI_ZA"] != null)
            {
                adresaci = (ArrayList)Session["ZSP_ADRESACI_ZA"];
            }

            cblZarz.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem li = new ListItem(dt.Rows[i]["EMAIL"].ToString(), dt.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    if (adresaci.Count > 0)
                    {
                        li.Selected = false;
                        for (int j = 0; j < adresaci.Count; j++)
                        {
                            if (li.Value.ToString().ToUpper() == adresaci[j].ToString().ToUpper())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        li.Selected = dt.Rows[i]["WYBRANY"].ToString() == "T" & check;
                    }
                    cblZarz.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Before leaving for the position picker, copies what the user sees into session. Each
        /// grid row becomes a position row. Each nested gvAplikacje grid goes to the request table,
        /// and any other nested grid goes to the current-applications table, with its checkbox
        /// states. Ticked recipients are saved too. PrzepiszZSesji reverses this on ODSWIEZ.
        /// </summary>
        private void ZapiszDoSesji()
        {
            DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable dtAplikacje = new DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable();
            DsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable dtAplikacjeOld = new DsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable();
            DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable dtStanowiska = new DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable();

            for (int i = 0; i < gvZmianaStanowiskPrzelozonychStanowiska.Rows.Count; i++)
            {
                // A failing row makes the method return before any session key is written, so
                // earlier snapshots stay in place.
                if (!DodajStanowiskoRow(ref dtStanowiska, gvZmianaStanowiskPrzelozonychStanowiska.Rows[i])) return;
                GridView gvAplikacje, gvAplikacjeOld;
                for (int j = 0; j < gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells.Count; j++)
                {
                    if (gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls != null && gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls.Count > 0)
                    {
                        for (int x = 0; x < gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls.Count; x++)
                        {
                            // Within a cell, only the first nested GridView is read. Its
                            // DodajAplikacje call either breaks out of the control loop or returns
                            // without saving anything.
                            if (gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView != null)
                            {
                                if ((gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView).ID == "gvAplikacje")
                                {
                                    gvAplikacje = gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView;
                                    // The outer grid's key is taken at the row's DataItemIndex,
                                    // and braces are stripped from its text before it is parsed as
                                    // a Guid. That key becomes ID_STANOWISKA on every application
                                    // row of the nested grid.
                                    if (DodajAplikacjeRow(ref dtAplikacje, gvAplikacje, new Guid(gvZmianaStanowiskPrzelozonychStanowiska.DataKeys[gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""))))
                                    { break; }
                                    else { return; }
                                }
                                else
                                {
                                    gvAplikacjeOld = gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView;
                                    if (DodajAplikacjeStareRow(ref dtAplikacjeOld, gvAplikacjeOld, new Guid(gvZmianaStanowiskPrzelozonychStanowiska.DataKeys[gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""))))
                                    { break; }
                                    else { return; }
                                }
                            }
                        }
                    }
                }
            }
            DataSet ds = new DataSet("Ds");
            ds.Tables.Add(dtAplikacje);
            // The tables themselves are stored in session, and PrzepiszZSesji later imports their
            // rows one by one into the fresh dataset.
            Session["ZSP_APLIKACJE"] = dtAplikacje;
            Session["ZSP_APLIKACJE_OLD"] = dtAplikacjeOld;
            Session["ZSP_STANOWISKA"] = (DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable)dtStanowiska;
            // Only ticked values, which are user id strings, are kept. An empty list is stored
            // when nothing is ticked, and OdswiezMailePZ and OdswiezMaileZarz then fall back to
            // WYBRANY preselection because its Count is 0.
            ArrayList dtAdresaciZa = new ArrayList();
            if (cblZarz != null && cblZarz.Items != null && cblZarz.Items.Count > 0)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                    {
                        dtAdresaciZa.Add(cblZarz.Items[i].Value);
                    }
                }
            }
            Session["ZSP_ADRESACI_ZA"] = dtAdresaciZa;

            ArrayList dtAdresaciPZ = new ArrayList();
            if (cblPZ != null && cblPZ.Items != null && cblPZ.Items.Count > 0)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                    {
                        dtAdresaciPZ.Add(cblPZ.Items[i].Value);
                    }
                }
            }
            Session["ZSP_ADRESACI_PZ"] = dtAdresaciPZ;
        }

        /// <summary>
        /// Builds one position row from a grid row: the key gives ID_STANOWISKA, cell 0 gives
        /// KOD_STANOWISKA and cell 1 gives NAZWA_STANOWISKA. Any exception is shown in full and
        /// turned into false, which makes the caller stop.
        /// </summary>
        private bool DodajStanowiskoRow(ref DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable dt, GridViewRow gvr)
        {
            try
            {
                DataRow dr = dt.NewRow();
                dr["ID_STANOWISKA"] = new Guid(gvZmianaStanowiskPrzelozonychStanowiska.DataKeys[gvr.DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""));
                // A bound cell with no value renders as "&nbsp;", so that text is skipped and the
                // column is left null rather than storing the entity.
                if (gvr.Cells[1].Text != "&nbsp;")
                {
                    dr["NAZWA_STANOWISKA"] = gvr.Cells[1].Text;
                }
                if (gvr.Cells[0].Text != "&nbsp;")
                {
                    dr["KOD_STANOWISKA"] = gvr.Cells[0].Text;
                }
                dt.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytywania stanowisk (DodajStanowiskoRow): " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a gvAplikacje nested grid into the request application table. For each grid row,
        /// the first CheckBox found in a cell adds a row with the position id, ID_APLIKACJI and
        /// NAZWA from the two data keys set in RowDataBound, and WYBRANA set to the checkbox state.
        /// Unticked items are kept too, so the ticks can be restored exactly.
        /// </summary>
        private bool DodajAplikacjeRow(ref DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable dt, GridView gv, Guid idStanowiska)
        {
            try
            {
                for (int i = 0; i < gv.Rows.Count; i++)
                {

                    for (int j = 0; j < gv.Rows[i].Cells.Count; j++)
                    {
                        if (gv.Rows[i].Cells[j].Controls != null && gv.Rows[i].Cells[j].Controls.Count > 0)
                        {
                            for (int x = 0; x < gv.Rows[i].Cells[j].Controls.Count; x++)
                            {
                                if (gv.Rows[i].Cells[j].Controls[x] as CheckBox != null)
                                {
                                    CheckBox chk = gv.Rows[i].Cells[j].Controls[x] as CheckBox;
                                    DataRow dr = dt.NewRow();
                                    dr["ID_STANOWISKA"] = idStanowiska;
                                    dr["ID_APLIKACJI"] = new Guid(gv.DataKeys[gv.Rows[i].DataItemIndex].Values[0].ToString().Replace("}", "").Replace("{", ""));
                                    dr["NAZWA"] = gv.DataKeys[gv.Rows[i].DataItemIndex].Values[1].ToString();
                                    dr["WYBRANA"] = chk.Checked;
                                    dt.Rows.Add(dr);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytywania aplikacji (DodajAplikacje): " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same logic as DodajAplikacjeRow, writing into the current-applications table for nested
        /// grids other than gvAplikacje.
        /// </summary>
        private bool DodajAplikacjeStareRow(ref DsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable dt, GridView gv, Guid idStanowiska)
        {
            try
            {
                for (int i = 0; i < gv.Rows.Count; i++)
                {

                    for (int j = 0; j < gv.Rows[i].Cells.Count; j++)
                    {
                        if (gv.Rows[i].Cells[j].Controls != null && gv.Rows[i].Cells[j].Controls.Count > 0)
                        {
                            for (int x = 0; x < gv.Rows[i].Cells[j].Controls.Count; x++)
                            {
                                if (gv.Rows[i].Cells[j].Controls[x] as CheckBox != null)
                                {
                                    CheckBox chk = gv.Rows[i].Cells[j].Controls[x] as CheckBox;
                                    DataRow dr = dt.NewRow();
                                    dr["ID_STANOWISKA"] = idStanowiska;
                                    dr["ID_APLIKACJI"] = new Guid(gv.DataKeys[gv.Rows[i].DataItemIndex].Values[0].ToString().Replace("}", "").Replace("{", ""));
                                    dr["NAZWA"] = gv.DataKeys[gv.Rows[i].DataItemIndex].Values[1].ToString();
                                    dr["WYBRANA"] = chk.Checked;
                                    dt.Rows.Add(dr);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytywania aplikacji (DodajAplikacje): " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Restores the grid after a return from the position picker. It imports the three
        /// snapshots into the fresh dataset and adds the position passed in ID, KOD and NAZWA. For
        /// example, with positions A and B saved and C picked, the grid shows three rows, and C
        /// gets every application ticked. Picking A again adds nothing. Any failure, such as a
        /// missing snapshot, lands in the catch, shows the error and leaves the grid unbound.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW");
                return;
            }
            try
            {
                ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                lblJednostka.Text = wr.JEDNOSTKA;
                lblStatus.Text = wr.STATUS_NAZWA;
                DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable dtAplikacje = (DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable)Session["ZSP_APLIKACJE"];
                DsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable dtAplikacjeOld = (DsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable)Session["ZSP_APLIKACJE_OLD"];
                DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable dtStanowiska = (DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable)Session["ZSP_STANOWISKA"];
                // ImportRow copies rows that belong to another table; the snapshots were created
                // outside this dataset.
                for (int i = 0; i < dtAplikacje.Rows.Count; i++)
                {
                    dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST.ImportRow(dtAplikacje.Rows[i]);
                }
                for (int i = 0; i < dtAplikacjeOld.Rows.Count; i++)
                {
                    dsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST.ImportRow(dtAplikacjeOld.Rows[i]);
                }
                for (int i = 0; i < dtStanowiska.Rows.Count; i++)
                {
                    dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST.ImportRow(dtStanowiska.Rows[i]);
                }
                if (Session["ZSP_ROW"] != null && Request["ID"] != "")
                {
                    DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow dr = dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST.NewAK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow();
                    dr["ID_STANOWISKA"] = new Guid(Request["ID"].ToString());
                    dr["KOD_STANOWISKA"] = Request["KOD"].ToString();
                    dr["NAZWA_STANOWISKA"] = Request["NAZWA"].ToString();
                    // The duplicate check compares against the positions just imported, so a
                    // position that is already listed keeps its existing application ticks.
                    DataRow[] rows = dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST.Select("ID_STANOWISKA = '" + Request["ID"].ToString() + "'");
                    if (rows == null || rows.Length == 0)
                    {
                        dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST.Rows.Add(dr);
                        // The application list is loaded only when a position is actually added,
                        // and each application becomes a WYBRANA true row under the new position's
                        // id.
                        OdswiezAplikacjeSlownik();
                        for (int i = 0; i < dsZmianaStanowiskPrzelozonych.APLIKACJE_LIST.Rows.Count; i++)
                        {
                            DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow drr = dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST.NewAK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow();
                            drr["ID_APLIKACJI"] = dsZmianaStanowiskPrzelozonych.APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"];
                            drr["NAZWA"] = dsZmianaStanowiskPrzelozonych.APLIKACJE_LIST.Rows[i]["NAZWA"];
                            drr["WYBRANA"] = true;
                            drr["ID_STANOWISKA"] = new Guid(Request["ID"].ToString());
                            dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST.Rows.Add(drr);
                        }
                    }
                }
                // Binding here fires RowDataBound, which reads the application tables imported
                // above, so the imports have to come first.
                gvZmianaStanowiskPrzelozonychStanowiska.DataSource = dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST;
                gvZmianaStanowiskPrzelozonychStanowiska.DataBind();
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przepisywania z sesji: " + ex.ToString());
            }
        }

        /// <summary>
        /// Puts the page in read-only mode: it hides the add-position button, then disables or
        /// hides controls throughout the grid, starting with a fresh counter.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            licznik = 0;
            btnDodajStanowisko.Visible = false;
            UstawDoPrzegladajGrid(gvZmianaStanowiskPrzelozonychStanowiska);
        }

        /// <summary>
        /// Walks a grid recursively. Nested grids are visited, checkboxes are disabled, and HTML
        /// input buttons and server buttons are hidden. The counter counts every visit in the walk,
        /// not nesting depth. For example, 50 positions with two nested grids each make 101 visits,
        /// and visits from the 100th on only set the error.
        /// </summary>
        private void UstawDoPrzegladajGrid(GridView gv)
        {
            licznik++;
            if (licznik >= 100)
            {
                lblError.Text = Wspolne.FormatError("zapętlenie podczas ustawiania do przeglądania.");
                return;
            }
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                for (int j = 0; j < gv.Rows[i].Cells.Count; j++)
                {
                    if (gv.Rows[i].Cells[j].Controls != null && gv.Rows[i].Cells[j].Controls.Count > 0)
                    {
                        for (int x = 0; x < gv.Rows[i].Cells[j].Controls.Count; x++)
                        {
                            // The GridView test comes first and each match continues, so a control
                            // is handled by exactly one branch.
                            if (gv.Rows[i].Cells[j].Controls[x] as GridView != null)
                            {
                                UstawDoPrzegladajGrid(gv.Rows[i].Cells[j].Controls[x] as GridView);
                                continue;
                            }
                            if (gv.Rows[i].Cells[j].Controls[x] as CheckBox != null)
                            {
                                (gv.Rows[i].Cells[j].Controls[x] as CheckBox).Enabled = false;
                                continue;
                            }
                            if (gv.Rows[i].Cells[j].Controls[x] as HtmlInputButton != null)
                            {
                                (gv.Rows[i].Cells[j].Controls[x] as HtmlInputButton).Visible = false;
                                continue;
                            }
                            if (gv.Rows[i].Cells[j].Controls[x] as Button != null)
                            {
                                (gv.Rows[i].Cells[j].Controls[x] as Button).Visible = false;
                                continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a separate table holding only the request application rows for one position.
        /// Clone copies the schema without data, and LoadDataRow with true adds each copied row as
        /// unchanged. The filter uses Guid.ToString, which has no braces, to match ID_STANOWISKA.
        /// </summary>
        private DataTable PobierzAplikacje(Guid idStanowiska)
        {
            DsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable dt = dsZmianaStanowiskPrzelozonych.AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST;
            DataRow[] rows = dt.Select("ID_STANOWISKA='" + idStanowiska.ToString() + "'");
            DataTable dt2 = dt.Clone();
            for (int i = 0; i < rows.Length; i++)
            {
                dt2.LoadDataRow(rows[i].ItemArray, true);
            }
            return dt2;
        }

        /// <summary>
        /// Same filter-and-copy as PobierzAplikacje, over the table of applications the MPZ's
        /// positions hold now.
        /// </summary>
        private DataTable PobierzStareAplikacje(Guid idStanowiska)
        {
            DsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable dt = dsZmianaStanowiskPrzelozonych.MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST;
            DataRow[] rows = dt.Select("ID_STANOWISKA='" + idStanowiska.ToString() + "'");
            DataTable dt2 = dt.Clone();
            for (int i = 0; i < rows.Length; i++)
            {
                dt2.LoadDataRow(rows[i].ItemArray, true);
            }
            return dt2;
        }

        /// <summary>
        /// Checks recipient choices before a send. DO_KJ and DO_PZ_ZA need ticks in exactly one of
        /// cblPZ and cblZarz, and DO_ZA needs a tick in cblZarz. For any other code the method
        /// returns true without a message. SelectedItem is the first ticked item, or null when none
        /// is ticked.
        /// </summary>
        private bool PoprawneDane(string akcja)
        {
            bool ok = true;
            string er = "";
            if (akcja == "DO_KJ" || akcja == "DO_PZ_ZA")
            {
                if (cblPZ.SelectedItem == null && cblZarz.SelectedItem == null)
                {
                    if (er != "") { er += ","; }
                    er += " Nie wybrano adresata wiadomości";
                    ok = false;
                }
                else if (cblPZ.SelectedItem != null && cblZarz.SelectedItem != null)
                {
                    if (er != "") { er += ","; }
                    er += " Można wybrać tylko adresatów PZ lub tylko ZA";
                    ok = false;
                }
            }
            if (akcja == "DO_ZA")
            {
                if (cblZarz.SelectedItem == null)
                {
                    if (er != "") { er += ","; }
                    er += " Nie wybrano adresata wiadomości";
                    ok = false;
                }
            }
            if (er != "")
            {
                lblError.Text = Wspolne.FormatError(er);
            }

            return ok;
        }

        private bool Zapisz()
        {
            if (Session["ZSP_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru AKCJA - Zapisz()");
                return false;
            }
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - Zapisz()");
                return false;
            }
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_APLIKACJE_XML", SqlDbType.Text);
            cmd.Parameters.Add("@P_ADRESACI_XML", SqlDbType.Text);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            cmd.Parameters.Add("@P_DO_PZ_ZA", SqlDbType.VarChar, 2);
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            if (Session["ZSP_AKCJA"].ToString() == "DODAJ")
            {
                cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
            }
            else if (Session["ZSP_AKCJA"].ToString() == "EDYTUJ")
            {
                cmd.Parameters["@P_OPERACJA"].Value = "UPDATE";
            }
            else if (Session["ZSP_AKCJA"].ToString() == "USUN")
            {
                cmd.Parameters["@P_OPERACJA"].Value = "DELETE";
            }

            try
            {
                cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
                // When ID_MPZ equals Guid.Empty, the parameter is sent as DBNull.Value.
                if (wr.ID_MPZ != Guid.Empty)
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = wr.ID_MPZ;
                }
                else
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                string doPZZA = "";
                // ZwrocAdresaciXml also reports whether the recipients are PZ or ZA. An empty
                // answer means nothing usable is ticked, and the save stops before the application
                // XML is built.
                cmd.Parameters["@P_ADRESACI_XML"].Value = ZwrocAdresaciXml(ref doPZZA);
                if (doPZZA != "")
                {
                    cmd.Parameters["@P_DO_PZ_ZA"].Value = doPZZA;
                }
                else
                {
                    lblError.Text = Wspolne.FormatError("Nie zidentyfikowano adresata (PZ/ZA).");
                    return false;
                }
                DataTable dt = new DataTable("APLIKACJE");
                DataColumn colId_Stanowiska = new DataColumn("ID_STANOWISKA", typeof(Guid));
                DataColumn colNazwa = new DataColumn("ID_APLIKACJI", typeof(Guid));
                dt.Columns.Add(colId_Stanowiska);
                dt.Columns.Add(colNazwa);
                GridView gvAplikacje;
                // Only nested grids with ID gvAplikacje are read here; the current-applications
                // grids are never sent.
                for (int i = 0; i < gvZmianaStanowiskPrzelozonychStanowiska.Rows.Count; i++)
                {

                    for (int j = 0; j < gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells.Count; j++)
                    {
                        if (gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls != null && gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls.Count > 0)
                        {
                            for (int x = 0; x < gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls.Count; x++)
                            {
                                if (gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView != null &&
                                (gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView).ID == "gvAplikacje")
                                {
                                    gvAplikacje = gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].Cells[j].Controls[x] as GridView;
                                    if (DodajAplikacje(ref dt, gvAplikacje, new Guid(gvZmianaStanowiskPrzelozonychStanowiska.DataKeys[gvZmianaStanowiskPrzelozonychStanowiska.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""))))
                                    { break; }
                                    else { return false; }
                                }
                            }
                        }
                    }
                }
                DataSet ds = new DataSet("Ds");
                ds.Tables.Add(dt);
                // GetXml nests each row under the DataSet and table names, for example
                // <Ds><APLIKACJE><ID_STANOWISKA>…</ID_STANOWISKA><ID_APLIKACJI>…</ID_APLIKACJI></APLIKACJE></Ds>.
                cmd.Parameters["@P_APLIKACJE_XML"].Value = ds.GetXml();
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + ex.Message);
                return false;
            }
            string errorMsg = "";
            // WykonajCommand reports failure through errorMsg. The page shows that text and
            // returns false, so callers skip the workflow step that follows.
            if (!DataMod.Data.WykonajCommand(cmd, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatError(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds recipient XML from the ticked list and sets doPZZA to "PZ" or "ZA". PZ wins when
        /// both lists have ticks; btnZapisz_Click does not call PoprawneDane, so that case can
        /// reach here. Items with empty values are skipped. Returns DBNull.Value when nothing is
        /// ticked or no row was added, which is why the return type is object.
        /// </summary>
        private object ZwrocAdresaciXml(ref string doPZZA)
        {
            if ((cblPZ != null && cblPZ.SelectedItem != null) || (cblZarz != null && cblZarz.SelectedItem != null))
            {
                string xml = "";
                DataTable dt = new DataTable("ADRESACI");
                DataSet ds = new DataSet("DS");
                DataColumn colIdUzytkownika = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                DataColumn colEmail = new DataColumn("EMAIL", typeof(string));
                dt.Columns.AddRange(new DataColumn[] { colIdUzytkownika, colEmail });
                ds.Tables.Add(dt);
                if (cblPZ.SelectedItem != null)
                {
                    doPZZA = "PZ";
                    for (int i = 0; i < cblPZ.Items.Count; i++)
                    {
                        if (cblPZ.Items[i].Selected && cblPZ.Items[i].Value != null && cblPZ.Items[i].Value != "")
                        {
                            DataRow dr = dt.NewRow();
                            dr["ID_UZYTKOWNIKA"] = new Guid(cblPZ.Items[i].Value);
                            // The <small> tags are removed from the item text before it is stored,
                            // leaving a trimmed plain address in the EMAIL column.
                            dr["EMAIL"] = cblPZ.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                            dt.Rows.Add(dr);
                        }
                    }
                }
                else if (cblZarz.SelectedItem != null)
                {
                    doPZZA = "ZA";
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                    {
                        if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                        {
                            DataRow dr = dt.NewRow();
                            dr["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                            dr["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                            dt.Rows.Add(dr);
                        }
                    }
                }
                xml = ds.GetXml();
                // "<DS />" is what the code treats as the XML of a dataset whose table has no
                // rows. It is mapped to DBNull.Value rather than sent as an empty document.
                if (xml != "" && xml != "<DS />")
                {
                    return xml;
                }
                else
                {
                    return DBNull.Value;
                }
            }
            else
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Adds one row per ticked application in a nested grid. For example, with three
        /// applications of which the first and third are ticked, two rows are added, both carrying
        /// idStanowiska. It uses DataKeys Value, the first key name, ID_APLIKACJI. On error it
        /// shows the exception and returns false.
        /// </summary>
        private bool DodajAplikacje(ref DataTable dt, GridView gv, Guid idStanowiska)
        {
            try
            {
                for (int i = 0; i < gv.Rows.Count; i++)
                {
                    for (int j = 0; j < gv.Rows[i].Cells.Count; j++)
                    {
                        if (gv.Rows[i].Cells[j].Controls != null && gv.Rows[i].Cells[j].Controls.Count > 0)
                        {
                            for (int x = 0; x < gv.Rows[i].Cells[j].Controls.Count; x++)
                            {
                                if (gv.Rows[i].Cells[j].Controls[x] as CheckBox != null)
                                {
                                    CheckBox chk = gv.Rows[i].Cells[j].Controls[x] as CheckBox;
                                    // For an unticked item, break skips the rest of this cell's
                                    // controls; only ticked items produce rows.
                                    if (!chk.Checked)
                                    {
                                        break;
                                    }
                                    DataRow dr = dt.NewRow();
                                    dr["ID_STANOWISKA"] = idStanowiska;
                                    dr["ID_APLIKACJI"] = new Guid(gv.DataKeys[gv.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""));
                                    dt.Rows.Add(dr);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytywania aplikacji (DodajAplikacje): " + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves the request to DO_KJ, sending only ID_ZMIANY and the operation. Its caller runs
        /// Zapisz first, so recipients and DO_PZ_ZA have already been stored.
        /// </summary>
        private bool DoAkceptacjiKJ()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - DoAkceptacjiKJ()");
                return false;
            }
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            try
            {
                ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "DO_KJ";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów (DoAkceptacjiKJ): " + ex.Message);
                return false;
            }
            string errorMsg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatError(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the request on as DO_PZ when cblPZ has a tick, and as DO_ZA otherwise. The
        /// recipient XML is rebuilt from the same lists, and its doPZZA result is not used here.
        /// </summary>
        private bool DoAkceptacjiPZZA()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - DoAkceptacjiPZZA()");
                return false;
            }
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            cmd.Parameters.Add("@P_ADRESACI_XML", SqlDbType.Text);
            try
            {
                ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                if (cblPZ.SelectedItem != null)
                {
                    cmd.Parameters["@P_OPERACJA"].Value = "DO_PZ";
                }
                else
                {
                    cmd.Parameters["@P_OPERACJA"].Value = "DO_ZA";
                }
                cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
                string doPZZA = "";
                cmd.Parameters["@P_ADRESACI_XML"].Value = ZwrocAdresaciXml(ref doPZZA);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów (DoAkceptacjiPZZA): " + ex.Message);
                return false;
            }
            string errorMsg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatError(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the request to the ZA step with the ticked ZA recipients. It is reached from
        /// status DO_PZ, where the grid is locked, so no Zapisz runs before it.
        /// </summary>
        private bool DoAkceptacjiZA()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - DoAkceptacjiZA()");
                return false;
            }
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            cmd.Parameters.Add("@P_ADRESACI_XML", SqlDbType.Text);
            try
            {
                ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "DO_ZA";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
                string doPZZA = "";
                cmd.Parameters["@P_ADRESACI_XML"].Value = ZwrocAdresaciXml(ref doPZZA);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów (DoAkceptacjiZA): " + ex.Message);
                return false;
            }
            string errorMsg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatError(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Final acceptance with operation AKC_ZA. Only ID_ZMIANY is sent; the positions and
        /// applications are those already stored for the request.
        /// </summary>
        private bool AkceptacjaZA()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - AkceptacjaZA()");
                return false;
            }
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            try
            {
                ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "AKC_ZA";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów (AkceptacjaZA): " + ex.Message);
                return false;
            }
            string errorMsg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatError(errorMsg);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Cancels the request with operation ANU, identified only by ID_ZMIANY.
        /// </summary>
        private bool Anulowanie()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - Anulowanie()");
                return false;
            }
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.AK_ZMIANA_STANOWISK_PRZELOZONYCH_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);

            try
            {
                ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "ANU";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wr.ID_ZMIANY;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów (Anulowanie): " + ex.Message);
                return false;
            }
            string errorMsg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatError(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when WYBRANA reads "T" in either case, so "t" and "T" both match. A DBNull value
        /// turns into an empty string and gives false.
        /// </summary>
        protected bool Zaznacz(DataRowView drv)
        {
            return drv["WYBRANA"].ToString().ToUpper() == "T";
        }

        /// <summary>
        /// Chooses buttons and edit mode from ZSP_AKCJA, STATUS and the function flags. For DODAJ,
        /// EDYTUJ and USUN: WPR with PAK or KJ is editable; DO_KJ with KJ is editable with a PZ or
        /// ZA send; DO_PZ with PZ is locked, with cancel and send to ZA; DO_ZA with ZA is locked,
        /// with cancel and accept. Any other combination is locked. For example, DO_KJ for a user
        /// with only PAK ends up locked.
        /// </summary>
        private void UstawPrzyciski()
        {
            if (Session["ZSP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_ROW - UstawPrzyciski()");
                return;
            }
            if (Session["ZSP_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_AKCJA - UstawPrzyciski()");
                return;
            }
            ZmianaStanowiskPrzelozonychRow wr = (ZmianaStanowiskPrzelozonychRow)Session["ZSP_ROW"];
            // ukrycie przycisków
            btnZapisz.Visible = false;
            btnDoAkceptacjiKJ.Visible = false;
            btnDoAkceptacjiPZZA.Visible = false;
            btnDoAkceptacjiZA.Visible = false;
            btnAkceptujZA.Visible = false;
            btnDodajStanowisko.Visible = false;
            btnAnulowana.Visible = false;
            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;
            //odczyt obsługiwanych funkcji
            bool pak = wr.PAK;
            bool kj = wr.KJ;
            bool pz = wr.PZ;
            bool za = wr.ZA;
            string status = wr.STATUS;
            if (Session["ZSP_AKCJA"].ToString() == "DODAJ" || Session["ZSP_AKCJA"].ToString() == "EDYTUJ" || Session["ZSP_AKCJA"].ToString() == "USUN")
            {
                // The | is the non-short-circuit OR on two bools, equal here to ||. PAK adds the
                // KJ send button and KJ adds the PZ or ZA send button.
                if (status == "WPR" && (pak | kj))
                {
                    btnZapisz.Visible = true;
                    btnDodajStanowisko.Visible = true;
                    if (pak)
                    {
                        btnDoAkceptacjiKJ.Visible = true;
                    }
                    if (kj)
                    {
                        btnDoAkceptacjiPZZA.Visible = true;
                    }
                    lblAdresaciPZ.Visible = true;
                    // Both recipient lists are filled only in the editable states, so the lists
                    // stay empty while the request is locked.
                    OdswiezMailePZ();
                    lblAdresaciZA.Visible = true;
                    OdswiezMaileZarz();
                }

                else
                {
                    if (status == "DO_KJ" & kj)
                    {
                        btnZapisz.Visible = true;
                        btnDodajStanowisko.Visible = true;
                        btnDoAkceptacjiPZZA.Visible = true;
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    else
                    {
                        // From DO_PZ the grid is locked, and only the ZA list is filled for the
                        // next send.
                        if (status == "DO_PZ" & pz)
                        {
                            UstawDoPrzegladaj();
                            btnAnulowana.Visible = true;
                            btnDoAkceptacjiZA.Visible = true;
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        else
                        {
                            if (status == "DO_ZA" & za)
                            {
                                UstawDoPrzegladaj();
                                btnAnulowana.Visible = true;
                                btnAkceptujZA.Visible = true;
                            }
                            else
                            {
                                if (status == "AKC_ZA")
                                {
                                    UstawDoPrzegladaj();
                                }
                                else
                                {
                                    UstawDoPrzegladaj();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                UstawDoPrzegladaj();
            }
            // USUN first passes through the edit branches above and is then forced to read-only.
            // This locks the grid and hides the add button, while the buttons already set stay
            // visible.
            if (Session["ZSP_AKCJA"].ToString() == "USUN" || Session["ZSP_AKCJA"].ToString() == "PRZEGLADAJ")
            {
                UstawDoPrzegladaj();
            }


        }

        /// <summary>
        /// Leaves all ZSP_ session keys as they are; the list page is expected to set them again
        /// before the next visit.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx");
        }

        /// <summary>
        /// After INSERT or UPDATE the user stays on this page. Only a successful delete returns to
        /// the list.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            if (Zapisz())
            {
                if (Session["ZSP_AKCJA"].ToString() == "USUN")
                {
                    Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx");
                }
            }
        }

        /// <summary>
        /// Validation, save and status change run in that order, and each failure stops the chain.
        /// Session keys are cleared only after the status change succeeds, so a failure leaves the
        /// request editable. Redirect with true ends the response, so nothing runs after it.
        /// </summary>
        protected void btnDoAkceptacjiKJ_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane("DO_KJ")) { return; }
            if (!Zapisz())
            {
                return;
            }
            if (DoAkceptacjiKJ())
            {
                Session["ZSP_AKCJA"] = null;
                Session["ZSP_ROW"] = null;
                Session["ZSP_APLIKACJE"] = null;
                Session["ZSP_APLIKACJE_OLD"] = null;
                Session["ZSP_STANOWISKA"] = null;
                Session["ZSP_ADRESACI_ZA"] = null;
                Session["ZSP_ADRESACI_PZ"] = null;
                Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx", true);
            }

        }
        /// <summary>
        /// Same chain as the KJ send. DoAkceptacjiPZZA then picks DO_PZ or DO_ZA from whichever
        /// list PoprawneDane allowed.
        /// </summary>
        protected void btnDoAkceptacjiPZZA_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane("DO_PZ_ZA")) { return; }
            if (!Zapisz())
            {
                return;
            }
            if (DoAkceptacjiPZZA())
            {
                Session["ZSP_AKCJA"] = null;
                Session["ZSP_ROW"] = null;
                Session["ZSP_APLIKACJE"] = null;
                Session["ZSP_APLIKACJE_OLD"] = null;
                Session["ZSP_STANOWISKA"] = null;
                Session["ZSP_ADRESACI_ZA"] = null;
                Session["ZSP_ADRESACI_PZ"] = null;
                Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx", true);
            }


        }
        /// <summary>
        /// Skips Zapisz because this button appears only in the locked DO_PZ state, where nothing
        /// on the grid can change.
        /// </summary>
        protected void btnDoAkceptacjiZA_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane("DO_ZA")) { return; }
            if (DoAkceptacjiZA())
            {
                Session["ZSP_AKCJA"] = null;
                Session["ZSP_ROW"] = null;
                Session["ZSP_APLIKACJE"] = null;
                Session["ZSP_APLIKACJE_OLD"] = null;
                Session["ZSP_STANOWISKA"] = null;
                Session["ZSP_ADRESACI_ZA"] = null;
                Session["ZSP_ADRESACI_PZ"] = null;
                Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx", true);
            }


        }
        /// <summary>
        /// Clears every ZSP_ key after acceptance so that the next visit from the list starts from
        /// fresh data.
        /// </summary>
        protected void btnAkceptujZA_Click(object sender, EventArgs e)
        {
            if (!PoprawneDane("AKC_ZA")) { return; }
            if (AkceptacjaZA())
            {
                Session["ZSP_AKCJA"] = null;
                Session["ZSP_ROW"] = null;
                Session["ZSP_APLIKACJE"] = null;
                Session["ZSP_APLIKACJE_OLD"] = null;
                Session["ZSP_STANOWISKA"] = null;
                Session["ZSP_ADRESACI_ZA"] = null;
                Session["ZSP_ADRESACI_PZ"] = null;
                Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx", true);
            }

        }
        /// <summary>
        /// No validation runs before cancelling; only the request id is needed.
        /// </summary>
        protected void btnAnulowana_Click(object sender, EventArgs e)
        {
            if (Anulowanie())
            {
                Session["ZSP_AKCJA"] = null;
                Session["ZSP_ROW"] = null;
                Session["ZSP_APLIKACJE"] = null;                
                Session["ZSP_APLIKACJE_OLD"] = null;
                Session["ZSP_STANOWISKA"] = null;
                Session["ZSP_ADRESACI_ZA"] = null;
                Session["ZSP_ADRESACI_PZ"] = null;
                Response.Redirect("AdmZmianaStanowiskPrzelozonychLista.aspx", true);
            }
        }

        /// <summary>
        /// Snapshots the grid and recipients into session before leaving. PrzepiszZSesji reads
        /// these snapshots, together with the ID, KOD and NAZWA query values, when the page is
        /// loaded again with AKCJA ODSWIEZ.
        /// </summary>
        protected void btnDodajStanowisko_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();
            Response.Redirect("AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmZmianaStanowiskPrzelozonychSzczegoly.aspx");
        }

        /// <summary>
        /// Fills the nested grids of each bound row. gvAplikacje shows the request's application
        /// rows, except for a new request with no snapshot, which shows the MPZ's current
        /// applications. Other nested grids always show the current applications. Header and footer
        /// rows hold no nested grid, so the loop leaves them alone.
        /// </summary>
        protected void gvZmianaStanowiskPrzelozonychStanowiska_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (Session["ZSP_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru ZSP_AKCJA - gvZmianaStanowiskPrzelozonychStanowiska_RowDataBound()");
                return;
            }
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                if (e.Row.Cells[i].Controls != null && e.Row.Cells[i].Controls.Count > 0)
                {
                    for (int j = 0; j < e.Row.Cells[i].Controls.Count; j++)
                    {
                        if (e.Row.Cells[i].Controls[j] as GridView != null)
                        {
                            // For a new request loaded straight from the database, the request
                            // table is empty. Once ZSP_APLIKACJE exists after a return from the
                            // picker, the restored ticks are used instead.
                            if ((e.Row.Cells[i].Controls[j] as GridView).ID == "gvAplikacje" && (Session["ZSP_AKCJA"].ToString() != "DODAJ" || Session["ZSP_APLIKACJE"] != null))
                            {
                                (e.Row.Cells[i].Controls[j] as GridView).DataSource = PobierzAplikacje(new Guid(gvZmianaStanowiskPrzelozonychStanowiska.DataKeys[e.Row.DataItemIndex].Value.ToString().Replace("}", "").Replace("{", "")));
                            }
                            else
                            {
                                (e.Row.Cells[i].Controls[j] as GridView).DataSource = PobierzStareAplikacje(new Guid(gvZmianaStanowiskPrzelozonychStanowiska.DataKeys[e.Row.DataItemIndex].Value.ToString().Replace("}", "").Replace("{", "")));
                            }
                            (e.Row.Cells[i].Controls[j] as GridView).DataKeyNames = new string[] { "ID_APLIKACJI", "NAZWA" };
                            (e.Row.Cells[i].Controls[j] as GridView).DataBind();
                            // Wires the select-all and invert buttons of this cell to the
                            // client-side functions, passing the nested grid's ClientID so that
                            // each button acts only on its own position's grid.
                            if ((e.Row.Cells[i].Controls[j] as GridView).ID == "gvAplikacje")
                            {
                                for (int x = 0; x < e.Row.Cells[i].Controls.Count; x++)
                                {
                                    if (e.Row.Cells[i].Controls[x] as HtmlInputButton != null)
                                    {
                                        if ((e.Row.Cells[i].Controls[x] as HtmlInputButton).ID == "btnZaznaczWszystkie")
                                        {
                                            (e.Row.Cells[i].Controls[x] as HtmlInputButton).Attributes.Add("OnClick", "javascript: ZaznaczWszystkie('" + (e.Row.Cells[i].Controls[j] as GridView).ClientID + "');");
                                        }
                                        if ((e.Row.Cells[i].Controls[x] as HtmlInputButton).ID == "btnOdwrocZaznaczenie")
                                        {
                                            (e.Row.Cells[i].Controls[x] as HtmlInputButton).Attributes.Add("OnClick", "javascript: OdwrocZaznaczenie('" + (e.Row.Cells[i].Controls[j] as GridView).ClientID + "');");
                                        }
                                    }
                                }
                            }
                            // Only the first nested GridView in each cell is bound.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the two recipient groups exclusive: when any ZA item is ticked, every PZ tick is
        /// cleared. This matches PoprawneDane's rule that a send goes to PZ or to ZA only.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool ok = false;
            if (cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                    {
                        ok = true;
                    }
                }
            }
            if (ok && cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    cblPZ.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// The mirror rule: any ticked PZ item clears all ZA ticks, so only one group is left when
        /// Zapisz and the send buttons read them.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool ok = false;
            if (cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                    {
                        ok = true;
                    }
                }
            }
            if (ok && cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    cblZarz.Items[i].Selected = false;
                }
            }
        }
    }
}
