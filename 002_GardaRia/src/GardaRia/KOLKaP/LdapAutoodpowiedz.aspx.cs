/*
 * Shows and edits one LDAP account's auto-reply (text plus a start and end date) and records each
 * change in an SQL history procedure. On first load, Odswiez reads the account through LDAPMetody,
 * fills the text boxes and keeps a one-row snapshot table in session. On a postback, Zapisz
 * restores that snapshot, validates the form and calls LDAP to set or remove the auto-reply only
 * when something differs. It then writes PRZED and PO history rows and calls Odswiez again.
 * Page_Load must build the snapshot columns on every request before either method runs, and the
 * SQL connection string comes from session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LDAP;
using GardaRia.DataMod;


namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Page whose request parameters ID_PRACOWNIKA, ID_KTH_ALT, ID_KONTRAHENTA and WWW_LOGIN must
	/// all be present for both loading and saving; any one missing disables the editing controls.
	/// </summary>
	public class LdapAutoodpowiedz : System.Web.UI.Page
	{
		#region zmienne
		/// <summary>
		/// Typed dataset created in InitializeComponent; only its STATUS_KONTA table is touched
		/// here, cleared at the start of every Odswiez.
		/// </summary>
		protected DsLDAP dsLDAP;
		/// <summary>
		/// Stored procedure command built in InitializeComponent with a fixed parameter set; Zapisz
		/// reuses the same instance twice per save, overwriting parameter values between the PRZED
		/// and PO calls.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdLdapHistoriaOgolneBatch;
		/// <summary>
		/// Created without a connection string; Page_Load fills it from session, so the history
		/// command cannot run on a request where that session value was absent.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnWyczyscAutoodpowiedz;
		protected System.Web.UI.WebControls.Button btnZapisz;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.TextBox tbTrescAutoodpowiedzi;
		protected System.Web.UI.WebControls.TextBox tbDataOdAutoodpowiedzi;
		protected System.Web.UI.WebControls.TextBox tbDataDoAutoodpowiedzi;

		/// <summary>
		/// Snapshot of the account as read from LDAP before editing, at most one row. The field is
		/// recreated empty on every request, so on a postback it holds data only after Zapisz takes
		/// it back from session.
		/// </summary>
		private DataTable danePrzedEdycja = new DataTable("DANE_PRZED");
		#endregion
		//=========================================================================
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//otweranie połączenia
			if (Session["CONNECTION_STRING"] != null)
			{
				// OnInit has already run InitializeComponent, so conn exists here.
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				// Without a session connection string the page writes the shared no-session
				// message and skips building the columns, so the snapshot table stays without a
				// schema for this request.
				Response.Write(Class.Wspolne.noSession);
				return;
			}            
			//
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("CN"));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("MAIL"));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("KOL_ACCOUNT_DISABLED"));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("KOL_SYNORIX"));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("KOL_PASSWORD_EXPIRATION_EPOCH"));
			// The VACATION_START and VACATION_STOP columns are typed DateTime too, so the
			// "yyyy-MM-dd" strings Odswiez assigns are converted to DateTime. That is why Zapisz
			// can cast them back with (DateTime).
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("KOL_PASSWORD_EXPIRATION_TIME",System.Type.GetType("System.DateTime")));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("KOL_PWD_MUST_CHANGE"));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("VACATION_TEXT"));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("VACATION_START",System.Type.GetType("System.DateTime")));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("VACATION_STOP",System.Type.GetType("System.DateTime")));
			danePrzedEdycja.Columns.Add(new System.Data.DataColumn("VACATION_REPEAT"));
            danePrzedEdycja.Columns.Add(new System.Data.DataColumn("ID_KONTRAHENTA"));
            danePrzedEdycja.Columns.Add(new System.Data.DataColumn("DATA_BLOKADY_OD", typeof(System.DateTime)));
            danePrzedEdycja.Columns.Add(new System.Data.DataColumn("DATA_BLOKADY_DO", typeof(System.DateTime)));

			// Loading from LDAP happens only on the first GET. On postbacks the text boxes keep
			// the user's edits through view state, and Zapisz relies on the session snapshot
			// instead.
			if (!IsPostBack)
			{
				Odswiez();
			}
			//
			this.btnWyczyscAutoodpowiedz.Attributes.Add("onclick","return(confirm('Czy wyczyścić pola dotyczące autoodpowiedzi?'));");
			this.btnZapisz.Attributes.Add("onclick","return(confirm('Czy zapisać dane na zakładce Autoodpowiedz?'));");
		}
		//=========================================================================
		private void UstawPrzyciskiStatusKonta(bool enabled)
		{
			// One switch for both buttons and all three inputs, so every error path leaves the
			// form read-only and every successful LDAP read makes it editable.
			this.btnZapisz.Enabled = enabled;
			this.btnWyczyscAutoodpowiedz.Enabled = enabled;

			this.tbTrescAutoodpowiedzi.Enabled = enabled;
			this.tbDataOdAutoodpowiedzi.Enabled = enabled;
			this.tbDataDoAutoodpowiedzi.Enabled = enabled;
		}
		//=========================================================================
		private void Odswiez()
		{
			//wyczyszczenie status_konta, bo at once jest generowany
			dsLDAP.STATUS_KONTA.Clear();
			//
			Guid IdPracownika = Guid.Empty;
			if(Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
			{
				// The Guid constructor throws FormatException for text that is not a GUID, so a
				// malformed parameter ends the request instead of reaching the empty-value check
				// below.
				IdPracownika = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
			}

			Guid IdKth = Guid.Empty;
			if(Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
			{
				IdKth = new Guid(Request.Params["ID_KTH_ALT"].ToString());
			}

			string IdKontrahenta = "";
			if(Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
			{
				IdKontrahenta = Request.Params["ID_KONTRAHENTA"].ToString();
			}

			string WwwLogin = "";
			if(Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
			{
				WwwLogin = Request.Params["WWW_LOGIN"].ToString();
			}

			// Sprawdzanie poprawności id pracownika
			if (IdPracownika == Guid.Empty)
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
				UstawPrzyciskiStatusKonta(false);
				return;
			}
			// Sprawdzanie poprawności id kth
			if (IdKth == Guid.Empty)
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
				UstawPrzyciskiStatusKonta(false);
				return;
			}
			// Sprawdzanie poprawności id kontrahenta
			if (IdKontrahenta == "")
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
				UstawPrzyciskiStatusKonta(false);
				return;
			}
			// Sprawdzanie poprawności login
			if (WwwLogin == "")
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: WWW_LOGIN");
				UstawPrzyciskiStatusKonta(false);
				return;
			}

			string com = "";

			LDAPMetody ldap = new LDAPMetody();
			string ldapError = "";
			// When the connection fails with an empty ldapError, no message is shown and the
			// controls keep their designer state, because UstawPrzyciskiStatusKonta is not called
			// on this path.
			if(!KOLKaP.Class.Ldap.PolaczenieLdap(ref ldap, ref ldapError))
			{
				if(ldapError != "")
				{
					lblError.Text = Class.Wspolne.FormatError(ldapError);
				}
				return;
			}
			// The lookup is by WWW_LOGIN. A non-empty com means the search failed, while a null
			// result with an empty com means the user was not found; the two cases get different
			// messages below.
			LDAPPracownik pracownik = ldap.PobierzPracownika(WwwLogin,ref com);
			if(com == "")
			{
				if(pracownik != null)
				{
                    if (IdKontrahenta == pracownik.IdKontrahenta || pracownik.IdKontrahenta == "") //ID_KONTRAHENTA może być puste, jeśli nie powiodła się próba zapisu do LDAP
					{
						UstawPrzyciskiStatusKonta(true); 			

						// Clearing first guarantees the snapshot has exactly one row even though
						// the table is already empty on a fresh request.
						danePrzedEdycja.Clear();
						DataRow newRow = danePrzedEdycja.NewRow();
						newRow["CN"] = pracownik.Login;
						newRow["MAIL"] = pracownik.Email;
						// Stored inverted as a bool; the history procedure later receives it as
						// "TRUE" or "FALSE", which fits its VarChar(6) parameter.
						newRow["KOL_ACCOUNT_DISABLED"] = !pracownik.KontoAktywne;
						newRow["KOL_SYNORIX"] = pracownik.IdKontrahenta;
						// DateTime.MinValue from LDAPPracownik means "no value" and becomes DBNull
						// here; the auto-reply dates below follow the same rule.
						if(pracownik.DataWaznosciHasla != DateTime.MinValue)
						{
							newRow["KOL_PASSWORD_EXPIRATION_TIME"] = pracownik.DataWaznosciHasla;
						}
						else
						{
							newRow["KOL_PASSWORD_EXPIRATION_TIME"] = System.DBNull.Value;
						}
						newRow["KOL_PWD_MUST_CHANGE"] = pracownik.HasloDoZmiany;
						//
						newRow["VACATION_TEXT"] = pracownik.TrescAutoodpowiedzi;
						this.tbTrescAutoodpowiedzi.Text = pracownik.TrescAutoodpowiedzi;
						if(pracownik.DataOdAutoodpowiedz != DateTime.MinValue)
						{
							// Only the date part is kept in both the snapshot and the text box.
							// Zapisz reformats the text boxes the same way, so identical dates
							// compare equal as strings.
							newRow["VACATION_START"] = pracownik.DataOdAutoodpowiedz.Date.ToString("yyyy-MM-dd");
							this.tbDataOdAutoodpowiedzi.Text = pracownik.DataOdAutoodpowiedz.Date.ToString("yyyy-MM-dd");
						}
						else
						{
							newRow["VACATION_START"] = System.DBNull.Value;
							this.tbDataOdAutoodpowiedzi.Text = "";
						}
						if(pracownik.DataDoAutoodpowiedz != DateTime.MinValue)
						{
							newRow["VACATION_STOP"] = pracownik.DataDoAutoodpowiedz.Date.ToString("yyyy-MM-dd");
							this.tbDataDoAutoodpowiedzi.Text = pracownik.DataDoAutoodpowiedz.Date.ToString("yyyy-MM-dd");
						}
						else
						{
							newRow["VACATION_STOP"] = System.DBNull.Value;
							this.tbDataDoAutoodpowiedzi.Text = "";
						}
						// A VacationRepeat of -1 or lower is stored as DBNull. Any other value is
						// kept as text and carried unchanged into both history rows.
						if(pracownik.VacationRepeat > -1)
						{
							newRow["VACATION_REPEAT"] = pracownik.VacationRepeat.ToString();
						}
						else
						{
							newRow["VACATION_REPEAT"] = System.DBNull.Value;
						}
  
						danePrzedEdycja.Rows.Add(newRow);					
					}
					else
					{
						lblError.Text = Class.Wspolne.FormatError("Niezgodne ID_KONTRAHENTA.");
						UstawPrzyciskiStatusKonta(false); 
					}
				}
				else
				{
					lblError.Text = Class.Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
					UstawPrzyciskiStatusKonta(false); 
				}
			}
			else
			{
				lblError.Text = Class.Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. " + com);
				UstawPrzyciskiStatusKonta(false); 
			}
			// Runs on every path that reaches the LDAP lookup, including failures, so after an
			// error the session holds an empty snapshot and a later save logs no history.
			if(Session["DANE_PRZED_EDYCJA_AUTOODPOWIEDZ"] != null)
			{
				Session["DANE_PRZED_EDYCJA_AUTOODPOWIEDZ"] = danePrzedEdycja;
			}
			else
			{
				Session.Add("DANE_PRZED_EDYCJA_AUTOODPOWIEDZ", danePrzedEdycja);
			}
		}
		//=========================================================================
		private bool Zapisz()
		{
			//Pobrania danych z sesji dla sytuacji gdy wcisnięto najpierw zakładkę inną niż Status Konta
			if(danePrzedEdycja.Rows.Count == 0)
			{
				if(Session["DANE_PRZED_EDYCJA_AUTOODPOWIEDZ"] != null)
				{
					danePrzedEdycja = (DataTable) Session["DANE_PRZED_EDYCJA_AUTOODPOWIEDZ"];
				}
			}
			//

			//zmienne
			bool zapis = false;
			string WwwLogin = "";
			if(Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
			{
				WwwLogin = Request.Params["WWW_LOGIN"].ToString();
			}

			Guid idKth = Guid.Empty;
			if(Request.Params["ID_KTH_ALT"] != null && Request.Params["ID_KTH_ALT"].ToString() != "")
			{
				idKth = new Guid(Request.Params["ID_KTH_ALT"].ToString());
			}

			Guid idPracownika = Guid.Empty;
			if(Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
			{
				idPracownika = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
			}

			string IdKontrahenta = "";
			if(Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
			{
				IdKontrahenta = Request.Params["ID_KONTRAHENTA"].ToString();
			}

			// Sprawdzanie poprawności login
			if (WwwLogin == "")
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: WWW_LOGIN");
				UstawPrzyciskiStatusKonta(false);
				return false;
			}

			// Sprawdzanie poprawności id kontrahenta
			if(IdKontrahenta == "")
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
				UstawPrzyciskiStatusKonta(false);
				return false;
			}

			// Sprawdzanie poprawności id kth
			if (idKth == Guid.Empty)
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: ID_KTH_ALT");
				UstawPrzyciskiStatusKonta(false);
				return false;
			}

			// Sprawdzanie poprawności id pracownika
			if (idPracownika == Guid.Empty)
			{
				lblError.Text = Class.Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
				UstawPrzyciskiStatusKonta(false);
				return false;
			}

			//kontrola formatu daty
			if(this.tbDataOdAutoodpowiedzi.Text != "")
			{
				try
				{
					DateTime dt = Convert.ToDateTime(tbDataOdAutoodpowiedzi.Text);
				}
				catch
				{
					lblError.Text = Class.Wspolne.FormatError("Zły format daty 'od' autoodpowiedzi.");
					return false;
				}
			}
			if(this.tbDataDoAutoodpowiedzi.Text != "")
			{
				try
				{
					DateTime dt = Convert.ToDateTime(tbDataDoAutoodpowiedzi.Text);
				}
				catch
				{
					lblError.Text = Class.Wspolne.FormatError("Zły format daty 'do' autoodpowiedzi.");
					return false;
				}
			}
			//

			string com = "";

			//sprawdzenie czy wcześniej były jakieś daty autoodpowiedzi
			string dataOdAutoodWczesniej = "";
			string dataDoAutoodWczesniej = "";
			string trescAutoodWczesniej = "";
			// Previous values are formatted as "yyyy-MM-dd" strings, with "" for a missing date,
			// to match dataOd and dataDo below. With no snapshot row every previous value is "",
			// so any filled dates count as a change.
			if(danePrzedEdycja.Rows.Count > 0)
			{
				trescAutoodWczesniej = danePrzedEdycja.Rows[0]["VACATION_TEXT"].ToString();
				if(danePrzedEdycja.Rows[0]["VACATION_START"] != System.DBNull.Value)
				{
					dataOdAutoodWczesniej = ((DateTime)danePrzedEdycja.Rows[0]["VACATION_START"]).Date.ToString("yyyy-MM-dd");
				}
				if(danePrzedEdycja.Rows[0]["VACATION_STOP"] != System.DBNull.Value)
				{
					dataDoAutoodWczesniej = ((DateTime)danePrzedEdycja.Rows[0]["VACATION_STOP"]).Date.ToString("yyyy-MM-dd");
				}
			}
			//tworzenie połączenia do LDAP
			LDAPMetody ldap = new LDAPMetody();
			string ldapError = "";
			if(!KOLKaP.Class.Ldap.PolaczenieLdap(ref ldap, ref ldapError))
			{
				if(ldapError != "")
				{
					lblError.Text = Class.Wspolne.FormatError(ldapError);
				}
				return false;
			}

			//autoodpowiedz
			System.DateTime dataOdDate = DateTime.MinValue;
			// Empty boxes leave dataOd and dataDo as "" and the DateTime values at MinValue, which
			// only the empty-dates branch can reach.
			string dataOd = "";
			if(this.tbDataOdAutoodpowiedzi.Text != "")
			{
				dataOdDate = Convert.ToDateTime(tbDataOdAutoodpowiedzi.Text);
				dataOd = ((DateTime)dataOdDate).Date.ToString("yyyy-MM-dd");
			}
			System.DateTime dataDoDate = DateTime.MinValue;
			string dataDo = "";
			if(this.tbDataDoAutoodpowiedzi.Text != "")
			{
				dataDoDate = Convert.ToDateTime(tbDataDoAutoodpowiedzi.Text);
				dataDo = ((DateTime)dataDoDate).Date.ToString("yyyy-MM-dd");
			}
			// Three cases: both dates filled means set the auto-reply, both empty means remove it,
			// and exactly one filled is rejected.
			if(this.tbDataOdAutoodpowiedzi.Text != "" && this.tbDataDoAutoodpowiedzi.Text != "")
			{
				// Equal dates pass, so a one-day auto-reply is allowed.
				if(dataOdDate <= dataDoDate)
				{
					// LDAP is called only if a date or the text changed. When nothing differs,
					// zapis stays false and no history is written, but the success message is
					// still shown.
					if(dataOd != dataOdAutoodWczesniej || dataDo != dataDoAutoodWczesniej || this.tbTrescAutoodpowiedzi.Text != trescAutoodWczesniej)
					{
						// An empty text is rejected only when a change is being written. Unchanged
						// dates with an unchanged empty text skip this check.
						if(this.tbTrescAutoodpowiedzi.Text != "")
						{
							ldap.UstawAutoodpowiedz(WwwLogin, this.tbTrescAutoodpowiedzi.Text, dataOdDate, dataDoDate, ref com);
							if(com != "")
							{
								lblError.Text = Class.Wspolne.FormatError("Błąd podczas zmiany autoodpowiedzi. " + com);
								return false;
							}
							else if(!zapis)
							{
								zapis = true;
							}
						}
						else
						{
							lblError.Text = Class.Wspolne.FormatError("Nie podano treści autoodpowiedzi.");
							return false;
						}
					}
				}
				else
				{
					lblError.Text = Class.Wspolne.FormatError("Data od nie może być większa od daty do.");
					return false;
				}
			}
			else if(this.tbDataOdAutoodpowiedzi.Text == "" && this.tbDataDoAutoodpowiedzi.Text == "")
			{
				// Removal is triggered only when a previous date existed. A text-only edit with
				// both dates empty changes nothing in LDAP.
				if(dataOd != dataOdAutoodWczesniej || dataDo != dataDoAutoodWczesniej)
				{					
					ldap.UsunAutoodpowiedz(WwwLogin,ref com);
					if(com != "")
					{
						lblError.Text = Class.Wspolne.FormatError("Błąd podczas usuwania autoodpowiedzi. \r\n " + com);
						return false;
					}
					else if(!zapis)
					{
						zapis = true;
					}
				}					
			}
			else
			{
				lblError.Text = Class.Wspolne.FormatError("Obie daty muszą być podane.");
				return false;
			}
			//
			//zapis historii zmian
			if(zapis && danePrzedEdycja.Rows.Count > 0)
			{
				//zapis stanu przed zmianą aktualizacji
				string repeat = "";
				if(danePrzedEdycja.Rows.Count > 0)
				{	
					// Identity fields come from the request parameters, not the snapshot.
					// KOL_SYNORIX is logged as the ID_KONTRAHENTA request value.
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_KTH_ALT"].Value = idKth;
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_CN"].Value = WwwLogin;
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_MAIL"].Value = danePrzedEdycja.Rows[0]["MAIL"].ToString();

					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_ACCOUNT_DISABLED"].Value = danePrzedEdycja.Rows[0]["KOL_ACCOUNT_DISABLED"].ToString().ToUpper();
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_SYNORIX"].Value = IdKontrahenta;
					if(danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"] != System.DBNull.Value)
					{
						// Only the date part is formatted, so the logged time is always 00:00:00.
						// ZamienDateNaInt reports errors through com, which is checked right
						// after.
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = ((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"]).Date.ToString("yyyy-MM-dd HH:mm:ss");
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_EPOCH"].Value = ldap.ZamienDateNaInt((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"],ref com);
						if(com != "")
						{
							lblError.Text = Class.Wspolne.FormatError("Błąd podczas zamiany daty ważności hasła na wartość liczbową. \r\n " + com);
							return false;
						}
					}
					else
					{
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = System.DBNull.Value;
					}
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PWD_MUST_CHANGE"].Value = danePrzedEdycja.Rows[0]["KOL_PWD_MUST_CHANGE"].ToString().ToUpper();

					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_TEXT"].Value = danePrzedEdycja.Rows[0]["VACATION_TEXT"].ToString();
					if(danePrzedEdycja.Rows[0]["VACATION_START"] != System.DBNull.Value)
					{
						// Here the start and stop dates use DateTime.ToString in the current
						// culture, whereas the PO row below uses the fixed "yyyy-MM-dd HH:mm:ss"
						// pattern.
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = danePrzedEdycja.Rows[0]["VACATION_START"].ToString();
					}
					else
					{
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = System.DBNull.Value;
					}
					if(danePrzedEdycja.Rows[0]["VACATION_STOP"] != System.DBNull.Value)
					{
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = danePrzedEdycja.Rows[0]["VACATION_STOP"].ToString();
					}
					else
					{
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = System.DBNull.Value;
					}
					if(danePrzedEdycja.Rows[0]["VACATION_REPEAT"] != System.DBNull.Value)
					{
						repeat = danePrzedEdycja.Rows[0]["VACATION_REPEAT"].ToString();
						// repeat is remembered because the auto-reply logic never changes it, so
						// the PO row reuses the previous value.
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = repeat;
					}
					else
					{
						this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = System.DBNull.Value;
					}
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOD"].Value = "PRZED";

					// If this insert fails the method returns before the PO row, although the LDAP
					// change has already been applied.
					if(!Data.WykonajCommand(this.cmdLdapHistoriaOgolneBatch, ref com))
					{
						lblError.Text = Class.Wspolne.FormatError(com);
						return false;
					}		
				}
				//zapis stanu po zmianie
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_KTH_ALT"].Value = idKth;
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_CN"].Value = WwwLogin;
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_MAIL"].Value = danePrzedEdycja.Rows[0]["MAIL"].ToString();

				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_ACCOUNT_DISABLED"].Value = danePrzedEdycja.Rows[0]["KOL_ACCOUNT_DISABLED"].ToString().ToUpper();
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_SYNORIX"].Value = IdKontrahenta;
				if(danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"] != System.DBNull.Value)
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = ((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"]).Date.ToString("yyyy-MM-dd HH:mm:ss");
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_EPOCH"].Value = ldap.ZamienDateNaInt((DateTime)danePrzedEdycja.Rows[0]["KOL_PASSWORD_EXPIRATION_TIME"],ref com);
					if(com != "")
					{
						lblError.Text = Class.Wspolne.FormatError("Błąd podczas zamiany daty ważności hasła na wartość liczbową. \r\n " + com);
						return false;
					}
				}
				else
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PASSWORD_EXPIRATION_TIME"].Value = System.DBNull.Value;
				}
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOL_PWD_MUST_CHANGE"].Value = danePrzedEdycja.Rows[0]["KOL_PWD_MUST_CHANGE"].ToString().ToUpper();

				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_TEXT"].Value = this.tbTrescAutoodpowiedzi.Text;
				if(this.tbDataOdAutoodpowiedzi.Text != "")
				{
					// Re-parsed from the text box, which the date-format check above has already
					// accepted.
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = Convert.ToDateTime(this.tbDataOdAutoodpowiedzi.Text).Date.ToString("yyyy-MM-dd HH:mm:ss");
				}
				else
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_START"].Value = System.DBNull.Value;
				}
				if(this.tbDataDoAutoodpowiedzi.Text != "")
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = Convert.ToDateTime(this.tbDataDoAutoodpowiedzi.Text).Date.ToString("yyyy-MM-dd HH:mm:ss");
				}
				else
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_STOP"].Value = System.DBNull.Value;
				}
				if(repeat != "")
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = repeat;
				}
				else
				{
					this.cmdLdapHistoriaOgolneBatch.Parameters["@P_VACATION_REPEAT"].Value = System.DBNull.Value;
				}
				// The KOD value tells the two history rows apart: PRZED for the state before the
				// change and PO for the state after it.
				this.cmdLdapHistoriaOgolneBatch.Parameters["@P_KOD"].Value = "PO";
				
				if(!Data.WykonajCommand(this.cmdLdapHistoriaOgolneBatch, ref com))
				{
					lblError.Text = Class.Wspolne.FormatError(com);
					return false;
				}				
			}		
			//	
			Odswiez();	
			//		
			lblError.Text = Class.Wspolne.FormatKomunikat("Dane zostały zapisane");
			return true;
		}
		//=========================================================================
		protected void sbZapisz_Click(object sender, System.EventArgs e)
		{
			// The bool result is not used; any error is already in lblError.
			Zapisz();
		}
		//=========================================================================
		protected void sbWyczyscAutoodpowiedz_Click(object sender, System.EventArgs e)
		{
			// Only clears the form. LDAP changes only on a later save, where both dates empty
			// triggers removal if dates existed before.
			this.tbTrescAutoodpowiedzi.Text = "";
			this.tbDataOdAutoodpowiedzi.Text = "";
			this.tbDataDoAutoodpowiedzi.Text = "";
		}
		//=========================================================================
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent must run before base.OnInit so the dataset, connection and
			// command exist by the time Page_Load uses conn.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dsLDAP = new DsLDAP();
			this.cmdLdapHistoriaOgolneBatch = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
			// 
			// dsLDAP
			// 
			this.dsLDAP.DataSetName = "DsLDAP";
			this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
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
			((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();

		}
		//=========================================================================
	}
}
