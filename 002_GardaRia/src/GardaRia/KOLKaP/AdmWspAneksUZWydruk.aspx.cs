/*
 * Renders a printable annex report for the contract in the session row and records that the row
 * was printed. Page_Load takes the connection string from session. Inicjuj then fills
 * RAP_UMOWA_ZLECENIE_ANEKS through a stored procedure, adds the amount in words, and binds the
 * report to the viewer dv. Wydrukowana then calls AK_ZMIANA_WARUNKOW_BATCH with operation
 * WYDRUKOWANA when the row has no print date. Both steps read the WSP_ROW session entry and share
 * conn.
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

namespace GardaRia.KOLKaP
{
    public partial class AdmWspAneksUZWydruk : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both commands run on conn, so without a session connection string the page writes
            // the no-session message and stops before either step.
            if (Session["CONNECTION_STRING"] != null)
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            // Wydrukowana runs even when Inicjuj failed to load data, because Inicjuj reports
            // errors only through Response.Write.
            Inicjuj();
            Wydrukowana();

        }

        void Inicjuj()
        {
            // With no WSP_ROW in session nothing is loaded and dv gets no report.
            if(Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = new Class.Wspolpraca.WspolpracaRow();
                wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                string error = "";
                // The GUID is parsed from the text form of ID_UMOWY_NEW, so text not in GUID
                // format throws here.
                cmdRapUmowaZlecenieAneks.Parameters["@P_ID_UMOWY"].Value = new Guid(wsp.ID_UMOWY_NEW.ToString());

                this.dsRapUmowaZlecenie.RAP_UMOWA_ZLECENIE_ANEKS.Rows.Clear();
                cmdRapUmowaZlecenieAneks.Connection = conn;
                error = "";
                DataMod.Data.GetTable(cmdRapUmowaZlecenieAneks, this.dsRapUmowaZlecenie.RAP_UMOWA_ZLECENIE_ANEKS, ref error);
                if (error != "")
                {
                    Response.Write(Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + error));
                    return;
                }

                // Only the first row gets SLOWNIE, and only when KWOTA holds a decimal; a DBNull
                // amount leaves it as returned.
                if (dsRapUmowaZlecenie.RAP_UMOWA_ZLECENIE_ANEKS.Rows.Count > 0 && this.dsRapUmowaZlecenie.RAP_UMOWA_ZLECENIE_ANEKS.Rows[0]["KWOTA"] is decimal)
                    dsRapUmowaZlecenie.RAP_UMOWA_ZLECENIE_ANEKS.Rows[0]["SLOWNIE"] = Class.KwotaSlownie.Konwertuj(this.dsRapUmowaZlecenie.RAP_UMOWA_ZLECENIE_ANEKS[0].KWOTA);

                RptUmowaZlecenieAneks report = new RptUmowaZlecenieAneks();
                report.DataSource = dsRapUmowaZlecenie;
                
                dv.Report = report;
                dv.Report.CreateDocument();
            }
        }

        bool Wydrukowana()
        {
            if (Session["WSP_ROW"] == null)
                return false;

            Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
            // DateTime.MinValue marks a row not yet printed.
            if (wsp.DATA_WYDRUKOWANIA == DateTime.MinValue)
            {
                SqlCommand cmdwyd = new SqlCommand()
                {
                    CommandText = "dbo.[AK_ZMIANA_WARUNKOW_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = this.conn,
                    Parameters =
                {  
                    new SqlParameter  ("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16) {  },
                    new SqlParameter  ("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16) {  },
                    new SqlParameter  ("@P_OPERACJA", SqlDbType.VarChar, 12)}
                };
                cmdwyd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
                cmdwyd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdwyd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                string Error = "";
                // On failure the date stays unset, so a later load of the page tries the call
                // again.
                if (!DataMod.Data.WykonajCommand(cmdwyd,ref Error))
                    return false;

                // Setting the date on the session row makes later loads in the same session skip
                // the procedure call.
                wsp.DATA_WYDRUKOWANIA = DateTime.Now;
            }

            return true;

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // This creates conn, the command and the dataset that Page_Load relies on.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.dsRapUmowaZlecenie = new GardaRia.KOLKaP.DsRapUmowaZlecenie();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdRapUmowaZlecenieAneks = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaZlecenie)).BeginInit();
            // 
            // dsRapUmowaZlecenie
            // 
            this.dsRapUmowaZlecenie.DataSetName = "DsRapUmowaZlecenie";
            this.dsRapUmowaZlecenie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=sa;data source=\"sqlcluster.example\\sql2k5\";persist security info=True;initial catalog=kolkap_2;password=";
            // 
            // cmdRapUmowaZlecenieAneks
            // 
            this.cmdRapUmowaZlecenieAneks.CommandText = "dbo.[RAP_UMOWA_ZLECENIE_ANEKS]";
            this.cmdRapUmowaZlecenieAneks.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdRapUmowaZlecenieAneks.Connection = this.conn;
            this.cmdRapUmowaZlecenieAneks.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdRapUmowaZlecenieAneks.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsRapUmowaZlecenie)).EndInit();
        }
        #endregion
    }
}
