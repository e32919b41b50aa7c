/*
 * Drives the filter pane for rights-change requests. On the first request it fills the status list
 * and the unit list, restores any filter kept in session under ZMIANA_PRAW_PARAMETRY, and then
 * writes the current control values back to that key. That session object is the only state this
 * page shares. The lists must be filled before the filter is restored, because a value is only
 * selected when it already exists in its list. The refresh button drops the row kept under
 * ZMIANA_PRAW_ROW and stores the new filter values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using GardaRia.DataMod;


/// <summary>
/// To jest plik kodu strony AdmZmianaPraw/AdmZmianaPrawFiltry.aspx.
/// Wygenerowany przez GenStrKod na 2020-03-14 21:07:05.281
/// </summary>
namespace GardaRia.KOLKaP  {
  public class AdmZmianaPrawFiltry :  System.Web.UI.Page {

    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.WebControls.Image imgPNG;
    protected System.Web.UI.WebControls.Label lblOpis;
    protected System.Web.UI.WebControls.Label lblError;
    protected System.Web.UI.WebControls.TextBox tbNazwisko;
    protected System.Web.UI.WebControls.TextBox tbImie;
    protected System.Web.UI.WebControls.CheckBox cbAktualneUmowy;
    protected System.Web.UI.WebControls.Label lblJednostka;
    protected System.Web.UI.WebControls.DropDownList ddlJednostka;
    protected System.Web.UI.WebControls.DropDownList ddlStatus;
    protected System.Web.UI.WebControls.Button btnOdswiez;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Panel;


    


    protected void Page_Load(object sender, EventArgs e) {
      // Without a connection string in session, the page only writes the no-session message and
      // stops, so none of the controls are filled.
      if (Session["CONNECTION_STRING"] == null) { Response.Write(Class.Wspolne.noSession); return; }

      if (Request.UserAgent != null && Request.UserAgent.IndexOf("Firefox") > -1) { ddlJednostka.Style.Add("Width", "200"); }

      if (IsPostBack == false) {
        // This is done only on the first request, which points the embedded panel at the list
        // page.
        Panel.Attributes["src"] = "AdmZmianaPrawLista.aspx";
        lblOpis.Text = "Wnioski o zmianę praw";

        // The order is required: both lists are filled first, UstawFiltr then selects restored
        // values in them, and ZapiszDoParametrow last stores the resulting selection, whether
        // restored or default.
        OdswiezStatus();
        OdswiezMPZ();
        UstawFiltr();
        ZapiszDoParametrow();
      }
    }

    private void OdswiezMPZ() {
      string Err = "";
      System.Collections.SortedList args = new System.Collections.SortedList();
      // Unboxing throws if ID_FIRMY is missing from session or is not a Guid.
      args["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
      args["P_WSZYSTKIE"] = 1;
      DataTable Dane = new DataTable();
      // If the call fails, the error is shown and the unit list stays unbound and empty.
      if (!Data.MpzFunkce(args, Dane, ref Err)) { lblError.Text = Class.Wspolne.FormatError(Err); return; }
      ddlJednostka.DataSource = Dane;
      ddlJednostka.DataTextField = "NAZWA";
      ddlJednostka.DataValueField = "ID_MPZ";
      ddlJednostka.DataBind();
    }

    protected void btnOdswiez_Click(object sender, EventArgs e) {
      // The remembered row is cleared before the filter is replaced, so the two are not left out
      // of step.
      Session.Remove(Class.ZmianaPraw.S.ZMIANA_PRAW_ROW);
      ZapiszDoParametrow();
    }




    private void ZapiszDoParametrow() {
      Class.ZmianaPraw.ZmianaPrawParametry parametry;
      // The "0" placeholder item means no status filter and is stored as DBNull.Value. Any other
      // choice is stored as its code, so picking "Wprowadzony" stores "WPR".
      if (ddlStatus.SelectedValue == "0") {
        parametry = new Class.ZmianaPraw.ZmianaPrawParametry(ddlJednostka.SelectedValue, cbAktualneUmowy.Checked, tbImie.Text, tbNazwisko.Text, DBNull.Value);
      }
      else {
        parametry = new Class.ZmianaPraw.ZmianaPrawParametry(ddlJednostka.SelectedValue, cbAktualneUmowy.Checked, tbImie.Text, tbNazwisko.Text, ddlStatus.SelectedValue);
      }
      Session[Class.ZmianaPraw.S.ZMIANA_PRAW_PARAMETRY] = parametry;
    }

    private void UstawFiltr() {
      if (IsPostBack == false && Session[Class.ZmianaPraw.S.ZMIANA_PRAW_PARAMETRY] != null) {
        Class.ZmianaPraw.ZmianaPrawParametry parametry = (Class.ZmianaPraw.ZmianaPrawParametry)Session[Class.ZmianaPraw.S.ZMIANA_PRAW_PARAMETRY];
        tbImie.Text = parametry.IMIE;
        tbNazwisko.Text = parametry.NAZWISKO;
        // A unit is only restored when ID_MPZ_JEST is set and the value is in the list. Assigning
        // SelectedValue to a value that is not in the list would throw.
        if (parametry.ID_MPZ_JEST && Data.DdlZawieraWartosc(ddlJednostka, parametry.ID_MPZ.ToString())) { ddlJednostka.SelectedValue = parametry.ID_MPZ.ToString(); }
        // A stored DBNull (no status filter) is not restored, so the role-based default chosen in
        // OdswiezStatus stays selected.
        if (parametry.STATUS != DBNull.Value && parametry.STATUS != null && ddlStatus.Items.FindByValue(parametry.STATUS.ToString()) != null) { ddlStatus.SelectedValue = parametry.STATUS.ToString(); }
      }
    }

    /// <summary>
    /// Rebuilds the fixed status list and then picks a default from the user's functions. The
    /// default starts at WPR, becomes DO_KJ when the user has a KJ function, and becomes DO_ZP when
    /// the user has a ZP function. ZP is checked last, so a user with both ends on DO_ZP.
    /// </summary>
    private void OdswiezStatus() {
      ddlStatus.Items.Clear();
      System.Web.UI.WebControls.ListItem listItemAny = new System.Web.UI.WebControls.ListItem("-Wybierz status-", "0");  
      System.Web.UI.WebControls.ListItem listItemWpr = new System.Web.UI.WebControls.ListItem("Wprowadzony", "WPR");
      System.Web.UI.WebControls.ListItem listItemKj = new System.Web.UI.WebControls.ListItem("Do akceptacji kierownika jednostki", "DO_KJ");
      System.Web.UI.WebControls.ListItem listItemZp = new System.Web.UI.WebControls.ListItem("Do akceptacji administratora uprawnień", "DO_ZP");
      System.Web.UI.WebControls.ListItem listItemAkc = new System.Web.UI.WebControls.ListItem("Zaakceptowany", "AKC_ZP");
      System.Web.UI.WebControls.ListItem listItemOdr = new System.Web.UI.WebControls.ListItem("Odrzucony", "ODR_ZP");
      System.Web.UI.WebControls.ListItem listItemOtw = new System.Web.UI.WebControls.ListItem("Otwarte", "OTWARTE");
      ddlStatus.Items.Add(listItemAny);
      ddlStatus.Items.Add(listItemWpr);
      ddlStatus.Items.Add(listItemKj);
      ddlStatus.Items.Add(listItemZp);
      ddlStatus.Items.Add(listItemAkc);
      ddlStatus.Items.Add(listItemOdr); 
      ddlStatus.Items.Add(listItemOtw);

      var funkcje = OdswiezFunkcjeUzytkownika();
      ddlStatus.SelectedValue = "WPR";
      if (funkcje != null && funkcje.Rows.Count > 0) {
        DataRow[] row = funkcje.Select("KOD = 'KJ'");
        if (row != null && row.Length > 0) ddlStatus.SelectedValue = "DO_KJ";
        row = funkcje.Select("KOD = 'ZP'");
        if (row != null && row.Length > 0) ddlStatus.SelectedValue = "DO_ZP";
      }
    }

    /// <summary>
    /// Runs AK_FUNKCJE_UZYTKOWNIK_LIST for the session user and company on a new connection built
    /// from the session string. On failure it shows the error and still returns the table, possibly
    /// empty, so the caller keeps its default.
    /// </summary>
    private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika() {
      DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable _funkcjeUzytkownikaTable = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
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

    #region Kod wygenerowany przez konstruktor Web Forms
    /// <summary>
    /// InitializeComponent runs before base.OnInit, so anything it wires is in place before the
    /// page's own init handling.
    /// </summary>
    override protected void OnInit(EventArgs e) { InitializeComponent(); base.OnInit(e); }
    private void InitializeComponent() {
    }
    #endregion
  }
}
