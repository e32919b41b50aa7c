/*
 * Shows a DevExpress report of a settlement row for an ending contract and records in the database
 * that it was printed. Page_Load takes the connection string from session, then reads the UMOWA
 * request parameter to choose one of three contract kinds. Each kind has its own session row, its
 * own report method and its own marking method. The report method loads RAP_OBIEGOWKA rows for the
 * row's ID_UMOWY into the shared dataset and binds them to the viewer. The marking method then
 * runs a kind-specific batch procedure with the operation WYDR_OB and stamps the print time on the
 * session row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GalleLio.KOLKaP;
using GalleLio.KOLKaP.Kadry.Forms;

using GardaRia;

namespace GardaRia.KOLKaP
{
    public class AdmWypowiedzenieRozwiazanieObiegowkaWydruk : System.Web.UI.Page
    {
        /// <summary>
        /// Typed dataset shared by all three report methods; each one clears RAP_OBIEGOWKA before
        /// refilling it, so rows from an earlier fill never reach the report.
        /// </summary>
        protected DsZatrudnienie dsZatrudnienie;
        /// <summary>
        /// Created with a fixed designer connection string, which Page_Load overwrites from session
        /// before any command runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdRapRozwiazanieUmowy;
        protected RptKartaObiegowa rptObiegowka;
        protected System.Data.SqlClient.SqlCommand cmdRapObiegowka;

        /// <summary>
        /// Set by Page_Load just before the report is built: false for kind PR, true for CP and ZL;
        /// passed to the report's Wspolpracownik property.
        /// </summary>
        protected bool wspolpracownik;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] != null)
            {
                // Every command on this page uses conn, so this must happen before any report or
                // marking call.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                // Without a session connection nothing is loaded or marked and the viewer stays
                // empty.
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            // OPERACJA
            if (Request.Params["UMOWA"] == "CP")
            {
                umowa = "CP";
            }
            else if (Request.Params["UMOWA"] == "ZL")
            {
                umowa = "ZL";
            }

            // jest pojedynczy rozwiązany wiersz
            if (Session["ROZW_ROW"] != null && umowa == "PR")
            {
                wspolpracownik = false;
                // inicjuję wydruk
                this.Inicjuj();
                // oznaczam jako właśnie wydrukowana
                this.Wydrukowana();
            }

            if (Session["ROZW_CP_ROW"] != null && umowa == "CP")
            {
                wspolpracownik = true;
                // inicjuję wydruk
                this.InicjujCP();
                // oznaczam jako właśnie wydrukowana
                this.WydrukowanaCP();
            }

            if (Session["ROZW_ZL_ROW"] != null && umowa == "ZL")
            {
                wspolpracownik = true;
                // inicjuję wydruk
                this.InicjujZL();
                // oznaczam jako właśnie wydrukowana
                this.WydrukowanaZL();
            }
        }

        /// <summary>
        /// inicjacja raportu
        /// </summary>
        public void Inicjuj()
        {
            if (Session["ROZW_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaRow Rozwiazanie = new Class.Wspolpraca.RozwiazaniaRow();
                // The session value must really be a RozwiazaniaRow; any other type makes this
                // cast throw.
                Rozwiazanie = (Class.Wspolpraca.RozwiazaniaRow)Session["ROZW_ROW"];

                cmdRapObiegowka.Parameters["@P_ID_UMOWY"].Value = Rozwiazanie.ID_UMOWY;

                dsZatrudnienie.RAP_OBIEGOWKA.Clear();
                string _errorMSG = "";
                // GetTable reports failure only through _errorMSG, so an empty string is treated
                // as success.
                DataMod.Data.GetTable(cmdRapObiegowka, dsZatrudnienie.RAP_OBIEGOWKA, ref _errorMSG);
                if (_errorMSG != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + _errorMSG));
                    // Returning here leaves dv without a report, and the error text is the only
                    // output.
                    return;
                }

                this.rptObiegowka = new RptKartaObiegowa();
                this.rptObiegowka.DataSource = dsZatrudnienie;
                this.rptObiegowka.Wspolpracownik = wspolpracownik;

                if (dsZatrudnienie.RAP_OBIEGOWKA.Rows.Count > 0)
                    this.rptObiegowka.Herosi = dsZatrudnienie.RAP_OBIEGOWKA.Rows[0]["HEROSI"].ToString().ToUpper() == "T";

                this.dv.Report = this.rptObiegowka;
                // The report must be assigned to the viewer before CreateDocument, so the document
                // is built from the dataset that was just filled.
                this.dv.Report.CreateDocument();
            }
        }

        /// <summary>
        /// inicjacja raportu
        /// </summary>
        public void InicjujCP()
        {
            // Same flow as Inicjuj, but it reads the row stored under ROZW_CP_ROW.
            if (Session["ROZW_CP_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaCPRow Rozwiazanie = new Class.Wspolpraca.RozwiazaniaCPRow();
                Rozwiazanie = (GardaRia.KOLKaP.Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];

                cmdRapObiegowka.Parameters["@P_ID_UMOWY"].Value = Rozwiazanie.ID_UMOWY;

                dsZatrudnienie.RAP_OBIEGOWKA.Clear();
                string _errorMSG = "";
                DataMod.Data.GetTable(cmdRapObiegowka, dsZatrudnienie.RAP_OBIEGOWKA, ref _errorMSG);
                if (_errorMSG != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + _errorMSG));
                    return;
                }

                this.rptObiegowka = new RptKartaObiegowa();
                this.rptObiegowka.DataSource = dsZatrudnienie;
                this.rptObiegowka.Wspolpracownik = wspolpracownik;

                if(dsZatrudnienie.RAP_OBIEGOWKA.Rows.Count > 0)
                    this.rptObiegowka.Herosi = dsZatrudnienie.RAP_OBIEGOWKA.Rows[0]["HEROSI"].ToString().ToUpper() == "T";

                this.dv.Report = this.rptObiegowka;
                this.dv.Report.CreateDocument();
            }
        }

        /// <summary>
        /// metoda oznacza rozwiązanie jako wydrukowane
        /// </summary>
        /// <returns></returns>
        private bool Wydrukowana()
        {
            // Returns false with no database call when there is no session row. Page_Load does not
            // check the result.
            if (Session["ROZW_ROW"] == null)
            {
                return false;
            }
            Class.Wspolpraca.RozwiazaniaRow Rozwiazanie = (Class.Wspolpraca.RozwiazaniaRow)
                Session["ROZW_ROW"];

            SqlCommand cmd = new SqlCommand()
            {
                CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_BATCH]",
                CommandType = CommandType.StoredProcedure,
                Connection = this.conn,
                Parameters = 
                    {
                        new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                    }
            };
            cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = Rozwiazanie.ID_ROZWIAZANIA;
            // Unboxing needs session ID_FIRMY to hold a Guid; if it is missing or of another type,
            // this throws instead of returning false.
            cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmd.Parameters["@P_OPERACJA"].Value = "WYDR_OB";
            
            string _errorMSG = "";
            // On failure the method returns early, so DATA_WYDRUKOWANIA on the session row keeps
            // its old value.
            if (!DataMod.Data.WykonajCommand(cmd, ref _errorMSG))
                return false;

            // Writes to the object held in session, so later reads of ROZW_ROW in this session see
            // this print time.
            Rozwiazanie.DATA_WYDRUKOWANIA = DateTime.Now;

            return true;
        }

        /// <summary>
        /// metoda oznacza rozwiązanie jako wydrukowane
        /// </summary>
        /// <returns></returns>
        private bool WydrukowanaCP()
        {
            // Mirrors Wydrukowana for the CP row, but calls the CP batch procedure.
            if (Session["ROZW_CP_ROW"] == null)
            {
                return false;
            }
            Class.Wspolpraca.RozwiazaniaCPRow Rozwiazanie = (Class.Wspolpraca.RozwiazaniaCPRow)
                Session["ROZW_CP_ROW"];

            SqlCommand cmd = new SqlCommand()
            {
                CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_CP_BATCH]",
                CommandType = CommandType.StoredProcedure,
                Connection = this.conn,
                Parameters = 
                    {
                        new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                    }
            };
            cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = Rozwiazanie.ID_ROZWIAZANIA;
            cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmd.Parameters["@P_OPERACJA"].Value = "WYDR_OB";

            string _errorMSG = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref _errorMSG))
                return false;

            Rozwiazanie.DATA_WYDRUKOWANIA = DateTime.Now;

            return true;
        }

        /// <summary>
        /// inicjacja raportu
        /// </summary>
        public void InicjujZL()
        {
            // Same flow as Inicjuj, but it reads the row stored under ROZW_ZL_ROW.
            if (Session["ROZW_ZL_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaZleceniaRow Rozwiazanie = new Class.Wspolpraca.RozwiazaniaZleceniaRow();
                Rozwiazanie = (Class.Wspolpraca.RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];

                cmdRapObiegowka.Parameters["@P_ID_UMOWY"].Value = Rozwiazanie.ID_UMOWY;

                dsZatrudnienie.RAP_OBIEGOWKA.Clear();
                string _errorMSG = "";
                DataMod.Data.GetTable(cmdRapObiegowka, dsZatrudnienie.RAP_OBIEGOWKA, ref _errorMSG);
                if (_errorMSG != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + _errorMSG));
                    return;
                }

                this.rptObiegowka = new RptKartaObiegowa();
                this.rptObiegowka.DataSource = dsZatrudnienie;
                this.rptObiegowka.Wspolpracownik = wspolpracownik;

                if (dsZatrudnienie.RAP_OBIEGOWKA.Rows.Count > 0)
                    this.rptObiegowka.Herosi = dsZatrudnienie.RAP_OBIEGOWKA.Rows[0]["HEROSI"].ToString().ToUpper() == "T";

                this.dv.Report = this.rptObiegowka;
                this.dv.Report.CreateDocument();
            }
        }

        /// <summary>
        /// metoda oznacza rozwiązanie jako wydrukowane
        /// </summary>
        /// <returns></returns>
        private bool WydrukowanaZL()
        {
            // Mirrors Wydrukowana for the ZL row. Here @P_OPERACJA is declared with length 20, not
            // 12.
            if (Session["ROZW_ZL_ROW"] == null)
            {
                return false;
            }
            Class.Wspolpraca.RozwiazaniaZleceniaRow Rozwiazanie = (Class.Wspolpraca.RozwiazaniaZleceniaRow)
                Session["ROZW_ZL_ROW"];

            SqlCommand cmd = new SqlCommand()
            {
                CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_ZLECENIE_BATCH]",
                CommandType = CommandType.StoredProcedure,
                Connection = this.conn,
                Parameters = 
                    {
                        new SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                        new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 20)
                    }
            };
            cmd.Parameters["@P_ID_ROZWIAZANIA"].Value = Rozwiazanie.ID_ROZWIAZANIA;
            cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmd.Parameters["@P_OPERACJA"].Value = "WYDR_OB";
            
            string _errorMSG = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref _errorMSG))
                return false;

            // This row type stores the print time in DATA_WYDRUKOWANIA_OBIEGOWKI, not in
            // DATA_WYDRUKOWANIA as the other two kinds do.
            Rozwiazanie.DATA_WYDRUKOWANIA_OBIEGOWKI = DateTime.Now;

            return true;
        }

        /// <summary>
        /// Default contract kind. Page_Load changes it only for UMOWA values CP or ZL.
        /// </summary>
        protected string umowa = "PR";

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs first, so conn, the commands and the dataset exist before
            // the base page raises the events that lead to Page_Load.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRapRozwiazanieUmowy = new System.Data.SqlClient.SqlCommand();
            this.cmdRapObiegowka = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=\"sqlhost.example\\sql2k5\";" +
    "persist security info=True;initial catalog=kolkap_2;password=";
            // 
            // cmdRapRozwiazanieUmowy
            // 
            this.cmdRapRozwiazanieUmowy.CommandText = "dbo.[RAP_ROZWIAZANIE_UMOWY]";
            this.cmdRapRozwiazanieUmowy.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapRozwiazanieUmowy.Connection = this.conn;
            this.cmdRapRozwiazanieUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapRozwiazanieUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRapRozwiazanieUmowy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdRapObiegowka
            // 
            this.cmdRapObiegowka.CommandText = "dbo.[RAP_OBIEGOWKA]";
            this.cmdRapObiegowka.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapObiegowka.Connection = this.conn;
            this.cmdRapObiegowka.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapObiegowka.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

        }
        #endregion
    }
}
