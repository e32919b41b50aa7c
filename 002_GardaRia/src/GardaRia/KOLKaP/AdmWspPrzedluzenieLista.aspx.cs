/*
 * Shows the rows returned by the AK_PRZEDLUZENIE_UMOWY_LIST stored procedure in a paged, sortable
 * grid, filtered by the WspolpracaParametry object kept in session. Page_Load clears session state
 * left by other screens on first load, then Odswiez fills the table, binds the grid and ends in
 * UstawPrzyciski. The selected row and its path stage (Class.Etap) live in session under
 * WSP_PU_ROW and WSP_PU_ETAP; grid clicks, paging and sorting post back and re-run Odswiez.
 * UstawPrzyciski enables the add, edit and delete links from the user's function codes and the
 * selected row's role flags. The click handlers then move to the details page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using Wspolne = GardaRia.KOLKaP.Class.Wspolne;
using ClassWspolpraca = GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public class AdmWspPrzedluzenieLista : System.Web.UI.Page
    {
        /// <summary>
        /// View over the AK_PRZEDLUZENIE_UMOWY_LIST table; InitializeComponent attaches it, and
        /// Odswiez sets its Sort string before binding.
        /// </summary>
        protected System.Data.DataView dvWspolpraca;
        /// <summary>
        /// InitializeComponent sets a connection string at construction, but Page_Load replaces it
        /// with the session value on every request before any query runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Holds the list table that Odswiez fills; dgWnioski_ItemCreated also reads its row count
        /// for the pager label.
        /// </summary>
        protected DsPrzedluzenie dsPrzedluzenie;
        /// <summary>
        /// Stored-procedure command whose parameters are created in InitializeComponent; Odswiez
        /// sets the filter values by parameter name before each read.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdAKPrzedluzenie;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton btnDodaj;
        protected System.Web.UI.WebControls.LinkButton btnEdytuj;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgWnioski;

        protected void Page_Load(object sender, EventArgs e)
        {
            // When the session check fails the page stops here, so no connection string is set and
            // no query or button setup happens.
            if (!Wspolne.SprawdzSesje(this, ViewState)) { return; }

            // Must run on postbacks too, because grid events call Odswiez, which queries through
            // this connection.
            conn.ConnectionString = Session["CONNECTION_STRING"].ToString();

            // Session cleanup and the first fill happen only on a fresh GET, including the GET
            // caused by Odswiez's own redirect.
            if (!this.IsPostBack)
            {
                // The selected row survives a return to this page unless the previous action was
                // "DODAJ"; the action key itself is then cleared in every case.
                if (Session["WSP_PU_AKCJA"] != null && Session["WSP_PU_AKCJA"].ToString() == "DODAJ")
                {
                    Session.Remove("WSP_PU_ROW");
                }
                Session.Remove("WSP_PU_AKCJA");

                Session.Remove("WSP_PU_MPZ_PRAWA");
                Session.Remove("WSP_PU_APLIKACJE_PRAWA");

                //TO ZWIERA IFORMACJE CZY ZOSTAŁ KLIKNIĘTY JAKIŚ PRZYCISK W ŚCIEŻCE
                //"ZAPISZ" ALBO "ANULUJ"
                Session.Remove("WSP_PU_PRZYCISK_CLICK");

                // Row and action keys kept by other screens are dropped so stale selections from
                // those flows cannot leak into later pages.
                Session.Remove("ZATRUDNIENIE_ROW");
                Session.Remove("ZATRUDNIENIE_ADRESY_ROW");
                Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
                Session.Remove("ZATRUDNIENIE_AKCJA");

                //NARUSZENIE PROCEDURY WSPÓŁPRACY
                Session.Remove("WSP_ROW");
                Session.Remove("WSP_AKCJA");

                //KARY I NAGRODY
                Session.Remove("KARA_NAGRODA_ROW");
                Session.Remove("KN_AKCJA");

                //LECZENIE POCHODNE
                Session.Remove("WSP_PU_POCHODNE");

                // Paging size is applied before the first bind so the initial grid already pages
                // correctly.
                Wspolne.PageSize(ref this.dgWnioski);
                Odswiez();
                ZaznaczKolumne();
            }
        }

        /// <summary>
        /// Re-reads and rebinds the list only when filter parameters are in session; without them
        /// the grid stays unbound, but the buttons are still updated at the end.
        /// </summary>
        private void Odswiez()
        {
            // If the session key holds another type, the cast below throws and the catch shows the
            // message in lblError.
            if (Session["WSP_PARAMETRY"] != null)
            {
                try
                {
                    ClassWspolpraca.WspolpracaParametry param = (ClassWspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];

                    // ##### ODCZYT #####
                    cmdAKPrzedluzenie.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                    // The MPZ id is sent only when ID_MPZ_JEST says it was chosen, otherwise
                    // DBNull.
                    if (param.ID_MPZ_JEST)
                    {
                        cmdAKPrzedluzenie.Parameters["@P_ID_MPZ"].Value = param.ID_MPZ;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    }
                    // Text filters compare against the empty string: "" sends DBNull, any other
                    // text is sent as given.
                    if (param.IMIE != "")
                    {
                        cmdAKPrzedluzenie.Parameters["@P_IMIE"].Value = param.IMIE;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_IMIE"].Value = DBNull.Value;
                    }
                    if (param.NAZWISKO != "")
                    {
                        cmdAKPrzedluzenie.Parameters["@P_NAZWISKO"].Value = param.NAZWISKO;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                    }
                    if (param.NR_KARTOTEKI != "")
                    {
                        cmdAKPrzedluzenie.Parameters["@P_NR_KARTOTEKI"].Value = param.NR_KARTOTEKI;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
                    }
                    if (param.PESEL != "")
                    {
                        cmdAKPrzedluzenie.Parameters["@P_PESEL"].Value = param.PESEL;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_PESEL"].Value = DBNull.Value;
                    }
                    if (param.STATUS != null)
                    {
                        cmdAKPrzedluzenie.Parameters["@P_STATUS"].Value = param.STATUS;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_STATUS"].Value = DBNull.Value;
                    }
                    

                    // The type test sends DBNull for any value that is not a DateTime, null
                    // included.
                    if (param.DATA_OD is DateTime)
                    {
                        cmdAKPrzedluzenie.Parameters["@P_DATA_OD"].Value = param.DATA_OD;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                    }
                    if (param.DATA_DO is DateTime)
                    {
                        cmdAKPrzedluzenie.Parameters["@P_DATA_DO"].Value = param.DATA_DO;
                    }
                    else
                    {
                        cmdAKPrzedluzenie.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                    }

                    string error = "";
                    // On a read failure the error is shown and the method returns before binding,
                    // which also skips UstawPrzyciski.
                    if (!DataMod.Data.GetTable(cmdAKPrzedluzenie, dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_LIST, ref error))
                    {
                        this.lblError.Text = Wspolne.FormatJQueryError(error);
                        return;
                    }

                    // Builds a DataView sort string from the ViewState-backed properties, e.g.
                    // "NAZWISKO ASC" on first load.
                    this.dvWspolpraca.Sort = this.SortingCol + " " + this.SortingDir;
                    this.dgWnioski.DataBind();

                    #region ŚCIEŻKA
                    // Auto-selection runs only when rows exist, nothing is selected and no row is
                    // stored in session. For example, a first visit with three rows selects row 0,
                    // stores it, reads its stage and redirects. On that GET the session row is
                    // already set, so this branch is skipped and no redirect loop occurs.
                    if ((dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_LIST.Rows.Count > 0) && (this.dgWnioski.SelectedIndex == -1) && (Session["WSP_PU_ROW"] == null))
                    {
                        this.dgWnioski.SelectedIndex = 0;
                        // The row object is built from the rendered cells of the selected item, so
                        // it depends on the grid's column layout.
                        ClassWspolpraca.PrzedluzenieRow row = new ClassWspolpraca.PrzedluzenieRow(this.dgWnioski.SelectedItem.Cells);
                        Session["WSP_PU_ROW"] = row;
                        // If the stage cannot be read the redirect is skipped and the error text
                        // set by OdczytajEtap remains visible.
                        if (!OdczytajEtap(row.ID_UMOWY_SLOWNIK, row.ID_ETAPU)) { return; }
                        Response.Redirect("AdmWspPrzedluzenieLista.aspx");
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Both the message and the stack trace are shown in the page label.
                    this.lblError.Text = Wspolne.FormatJQueryError(ex.Message + " " + ex.StackTrace);
                }
            }
            // Runs whether or not a list was read, so button states always reflect the current
            // session row and stage.
            UstawPrzyciski();
        }

        /// <summary>
        /// Shades the item cells of the column whose SortExpression equals SortingCol and clears
        /// every other column, so exactly the sorted column stands out.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgWnioski.Columns.Count; i++)
            {
                if (this.dgWnioski.Columns[i].SortExpression == this.SortingCol)
                {
                    this.dgWnioski.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    this.dgWnioski.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Creates its own command and connection on each call to read the functions of the session
        /// user in the session company. On failure it sets lblError and still returns the table,
        /// which is then empty, so callers get no rows rather than null.
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dataTable =
                new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();

            SqlCommand cmdLocal = new SqlCommand()
            {
                CommandType = System.Data.CommandType.StoredProcedure,
                CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                Parameters =
                {
                    new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA",
                        System.Data.SqlDbType.UniqueIdentifier),
                    new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY",
                        System.Data.SqlDbType.UniqueIdentifier)
                },
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
            };

            cmdLocal.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            cmdLocal.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            string error = "";
            if (!DataMod.Data.GetTable(cmdLocal, dataTable, ref error))
            {
                this.lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: " + error);
            }

            return dataTable;
        }

        /// <summary>
        /// Sets the three links in two independent steps: Add from the user's function codes, then
        /// Edit and Delete from the selected row and its stage.
        /// </summary>
        private void UstawPrzyciski()
        {
            // Both start disabled, so a failed or empty function read leaves Add and Delete off.
            btnUsun.Enabled = false;
            btnDodaj.Enabled = false;
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dataTable = OdswiezFunkcjeUzytkownika();

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Add is enabled when the user holds function code PAK, or failing that KJ.
                DataRow[] rows = dataTable.Select("KOD = 'PAK'");
                if (rows != null && rows.Length > 0)
                {
                    btnDodaj.Enabled = true;
                }
                else
                {
                    rows = dataTable.Select("KOD = 'KJ'");
                    if (rows != null && rows.Length > 0)
                    {
                        btnDodaj.Enabled = true;
                    }
                }
            }

            // Both the row and the stage must be in session; OdczytajEtap clears the stage before
            // re-reading it, so a failed read skips this whole block.
            if (Session["WSP_PU_ROW"] != null && Session["WSP_PU_ETAP"] != null)
            {
                ClassWspolpraca.PrzedluzenieRow row = (ClassWspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                Class.Etap etap = (Class.Etap)Session["WSP_PU_ETAP"];

                //CZY JEST ROLAMI KJ
                bool KJ = row.KJ.ToUpper() == "T" ? true : false;
                //CZY JEST ROLAMI AP
                bool AP = row.AP.ToUpper() == "T" ? true : false;
                //CZY JEST ROLAMI PZ
                bool PZ = row.PZ.ToUpper() == "T" ? true : false;
                //CZY JEST ROLAMI ZARZĄDU
                bool ZARZAD = row.ZARZAD.ToUpper() == "T" ? true : false;
                //CZY JEST ROLAMI PAK
                bool PAK = row.PAK.ToUpper() == "T" ? true : false;
                //CZY JEST ROLAMI AK
                bool AK = row.AK.ToUpper() == "T" ? true : false;

                // The default is read-only browsing; the checks below only upgrade the text to
                // "Edytuj" or enable Delete. btnEdytuj_Click later chooses its target from this
                // text.
                btnEdytuj.Enabled = true;
                btnEdytuj.Text = "Przeglądaj";

                //W STATUSIE WPROWADZANIE 
                if (row.STATUS_KOD == "WPR")
                {
                    if (KJ || PAK)
                    {
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                    }
                }

                //OPRACOWANIE WNIOSKU W KJ/PZ/ZARZĄD/AP
                else
                if (etap.KOD == "ZAT_KJ")
                {
                    if (KJ)
                    {
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                    }
                }
                else
                if (etap.KOD == "ZAT_PZ")
                {
                    if (PZ)
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else
                if (etap.KOD == "ZAT_ZA")
                {
                    if (ZARZAD)
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else
                if (etap.KOD == "ZAT_AP")
                {
                    if (AP)
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }

                //DRUKOWANIE WNIOSKU
                else
                if (etap.KOD == "WYDRUK")
                {
                    if (PAK || KJ || AK)
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }

                //POTWIERDZENIE PRZEDŁUŻENIA
                else
                if (etap.KOD == "PODPISANIE")
                {
                    if (PAK || KJ || AK || ZARZAD)
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection, stage and both recipient lists before leaving, so the next page
        /// starts without the current row.
        /// </summary>
        protected void btnDodaj_Click(object sender, System.EventArgs e)
        {
            Session.Remove("WSP_PU_ADRESACI_PZ");
            Session.Remove("WSP_PU_ADRESACI_ZA");
            Session.Remove("WSP_PU_ROW");
            Session.Remove("WSP_PU_ETAP");
            Response.Redirect("AdmWspUmowy.aspx?ZRODLO=PRZEDLUZENIE", true);
        }

        /// <summary>
        /// Re-reads the stage from the stored row before redirecting so the details page gets a
        /// current WSP_PU_ETAP. The browse or edit mode is taken from the link text set by
        /// UstawPrzyciski on the previous request. With no stored row nothing happens.
        /// </summary>
        protected void btnEdytuj_Click(object sender, System.EventArgs e)
        {
            Session.Remove("WSP_PU_ADRESACI_PZ");
            Session.Remove("WSP_PU_ADRESACI_ZA");
            if (Session["WSP_PU_ROW"] != null)
            {
                #region ŚCIEŻKA
                try
                {
                    ClassWspolpraca.PrzedluzenieRow row =
                        (ClassWspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                    Class.Etap etap = new Class.Etap(
                        row.ID_UMOWY_SLOWNIK, row.ID_ETAPU, "WOPU");
                    Session["WSP_PU_ETAP"] = etap;
                }
                catch (Exception ex)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: "
                        + ex.Message);
                    // A failed stage read stops here with the message shown and no redirect.
                    return;
                }
                #endregion

                if (btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as btnEdytuj_Click, then always opens the details page with
        /// AKCJA=USUN. Delete is enabled only under the conditions in UstawPrzyciski.
        /// </summary>
        protected void btnUsuń_Click(object sender, System.EventArgs e)
        {
            Session.Remove("WSP_PU_ADRESACI_PZ");
            Session.Remove("WSP_PU_ADRESACI_ZA");
            if (Session["WSP_PU_ROW"] != null)
            {
                #region ŚCIEŻKA
                try
                {
                    ClassWspolpraca.PrzedluzenieRow row =
                        (ClassWspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                    Class.Etap etap = new Class.Etap(
                        row.ID_UMOWY_SLOWNIK, row.ID_ETAPU, "WOPU");
                    Session["WSP_PU_ETAP"] = etap;
                }
                catch (Exception ex)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: "
                        + ex.Message);
                    return;
                }
                #endregion

                Response.Redirect("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=USUN", true);
            }
        }

        /// <summary>
        /// Clears WSP_PU_ETAP before reading, so on failure the session holds null rather than the
        /// previous row's stage. UstawPrzyciski then skips the role checks. Returns false after
        /// putting the error in lblError.
        /// </summary>
        private bool OdczytajEtap(Guid idUmowySlownik, Guid idEtapu)
        {
            Class.Etap etap = new Class.Etap();
            try
            {
                Session["WSP_PU_ETAP"] = null;
                etap = new Class.Etap(idUmowySlownik, idEtapu, "WOPU");
                Session["WSP_PU_ETAP"] = etap;
            }
            catch (Exception ex)
            {
                this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki dla wniosku: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only data rows count; header, footer and pager commands are ignored. The clicked row
        /// becomes the session row, its stage is read, and Odswiez rebinds so highlighting and
        /// buttons follow the new selection. The stage result is not checked here, but a failed
        /// read leaves the stage null.
        /// </summary>
        private void dgWnioski_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                ClassWspolpraca.PrzedluzenieRow row = new ClassWspolpraca.PrzedluzenieRow(e.Item.Cells);
                Session["WSP_PU_ROW"] = row;
                OdczytajEtap(row.ID_UMOWY_SLOWNIK, row.ID_ETAPU);
                Odswiez();
            }
        }

        /// <summary>
        /// Clearing SelectedIndex before rebinding keeps the grid from selecting the same index on
        /// the new page; the session row still drives highlighting.
        /// </summary>
        private void dgWnioski_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.dgWnioski.CurrentPageIndex = e.NewPageIndex;
            this.dgWnioski.SelectedIndex = -1;
            Odswiez();
        }

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the current column again toggles the
        /// direction. For example, NAZWISKO ASC becomes NAZWISKO DESC, while a click on another
        /// column gives that column ASC.
        /// </summary>
        private void dgWnioski_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != this.SortingCol)
            {
                this.SortingCol = e.SortExpression;
                this.SortingDir = "ASC";
            }
            else
            {
                if (this.SortingDir == "ASC")
                {
                    this.SortingDir = "DESC";
                }
                else
                {
                    this.SortingDir = "ASC";
                }
            }
            this.dgWnioski.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        /// <summary>
        /// Makes every data row clickable and highlights the one matching the session row. It
        /// compares cell 1's text with ID_PRZEDLUZENIA, so that column must hold the id.
        /// </summary>
        private void dgWnioski_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.SelectedItem ||
                e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Turns the item's UniqueID into "$"-separated form and appends "$ctl00", naming
                // the item's first child control as the postback target that the onclick script
                // below sends.
                string str = e.Item.UniqueID;
                str = str.Replace(":", "$");
                str += "$ctl00";
                if (Session["WSP_PU_ROW"] != null &&
                    e.Item.Cells[1].Text == ((ClassWspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).ID_PRZEDLUZENIA.ToString())
                {
                    // The selected row stays gray and turns orange on hover. Other rows turn light
                    // blue and return to Gainsboro for plain items or WhiteSmoke for alternating
                    // and selected items.
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = Color.Gray;
                }
                else
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    if (e.Item.ItemType == ListItemType.Item)
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    }
                    else
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                    }
                }
                e.Item.Attributes.Add("onclick", "__doPostBack('" + str + "','')");
            }
        }

        /// <summary>
        /// Appends the total row count after the pager links, e.g. "( 37 )" for 37 rows. The label
        /// is added only if the list table holds rows when the pager item is created, so a request
        /// that rebuilds the grid without refilling the table shows no count.
        /// </summary>
        private void dgWnioski_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_LIST.Rows.Count > 0 &&
               e.Item.ItemType == ListItemType.Pager)
            {
                TableCell tc = (TableCell)e.Item.Controls[0];
                Label lblPager = new Label();
                lblPager.Text = "&nbsp;&nbsp;&nbsp;( " + dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_LIST.Rows.Count.ToString() + " )";
                lblPager.ID = "lblPager";
                tc.Controls.Add(lblPager);
            }
        }

        /// <summary>
        /// Kept in ViewState, so it lasts across postbacks but resets to "NAZWISKO" on a fresh GET
        /// such as the redirect in Odswiez.
        /// </summary>
        private string SortingCol
        {
            set
            {
                this.ViewState["SortingCol"] = value;
            }
            get
            {
                if (this.ViewState["SortingCol"] != null)
                {
                    return this.ViewState["SortingCol"].ToString();
                }
                else
                {
                    return "NAZWISKO";
                }
            }
        }

        /// <summary>
        /// Holds "ASC" or "DESC" for the DataView sort string; it defaults to "ASC" when ViewState
        /// has no value.
        /// </summary>
        public string SortingDir
        {
            set
            {
                this.ViewState["SortingDir"] = value;
            }
            get
            {
                if (this.ViewState["SortingDir"] != null)
                {
                    return this.ViewState["SortingDir"].ToString();
                }
                else
                {
                    return "ASC";
                }
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the grid event handlers and the
        /// command's parameters exist before any event or Page_Load uses them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dvWspolpraca = new System.Data.DataView();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsPrzedluzenie = new GardaRia.KOLKaP.DsPrzedluzenie();
            this.cmdAKPrzedluzenie = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvWspolpraca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzedluzenie)).BeginInit();
            // 
            // dvWspolpraca
            // 
            this.dvWspolpraca.Table = this.dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_LIST;
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;pers" +
    "ist security info=True;initial catalog=KOLKaP_TEST;password=";
            // 
            // dsPrzedluzenie
            // 
            this.dsPrzedluzenie.DataSetName = "DsPrzedluzenie";
            this.dsPrzedluzenie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dgWnioski
            // 
            this.dgWnioski.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemCreated);
            this.dgWnioski.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgWnioski_ItemCommand);
            this.dgWnioski.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgWnioski_PageIndexChanged);
            this.dgWnioski.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgWnioski_SortCommand);
            this.dgWnioski.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemDataBound);
            // 
            // cmdAKPrzedluzenie
            // 
            this.cmdAKPrzedluzenie.CommandText = "dbo.[AK_PRZEDLUZENIE_UMOWY_LIST]";
            this.cmdAKPrzedluzenie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAKPrzedluzenie.Connection = this.conn;
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(2)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 10));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 4));
            this.cmdAKPrzedluzenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 4));
            ((System.ComponentModel.ISupportInitialize)(this.dvWspolpraca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzedluzenie)).EndInit();

        }
        #endregion
    }
}
