/*
 * Fills a typed dataset from the RAP_HARM_BLEDY stored procedure for the employee held in session,
 * with an optional year and month from the request, then binds it to a report shown in the
 * document viewer. OnInit runs InitializeComponent, which creates the connection, the command with
 * its parameters and the dataset. Page_Load then swaps in the session connection string, sets the
 * parameters, fills the table and builds the document. A missing session value, a bad number or a
 * database error stops the load with a message instead of a report.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Globalization;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	public class HarmBledyWydruk: System.Web.UI.Page
	{
		protected DsHarmBledy dsHarmBledy;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdRapHarmBledy;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblError;
		protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["CONNECTION_STRING"] != null)
			{
				// The session value replaces the connection string set in InitializeComponent, so
				// every query runs against the session's database.
				this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}
			//sprawdzamy wstępnie czy ktoś jest zalogowany
			if (Session["H_HARM_PRACOWNIK"] == null)
			{
				this.lblError.Text = Wspolne.FormatError("Brak pracownika.");
				return;
			}
			// Both ROK and MIESIAC must be present and non-empty for either to be read; ROK alone
			// still leaves both at -1, and -1 is what the procedure receives.
			int rok = -1;
			int miesiac = -1;
			HarmPracownik pracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
			//sprawdzenie roku i miesiąca
			if(Request.Params["ROK"] != null && Request.Params["ROK"] != "" && 
			   Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
			{
				try
				{
					rok = Convert.ToInt32(Request.Params["ROK"]);
					miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
				}
				catch(Exception ex)
				{
					// A non-numeric value such as ROK=abc makes Convert.ToInt32 throw; the full
					// exception text is shown and no query runs.
					this.lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());
					return;
				}
			}
			string blad = "";
		
			this.cmdRapHarmBledy.Parameters["@P_ID_PRACOWNIKA"].Value = pracownik.ID_PRACOWNIKA;
			// @P_ROK is declared decimal with precision 4 and @P_MIESIAC with precision 2, so the
			// ints are converted when sent.
			this.cmdRapHarmBledy.Parameters["@P_ROK"].Value = rok;
			this.cmdRapHarmBledy.Parameters["@P_MIESIAC"].Value = miesiac;
			//wykonanie polecenia
			Data.GetTable(this.cmdRapHarmBledy,this.dsHarmBledy.RAP_HARM_BLEDY, ref blad);
			// Data.GetTable reports failure through blad rather than by throwing; an empty string
			// means the table was filled.
			if(blad != "")
			{
				this.lblError.Text = Wspolne.FormatError("Błąd podczas odczytu komunikatów: " + blad);
				return;
			}
			RptHarmBledy rap = new RptHarmBledy();
            rap.DataSource = this.dsHarmBledy;//podpinamy źródło danych do wydruku
            this.dv.Report = rap;//oraz do podglądu
            this.dv.Report.CreateDocument();//i tworzymu dokument do wyświetlenia    
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run here so conn, the command and the dataset exist before
		/// Page_Load touches them.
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
			this.dsHarmBledy = new DsHarmBledy();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdRapHarmBledy = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsHarmBledy)).BeginInit();
			// 
			// dsHarmBledy
			// 
			this.dsHarmBledy.DataSetName = "DsHarmBledy";
			this.dsHarmBledy.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = @"workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=""dbserver.example\sql2k5"";persist security info=False;initial catalog=KP_TEST";
			// 
			// cmdRapHarmBledy
			// 
			this.cmdRapHarmBledy.CommandText = "dbo.[RAP_HARM_BLEDY]";
			this.cmdRapHarmBledy.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdRapHarmBledy.Connection = this.conn;
			this.cmdRapHarmBledy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdRapHarmBledy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdRapHarmBledy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdRapHarmBledy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			((System.ComponentModel.ISupportInitialize)(this.dsHarmBledy)).EndInit();
		}
		#endregion
	}
}
