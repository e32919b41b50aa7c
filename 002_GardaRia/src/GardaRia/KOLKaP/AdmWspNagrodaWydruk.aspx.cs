/*
 * Shows a printable report for the reward or penalty record stored in Session["KARA_NAGRODA_ROW"].
 * On each load it takes the connection string from the session, fills the RAP_KARA_NAGRODA_LIST
 * table, binds an RptNagroda report to the DevExpress document viewer, and then marks the record
 * as printed through AK_KARY_NAGRODY_BATCH. The printed mark is sent only while the row's
 * DATA_WYDRUKOWANIA is still DateTime.MinValue.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web.Security;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using GardaRia.KOLKaP.Class ;
	using GardaRia.DataMod ;
    
	public class AdmWspNagrodaWydruk : System.Web.UI.Page
	{
		#region Pola formularza

		protected DsRapNagroda dsRapNagroda;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdRapKaraNagroda;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		#endregion
		#region Zdarzenia

		#region Strona

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a connection string it writes the no-session message and stops, so neither
			// the report nor the printed mark is produced.
			if ( Session ["CONNECTION_STRING"] != null )
				conn.ConnectionString = Session ["CONNECTION_STRING"].ToString ();
			else
			{
				Response.Write ( Wspolne.noSession ) ;
				return ;
			}
			// Put user code to initialize the page here
			Inicjuj ();
			Wydrukowana ();
		}

		#endregion

		#region Przyciski

		/// <summary>
		/// Does nothing when no record is in the session. The table is cleared before filling so
		/// rows from an earlier fill are not repeated.
		/// </summary>
		private void Inicjuj()
		{
			if ( Session ["KARA_NAGRODA_ROW"] != null )
			{
				Class.Wspolpraca.KaryNagrodyRow wiersz = ( Class.Wspolpraca.KaryNagrodyRow ) Session ["KARA_NAGRODA_ROW"] ;
				string er="";
				this.cmdRapKaraNagroda.Parameters ["@P_ID_KARY_NAGRODY"].Value = ( Guid ) wiersz.ID_KARY_NAGRODY ;
				this.dsRapNagroda.RAP_KARA_NAGRODA_LIST.Rows.Clear () ;
				cmdRapKaraNagroda.Connection = conn;
				er="";
				// Failure is detected from the non-empty error text rather than from the return
				// value.
				Data.GetTable ( cmdRapKaraNagroda, dsRapNagroda.RAP_KARA_NAGRODA_LIST,ref er );
				if ( er != "" )
				{
					Response.Write ( Wspolne.FormatError ( "Błąd podczas pobierania danych: " + er ) ) ;
					return ;
				}
					
				// create a new report
				RptNagroda report = new RptNagroda () ;
				// bind the report to your data source
				report.DataSource = this.dsRapNagroda ;
				// assign a report to the document viewer
				dv.Report = report ;
				// Builds the report document so the viewer has pages to show.
				dv.Report.CreateDocument () ;
			}
		}

		#endregion

		/// <summary>
		/// DateTime.MinValue in DATA_WYDRUKOWANIA means the record has not been printed yet.
		/// Returns false when there is no record or the command fails, and true otherwise;
		/// Page_Load ignores the result.
		/// </summary>
		private bool Wydrukowana()
		{
			if (Session ["KARA_NAGRODA_ROW"] == null)
				return false ;
			Class.Wspolpraca.KaryNagrodyRow wiersz = ( Class.Wspolpraca.KaryNagrodyRow ) Session ["KARA_NAGRODA_ROW"] ;
			if ( wiersz.DATA_WYDRUKOWANIA == DateTime.MinValue )
			{
				SqlCommand cmd = new SqlCommand () ;
				cmd.CommandText="dbo.[AK_KARY_NAGRODY_BATCH]";
				cmd.CommandType=CommandType.StoredProcedure;
				cmd.Connection = conn;
				cmd.Parameters.Add ( new SqlParameter ( "@P_ID_KARY_NAGRODY", SqlDbType.UniqueIdentifier, 16 ) ) ;
				cmd.Parameters.Add ( new SqlParameter ( "@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16 ) ) ;
				cmd.Parameters.Add ( new SqlParameter ( "@P_OPERACJA", SqlDbType.VarChar, 12 ) ) ;
				cmd.Parameters ["@P_ID_KARY_NAGRODY"].Value = wiersz.ID_KARY_NAGRODY ;
				cmd.Parameters ["@P_ID_FIRMY"].Value = ( Guid ) Session ["ID_FIRMY"] ;
				cmd.Parameters ["@P_OPERACJA"].Value = "WYDRUKOWANA" ;
				string er="";
				if (! Data.WykonajCommand (cmd,ref er)) 
					return false;
				// Stamps the current time on the row after the database call succeeds, so the
				// MinValue check above no longer matches this row.
				wiersz.DATA_WYDRUKOWANIA = DateTime.Now ;
			}
			return true ;
		}

		#region Kod generowany przez Web Form Designer

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the dataset, connection and command
		/// exist before Page_Load uses them.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dsRapNagroda = new GardaRia.KOLKaP.DsRapNagroda();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdRapKaraNagroda = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsRapNagroda)).BeginInit();
			// 
			// dsRapNagroda
			// 
			this.dsRapNagroda.DataSetName = "DsRapNagroda";
			this.dsRapNagroda.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=\"dbcluster.example\\sql2k5\"" +
				";persist security info=True;initial catalog=lanrizo_2;password=";
			// 
			// cmdRapKaraNagroda
			// 
			this.cmdRapKaraNagroda.CommandText = "dbo.[RAP_KARA_NAGRODA_LIST]";
			this.cmdRapKaraNagroda.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdRapKaraNagroda.Connection = this.conn;
			this.cmdRapKaraNagroda.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdRapKaraNagroda.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KARY_NAGRODY", System.Data.SqlDbType.UniqueIdentifier, 16));
			((System.ComponentModel.ISupportInitialize)(this.dsRapNagroda)).EndInit();

		}
		#endregion

		#endregion
	}
}
