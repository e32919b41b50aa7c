/*
 * Renders the session firm's position hierarchy as a client-side tree and lets each item link back
 * to the page that opened this one. Page_Load takes the connection string from the session, fills
 * S_STANOWISK_LIST through the stored procedure, and then builds a JavaScript function BudujDrzewo
 * made of CreateTreeItem calls. DodajPodrzedne walks child rows recursively. It shares the text
 * buffer and the ii counter with Page_Load, and that counter names the generated variables d0, d1
 * and so on. Item links and the back button both use the STRONA request value, checked by
 * JestLokalnyAdres.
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

namespace GardaRia.KOLKaP
{
	public class AdmZatrudnienieStanowiska : System.Web.UI.Page
	{
		/// <summary>
		/// Counts tree items as they are emitted, so each JavaScript variable name is unique and
		/// follows creation order.
		/// </summary>
		private int ii;
		protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdStanowiska;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnPowrot;
		private string text = "";
		/// <summary>
		/// Base of every child link; when the request value fails the check it stays empty, so
		/// links become bare queries like "?ID=...".
		/// </summary>
		private string strona = "";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a session connection string the page writes the message and stops before any
			// query runs.
			if( Session["CONNECTION_STRING"] != null )
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write( Class.Wspolne.noSession );
				return;
			}
			if(!IsPostBack)
			{
				string errLogin = "";
				// pobranie strony, ktora wywolala ta strone
				strona = Request["STRONA"];
				if( !JestLokalnyAdres( strona ) )
					strona = "";
				// pobranie stanowisk
				cmdStanowiska.Parameters["@P_ID_FIRMY"].Value = new Guid( Session["ID_FIRMY"].ToString() );
				cmdStanowiska.Parameters["@P_AKTYWNE"].Value = "T";
				if( !DataMod.Data.GetTable( cmdStanowiska, dsZatrudnienie.S_STANOWISK_LIST, ref errLogin ) ) 
					return;

				text += "Initialise();";
				// A root is a row with no parent; only the first root is drawn and descended, so
				// two roots still give one tree.
				DataRow[] korzenie = dsZatrudnienie.S_STANOWISK_LIST.Select( "ID_STANOWISKA_PRZODKA IS NULL" );
				if( korzenie.Length > 0 )
				{
					// ii is 0 here, so this creates d0 from korzenie[0], the same row whose
					// children are then attached under "d0".
					text = text+ "d" + ii.ToString() + " = CreateTreeItem( rootCell, \"../img/folder_closed.gif\", \"../img/folder_open.gif\",\"" + HttpUtility.JavaScriptStringEncode( " (" + korzenie[ii]["KOD"].ToString() + ") " + korzenie[ii]["NAZWA"].ToString() + " " ) + "\", null , null, true );";
					ii++;
				
					DodajPodrzedne( korzenie[0]["ID_STANOWISKA"], "d0" );
				}

				text = "<script language=JavaScript> function BudujDrzewo() {" + text + "}</script>";
				System.Type cstype = this.GetType();
				// Registering under a fixed key means the script is added once per page, even if
				// this code is reached again.
				if (!ClientScript.IsStartupScriptRegistered ("Startup")) 
				{					
					ClientScript.RegisterStartupScript(cstype, "Startup", text);
				}
			}

		}

		/// <summary>
		/// Depth-first: for each child, sorted by NAZWA, it emits the item and then recurses before
		/// moving to the next sibling, so ii increases in pre-order. For example, with root d0
		/// whose children are A and B, and where A has a child C, the names are A=d1, C=d2, B=d3.
		/// </summary>
		private void DodajPodrzedne( object id, string parentNode )
		{
			DataRow[] bufor = dsZatrudnienie.S_STANOWISK_LIST.Select("ID_STANOWISKA_PRZODKA = '"+ id.ToString() + "'", "NAZWA" );

			for( int i = 0; i < bufor.Length; i++ )
			{
				// Only used to decide whether the item is drawn as having children, which is the
				// last CreateTreeItem argument.
				DataRow[] bufor2 = dsZatrudnienie.S_STANOWISK_LIST.Select( "ID_STANOWISKA_PRZODKA = '"+ bufor[i]["ID_STANOWISKA"].ToString() + "'" );

				string nextParent = "d" + ii.ToString();
				bool isChildren = false;

				if( bufor2.Length > 0 ) 
				{
					isChildren = true;
				}
				else
				{
					isChildren = false;
				}

				// The link is strona?ID=..&NAZWA=..&KOD=..&AKCJA=ODSWIEZ, with NAZWA and KOD
				// URL-encoded and the whole string then JavaScript-encoded to fit in the literal.
				text = text + nextParent + " = CreateTreeItem( " + parentNode + ", \"../img/Actor.gif\", \"../img/Actor.gif\",\"" + HttpUtility.JavaScriptStringEncode( " (" + bufor[i]["KOD"].ToString() + ") " + bufor[i]["NAZWA"].ToString() + " " ) + "\", \"" + HttpUtility.JavaScriptStringEncode( strona + "?ID=" + bufor[i]["ID_STANOWISKA"].ToString() + "&NAZWA=" + HttpUtility.UrlEncode( bufor[i]["NAZWA"].ToString() ) + "&KOD=" + HttpUtility.UrlEncode( bufor[i]["KOD"].ToString() ) + "&AKCJA=ODSWIEZ" ) + "\", \"_self\"," + isChildren.ToString().ToLower() + " );";
				ii++;
				DodajPodrzedne( bufor[i]["ID_STANOWISKA"], nextParent );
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
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdStanowiska = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
			// 
			// dsZatrudnienie
			// 
			this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
			this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver;pers" +
				"ist security info=True;initial catalog=KOLKaP_TEST;password=";
			// 
			// cmdStanowiska
			// 
			this.cmdStanowiska.CommandText = "dbo.[S_STANOWISK_LIST]";
			this.cmdStanowiska.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdStanowiska.Connection = this.conn;
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdStanowiska.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

		}
		#endregion

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			string adres = Request["STRONA"];
			if( !JestLokalnyAdres( adres ) )
				adres = "";
			Response.Redirect( adres + "?AKCJA=ODSWIEZ" );
		}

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
