/*
 * Lists rows returned by the AK_ZMIANA_WARUNKOW_CP_LIST stored procedure in a sortable, paged
 * grid, filtered by criteria kept in session under WSP_PARAMETRY, and sends the user on to add,
 * view, edit or delete pages. On first load Page_Load clears leftover session keys, then Odswiez
 * fills the typed table and binds the grid, and UstawPrzyciski sets the buttons from the user's
 * function codes and from the selected row and its stage. The selected row (WSP_CP_ROW) and its
 * stage (WSP_CP_ETAP) live in session and are shared by the grid handlers, the button handlers and
 * the pages they redirect to. Clicking a row posts back through a script added in ItemDataBound,
 * and ItemCommand turns that postback into a new selection. Sort column and direction persist in
 * ViewState.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Web.Services.Protocols;
using GardaRia.DataMod;
using System.Globalization;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public class AdmWspCPLista : System.Web.UI.Page
    {

        #region ZMIENNE

        /// <summary>
        /// Typed dataset created fresh on every request in InitializeComponent, so its list table
        /// is empty until Odswiez fills it.
        /// </summary>
        protected DsWspolpracaCP dsWspolpracaCP;
        /// <summary>
        /// Shared by cmdAKZmianaWarunkowCP; Page_Load replaces its design-time connection string
        /// with the one stored in session.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Stored procedure command whose parameters are declared in InitializeComponent and filled
        /// from the session filter in Odswiez.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdAKZmianaWarunkowCP;
        /// <summary>
        /// View over the list table; Odswiez sets its Sort before the grid is bound.
        /// </summary>
        protected System.Data.DataView dvWspolpraca;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton btnDodaj;
        protected System.Web.UI.WebControls.LinkButton btnEdytuj;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgWnioski;

        #endregion

        #region PAGE_LOAD
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If the session check fails, nothing else runs: no connection string, no data, no
            // button states.
            if (Class.Wspolne.SprawdzSesje(this, ViewState))
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
                
            }
            else
            {
                return;
            }
            if (!IsPostBack)
            {
                // After returning from an add (action DODAJ) the stored row is dropped, so Odswiez
                // picks the first row again; any other action keeps the previous selection.
                if (Session["WSP_CP_AKCJA"] != null && Session["WSP_CP_AKCJA"].ToString() == "DODAJ")
                {
                    Session.Remove("WSP_CP_ROW");
                }
                Session.Remove("WSP_CP_AKCJA");

                // Keys from this page's edit flow and from other screens are removed so that none
                // of their leftovers reach the pages opened from here.
                Session.Remove("WSP_CP_MPZ_PRAWA");
                Session.Remove("WSP_CP_APLIKACJE_PRAWA");
                Session.Remove("WSP_CP_PRZYCISK_CLICK");

                Session.Remove("ZATRUDNIENIE_ROW");
                Session.Remove("ZATRUDNIENIE_ADRESY_ROW");
                Session.Remove("ZATRUDNIENIE_PRAWA_APLIKACJI");
                Session.Remove("ZATRUDNIENIE_AKCJA");

                Session.Remove("WSP_ROW");
                Session.Remove("WSP_AKCJA");

                Session.Remove("WSP_PU_ROW");
                Session.Remove("WSP_PU_AKCJA");

                Session.Remove("KARA_NAGRODA_ROW");
                Session.Remove("KN_AKCJA");

                Class.Wspolne.PageSize(ref dgWnioski);

                Odswiez();

                // Runs after Odswiez so the highlighted column matches the sort that was just
                // applied.
                ZaznaczKolumne();
            }

            
        }
        #endregion
        
        #region OBSLUGA_DANYCH

        /// <summary>
        /// Without WSP_PARAMETRY in session no query runs and the grid is not bound; only the
        /// buttons are set.
        /// </summary>
        private void Odswiez()
        {
            if (Session["WSP_PARAMETRY"] != null)
            {
                try
                {
                    // Each text filter that is an empty string is sent as DBNull, and so is a null
                    // STATUS; @P_MIESIAC and @P_ROK are not assigned here.
                    WspolpracaParametry parametry = (WspolpracaParametry)Session["WSP_PARAMETRY"];
                    cmdAKZmianaWarunkowCP.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                    if (parametry.ID_MPZ_JEST)
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_ID_MPZ"].Value = parametry.ID_MPZ;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
                    }

                    if (parametry.IMIE != "")
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_IMIE"].Value = parametry.IMIE;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_IMIE"].Value = System.DBNull.Value;
                    }

                    if (parametry.NAZWISKO != "")
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_NAZWISKO"].Value = parametry.NAZWISKO;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;
                    }

                    if (parametry.NR_KARTOTEKI != "")
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_NR_KARTOTEKI"].Value = parametry.NR_KARTOTEKI;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;
                    }

                    if (parametry.PESEL != "")
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_PESEL"].Value = parametry.PESEL;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_PESEL"].Value = System.DBNull.Value;
                    }
                    // The AKTUALNE flag is sent as a one-character "T" or "N", matching the
                    // VarChar(1) parameter.
                    if (parametry.AKTUALNE)
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_AKTUALNE"].Value = "T";
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_AKTUALNE"].Value = "N";
                    }

                    if (parametry.STATUS != null)
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_STATUS"].Value = parametry.STATUS;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_STATUS"].Value = System.DBNull.Value;
                    }

                    // The is DateTime test sends a date only when one is present; otherwise DBNull
                    // goes to the procedure.
                    if (parametry.DATA_OD is DateTime)
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_DATA_OD"].Value = parametry.DATA_OD;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_DATA_OD"].Value = System.DBNull.Value;
                    }

                    if (parametry.DATA_DO is DateTime)
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_DATA_DO"].Value = parametry.DATA_DO;
                    }
                    else
                    {
                        cmdAKZmianaWarunkowCP.Parameters["@P_DATA_DO"].Value = System.DBNull.Value;
                    }

                    string error_message = "";

                    // On a load error the message is shown and the method returns before
                    // UstawPrzyciski, so the buttons keep their previous state.
                    if (!Data.GetTable(cmdAKZmianaWarunkowCP, dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_LIST, ref error_message))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error_message);
                        return;
                    }
                    // With nothing stored in ViewState this gives "NAZWISKO ASC".
                    dvWspolpraca.Sort = SortingCol + " " + SortingDir;
                    dgWnioski.DataBind();
                    // Auto-selects only when there are rows, no grid selection and no row in
                    // session; the first row of the current page is stored together with its
                    // stage.
                    if (dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_LIST.Rows.Count > 0 && dgWnioski.SelectedIndex == -1 && Session["WSP_CP_ROW"] == null)
                    {
                        dgWnioski.SelectedIndex = 0;
                        WspolpracaCPRow dataRow = new WspolpracaCPRow(dgWnioski.SelectedItem.Cells);
                        Session["WSP_CP_ROW"] = dataRow;
                        if (!OdczytajEtap(dataRow.ID_UMOWY_SLOWNIK, dataRow.ID_ETAPU))
                        {
                            return;
                        }
                        // DataBind already drew the rows before this selection, so the reload
                        // draws the stored row highlighted and sets the buttons from it. On that
                        // reload the stored row prevents another auto-selection.
                        Response.Redirect("AdmWspCPLista.aspx");
                    }
                }
                catch (Exception exc)
                {
                    lblError.Text = Wspolne.FormatJQueryError(exc.Message + " " + exc.StackTrace);
                }
            }
            UstawPrzyciski();
        }

        /// <summary>
        /// Gives the column whose SortExpression equals SortingCol a silver background and clears
        /// the background of every other column.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgWnioski.Columns.Count; i++)
            {
                if (dgWnioski.Columns[i].SortExpression == SortingCol)
                {
                    dgWnioski.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgWnioski.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Add is enabled when the user's functions include code PAK or KJ. Edit and Delete depend
        /// on the stored row and stage, and both must be in session.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnUsun.Enabled = false;
            btnDodaj.Enabled = false;

            // If the query fails this returns an empty table, so Add stays disabled.
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcje = OdswiezFunkcjeUzytkownika();

            if (dtFunkcje != null && dtFunkcje.Rows.Count > 0)
            {
                DataRow[] dr = dtFunkcje.Select("KOD = 'PAK'");
                if (dr != null && dr.Length > 0)
                {
                    btnDodaj.Enabled = true;
                }
                else
                {
                    dr = dtFunkcje.Select("KOD = 'KJ'");
                    if (dr != null && dr.Length > 0)
                    {
                        btnDodaj.Enabled = true;
                    }
                }
            }

            if (Session["WSP_CP_ROW"] != null && Session["WSP_CP_ETAP"] != null)
            {
                WspolpracaCPRow dataRow = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                Etap etap = (Etap)Session["WSP_CP_ETAP"];

                // Each per-row flag counts as set only when its text is "T", compared
                // case-insensitively.
                bool boKJ = dataRow.KJ.ToUpper() == "T";
                bool boAP = dataRow.AP.ToUpper() == "T";
                bool boPZ = dataRow.PZ.ToUpper() == "T";
                bool boZARZAD = dataRow.ZARZAD.ToUpper() == "T";
                bool boPRW = dataRow.PRW.ToUpper() == "T";
                bool boPAK = dataRow.PAK.ToUpper() == "T";
                bool boAK = dataRow.AK.ToUpper() == "T";

                // The button text also chooses the action: btnEdytuj_Click opens the read-only
                // view when the text is "Przeglądaj" and edit mode otherwise.
                btnEdytuj.Enabled = true;
                btnEdytuj.Text = "Przeglądaj";

                // Status WPR takes precedence over the stage code. Delete is enabled only for WPR
                // with KJ or PAK, or for stage ZAT_KJ with KJ.
                if (dataRow.STATUS_KOD == "WPR")
                {
                    if ((boKJ || boPAK))
                    {
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                    }
                }
                else if (etap.KOD == "ZAT_KJ")
                {
                    if (boKJ)
                    {
                        btnEdytuj.Text = "Edytuj";
                        btnUsun.Enabled = true;
                    }
                }
                else if (etap.KOD == "ZAT_PZ")
                {
                    if ((boPZ))
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else if (etap.KOD == "ZAT_ZA")
                {
                    if ((boZARZAD))
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else if (etap.KOD == "ZAT_AP")
                {
                    if (boAP)
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else if (etap.KOD == "ZAT_PRW")
                {
                    if ((boPRW))
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else if (etap.KOD == "WYDRUK")
                {
                    // WYDRUK accepts PAK, KJ or AK, and PODPISANIE adds ZARZAD to those.
                    if ((boPAK || boKJ || boAK))
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
                else if (etap.KOD == "PODPISANIE")
                {
                    if ((boPAK || boKJ || boAK || boZARZAD))
                    {
                        btnEdytuj.Text = "Edytuj";
                    }
                }
            }
        }
        #endregion

        #region AKCJE 

        /// <summary>
        /// Defaults to NAZWISKO when ViewState holds no value, so the first click on that column's
        /// header toggles to DESC rather than setting ASC.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                {
                    return ViewState["SortingCol"].ToString();
                }
                return "NAZWISKO";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to ASC; only "ASC" and "DESC" are ever stored by SortCommand.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                {
                    return ViewState["SortingDir"].ToString();
                }
                return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }

        /// <summary>
        /// Clears the selected row and stage so the add page starts with no selection, and passes
        /// ZRODLO=ZMIANA_CP to say where the request came from.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            Session.Remove("WSP_CP_SEKCJE");
            Session.Remove("WSP_CP_ADRESACI_PZ");
            Session.Remove("WSP_CP_ADRESACI_ZA");
            Session.Remove("WSP_CP_ROW");
            Session.Remove("WSP_CP_ETAP");
            Response.Redirect("AdmWspUmowyCP.aspx?ZRODLO=ZMIANA_CP", true);
        }

        /// <summary>
        /// Stage data is read again from the stored row before redirecting. If no row is stored,
        /// the click only clears the three section and addressee keys.
        /// </summary>
        protected void btnEdytuj_Click(object sender, EventArgs e)
        {
            Session.Remove("WSP_CP_SEKCJE");
            Session.Remove("WSP_CP_ADRESACI_PZ");
            Session.Remove("WSP_CP_ADRESACI_ZA");
            if (Session["WSP_CP_ROW"] != null)
            {
                try
                {
                    WspolpracaCPRow dataRow = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                    Etap etap = new Etap(dataRow.ID_UMOWY_SLOWNIK, dataRow.ID_ETAPU, "WOZWCP");
                    Session["WSP_CP_ETAP"] = etap;
                }
                catch (Exception exc)
                {
                    // A failed stage read keeps the user on the list with the message shown and
                    // does not redirect.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: " + exc.Message);
                    return;
                }
                if (btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmWspCPSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmWspCPSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        /// <summary>
        /// Works like the edit handler but always opens the details page with AKCJA=USUN.
        /// </summary>
        protected void btnUsuń_Click(object sender, EventArgs e)
        {
            Session.Remove("WSP_CP_SEKCJE");
            Session.Remove("WSP_CP_ADRESACI_PZ");
            Session.Remove("WSP_CP_ADRESACI_ZA");
            if (Session["WSP_CP_ROW"] != null)
            {
                try
                {
                    WspolpracaCPRow dataRow = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                    Etap etap = new Etap(dataRow.ID_UMOWY_SLOWNIK, dataRow.ID_ETAPU, "WOZWCP");
                    Session["WSP_CP_ETAP"] = etap;
                }
                catch (Exception exc)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki: " + exc.Message);
                    return;
                }
                Response.Redirect("AdmWspCPSzczegoly.aspx?AKCJA=USUN", true);
            }
        }

        /// <summary>
        /// Returns false and shows the error when the stage cannot be built. The stage key is set
        /// to null first, so after a failure no stage from an earlier row remains in session, and
        /// UstawPrzyciski then skips its per-row rules.
        /// </summary>
        private bool OdczytajEtap(Guid idUmowySlownik, Guid idEtapu)
        {
            Etap etap = new Etap();
            try
            {
                Session["WSP_CP_ETAP"] = null;
                
                etap = new Etap(idUmowySlownik, idEtapu, "WOZWCP");
                Session["WSP_CP_ETAP"] = etap;
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu ścieżki dla wniosku: " + exc.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region Formatowanie DataGrid
        /// <summary>
        /// Reached through the row onclick postback added in ItemDataBound. The clicked row becomes
        /// the stored selection, and Odswiez rebinds so the highlight and buttons follow it.
        /// </summary>
        private void dgWnioski_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            
            if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem))
            {
                WspolpracaCPRow dataRow = new WspolpracaCPRow(e.Item.Cells);
                Session["WSP_CP_ROW"] = dataRow;
                // A stage read error is shown on lblError, but Odswiez still runs.
                OdczytajEtap(dataRow.ID_UMOWY_SLOWNIK, dataRow.ID_ETAPU);
                Odswiez();
            }
        }

        private void dgWnioski_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            dgWnioski.CurrentPageIndex = e.NewPageIndex;
            dgWnioski.SelectedIndex = -1;
            Odswiez();
        }

        /// <summary>
        /// A new column starts ascending, and the current column flips direction; for example,
        /// clicking a PESEL header while sorted by NAZWISKO gives "PESEL ASC", and clicking it
        /// again gives "PESEL DESC".
        /// </summary>
        private void dgWnioski_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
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
            // The grid selection is cleared because after re-sorting the index would point at a
            // different row.
            dgWnioski.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        /// <summary>
        /// Adds hover and click scripts to data rows only. The stored row, matched by ID_ZMIANY in
        /// the second cell, is painted gray; other rows restore Gainsboro or WhiteSmoke on
        /// mouse-out, depending on their item type.
        /// </summary>
        private void dgWnioski_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {   
            if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))
            {
                string UniqNo;
                UniqNo = e.Item.UniqueID;
                // Builds the postback target of the row's first child control: an id "a:b" becomes
                // "a$b$ctl00". That postback arrives as the grid's ItemCommand.
                UniqNo = UniqNo.Replace(":", "$");
                UniqNo = UniqNo + "$ctl00";

                if (Session["WSP_CP_ROW"] != null && e.Item.Cells[1].Text == ((WspolpracaCPRow)Session["WSP_CP_ROW"]).ID_ZMIANY.ToString())
                {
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
                e.Item.Attributes.Add("onclick", "__doPostBack('" + UniqNo + "','')");
            }

        }

        /// <summary>
        /// Adds a "( n )" label with the total row count to the pager, for example "( 57 )" for 57
        /// rows. Because the table is filled only by Odswiez, the label appears only for items
        /// created after the table was filled during the current request.
        /// </summary>
        private void dgWnioski_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_LIST.Rows.Count > 0)
            {
                if (e.Item.ItemType == ListItemType.Pager)
                {
                    TableCell cel = ((TableCell)e.Item.Controls[0]);
                    Label lbl = new Label();
                    lbl.Text = "&nbsp;&nbsp;&nbsp;( " + dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_LIST.Rows.Count.ToString() + " )";
                    lbl.ID = "lblPager";
                    cel.Controls.Add(lbl);
                }
            }
        }
        #endregion

       
        /// <summary>
        /// Wired as the grid's page-change handler. It moves to the new page and clears the grid
        /// selection; the stored session row is kept, so Odswiez does not auto-select while one
        /// exists.
        /// </summary>
        private void dgWnioski_PageIndexChanged_1(object source, DataGridPageChangedEventArgs e)
        {
            dgWnioski.CurrentPageIndex = e.NewPageIndex;
            dgWnioski.SelectedIndex = -1;
            Odswiez();
        }

        /// <summary>
        /// Uses its own command and its own connection built from the session connection string,
        /// keyed by the session user and company ids. It always returns a table, which is empty
        /// when the load fails.
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcje = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
            SqlCommand cmd_AK_FUNKCJE_UZYTKOWNIK_LIST = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                Parameters = { { "@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier }, { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier } },
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
            };
            cmd_AK_FUNKCJE_UZYTKOWNIK_LIST.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            cmd_AK_FUNKCJE_UZYTKOWNIK_LIST.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            string error_message = "";
            if (!Data.GetTable(cmd_AK_FUNKCJE_UZYTKOWNIK_LIST, dtFunkcje, ref error_message))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: " + error_message);
            }
            return dtFunkcje;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the data objects and grid event handlers
        /// exist before Page_Load and the postback events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the dataset, connection, command and view, wires the grid's five events to the
        /// handlers above, declares the procedure's parameters with their types and sizes, and
        /// points the view at the list table. Page_Load replaces the connection string set here.
        /// The ISupportInitialize Begin/End pairs bracket this setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsWspolpracaCP = new DsWspolpracaCP();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdAKZmianaWarunkowCP = new System.Data.SqlClient.SqlCommand();
            this.dvWspolpraca = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvWspolpraca)).BeginInit();
            this.dgWnioski.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemCreated);
            this.dgWnioski.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgWnioski_ItemCommand);
            this.dgWnioski.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgWnioski_PageIndexChanged_1);
            this.dgWnioski.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgWnioski_SortCommand);
            this.dgWnioski.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgWnioski_ItemDataBound);
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=\"dbserver.example\\sql2k5\";persist security info=False;initial catalog=KP_TEST";
            // 
            // cmdAKZmianaWarunkowCP
            // 
            this.cmdAKZmianaWarunkowCP.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_LIST]";
            this.cmdAKZmianaWarunkowCP.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAKZmianaWarunkowCP.Connection = this.conn;
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(2)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((byte)(4)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 10));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 4));
            this.cmdAKZmianaWarunkowCP.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 4));
            // 
            // dvWspolpraca
            // 
            this.dvWspolpraca.Table = this.dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvWspolpraca)).EndInit();
        }
        #endregion
    }
}
