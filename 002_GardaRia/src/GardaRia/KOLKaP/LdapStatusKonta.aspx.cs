/*
 * Shows one employee's mail account status, read from LDAP, as a read-only form. Page_Load takes
 * the database connection string from the session and, on first load only, calls
 * OdswiezStatusKonta. That method checks four request parameters, connects to LDAP and looks up
 * the account by WWW_LOGIN. It then fills the labels and text boxes, reads the block dates from a
 * stored procedure, and copies the forwarding and alias addresses into dsLDAP tables for the two
 * grids. Every request ends with the edit controls disabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using LDAP;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for LdapStatusKonta.
	/// </summary>
	public class LdapStatusKonta : System.Web.UI.Page
	{
		/// <summary>
		/// The connection string set in InitializeComponent is replaced on each request by the
		/// session value before any command runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Holds the PRZEKIEROWANIA and ALIASY tables, which are refilled on each first load and
		/// shown through dvPrzekierowania and dvAliasy.
		/// </summary>
		protected DsLDAP dsLDAP;
		protected System.Data.SqlClient.SqlCommand cmdLdapHistoriaOgolneBatch;
		protected System.Data.SqlClient.SqlCommand cmdAktywneUmowyMiedzybazowaList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl msgboxpanel;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divAktywneUmowy;
		protected System.Data.SqlClient.SqlCommand cmdKontrahenciBlokadyWWWList;
		protected System.Data.DataView dvPrzekierowania;
		protected System.Data.DataView dvAliasy;
		protected System.Data.SqlClient.SqlCommand cmdKontrahenciBlokadyWWWBatch;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblLogin;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.CheckBox cbKontoAktywne;
		protected System.Web.UI.WebControls.Label lblUwaga;
		protected System.Web.UI.WebControls.TextBox tbBlokadaOd;
		protected System.Web.UI.WebControls.TextBox tbBlokadaDo;
		protected System.Web.UI.WebControls.CheckBox cbHasloTymczasowe;
		protected System.Web.UI.WebControls.TextBox tbDataWaznosciHasla;
		protected System.Web.UI.WebControls.TextBox tbTrescAutoodpowiedzi;
		protected System.Web.UI.WebControls.TextBox tbDataOdAutoodpowiedzi;
		protected System.Web.UI.WebControls.TextBox tbDataDoAutoodpowiedzi;
		protected System.Web.UI.WebControls.Label lblPrzekierowania;
		protected System.Web.UI.WebControls.DataGrid dgPrzekierowania;
		protected System.Web.UI.WebControls.Label lblAliasy;
		protected System.Web.UI.WebControls.DataGrid dgAliasy;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a session connection string, the page writes the shared no-session message
			// and stops, so nothing else on it is filled.
			if ( Session["CONNECTION_STRING"] != null )
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
				return;
			}

			// Data is loaded only on the first request; postbacks keep what view state restored.
			if (!IsPostBack)
			{
				OdswiezStatusKonta();
			}

			// Runs on every request that has a session, so the form stays read-only even after a
			// successful load.
			UstawPrzyciskiStatusKonta(false);
		}
		
		/// <summary>
		/// Turns all editable status controls on or off together; the reply text box is made
		/// read-only instead of disabled.
		/// </summary>
		private void UstawPrzyciskiStatusKonta(bool enabled)
		{
			tbBlokadaOd.Enabled = enabled;
			tbBlokadaDo.Enabled = enabled;
			tbDataWaznosciHasla.Enabled = enabled;
			cbHasloTymczasowe.Enabled = enabled;
			tbTrescAutoodpowiedzi.ReadOnly = !enabled;
			tbDataDoAutoodpowiedzi.Enabled = enabled;
			tbDataOdAutoodpowiedzi.Enabled = enabled;
		}

		/// <summary>
		/// Clears the tables first so that row counts and grids never carry rows from an earlier
		/// load.
		/// </summary>
		private void OdswiezStatusKonta()
		{
			dsLDAP.STATUS_KONTA.Clear();
			dsLDAP.PRZEKIEROWANIA.Clear();
			dsLDAP.ALIASY.Clear();

			Guid idPracownika = Guid.Empty;
			// An empty or missing value leaves Guid.Empty, which the checks below report; a value
			// that is not a valid GUID makes the Guid constructor throw instead.
			if ( Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "" )
				idPracownika = new Guid( Request.Params["ID_PRACOWNIKA"].ToString() );

			Guid idAlternatywny = Guid.Empty;
			if ( Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "" )
				idAlternatywny = new Guid( Request.Params["ID_KTH_ALT"].ToString() );

			string kodKheadera = "";
			if ( Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "" )
				kodKheadera = Request.Params["ID_KONTRAHENTA"].ToString();

			string wwwLogin = "";
			if ( Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "" )
				wwwLogin = Request.Params["WWW_LOGIN"].ToString();

			// Parameters are checked in a fixed order, and only the first one missing is reported,
			// before any LDAP or SQL work.
			if ( idPracownika == Guid.Empty )
			{
				this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
				UstawPrzyciskiStatusKonta(false);
				return;
			}

			if ( idAlternatywny == Guid.Empty )
			{
				this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
				UstawPrzyciskiStatusKonta(false);
				return;
			}

			if ( kodKheadera == "" )
			{
				this.lblError.Text = Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
				UstawPrzyciskiStatusKonta(false);
				return;
			}

			if ( wwwLogin == "" )
			{
				this.lblError.Text = Wspolne.FormatError("Brak parametru: WWW_LOGIN");
				UstawPrzyciskiStatusKonta(false);
				return;
			}

			string errorString = "";

			LDAPMetody ldap = new LDAPMetody();

			string error = "";

			// If the connection fails with an empty error text, the method returns silently,
			// leaving the labels unset and the grids unbound.
			if ( !Ldap.PolaczenieLdap(ref ldap, ref error) )
			{
				if (error != "")
				{
					this.lblError.Text = Wspolne.FormatError(error);
				}
				return;
			}

			LDAPPracownik pracownik = ldap.PobierzPracownika(wwwLogin, ref errorString);
						
			if ( errorString == "" )
			{
				if ( pracownik != null )
				{
					// Accepts the account when its contractor code matches the request or when
					// LDAP holds no code for it; any other code is rejected.
					if ( kodKheadera == pracownik.IdKontrahenta || pracownik.IdKontrahenta == "" )
					{
						UstawPrzyciskiStatusKonta(false);

						lblLogin.Text = pracownik.Login;
						lblEmail.Text = pracownik.Email;
						cbKontoAktywne.Checked = pracownik.KontoAktywne;
						
						// DateTime.MinValue stands for an unset date and shows as an empty box;
						// other dates show as yyyy-MM-dd with the time dropped.
						if ( pracownik.DataWaznosciHasla != DateTime.MinValue )
							tbDataWaznosciHasla.Text = pracownik.DataWaznosciHasla.Date.ToString("yyyy-MM-dd");
						else
							tbDataWaznosciHasla.Text = "";

						cbHasloTymczasowe.Checked = pracownik.HasloDoZmiany;
						tbTrescAutoodpowiedzi.Text = pracownik.TrescAutoodpowiedzi;
						
						if ( pracownik.DataOdAutoodpowiedz != DateTime.MinValue )
							tbDataOdAutoodpowiedzi.Text = pracownik.DataOdAutoodpowiedz.Date.ToString("yyyy-MM-dd");
						else
							tbDataOdAutoodpowiedzi.Text = "";

						if ( pracownik.DataDoAutoodpowiedz != DateTime.MinValue )
							tbDataDoAutoodpowiedzi.Text = pracownik.DataDoAutoodpowiedz.Date.ToString("yyyy-MM-dd");
						else
							tbDataDoAutoodpowiedzi.Text = "";

                        DataTable table = new DataTable();
                        // Block dates are looked up by the alternate contractor id, not by the
                        // login.
                        cmdKontrahenciBlokadyWWWList.Parameters["@P_ID_KTH_ALT"].Value = idAlternatywny;
						Data.GetTable(cmdKontrahenciBlokadyWWWList,table,ref errorString);

						// A SQL error returns before the grids are bound, so the address lists
						// stay hidden for that request.
						if ( errorString != "" )
						{
							this.lblError.Text = Wspolne.FormatError(errorString);
							UstawPrzyciskiStatusKonta(false);
							return;
						}

						// Only the first row is read; with no rows, both block boxes keep their
						// current text.
						if ( table.Rows.Count > 0 )
						{
							if ( table.Rows[0]["DATA_BLOKADY_OD"] != DBNull.Value )
								tbBlokadaOd.Text = Convert.ToDateTime(table.Rows[0]["DATA_BLOKADY_OD"]).Date.ToString("yyyy-MM-dd");
							else
								tbBlokadaOd.Text = "";

							if ( table.Rows[0]["DATA_BLOKADY_DO"] != DBNull.Value )
								tbBlokadaDo.Text = Convert.ToDateTime(table.Rows[0]["DATA_BLOKADY_DO"]).Date.ToString("yyyy-MM-dd");
							else
								tbBlokadaDo.Text = "";
						}
						
						// Copies each forwarding address into a new row so that the grid can bind
						// through the view on that table.
						for ( int i = 0; i < pracownik.Przekierowania.Count; i++ )
						{
							DataRow row = dsLDAP.PRZEKIEROWANIA.NewRow();
							row["ADRES"] = pracownik.Przekierowania[i].Adres;
							dsLDAP.PRZEKIEROWANIA.Rows.Add(row);
						}
						for ( int i = 0; i < pracownik.Aliasy.Count; i++ )
						{
							DataRow row = dsLDAP.ALIASY.NewRow();
							row["ADRES"] = pracownik.Aliasy[i].Adres;
							dsLDAP.ALIASY.Rows.Add(row);
						}
					}
					else
					{
						this.lblError.Text = Wspolne.FormatError("Niezgodne ID_KONTRAHENTA.");
						UstawPrzyciskiStatusKonta(false);
					}
				}
				else
				{
					this.lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
					UstawPrzyciskiStatusKonta(false);
				}
			}
			else
			{
				this.lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. "+errorString);
				UstawPrzyciskiStatusKonta(false);
			}

			// Reached after a successful lookup and after the mismatch and lookup-error branches,
			// which leave the tables empty; the labels then show counts such as Aliasy(0).
			dgPrzekierowania.DataBind();
			lblPrzekierowania.Visible = true;
			lblPrzekierowania.Text = "Przekierowania(" + dsLDAP.PRZEKIEROWANIA.Rows.Count.ToString() + ")";
			dgAliasy.DataBind();
			lblAliasy.Visible = true;
			lblAliasy.Text = "Aliasy(" + dsLDAP.ALIASY.Rows.Count.ToString() + ")";
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that conn, the commands and dsLDAP
		/// exist by the time Page_Load uses them.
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
			this.dsLDAP = new GardaRia.KOLKaP.DsLDAP();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdLdapHistoriaOgolneBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdAktywneUmowyMiedzybazowaList = new System.Data.SqlClient.SqlCommand();
            this.cmdKontrahenciBlokadyWWWList = new System.Data.SqlClient.SqlCommand();
            this.cmdKontrahenciBlokadyWWWBatch = new System.Data.SqlClient.SqlCommand();
            this.dvPrzekierowania = new System.Data.DataView();
            this.dvAliasy = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPrzekierowania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAliasy)).BeginInit();
            // 
            // dsLDAP
            // 
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
    "st security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // cmdLdapHistoriaOgolneBatch
            // 
            this.cmdLdapHistoriaOgolneBatch.CommandText = "dbo.[LDAP_HISTORIA_OGOLNE_BATCH]";
            this.cmdLdapHistoriaOgolneBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdLdapHistoriaOgolneBatch.Connection = this.conn;
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_CN", System.Data.SqlDbType.VarChar, 50));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MAIL", System.Data.SqlDbType.VarChar, 256));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_ACCOUNT_DISABLED", System.Data.SqlDbType.VarChar, 6));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_SYNORIX", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_PASSWORD_EXPIRATION_EPOCH", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_PASSWORD_EXPIRATION_TIME", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOL_PWD_MUST_CHANGE", System.Data.SqlDbType.VarChar, 6));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_TEXT", System.Data.SqlDbType.NText));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_START", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_STOP", System.Data.SqlDbType.VarChar, 20));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_VACATION_REPEAT", System.Data.SqlDbType.VarChar, 3));
            this.cmdLdapHistoriaOgolneBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOD", System.Data.SqlDbType.VarChar, 20));
            // 
            // cmdAktywneUmowyMiedzybazowaList
            // 
            this.cmdAktywneUmowyMiedzybazowaList.CommandText = "dbo.[AKTYWNE_UMOWY_MIEDZYBAZOWA_LIST]";
            this.cmdAktywneUmowyMiedzybazowaList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAktywneUmowyMiedzybazowaList.Connection = this.conn;
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA", System.Data.SqlDbType.DateTime));
            // 
            // cmdKontrahenciBlokadyWWWList
            // 
            this.cmdKontrahenciBlokadyWWWList.CommandText = "KONTRAHENCI_BLOKADY_WWW_LIST";
            this.cmdKontrahenciBlokadyWWWList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKontrahenciBlokadyWWWList.Connection = this.conn;
            this.cmdKontrahenciBlokadyWWWList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKontrahenciBlokadyWWWList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdKontrahenciBlokadyWWWBatch
            // 
            this.cmdKontrahenciBlokadyWWWBatch.CommandText = "KONTRAHENCI_BLOKADY_WWW_BATCH";
            this.cmdKontrahenciBlokadyWWWBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdKontrahenciBlokadyWWWBatch.Connection = this.conn;
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_OD", System.Data.SqlDbType.DateTime));
            this.cmdKontrahenciBlokadyWWWBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_DO", System.Data.SqlDbType.DateTime));
            // 
            // dvPrzekierowania
            // 
            this.dvPrzekierowania.Table = this.dsLDAP.PRZEKIEROWANIA;
            // 
            // dvAliasy
            // 
            this.dvAliasy.Table = this.dsLDAP.ALIASY;
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPrzekierowania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvAliasy)).EndInit();

		}
		#endregion
	}
}
