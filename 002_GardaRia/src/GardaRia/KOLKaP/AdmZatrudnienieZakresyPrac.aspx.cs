/*
 * Lists the work scopes for the position in the ID_STANOWISKA request value and the firm in
 * Session["ID_FIRMY"], in a sortable grid with tick boxes. The sort column and direction live in
 * view state, so each sort click reloads the list in the stored order, and ZaznaczKolumne shades
 * the sorted column. Choosing joins the fifth-cell text of the ticked rows into ZAKRES_PRAC of the
 * application row held in session and opens the details page with AKCJA=ODSWIEZ.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP
{
	public class AdmZatrudnienieZakresyPrac : System.Web.UI.Page
	{
        protected DsZakresyPrac dsZakresyPrac;
        protected SqlCommand cmdSZakresyPrac;
        protected SqlConnection conn;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected Label lblKomunikat;
        protected DataView dvZakresyPrac;
        protected DataGrid dgZakresy;
        protected Button btnPowrot;
        protected Button btnWybierz;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Without a connection string in the session, Page_Load only writes the no-session
            // message.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                Odswiez();
                ZaznaczKolumne();
            }
		}

        /// <summary>
        /// Shades silver the column whose SortExpression equals SortingCol (NAZWA by default) and
        /// clears the colour on all others.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for(int i=0; i<dgZakresy.Columns.Count; i++)
            {
                if (dgZakresy.Columns[i].SortExpression == this.SortingCol)
                {
                    dgZakresy.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else dgZakresy.Columns[i].ItemStyle.BackColor = Color.Empty;
            }
        }
        private void Odswiez()
        {
            // Without a position id only an error is shown. The load also needs an application row
            // in session. Any exception inside, such as a malformed ID_STANOWISKA for new Guid or
            // a missing ID_FIRMY for the cast, is shown with its stack trace.
            if (Request["ID_STANOWISKA"] == null || Request["ID_STANOWISKA"].ToString() == "")
            {
                lblError.Text = Class.Wspolne.FormatError("Brak stanowiska.");
                return;
            }
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                try
                {


                    cmdSZakresyPrac.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                    cmdSZakresyPrac.Parameters["@P_ID_STANOWISKA"].Value = new Guid(Request["ID_STANOWISKA"]);

                    string error = "";
                    if (!DataMod.Data.GetTable(cmdSZakresyPrac, dsZakresyPrac.S_ZAKRESOW_PRAC_LIST, ref error))
                    {
                        lblError.Text = Class.Wspolne.FormatError(error);
                        return;
                    }

                    // The sort is built from the view-state values, giving NAZWA ASC when none are
                    // stored.
                    dvZakresyPrac .Sort = this.SortingCol + " " + this.SortingDir;

                    dgZakresy.DataBind();
                }
                catch (Exception e2)
                {
                    lblError.Text = Class.Wspolne.FormatError(e2.Message + " " + e2.StackTrace);
                }

            }
        }

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the current one toggles between ASC
        /// and DESC, so NAZWA ASC becomes NAZWA DESC. The selection is then cleared, the shading
        /// moved and the list reloaded.
        /// </summary>
        private void dgZakresy_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC") SortingDir = "DESC";
                else SortingDir = "ASC";
            }

            dgZakresy.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        /// <summary>
        /// Stored in view state so it survives postbacks; NAZWA when unset.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else return "NAZWA";
            }
            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }
        public string SortingDir
        {
            get
            {
                if (this.ViewState["SortingDir"] != null)
                    return this.ViewState["SortingDir"].ToString();
                else return "ASC";
            }
            set
            {
                this.ViewState["SortingDir"] = value;
            }
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
        }

        /// <summary>
        /// Joins with CRLF the fifth-cell text of every ticked normal, alternating or selected row
        /// whose cell is not &amp;nbsp;, so ticked rows A and B give A\r\nB. With nothing ticked a
        /// message is shown. With no application row in session nothing is stored and there is no
        /// redirect.
        /// </summary>
        protected void btnWybierz_Click(object sender, System.EventArgs e)
        {
            
            string zakresy = "";
            ArrayList aZaznaczoneZakresy=new ArrayList();

            for (int i = 0; i < dgZakresy.Items.Count; i++)
            {
                if (dgZakresy.Items[i].ItemType == ListItemType.AlternatingItem || dgZakresy.Items[i].ItemType == ListItemType.Item || dgZakresy.Items[i].ItemType == ListItemType.SelectedItem)
                    if (dgZakresy.Items[i].Cells[0]!=null && dgZakresy.Items[i].Cells[0].Controls[1] != null
                        && dgZakresy.Items[i].Cells[0].Controls[1] is CheckBox 
                        && (dgZakresy.Items[i].Cells[0].Controls[1]as CheckBox ).Checked
                        && dgZakresy.Items[i].Cells[4].Text !="&nbsp;")
                    {
                        if (zakresy != "")
                            zakresy += "\r\n";
                        zakresy += dgZakresy.Items[i].Cells[4].Text;
                    }

            }
            if (zakresy == null || zakresy == "")
            {
                lblKomunikat.Text = Class.Wspolne.FormatKomunikat("Nie wybrano żadnego zakresu.");
                return;
            }
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Class.Zatrudnienie.ZatrudnienieRow rowZatrudnienie = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                rowZatrudnienie.ZAKRES_PRAC = zakresy;
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ");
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
            this.dsZakresyPrac = new DsZakresyPrac();
            this.dvZakresyPrac = new DataView();
            this.cmdSZakresyPrac = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            ((System.ComponentModel.ISupportInitialize)(this.dsZakresyPrac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvZakresyPrac)).BeginInit();
            // 
            // dsZakresyPrac
            // 
            this.dsZakresyPrac.DataSetName = "DsZakresyPrac";
            this.dsZakresyPrac.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvZakresyPrac
            // 
            this.dvZakresyPrac.Table = this.dsZakresyPrac.S_ZAKRESOW_PRAC_LIST;
            // 
            // cmdSZakresyPrac
            // 
            this.cmdSZakresyPrac.CommandText = "dbo.[S_ZAKRESOW_PRAC_LIST]";
            this.cmdSZakresyPrac.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSZakresyPrac.Connection = this.conn;
            this.cmdSZakresyPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSZakresyPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSZakresyPrac.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC01;packet size=4096;user id=APPUSER;data source=db2.example;pers" +
            "ist security info=True;initial catalog=LanriZo_TEST;password=";
            ((System.ComponentModel.ISupportInitialize)(this.dsZakresyPrac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvZakresyPrac)).EndInit();
            this.dgZakresy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgZakresy_SortCommand);

		}
		#endregion
    }
}
