/*
 * Loads the rows of the S_ROZWIAZAN_UMOWY_FAKTURA_LIST stored procedure into a typed table, shows
 * them in a sortable grid and lets the user pick one for the employment row held in session.
 * Page_Load first points the connection at the session's connection string. On first load only,
 * Odswiez fills the table behind the DataView and ZaznaczKolumne shades the sorted column. The
 * sort column and direction live in ViewState, so they survive postbacks. Picking a row or
 * pressing return redirects to the address in the STRONA request value, but only after
 * AdresLokalny accepts it.
 */
namespace GardaRia.KOLKaP
{
    using GardaRia.DataMod;
    using GardaRia.KOLKaP.Class;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AdmZatrudnienieRozwiazaniaCP : Page
    {
        /// <summary>
        /// Created in InitializeComponent with a design-time connection string that Page_Load
        /// replaces with the session's before any command runs.
        /// </summary>
        protected SqlConnection conn;
        protected SqlCommand cmdSRozwiazanUmowyFaktura;
        protected Label lblError;
        protected Button btnPowrot;
        protected DsRozwiazaniaUmowCP dsRozwiazaniaUmowCP;
        /// <summary>
        /// View over the S_ROZWIAZAN_UMOWY_FAKTURA_LIST table; Odswiez sets its Sort string before
        /// each DataBind.
        /// </summary>
        protected DataView dvRozwiazaniaUmowCP;
        protected HtmlForm Form1;

        protected DataGrid dgRozwiazania;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session connection string nothing is loaded; the page writes the
            // no-session text and stops.
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // Loads only on the first request; on postback the sort handler reloads when needed.
            if (!this.IsPostBack)
            {
                this.Odswiez();
                this.ZaznaczKolumne();
            }
        }

        private void Odswiez()
        {
            try
            {
                // The procedure's single input parameter is fixed to "T" on every load.
                this.cmdSRozwiazanUmowyFaktura.Parameters["@P_WWW"].Value = "T";

                String blad = "";
                // On failure the GetTable message is shown, and the view is neither sorted nor
                // bound.
                if (!Data.GetTable(this.cmdSRozwiazanUmowyFaktura, this.dsRozwiazaniaUmowCP.S_ROZWIAZAN_UMOWY_FAKTURA_LIST, ref blad))
                {
                    this.lblError.Text = Wspolne.FormatError(blad);
                    return;
                }

                // Builds a sort string from ViewState, for example "NAZWA ASC" on first load when
                // nothing is stored yet.
                this.dvRozwiazaniaUmowCP.Sort = this.SortingCol + " " + this.SortingDir;
                this.dgRozwiazania.DataBind();
            }
            catch (Exception exc)
            {
                this.lblError.Text = Wspolne.FormatError(exc.Message + " " + exc.StackTrace);
            }
        }

