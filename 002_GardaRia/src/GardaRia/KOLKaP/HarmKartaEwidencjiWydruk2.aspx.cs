/*
 * Builds a monthly attendance-record report for the employee held in session and shows it in a
 * DevExpress document viewer. Page_Load takes the connection string from session and works out the
 * year and month, either from the posted text boxes (where Next/Previous shift by one month and
 * redirect) or from the ROK/MIESIAC query values. It then fills dsHarmonogram in a fixed order:
 * OdswierzWiersze loads the company's row list, OdswiezKarteEwidencji turns those rows into the
 * XML parameter and loads the report table, and Inicjuj hands the same dataset and XML to the
 * report. These steps share dsHarmonogram, parametryXML, rok and miesiac.
 */
using DevExpress.XtraReports.Parameters;
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using GardaRia.DataMod;

using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;
using DevExpress.Web;
using DevExpress.XtraPrinting;

using System.Globalization;

namespace GardaRia.KOLKaP
{
    public class HarmKartaEwidencjiWydruk : System.Web.UI.Page
    {
        protected SqlConnection conn;
        protected DsHarmonogram dsHarmonogram;
        protected HtmlForm Form1;
        protected Label lblError;
        protected TextBox tbRok;
        protected TextBox tbMiesiac;
        protected Button btnPoprzedni;
        protected Button btnNastepny;
        protected HtmlGenericControl divDv;
        protected ASPxDocumentViewer dv;
        protected HtmlGenericControl divPdfHandler;

        /// <summary>
        /// Holds the parameter tables sent to the database and to the report as XML; GetXml uses
        /// the name SQL_Parametry as the root element.
        /// </summary>
        private DataSet parametryXML = new DataSet("SQL_Parametry");
        /// <summary>
        /// -1 marks a year or month not yet read from the request; both keep that value when
        /// neither the form nor the query supplies them.
        /// </summary>
        private int rok = -1;
        private int miesiac = -1;
        RptHarmKartaEwidencji raport;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                // conn is created in InitializeComponent during OnInit, so it already exists here;
                // only its connection string is set per request.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                // Without a connection string nothing else on the page runs, including the report
                // setup.
                Response.Write(Wspolne.noSession);
                return;
            }

            UsunWybranePrzyciski();

