/*
 * An ASP.NET page that shows one request to change an employee's application rights and MPZ
 * rights, lets the user edit it and moves it through the KJ and ZP approval steps. The request
 * header lives in Session["ZMIANA_PRAW_ROW"] as a ZmianaPrawRow, the current action in
 * Session["ZMIANA_PRAW_AKCJA"], and the request and contract ids in ViewState, and the helpers
 * read them from there rather than taking parameters. On first load Page_Load fills the header,
 * then the scheme dropdown, the application grid and the MPZ grid, in that order. Rights that are
 * currently valid in SYNORIX are marked as old, and the position's defaults as new. Each button
 * validates with PoprawneDane, copies the form into the session with ZapiszDoSesji and persists it
 * with Zapisz. It then runs one status operation on the same batch procedure and redirects to the
 * list page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika;
using System.Globalization;

namespace GardaRia.KOLKaP
{
	public class AdmZmianaPrawSzczegoly : System.Web.UI.Page
	{
		/// <summary>
		/// Reads the application rows of the request into AK_ZMIANA_PRAW_APLIKACJE_LIST. It gets
		/// DBNull as the request id when the session row has none.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawAplikacjeList;
		/// <summary>
		/// Stores the old application set. It runs only when Zapisz gets the AKC_ZP or ODR_ZP
		/// stage, so the snapshot is taken at the time of the ZP decision.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawAplikacjeStareBatch;
		/// <summary>
		/// Replaces the new application set of the request with the XML built by ZwrocXml. It runs
		/// on every insert or update.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawAplikacjeBatch;
		/// <summary>
		/// A view over AK_ZMIANA_PRAW_APLIKACJE_LIST, set up in InitializeComponent.
		/// </summary>
		protected System.Data.DataView dvAplikacje;
		protected System.Data.SqlClient.SqlCommand cmdStanowiskaAplikacjeWybraneList;
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawMpzList;
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawMpzBatch;
		/// <summary>
		/// Old-MPZ counterpart of cmdAkZmianaPrawAplikacjeStareBatch, with the same
		/// ZP-decision-only timing.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdAkZmianaPrawMpzStareBatch;
		/// <summary>
		/// Shown by UstawPrzyciski only before the request is sent. Its click saves and then runs
		/// the DO_KJ operation.
		/// </summary>
		protected System.Web.UI.WebControls.Button btnDoAkceptacjiKJ;
		/// <summary>
		/// Its click saves and then runs the DO_ZP operation through AkceptacjaKJ.
		/// </summary>
		protected System.Web.UI.WebControls.Button btnDoAkceptacjiZP;
		protected System.Web.UI.WebControls.Button btnAkceptujZP;
		protected System.Web.UI.WebControls.Button btnOdrzucZP;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Data.DataView dvJednostki;
		/// <summary>
		/// Loads the permission groups of the chosen scheme. Zapisz merges them into the employee's
		/// SYNORIX groups on acceptance.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdSSchematowUprawnienGrupyList;

		#region Strona
		/// <summary>
		/// Every request needs the connection string in the session. Without it the page writes the
		/// no-session text and leaves all controls empty.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["CONNECTION_STRING"] != null)
			{
				// All designer commands share conn, so the session value must replace the designer
				// default before any of them runs.
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(KOLKaP.Class.Wspolne.noSession);
				return;
			}			
			
			// przepisz akcję
			string akcja = Request["AKCJA"];
			
			// Grid rows and dropdown items survive postbacks through view state, so the full load
			// happens only on the first GET.
			if(!IsPostBack)
			{
				if(akcja!=null && akcja!="")
				{
					switch(akcja)
					{
						// DODAJ starts a new request. A missing or malformed ID_UMOWY makes the
						// Guid constructor throw, and the page stops with the error before
						// anything is put in the session.
						case "DODAJ":
							Guid idUmowy;
							try
							{
								idUmowy=new Guid(Request["ID_UMOWY"]);
							}
							catch(Exception error)
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błędne id_umowy: " + error.Message);
								return;
							}
							// The request id is generated here so that the INSERT in Zapisz and
							// the list queries can use it before any database row exists.
							ViewState["ID_ZMIANY"] = Guid.NewGuid();
							ViewState["ID_UMOWY"] = idUmowy;
							ZmianaPraw.ZmianaPrawRow zmianaPraw = new ZmianaPraw.ZmianaPrawRow();                                                        
							zmianaPraw.ID_ZMIANY = (Guid) ViewState["ID_ZMIANY"];
							zmianaPraw.ID_UMOWY = (Guid) ViewState["ID_UMOWY"];
							// Overwrites any row left in the session by an earlier request, so
							// every helper called below works on the new one.
							Session["ZMIANA_PRAW_ROW"] = zmianaPraw;
							btnZapisz.Text = "Zapisz";
							// The browser's confirm returns false on cancel, which stops the
							// postback before any server code runs.
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
							Session["ZMIANA_PRAW_AKCJA"] = akcja;
							break;
						// EDYTUJ and USUN use the row that is already in the session. If there is
						// none, the later helpers report the missing ZMIANA_PRAW_ROW.
						case "EDYTUJ":
							btnZapisz.Text = "Zapisz";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
							Session["ZMIANA_PRAW_AKCJA"] = akcja;
							break;
						case "USUN":
							btnZapisz.Text = "Usuń";
							btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
							Session["ZMIANA_PRAW_AKCJA"] = akcja;
							break;															
						// Browsing changes no button text, because UstawDoPrzegladaj hides the
						// save button later in this method.
						case "PRZEGLADAJ":
							Session["ZMIANA_PRAW_AKCJA"] = akcja;														
							break;
						// Any other action value sets nothing in the session.
						default:
							break;
					};
				}

				// Only a new request reads contract data from the database. Every other action
				// refills the text boxes from the session row.
				if (Request["AKCJA"] == "DODAJ")
				{
					PobierzStanowiskaIJednostkiPracownika();
				}
				else
				{
					//odczytaj dane z sesji
					PrzepiszZSesji();
				}

				// Order matters here. OdswiezSchematy fills the dropdown that UstawSchemat selects
				// from, and OdswiezAplikacje fills the table that the Select below reads.
				UstawPrzyciski();
				OdswiezSchematy();
				OdswiezAplikacje();				

				//wybierz zapamiętany schemat uprawnień
				if (Request["AKCJA"] == "DODAJ")
				{
					UstawSchemat();
				}

				//powino być tylko 1 aplikacja
				bool isKOLKAPDoUstawienia = false;
				// Looks up one fixed application id in the freshly loaded table. When it is
				// present and ticked as new, the MPZ list is requested with @P_MPZ set to DBNull
				// instead of "T".
				DataRow[] wierszeApl = dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Select("ID_APLIKACJI = 'ebab1a82-4be6-46e3-8e88-3cdc98892cd0'");
				if (wierszeApl.Length>0 && (bool) wierszeApl[0]["PRAWO_NOWE"])
				{
					isKOLKAPDoUstawienia = true;
				}

				OdswiezJednostki(isKOLKAPDoUstawienia);

				// Browse mode is applied after both grids are bound, so the grids already hold
				// their rows when they are switched to read-only.
				if (Session["ZMIANA_PRAW_AKCJA"].ToString() == "PRZEGLADAJ")
				{
					UstawDoPrzegladaj();
				}

				// These confirm prompts are added on every first load. The buttons are shown or
				// hidden earlier by UstawPrzyciski.
				btnDoAkceptacjiKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji KJ?');");
				btnDoAkceptacjiZP.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji administratora uprawnień?');");
				btnAkceptujZP.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako zaakceptowany?');");
				btnOdrzucZP.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako odrzucony?');");
			}
			else
			{
				// Startup scripts are not kept between requests, so a postback must register the
				// description script again. The dropdown items come back from view state.
				OdswiezSchematyPostback();
			}
		}

		/// <summary>
		/// Tylko z formularza z wnioskodawcą
		/// </summary>
		private void PobierzStanowiskaIJednostkiPracownika()
		{
			// The name and surname come from the query string, not from the database. The status
			// text is fixed for a request that is still being entered.
			tbFirma.Text = Session["NAZWA_FIRMY"].ToString();
			tbImie.Text = Request["IMIE"];
			tbNazwisko.Text = Request["NAZWISKO"];
			lblStatus.Text = "Wprowadzanie";

			// The id is compared with "&nbsp;" too, because it may come from an empty grid cell.
			if (Request["ID_UMOWY"] != null && Request["ID_UMOWY"] != "" && Request["ID_UMOWY"] != "&nbsp;")
			{
				try
				{
					string aError = "";
					// A malformed id makes the Guid constructor throw. The catch at the end shows
					// the message and leaves the rest of the form empty.
					cmdWarunkiUmowy.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
					if (!Data.GetTable(cmdWarunkiUmowy, dsZmianaPraw.AK_STARE_WARUNKI_LIST, ref aError))
					{
						lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
						return;
					}
					// Only the first returned row is used. With no rows, the text boxes and the
					// session row stay unchanged and the date box stays empty.
					if (dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
					{
						
						tbJednostka.Text = dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
						tbStanowisko.Text = dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
						
						// przepisz do zmiany praw
						ZmianaPraw.ZmianaPrawRow zmianaPraw = new ZmianaPraw.ZmianaPrawRow();
						// When the session holds no row, a fresh local row is used only to format
						// the date box and is never stored.
						if (Session["ZMIANA_PRAW_ROW"] != null)
						{
							zmianaPraw = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
							zmianaPraw.JEDNOSTKA = tbJednostka.Text;
							zmianaPraw.STANOWISKO = tbStanowisko.Text;

							#region Odczytaj schemat uprawnień oraz MPZ                                                        

							// These values are copied from the contract conditions. UstawPrzyciski
							// reads KJ, PAK and ZP, OdswiezSchematy reads ID_STANOWISKA, and the
							// SYNORIX calls read ID_KTH_ALT.
							zmianaPraw.KJ = dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
							zmianaPraw.PAK = dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
							zmianaPraw.ZP = dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["ZP"].ToString();
							// If the column is DBNull, ToString gives "" and the Guid constructor
							// throws. The catch then skips the rest of the fields and the date.
							zmianaPraw.ID_STANOWISKA = new Guid(dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"].ToString());
							zmianaPraw.ID_KTH_ALT = new Guid(dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"].ToString());
							zmianaPraw.ID_MPZ = new Guid(dsZmianaPraw.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"].ToString());                            
							// The change date starts as today without a time. The user may edit
							// tbDataZmiany, and ZapiszDoSesji reads it back.
							zmianaPraw.DATA_ZMIANY = DateTime.Now.Date;							
							#endregion                            
						}
						tbDataZmiany.Text = zmianaPraw.DATA_ZMIANY.ToString("yyyy-MM-dd");
					}
				}
				catch(Exception error)
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError(error.Message);					
				}
			}
		}

		/// <summary>
		/// Fills the dropdown with the active schemes of the row's position. It also builds a
		/// client function, PokazOpisSchematu, that writes the chosen scheme's description into
		/// lblSchematOpis. When the row or its position is missing, the message is shown and the
		/// function is still registered with an empty body.
		/// </summary>
		private void OdswiezSchematy()
		{
			string aError = "";
			string skrypt = "";
			if (Session["ZMIANA_PRAW_ROW"] == null)
			{
				aError = "Brak parametru ZMIANA_PRAW_ROW zapis nie będzie możliwy.";
			}
			else
			{
				ZmianaPraw.ZmianaPrawRow akzmianaprawRow = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
				if (akzmianaprawRow.ID_STANOWISKA == Guid.Empty)
				{
					aError = "Brak stanowiska, zapis nie będzie możliwy.";
				}
				else
				{
					DataTable dtSchematy = new DataTable();
					cmdStanowiskaSchematyUprawnienList.Parameters["@P_ID_STANOWISKA"].Value = akzmianaprawRow.ID_STANOWISKA;
					cmdStanowiskaSchematyUprawnienList.Parameters["@P_AKTYWNE"].Value = "T";
					if (!Data.GetTable(cmdStanowiskaSchematyUprawnienList, dtSchematy, ref aError))
					{
						lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
						return;
					}
					// The placeholder carries the empty Guid in upper case, and so do the scheme
					// items. This lets the client script compare the uppercased dropdown value
					// against the same form.
					ddlSchematUprawnien.Items.Add(new ListItem("-Wybierz schemat-", Guid.Empty.ToString().ToUpper()));
					skrypt += " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";
					if (dtSchematy.Rows.Count > 0)
					{
						for (int i = 0; i < dtSchematy.Rows.Count; i++)
						{
							ddlSchematUprawnien.Items.Add(new ListItem(dtSchematy.Rows[i]["NAZWA"].ToString(), dtSchematy.Rows[i]["ID_SCHEMATU"].ToString().ToUpper()));
							// Each scheme adds one if-branch. The description is HTML-encoded,
							// then backslashes and quotes are escaped for the single-quoted script
							// string and line breaks turned into markup. For example,
							// "Line1\r\nLine2" becomes "Line1<br />Line2".
							skrypt += " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + dtSchematy.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + HttpUtility.HtmlEncode(dtSchematy.Rows[i]["OPIS"].ToString()).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "<br />").Replace("\r", "") + "';} ";
						}
					}

					if (dtSchematy.Rows.Count == 2)
					{
						ddlSchematUprawnien.SelectedIndex = 1;
					}

					// Item values are upper case, while Guid.ToString gives lower case, so the
					// exact and lower-case tests usually miss and the upper-case test matches. One
					// of the four branches always sets SelectedValue, so the final selection is
					// the row's ID_SCHEMATU.
					if (Data.DdlZawieraWartosc(ddlSchematUprawnien, akzmianaprawRow.ID_SCHEMATU))
					{
						ddlSchematUprawnien.SelectedValue = akzmianaprawRow.ID_SCHEMATU.ToString();
					}
					else if (Data.DdlZawieraWartosc(ddlSchematUprawnien, akzmianaprawRow.ID_SCHEMATU.ToString().ToUpper()))
					{
						ddlSchematUprawnien.SelectedValue = akzmianaprawRow.ID_SCHEMATU.ToString().ToUpper();
					}
					else if (Data.DdlZawieraWartosc(ddlSchematUprawnien, akzmianaprawRow.ID_SCHEMATU.ToString().ToLower()))
					{
						ddlSchematUprawnien.SelectedValue = akzmianaprawRow.ID_SCHEMATU.ToString().ToLower();
					}
					else //Schematu juz nie ma w list tylko sa we wniskach
					{
						// A scheme that is no longer active is added under the name stored in the
						// row. This way an older request still shows and keeps its scheme.
						ddlSchematUprawnien.Items.Add(new ListItem(akzmianaprawRow.NAZWA_SCHEMATU, akzmianaprawRow.ID_SCHEMATU.ToString()));
						ddlSchematUprawnien.SelectedValue = akzmianaprawRow.ID_SCHEMATU.ToString();
					}
				}
			}

			if (aError != "")
			{
				lblError.Text = Wspolne.FormatError(aError);
			}

			//na postbacku trzeba przywrócić skrypt dawania opisu schematu pod ddl			
			skrypt = @"<script language=JavaScript> function PokazOpisSchematu() {" + skrypt + "}</script>";
			Type cstype = this.GetType();
			// The key guard keeps a second call in the same request from registering the script
			// twice.
			if (!this.ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
			{
				this.ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", skrypt);
			}
		}

		/// <summary>
		/// Postback version of OdswiezSchematy. It rebuilds only the description script from the
		/// same query and leaves the dropdown items and selection alone.
		/// </summary>
		private void OdswiezSchematyPostback()
		{

			#region schematy uprawnień
			string aError = "";
			if (Session["ZMIANA_PRAW_ROW"] == null)
			{
				aError = "Brak parametru ZMIANA_PRAW_ROW zapis nie będzie możliwy.";
			}
			else
			{
				ZmianaPraw.ZmianaPrawRow akzmianaprawRow = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
				if (akzmianaprawRow.ID_STANOWISKA == Guid.Empty)
				{
					aError = "Brak stanowiska, zapis nie będzie możliwy.";
				}
				else
				{
					DataTable dtSchematy = new DataTable();
					cmdStanowiskaSchematyUprawnienList.Parameters["@P_ID_STANOWISKA"].Value = akzmianaprawRow.ID_STANOWISKA;
					cmdStanowiskaSchematyUprawnienList.Parameters["@P_AKTYWNE"].Value = "T";
					if (!Data.GetTable(cmdStanowiskaSchematyUprawnienList, dtSchematy, ref aError))
					{
						lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
						return;
					}
					string skrypt = "";
					skrypt += "if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";
					if (dtSchematy.Rows.Count > 0)
					{
						for (int i = 0; i < dtSchematy.Rows.Count; i++)
						{
							skrypt += " if(document.getElementById('ddlSchematUprawnien').value.toUpperCase() == '" + dtSchematy.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + HttpUtility.HtmlEncode(dtSchematy.Rows[i]["OPIS"].ToString()).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "<br />").Replace("\r", "") + "';} ";
						}
					}
					
					skrypt = @"<script language='JavaScript'> function PokazOpisSchematu() {" + skrypt + "}</script>";
					Type cstype = this.GetType();
					if (!this.ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
					{
						this.ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", skrypt);
					}
				}
			}
			if (aError != "")
			{
				lblError.Text = Wspolne.FormatError(aError);
			}
			#endregion
		}
		
		/// <summary>
		/// Schemat wybierz tylko podczas dodawania (wg historii stanowisk)
		/// </summary>
		private void UstawSchemat()
		{
			//jak doddajemy postawić domyślny schemat
			if (Session["ZMIANA_PRAW_ROW"] != null)
			{
				// Needs ID_KTH_ALT and DATA_ZMIANY on the session row, which only
				// PobierzStanowiskaIJednostkiPracownika sets. Without them no remembered scheme is
				// looked up.
				ZmianaPraw.ZmianaPrawRow akzmianaprawRow = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
				if (akzmianaprawRow.ID_KTH_ALT != Guid.Empty && akzmianaprawRow.DATA_ZMIANY > DateTime.MinValue)
				{
					// This command opens its own connection from the session string instead of the
					// shared conn. It returns the remembered scheme for the firm, person and date
					// through the output parameter.
					SqlCommand cmdSprawdzenieStanowiskaZDniem = new SqlCommand();
					cmdSprawdzenieStanowiskaZDniem.CommandText = "dbo.KONTRAHENCI_SCHEMAT_LIST";
					cmdSprawdzenieStanowiskaZDniem.CommandType = CommandType.StoredProcedure;
					cmdSprawdzenieStanowiskaZDniem.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());

					cmdSprawdzenieStanowiskaZDniem.Parameters.Add("@P_DATA", SqlDbType.DateTime);
					cmdSprawdzenieStanowiskaZDniem.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
					cmdSprawdzenieStanowiskaZDniem.Parameters.Add("@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier);
					cmdSprawdzenieStanowiskaZDniem.Parameters.Add("@P_ID_SCHEMATU", SqlDbType.UniqueIdentifier);

					cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_SCHEMATU"].Direction = ParameterDirection.Output;

					cmdSprawdzenieStanowiskaZDniem.Parameters["@P_DATA"].Value = akzmianaprawRow.DATA_ZMIANY;
					cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_FIRMY"].Value = HttpContext.Current.Session["ID_FIRMY"];
					cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_KTH_ALT"].Value = akzmianaprawRow.ID_KTH_ALT;
					
					string aError = "";
					if(!Data.WykonajCommand(cmdSprawdzenieStanowiskaZDniem,ref aError))
					{
						lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu zapamietanego schematu: " + aError);
						return;
					}
					
					// A null or DBNull output means nothing is remembered, and the selection made
					// by OdswiezSchematy stays.
					if(cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_SCHEMATU"].Value != null && 
						cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_SCHEMATU"].Value != System.DBNull.Value)
					{
						//wybierz schemat uprawnien o ile istniej na liscie mozliwych schematow
						if (Data.DdlZawieraWartosc(ddlSchematUprawnien, cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_SCHEMATU"].Value.ToString().ToUpper()))
						{
							// The id is uppercased to match the item values. A remembered scheme
							// that is not among the active ones is ignored.
							ddlSchematUprawnien.SelectedValue = cmdSprawdzenieStanowiskaZDniem.Parameters["@P_ID_SCHEMATU"].Value.ToString().ToUpper();
						}				
					}
				}			
			}
		}

		/// <summary>
		/// Loads the application table for the request and sets two flags on its rows. PRAWO_STARE
		/// marks rights currently valid in SYNORIX, and PRAWO_NOWE marks the position's defaults
		/// while the request has no DATA_WPROWADZENIA. It then binds dgAplikacje.
		/// </summary>
		private void OdswiezAplikacje()
		{
			string aError = "";
			// odczytaj dane z sesji
			if(Session["ZMIANA_PRAW_ROW"] == null)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Brak parametru ZMIANA_PRAW_ROW zapis nie będzie możliwy.");
				return;
			}
			ZmianaPraw.ZmianaPrawRow zmianaPrawRow = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
			if(zmianaPrawRow.ID_ZMIANY != System.Guid.Empty)
			{
				cmdAkZmianaPrawAplikacjeList.Parameters["@P_ID_ZMIANY"].Value = zmianaPrawRow.ID_ZMIANY;
			}
			else
			{
				cmdAkZmianaPrawAplikacjeList.Parameters["@P_ID_ZMIANY"].Value = System.DBNull.Value;
			}
			cmdAkZmianaPrawAplikacjeList.Parameters["@P_ID_FIRMY"].Value = new Guid(Session["ID_FIRMY"].ToString());
			// Clearing first makes a repeated fill replace the rows instead of adding to them.
			dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Clear();
			if(!Data.GetTable(cmdAkZmianaPrawAplikacjeList,dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST,ref aError))
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
				return;
			}

			//jak jest to przepisz aktualne prawa do aplikacji jako stare - jak zapisow pójdzie dobrze i zp zaakceptuje to przy aktualizacji zapiszmy do starych praw prawa z SYNORIX							
			if (zmianaPrawRow.DATA_AKCEPTACJI_ZP <= System.DateTime.MinValue && zmianaPrawRow.DATA_ODRZUCENIA_ZP <= System.DateTime.MinValue)
			{
				ListaPrawDoAplikacji listaPraw = new ListaPrawDoAplikacji();
				if (KOLKaP.Class.SYNORIXMetody.AplikacjaPracownikPobierz(ref listaPraw, zmianaPrawRow.ID_KTH_ALT.ToString(), ref aError))//pobierz stare prawa
				{
					for (int i = 0; i < listaPraw.Count; i++)
					{
						DateTime dtod = DateTime.MinValue; 
						DateTime dtdo = DateTime.MinValue;
						// Dates that are empty or cannot be parsed stay DateTime.MinValue. A bad
						// DataOd then counts as already started, and a bad DataDo as open-ended.
						if (listaPraw[i].DataOd != "")
						{
							try
							{
								dtod = StringToDateTime(listaPraw[i].DataOd);                                                                
							}
							catch
							{
							}
						}
						if (listaPraw[i].DataDo != "")
						{
							try
							{
								dtdo = StringToDateTime(listaPraw[i].DataDo);                                                                
							}
							catch
							{
							}
						}

						// A right counts as current when it starts no later than now and has no
						// end date or ends no earlier than now. For example, a right with both
						// dates empty is current.
						if (dtod <= System.DateTime.Now)
						{
							if ((dtdo != System.DateTime.MinValue && dtdo >= System.DateTime.Now) || dtdo == System.DateTime.MinValue)
							{
								for (int x = 0; x < dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows.Count; x++)
								{
									// Application ids are compared as exact strings, including
									// letter case.
									if (dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[x]["ID_APLIKACJI"].ToString() == listaPraw[i].IuAplikacji)
									{
										dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[x]["PRAWO_STARE"] = 1;
									}
								}
							}
						}                        
					}
				}
				else
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
					return;
				}
			}

			//jeszcze zapisz do zmiennej sesyjnej typu prawaAplikacji
			if (zmianaPrawRow.DATA_WPROWADZENIA <= System.DateTime.MinValue)
			{
				Guid idSchematu = System.Guid.Empty;
				ArrayList praw = new ArrayList();            
				string _error = "";
				ZmianaPraw.UstawAplikacje(zmianaPrawRow.ID_STANOWISKA, ref idSchematu, ref praw, ref _error);
				// A non-empty _error stops the method before binding, so the grid keeps whatever
				// it showed before.
				if (_error != "")
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania domyślnych aplikacji: " + _error);
					return;
				}            

				//jak wczytujesz z domyslnych to musimy w dataset'cie ustawic PRAWO = 1
				for (int i = 0; i < praw.Count; i++)
				{
					for (int x = 0; x < dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows.Count; x++)
					{
						if (dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[x]["ID_APLIKACJI"].ToString().ToUpper() == ((ZmianaPraw.AplikacjePrawaRow)praw[i]).ID_APLIKACJI.ToString().ToUpper())
						{
							dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[x]["PRAWO_NOWE"] = ((ZmianaPraw.AplikacjePrawaRow)praw[i]).PRAWO_NOWE;
						}
					}
				}				
			}
			dgAplikacje.DataBind();
		}

		/// <summary>
		/// Accepts only the invariant "yyyy-MM-dd HH:mm:ss" form. A date without a time, any other
		/// text or null gives DateTime.MinValue instead of throwing.
		/// </summary>
		private DateTime StringToDateTime(string tekst)
		{
			// Create a CultureInfo.
			CultureInfo provider = CultureInfo.InvariantCulture;

			DateTime dataczas = DateTime.MinValue;
			try
			{
				dataczas = DateTime.ParseExact(tekst,"yyyy-MM-dd HH:mm:ss", provider);
			}
			catch
			{
			}
			return dataczas;
		}

		/// <summary>
		/// MPZ counterpart of OdswiezAplikacje. Rows are matched on KOD_UZYJ, ignoring case. The
		/// checkbox handler also calls it, and the DataBind at the end then replaces any MPZ ticks
		/// not yet saved with the loaded values.
		/// </summary>
		private void OdswiezJednostki(bool kolkap)
		{
			string aError = "";
			if(Session["ZMIANA_PRAW_ROW"] == null)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Brak parametru ZMIANA_PRAW_ROW zapis nie będzie możliwy.");
				return;
			}
			ZmianaPraw.ZmianaPrawRow zmianaPrawRow = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
			if(zmianaPrawRow.ID_ZMIANY != System.Guid.Empty)
			{
				cmdAkZmianaPrawMpzList.Parameters["@P_ID_ZMIANY"].Value = zmianaPrawRow.ID_ZMIANY;
			}
			else
			{
				cmdAkZmianaPrawMpzList.Parameters["@P_ID_ZMIANY"].Value = System.DBNull.Value;
			}
			cmdAkZmianaPrawMpzList.Parameters["@P_ID_FIRMY"].Value = new Guid(Session["ID_FIRMY"].ToString());
			cmdAkZmianaPrawMpzList.Parameters["@P_AKTYWNE"].Value = System.DBNull.Value;
			// When kolkap is true, @P_MPZ is sent as DBNull, and otherwise as "T". The same flag
			// comes from Page_Load's lookup or from the checkbox state.
			if(kolkap)
			{
				cmdAkZmianaPrawMpzList.Parameters["@P_MPZ"].Value = System.DBNull.Value;
			}
			else
			{
				cmdAkZmianaPrawMpzList.Parameters["@P_MPZ"].Value = "T";
			}
			// The active function of the row filters both this list and the defaults taken by
			// UstawJednostki below.
			cmdAkZmianaPrawMpzList.Parameters["@P_FUNKCJA"].Value = ZmianaPraw.ZwrocAktywnaFunkcje(zmianaPrawRow);
			dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Clear();
			if(!Data.GetTable(cmdAkZmianaPrawMpzList,dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST,ref aError))
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
				return;
			}
			
			//jak jest to przepisz aktualne prawa do aplikacji jako stare - jak zapisow pójdzie dobrze i zp zaakceptuje to przy aktualizacji zapiszmy do starych praw prawa z SYNORIX							
			if(zmianaPrawRow.DATA_AKCEPTACJI_ZP <= System.DateTime.MinValue && zmianaPrawRow.DATA_ODRZUCENIA_ZP <= System.DateTime.MinValue)
			{
				ListaPrawMpz listaPraw = new ListaPrawMpz();
				if(KOLKaP.Class.SYNORIXMetody.MpzPrawaPobierz(ref listaPraw,zmianaPrawRow.ID_KTH_ALT.ToString(),ref aError))					//pobierz stare prawa
				{
					for(int i=0;i<listaPraw.Count;i++)
					{
						DateTime dtod = DateTime.MinValue; 
						DateTime dtdo = DateTime.MinValue;
						if(listaPraw[i].DataOd != "")
						{
							try
							{
								dtod = StringToDateTime(listaPraw[i].DataOd);                                                                
							}
							catch
							{
							}
						}
						if(listaPraw[i].DataDo != "")
						{
							try
							{
								dtdo = StringToDateTime(listaPraw[i].DataDo);                                                                
							}
							catch
							{
							}
						}
						
						if(dtod <= System.DateTime.Now)
						{
							if((dtdo != System.DateTime.MinValue && dtdo >= System.DateTime.Now) || dtdo == System.DateTime.MinValue)
							{
								for(int x=0;x<dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows.Count;x++)
								{
									// Both sides are uppercased, so codes match regardless of
									// case.
									if(dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[x]["KOD_UZYJ"].ToString().ToUpper() == listaPraw[i].Mpz.ToUpper())
									{
										dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[x]["PRAWO_STARE"] = 1;
									}									
								}
							}
						}						
					}
				}
				else
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
					return;
				}				
			}
			
			//jeszcze zapisz do zmiennej sesyjnej typu prawaAplikacji
			if (zmianaPrawRow.DATA_WPROWADZENIA <= System.DateTime.MinValue)
			{
				Guid idSchematu = System.Guid.Empty;
				ArrayList praw = new ArrayList();            
				string _error = "";
				// Defaults come from the row's ID_MPZ and its active function. They set PRAWO_NOWE
				// on the rows whose code matches.
				ZmianaPraw.UstawJednostki(zmianaPrawRow.ID_MPZ, ref idSchematu, ref praw, ZmianaPraw.ZwrocAktywnaFunkcje(zmianaPrawRow), ref _error);
				if (_error != "")
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania domyślnych jednostek: " + _error);
					return;
				}            

				//jak wczytujesz z domyslnych to musimy w dataset'cie ustawic PRAWO = 1
				for (int i = 0; i < praw.Count; i++)
				{
					for (int x = 0; x < dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows.Count; x++)
					{
						if (dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[x]["KOD_UZYJ"].ToString().ToUpper() == ((ZmianaPraw.JednostkiPrawaRow)praw[i]).KOD_MPZ.ToString().ToUpper())
						{
							dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[x]["PRAWO_NOWE"] = ((ZmianaPraw.JednostkiPrawaRow)praw[i]).PRAWO_NOWE;
						}
					}
				}                
			}
			dgJednostki.DataBind();
		}

		/// <summary>
		/// Restores the text boxes and the ViewState ids from the session row for the actions other
		/// than DODAJ. ZapiszDoSesji needs those ids on the next postback.
		/// </summary>
		private void PrzepiszZSesji()
		{
			tbFirma.Text = Session["NAZWA_FIRMY"].ToString();			
			if(Session["ZMIANA_PRAW_ROW"] != null)
			{
				ZmianaPraw.ZmianaPrawRow akzmianaprawRow = new ZmianaPraw.ZmianaPrawRow();
				akzmianaprawRow = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
				ViewState["ID_ZMIANY"] = akzmianaprawRow.ID_ZMIANY;
				ViewState["ID_UMOWY"] = akzmianaprawRow.ID_UMOWY;
				tbJednostka.Text = akzmianaprawRow.JEDNOSTKA;
				tbStanowisko.Text = akzmianaprawRow.STANOWISKO;
				tbImie.Text = akzmianaprawRow.IMIE;
				tbNazwisko.Text = akzmianaprawRow.NAZWISKO;
				// An unset date leaves the box empty, which PoprawneDane reports as a missing
				// change date.
				if(akzmianaprawRow.DATA_ZMIANY != System.DateTime.MinValue)
				{
					tbDataZmiany.Text = akzmianaprawRow.DATA_ZMIANY.ToString("yyyy-MM-dd");
				}
				lblStatus.Text = akzmianaprawRow.STATUS;
				//ddlSchematUprawnien musi zawierać wartość akzmianaprawRow.ID_SCHEMATU
				ddlSchematUprawnien.SelectedValue = akzmianaprawRow.ID_SCHEMATU.ToString();
			}

			// The SortedList keys are the application ids collected by ZapiszDoSesji. Each
			// matching row is ticked as new.
			if(Session["ZMIANA_PRAW_APLIKACJE"] != null)
			{
				for(int i=0;i<((System.Collections.SortedList) Session["ZMIANA_PRAW_APLIKACJE"]).Count;i++)
				{
					for(int x=0;x<dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows.Count;x++)
					{
						if(dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[x]["ID_APLIKACJI"].ToString() == ((System.Collections.SortedList) Session["ZMIANA_PRAW_APLIKACJE"]).GetKey(i).ToString())
						{
							dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST.Rows[x]["PRAWO_NOWE"] = 1;
						}
					}
				}
				dgAplikacje.DataBind();
			}
			
			// Here the keys are MPZ codes from cell 4 of dgJednostki, compared as exact strings.
			if(Session["ZMIANA_PRAW_JEDNOSTKI"] != null)
			{
				for(int i=0;i<((System.Collections.SortedList) Session["ZMIANA_PRAW_JEDNOSTKI"]).Count;i++)
				{
					for(int x=0;x<dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows.Count;x++)
					{
						if(dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[x]["KOD_UZYJ"].ToString() == ((System.Collections.SortedList) Session["ZMIANA_PRAW_JEDNOSTKI"]).GetKey(i).ToString())
						{
							dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST.Rows[x]["PRAWO_NOWE"] = 1;
						}
					}
				}
				dgJednostki.DataBind();
			}
		}
		
		/// <summary>
		/// Copies the form into the session row so that Zapisz and the status methods read the
		/// user's values. The selected application ids and MPZ codes also go into SortedLists in
		/// the session.
		/// </summary>
		private void ZapiszDoSesji()
		{
			// odczytaj dane ze strony
			ZmianaPraw.ZmianaPrawRow zmianaPrawRow=new ZmianaPraw.ZmianaPrawRow();
			if(Session["ZMIANA_PRAW_ROW"] != null)
			{
				zmianaPrawRow = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"] ;
			}
			// Requires the ids put into ViewState on first load. Without them, ToString on null
			// throws.
			zmianaPrawRow.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
			zmianaPrawRow.ID_ZMIANY = new Guid(ViewState["ID_ZMIANY"].ToString());
			zmianaPrawRow.STANOWISKO = tbStanowisko.Text;
			zmianaPrawRow.JEDNOSTKA = tbJednostka.Text;
			// Choosing the placeholder stores the empty Guid, which Zapisz sends as DBNull.
			if(ddlSchematUprawnien.SelectedValue != null && ddlSchematUprawnien.SelectedValue != "")
			{
				zmianaPrawRow.ID_SCHEMATU = new Guid(ddlSchematUprawnien.SelectedValue);
			}
			if(tbDataZmiany.Text != "")
			{
				try
				{
					// Convert.ToDateTime uses the current culture. If parsing fails, the previous
					// date is kept, but PoprawneDane has already rejected such text before this
					// call.
					zmianaPrawRow.DATA_ZMIANY = Convert.ToDateTime(tbDataZmiany.Text);
				}
				catch
				{
				}
			}

			// przepisz prawa do aplikacji
			SortedList praw=new SortedList();
			// Header and footer items are skipped by the item-type test. In each data row, cell 1
			// holds the new-right checkbox at Controls[1] and cell 2 holds the application id.
			for(int i=0;i<dgAplikacje.Items.Count;i++)
			{
				if(dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem || dgAplikacje.Items[i].ItemType == ListItemType.Item || dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem)
				{
					if(dgAplikacje.Items[i].Cells[1] != null)
					{
						if(dgAplikacje.Items[i].Cells[1].Controls[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] is CheckBox && ((CheckBox)dgAplikacje.Items[i].Cells[1].Controls[1]).Checked && ((CheckBox)dgAplikacje.Items[i].Cells[1].Controls[1]).Checked && dgAplikacje.Items[i].Cells[1] != null)
						{
							// SortedList.Add throws on a duplicate key, so every application id
							// must appear on only one row.
							praw.Add(dgAplikacje.Items[i].Cells[2].Text,"");
						}
					}
				}
			}
			// When nothing is ticked, the list stored earlier in the session is kept rather than
			// cleared.
			if(praw.Count > 0)
			{
				if(Session["ZMIANA_PRAW_APLIKACJE"]!= null)
				{
					Session.Remove("ZMIANA_PRAW_APLIKACJE");
				}
				Session.Add("ZMIANA_PRAW_APLIKACJE",praw);
			}

			// przepisz prawa do MPZ
			SortedList mpzPrwa = new SortedList();
			for(int j=0;j<dgJednostki.Items.Count;j++)
			{
				// MPZ codes can repeat across rows, so each one is checked with Contains before
				// Add, which would throw on a duplicate.
				if(!mpzPrwa.Contains(dgJednostki.Items[j].Cells[4].Text))
				{
					if(dgJednostki.Items[j].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[j].ItemType == ListItemType.Item || dgJednostki.Items[j].ItemType == ListItemType.SelectedItem)
					{
						if(dgJednostki.Items[j].Cells[1] != null)
						{
							if(dgJednostki.Items[j].Cells[1].Controls[1] != null && dgJednostki.Items[j].Cells[1].Controls[1] is CheckBox && ((CheckBox)dgJednostki.Items[j].Cells[1].Controls[1]).Checked && ((CheckBox)dgJednostki.Items[j].Cells[1].Controls[1]).Checked && dgJednostki.Items[j].Cells[1] != null)
							{
								mpzPrwa.Add(dgJednostki.Items[j].Cells[4].Text,"");
							}
						}
					}
				}
			}
			if(mpzPrwa.Count > 0)
			{
				if(Session["ZMIANA_PRAW_JEDNOSTKI"]!= null)
				{
					Session.Remove("ZMIANA_PRAW_JEDNOSTKI");
				}
				Session.Add("ZMIANA_PRAW_JEDNOSTKI",mpzPrwa);
			}
		}

		/// <summary>
		/// Returns false and shows the messages, joined with commas, when the change date is
		/// missing or cannot be parsed, or when a scheme is required but not chosen.
		/// </summary>
		private bool PoprawneDane(string akcja)
		{			
			bool poprawne = true;
			string aError = "";
			// odczytaj dane z sesji
			if(Session["ZMIANA_PRAW_ROW"] == null)
			{
				aError = "Brak parametru ZMIANA_PRAW_ROW zapis nie będzie możliwy";
				poprawne = false;
			}
			else
			{
				ZmianaPraw.ZmianaPrawRow zmianaPraw = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
				if(tbDataZmiany.Text != "")
				{				
					try
					{
						Convert.ToDateTime(tbDataZmiany.Text);
					}
					catch
					{
						if(aError != "")
						{
							aError += ",";
						}
						aError += " Zły format daty zmiany";
						poprawne = false;
					}
				}
				else
				{
					if(aError != "")
					{
						aError += ",";
					}
					aError += " Brak daty zmiany";
					poprawne = false;
				}

				//sprawdź czy jest wybrany schemat, jak potrzeba, spr czy istnieja inne schematy uprawnien
				if (zmianaPraw.ID_STANOWISKA != Guid.Empty)
				{
					// The active-scheme query runs again here on the shared conn, independently of
					// the items in the dropdown.
					SqlCommand cmd = new SqlCommand
					{
						CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST",
						CommandType = CommandType.StoredProcedure,
						Connection = conn,
						Parameters =
											{ { "@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier },
												{ "@P_AKTYWNE", SqlDbType.Char, 1 }
											}
					};
					cmd.Parameters["@P_AKTYWNE"].Value = "T";
					cmd.Parameters["@P_ID_STANOWISKA"].Value = zmianaPraw.ID_STANOWISKA;

					string error = "";
					DsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable dtSchematy = new DsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable();
					if (!Data.GetTable(cmd, dtSchematy, ref error))
					{
						if (aError != "")
						{
							aError += ",";
						}
						aError = aError + "Błąd podczas odczytu schematów uprawnień: " + error;
						poprawne = false;
					}

					//jak dla stanowiska są schematy uprawnień, a żaden nie jest wybrany, to wyswietl błąd
					if (dtSchematy.Rows.Count > 0)
					{
						// Either an empty value or the placeholder's empty Guid counts as no
						// choice.
						if (ddlSchematUprawnien.SelectedValue == null || ddlSchematUprawnien.SelectedValue == Guid.Empty.ToString() || ddlSchematUprawnien.SelectedValue == "")
						{
							if (aError != "")
							{
								aError += ",";
							}
							aError += " Nie wybrano schematu uprawnień.";
							poprawne = false;
						}
					}
				}
			}
			if(aError != "")
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
			}
			return(poprawne);
		}
		
		/// <summary>
		/// The header row is written first, then the new application and cost-centre sets, then the
		/// old sets on a ZP decision only, and finally the SYNORIX writes on acceptance only. Each step
		/// returns false on the first error, and the steps already run are not undone here.
		/// </summary>
		private bool Zapisz(string etap)
		{
			// Runs only with both the action and the row in the session. The handlers clear them
			// after a successful DODAJ or USUN, so a second post from the same page fails here.
			if(Session["ZMIANA_PRAW_AKCJA"] != null && Session["ZMIANA_PRAW_ROW"] != null)
			{
				string aError = "";
				// odczytaj dane do obiektu
				ZmianaPraw.ZmianaPrawRow zmianaPraw = (ZmianaPraw.ZmianaPrawRow) Session["ZMIANA_PRAW_ROW"];
				
				// DODAJ maps to INSERT, EDYTUJ to UPDATE and USUN to DELETE on the header
				// procedure.
				if(Session["ZMIANA_PRAW_AKCJA"].ToString() == "DODAJ")
				{
					cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
				}
				else if(Session["ZMIANA_PRAW_AKCJA"].ToString() == "EDYTUJ")
				{
					cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
				}
				else if(Session["ZMIANA_PRAW_AKCJA"].ToString() == "USUN")
				{
					cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
				}
				try
				{
					cmdZmianaPrawBatch.Parameters["@P_ID_ZMIANY"].Value = zmianaPraw.ID_ZMIANY;
					cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = zmianaPraw.ID_UMOWY;					
					// An empty id or a MinValue date is sent as DBNull so the procedure receives
					// NULL instead of a placeholder value.
					if(zmianaPraw.ID_SCHEMATU != Guid.Empty)
					{
						cmdZmianaPrawBatch.Parameters["@P_ID_SCHEMATU"].Value = zmianaPraw.ID_SCHEMATU;
					}
					else
					{
						cmdZmianaPrawBatch.Parameters["@P_ID_SCHEMATU"].Value = System.DBNull.Value;
					}
					if(zmianaPraw.ID_UMOWY != Guid.Empty)
					{
						cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = zmianaPraw.ID_UMOWY;
					}
					else
					{
						cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = System.DBNull.Value;
					}
					if(zmianaPraw.DATA_ZMIANY!= System.DateTime.MinValue)
					{
						cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = zmianaPraw.DATA_ZMIANY;
					}
					else
					{
						cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
					}
				}
				catch(Exception error)
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + error.Message);
					return(false);
				}				
				if(!Data.WykonajCommand(cmdZmianaPrawBatch,ref aError))
				{
					lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
					return(false);
				}

				// A delete stops after the header call. The application, cost-centre and SYNORIX steps
				// below run only for insert or update.
				if(Session["ZMIANA_PRAW_AKCJA"].ToString() != "USUN")
				{
					//jak akcja nie jest usunięciem (dodawanie lub edycja), to również należy usunąc stare prawa i zapisac nowe

					DataTable praw = new DataTable();
					// Scheme groups are loaded before anything is written. The praw table is read
					// later, in the SYNORIX group step, and stays empty when no scheme is chosen.
					if(ddlSchematUprawnien.SelectedValue != null && ddlSchematUprawnien.SelectedValue != "" && ddlSchematUprawnien.SelectedValue != Guid.Empty.ToString())
					{
						cmdSSchematowUprawnienGrupyList.Parameters["@P_ID_SCHEMATU"].Value = new Guid(ddlSchematUprawnien.SelectedValue.ToString());
						if(!Data.GetTable(cmdSSchematowUprawnienGrupyList,praw,ref aError))
						{
							lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
							return (false);
						}                                
					}
        
					//Operacje na tabelki pomocniczej AK_ZMIANA_PRAW_APLIKACJE
					//zapisz XML jeżeli nie usuwasz wniosku
						object prawaDoAplikacjiXml;
						object starePrawaDoAplikacjiXML;

						prawaDoAplikacjiXml = System.DBNull.Value;
						starePrawaDoAplikacjiXML = System.DBNull.Value;

						// Builds both XML sets from the grid in one pass. The new set is sent now,
						// and the old set only at a ZP decision below.
						ZwrocXml(ref prawaDoAplikacjiXml,ref starePrawaDoAplikacjiXML);

						cmdAkZmianaPrawAplikacjeBatch.Parameters["@P_ID_ZMIANY"].Value = zmianaPraw.ID_ZMIANY;
						cmdAkZmianaPrawAplikacjeBatch.Parameters["@P_APLIKACJE_XML"].Value = prawaDoAplikacjiXml;
						if(!Data.WykonajCommand(cmdAkZmianaPrawAplikacjeBatch, ref aError))
						{
							lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
                            return (false);
						}


						object prawaDoJednostekXml;
						object starePrawaDoJednostekXML;

						prawaDoJednostekXml = System.DBNull.Value;
						starePrawaDoJednostekXML = System.DBNull.Value;

						ZwrocJednostkiXml(ref prawaDoJednostekXml, ref starePrawaDoJednostekXML);

						cmdAkZmianaPrawMpzBatch.Parameters["@P_ID_ZMIANY"].Value = zmianaPraw.ID_ZMIANY;
						cmdAkZmianaPrawMpzBatch.Parameters["@P_MPZ_XML"].Value = prawaDoJednostekXml;
						if (!Data.WykonajCommand(cmdAkZmianaPrawMpzBatch, ref aError))
						{
							lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
							return (false);
						}
                    
						//zapisz, stare prawa jeżeli jest akceptowanie ZP
						if (etap == "AKC_ZP" || etap == "ODR_ZP")
						{
							cmdAkZmianaPrawAplikacjeStareBatch.Parameters["@P_ID_ZMIANY"].Value = zmianaPraw.ID_ZMIANY;
							cmdAkZmianaPrawAplikacjeStareBatch.Parameters["@P_APLIKACJE_XML"].Value = starePrawaDoAplikacjiXML;
							if(!Data.WykonajCommand(cmdAkZmianaPrawAplikacjeStareBatch, ref aError))
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
                                return (false);
							}

							cmdAkZmianaPrawMpzStareBatch.Parameters["@P_ID_ZMIANY"].Value = zmianaPraw.ID_ZMIANY;
							cmdAkZmianaPrawMpzStareBatch.Parameters["@P_MPZ_XML"].Value = starePrawaDoJednostekXML;
							if (!Data.WykonajCommand(cmdAkZmianaPrawMpzStareBatch, ref aError))
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
								return (false);
							}
							
					}
					

					//tylko przy zatwierdzaniu ZP zapisać prawa do aplikacji i uprawnień w bazie SYNORIX		
					if(etap == "AKC_ZP")
					{

						#region zapisz prawa aplikacji do SYNORIX
    						

						#region odczyt praw logowania
						// The current SYNORIX application rights are read first, so that the merge
						// can account for rights the employee already has.
						ListaPrawDoAplikacji pobraneAplikacje = new ListaPrawDoAplikacji();
						// If reading from SYNORIX fails, the error is shown and false is
						// returned.
						if(SYNORIXMetody.AplikacjaPracownikPobierz(ref pobraneAplikacje, zmianaPraw.ID_KTH_ALT.ToString(), ref aError))
						{
                            //przepisz wybrane aplikacje
                            ArrayList wybraneAplikacje = new ArrayList();
                            // Ticked application ids are uppercased and deduplicated before the
                            // merge.
                            for (int i=0;i<dgAplikacje.Items.Count;i++)
                            {
								if(dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem || dgAplikacje.Items[i].ItemType == ListItemType.Item || dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem)
								{
									if(dgAplikacje.Items[i].Cells[1] != null)
									{
										if(dgAplikacje.Items[i].Cells[1].Controls[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] is CheckBox && ((CheckBox)dgAplikacje.Items[i].Cells[1].Controls[1]).Checked)                                        
											if(dgAplikacje.Items[i].Cells[1] != null && !wybraneAplikacje.Contains(dgAplikacje.Items[i].Cells[2].Text.ToUpper()))
											{
												wybraneAplikacje.Add(dgAplikacje.Items[i].Cells[2].Text.ToUpper());
											}
									}
								}
                            }

							//scal aplikacje
                            ListaPrawDoAplikacji pobraneAplikacjePoScaleniu = ZmianaPraw.ScalPrawaDoAplikacji(wybraneAplikacje, pobraneAplikacje, zmianaPraw.DATA_ZMIANY, ref aError);
                            if (aError != "")
                            {
                                lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
                                return (false);
                            }

							//zapisz logowania                            
                            if(!SYNORIXMetody.AplikacjaPracownikDodaj(pobraneAplikacjePoScaleniu, zmianaPraw.ID_KTH_ALT.ToString(), ref aError))
                            {
                                lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
                                return (false);
                            }
						}
						else
						{
							lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
							return (false);
						}
						#endregion

						#region odczyt i zapis praw mpz						
						ListaPrawMpz listaPraw = new ListaPrawMpz();
						if(SYNORIXMetody.MpzPrawaPobierz(ref listaPraw,zmianaPraw.ID_KTH_ALT.ToString(), ref aError))
						{
							//przepisz nowe prawa do mpz
							ArrayList prawaJednostki = new ArrayList();
							
							// MPZ codes are collected the same way as the applications. In
							// addition, blank cells are dropped as described below.
							for(int i=0;i<dgJednostki.Items.Count;i++)
							{
								if(dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
								{
									if(dgJednostki.Items[i].Cells[1] != null)
									{
										if(dgJednostki.Items[i].Cells[1].Controls[1] != null && dgJednostki.Items[i].Cells[1].Controls[1] is CheckBox && ((CheckBox)dgJednostki.Items[i].Cells[1].Controls[1]).Checked)
										{
											if(dgJednostki.Items[i].Cells[1] != null)
											{
												// The DataGrid renders an empty cell as the text
												// "&nbsp;", and HTML encoding can leave parts of it
												// behind. All forms are stripped so that a blank
												// code is skipped instead of being sent to SYNORIX as a
												// cost-centre code.
												string cellsText = dgJednostki.Items[i].Cells[4].Text.Replace("&nbsp;", "").Replace("nbsp;", "").Replace("nbsp", "");
												if (cellsText.Trim() != "" && !prawaJednostki.Contains(cellsText.ToUpper()))
												{
													prawaJednostki.Add(cellsText.ToUpper());
												}
											}
										}
									}
								}
							}
							//scal prawa
							ListaPrawMpz pobraneJednostkiPoScaleniu = ZmianaPraw.ScalPrawaDoMpz(prawaJednostki, listaPraw, zmianaPraw.DATA_ZMIANY, ref aError);
							if (aError != "")
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);                                
								return (false);
							}

							if (!SYNORIXMetody.MpzPrawaDodaj(pobraneJednostkiPoScaleniu, zmianaPraw.ID_KTH_ALT.ToString(), ref aError))
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
								return (false);
							}
						}
						else
						{
							lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
							return (false);
						}
						#endregion

						#endregion
		
						#region zapis/usuniecie grup uprawnien w SYNORIX
						// Groups are merged only when the row has a scheme. The praw table was
						// filled earlier from the dropdown's scheme, not from the row.
						if(zmianaPraw.ID_SCHEMATU != Guid.Empty)
						{
							ListaGrupUprawnienPracownika listaGrupUprawnienPracownika = new ListaGrupUprawnienPracownika();     
							ArrayList grupyUprawnienPracownikaDlaScalenia = new ArrayList(); //lista stringow powinna wystarczac, to i tak tylko wielkie litery w id
                           
							try
							{
								if(!SYNORIXMetody.GrupyUprawnienPracownikPobierz(ref listaGrupUprawnienPracownika, zmianaPraw.ID_KTH_ALT.ToString(), ref aError)) //czyta grupy z SYNORIX
								{
									lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu grup uprawnień pracownika z SYNORIX: " + aError);
									return (false);
								}
							}
							catch(Exception error)
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu grup z SYNORIX: " + error.ToString());
								return (false);
							}
	
							try
							{
								// Group ids are uppercased and deduplicated. Rows without a group
								// id are skipped.
								for(int i=0;i<praw.Rows.Count;i++)
								{
									if(praw.Rows[i]["ID_GRUPY_UPRAWNIEN"] != System.DBNull.Value && !grupyUprawnienPracownikaDlaScalenia.Contains(praw.Rows[i]["ID_GRUPY_UPRAWNIEN"].ToString().ToUpper()))
									{
										grupyUprawnienPracownikaDlaScalenia.Add(praw.Rows[i]["ID_GRUPY_UPRAWNIEN"].ToString().ToUpper());										
									}
								}
							}
							catch(Exception error)
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas przepisywania grup do listy: " + error.ToString());
								return (false);
							}

							// Merges the scheme's groups with the groups read from SYNORIX, using
							// DATA_ZMIANY, and treats any aError text as failure.
							ListaGrupUprawnienPracownika listaGrupUprawnienPracownikaPoScaleniu = ZmianaPraw.ScalPrawaDoGrup(grupyUprawnienPracownikaDlaScalenia, listaGrupUprawnienPracownika, zmianaPraw.DATA_ZMIANY, ref aError);
							if (aError != "")
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);                                
								return (false);
							}

							try
							{
								if (!SYNORIXMetody.GrupyUprawnienPracownikDodaj(listaGrupUprawnienPracownikaPoScaleniu, zmianaPraw.ID_KTH_ALT.ToString(), ref aError)) //zapisuje grupy do SYNORIX
								{
									lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas zapisu grup uprawnień pracownika do SYNORIX: " + aError);
									return (false);
								}
							}
							catch(Exception error)
							{
								lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas zapisu praw (grup) do SYNORIX: " + error.ToString());
								return (false);
							}

							if (zmianaPraw.ID_SCHEMATU != Guid.Empty)
							{
                                // zapisz/zamknij schemat uprawnień do tabelki KONTRAHENCI_SCHEMATY
                                SqlCommand cmdKontrahenciSchematyBatch = new SqlCommand
                                {
                                    CommandText = "dbo.KONTRAHENCI_SCHEMATY_BATCH",
                                    CommandType = CommandType.StoredProcedure,
                                    Connection = conn,
                                    Parameters =
										{   { "@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier },
                                            { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                                            { "@P_ID_SCHEMATU", SqlDbType.UniqueIdentifier },
                                            { "@P_DATA_OD", SqlDbType.DateTime },
                                            { "@P_OPERACJA", SqlDbType.Char, 6 }
                                        }
                                };
                                // Records the chosen scheme for the person and firm from the
                                // change date, with the time of day removed.
                                cmdKontrahenciSchematyBatch.Parameters["@P_ID_KTH_ALT"].Value = zmianaPraw.ID_KTH_ALT;
                                cmdKontrahenciSchematyBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                                cmdKontrahenciSchematyBatch.Parameters["@P_ID_SCHEMATU"].Value = zmianaPraw.ID_SCHEMATU;
                                cmdKontrahenciSchematyBatch.Parameters["@P_DATA_OD"].Value = zmianaPraw.DATA_ZMIANY.Date;

                                cmdKontrahenciSchematyBatch.Parameters["@P_OPERACJA"].Value = "INSERT";

                                string errorKontrSchemat = "";
                                Data.WykonajCommand(cmdKontrahenciSchematyBatch, ref errorKontrSchemat);
                            }
						}
						#endregion						
					}					
				}
				return(true);
			}
			else
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Brak parametru AKCJA ");
				return(false);
			}						
		}

		/// <summary>
		/// Builds two XML documents from dgAplikacje. The first holds the application ids ticked in
		/// cell 1, the new rights, and the second those ticked in cell 0, the old rights. Each is a
		/// DataSet "DS" with table "APLIKACJE". One ticked row gives
		/// "&lt;DS&gt;&lt;APLIKACJE&gt;&lt;ID_APLIKACJI&gt;id&lt;/ID_APLIKACJI&gt;&lt;/APLIKACJE&gt;&lt;/DS&gt;".
		/// </summary>
		void ZwrocXml(ref Object prawaDoAplikacjiXml, ref Object starePrawaDoAplikacjiXML)
		{            
			DataSet ds = new DataSet("DS");
			DataTable dt = new DataTable("APLIKACJE");
			DataColumn dc = new DataColumn("ID_APLIKACJI", typeof(Guid));            
			dt.Columns.Add(dc);
			ds.Tables.Add(dt);
            ds.Tables["APLIKACJE"].Rows.Clear();
			//przepisz nowe prawa do aplikacji
			for(int i=0;i<dgAplikacje.Items.Count;i++)
			{
				if(dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem || dgAplikacje.Items[i].ItemType == ListItemType.Item || dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem)
				{
					if(dgAplikacje.Items[i].Cells[1] != null)
					{
						if(dgAplikacje.Items[i].Cells[1].Controls[1] != null && dgAplikacje.Items[i].Cells[1].Controls[1] is CheckBox && ((CheckBox)dgAplikacje.Items[i].Cells[1].Controls[1]).Checked)
						{
							if(dgAplikacje.Items[i].Cells[1] != null)
							{
								DataRow dr = ds.Tables["APLIKACJE"].NewRow();
								// Cell 2 must hold a Guid. Any other text makes the constructor
								// throw out of this method.
								dr["ID_APLIKACJI"] = new Guid(dgAplikacje.Items[i].Cells[2].Text);
								ds.Tables["APLIKACJE"].Rows.Add(dr);
							}
						}
					}
				}
			}

			//przepisz stare prawa do aplikacji, potrzeba przy prawach jakie zostaly tylko we wniusku                        
			DataSet dss = new DataSet("DS");
			DataTable dtt = new DataTable("APLIKACJE");
			DataColumn dcc = new DataColumn("ID_APLIKACJI", typeof(Guid));            
			dtt.Columns.Add(dcc);
			dss.Tables.Add(dtt);
			dss.Tables["APLIKACJE"].Rows.Clear();

			// The old set reads the checkbox in cell 0 and the id from the same cell 2.
			for(int i=0;i<dgAplikacje.Items.Count;i++)
			{
				if(dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem || dgAplikacje.Items[i].ItemType == ListItemType.Item || dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem)
				{
					if(dgAplikacje.Items[i].Cells[0] != null)
					{
						if(dgAplikacje.Items[i].Cells[0].Controls[1] != null && dgAplikacje.Items[i].Cells[0].Controls[1] is CheckBox && ((CheckBox)dgAplikacje.Items[i].Cells[0].Controls[1]).Checked)
						{
							if(dgAplikacje.Items[i].Cells[0] != null)
							{
								DataRow dr = dss.Tables["APLIKACJE"].NewRow();
								dr["ID_APLIKACJI"] = new Guid(dgAplikacje.Items[i].Cells[2].Text);
								dss.Tables["APLIKACJE"].Rows.Add(dr);
							}
						}
					}
				}
			}
            

			prawaDoAplikacjiXml = System.DBNull.Value;
			starePrawaDoAplikacjiXML = System.DBNull.Value;

			// GetXml serialises every row of the table. A set with no ticked rows still gives a DS
			// document without rows, not DBNull.
			prawaDoAplikacjiXml = ds.GetXml();
			starePrawaDoAplikacjiXML = dss.GetXml();             
		}

		/// <summary>
		/// MPZ counterpart of ZwrocXml. New rows carry ID_MPZ from cell 2 and KOD_MPZ from cell 4.
		/// Old rows carry only the code.
		/// </summary>
		void ZwrocJednostkiXml(ref Object prawaDoJednostekXml, ref Object starePrawaDoJednostekXML)
		{
			DataSet ds = new DataSet("DS");
			DataTable dt = new DataTable("MPZ");
			DataColumn dcMPZ = new DataColumn("ID_MPZ", typeof(Guid));            
			DataColumn dcMPZKOD = new DataColumn("KOD_MPZ", typeof(string));            
			dt.Columns.Add(dcMPZ);
			dt.Columns.Add(dcMPZKOD);
			ds.Tables.Add(dt);
			ds.Tables["MPZ"].Rows.Clear();

			//przepisz nowe prawa do MPZ
			for(int i=0;i<dgJednostki.Items.Count;i++)
			{
				if(dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
				{
					if(dgJednostki.Items[i].Cells[1] != null)
					{
						if(dgJednostki.Items[i].Cells[1].Controls[1] != null && dgJednostki.Items[i].Cells[1].Controls[1] is CheckBox && ((CheckBox)dgJednostki.Items[i].Cells[1].Controls[1]).Checked)
						{
							if(dgJednostki.Items[i].Cells[1] != null)
							{
								DataRow dr = ds.Tables["MPZ"].NewRow();
								dr["ID_MPZ"] = new Guid(dgJednostki.Items[i].Cells[2].Text);
								// The new set is not deduplicated, so a code shown on two rows
								// appears twice, each time with its own ID_MPZ.
								dr["KOD_MPZ"] = dgJednostki.Items[i].Cells[4].Text;                                                                
								ds.Tables["MPZ"].Rows.Add(dr);
							}
						}
					}
				}
			}

			//przepisz stare prawa do MPZ, potrzeba przy prawach jakie zostaly tylko we wniusku                        
			DataSet dss = new DataSet("DS");
			DataTable dtt = new DataTable("MPZ");
			DataColumn dccMPZ = new DataColumn("KOD_MPZ", typeof(string));            
			dtt.Columns.Add(dccMPZ);
			dss.Tables.Add(dtt);
			dss.Tables["MPZ"].Rows.Clear();

			for(int i=0;i<dgJednostki.Items.Count;i++)
			{
				if(dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
				{
					if(dgJednostki.Items[i].Cells[0] != null)
					{
						if(dgJednostki.Items[i].Cells[0].Controls[1] != null && dgJednostki.Items[i].Cells[0].Controls[1] is CheckBox && ((CheckBox)dgJednostki.Items[i].Cells[0].Controls[1]).Checked)
						{
							if(dgJednostki.Items[i].Cells[0] != null)
							{
								//jak już nie ma takiej jednostki w DS w "MPZ" bo powtarzała się jako PAKRWYT i KJ
								if (dss.Tables["MPZ"].Select("KOD_MPZ = '" + dgJednostki.Items[i].Cells[4].Text.Replace("'", "''") + "'").Length == 0)
								{
									DataRow dr = dss.Tables["MPZ"].NewRow();
									dr["KOD_MPZ"] = dgJednostki.Items[i].Cells[4].Text;                            
									dss.Tables["MPZ"].Rows.Add(dr);
								}
							}
						}
					}
				}
			}

			prawaDoJednostekXml = System.DBNull.Value;
			starePrawaDoJednostekXML = System.DBNull.Value;

			prawaDoJednostekXml = ds.GetXml();
			starePrawaDoJednostekXML = dss.GetXml();            
		}

		/// <summary>
		/// Runs after Zapisz("") in the KJ handler, so the header already exists when its status
		/// changes. The header command is reused with the DO_KJ operation and the row's values.
		/// </summary>
		private bool DoKJ()
		{
			if(Session["ZMIANA_PRAW_ROW"] == null)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Brak wiersza przy wysyłaniu do KJ. ");
				return(false);
			}
			ZmianaPraw.ZmianaPrawRow r = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
			cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "DO_KJ";
			try
			{
				cmdZmianaPrawBatch.Parameters["@P_ID_ZMIANY"].Value = r.ID_ZMIANY;
				// Here ID_SCHEMATU is sent even when empty, unlike in Zapisz, which turns an empty
				// id into DBNull.
				cmdZmianaPrawBatch.Parameters["@P_ID_SCHEMATU"].Value = r.ID_SCHEMATU;
				cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = r.ID_UMOWY;
				if(r.DATA_ZMIANY != System.DateTime.MinValue)
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = r.DATA_ZMIANY;
				}
				else
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
				}				
			}
			catch(Exception error)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + error.Message);
				return(false);
			}
			string aError = "";
			if(!Data.WykonajCommand(cmdZmianaPrawBatch,ref aError))
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
				return(false);
			}
			return(true);
		}

		/// <summary>
		/// Same pattern as DoKJ, but with the DO_ZP operation. It is called from the button that
		/// sends the request to ZP.
		/// </summary>
		private bool AkceptacjaKJ()
		{
			if(Session["ZMIANA_PRAW_ROW"] == null)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Brak wiersza przy wysyłaniu do KJ. ");
				return(false);
			}
			ZmianaPraw.ZmianaPrawRow r = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
			cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "DO_ZP";
			try
			{
				cmdZmianaPrawBatch.Parameters["@P_ID_ZMIANY"].Value = r.ID_ZMIANY;
				cmdZmianaPrawBatch.Parameters["@P_ID_SCHEMATU"].Value = r.ID_SCHEMATU;
				cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = r.ID_UMOWY;
				if(r.DATA_ZMIANY != System.DateTime.MinValue)
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = r.DATA_ZMIANY;
				}
				else
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
				}				
			}
			catch(Exception error)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + error.Message);
				return(false);
			}
			string aError = "";
			if(!Data.WykonajCommand(cmdZmianaPrawBatch,ref aError))
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
				return(false);
			}
			return(true);
		}

		/// <summary>
		/// Has no session check of its own. A missing row throws inside the try and is reported as
		/// a parameter error.
		/// </summary>
		private bool AkceptacjaZP()
		{
			try
			{
				ZmianaPraw.ZmianaPrawRow z = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
				cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "AKC_ZP";
				cmdZmianaPrawBatch.Parameters["@P_ID_ZMIANY"].Value = z.ID_ZMIANY;
				cmdZmianaPrawBatch.Parameters["@P_ID_SCHEMATU"].Value = z.ID_SCHEMATU;
				cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = z.ID_UMOWY;
				if(z.DATA_ZMIANY != System.DateTime.MinValue)
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = z.DATA_ZMIANY;
				}
				else
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
				}	
			}
			catch(Exception error)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów (Zaakceprowano()): " + error.Message);
				return(false);
			}
			string aError = "";
			if(!Data.WykonajCommand(cmdZmianaPrawBatch,ref aError))
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
				return(false);
			}
			return(true);
		}

		/// <summary>
		/// Records the ZP rejection through the ODR_ZP operation. Zapisz("ODR_ZP") has stored the
		/// old sets just before.
		/// </summary>
		private bool Odrzucono()
		{
			try
			{
				ZmianaPraw.ZmianaPrawRow z = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];
				cmdZmianaPrawBatch.Parameters["@P_OPERACJA"].Value = "ODR_ZP";
				cmdZmianaPrawBatch.Parameters["@P_ID_ZMIANY"].Value = z.ID_ZMIANY;
				cmdZmianaPrawBatch.Parameters["@P_ID_SCHEMATU"].Value = z.ID_SCHEMATU;
				cmdZmianaPrawBatch.Parameters["@P_ID_UMOWY"].Value = z.ID_UMOWY;					
				if(z.DATA_ZMIANY != System.DateTime.MinValue)
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = z.DATA_ZMIANY;
				}
				else
				{
					cmdZmianaPrawBatch.Parameters["@P_DATA_ZMIANY"].Value = System.DBNull.Value;
				}					
			}
			catch(Exception error)
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów (Odrzucono()): " + error.Message);
				return(false);
			}
			string aError = "";
			if(!Data.WykonajCommand(cmdZmianaPrawBatch,ref aError))
			{
				lblError.Text = KOLKaP.Class.Wspolne.FormatError(aError);
				return(false);
			}
			return(true);
		}
		
		/// <summary>
		/// Read-only mode hides the save button, disables the date and the dropdown, and lets the
		/// shared helper switch both grids.
		/// </summary>
		private void UstawDoPrzegladaj()
		{
			btnZapisz.Visible = false;
			KOLKaP.Class.Wspolne.UstawGridDoPrzegladaj(dgAplikacje);
			KOLKaP.Class.Wspolne.UstawGridDoPrzegladaj(dgJednostki);
			tbDataZmiany.Enabled = false;
			ddlSchematUprawnien.Enabled = false;
		}

		/// <summary>
		/// Hides every action button first, then shows only those allowed by the row's send and
		/// acceptance dates and its KJ, PAK and ZP flags, which are compared case-insensitively
		/// with "T". For example, KJ "N", PAK "N", ZP "T" with nothing sent matches no branch and
		/// gives read-only mode.
		/// </summary>
		private void UstawPrzyciski()
		{
			btnZapisz.Visible = false;
			btnZapisz.Enabled = false;
			btnDoAkceptacjiKJ.Visible = false;
			btnDoAkceptacjiKJ.Enabled = false;
			btnDoAkceptacjiZP.Visible = false;
			btnDoAkceptacjiZP.Enabled = false;
			btnAkceptujZP.Visible = false;
			btnAkceptujZP.Enabled = false;
			btnOdrzucZP.Visible = false;
			btnOdrzucZP.Enabled = false;
			if (Session["ZMIANA_PRAW_ROW"] != null)
			{
				ZmianaPraw.ZmianaPrawRow zmianaPraw = (ZmianaPraw.ZmianaPrawRow)Session["ZMIANA_PRAW_ROW"];

				bool isKJ = zmianaPraw.KJ.ToString().ToUpper() == "T";
				bool isPAK = zmianaPraw.PAK.ToString().ToUpper() == "T";
				bool isZP = zmianaPraw.ZP.ToString().ToUpper() == "T";
				
				//Przyciski wprowadzającego
				//wprowadzono nie wyslano i posiada KJ (potrzebny mu KJ), pak mu potrzebny nie może wysłac boe wciaz nie wie czy jest kj
				if (zmianaPraw.DATA_WYSLANIA <= System.DateTime.MinValue && zmianaPraw.DATA_AKCEPTACJI_KJ <= System.DateTime.MinValue && (isKJ || isPAK))
				{
					//Chce wyslac dpo KJ
					btnDoAkceptacjiKJ.Visible = true;
					btnDoAkceptacjiKJ.Enabled = true;

					if (isKJ)
					{
						//pokaż jak chce mieć potem jeszcze przyciski ZP
						btnDoAkceptacjiZP.Visible = true; //zaproponowac zp przycisk do akceptacji ZP
						btnDoAkceptacjiZP.Enabled = true;
					}
					
					btnZapisz.Visible = true;
					btnZapisz.Enabled = true;
					return;
				}

				//1. wyslane a nie zaakcptowane id uymowy = id_umowy (NULL) (i posiada KJ)
				if ((zmianaPraw.DATA_WYSLANIA > System.DateTime.MinValue && zmianaPraw.DATA_AKCEPTACJI_KJ <= System.DateTime.MinValue) && isKJ)
				{
					//Można zatwierdzić do dzialu KJ
					btnDoAkceptacjiZP.Visible = true; //zaproponowac zp przycisk do akceptacji ZP
					btnDoAkceptacjiZP.Enabled = true;

					btnZapisz.Visible = true;
					btnZapisz.Enabled = true;
					return;
				}
				//2. wyslane a nie zaakcptowane id uymowy = id_umowy (KJ gdy jest tylko jednostka z grupy pak_kj) (nie posiada KJ)
				if((zmianaPraw.DATA_AKCEPTACJI_KJ > System.DateTime.MinValue && zmianaPraw.DATA_AKCEPTACJI_ZP <= System.DateTime.MinValue && zmianaPraw.DATA_ODRZUCENIA_ZP <= System.DateTime.MinValue) && isZP)
				{
					//Zatwierdź dla ZP
					btnAkceptujZP.Visible = true;
					btnAkceptujZP.Enabled = true;
					btnOdrzucZP.Visible = true;
					btnOdrzucZP.Enabled = true;
				}
				else
				{
					//przegladaj
					UstawDoPrzegladaj();
				}
			}
			else //przycisk tylko przegladaj
			{
				// Without a session row, only a new request stays editable.
				if(Session["ZMIANA_PRAW_AKCJA"]!=null)
				{
					if(Session["ZMIANA_PRAW_AKCJA"].ToString() != "DODAJ")
					{
						UstawDoPrzegladaj();
					}
				}
			}
		}		
		#endregion

		#region    Akcje
		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("AdmZmianaPrawLista.aspx", true);
		}

		/// <summary>
		/// A plain save passes an empty stage, so no old-rights snapshot and no SYNORIX write
		/// happen. Keeping the row after EDYTUJ lets the same request be opened again from the
		/// session.
		/// </summary>
		protected void btnZapisz_Click(object sender, System.EventArgs e)
		{			
			if(PoprawneDane(""))
			{				
				ZapiszDoSesji();
				if(Zapisz(""))
				{
					if(Session["ZMIANA_PRAW_AKCJA"].ToString() == "DODAJ" || Session["ZMIANA_PRAW_AKCJA"].ToString() == "USUN")
					{
						Session["ZMIANA_PRAW_AKCJA"] = null;
						Session["ZMIANA_PRAW_ROW"] = null;										
					}					
					Response.Redirect("AdmZmianaPrawLista.aspx", true);
				}
			}
		}

		/// <summary>
		/// Saves the current form first, so the DO_KJ status applies to the data the user sees.
		/// </summary>
		protected void btnDoAkceptacjiKJ_Click(object sender, System.EventArgs e)
		{
			if(PoprawneDane("DO_KJ"))
			{
				ZapiszDoSesji();
				if(Zapisz(""))
				{
					if(DoKJ())
					{
						Session["ZMIANA_PRAW_AKCJA"] = null;
						Session["ZMIANA_PRAW_ROW"] = null;
						Response.Redirect("AdmZmianaPrawLista.aspx", true);
					}
				}
			}
		}

		protected void btnDoAkceptacjiZP_Click(object sender, System.EventArgs e)
		{
			if(PoprawneDane("AKC_KJ"))
			{
				ZapiszDoSesji();
				if(Zapisz(""))
				{
					if(AkceptacjaKJ())
					{
						Session["ZMIANA_PRAW_AKCJA"] = null;
						Session["ZMIANA_PRAW_ROW"] = null;
						Response.Redirect("AdmZmianaPrawLista.aspx", true);
					}
				}
			}
		}

		/// <summary>
		/// Accepting runs Zapisz("AKC_ZP") before the status change. This is the only path that
		/// writes rights and groups to SYNORIX.
		/// </summary>
		protected void btnAkceptujZP_Click(object sender, System.EventArgs e)
		{
			if(PoprawneDane("AKC_ZP"))
			{
				ZapiszDoSesji();
				// Zapisz("AKC_ZP") writes the old-rights snapshot and the SYNORIX rights before the
				// request is marked accepted. If the marking fails, the SYNORIX changes stay in place.
				if(Zapisz("AKC_ZP"))
				{
					if(AkceptacjaZP())
					{
						Session["ZMIANA_PRAW_AKCJA"] = null;
						Session["ZMIANA_PRAW_ROW"] = null;										
						Response.Redirect("AdmZmianaPrawLista.aspx", true);
					}
				}
			}			
		}

		protected void btnOdrzucZP_Click(object sender, System.EventArgs e)
		{
			if(PoprawneDane("ODR_ZP"))
			{
				ZapiszDoSesji();
				// Rejection stores the old-rights snapshot but writes nothing to SYNORIX.
				if(Zapisz("ODR_ZP"))
				{
					if(Odrzucono())
					{
						Session["ZMIANA_PRAW_AKCJA"] = null;
						Session["ZMIANA_PRAW_ROW"] = null;
						Response.Redirect("AdmZmianaPrawLista.aspx", true);
					}
				}
			}			
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent creates the dataset and commands before Page_Load. Each request
		/// therefore starts with empty tables that the load methods fill.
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
			this.dsZmianaPraw = new DsZmianaPraw();
			this.cmdWarunkiUmowy = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdZmianaPrawBatch = new System.Data.SqlClient.SqlCommand();
			this.cmdStanowiskaSchematyUprawnienList = new System.Data.SqlClient.SqlCommand();
			this.cmdAkZmianaPrawAplikacjeList = new System.Data.SqlClient.SqlCommand();
			this.cmdAkZmianaPrawAplikacjeStareBatch = new System.Data.SqlClient.SqlCommand();
			this.cmdAkZmianaPrawAplikacjeBatch = new System.Data.SqlClient.SqlCommand();
			this.dvAplikacje = new System.Data.DataView();
			this.cmdStanowiskaAplikacjeWybraneList = new System.Data.SqlClient.SqlCommand();
			this.cmdAkZmianaPrawMpzList = new System.Data.SqlClient.SqlCommand();
			this.cmdAkZmianaPrawMpzBatch = new System.Data.SqlClient.SqlCommand();
			this.cmdAkZmianaPrawMpzStareBatch = new System.Data.SqlClient.SqlCommand();
			this.dvJednostki = new System.Data.DataView();
			this.cmdSSchematowUprawnienGrupyList = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvAplikacje)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvJednostki)).BeginInit();
			// 
			// dsZmianaPraw
			// 
			this.dsZmianaPraw.DataSetName = "DsZmianaPraw";
			this.dsZmianaPraw.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// cmdWarunkiUmowy
			// 
			this.cmdWarunkiUmowy.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
			this.cmdWarunkiUmowy.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdWarunkiUmowy.Connection = this.conn;
			this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdWarunkiUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbhost.example;pers" +
				"ist security info=False;initial catalog=KOLKaP_TEST";
			// 
			// cmdZmianaPrawBatch
			// 
			this.cmdZmianaPrawBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_BATCH]";
			this.cmdZmianaPrawBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdZmianaPrawBatch.Connection = this.conn;
			this.cmdZmianaPrawBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdZmianaPrawBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZmianaPrawBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZmianaPrawBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdZmianaPrawBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZMIANY", System.Data.SqlDbType.DateTime));
			this.cmdZmianaPrawBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
			// 
			// cmdStanowiskaSchematyUprawnienList
			// 
			this.cmdStanowiskaSchematyUprawnienList.CommandText = "dbo.[STANOWISKA_SCHEMATY_UPRAWNIEN_LIST]";
			this.cmdStanowiskaSchematyUprawnienList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdStanowiskaSchematyUprawnienList.Connection = this.conn;
			this.cmdStanowiskaSchematyUprawnienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdStanowiskaSchematyUprawnienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdStanowiskaSchematyUprawnienList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));
			// 
			// cmdAkZmianaPrawAplikacjeList
			// 
			this.cmdAkZmianaPrawAplikacjeList.CommandText = "dbo.[AK_ZMIANA_PRAW_APLIKACJE_LIST]";
			this.cmdAkZmianaPrawAplikacjeList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawAplikacjeList.Connection = this.conn;
			this.cmdAkZmianaPrawAplikacjeList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawAplikacjeList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawAplikacjeList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdAkZmianaPrawAplikacjeStareBatch
			// 
			this.cmdAkZmianaPrawAplikacjeStareBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_APLIKACJE_STARE_BATCH]";
			this.cmdAkZmianaPrawAplikacjeStareBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawAplikacjeStareBatch.Connection = this.conn;
			this.cmdAkZmianaPrawAplikacjeStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawAplikacjeStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawAplikacjeStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_APLIKACJE_XML", System.Data.SqlDbType.Text));
			// 
			// cmdAkZmianaPrawAplikacjeBatch
			// 
			this.cmdAkZmianaPrawAplikacjeBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_APLIKACJE_BATCH]";
			this.cmdAkZmianaPrawAplikacjeBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawAplikacjeBatch.Connection = this.conn;
			this.cmdAkZmianaPrawAplikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawAplikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawAplikacjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_APLIKACJE_XML", System.Data.SqlDbType.Text));
			// 
			// dvAplikacje
			// 
			this.dvAplikacje.Table = this.dsZmianaPraw.AK_ZMIANA_PRAW_APLIKACJE_LIST;
			// 
			// cmdStanowiskaAplikacjeWybraneList
			// 
			this.cmdStanowiskaAplikacjeWybraneList.CommandText = "dbo.[STANOWISKA_APLIKACJE_WYBRANE_LIST]";
			this.cmdStanowiskaAplikacjeWybraneList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdStanowiskaAplikacjeWybraneList.Connection = this.conn;
			this.cmdStanowiskaAplikacjeWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdStanowiskaAplikacjeWybraneList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdAkZmianaPrawMpzList
			// 
			this.cmdAkZmianaPrawMpzList.CommandText = "dbo.[AK_ZMIANA_PRAW_MPZ_LIST]";
			this.cmdAkZmianaPrawMpzList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawMpzList.Connection = this.conn;
			this.cmdAkZmianaPrawMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdAkZmianaPrawMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ", System.Data.SqlDbType.VarChar, 1));
			this.cmdAkZmianaPrawMpzList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FUNKCJA", System.Data.SqlDbType.VarChar, 20));
			// 
			// cmdAkZmianaPrawMpzBatch
			// 
			this.cmdAkZmianaPrawMpzBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_MPZ_BATCH]";
			this.cmdAkZmianaPrawMpzBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawMpzBatch.Connection = this.conn;
			this.cmdAkZmianaPrawMpzBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawMpzBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawMpzBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ_XML", System.Data.SqlDbType.Text));
			// 
			// cmdAkZmianaPrawMpzStareBatch
			// 
			this.cmdAkZmianaPrawMpzStareBatch.CommandText = "dbo.[AK_ZMIANA_PRAW_MPZ_STARE_BATCH]";
			this.cmdAkZmianaPrawMpzStareBatch.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdAkZmianaPrawMpzStareBatch.Connection = this.conn;
			this.cmdAkZmianaPrawMpzStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdAkZmianaPrawMpzStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdAkZmianaPrawMpzStareBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MPZ_XML", System.Data.SqlDbType.Text));
			// 
			// dvJednostki
			// 
			this.dvJednostki.Table = this.dsZmianaPraw.AK_ZMIANA_PRAW_MPZ_LIST;
			// 
			// cmdSSchematowUprawnienGrupyList
			// 
			this.cmdSSchematowUprawnienGrupyList.CommandText = "dbo.[S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST]";
			this.cmdSSchematowUprawnienGrupyList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdSSchematowUprawnienGrupyList.Connection = this.conn;
			this.cmdSSchematowUprawnienGrupyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdSSchematowUprawnienGrupyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16));
			((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvAplikacje)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvJednostki)).EndInit();

		}
		#endregion

		#region Zmienne
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected DsZmianaPraw dsZmianaPraw;
		protected System.Data.SqlClient.SqlCommand cmdWarunkiUmowy;
		/// <summary>
		/// Shared by every designer command, by the validation query and by the
		/// KONTRAHENCI_SCHEMATY_BATCH command. Page_Load replaces its designer connection string
		/// from the session.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdZmianaPrawBatch;
		protected System.Data.SqlClient.SqlCommand cmdStanowiskaSchematyUprawnienList;
		protected System.Web.UI.WebControls.Label lblSchematOpis;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnZapisz;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblStatus;
		protected System.Web.UI.WebControls.TextBox tbFirma;
		protected System.Web.UI.WebControls.TextBox tbJednostka;
		protected System.Web.UI.WebControls.TextBox tbImie;
		protected System.Web.UI.WebControls.TextBox tbNazwisko;
		protected System.Web.UI.WebControls.TextBox tbStanowisko;
		protected System.Web.UI.WebControls.TextBox tbDataZmiany;
		/// <summary>
		/// Item values are uppercased Guids, with the empty Guid as the placeholder.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddlSchematUprawnien;
		protected System.Web.UI.WebControls.Label lblJednostki;
		/// <summary>
		/// In each data row, cell 0 holds the old-right checkbox, cell 1 the new-right checkbox and
		/// cell 2 the application id. The other methods depend on this layout.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid dgAplikacje;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Uses the same checkbox cells as dgAplikacje, with the MPZ id in cell 2 and the MPZ code
		/// in cell 4.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid dgJednostki;
		#endregion

		/// <summary>
		/// Runs when a grid checkbox changes. It climbs from the checkbox to its DataGridItem to
		/// read the application id in cell 2.
		/// </summary>
		public void AdmZmianaPrawSzczegoly_CheckedChanged(object sender, System.EventArgs e)
		{
			System.Web.UI.WebControls.CheckBox cb = sender as System.Web.UI.WebControls.CheckBox;
			//pobierz wartosc id_aplikacji
			string id_aplikacji = ((cb.Parent as TableCell).Parent as DataGridItem).Cells[2].Text;

			//jeżeli chodzi o E-KOLKP to odśwież jednostki
			if (id_aplikacji == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0")
			{
				OdswiezJednostki(cb.Checked);
			}
		}
	}

}
