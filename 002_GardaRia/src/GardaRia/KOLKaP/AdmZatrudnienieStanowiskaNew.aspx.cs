/*
 * Lists the session firm's positions in a sortable DataGrid and sends the chosen row back to the
 * calling page. Page_Load sets the connection from the session, and on the first load Odswiez
 * fills S_STANOWISK_LIST through the stored procedure and rebinds dgStanowiska. The sort order is
 * the Sort string of dvStanowiska, built from the SortingCol and SortingDir view-state properties.
 * The sort handler updates those properties, re-marks the sorted column with ZaznaczKolumne and
 * reloads. A Select command redirects to the STRONA page with the row's ID, NAZWA and KOD, while
 * btnPowrot returns there without a selection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
	public class AdmZatrudnienieStanowiskaNew : System.Web.UI.Page
	{
		protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
		protected System.Data.SqlClient.SqlCommand cmdStanowiska;
		protected System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// View over S_STANOWISK_LIST, attached in InitializeComponent; its Sort string sets the
		/// row order the grid binds to.
		/// </summary>
		protected System.Data.DataView dvStanowiska;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.DataGrid dgStanowiska;
		protected System.Web.UI.WebControls.Label lblError;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if( Session["CONNECTION_STRING"] != null )
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write( Class.Wspolne.noSession );
				return;
			}
			if( !IsPostBack )
			{
				Odswiez();
				ZaznaczKolumne();
			}
		}

		/// <summary>
		/// Rereads the whole list on every call. A GetTable failure or any exception is shown in
		/// lblError and leaves the grid unbound for that request.
		/// </summary>
		private void Odswiez()
		{
			try
			{
				cmdStanowiska.Parameters[ "@P_ID_FIRMY" ].Value = new Guid( Session[ "ID_FIRMY" ].ToString() );
				cmdStanowiska.Parameters[ "@P_AKTYWNE" ].Value = "T";
				cmdStanowiska.Parameters[ "@P_BEZ_GALEZI" ].Value = "T";
				// Reset to DBNull on each call, so a missing or empty request value sends NULL. A
				// non-empty value must parse as a Guid, otherwise the constructor throws and the
				// catch reports the error.
				cmdStanowiska.Parameters[ "@P_ID_UMOWY_SLOWNIK" ].Value = DBNull.Value;
				if( Request[ "ID_UMOWY_SLOWNIK" ] != null && Request[ "ID_UMOWY_SLOWNIK" ].ToString() != "" )
				{
					cmdStanowiska.Parameters[ "@P_ID_UMOWY_SLOWNIK" ].Value = new Guid( Request[ "ID_UMOWY_SLOWNIK" ].ToString() );
				}
	
				string errLogin = "";
				// pobranie stanowisk
				if( !DataMod.Data.GetTable( cmdStanowiska, dsZatrudnienie.S_STANOWISK_LIST, ref errLogin ) ) 
				{
					lblError.Text = Class.Wspolne.FormatError( errLogin );	
					return;
				}

				// With nothing in view state this is "NAZWA ASC".
				dvStanowiska.Sort = SortingCol + " " + SortingDir;
				dgStanowiska.DataBind();
			}
			catch( Exception ee )
			{
				lblError.Text = Class.Wspolne.FormatError( ee.Message + " " + ee.StackTrace );
			}
		}

		/// <summary>
		/// Parametr sortowania stanowisk
		/// </summary>
		private String SortingCol
		{
			// Kept in ViewState so the choice survives postbacks; it defaults to "NAZWA".
			get
			{
				if( ViewState[ "SortingCol" ] != null )
					return ViewState[ "SortingCol" ].ToString();
				return "NAZWA" ;
			}
			set
			{
				ViewState[ "SortingCol" ] = value ;
			}
		}
		
		/// <summary>
		/// Kierunek sortowania stanowisk
		/// </summary>
		public String SortingDir
		{
			// Kept in ViewState and defaults to "ASC"; the sort handler only ever stores "ASC" or
			// "DESC".
			get
			{
				if( ViewState[ "SortingDir" ] != null )
					return ViewState[ "SortingDir" ].ToString();
				return "ASC" ;
			}
			set
			{
				ViewState[ "SortingDir" ] = value ;
			}
		}

		
		/// <summary>
		/// Zaznaczenie kolumny, po ktorej zostalo zrobione sortowanie
		/// </summary>
		private void ZaznaczKolumne()
		{
			// Colours silver the column whose SortExpression equals SortingCol and clears the
			// colour of every other column.
			for( int i = 0; i < dgStanowiska.Columns.Count; i++ )
			{
				if( dgStanowiska.Columns[ i ].SortExpression == SortingCol )
				{
					dgStanowiska.Columns[ i ].ItemStyle.BackColor = System.Drawing.Color.Silver;
				}
				else
				{
					dgStanowiska.Columns[ i ].ItemStyle.BackColor = System.Drawing.Color.Empty; 
				}
			}
		}
 
		#region Web Form Designer generated code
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
			this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
			this.cmdStanowiska = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dvStanowiska = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvStanowiska)).BeginInit();
			this.dgStanowiska.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgStanowiska_ItemCommand);
			this.dgStanowiska.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgStanowiska_SortCommand);
			// 
			// dsZatrudnienie
			// 
			this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
			this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// cmdStanowiska
			// 
			this.cmdStanowiska.CommandText = "dbo.[S_STANOWISK_LIST]";
			this.cmdStanowiska.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdStanowiska.Connection = this.conn;
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_BEZ_GALEZI", System.Data.SqlDbType.Char, 1));
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver;pers" +
				"ist security info=True;initial catalog=KOLKaP_TEST;password=";
			// 
			// dvStanowiska
			// 
			this.dvStanowiska.Table = this.dsZatrudnienie.S_STANOWISK_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvStanowiska)).EndInit();

		}
		#endregion

		private void dgStanowiska_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if( e.CommandName == "Select" )
			{
				// Cell 1 holds the id; an empty cell renders as "&nbsp;", so such rows are
				// ignored.
				if( e.Item.Cells[1].Text != "&nbsp;" )
				{
					string adres = Request["STRONA"].ToString();
					if( !JestLokalnyAdres( adres ) )
						adres = "";
					// Cells 1, 3 and 2 supply ID, NAZWA and KOD, and their text is appended to the
					// query as it is.
					Response.Redirect( adres + "?AKCJA=ODSWIEZ&ID=" + e.Item.Cells[1].Text + "&NAZWA=" + e.Item.Cells[3].Text + "&KOD=" + e.Item.Cells[2].Text );
				}
			}
		}

		/// <summary>
		/// Clicking a new column sorts it ascending, and clicking the current column flips the
		/// direction. For example, from NAZWA ASC, a click on NAZWA gives DESC, and a click on KOD
		/// then gives KOD ASC.
		/// </summary>
		private void dgStanowiska_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{

			if( e.SortExpression != SortingCol )
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if( SortingDir == "ASC" )
				{
					SortingDir = "DESC";
				}
				else
				{
					SortingDir = "ASC";
				}
			}
			// Clears the selection so no row stays highlighted under the new order.
			dgStanowiska.SelectedIndex = -1;
			ZaznaczKolumne();
			// Refetches rather than resorting, because the DataSet is recreated empty in
			// InitializeComponent on each request.
			Odswiez();		
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			string adres = Request["STRONA"];
			if( !JestLokalnyAdres( adres ) )
				adres = "";
			Response.Redirect( adres + "?AKCJA=ODSWIEZ" );
		}

		/// <summary>
		/// Accepts only a non-empty, well-formed relative URI that does not start with "//", "/\"
		/// or "\"; otherwise the redirect target becomes just the query string.
		/// </summary>
		private static bool JestLokalnyAdres( string adres )
		{
			if( String.IsNullOrEmpty( adres ) )
				return false;
			if( adres.StartsWith( "//" ) || adres.StartsWith( "/\\" ) || adres.StartsWith( "\\" ) )
				return false;
			return Uri.IsWellFormedUriString( adres, UriKind.Relative );
		}
	}
}
