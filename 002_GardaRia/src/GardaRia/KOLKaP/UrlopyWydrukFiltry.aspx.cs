/*
 * Lets the user pick MPZ rows, contract types, a year and the leave columns to show, then starts a
 * leave report in a popup window. On the first request Page_Load points conn at the session's
 * connection string. It then fills dsUrlopy.MPZ_LIST and dsUrlopy.S_UMOW_LIST from two stored
 * procedures, binds dgJednostki and dgSUmow, and ticks every row. The two report buttons validate
 * the form and let PrzygotujZestawienie turn the ticked grid rows into a DataSet kept in
 * Session["SQLParams_URLOPY"]. They then write a script that opens either a waiting page fed
 * through session or UrlopyWydruk.aspx. The sort column and direction for dgJednostki live in
 * ViewState across postbacks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
	public class UrlopyWydrukFiltry : System.Web.UI.Page
	{
		protected System.Data.SqlClient.SqlCommand cmdSUmow;
		/// <summary>
		/// Created with a fixed connection string in InitializeComponent; Page_Load replaces it
		/// with the session's string on each request that has one, before any list is loaded.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.SqlClient.SqlCommand cmdMPZ;
		/// <summary>
		/// Typed dataset holding MPZ_LIST and S_UMOW_LIST; both stored procedure results are loaded
		/// into it, and its tables are the sources of dvMPZ and dvSUmow.
		/// </summary>
		protected DsUrlopy dsUrlopy;
		/// <summary>
		/// Sorted view over MPZ_LIST; it starts sorted by "NAZWA" and dgJednostki_SortCommand
		/// changes its Sort string.
		/// </summary>
		protected System.Data.DataView dvMPZ;
		protected System.Data.DataView dvSUmow;
		protected System.Web.UI.WebControls.CheckBox ceZalegle;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.TextBox tbRok;
		protected System.Web.UI.WebControls.LinkButton btnPobierzXlsx;
		protected System.Web.UI.WebControls.LinkButton btnWybierz;
		protected System.Web.UI.WebControls.DataGrid dgSUmow;
		protected System.Web.UI.WebControls.Label lblJednostki;
		protected System.Web.UI.WebControls.Label lblKoluny;
		protected System.Web.UI.WebControls.CheckBox ceAktywne;
		protected System.Web.UI.WebControls.LinkButton btnMpzWszystkie;
		protected System.Web.UI.WebControls.LinkButton btnMpzOdwroc;
		protected System.Web.UI.WebControls.DataGrid dgJednostki;
		protected System.Web.UI.WebControls.CheckBox ceBiezacy;
		protected System.Web.UI.WebControls.CheckBox ceZalegly;
		protected System.Web.UI.WebControls.CheckBox ceWykorzystany;
		protected System.Web.UI.WebControls.CheckBox cePozostaly;
		protected System.Web.UI.WebControls.CheckBox ceZdrowotny;
		protected System.Web.UI.WebControls.CheckBox ceOpiekaNadDzieckiem;
		protected System.Web.UI.WebControls.CheckBox ceEkwiwalent;
		protected System.Web.UI.WebControls.CheckBox ceWyswietlGodziny;
		protected System.Web.UI.WebControls.CheckBox ceAktualniPracownicy;

		/// <summary>
		/// The session connection string must exist before any list is loaded; without it the page
		/// writes Wspolne.noSession and skips the rest of Page_Load.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["CONNECTION_STRING"]!=null)
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}
            
			// Lists are queried and all rows ticked only on the first request; on postbacks the
			// grids are not rebound here, so the user's ticks stay until a sort reloads the MPZ
			// list.
			if (!IsPostBack)
			{
				OdswiezMPZ();
				OdswiezRodzajeUmow();
                tbRok.Text = DateTime.Now.Year.ToString();
			}
				// This runs on every request, not only the first, so the spreadsheet button
				// appears exactly when the "ZENDERIO_URL" app setting exists.
				btnPobierzXlsx.Visible = System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null;
        
        }
		
		/// <summary>
		/// Reloads the MPZ list for the firm in Session["ID_FIRMY"]; unboxing to Guid throws if
		/// that key is missing or holds another type. On a failed query the error is shown and the
		/// grid is not rebound. After binding it ticks every row through btnMpzWszystkie_Click, so
		/// each reload, including the one after a sort, discards the user's earlier ticks.
		/// </summary>
		private void OdswiezMPZ()
		{
			cmdMPZ.Parameters["@P_ID_FIRMY"].Value = (System.Guid)Session["ID_FIRMY"];
            // These two filter values are fixed here for every load of the list.
            cmdMPZ.Parameters["@P_WSZYSTKIE"].Value = 0;
            cmdMPZ.Parameters["@P_AKTYWNE"].Value = "T";
			
			string error="";
			if (!Data.GetTable(cmdMPZ, dsUrlopy.MPZ_LIST, ref error))
			{
				lblError.Text = Wspolne.FormatError(error);
				return;
			}

			dgJednostki.DataBind();
			btnMpzWszystkie_Click(this, EventArgs.Empty);
		}		

		private void OdswiezRodzajeUmow()
		{
			cmdSUmow.Parameters["@P_FAKTURA"].Value = System.DBNull.Value;
			cmdSUmow.Parameters["@P_PRACA"].Value = "T";
			cmdSUmow.Parameters["@P_ZLECENIE"].Value = System.DBNull.Value;
			cmdSUmow.Parameters["@P_DZIELO"].Value = System.DBNull.Value;
			cmdSUmow.Parameters["@P_ID_FIRMY"].Value = (System.Guid)Session["ID_FIRMY"];

			string error="";
			if (!Data.GetTable(cmdSUmow, dsUrlopy.S_UMOW_LIST, ref error))
			{
				lblError.Text = Wspolne.FormatError(error);
				return;
			}

			//Domyślne zaznaczenie wszystkich rodzajów umów
			for (int i=0;i<dsUrlopy.S_UMOW_LIST.Rows.Count;i++)
			{
				// Rows already marked "T" only get SELECTED_BOOL set; any other SELECTED value is
				// overwritten with "T". After this loop every row has SELECTED "T" and
				// SELECTED_BOOL true.
				if (dsUrlopy.S_UMOW_LIST.Rows[i]["SELECTED"].ToString()=="T")
				{
					dsUrlopy.S_UMOW_LIST.Rows[i]["SELECTED_BOOL"] = true;
				}
				else
				{
					dsUrlopy.S_UMOW_LIST.Rows[i]["SELECTED"] = "T";
					dsUrlopy.S_UMOW_LIST.Rows[i]["SELECTED_BOOL"] = true;
				}
			}

			// After binding, the ticks are set on the grid checkboxes directly. Each data row's
			// checkbox is expected at Cells[0].Controls[1] and its ID text in Cells[1]. A grid row
			// is ticked when that text equals a table row's ID_UMOWY. Every table row is compared
			// with every grid item, so the work grows with rows times items.
			dgSUmow.DataBind();
			for (int i=0;i<dsUrlopy.S_UMOW_LIST.Rows.Count;i++)
			{
				for (int j=0;j<dgSUmow.Items.Count;j++)
				{
					// Only data rows (Item, AlternatingItem, SelectedItem) are touched; header,
					// footer and pager items are skipped.
					if (dgSUmow.Items[j].ItemType == ListItemType.AlternatingItem || dgSUmow.Items[j].ItemType == ListItemType.Item || dgSUmow.Items[j].ItemType == ListItemType.SelectedItem) 
					{
						if (dgSUmow.Items[j].Cells[0]!=null && dgSUmow.Items[j].Cells[0].Controls[1]!=null && dgSUmow.Items[j].Cells[0].Controls[1] as CheckBox != null && dgSUmow.Items[j].Cells[1]!=null)
						{
							if (dgSUmow.Items[j].Cells[1].Text == dsUrlopy.S_UMOW_LIST.Rows[i]["ID_UMOWY"].ToString() && dsUrlopy.S_UMOW_LIST.Rows[i]["SELECTED"].ToString()=="T")
							{
								(dgSUmow.Items[j].Cells[0].Controls[1] as CheckBox).Checked = true;
							}
						}
					}
				}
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
			this.cmdSUmow = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.cmdMPZ = new System.Data.SqlClient.SqlCommand();
			this.dsUrlopy = new DsUrlopy();
			this.dvMPZ = new System.Data.DataView();
			this.dvSUmow = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvMPZ)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvSUmow)).BeginInit();
			this.dgJednostki.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgJednostki_SortCommand);
			// 
			// cmdSUmow
			// 
			this.cmdSUmow.CommandText = "dbo.[S_UMOW_LIST]";
			this.cmdSUmow.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdSUmow.Connection = this.conn;
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DOMYSLNA", System.Data.SqlDbType.VarChar, 1));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FAKTURA", System.Data.SqlDbType.VarChar, 1));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZUS", System.Data.SqlDbType.VarChar, 1));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRACA", System.Data.SqlDbType.VarChar, 1));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZLECENIE", System.Data.SqlDbType.VarChar, 1));
			this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DZIELO", System.Data.SqlDbType.VarChar, 1));
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=DEVSTATION;packet size=4096;user id=appuser;data source=sqlhost.example;persis" +
				"t security info=True;initial catalog=LanriZo_TEST;password=";
			// 
			// cmdMPZ
			// 
			this.cmdMPZ.CommandText = "dbo.[MPZ_LIST]";
			this.cmdMPZ.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdMPZ.Connection = this.conn;
			this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSZYSTKIE", System.Data.SqlDbType.Bit, 1));
			this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
			// 
			// dsUrlopy
			// 
			this.dsUrlopy.DataSetName = "DsUrlopy";
			this.dsUrlopy.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dvMPZ
			// 
			this.dvMPZ.Sort = "NAZWA";
			this.dvMPZ.Table = this.dsUrlopy.MPZ_LIST;
			this.dvSUmow.Table = this.dsUrlopy.S_UMOW_LIST;
			((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvMPZ)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvSUmow)).EndInit();
		}
		#endregion


        /// <summary>
        /// Ticks the checkbox in every data row of dgJednostki. Besides the button, OdswiezMPZ
        /// calls it after each bind to make all MPZ rows selected by default.
        /// </summary>
        protected void btnMpzWszystkie_Click(object sender, System.EventArgs e)
		{
			for (int i=0;i<dgJednostki.Items.Count;i++)
			{
				if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem) 
				{
					if (dgJednostki.Items[i].Cells[0]!=null && dgJednostki.Items[i].Cells[0].Controls[1]!=null && dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox != null)
					{
						(dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Flips each MPZ row's checkbox. With row A ticked and row B unticked, one click leaves A
		/// unticked and B ticked, and a second click restores the first state.
		/// </summary>
		protected void btnMpzOdwroc_Click(object sender, System.EventArgs e)
		{
			for (int i=0;i<dgJednostki.Items.Count;i++)
			{
				if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem) 
				{
					if (dgJednostki.Items[i].Cells[0]!=null && dgJednostki.Items[i].Cells[0].Controls[1]!=null && dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox != null)
					{
						if ((dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked)
						{
							(dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked = false;
						}
						else
						{
							(dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked = true;
						}
					}
				}
			}
		}

		protected void ceAktywne_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Returns to the page named in the STRONA request parameter, but only when
		/// JestAdresemLokalnym accepts it; otherwise the click does nothing. Response.Redirect with
		/// true ends the current response.
		/// </summary>
		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			if (Request.Params["STRONA"]!=null && JestAdresemLokalnym(Request.Params["STRONA"].ToString()))
			{
				Response.Redirect(Request.Params["STRONA"].ToString(), true);
			}		
		}

		private static bool JestAdresemLokalnym(string adres)
		{
			if (string.IsNullOrEmpty(adres) || adres.StartsWith("//") || adres.StartsWith("/\\") || adres.StartsWith("\\"))
			{
				return false;
			}
			Uri uri;
			return Uri.TryCreate(adres, UriKind.RelativeOrAbsolute, out uri) && !uri.IsAbsoluteUri;
		}

		/// <summary>
		/// The checks run in this order. First, at least one of ceBiezacy, ceWykorzystany,
		/// ceZalegly or cePozostaly must be ticked; the other column boxes alone do not count. Next
		/// comes a non-empty whole-number year, then at least one MPZ row and one contract type.
		/// Any failure leaves a message in lblError and opens nothing.
		/// </summary>
		protected void btnWybierz_Click(object sender, EventArgs e)
		{
            if (ceBiezacy.Checked || ceWykorzystany.Checked || ceZalegly.Checked || cePozostaly.Checked)
            {
                int? Rok = null;

                if (tbRok.Text != "")
                {
                    try
                    {
                        // Convert.ToInt32 throws on text such as "20x4" or a number beyond the
                        // Int32 range, which lands in the catch. Values such as "0" or "-5" pass,
                        // since no range is checked.
                        Rok = Convert.ToInt32(tbRok.Text);
                    }
                    catch
                    {
                        lblError.Text = Wspolne.FormatError("Nie prawidłowa wartość pola: Rok.");
                        return;
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatKomunikat("Pole ROK nie może być puste.");
                    return;
                }
                if (ceBiezacy.Checked || ceWykorzystany.Checked || ceZalegly.Checked || cePozostaly.Checked)
                {
                    // PrzygotujZestawienie either stores a new DataSet under "SQLParams_URLOPY" or
                    // removes the key. A null here therefore means no MPZ row or no contract type
                    // was ticked, and the more specific message it set is replaced by this one.
                    PrzygotujZestawienie();
                    if (Session["SQLParams_URLOPY"] == null)
                    {
                        lblError.Text = Wspolne.FormatError("Nie wybrano żadnej jednostki lub brak typu umowy.");
                        return;
                    }
                    else
                    {
                        if ((Session["SQLParams_URLOPY"] as DataSet).Tables.Count == 1)
                        {
                            lblError.Text = Wspolne.FormatError("Brak typu umowy.");
                            return;
                        }
                        // When "ZENDERIO_URL" is set, the parameters are handed over through session to
                        // the waiting page, and the session key must equal the rodzaj value in the
                        // URL. Otherwise UrlopyWydruk.aspx is opened with its options in the query
                        // string.
                        if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                        {
                            // The parameter object carries the firm, the selection DataSet as XML
                            // from GetXml, and the column flags. The single year fills both RokOd
                            // and RokDo; Rok has a value here because empty or invalid text has
                            // already returned. Any exception while filling it, for example from a
                            // missing ID_FIRMY, is shown and ends the click.
                            brineBex.WykorzystanieUrlopowParametry parametry = new brineBex.WykorzystanieUrlopowParametry();
                            try
                            {
                                parametry.IdFirmy = (Guid)Session["ID_FIRMY"];
                                parametry.ParametryXml = (Session["SQLParams_URLOPY"] as DataSet).GetXml();
                                parametry.IdPracownika = null;
                                parametry.Aktualne = ceAktualniPracownicy.Checked ? "T" : "N";
                                parametry.NieRozliczone = "N";
                                parametry.RokOd = Rok.Value;
                                parametry.RokDo = Rok.Value;
                                parametry.PokazGodziny = ceWyswietlGodziny.Checked;
                                parametry.PokazPozostaly = cePozostaly.Checked;
                                parametry.PokazWykorzystany = ceWykorzystany.Checked;
                                parametry.PokazEkwiwalent = ceEkwiwalent.Checked;
                                parametry.PokazBiezacy = ceBiezacy.Checked;
                                parametry.PokazZalegly = ceZalegly.Checked;
                                parametry.PokazZdrowotny = ceZdrowotny.Checked;
                                parametry.PokazOpiekaDziecko = ceOpiekaNadDzieckiem.Checked;
                                parametry.PokazStanNaDzien = true;

                                // Firm name and version are optional and are copied only when
                                // present in session.
                                if (Session["NAZWA_FIRMY"] != null)
                                {
                                    parametry.NazwaFirmy = Session["NAZWA_FIRMY"].ToString();
                                }

                                if (Session["WERSJA"] != null)
                                {
                                    parametry.Wersja = Session["WERSJA"].ToString();
                                }

                                Session["WykorzystanieUrlopowPobierzPdf"] = parametry;
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                                return;
                            }
                            // The popup is opened by a script written directly into the response
                            // ahead of the page markup; the new window then requests the waiting
                            // page.
                            Response.Write("<script>window.open('PobierzPlikOknoOczekiwania.aspx?rodzaj=WykorzystanieUrlopowPobierzPdf',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=400,height=150,left=400,top=300');</script>");
                            return;
                            
                        }
                        else
                        {
                            // The URL carries the year and the column flags, each keyed by the
                            // control ID with bool.ToString() text, e.g.
                            // "&ceBiezacy=True&ceZalegly=False". The chosen MPZ and contract IDs
                            // travel only in Session["SQLParams_URLOPY"].
                            Response.Write("<script>window.open('UrlopyWydruk.aspx?tbRok=" + tbRok.Text + "&ceWyswietlGodziny=" + ceWyswietlGodziny.Checked.ToString() + "&ceBiezacy=" + ceBiezacy.Checked.ToString() + "&ceZalegly=" + ceZalegly.Checked.ToString() + "&ceWykorzystany=" + ceWykorzystany.Checked.ToString() + "&ceEkwiwalent=" + ceEkwiwalent.Checked.ToString() + "&cePozostaly=" + cePozostaly.Checked.ToString() + "&ceAktualniPracownicy=" + ceAktualniPracownicy.Checked.ToString() + "&ceZdrowotny=" + ceZdrowotny.Checked.ToString() + "&ceOpiekaNadDzieckiem=" + ceOpiekaNadDzieckiem.Checked.ToString() + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');</script>");
                            return;
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatKomunikat("Wybierz przynajmniej jedną wyświetlaną kolumnę");
                    return;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatKomunikat("Wybierz przynajmniej jedną wyświetlaną kolumnę");
                return;
            }
        }
        /// <summary>
        /// Does the same validation and parameter building as btnWybierz_Click. The object is
        /// stored under "WykorzystanieUrlopowPobierzXlsx" and the waiting page is opened with that
        /// rodzaj. Changes to the checks have to be made in both handlers.
        /// </summary>
        protected void btnPobierzXlsx_Click(object sender, EventArgs e)
        {
            if (ceBiezacy.Checked || ceWykorzystany.Checked || ceZalegly.Checked || cePozostaly.Checked)
            {
                int? Rok = null;

                if (tbRok.Text != "")
                {
                    try
                    {
                        Rok = Convert.ToInt32(tbRok.Text);
                    }
                    catch
                    {
                        lblError.Text = Wspolne.FormatError("Nie prawidłowa wartość pola: Rok.");
                        return;
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatKomunikat("Pole ROK nie może być puste.");
                    return;
                }
                if (ceBiezacy.Checked || ceWykorzystany.Checked || ceZalegly.Checked || cePozostaly.Checked)
                {
                    PrzygotujZestawienie();
                    if (Session["SQLParams_URLOPY"] == null)
                    {
                        lblError.Text = Wspolne.FormatError("Nie wybrano żadnej jednostki lub brak typu umowy.");
                        return;
                    }
                    else
                    {
                        if ((Session["SQLParams_URLOPY"] as DataSet).Tables.Count == 1)
                        {
                            lblError.Text = Wspolne.FormatError("Brak typu umowy.");
                            return;
                        }
                      
                        // With no "ZENDERIO_URL" nothing happens, but the button is hidden in that case
                        // by Page_Load.
                        if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                        {
                            brineBex.WykorzystanieUrlopowParametry parametry = new brineBex.WykorzystanieUrlopowParametry();
                            try
                            {
                                parametry.IdFirmy = (Guid)Session["ID_FIRMY"];
                                parametry.ParametryXml = (Session["SQLParams_URLOPY"] as DataSet).GetXml();
                                parametry.IdPracownika = null;
                                parametry.Aktualne = ceAktualniPracownicy.Checked ? "T" : "N";
                                parametry.NieRozliczone = "N";
                                parametry.RokOd = Rok.Value;
                                parametry.RokDo = Rok.Value;
                                parametry.PokazGodziny = ceWyswietlGodziny.Checked;
                                parametry.PokazPozostaly = cePozostaly.Checked;
                                parametry.PokazWykorzystany = ceWykorzystany.Checked;
                                parametry.PokazEkwiwalent = ceEkwiwalent.Checked;
                                parametry.PokazBiezacy = ceBiezacy.Checked;
                                parametry.PokazZalegly = ceZalegly.Checked;
                                parametry.PokazZdrowotny = ceZdrowotny.Checked;
                                parametry.PokazOpiekaDziecko = ceOpiekaNadDzieckiem.Checked;
                                parametry.PokazStanNaDzien = true;

                                if (Session["NAZWA_FIRMY"] != null)
                                {
                                    parametry.NazwaFirmy = Session["NAZWA_FIRMY"].ToString();
                                }

                                if (Session["WERSJA"] != null)
                                {
                                    parametry.Wersja = Session["WERSJA"].ToString();
                                }

                                Session["WykorzystanieUrlopowPobierzXlsx"] = parametry;
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                                return;
                            }
                            Response.Write("<script>window.open('PobierzPlikOknoOczekiwania.aspx?rodzaj=WykorzystanieUrlopowPobierzXlsx',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=400,height=150,left=400,top=300');</script>");
                            return;
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatKomunikat("Wybierz przynajmniej jedną wyświetlaną kolumnę");
                    return;
                }
                
            }
            else
            {
                lblError.Text = Wspolne.FormatKomunikat("Wybierz przynajmniej jedną wyświetlaną kolumnę");
                return;
            }
        }
        /// <summary>
        /// Turns the ticked rows of both grids into a DataSet named "SQL_Parametry". It has a
        /// CHECKED_MPZ table (ID_MPZ) and a CHECKED_UMOWY table (ID_UMOWY), each holding Guids
        /// parsed from Cells[1] text. GetXml later yields one CHECKED_MPZ element per ticked MPZ
        /// row and one CHECKED_UMOWY element per ticked type, all inside SQL_Parametry.
        /// </summary>
        private void PrzygotujZestawienie()
		{
			DataSet ds = new DataSet("SQL_Parametry");
			DataTable dt = new DataTable("CHECKED_MPZ");
			DataColumn dc = new DataColumn("ID_MPZ", typeof(System.Guid));
			dt.Columns.Add(dc);
			DataRow dr;

			//Pobranie jednostek
			for (int i=0;i<dgJednostki.Items.Count;i++)
			{
				if (dgJednostki.Items[i].ItemType == ListItemType.AlternatingItem || dgJednostki.Items[i].ItemType == ListItemType.Item || dgJednostki.Items[i].ItemType == ListItemType.SelectedItem) 
				{
					if (dgJednostki.Items[i].Cells[0]!=null && dgJednostki.Items[i].Cells[0].Controls[1]!=null && dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox != null)
					{
						if ((dgJednostki.Items[i].Cells[0].Controls[1] as CheckBox).Checked && dgJednostki.Items[i].Cells[1]!=null)
						{
							dr = dt.NewRow();
							// new Guid throws FormatException if the cell text is not a Guid; the
							// callers make this call outside any try, so the exception leaves the
							// click handler.
							dr["ID_MPZ"] = new Guid(dgJednostki.Items[i].Cells[1].Text);
							dt.Rows.Add(dr);
						}
					}
				}
			}

			// With no MPZ ticked the key is removed, so a selection stored by an earlier click is
			// not reused; the contract-type check below works the same way.
			if (dt.Rows.Count > 0)
			{
                ds.Tables.Add(dt);
            }
            else
			{
				lblError.Text = Wspolne.FormatError("Nie wybrano żadnej jednoski.");
				Session.Remove("SQLParams_URLOPY");
				return;
			}

			dt = new DataTable("CHECKED_UMOWY");
			dc = new DataColumn("ID_UMOWY", typeof(System.Guid));
			dt.Columns.Add(dc);

			for (int i=0;i<dgSUmow.Items.Count;i++)
			{
				if (dgSUmow.Items[i].ItemType == ListItemType.AlternatingItem || dgSUmow.Items[i].ItemType == ListItemType.Item || dgSUmow.Items[i].ItemType == ListItemType.SelectedItem) 
				{
					if (dgSUmow.Items[i].Cells[0]!=null && dgSUmow.Items[i].Cells[0].Controls[1]!=null && dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox != null)
					{
						if ((dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked && (dgSUmow.Items[i].Cells[0].Controls[1] as CheckBox).Checked && dgSUmow.Items[i].Cells[1]!=null)
						{
							dr = dt.NewRow();
							dr["ID_UMOWY"] = new Guid(dgSUmow.Items[i].Cells[1].Text);
							dt.Rows.Add(dr);
						}
					}
				}
			}

			if (dt.Rows.Count > 0)
			{
                ds.Tables.Add(dt);
            }
            else
			{
				lblError.Text = Wspolne.FormatError("Brak typu umowy.");
				Session.Remove("SQLParams_URLOPY");
				return;
			}

            // Both branches end with ds stored under "SQLParams_URLOPY", replacing any earlier
            // set.
            if (Session["SQLParams_URLOPY"] == null)
            {
                Session.Add("SQLParams_URLOPY", ds);
            }
            else
            {
                Session["SQLParams_URLOPY"] = ds;
            }

        }

		/// <summary>
		/// Paints the column whose SortExpression equals SortingCol silver and clears the colour on
		/// all others, so only the current sort column is highlighted.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i=0;i<dgJednostki.Columns.Count;i++)
			{
				if (dgJednostki.Columns[i].SortExpression == SortingCol)
				{
					dgJednostki.Columns[i].ItemStyle.BackColor = Color.Silver;
				}
				else
				{
					dgJednostki.Columns[i].ItemStyle.BackColor = Color.Empty;
				}
			}
		}

		#region Old sorting
		/// <summary>
		/// Kept in ViewState so it survives postbacks; the default "NAZWA" matches the initial sort
		/// of dvMPZ.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (ViewState["SortingCol"]!=null)
				{
					return ViewState["SortingCol"].ToString();
				}
				return "NAZWA";
			}
			set
			{
				ViewState["SortingCol"] = value;
			}
		}
		
		/// <summary>
		/// Set to "ASC" or "DESC" by dgJednostki_SortCommand; the default is "ASC".
		/// </summary>
		public string SortingDir
		{
			get
			{
				if (ViewState["SortingDir"]!=null)
				{
					return ViewState["SortingDir"].ToString();
				}
				return "ASC";
			}
			set
			{
				ViewState["SortingDir"] = value;
			}
		}

		/// <summary>
		/// A new column sorts ascending, and clicking the current one toggles the direction. Since
		/// SortingCol starts as "NAZWA", the first click on that header gives "NAZWA DESC", while a
		/// first click on another column gives that column with "ASC". The MPZ list is then
		/// reloaded, which ticks every row again.
		/// </summary>
		private void dgJednostki_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression != SortingCol)
			{
				SortingCol = e.SortExpression;
				SortingDir = "ASC";
			}
			else
			{
				if (SortingDir == "ASC")
				{
					SortingDir = "DESC";
				}
				else
				{
					SortingDir = "ASC";
				}
			}
			// Clears the selected row before the list is reloaded in a new order.
			dgJednostki.SelectedIndex = -1;

			ZaznaczKolumne();
			dvMPZ.Sort=SortingCol+" "+SortingDir;
			OdswiezMPZ();
		}
		#endregion
	}
}
