/*
 * Builds an RptUmowaZlecenieRachunek report in the dv viewer from rows returned by
 * dbo.[RAP_UMOWA_ZLECENIE]. The source row comes from Session["ZATRUDNIENIE_ROW"], or from
 * Session["ZLEC_RACH_ROW"] when the ZRODLO request value is "ZleceniaRachunki.aspx". Page_Load
 * sets the connection from session, fills the payout date box, then calls Inicjuj to query and
 * show the report and Wydrukowana to record the first print through a batch procedure. The chosen
 * payout date carries across requests in Session["ZLEC_RACH_DATA"], which the text box handler
 * writes before rebuilding the report.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using GalleLio.KOLKaP.Kadry.Forms;
using DevExpress.XtraReports.Web;

namespace GardaRia.KOLKaP
{
    public class AdmZatrudnienieUmowaZlecenieRachunekWydruk : System.Web.UI.Page
    {
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected System.Data.SqlClient.SqlCommand cmdUmowaZlecenie;
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblData;
        protected System.Web.UI.WebControls.TextBox tbDataWyplaty;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer dv;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Nothing else runs without a session connection string; the designer value set in
            // InitializeComponent is replaced here on every request.
            if (Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // disable page caching
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // Only an empty box is filled, so a date the user posted is kept. The session date
            // wins over today, and both are in yyyy-MM-dd form.
            if (tbDataWyplaty.Text == "")
            {
                if (Session["ZLEC_RACH_DATA"] != null)
                {
                    tbDataWyplaty.Text = Session["ZLEC_RACH_DATA"].ToString();
                }
                else
                {
                    tbDataWyplaty.Text = DateTime.Now.ToString("yyyy-MM-dd");
                }
            }

            // Either source row is enough to go on; Inicjuj and Wydrukowana each choose their
            // branch again from the same session and request values.
            if ((Session["ZATRUDNIENIE_ROW"] != null) || (Session["ZLEC_RACH_ROW"] != null && Request["ZRODLO"] != null && Request["ZRODLO"].ToString() == "ZleceniaRachunki.aspx"))
            {
                Inicjuj();
                Wydrukowana();
            }
        }

        private void Inicjuj()
        {
            string Ret = "";
            // Stays DBNull when the report comes from ZATRUDNIENIE_ROW, so the procedure receives
            // NULL for @P_ID_RACHUNKU.
            object objId_Umowy = System.DBNull.Value;
            object objId_Rachunku = System.DBNull.Value;

            // The employment row is used here only when no ZRODLO value is sent. If ZRODLO names
            // another page, neither branch matches and the error below is written.
            if (Session["ZATRUDNIENIE_ROW"] != null && Request["ZRODLO"] == null)
            {
                Zatrudnienie.ZatrudnienieRow row = new Zatrudnienie.ZatrudnienieRow();
                row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                objId_Umowy = row.ID_UMOWY;
            }
            else if(Session["ZLEC_RACH_ROW"] != null && Request["ZRODLO"] != null && Request["ZRODLO"].ToString() == "ZleceniaRachunki.aspx")
            {
                Class.Wspolpraca.ZleceniaRachunkiRow row = new Class.Wspolpraca.ZleceniaRachunkiRow();
                row = (Class.Wspolpraca.ZleceniaRachunkiRow)Session["ZLEC_RACH_ROW"];
                objId_Umowy = row.ID_UMOWY;
                objId_Rachunku = row.ID_RACHUNKU;
                // On first load, the bill's stored payout date replaces the default, but only if
                // no date is saved in session, so a date chosen earlier is kept.
                if (!IsPostBack && Session["ZLEC_RACH_DATA"] == null && row.DATA_WYPLATY.HasValue)
                {
                    tbDataWyplaty.Text = row.DATA_WYPLATY.Value.ToString("yyyy-MM-dd");
                }
            }
            else
            {
                Response.Write(Wspolne.FormatError("Brak wiersza"));
                return;
            }

            cmdUmowaZlecenie.Parameters["@P_ID_UMOWY"].Value = objId_Umowy;
            cmdUmowaZlecenie.Parameters["@P_ID_RACHUNKU"].Value = objId_Rachunku;

            try
            {
                if (tbDataWyplaty.Text != "")
                {
                    // Convert.ToDateTime parses with the server's current culture. Any parse
                    // failure lands in the catch below and stops before the query runs.
                    DateTime tmp = System.Convert.ToDateTime(tbDataWyplaty.Text);
                    cmdUmowaZlecenie.Parameters["@P_DATA_WYPLATY"].Value = tmp;
                }
                else
                {
                    Response.Write(Wspolne.FormatError("Data wypłaty nie może być pusta."));
                    return;
                }
            }
            catch
            {
                Response.Write(Wspolne.FormatError("Niepoprawna data wypłaty"));
                return;
            }

            // Clearing first keeps rows from an earlier call on the same request, such as the one
            // the text-changed handler triggers, out of the report.
            dsZatrudnienie.RAP_UMOWA_ZLECENIE.Clear();
            Ret = "";
            // Data.GetTable reports failure only through Ret. Empty text after the call counts as
            // success; any text is written out and the report is skipped.
            Data.GetTable(cmdUmowaZlecenie, dsZatrudnienie.RAP_UMOWA_ZLECENIE, ref Ret);
            if (Ret != "")
            {
                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + Ret));
                return;
            }

            // get report
            RptUmowaZlecenieRachunek report = new RptUmowaZlecenieRachunek();
            // The whole data set is bound and the report reads RAP_UMOWA_ZLECENIE from it.
            // CreateDocument builds the pages now, so the viewer shows the data just loaded.
            report.DataSource = dsZatrudnienie;
            dv.Report = report;
            dv.Report.CreateDocument();
        }

        /// <summary>
        /// Runs after Page_Load on a postback, so the report is built once with the posted date and
        /// again here. An emptied box is reset to today, and the value is saved in session for
        /// later requests.
        /// </summary>
        protected void tbDataWypłaty_TextChanged(object sender, EventArgs e)
        {
            if (tbDataWyplaty.Text == "")
            {
                tbDataWyplaty.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
                Session["ZLEC_RACH_DATA"] = tbDataWyplaty.Text;

            Inicjuj();
        }

        /// <summary>
        /// Returns true when a source row is handled, whether or not it was already marked printed.
        /// Returns false when the batch call fails or no branch matches; Page_Load ignores the
        /// result.
        /// </summary>
        private bool Wydrukowana()
        {
            bool rc = false;

            // Unlike in Inicjuj, a ZRODLO naming another page still selects the employment row
            // here.
            if ((Session["ZATRUDNIENIE_ROW"] != null) && (Request["ZRODLO"] == null || Request["ZRODLO"].ToString() != "ZleceniaRachunki.aspx"))
            {
                Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // DateTime.MinValue stands for an unset date. The print is recorded once, and only
                // after an amount change date exists.
                if (row.DATA_WYDRUKOWANIA_RACHUNKU == DateTime.MinValue && row.DATA_ZMIANY_KWOTY > DateTime.MinValue)
                {
                    SqlCommand cmd = new SqlCommand()
                    {
                        CommandText = @"dbo.[AK_ZATRUDNIENIE_BATCH]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters =
                {
                    new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                }
                    };
                    cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                    // Session["ID_FIRMY"] must hold a Guid; the unboxing cast throws if it is
                    // absent.
                    cmd.Parameters["@P_ID_FIRMY"].Value = (System.Guid)Session["ID_FIRMY"];
                    cmd.Parameters["@P_OPERACJA"].Value = "WYDRUK_RACH";
                    string msg = "";
                    // On failure the message is dropped and the row keeps its unset print date, so
                    // the next load tries again.
                    if (!Data.WykonajCommand(cmd, ref msg))
                        return rc;

                    // Marking the cached session row stops later loads from calling the procedure
                    // again for this row.
                    row.DATA_WYDRUKOWANIA_RACHUNKU = DateTime.Now; ;
                }
                rc = true;
            }
            else if (Session["ZLEC_RACH_ROW"] != null && Request["ZRODLO"] != null && Request["ZRODLO"].ToString() == "ZleceniaRachunki.aspx")
            {
                Class.Wspolpraca.ZleceniaRachunkiRow row = (Class.Wspolpraca.ZleceniaRachunkiRow)Session["ZLEC_RACH_ROW"];
                // Only bills that have a creation date and no cancellation date are marked
                // printed, and only once.
                if (row.DATA_WYDRUKOWANIA == DateTime.MinValue && row.DATA_UTWORZENIA > DateTime.MinValue && row.DATA_ANULOWANIA <= DateTime.MinValue)
                {
                    SqlCommand cmd = new SqlCommand()
                    {
                        CommandText = @"dbo.[UMOWY_ZLECENIA_RACHUNKI_BATCH]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters =
                {
                    new SqlParameter("@P_ID_RACHUNKU", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                }
                    };
                    cmd.Parameters["@P_ID_RACHUNKU"].Value = row.ID_RACHUNKU;
                    cmd.Parameters["@P_OPERACJA"].Value = "WYDRUK";
                    string msg = "";
                    if (!Data.WykonajCommand(cmd, ref msg))
                        return rc;

                    row.DATA_WYDRUKOWANIA = DateTime.Now; ;
                }
                rc = true;
            }

            return rc;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the command, connection and data set
        /// exist by the time Page_Load uses them.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.cmdUmowaZlecenie = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdUmowaZlecenie
            // 
            this.cmdUmowaZlecenie.CommandText = "dbo.[RAP_UMOWA_ZLECENIE]";
            this.cmdUmowaZlecenie.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowaZlecenie.Connection = this.conn;
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_WYPLATY", System.Data.SqlDbType.DateTime, 8));
            this.cmdUmowaZlecenie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_RACHUNKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // conn
            // 
            conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=dbserver.example;persis" +
    "t security info=False;initial catalog=kolkap_test";

            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();

        }
        #endregion
    }
}
