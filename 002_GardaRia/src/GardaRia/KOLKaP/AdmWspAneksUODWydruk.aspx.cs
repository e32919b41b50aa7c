/*
 * Shows a contract annex report built from the session's cooperation row, then records that the
 * annex was printed. Page_Load takes the connection string from session. Without it, Page_Load
 * writes a no-session message and does nothing more. Inicjuj runs a stored procedure into the
 * typed data set, fills the amount-in-words column and binds the report to the viewer. Wydrukowana
 * runs after Inicjuj and calls a batch procedure only while the session row has no print date.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class.Wspolpraca;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	public class AdmWspAneksUODWydruk : System.Web.UI.Page
	{
		protected GardaRia.KOLKaP.DsRapUmowaODzielo dsRapUmowaODzielo;
		protected SqlConnection conn;
		protected SqlCommand cmdRapUmowaODzieloAneks;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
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

			Inicjuj();
			Wydrukowana();
		}

		private void Inicjuj()
		{
			if(Session["WSP_ROW"]!=null)
			{
				WspolpracaRow w = new WspolpracaRow();
				w=(WspolpracaRow)Session["WSP_ROW"];
        string err = "";

        // The id is converted through its string form, so a value that is not in GUID format
        // throws FormatException here.
        cmdRapUmowaODzieloAneks.Parameters["@P_ID_UMOWY"].Value = new System.Guid(w.ID_UMOWY_NEW.ToString());
        dsRapUmowaODzielo.RAP_UMOWA_O_DZIELO_ANEKS.Rows.Clear();
        cmdRapUmowaODzieloAneks.Connection = conn;
        err = "";
        // GetTable reports failure through err rather than by throwing; a non-empty err stops the
        // page before any report is built.
        Data.GetTable(cmdRapUmowaODzieloAneks, dsRapUmowaODzielo.RAP_UMOWA_O_DZIELO_ANEKS, ref err);
        if (err != "")
        {
          Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + err));
          return;
        }

        // Wpisanie słownie kwoty
        if (dsRapUmowaODzielo.RAP_UMOWA_O_DZIELO_ANEKS.Rows.Count > 0 && dsRapUmowaODzielo.RAP_UMOWA_O_DZIELO_ANEKS.Rows[0]["KWOTA"] is decimal)
        {
          // Only the first row gets the amount in words; the type check skips a DBNull amount.
          dsRapUmowaODzielo.RAP_UMOWA_O_DZIELO_ANEKS.Rows[0]["SLOWNIE"] = Class.KwotaSlownie.Konwertuj(dsRapUmowaODzielo.RAP_UMOWA_O_DZIELO_ANEKS[0].KWOTA);
        }

				// Create an instance of the report that the ASPxDocumentViewer will display.
        RptUmowaODzieloAneks report = new RptUmowaODzieloAneks();
        report.DataSource = dsRapUmowaODzielo;
        dv.Report = report;
        dv.Report.CreateDocument();
			}

	}

    private bool Wydrukowana()
    {
      // Without a session row nothing is marked, and false is returned.
      if (Session["WSP_ROW"] == null) return false;
      WspolpracaRow w = (WspolpracaRow)Session["WSP_ROW"];

      // DateTime.MinValue means not yet printed, so the procedure runs only once for a given
      // session row object.
      if (w.DATA_WYDRUKOWANIA == DateTime.MinValue)
      {
        // ustawienie daty wydrukowania
        SqlCommand cmd = new SqlCommand() {
          CommandText = "dbo.[AK_ZMIANA_WARUNKOW_BATCH]", CommandType = CommandType.StoredProcedure, Connection = conn,
          Parameters = { new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16), new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)}
        };

        cmd.Parameters["@P_ID_ZMIANY"].Value = w.ID_ZMIANY;
        // Requires session ID_FIRMY to hold a Guid; the unboxing cast throws otherwise.
        cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
        cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

        string err = "";
        if (!Data.WykonajCommand(cmd, ref err)) return false;
        // The date is set on the session object only after the command succeeds, so a failed call
        // is tried again on the next load.
        w.DATA_WYDRUKOWANIA = DateTime.Now;
      }

      return true;
    }

    protected override void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // InitializeComponent runs before base.OnInit so the connection, command and data set exist
      // before Page_Load uses them.
      base.OnInit(e);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.dsRapUmowaODzielo = new GardaRia.KOLKaP.DsRapUmowaODzielo();
      this.conn = new System.Data.SqlClient.SqlConnection();
      this.cmdRapUmowaODzieloAneks = new System.Data.SqlClient.SqlCommand();
      ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaODzielo)).BeginInit();
      // 
      // dsRapUmowaODzielo
      // 
      this.dsRapUmowaODzielo.DataSetName = "DsRapUmowaODzielo";
      this.dsRapUmowaODzielo.Locale = new System.Globalization.CultureInfo("en-US");
      // 
      // conn
      // 
      this.conn.ConnectionString = "workstation id=STACJA01;packet size=4096;user id=sa;data source=\"dbserver.example\\sql2k5\"" +
          ";persist security info=True;initial catalog=kolkap_2;password=";
      // 
      // cmdRapUmowaODzieloAneks
      // 
      this.cmdRapUmowaODzieloAneks.CommandText = "dbo.[RAP_UMOWA_O_DZIELO_ANEKS]";
      this.cmdRapUmowaODzieloAneks.CommandType = System.Data.CommandType.StoredProcedure;
      this.cmdRapUmowaODzieloAneks.Connection = this.conn;
      this.cmdRapUmowaODzieloAneks.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.cmdRapUmowaODzieloAneks.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
      ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaODzielo)).EndInit();

    }
	}
}
