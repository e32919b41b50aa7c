/*
 * Produces the combined error report for a set of employees. The employee IDs kept in session are
 * packed into an XML document and passed, with an optional year and month from the request, to the
 * RAP_HARM_BLEDY_ZBIORCZO stored procedure. Its rows fill a typed dataset that is bound to a
 * report in the document viewer. OnInit creates the connection, command and dataset, and Page_Load
 * swaps in the session connection string before any query. The report is built only on the first
 * request.
 */
using System;
using System.Collections;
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
	public class HarmBledyZbiorczoWydruk: System.Web.UI.Page
	{
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdRapHarmBledyZbiorczo;
		protected DsHarmBledy dsHarmBledy;
		protected System.Web.UI.HtmlControls.HtmlForm Form2;
		protected System.Web.UI.WebControls.Label lblError;
		protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["CONNECTION_STRING"] != null)
			{
				this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}
			//sprawdzamy wstępnie czy ktoś jest zalogowany
			if(Session["EXPORT_ZBIORCZY_PRACOWNICY"] == null)
            {
                this.lblError.Text = Wspolne.FormatError("Brak pracownika.");
                return;
            }
			
			// On a postback the session checks above still run, but no query is sent and no report
			// is built.
			if(!IsPostBack)
			{

			// As in the single-employee page, both ROK and MIESIAC must be present and non-empty,
			// otherwise both stay -1 and -1 is sent.
			int rok=-1,miesiac=-1;
			System.Collections.SortedList id_pracownikow = Session["EXPORT_ZBIORCZY_PRACOWNICY"] as System.Collections.SortedList;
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
					this.lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());
					return;
				}
			}
			// The dataset, table and column names become XML element names: a root Ds element
			// holding one PRACOWNICY element per employee, each with an ID_PRACOWNIKA child.
			System.Data.DataSet ds_pracownicy = new DataSet("Ds");
			System.Data.DataTable PRACOWNICY = new System.Data.DataTable("PRACOWNICY");
			System.Data.DataColumn ID_PRACOWNIKA = new System.Data.DataColumn("ID_PRACOWNIKA",System.Type.GetType("System.Guid"));
			PRACOWNICY.Columns.Add(ID_PRACOWNIKA);
			
			ds_pracownicy.Tables.Add(PRACOWNICY);
			ds_pracownicy.Tables["PRACOWNICY"].Rows.Clear();
           	
			// The list is read by integer key 0 to Count-1, not by position, so it must be keyed
			// that way. Each value is an object array whose first item is the ID text, which must
			// parse as a Guid or the constructor throws.
			for(int i=0;i<id_pracownikow.Count;i++)
			{
				System.Data.DataRow dr = ds_pracownicy.Tables["PRACOWNICY"].NewRow();
                dr["ID_PRACOWNIKA"] = new System.Guid((id_pracownikow[(object)i] as System.Object[])[0].ToString());
				ds_pracownicy.Tables["PRACOWNICY"].Rows.Add(dr);
			}
       
			// With no employees pXml stays DBNull.Value, and DBNull.ToString() returns an empty
			// string, so the procedure then gets an empty string rather than SQL NULL.
			object pXml = DBNull.Value;		
			if(ds_pracownicy.Tables["PRACOWNICY"].Rows.Count > 0)
			{
                pXml = ds_pracownicy.GetXml();
			}
			string blad = "";
			this.cmdRapHarmBledyZbiorczo.Parameters["@P_PRACOWNICY_XML"].Value = pXml.ToString();
			this.cmdRapHarmBledyZbiorczo.Parameters["@P_ROK"].Value = rok;
			this.cmdRapHarmBledyZbiorczo.Parameters["@P_MIESIAC"].Value = miesiac;
			//wykonanie polecenia
			Data.GetTable(this.cmdRapHarmBledyZbiorczo,this.dsHarmBledy.RAP_HARM_BLEDY_ZBIORCZO, ref blad);
			// Errors come back in blad, not as exceptions; a non-empty value stops before the
			// report is created.
			if(blad != "")
			{
				this.lblError.Text = Wspolne.FormatError("Błąd podczas odczytu komunikatów: " + blad);
				return;
			}
			RptHarmBledyZbiorczo rap = new RptHarmBledyZbiorczo();
            rap.DataSource = this.dsHarmBledy;//podpinamy źródło danych do wydruku
            this.dv.Report = rap;//oraz do podglądu
			
            this.dv.Report.CreateDocument();//i tworzymu dokument do wyświetlenia   
			
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run here so conn, the command and the dataset exist before
		/// Page_Load uses them.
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
			this.cmdRapHarmBledyZbiorczo = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dsHarmBledy = new DsHarmBledy();
			((System.ComponentModel.ISupportInitialize)(this.dsHarmBledy)).BeginInit();
			// 
			// cmdRapHarmBledyZbiorczo
			// 
			this.cmdRapHarmBledyZbiorczo.CommandText = "dbo.[RAP_HARM_BLEDY_ZBIORCZO]";
			this.cmdRapHarmBledyZbiorczo.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdRapHarmBledyZbiorczo.Connection = this.conn;
			this.cmdRapHarmBledyZbiorczo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdRapHarmBledyZbiorczo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRACOWNICY_XML", System.Data.SqlDbType.VarChar, 2147483647));
			this.cmdRapHarmBledyZbiorczo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdRapHarmBledyZbiorczo.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// conn
			// 
			this.conn.ConnectionString = @"workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=""dbserver.example\sql2k5"";persist security info=False;initial catalog=KP_TEST";
			// 
			// dsHarmBledy
			// 
			this.dsHarmBledy.DataSetName = "DsHarmBledy";
			this.dsHarmBledy.Locale = new System.Globalization.CultureInfo("en-US");
			((System.ComponentModel.ISupportInitialize)(this.dsHarmBledy)).EndInit();
		}
		#endregion

	}
}
