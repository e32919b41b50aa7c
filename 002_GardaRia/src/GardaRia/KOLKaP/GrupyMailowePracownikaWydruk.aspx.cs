/*
 * Builds a report and an Excel download listing the mail groups and mailing lists that one
 * employee belongs to. The employee comes from a session object. Page_Load sets the SQL connection
 * from the session and calls OdswiezGrupyMailowePracownika. That method fetches the employee from
 * LDAP by login, checks that the contractor id matches, and loads the catalog of groups from a
 * stored procedure. It then adds one S_GRUP_MAILOWYCH row for each list and group, looking up each
 * one's description in that catalog. The filled table feeds the DevExpress report in dv and, on
 * the export postback, a grid rendered as the downloaded file, since Page_Load refills it before
 * the button handler runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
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
    /// Podsumowanie opisu dla GrupyMailowePracownikaWydruk.
    /// </summary>
    public class GrupyMailowePracownikaWydruk : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the S_GRUP_MAILOWYCH_LIST catalog read from SQL and the S_GRUP_MAILOWYCH rows
        /// built from LDAP; the report and the export grid both read the latter.
        /// </summary>
        protected DsLDAP dsLDAP;
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Created only after every check has passed, so on any error dv is given no report.
        /// </summary>
        private RptGrupyMailowePracownika rap;
        /// <summary>
        /// Created in Page_Load only after the session check succeeds; Ldap.PolaczenieLdap receives
        /// it by ref, so lookups use whatever instance that call leaves here.
        /// </summary>
        private LDAPMetody ldap;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.LinkButton btnEksportDoExcela;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string the page writes the no-session message and stops; the
            // table stays empty and no report is built.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            ldap = new LDAPMetody();

            // The bool result is not used; failures surface only as text in lblError.
            OdswiezGrupyMailowePracownika();
        }

        private bool OdswiezGrupyMailowePracownika()
        {
            // The session object must already be stored before this page opens; without it only
            // the message is set and no report is built.
            if (Session["GRUPY_MAILOWE_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru GRUPY_MAILOWE_PRACOWNIK");
                return false;
            }

            // A hard cast: any other type stored under this key throws InvalidCastException.
            GardaRia.KOLKaP.Class.GrupyMailowe.GrupyMailowePracownik grupyMailowePracownik = (GardaRia.KOLKaP.Class.GrupyMailowe.GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];

            // Cleared so that rows from an earlier build are not repeated.
            dsLDAP.S_GRUP_MAILOWYCH.Clear();

            Guid idPracownika = grupyMailowePracownik.ID_PRACOWNIKA;
            string idKontrahenta = grupyMailowePracownik.ID_KONTRAHENTA;
            string login = grupyMailowePracownik.LOGIN;
            string errors = "";

            //pobieramy pracownika z ldap
            string operacja = "";

            // On a failed connection a message is set only if operacja is non-empty.
            if (!Ldap.PolaczenieLdap(ref ldap, ref operacja))
            {
                if (operacja != "")
                {
                    lblError.Text = Wspolne.FormatError(operacja);
                }
                return false;
            }
            
            // errors stays empty when the read itself succeeds, so an empty string here means the
            // search worked even if no employee came back.
            LDAPPracownik pracownik = ldap.PobierzPracownika(login, ref errors);
            if (errors == "") // NIE MA BLEDU PODCZAS ODCZYTU
            {
                // The employee must exist and its IdKontrahenta must equal the session's value
                // exactly (an ordinal, case-sensitive string comparison) before any rows are
                // built.
                if (pracownik != null && idKontrahenta == pracownik.IdKontrahenta) // ZNALEZIONO W LDAP
                {
                    //pobieranie grup i list z zenderio
                    Data.GetTable(new SqlCommand() { CommandType = CommandType.StoredProcedure,
                        CommandText = "dbo.S_GRUP_MAILOWYCH_LIST", Connection = conn }, dsLDAP.S_GRUP_MAILOWYCH_LIST, ref errors);
                    // The return value of GetTable is not checked; a non-empty errors is the
                    // failure signal here.
                    if (errors != "")
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas pobierania grup z ZENDERIO: " + errors);
                        return false;
                    }

                    // Lists are added before groups, so the table holds all lists first.
                    for (int i = 0; i < pracownik.ListyMailowe.Count; i++)
                    {
                        // Null names are skipped, and so are names containing "pusta" in any
                        // letter case, e.g. "Lista_PUSTA" is left out.
                        if(pracownik.ListyMailowe[i].NazwaListy != null && pracownik.ListyMailowe[i].NazwaListy.ToLower().IndexOf("pusta") < 0)
                        {
                            // The lookup trims the name and doubles single quotes for the
                            // DataTable filter syntax, so a'b becomes EMAIL = 'a''b'; the row
                            // itself stores the untrimmed name.
                            DataRow[] lista = dsLDAP.S_GRUP_MAILOWYCH_LIST.Select("EMAIL = '" + pracownik.ListyMailowe[i].NazwaListy.Trim().Replace("'", "''") + "'");
                            if (lista != null && lista.Length > 0)
                            {
                                // A match supplies the NAZWA of the first matching catalog row.
                                // The values are positional and must follow the table's column
                                // order; "N" and false mark a list.
                                dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(new object[] { DBNull.Value, Convert.ToString(lista[0]["NAZWA"]), pracownik.ListyMailowe[i].NazwaListy, "N", DBNull.Value, false, false });
                            }
                            else
                            {
                                // With no catalog entry the description stays null, but the row is
                                // still added.
                                dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(new object[] { DBNull.Value, DBNull.Value, pracownik.ListyMailowe[i].NazwaListy, "N", DBNull.Value, false, false });

                            }
                        }
                    }

                    for (int i = 0; i < pracownik.GrupyMailowe.Count; i++)
                    {
                        // The same null and "pusta" filter as for lists.
                        if(pracownik.GrupyMailowe[i].NazwaGrupy != null && pracownik.GrupyMailowe[i].NazwaGrupy.ToLower().IndexOf("pusta") < 0)
                        {
                            DataRow[] lista = dsLDAP.S_GRUP_MAILOWYCH_LIST.Select("EMAIL = '" + pracownik.GrupyMailowe[i].NazwaGrupy.Trim().Replace("'", "''") + "'");
                            if (lista != null && lista.Length > 0)
                            {
                                // Groups are stored like lists but are marked with "T" and true
                                // instead of "N" and false.
                                dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(new object[] { DBNull.Value, Convert.ToString(lista[0]["NAZWA"]), pracownik.GrupyMailowe[i].NazwaGrupy, "T", DBNull.Value, true, false });
                            }
                            else
                            {
                                dsLDAP.S_GRUP_MAILOWYCH.Rows.Add(new object[] { DBNull.Value, DBNull.Value, pracownik.GrupyMailowe[i].NazwaGrupy, "T", DBNull.Value, true, false });

                            }
                        }
                    }
                }
                else
                {
                    // A null employee means the login was not found; otherwise the contractor ids
                    // differ.
                    if (pracownik == null)
                    {
                        lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatError("Niezgode ID_KONTRAHENTA.");
                    }
                    return false;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP: " + errors);
                return false;
            }

            rap = new RptGrupyMailowePracownika();
            rap.DataSource = dsLDAP;
            rap.DataMember = "S_GRUP_MAILOWYCH";
            // The heading is the surname, a space and the first name, followed by " - grupy /
            // listy mailowe".
            rap.Naglowek = grupyMailowePracownik.NAZWISKO + " " + grupyMailowePracownik.IMIE + " - grupy / listy mailowe";
            dv.Report = rap;
            // CreateDocument builds the pages now so the viewer has them to display.
            dv.Report.CreateDocument();

            return true;
        }

        protected void btnEksportDoExcela_Click(object sender, System.EventArgs e)
        {
            // Export needs the same session object; without it only the error label is set and the
            // page renders normally.
            if (Session["GRUPY_MAILOWE_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru GRUPY_MAILOWE_PRACOWNIK");
                return;
            }
            else
            {
                GardaRia.KOLKaP.Class.GrupyMailowe.GrupyMailowePracownik grupyMailowePracownik = (GardaRia.KOLKaP.Class.GrupyMailowe.GrupyMailowePracownik)Session["GRUPY_MAILOWE_PRACOWNIK"];

                // Reads S_GRUP_MAILOWYCH, which Page_Load rebuilt earlier in this same postback;
                // if that build stopped on an error, the table was already cleared and the sheet
                // has no data rows.
                System.Web.UI.WebControls.DataGrid dg = new System.Web.UI.WebControls.DataGrid();
                dg.DataSource = dsLDAP;
                dg.DataMember = "S_GRUP_MAILOWYCH";
                dg.AllowSorting = false;
                dg.AutoGenerateColumns = false;

                // Only two columns are exported: EMAIL under "Identyfikator" and the catalog
                // description NAZWA under "Opis".
                BoundColumn colId = new BoundColumn();
                colId.HeaderText = "Identyfikator";
                colId.DataField = "EMAIL";

                BoundColumn colIdPracownika = new BoundColumn();
                colIdPracownika.HeaderText = "Opis";
                colIdPracownika.DataField = "NAZWA";

                dg.Columns.Add(colId);
                dg.Columns.Add(colIdPracownika);
                dg.DataBind();

                this.Context.Response.Buffer = true;
                this.Context.Response.ClearContent();
                this.Context.Response.ClearHeaders();
                this.Context.Response.ContentType = "application/vnd.ms-excel";
                // The name goes into the file only when both parts are non-null, giving
                // GrupyMailowePracownika(NAZWISKO_IMIE).xls; otherwise the generic file name is
                // used.
                if (grupyMailowePracownik.NAZWISKO != null && grupyMailowePracownik.IMIE != null)
                {
                    this.Context.Response.AddHeader("content-disposition", "attachment; filename=GrupyMailowePracownika(" + grupyMailowePracownik.NAZWISKO + "_" + grupyMailowePracownik.IMIE + ").xls");
                }
                else
                {
                    this.Context.Response.AddHeader("content-disposition", "attachment; filename=PracownicyWGrupieLiscieMailowej.xls");
                }
                // The UTF-16 encoding, with its byte order mark written first, lets the
                // spreadsheet program read non-ASCII characters correctly.
                this.Context.Response.ContentEncoding = System.Text.Encoding.Unicode;
                this.Context.Response.BinaryWrite(System.Text.Encoding.Unicode.GetPreamble());
                this.EnableViewState = true;

                System.IO.StringWriter oStringWriter = new System.IO.StringWriter();
                HtmlTextWriter oHtmlTextWriter = new HtmlTextWriter(oStringWriter);

                dg.RenderControl(oHtmlTextWriter);
                this.Context.Response.Write(oStringWriter.ToString());
                this.Context.Response.Flush();
                this.Context.Response.Close();
                // End stops the rest of the page lifecycle, so no page markup follows the rendered
                // table.
                this.Context.Response.End();
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs during Init, so the dataset and connection exist before
        /// Page_Load uses them.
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
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsLDAP = new DsLDAP();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
            // 
            // dsLDAP
            // 
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();

        }
        #endregion		
    }
}
