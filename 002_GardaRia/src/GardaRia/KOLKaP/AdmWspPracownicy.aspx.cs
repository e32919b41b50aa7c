/*
 * Shows a list of employees for the company held in session by running the PRACOWNICY_LIST stored
 * procedure and binding the result to a grid. Filter values come from a criteria object kept in
 * session. OnInit creates the connection, command and dataset and attaches the grid handler.
 * Page_Load then sets the session connection string and fills the list. The back button and the
 * row Select command redirect only to addresses that JestAdresLokalny accepts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
	//Strona wyswietla liste pracownikow wg przekazanych do niej parametrow
    public class AdmWspPracownicy : System.Web.UI.Page
    {
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdPracownicy;
        protected DsWspolpraca dsWspolpraca;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DataGrid dgPracownicy;

        protected void Page_Load(object sender, System.EventArgs e)
        {
			//sprawdzamy czy zmienna sesyjna z stringiem do polaczenia jest nie pusta
			if(Session["CONNECTION_STRING"] != null)
			{
				// This runs on every request and replaces the connection string set in
				// InitializeComponent.
				conn.ConnectionString=Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				// Without a session the page writes a message and stops, so Odswiez never runs.
				Response.Write(Class.Wspolne.noSession);
				return;
			}

			if(!this.IsPostBack)
			{
				// Runs only on the first request; postbacks keep the grid from view state.
				Odswiez();
			}
        }

		private void Odswiez()
		{
			// The unboxing cast throws if ID_FIRMY is missing or is not a Guid.
			cmdPracownicy.Parameters["@P_ID_FIRMY"].Value=(System.Guid)Session["ID_FIRMY"];
			// Default used when no WSP_PARAMETRY is stored; the other filters are then left unset.
			cmdPracownicy.Parameters["@P_AKTUALNE"].Value="T";

			if(Session["WSP_PARAMETRY"]!=null)
			{
				GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaParametry k=(KOLKaP.Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];

				if(k.ID_MPZ_JEST==true)
				{
					cmdPracownicy.Parameters["@P_ID_MPZ"].Value=k.ID_MPZ;
				}
				else
				{
					cmdPracownicy.Parameters["@P_ID_MPZ"].Value=System.DBNull.Value;
				}
				// Empty text is sent as DBNull rather than as an empty string; the same applies to
				// the next three fields.
				if(k.IMIE!="")
				{
					cmdPracownicy.Parameters["@P_IMIE"].Value=k.IMIE;
				}
				else
				{
					cmdPracownicy.Parameters["@P_IMIE"].Value=System.DBNull.Value;
				}
				if(k.NAZWISKO!="")
				{
					cmdPracownicy.Parameters["@P_NAZWISKO"].Value=k.NAZWISKO;
				}
				else
				{
					cmdPracownicy.Parameters["@P_NAZWISKO"].Value=System.DBNull.Value;
				}
				if(k.NR_KARTOTEKI!="")
				{
					cmdPracownicy.Parameters["@P_NR_KARTOTEKI"].Value=k.NR_KARTOTEKI;
				}
				else
				{
					cmdPracownicy.Parameters["@P_NR_KARTOTEKI"].Value=System.DBNull.Value;
				}
				if(k.PESEL!="")
				{
					cmdPracownicy.Parameters["@P_PESEL"].Value=k.PESEL;
				}
				else
				{
					cmdPracownicy.Parameters["@P_PESEL"].Value=System.DBNull.Value;
				}
				if(k.AKTUALNE==true)
				{
					cmdPracownicy.Parameters["@P_AKTUALNE"].Value="T";
				}
				else
				{
					cmdPracownicy.Parameters["@P_AKTUALNE"].Value="N";
				}
			}

			string errTXT="";
			// Fills the PRACOWNICY_LIST table; on failure the message is shown and the grid is not
			// rebound.
			if(!DataMod.Data.GetTable(cmdPracownicy,dsWspolpraca.PRACOWNICY_LIST,ref errTXT))
			{
				lblError.Text=KOLKaP.Class.Wspolne.FormatError(errTXT);
				return;
			}

			dgPracownicy.DataBind();
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// If ZRODLO is missing, empty or rejected, the click does nothing.
			if(Request["ZRODLO"]!=null && Request["ZRODLO"]!="" && JestAdresLokalny(Request["ZRODLO"]))
			{
				Response.Redirect(Request["ZRODLO"],true);
			}
		}

		//sprawdza czy adres wskazuje na strone tej samej aplikacji
		private bool JestAdresLokalny(string url)
		{
			foreach(char c in url)
			{
				// Any control character rejects the whole address.
				if(Char.IsControl(c)) return false;
			}
			string adres=url.Trim();
			// Rejected before parsing, since "//other.example/x" names another host while looking
			// relative.
			if(adres.StartsWith("//") || adres.StartsWith("/\\") || adres.StartsWith("\\")) return false;
			Uri uri;
			if(!Uri.TryCreate(adres, UriKind.RelativeOrAbsolute, out uri)) return false;
			if(!uri.IsAbsoluteUri) return true;
			return (uri.Scheme==Uri.UriSchemeHttp || uri.Scheme==Uri.UriSchemeHttps)
				&& String.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
		}

		private void dgUmowy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName=="Select")
			{
				//dodajemykontrahenta
				if(Request["STRONA"]!=null && Request["STRONA"]!="" && JestAdresLokalny(Request["STRONA"]))
				{
					// Cells[2] and Cells[1] supply the IDs, so this depends on the grid's column
					// order.
					Response.Redirect(Request["STRONA"] + "?AKCJA=DODAJ&ID_KTH_ALT=" + e.Item.Cells[2].Text + "&ID_PRACOWNIKA=" + e.Item.Cells[1].Text,true);
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// InitializeComponent runs first, so the command objects and the ItemCommand handler
			// exist before Page_Load.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdPracownicy = new System.Data.SqlClient.SqlCommand();
			this.dsWspolpraca = new DsWspolpraca();
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
			this.dgPracownicy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgUmowy_ItemCommand);
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=APPUSER;data source=dbserver.example;persis" +
				"t security info=True;initial catalog=KOLKaP_TEST;password=";
			// 
			// cmdPracownicy
			// 
			this.cmdPracownicy.CommandText = "dbo.[PRACOWNICY_LIST]";
			this.cmdPracownicy.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdPracownicy.Connection = this.conn;
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KONTRAHENTA", System.Data.SqlDbType.VarChar, 100));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA_BOTTOM", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_STANOWISKA", System.Data.SqlDbType.DateTime, 8));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UMOWY_O_PRACE", System.Data.SqlDbType.VarChar, 1));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSPOLPRACOWNIK", System.Data.SqlDbType.VarChar, 1));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdPracownicy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRAWA", System.Data.SqlDbType.VarChar, 1));
			// 
			// dsWspolpraca
			// 
			this.dsWspolpraca.DataSetName = "DsWspolpraca";
			this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();

		}
		#endregion
    }
}
