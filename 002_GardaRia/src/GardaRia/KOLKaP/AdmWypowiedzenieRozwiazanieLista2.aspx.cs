/*
 * Lists records from the stored procedure dbo.[AK_ROZWIAZANIA_UMOWY_LIST] in a paged, sortable
 * GridView, using the filter values held by the AdmWspFiltry1 master page. On the first load it
 * resets session state, prepares the filters, queries and binds; later postbacks rebind through
 * paging, sorting or the master's refresh button. UstawPrzyciski decides which of the Add, Edit
 * and Delete buttons are usable, from the user's function codes and the selected row's flags and
 * dates. The chosen row is stored in Session["ROZW_ROW"] and handed to
 * AdmWypowiedzenieRozwiazanieSzczegoly.aspx with an AKCJA mode. Sort column and direction live in
 * ViewState, and Render adds client-side hover and click-to-select script to each row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;

using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using Wspolpraca = GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public class AdmWypowiedzenieRozwiazanieLista2 : System.Web.UI.Page
    {
        /// <summary>
        /// Both objects are created in InitializeComponent; Odswiez later replaces dvWypRozw with
        /// the filled table's DefaultView.
        /// </summary>
        protected DsWspolpraca dsWspolpraca;
        protected System.Data.DataView dvWypRozw;
        /// <summary>
        /// Enabled, Visible and Text on these buttons are set only by UstawPrzyciski.
        /// </summary>
        protected LinkButton btnDodaj;
        protected LinkButton btnEdytuj;
        protected LinkButton btnUsun;
        protected Label lblError;
        protected GridView gvRozwiazania;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a valid session the page writes the noSession text and stops, so nothing is
            // queried or bound.
            if (!Wspolne.SprawdzSesje(this, ViewState))
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // ROZW_ZARZ is cleared on every request, postbacks included.
            if (Session["ROZW_ZARZ"] != null)
            {
                Session.Remove("ROZW_ZARZ");
            }

            if (!IsPostBack)
            {
                // Runs only on the first load, before Odswiez reads Master.Parametry.
                Master.OdswiezUstawFiltry(WnioskiWspolpraca.WYPOWIEDZENIE);

                // Only a previous "DODAJ" action drops the stored row; ROZW_AKCJA itself is always
                // removed.
                if (Session["ROZW_AKCJA"] != null && Session["ROZW_AKCJA"].ToString() == "DODAJ")
                {
                    Session.Remove("ROZW_ROW");
                }
                Session.Remove("ROZW_AKCJA");

                Wspolne.PageSize(ref gvRozwiazania);
                Odswiez();
                // On the first load this highlights the default sort column NAZWISKO.
                ZaznaczKolumne();
            }

            // Event wiring is not kept between requests, so the master's refresh button handler is
            // attached on every load, postbacks included.
            if (Master.FindControl("btnOdswiez") != null)
            {
                ((LinkButton)Master.FindControl("btnOdswiez")).Click += new EventHandler(btnOdswiez_Click);
            }
        }

        /// <summary>
        /// Row scripts are added here, after all event handlers have rebound the grid, so the rows
        /// actually rendered get them.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            foreach (GridViewRow gvr in gvRozwiazania.Rows)
            {
                UstawWiersz(gvr);
            }

            base.Render(writer);
        }

        private void Odswiez()
        {
            // When the master has no parameters, no query runs, but the selection and button logic
            // at the end still runs on the grid's current rows.
            if (Master.Parametry != null)
            {
                try
                {
                    Wspolpraca.WspolpracaParametry param = Master.Parametry;

                    // parametry wykonac procedury
                    SqlCommand sqlComm = new SqlCommand();
                    sqlComm.CommandText = "dbo.[AK_ROZWIAZANIA_UMOWY_LIST]";
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    // Parameters are declared first and given values below; text filters use their
                    // column widths, e.g. 11 characters for @P_PESEL.
                    sqlComm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                    sqlComm.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                    sqlComm.Parameters.Add(new SqlParameter("@P_IMIE", SqlDbType.VarChar, 20));
                    sqlComm.Parameters.Add(new SqlParameter("@P_NAZWISKO", SqlDbType.VarChar, 30));
                    sqlComm.Parameters.Add(new SqlParameter("@P_NR_KARTOTEKI", SqlDbType.VarChar, 50));
                    sqlComm.Parameters.Add(new SqlParameter("@P_PESEL", SqlDbType.VarChar, 11));
                    sqlComm.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
                    sqlComm.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
                    sqlComm.Parameters.Add(new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 2, 0, "", DataRowVersion.Current, null));
                    sqlComm.Parameters.Add(new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, "", DataRowVersion.Current, null));
                    sqlComm.Parameters.Add(new SqlParameter("@P_STATUS", SqlDbType.VarChar, 7));
                    sqlComm.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 4));
                    sqlComm.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 4));

                    // A missing or non-Guid session value throws here; the catch below shows the
                    // error instead of binding.
                    sqlComm.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    if (param.ID_MPZ_JEST)
                    {
                        sqlComm.Parameters["@P_ID_MPZ"].Value = param.ID_MPZ;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    }
                    // An empty string means "no filter" and is sent as DBNull; the same rule
                    // applies to the next three text filters.
                    if (param.IMIE != "")
                    {
                        sqlComm.Parameters["@P_IMIE"].Value = param.IMIE;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_IMIE"].Value = DBNull.Value;
                    }
                    if (param.NAZWISKO != "")
                    {
                        sqlComm.Parameters["@P_NAZWISKO"].Value = param.NAZWISKO;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                    }
                    if (param.NR_KARTOTEKI != "")
                    {
                        sqlComm.Parameters["@P_NR_KARTOTEKI"].Value = param.NR_KARTOTEKI;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
                    }
                    if (param.PESEL != "")
                    {
                        sqlComm.Parameters["@P_PESEL"].Value = param.PESEL;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_PESEL"].Value = DBNull.Value;
                    }
                    // @P_AKTUALNE is always "T" or "N", never null.
                    if (param.AKTUALNE == true)
                    {
                        sqlComm.Parameters["@P_AKTUALNE"].Value = "T";
                    }
                    else
                    {
                        sqlComm.Parameters["@P_AKTUALNE"].Value = "N";
                    }
                    if (param.STATUS != null)
                    {
                        sqlComm.Parameters["@P_STATUS"].Value = param.STATUS;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_STATUS"].Value = DBNull.Value;
                    }
                    // Any value that is not a DateTime, null included, sends DBNull, so that end
                    // of the date range is open.
                    if (param.DATA_OD is DateTime)
                    {
                        sqlComm.Parameters["@P_DATA_OD"].Value = param.DATA_OD;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                    }
                    if (param.DATA_DO is DateTime)
                    {
                        sqlComm.Parameters["@P_DATA_DO"].Value = param.DATA_DO;
                    }
                    else
                    {
                        sqlComm.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                    }

                    string err = "";
                    // On failure the method returns from inside the try, skipping the selection
                    // code at the end, so the buttons keep their previous state.
                    if (!Data.GetTable(sqlComm, dsWspolpraca.AK_ROZWIAZANIA_UMOWY_LIST, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return;
                    }
                    dvWypRozw = dsWspolpraca.AK_ROZWIAZANIA_UMOWY_LIST.DefaultView;
                    // Builds the sort from ViewState, e.g. "NAZWISKO ASC" by default.
                    dvWypRozw.Sort = SortingCol + " " + SortingDir;
                    gvRozwiazania.DataSource = dvWypRozw;
                    gvRozwiazania.DataBind();
                }
                catch (Exception ex)
                {
                    // The message and stack trace are shown, and execution continues to the
                    // selection logic below.
                    lblError.Text = Wspolne.FormatJQueryError(ex.Message + " " + ex.StackTrace);
                }
            }
            // Rows.Count covers only the current page. Example: SelectedIndex 5 on a page with 3
            // rows becomes -1, and the next block then selects row 0.
            if (gvRozwiazania.SelectedIndex > gvRozwiazania.Rows.Count - 1)
            {
                gvRozwiazania.SelectedIndex = -1;
            }
            if (gvRozwiazania.Rows.Count > 0)
            {
                if (gvRozwiazania.SelectedIndex < 0)
                {
                    gvRozwiazania.SelectedIndex = 0;
                }
                UstawPrzyciski(gvRozwiazania.Rows[gvRozwiazania.SelectedIndex]);
            }
            else
            {
                UstawPrzyciski(null);
            }
        }

        /// <summary>
        /// Paints the column whose SortExpression equals SortingCol silver and clears the colour of
        /// all the others.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (Int32 idx = 0; idx < gvRozwiazania.Columns.Count; idx++)
            {
                if (gvRozwiazania.Columns[idx].SortExpression == SortingCol)
                {
                    gvRozwiazania.Columns[idx].ItemStyle.BackColor = System.Drawing.Color.Silver;
                }
                else
                {
                    gvRozwiazania.Columns[idx].ItemStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// All three buttons start disabled, with Add hidden. Add is shown from the user's function
        /// codes, and a selected row then enables Edit and picks its label and the Delete state.
        /// </summary>
        private void UstawPrzyciski(GridViewRow gvr)
        {
            btnEdytuj.Enabled = false;
            btnUsun.Enabled = false;

            btnDodaj.Enabled = false;
            btnDodaj.Visible = false;

            string err = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt = Data.OdswiezFunkcjeUzytkownika(ref err);
            // On a read error the method returns early, leaving Edit and Delete disabled and Add
            // hidden even if a row is selected.
            if (err != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + err);
                return;
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow[] drs;
                // Either function code, KJ or PAK, is enough to show the Add button.
                drs = dt.Select("KOD = 'KJ'");
                if (drs != null && drs.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }
                drs = dt.Select("KOD = 'PAK'");
                if (drs != null && drs.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }
            }

            if (gvr != null)
            {
                // The row's values come from the grid's DataKeys at this index, so the fields read
                // below must be among the grid's data key names.
                Wspolpraca.RozwiazaniaRow rozwiazanieRow = new Wspolpraca.RozwiazaniaRow(gvRozwiazania.DataKeys, gvr.RowIndex);

                // Flags count as set only for "T" in any letter case; any other value, empty
                // included, is false.
                bool is_KJ = (rozwiazanieRow.KJ.ToString().ToUpper() == "T");
                bool is_PRW = (rozwiazanieRow.PRW.ToString().ToUpper() == "T");
                bool is_PAK = (rozwiazanieRow.PAK.ToString().ToUpper() == "T");
                bool is_ZARZ = (rozwiazanieRow.ZARZ.ToString().ToUpper() == "T");
                bool is_AK = (rozwiazanieRow.AK.ToString().ToUpper() == "T");
                bool is_OPINIA_ZARZ = (rozwiazanieRow.DO_OPINII_ZARZ_PO_KJ.ToString().ToUpper() == "T");
                bool is_PRACODAWCA = (rozwiazanieRow.SPOSOB.ToString().ToUpper() == "PRACODAWCA");

                // Edit is enabled for any selected row; the branches below only choose its label
                // and whether Delete is enabled. A date at or below DateTime.MinValue counts as
                // unset.
                btnEdytuj.Enabled = true;

                if (
                    rozwiazanieRow.DATA_WYSLANIA_DO_PRW <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_PODPISANIA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_ANULOWANIA <= DateTime.MinValue &&
                    is_PRACODAWCA == true &&
                    (is_KJ || is_PAK)
                   )
                {
                    // First branch: not sent, signed or cancelled, SPOSOB is PRACODAWCA, and KJ or
                    // PAK is set.
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else if (
                    is_OPINIA_ZARZ &&
                    rozwiazanieRow.DATA_WYDRUKOWANIA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_ANULOWANIA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_ODRZUCENIA_ZA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_AKCEPTACJI_ZA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_PODPISANIA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_AKCEPTACJI_PRW > DateTime.MinValue &&
                    (is_ZARZ || is_KJ || is_PAK)
                    )
                {
                    // Reached when the DO_OPINII_ZARZ_PO_KJ flag is set, the PRW acceptance date
                    // is set, and no print, cancel, reject, accept or sign date exists. ZARZ may
                    // edit, KJ or PAK may only browse, and Delete stays off either way.
                    if (is_ZARZ == true)
                    {
                        btnEdytuj.Text = "Edytuj"; // OpinieZarzad
                        btnUsun.Enabled = false;
                    }
                    else
                    {
                        btnEdytuj.Text = "Przeglądaj";
                        btnUsun.Enabled = false;
                    }
                }
                else if (
                    rozwiazanieRow.DATA_WYSLANIA_DO_PRW > DateTime.MinValue &&
                    rozwiazanieRow.DATA_AKCEPTACJI_PRW <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_PODPISANIA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_ANULOWANIA <= DateTime.MinValue &&
                    is_PRACODAWCA == true &&
                    is_PRW == true
                   )
                {
                    // Sent to PRW but not yet accepted, with SPOSOB PRACODAWCA and the PRW flag
                    // set.
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else if (
                    rozwiazanieRow.DATA_PODPISANIA <= DateTime.MinValue &&
                    rozwiazanieRow.DATA_ANULOWANIA <= DateTime.MinValue &&
                    (rozwiazanieRow.DATA_AKCEPTACJI_PRW > DateTime.MinValue || is_PRACODAWCA == false) &&
                    (is_KJ || is_PAK)
                    )
                {
                    // Branch order matters: a row that also meets the DO_OPINII_ZARZ_PO_KJ
                    // conditions is caught by the earlier branch and gets "Przeglądaj", not this
                    // one.
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else
                {
                    // Any other row, e.g. a signed or cancelled one, is read-only.
                    btnEdytuj.Text = "Przeglądaj";
                    btnUsun.Enabled = false;
                }
            }
        }

        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Reruns the query with the current master parameters, keeping the page index and
            // sort.
            Odswiez();
        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // Clearing the stored row lets the target page start empty; passing true ends this
            // response.
            Session.Remove("ROZW_ROW");
            Response.Redirect("AdmWspUmowy.aspx?ZRODLO=ROZWIAZANIE", true);
        }

        protected void btnEdytuj_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected row, SelectedRow is null and the exception is caught and shown,
                // so no redirect happens.
                Session["ROZW_ROW"] = new Wspolpraca.RozwiazaniaRow(gvRozwiazania.DataKeys, gvRozwiazania.SelectedRow.RowIndex);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wiersza (btnEdytuj_Click): " + ex.ToString());
                return;
            }

            if (Session["ROZW_ROW"] != null)
            {
                // The mode comes from the label UstawPrzyciski set, which the button keeps across
                // the postback.
                if (btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        protected void btnUsuń_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the row the same way as Edit, then redirects with AKCJA=USUN.
                Session["ROZW_ROW"] = new Wspolpraca.RozwiazaniaRow(gvRozwiazania.DataKeys, gvRozwiazania.SelectedRow.RowIndex);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wiersza (btnUsuń_Click): " + ex.ToString());
                return;
            }

            if (Session["ROZW_ROW"] != null)
            {
                Response.Redirect("AdmWypowiedzenieRozwiazanieSzczegoly.aspx?AKCJA=USUN", true);
            }
        }

        private String SortingCol
        {
            // Defaults to NAZWISKO; ViewState keeps the value for this page across postbacks.
            get { return (ViewState["SortingCol"] == null) ? "NAZWISKO" : ViewState["SortingCol"].ToString(); }
            set { ViewState["SortingCol"] = value; }
        }

        public String SortingDir
        {
            get { return (ViewState["SortingDir"] == null) ? "ASC" : ViewState["SortingDir"].ToString(); }
            set { ViewState["SortingDir"] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            // The dataset and view must exist before Page_Load, which binds them.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the typed dataset with the en-US locale and a view over its
        /// AK_ROZWIAZANIA_UMOWY_LIST table.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsWspolpraca = new GardaRia.KOLKaP.DsWspolpraca();
            this.dvWypRozw = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvWypRozw)).BeginInit();
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvWypRozw
            // 
            this.dvWypRozw.Table = this.dsWspolpraca.AK_ROZWIAZANIA_UMOWY_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvWypRozw)).EndInit();
        }

        protected void gvRozwiazania_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The selection index is kept unless the new page has fewer rows, which Odswiez then
            // handles.
            gvRozwiazania.PageIndex = e.NewPageIndex;
            Odswiez();
        }
        protected void gvRozwiazania_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the buttons are updated; no new query runs.
            UstawPrzyciski(gvRozwiazania.SelectedRow);
        }
        protected void gvRozwiazania_Sorting(object sender, GridViewSortEventArgs e)
        {
            // A new column starts ascending and the same column toggles. Example: the first click
            // on NAZWISKO gives DESC, because the default is already NAZWISKO ASC.
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }
            // Clearing the selection makes Odswiez select the first row of the re-sorted data.
            gvRozwiazania.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        private void UstawWiersz(GridViewRow gvr)
        {
            if (gvr.RowType == DataControlRowType.DataRow)
            {
                // RowState is compared exactly, so combined states such as Selected with Edit fall
                // through to the last branch.
                if (gvr.RowState == DataControlRowState.Selected || gvr.RowState == (DataControlRowState.Alternate | DataControlRowState.Selected))
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='Orange';";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='Gray';";
                }
                else if (gvr.RowState == DataControlRowState.Alternate)
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='#DCDCDC'";
                }
                else
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='#F5F5F5'";
                }

                // Posts back the grid's "Select$n" command, so clicking anywhere on a row selects
                // it and raises SelectedIndexChanged. Registering for event validation is allowed
                // only during rendering, which is why this runs from Render.
                gvr.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(gvRozwiazania, "Select$" + gvr.RowIndex.ToString(), true);
            }
        }

        public AdmWspFiltry1 Master
        {
            // The cast throws if the page runs under any master other than AdmWspFiltry1.
            get { return (AdmWspFiltry1)base.Master; }
        }

    }
}
