/*
 * Lists "other" rights-change requests in a sortable, paged grid and lets the user add, view, edit
 * or delete them. The filter lives in session under ZMIANA_PRAW_INNE_PARAMETRY and the chosen row
 * under ZMIANA_PRAW_INNE_ROW; sorting lives in ViewState. On the first request the page builds the
 * status list, restores the filter, saves it unless AKCJA=ODSWIEZ, and calls Odswiez. Odswiez runs
 * the stored procedure, sorts through dvZmianaPraw, binds the grid, auto-selects a first row and
 * sets the buttons. Grid events (row click, sort, page change) update that state and call Odswiez
 * again. The action buttons then redirect to the details page with an AKCJA value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GardaRia.DataMod;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using static GardaRia.KOLKaP.Class.ZmianaPraw;


/// <summary>
/// To jest plik kodu strony AdmZmianaPraw/AdmZmianaPrawInneLista.aspx.
/// Wygenerowany przez GenStrKod na 2020-03-14 21:07:05.281
/// </summary>
namespace GardaRia.KOLKaP  {
  /// <summary>
  /// Strona Lista
  /// </summary>
  public class AdmZmianaPrawInneLista :  System.Web.UI.Page {

    // DataSet
    protected DsZmianaPraw dsZmianaPraw;
    // DataView
    protected System.Data.DataView dvZmianaPraw;
    // Połączenie z bazą danych
    protected System.Data.SqlClient.SqlConnection conn;
    // Komenda odczytująca dane
    protected System.Data.SqlClient.SqlCommand cmsZmianaPrawInneList;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.WebControls.Image imgPNG;
    protected System.Web.UI.WebControls.Label lblOpis;
    protected System.Web.UI.WebControls.Label lblError;
    protected System.Web.UI.WebControls.TextBox tbNazwisko;
    protected System.Web.UI.WebControls.TextBox tbImie;
    protected System.Web.UI.WebControls.DropDownList ddlStatus;
    protected System.Web.UI.WebControls.Button btnOdswiez;
    protected System.Web.UI.WebControls.Button btnDodaj;
    protected System.Web.UI.WebControls.Button btnEdytuj;
    protected System.Web.UI.WebControls.Button btnUsun;
    protected System.Web.UI.WebControls.DataGrid dgZmianaPraw;

    /// <summary>
    /// The sort column is kept in ViewState so it survives postbacks. It defaults to NAZWISKO.
    /// </summary>
    private string SortingCol {
      get { if (this.ViewState["SortingCol"] != null) { return this.ViewState["SortingCol"].ToString(); } else { return "NAZWISKO"; } }
      set { this.ViewState["SortingCol"] = value; }
    }

    /// <summary>
    /// The direction defaults to ASC and is toggled by dgZmianaPraw_SortCommand.
    /// </summary>
    public string SortingDir {
      get { if (this.ViewState["SortingDir"] != null) { return this.ViewState["SortingDir"].ToString(); } else { return "ASC"; } }
      set { this.ViewState["SortingDir"] = value; }
    }

    





    protected void Page_Load(object sender, EventArgs e) {
      // The shared connection gets its string here, before any command that uses it can run.
      if (Session["CONNECTION_STRING"] != null) { conn.ConnectionString = Session["CONNECTION_STRING"].ToString(); }
      else { Response.Write(Class.Wspolne.noSession); return; }

      if (!IsPostBack) {
        if (Session["ZMIANA_PRAW_INNE_AKCJA"] != null && Session["ZMIANA_PRAW_INNE_AKCJA"].ToString() == "DODAJ") { Session.Remove("ZMIANA_PRAW_INNE_AKCJA"); }

        Session.Remove("ZMIANA_PRAW_INNE_AKCJA");

        OdswiezStatus();
        UstawFiltr();
        // When called back with AKCJA=ODSWIEZ, the filter already in session is kept as it is.
        // Otherwise the control values, whether restored or the AKC_ZP default, are saved before
        // the first load.
        if (!(Request["AKCJA"] != null && Request["AKCJA"].ToString() == "ODSWIEZ")) { ZapiszDoParametrow(); }
        // The page size is applied before the first bind.
        Class.Wspolne.PageSize(ref dgZmianaPraw);
        Odswiez();
        ZaznaczKolumne();
      }
    }

    protected void btnOdswiez_Click(object sender, EventArgs e) {
      // Clearing the row lets Odswiez auto-select the first row of the new result. The page index
      // is reset because a smaller result can have fewer pages than the current index, which
      // DataGrid rejects.
      Session.Remove(S.ZMIANA_PRAW_INNE_ROW);
      Session.Remove("ZMIANA_PRAW_INNE_AKCJA");
      ZapiszDoParametrow();
      dgZmianaPraw.CurrentPageIndex = 0;
      Odswiez();
    }

    private void Odswiez() {
      // The company id is needed for the query, so a missing id is treated as an expired session.
      if (Session["ID_FIRMY"] == null) { Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA"); return; }

      // With no stored filter, nothing is loaded and the grid stays unbound, but the buttons are
      // still set.
      if (Session[S.ZMIANA_PRAW_INNE_PARAMETRY] != null) {
        try {

          ZmianaPrawInneParametry parametry = (ZmianaPrawInneParametry)Session[S.ZMIANA_PRAW_INNE_PARAMETRY];
          cmsZmianaPrawInneList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
          cmsZmianaPrawInneList.Parameters["@P_NAZWISKO"].Value = parametry.NAZWISKO;
          cmsZmianaPrawInneList.Parameters["@P_IMIE"].Value = parametry.IMIE;
          // A null status is sent as DBNull. A stored DBNull passes through unchanged.
          cmsZmianaPrawInneList.Parameters["@P_STATUS"].Value = parametry.STATUS != null ? parametry.STATUS : (object)DBNull.Value;
          string Err = "";
          // On failure it returns before UstawPrzyciski, so the buttons keep their previous state.
          if (!Data.GetTable(cmsZmianaPrawInneList, dsZmianaPraw.AK_ZMIANA_PRAW_INNE_LIST, ref Err)) { lblError.Text = Class.Wspolne.FormatError(Err); return; }

          // This builds a sort string such as "NAZWISKO ASC" from the ViewState values.
          dvZmianaPraw.Sort = SortingCol + " " + SortingDir;
          dgZmianaPraw.DataBind();

          // The first row is auto-selected only when rows exist, nothing is selected and no row is
          // in session. The row is stored and the page reloads without a query string. On that
          // reload the session row is set, so this does not repeat.
          if (dsZmianaPraw.AK_ZMIANA_PRAW_INNE_LIST.Rows.Count > 0 && dgZmianaPraw.SelectedIndex == -1 && Session[S.ZMIANA_PRAW_INNE_ROW] == null) {
            dgZmianaPraw.SelectedIndex = 0;
            Session[S.ZMIANA_PRAW_INNE_ROW] = new ZmianaPrawInneRow(dgZmianaPraw.SelectedItem.Cells);
            Response.Redirect("AdmZmianaPrawInneLista.aspx");
          }
        }
        catch (Exception ex) { lblError.Text = Class.Wspolne.FormatError(ex.Message + " " + ex.StackTrace); }
      }
      // The buttons are refreshed after every load so they match the user's functions and the row
      // now selected.
      UstawPrzyciski();
    }

    private void ZapiszDoParametrow() {
      ZmianaPrawInneParametry parametry;
      // As in the filter pane, the "0" placeholder is stored as DBNull.Value, meaning no status
      // filter.
      if (ddlStatus.SelectedValue == "0") {
        parametry = new ZmianaPrawInneParametry(tbImie.Text, tbNazwisko.Text, DBNull.Value);
      }
      else {
        parametry = new ZmianaPrawInneParametry(tbImie.Text, tbNazwisko.Text, ddlStatus.SelectedValue);
      }
      Session[S.ZMIANA_PRAW_INNE_PARAMETRY] = parametry;
    }

    private void UstawFiltr() {
      if (IsPostBack == false && Session[S.ZMIANA_PRAW_INNE_PARAMETRY] != null) {
        ZmianaPrawInneParametry parametry = (ZmianaPrawInneParametry)Session[S.ZMIANA_PRAW_INNE_PARAMETRY];
        tbImie.Text = parametry.IMIE;
        tbNazwisko.Text = parametry.NAZWISKO;
        // A stored DBNull maps back to the "0" placeholder. A code that is not in the list leaves
        // the AKC_ZP default selected.
        string statusVal = parametry.STATUS.ToString();
        if (parametry.STATUS == DBNull.Value) statusVal = "0";
        if (statusVal != null && ddlStatus.Items.FindByValue(statusVal) != null) { ddlStatus.SelectedValue = statusVal; }
      }
    }

    /// <summary>
    /// Only three statuses are offered here: the placeholder, WPR and AKC_ZP. AKC_ZP is the
    /// default.
    /// </summary>
    private void OdswiezStatus() {
      ddlStatus.Items.Clear();
      System.Web.UI.WebControls.ListItem listItemAny = new System.Web.UI.WebControls.ListItem("-Wybierz status-", "0");
      System.Web.UI.WebControls.ListItem listItemWpr = new System.Web.UI.WebControls.ListItem("Wprowadzony", "WPR");
      System.Web.UI.WebControls.ListItem listItemAkc = new System.Web.UI.WebControls.ListItem("Zaakceptowany", "AKC_ZP");
      ddlStatus.Items.Add(listItemAny);
      ddlStatus.Items.Add(listItemWpr);
      ddlStatus.Items.Add(listItemAkc);
      ddlStatus.SelectedValue = "AKC_ZP";
    }

    /// <summary>
    /// The column whose SortExpression equals SortingCol is shaded silver and every other column is
    /// reset, so only one column is marked at a time.
    /// </summary>
    private void ZaznaczKolumne() {
      for (int i = 0; i < dgZmianaPraw.Columns.Count; i++) {
        if (dgZmianaPraw.Columns[i].SortExpression == SortingCol) { dgZmianaPraw.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver; }
        else { dgZmianaPraw.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty; }
      }
    }

    /// <summary>
    /// Runs AK_FUNKCJE_UZYTKOWNIK_LIST for the session user and company on a new connection. It
    /// always returns a table, which is empty after a failure.
    /// </summary>
    private DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika() {
      DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable _funkcjeUzytkownikaTable = new DsZmianaPraw.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
      SqlCommand scmFunkcjeUzytkownikaList = new SqlCommand
      {
        CommandType = CommandType.StoredProcedure,
        CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
        Parameters =
        {
          new SqlParameter("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier),
          new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier)
        },
        Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
      };
      scmFunkcjeUzytkownikaList.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
      scmFunkcjeUzytkownikaList.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
      string Err = "";
      if (!Data.GetTable(scmFunkcjeUzytkownikaList, _funkcjeUzytkownikaTable, ref Err)) { lblError.Text = Class.Wspolne.FormatError("Błąd odczytu funkcji użytkownika: " + Err); }
      return _funkcjeUzytkownikaTable;
    }

    /// <summary>
    /// Starts with Add hidden and Edit and Delete disabled, then re-enables them from the user's
    /// functions and the stored row. Add is shown for a ZP or an AU function.
    /// </summary>
    private void UstawPrzyciski() {
      btnEdytuj.Enabled = false;
      btnUsun.Enabled = false;

      btnDodaj.Enabled = false;
      btnDodaj.Visible = false;

      var funkcje = OdswiezFunkcjeUzytkownika();
      if (funkcje != null && funkcje.Rows.Count > 0) {
        DataRow[] row = funkcje.Select("KOD = 'ZP'");
        if (row != null && row.Length > 0) {
          btnDodaj.Enabled = true;
          btnDodaj.Visible = true;
        }
        row = funkcje.Select("KOD = 'AU'");  // administrator urzędu
        if (row != null && row.Length > 0) {
          btnDodaj.Enabled = true;
          btnDodaj.Visible = true;
        }
      }

      // Edit is enabled for any stored row. Its text chooses between edit and browse, and
      // btnEdytuj_Click relies on that text.
      if (Session[S.ZMIANA_PRAW_INNE_ROW] != null) {
        ZmianaPrawInneRow row = (ZmianaPrawInneRow)Session[S.ZMIANA_PRAW_INNE_ROW];
        // The ZP column is compared case-insensitively with "T".
        bool jestAdministratorPracownikaZewnetrznego = row.ZP.ToString().ToUpper() == "T";
        btnEdytuj.Enabled = true;
        // Editing and deleting are allowed only when the entry date is set, the ZP acceptance date
        // is still DateTime.MinValue, and the ZP flag is "T". An accepted request falls back to
        // "Przeglądaj" with Delete disabled.
        if (row.DATA_WPROWADZENIA > DateTime.MinValue && row.DATA_AKCEPTACJI_ZP <= DateTime.MinValue && jestAdministratorPracownikaZewnetrznego) {
          btnEdytuj.Text = "Edytuj";
          btnUsun.Enabled = true;
        } else {
          btnEdytuj.Text = "Przeglądaj";
          btnUsun.Enabled = false;
        }
      }
    }
    /// <summary>
    /// The selected row is removed so the add flow starts without one. STRONA gives the page to
    /// return to and ZRODLO marks the source.
    /// </summary>
    protected void btnDodaj_Click(object sender, EventArgs e) {
      Session.Remove(S.ZMIANA_PRAW_INNE_ROW);
      Response.Redirect("AdmPracownicySynorix.aspx?STRONA=AdmZmianaPrawInneLista.aspx&ZRODLO=ZMIANA_PRAW_INNE", true);
    }
    protected void btnEdytuj_Click(object sender, EventArgs e) {
      if (Session[S.ZMIANA_PRAW_INNE_ROW] != null) {
        // The action comes from the button text set by UstawPrzyciski, so the details page opens
        // read-only for "Przeglądaj".
        if (btnEdytuj.Text == "Przeglądaj") {
          Response.Redirect("AdmZmianaPrawInneSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
        } else {
          Response.Redirect("AdmZmianaPrawInneSzczegoly.aspx?AKCJA=EDYTUJ", true);
        }
      }
    }

    protected void btnUsuń_Click(object sender, EventArgs e) {
      if (Session[S.ZMIANA_PRAW_INNE_ROW] != null) {
        Response.Redirect("AdmZmianaPrawInneSzczegoly.aspx?AKCJA=USUN", true);
      }
    }

    /// <summary>
    /// Only data rows are handled. The clicked row's cells become the stored row, and Odswiez
    /// re-binds so ItemDataBound highlights it and UstawPrzyciski reads it.
    /// </summary>
    private void dgZmianaPraw_ItemCommand(object source, DataGridCommandEventArgs e) {
      if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem) {
        Session[S.ZMIANA_PRAW_INNE_ROW] = new ZmianaPrawInneRow(e.Item.Cells);
        Odswiez();
      }
    }

    /// <summary>
    /// Each data row gets hover colours and an onclick that posts back with the target built below,
    /// so a click anywhere on the row triggers the postback.
    /// </summary>
    private void dgZmianaPraw_ItemDataBound(object sender, DataGridItemEventArgs e) {
      if (e.Item.ItemType == ListItemType.SelectedItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
        string _dgUniqueID = e.Item.UniqueID;
        _dgUniqueID = _dgUniqueID.Replace(":", "$");
        _dgUniqueID = _dgUniqueID + "$ctl00";   // zwraca nazwę kolumny w której chcemy wywołać zdarzenie

        // Cell 1 must hold ID_ZMIANY. The row matching the stored row is painted gray with an
        // orange hover. Other rows get a light-blue hover and return to Gainsboro for Item and
        // WhiteSmoke for other item types.
        if (Session[S.ZMIANA_PRAW_INNE_ROW] != null && e.Item.Cells[1].Text == ((ZmianaPrawInneRow)Session[S.ZMIANA_PRAW_INNE_ROW]).ID_ZMIANY.ToString()) {
          e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
          e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
          e.Item.BackColor = System.Drawing.Color.Gray;
        }
        else {
          e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
          if (e.Item.ItemType == ListItemType.Item) {
            e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
          }
          else {
            e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
          }
        }
        e.Item.Attributes.Add("onclick", "__doPostBack('" + _dgUniqueID + "','')");
      }
    }

    /// <summary>
    /// A new column always starts ascending, while the same column flips direction. The default is
    /// NAZWISKO ASC, so the first click on NAZWISKO gives DESC. The grid selection is cleared but
    /// the session row is kept, so Odswiez does not auto-select again.
    /// </summary>
    private void dgZmianaPraw_SortCommand(object source, DataGridSortCommandEventArgs e) {
      if (e.SortExpression != SortingCol) { SortingCol = e.SortExpression; SortingDir = "ASC"; }
      else { if (SortingDir == "ASC") { SortingDir = "DESC"; } else { SortingDir = "ASC"; } }
      dgZmianaPraw.SelectedIndex = -1;
      ZaznaczKolumne();
      Odswiez();
    }

    /// <summary>
    /// The grid selection is dropped because the selected index refers to a position on the old
    /// page.
    /// </summary>
    private void dgZmianaPraw_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
      dgZmianaPraw.CurrentPageIndex = e.NewPageIndex;
      dgZmianaPraw.SelectedIndex = -1;
      Odswiez();
    }

    /// <summary>
    /// Adds a label to the pager cell showing the total row count across all pages, for example "(
    /// 57 )". It is added only when the table has rows.
    /// </summary>
    private void dgZmianaPraw_ItemCreated(object sender, DataGridItemEventArgs e) {
      if (dsZmianaPraw.AK_ZMIANA_PRAW_INNE_LIST.Rows.Count > 0 && e.Item.ItemType == ListItemType.Pager) {
        TableCell tablecell = (TableCell)e.Item.Controls[0];
        Label lbl = new Label();
        lbl.Text = "&nbsp;&nbsp;&nbsp;( " + (dsZmianaPraw.AK_ZMIANA_PRAW_INNE_LIST.Rows.Count).ToString() + " )";
        lbl.ID = "lblPager";
        tablecell.Controls.Add(lbl);
      }
    }

    #region Kod wygenerowany przez konstruktor Web Forms
    /// <summary>
    /// InitializeComponent runs before base.OnInit so the grid handlers are attached before any
    /// postback events are raised.
    /// </summary>
    override protected void OnInit(EventArgs e) { InitializeComponent(); base.OnInit(e); }
    /// <summary>
    /// Creates the dataset, view and list command, then wires the grid events. It ties dvZmianaPraw
    /// to AK_ZMIANA_PRAW_INNE_LIST and points the command at the shared connection. Name parameters
    /// are limited to 30 characters and status to 20.
    /// </summary>
    private void InitializeComponent() {    
      this.dsZmianaPraw = new DsZmianaPraw();
      this.dvZmianaPraw = new System.Data.DataView();
      this.conn = new System.Data.SqlClient.SqlConnection();
      this.cmsZmianaPrawInneList = new System.Data.SqlClient.SqlCommand();
      ((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dvZmianaPraw)).BeginInit();

      this.dgZmianaPraw.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgZmianaPraw_ItemCreated);
      this.dgZmianaPraw.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgZmianaPraw_ItemCommand);
      this.dgZmianaPraw.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgZmianaPraw_PageIndexChanged);
      this.dgZmianaPraw.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgZmianaPraw_SortCommand);
      this.dgZmianaPraw.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgZmianaPraw_ItemDataBound);

      // 
      // dsZmianaPraw
      // 
      this.dsZmianaPraw.DataSetName = "DsZmianaPraw";
            this.dsZmianaPraw.Locale = new System.Globalization.CultureInfo("en-US");
            // 
      // dvZmianaPraw
      // 
      this.dvZmianaPraw.Table = this.dsZmianaPraw.AK_ZMIANA_PRAW_INNE_LIST;
      // 
      // cmsZmianaPrawInneList
      // 
      this.cmsZmianaPrawInneList.CommandText = "dbo.[AK_ZMIANA_PRAW_INNE_LIST]";
      this.cmsZmianaPrawInneList.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmsZmianaPrawInneList.Connection = this.conn;
      this.cmsZmianaPrawInneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.cmsZmianaPrawInneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
      this.cmsZmianaPrawInneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 30));
      this.cmsZmianaPrawInneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
      this.cmsZmianaPrawInneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 20));
      ((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dvZmianaPraw)).EndInit();

    }
    #endregion
  }
}