        /// <summary>
        /// Shades in silver each column whose SortExpression equals the current sort column and
        /// clears the colour on all others, so exactly the sorted column stands out.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgRozwiazania.Columns.Count; i++)
            {
                if (this.dgRozwiazania.Columns[i].SortExpression == this.SortingCol)
                {
                    this.dgRozwiazania.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    this.dgRozwiazania.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }


        /// <summary>
        /// Kept in ViewState so the choice survives postbacks; falls back to NAZWA.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "NAZWA";
            }
            set { this.ViewState["SortingCol"] = value; }
        }

        /// <summary>
        /// Holds ASC or DESC as set by the sort handler; falls back to ASC.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (this.ViewState["SortingDir"] != null)
                    return this.ViewState["SortingDir"].ToString();
                else
                    return "ASC";
            }
            set { this.ViewState["SortingDir"] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new SqlConnection();
            this.cmdSRozwiazanUmowyFaktura = new SqlCommand();
            this.dsRozwiazaniaUmowCP = new DsRozwiazaniaUmowCP();
            this.dvRozwiazaniaUmowCP = new DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsRozwiazaniaUmowCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvRozwiazaniaUmowCP)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=\"dbserver.example\\s" +
                "ql2k5\";persist security info=False;initial catalog=KP_TEST";
            // 
            // cmdSRozwiazanUmowyFaktura
            // 
            this.cmdSRozwiazanUmowyFaktura.CommandText = "dbo.[S_ROZWIAZAN_UMOWY_FAKTURA_LIST]";
            this.cmdSRozwiazanUmowyFaktura.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSRozwiazanUmowyFaktura.Connection = this.conn;
            this.cmdSRozwiazanUmowyFaktura.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdSRozwiazanUmowyFaktura.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WWW", System.Data.SqlDbType.Char, 1));
            // 
            // dsRozwiazaniaUmowCP
            // 
            this.dsRozwiazaniaUmowCP.DataSetName = "DsRozwiazaniaUmowCP";
            this.dsRozwiazaniaUmowCP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dvRozwiazaniaUmowCP
            // 
            this.dvRozwiazaniaUmowCP.Table = this.dsRozwiazaniaUmowCP.S_ROZWIAZAN_UMOWY_FAKTURA_LIST;
            // 
            // dgRozwiazania
            // 
            this.dgRozwiazania.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRozwiazania_ItemCommand);
            this.dgRozwiazania.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgRozwiazania_SortCommand);
            ((System.ComponentModel.ISupportInitialize)(this.dsRozwiazaniaUmowCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvRozwiazaniaUmowCP)).EndInit();

        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // The return target comes from the request, so it is checked before redirecting; a
            // rejected value shows an error and the user stays on the page.
            string strona = Request["STRONA"];
            if (!AdresLokalny(strona))
            {
                this.lblError.Text = Wspolne.FormatError("Nieprawidłowy adres strony powrotu.");
                return;
            }
            Response.Redirect(strona + "?AKCJA=ODSWIEZ");
        }

        private static bool AdresLokalny(string adres)
        {
            Uri uri;
            return !String.IsNullOrEmpty(adres)
                && !Char.IsWhiteSpace(adres[0]) && !Char.IsControl(adres[0])
                && !adres.StartsWith("//") && !adres.StartsWith("/\\") && !adres.StartsWith("\\")
                && Uri.TryCreate(adres, UriKind.Relative, out uri);
        }

        /// <summary>
        /// A new column sorts ascending; clicking the current column again flips ASC to DESC or
        /// DESC back to ASC.
        /// </summary>
        private void dgRozwiazania_SortCommand(object source, DataGridSortCommandEventArgs e)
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

            // Clears the selection because row positions change after resorting.
            this.dgRozwiazania.SelectedIndex = -1;

            // Shading is redone before the reload so it follows the new sort column.
            this.ZaznaczKolumne();
            this.Odswiez();
        }

        private void dgRozwiazania_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // DataGrid renders an empty cell as "&nbsp;". Rows with no identifier are therefore
            // ignored. Nothing happens when no employment row is in session.
            if (e.CommandName == "Select" && e.Item.Cells[1].Text != "&nbsp;")
            {
                if (Session["ZATRUDNIENIE_ROW"] != null)
                {
                    Zatrudnienie.ZatrudnienieRow zatrudnieniew_row = (Zatrudnienie.ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];

                    try
                    {
                        // A malformed identifier makes the Guid constructor throw; the message is
                        // shown and no redirect happens.
                        zatrudnieniew_row.ID_ROZWIAZANIA = new Guid(e.Item.Cells[1].Text);
                        zatrudnieniew_row.NAZWA_ROZWIAZANIA = e.Item.Cells[2].Text;
                    }
                    catch (Exception exc)
                    {
                        this.lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania wybranego rozwiązania: " + exc.Message);
                        return;
                    }

                    string strona = Request["STRONA"];
                    if (!AdresLokalny(strona))
                    {
                        this.lblError.Text = Wspolne.FormatError("Nieprawidłowy adres strony powrotu.");
                        return;
                    }

                    // The chosen identifier also travels to the target page as ID_ROZWIAZANIA.
                    Response.Redirect(strona + "?AKCJA=ODSWIEZ&ID_ROZWIAZANIA=" + e.Item.Cells[1].Text);
                }
            }
        }
    }
}
