/*
 * Lists the penalties and rewards for the firm in the session, lets the user pick one, and sends
 * them to the add, browse, edit or delete pages. Page_Load takes the connection string and filters
 * from the session and calls Odswiez, which fills AK_KARY_NAGRODY_LIST through a stored procedure,
 * sorts it and binds the grid. The selected record is kept in the session as KARA_NAGRODA_ROW, and
 * its path stage as KARA_NAGRODA_ETAP. Grid events update these keys and rebind. UstawPrzyciski
 * then sets the buttons from the user's functions, the record's flags and its stage. Sort column
 * and direction live in ViewState, so they survive postbacks.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using GardaRia.KOLKaP.Class;
    using GardaRia.KOLKaP.Class.Wspolpraca;
    using GardaRia.DataMod;

	public class AdmWspKaryNagrodyLista : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset whose AK_KARY_NAGRODY_LIST table receives the procedure result. The same
        /// table gives the total row count shown in the pager.
        /// </summary>
        protected DsWspolpraca dsWspolpraca;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdKaryNagrodyList;
        /// <summary>
        /// View over AK_KARY_NAGRODY_LIST, set in InitializeComponent. Odswiez sets its Sort before
        /// binding the grid.
        /// </summary>
        protected System.Data.DataView dvKaryNagrody;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton btnDodaj;
        protected System.Web.UI.WebControls.LinkButton btnEdytuj;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgKaryNagrody;

        #region Wlasciwosci

        /// <summary>
        /// Kolumna wg ktorej sa posortowane dane
        /// </summary>
        private string SortingCol
        {
            get
            {
                // Until a sort has been chosen, the list is ordered by surname.
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "NAZWISKO";
            }
            set
            { this.ViewState["SortingCol"] = value; }
        }

        /// <summary>
        /// Kierunek sortowania
        /// </summary>
        public string SortingDir
        {
            get
            {
                // The default direction is ascending, so a first load sorts as "NAZWISKO ASC".
                if (this.ViewState["SortingDir"] != null)
                    return this.ViewState["SortingDir"].ToString();
                else
                    return "ASC";
            }
            set
            { this.ViewState["SortingDir"] = value; }
        }
        #endregion Wlasciwosci

        #region Inicjalizacja strony

        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Without a session connection string, only the no-session message is written. No data
            // is loaded and no buttons are set.
            if (Session["CONNECTION_STRING"] != null)
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                // After an add, the previously stored row is dropped so that Odswiez selects the
                // first row again.
                if (Session["KN_AKCJA"] != null && Session["KN_AKCJA"].ToString() == "DODAJ")
                {
                    Session.Remove("KARA_NAGRODA_ROW");
                }

                // Clears action and row keys left by this page and by the employment and
                // cooperation pages, so that their state does not carry into this list.
                Session.Remove("KN_AKCJA");
                Session.Remove("ZATRUDNIENIE_ROW");
                Session.Remove("ZATRUDNIENIE_ADRESY_ROW");
                Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
                Session.Remove("ZATRUDNIENIE_AKCJA");
                Session.Remove("WSP_PU_ROW");
                Session.Remove("WSP_PU_AKCJA");
                Session.Remove("WSP_ROW");
                Session.Remove("WSP_AKCJA");
                Wspolne.PageSize(ref this.dgKaryNagrody);
                this.Odswiez();
                this.ZaznaczKolumne();
            }

        }

        #endregion Inicjalizacja strony

        /// <summary>
        /// Odswiezenie listy kar i nagrod
        /// </summary>
        private void Odswiez()
        {
            // Without the filter object in the session, nothing is queried, but the buttons are
            // still set.
            if (Session["WSP_PARAMETRY"] != null)
            {
                try
                {
                    WspolpracaParametry p = (WspolpracaParametry)Session["WSP_PARAMETRY"];

                    this.cmdKaryNagrodyList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                    if (p.ID_MPZ_JEST)
                        this.cmdKaryNagrodyList.Parameters["@P_ID_MPZ"].Value = p.ID_MPZ;
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_ID_MPZ"].Value = DBNull.Value;

                    // An empty filter text is sent as a database NULL rather than as an empty
                    // string. The same holds for surname, file number and PESEL.
                    if (p.IMIE != "")
                        this.cmdKaryNagrodyList.Parameters["@P_IMIE"].Value = p.IMIE;
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_IMIE"].Value = DBNull.Value;

                    if (p.NAZWISKO != "")
                        this.cmdKaryNagrodyList.Parameters["@P_NAZWISKO"].Value = p.NAZWISKO;
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_NAZWISKO"].Value = DBNull.Value;

                    if (p.NR_KARTOTEKI != "")
                        this.cmdKaryNagrodyList.Parameters["@P_NR_KARTOTEKI"].Value = p.NR_KARTOTEKI;
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;

                    if (p.PESEL != "")
                        this.cmdKaryNagrodyList.Parameters["@P_PESEL"].Value = p.PESEL;
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_PESEL"].Value = DBNull.Value;

                    // The bool flag is sent as the character T or N.
                    if (p.AKTUALNE)
                        this.cmdKaryNagrodyList.Parameters["@P_AKTUALNE"].Value = "T";
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_AKTUALNE"].Value = "N";

                    if (p.STATUS != null)
                        this.cmdKaryNagrodyList.Parameters["@P_STATUS"].Value = p.STATUS;
                    else
                        this.cmdKaryNagrodyList.Parameters["@P_STATUS"].Value = DBNull.Value;

                    string errKom = "";
                    // On a read error, the method returns before UstawPrzyciski, so the buttons
                    // keep their previous state.
                    if (!GardaRia.DataMod.Data.GetTable(this.cmdKaryNagrodyList, this.dsWspolpraca.AK_KARY_NAGRODY_LIST, ref errKom))
                    {
                        this.lblError.Text = Wspolne.FormatJQueryError(errKom);
                        return;
                    }

                    // Builds the sort expression from ViewState, for example "NAZWISKO ASC" on
                    // first load or "NAZWISKO DESC" after a second click on that column.
                    dvKaryNagrody.Sort = SortingCol + " " + SortingDir;

                    dgKaryNagrody.DataBind();

                    // Auto-selection happens only when rows exist, no grid row is selected and no
                    // record is stored in the session. In that case, the first row on the current
                    // page becomes the selected record.
                    if (this.dsWspolpraca.AK_KARY_NAGRODY_LIST.Rows.Count > 0 && dgKaryNagrody.SelectedIndex == -1 && Session["KARA_NAGRODA_ROW"] == null)
                    {
                        dgKaryNagrody.SelectedIndex = 0;
                        // The record is built from the grid row's cells, so its fields depend on
                        // the column order in the grid.
                        KaryNagrodyRow knr = new KaryNagrodyRow(dgKaryNagrody.SelectedItem.Cells);
                        Session["KARA_NAGRODA_ROW"] = knr;
                        if (!this.OdczytajEtap(knr.ID_UMOWY_SLOWNIK, knr.ID_ETAPU))
                        {
                            return;
                        }
                        // Reloads the page as a fresh request. The stored row now stops this
                        // branch from running again, and the buttons are set on that load.
                        Response.Redirect("AdmWspKaryNagrodyLista.aspx");
                    }
                }
                catch (Exception ex)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError(ex.Message + " " + ex.StackTrace);
                }
            }
            this.UstawPrzyciski();
        }

        private bool OdczytajEtap(Guid idUmowySlownik, Guid idEtapu)
        {
            // A failed read stores no stage. Because of that, UstawPrzyciski skips the rights
            // block, which needs both session keys.
            Etap etap = new Etap();

            try
            {
                // The old stage is cleared first so that a failure cannot leave the stage of a
                // previously selected record.
                Session["KARA_NAGRODA_ETAP"] = null;
                etap = new Etap(idUmowySlownik, idEtapu, "KN");
                Session["KARA_NAGRODA_ETAP"] = etap;
            }
            catch (Exception ex)
            {
                this.lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki dla wniosku: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zaznaczenie kolumny wg ktorej sa posortowane dane w datagrid
        /// </summary>
        private void ZaznaczKolumne()
        {
            // zaznaczenie kolumny -> wg ktorej sa posortowane dane
            for (int i = 0; i < this.dgKaryNagrody.Columns.Count; i++)
            {
                // The column whose SortExpression matches SortingCol gets a silver background.
                // Every other column's colour is reset, so only one column is marked.
                if (this.dgKaryNagrody.Columns[i].SortExpression == SortingCol)
                    this.dgKaryNagrody.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                else
                    this.dgKaryNagrody.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Uaktualnia zawartosc i aktywnosc przyciskow  
        /// </summary>
        private void UstawPrzyciski()
        {
            // Delete and Add start disabled on every call. Only the checks below turn them on,
            // while the edit button is not reset here.
            btnUsun.Enabled = false;
            btnDodaj.Enabled = false;
            btnDodaj.Visible = false;

            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcje = this.OdswiezFunkcjeUzytkownika();

            // ustawienie aktywnosci przycisku Dodaj
            if (dtFunkcje != null && dtFunkcje.Rows.Count > 0)
            {
                // Add is shown when the user has the KJ or the PAK function. Either one is enough.
                DataRow[] rows = dtFunkcje.Select("KOD = 'KJ'");
                if (rows != null && rows.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }
                rows = dtFunkcje.Select("KOD = 'PAK'");
                if (rows != null && rows.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }
            }


            // Record-level rights need both the selected row and its stage. Without either, the
            // edit button keeps its previous state.
            if (Session["KARA_NAGRODA_ROW"] != null && Session["KARA_NAGRODA_ETAP"] != null)
            {
                KaryNagrodyRow knr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                Etap e = (Etap)Session["KARA_NAGRODA_ETAP"];

                // ustawienie prawa do aktualnego wniosku
                bool pak = (knr.PAK.ToUpper() == "T");
                bool kj = (knr.KJ.ToUpper() == "T");
                bool ap = (knr.AP.ToUpper() == "T");
                bool pz = (knr.PZ.ToUpper() == "T");
                bool za = (knr.ZARZAD.ToUpper() == "T");
                // Any selected record can at least be browsed. The button text is also the mode
                // that btnEdytuj_Click passes on.
                btnEdytuj.Enabled = true;
                btnEdytuj.Text = "Przeglądaj";

                bool sprawdzajacy = false;
                // True when ZAT_KJ is the current stage or any of the next three. Example:
                // KOD_KOLEJNEGO2 = ZAT_KJ makes it true.
                if (e.KOD == "ZAT_KJ" ||
                    e.KOD_KOLEJNEGO == "ZAT_KJ" ||
                    e.KOD_KOLEJNEGO2 == "ZAT_KJ" ||
                    e.KOD_KOLEJNEGO3 == "ZAT_KJ")
                    sprawdzajacy = true;

                // start scieżki
                if (knr.STATUS_KOD == "WPR")
                {
                    if (kj || (pak && sprawdzajacy))
                    {
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                    }
                    return;
                }

                // kierownik jednostki - etap wypełniania
                if (e.KOD == "ZAT_KJ")
                {
                    if (kj)
                    {
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                        return;
                    }
                    return;
                }

                // etap administracyjno prawny
                if (e.KOD == "ZAT_AP")
                {
                    if (ap)
                        btnEdytuj.Text = "Edytuj";
                    return;
                }

                // działu pracy zarobkowej - etap wstepnej oceny pracy zarobkowej 
                if (e.KOD == "ZAT_PZ")
                {
                    if (pz)
                        btnEdytuj.Text = "Edytuj";
                    return;
                }

                // zarząd - etap decyzji
                if (e.KOD == "ZAT_ZA")
                {
                    if (za)
                        btnEdytuj.Text = "Edytuj";
                }
            }
        }

        /// <summary>
        /// Dodaj nową karę/nagrodę
        /// </summary>
        protected void btnDodaj_Click(object sender, System.EventArgs e)
        {
            // A new record starts with no selection. The contracts page is opened with KARA as the
            // source.
            Session.Remove("KARA_NAGRODA_ROW");
            Response.Redirect("AdmWspUmowy.aspx?ZRODLO=KARA", true);
        }

        /// <summary>
        /// wywolanie strony edycji lub przeglądania kary/nagrody
        /// </summary>
        protected void btnEdytuj_Click(object sender, System.EventArgs e)
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                // The mode follows the text set by UstawPrzyciski: Przeglądaj opens read-only, and
                // anything else opens for editing.
                if (btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmWspKaryNagrodySzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmWspKaryNagrodySzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        /// <summary>
        /// wywolanie strony usuwania kary/nagrody
        /// </summary>
        protected void btnUsun_Click(object sender, System.EventArgs e)
        {
            // Nothing happens without a stored record. The details page receives USUN as the
            // action.
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                Response.Redirect("AdmWspKaryNagrodySzczegoly.aspx?AKCJA=USUN", true);
            }
        }

        #region Zdarzenia GRID

        /// <summary>
        /// przedstawienie wybranego (zaznaczonego) w datagrid wiersza
        /// </summary>
        private void dgKaryNagrody_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Reacts to any command from a data row, including the row-click postback set up in
            // ItemDataBound. Header and pager items are ignored.
            if (e.Item.ItemType == ListItemType.Item ||
    e.Item.ItemType == ListItemType.AlternatingItem ||
    e.Item.ItemType == ListItemType.SelectedItem)
            {
                KaryNagrodyRow knr = new KaryNagrodyRow(e.Item.Cells);
                Session["KARA_NAGRODA_ROW"] = knr;
                // The return value is not checked. A failed stage read leaves the stage key null,
                // and the rebind then skips the record rights.
                this.OdczytajEtap(knr.ID_UMOWY_SLOWNIK, knr.ID_ETAPU);
                // The rebind runs with a stored row, so Odswiez does not auto-select or redirect,
                // and ItemDataBound marks the new row.
                this.Odswiez();
            }
        }

        /// <summary>
        /// kolorowanie wierszy i podpinanie zdarzen dla poszczegolnych wierszy
        /// </summary>
        private void dgKaryNagrody_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Hover and click behaviour is attached only to data rows, not to header, footer or
            // pager items.
            if (e.Item.ItemType == ListItemType.SelectedItem ||
                e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // ustalenie z jakiego obiektu zostalo wywolane Zdarzenie ItemDataBound (UniqueId)
                string itemUniqID = e.Item.UniqueID;
                // wygenerowanie UniqueID tak jak w javascript   
                itemUniqID = itemUniqID.Replace(":", "$");
                // Replacing ':' with '$' and appending $ctl00 gives the name of the row's first
                // child control. For example, a:b becomes a$b$ctl00, so a click anywhere on the
                // row posts back as that control.
                itemUniqID = itemUniqID + "$ctl00";

                // The stored record is matched by its ID in cell 1. Example: a row whose cell 1
                // text equals the stored ID_KARY_NAGRODY is painted gray and hovers orange.
                if ((Session["KARA_NAGRODA_ROW"] != null) && (e.Item.Cells[1].Text == ((KaryNagrodyRow)Session["KARA_NAGRODA_ROW"]).ID_KARY_NAGRODY.ToString()))
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = System.Drawing.Color.Gray;
                }
                else
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    // On mouse-out, other rows return to their alternating colours: Gainsboro for
                    // plain items and WhiteSmoke for the rest.
                    if (e.Item.ItemType == ListItemType.Item) // co drugi rekord inny kolor
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    else
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                }
                e.Item.Attributes.Add("onclick", "__doPostBack('" + itemUniqID + "','')");
            }

        }

        /// <summary>
        /// posortowanie listy kar i nagród
        /// </summary>
        private void dgKaryNagrody_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Clicking a new column sorts it ascending, and clicking the same column again flips
            // the direction. Example: NAZWISKO ASC becomes NAZWISKO DESC, then clicking PESEL
            // gives PESEL ASC.
            if (e.SortExpression != this.SortingCol)
            {
                this.SortingCol = e.SortExpression;
                this.SortingDir = "ASC";
            }
            else
            {
                if (this.SortingDir == "ASC")
                    this.SortingDir = "DESC";
                else
                    this.SortingDir = "ASC";
            }
            // The positional selection is cleared because the same index would point to another
            // row after reordering. The stored record stays, so Odswiez does not auto-select.
            this.dgKaryNagrody.SelectedIndex = -1;
            this.ZaznaczKolumne();
            this.Odswiez();
        }

        /// <summary>
        /// zmiana "strony" w datagrid
        /// </summary>
        private void dgKaryNagrody_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The selection index is per page, so it is cleared when the page changes. The stored
            // record is then highlighted only if it is among the new page's rows.
            this.dgKaryNagrody.CurrentPageIndex = e.NewPageIndex;
            this.dgKaryNagrody.SelectedIndex = -1;
            this.Odswiez();
        }

        /// <summary>
        /// wyswietlenie liczby rekordow w pasku stron datagrid
        /// </summary>
        private void dgKaryNagrody_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // The count is added only when the table already holds rows while the pager is being
            // created. It shows the total over all pages, for example "( 57 )", not just the rows
            // on the page.
            if (this.dsWspolpraca.AK_KARY_NAGRODY_LIST.Rows.Count > 0)
                if (e.Item.ItemType == ListItemType.Pager)
                {
                    TableCell pagerCell = (TableCell)e.Item.Controls[0];
                    Label lblPager = new Label();
                    lblPager.Text = "&nbsp;&nbsp;&nbsp;( " + this.dsWspolpraca.AK_KARY_NAGRODY_LIST.Rows.Count.ToString() + " )";
                    lblPager.ID = "lblPager";
                    pagerCell.Controls.Add(lblPager);
                }

        }
        #endregion Zdarzenia GRID


        /// <summary>
        /// Odswiezenie funkcji uzytkownika
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            // On a read error, this empty table is returned, which leaves Add hidden, and the
            // error is shown in lblError.
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();

            SqlCommand cmdFunkcje = new SqlCommand();
            cmdFunkcje.CommandType = CommandType.StoredProcedure;
            cmdFunkcje.CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]";
            cmdFunkcje.Parameters.Add("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier);
            cmdFunkcje.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
            // Uses its own connection built from the session string, separate from the page's
            // shared conn.
            cmdFunkcje.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdFunkcje.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            cmdFunkcje.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            String errKom = "";
            if (!Data.GetTable(cmdFunkcje, dt, ref errKom))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: " + errKom);
            }

            return dt;
        }

        #region Designer generated code

        protected override void OnInit(EventArgs e)
        {
            // Designer objects and grid event handlers are set up before base.OnInit, so they
            // exist for the rest of the page lifecycle.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the dataset, connection, list command and view, and wires the five grid event
        /// handlers. The connection string set here is replaced in Page_Load by the session value
        /// before any query runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsWspolpraca = new DsWspolpraca();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdKaryNagrodyList = new System.Data.SqlClient.SqlCommand();
            this.dvKaryNagrody = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvKaryNagrody)).BeginInit();
            this.dgKaryNagrody.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgKaryNagrody_ItemCreated);
            this.dgKaryNagrody.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgKaryNagrody_ItemCommand);
            this.dgKaryNagrody.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgKaryNagrody_PageIndexChanged);
            this.dgKaryNagrody.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgKaryNagrody_SortCommand);
            this.dgKaryNagrody.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgKaryNagrody_ItemDataBound);
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVSTATION;packet size=4096;user id=devuser;data source=dbhost.example;pers" +
    "ist security info=False;initial catalog=LanriZo_TEST";
            // 
            // cmdKaryNagrodyList
            // 
            this.cmdKaryNagrodyList.CommandText = "dbo.[AK_KARY_NAGRODY_LIST]";
            this.cmdKaryNagrodyList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKaryNagrodyList.Connection = this.conn;
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.NChar));
            this.cmdKaryNagrodyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 10));
            // 
            // dvKaryNagrody
            // 
            this.dvKaryNagrody.Table = this.dsWspolpraca.AK_KARY_NAGRODY_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvKaryNagrody)).EndInit();

        }
        #endregion

    }
}
