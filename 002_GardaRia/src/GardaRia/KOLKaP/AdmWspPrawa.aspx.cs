/*
 * Lets a user edit the application rights and unit rights of the cooperation record kept in
 * Session["WSP_ROW"], and choose a rights scheme for it. On first load the scheme dropdown and
 * both grids are filled, either from ArrayLists already kept in the session or from stored
 * procedures. The state of the grid checkboxes is copied back into those session lists
 * (WSP_APLIKACJE_PRAWA, WSP_MPZ_PRAWA) before the return button redirects to AdmWspSzczegoly.aspx.
 * Ticking the checkbox in the application row with one fixed id posts back and reloads the unit
 * list with a different filter, keeping the ticks already made.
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
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.ZmianaPraw;
using GardaRia.KOLKaP.Class.Wspolpraca;
using GardaRia.DataMod;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Opis podsumowujący dla AdmWspPrawa.
	/// </summary>
	public class AdmWspPrawa : System.Web.UI.Page
	{
		/// <summary>
		/// Gets its connection string from the session in Page_Load; every command on the page runs
		/// through it.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdPrawa;
		/// <summary>
		/// Typed dataset holding the scheme, application and unit tables; it is filled again on
		/// each request.
		/// </summary>
		protected DsWspolpraca dsWspolpraca;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl textAreaPopUp;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button btnZatwierdz;
		protected System.Web.UI.WebControls.Label lblError;		
		protected System.Web.UI.WebControls.DropDownList ddlSchematyUprawnien;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid dgAplikacje;
		
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid dgJednostki;

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the ItemDataBound handler of dgAplikacje
		/// is attached before any binding happens.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Wywołanie jest wymagane przez projektanta ASP.NET
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Wymagana metoda obsługi projektanta — nie należy modyfikować 
		/// zawartość tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dsWspolpraca = new GardaRia.KOLKaP.DsWspolpraca();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdPrawa = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
			// 
			// dsWspolpraca
			// 
			this.dsWspolpraca.DataSetName = "DsWspolpraca";
			this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
			// cmdPrawa
			// 
			this.cmdPrawa.CommandText = "dbo.[AK_PRAWA_APLIKACJI_LIST]";
			this.cmdPrawa.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdPrawa.Connection = this.conn;
			this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRAWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			//
			this.dgAplikacje.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAplikacje_ItemDataBound);
			((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();

		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a connection string in the session, only Wspolne.noSession is written and
			// nothing is loaded or bound.
			if(Session["CONNECTION_STRING"] != null)
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}
			
			if(!this.IsPostBack)
			{
				//metoda wywoływana za 1-wszym uruchomieniem				
				this.btnPowrot.Attributes.Add("style","BACKGROUND: url(../img/TabUnselect.jpg)");
				this.Button1.Attributes.Add("style","BACKGROUND: url(../img/TabSelect.jpg)");
				this.OdswiezSchematy();
				// The order matters. OdswiezMpz calls JestZENDERIO, which reads the rows of
				// dgAplikacje, so the applications must be bound first.
				this.OdswiezAplikacje();
				this.OdswiezMpz(false);

                // Both browse modes pass the grids to Wspolne.UstawGridDoPrzegladaj and disable
                // the scheme choice.
                if (Request["AKCJA"] == "PRZEGLADAJ" || Request["AKCJA"] == "PRZEGLADAJ_PRAWA")
					{
						Wspolne.UstawGridDoPrzegladaj(this.dgAplikacje);
						Wspolne.UstawGridDoPrzegladaj(this.dgJednostki);
						this.ddlSchematyUprawnien.Enabled = false;
					}
			}
			else
			{
				//metoda wywoływana przy postbacku
				this.OdswiezSchematyPostback();
			}
			// Added on every request: it shows the jQuery blockUI "please wait" overlay while the
			// return postback runs.
			this.btnPowrot.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
		}

		/// <summary>
		/// Fills the scheme dropdown for the position ID_STANOWISKA_NEW of the session row, selects
		/// the stored scheme and registers the client script that shows a scheme's description. If
		/// there is no WSP_ROW, nothing is queried or registered.
		/// </summary>
		private void OdswiezSchematy()
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Connection = this.conn;
			cmd.Parameters.Add("@P_ID_STANOWISKA",SqlDbType.UniqueIdentifier);
			cmd.Parameters.Add("@P_AKTYWNE",SqlDbType.Char,1);
			cmd.Parameters["@P_AKTYWNE"].Value = "T";
			if(Session["WSP_ROW"] != null)
			{
				WspolpracaRow wsp = (WspolpracaRow)Session["WSP_ROW"];
				cmd.Parameters["@P_ID_STANOWISKA"].Value = wsp.ID_STANOWISKA_NEW;

                string error = "";
				
				if(!Data.GetTable(cmd,this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST,ref error))
				{

					this.lblError.Text = Wspolne.FormatError( "Błąd podczas odczytu schematów uprawnień: " + error );
				}
				else
				{
					#region Skrypt JS

					string scr = "";
					// The first branch clears the description for the placeholder value
					// Guid.Empty. Both sides are upper-cased, so ids match whatever their letter
					// case.
					scr += "" +
						" if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ " +
						" document.getElementById('lblSchematOpis').innerHTML='';} ";

					if(this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
					{
						for(int i = 0;i<this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count; i++)
						{
							// Each scheme becomes a dropdown item, with NAZWA as the text and
							// ID_SCHEMATU as the value, and gets its own branch in the script.
							this.ddlSchematyUprawnien.Items.Add(new ListItem(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["NAZWA"].ToString(),dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["ID_SCHEMATU"].ToString()));
							scr += "" +
								" if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() + "' ){ " +
								" document.getElementById('lblSchematOpis').innerHTML='" + OpisDoSkryptu(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["OPIS"].ToString()) + "';} ";
							
						}
					}

					// The branches are wrapped in the client function PokazOpisSchematu, which
					// writes into lblSchematOpis.
					scr = "<script type=\"text/javascript\"> function PokazOpisSchematu() {" + scr + "}</script>";

					Type cstype = this.GetType();

					if (!ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
					{
						ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", scr);
					}

					#endregion

					DsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow row;
					
					// The placeholder row with Guid.Empty is added only after the script has been
					// built, so only the branch added first covers it.
					row = this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();
					row.ID_SCHEMATU = Guid.Empty;
					row.ID_STANOWISKA = wsp.ID_STANOWISKA_NEW;
					row["NAZWA"] = "-Wybierz schemat uprawnień-";
					this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(row);

					this.ddlSchematyUprawnien.DataBind();
					//szukanie odpowiedniego schematu
					if(wsp.ID_SCHEMATU == Guid.Empty && this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count == 2 && Request["AKCJA"] != "PRZEGLADAJ")
					{
						this.ddlSchematyUprawnien.SelectedIndex = 0;
					}
					else
					{
						// If the stored scheme is not among the returned rows, a row is added for
						// it with the name saved in WSP_ROW, so that it can still be shown as
						// selected.
						if(Data.DdlZawieraWartosc(this.ddlSchematyUprawnien, wsp.ID_SCHEMATU))
						{
							
							this.ddlSchematyUprawnien.SelectedValue = wsp.ID_SCHEMATU.ToString();
						}
						else
						{
							DsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow row2;
					
							row2 = this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();
							row2.ID_SCHEMATU = wsp.ID_SCHEMATU;
							row2.ID_STANOWISKA = wsp.ID_STANOWISKA_NEW;
							row2["NAZWA"] = wsp.NAZWA_SCHEMATU;
							this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(row2);

							this.ddlSchematyUprawnien.DataBind();
							this.ddlSchematyUprawnien.SelectedValue = wsp.ID_SCHEMATU.ToString();
						}
					}
				}
			}
		}

		/// <summary>
		/// On postback the same query runs only to rebuild the description script. A startup script
		/// is written out only on the request that registers it.
		/// </summary>
		private void OdswiezSchematyPostback()
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Connection = this.conn;
			cmd.Parameters.Add("@P_ID_STANOWISKA",SqlDbType.UniqueIdentifier);
			cmd.Parameters.Add("@P_AKTYWNE",SqlDbType.Char,1);
			cmd.Parameters["@P_AKTYWNE"].Value = "T";
			if(Session["WSP_ROW"] != null)
			{
				WspolpracaRow wsp = (WspolpracaRow)Session["WSP_ROW"];
				cmd.Parameters["@P_ID_STANOWISKA"].Value = wsp.ID_STANOWISKA_NEW;

				string error = "";
				
				if(!Data.GetTable(cmd,this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST,ref error))
				{

					this.lblError.Text = Wspolne.FormatError( "Błąd podczas odczytu schematów uprawnień: " + error );
				}
				else
				{
					#region Skrypt JS

					string scr = "";
					scr += "" +
						" if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ " +
						" document.getElementById('lblSchematOpis').innerHTML='';} ";

					if(this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
					{
						for(int i = 0;i<this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count; i++)
						{
							scr += " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() + "' ){ " +
								" document.getElementById('lblSchematOpis').innerHTML='" + OpisDoSkryptu(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["OPIS"].ToString()) + "';} ";
							
						}
					}

					scr = "<script language=JavaScript> function PokazOpisSchematu() {" + scr + "}</script>";

					Type cstype = this.GetType();

					if (!ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
					{
						ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", scr);
					}

					#endregion
				}

			}
		}

		private static string OpisDoSkryptu(string opis)
		{
			// The description is HTML-encoded first, then line breaks become <br />, so only those
			// tags are live markup. The result is then escaped for a single-quoted JS literal. For
			// example, "a<b\r\nc" becomes "a&lt;b<br />c" before the JS escaping.
			string html = HttpUtility.HtmlEncode(opis).Replace("\r","").Replace("\n","<br />");
			return HttpUtility.JavaScriptStringEncode(html);
		}

		/// <summary>
		/// Fills the application table from the session list if there is one, otherwise from
		/// AK_ZMIANA_WARUNKOW_APLIKACJE_LIST for the change and company, then binds dgAplikacje.
		/// </summary>
		private void OdswiezAplikacje()
		{
			if(Session["WSP_ROW"] != null)
			{
				WspolpracaRow wsp = (WspolpracaRow)Session["WSP_ROW"];
				if(Session["WSP_APLIKACJE_PRAWA"] != null)
				{
					//tzn są zapisane dane w sesji -bazuj na nich
					this.PrzepiszAplikacjeZSesji();
				}
				else
				{
					SqlCommand cmd = new SqlCommand();
					cmd.CommandText = "dbo.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST";
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Connection = this.conn;
					cmd.Parameters.Add("@P_ID_ZMIANY",SqlDbType.UniqueIdentifier);
					cmd.Parameters.Add("@P_ID_FIRMY",SqlDbType.UniqueIdentifier);
					cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
					cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

					string error = "";
				
					if(!Data.GetTable(cmd,this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST,ref error))
					{

						this.lblError.Text = Wspolne.FormatError( "Błąd podczas odczytu aplikacji: " + error );
						// On a query error the grid is not bound.
						return;
					}
				}
			} 
			// Also reached when there is no WSP_ROW, so the grid is bound to whatever the table
			// holds.
			this.dgAplikacje.DataBind();
		}

		/// <summary>
		/// poZmianie is true only when called from cb_CheckedChanged. It forces a fresh query
		/// followed by a restore of the ticks kept in the session.
		/// </summary>
		private void OdswiezMpz(bool poZmianie)
		{
			if(Session["WSP_ROW"] != null)
			{
				WspolpracaRow wsp = (WspolpracaRow)Session["WSP_ROW"];

				// As with the applications, a unit list already in the session wins over a fresh
				// query, except after a change of the application's new right.
				if(Session["WSP_MPZ_PRAWA"] != null && !poZmianie)
				{
					//tzn są zapisane dane w sesji -bazuj na nich
					this.PrzepiszJednostkiZSesji();
				}
				else
				{
					SqlCommand cmd = new SqlCommand();
					cmd.CommandText = "dbo.AK_ZMIANA_WARUNKOW_MPZ_LIST";
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Connection = this.conn;
					cmd.Parameters.Add("@P_ID_FIRMY",SqlDbType.UniqueIdentifier);
					cmd.Parameters.Add("@P_ID_ZMIANY",SqlDbType.UniqueIdentifier);
					cmd.Parameters.Add("@P_AKTYWNE",SqlDbType.Char,1);
					cmd.Parameters.Add("@P_MPZ",SqlDbType.Char,1);
					cmd.Parameters.Add("@P_FUNKCJA",SqlDbType.Char,20);
					

					// Reads the checkbox currently shown in the fixed-id application row. When it
					// is ticked, @P_MPZ is sent as NULL instead of "T".
					if(JestZENDERIO())
					{
						cmd.Parameters["@P_MPZ"].Value = DBNull.Value;
					}
					else
					{
						cmd.Parameters["@P_MPZ"].Value = "T";
					}

					cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
					cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
					cmd.Parameters["@P_AKTYWNE"].Value = "T";
					// The active function comes from WspolpracaRow.ZwrocAktywnaFunkcje for the
					// session row.
					cmd.Parameters["@P_FUNKCJA"].Value = WspolpracaRow.ZwrocAktywnaFunkcje(wsp);

                    string error = "";
				
					if(!Data.GetTable(cmd,this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST,ref error))
					{

						this.lblError.Text = Wspolne.FormatError( "Błąd podczas odczytu jednostek: " + error );
						// Returning here skips both the bind and the session save, so the session
						// keeps its earlier unit list.
						return;
					}

					// After a change the ticks just stored in the session are laid back over the
					// re-read list.
					if(Session["WSP_MPZ_PRAWA"] != null && poZmianie)
					{
						ZmianaPraw.PrzywrocPrawaNowe((ArrayList)Session["WSP_MPZ_PRAWA"], this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST);
					}
				}
			}
			// Saving right after binding keeps WSP_MPZ_PRAWA equal to what the grid shows, even on
			// the first load.
			this.dgJednostki.DataBind();
			this.ZapiszJednostkiDoSesji();
		}

		/// <summary>
		/// Returns true only if a data row of dgAplikacje has the fixed id in cell 0 and its
		/// cePrawoAplikacja checkbox is ticked. Every other case returns false, including an empty
		/// grid.
		/// </summary>
		private bool JestZENDERIO()
		{
			for(int i =0;i<this.dgAplikacje.Items.Count; i++) 
			{
				if(dgAplikacje.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item || dgAplikacje.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem ||
					dgAplikacje.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
				{
					if(dgAplikacje.Items[i].Cells[0].Text != "&nbsp;")  //REKORD
					{
						// Cell 0 holds the application id as bound text. It is lower-cased before
						// the compare.
						if(dgAplikacje.Items[i].Cells[0].Text.ToLower() == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0")//jeżeli jest ZENDERIO to...
						{

							for(int b=0;b<dgAplikacje.Items[i].Controls.Count;b++)
							{
								// Cells whose control collection has no second child throw here,
								// and the empty catch moves on to the next cell.
								try
								{
									if(dgAplikacje.Items[i].Controls[b].Controls[1].ID == "cePrawoAplikacja")
									{
										if(dgAplikacje.Items[i].Controls[b].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								
										{
											System.Web.UI.WebControls.CheckBox cb = 
												(CheckBox)dgAplikacje.Items[i].Controls[b].Controls[1];
											if(cb.Checked == true)
											{
												return true;
											}
										}
									}
								}
								catch 
								{}
							}						
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Writes the selected scheme id into the session row, then stores both grids. An exception
		/// from any step ends up in lblError.
		/// </summary>
		private void ZapiszDoSesji()
		{
			try
			{
				if(Session["WSP_ROW"] != null)
				{
					WspolpracaRow wsp = (WspolpracaRow)Session["WSP_ROW"];
				

					//Zapisz schemat uprawnień
					if(this.ddlSchematyUprawnien.SelectedValue != null && this.ddlSchematyUprawnien.SelectedValue != "")
					{
						// new Guid throws if the selected value is not a GUID, and the catch below
						// reports it.
						wsp.ID_SCHEMATU = new Guid(this.ddlSchematyUprawnien.SelectedValue);
					}
				}

				//zapisz dane z aplikacji
				this.ZapiszAplikacjeDoSesji();
				// The units are stored last; they go through the same routine OdswiezMpz uses.
				this.ZapiszJednostkiDoSesji();
			}
			catch(Exception ex)
			{
				this.lblError.Text = Wspolne.FormatError("Błąd podczas zapisu do sesji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds WSP_APLIKACJE_PRAWA from the rows of dgAplikacje, one AplikacjePrawaRow per
		/// data row, holding its id, its name from cell 3 and the new and old checkbox states.
		/// </summary>
		private void ZapiszAplikacjeDoSesji()
		{

			try
			{
				ArrayList prawa = new ArrayList();

				for(int i =0;i<this.dgAplikacje.Items.Count; i++) 
				{	
				
					//wybierz wszystkie rekordy
					if(dgAplikacje.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item || dgAplikacje.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem ||
						dgAplikacje.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
					{
						AplikacjePrawaRow row = new AplikacjePrawaRow();
								
						// An empty bound cell renders as "&nbsp;". Such a row keeps its default id
						// and name but is still stored.
						if(dgAplikacje.Items[i].Cells[0].Text != "&nbsp;")
						{
							// Cell text that is not a GUID throws, and the outer catch then leaves
							// the session list unchanged.
							row.ID_APLIKACJI = new Guid(dgAplikacje.Items[i].Cells[0].Text);
							row.NAZWA = dgAplikacje.Items[i].Cells[3].Text;
						}
						// In each cell the checkbox is expected as the second child control. The
						// ID tells the new-right box from the old-right box.
						for(int b=0;b<dgAplikacje.Items[i].Controls.Count;b++)
						{
							try
							{
								if(dgAplikacje.Items[i].Controls[b].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								
								{
									System.Web.UI.WebControls.CheckBox cb;
									if(dgAplikacje.Items[i].Controls[b].Controls[1].ID == "cePrawoAplikacja") 	//wrsja nowa
									{										
										cb = (CheckBox)dgAplikacje.Items[i].Controls[b].Controls[1];
										row.PRAWO_NOWE = cb.Checked;										
									}
									else
										if(dgAplikacje.Items[i].Controls[b].Controls[1].ID == "cePrawoAplikacjaStare") 	//wrsja stara
									{										
										cb = (CheckBox)dgAplikacje.Items[i].Controls[b].Controls[1];
										row.PRAWO_STARE = cb.Checked;
									}
								}
							}
							catch 
							{}
						}
						prawa.Add(row);
					}
				}
				
				// The whole list is replaced, so rows no longer in the grid drop out of the
				// session.
				Session["WSP_APLIKACJE_PRAWA"] = prawa;

			}
			catch(Exception ex)
			{
				this.lblError.Text = Wspolne.FormatError("Błąd podczas zapisu aplikacji do sesji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Same as ZapiszAplikacjeDoSesji for dgJednostki: id from cell 0, code from cell 3, name
		/// from cell 4, plus the new and old checkboxes.
		/// </summary>
		private void ZapiszJednostkiDoSesji()
		{
			try
			{
				ArrayList prawa = new ArrayList();

				for(int i =0;i<this.dgJednostki.Items.Count; i++) 
				{	
				
					//wybierz wszystkie rekordy
					if(dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem ||
						dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
					{
						JednostkiPrawaRow row = new JednostkiPrawaRow();
								
						if(dgJednostki.Items[i].Cells[0].Text != "&nbsp;")
						{
							row.ID_MPZ = new Guid(dgJednostki.Items[i].Cells[0].Text);
							row.KOD_MPZ = dgJednostki.Items[i].Cells[3].Text;
							row.NAZWA = dgJednostki.Items[i].Cells[4].Text;
						}
						for(int b=0;b<dgJednostki.Items[i].Controls.Count;b++)
						{
							try
							{
								if(dgJednostki.Items[i].Controls[b].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								
								{
									System.Web.UI.WebControls.CheckBox cb;
									if(dgJednostki.Items[i].Controls[b].Controls[1].ID == "cbPrawoJednostka") 	//wersja nowa
									{										
										cb = (CheckBox)dgJednostki.Items[i].Controls[b].Controls[1];
										row.PRAWO_NOWE = cb.Checked;										
										// The enabled state of the new-right box is kept as well,
										// so a disabled box stays disabled when the grid is
										// rebuilt from the session.
										row.PRAWO_NOWE_ENABLED = cb.Enabled;
									}
									else
										if(dgJednostki.Items[i].Controls[b].Controls[1].ID == "cbPrawoJednostkaStare") 	//wersja stara
									{										
										cb = (CheckBox)dgJednostki.Items[i].Controls[b].Controls[1];
										row.PRAWO_STARE = cb.Checked;
									}

								}
							}
							catch 
							{}
						}
						prawa.Add(row);
					}
				}
				
				Session["WSP_MPZ_PRAWA"] = prawa;	
			}
			catch(Exception ex)
			{
				this.lblError.Text = Wspolne.FormatError("Błąd podczas zapisu jednostek do sesji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Replaces the contents of the application table with the rows kept in the session, in
		/// their stored order. If there is no session list, the table is left as it is.
		/// </summary>
		private void PrzepiszAplikacjeZSesji()
		{
			if(Session["WSP_APLIKACJE_PRAWA"] != null)
			{
				ArrayList prawa =  (ArrayList)Session["WSP_APLIKACJE_PRAWA"];
				// Clearing first keeps the table from growing duplicate rows if this runs on a
				// table that already holds data.
				this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Clear();
				for(int i=0; i<prawa.Count;i++)
				{
					AplikacjePrawaRow pr = (AplikacjePrawaRow)prawa[i];
					DsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow wiersz = this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.NewAK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow();
					wiersz.ID_APLIKACJI = pr.ID_APLIKACJI;
					wiersz.NAZWA = pr.NAZWA;
					wiersz.PRAWO_NOWE = pr.PRAWO_NOWE;
					wiersz.PRAWO_STARE = pr.PRAWO_STARE;
					this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Add(wiersz);
				}
			}
		}

		/// <summary>
		/// Replaces the contents of the unit table with the rows kept in the session, including
		/// each new-right box's enabled flag.
		/// </summary>
		private void PrzepiszJednostkiZSesji()
		{
			if(Session["WSP_MPZ_PRAWA"] != null)
			{
				ArrayList prawa =  (ArrayList)Session["WSP_MPZ_PRAWA"];
				this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Clear();
				for(int i=0; i<prawa.Count;i++)
				{		
					JednostkiPrawaRow pr = (JednostkiPrawaRow)prawa[i];
					DsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LISTRow wiersz = this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.NewAK_ZMIANA_WARUNKOW_MPZ_LISTRow();
					wiersz.ID_MPZ = pr.ID_MPZ;
					// Only one code is kept per unit, so KOD_FK and KOD_UZYJ both get that value.
					wiersz.KOD_FK = pr.KOD_MPZ;
					wiersz.KOD_UZYJ = pr.KOD_MPZ;
					wiersz.NAZWA = pr.NAZWA;
					wiersz.PRAWO_NOWE = pr.PRAWO_NOWE;
					wiersz.PRAWO_STARE = pr.PRAWO_STARE;
					wiersz.PRAWO_NOWE_ENABLED = pr.PRAWO_NOWE_ENABLED;
					this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Add(wiersz);
				}
			}
		}

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			// Grid state is saved only if no error has been shown yet on this request; otherwise
			// the session keeps its earlier lists.
			if(this.lblError.Text == "")
			{
				this.ZapiszDoSesji();
			}

			// Only plain PRZEGLADAJ returns in browse mode. Every other action, PRZEGLADAJ_PRAWA
			// included, redirects with ODSWIEZ.
			if(Request["AKCJA"] == "PRZEGLADAJ")
			{
				//pokaz to samo w trybie przegladaj
				Response.Redirect("AdmWspSzczegoly.aspx?AKCJA=PRZEGLADAJ",true);
			}
			else
			{
				Response.Redirect("AdmWspSzczegoly.aspx?AKCJA=ODSWIEZ",true);
			}

			
		}

		/// <summary>
		/// For the application row with the fixed id, turns on AutoPostBack for every checkbox
		/// found as the second child of a cell, so a tick posts back at once.
		/// </summary>
		private void dgAplikacje_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//-------------------------------------------------dodanie postbacków infrastruktury--------
			if(Session["WSP_ROW"] != null)
			{
				WspolpracaRow wsp = (WspolpracaRow)Session["WSP_ROW"];

				if(e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem ||
					e.Item.ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
				{
					for(int b=0;b<e.Item.Controls.Count;b++)
					{
						try
						{
							// Cells without a second child control throw, and the empty catch
							// skips them.
							if(e.Item.Controls[b].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								
							{
								System.Web.UI.WebControls.CheckBox cb =
									(CheckBox)e.Item.Controls[b].Controls[1];
								if(e.Item.Cells[0].Text != "&nbsp;")  //REKORD
								{
									if(e.Item.Cells[0].Text.ToLower() == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0")//jeżeli jest ZENDERIO to...
									{
										cb.AutoPostBack = true;
									}
								}
							}
						}
						catch 
						{}
					}
				}
			}
		}

		public void cb_CheckedChanged(object sender, System.EventArgs e)
		{
			// The units are stored first so that ticks made on the page survive. OdswiezMpz then
			// queries the database with the filter matching the new tick, lays the stored ticks
			// back over the new list and saves it back to the session.
			this.ZapiszJednostkiDoSesji();
			this.OdswiezMpz(true);
		}

		private void dgJednostki_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

		}

	}
}
