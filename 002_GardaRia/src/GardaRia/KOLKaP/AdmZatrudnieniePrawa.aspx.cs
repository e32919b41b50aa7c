/*
 * Lets the user set, for the employment record kept in session under ZATRUDNIENIE_ROW, which
 * applications and which organisational units get access, and which rights scheme applies. On
 * first load the applications grid is filled first, then the units grid, then the scheme
 * drop-down. Each comes either from a stored procedure or from lists that an earlier visit saved
 * in session. The units query depends on whether one specific application row is ticked, so
 * applications must be bound before units. Before redirecting to the details or attachments page,
 * the grid checkbox states are copied back into session lists and the chosen scheme into the
 * session row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GalleLio.KOLKaP.Kadry.Forms;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	public class AdmZatrudnieniePrawa : System.Web.UI.Page
	{
		/// <summary>
		/// The connection string assigned at design time is replaced on every request from
		/// Session["CONNECTION_STRING"] before any query runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdPrawa;
		/// <summary>
		/// Typed dataset holding the tables that the stored procedures fill, or that saved session
		/// rows are copied into, before the grids and the drop-down are bound.
		/// </summary>
		protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Nothing else runs without a connection string in session: the page writes the shared
		/// no-session message and returns before any grid or script work.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Wstawka bezpieczeństwa
			if (Session["CONNECTION_STRING"] != null)
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			else
			{
				Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
				return;
			}

			// Grids and the drop-down are filled only on the first request; on postbacks they keep
			// their posted state, and the handlers read it from there.
			if(!IsPostBack)
			{
				btnPowrot.Attributes.Add("style","BACKGROUND: url(../img/TabUnselect.jpg?2)");
				Button1.Attributes.Add("style","BACKGROUND: url(../img/TabSelect.jpg?2)");
				btnZalaczniki.Attributes.Add("style","BACKGROUND: url(../img/TabUnselect.jpg?2)");

				// Order matters: OdswiezMpz calls JestZENDERIO, which reads checkboxes in
				// dgAplikacje, so the applications grid must already be bound.
				OdswiezAplikacje();
				// Passing false lets units saved in session by an earlier visit be reused instead
				// of queried again.
				OdswiezMpz(false);
				OdswiezSchematy();

				// In add mode the attachments button is stopped on the client by an alert that
				// returns false, so btnZalaczniki_Click never runs for an unsaved request.
				if(Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ")
				{
					btnZalaczniki.Attributes.Add("OnClick","javascript: alert('Aby dodać załącznik trzeba najpierw zapisać wniosek.'); return false;");
				}	

				// Browse mode makes both grids read-only through the shared helper and disables
				// the scheme list, so nothing can be changed.
				if(Request["AKCJA"] == "PRZEGLADAJ")
				{
					Wspolne.UstawGridDoPrzegladaj(dgAplikacje);
					Wspolne.UstawGridDoPrzegladaj(dgJednostki);

					ddlSchematyUprawnien.Enabled = false;
				}
			}

			//Zawsze, nawet po refreshu
			DodajScriptPokazOpisSchematu();


			// Added on every request, not only the first, so the "please wait" overlay from jQuery
			// blockUI appears each time the back button is clicked before its postback.
			btnPowrot.Attributes.Add("OnClick","javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

		}



		private void OdswiezSchematy()
		{
			SqlCommand cmdSchematy = new SqlCommand();

			cmdSchematy.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
			cmdSchematy.CommandType = CommandType.StoredProcedure;
			cmdSchematy.Connection = conn;

			cmdSchematy.Parameters.Add("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier);
			cmdSchematy.Parameters.Add("@P_AKTYWNE", SqlDbType.Char,1);
			cmdSchematy.Parameters["@P_AKTYWNE"].Value = "T";


			// Cleared first so that when there is no employment row or the query fails,
			// DodajScriptPokazOpisSchematu finds no script to register.
			Session["ZATRUDNIENIE_POS_SCRIPT"] = null;

			// Jeżeli jest Zatrudnienie
			if(Session["ZATRUDNIENIE_ROW"] != null)
			{
				Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow) Session["ZATRUDNIENIE_ROW"];

				cmdSchematy.Parameters["@P_ID_STANOWISKA"].Value = zatrudnienieRow.ID_STANOWISKA;
			
				string errorInfo = "";

				if(! DataMod.Data.GetTable(cmdSchematy, dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref errorInfo))
				{
					lblError.Text = Wspolne.FormatError("Błąd podczas odczytu schematów uprawnień: " + errorInfo);
					return;
				}

				// Początek skryptu PokazOpisSchematu
				string scriptPokazSchemat = "";
				// The placeholder value Guid.Empty, compared in upper case as the other values
				// are, empties the description label.
				scriptPokazSchemat = scriptPokazSchemat + " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

				// Do combo dodaje schematy przypisane funkcji
				if(dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
				{
					for(int i = 0;i<dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count;i++)
					{
						ddlSchematyUprawnien.Items.Add(new ListItem(dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["NAZWA"].ToString(),
							dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["ID_SCHEMATU"].ToString()));

						// Descriptions are HTML-encoded, then line breaks become <br /> and
						// carriage returns are dropped; for example "a\r\nb" becomes "a<br />b".
						// The result is then JavaScript-string encoded below so it can sit inside
						// the single-quoted innerHTML literal.
						string opisHtml = HttpUtility.HtmlEncode(dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["OPIS"].ToString()).Replace("\n","<br />").Replace("\r","");

						scriptPokazSchemat = scriptPokazSchemat + " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + HttpUtility.JavaScriptStringEncode(dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i]["ID_SCHEMATU"].ToString().ToUpper()) + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + HttpUtility.JavaScriptStringEncode(opisHtml) + "';} ";
					}
				}

				// Wraps the accumulated if-statements into one function; it is kept in session so
				// postbacks, which skip this method, can still register it.
				scriptPokazSchemat = @"<script language=JavaScript> function PokazOpisSchematu() {" + scriptPokazSchemat + "}</script>";

				Session["ZATRUDNIENIE_POS_SCRIPT"] = scriptPokazSchemat;

				// The placeholder row carries Guid.Empty, which matches the first check in the
				// generated script. It is added after the loop, so it gets no description branch
				// of its own.
				DsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow schematRow = dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();
				schematRow.ID_SCHEMATU = Guid.Empty;
				schematRow.ID_STANOWISKA = zatrudnienieRow.ID_STANOWISKA;
				schematRow["NAZWA"] = "-Wybierz schemat uprawnień-";
				dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(schematRow);
				ddlSchematyUprawnien.DataBind();

				// Jeżeli zatrudnienie nie ma schematu uprawnien i dostępny jest tylko jeden schemat
				if(zatrudnienieRow.ID_SCHEMATU == Guid.Empty && dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count == (1+1) && Request["AKCJA"] != "PRZEGLADAJ")
				{
					ddlSchematyUprawnien.SelectedIndex = 0;
				}
				else if(DataMod.Data.DdlZawieraWartosc(this.ddlSchematyUprawnien,zatrudnienieRow.ID_SCHEMATU))
				{
					ddlSchematyUprawnien.SelectedValue = zatrudnienieRow.ID_SCHEMATU.ToString();
				}
				else // Schematu nie ma wśród dostępnych więc dodaje go
				{
					// A scheme assigned to the employment but not returned by the procedure is
					// appended with the name stored on the row, so it can still be shown as
					// selected.
					DsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow schematDodanyRow = dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();
					schematDodanyRow.ID_SCHEMATU = zatrudnienieRow.ID_SCHEMATU;
					schematDodanyRow.ID_STANOWISKA = zatrudnienieRow.ID_STANOWISKA;
					schematDodanyRow["NAZWA"] = zatrudnienieRow.NAZWA_SCHEMATU;
					dsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(schematDodanyRow);
					ddlSchematyUprawnien.DataBind();
					ddlSchematyUprawnien.SelectedValue = zatrudnienieRow.ID_SCHEMATU.ToString();
				}
			}
		}

		/// <summary>
		/// Registers the session-held script as a startup script under the key PokazOpisSchematu,
		/// at most once per request; it does nothing when OdswiezSchematy stored no script.
		/// </summary>
		private void DodajScriptPokazOpisSchematu()
		{
			if(Session["ZATRUDNIENIE_POS_SCRIPT"] != null)
			{
				System.Type cstype = this.GetType();

				if(!ClientScript.IsStartupScriptRegistered("PokazOpisSchematu")) 
				{
					ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", Session["ZATRUDNIENIE_POS_SCRIPT"].ToString());
				}
			}
		}

		/// <summary>
		/// Fills the applications grid for the session employment. When a saved list exists and the
		/// position has not changed, the rows are rebuilt from session, so earlier ticks survive;
		/// otherwise the procedure is queried by request and company ID.
		/// </summary>
		private void OdswiezAplikacje()
		{
			// Jeżeli jest Zatrudnienie
			if(Session["ZATRUDNIENIE_ROW"] != null)
			{
				Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow) Session["ZATRUDNIENIE_ROW"];

				if(Session["ZATRUDNIENIE_APLIKACJE_PRAWA"] != null && zatrudnienieRow.ID_STANOWISKA_APLIKACJI == zatrudnienieRow.ID_STANOWISKA) // Przejscie do innej funkcji reset prawa aplikacji
					PrzepiszAplikacjeZSesji();
				else
				{
					SqlCommand cmdAplikacje = new SqlCommand
					{
						CommandText = "dbo.AK_ZATRUDNIENIE_APLIKACJE_LIST",
						CommandType = CommandType.StoredProcedure,
						Connection = conn,
						Parameters = 
						{
							{ "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier},
							{ "@P_ID_FIRMY", SqlDbType.UniqueIdentifier}
						}
					};
				
					cmdAplikacje.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;
					cmdAplikacje.Parameters["@P_ID_FIRMY"].Value = zatrudnienieRow.ID_FIRMY;

					string errorInfo = "";
				
					if(! DataMod.Data.GetTable(cmdAplikacje, dsZatrudnienie.AK_ZATRUDNIENIE_APLIKACJE_LIST, ref errorInfo))
					{
						lblError.Text = Wspolne.FormatError("Błąd podczas odczytu aplikacji: " + errorInfo);
						return;
					}
				}
			}

			// Reached without a session row too, binding whatever the table holds; a failed query
			// returns earlier and leaves the grid unbound.
			dgAplikacje.DataBind();
		}


		/// <summary>
		/// poZmianie is true only when called from cb_CheckedChanged; it forces a fresh query and
		/// then reapplies the ticks saved just before. With false, saved units are reused as long
		/// as ID_MPZ_PRAW still equals ID_MPZ.
		/// </summary>
		private void OdswiezMpz(bool poZmianie)
		{
			// Jeżeli jest Zatrudnienie
			if(Session["ZATRUDNIENIE_ROW"] != null)
			{
				Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow) Session["ZATRUDNIENIE_ROW"];

				if(Session["ZATRUDNIENIE_MPZ_PRAWA"] != null && !poZmianie)
				{
					if(zatrudnienieRow.ID_MPZ_PRAW == zatrudnienieRow.ID_MPZ)
						PrzepiszJednostkiZSesji();
					else 
					{
						SqlCommand cmdJednostki = new SqlCommand();
				
						cmdJednostki.CommandText = "dbo.AK_ZATRUDNIENIE_MPZ_LIST";
						cmdJednostki.CommandType = CommandType.StoredProcedure;
						cmdJednostki.Connection = conn;
				
						cmdJednostki.Parameters.Add("@P_ID_WNIOSKU",SqlDbType.UniqueIdentifier);
						cmdJednostki.Parameters.Add("@P_ID_FIRMY",SqlDbType.UniqueIdentifier);
						cmdJednostki.Parameters.Add("@P_MPZ",SqlDbType.Char,1);
						// @P_FUNKCJA is sized to 20 characters and takes the active function
						// computed from the employment row.
						cmdJednostki.Parameters.Add("@P_FUNKCJA",SqlDbType.Char,20);

						// When the application checked in JestZENDERIO is ticked, @P_MPZ is sent as
						// NULL instead of "T", which changes which units the procedure returns.
						if(JestZENDERIO())
							cmdJednostki.Parameters["@P_MPZ"].Value = DBNull.Value;
						else
							cmdJednostki.Parameters["@P_MPZ"].Value = "T";

						cmdJednostki.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;
						cmdJednostki.Parameters["@P_ID_FIRMY"].Value = zatrudnienieRow.ID_FIRMY;
						cmdJednostki.Parameters["@P_FUNKCJA"].Value = Class.Zatrudnienie.ZwrocAktywnaFunkcje(zatrudnienieRow);;

						string errorInfo = "";

						if(! DataMod.Data.GetTable(cmdJednostki, dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST, ref errorInfo))
						{
							lblError.Text = Wspolne.FormatError("Błąd podczas odczytu jednostek: " + errorInfo);
							return;
						}
					}
				}
				else
				{
					SqlCommand cmdJednostki = new SqlCommand();
				
					cmdJednostki.CommandText = "dbo.AK_ZATRUDNIENIE_MPZ_LIST";
					cmdJednostki.CommandType = CommandType.StoredProcedure;
					cmdJednostki.Connection = conn;
				
					cmdJednostki.Parameters.Add("@P_ID_WNIOSKU",SqlDbType.UniqueIdentifier);
					cmdJednostki.Parameters.Add("@P_ID_FIRMY",SqlDbType.UniqueIdentifier);
					cmdJednostki.Parameters.Add("@P_MPZ",SqlDbType.Char,1);
					cmdJednostki.Parameters.Add("@P_FUNKCJA",SqlDbType.Char,20);

					if(JestZENDERIO())
						cmdJednostki.Parameters["@P_MPZ"].Value = DBNull.Value;
					else
						cmdJednostki.Parameters["@P_MPZ"].Value = "T";

					cmdJednostki.Parameters["@P_ID_WNIOSKU"].Value = zatrudnienieRow.ID_WNIOSKU;
					cmdJednostki.Parameters["@P_ID_FIRMY"].Value = zatrudnienieRow.ID_FIRMY;
					cmdJednostki.Parameters["@P_FUNKCJA"].Value = Class.Zatrudnienie.ZwrocAktywnaFunkcje(zatrudnienieRow);;

					string errorInfo = "";

					if(! DataMod.Data.GetTable(cmdJednostki, dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST, ref errorInfo))
					{
						lblError.Text = Wspolne.FormatError("Błąd podczas odczytu jednostek: " + errorInfo);
						return;
					}

					// Przepisuje zmiany do PRAWO_NOWE z session Session["ZATRUDNIENIE_MPZ_PRAWA"]
					if( Session["ZATRUDNIENIE_MPZ_PRAWA"] != null && poZmianie && zatrudnienieRow.ID_MPZ_PRAW == zatrudnienieRow.ID_MPZ)
					{
						ArrayList arrayJednostki = new ArrayList();
						arrayJednostki = (ArrayList) Session["ZATRUDNIENIE_MPZ_PRAWA"];

						for(Int32 i = 0; i < dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST.Rows.Count;i++)
						{
							for(Int32 j = 0; j < arrayJednostki.Count;j++)
							{
								if(dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST.Rows[i]["ID_MPZ"].ToString().ToUpper() == ((Class.ZmianaPraw.JednostkiPrawaRow) arrayJednostki[j]).ID_MPZ.ToString().ToUpper())
									dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST.Rows[i]["PRAWO_NOWE"] = ((Class.ZmianaPraw.JednostkiPrawaRow) arrayJednostki[j]).PRAWO_NOWE;
							}
						}
					}
					else if(Session["ZATRUDNIENIE_MPZ_PRAWA"] == null && zatrudnienieRow.ID_MPZ_PRAW != zatrudnienieRow.ID_MPZ)
						lblError.Text = Wspolne.FormatError("IdMpzPraw różne od IdMpz");
				}
			}

			// Binding and then saving makes the session list match what is now on screen. Both
			// steps are skipped when a query fails and returns early.
			dgJednostki.DataBind();

			ZapiszJednostkiDoSesji();
		}

		/// <summary>
		/// Finds data rows of dgAplikacje whose first cell, lower-cased, equals the fixed
		/// identifier. It returns true as soon as a checkbox found as the second child of any cell
		/// in such a row is checked. Cells without that child throw, and those exceptions are
		/// swallowed. The result reflects the grid's current bound or posted state.
		/// </summary>
		private bool JestZENDERIO()
		{
			for (int i = 0; i < dgAplikacje.Items.Count; i++)
			{
				if(dgAplikacje.Items[i].ItemType == ListItemType.Item || dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem || dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem)
				{
					// "&nbsp;" is how an empty bound cell is rendered.
					if(dgAplikacje.Items[i].Cells[0].Text != "&nbsp;" && dgAplikacje.Items[i].Cells[0].Text.ToLower() == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0")
					{
						for (int k = 0; k < dgAplikacje.Items[i].Controls.Count; k++)
						{
							try
							{
								if(dgAplikacje.Items[i].Controls[k].Controls[1] != null && dgAplikacje.Items[i].Controls[k].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								{
									CheckBox tmpCheckbox = (CheckBox) dgAplikacje.Items[i].Controls[k].Controls[1];
									if (tmpCheckbox.Checked)
										return true;
								}
							}
							catch{}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Writes the selected scheme onto the session employment row, then saves both grids. An
		/// empty selection leaves ID_SCHEMATU as it was. A value that is not a GUID throws in the
		/// Guid constructor, and the catch turns that into the error label text.
		/// </summary>
		private void ZapiszDoSesji()
		{
			try
			{
				if(Session["ZATRUDNIENIE_ROW"] != null)
				{
					Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow) Session["ZATRUDNIENIE_ROW"];

					if(ddlSchematyUprawnien.SelectedValue != null && ddlSchematyUprawnien.SelectedValue != "")
					{
						zatrudnienieRow.ID_SCHEMATU = new Guid(ddlSchematyUprawnien.SelectedValue);
					}
				}

                ZapiszAplikacjeDoSesji();
                ZapiszJednostkiDoSesji();
			}
			catch(System.Exception ex)
			{
				lblError.Text = Wspolne.FormatError("Błąd podczas zapisu do sesji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds ZATRUDNIENIE_APLIKACJE_PRAWA from scratch: one entry per checkbox found, with
		/// cell 0 as the application ID, cell 2 as the name and the tick state. Rows whose ID cell
		/// renders empty ("&amp;nbsp;") are skipped.
		/// </summary>
		private void ZapiszAplikacjeDoSesji()
		{
			try
			{
				ArrayList arrayJednostki = new ArrayList();				

				for (int i = 0; i < dgAplikacje.Items.Count; i++)
				{
					if(dgAplikacje.Items[i].ItemType == ListItemType.Item || dgAplikacje.Items[i].ItemType == ListItemType.AlternatingItem || dgAplikacje.Items[i].ItemType == ListItemType.SelectedItem)
					{
						for (int k = 0; k < dgAplikacje.Items[i].Controls.Count; k++)
						{
							try
							{
								if(dgAplikacje.Items[i].Controls[k].Controls[1] != null && dgAplikacje.Items[i].Controls[k].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								{
									CheckBox tmpCheckbox = (CheckBox) dgAplikacje.Items[i].Controls[k].Controls[1];

									ZmianaPraw.AplikacjePrawaRow aplikacjaPrawaRow = new ZmianaPraw.AplikacjePrawaRow();

									if(dgAplikacje.Items[i].Cells[0].Text != "&nbsp;")
									{
										aplikacjaPrawaRow.ID_APLIKACJI = new Guid(dgAplikacje.Items[i].Cells[0].Text);
										aplikacjaPrawaRow.NAZWA = dgAplikacje.Items[i].Cells[2].Text;
										aplikacjaPrawaRow.PRAWO_NOWE = tmpCheckbox.Checked;
										arrayJednostki.Add(aplikacjaPrawaRow);
									}
								}
							}
							catch{}
						}
					}
				}
				// Replaces the previous list wholesale, so entries for rows no longer in the grid
				// disappear.
				Session["ZATRUDNIENIE_APLIKACJE_PRAWA"] = arrayJednostki;
			}
			catch(System.Exception ex)
			{
				lblError.Text = Wspolne.FormatError("Błąd podczas zapisu aplikacji do sesji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Rebuilds ZATRUDNIENIE_MPZ_PRAWA from dgJednostki. It takes cell 0 as the unit ID, cell 2
		/// as the code and cell 3 as the name. It also stores both the checked and the enabled
		/// state, so a checkbox that was disabled comes back disabled when restored.
		/// </summary>
		private void ZapiszJednostkiDoSesji()
		{
			try
			{
				ArrayList arrayJednostki = new ArrayList();				

				for (int i = 0; i < dgJednostki.Items.Count; i++)
				{
					if(dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem)
					{
						for (int k = 0; k < dgJednostki.Items[i].Controls.Count; k++)
						{
							try
							{								
								if(dgJednostki.Items[i].Controls[k].Controls[1] != null && dgJednostki.Items[i].Controls[k].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
								{
									CheckBox tmpCheckbox = (CheckBox) dgJednostki.Items[i].Controls[k].Controls[1];

									ZmianaPraw.JednostkiPrawaRow jednostkaPrawaRow = new ZmianaPraw.JednostkiPrawaRow();

									if(dgJednostki.Items[i].Cells[0].Text != "&nbsp;")
									{
										jednostkaPrawaRow.ID_MPZ = new Guid(dgJednostki.Items[i].Cells[0].Text);
										jednostkaPrawaRow.KOD_MPZ = dgJednostki.Items[i].Cells[2].Text;
										jednostkaPrawaRow.NAZWA = dgJednostki.Items[i].Cells[3].Text;
										jednostkaPrawaRow.PRAWO_NOWE = tmpCheckbox.Checked;
										jednostkaPrawaRow.PRAWO_NOWE_ENABLED = tmpCheckbox.Enabled;
										arrayJednostki.Add(jednostkaPrawaRow);
									}											
								}
							}
							catch{}
						}
					}
				}

				Session["ZATRUDNIENIE_MPZ_PRAWA"] = arrayJednostki;
			}
			catch(System.Exception ex)
			{
				lblError.Text = Wspolne.FormatError("Błąd podczas zapisu jednostek do sesji: " + ex.ToString());
			}
		}

		/// <summary>
		/// Appends one table row per saved entry, copying ID, name and tick. The caller binds the
		/// grid afterwards.
		/// </summary>
		private void PrzepiszAplikacjeZSesji()
		{
			if(Session["ZATRUDNIENIE_APLIKACJE_PRAWA"] != null)
			{			
				ArrayList arrayJednostki = (ArrayList) Session["ZATRUDNIENIE_APLIKACJE_PRAWA"];

				for(int i = 0;i<arrayJednostki.Count;i++)
				{
					Class.ZmianaPraw.AplikacjePrawaRow aplikacjaPrawa = (Class.ZmianaPraw.AplikacjePrawaRow) arrayJednostki[i];

					DsZatrudnienie.AK_ZATRUDNIENIE_APLIKACJE_LISTRow aplikacjaPrawaRow = dsZatrudnienie.AK_ZATRUDNIENIE_APLIKACJE_LIST.NewAK_ZATRUDNIENIE_APLIKACJE_LISTRow();

					aplikacjaPrawaRow.ID_APLIKACJI = aplikacjaPrawa.ID_APLIKACJI;
					aplikacjaPrawaRow.NAZWA = aplikacjaPrawa.NAZWA;
					aplikacjaPrawaRow.PRAWO_NOWE = aplikacjaPrawa.PRAWO_NOWE;

					dsZatrudnienie.AK_ZATRUDNIENIE_APLIKACJE_LIST.Rows.Add(aplikacjaPrawaRow);
				}
			}
		}

		/// <summary>
		/// Restores units from the saved list. The single saved code (taken from grid cell 2) is
		/// written into both KOD_FK and KOD_UZYJ, because only one code was captured.
		/// </summary>
		private void PrzepiszJednostkiZSesji()
		{
			if(Session["ZATRUDNIENIE_MPZ_PRAWA"] != null)
			{			
				ArrayList arrayJednostki = (ArrayList) Session["ZATRUDNIENIE_MPZ_PRAWA"];

				for(int i = 0;i<arrayJednostki.Count;i++)
				{
					Class.ZmianaPraw.JednostkiPrawaRow jednostkaPrawa = (Class.ZmianaPraw.JednostkiPrawaRow) arrayJednostki[i];

					DsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LISTRow jednostkaPrawaRow = dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST.NewAK_ZATRUDNIENIE_MPZ_LISTRow();

					jednostkaPrawaRow.ID_MPZ = jednostkaPrawa.ID_MPZ;
					jednostkaPrawaRow.KOD_FK = jednostkaPrawa.KOD_MPZ;
					jednostkaPrawaRow.KOD_UZYJ = jednostkaPrawa.KOD_MPZ;
					jednostkaPrawaRow.NAZWA = jednostkaPrawa.NAZWA;
					jednostkaPrawaRow.PRAWO_NOWE = jednostkaPrawa.PRAWO_NOWE;
					jednostkaPrawaRow.PRAWO_NOWE_ENABLED = jednostkaPrawa.PRAWO_NOWE_ENABLED;

					dsZatrudnienie.AK_ZATRUDNIENIE_MPZ_LIST.Rows.Add(jednostkaPrawaRow);
				}
			}
		}

		/// <summary>
		/// Saves to session only when no error is shown on this request, so a failed load leaves
		/// the earlier session lists untouched. It then returns to the details page, keeping browse
		/// mode or otherwise asking it to refresh; Redirect with true ends the response here.
		/// </summary>
		protected void btnPowrot_Click(object sender, System.EventArgs e) {
			if(lblError.Text == "")
				ZapiszDoSesji();

			if(Request["AKCJA"] == "PRZEGLADAJ")
				Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=PRZEGLADAJ",true);
			else
				Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ",true);
		}

		/// <summary>
		/// Same save rule as the back button; the current AKCJA value is passed on unchanged to the
		/// attachments page.
		/// </summary>
		protected void btnZalaczniki_Click(object sender, System.EventArgs e) {
			if(lblError.Text == "")
				ZapiszDoSesji();

			Response.Redirect("AdmZatrudnienieZalaczniki.aspx?AKCJA=" + Request["AKCJA"],true);
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the grid event handlers are attached
		/// before the page's Init processing continues.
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
		/// Creates the connection, the command and the dataset with the en-US locale, and wires the
		/// grid events; the connection string set here is overwritten in Page_Load.
		/// </summary>
		private void InitializeComponent()
		{    
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdPrawa = new System.Data.SqlClient.SqlCommand();
			this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=dbuser01;data source=dbserver.example;pers" +
				"ist security info=True;initial catalog=KOLKaP_TEST;password=";
			// 
			// cmdPrawa
			// 
			this.cmdPrawa.CommandText = "dbo.[AK_PRAWA_APLIKACJI_LIST]";
			this.cmdPrawa.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdPrawa.Connection = this.conn;
			this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdPrawa.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRAWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// dsZatrudnienie
			// 
			this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
			this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
			this.dgAplikacje.ItemDataBound += new DataGridItemEventHandler(this.dgAplikacje_ItemDataBound);
			this.dgJednostki.ItemCreated += new DataGridItemEventHandler(this.dgJednostki_ItemCreated);
			((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

		}
		#endregion

		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button btnZalaczniki;
		protected System.Web.UI.WebControls.Button btnZatwierdz;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DropDownList ddlSchematyUprawnien;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// In each data row, cell 0 holds the application ID, cell 2 its name, and a checkbox is
		/// the second child of one of the cells.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid dgAplikacje;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// In each data row, cell 0 holds the unit ID, cell 2 its code and cell 3 its name.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid dgJednostki;

		#region "AUTOCHECK"
		private void dgAplikacje_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

			if(Session["ZATRUDNIENIE_ROW"] != null)
			{
				Zatrudnienie.ZatrudnienieRow zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow) Session["ZATRUDNIENIE_ROW"];

				if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
				{
					for(int k = 0; k < e.Item.Controls.Count; k++)
					{
						try
						{
							if(e.Item.Controls[k].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
							{
								CheckBox tmpCheckbox = (CheckBox) e.Item.Controls[k].Controls[1];

								if(e.Item.Cells[0].Text != "&nbsp;" && e.Item.Cells[0].Text.ToLower() == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0")
								{
									tmpCheckbox.AutoPostBack = true;
								}	
							}
						}
						catch{}
					}
				}
			}
		}

		/// <summary>
		/// Saves the current unit ticks first, then reloads units with poZmianie true, which
		/// re-queries and reapplies those ticks. Reversing the two calls would save the fresh grid
		/// and lose the user's choices.
		/// </summary>
		public void cb_CheckedChanged(Object sender, EventArgs e)
		{
            ZapiszJednostkiDoSesji();

            OdswiezMpz(true);
		}
		#endregion

		/// <summary>
		/// Attached to dgJednostki.ItemCreated in InitializeComponent, but it has an empty body, so
		/// creating grid items triggers no extra work.
		/// </summary>
		private void dgJednostki_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

		}

	}
}
