/*
 * Shows the working-time-norm report for one contract, with two check boxes that choose the report
 * variant and the detailed-leave section. Page_Load sets the connection from session, restores the
 * check boxes from session on a first request and calls Inicjuj. Inicjuj takes the contract id
 * from the employment row or, when the AKCJA request parameter is PRZEDLUZENIE, from the extension
 * row. It then fills the data set through a stored procedure and binds a new report to the viewer.
 * Each check-box handler runs after Page_Load, builds the report again and saves the box's state
 * in session and view state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using static GardaRia.KOLKaP.Class.Zatrudnienie;
using GardaRia.KOLKaP.Class.Wspolpraca;
using GardaRia.DataMod;


namespace GardaRia.KOLKaP
{
	public class AdmZatrudnienieNormaCzasuPracyWydruk : System.Web.UI.Page
	{
		protected SqlConnection conn;
		protected SqlCommand cmdNormaCzasuPracy;
		protected GalleLio.KOLKaP.Kadry.Forms.DsRapUmowaOPrace dsRapUmowaOPrace;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.WebControls.CheckBox cbBezRegulaminu;
    protected System.Web.UI.WebControls.CheckBox cbSzczegolowa;
    protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Przypisanie connection stringa
			if (Session["CONNECTION_STRING"]!=null) 
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(KOLKaP.Class.Wspolne.noSession);
				return;
			}


      // Przywrócenie zawartości pól
      if (!IsPostBack && Session["RAP_NORMA_BEZ_REGULAMINU"] != null && this.ViewState["RAP_NORMA_BEZ_REGULAMINU"] == null) cbBezRegulaminu.Checked = (bool)Session["RAP_NORMA_BEZ_REGULAMINU"];
      // Session keeps the last choice across visits; the view-state check leaves the box alone
      // once a handler has stored a value for this page.
      if (!IsPostBack && Session["RAP_NORMA_SZCZEGOLOWA"] != null && this.ViewState["RAP_NORMA_SZCZEGOLOWA"] == null) cbSzczegolowa.Checked = (bool)Session["RAP_NORMA_SZCZEGOLOWA"];

      Inicjuj();
		}

		private void Inicjuj()
		{
      object _ID_UMOWY = System.DBNull.Value;

      // Exactly one inner branch matches whenever this condition holds; if the needed session
      // object is missing, no report is rendered.
      if ((Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE") ||
        (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null))
      {
        if (Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE")
        {
          ZatrudnienieRow z = new ZatrudnienieRow();
          z = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
          _ID_UMOWY = z.ID_UMOWY;
        }
        else if (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null)
        {
          PrzedluzenieRow przed = (PrzedluzenieRow)Session["WSP_PU_ROW"];
          // For an extension the report uses the new contract's id, not the original one.
          _ID_UMOWY = przed.ID_UMOWY_NEW;
        }

        string err = "";

        cmdNormaCzasuPracy.Parameters["@P_ID_UMOWY"].Value = _ID_UMOWY;
        dsRapUmowaOPrace.RAP_NORMA_CZASU_PRACY.Rows.Clear();
        cmdNormaCzasuPracy.Connection = conn;
        err = "";
        Data.GetTable(cmdNormaCzasuPracy, dsRapUmowaOPrace.RAP_NORMA_CZASU_PRACY, ref err);
        if (err != "")
        {
          Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + err));
          return;
        }

        // Create an instance of the report that the ASPxDocumentViewer will display.
        rptNormaCzasuPracy.Rodzaj _Rodzaj;

        // The box selects the report variant passed to the constructor; it does not change the
        // query.
        if (cbBezRegulaminu.Checked)
        {
          _Rodzaj = rptNormaCzasuPracy.Rodzaj.BEZ_REGULAMINU;
        }
        else
        {
          _Rodzaj = rptNormaCzasuPracy.Rodzaj.Z_REGULAMINEM;
        }

        rptNormaCzasuPracy report = new rptNormaCzasuPracy(_Rodzaj);
        report.DataSource = dsRapUmowaOPrace;

        // Ustawienia parametrów raportu
        report.PokazSzczegolowyUrlop = cbSzczegolowa.Checked;

        dv.Report = report;
        dv.Report.CreateDocument();
      }
	}

    protected void cbBezRegulaminu_CheckedChanged(object sender, System.EventArgs e)
    {
      // Page_Load has already built the report on this postback, so this builds it a second time
      // with the same checked state.
      Inicjuj();
      
      // Pamiętanie zawartości pól
      Session["RAP_NORMA_BEZ_REGULAMINU"] = cbBezRegulaminu.Checked;
      // Session carries the choice to later first loads of the page, where the restore in
      // Page_Load reads it.
      this.ViewState["RAP_NORMA_BEZ_REGULAMINU"] = cbBezRegulaminu.Checked;
    }

    protected void cbSzczegolowa_CheckedChanged(object sender, System.EventArgs e)
    {
      Inicjuj();

      // Pamiętanie zawartości pól
      Session["RAP_NORMA_SZCZEGOLOWA"] = cbSzczegolowa.Checked;
      this.ViewState["RAP_NORMA_SZCZEGOLOWA"] = cbSzczegolowa.Checked;
    }

    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // InitializeComponent runs before base.OnInit so the command and data set exist before
      // Page_Load.
      base.OnInit(e);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.conn = new System.Data.SqlClient.SqlConnection();
      this.cmdNormaCzasuPracy = new System.Data.SqlClient.SqlCommand();
      this.dsRapUmowaOPrace = new GalleLio.KOLKaP.Kadry.Forms.DsRapUmowaOPrace();
      ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaOPrace)).BeginInit();

      // 
      // conn
      // 
      this.conn.ConnectionString = "workstation id=STACJA01;packet size=4096;user id=\"user.test\";data source=\"" +
          "10.1.0.103\";persist security info=True;initial catalog=kolkap_test;password=";

      // 
      // cmdNormaCzasuPracy
      // 
      this.cmdNormaCzasuPracy.CommandText = "dbo.[RAP_NORMA_CZASU_PRACY]";
      this.cmdNormaCzasuPracy.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmdNormaCzasuPracy.Connection = this.conn;
      this.cmdNormaCzasuPracy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.cmdNormaCzasuPracy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
      this.cmdNormaCzasuPracy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_REGULAMINU", System.Data.SqlDbType.VarChar, 1));

      // 
      // dsRapUmowaOPrace
      // 
      this.dsRapUmowaOPrace.DataSetName = "DsRapUmowaOPrace";
      this.dsRapUmowaOPrace.Locale = new System.Globalization.CultureInfo("en-US");
      ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaOPrace)).EndInit();
    }
  }
}
