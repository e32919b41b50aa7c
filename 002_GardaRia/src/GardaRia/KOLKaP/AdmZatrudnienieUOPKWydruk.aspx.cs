/*
 * Shows a printable agreement report for a single agreement id, which it reads from an object kept
 * in session. Page_Load first puts the session connection string on the designer-built connection,
 * then calls Inicjuj. Inicjuj picks the id based on the AKCJA request parameter and runs the
 * stored procedure through DataMod.Data.GetTable into the typed dataset's table. It then binds a
 * new RptUmowaOPodnoszeniuKwalifikacji report to that dataset and hands it to the viewer dv. The
 * fields used here exist only after InitializeComponent has run in OnInit.
 */
namespace GardaRia.KOLKaP {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI;
    using GalleLio.KOLKaP.Kadry.FormsUzytkowe;


    public class AdmZatrudnienieUOPKWydruk : System.Web.UI.Page {
        protected GalleLio.KOLKaP.Kadry.Forms.DsRapUmowaOPrace dsRapUmowaOPrace;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdUOPK;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, System.EventArgs e) {
            if (Session["CONNECTION_STRING"] != null) {
                // The designer connection string is replaced on every request, so queries always
                // use the session's database.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            } else {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }
            Inicjuj();
        }

        private void Inicjuj() {
            object idUmowy = DBNull.Value;
            // When AKCJA is "PRZEDLUZENIE", the id comes from WSP_PU_ROW.ID_UMOWY_NEW; for any
            // other value, or none, it comes from ZATRUDNIENIE_ROW. If the matching session object
            // is absent, no query runs and the viewer is left without a report.
            if ((Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE")
                || (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null)) {
                if (Session["ZATRUDNIENIE_ROW"] != null && Request.Params["AKCJA"] != "PRZEDLUZENIE") {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zatrudnienieRow = new GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow();
                    zatrudnienieRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                    idUmowy = zatrudnienieRow.ID_UMOWY;
                }
                else if (Request.Params["AKCJA"] == "PRZEDLUZENIE" && Session["WSP_PU_ROW"] != null) {
                    idUmowy = ((GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"]).ID_UMOWY_NEW;
                }

                string errorString = "";

                // The agreement id is passed to the procedure as its uniqueidentifier parameter.
                cmdUOPK.Parameters["@P_ID_UMOWY"].Value = idUmowy;
                this.dsRapUmowaOPrace.RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI.Rows.Clear();


                cmdUOPK.Connection = this.conn;
                errorString = "";
                // GetTable signals failure through errorString, so any non-empty text stops the
                // page before a report is built.
                DataMod.Data.GetTable(cmdUOPK, this.dsRapUmowaOPrace.RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI, ref errorString);
                if (errorString != "") {
                    this.Response.Write(GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + errorString));
                    return;
                }

                RptUmowaOPodnoszeniuKwalifikacji xtraReport1 = new RptUmowaOPodnoszeniuKwalifikacji();
                xtraReport1.DataSource = this.dsRapUmowaOPrace;
                dv.Report = xtraReport1;

                // The document is built now so that the viewer has pages to show for this request.
                dv.Report.CreateDocument();
            }
        }

        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: Ta wywoaŮa jest wymagana przez projektanta formularzy Web Form ASP.NET.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the components exist before
            // Page_Load uses them.
            base.OnInit(e);
        }

        /// <summary>
        /// Metoda wymagana do obsŮugi projektanta — nie należy modyfikować
        /// jej zawarto־ci przy uŹyciu edytora kodu.
        /// </summary>
        private void InitializeComponent() {
            this.dsRapUmowaOPrace = new GalleLio.KOLKaP.Kadry.Forms.DsRapUmowaOPrace();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdUOPK = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaOPrace)).BeginInit();
            // 
            // dsRapUmowaOPrace
            // 
            this.dsRapUmowaOPrace.DataSetName = "DsRapUmowaOPrace";
            this.dsRapUmowaOPrace.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=DEVPC01;packet size=4096;user id=\"app.user\";data source=\"203" +
"." +
"0.113.10\";persist security info=True;" +
"initial catalog=kolkap_test;password=";
            // 
            // cmdUOPK
            // 
            this.cmdUOPK.CommandText = "dbo.[RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI]";
            this.cmdUOPK.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUOPK.Connection = this.conn;
            this.cmdUOPK.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUOPK.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaOPrace)).EndInit();
        }
    }
}
