/*
 * Builds a printable report and an Excel download of the employees who belong to one mail group or
 * mailing list named in the query string. On every request Page_Load sets the SQL connection from
 * the session, then Odswiez reads the members from LDAP into dsLDAP. It packs their ids and logins
 * into an XML string and sends that, with the session's company id, to a stored procedure whose
 * result fills a second table of the same dataset. That second table feeds both the DevExpress
 * report shown in dv and the grid the export handler renders. Page_Load runs before postback
 * events, so the export button finds the dataset already filled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using DevExpress.Web;
using DevExpress.XtraReports.UI;

using LDAP;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Podsumowanie opisu dla GrupyMailowePracownicyListaWydruk.
    /// </summary>
    public class GrupyMailowePracownicyListaWydruk : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by both paths: Odswiez fills PRACOWNICY_W_GRUPIE_MAILOWEJ from LDAP and
        /// PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST from SQL, and the report and the export grid
        /// read from it.
        /// </summary>
        protected DsLDAP dsLDAP;
        /// <summary>
        /// Its parameters are created in InitializeComponent and looked up by name in Odswiez, so
        /// renaming one needs a change in both places.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdPracownicyZGrupyMailowejWFirmie;
        /// <summary>
        /// The designer value set in InitializeComponent is replaced in Page_Load by the session's
        /// connection string before any query runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.LinkButton btnEksportDoExcela;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

		/// <summary>
		/// A fresh LDAP helper for each page instance; Ldap.PolaczenieLdap receives it by ref, so
		/// the searches use whatever instance that call leaves here.
		/// </summary>
		private LDAPMetody ldap = new LDAPMetody();
        private string grupaMailowa = "";
        private RptPracownicyWGrupieMailowej rap = new RptPracownicyWGrupieMailowej();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a stored connection string the page writes the no-session message and stops,
            // so dsLDAP stays empty and no report is built.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Runs on the first request and on the export postback alike, which is what fills the
            // data the export handler renders.
            Odswiez();            
        }

        protected void btnEksportDoExcela_Click(object sender, System.EventArgs e)
        {
            // The grid is built in code and never added to the page; it exists only to be rendered
            // to HTML for the download.
            System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();
            dg.DataSource = dsLDAP;
            dg.DataMember = "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST";
            dg.AllowSorting = false;
            dg.AutoGenerateColumns = false;

            BoundColumn colLogin = new BoundColumn();
            colLogin.HeaderText = "Login";
            colLogin.DataField = "WWW_LOGIN";

            BoundColumn colImie = new BoundColumn();
            colImie.HeaderText = "Imie";
            colImie.DataField = "IMIE";

            BoundColumn colNazwisko = new BoundColumn();
            colNazwisko.HeaderText = "Nazwisko";
            colNazwisko.DataField = "NAZWISKO";

            BoundColumn colStanowisko = new BoundColumn();
            colStanowisko.HeaderText = "Stanowisko";
            colStanowisko.DataField = "STANOWISKO";

            BoundColumn colJednostka = new BoundColumn();
            colJednostka.HeaderText = "Jednostka";
            colJednostka.DataField = "JEDNOSTKA";

            BoundColumn colZFirmy = new BoundColumn();
            colZFirmy.HeaderText = "Z firmy";
            colZFirmy.DataField = "Z_FIRMY";

            // The order of these calls is the column order of the exported sheet.
            dg.Columns.Add(colLogin);
            dg.Columns.Add(colImie);
            dg.Columns.Add(colNazwisko);
            dg.Columns.Add(colStanowisko);
            dg.Columns.Add(colJednostka);
            dg.Columns.Add(colZFirmy);
            dg.DataBind();

            // Buffering and clearing the content and headers drop anything already queued, so the
            // response holds only the table.
            this.Context.Response.Buffer = true;
            this.Context.Response.ClearContent();
            this.Context.Response.ClearHeaders();
            this.Context.Response.ContentType = "application/vnd.ms-excel";
            // A non-empty GRUPA goes into the file name, e.g. GRUPA "abc" gives
            // PracownicyWGrupieLiscieMailowej(abc).xls; otherwise the plain name is used.
            if (Request["GRUPA"] != null && Request["GRUPA"].ToString() != "")
            {
                this.Context.Response.AddHeader("content-disposition", "attachment; filename=PracownicyWGrupieLiscieMailowej(" + Request["GRUPA"].ToString() + ").xls");
            }
            else
            {
                this.Context.Response.AddHeader("content-disposition", "attachment; filename=PracownicyWGrupieLiscieMailowej.xls");
            }
            // The UTF-16 encoding, with its byte order mark written first, lets the spreadsheet
            // program read non-ASCII characters in the HTML correctly.
            this.Context.Response.ContentEncoding = System.Text.Encoding.Unicode;
            this.Context.Response.BinaryWrite(System.Text.Encoding.Unicode.GetPreamble());
            this.EnableViewState = true;

            System.IO.StringWriter oStringWriter = new System.IO.StringWriter();
            HtmlTextWriter oHtmlTextWriter = new HtmlTextWriter(oStringWriter);
            
            // The grid's HTML table is the whole file body, which the spreadsheet program opens as
            // a sheet.
            dg.RenderControl(oHtmlTextWriter);
            this.Context.Response.Write(oStringWriter.ToString());
            this.Context.Response.Flush();
            this.Context.Response.Close();
            // End stops the rest of the page lifecycle, so the page's own markup is not appended
            // after the table.
            this.Context.Response.End();
        }
        
        private void Odswiez()
        {
            // Clearing the LDAP table keeps rows from an earlier fill out of this one.
            dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Clear();
            // All three query values must be present and non-empty; otherwise nothing is loaded
            // and the viewer gets no report, with no message shown.
            if (Request["ID_GRUPY"] != null && Request["ID_GRUPY"].ToString() != "" && Request["GRUPA"] != null && Request["GRUPA"].ToString() != "" && Request["GRUPA_LISTA"] != null && Request["GRUPA_LISTA"].ToString() != "")
            {
                grupaMailowa = Request["GRUPA"].ToString();

                //polaczenie z ladap
                string operacja = "";

                // On a failed connection a message is shown only if operacja is non-empty; an
                // empty one ends the method silently.
                if (!Ldap.PolaczenieLdap(ref ldap, ref operacja))
                {
                    if (operacja != "")
                    {
                        lblError.Text = Wspolne.FormatError(operacja);
                        lblError.Visible = true;
                    }
                    return;
                }

                string errors = "";

                //PRACOWNICY W GRUPIE MAILOWEJ
                if (Request["GRUPA_LISTA"] == "GRUPA")
                {
                    // GRUPA_LISTA equal to "GRUPA" searches a mail group; any other value searches
                    // a mailing list of the same name.
                    if (!ldap.ZnajdzPracownikowZGrupyMailowej(dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ, Request["GRUPA"].ToString(), ref errors)) // BŁAD podczas ODCZYTU
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. \r\n" + errors);
                        lblError.Visible = true;
                        return;
                    }
                }
                else
                {
                    if (!ldap.ZnajdzPracownikowZListyMailowej(dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ, Request["GRUPA"].ToString(), ref errors)) // BŁAD podczas ODCZYTU
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. \r\n" + errors);
                        lblError.Visible = true;
                        return;
                    }
                }

                //tworzenie pliku xml
                string logins = "<pracownicy>";
                // Each LDAP row becomes one pracownik element holding its KolSYNORIX value and
                // uid; two rows give
                // <pracownicy><pracownik>…</pracownik><pracownik>…</pracownik></pracownicy>, and
                // no rows give just <pracownicy></pracownicy>.
                for (int i = 0; i < dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows.Count; i++)
                {
                    logins += "<pracownik>";
                    logins += "<idKontrahenta>" + dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows[i]["KolSYNORIX"].ToString() + "</idKontrahenta>";
                    logins += "<login>" + dsLDAP.PRACOWNICY_W_GRUPIE_MAILOWEJ.Rows[i]["uid"].ToString() + "</login>";
                    logins += "</pracownik>";
                }
                logins += "</pracownicy>";

                // Both name parameters are sent as NULL; only the company id and the login list
                // carry values.
                cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_IMIE"].Value = System.DBNull.Value;
                cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;
                // The session must hold a Guid under ID_FIRMY; if the value is missing, this
                // unboxing cast throws.
                cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdPracownicyZGrupyMailowejWFirmie.Parameters["@P_LOGINY_XML"].Value = logins;
                if (!Data.GetTable(cmdPracownicyZGrupyMailowejWFirmie, dsLDAP.PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST, ref errors))
                {
                    lblError.Text = Wspolne.FormatError(errors);
                    lblError.Visible = true;
                    return;
                }

                // The report gets the whole dataset plus the group name from the query string;
                // CreateDocument builds the pages now so the viewer has them to show.
                rap.DataSource = dsLDAP;
                rap.GrupaMailowa = grupaMailowa;
                dv.Report = rap;
                dv.Report.CreateDocument();
            }
            else
            {
                return;
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs during Init, so the dataset, command and connection exist
        /// before Page_Load uses them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: To wywołanie jest wymagane przez projektanta formularzy Web Forms ASP.NET.
            //
            InitializeComponent();
            base.OnInit(e);
        }

		
		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
		/// jej zawartość przy użyciu edytora kodu.
		/// </summary>
		private void InitializeComponent()
		{    
            this.dsLDAP = new DsLDAP();
            this.cmdPracownicyZGrupyMailowejWFirmie = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
            // 
            // dsLDAP
            // 
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdPracownicyZGrupyMailowejWFirmie
            // 
            this.cmdPracownicyZGrupyMailowejWFirmie.CommandText = "dbo.[PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST]";
            this.cmdPracownicyZGrupyMailowejWFirmie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdPracownicyZGrupyMailowejWFirmie.Connection = this.conn;
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LOGINY_XML", System.Data.SqlDbType.Xml));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar));
            this.cmdPracownicyZGrupyMailowejWFirmie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar));
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
                "st security info=True;initial catalog=LanriZo_TEST;password=";
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();

        }
		#endregion		
    }
}
