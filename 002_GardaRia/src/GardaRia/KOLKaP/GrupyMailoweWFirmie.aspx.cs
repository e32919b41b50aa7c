/*
 * Lists the mail groups and mail lists of the current company, taken from a stored procedure, and
 * lets the user tick some to return to a calling page. Page_Load sets the connection from session
 * and removes both selection keys on every request, then fills the grid on the first request.
 * Odswiez runs cmdSGrupMailowychList for the session's ID_FIRMY, prepares the WYBRANA and
 * GRUPA_BOOL columns, applies the ViewState sort and binds. btnWybierz splits the ticked rows into
 * two session lists and redirects with AKCJA=DODAJ after the same local-address check used by
 * btnPowrot.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using LDAP;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	public class GrupyMailoweWFirmie : System.Web.UI.Page
	{
		protected DsLDAP dsLDAP;
		protected System.Data.SqlClient.SqlCommand cmdSGrupMailowychList;
		protected System.Data.SqlClient.SqlConnection conn;
		protected System.Data.DataView dvGrupyMailowe;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblOpis;
		protected System.Web.UI.WebControls.Button btnWybierz;
		protected System.Web.UI.WebControls.Button btnPowrot;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label lblGrupyListyMailowe;
		protected System.Web.UI.WebControls.DataGrid dgGrupyMailowe;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["CONNECTION_STRING"] != null) 
			{
				this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
			}
			else
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			//Czyszczę zmienne sesyjne przed wejœciem do procedury, ¿eby nie nadpisa³o mi danych
			Session.Remove("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ");
			// Runs on postbacks too, before the click handlers, so a click on btnWybierz always
			// writes fresh values and a click on btnPowrot leaves neither key behind.
			Session.Remove("LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ");

			if (!IsPostBack)
			{
				Odswiez();
			}
		}//Page_Load

		private void Odswiez()
		{
			string blad = "";
			//Odczyt grup i list mailowych dostêpnych w ramach bie¿¹cej firmy
			cmdSGrupMailowychList.Parameters["@P_ID_FIRMY"].Value = (System.Guid)Session["ID_FIRMY"];
			cmdSGrupMailowychList.Parameters["@P_AKTYWNE"].Value = "T";
			// On failure the error is shown and the grid is not bound, so the count label keeps
			// its previous text.
			if (!GardaRia.DataMod.Data.GetTable(cmdSGrupMailowychList, dsLDAP.S_GRUP_MAILOWYCH, ref blad))
			{
				this.lblError.Text = Wspolne.FormatError(blad);
				return;
			}

			for (int i=0; i<dsLDAP.S_GRUP_MAILOWYCH.Rows.Count;i++)
			{
				// WYBRANA starts false on every row; GRUPA_BOOL is true only when GRUPA is "T",
				// and any other value, including null, gives false.
				dsLDAP.S_GRUP_MAILOWYCH.Rows[i]["WYBRANA"] = false;
				
				//Dodatkowa kolumna logiczna reprezentuj¹ca typ grupy
				if (dsLDAP.S_GRUP_MAILOWYCH.Rows[i]["GRUPA"].ToString() == "T")
					dsLDAP.S_GRUP_MAILOWYCH.Rows[i]["GRUPA_BOOL"] = true;
				else dsLDAP.S_GRUP_MAILOWYCH.Rows[i]["GRUPA_BOOL"] = false;
			}

			// The default sort is "NAZWA ASC" until the user sorts by another column.
			this.dvGrupyMailowe.Sort = SortingCol+" "+SortingDir;
			this.dgGrupyMailowe.DataBind();
			this.lblGrupyListyMailowe.Text = "Grupy\\listy mailowe (" + dsLDAP.S_GRUP_MAILOWYCH.Rows.Count.ToString() + ")";
		}//Odswiez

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dsLDAP = new GardaRia.KOLKaP.DsLDAP();
			this.cmdSGrupMailowychList = new System.Data.SqlClient.SqlCommand();
			this.conn = new System.Data.SqlClient.SqlConnection();
			this.dvGrupyMailowe = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dvGrupyMailowe)).BeginInit();
			this.dgGrupyMailowe.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgGrupyMailowe_SortCommand);
			// 
			// dsLDAP
			// 
			this.dsLDAP.DataSetName = "DsLDAP";
			this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// cmdSGrupMailowychList
			// 
			this.cmdSGrupMailowychList.CommandText = "dbo.[S_GRUP_MAILOWYCH_LIST]";
			this.cmdSGrupMailowychList.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdSGrupMailowychList.Connection = this.conn;
			this.cmdSGrupMailowychList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdSGrupMailowychList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
			this.cmdSGrupMailowychList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
			// 
			// dvGrupyMailowe
			// 
			this.dvGrupyMailowe.Table = this.dsLDAP.S_GRUP_MAILOWYCH;
			((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dvGrupyMailowe)).EndInit();
		}
		#endregion

		protected void btnPowrot_Click(object sender, System.EventArgs e)
		{
			if (Request["STRONA"]!=null && JestAdresemLokalnym(Request["STRONA"].ToString())) 
				Response.Redirect(Request["STRONA"].ToString()+"?AKCJA=EDYCJA");
		}//btnPowrot_Click

		/// <summary>
		/// Same relative-address check as on the per-employee page: it rejects empty input, control
		/// characters, backslashes, a leading space and "//", and accepts only what Uri parses as
		/// relative.
		/// </summary>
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
				// Both lists use the running Count as the key, so the entries keep the grid's row
				// order.
				SortedList listyZamiejWslisteOdczyt = new SortedList();
				SortedList grupyZamiejWslisteOdczyt = new SortedList();
				for (int i=0; i<this.dgGrupyMailowe.Items.Count;i++) 
				{
					if (this.dgGrupyMailowe.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem	|| this.dgGrupyMailowe.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item ||
						this.dgGrupyMailowe.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem) 
					{
						if (this.dgGrupyMailowe.Items[i].Cells[0]!=null && this.dgGrupyMailowe.Items[i].Cells[0].Controls[1]!=null && this.dgGrupyMailowe.Items[i].Cells[0].Controls[1]  is System.Web.UI.WebControls.CheckBox && (this.dgGrupyMailowe.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked)
						{
							// Rows whose fifth cell reads "T" go to the first list, stored under
							// GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ; all other rows go to the
							// second, stored under LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ. Only
							// the fourth cell's text is kept.
							if (this.dgGrupyMailowe.Items[i].Cells[4].Text == "T")
								//Grupy mailowe
								listyZamiejWslisteOdczyt.Add(listyZamiejWslisteOdczyt.Count,dgGrupyMailowe.Items[i].Cells[3].Text);
							else
								//Listy mailowe
								grupyZamiejWslisteOdczyt.Add(grupyZamiejWslisteOdczyt.Count,dgGrupyMailowe.Items[i].Cells[3].Text);
						}
					}
				}
				// Both keys are written even when nothing is ticked, so the target page always
				// finds two lists, possibly empty.
				Session.Add("GRUPY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ",listyZamiejWslisteOdczyt);
				Session.Add("LISTY_MAILOWE_PRACOWNIKA_WYBRANE_DODAJ",grupyZamiejWslisteOdczyt);
				Response.Redirect(Request["STRONA"].ToString()+"?AKCJA=DODAJ");
			}
			else this.lblError.Text = Wspolne.FormatError("Brak adresu strony powrotnej.");
		}//btnWybierz_Click

		/// <summary>
		/// Falls back to NAZWA while ViewState holds no column.
		/// </summary>
		private string SortingCol
		{
			get
			{
				if (((string)(this.ViewState["SortingCol"]))!=null)
					return ((string)(this.ViewState["SortingCol"]));
				else
					return "NAZWA";
			}
			set
			{
				this.ViewState["SortingCol"]=value;
			}
		}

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

		private void ZaznaczKolumne()
		{
			for (int i=0; i<this.dgGrupyMailowe.Columns.Count; i++)
			{
				if (this.dgGrupyMailowe.Columns[i].SortExpression == this.SortingCol)
					this.dgGrupyMailowe.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
				else
					this.dgGrupyMailowe.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
			}		
		}

		/// <summary>
		/// A new column starts ascending and the same column flips direction; Odswiez then queries
		/// the database again because the dataset is not persisted.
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
			dgGrupyMailowe.SelectedIndex=-1;
			this.ZaznaczKolumne();
			this.Odswiez();
		}

	}//GrupyMailoweWFirmie
}
