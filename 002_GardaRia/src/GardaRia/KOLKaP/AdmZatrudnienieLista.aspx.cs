/*
 * Shows a paged, sortable grid of employment records for the company in session, filtered by
 * parameters stored in session, and sends the user to the details page to add, edit, browse or
 * delete one. On first load Page_Load clears session keys left by the details pages. Odswiez then
 * runs the list stored procedure into the typed dataset, binds the grid through a DataView sorted
 * by SortingCol and SortingDir, and calls UstawPrzyciski. UstawPrzyciski enables buttons from the
 * user's function codes and the state of the selected row. Clicking a row stores a ZatrudnienieRow
 * under ZATRUDNIENIE_ROW. The button handlers read that row, store an Etap built from it, and
 * redirect with an AKCJA query value.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Podsumowanie opisu dla AdmZatrudnienieLista.
    /// </summary>
    public class AdmZatrudnienieLista : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset whose AK_ZATRUDNIENIE_LIST table is filled by cmdZatrudnienie and shown
        /// through dvZatrudnienie; it is created anew in InitializeComponent, so it holds rows only
        /// when Odswiez ran in the same request.
        /// </summary>
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        /// <summary>
        /// Page_Load replaces the connection string from the session before any query runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdZatrudnienie;
        /// <summary>
        /// Bound to the list table in InitializeComponent; Odswiez sets its Sort before each bind.
        /// </summary>
        protected System.Data.DataView dvZatrudnienie;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton btnDodaj;
        protected System.Web.UI.WebControls.LinkButton btnEdytuj;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgZatrudnienie;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If the session check fails, the method returns at once, so no data load and no
            // button script setup happen on that request.
            if (KOLKaP.Class.Wspolne.SprawdzSesje(this, ViewState))
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else return;

            if (!IsPostBack)
            {
                // Only a DODAJ action clears the selected row and its addresses. After an add,
                // Odswiez therefore selects the first row again, while after an edit the previous
                // selection is kept.
                if (Session["ZATRUDNIENIE_AKCJA"] != null)
                {
                    if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
                    {
                        Session.Remove("ZATRUDNIENIE_ROW");
                        Session.Remove("ZATRUDNIENIE_ADRESY_ROW");
                    }
                }
                // These keys are removed on every first load, whatever the action was. This
                // includes ZATRUDNIENIE_AKCJA itself, so the DODAJ check above sees it once.
                Session.Remove("OBYWATELSTWA");
                Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
                Session.Remove("ZATRUDNIENIE_AKCJA");
                Session.Remove("ZATRUDNIENIE_PRZYCISK_CLICK");
                Session.Remove("WSP_PU_ROW");
                Session.Remove("WSP_PU_AKCJA");
                Session.Remove("WSP_ROW");
                Session.Remove("WSP_AKCJA");
                Session.Remove("KARA_NAGRODA_ROW");
                Session.Remove("KN_AKCJA");
                Session.Remove("AK_ZATRUDNIENIE_POCHODNE");
                // The grid's page size is set before the first bind so the pager uses it.
                KOLKaP.Class.Wspolne.PageSize(ref dgZatrudnienie);
                Odswiez();
                // Highlights the current sort column; on first load this is NAZWISKO unless
                // ViewState already holds another.
                ZaznaczKolumne();
            }

            // Added on every request, postbacks included. The script shows the blocking overlay
            // only when the link has an href, so a disabled LinkButton, which renders without one,
            // does not block the page.
            btnDodaj.Attributes.Add("OnClick", "javascript: if ($(\"[id$=btnDodaj]\").attr('href')){$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><span style=\"font-size:12pt;\"> Trwa zapisywanie danych.</span><div style=\"heigth:20px;\">&nbsp;<div>' });};");
            btnEdytuj.Attributes.Add("OnClick", "javascript: if ($(\"[id$=btnEdytuj]\").attr('href')){$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><span style=\"font-size:12pt;\"> Trwa zapisywanie danych.</span><div style=\"heigth:20px;\">&nbsp;<div>' });};");
            btnUsun.Attributes.Add("OnClick", "javascript: if ($(\"[id$=btnUsun]\").attr('href')){$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><span style=\"font-size:12pt;\"> Trwa zapisywanie danych.</span><div style=\"heigth:20px;\">&nbsp;<div>' });};");
        }

        /// <summary>
        /// Reloads the list and resets the buttons. With no ZATRUDNIENIE_PARAMETRY in session, it
        /// skips the query and the grid stays unbound, but the buttons are still set.
        /// </summary>
        private void Odswiez()
        {
            if (Session["ZATRUDNIENIE_PARAMETRY"] != null)
                {
                try
                {
                    KOLKaP.Class.Zatrudnienie.ZatrudnienieParametry parametry = (KOLKaP.Class.Zatrudnienie.ZatrudnienieParametry)Session["ZATRUDNIENIE_PARAMETRY"];
                    this.cmdZatrudnienie.Parameters["@P_ID_FIRMY"].Value = ((Guid)Session["ID_FIRMY"]);
                    // ID_MPZ_JEST decides whether the cost-centre filter is sent or replaced by
                    // DBNull.
                    if (!parametry.ID_MPZ_JEST)
                        this.cmdZatrudnienie.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    else
                        this.cmdZatrudnienie.Parameters["@P_ID_MPZ"].Value = parametry.ID_MPZ;
                    
                    this.cmdZatrudnienie.Parameters["@P_STATUS"].Value = parametry.STATUS;
                    // DateTime.MinValue means no date was chosen; the parameter is then left unset
                    // instead of receiving that value.
                    if (parametry.DATA_OD != DateTime.MinValue)
                    {
                        this.cmdZatrudnienie.Parameters["@P_DATA_OD"].Value = parametry.DATA_OD;                    
                    }
                    if (parametry.DATA_DO != DateTime.MinValue)
                    {
                        this.cmdZatrudnienie.Parameters["@P_DATA_DO"].Value = parametry.DATA_DO;                    
                    }
                    // Null name filters leave their parameters unset in the same way.
                    if (parametry.IMIE != null)
                        this.cmdZatrudnienie.Parameters["@P_IMIE"].Value = parametry.IMIE;
                    if (parametry.NAZWISKO != null)
                        this.cmdZatrudnienie.Parameters["@P_NAZWISKO"].Value = parametry.NAZWISKO;

                    // Adds HASLO_LDAP as a byte array column if the typed table lacks it, so the
                    // fill can store it and the loop below can read it.
                    if (!dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Columns.Contains("HASLO_LDAP"))
                        dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Columns.Add("HASLO_LDAP", typeof(byte[]));

                    string blad="";


                    // Cleared before the query, so a failed or thrown load leaves null rather than
                    // the lookup from an earlier request.
                    Session["ZATRUDNIENIE_ROW_HASLA"] = null;
                    if (!DataMod.Data.GetTable(this.cmdZatrudnienie, dsZatrudnienie.AK_ZATRUDNIENIE_LIST, ref blad))
                    {
                        lblError.Text =KOLKaP.Class.Wspolne.FormatJQueryError(blad);
                        return;
                    }

                    // Maps each ID_WNIOSKU to its HASLO_LDAP value. SortedList.Add throws on a
                    // duplicate key; the catch below would then show the error and leave the
                    // session entry null.
                    SortedList lSortedlist = new SortedList();
                    for (int i = 0; i < dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Rows.Count; i++)
                    {
                        lSortedlist.Add(dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Rows[i]["ID_WNIOSKU"], dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Rows[i]["HASLO_LDAP"]);
                    }
                    Session["ZATRUDNIENIE_ROW_HASLA"] = lSortedlist;


                    // With the defaults this gives "NAZWISKO ASC"; a sort toggle on the same
                    // column gives "NAZWISKO DESC".
                    dvZatrudnienie.Sort = SortingCol + " " + SortingDir;
                    dgZatrudnienie.DataBind();
                    
                    // This branch auto-selects a row only when rows exist, the grid has no
                    // selection and no row is in session. The first grid item's cells become the
                    // session row. The redirect then reloads the page, so the first-load path runs
                    // again with that row highlighted and the buttons set for it.
                    if (dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Rows.Count > 0 &&
                        dgZatrudnienie.SelectedIndex == -1 &&
                        Session["ZATRUDNIENIE_ROW"] == null)
                    {
                        dgZatrudnienie.SelectedIndex = 0;
                        Session["ZATRUDNIENIE_ROW"] = new KOLKaP.Class.Zatrudnienie.ZatrudnienieRow(dgZatrudnienie.SelectedItem.Cells);
                        Response.Redirect("AdmZatrudnienieLista.aspx");
                    }
                }
                catch (Exception ex)
                {
                    // The exception message and stack trace are shown through the shared jQuery
                    // error formatter.
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError(ex.Message + " " + ex.StackTrace);
                }
            }
            // Runs whether or not the load succeeded, so the buttons always reflect the current
            // session row and user functions.
            UstawPrzyciski();
        }

        /// <summary>
        /// Gives a silver background to every column whose SortExpression equals SortingCol and
        /// resets all other columns to Color.Empty, so only the sorted column stays marked.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int a = 0; a < dgZatrudnienie.Columns.Count; a++)
            {
                if (dgZatrudnienie.Columns[a].SortExpression == SortingCol)
                    dgZatrudnienie.Columns[a].ItemStyle.BackColor = Color.Silver;
                else
                    dgZatrudnienie.Columns[a].ItemStyle.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Reads the current user's function codes for the session company into a new typed table
        /// using its own new connection. On failure it shows the error and still returns the table,
        /// which may then be empty, so the caller never gets null from here.
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            var adapter = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
            SqlCommand command = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                Parameters = 
                {
                    {"@P_ID_UZYTKOWNIKA",SqlDbType.UniqueIdentifier},
                    {"@P_ID_FIRMY",SqlDbType.UniqueIdentifier}
                },
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
            };
            command.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string blad = "";
            if(!DataMod.Data.GetTable(command, adapter, ref blad))
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: " + blad);
            }
            return adapter;
        }

        /// <summary>
        /// All three buttons start disabled and are enabled only by the rules below, so any failure
        /// leaves them off.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnEdytuj.Enabled = false;
            btnUsun.Enabled = false;
            btnDodaj.Enabled = false;

            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable userAdapter = OdswiezFunkcjeUzytkownika();

            if (userAdapter != null && userAdapter.Rows.Count > 0)
            {
                // Add is enabled for users with function PAK; KJ is checked only when PAK is
                // absent, and either code alone is enough.
                DataRow[] userRows = userAdapter.Select("KOD = 'PAK'");

                if (userRows != null && userRows.Length > 0)
                { 
                    btnDodaj.Enabled = true;
                }
                else
                {
                    userRows = userAdapter.Select("KOD = 'KJ'");
                    if (userRows != null && userRows.Length > 0)
                    {
                        btnDodaj.Enabled = true;
                    }
                }
            }           
            // Edit and delete depend on the row selected in session; with none, both stay
            // disabled.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                try
                {                    
                    // The stage code of this Etap chooses which role flag on the row allows full
                    // editing.
                    KOLKaP.Class.Etap etap = new KOLKaP.Class.Etap(row.ID_UMOWY_SLOWNIK, row.ID_ETAPU, "WOZ");
                    // Full editing applies only if the row is not blocked and not cancelled
                    // (DATA_ANULOWANIA at or below MinValue). In addition, either the status is
                    // WPR and the user has PAK or KJ, or the stage code matches a role flag set to
                    // "T". For example, stage ZAT_PRW with PRAWNIK "T" gives Edytuj and enables
                    // delete.
                    if (row.BLOKADA != "T" && row.DATA_ANULOWANIA <= DateTime.MinValue &&
                        (
                         (row.STATUS_KOD == "WPR" && (row.PAK=="T" || row.KJ == "T")) ||
                         (etap.KOD == "ZAT_KJ" && row.KJ == "T") ||
                         (etap.KOD == "ZAT_PRW" && row.PRAWNIK == "T") ||
                         (etap.KOD == "ZAT_AP" && row.AP == "T") ||
                         (etap.KOD == "ZAT_PZ" && row.PZ == "T") ||
                         (etap.KOD == "ZAT_ZA" && row.ZARZAD == "T")
                        )
                    )
                    {
                            
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                    }
                    else
                        if (row.DATA_PODPISANIA > DateTime.MinValue && 
                           (row.WYNAGRODZENIE == 0 || row.WYNAGRODZENIE <= decimal.MinValue) && 
                           row.DATA_WYDRUKOWANIA_RACHUNKU <= DateTime.MinValue && (row.ZLECENIE == "T" || row.DZIELO == "T")
                           && (row.KJ == "T" || row.PAK == "T"))
                        {
                            // This case covers a signed contract with zero or no wage and no
                            // printed bill, of type ZLECENIE or DZIELO, for a user flagged KJ or
                            // PAK. It allows editing, but delete stays disabled.
                            btnEdytuj.Text = "Edytuj";                                                        
                        }
                        else
                        {
                            // Any other row can only be browsed. The label matters beyond display,
                            // because btnEdytuj_Click reads it to choose between PRZEGLADAJ and
                            // EDYTUJ.
                            btnEdytuj.Text = "Przeglądaj";
                            btnUsun.Enabled = false;
                        }

                    // Reached in all three cases, so with a row selected the edit button is always
                    // enabled and only its label differs; an exception above leaves it disabled.
                    btnEdytuj.Enabled = true;
                }
                catch (Exception ex)
                {
                    // Covers failures such as building the Etap for a row with unexpected
                    // identifiers.
                    lblError.Text = KOLKaP.Class.Wspolne.FormatJQueryError("Bład podczas ustawiania statusu edycji: " + ex.Message);

                }
            }
        }

        /// <summary>
        /// Drops the selected row and all per-record session data so the details page starts empty,
        /// then ends the response with the redirect.
        /// </summary>
        protected void btnDodaj_Click(object sender, System.EventArgs e)
        {
            Session.Remove("ZATRUDNIENIE_ADRESACI_ZA");
            Session.Remove("ZATRUDNIENIE_ADRESACI_PZ");
            Session.Remove("ZATRUDNIENIE_ROW");
            Session.Remove("ZATRUDNIENIE_ADRESY_ROW");
            Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
            Session.Remove("ZATRUDNIENIE_APLIKACJE_PRAWA");
            Session.Remove("ZATRUDNIENIE_MPZ_PRAWA");
            Session.Remove("ZATRUDNIENIE_ETAP");
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=DODAJ", true);
        }

        /// <summary>
        /// Stores the stage of the selected row for the details page. With no row in session,
        /// nothing redirects and the page simply re-renders.
        /// </summary>
        protected void btnUsun_Click(object sender, System.EventArgs e)
        {
            Session.Remove("ZATRUDNIENIE_ADRESACI_ZA");
            Session.Remove("ZATRUDNIENIE_ADRESACI_PZ");
            Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
            Session.Remove("ZATRUDNIENIE_APLIKACJE_PRAWA");
            Session.Remove("ZATRUDNIENIE_MPZ_PRAWA");
            Session.Remove("ZATRUDNIENIE_ETAP");
            if (Session["ZATRUDNIENIE_ROW"] != null) {
                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = 
                    (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                KOLKaP.Class.Etap etap = new KOLKaP.Class.Etap(row.ID_UMOWY_SLOWNIK, row.ID_ETAPU, "WOZ");

                Session["ZATRUDNIENIE_ETAP"] = etap;
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=USUN", true);
            }
        }

        protected void btnEdytuj_Click(object sender, System.EventArgs e)
        {
            Session.Remove("ZATRUDNIENIE_ADRESACI_ZA");
            Session.Remove("ZATRUDNIENIE_ADRESACI_PZ");
            Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
            Session.Remove("ZATRUDNIENIE_APLIKACJE_PRAWA");
            Session.Remove("ZATRUDNIENIE_MPZ_PRAWA");
            Session.Remove("ZATRUDNIENIE_ETAP");
            if (Session["ZATRUDNIENIE_ROW"] != null) {
                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row =
                    (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                KOLKaP.Class.Etap etap = new KOLKaP.Class.Etap(row.ID_UMOWY_SLOWNIK, row.ID_ETAPU, "WOZ");

                Session["ZATRUDNIENIE_ETAP"] = etap;
                // On a postback, Page_Load does not call Odswiez, so this is the label from the
                // last render, restored from ViewState, as set by UstawPrzyciski.
                if (btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        /// <summary>
        /// Fires when a row's onclick postback is raised. The clicked row becomes the session row,
        /// and Odswiez rebinds so the highlight and button states follow it.
        /// </summary>
        private void dgZatrudnienie_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                Session["ZATRUDNIENIE_ROW"] = new KOLKaP.Class.Zatrudnienie.ZatrudnienieRow(e.Item.Cells);
                Odswiez();
            }
        }

        /// <summary>
        /// Clearing SelectedIndex keeps the grid selection from carrying over to the new page. The
        /// session row stays set, so Odswiez does not auto-select here.
        /// </summary>
        private void dgZatrudnienie_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgZatrudnienie.CurrentPageIndex = e.NewPageIndex;
            dgZatrudnienie.SelectedIndex = -1;
            Odswiez();
        }

        /// <summary>
        /// A new column starts ascending, and the same column flips direction; clicking NAZWISKO
        /// twice from the defaults gives DESC, then ASC.
        /// </summary>
        private void dgZatrudnienie_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                    SortingDir = "DESC";
                else
                    SortingDir = "ASC";
            }
            dgZatrudnienie.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        /// <summary>
        /// Marks the row whose second cell equals the session row's ID_WNIOSKU in gray with an
        /// orange hover. Other rows get a light blue hover and restore Gainsboro for items or
        /// WhiteSmoke otherwise.
        /// </summary>
        private void dgZatrudnienie_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The item's UniqueID with ':' turned into '$' and "$ctl00" appended names the
                // postback target of the item's first child control, which raises ItemCommand.
                string postback = e.Item.UniqueID;
                postback = postback.Replace(":", "$");
                postback += "$ctl00";

                if (Session["ZATRUDNIENIE_ROW"] != null && e.Item.Cells[1].Text == ((KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).ID_WNIOSKU.ToString())
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = Color.Gray;
                }
                else
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    if (e.Item.ItemType == ListItemType.Item)
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    else
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                }
                e.Item.Attributes.Add("onclick", "__doPostBack('" + postback + "','')");
            }
        }

        /// <summary>
        /// Adds the total row count to the pager, e.g. "( 42 )". This happens only when the dataset
        /// was filled in this request; otherwise the row count is zero and nothing is added.
        /// </summary>
        private void dgZatrudnienie_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            if (dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Rows.Count > 0)
                if (e.Item.ItemType == ListItemType.Pager)
                {
                    TableCell pagerCell = (TableCell)e.Item.Controls[0];
                    Label pagerLabel = new Label();
                    pagerLabel.Text = "&nbsp;&nbsp;&nbsp;( " + dsZatrudnienie.AK_ZATRUDNIENIE_LIST.Rows.Count.ToString() + " )";
                    pagerLabel.ID = "lblPager";
                    pagerCell.Controls.Add(pagerLabel);
                }
        }

        /// <summary>
        /// Stored in ViewState so the sort survives postbacks; it defaults to NAZWISKO.
        /// </summary>
        private string SortingCol
        {
            get 
            {
                if (ViewState["SortingCol"] != null)
                    return ViewState["SortingCol"].ToString();
                else
                    return "NAZWISKO";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// Defaults to ASC; any stored value other than ASC becomes ASC on the next toggle of the
        /// same column.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                    return ViewState["SortingDir"].ToString();
                else
                    return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }

        #region Kod generowany przez Projektanta Formularzy labów Web Forms
        /// <summary>
        /// InitializeComponent must run before base.OnInit so the data components and grid event
        /// handlers exist before Load and postback events.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: Ta wywołanie jest wymagane przez projektanta ASP.NET Web Forms.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.dvZatrudnienie = new System.Data.DataView();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdZatrudnienie = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            this.dgZatrudnienie.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgZatrudnienie_ItemCreated);
            this.dgZatrudnienie.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgZatrudnienie_ItemCommand);
            this.dgZatrudnienie.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgZatrudnienie_PageIndexChanged);
            this.dgZatrudnienie.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgZatrudnienie_SortCommand);
            this.dgZatrudnienie.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgZatrudnienie_ItemDataBound);
            // 
            // dvZatrudnienie
            // 
            this.dvZatrudnienie.Table = this.dsZatrudnienie.AK_ZATRUDNIENIE_LIST;
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC;packet size=4096;user id=devuser;data source=db.example;pers" +
    "ist security info=True;initial catalog=KOLKaP_TEST;password=";
            // 
            // cmdZatrudnienie
            // 
            this.cmdZatrudnienie.CommandText = "dbo.[AK_ZATRUDNIENIE_LIST]";
            this.cmdZatrudnienie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdZatrudnienie.Connection = this.conn;
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 7));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 50));
            this.cmdZatrudnienie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 50));
            ((System.ComponentModel.ISupportInitialize)(this.dvZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            

        }
        #endregion

    }
}
