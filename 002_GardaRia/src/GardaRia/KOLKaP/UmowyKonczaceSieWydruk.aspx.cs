/*
 * Builds a printable report from the stored procedure dbo.[RAP_RAPORTY], called with kind "UMOWY"
 * and an optional date range. Page_Load takes the connection string from session, then Inicjuj
 * checks two required request flags, fills the procedure parameters from session XML and request
 * fields, and loads the result into the typed dataset. It then passes that dataset, a header and a
 * sort order to the report shown in the document viewer. InitializeComponent must run first,
 * because it creates the command and every parameter that Inicjuj sets by name.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using DevExpress.XtraReports.Web;
	using System.Collections;

	public class UmowyKonczaceSieWydruk : System.Web.UI.Page
	{
		protected DsUmowyKonczaceSie dsUmowyKonczaceSie;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdRapRaporty;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// With no connection string in session, only a message is written and no report is
			// built.
			if(Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(Class.Wspolne.noSession);
				return;
			}
			Inicjuj();
		}

		private void Inicjuj()
		{
			string errOut = "";
			// Both flags must be present and nonempty, because they are later parsed with
			// Convert.ToBoolean, which accepts only "true" or "false" text in any case.
			if(Request["cbPracownicyZBardziejAktualnymiDanymi"] == null || Request["cbPracownicyZBardziejAktualnymiDanymi"].ToString() == "")
			{
				Response.Write(Class.Wspolne.FormatError("Nie przekazano czy uwzględniać pracowników z bardziej aktualnymi danymi."));
				return;
			}
			if(Request["cbPracowniyZAltualnaUmowa"] == null || Request["cbPracowniyZAltualnaUmowa"].ToString() == "")
			{
				Response.Write(Class.Wspolne.FormatError("Nie przekazano czy wykokać pracowników tylko z aktualna umową."));
				return;
			}

			// Both XML selections must be in session, and the company id in session is cast
			// straight to Guid.
			if(Session["MPZ_XML_UMOWY_KON"] != null && Session["UMOWY_XML_UMOWY_KON"] != null)
			{
				cmdRapRaporty.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
				cmdRapRaporty.Parameters["@P_MPZ_XML"].Value = Session["MPZ_XML_UMOWY_KON"].ToString();
				cmdRapRaporty.Parameters["@P_UMOWY_XML"].Value = Session["UMOWY_XML_UMOWY_KON"].ToString();

				// Flags reach the procedure as "T" or "N".
				if(Convert.ToBoolean(Request["cbPracownicyZBardziejAktualnymiDanymi"].ToString()))
					cmdRapRaporty.Parameters["@P_UWZGLEDNIAJ_Z_AKTUALNYMI"].Value = "T";
				else
					cmdRapRaporty.Parameters["@P_UWZGLEDNIAJ_Z_AKTUALNYMI"].Value = "N";

				// An unchecked flag sends DBNull here, not "N".
				if(Convert.ToBoolean(Request["cbPracowniyZAltualnaUmowa"].ToString()))
					cmdRapRaporty.Parameters["@P_AKTUALNE"].Value = "T";
				else
					cmdRapRaporty.Parameters["@P_AKTUALNE"].Value = System.DBNull.Value;

				cmdRapRaporty.Parameters["@P_BEZ_DANYCH"].Value = "N";

				// A missing or empty date is sent as DBNull, leaving that end of the range open;
				// the text is parsed with the current culture.
				if(Request["tbDataOd"] != null && Request["tbDataOd"] != "")
					cmdRapRaporty.Parameters["@P_DATA_OD"].Value = Convert.ToDateTime(Request["tbDataOd"].ToString());
				else
					cmdRapRaporty.Parameters["@P_DATA_OD"].Value = System.DBNull.Value;
				if(Request["tbDataDo"] != null && Request["tbDataDo"] != "")
					cmdRapRaporty.Parameters["@P_DATA_DO"].Value = Convert.ToDateTime(Request["tbDataDo"].ToString());
				else
					cmdRapRaporty.Parameters["@P_DATA_DO"].Value = System.DBNull.Value;
				cmdRapRaporty.Parameters["@P_RODZAJ"].Value = "UMOWY";

				// GetTable reports failure only through errOut, and any nonempty text stops the
				// page before the report is built.
				DataMod.Data.GetTable(cmdRapRaporty,dsUmowyKonczaceSie.RAP_RAPORTY,ref errOut);
				if(errOut != "")
				{
					Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + errOut));
					return;
				}

				// Exactly two sort keys are always passed, defaulting to NAZWISKO and then IMIE.
				ArrayList sortowania = new ArrayList();
				if(Request["ddSortowanie1"] != null && Request["ddSortowanie1"].ToString() != "")
					sortowania.Add(Request["ddSortowanie1"].ToString());
				else
					sortowania.Add("NAZWISKO");
				if(Request["ddSortowanie2"] != null && Request["ddSortowanie2"].ToString() != "")
					sortowania.Add(Request["ddSortowanie2"].ToString());
				else
					sortowania.Add("IMIE");

				string naglowek = "Wykaz umów kończących się ";
				// "w okresie " is added only when both dates are given; with only tbDataDo set,
				// the header ends in just "do <date> ".
				if(Request["tbDataOd"] != null && Request["tbDataOd"] != "" && Request["tbDataDo"] != null && Request["tbDataDo"] != "")
					naglowek += "w okresie "; 
				if(Request["tbDataOd"] != null && Request["tbDataOd"] != "")
					naglowek += "od " + Convert.ToDateTime(Request["tbDataOd"].ToString()).ToShortDateString() + " ";
				if(Request["tbDataDo"] != null && Request["tbDataDo"] != "")
					naglowek += "do " + Convert.ToDateTime(Request["tbDataDo"].ToString()).ToShortDateString() + " ";

				RptUmowyKonczaceSie kolo = new RptUmowyKonczaceSie();
				kolo.DataSource = dsUmowyKonczaceSie;
				kolo.Naglowek = naglowek;
				kolo.Sortowanie = sortowania;
				// Pages are generated here, before the report is handed to the viewer.
				kolo.CreateDocument();
				this.dv.Report = (DevExpress.XtraReports.UI.XtraReport)kolo; 
			}
			else
				Response.Write(Class.Wspolne.FormatError("Brak parametrów."));
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Components are created before base.OnInit, so they exist by the time Page_Load runs.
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
			this.dsUmowyKonczaceSie = new DsUmowyKonczaceSie();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdRapRaporty = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsUmowyKonczaceSie)).BeginInit();
			// 
			// dsUmowyKonczaceSie
			// 
			this.dsUmowyKonczaceSie.DataSetName = "DsUmowyKonczaceSie";
			this.dsUmowyKonczaceSie.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
				"st security info=True;initial catalog=LanriZo_TEST;password=";
			// 
			// cmdRapRaporty
			// 
			this.cmdRapRaporty.CommandText = "dbo.[RAP_RAPORTY]";
			this.cmdRapRaporty.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdRapRaporty.Connection = this.conn;
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ_XML", System.Data.SqlDbType.VarChar, 2147483647));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UMOWY_XML", System.Data.SqlDbType.VarChar, 2147483647));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime, 8));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime, 8));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_RODZAJ", System.Data.SqlDbType.VarChar, 7));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UWZGLEDNIAJ_Z_AKTUALNYMI", System.Data.SqlDbType.VarChar, 1));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdRapRaporty.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_DANYCH", System.Data.SqlDbType.VarChar, 1));
			((System.ComponentModel.ISupportInitialize)(this.dsUmowyKonczaceSie)).EndInit();
		}
		#endregion
	}
}
