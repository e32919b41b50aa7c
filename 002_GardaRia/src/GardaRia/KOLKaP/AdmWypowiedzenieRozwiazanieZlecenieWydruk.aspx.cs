/*
 * Renders the printable document for the contract termination held in session under ROZW_ZL_ROW,
 * then records in the database that it was printed. OnInit runs InitializeComponent, which creates
 * the connection, the report command and the typed dataset. Page_Load then gives the connection
 * its connection string from session and calls Inicjuj, then Wydrukowana. Inicjuj fills
 * RAP_ROZWIAZANIE_UMOWY_ZLECENIE for the row's ID_ROZWIAZANIA and hands it to the viewer.
 * Wydrukowana runs the batch procedure with operation WYDRUKOWANA and, on success, stamps
 * DATA_WYDRUKOWANIA on the session row.
 */
using DevExpress.XtraReports.UI;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
    public class AdmWypowiedzenieRozwiazanieZlecenieWydruk : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the report query and the print-mark command; it gets no connection string
        /// until Page_Load copies it from session.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdRAPRozwiazanieUmowyZlecenie;
        protected DsWspolpracaZlecenie dsWspolpracaZlecenie;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // This must run before either command executes, because InitializeComponent leaves the
            // connection without a connection string.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                // With no session connection string the page writes only the no-session message,
                // so nothing is printed or marked.
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }

            if (Session["ROZW_ZL_ROW"] != null) 
            {
                RozwiazaniaZleceniaRow RR = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];                
                    // Inicjuj returns no result, so Wydrukowana runs after it even when loading
                    // failed or returned no rows.
                    Inicjuj();
                    Wydrukowana();
            }
        }

        public void Inicjuj()
        {
            // pobieram dane do wydruku

            if (Session["ROZW_ZL_ROW"] != null) {
                RozwiazaniaZleceniaRow dancezl = new RozwiazaniaZleceniaRow();                

                    dancezl = (RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];

                    ((SqlCommand)this.cmdRAPRozwiazanieUmowyZlecenie).Parameters["@P_ID_ROZWIAZANIA"].Value = dancezl.ID_ROZWIAZANIA;
                    // Emptied first so the table holds only rows for this termination.
                    this.dsWspolpracaZlecenie.RAP_ROZWIAZANIE_UMOWY_ZLECENIE.Clear();
                    String strErrorDesc = "";
                    // GetTable reports failure through strErrorDesc, and a non-empty string is
                    // treated as failure.
                    DataMod.Data.GetTable((SqlCommand)this.cmdRAPRozwiazanieUmowyZlecenie, (System.Data.DataTable)this.dsWspolpracaZlecenie.RAP_ROZWIAZANIE_UMOWY_ZLECENIE, ref strErrorDesc);

                    if (strErrorDesc != "")
                    {
                        Response.Write(KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + strErrorDesc));
                        return;
                    }

                    // The report is created only when the procedure returned at least one row;
                    // with zero rows the viewer gets no report.
                    if (dsWspolpracaZlecenie.RAP_ROZWIAZANIE_UMOWY_ZLECENIE.Rows.Count > 0)
                    {

                        RptRozwiazanieUmowyZlecenie rpt = new RptRozwiazanieUmowyZlecenie();
                        rpt.DataSource = dsWspolpracaZlecenie;

                        dv.Report = rpt;
                        // CreateDocument builds the pages now, before the viewer renders.
                        dv.Report.CreateDocument();
                    }
            }
        }

        // uzupelnia datę wydruku
        private bool Wydrukowana()
        {
            // Without the session row it returns false before any database call.
            if (Session["ROZW_ZL_ROW"] == null) return false;

            KOLKaP.Class.Wspolpraca.RozwiazaniaZleceniaRow RZR;
            RZR = (KOLKaP.Class.Wspolpraca.RozwiazaniaZleceniaRow)Session["ROZW_ZL_ROW"];
                                    
            System.Data.SqlClient.SqlCommand CmdWyd = new System.Data.SqlClient.SqlCommand
            {
                CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_ZLECENIE_BATCH]",
                CommandType = System.Data.CommandType.StoredProcedure,
                Connection = this.conn,
                Parameters = {
                    new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", SqlDbType.UniqueIdentifier, 16),
                    new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY",SqlDbType.UniqueIdentifier, 16),
                    new System.Data.SqlClient.SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 20)
                }
            };
            CmdWyd.Parameters["@P_ID_ROZWIAZANIA"].Value = RZR.ID_ROZWIAZANIA;
            // An unboxing cast: session must hold a Guid here, and a missing key throws
            // NullReferenceException.
            CmdWyd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            CmdWyd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

            string strErrorText = "";

            // WykonajCommand returns false on failure and puts the text in strErrorText, and then
            // no date is stamped.
            if (! DataMod.Data.WykonajCommand(CmdWyd, ref strErrorText))
            {
                return false;
            }
            else
            {
                // Server local time is written to the row kept in session.
                RZR.DATA_WYDRUKOWANIA = DateTime.Now;
            }
            return true;
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the fields exist before Load uses
            // them.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRAPRozwiazanieUmowyZlecenie = new System.Data.SqlClient.SqlCommand();
            this.dsWspolpracaZlecenie = new DsWspolpracaZlecenie();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaZlecenie)).BeginInit();
            // 
            // cmdRAPRozwiazanieUmowyZlecenie
            // 
            this.cmdRAPRozwiazanieUmowyZlecenie.CommandText = "dbo.[RAP_ROZWIAZANIE_UMOWY_ZLECENIE]";
            this.cmdRAPRozwiazanieUmowyZlecenie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRAPRozwiazanieUmowyZlecenie.Connection = this.conn;
            this.cmdRAPRozwiazanieUmowyZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRAPRozwiazanieUmowyZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdRAPRozwiazanieUmowyZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsWspolpracaZlecenie
            // 
            this.dsWspolpracaZlecenie.DataSetName = "DsWspolpracaZlecenie";
            this.dsWspolpracaZlecenie.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaZlecenie)).EndInit();

        }
    }
}