            // Stops before any query, since OdswiezKarteEwidencji needs the employee object stored
            // under this key.
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika.");
                return;
            }


            // A non-empty tbMiesiac value means the month form was posted; tbRok is then read too,
            // and a missing or non-numeric value for either lands in the catch.
            if (Request.Params["tbMiesiac"] != null && Request.Params["tbMiesiac"].ToString() != "")
            {
                try
                {
                    miesiac = Convert.ToInt32(Request.Params["tbMiesiac"].ToString());
                    rok = Convert.ToInt32(Request.Params["tbRok"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());
                    return;
                }

                // The range check keeps the DateTime constructor from throwing. Stepping from the
                // first of the month lets AddMonths roll the year, e.g. month 12 of year Y becomes
                // month 1 of year Y+1.
                if (Request.Params["btnNastepny"] != null && rok > 1900 && miesiac > 0 && miesiac <= 12)
                {
                    DateTime dataMod = new DateTime(rok, miesiac, 1);
                    dataMod = dataMod.AddMonths(1);
                    rok = dataMod.Year;
                    miesiac = dataMod.Month;
                }

                // Same as above in reverse: month 1 of year Y becomes month 12 of year Y-1.
                if (Request.Params["btnPoprzedni"] != null && rok > 1900 && miesiac > 0 && miesiac <= 12)
                {
                    DateTime dataMod = new DateTime(rok, miesiac, 1);
                    dataMod = dataMod.AddMonths(-1);
                    rok = dataMod.Year;
                    miesiac = dataMod.Month;
                }

                tbMiesiac.Text = miesiac.ToString();
                tbRok.Text = rok.ToString();


                // DevExpress viewer callbacks also reach Page_Load and must not be redirected.
                // Ordinary Next/Previous posts are turned into a GET carrying ROK and MIESIAC, and
                // Response.Redirect ends the current request, so the code below runs on the
                // following request.
                if (!IsCallback)
                {
                if (Request.Params["btnNastepny"] != null || Request.Params["btnPoprzedni"] != null)
                {
                        Response.Redirect("HarmKartaEwidencjiWydruk.aspx?ROK=" + rok.ToString() + "&MIESIAC=" + miesiac.ToString());
                }
                }
            }

            // On a plain GET, including the one after the redirect, the query values seed rok and
            // miesiac; if one fails to parse, the error is shown and loading continues with
            // whatever was read.
            if (!IsPostBack)
            {
                if (Request.Params["ROK"] != null && Request.Params["ROK"] != "" &&
                    Request.Params["MIESIAC"] != null && Request.Params["MIESIAC"] != "")
                {
                    try
                    {
                        rok = Convert.ToInt32(Request.Params["ROK"]);
                        miesiac = Convert.ToInt32(Request.Params["MIESIAC"]);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatError("Błąd odczytu roku/miesiąca: " + ex.ToString());
                    }
                }

                tbRok.Text = rok.ToString();
                tbMiesiac.Text = miesiac.ToString();
            }


            // Order matters: the row list must be loaded before OdswiezKarteEwidencji builds the
            // XML from it, and that XML must exist before Inicjuj passes it to the report.
            OdswierzWiersze();
            OdswiezKarteEwidencji();

            // Shows the viewer container and hides the PDF container on every load that gets this
            // far.
            divDv.Style["display"] = "block";
            divPdfHandler.Style["display"] = "none";

            // Musi tu byc no a raport powstawal w Page_Init i nie dzialalo
            Inicjuj();
        }

        /// <summary>
        /// Odswiezanie wierszy
        /// </summary>
        private void OdswierzWiersze()
        {
            // Reads the company's attendance-card rows into KARTA_OBECNOSCI_WIERSZE_LIST. The
            // table is cleared first so repeated loads do not accumulate rows.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTA_OBECNOSCI_WIERSZE_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));

            // ID_FIRMY must be a GUID string in session; new Guid throws on any other format.
            cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(Session["ID_FIRMY"].ToString());
            cmd.Connection = conn;

            dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST.Clear();
            string err = "";
            if (!DataMod.Data.GetTable(cmd, dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST, ref err))
            {
                lblError.Text = Wspolne.FormatError(err);
                return;
            }
        }

        /// <summary>
        /// Odswiezanie kart ewidencji
        /// </summary>
        private void OdswiezKarteEwidencji()
        {
            // Repeats the session check because this method reads the employee object directly.
            if (Session["H_HARM_PRACOWNIK"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak pracownika.");
                return;
            }

            HarmPracownik harmPracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
            Guid idPracownika = harmPracownik.ID_PRACOWNIKA;


            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[RAP_KARTA_OBECNOSCI_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // A size of int.MaxValue lets the whole XML document through without truncation.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PARAMETRY_XML", System.Data.SqlDbType.VarChar, 2147483647));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // Precision 4 and scale 0 make this a whole number of up to four digits, enough for a
            // year; the month parameter uses the same shape.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Connection = conn;

            //Parametry XML
            DataTable dtXmlParam = new DataTable("CHECKED_MPZ");
            DataColumn colXmlParam = new DataColumn("ID_MPZ", typeof(Guid));
            dtXmlParam.Columns.Add(colXmlParam);

            dtXmlParam = new DataTable("CHECKED_UMOWY");
            colXmlParam = new DataColumn("ID_UMOWY", typeof(Guid));
            dtXmlParam.Columns.Add(colXmlParam);

            dtXmlParam = new DataTable("CHECKED_WIERSZE");
            colXmlParam = new DataColumn("ID_WIERSZA", typeof(Guid));
            dtXmlParam.Columns.Add(colXmlParam);

            // CHECKED_WIERSZE gets one ID_WIERSZA row per loaded attendance-card row, e.g. five
            // loaded rows give five entries in the XML.
            for (int i = 0; i < dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST.Rows.Count; i++)
            {
                DataRow row = dtXmlParam.NewRow();
                row["ID_WIERSZA"] = dsHarmonogram.KARTA_OBECNOSCI_WIERSZE_LIST.Rows[i]["ID_WIERSZA"];

                dtXmlParam.Rows.Add(row);
            }
            // The table is added to the page-level DataSet, so Inicjuj later reads the same XML
            // through parametryXML.GetXml().
            parametryXML.Tables.Add(dtXmlParam);

            cmd.Parameters["@P_ROK"].Value = rok;
            cmd.Parameters["@P_PARAMETRY_XML"].Value = parametryXML.GetXml();
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
            cmd.Parameters["@P_MIESIAC"].Value = miesiac;

            string err = "";
            // Fills RAP_KARTA_OBECNOSCI_LIST, the data the report gets through RapDataSource. A
            // false result puts the returned message into lblError.
            if (!DataMod.Data.GetTable(cmd, dsHarmonogram.RAP_KARTA_OBECNOSCI_LIST, ref err))
            {
                lblError.Text = Wspolne.FormatError(err);
                return;
            }
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so conn and dsHarmonogram exist before
            // any Init or Load handler runs.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dsHarmonogram = new DsHarmonogram();

            ((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).BeginInit();
            // 
            // dsHarmonogram
            // 
            this.dsHarmonogram.DataSetName = "DsHarmonogram";
            this.dsHarmonogram.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsHarmonogram)).EndInit();

        }
        #endregion

        #region Device Express

        /// <summary>
        /// Inicjuje raport.
        /// </summary>
        public void Inicjuj()
        {
            // A new report object is built on every request and receives the dataset already
            // filled by the two loading methods, so it must not be called before them.
            raport = new RptHarmKartaEwidencji();

            raport.RapDataSource = dsHarmonogram;
            raport.Rok = rok;
            raport.IdFirmy = new Guid(Session["ID_FIRMY"].ToString());
            // NAZWA_FIRMY must also be present in session; a missing value throws on ToString.
            raport.Firma = Session["NAZWA_FIRMY"].ToString();

            raport.ustawMiesiac(miesiac, miesiac.ToString());

            raport.Conn = conn;
            // The report receives the same XML that was sent to RAP_KARTA_OBECNOSCI_LIST, so both
            // use the same row selection.
            raport.PrzygotujDokument(parametryXML.GetXml());

            // Assigning the report here, from Page_Load, gives the viewer a report on every
            // request, callbacks included.
            dv.Report = raport;
        }

        /// <summary>
        /// Usuwanie wybranych przyciskow z raportu.
        /// </summary>
        private void UsunWybranePrzyciski()
        {
            for (int i = 0; i < dv.ToolbarItems.Count; i++)
            {
                dv.ToolbarItems.ToString();
            }
        }

        #endregion
    }
}
