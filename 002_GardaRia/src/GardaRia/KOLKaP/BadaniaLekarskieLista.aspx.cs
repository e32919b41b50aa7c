/*
 * Lists medical examination records for the company whose Guid is stored in Session["ID_FIRMY"],
 * filtered by name, first name, PESEL, record number, a current-contract flag with an optional
 * unit, and a last-examination flag. On the first request the unit drop-down is filled and the
 * filters are restored from session keys. Odswiez copies the filters into the stored-procedure
 * command, fills the typed table, sorts the DataView and binds the grid. The sort column and
 * direction are kept in ViewState, so each header click builds on the previous one. The print
 * button saves the filters into the same session keys and redirects to a print-filter page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace GardaRia.KOLKaP
{
	public class BadaniaLekarskieLista : System.Web.UI.Page
	{
        /// <summary>
        /// Built once per request in InitializeComponent; Odswiez sets every input parameter before
        /// each run, so no value from an earlier run can leak through.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdBadaniaLekarskieList;
        protected System.Data.SqlClient.SqlConnection conn;
        protected DsBadaniaLekarskie dsBadaniaLekarskie;
        /// <summary>
        /// Wraps the dataset's BADANIA_LEKARSKIE_LIST table. Odswiez refills that table and sets
        /// this view's Sort before binding the grid.
        /// </summary>
        protected System.Data.DataView dvBadaniaLekarskie;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.TextBox tbPesel;
        protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
        protected System.Web.UI.WebControls.Button btnOdswiez;
        protected System.Web.UI.WebControls.CheckBox ceZObowiazujacaUmowaDla;
        protected System.Web.UI.WebControls.Label lblJednostka;
        protected System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected System.Web.UI.WebControls.CheckBox cbOstatniebadanie;
        protected System.Web.UI.WebControls.Button btnDrukuj;
        protected System.Web.UI.WebControls.DataGrid dgBadania;

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit. That way the command, the connection
		/// and the grid's sort handler exist before Page_Load and the postback events run.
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
		///		Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.cmdBadaniaLekarskieList = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsBadaniaLekarskie = new GardaRia.KOLKaP.DsBadaniaLekarskie();
            this.dvBadaniaLekarskie = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvBadaniaLekarskie)).BeginInit();
            // 
            // cmdBadaniaLekarskieList
            // 
            this.dgBadania.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgBadania_SortCommand);
            this.cmdBadaniaLekarskieList.CommandText = "dbo.[BADANIA_LEKARSKIE_LIST]";
            this.cmdBadaniaLekarskieList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdBadaniaLekarskieList.Connection = this.conn;
            this.cmdBadaniaLekarskieList.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50),
            new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30),
            new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20),
            new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11),
            new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_AKTUALNE", System.Data.SqlDbType.VarChar, 1),
            new System.Data.SqlClient.SqlParameter("@P_OSTATNIE", System.Data.SqlDbType.VarChar, 1)});
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVUSER;packet size=4096;user id=DEVUSER;data source=dbserver.example;pers" +
    "ist security info=True;initial catalog=LanriZo_TEST;password=";
            this.conn.FireInfoMessageEventOnUserErrors = false;
            // 
            // dsBadaniaLekarskie
            // 
            this.dsBadaniaLekarskie.DataSetName = "DsBadaniaLekarskie";
            this.dsBadaniaLekarskie.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsBadaniaLekarskie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dvBadaniaLekarskie
            // 
            this.dvBadaniaLekarskie.Table = this.dsBadaniaLekarskie.BADANIA_LEKARSKIE_LIST;
            ((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvBadaniaLekarskie)).EndInit();

		}
		#endregion

        /// <summary>
        /// The session connection string replaces the one set in InitializeComponent. Without it
        /// the page writes a no-session message, but the return only leaves Page_Load; postback
        /// handlers still run. No data is loaded here, so the grid stays empty until Refresh or a
        /// sort.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else 
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            if (!IsPostBack)
            {
                // The drop-down must be bound before the saved unit is restored, because the
                // restore matches the saved value against its items.
                this.OdswiezMPZ();
                if (Session["BADANIA_LEKARSKIE_LISTA_NAZWISKO"] != null)
                {
                    this.tbNazwisko.Text = Session["BADANIA_LEKARSKIE_LISTA_NAZWISKO"].ToString();
                }
                if (Session["BADANIA_LEKARSKIE_LISTA_IMIE"] != null)
                {
                    this.tbImie.Text = Session["BADANIA_LEKARSKIE_LISTA_IMIE"].ToString();
                }
                if (Session["BADANIA_LEKARSKIE_LISTA_PESEL"] != null)
                {
                    this.tbPesel.Text = Session["BADANIA_LEKARSKIE_LISTA_PESEL"].ToString();
                }
                if (Session["BADANIA_LEKARSKIE_LISTA_NR_KARTOTEKI"] != null)
                {
                    this.tbNrKartoteki.Text = Session["BADANIA_LEKARSKIE_LISTA_NR_KARTOTEKI"].ToString();
                }
                if (Session["BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA"] != null)
                {
                    // Only "N" and "T" are acted on. Any other stored value leaves the checkbox as
                    // the markup set it, and only "T" restores the unit.
                    if (Session["BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA"].ToString() == "N")
                    {
                        this.ceZObowiazujacaUmowaDla.Checked = false;
                    }
                    else if(Session["BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA"].ToString() == "T")
                    {
                        this.ceZObowiazujacaUmowaDla.Checked = true;
                        if (Session["BADANIA_LEKARSKIE_LISTA_JEDNOSTKA"] != null)
                        {
                            // Marks each item whose value equals the saved unit id. If no item
                            // matches, the drop-down keeps its default selection.
                            for (int i = 0; i < this.ddlJednostka.Items.Count; i++)
                            {
                                if (this.ddlJednostka.Items[i].Value == Session["BADANIA_LEKARSKIE_LISTA_JEDNOSTKA"].ToString())
                                {
                                    this.ddlJednostka.Items[i].Selected = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads units through DataMod.Data.Mpz, passing the company id and P_WSZYSTKIE = 1. On
        /// failure it shows the error and leaves the drop-down unbound. Item values come from
        /// ID_MPZ, which Odswiez later parses as a Guid.
        /// </summary>
        private void OdswiezMPZ()
        {
            string errorMessage="";
            SortedList parametry = new SortedList();
            DataTable MPZ = new DataTable();
            // If the session has no ID_FIRMY, unboxing null to Guid throws.
            parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            parametry["P_WSZYSTKIE"] = 1;
            if (!DataMod.Data.Mpz(parametry,  MPZ, ref errorMessage))
            {
                this.lblError.Text = Class.Wspolne.FormatError(errorMessage);
                return;
            }
            this.ddlJednostka.DataSource = MPZ;
            this.ddlJednostka.DataTextField = "NAZWA";
            this.ddlJednostka.DataValueField = "ID_MPZ";
            this.ddlJednostka.DataBind();
        }

        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            this.Odswiez();
        }

        /// <summary>
        /// Each text box is sent as its text when non-empty and as DBNull when empty, so a space
        /// counts as a value. Example: checkbox checked and a unit selected gives P_AKTUALNE = "T"
        /// and P_ID_MPZ = that Guid. Checkbox cleared gives "N" and DBNull whatever the drop-down
        /// shows. P_OSTATNIE is "T" or "N" from its checkbox.
        /// </summary>
        private void Odswiez()
        {
            this.cmdBadaniaLekarskieList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            if (this.tbImie.Text != "")
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_IMIE"].Value = this.tbImie.Text;
            }
            else
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_IMIE"].Value = System.DBNull.Value;
            }
            if (this.tbNazwisko.Text != "")
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_NAZWISKO"].Value = this.tbNazwisko.Text;
            }
            else
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;
            }
            if (this.tbNrKartoteki.Text != "")
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_NR_KARTOTEKI"].Value = this.tbNrKartoteki.Text;
            }
            else
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;
            }
            if (this.tbPesel.Text != "")
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_PESEL"].Value = this.tbPesel.Text;
            }
            else
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_PESEL"].Value = System.DBNull.Value;
            }
            if (this.ceZObowiazujacaUmowaDla.Checked)
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_AKTUALNE"].Value = "T";
                if (this.ddlJednostka.SelectedValue != null && this.ddlJednostka.SelectedValue != "")
                {
                    // new Guid throws FormatException if the item value is not in Guid form.
                    this.cmdBadaniaLekarskieList.Parameters["@P_ID_MPZ"].Value = new System.Guid(this.ddlJednostka.SelectedValue.ToString());
                }
                else
                {
                    this.cmdBadaniaLekarskieList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
                }
            }
            else
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_AKTUALNE"].Value = "N";
                this.cmdBadaniaLekarskieList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
            }
            if(this.cbOstatniebadanie.Checked)
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_OSTATNIE"].Value = "T";
            }
            else
            {
                this.cmdBadaniaLekarskieList.Parameters["@P_OSTATNIE"].Value = "N";
            }
            string errorMessage = "";
            // On failure it shows the error and returns before sorting or binding.
            if (!DataMod.Data.GetTable(this.cmdBadaniaLekarskieList, this.dsBadaniaLekarskie.BADANIA_LEKARSKIE_LIST, ref errorMessage))
            {
                this.lblError.Text = Class.Wspolne.FormatError(errorMessage);
                return;
            }
            // With no sort chosen yet this is "NAZWISKO ASC". The column must exist in the table,
            // or setting Sort on the DataView throws.
            this.dvBadaniaLekarskie.Sort = this.SortingCol + " " + this.SortingDir;
            this.dgBadania.DataBind();

           
        }
        /// <summary>
        /// Paints the cells of the column whose SortExpression equals SortingCol silver and resets
        /// every other column. A column with a different or missing SortExpression is never
        /// highlighted.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < this.dgBadania.Columns.Count; i++)
            {
                if (this.dgBadania.Columns[i].SortExpression == this.SortingCol)
                {
                    this.dgBadania.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                }
                else
                {
                    this.dgBadania.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// Kept in ViewState, so it survives postbacks of this page only. It defaults to NAZWISKO.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                {
                    return ViewState["SortingCol"].ToString();

                }
                return "NAZWISKO";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }
        /// <summary>
        /// Kept in ViewState like SortingCol and defaults to ASC. The sort handler only ever stores
        /// "ASC" or "DESC".
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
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
        /// A new column starts ascending, and the same column flips direction. Example: from
        /// NAZWISKO ASC, clicking NAZWISKO gives NAZWISKO DESC, and clicking IMIE then gives IMIE
        /// ASC.
        /// </summary>
        private void dgBadania_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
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
                }
            }
            // Clears the selection because row positions change under the new order.
            this.dgBadania.SelectedIndex = -1;
            this.ZaznaczKolumne();
            // Sorting reruns the stored procedure with the current filter controls, not only a
            // re-sort of cached rows.
            this.Odswiez();

        }

        /// <summary>
        /// Saves each text filter to session when non-empty and removes its key when empty, so
        /// Page_Load on a later non-postback request restores only the filled fields.
        /// </summary>
        protected void btnDrukuj_Click(object sender, System.EventArgs e)
        {
            if (Session["BADANIA_LEKARSKIE_LISTA_NAZWISKO"] != null)
            {
                if (this.tbNazwisko.Text != "")
                {
                    Session["BADANIA_LEKARSKIE_LISTA_NAZWISKO"] = this.tbNazwisko.Text;
                }
                else
                {
                    Session.Remove("BADANIA_LEKARSKIE_LISTA_NAZWISKO");
                }
            }
            else
            {
                if (this.tbNazwisko.Text != "")
                {
                   
                    Session.Add("BADANIA_LEKARSKIE_LISTA_NAZWISKO", this.tbNazwisko.Text);
                }
            }
            if (Session["BADANIA_LEKARSKIE_LISTA_IMIE"] != null)
            {
                if (this.tbImie.Text != "")
                {
                    Session["BADANIA_LEKARSKIE_LISTA_IMIE"] = this.tbImie.Text;
                }
                else
                {
                    Session.Remove("BADANIA_LEKARSKIE_LISTA_IMIE");
                }
            }
            else
            {
                if (this.tbImie.Text != "")
                {

                    Session.Add("BADANIA_LEKARSKIE_LISTA_IMIE", this.tbImie.Text);
                }
            }
            if (Session["BADANIA_LEKARSKIE_LISTA_PESEL"] != null)
            {
                if (this.tbPesel.Text != "")
                {
                    Session["BADANIA_LEKARSKIE_LISTA_PESEL"] = this.tbPesel.Text;
                }
                else
                {
                    Session.Remove("BADANIA_LEKARSKIE_LISTA_PESEL");
                }
            }
            else
            {
                if (this.tbPesel.Text != "")
                {

                    Session.Add("BADANIA_LEKARSKIE_LISTA_PESEL", this.tbPesel.Text);
                }
            }
            if (Session["BADANIA_LEKARSKIE_LISTA_NR_KARTOTEKI"] != null)
            {
                if (this.tbNrKartoteki.Text != "")
                {
                    Session["BADANIA_LEKARSKIE_LISTA_NR_KARTOTEKI"] = this.tbNrKartoteki.Text;
                }
                else
                {
                    Session.Remove("BADANIA_LEKARSKIE_LISTA_NR_KARTOTEKI");
                }
            }
            else
            {
                if (this.tbNrKartoteki.Text != "")
                {
                    Session.Add("BADANIA_LEKARSKIE_LISTA_NR_KARTOTEKI", this.tbNrKartoteki.Text);
                }
            }
            // Always written as "T" or "N", so after a print Page_Load always sets the checkbox
            // explicitly.
            if (Session["BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA"] != null)
            {
                if (this.ceZObowiazujacaUmowaDla.Checked)
                {
                    Session["BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA"] = "T";
                }
                else
                {
                    Session["BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA"] = "N";
                }
            }
            else
            {
                if (this.ceZObowiazujacaUmowaDla.Checked)
                {
                    Session.Add("BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA", "T");
                }
                else
                {
                    Session.Add("BADANIA_LEKARSKIE_LISTA_Z_OBOWIAZUJACA_UMOWA", "N");
                }
            }
            // The unit is saved whatever the checkbox state, but Page_Load applies it only when
            // the saved flag is "T".
            if (Session["BADANIA_LEKARSKIE_LISTA_JEDNOSTKA"] != null)
            {
                if (this.ddlJednostka.SelectedValue != null && this.ddlJednostka.SelectedValue != "")
                {
                    Session["BADANIA_LEKARSKIE_LISTA_JEDNOSTKA"] = this.ddlJednostka.SelectedValue.ToString();
                }
                else
                {
                    Session.Remove("BADANIA_LEKARSKIE_LISTA_JEDNOSTKA");
                }
            }
            else
            {
                if (this.ddlJednostka.SelectedValue != "" && this.ddlJednostka.SelectedValue != "")
                {
                    Session.Add("BADANIA_LEKARSKIE_LISTA_JEDNOSTKA", this.ddlJednostka.SelectedValue.ToString());
                    
                }
            }
            // Passing true ends the response, so nothing after the redirect runs. The query string
            // names this page under STRONA.
            Response.Redirect("BadaniaLekarskieWydrukFiltry.aspx?STRONA=BadaniaLekarskieLista.aspx", true);
        }
	}
}
