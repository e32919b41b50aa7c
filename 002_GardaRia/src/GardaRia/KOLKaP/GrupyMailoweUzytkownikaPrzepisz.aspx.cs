/*
 * Shows the mail groups and mail lists that LDAP holds for one employee, lets the user tick some,
 * and hands the ticked ones back to a calling page. Page_Load takes the connection string from
 * session. On the first request it clears any earlier selection and calls
 * OdswiezGrupyMailowePracownika. That method finds the employee by WWW_LOGIN, checks that
 * ID_KONTRAHENTA matches, and fills dsLDAP.S_GRUP_MAILOWYCH, looking up display names in the
 * S_GRUP_MAILOWYCH_LIST result. Sort column and direction live in ViewState and set
 * dvGrupyMailowe's sort before binding. Both buttons redirect to the STRONA page only after
 * JestAdresemLokalnym accepts it, and btnWybierz first puts the ticked rows into session.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using LDAP;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	//Grupy/listy mailowe pracownika
	public class GrupyMailoweUzytkownikaPrzepisz: System.Web.UI.Page
	{
		/// <summary>
		/// Holds S_GRUP_MAILOWYCH, whose rows fill the grid, and S_GRUP_MAILOWYCH_LIST, which is
		/// used only to look up NAZWA by EMAIL; it is created anew in InitializeComponent on every
		/// request.
		/// </summary>
		protected DsLDAP dsLDAP;
		/// <summary>
		/// Bound to S_GRUP_MAILOWYCH in InitializeComponent; the grid binds through this view so
		/// that the Sort string takes effect.
		/// </summary>
		protected System.Data.DataView dvGrupyMailowe;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Button btnWybierz;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblGrupyListyMailowe;
		protected System.Web.UI.WebControls.DataGrid dgGrupyMailowe;
		/// <summary>
		/// Passed by ref to Ldap.PolaczenieLdap, which must succeed before PobierzPracownika is
		/// called on it.
		/// </summary>
		protected LDAP.LDAPMetody ldap = new LDAPMetody();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// With no connection string in session, the page writes the no-session text and
			// returns before any other load logic runs.
			if (Session["CONNECTION_STRING"] != null) 
			{
				this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			string action = Request["AKCJA"];

			// The list is built only on the first request; on postbacks the button handlers read
			// the grid items restored by the page, and sorting rebuilds the list explicitly.
			if (!IsPostBack)
			{
				//Przepisuje grupy i listy mailowe pracownika

				//Czyszczę zmienne sesyjne przed wejœciem do procedury, ¿eby nie nadpisa³o mi danych
				Session.Remove("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_PRZEPISZ");

				// On success the select button depends on the row count; on any failure the button
				// is disabled and grid checkboxes are made read-only.
				if (OdswiezGrupyMailowePracownika())
				{
					UstawPrzyciski();
				}
				else
				{
					UstawDoPrzegladaj();
				}
			}
		}//Page_Load

		/// <summary>
		/// Returns true only when the login is present, LDAP connects, the employee exists, the
		/// contractor ids match and the catalogue loads; every other path returns false, and all of
		/// them except an LDAP connection failure with an empty message set lblError.
		/// </summary>
		private bool OdswiezGrupyMailowePracownika()
		{
			Guid idPracownika = Guid.Empty;
			
			string wwwLogin = "";
			string idKontrahenta = "";

			// The Guid constructor throws FormatException when ID_PRACOWNIKA is present but
			// malformed.
			if (Request["ID_PRACOWNIKA"]!=null) idPracownika=new System.Guid(Request["ID_PRACOWNIKA"].ToString());
			if (Request["WWW_LOGIN"]!=null) wwwLogin=Request["WWW_LOGIN"].ToString();
			if (Request["ID_KONTRAHENTA"]!=null) idKontrahenta=Request["ID_KONTRAHENTA"].ToString();

			// Cleared first so that a refresh after sorting does not append duplicates to rows
			// left from an earlier call.
			dsLDAP.S_GRUP_MAILOWYCH.Clear();

			string blad = "";

			if (wwwLogin != "")
			{
			
				#region Odczyt grup\list mailowych użytkownika z LDAP

				string komunikat = "";

				// If the connection fails with an empty message, the method returns false without
				// showing anything.
				if (!Ldap.PolaczenieLdap(ref ldap, ref komunikat))
				{
					if (komunikat != "")
						lblError.Text = Wspolne.FormatError(komunikat);
					return false;
				}

				LDAP.LDAPPracownik pr = ldap.PobierzPracownika(wwwLogin, ref blad);

				#endregion Odczyt grup\list mailowych użytkownika z LDAP

				if (blad == "")
				{
					if (pr != null)
					{
						// Plain string equality, so ids that differ only in letter case or
						// whitespace are rejected.
						if (idKontrahenta == pr.IdKontrahenta)
						{
							//Odczyt grup i list mailowych dostępnych na serwerze
							GardaRia.DataMod.Data.GetTable(new SqlCommand { CommandType = CommandType.StoredProcedure, CommandText = "dbo.S_GRUP_MAILOWYCH_LIST", Connection = conn }, dsLDAP.S_GRUP_MAILOWYCH_LIST, ref blad);
							
							// A catalogue failure aborts the whole list, even though the LDAP data
							// is already loaded.
							if (blad != "")
							{
								lblError.Text = Wspolne.FormatError("Błąd podczas pobierania grup z ZENDERIO: " + blad);
								return false;
							}

							//Dodanie listy mailowej do wyniku
							for (int i=0; i<pr.ListyMailowe.Count; i++)
							{
								// Skips null names and any name containing "pusta" in any letter
								// case, so "Pusta_Lista" is left out.
								if (pr.ListyMailowe[i].NazwaListy!=null &&
									pr.ListyMailowe[i].NazwaListy.ToLower().IndexOf("pusta") < 0)
								{
									// Quotes are doubled so the filter stays valid, e.g. o'x
									// becomes 'o''x'; the lookup uses the trimmed name but the row
									// keeps the untrimmed one.
									DataRow[] row_arr = dsLDAP.S_GRUP_MAILOWYCH_LIST.Select("EMAIL = '" + pr.ListyMailowe[i].NazwaListy.Trim().Replace("'", "''") + "'");
									// When several catalogue rows match, only the first NAZWA is
									// used; with no match NAZWA stays DBNull. Lists get "N" and
									// false in the sixth value.
									if(row_arr != null && row_arr.Length > 0)
										dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(
											DBNull.Value,
											row_arr[0]["NAZWA"].ToString(),
											pr.ListyMailowe[i].NazwaListy,
											"N",
											DBNull.Value,
											false,
											false);
									else
										dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(
											DBNull.Value,
											DBNull.Value,
											pr.ListyMailowe[i].NazwaListy,
											"N",
											DBNull.Value,
											false, 
											false);
								}
							}

							//Dodanie grupy mailowej do wyniku
							for (int i=0; i<pr.GrupyMailowe.Count; i++)
							{
								// Same filtering and lookup as for lists, but groups get "T" and
								// true in the sixth value.
								if (pr.GrupyMailowe[i].NazwaGrupy!=null && 
									pr.GrupyMailowe[i].NazwaGrupy.ToLower().IndexOf("pusta") < 0)
								{
									DataRow[] row_arr = dsLDAP.S_GRUP_MAILOWYCH_LIST.Select("EMAIL = '" + pr.GrupyMailowe[i].NazwaGrupy.Trim().Replace("'", "''") + "'");
									if(row_arr != null && row_arr.Length > 0)
										dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(
											DBNull.Value,
											row_arr[0]["NAZWA"].ToString(),
											pr.GrupyMailowe[i].NazwaGrupy,
											"T",
											DBNull.Value,
											true,
											false);
									else
										dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(
											DBNull.Value,
											DBNull.Value,
											pr.GrupyMailowe[i].NazwaGrupy,
											"T",
											DBNull.Value,
											true,
											false);
								}
							}
						}
						else
						{
							this.lblError.Text = Wspolne.FormatError("Niezgode ID_KONTRAHENTA.");
							return false;
						}
					}
					else
					{
						this.lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
						return false;
					}
				}
				else
				{
					this.lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP: " + blad);
					return false;
				}
				// The count covers lists and groups together, e.g. 3 lists and 2 groups show
				// "(5)".
				this.lblGrupyListyMailowe.Text = "Grupy\\listy mailowe (" + dsLDAP.S_GRUP_MAILOWYCH.Rows.Count.ToString() + ")";
			}
			else
			{
				this.lblError.Text = Wspolne.FormatError("Brak danych pracownika.");
				return false;
			}

			// Builds a DataView sort string such as "EMAIL ASC" from the ViewState-backed
			// properties.
			dvGrupyMailowe.Sort = this.SortingCol+" "+this.SortingDir;
			this.dgGrupyMailowe.DataBind();

			return true;
		}//OdswiezGrupyMailowePracownika

		/// <summary>
		/// Falls back to EMAIL while ViewState has no value, so the first bind sorts by address.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (((string)(this.ViewState["SortingCol"]))!=null)
					return ((string)(this.ViewState["SortingCol"]));
				else
					return "EMAIL";
			}
			set
			{
				this.ViewState["SortingCol"]=value;
			}
		}

		/// <summary>
		/// Falls back to ASC until the sort handler stores a direction.
		/// </summary>
		public string SortingDir
		{
			get
			{
				if (((string)(this.ViewState["SortingDir"]))!=null)
					return ((string)(this.ViewState["SortingDir"]));
				else
					return "ASC";
			}
			set
			{
				this.ViewState["SortingDir"]=value;
			}
		}

		/// <summary>
		/// Read-only mode used after a failed load: no selection can be submitted.
		/// </summary>
		private void UstawDoPrzegladaj()
		{
			this.btnWybierz.Enabled = false;
			UstawGridDoPrzegladaj(this.dgGrupyMailowe);
		}

		private void UstawPrzyciski()
		{
			// An empty result keeps the select button disabled, because there is nothing to tick.
			if (dsLDAP.S_GRUP_MAILOWYCH.Rows.Count <= 0)
			{
				this.btnWybierz.Enabled = false;
				return;
			}
			else
				this.btnWybierz.Enabled = true;
		}//UstawPrzyciski

		/// <summary>
		/// For each data row, takes the second child control of each cell and disables it if it is
		/// a CheckBox; cells with fewer than two children throw, and the empty catch skips them.
		/// </summary>
		private void UstawGridDoPrzegladaj(System.Web.UI.WebControls.DataGrid dg)
		{
			for (int i=0; i < dg.Items.Count;i++) 
			{
				if (dg.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item	|| dg.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem ||
					dg.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem) 
				{
					for (int j=0;j<dg.Items[i].Controls.Count;j++)
						try 
						{	
							if (dg.Items[i].Controls[j].Controls[1]!=null && 
								dg.Items[i].Controls[j].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								((System.Web.UI.WebControls.CheckBox)dg.Items[i].Controls[j].Controls[1]).Enabled=false; 
						}
						catch {}
				}
			}	
		}//UstawGridDoPrzegladaj

		private static bool JestAdresemLokalnym(string url)
		{
			if (string.IsNullOrEmpty(url)) return false;
			foreach (char c in url)
				if (char.IsControl(c) || c == '\\') return false;
			if (char.IsWhiteSpace(url[0]) || url.StartsWith("//")) return false;
			Uri uri;
			return Uri.TryCreate(url, UriKind.Relative, out uri);
		}

		protected void btnWybierz_Click(object sender, System.EventArgs e)
		{
			if (Request["STRONA"]!=null && JestAdresemLokalnym(Request["STRONA"].ToString()))
			{
				// Keys are 0, 1, 2… taken from the running Count, so the SortedList keeps the
				// grid's row order.
				SortedList gmZamejWslisteOdczyt = new SortedList();
				for (int i=0; i<this.dgGrupyMailowe.Items.Count;i++) 
				{
					if (this.dgGrupyMailowe.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem	|| this.dgGrupyMailowe.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item ||
						this.dgGrupyMailowe.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem) 
					{
						// The checkbox is expected as the second control of the first cell.
						if (this.dgGrupyMailowe.Items[i].Cells[0]!=null && this.dgGrupyMailowe.Items[i].Cells[0].Controls[1]!=null && this.dgGrupyMailowe.Items[i].Cells[0].Controls[1]  is System.Web.UI.WebControls.CheckBox && (this.dgGrupyMailowe.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked)
						{
							// Each value is a two-element array with the text of the fourth and
							// fifth cells.
							gmZamejWslisteOdczyt.Add(gmZamejWslisteOdczyt.Count,new object[]{dgGrupyMailowe.Items[i].Cells[3].Text,dgGrupyMailowe.Items[i].Cells[4].Text});
						}
					}
				}
				// HttpSessionState.Add replaces any existing value, so the target page sees only
				// this selection.
				Session.Add("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_PRZEPISZ",gmZamejWslisteOdczyt);
				// The target page reads the selection from session under the key set just above;
				// AKCJA=PRZEPISZ is appended to the accepted address.
				Response.Redirect(Request["STRONA"].ToString()+"?AKCJA=PRZEPISZ");
			}
			else this.lblError.Text = Wspolne.FormatError("Brak adresu strony powrotnej.");
		}

		/// <summary>
		/// Paints the column whose SortExpression equals SortingCol silver and clears the colour on
		/// every other column.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i=0; i<this.dgGrupyMailowe.Columns.Count; i++)
			{
				if (this.dgGrupyMailowe.Columns[i].SortExpression == this.SortingCol)
				{
					this.dgGrupyMailowe.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
				}
				else
				{
					this.dgGrupyMailowe.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
				}
			}		
		}

		/// <summary>
		/// Clicking a new column sorts it ascending, and clicking the current column flips the
		/// direction, e.g. EMAIL ASC, then EMAIL DESC, then EMAIL ASC.
		/// </summary>
		private void dgGrupyMailowe_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if(e.SortExpression != this.SortingCol)
			{
				this.SortingCol = e.SortExpression;
				this.SortingDir = "ASC";
			}
			else
			{ 
				if(this.SortingDir == "ASC")
				{
					this.SortingDir = "DESC";
				}
				else
				{
					this.SortingDir = "ASC";
				}
			}
			// Clears the selection so that a highlighted row does not carry over to the re-sorted
			// data.
			dgGrupyMailowe.SelectedIndex=-1;
			this.ZaznaczKolumne();
			// The dataset is not kept between requests, so sorting reads LDAP and the catalogue
			// again.
			this.OdswiezGrupyMailowePracownika();
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// When STRONA is missing or rejected, nothing happens and no message is shown.
			if (Request["STRONA"]!=null && JestAdresemLokalnym(Request["STRONA"].ToString())) 
				Response.Redirect(Request["STRONA"].ToString()+"?AKCJA=EDYCJA");

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the dataset, view and sort handler exist
		/// before Page_Load.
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
			this.dsLDAP = new GardaRia.KOLKaP.DsLDAP();
			this.dvGrupyMailowe = new System.Data.DataView();
			this.conn = new System.Data.SqlClient.SqlConnection();
			((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvGrupyMailowe)).BeginInit();
			this.dgGrupyMailowe.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgGrupyMailowe_SortCommand);
			// 
			// dsLDAP
			// 
			this.dsLDAP.DataSetName = "DsLDAP";
			this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsLDAP.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// dvGrupyMailowe
			// 
			this.dvGrupyMailowe.Table = this.dsLDAP.S_GRUP_MAILOWYCH;
			// 
			// conn
			// 
			this.conn.FireInfoMessageEventOnUserErrors = false;
			((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvGrupyMailowe)).EndInit();

		}
		#endregion
	}//GrupyMailoweUzytkownikaPrzepisz
}
