/*
 * Shows the selected employee's name, position and unit from the query string, lists their active
 * contracts from the database, and hosts a five-tab strip that loads LDAP subpages into
 * LDAPDaneFrame. Page_Load needs a connection string in the session before it can do anything. On
 * the first request it validates the parameters, points the frame at the account status subpage
 * and calls Odswiez. Odswiez fills the labels and calls SprawdzCzyPosiadaAktualneUmowy for the
 * contract list. Each tab click handler reads the same four parameters again from Request.Params,
 * sets a new frame src and highlights its own tab.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using GardaRia.KOLKaP.Class;

	/// <summary>
	///		Zakładka z danymi w LDAPie dotyczącymi wybranego pracownika.
	/// </summary>
	public class DaneLdap : System.Web.UI.Page
	{
		/// <summary>
		/// Stored procedure command built in InitializeComponent and bound to conn; it can run only
		/// after Page_Load has given conn a connection string.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdAktywneUmowyMiedzybazowaList;
		/// <summary>
		/// Its connection string is set only from the session in Page_Load, on every request,
		/// postbacks included.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Image imgPNG;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblImie;
		protected System.Web.UI.WebControls.Label lblStanowisko;
		protected System.Web.UI.WebControls.Label lblNazwisko;
		protected System.Web.UI.WebControls.Label lblJednostka;
		protected System.Web.UI.WebControls.Label lblIsntnejaceUmowyNag;
		protected System.Web.UI.WebControls.Label lblIstniejaceUmowy;
		protected System.Web.UI.WebControls.Button btnStatusKonta;
		protected System.Web.UI.WebControls.Button btnAutoodpowiedz;
		protected System.Web.UI.WebControls.Button btnPrzekierowania;
		protected System.Web.UI.WebControls.Button btnAliasy;
		protected System.Web.UI.WebControls.Button btnBlokada;
		/// <summary>
		/// Generic HTML element whose src attribute chooses the subpage shown; every handler that
		/// changes the tab rewrites this attribute.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl LDAPDaneFrame;

		#region Zdarzenia

		/// <summary>
		/// Załadowanie zakładki.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// połączenie
			if (Session["CONNECTION_STRING"] != null)
			{
				// The connection string comes only from the session, not from configuration, so an
				// expired session leaves the page unable to query.
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				// With no session the page writes the shared message and stops, on a first load or
				// a postback alike, so no labels are filled and no frame src is set.
				Response.Write(Wspolne.noSession);
				return;
			}

			// Everything below runs only on the first GET; later tab clicks rely on their own
			// handlers and do not repeat the validation.
			if (!IsPostBack)
			{
                // Clears three session entries so nothing stored under them in an earlier visit
                // carries into this one; they are not read anywhere in this file.
                Session.Remove("DANE_PRZED_EDYCJA_AUTOODPOWIEDZ");
                Session.Remove("DANE_PRZED_EDYCJA_BLOKADA");
                Session.Remove("PRZEKIEROWANIA_DANE_PRZED_EDYCJA");

				// The account status tab starts highlighted, matching the subpage the frame is
				// given at the end of this block.
				btnStatusKonta.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
				btnPrzekierowania.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
				btnAliasy.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
				btnAutoodpowiedz.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
				btnBlokada.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");

				// new Guid throws a FormatException for text that is not a GUID, and nothing here
				// catches it, so a malformed ID_PRACOWNIKA or ID_KTH_ALT fails the request.
				Guid guidPracownik = Guid.Empty;
				if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
				{
					guidPracownik = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
				}

				// ID_KTH_ALT is not checked here; a missing value stays Guid.Empty, and
				// SprawdzCzyPosiadaAktualneUmowy reports it later.
				Guid guidKontrahentAlt = Guid.Empty;
				if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
				{
					guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
				}

				// The contractor id is kept as raw text, not parsed, so any non-empty value passes
				// and is URL-encoded when forwarded.
				string guidKontrahent = "";
				if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
				{
					guidKontrahent = Request.Params["ID_KONTRAHENTA"].ToString();
				}

				string wwwLogin = "";
				if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
				{
					wwwLogin = Request.Params["WWW_LOGIN"].ToString();
				}

				// Each missing required parameter shows an error, disables all five tabs and
				// returns before the frame src is set and before Odswiez, so the employee labels
				// stay empty.
				if (guidPracownik == Guid.Empty)
				{
					lblError.Text = Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
					btnStatusKonta.Enabled = false;
					btnPrzekierowania.Enabled = false;
					btnAliasy.Enabled = false;
					btnAutoodpowiedz.Enabled = false;
					btnBlokada.Enabled = false;
					return;
				}

				if (guidKontrahent == "")
				{
					lblError.Text = Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
					btnStatusKonta.Enabled = false;
					btnPrzekierowania.Enabled = false;
					btnAliasy.Enabled = false;
					btnAutoodpowiedz.Enabled = false;
					btnBlokada.Enabled = false;
					return;
				}

				if (wwwLogin == "")
				{
					lblError.Text = Wspolne.FormatError("Brak parametru: WWW_LOGIN");
					btnStatusKonta.Enabled = false;
					btnPrzekierowania.Enabled = false;
					btnAliasy.Enabled = false;
					btnAutoodpowiedz.Enabled = false;
					btnBlokada.Enabled = false;
					return;
				}

				// The GUIDs go in unencoded, since their text form has only hex digits and
				// hyphens, while the two free-text values are URL-encoded.
				LDAPDaneFrame.Attributes.Add("src", "LdapStatusKonta.aspx?ID_PRACOWNIKA=" + guidPracownik.ToString() + "&ID_KTH_ALT=" + guidKontrahentAlt.ToString() + "&ID_KONTRAHENTA=" + HttpUtility.UrlEncode(guidKontrahent) + "&WWW_LOGIN=" + HttpUtility.UrlEncode(wwwLogin));
				// Runs after the frame src is set, so a failure in the contract lookup still
				// leaves the status subpage loaded.
				Odswiez();
			}
		}

		#endregion Koniec Zdarzenia

		#region Metody
		
		/// <summary>
		/// Odświeżanie widoku.
		/// </summary>
		private void Odswiez()
		{
			// pobranie parametrów
			if (Request.Params["IMIE"] != null)
			{
				// Values are HTML-encoded because label text is written into the page unchanged; a
				// missing parameter clears the label instead of keeping old text.
				lblImie.Text = HttpUtility.HtmlEncode(Request.Params["IMIE"].ToString());
			}
			else
			{
				lblImie.Text = "";
			}

			if (Request.Params["NAZWISKO"] != null)
			{
				lblNazwisko.Text = HttpUtility.HtmlEncode(Request.Params["NAZWISKO"].ToString());
			}
			else
			{
				lblNazwisko.Text = "";
			}

			if (Request.Params["STANOWISKO"] != null)
			{
				lblStanowisko.Text = HttpUtility.HtmlEncode(Request.Params["STANOWISKO"].ToString());
			}
			else
			{
				lblStanowisko.Text = "";
			}

			if (Request.Params["JEDNOSTKA"] != null)
			{
				lblJednostka.Text = HttpUtility.HtmlEncode(Request.Params["JEDNOSTKA"].ToString());
			}
			else
			{
				lblJednostka.Text = "";
			}

			// Filled only through the ref parameter, and shown only when the lookup returns true;
			// on true with zero rows the header and an empty list label are still made visible.
			string strKomunikat = "";
			if (SprawdzCzyPosiadaAktualneUmowy(ref strKomunikat))
			{
				lblIstniejaceUmowy.Text = strKomunikat;
				lblIsntnejaceUmowyNag.Visible = true;
				lblIstniejaceUmowy.Visible = true;
			}
		}

		/// <summary>
		/// Sprawdza czy posiada aktualne umowy.
		/// </summary>
		private bool SprawdzCzyPosiadaAktualneUmowy(ref string komunikat)
		{
			// Receives the error message from DataMod.Data.GetTable when that call returns false.
			string text = "";

			Guid guidKontrahentAlt = Guid.Empty;
			if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
			{
				guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
			}

			// A missing or empty ID_KTH_ALT shows an error and disables the tabs, but by this
			// point Page_Load has already set the frame src, so the status subpage still loads.
			if (guidKontrahentAlt == Guid.Empty)
			{
				lblError.Text = Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
				btnStatusKonta.Enabled = false;
				btnPrzekierowania.Enabled = false;
				btnAliasy.Enabled = false;
				btnAutoodpowiedz.Enabled = false;
				btnBlokada.Enabled = false;
				return false;
			}
					
			// The command fields are reused within the request, so both parameters are set before
			// every call; @P_DATA is sent as SQL NULL.
			cmdAktywneUmowyMiedzybazowaList.Parameters["@P_ID_KTH_ALT"].Value = guidKontrahentAlt;
			cmdAktywneUmowyMiedzybazowaList.Parameters["@P_DATA"].Value = DBNull.Value;

			// Columns are declared before the call, and only OPIS is read back below.
			DataTable dt = new DataTable("AKTYWNE_UMOWY");
			dt.Columns.Add(new DataColumn("ID_UMOWY", typeof(Guid)));
			dt.Columns.Add(new DataColumn("OPIS", typeof(string)));

			// A false result is treated as a failure: its message goes to lblError, and the
			// contract labels stay hidden.
			if (!DataMod.Data.GetTable(cmdAktywneUmowyMiedzybazowaList,dt,ref text))
			{
				lblError.Text = Wspolne.FormatError(text);
				return false;
			}

			// Each description is added after a space and CR LF; for rows "A" and "B" komunikat
			// becomes " \r\nA \r\nB", appended to whatever the caller passed in.
			if (dt.Rows.Count > 0)
			{
				for (int i = 0; i < dt.Rows.Count; i += 1)
				{
					komunikat += " \r\n" + dt.Rows[i]["OPIS"].ToString();
				}
			}

			// True means the lookup succeeded, not that any contract was found.
			return true;
		}

		#endregion Koniec Metody

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that the command and connection
		/// objects exist before Page_Load uses them.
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
            this.cmdAktywneUmowyMiedzybazowaList = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            // 
            // cmdAktywneUmowyMiedzybazowaList
            // 
            this.cmdAktywneUmowyMiedzybazowaList.CommandText = "dbo.[AKTYWNE_UMOWY_MIEDZYBAZOWA_LIST]";
            this.cmdAktywneUmowyMiedzybazowaList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAktywneUmowyMiedzybazowaList.Connection = this.conn;
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAktywneUmowyMiedzybazowaList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA", System.Data.SqlDbType.DateTime));

        }
		#endregion
		#region Koniec Web Form Designer generated code

        #region zdarzenia wyster

        /// <summary>
        /// Rebuilds the query string from Request.Params on each click, with none of Page_Load's
        /// checks: a missing ID_PRACOWNIKA goes into the URL as Guid.Empty, and malformed GUID text
        /// throws.
        /// </summary>
        protected void btnStatusKonta_Click(object sender, EventArgs e)
        {
            Guid guidPracownik = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
            {
                guidPracownik = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            }

            string guidKontrahent = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
            {
                guidKontrahent = Request.Params["ID_KONTRAHENTA"].ToString();
            }

            Guid guidKontrahentAlt = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
            {
                guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
            }

            string wwwLogin = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
            {
                wwwLogin = Request.Params["WWW_LOGIN"].ToString();
            }

            // Same four parameters as on the first load, in a different order, pointing the frame
            // at the account status subpage.
            LDAPDaneFrame.Attributes.Add("src", "LdapStatusKonta.aspx?ID_PRACOWNIKA=" + guidPracownik.ToString() + "&ID_KONTRAHENTA=" + HttpUtility.UrlEncode(guidKontrahent) + "&WWW_LOGIN=" + HttpUtility.UrlEncode(wwwLogin) + "&ID_KTH_ALT=" + guidKontrahentAlt.ToString());
            
            // The clicked tab gets the selected background and the other four the unselected one,
            // so only one tab looks active.
            btnStatusKonta.Attributes.Remove("style");
            btnStatusKonta.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
            btnPrzekierowania.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAliasy.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAutoodpowiedz.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnBlokada.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
        }

        /// <summary>
        /// Same steps as btnStatusKonta_Click, but it loads the aliases subpage and highlights its
        /// own tab.
        /// </summary>
        protected void btnAliasy_Click(object sender, EventArgs e)
        {
            Guid guidPracownik = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
            {
                guidPracownik = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            }

            string guidKontrahent = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
            {
                guidKontrahent = Request.Params["ID_KONTRAHENTA"].ToString();
            }

            Guid guidKontrahentAlt = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
            {
                guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
            }

            string wwwLogin = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
            {
                wwwLogin = Request.Params["WWW_LOGIN"].ToString();
            }

            // Only the target page differs from the other tab handlers; the parameters and
            // encoding are the same.
            LDAPDaneFrame.Attributes.Add("src", "LdapAliasy.aspx?ID_PRACOWNIKA=" + guidPracownik.ToString() + "&ID_KONTRAHENTA=" + HttpUtility.UrlEncode(guidKontrahent) + "&WWW_LOGIN=" + HttpUtility.UrlEncode(wwwLogin) + "&ID_KTH_ALT=" + guidKontrahentAlt.ToString());

            btnAliasy.Attributes.Remove("style");
            btnStatusKonta.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnPrzekierowania.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAliasy.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
            btnAutoodpowiedz.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnBlokada.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
        }

        /// <summary>
        /// Redirects only when STRONA is present and non-empty, and then always passes
        /// DaneLdap.aspx as STRONA whatever value came in; otherwise the click does nothing.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            if (Request.Params["STRONA"] != null && Request.Params["STRONA"].ToString() != "")
            {
                Response.Redirect("AdmPracownicyWybierz.aspx?STRONA=DaneLdap.aspx");
            }
        }

        /// <summary>
        /// Same steps as the other tab handlers, loading the forwarding subpage.
        /// </summary>
        protected void btnPrzekierowania_Click(object sender, EventArgs e)
        {
            Guid guidPracownik = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
            {
                guidPracownik = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            }

            string guidKontrahent = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
            {
                guidKontrahent = Request.Params["ID_KONTRAHENTA"].ToString();
            }

            Guid guidKontrahentAlt = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
            {
                guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
            }

            string wwwLogin = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
            {
                wwwLogin = Request.Params["WWW_LOGIN"].ToString();
            }

            LDAPDaneFrame.Attributes.Add("src", "LdapPrzekierowania.aspx?ID_PRACOWNIKA=" + guidPracownik.ToString() + "&ID_KONTRAHENTA=" + HttpUtility.UrlEncode(guidKontrahent) + "&WWW_LOGIN=" + HttpUtility.UrlEncode(wwwLogin) + "&ID_KTH_ALT=" + guidKontrahentAlt.ToString());

            btnPrzekierowania.Attributes.Remove("style");
            btnStatusKonta.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnPrzekierowania.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
            btnAliasy.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAutoodpowiedz.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnBlokada.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
        }

        /// <summary>
        /// Same steps as the other tab handlers, loading the auto-reply subpage.
        /// </summary>
        protected void btnAutoodpowiedz_Click(object sender, EventArgs e)
        {
            Guid guidPracownik = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
            {
                guidPracownik = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            }

            string guidKontrahent = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
            {
                guidKontrahent = Request.Params["ID_KONTRAHENTA"].ToString();
            }

            Guid guidKontrahentAlt = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
            {
                guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
            }

            string wwwLogin = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
            {
                wwwLogin = Request.Params["WWW_LOGIN"].ToString();
            }

            LDAPDaneFrame.Attributes.Add("src", "LdapAutoodpowiedz.aspx?ID_PRACOWNIKA=" + guidPracownik.ToString() + "&ID_KONTRAHENTA=" + HttpUtility.UrlEncode(guidKontrahent) + "&WWW_LOGIN=" + HttpUtility.UrlEncode(wwwLogin) + "&ID_KTH_ALT=" + guidKontrahentAlt.ToString());

            btnAutoodpowiedz.Attributes.Remove("style");
            btnStatusKonta.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnPrzekierowania.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAliasy.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAutoodpowiedz.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
            btnBlokada.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
        }

        /// <summary>
        /// Same steps as the other tab handlers, loading the block subpage.
        /// </summary>
        protected void btnBlokada_Click(object sender, EventArgs e)
        {
            Guid guidPracownik = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
            {
                guidPracownik = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            }

            string guidKontrahent = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
            {
                guidKontrahent = Request.Params["ID_KONTRAHENTA"].ToString();
            }

            Guid guidKontrahentAlt = Guid.Empty;
            if (Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
            {
                guidKontrahentAlt = new Guid(Request.Params["ID_KTH_ALT"].ToString());
            }

            string wwwLogin = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
            {
                wwwLogin = Request.Params["WWW_LOGIN"].ToString();
            }

            LDAPDaneFrame.Attributes.Add("src", "LdapBlokada.aspx?ID_PRACOWNIKA=" + guidPracownik.ToString() + "&ID_KONTRAHENTA=" + HttpUtility.UrlEncode(guidKontrahent) + "&WWW_LOGIN=" + HttpUtility.UrlEncode(wwwLogin) + "&ID_KTH_ALT=" + guidKontrahentAlt.ToString());
            
            btnBlokada.Attributes.Remove("style");
            btnStatusKonta.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnPrzekierowania.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAliasy.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnAutoodpowiedz.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
            btnBlokada.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");
        }

        #endregion koniec zdarzenia wyster


        #endregion
    }
}
