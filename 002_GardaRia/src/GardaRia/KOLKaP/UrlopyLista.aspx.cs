/*
 * Shows employees' leave balances from the URLOPY_LIST stored procedure, lets the user filter and
 * sort them, and leads on to a print-filter page. Page_Load binds the session connection string,
 * reads a permission and a monthly window of blocked days from options, and on first load fills
 * the unit list and restores filters kept in session. Odswiez copies the filter controls into
 * cmdUrlopyList parameters, fills dsUrlopy.URLOPY_LIST, sets the sort on dvUmowy from ViewState
 * and binds dgUrlopy with a renderer that adds a grouped header row. btnDrukuj_Click writes the
 * filters to session before redirecting, so a later first load of this page can restore them.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.Data.SqlClient;
	using System.Linq;
	using GardaRia.DataMod;
	using DevExpress.Web;
	using System.Collections;
	using System.Web.UI.WebControls;
	using GardaRia.KOLKaP.Class;
	using System.Drawing;

	public class UrlopyLista : System.Web.UI.Page
	{
		/// <summary>
		/// Typed dataset created anew on each request in InitializeComponent; its URLOPY_LIST table
		/// receives the stored procedure result and is also the table behind dvUmowy.
		/// </summary>
		protected DsUrlopy dsUrlopy;
		/// <summary>
		/// Its connection string is replaced on every load from the session value CONNECTION_STRING
		/// before any command runs.
		/// </summary>
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.DataView dvUmowy;
		/// <summary>
		/// Calls dbo.[URLOPY_LIST]; the parameters are declared in InitializeComponent and their
		/// values are set by Odswiez before each query.
		/// </summary>
		protected System.Data.SqlClient.SqlCommand cmdUrlopyList;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblRok;
		protected System.Web.UI.WebControls.Label lblPracownik;
		protected System.Web.UI.WebControls.Label lblBiezacy;
		protected System.Web.UI.WebControls.Label lblZalegly;
		protected System.Web.UI.WebControls.Label lblWypEkwiwalent;
		protected System.Web.UI.WebControls.Label lblWykorzystany;
		protected System.Web.UI.WebControls.Label lblPozostaly;
		protected System.Web.UI.WebControls.Label lblZdrowotny;
		protected System.Web.UI.WebControls.Label lblPozZdrowotny;
		protected System.Web.UI.WebControls.Label lblOpiekaNadDzieckiem;
		protected System.Web.UI.WebControls.Label lblPozOpiekunczy;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Label lblError;

		protected System.Web.UI.WebControls.Label lblKomunikat;
		protected System.Web.UI.WebControls.TextBox tbNazwisko;
		protected System.Web.UI.WebControls.TextBox tbImie;
		protected System.Web.UI.WebControls.TextBox tbPesel;
		protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
		protected System.Web.UI.WebControls.LinkButton btnOdswiez;
		protected System.Web.UI.WebControls.CheckBox ceZObowiazujacaUmowaDla;
		protected System.Web.UI.WebControls.Label lblJednostka;
		protected System.Web.UI.WebControls.DropDownList ddlJednostka;
		protected System.Web.UI.WebControls.TextBox tbRokOd;
		protected System.Web.UI.WebControls.LinkButton btnDrukuj;
		protected System.Web.UI.WebControls.Label lblStan;
		protected System.Web.UI.WebControls.DataGrid dgUrlopy;
		protected System.Web.UI.WebControls.Label lblSkroconaNormaInfo;
		

		#region WEB
		protected void Page_Load(object sender, System.EventArgs e)
		{



			// Without a connection string in session the page writes a message and stops, so no
			// options are read and no filters are restored.
			if (Session["CONNECTION_STRING"] != null)
			{
				conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			#region odczyt i zastosowanie opcji

			
			string blad = "";

			// The helper reports failure through blad, so a non-empty blad is treated as an error
			// whatever the returned flag says.
			bool bWykonanie = Prawa.Odczytaj("KA#KARTOTEKA_URLOPOWA_WWW#WYK_URLOPOW", Prawa.Rodzaj.PRAWO_WYKONANIE, ref blad);
			if (blad != "")
			{
				lblError.Text = Wspolne.FormatJQueryError(blad);
				return;
			}

			//od dnia
			string opcje_OdDnia = "";
			// Failure is either a message in blad or a false return with no message, and each case
			// has its own error text.
			bool odczytano_OdDnia = Data.OdczytajOpcje("URL_WWW_NIE_WYSW_OD", ref blad, ref opcje_OdDnia);
			if (blad != "")
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu daty od nie wyswietlania urlopów: " + blad);
				return;
			}
			if (!odczytano_OdDnia)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu daty od nie wyswietlania urlopów (brak komunikatu). ");
				return;
			}

			//Do dnia
			string opcje_DoDnia = "";
			bool odczytano_DoDnia = Data.OdczytajOpcje("URL_WWW_NIE_WYSW_DO", ref blad, ref opcje_DoDnia);
			if (blad != "")
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu daty do nie wyswietlania urlopów: " + blad);
				return;
			}
			if (!odczytano_DoDnia)
			{
				lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu daty do nie wyswietlania urlopów (brak komunikatu). ");
				return;
			}
			// Both stay 0 unless both options are non-blank, and 0/0 never blocks anything (see
			// the day check below).
			int dzien_od = 0;
			int dzien_do = 0;

			if (opcje_OdDnia != null && opcje_OdDnia.Trim() != "" && opcje_DoDnia != null && opcje_DoDnia.Trim() != "")
			{
				//od
				try
				{
					// Convert.ToInt16 throws on non-numeric text and on values outside the Int16
					// range, which the catch turns into a page error.
					dzien_od = Convert.ToInt16(opcje_OdDnia);
				}
				catch (Exception exc)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji daty od nie wyswietlania urlopów (" + opcje_OdDnia + "): " + exc.ToString());
					return;
				}

				//do
				try
				{
					dzien_do = Convert.ToInt16(opcje_DoDnia);
				}
				catch (Exception exc)
				{
					lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji daty do nie wyswietlania urlopów (" + opcje_DoDnia + "): " + exc.ToString());
					return;
				}

				if (dzien_do < dzien_od)
				{
					lblError.Text = Wspolne.FormatJQueryError("Data DO (" + dzien_do.ToString() + ") nie wyswietlania urlopów nie może być mniejsza od daty OD (" + dzien_od.ToString() + ").");
					return;
				}
			}


			// The window is inclusive at both ends and compared with today's day of the month:
			// with od=25 and do=31 the 28th is blocked and the 3rd is not. With the 0/0 defaults,
			// 0 <= Day always holds but 0 >= Day never does, because Day is at least 1.
			if (dzien_od <= DateTime.Now.Day)
			{
				if (dzien_do >= DateTime.Now.Day)
				{
					//blokujemy
					btnOdswiez.Enabled = false;
					// Clearing bWykonanie here also disables btnDrukuj a few lines below.
					bWykonanie = false;
					lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Od dnia " + dzien_od.ToString() + " do dnia " + dzien_do.ToString() + " każdego miesiąca wyświetlanie urlopów jest zablokowane");
				}
			}

			// Printing is enabled only when the execute right was granted and today is outside the
			// blocked window.
			btnDrukuj.Enabled = bWykonanie;
			#endregion

			if (!IsPostBack)
			{
				// The unit list must be bound before the restore loop below, which matches the
				// saved unit against these items.
				OdswiezMPZ();

					
				// Defaults to the current year; a year saved in session overwrites it on the next
				// line group.
				tbRokOd.Text = DateTime.Now.Year.ToString();

				if (Session["URLOPY_LISTA_NAZWISKO"] != null) { tbNazwisko.Text = Session["URLOPY_LISTA_NAZWISKO"].ToString(); }
				if (Session["URLOPY_LISTA_IMIE"] != null) { tbImie.Text = Session["URLOPY_LISTA_IMIE"].ToString(); }
				if (Session["URLOPY_LISTA_PESEL"] != null) { tbPesel.Text = Session["URLOPY_LISTA_PESEL"].ToString(); }
				if (Session["URLOPY_LISTA_NR_KARTOTEKI"] != null) { tbNrKartoteki.Text = Session["URLOPY_LISTA_NR_KARTOTEKI"].ToString(); }
				if (Session["URLOPY_LISTA_ROK_OD"] != null) { tbRokOd.Text = Session["URLOPY_LISTA_ROK_OD"].ToString(); }				
				// "T" checks the box and also restores the unit, "N" unchecks it, and any other
				// value leaves the checkbox as it is. The unit is restored only in the "T" case.
				if (Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"] != null)
				{
					if (Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"].ToString() == "N")
					{
						ceZObowiazujacaUmowaDla.Checked = false;
					}
					else if (Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"].ToString() == "T")
					{
						ceZObowiazujacaUmowaDla.Checked = true;
						if (Session["URLOPY_LISTA_JEDNOSTKA"] != null)
						{
							// Item values are ID_MPZ strings from OdswiezMPZ, and every item that
							// matches is marked as selected.
							for (int i = 0; i < ddlJednostka.Items.Count; i++)
							{
								if (ddlJednostka.Items[i].Value == Session["URLOPY_LISTA_JEDNOSTKA"].ToString())
								{
									ddlJednostka.Items[i].Selected = true;
								}
							}
						}
					}
				}
			}
			// Added on every request so that clicking refresh shows a jQuery blockUI "please wait"
			// overlay while the postback runs.
			btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
		}

		/// <summary>
		/// Render delegate that replaces dgUrlopy's own output. It writes an outer bordered table,
		/// an inner table and a fixed header row that groups the columns, then renders each
		/// DataGridItem from the grid's first child control. The cells of the grouped row span 15
		/// columns in total, so changing the grid's columns means updating this row.
		/// </summary>
		private void GridRendering(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Control ctrl)
		{
			string rendStr = @"
      <tr class=""TableHeader"">
				<td align=""center"">&nbsp;</td>
        <td align=""center"">&nbsp;</td>
				<td align=""center"" colspan=""3"">Pracownik</td>
				<td align=""center"" colspan=""2"" style=""background-color:#DCAD49; color:black;"">Pozostały</td>
				<td align=""center"" colspan=""2"">Bieżący</td>
				<td align=""center"" colspan=""2"">Zaległy</td>
				<td align=""center"" colspan=""2"">Wykorzystany</td>
				<td align=""center"" colspan=""2"">Wykorzystana opieka nad dzieckiem</td>
			</tr>
     ";
			writer.Write("<table border='1' cellSpacing='0' cellPadding='0' width='100%'><tr><td>");
			writer.Write("<table cellSpacing='1px' bgcolor='White' border='0' cellPadding='0' width='100%' style='font-size:xx-small; font-family:Verdana;'>");
			writer.Write(rendStr);
			// A grid that has not been bound has no child table, and then only the grouped header
			// is written.
			if (ctrl.Controls.Count > 0)
			foreach (System.Web.UI.WebControls.DataGridItem item in ctrl.Controls[0].Controls)
			{

				// Header and data items are both rendered, so the grid's own header appears under
				// the grouped row.
				if (item.ItemType != System.Web.UI.WebControls.ListItemType.Header) item.RenderControl(writer);
				else item.RenderControl(writer);//header
			}
			writer.Write("</table>");
			writer.Write("</td></tr></table>");
		}

		/// <summary>
		/// Fills ddlJednostka with every unit (P_WSZYSTKIE=1) of the company held in session,
		/// showing NAZWA and using ID_MPZ as the value. If the lookup fails, the error is shown and
		/// the list stays empty.
		/// </summary>
		private void OdswiezMPZ()
		{



			string strRet = "";
			System.Collections.SortedList spParams = new System.Collections.SortedList();
			// Requires ID_FIRMY in session, because the unboxing cast fails when it is absent.
			spParams["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
			spParams["P_WSZYSTKIE"] = 1;

			System.Data.DataTable dTbl = new System.Data.DataTable();
			if (!Data.Mpz(spParams, dTbl, ref strRet))
			{
				lblError.Text = Wspolne.FormatJQueryError(strRet);
				return;

			}

			ddlJednostka.DataSource = dTbl;
			ddlJednostka.DataTextField = "NAZWA";
			ddlJednostka.DataValueField = "ID_MPZ";
			ddlJednostka.DataBind();

		}

		protected void btnOdswiez_Click(object sender, System.EventArgs e)
		{
			Odswiez();
		}

		private void Odswiez()
		{

			// Checked before the unboxing cast below, so an expired session redirects instead of
			// throwing.
			if (Session["ID_FIRMY"] == null)
			{
				Response.Redirect("../AccessDenied.aspx?BLAD=SESJA_WYGASLA");
				return;
			}

			cmdUrlopyList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
			cmdUrlopyList.Parameters["@P_SPRAWDZ_PRAWO_KU_WWW"].Value = "T";

			// An empty text box sends DBNull, so the procedure receives null for that filter.
			if (tbImie.Text != "") cmdUrlopyList.Parameters["@P_IMIE"].Value = tbImie.Text;
			else cmdUrlopyList.Parameters["@P_IMIE"].Value = System.DBNull.Value;

			if (tbNazwisko.Text != "") cmdUrlopyList.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
			else cmdUrlopyList.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;

			if (tbNrKartoteki.Text != "") cmdUrlopyList.Parameters["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
			else cmdUrlopyList.Parameters["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;

			if (tbPesel.Text != "") cmdUrlopyList.Parameters["@P_PESEL"].Value = tbPesel.Text;
			else cmdUrlopyList.Parameters["@P_PESEL"].Value = System.DBNull.Value;

			// The unit filter applies only together with the current-contract checkbox. When the
			// box is unchecked, the unit is always null and @P_AKTUALNE is "N".
			if (ceZObowiazujacaUmowaDla.Checked)
			{
				cmdUrlopyList.Parameters["@P_AKTUALNE"].Value = "T";
				// new Guid throws on text that is not a GUID; the values come from ID_MPZ.
				if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "") cmdUrlopyList.Parameters["@P_ID_MPZ"].Value = new Guid(ddlJednostka.SelectedValue.ToString());
				else cmdUrlopyList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
				
			}
			else
			{
				cmdUrlopyList.Parameters["@P_AKTUALNE"].Value = "N";
				cmdUrlopyList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
			}


			cmdUrlopyList.Parameters["@P_NIE_ROZLICZONE"].Value = "N";



			// One year fills both bounds, so a single year is queried: "2024" sends 2024 to
			// @P_ROK_OD and @P_ROK_DO. A blank field sends null to both.
			if (tbRokOd.Text != "")
			{
				try
				{
					cmdUrlopyList.Parameters["@P_ROK_OD"].Value = Convert.ToDecimal(tbRokOd.Text);
					cmdUrlopyList.Parameters["@P_ROK_DO"].Value = Convert.ToDecimal(tbRokOd.Text);
				}
				catch
				{
					lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowa wartość w polu: '" + "Rok od" + "'.");
					 // The custom renderer is still installed before leaving, so the grouped
					 // header appears even though nothing was bound.
					 dgUrlopy.SetRenderMethodDelegate(GridRendering);
					return;
				}
			}
			else
			{
				cmdUrlopyList.Parameters["@P_ROK_OD"].Value = System.DBNull.Value;
				cmdUrlopyList.Parameters["@P_ROK_DO"].Value = System.DBNull.Value;
			}

			

			string blad = "";
			// On failure the error is shown and the grid is not bound or re-rendered.
			if (!Data.GetTable(cmdUrlopyList, dsUrlopy.URLOPY_LIST, ref blad))
			{
				lblError.Text = Wspolne.FormatJQueryError(blad);
				return;
			}

			// Builds an expression such as "NAZWISKO ASC", which is the default before any header
			// click.
			dvUmowy.Sort = SortingCol + " " + SortingDir;
			dgUrlopy.DataBind();
			 dgUrlopy.SetRenderMethodDelegate(GridRendering);

			// Shows the last day of the previous month in yyyy-MM-dd form: the first of the
			// current month minus one day, so any day in March gives the last day of February.
			lblStan.Text = "Stan na dzień " + (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1)).ToString("yyyy-MM-dd"); 
			
			if (dsUrlopy.URLOPY_LIST.Rows.Count > 0)
			{
				
				// Rows whose DNI_POZ_TEKST contains "*" make the info label visible. With no rows,
				// the label keeps whatever visibility it already had.
				int f = dsUrlopy.URLOPY_LIST.Count(x => x.DNI_POZ_TEKST.Contains("*"));
				lblSkroconaNormaInfo.Visible = f > 0;
			}
		}

		/// <summary>
		/// Highlights in silver the column whose SortExpression equals SortingCol and clears the
		/// background of every other column.
		/// </summary>
		private void ZaznaczKolumne()
		{
			for (int i = 0; i < this.dgUrlopy.Columns.Count; i++)
			{
				if (this.dgUrlopy.Columns[i].SortExpression == SortingCol)
				{
					this.dgUrlopy.Columns[i].ItemStyle.BackColor = Color.Silver;
				}
				else
				{
					this.dgUrlopy.Columns[i].ItemStyle.BackColor = Color.Empty;
				}
			};
		}

		/// <summary>
		/// Kept in ViewState so the sort survives postbacks; defaults to NAZWISKO.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (this.ViewState["SortingCol"] != null)
				{
					return this.ViewState["SortingCol"].ToString();
				}
				else
				{
					return "NAZWISKO";
				};
			}
			set { this.ViewState["SortingCol"] = value; }
		}

		/// <summary>
		/// Defaults to ASC; only "ASC" and "DESC" are ever stored by the sort handler.
		/// </summary>
		public string SortingDir
		{
			get
			{
				if (this.ViewState["SortingDir"] != null)
				{
					return this.ViewState["SortingDir"].ToString();
				}
				else
				{
					return "ASC";
				};
			}
			set { this.ViewState["SortingDir"] = value; }
		}


		/// <summary>
		/// Clicking the current column toggles the direction, and clicking a different column
		/// starts it ascending. The selection is then cleared, the column highlighted and the data
		/// queried again.
		/// </summary>
		private void dgUrlopy_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression != this.SortingCol)
			{
				this.SortingCol = e.SortExpression;
				this.SortingDir = "ASC";
			}
			else
			{
				if (this.SortingDir == "ASC")
				{
					this.SortingDir = "DESC";
				}
				else
				{
					this.SortingDir = "ASC";
				};
			};

			dgUrlopy.SelectedIndex = -1;

			ZaznaczKolumne();
			Odswiez();
		}


		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that the components and the
		/// SortCommand handler exist before Page_Load uses them.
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
			this.dsUrlopy = new DsUrlopy();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dvUmowy = new System.Data.DataView();
			this.cmdUrlopyList = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).BeginInit();
			// 
			// dsUrlopy
			// 
			this.dsUrlopy.DataSetName = "DsUrlopy";
			this.dsUrlopy.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// conn
			// 
			this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;pers" +
				"ist security info=True;initial catalog=LanriZo_TEST;password=";
			// 
			// dvUmowy
			// 
			this.dvUmowy.Table = this.dsUrlopy.URLOPY_LIST;
			// 
			// cmdUrlopyList
			// 
			this.cmdUrlopyList.CommandText = "dbo.[URLOPY_LIST]";
			this.cmdUrlopyList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdUrlopyList.Connection = this.conn;
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 0, "16"));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK_OD", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK_DO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NIE_ROZLICZONE", System.Data.SqlDbType.Char, 1));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdUrlopyList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SPRAWDZ_PRAWO_KU_WWW", System.Data.SqlDbType.Char, 1));

			this.dgUrlopy.SortCommand += new DataGridSortCommandEventHandler(this.dgUrlopy_SortCommand);
			((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).EndInit();

		}
		#endregion


		#endregion

		/// <summary>
		/// Saves each filter in session when it is non-empty and removes it when it has been
		/// cleared; the checkbox is always saved as "T" or "N". Page_Load reads these keys on a
		/// later first load.
		/// </summary>
		protected void btnDrukuj_Click(object sender, System.EventArgs e)
		{
			if (Session["URLOPY_LISTA_NAZWISKO"] != null)
			{
				if (tbNazwisko.Text != "") Session["URLOPY_LISTA_NAZWISKO"] = tbNazwisko.Text;
				else Session.Remove("URLOPY_LISTA_NAZWISKO");
			}
			else
			{
				if (tbNazwisko.Text != "") Session.Add("URLOPY_LISTA_NAZWISKO", tbNazwisko.Text);
			}


			if (Session["URLOPY_LISTA_IMIE"] != null)
			{
				if (tbImie.Text != "") Session["URLOPY_LISTA_IMIE"] = tbImie.Text;
				else Session.Remove("URLOPY_LISTA_IMIE");
			}
			else
			{
				if (tbImie.Text != "") Session.Add("URLOPY_LISTA_IMIE", tbImie.Text);
			}


			if (Session["URLOPY_LISTA_PESEL"] != null)
			{
				if (tbPesel.Text != "") Session["URLOPY_LISTA_PESEL"] = tbPesel.Text;
				else Session.Remove("URLOPY_LISTA_PESEL");
			}
			else
			{
				if (tbPesel.Text != "") Session.Add("URLOPY_LISTA_PESEL", tbPesel.Text);
			}


			if (Session["URLOPY_LISTA_NR_KARTOTEKI"] != null)
			{
				if (tbNrKartoteki.Text != "") Session["URLOPY_LISTA_NR_KARTOTEKI"] = tbNrKartoteki.Text;
				else Session.Remove("URLOPY_LISTA_NR_KARTOTEKI");
			}
			else
			{
				if (tbNrKartoteki.Text != "") Session.Add("URLOPY_LISTA_NR_KARTOTEKI", tbNrKartoteki.Text);
			}



			if (Session["URLOPY_LISTA_ROK_OD"] != null)
			{
				if (tbRokOd.Text != "") Session["URLOPY_LISTA_ROK_OD"] = tbRokOd.Text;
				else Session.Remove("URLOPY_LISTA_ROK_OD");
			}
			else
			{
				if (tbRokOd.Text != "") Session.Add("URLOPY_LISTA_ROK_OD", tbRokOd.Text);
			}


			if (Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"] != null)
			{
				if (ceZObowiazujacaUmowaDla.Checked) Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"] = "T";
				else Session["URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA"] = "N";
			}
			else
			{
				if (ceZObowiazujacaUmowaDla.Checked) Session.Add("URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA", "T");
				else Session.Add("URLOPY_LISTA_Z_OBOWIAZUJACA_UMOWA", "N");
			}

			// The saved unit is read back by Page_Load only when the checkbox key holds "T".
			if (Session["URLOPY_LISTA_JEDNOSTKA"] != null)
			{
				if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "") Session["URLOPY_LISTA_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
				else Session.Remove("URLOPY_LISTA_JEDNOSTKA");
			}
			else
			{
				if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "") Session.Add("URLOPY_LISTA_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
			}


			// STRONA passes the name of this page to the print-filter page.
			Response.Redirect("UrlopyWydrukFiltry.aspx?STRONA=UrlopyLista.aspx");
		}



	}
}
