/*
 * Renders a specification printout in a DevExpress document viewer. Page_Load points the
 * connection built in InitializeComponent at the session connection string, then calls Inicjuj
 * when the session holds specification parameters. Inicjuj reads the SPEC_SKLAD_DOD_SLOWNIK option
 * to choose between two data paths. One runs SPECYFIKACJA_SUMARYCZNA_WYDRUK into two tables and
 * binds RptSpecyfikacjaSumaryczna. The other runs the designer-configured SPECYFIKACJA_WYDRUK
 * command into one table and binds RptSpecyfikacjaNew. Errors are written straight into the
 * response and stop the build, and an empty result leaves the viewer without a report.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.XtraReports.Web;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
    public class SpecyfikacjeWydrukNew : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlCommand cmdSpecyfikacjaWydruk;
        protected DsFakturaWydruk dsFakturaWydruk;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // OnInit runs InitializeComponent before Page_Load, so conn already exists here. Its
            // designer connection string is replaced on every request. Without a session, only the
            // no-session message is written.
            if (Session["CONNECTION_STRING"] != null)
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }


            // Without the parameters object nothing is built, and the viewer gets no report.
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] != null)
            {
                Inicjuj();
            }
        }

        public void Inicjuj()
        {
            string strEr = "";

            string wartosc = "";
            string par_slownik = "";
            // OdczytajOpcje returns false on failure, and whatever it left in wartosc is appended
            // to the error shown.
            if (!DataMod.Data.OdczytajOpcje("SPEC_SKLAD_DOD_SLOWNIK", ref wartosc, ref par_slownik))
            {
                Response.Write(Class.Wspolne.FormatError("Błąd podczas ustalania czy składniki słownikowe: " + wartosc));
                return;
            }

            // jeżeli składniki w formie słownikowej (tzn. słownik SPECYFIKACJA_SUMARYCZNA_SLOWNIK dla dodatkowych składników)
            if (par_slownik != null && par_slownik.ToUpper() == "T")
            {
              // Reached only when the option value is T in either letter case. Any other value,
              // including null, takes the text-only branch.
              System.Data.SqlClient.SqlCommand cmdWydruk = new System.Data.SqlClient.SqlCommand();
              cmdWydruk.CommandText = "dbo.SPECYFIKACJA_SUMARYCZNA_WYDRUK";
              cmdWydruk.CommandType = System.Data.CommandType.StoredProcedure;
              cmdWydruk.Connection = conn;
              cmdWydruk.Parameters.Add(
                  new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", 
                      System.Data.SqlDbType.UniqueIdentifier, 16));

              // The session object is cast to SpecyfikacjeSkladnikiParametry, and only its
              // ID_SPECYFIKACJI is passed to the procedure.
              cmdWydruk.Parameters["@P_ID_SPECYFIKACJI"].Value = ((Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
              dsFakturaWydruk.SPECYFIKACJA_SUMARYCZNA_WYDRUK.Rows.Clear();
              // Get2Table fills the main table and the components table from the same command. An
              // empty strEr means success.
              DataMod.Data.Get2Table(cmdWydruk, dsFakturaWydruk.SPECYFIKACJA_SUMARYCZNA_WYDRUK, dsFakturaWydruk.SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI, ref strEr);
              if (strEr != "")
              {
                  Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strEr));
                  return;
              }
              // The report is created only when the main table got rows.
              if (dsFakturaWydruk.SPECYFIKACJA_SUMARYCZNA_WYDRUK.Rows.Count > 0)
              {
                  RptSpecyfikacjaSumaryczna rpt = new RptSpecyfikacjaSumaryczna();
                  rpt.DataSource = dsFakturaWydruk;
                  rpt.CreateDocument();
                  dv.Report = rpt;
              }
            }
            else // składniki są tylko tekstowe
            {
                // This path reuses cmdSpecyfikacjaWydruk from InitializeComponent, which already
                // carries the return-value and ID parameters, so only the ID value is set here.
                cmdSpecyfikacjaWydruk.Parameters["@P_ID_SPECYFIKACJI"].Value = ((Class.Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
                // Clear empties every table of the dataset, unlike the other branch, which clears
                // rows of one table only.
                dsFakturaWydruk.Clear();

                // kolumna SKLADNIK_NAZWA może być pusta
                dsFakturaWydruk.SPECYFIKACJA_WYDRUK.SKLADNIK_NAZWAColumn.AllowDBNull = true;

                // Errors come back in strEr rather than as exceptions. A non-empty value stops
                // before any report is bound.
                DataMod.Data.GetTable(cmdSpecyfikacjaWydruk, dsFakturaWydruk.SPECYFIKACJA_WYDRUK, ref strEr);
                if (strEr != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strEr));
                    return;
                }
                if (dsFakturaWydruk.SPECYFIKACJA_WYDRUK.Rows.Count > 0)
                {
                    RptSpecyfikacjaNew rpt = new RptSpecyfikacjaNew();
                    rpt.DataSource = dsFakturaWydruk;
                    // The document is generated before the report is handed to the viewer.
                    rpt.CreateDocument();
                    dv.Report = rpt;
                }
            }

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.dsFakturaWydruk = new GardaRia.KOLKaP.DsFakturaWydruk();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdSpecyfikacjaWydruk = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsFakturaWydruk)).BeginInit();
            // 
            // dsFakturaWydruk
            // 
            this.dsFakturaWydruk.DataSetName = "DsFakturaWydruk";
            this.dsFakturaWydruk.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC;packet size=4096;user id=devuser;data source=dbserver.example;pers" +
                "ist security info=True;initial catalog=KOLKaP_TEST;password=";
            // 
            // cmdSpecyfikacjaWydruk
            // 
            this.cmdSpecyfikacjaWydruk.CommandText = "dbo.[SPECYFIKACJA_WYDRUK]";
            this.cmdSpecyfikacjaWydruk.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacjaWydruk.Connection = this.conn;
            this.cmdSpecyfikacjaWydruk.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacjaWydruk.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsFakturaWydruk)).EndInit();

        }
        #endregion
    }
}
