/*
 * Shows which LDAP mail groups and mail lists belong to the employee stored under session key
 * GRUPY_MAILOWE_PRACOWNIK, and lets the user add, remove, copy, print or export those memberships.
 * On the first load, Page_Load applies the AKCJA query action, which may add memberships collected
 * in session. It then stores the employee from the query string when editing, fills the header
 * labels, rebuilds the grid through OdswiezGrupyMailowePracownika and sets the buttons from user
 * rights. Adding and removing both go to LDAP first and then write one history row per entry
 * through dbo.LDAP_HISTORIA_GRUPY_BATCH. The DataSet is created anew on every request, so handlers
 * that need rows on a postback reload them from LDAP.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.GrupyMailowe;

using LDAP;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Summary description for GrupyMailoweUzytkownika.
	/// </summary>
	public class GrupyMailoweUzytkownika : System.Web.UI.Page
	{
		#region Formularz

		/// <summary>
		/// Typed DataSet created by InitializeComponent on every request. S_GRUP_MAILOWYCH holds
		/// the employee's memberships and S_GRUP_MAILOWYCH_LIST holds the dictionary used to look
		/// up descriptions. Nothing keeps it between postbacks, which is why the print and export
		/// handlers reload it when it is empty.
		/// </summary>
		protected DsLDAP dsLDAP;
		/// <summary>
		/// View over S_GRUP_MAILOWYCH that hides addresses containing 'pusta'.
		/// OdswiezGrupyMailowePracownika sets its sort from SortingCol and SortingDir just before
		/// binding the grid.
		/// </summary>
		protected System.Data.DataView dvGrupyMailowe;
		/// <summary>
		/// LDAP client shared by the handlers. It is passed by ref to Ldap.PolaczenieLdap before
		/// each use, so that call may replace this instance.
		/// </summary>
		LDAPMetody ldap = new LDAPMetody();
		#endregion
        /// <summary>
        /// Page_Load sets its connection string from session before anything else runs. It serves
        /// the stored procedure that fills S_GRUP_MAILOWYCH_LIST, while the history writes open
        /// connections of their own.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;

		# region Strona

        /// <summary>
        /// Apart from the connection setup, everything here runs only on the first request. A
        /// button postback therefore reaches its click handler with an empty DataSet and no
        /// refreshed grid data.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string in session the page writes the no-session text and stops
            // before any action runs, so the grid stays empty.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString =
                    Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // AKCJA selects the mode. DODAJ and PRZEPISZ apply memberships collected in session
            // and then switch to EDYTUJ. EDYTUJ, PRZEGLADAJ and USUN are only stored under
            // GRUPY_MAILOWE_PRACOWNIK_AKCJA. A value that matches no case skips straight to the
            // steps below the switch.
            string akcja = Request["AKCJA"];
            if (!this.IsPostBack)
            {
                if (akcja != "")
                {
                    switch (akcja)
                    {
                        case "DODAJ":
                            // Both lists start empty, and a missing session key leaves them that
                            // way. If both are empty, DodajPracownikaDoGrupyListy connects to LDAP
                            // and then only shows the "nothing selected" notice.
                            SortedList wybraneGrupy = new SortedList();
                            SortedList wybraneListy = new SortedList();

                            if (Session["GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ"] !=
                                null)
                            {
                                wybraneGrupy =
                                    (SortedList)Session[
                                        "GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ"];
                            }


                            if (Session["LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ"] !=
                                null)
                            {
                                wybraneListy =
                                    (SortedList)Session[
                                        "LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ"];
                            }


                            // Uses the employee already in session. ZapiszPracownikaDoSesji runs
                            // later and only when AKCJA is EDYTUJ, so DODAJ never reloads the
                            // employee from the query string.
                            this.DodajPracownikaDoGrupyListy(wybraneGrupy, wybraneListy);


                            // Once the keys are cleared, a later DODAJ request finds empty lists
                            // unless they are stored again. The mode becomes EDYTUJ, so the
                            // browse-only check further down does not apply.
                            Session.Remove("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ");
                            Session.Remove("LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ");
                            Session["GRUPY_MAILOWE_PRACOWNIK_AKCJA"] = "EDYTUJ";
                            break;

                        case "EDYTUJ":
                            Session["GRUPY_MAILOWE_PRACOWNIK_AKCJA"] = akcja;
                            break;

                        case "PRZEGLADAJ":
                            Session["GRUPY_MAILOWE_PRACOWNIK_AKCJA"] = akcja;
                            break;

                        case "USUN":
                            Session["GRUPY_MAILOWE_PRACOWNIK_AKCJA"] = akcja;
                            break;

                        case "PRZEPISZ":
                            // Each stored entry is an object array. Element 0 is the name, and
                            // element 1 is 'T' for a mail group; any other value means a mail
                            // list.
                            SortedList wybraneKomisjeBP = new SortedList();
                            {

                                // Entries are read below by integer key i, so the stored list must
                                // be keyed 0 to Count-1.
                                if (Session["GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_PRZEPISZ"] != null)
                                {
                                    wybraneKomisjeBP = (SortedList)Session["GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_PRZEPISZ"];
                                }

                                // The key is removed before any LDAP call, so the selection is
                                // used once even when adding fails.
                                Session.Remove("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_PRZEPISZ");

                                SortedList grupyMailowe = new SortedList();
                                SortedList listyMailowe = new SortedList();

                                // Splits the selection into two lists keyed by their running
                                // count. For example, entries (A,'T'), (B,'N'), (C,'T') give
                                // groups {0:A, 1:C} and lists {0:B}.
                                for (int i = 0;
                                     i < wybraneKomisjeBP.Count;
                                     i++)
                                {
                                    if (((object[])wybraneKomisjeBP[i])[1].ToString() ==
                                        "T")
                                    {
                                        grupyMailowe.Add(
                                            grupyMailowe.Count,
                                            ((object[])wybraneKomisjeBP[i])
                                            [0].ToString());
                                    }
                                    else
                                    {
                                        listyMailowe.Add(
                                            listyMailowe.Count,
                                            ((object[])wybraneKomisjeBP[i])
                                            [0].ToString());
                                    }
                                }

                                // Reuses the same add-and-log path as DODAJ, so copied memberships
                                // are logged as INSERT_GRUPA or INSERT_LISTA.
                                this.DodajPracownikaDoGrupyListy(
                                        grupyMailowe,
                                        listyMailowe);

                                // As with DODAJ, the page stays in editing mode afterwards.
                                Session["GRUPY_MAILOWE_PRACOWNIK_AKCJA"] = "EDYTUJ";
                            }
                            break;
                    }
                }
                // This tests the raw query value, not the stored mode. After DODAJ or PRZEPISZ the
                // employee therefore stays as it was in session.
                if (Request["AKCJA"] == "EDYTUJ")
                {
                    this.ZapiszPracownikaDoSesji();
                }
                // Order matters here. The employee must be in session before the labels are filled
                // and before OdswiezGrupyMailowePracownika reads its login and contractor id.
                this.PrzepiszZSesji();
                    // Buttons follow user rights only when the grid loaded. Any load error leaves
                    // add and remove disabled and every grid checkbox read-only.
                    if (this.OdswiezGrupyMailowePracownika())
                    {
                        this.UstawPrzyciski();
                    }
                    else
                    {
                        this.UstawDoPrzegladaj();
                    }

                // Browse mode overrides the rights-based buttons set just above, so this check
                // must come after UstawPrzyciski.
                if (Convert.ToString(Session["GRUPY_MAILOWE_PRACOWNIK_AKCJA"]) ==
                    "PRZEGLADAJ")
                {
                    this.UstawDoPrzegladaj();
                }

                // When this app setting is absent, the print button opens the print page in a new
                // window and btnDrukuj_Click returns at once on its postback. When the setting is
                // present, only the server handler produces the PDF.
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                    this.btnDrukuj.Attributes.Add("onClick", "window.open('GrupyMailowePracownikaWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=700,height=600,left=0,top=0');");
            }
        }

		/// <summary>
		/// Rebuilds S_GRUP_MAILOWYCH from LDAP for the session employee and binds the grid. It
		/// returns true only when the employee was found, carries the stored contractor id and the
		/// dictionary loaded. Every failure sets lblError and returns false before binding, so the
		/// grid keeps whatever it showed before.
		/// </summary>
		private bool OdswiezGrupyMailowePracownika()
		{
			if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
			{
				GrupyMailowePracownik gmpObj =
					(GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];
				// Cleared first so a reload after add, remove or sort never keeps stale rows. On
				// any failure below, the table stays empty.
				this.dsLDAP.S_GRUP_MAILOWYCH.Clear();
				Guid idPracownika = gmpObj.ID_PRACOWNIKA;
				string idKontrahenta = gmpObj.ID_KONTRAHENTA;
				string login = gmpObj.LOGIN;

				// msgXml is the error channel of the LDAP and data calls: an empty string means
				// success.
				string msgXml = "";

                string error = "";
                // A failed connection without error text still returns false, with nothing shown
                // to the user.
                if (!Ldap.PolaczenieLdap(ref ldap, ref error))
                {
                    if (error != "")
                    {
                        this.lblError.Text =
                            Wspolne.FormatError(error);
                    }
                    return false;
                }

				// Looks the employee up by login. A null result with no message means the login is
				// not in LDAP.
				LDAP.LDAPPracownik pracownik =
					ldap.PobierzPracownika(login, ref msgXml);

                if (msgXml == "")
				{
					if (pracownik != null)
					{
						// The LDAP record must carry the same contractor id as the session object;
						// otherwise nothing is listed and an error is shown.
						if (idKontrahenta == pracownik.IdKontrahenta)
						{
                            // Loads the dictionary of known groups and lists. Memberships are
                            // matched to it by EMAIL to pick up their NAZWA description.
                            DataMod.Data.GetTable(new SqlCommand { CommandType = CommandType.StoredProcedure, CommandText = "dbo.S_GRUP_MAILOWYCH_LIST", Connection = conn }, this.dsLDAP.S_GRUP_MAILOWYCH_LIST, ref msgXml);
                            if (msgXml != "")
                            {
                                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania grup z ZENDERIO: " + msgXml);

                                return false;
                            }
							#region Listy mailowe
							for (int i = 0;
									i < pracownik.ListyMailowe.Count;
									i++)
							{
								// Names containing 'pusta' in any letter case are skipped, so
								// 'Pusta-Lista' is never added. Null names are skipped as well.
								if (pracownik.ListyMailowe[i].NazwaListy
                                    != null
                                    && pracownik.ListyMailowe[i]
                                    .NazwaListy.ToLower()
                                    .IndexOf(
                                    "pusta") < 0)
								{
                                    // The trimmed name is quoted for the DataTable filter with
                                    // single quotes doubled, so a'b becomes 'a''b'. When several
                                    // dictionary rows match, the first one's NAZWA is used.
                                    DataRow[] dr =
                                        this.dsLDAP.S_GRUP_MAILOWYCH_LIST.Select("EMAIL = '" + pracownik.ListyMailowe[i].NazwaListy.Trim().Replace("'", "''") + "'");
                                    if (dr != null && dr.Length > 0)
                                    {
                                        // Row values in column order: an empty first value, the
                                        // description, the list name, the flag 'N' for a mail
                                        // list, an empty fifth value and two false flags.
                                        // btnUsun_Click uses this 'N'/'T' flag, as shown in the
                                        // grid, to tell lists from groups.
                                        this.dsLDAP.S_GRUP_MAILOWYCH.Rows.
                                        Add(
                                                        new object[]
							{
                                System.DBNull.Value,
                                dr[0]["NAZWA"].ToString(),
								pracownik
								.ListyMailowe
                                [i].
									NazwaListy,
								"N",
                                System.DBNull.Value,
                                false,															
								false
							});

                                    }
                                    else
                                    {
                                        // Without a dictionary match the description is left null,
                                        // but the row still carries its name.
                                        this.dsLDAP.S_GRUP_MAILOWYCH.Rows.
                                            Add(
                                                            new object[]
							{
                                System.DBNull.Value,
                                System.DBNull.Value,
								pracownik
								.ListyMailowe
                                [i].
									NazwaListy,
								"N",
                                System.DBNull.Value,
                                false,															
								false
							});

                                    }
								}
							}
							#endregion

							#region Grupy mailowe

							// Groups are handled like lists, but flagged 'T' with the sixth value
							// true. They are added after all lists, so the unsorted table holds
							// lists first.
							for (int i = 0;
									i < pracownik.GrupyMailowe.Count;
									i++)
							{
								if (pracownik.GrupyMailowe[i].NazwaGrupy
                                    != null && pracownik.GrupyMailowe[i]
                                    .NazwaGrupy.ToLower()
                                    .IndexOf(
                                    "pusta") < 0)
								{
                                    DataRow[] dr =
                                        this.dsLDAP.S_GRUP_MAILOWYCH_LIST.Select("EMAIL = '" + pracownik.GrupyMailowe[i].NazwaGrupy.Trim().Replace("'", "''") + "'");
                                    if (dr != null && dr.Length > 0)
                                    {
                                        this.dsLDAP.S_GRUP_MAILOWYCH.Rows.
                                        Add(
                                                        new object[]
							{
                                System.DBNull.Value,
                                dr[0]["NAZWA"].ToString(),
								pracownik
								.GrupyMailowe
                                [i].
									NazwaGrupy,
								"T",
                                System.DBNull.Value,
                                true,															
								false
							});

                                    }
                                    else
                                    {
                                        this.dsLDAP.S_GRUP_MAILOWYCH.Rows.
                                            Add(
                                                            new object[]
							{
                                System.DBNull.Value,
                                System.DBNull.Value,
								pracownik
								.GrupyMailowe
                                [i].
									NazwaGrupy,
								"T",
                                System.DBNull.Value,
                                true,															
								false
							});

                                    }
								}
							}
							#endregion
						}
						else
						{
							this.lblError.Text =
								Wspolne.FormatError("Niezgode ID_KONTRAHENTA.");
							return false;
						}
					}
					else
					{
						this.lblError.Text =
							Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
						return false;
					}
				}
				else
				{
					this.lblError.Text =
						Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP: " + msgXml);
					return false;
				}
                // The count applies the same 'pusta' filter as dvGrupyMailowe. For example, three
                // groups and two lists put 5 in the parentheses.
                this.lblGrupyListyMailowe.Text = "Grupy\\listy mailowe (" + this.dsLDAP.S_GRUP_MAILOWYCH.Select("EMAIL NOT LIKE '%pusta%'").Length.ToString() + ")";
			}
			else
			{
				// Without a session employee nothing can be loaded, and the same message appears
				// that the save paths use.
				this.lblError.Text =
					Wspolne.FormatError("Brak parametru GRUPY_MAILOWE_PRACOWNIK zapis nie będzie możliwy");
				return false;
			}

			// The sort string is built from view state and defaults to "EMAIL ASC". It is set on
			// the view before DataBind, so the grid shows the new order.
			this.dvGrupyMailowe.Sort = SortingCol + " " + SortingDir;
			this.dgGrupyMailowe.DataBind();

			return true;
        }

        #region Przyciski

		/// <summary>
		/// Builds a new employee object from the query parameters and stores it in session,
		/// replacing any earlier one. Missing text parameters become empty strings, and a missing
		/// ID_PRACOWNIKA becomes Guid.Empty.
		/// </summary>
		private void ZapiszPracownikaDoSesji()
		{
			try
			{
				Guid idPracownika;
				string imie = "";
				string nazwisko = "";
				string stanowisko = "";
				string jednostka = "";
				string loginPracownika = "";
				string idKontrahenta = "";

				// A present but malformed ID_PRACOWNIKA makes the Guid constructor throw. The
				// catch below then shows the message, and the session keeps its previous employee.
				if (this.Request["ID_PRACOWNIKA"] != null)
					idPracownika =
						new Guid(this.Request["ID_PRACOWNIKA"].ToString());
				else
					idPracownika = Guid.Empty;

				if (this.Request["NAZWISKO"] != null)
					nazwisko = this.Request["NAZWISKO"].ToString();

				if (this.Request["IMIE"] != null)
					imie = this.Request["IMIE"].ToString();

				if (this.Request["STANOWISKO"] != null)
					stanowisko =
						this.Request["STANOWISKO"].ToString();

				if (this.Request["JEDNOSTKA"] != null)
					jednostka = this.Request["JEDNOSTKA"].ToString();

				// The login comes from WWW_LOGIN. OdswiezGrupyMailowePracownika uses it to find
				// the employee in LDAP, so an empty value leads to the "not in LDAP" error.
				if (this.Request["WWW_LOGIN"] != null)
					loginPracownika = this.Request["WWW_LOGIN"].ToString();
                if (this.Request["ID_KONTRAHENTA"] != null)
                    idKontrahenta = this.Request["ID_KONTRAHENTA"].ToString();

				GrupyMailowePracownik gmpObj;
				if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
				{
					gmpObj =
						(GrupyMailowePracownik)
						Session["GRUPY_MAILOWE_PRACOWNIK"];
					gmpObj = new GrupyMailowePracownik(idPracownika,
                        imie, nazwisko,
						stanowisko,
						jednostka,
						loginPracownika,
						idKontrahenta);
				}
				else
				{
					gmpObj = new GrupyMailowePracownik(idPracownika,
                        imie, nazwisko,
						stanowisko,
						jednostka,
						loginPracownika,
						idKontrahenta);
				}
				// Either branch leaves the new object under GRUPY_MAILOWE_PRACOWNIK, which every
				// later step in this request reads.
				if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
				{
					Session["GRUPY_MAILOWE_PRACOWNIK"] = gmpObj;
				}
				else
				{
					Session.Add("GRUPY_MAILOWE_PRACOWNIK", gmpObj);
				}
			}
			catch (Exception ex)
			{
				this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatError(
					ex.Message);
			}
		}

		/// <summary>
		/// Copies the session employee to the header labels, HTML-encoding each value because
		/// Label.Text is rendered as markup. Without a session employee the labels keep their
		/// markup defaults.
		/// </summary>
		private void PrzepiszZSesji()
		{
			if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
			{
				GrupyMailowePracownik gmpObj =
					(GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];
				this.lblJednostka.Text = HttpUtility.HtmlEncode(gmpObj.JEDNOSTKA);
				this.lblStanowisko.Text = HttpUtility.HtmlEncode(gmpObj.STANOWISKO);
				// Shows the surname first, then the first name, separated by a space.
				this.lblPracownik.Text = HttpUtility.HtmlEncode(gmpObj.NAZWISKO + " " + gmpObj.IMIE);
				this.lblLogin.Text = HttpUtility.HtmlEncode(gmpObj.LOGIN);
			}
		}

		private void ZapiszDoSesji()
		{
		}

		private bool PoprawneDane()
		{
			bool bOk = true;
			string msg = "";

			if (Session["GRUPY_MAILOWE_PRACOWNIK"] == null)
			{
				msg =
					"Brak parametru GRUPY_MAILOWE_PRACOWNIK zapis nie będzie możliwy";
				bOk = false;
			}
			else
			{
				if (
					((GrupyMailowePracownik)
					Session["GRUPY_MAILOWE_PRACOWNIK"]).LOGIN ==
					"")
				{
					if (msg != "")
						msg += ",";
					msg += " Brak loginu";
					bOk = false;
				}
			}

			if (msg != "")
				this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatError(msg);

			return bOk;
		}



		/// <summary>
		/// Read-only mode disables add and remove and every checkbox in the grid. It must therefore
		/// run after the grid has been bound.
		/// </summary>
		private void UstawDoPrzegladaj()
		{
			this.btnDodaj.Enabled = false;
			this.btnUsun.Enabled = false;
			this.UstawGridDoPrzegladaj(this.dgGrupyMailowe);
		}

		/// <summary>
		/// Enables buttons from the rights stored under KA#GRUPY_MAILOWE#PRACOWNIKA_WWW. If reading
		/// a right fails, add and remove are disabled and the method returns, leaving btnPrzepisz
		/// as it was.
		/// </summary>
		private void UstawPrzyciski()
		{
			string error = "";
			bool dodawanie = DataMod.Prawa.
                Odczytaj("KA#GRUPY_MAILOWE#PRACOWNIKA_WWW",
				DataMod.Prawa.Rodzaj.PRAWO_DODAWANIE, ref error);
			if (error != "")
			{
				this.lblError.Text =
					Wspolne.FormatError(error);
				this.btnUsun.Enabled = false;
				this.btnDodaj.Enabled = false;
				return;
			}

			bool usuwanie = DataMod.Prawa.Odczytaj("KA#GRUPY_MAILOWE#PRACOWNIKA_WWW",
				DataMod.Prawa.Rodzaj.PRAWO_USUWANIE, ref error);
			if (error != "")
			{
				this.lblError.Text =
					Wspolne.FormatError(error);
				this.btnUsun.Enabled = false;
				this.btnDodaj.Enabled = false;
				return;
			}

			if (usuwanie)
			{
                // Remove needs both the right and at least one loaded row, so it depends on
                // OdswiezGrupyMailowePracownika having filled the table first.
                if (this.dsLDAP.S_GRUP_MAILOWYCH.Rows.Count > 0)
                    this.btnUsun.Enabled = true;
                else
                    this.btnUsun.Enabled = false;
			}
			else
			{
				this.btnUsun.Enabled = false;
			}
			// Copy follows the add right, because the PRZEPISZ action in Page_Load adds
			// memberships through DodajPracownikaDoGrupyListy.
			if (dodawanie)
			{
                this.btnPrzepisz.Enabled = true;
				this.btnDodaj.Enabled = true;
			}
			else
			{
                this.btnPrzepisz.Enabled = false;
				this.btnDodaj.Enabled = false;
			}
		}

		/// <summary>
		/// Tylko do przeglądania
		/// </summary>
		/// <param name="dg">DataGrid, który ma zostac ustawiony do przeglądania</param>
		private void UstawGridDoPrzegladaj(
            System.Web.UI.WebControls.DataGrid dg)
		{
			// Walks only data rows, including the selected one; header, footer and pager rows are
			// left as they are.
			for (int i = 0; i < dg.Items.Count; i++)
			{
				if (dg.Items[i].ItemType == ListItemType.Item ||
						dg.Items[i].ItemType == ListItemType.
							AlternatingItem ||
						dg.Items[i].ItemType == ListItemType.SelectedItem)
				{
					for (int j = 0; j < dg.Items[i].Controls.Count; j++)
					{
						try
						{
							// Checks only the second control of each cell. Cells with fewer
							// controls throw an index exception, which the empty catch ignores.
							// The exact type name is compared, so a subclass of CheckBox is not
							// matched.
							if (dg.Items[i].Controls[j].Controls[1] !=
									null &&
									dg.Items[i].Controls[j].Controls[1].
								GetType().ToString() ==
								"System.Web.UI.WebControls.CheckBox")
							{
								((System.Web.UI.WebControls.CheckBox)
									dg.Items[i].Controls[j].Controls[1]).
									Enabled =
									false;
							}
						}
						catch
						{
						}
					}
				}
			}
		}

		#endregion

		#endregion

		#region Przyciski pod formularzem

        /// <summary>
        /// Removes the employee from every checked mail group and list in LDAP, writes a history
        /// row for each, and reloads the grid.
        /// </summary>
        protected void btnUsun_Click(object sender, System.EventArgs e)
        {
            if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
            {
                GrupyMailowePracownik gmpObj =
                    (GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];
                // The table is cleared before the grid is read. On a postback the grid's items
                // come from view state rather than this table, so the checked rows are still
                // available.
                this.dsLDAP.S_GRUP_MAILOWYCH.Clear();
                Guid idPracownika = gmpObj.ID_PRACOWNIKA;
                string idKontrahenta = gmpObj.ID_KONTRAHENTA;
                string login = gmpObj.LOGIN;

                string msgXml = "";

                string error = "";
                // If the LDAP connection fails, nothing is removed and the grid is left as it was
                // posted.
                if (!Ldap.PolaczenieLdap(ref ldap, ref error))
                {
                    if (error != "")
                    {
                        this.lblError.Text =
                            Wspolne.FormatError(error);
                    }
                    return;
                }

                SortedList wybraneGrupy = new SortedList();
                SortedList wybraneListy = new SortedList();
                // Collects the checked data rows. Cell 3 holds the address, and cell 4 holds 'T'
                // for a group; any other value means a list. Each address goes into a SortedList
                // keyed by its running count.
                for (int i = 0; i < this.dgGrupyMailowe.Items.Count; i++)
                {
                    if (this.dgGrupyMailowe.Items[i].ItemType ==
                            ListItemType.AlternatingItem ||
                            this.dgGrupyMailowe.Items[i].ItemType ==
                            ListItemType.Item ||
                            this.dgGrupyMailowe.Items[i].ItemType ==
                                ListItemType.SelectedItem)
                    {
                        if (this.dgGrupyMailowe.Items[i].Cells[0] != null &&
                            this.dgGrupyMailowe.Items[i].
                                    Cells[0].Controls[1] != null &&
                                this.dgGrupyMailowe.Items[i].Cells[0].
                                Controls[1] is
                                    System.Web.UI.WebControls.CheckBox &&
                                    ((System.Web.UI.WebControls.CheckBox)
                                    this.dgGrupyMailowe.Items[i].Cells[0].
                                        Controls[1]).Checked)
                        {
                            if (this.dgGrupyMailowe.Items[i].Cells[4].Text == "T")
                            {
                                wybraneGrupy.Add(wybraneGrupy.Count,
                                    this.dgGrupyMailowe.Items[i].Cells[3].Text);
                            }
                            else
                            {
                                wybraneListy.Add(wybraneListy.Count,
                                    this.dgGrupyMailowe.Items[i].Cells[3].Text);
                            }
                        }
                    }
                }
                // With nothing checked, only a notice is shown, and LDAP and logging are skipped.
                if (wybraneGrupy.Count <= 0 && wybraneListy.Count <= 0)
                {
                    this.lblError.Text =
                        Wspolne.FormatKomunikat("Nie wybrano żadnej grupy\\listy mailowej do usunięcia.");
                    return;
                }
                string err = "";
                // Errors from the two LDAP calls collect in err. A list error is prefixed with a
                // line break, so a group error and a list error appear on separate lines.
                if (wybraneGrupy.Count > 0)
                {
                    ldap.UsunPracownikaZGrupyMailowej(login, wybraneGrupy,
                        ref msgXml);

                    if (msgXml != "")
                    {
                        err += msgXml;
                    }
                }
                if (wybraneListy.Count > 0)
                {
                    ldap.UsunPracownikaZListyMailowej(login, wybraneListy,
                        ref msgXml);
                    if (msgXml != "")
                    {
                        err +=
                            "<br />" + msgXml;
                    }
                }
                if (err != "")
                {
                    this.lblError.Text =
                        Wspolne.FormatError(err);

                }
                // History is written for each selected entry, one stored-procedure call per name,
                // whatever LDAP reported above.
                if (wybraneGrupy.Count > 0 || wybraneListy.Count > 0)
                {
                    // One command is reused. Contractor id and login are set once, and only the
                    // group identifier and the operation code change per call. It uses a new
                    // connection built from the session connection string.
                    SqlCommand comm = new SqlCommand();
                    comm.CommandText =
                        "dbo.LDAP_HISTORIA_GRUPY_BATCH";
                    comm.Connection =
                        new SqlConnection(Session["CONNECTION_STRING"].
                            ToString());
                    comm.CommandType = System.Data.CommandType.StoredProcedure;
                    comm.Parameters.Add("@P_ID_KONTRAHENTA", SqlDbType.VarChar,
                        100);
                    comm.Parameters.Add("@P_CN", SqlDbType.VarChar, 50);
                    comm.Parameters.Add("@P_IDENTYFIKATOR_GRUPY",
                        SqlDbType.VarChar, 256);
                    comm.Parameters.Add("@P_KOD", SqlDbType.VarChar, 30);

                    comm.Parameters["@P_ID_KONTRAHENTA"].Value =
                        gmpObj.ID_KONTRAHENTA;
                    comm.Parameters["@P_CN"].Value =
                        gmpObj.LOGIN;
                    for (int i = 0; i < wybraneGrupy.Count; i++)
                    {
                        comm.Parameters["@P_IDENTYFIKATOR_GRUPY"].Value =
                            wybraneGrupy.GetByIndex(i);
                        // DELETE_GRUPA and DELETE_LISTA record which kind of membership was
                        // removed.
                        comm.Parameters["@P_KOD"].Value = "DELETE_GRUPA";
                        string msg = "";
                        DataMod.Data.WykonajCommand(comm, ref msg);
                        if (msg != "")
                        {
                            // A failed log write replaces any LDAP error text in lblError with
                            // this notice, so only the last failure stays visible.
                            this.lblError.Text =
                                Wspolne.FormatKomunikat("Pracownik został usunięty z grupy/listy mailowej, nie powiódł się zapis do logu: " +
                                msg);
                        }
                    }

                    for (int i = 0; i < wybraneListy.Count; i++)
                    {
                        comm.Parameters["@P_IDENTYFIKATOR_GRUPY"].Value =
                            wybraneListy.GetByIndex(i);
                        comm.Parameters["@P_KOD"].Value = "DELETE_LISTA";
                        string msg = "";
                        DataMod.Data.WykonajCommand(comm, ref msg);
                        if (msg != "")
                        {
                            this.lblError.Text =
                                Wspolne.FormatKomunikat("Pracownik został usunięty z grupy/listy mailowej, nie powiódł się zapis do logu: " +
                                msg);
                        }
                    }
                }

                // Reloading rebuilds the table from LDAP so the grid reflects the removal. Its
                // result does not change the buttons.
                this.OdswiezGrupyMailowePracownika();
            }
            else
            {
                this.lblError.Text =
                    Wspolne.FormatError("Brak parametru GRUPY_MAILOWE_PRACOWNIK zapis nie będzie możliwy");
            }
        }

		/// <summary>
		/// Adds the session employee to the given groups and lists in LDAP and logs each addition
		/// as INSERT_GRUPA or INSERT_LISTA. Both SortedLists hold names as values under integer
		/// keys. The grid is not rebound here; Page_Load refreshes it right after this call.
		/// </summary>
		private void DodajPracownikaDoGrupyListy(
			SortedList wybraneGrupy, SortedList wybraneListy)
		{
			if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
			{
				GrupyMailowePracownik gmpObj =
					(GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];
				// Cleared here. The OdswiezGrupyMailowePracownika call that follows in Page_Load
				// refills it.
				this.dsLDAP.S_GRUP_MAILOWYCH.Clear();
                Guid idPracownika = gmpObj.ID_PRACOWNIKA;
                string idKontrahenta = gmpObj.ID_KONTRAHENTA;
                string login = gmpObj.LOGIN;

				string msgXml = "";
                string error = "";
                if (!Ldap.PolaczenieLdap(ref ldap, ref error))
                {
                    if (error != "")
                    {
                        this.lblError.Text =
                            Wspolne.FormatError(error);
                    }
                    return;
                }
				// The emptiness check comes after the LDAP connection, so a connection error is
				// reported even when nothing was selected.
				if (wybraneGrupy.Count <= 0 && wybraneListy.Count <= 0)
				{
					this.lblError.Text =
						Wspolne.FormatKomunikat("Nie wybrano żadnej grupy\\listy mailowej do dodania.");
					return;
				}
				string err = "";
				if (wybraneGrupy.Count > 0)
				{
					// The login identifies the employee in LDAP. The whole group list goes in one
					// call, and any error text comes back in msgXml.
					ldap.DodajPracownikaDoGrupyMailowej(login, wybraneGrupy,
						ref msgXml);

					if (msgXml != "")
					{
						err += msgXml;
					}
				}
				if (wybraneListy.Count > 0)
				{
					ldap.DodajPracownikaDoListyMailowej(login, wybraneListy,
						ref msgXml);
					if (msgXml != "")
					{
						err += msgXml;
					}
				}

				// Both LDAP error texts are shown together, and the history rows below are still
				// written for every selected entry.
				if (err != "")
				{
					this.lblError.Text =
						Wspolne.FormatError(err);
                
				}
                if (wybraneGrupy.Count > 0 || wybraneListy.Count > 0)
                {
                    // Same reusable logging command as in btnUsun_Click: fixed contractor id and
                    // login, with the identifier and code changed per entry.
                    SqlCommand comm = new SqlCommand();
                    comm.CommandText =
                        "dbo.LDAP_HISTORIA_GRUPY_BATCH";
                    comm.Connection =
                        new SqlConnection(Session["CONNECTION_STRING"].
                            ToString());
                    comm.CommandType = System.Data.CommandType.StoredProcedure;
                    comm.Parameters.Add("@P_ID_KONTRAHENTA", SqlDbType.VarChar,
                        100);
                    comm.Parameters.Add("@P_CN", SqlDbType.VarChar, 50);
                    comm.Parameters.Add("@P_IDENTYFIKATOR_GRUPY",
                        SqlDbType.VarChar, 256);
                    comm.Parameters.Add("@P_KOD", SqlDbType.VarChar, 30);

                    comm.Parameters["@P_ID_KONTRAHENTA"].Value =
                        gmpObj.ID_KONTRAHENTA;
                    comm.Parameters["@P_CN"].Value =
                        gmpObj.LOGIN;
                    for (int i = 0; i < wybraneGrupy.Count; i++)
                    {
                        comm.Parameters["@P_IDENTYFIKATOR_GRUPY"].Value =
                            wybraneGrupy.GetByIndex(i);
                        comm.Parameters["@P_KOD"].Value = "INSERT_GRUPA";
                        string msg = "";
                        DataMod.Data.WykonajCommand(comm, ref msg);
                        if (msg != "")
                        {
                            // A failed log write overwrites lblError, so LDAP error text set above
                            // may be replaced by this notice.
                            this.lblError.Text =
                                Wspolne.FormatKomunikat("Pracownik został DODANY do grupy/listy mailowej, nie powiódł się zapis do logu: " +
                                msg);
                        }
                    }

                    for (int i = 0; i < wybraneListy.Count; i++)
                    {
                        comm.Parameters["@P_IDENTYFIKATOR_GRUPY"].Value =
                            wybraneListy.GetByIndex(i);
                        comm.Parameters["@P_KOD"].Value = "INSERT_LISTA";
                        string msg = "";
                        DataMod.Data.WykonajCommand(comm, ref msg);
                        if (msg != "")
                        {
                            this.lblError.Text =
                                Wspolne.FormatKomunikat("Pracownik został DODANY do grupy/listy mailowej, nie powiódł się zapis do logu: " +
                                msg);
                        }
                    }
                }
			}
			else
			{
				this.lblError.Text =
					Wspolne.FormatError("Brak parametru GRUPY_MAILOWE_PRACOWNIK zapis nie będzie możliwy");
			}
		}

		private void PrzepiszGrupyListyMailowe(SortedList grupy)
		{
			if (Session["GRUPY_MAILOWE_PRACOWNIK"] != null)
			{
				GrupyMailowePracownik gmpObj =
					(GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];
				this.dsLDAP.S_GRUP_MAILOWYCH.Clear();
				Guid idPracownika = gmpObj.ID_PRACOWNIKA;
				string idKontrahenta = gmpObj.ID_KONTRAHENTA;
				string login = gmpObj.LOGIN;

                string error = "";
                if (!Ldap.PolaczenieLdap(ref ldap, ref error))
                {
                    if (error != "")
                    {
                        this.lblError.Text =
                            Wspolne.FormatError(error);
                    }
                    return;
                }
				string msgXml = "";
				SortedList listaBledow = new SortedList();

				if (grupy != null)
				{
					for (int i = 0; i < grupy.Count; i++)
					{
						msgXml = "";
						string nazwa =
							((object[])grupy[i])[0].ToString();
						if (((object[])(grupy[i])) [1].ToString() == "T")
						{
							//grupa mailowa
							if (
								!ldap.DodajPracownikaDoGrupyMailowej(
									login, nazwa,
									ref msgXml))
							{
								listaBledow.Add(listaBledow.Count,
									new string[]
						            {
							            nazwa,
							            msgXml
						            }
								);
							}
						}
						else
						{
							//lista mailowa
							if (
								!ldap.DodajPracownikaDoListyMailowej(
									login,
									nazwa,
									ref msgXml))
							{
								listaBledow.Add(listaBledow.Count,
									new string[]
						            {
							            nazwa,
							            msgXml
						            }
								);
							}
						}
					}
				}

				string msg = "";
				if (listaBledow.Count > 0)
				{
					for (int i = 0; i < listaBledow.Count; i++)
					{
						msg +=
							"Grupa\\Lista: " +
							((string[])listaBledow[i])[0].ToString() +
							"<br />";
						msg +=
							"Błąd: " +
							((string[])listaBledow[i])[1].ToString() +
							"<br />";
						msg += "<br />";
					}

					this.lblError.Text =
						Wspolne.FormatError(msg);
				}
			}
			else
			{
				this.lblError.Text =
					Wspolne.FormatError("Brak parametru GRUPY_MAILOWE_PRACOWNIK zapis nie będzie możliwy");
			}
		}

		/// <summary>
		/// Goes to GrupyMailoweWFirmie.aspx with this page named in STRONA. Passing true ends the
		/// current response immediately.
		/// </summary>
		protected void btnDodaj_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(
				"GrupyMailoweWFirmie.aspx?STRONA=GrupyMailoweUzytkownika.aspx",
				true);
		}

		/// <summary>
		/// Back to employee selection, with STRONA naming this page.
		/// </summary>
		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(
				"AdmPracownicyWybierz.aspx?STRONA=GrupyMailoweUzytkownika.aspx");
		}

        /// <summary>
        /// Employee selection again, but STRONA names GrupyMailoweUzytkownikaPrzepisz.aspx instead
        /// of this page.
        /// </summary>
        protected void btnPrzepisz_Click(object sender, System.EventArgs e)
        {
            Response.Redirect(
                "AdmPracownicyWybierz.aspx?STRONA=GrupyMailoweUzytkownikaPrzepisz.aspx");

        }

        /// <summary>
        /// Server-side printing runs only when the app setting is present. Otherwise the client
        /// popup attached in Page_Load does the printing and this handler returns at once.
        /// </summary>
        protected void btnDrukuj_Click(object sender, System.EventArgs e)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null) return;

            // The session employee supplies the surname and first name for the report parameters
            // and the file name.
            GrupyMailowePracownik bpObj =
                (GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];


            // On a postback the DataSet is new and empty, so the rows are reloaded from LDAP. If
            // the table is still empty after that, a notice is shown and nothing is printed.
            if (this.dsLDAP.S_GRUP_MAILOWYCH.Rows.Count <= 0)
            {
                OdswiezGrupyMailowePracownika();
            }

            if (this.dsLDAP.S_GRUP_MAILOWYCH.Rows.Count <= 0)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatJQueryKomunikat("Brak grup do wydruku");
                return;
            }

            // The whole DataSet is serialized to XML, encoded as UTF-8 and then Base64, so it
            // travels as one text field of the parameter object.
            string dsLdapXml = Convert.ToBase64String(Encoding.UTF8.GetBytes(dsLDAP.GetXml()));
            string parDoXml;
            try
            {
                brineBex.GrupyMailowePracownikaParametry zenderioDoXmlObj = new brineBex.GrupyMailowePracownikaParametry();
                zenderioDoXmlObj.DsLdapXml = dsLdapXml;
                zenderioDoXmlObj.Nazwisko = bpObj.NAZWISKO;
                zenderioDoXmlObj.Imie = bpObj.IMIE;
                // The parameter object becomes an XML string. Any serialization failure is shown
                // and stops the print.
                parDoXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.GrupyMailowePracownikaParametry), zenderioDoXmlObj);
            }
            catch (Exception ex)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatJQueryError(
                    "Błąd podczas tworzenia xml z parametrami: " +
                    ex.Message.ToString());
                return;
            }

            string pdfb64;
            try
            {
                // The remote call receives the report name and returns the PDF as Base64. A null,
                // empty or whitespace reply ends the handler with no output.
                pdfb64 = brineBex.Pobierz.PobierzPdfWs(parDoXml, "GrupyMailowePracownikaPobierzPdf", "www");
            }
            catch (Exception ex)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatJQueryError(
                    "Błąd podczas tworzenia pdf: " +
                    ex.Message.ToString());
                return;
            }

            if (pdfb64 != null && pdfb64.Trim() != "")
            {
                try
                {
                    // The decoded bytes replace the page output. Content and headers are cleared
                    // first, then the file is sent as an attachment and Response.End stops page
                    // rendering.
                    byte[] pdf = Convert.FromBase64String(pdfb64);
                    this.Response.ClearContent();
                    this.Response.ClearHeaders();

                    // For surname X and first name Y, the file is named GrupyMailowe_X_Y.pdf.
                    this.Response.AppendHeader("Content-Disposition", "attachment;filename=GrupyMailowe_" + bpObj.NAZWISKO + "_" + bpObj.IMIE + ".pdf");
                    this.Response.AppendHeader("Content-Length", pdf.Length.ToString());
                    this.Response.ContentType = "application/pdf";

                    this.Response.BinaryWrite(pdf);
                    this.Response.End();
                }
                catch (Exception ex)
                {
                    this.lblError.Text =
                        KOLKaP.Class.Wspolne.FormatJQueryError(
                        "Błąd podczas wyswietlania pdf: " +
                        ex.Message.ToString());
                }
            }
        }
        /// <summary>
        /// Without the app setting, an HTML table is sent as an .xls file. With it, a remote
        /// service builds an .xlsx the same way btnDrukuj_Click gets its PDF.
        /// </summary>
        protected void btnExportExcel_Click(object sender, System.EventArgs e)
        {
            // Unlike printing, export checks for the session employee before anything else.
            if (Session["GRUPY_MAILOWE_PRACOWNIK"] == null)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatError(
                    "Brak parametru GRUPY_MAILOWE_PRACOWNIK");
                return;
            }

            // The DataSet is empty on this postback, so the rows are reloaded from LDAP first.
            if (this.dsLDAP.S_GRUP_MAILOWYCH.Rows.Count <= 0)
            {
                OdswiezGrupyMailowePracownika();
            }

            if (this.dsLDAP.S_GRUP_MAILOWYCH.Rows.Count <= 0)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatJQueryKomunikat("Brak grup do wydruku");
                return;
            }
            GrupyMailowePracownik gmpObj = (GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];

            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                // An in-memory grid with two columns: EMAIL as Identyfikator and NAZWA as Opis. It
                // is bound to the table itself rather than dvGrupyMailowe, so rows keep table
                // order, with lists before groups.
                System.Web.UI.WebControls.DataGrid dgGrupy = new System.Web.UI.WebControls.DataGrid();
                dgGrupy.DataSource = this.dsLDAP;
                dgGrupy.DataMember = "S_GRUP_MAILOWYCH";
                dgGrupy.AllowSorting = false;
                dgGrupy.AutoGenerateColumns = false;
                System.Web.UI.WebControls.BoundColumn bcIdenyfikator =
                    new System.Web.UI.WebControls.BoundColumn();
                bcIdenyfikator.HeaderText = "Identyfikator";
                bcIdenyfikator.DataField = "EMAIL";

                System.Web.UI.WebControls.BoundColumn bcOpis =
                    new System.Web.UI.WebControls.BoundColumn();
                bcOpis.HeaderText = "Opis";
                bcOpis.DataField = "NAZWA";

                dgGrupy.Columns.Add(bcIdenyfikator);
                dgGrupy.Columns.Add(bcOpis);

                dgGrupy.DataBind();
                Context.Response.Buffer = true;
                Context.Response.ClearContent();
                Context.Response.ClearHeaders();
                // The Excel MIME type plus an .xls name makes the browser pass the HTML table to a
                // spreadsheet program.
                Context.Response.ContentType = "application/vnd.ms-excel";


                // The file name uses the employee when both names are set; otherwise a fixed name
                // is used.
                if (gmpObj.NAZWISKO != null && gmpObj.IMIE != null)
                {
                    Context.Response.AddHeader("content-disposition",
                        "attachment; filename=GrupyMailowePracownika(" +
                        gmpObj.NAZWISKO + "_" + gmpObj.IMIE + ").xls");
                }
                else
                {
                    Context.Response.AddHeader("content-disposition",
                       "attachment; filename=PracownicyWGrupieLiscieMailowej.xls");
                }

                // Output is UTF-16 with its byte-order mark written first, so non-ASCII letters in
                // names and descriptions survive.
                Context.Response.ContentEncoding =
                    System.Text.Encoding.Unicode;
                Context.Response.BinaryWrite(
                    System.Text.Encoding.Unicode.GetPreamble());

                this.EnableViewState = true;
                System.IO.StringWriter tw = new System.IO.StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(tw);


                // The grid renders to a string that follows the mark. The response is then
                // flushed, closed and ended so no page markup follows.
                dgGrupy.RenderControl(hw);

                Context.Response.Write(tw.ToString());
                Context.Response.Flush();
                Context.Response.Close();
                Context.Response.End();
                return;
            }

            string dsLdapXml = Convert.ToBase64String(Encoding.UTF8.GetBytes(dsLDAP.GetXml()));
            string parDoXml;
            try
            {
                brineBex.GrupyMailowePracownikaParametry zenderioDoXmlObj = new brineBex.GrupyMailowePracownikaParametry();
                zenderioDoXmlObj.DsLdapXml = dsLdapXml;
                zenderioDoXmlObj.Nazwisko = gmpObj.NAZWISKO;
                zenderioDoXmlObj.Imie = gmpObj.IMIE;
                parDoXml = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.GrupyMailowePracownikaParametry), zenderioDoXmlObj);
            }
            catch (Exception ex)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatJQueryError(
                    "Błąd podczas tworzenia xml z parametrami: " +
                    ex.Message.ToString());
                return;
            }
            string excelb64;
            try
            {
                // Same call as printing, but with the report name
                // GrupyMailowePracownikaPobierzXlsx. The Base64 result becomes the .xlsx file.
                excelb64 = brineBex.Pobierz.PobierzPdfWs(parDoXml, "GrupyMailowePracownikaPobierzXlsx", "www");
            }
            catch (Exception ex)
            {
                this.lblError.Text =
                    KOLKaP.Class.Wspolne.FormatJQueryError(
                    "Błąd podczas tworzenia pliku: " +
                    ex.Message.ToString());
                return;
            }
            if (excelb64 != null && excelb64.Trim() != "")
            {
                try
                {
                    byte[] xls = Convert.FromBase64String(excelb64);
                    this.Response.ClearContent();
                    this.Response.ClearHeaders();

                    // For surname X and first name Y, the file is named
                    // GrupyMailowePracownika(X_Y).xlsx.
                    this.Response.AppendHeader("Content-Disposition", "attachment;filename=GrupyMailowePracownika(" + gmpObj.NAZWISKO + "_" + gmpObj.IMIE + ").xlsx");
                    this.Response.AppendHeader("Content-Length", xls.Length.ToString());
                    this.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

                    this.Response.BinaryWrite(xls);
                    this.Response.End();
                }
                catch (Exception ex)
                {
                    this.lblError.Text =
                        KOLKaP.Class.Wspolne.FormatJQueryError(
                        "Błąd podczas wyswietlania pliku: " +
                        ex.Message.ToString());
                }
            }
        }

		#endregion

        /// <summary>
        /// Grid bound in OdswiezGrupyMailowePracownika. Its sort event is wired in
        /// InitializeComponent.
        /// </summary>
        protected DataGrid dgGrupyMailowe;

		#region Sortowanie \ sortowanie

		/// <summary>
		/// Clicking a different column sorts it ascending, and clicking the sorted column flips
		/// direction. For example, with EMAIL ASC, clicking EMAIL gives EMAIL DESC, and clicking
		/// another column then gives that column ASC.
		/// </summary>
		private void dgGrupyMailowe_SortCommand(object source,
            DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression != SortingCol)
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if (SortingDir == "ASC")
					SortingDir = "DESC";
				else
					SortingDir = "ASC";
			}

			// The selection is cleared, the sorted column highlighted and the data reloaded from
			// LDAP, because the DataSet is empty on this postback.
			this.dgGrupyMailowe.SelectedIndex = -1;
			this.ZaznaczKolumne();
			this.OdswiezGrupyMailowePracownika();
		}

		/// <summary>
		/// Paints the cells of the column whose SortExpression equals SortingCol silver and resets
		/// every other column.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i = 0; i < this.dgGrupyMailowe.Columns.Count; i++)
			{
				if (this.dgGrupyMailowe.Columns[i].SortExpression == SortingCol)
				{
                    this.dgGrupyMailowe.Columns[i].ItemStyle.BackColor = Color.Silver;
				}
				else
				{
					this.dgGrupyMailowe.Columns[i].ItemStyle.BackColor =
						Color.Empty;
				}
			}
		}

		/// <summary>
		/// Zmeinna pamietajaca sortowanie w gridzie
		/// </summary>
		private string SortingCol
		{
			get
			{
				// Kept in view state, so the order survives postbacks of this page. Without a
				// stored value it defaults to EMAIL.
				if (this.ViewState["SortingCol"] != null)
				{
					return this.ViewState["SortingCol"].ToString();
				}

				else
				{
					return "EMAIL";
				}
			}
			set { this.ViewState["SortingCol"] = value; }
		}

		/// <summary>
		/// Zmienna pamietajaca kierunek sortowania
		/// </summary>
		public string SortingDir
		{
			get
			{
				// Also kept in view state, defaulting to ASC. The sort handler only ever stores
				// ASC or DESC.
				if (this.ViewState["SortingDir"] != null)
				{
					return this.ViewState["SortingDir"].ToString();
				}

				else
				{
					return "ASC";
				}
			}
			set { this.ViewState["SortingDir"] = value; }
		}

		#endregion

        /// <summary>
        /// Controls declared in markup. UstawPrzyciski enables add and remove from rights, and
        /// browse mode disables them.
        /// </summary>
        protected LinkButton btnDodaj;
        protected LinkButton btnUsun;
        protected Label lblPracownik;
        protected Label lblJednostka;
        protected Label lblStanowisko;
        protected Label lblLogin;
        protected LinkButton btnPrzepisz;
        /// <summary>
        /// Page_Load attaches a client-side popup to this button when the app setting is absent.
        /// </summary>
        protected LinkButton btnDrukuj;
        protected LinkButton btnExportExcel;
        protected LinkButton btnPowrot;
        protected HtmlForm Form1;
        protected Label lblOpis;
        /// <summary>
        /// Shows both errors and notices; a later message overwrites an earlier one within the same
        /// request.
        /// </summary>
        protected Label lblError;
        protected Label lblGrupyListyMailowe;

		#region Web Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Runs after InitializeComponent, so the DataSet, the view and the sort handler exist
			// before Load.
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dsLDAP = new KOLKaP.DsLDAP();
			this.dvGrupyMailowe = new System.Data.DataView();
			this.conn = new System.Data.SqlClient.SqlConnection();
			((System.ComponentModel.ISupportInitialize) (this.dsLDAP)).
				BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.dvGrupyMailowe)).
				BeginInit();
			this.dgGrupyMailowe.SortCommand +=
				new DataGridSortCommandEventHandler(
				this.dgGrupyMailowe_SortCommand);
			// 
			// dsLDAP
			// 
			this.dsLDAP.DataSetName = "DsLDAP";
			this.dsLDAP.Locale =
				new System.Globalization.CultureInfo("en-US");
			// 
			// dvGrupyMailowe
			// 
			this.dvGrupyMailowe.RowFilter = "EMAIL NOT LIKE '%pusta%'";
			this.dvGrupyMailowe.Table = this.dsLDAP.S_GRUP_MAILOWYCH;
			((System.ComponentModel.ISupportInitialize) (this.dsLDAP)).
				EndInit();
			((System.ComponentModel.ISupportInitialize) (this.dvGrupyMailowe)).
				EndInit();

		}

		#endregion
	}
}
